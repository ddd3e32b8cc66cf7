/*
 * Builds a text or XML tree of neurons connected through shared words, and registers the words
 * that make those connections. RegisterWords stores each feature that has couples under a
 * "+"-joined key with a "neuron.struct.feature;" reference. BuildInfoTree looks these words up,
 * follows each hit to neurons not yet visited and nests their exports under the current one.
 * UsageCounts and LinkList are static and shared by all calls, so BuildInfoTreeForIds clears them
 * before it starts a new tree. RemoveChars and GetCoupledValues build the coupled text that both
 * sides use.
 */
using System;
using System.Collections;

namespace DalbeLia.SearchServer
{
	public class InfoTreeBuilder
	{
		/// <summary>
		/// Maps a neuron id (int) to how often it was reached. A key being present also marks that
		/// neuron as visited, which stops the recursion from repeating it.
		/// </summary>
		public static SortedList UsageCounts = new SortedList();
		/// <summary>
		/// Holds one "from to target|word" string for each word hit that was followed, in the order
		/// the hits were found.
		/// </summary>
		public static ArrayList LinkList = new ArrayList();

		/// <summary>
		/// Depth sets the indent to three spaces per level. Format 0 gives plain text headed by
		/// "Neuro:id", and any format above 0 nests child exports inside the node's last closing
		/// tag.
		/// </summary>
		public static string BuildInfoTree(int neuronId, int depth, int format)
		{
			string result = "";
			SortedList linkedNeurons = new SortedList();
			// The neuron is marked visited before its hits are scanned, so a hit pointing back to
			// it raises its count and does not recurse.
			if (UsageCounts.IndexOfKey(neuronId) < 0)
			{
				UsageCounts.Add(neuronId, 1);
			}
			Neuronen neuronen = Neuronen.GetNeuron(neuronId);
			Neuronen.EinMerkmal einMerkmal;
			StructVarianten structVarianten;
			StructNodes structNodes = (StructNodes)StructNodes.arrStruc[neuronen.mainstruct];
			string coupled = "";
			// For a soft structure only the node itself is exported, and none of its features are
			// followed.
			if (structNodes.Soft)
			{
				string softIndent = "";
				for (int i = 0; i < depth; i++)
				{
					softIndent += "   ";
				}
				if (format == 0)
				{
					result = result + "Neuro:" + neuronId + "\n";
				}
				result += Neuronen.ExportNode(neuronId, format, softIndent, false);
				if (format == 0)
				{
					result += "\n";
				}
				return result;
			}
			for (int i = 0; i < neuronen.merkmale.Count; i++)
			{
				einMerkmal = (Neuronen.EinMerkmal)neuronen.merkmale[i];
				if (einMerkmal.StrNummer == -1)
				{
					continue;
				}
				structVarianten = (StructVarianten)structNodes.StructVariantD[einMerkmal.StrNummer];
				// Relation features, variants with a relation and variants flagged DontUse take no
				// part in linking.
				if (einMerkmal.IsRelation || structVarianten.VariantRelation.Length >= 1 || structVarianten.DontUse)
				{
					continue;
				}
				string content = einMerkmal.Inhalt;
				coupled = "";
				// The coupled text starts with "+". It is only "+" when every coupled value was
				// empty, and it is empty when the variant has no couples.
				if (structVarianten.Couple.Length > 0)
				{
					coupled = GetCoupledValues(neuronen, structNodes, structVarianten, einMerkmal);
				}
				string searchText = content;
				string[] words = Settings.WordlistStore.SplitTerms(searchText);
				string hits = "";
				for (int j = 0; j < words.Length; j++)
				{
					if (words[j].Length <= 0)
					{
						continue;
					}
					Wordlist.EinWort einWort = Settings.WordlistStore.GetEntry(words[j]);
					hits = einWort.Content.ToString();
					string[] entries = hits.Split(';');
					// Word entries end in ";", so the final split piece is empty and is skipped.
					// Each entry reads "neuron.struct.feature".
					for (int k = 0; k < entries.Length - 1; k++)
					{
						string[] parts = entries[k].Split('.');
						// The first pass only raises the counts of neurons already visited and
						// records no links.
						int usedIndex = UsageCounts.IndexOfKey(Convert.ToInt32(parts[0]));
						if (usedIndex >= 0)
						{
							int used = (int)UsageCounts.GetByIndex(usedIndex);
							used++;
							UsageCounts.SetByIndex(usedIndex, used);
						}
					}
				}
				// The second pass searches the content plus its coupled values. Hits on unvisited
				// neurons are gathered in linkedNeurons, keyed by the neuron id string, with
				// "struct.feature" pairs joined by ";".
				if (coupled.Length > 1)
				{
					searchText = content + coupled;
					words = Settings.WordlistStore.SplitTerms(searchText);
					hits = "";
					for (int j = 0; j < words.Length; j++)
					{
						if (words[j].Length <= 0)
						{
							continue;
						}
						Wordlist.EinWort einWort = Settings.WordlistStore.GetEntry(words[j]);
						hits = einWort.Content.ToString();
						string[] entries = hits.Split(';');
						for (int k = 0; k < entries.Length - 1; k++)
						{
							string[] parts = entries[k].Split('.');
							// For example, "4.2.1to9.3.0|abc" means feature 1 of neuron 4
							// (structure 2) reached feature 0 of neuron 9 (structure 3) through
							// the word "abc".
							LinkList.Add(neuronId + "." + neuronen.mainstruct + "." + i + "to" + parts[0] + "." + parts[1] + "." + parts[2] + "|" + words[j]);
							int usedIndex = UsageCounts.IndexOfKey(Convert.ToInt32(parts[0]));
							if (usedIndex < 0)
							{
								int linkIndex = linkedNeurons.IndexOfKey(parts[0]);
								if (linkIndex > -1)
								{
									string links = (string)linkedNeurons.GetByIndex(linkIndex);
									links = links + ";" + parts[1] + "." + parts[2];
									linkedNeurons.SetByIndex(linkIndex, links);
								}
								else
								{
									linkedNeurons.Add(parts[0], parts[1] + "." + parts[2]);
								}
							}
							else
							{
								int used = (int)UsageCounts.GetByIndex(usedIndex);
								used++;
								UsageCounts.SetByIndex(usedIndex, used);
							}
						}
					}
				}
				// The third pass runs only when the coupled text is exactly "+". That case has
				// length 1 and was skipped by the second pass, so the content alone is searched
				// instead.
				if (coupled.Length <= 0 || !(coupled == "+"))
				{
					continue;
				}
				searchText = content;
				words = Settings.WordlistStore.SplitTerms(searchText);
				hits = "";
				for (int j = 0; j < words.Length; j++)
				{
					if (words[j].Length <= 0)
					{
						continue;
					}
					Wordlist.EinWort einWort = Settings.WordlistStore.GetEntry(words[j]);
					hits = einWort.Content.ToString();
					string[] entries = hits.Split(';');
					for (int k = 0; k < entries.Length - 1; k++)
					{
						string[] parts = entries[k].Split('.');
						LinkList.Add(neuronId + "." + neuronen.mainstruct + "." + i + "to" + parts[0] + "." + parts[1] + "." + parts[2] + "|" + words[j]);
						int usedIndex = UsageCounts.IndexOfKey(Convert.ToInt32(parts[0]));
						if (usedIndex < 0)
						{
							int linkIndex = linkedNeurons.IndexOfKey(parts[0]);
							if (linkIndex > -1)
							{
								string links = (string)linkedNeurons.GetByIndex(linkIndex);
								links = links + ";" + parts[1] + "." + parts[2];
								linkedNeurons.SetByIndex(linkIndex, links);
							}
							else
							{
								linkedNeurons.Add(parts[0], parts[1] + "." + parts[2]);
							}
						}
						else
						{
							int used = (int)UsageCounts.GetByIndex(usedIndex);
							used++;
							UsageCounts.SetByIndex(usedIndex, used);
						}
					}
				}
			}
			string indent = "";
			for (int i = 0; i < depth; i++)
			{
				indent += "   ";
			}
			if (format == 0)
			{
				result = result + "Neuro:" + neuronId + "\n";
			}
			result += Neuronen.ExportNode(neuronId, format, indent, false);
			if (format == 0)
			{
				result += "\n";
			}
			string closingTag = "";
			// For XML output the text from the last "</" on is cut off, so children land inside
			// the node, and it is put back after them.
			if (format > 0)
			{
				int closingIndex = result.LastIndexOf("</");
				closingTag = result.Substring(closingIndex);
				result = result.Substring(0, closingIndex);
			}
			// Keys are strings, so children come in string order, with "10" before "9". The
			// visited test is repeated here because an earlier child's subtree may already have
			// reached this one.
			for (int j = 0; j < linkedNeurons.Count; j++)
			{
				string key = (string)linkedNeurons.GetKey(j);
				int linkedId = Convert.ToInt32(key);
				if (UsageCounts.IndexOfKey(linkedId) < 0)
				{
					result += BuildInfoTree(linkedId, depth + 1, format);
				}
			}
			if (format > 0)
			{
				result += closingTag;
			}
			return result;
		}

		/// <summary>
		/// Ids are separated by ";", and each one starts its own tree at depth 1. Format 1 wraps
		/// all the trees in a single InfoTree element.
		/// </summary>
		public static string BuildInfoTreeForIds(string ids, int format)
		{
			string text = "";
			string[] array = ids.Split(';');
			// Both lists are static and would otherwise carry counts and links over from the
			// previous request.
			UsageCounts.Clear();
			LinkList.Clear();
			for (int i = 0; i < array.Length; i++)
			{
				text += BuildInfoTree(Convert.ToInt32(array[i]), 1, format);
			}
			if (format == 1)
			{
				text = "<InfoTree>" + text + "</InfoTree>";
			}
			Console.WriteLine("DontUse:------------------------");
			// Every occurrence of Hdl="id" in the output gains a Used attribute with that neuron's
			// final count, so Hdl="7" becomes Hdl="7" Used="3".
			for (int j = 0; j < UsageCounts.Count; j++)
			{
				int handle = (int)UsageCounts.GetKey(j);
				int used = (int)UsageCounts.GetByIndex(j);
				string handleAttribute = "Hdl=\"" + handle + "\"";
				text = text.Replace(handleAttribute, "Hdl=\"" + handle + "\" Used=\"" + used + "\"");
			}
			// The link list is appended as XML whenever IsCopyOnImport is set, whatever the
			// format.
			if (Settings.IsCopyOnImport)
			{
				text += "<LinkList>\n";
				for (int k = 0; k < LinkList.Count; k++)
				{
					string link = (string)LinkList[k];
					text = text + "<Link>" + link + "</Link>";
				}
				text += "</LinkList>\n";
			}
			return text;
		}
		/// <summary>
		/// Couple has the form "strNummer,spec;...", and each feature of the neuron with that
		/// strNummer adds "+" and its value. The value is stripped of the Cleaner characters of the
		/// starting feature's variant. The spec "all" keeps the whole value.
		/// </summary>
		public static string GetCoupledValues(Neuronen neuron, StructNodes structNode, StructVarianten variant, Neuronen.EinMerkmal merkmal)
		{
			string text = "";
			StructVarianten structVarianten = (StructVarianten)structNode.StructVariantD[merkmal.StrNummer];
			string[] couples = structVarianten.Couple.Split(';');
			foreach (string couple in couples)
			{
				string[] coupleParts = couple.Split(',');
				int strNummer = Convert.ToInt32(coupleParts[0]);
				for (int j = 0; j < neuron.merkmale.Count; j++)
				{
					Neuronen.EinMerkmal einMerkmal = (Neuronen.EinMerkmal)neuron.merkmale[j];
					if (einMerkmal.StrNummer != strNummer)
					{
						continue;
					}
					structVarianten = (StructVarianten)structNode.StructVariantD[merkmal.StrNummer];
					string value = RemoveChars(einMerkmal.Inhalt, structVarianten.Cleaner);
					if (coupleParts[1] == "all")
					{
						text = text + "+" + value;
					}
					else if (coupleParts[1].IndexOf("-") > -1)
					{
						// A range is 1-based and inclusive, so "2-4" applied to "ABCDEF" gives
						// Substring(1, 3) = "BCD" and appends "+BCD".
						string[] range = coupleParts[1].Split('-');
						int from = Convert.ToInt32(range[0]);
						int to = Convert.ToInt32(range[1]);
						value = value.Substring(from - 1, to - from + 1);
						text = text + "+" + value;
					}
					else
					{
						// A plain number is a prefix length. "3" turns "ABCDEF" into "ABC", and a
						// shorter value is kept whole.
						int length = Convert.ToInt32(coupleParts[1]);
						if (value.Length >= length)
						{
							value = value.Substring(0, length);
						}
						text = text + "+" + value;
					}
				}
			}
			return text;
		}

		public static SortedList WordCounts = new SortedList();

		/// <summary>
		/// Visits neurons 0 to NeuroCounter - 1 and registers each usable feature that has couples.
		/// The key is its cleaned content followed by the "+"-joined coupled values, and the
		/// reference is "neuron.struct.feature;".
		/// </summary>
		public static string RegisterWords(string filter)
		{
			string text = "";
			for (int i = 0; i < Neuronen.NeuroCounter; i++)
			{
				Neuronen neuronen = Neuronen.GetNeuron(i);
				StructNodes structNodes = (StructNodes)StructNodes.arrStruc[neuronen.mainstruct];
				for (int j = 0; j < neuronen.merkmale.Count; j++)
				{
					Neuronen.EinMerkmal einMerkmal = (Neuronen.EinMerkmal)neuronen.merkmale[j];
					if (einMerkmal.StrNummer == -1)
					{
						continue;
					}
					StructVarianten structVarianten = (StructVarianten)structNodes.StructVariantD[einMerkmal.StrNummer];
					if (einMerkmal.IsRelation || structVarianten.VariantRelation.Length >= 1 || structVarianten.DontUse || structVarianten.Couple.Length <= 0)
					{
						continue;
					}
					StructVarianten structVarianten2 = (StructVarianten)structNodes.StructVariantD[einMerkmal.StrNummer];
					string word = RemoveChars(einMerkmal.Inhalt, structVarianten2.Cleaner);
					// Features that are empty once cleaned are not registered.
					if (word.Length < 1)
					{
						continue;
					}
					string[] couples = structVarianten2.Couple.Split(';');
					foreach (string couple in couples)
					{
						string[] coupleParts = couple.Split(',');
						int strNummer = Convert.ToInt32(coupleParts[0]);
						for (int k = 0; k < neuronen.merkmale.Count; k++)
						{
							Neuronen.EinMerkmal einMerkmal2 = (Neuronen.EinMerkmal)neuronen.merkmale[k];
							if (einMerkmal2.StrNummer != strNummer)
							{
								continue;
							}
							StructVarianten structVarianten3 = (StructVarianten)structNodes.StructVariantD[einMerkmal.StrNummer];
							string value = RemoveChars(einMerkmal2.Inhalt, structVarianten3.Cleaner);
							if (coupleParts[1] == "all")
							{
								word = word + "+" + value;
							}
							else if (coupleParts[1].IndexOf("-") > -1)
							{
								string[] range = coupleParts[1].Split('-');
								int from = Convert.ToInt32(range[0]);
								int to = Convert.ToInt32(range[1]);
								value = value.Substring(from - 1, to - from + 1);
								word = word + "+" + value;
							}
							else
							{
								int length = Convert.ToInt32(coupleParts[1]);
								if (value.Length >= length)
								{
									value = value.Substring(0, length);
								}
								word = word + "+" + value;
							}
						}
					}
					// The reference ends in ";", which is the form the word-hit loops in
					// BuildInfoTree split on.
					Settings.WordlistStore.AddWord(word, i + "." + neuronen.mainstruct + "." + j + ";");
				}
			}
			// Each WordCounts entry is listed as its key, two spaces and its value, one per line.
			for (int l = 0; l < WordCounts.Count; l++)
			{
				string count = (string)WordCounts.GetByIndex(l);
				text = text + WordCounts.GetKey(l) + "  " + count + "\n";
			}
			Settings.WordlistStore.glb_WordlistHasToBeSaved = true;
			return text;
		}
		/// <summary>
		/// Removes every occurrence of each character in chars, so RemoveChars("A-B.C", "-.")
		/// returns "ABC", and an empty chars returns the text unchanged.
		/// </summary>
		public static string RemoveChars(string text, string chars)
		{
			string result = text;
			for (int i = 0; i < chars.Length; i++)
			{
				result = result.Replace(chars.Substring(i, 1), "");
			}
			return result;
		}
	}
}
