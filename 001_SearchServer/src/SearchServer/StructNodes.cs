/*
 * Keeps one process-wide schema of named nodes, each with an ordered list of variants, and lets
 * callers build it, annotate it, resolve names in it, export it and persist it. A node's position
 * in the static list arrStruc is its number, and hashStruc maps that number to the node's
 * lower-cased name so names can be looked up. Variants are addressed as "node.variant" index
 * pairs. Relations, couplings, hide and soft marks, rules and statistics are stored on the variant
 * objects, either as flags or as strings with one ";" after each entry. ResolveNodes,
 * ResolveReference and TranslateExpression turn alias and name expressions into those pairs.
 * ComputeDepths derives each node's depth by walking relations, and the exporters walk the same
 * relations recursively to emit indented text or XML-like markup. Most mutators set
 * Settings.IsStructureDirty, and the binary save and load pairs write the list and the name map to
 * separate files.
 */
using System;
using System.Collections;
using System.Xml;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.Serialization;
using System.Globalization;
/* --------
 * This is a "Node". It consists of "Variants. gets a deep value.
 * Node0 with Variants1-n can be set into Relation with another Node. Then it can contain "Vars"
 * Till then it is a normal XML-Schema. Deep may be don't use - to determin parent node receiving.
 */

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// Marked serializable because SaveStructBinary writes the whole arrStruc, including every node
	/// object, with BinaryFormatter.
	/// </summary>
	[Serializable()]
	public class StructNodes
	{
		/// <summary>
		/// Shared by every caller. A node's index here is the number used in every "node.variant"
		/// string and in hashStruc, so inserting or removing entries anywhere but the end would
		/// shift those numbers.
		/// </summary>
		public static ArrayList arrStruc=new ArrayList();
		/// <summary>
		/// Keys are node indices as ints, and values are lower-cased node names. FindNodeIndex
		/// searches by value and returns the entry's position in the sorted list. That position
		/// equals the node index as long as the keys are contiguous from 0, which is how AddNode
		/// creates them.
		/// </summary>
		public static SortedList hashStruc=new SortedList();

		/* Number of Node is START  and END (because of relation) */

		public long StartAtNode,EndAtNode;
		/// <summary>
		/// ApplyChecked sets checkedStr. ParseRules sets HasFetchRule to true once a rule condition
		/// is stored on one of the node's variants, and ApplyChecked clears it when the node is
		/// unchecked.
		/// </summary>
		public bool checkedStr,HasFetchRule;
		string Rule;
		/// <summary>
		/// ComputeDepths resets and recomputes this value. The exporters, when given "base", treat
		/// every node that shares the smallest value as a root.
		/// </summary>
		public int deep;
		public string NodeAllias,NodeName;
		/// <summary>
		/// Set only by MarkSoft; the exporters emit it as the Soft attribute.
		/// </summary>
		public bool Soft;
		
		long NodeCounter;
		bool RelationNode;
		/// <summary>
		/// Holds StructVarianten objects. A variant's position in this list is the second number in
		/// a "node.variant" pair, so entries are replaced in place rather than reordered.
		/// </summary>
		public ArrayList StructVariantD;
	    
		/// <summary>
		/// Copies the arguments. Soft starts false and the variant list starts empty; variants are
		/// added afterwards with AddVariant.
		/// </summary>
		public StructNodes(long StartAtNode, long EndAtNode, bool checkedStr, string  Rule, int deep,string NodeAllias,string NodeName, bool Relationnode)
		{
					
            this.StartAtNode = StartAtNode;
			this.EndAtNode = EndAtNode;
			this.checkedStr = checkedStr;
			this.Rule = Rule;
			this.deep = deep;
            this.NodeAllias = NodeAllias;
			this.NodeName = NodeName;
			this.RelationNode = Relationnode;
			this.Soft=false;
            
			this.StructVariantD = new ArrayList();
				
		}
	
		/// <summary>
		/// Appends a node and returns its number, which is always the last list index. For example,
		/// on an empty list the first node gets 0 and hashStruc gets (0, "lowercasename").
		/// Duplicate names are accepted, because only keys must be unique; FindNodeIndex then
		/// returns the earliest of them.
		/// </summary>
		public static int AddNode(long startAtNode,long endAtNode,bool isChecked,string rule,int nodeDeep,string nodeAlias,string nodeName,bool relationNode)
		{
			StructNodes.arrStruc.Add(new StructNodes(startAtNode,endAtNode,isChecked,rule,nodeDeep,nodeAlias,nodeName,relationNode));
			// The key is the new index, so it stays unique as long as hashStruc and arrStruc are
			// cleared or loaded together. A null nodeName throws here, after the node has already
			// been appended.
			StructNodes.hashStruc.Add(StructNodes.arrStruc.Count-1,nodeName.ToLower());  // add key/Value for faster lookup of nodes
			Settings.IsStructureDirty=true;
			return StructNodes.arrStruc.Count-1; //return Nodenumber...
		}
		
		/// <summary>
		/// Appends a variant with the given name to the node at nodeIndex. An index outside
		/// arrStruc throws ArgumentOutOfRangeException.
		/// </summary>
		public static void AddVariant(int nodeIndex,string variantName)
		{
			StructNodes node=(StructNodes)StructNodes.arrStruc[nodeIndex];
			node.StructVariantD.Add(new StructVarianten(variantName));

			Settings.IsStructureDirty=true;
		}
		
		/* StructAddVarRelation adds to a Variant a relation*/
		public static void AddRelation(int nodeIndex, int variantIndex, string relation)
		{
			StructNodes node = (StructNodes)StructNodes.arrStruc[nodeIndex];
			StructVarianten variant = (StructVarianten)node.StructVariantD[variantIndex];
			// Each relation is stored with a trailing ";", for example "3.1;4.0;". Readers split
			// on ";" and skip the empty last element by looping to Length - 1.
			variant.VariantRelation=variant.VariantRelation+relation+";";

		}

        /* StructAddVarRelation adds to a Variant a reverse  relation*/
        public static void AddReverseRelation(int nodeIndex, int variantIndex, string relation)
        {
            StructNodes node = (StructNodes)StructNodes.arrStruc[nodeIndex];

            StructVarianten variant = (StructVarianten)node.StructVariantD[variantIndex];
            // Uses the same ";"-terminated format as VariantRelation, so SwapRelations can move
            // entries between the two fields.
            variant.VariantRelationReverse = variant.VariantRelationReverse + relation + ";";
        }

		/// <summary>
		/// Expects "Node.Var=Node.Var,attribute". For example, "a.x=b.y,Attr" splits into location
		/// "a.x", content "b.y" and attribute "attr". Nodes are looked up by name and variants by
		/// variant name. The location variant's Couple then gets "&lt;content variant
		/// index&gt;,attr" appended.
		/// </summary>
		public static string CoupleVariant(string relation)
		{
			/*
			 * StructCoupleVars Content,Location
				Node1.Var1=Node2.Var1
			*/

			string carrelat = relation;
			StructNodes node;
			StructVarianten variant;
			string[] sides = carrelat.Split('=');
			string locationPart = sides[0];
			string[] locationParts = locationPart.Split('.');
			string coupletolocate = sides[1];
			// With no comma, IndexVon is -1, and Substring(0, -1) on the next lines throws
			// ArgumentOutOfRangeException.
			int IndexVon = coupletolocate.IndexOf(",");
			string coupleAttribute = sides[1].Substring(IndexVon + 1).ToLower();
			coupletolocate = coupletolocate.Substring(0, IndexVon);
			string[] contentParts = coupletolocate.Split('.');

			int locationNode = FindNodeIndex(locationParts[0]);
			int coupleVarLocation = StructNodes.FindVariantIndex(locationNode, locationParts[1]);
			int contentNode = FindNodeIndex(contentParts[0]);
			int coupleVarContent = StructNodes.FindVariantIndex(contentNode, contentParts[1]);

			node = (StructNodes)StructNodes.arrStruc[locationNode];
			variant = (StructVarianten)node.StructVariantD[coupleVarLocation];

			// Several couplings accumulate on one variant and are separated by ";". The separator
			// is only added when something is already stored.
			if (variant.Couple.Length > 0) { variant.Couple = variant.Couple + ";"; }
			variant.Couple = variant.Couple + coupleVarContent.ToString() + "," + coupleAttribute; // Attribut am Ziel setzen
			// The variant and the node are removed and then reinserted at the same positions, so
			// indices and list order stay the same.
			node.StructVariantD.RemoveAt(coupleVarLocation);
			node.StructVariantD.Insert(coupleVarLocation, variant);
			StructNodes.arrStruc.RemoveAt(locationNode);
			StructNodes.arrStruc.Insert(locationNode, node);

			Settings.IsStructureDirty = true;

			// This compares only the two variant positions, not their nodes. When they differ, the
			// right-hand "node.variant" text goes to HideVariant, which matches it against aliases
			// rather than names.
			if (coupleVarLocation != coupleVarContent)
			{
				StructNodes.HideVariant(coupletolocate);
			}
			return "ok";
		}
		/// <summary>
		/// Expects "Node.Var=&lt;wrapped text&gt;". The first and last characters of the right side
		/// are dropped; for example, a.x="trim" stores trim as the variant's Cleaner.
		/// </summary>
		public static string SetCleaner(string relation)
		{
			string carrelat = relation;
			StructNodes node;
			StructVarianten variant;
			string[] sides = carrelat.Split('=');
			string locationPart = sides[0];
			string[] locationParts = locationPart.Split('.');
			int locationNode = FindNodeIndex(locationParts[0]);
			int coupleVarLocation = StructNodes.FindVariantIndex(locationNode, locationParts[1]);
			node = (StructNodes)StructNodes.arrStruc[locationNode];
			variant = (StructVarianten)node.StructVariantD[coupleVarLocation];
			// A right side shorter than two characters makes the length negative and throws.
			string cleaner = sides[1].Substring(1, sides[1].Length - 2);
			variant.Cleaner = cleaner; // Attribut am Ziel setzen

			node.StructVariantD.RemoveAt(coupleVarLocation);
			node.StructVariantD.Insert(coupleVarLocation, variant);
			StructNodes.arrStruc.RemoveAt(locationNode);
			StructNodes.arrStruc.Insert(locationNode, node);
			Settings.IsStructureDirty = true;
			return "ok";
		}
		//------
		public static string HideVariant(string allias)
		{
			allias=allias.Replace(" ","");
			string callias=allias;
			StructNodes node;
			StructVarianten variant;
			string[] aliasParts=callias.Split('.');
			for (int i=0;i<StructNodes.arrStruc.Count;i++)
			{
				node=(StructNodes)StructNodes.arrStruc[i];
				// Node aliases may repeat, so the search goes on to later nodes until a variant
				// alias matches under one of them. If the input has no ".", aliasParts[1] throws
				// as soon as a node alias matches.
				if (node.NodeAllias.ToLower()==aliasParts[0].ToLower())
				{
					for (int variantIndex=0;variantIndex<node.StructVariantD.Count;variantIndex++)
					{
						variant=(StructVarianten)node.StructVariantD[variantIndex];
						if (variant.VariantenAlias.ToLower()==aliasParts[1].ToLower())
						{
							variant.DontUse=true;  // Attribut am Ziel setzen
							node.StructVariantD.RemoveAt(variantIndex);
							node.StructVariantD.Insert(variantIndex,variant);
							StructNodes.arrStruc.RemoveAt(i);
							StructNodes.arrStruc.Insert(i,node);
							Settings.IsStructureDirty=true;
							return "OK";
						}
					}// Varianten
				}
			}// Knoten

			return "OK";
		}

		//------
		public static string MarkSoft(string allias)
		{
			allias=allias.Replace(" ","");
			string callias=allias;
			StructNodes node;
			StructVarianten variant;
			string[] aliasParts=callias.Split('.');
			for (int i=0;i<StructNodes.arrStruc.Count;i++)
			{
				node=(StructNodes)StructNodes.arrStruc[i];
				if (node.NodeAllias.ToLower()==aliasParts[0].ToLower())
				{
					// The node is marked before its variants are checked. Every node whose alias
					// matches and that is visited gets Soft, even when none of its variants match.
					node.Soft=true;

					for (int variantIndex=0;variantIndex<node.StructVariantD.Count;variantIndex++)
					{
						variant=(StructVarianten)node.StructVariantD[variantIndex];
						if (variant.VariantenAlias.ToLower()==aliasParts[1].ToLower())
						{
							variant.Soft=true;  // Attribut am Ziel setzen
							node.StructVariantD.RemoveAt(variantIndex);
							node.StructVariantD.Insert(variantIndex,variant);

							StructNodes.arrStruc.RemoveAt(i);
							StructNodes.arrStruc.Insert(i,node);
							Settings.IsStructureDirty=true;
							return "OK";
						}
					}// Varianten
				}
			}// Knoten

			return "OK";
		}

		//------
		public static void ClearAll()
		{
			StructNodes.arrStruc.Clear();
			StructNodes.hashStruc.Clear();
		}

		//------ returns the index of a Node with certain Name
		public static int FindNodeIndex(string name)
		{
			int iner = hashStruc.IndexOfValue(name.ToLower());
			return iner;
		}


		//------ returns a Node with certain Allias
		public static string FindNodeIndices(string alias)
		{
			string retu = "";
			for (int i = 0; i < StructNodes.arrStruc.Count; i++)
			{
				StructNodes node = (StructNodes)StructNodes.arrStruc[i];
				if (alias.ToLower() == node.NodeAllias.ToLower())
				{
					if (retu.Length > 0) { retu = retu + ","; }
					retu = retu + i.ToString();
				}
			}
			if (retu.IndexOf(',') > -1) { retu = "(" + retu + ")"; }
			return retu;
		}



		/// <summary>
		/// Turns a node alias into "index.-1;" entries, where -1 means the whole node. A leading
		/// "!" switches to matching NodeName instead of NodeAllias. A trailing "." is widened to
		/// ".*", and any ".*" suffix is then cut off. For example, "core.*" with alias core on
		/// nodes 1 and 4 gives "1.-1;4.-1;". "*" gives "-1.-1;" and "rootparent" gives "root.-1;".
		/// </summary>
		public static string ResolveNodes(string allias)
		{
			string returnthis = "";
			int position = -1;
			bool byName = false;

			string negateiftrue = allias.Substring(0, 1);
			if (negateiftrue == "!")
			{
				byName = true;
				allias = allias.Substring(1, allias.Length - 1);
			}

			if (allias[allias.Length - 1] == '.')
			{
				allias = allias + "*";
			}
			if (allias.Length < 1) { return ""; }
			if (allias == "*") { return "-1.-1;"; }

			if (allias == "rootparent") { return "root.-1;"; }

			position = allias.IndexOf(".*");
			if (position > -1)
			{
				allias = allias.Substring(0, position);
			}


			// Every node that matches contributes an entry, so the result can hold several
			// ";"-terminated pairs, or be empty when nothing matches.
			for (int i = 0; i < StructNodes.arrStruc.Count; i++)
			{
				StructNodes node = (StructNodes)StructNodes.arrStruc[i];
				if (byName == true)
				{
					if (node.NodeName.ToLower() == allias.ToLower())
					{
						returnthis = returnthis + i.ToString() + ".-1;";
					}
				}
				else
				{
					if (node.NodeAllias.ToLower() == allias.ToLower())
					{
						returnthis = returnthis + i.ToString() + ".-1;";
					}
				} //negate
			}
			return returnthis;
		}

		//------ returns the index of a Variant with certain Name
		public static int FindVariantIndex(int ArrayNumberParent, string variantName)
		{
			if (variantName == "*") { return -1; }
			if (variantName == "") { return -1; }

			StructNodes structnodeedit = (StructNodes)StructNodes.arrStruc[ArrayNumberParent];
			for (int i = 0; i < structnodeedit.StructVariantD.Count; i++)
			{
				StructVarianten struccvarianten = (StructVarianten)structnodeedit.StructVariantD[i];
				if (struccvarianten.VariantName.ToLower() == variantName.ToLower())
				{
					return i;
				}
			}
			return -2;
		}


		//------ returns Node.Variant locations of a Variant with certain Allias
		public static string ResolveVariants(string arrayNumberParent, string variantAlias)
		{
			string returnthis = "";
			// These early returns happen before the brackets are stripped, so "(2,5)" with "*"
			// gives "(2,5).-1".
			if (variantAlias == "*") { return arrayNumberParent.ToString() + ".-1"; }
			if (variantAlias == "") { return arrayNumberParent.ToString() + ".-1"; }
			arrayNumberParent = arrayNumberParent.Replace("(", "");
			arrayNumberParent = arrayNumberParent.Replace(")", "");
			string[] nodeNumbers = arrayNumberParent.Split(',');
			for (int i = 0; i < nodeNumbers.Length; i++)
			{
				StructNodes node = (StructNodes)StructNodes.arrStruc[Convert.ToInt32(nodeNumbers[i])];
				for (int variantIndex = 0; variantIndex < node.StructVariantD.Count; variantIndex++)
				{
					StructVarianten variant = (StructVarianten)node.StructVariantD[variantIndex];
					if (variant.VariantenAlias.ToLower() == variantAlias.ToLower())
					{
						if (returnthis.Length > 0) { returnthis = returnthis + ";"; }
						returnthis = returnthis + nodeNumbers[i].ToString() + "." + variantIndex.ToString();
					}
				}

			}

			// When nothing matches, the bracket-free node list gets ".-2", for example "2,5.-2".
			if (returnthis.Length == 0) { return arrayNumberParent.ToString() + ".-2"; }

			return returnthis;
		}

		//------ returns all Node.Variant locations of a Variant with certain Allias
		public static string FindVariantLocations(string alias)
		{
			string retu = "";
			for (int i = 0; i < StructNodes.arrStruc.Count; i++)
			{
				StructNodes node = (StructNodes)StructNodes.arrStruc[i];
				for (int variantIndex = 0; variantIndex < node.StructVariantD.Count; variantIndex++)
				{
					StructVarianten variant = (StructVarianten)node.StructVariantD[variantIndex];
					if (variant.VariantenAlias.ToLower() == alias.ToLower())
					{
						if (retu.Length > 0) { retu = retu + ";"; }
						retu = retu + i.ToString() + "." + variantIndex.ToString();
					}
				}
			}
			if (retu.Length < 1) { retu = "-2"; }

			return retu;
		}

		//------ translates alias references of an expression into Node.Variant numbers
		public static string TranslateExpression(string expression, char separator, bool keepPlain)
		{
			string translated = "";
			if (expression.Length < 1) { return ""; }
			if (expression == "*") { return "-1.-1"; }
			if (expression == "rootparent") { return "root.-1"; }

			string[] parts = expression.Split(separator);
			char[] operators = { '=', '>', '<' };
			for (int i = 0; i < parts.Length; i++)
			{
				int operatorAt = parts[i].IndexOfAny(operators);
				if (operatorAt > -1)
				{
					string reference = parts[i].Substring(0, operatorAt);
					string withoutBrackets = reference.Replace("(", "");
					int bracketCount = reference.Length - withoutBrackets.Length;
					reference = ResolveReference(withoutBrackets);
					parts[i] = parts[i].Substring(0, bracketCount) + reference + parts[i].Substring(operatorAt);
				}
				else if (keepPlain == false)
				{
					int paramAt = parts[i].IndexOf(":");
					string param = "";
					if (paramAt > -1)
					{
						param = parts[i].Substring(paramAt + 1);
						parts[i] = parts[i].Substring(0, paramAt);
						parts[i] = ResolveReference(parts[i]) + ":" + param + ";";
					}
					else
					{
						parts[i] = ResolveReference(parts[i]) + ";";
					}
				}
				else
				{
					parts[i] = " " + parts[i] + " ";
				}
				translated = translated + parts[i];
			}
			return translated;
		}

		//------ resolves Node.Variant or Variant aliases into numbers
		public static string ResolveReference(string reference)
		{
			string resolved = "";
			string[] parts = reference.Split('.');
			if (parts.Length == 1)
			{
				string locations = FindVariantLocations(reference);
				if (locations == "-2")
				{
					ServerError.SetError(43, reference + " not found as variant in any node!");
				}
				resolved = locations;
			}
			else
			{
				int nodeIndex = FindNodeIndex(parts[0]);
				string nodeIndices = FindNodeIndices(parts[0]);
				// The node part must match at least one alias. A match by name alone does not pass
				// this check, and the unresolved reference is returned unchanged.
				if (nodeIndices.Length < 1)
				{
					ServerError.SetError(41, reference + " is not known.");
					return reference;
				}
				// When the node part is an alias but not a name, the first node carrying that
				// alias is used for the bracketed form.
				if (nodeIndex == -1) { nodeIndex = Convert.ToInt32(nodeIndices.Trim('(', ')').Split(',')[0]); }
				int bracketAt = parts[1].IndexOf("(");
				if (bracketAt > -1)
				{
					// Assumes the variant part is wrapped in brackets at both ends. For example,
					// "core.(first,last)" becomes "3.(0,1)", with the names matched by variant
					// name on that single node.
					parts[1] = parts[1].Substring(1, parts[1].Length - 2);
					string[] variantNames = parts[1].Split(',');
					for (int i = 0; i < variantNames.Length; i++)
					{
						int variantIndex = FindVariantIndex(nodeIndex, variantNames[i]);
						if (variantIndex == -2)
						{
							// An unknown name still contributes -2 to the list after the error is
							// raised.
							ServerError.SetError(42, variantNames[i].ToString() + " is not known!");
						}
						resolved = resolved + "," + variantIndex;
					}
					resolved = nodeIndex + ".(" + resolved.Substring(1) + ")";
				}
				else
				{
					// Without brackets, the variant alias is searched in every node that carries
					// the node alias.
					string variantLocations = ResolveVariants(nodeIndices, parts[1]);
					if (variantLocations == "-2")
					{
						ServerError.SetError(42, parts[1].ToString() + " is not known!");
					}
					resolved = variantLocations;
				}
			}
			return resolved;
		}

		/*
		 * function to add a statistic value to File-Struc *Statistik 
		*/
		public static void UpdateStatistic(int nodeIndex, int variantIndex, string value)
		{
			// These lookups sit outside the try, so invalid indices throw to the caller instead of
			// being logged.
			StructNodes node = (StructNodes)StructNodes.arrStruc[nodeIndex];
			StructVarianten variant = (StructVarianten)node.StructVariantD[variantIndex];
			double number;
			try
			{
				// NumberStyles.Any with a null provider parses using the current culture's
				// separators.
				bool parsed = double.TryParse(value, NumberStyles.Any, null, out number);
				if (parsed == true)
				{
					if (number < variant.StatistikDefintion.min) { variant.StatistikDefintion.min = number; }

					if (number > variant.StatistikDefintion.max) { variant.StatistikDefintion.max = number; }

					variant.StatistikDefintion.sum = variant.StatistikDefintion.sum + number;
					variant.StatistikDefintion.counter = variant.StatistikDefintion.counter + 1;
					Settings.IsStructureDirty = true;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("StructSetStatistic:Oooops. Caught an exception:\n{0}", ex.Message);
				ServerUtilities.AppendToLog("Error.log", "StructSetStatistic:Oooops. Caught an exception:\n" + ex.Message);
			}
		}

		/// <summary>
		/// Adds 1 to this node's depth and then recurses into every node that its variants relate
		/// to, skipping relations that point back to the node itself. Relations must not form a
		/// cycle through more than one node, or the recursion never ends.
		/// </summary>
		public static void PropagateDepth(int nextnode)
		{
			// incrememt deep-value
			StructNodes node = (StructNodes)StructNodes.arrStruc[nextnode];
			(node).deep = (node).deep + 1;

			for (int i = 0; i < node.StructVariantD.Count; i++)
			{
				StructVarianten variant = (StructVarianten)node.StructVariantD[i];

				if (variant.VariantRelation.Length > 0)
				{
					string[] relations = variant.VariantRelation.Split(';');
					// Stops before the last element, which is the empty string after the trailing
					// ";".
					for (int k = 0; k < relations.Length - 1; k++)
					{

						string[] relationParts = relations[k].Split('.');
						if (nextnode != int.Parse(relationParts[0]))
						{
							PropagateDepth(int.Parse(relationParts[0])); // recursieve
						}
					}
				}
			}
		}

		/// <summary>
		/// After the reset, every node starts one propagation, so a node's depth counts its own
		/// call plus one for each relation path that reaches it. For example, if A relates to B, A
		/// ends with 1 and B with 2, so nodes that nothing relates to get the smallest values.
		/// Always returns true.
		/// </summary>
		public static bool ComputeDepths()
		{
			// reset deep to 0
			for (int i = 0; i < StructNodes.arrStruc.Count; i++)
			{
				StructNodes node = (StructNodes)StructNodes.arrStruc[i];
				node.deep = 0;
			}

			for (int i = 0; i < StructNodes.arrStruc.Count; i++)
			{
				StructNodes.PropagateDepth(i);
			}
			return true;
		}


		/// <summary>
		/// Exports the tree rooted at the chosen nodes. "base" means every node with the minimum
		/// depth; any other value is a ";"-separated list of node names. In mode 0, simple emits
		/// indented text lines "&gt;name (index/alias)". Mode 1 emits elements named after nodes
		/// and variants, and mode 2 emits elements named N&lt;index&gt; and
		/// N&lt;index&gt;_&lt;variant&gt;. After each variant, its relation targets are exported
		/// through ExportNode.
		/// </summary>
		public static string ExportNodes(string settingsbase, int simple, string tabs)
		{
			string transfer = "";
			int i;
			string tabslevel = "   ";
			StructNodes structnodeedit;
			string founder = "";
			string[] csv;
			int deep = 0;
			if (settingsbase.ToLower() == "base")
			{
				string baseNodeName = "";
				// The starting value is above any expected depth. A tie is appended to founder and
				// a new minimum replaces it, so depths [1,2,1] on nodes A, B, C give "A;C".
				deep = 999999;
				for (int i2 = 0; i2 < StructNodes.arrStruc.Count; i2++)
				{
					structnodeedit = (StructNodes)StructNodes.arrStruc[i2];
					if (structnodeedit.deep == deep) { founder = founder + ";" + structnodeedit.NodeName; }
					if (structnodeedit.deep < deep)
					{
						baseNodeName = structnodeedit.NodeName;
						founder = structnodeedit.NodeName;
						deep = structnodeedit.deep;
					}
				}
				// An empty structure leaves no base node, so error 251 is raised and an empty
				// string is returned.
				if (baseNodeName.Length < 1)
				{
					ServerError.SetError(251, "");
					transfer = "";
					return transfer;
				}
				deep = StructNodes.FindNodeIndex(baseNodeName);
				csv = founder.Split(';');
			}
			else
			{
				deep = StructNodes.FindNodeIndex(settingsbase);
				// Only the whole settingsbase is checked. With several names it is looked up as
				// one string, so a list of more than one name reaches this check as unknown.
				csv = settingsbase.Split(';');
				if (deep == -1)
				{
					ServerError.SetError(251, "");
					transfer = "";
					return transfer;
				}
			}

			transfer = "";

			for (int writeSchemeforcsv = 0; writeSchemeforcsv < csv.Length; writeSchemeforcsv++)
			{
				// Each root is looked up by name again, and its index is used both as the array
				// position and as the SNr attribute and N-number.
				deep = StructNodes.FindNodeIndex(csv[writeSchemeforcsv]);
				structnodeedit = (StructNodes)StructNodes.arrStruc[deep];


				if (simple == 0)
				{
					if (writeSchemeforcsv > 0) { transfer = transfer + "\n"; }
					transfer = transfer + tabs + ">" + structnodeedit.NodeName + " (" + deep + "/" + structnodeedit.NodeAllias + ")";
				}

				if (simple == 1)
				{
					transfer = transfer + "<" + structnodeedit.NodeName + " Soft=\"" + structnodeedit.Soft.ToString() + "\" SNr=\"" + deep + "\">";
				}
				if (simple == 2)
				{
					transfer = transfer + "<N" + deep + " Soft=\"" + structnodeedit.Soft.ToString() + "\" SNr=\"" + deep + "\">";
				}

				for (i = 0; i < structnodeedit.StructVariantD.Count; i++)
				{
					StructVarianten variant = (StructVarianten)structnodeedit.StructVariantD[i];
					if (simple == 0) { transfer = transfer + "\n" + tabs + tabslevel + variant.VariantName + " (" + i.ToString() + "/" + variant.VariantenAlias + ")"; } // get variants
					// In markup modes, variant elements close themselves, and the related nodes
					// that follow are emitted as siblings inside the parent node's element.
					if (simple == 1) { transfer = transfer + "<" + variant.VariantName; transfer = transfer + " Hide=\"" + variant.DontUse.ToString() + "\""; transfer = transfer + " Coupled=\"" + variant.Couple + "\""; transfer = transfer + " Cleaner=\"" + variant.Cleaner + "\""; transfer = transfer + "/>"; }
					if (simple == 2) { transfer = transfer + "<N" + deep + "_" + i.ToString(); transfer = transfer + " Hide=\"" + variant.DontUse.ToString() + "\""; transfer = transfer + " Coupled=\"" + variant.Couple + "\""; transfer = transfer + " Cleaner=\"" + variant.Cleaner + "\""; transfer = transfer + "/>"; }

					if (variant.VariantRelation.Length > 0)
					{
						// Relations are also split on spaces. The trailing ";" still yields an
						// empty last element, which the loop skips.
						string[] relations = variant.VariantRelation.Split(';', ' ');
						for (int k = 0; k < relations.Length - 1; k++)
						{
							string[] relationParts = relations[k].Split('.');
							int nextnode = int.Parse(relationParts[0]);
							if (simple == 0) { transfer = transfer + "\n" + ExportNode(nextnode, 0, tabs + tabslevel); }
							if (simple == 1) { transfer = transfer + ExportNode(nextnode, 1, ""); }
							if (simple == 2) { transfer = transfer + ExportNode(nextnode, 2, ""); }
						}
					}
				}//nVariants
				if (simple == 1) { transfer = transfer + "</" + structnodeedit.NodeName + ">"; }
				if (simple == 2) { transfer = transfer + "</N" + deep + ">"; }

			}
			return transfer;
		}

		/// <summary>
		/// Reads DataFolder + "StructTemplates\" + template + ".xml" as UTF-8 and returns its
		/// content. The template name goes into the path as given.
		/// </summary>
		public static string LoadTemplate(string template)
		{

			string transfer = "";

			//check in settings-folder Structtemplates
			string filex = Settings.DataFolder + "StructTemplates\\" + template + ".xml";
			transfer = ServerUtilities.ReadFileAsUtf8(filex);

			return transfer;
		}


		/// <summary>
		/// The recursive worker for ExportNodes; deep is the node index. Unlike the roots, it
		/// writes no leading newline in text mode, so the caller adds it. Each nesting level adds
		/// three spaces of indent in text mode.
		/// </summary>
		public static string ExportNode(int deep, int simple, string tabs)
		{
			string transfer = "";
			int i;
			string tabslevel = "   ";
			StructNodes structnodeedit = (StructNodes)StructNodes.arrStruc[deep];

			if (simple == 0) { transfer = transfer + tabs + ">" + structnodeedit.NodeName + " (" + deep + "/" + structnodeedit.NodeAllias + ")"; }
			if (simple == 1) { transfer = transfer + "<" + structnodeedit.NodeName + " Soft=\"" + structnodeedit.Soft.ToString() + "\" SNr=\"" + deep + "\">"; }
			if (simple == 2) { transfer = transfer + "<N" + deep + " Soft=\"" + structnodeedit.Soft.ToString() + "\" SNr=\"" + deep + "\">"; }
			for (i = 0; i < structnodeedit.StructVariantD.Count; i++)
			{
				StructVarianten variant = (StructVarianten)structnodeedit.StructVariantD[i];
				if (simple == 0) { transfer = transfer + "\n" + tabs + tabslevel + variant.VariantName + " (" + i.ToString() + "/" + variant.VariantenAlias + ")"; } // get variants
				if (simple == 1) { transfer = transfer + "<" + variant.VariantName; transfer = transfer + " Hide=\"" + variant.DontUse.ToString() + "\""; transfer = transfer + " Coupled=\"" + variant.Couple + "\""; transfer = transfer + " Cleaner=\"" + variant.Cleaner + "\""; transfer = transfer + "/>"; }
				if (simple == 2) { transfer = transfer + "<N" + deep + "_" + i.ToString(); transfer = transfer + " Hide=\"" + variant.DontUse.ToString() + "\""; transfer = transfer + " Coupled=\"" + variant.Couple + "\""; transfer = transfer + " Cleaner=\"" + variant.Cleaner + "\""; transfer = transfer + "/>"; }

				if (variant.VariantRelation.Length > 0)
				{
					string[] relations = variant.VariantRelation.Split(';', ' ');
					for (int k = 0; k < relations.Length - 1; k++)
					{
						string[] relationParts = relations[k].Split('.');
						int nextnode = int.Parse(relationParts[0]);
						if (simple == 0) { transfer = transfer + "\n" + ExportNode(nextnode, 0, tabs + tabslevel); }
						if (simple == 1) { transfer = transfer + ExportNode(nextnode, 1, ""); }
						if (simple == 2) { transfer = transfer + ExportNode(nextnode, 2, ""); }
					}
				}
			}//nVariants
			if (simple == 1) { transfer = transfer + "</" + structnodeedit.NodeName + ">"; }
			if (simple == 2) { transfer = transfer + "</N" + deep + ">"; }
			return transfer;
		}


		//readstruc variant with aliasses instead of index
		public static string ExportAliases(string settingsbase, int simple, string tabs)
		{
			string transfer = "";
			int i;
			string tabslevel = "   ";
			StructNodes structnodeedit;
			string founder = "";
			string[] csv;
			int deep = 0;
			if (settingsbase.ToLower() == "base")
			{
				string baseNodeName = "";
				deep = 999999;
				for (int i2 = 0; i2 < StructNodes.arrStruc.Count; i2++)
				{
					structnodeedit = (StructNodes)StructNodes.arrStruc[i2];
					if (structnodeedit.deep == deep) { founder = founder + ";" + structnodeedit.NodeName; }
					if (structnodeedit.deep < deep)
					{
						baseNodeName = structnodeedit.NodeName;
						founder = structnodeedit.NodeName;
						deep = structnodeedit.deep;
					}
				}
				if (baseNodeName.Length < 1)
				{
					ServerError.SetError(251, "");
					transfer = "";
					return transfer;
				}
				deep = StructNodes.FindNodeIndex(baseNodeName);
				csv = founder.Split(';');
			}
			else
			{
				deep = StructNodes.FindNodeIndex(settingsbase);
				csv = settingsbase.Split(';');
				if (deep == -1)
				{
					ServerError.SetError(251, "");
					transfer = "";
					return transfer;
				}
			}

			transfer = "";

			for (int writeSchemeforcsv = 0; writeSchemeforcsv < csv.Length; writeSchemeforcsv++)
			{
				deep = StructNodes.FindNodeIndex(csv[writeSchemeforcsv]);
				structnodeedit = (StructNodes)StructNodes.arrStruc[deep];

				if (simple == 0)
				{
					if (writeSchemeforcsv > 0) { transfer = transfer + "\n"; }
					// The bracket holds index, name and soft flag, for example ">core
					// (3/Core/Soft:False)".
					transfer = transfer + tabs + ">" + structnodeedit.NodeAllias + " (" + deep + "/" + structnodeedit.NodeName + "/Soft:" + structnodeedit.Soft.ToString() + ")";
				}
				if (simple == 1) { transfer = transfer + "<" + structnodeedit.NodeAllias + " Soft=\"" + structnodeedit.Soft.ToString() + "\" SNr=\"" + deep + "\">"; }
				if (simple == 2) { transfer = transfer + "<N" + deep + " Soft=\"" + structnodeedit.Soft.ToString() + "\" SNr=\"" + deep + "\">"; }

				for (i = 0; i < structnodeedit.StructVariantD.Count; i++)
				{
					StructVarianten variant = (StructVarianten)structnodeedit.StructVariantD[i];
					if (simple == 0)
					{
						transfer = transfer + "\n" + tabs + tabslevel + variant.VariantenAlias + " (" + i.ToString() + "/" + variant.VariantName + ")";
						if (variant.DontUse == true) { transfer = transfer + " >>HIDE<<"; }
						if (variant.Couple.Length > 0) { transfer = transfer + " >>Coupled=" + variant.Couple + "<<"; }
						if (variant.Cleaner.Length > 0) { transfer = transfer + " >>Cleaner=" + variant.Cleaner + "<<"; }
					}
					if (simple == 1) { transfer = transfer + "<" + variant.VariantenAlias; transfer = transfer + " Hide=\"" + variant.DontUse.ToString() + "\""; transfer = transfer + " Coupled=\"" + variant.Couple + "\""; transfer = transfer + " Cleaner=\"" + variant.Cleaner + "\""; transfer = transfer + "/>"; }
					if (simple == 2) { transfer = transfer + "<N" + deep + "_" + i.ToString(); transfer = transfer + " Hide=\"" + variant.DontUse.ToString() + "\""; transfer = transfer + " Coupled=\"" + variant.Couple + "\""; transfer = transfer + " Cleaner=\"" + variant.Cleaner + "\""; transfer = transfer + "/>"; }

					if (variant.VariantRelation.Length > 0)
					{
						string[] relations = variant.VariantRelation.Split(';', ' ');
						for (int k = 0; k < relations.Length - 1; k++)
						{
							string[] relationParts = relations[k].Split('.');
							int nextnode = int.Parse(relationParts[0]);
							if (simple == 0) { transfer = transfer + "\n" + ExportAlias(nextnode, 0, tabs + tabslevel); }
							if (simple == 1) { transfer = transfer + ExportAlias(nextnode, 1, ""); }
							if (simple == 2) { transfer = transfer + ExportAlias(nextnode, 2, ""); }
						}
					}
				}//nVariants
				if (simple == 1) { transfer = transfer + "</" + structnodeedit.NodeAllias + ">"; }
				if (simple == 2) { transfer = transfer + "</N" + deep + ">"; }
			}
			return transfer;
		}

		/// <summary>
		/// The recursive worker for ExportAliases. Its text mode prints no Hide, Coupled or Cleaner
		/// markers. Markup modes use aliases as element names in mode 1 and N-numbers in mode 2.
		/// </summary>
		public static string ExportAlias(int deep, int simple, string tabs)
		{
			string transfer = "";
			int i;
			string tabslevel = "   ";
			StructNodes structnodeedit = (StructNodes)StructNodes.arrStruc[deep];

			if (simple == 0) { transfer = transfer + tabs + ">" + structnodeedit.NodeAllias + " (" + deep + "/" + structnodeedit.NodeName + ")"; }
			if (simple == 1) { transfer = transfer + "<" + structnodeedit.NodeAllias + " Soft=\"" + structnodeedit.Soft.ToString() + "\" SNr=\"" + deep + "\">"; }
			if (simple == 2) { transfer = transfer + "<N" + deep + " Soft=\"" + structnodeedit.Soft.ToString() + "\" SNr=\"" + deep + "\">"; }
			for (i = 0; i < structnodeedit.StructVariantD.Count; i++)
			{
				StructVarianten variant = (StructVarianten)structnodeedit.StructVariantD[i];
				if (simple == 0) { transfer = transfer + "\n" + tabs + tabslevel + variant.VariantenAlias + " (" + i.ToString() + "/" + variant.VariantenAlias + ")"; } // get variants
				if (simple == 1) { transfer = transfer + "<" + variant.VariantenAlias; transfer = transfer + " Hide=\"" + variant.DontUse.ToString() + "\""; transfer = transfer + " Coupled=\"" + variant.Couple + "\""; transfer = transfer + " Cleaner=\"" + variant.Cleaner + "\""; transfer = transfer + "/>"; }
				if (simple == 2) { transfer = transfer + "<N" + deep + "_" + i.ToString(); transfer = transfer + " Hide=\"" + variant.DontUse.ToString() + "\""; transfer = transfer + " Coupled=\"" + variant.Couple + "\""; transfer = transfer + " Cleaner=\"" + variant.Cleaner + "\""; transfer = transfer + "/>"; }

				if (variant.VariantRelation.Length > 0)
				{
					string[] relations = variant.VariantRelation.Split(';', ' ');
					for (int k = 0; k < relations.Length - 1; k++)
					{
						string[] relationParts = relations[k].Split('.');
						int nextnode = int.Parse(relationParts[0]);
						if (simple == 0) { transfer = transfer + "\n" + ExportAlias(nextnode, 0, tabs + tabslevel); }
						if (simple == 1) { transfer = transfer + ExportAlias(nextnode, 1, ""); }
						if (simple == 2) { transfer = transfer + ExportAlias(nextnode, 2, ""); }
					}
				}
			}//nVariants
			if (simple == 1) { transfer = transfer + "</" + structnodeedit.NodeAllias + ">"; }
			if (simple == 2) { transfer = transfer + "</N" + deep + ">"; }
			return transfer;
		}


		/// <summary>
		/// Reverses the direction of every relation reachable from the chosen roots. Root selection
		/// works as in ExportNodes. Each relation from (node, variant) to (target, targetVariant)
		/// is rewritten as a reverse relation on the source and a forward relation on the target.
		/// The return value is always "OK Struct Swapped"; the text gathered in transfer is not
		/// returned.
		/// </summary>
		public static string SwapRelations(string settingsbase, int simple, string tabs)
		{
			string transfer = "";
			int i;
			string tabslevel = "   ";
			StructNodes structnodeedit;
			string founder = "";
			string[] csv;
			int deep = 0;
			if (settingsbase.ToLower() == "base")
			{
				string baseNodeName = "";
				deep = 999999;
				for (int i2 = 0; i2 < StructNodes.arrStruc.Count; i2++)
				{
					structnodeedit = (StructNodes)StructNodes.arrStruc[i2];
					if (structnodeedit.deep == deep) { founder = founder + ";" + structnodeedit.NodeName; }
					if (structnodeedit.deep < deep)
					{
						baseNodeName = structnodeedit.NodeName;
						founder = structnodeedit.NodeName;
						deep = structnodeedit.deep;
					}
				}
				if (baseNodeName.Length < 1)
				{
					ServerError.SetError(251, "");
					transfer = "";
					return transfer;
				}
				deep = StructNodes.FindNodeIndex(baseNodeName);
				csv = founder.Split(';');
			}
			else
			{
				deep = StructNodes.FindNodeIndex(settingsbase);
				csv = settingsbase.Split(';');
				if (deep == -1)
				{
					ServerError.SetError(251, "");
					transfer = "";
					return transfer;
				}
			}

			transfer = "";

			for (int writeSchemeforcsv = 0; writeSchemeforcsv < csv.Length; writeSchemeforcsv++)
			{
				deep = StructNodes.FindNodeIndex(csv[writeSchemeforcsv]);

				structnodeedit = (StructNodes)StructNodes.arrStruc[deep];

				if (simple == 0)
				{

					if (writeSchemeforcsv > 0) { transfer = transfer + "\n"; }
					transfer = transfer + tabs + ">" + structnodeedit.NodeName + " (" + deep + ")";
				}

				for (i = 0; i < structnodeedit.StructVariantD.Count; i++)
				{
					StructVarianten variant = (StructVarianten)structnodeedit.StructVariantD[i];

					if (variant.VariantRelation.Length > 0)
					{
						// The relation string is split before the loop, so clearing
						// VariantRelation further down does not stop the loop from visiting every
						// original entry.
						string[] relations = variant.VariantRelation.Split(';', ' ');
						for (int k = 0; k < relations.Length - 1; k++)
						{
							string[] relationParts = relations[k].Split('.');
							int targetIndex = int.Parse(relationParts[0]);

							StructNodes targetNode = (StructNodes)StructNodes.arrStruc[targetIndex];

							StructVarianten targetVariant = (StructVarianten)targetNode.StructVariantD[Convert.ToInt32(relationParts[1])];
							Console.WriteLine("Relar: " + targetVariant.VariantRelationReverse + " bei " + targetIndex.ToString() + "." + relationParts[1] + " Knoten:" + targetNode.NodeName);
							// Targets are processed depth-first by name, so deeper relations are
							// swapped before this one is rewritten.
							transfer = transfer + SwapRelations(targetNode.NodeName, 0, tabs + tabslevel);


							int fromNode = deep;
							int fromVariant = i;
							int toNode = targetIndex;
							int toVariant = Convert.ToInt32(relationParts[1]);

							// Both stored strings are emptied and then refilled with only the
							// swapped pair, so a variant holding several relations ends up with
							// just the last swapped one.
							variant.VariantRelation = "";
							targetVariant.VariantRelationReverse = "";

							StructNodes.AddReverseRelation(fromNode, fromVariant, toNode + "." + toVariant);
							StructNodes.AddRelation(toNode, toVariant, fromNode + "." + fromVariant);

						}
					}
				}//nVariants

			}
			return "OK Struct Swapped";
		}

		//changes writing structure only
		public static string SetNodeAlias(string inandout)
		{
			string returntext = "";


			string in1 = inandout;
			string[] sides = in1.Split('=');
			int r = FindNodeIndex(sides[0]);
			if (r == -1)
			{
				returntext = "Not found: " + sides[0];
				return returntext;
			}

			StructNodes node = (StructNodes)StructNodes.arrStruc[r];
			node.NodeAllias = sides[1];
			Settings.IsStructureDirty = true;
			returntext = "ok - alias set to " + sides[1];

			return returntext;
		}

		/// <summary>
		/// Expects "nodeName.variantName=alias". Every variant on that node whose name matches gets
		/// the alias. If none matches, the method still marks the structure dirty and reports "ok".
		/// </summary>
		public static string SetVariantAlias(string inandout)
		{
			string returntext = "";


			string in1 = inandout;
			string[] sides = in1.Split('=');
			string[] locationParts = sides[0].Split('.');
			int r = FindNodeIndex(locationParts[0]);
			if (r == -1)
			{
				returntext = "Not found: " + sides[0];
				return returntext;
			}
			StructNodes node = (StructNodes)StructNodes.arrStruc[r];

			for (int rv = 0; rv < node.StructVariantD.Count; rv++)
			{
				StructVarianten variant = (StructVarianten)node.StructVariantD[rv];

				if (variant.VariantName.ToLower() == locationParts[1].ToLower())
				{
					variant.VariantenAlias = sides[1];
				}

			}

			Settings.IsStructureDirty = true;
			returntext = "ok - Field-Alias set to " + sides[1];

			return returntext;
		}


		/// <summary>
		/// location is a resolved "node.variant" string such as those from TranslateExpression,
		/// with ";" removed. Node -1 returns without any change. Three forms are handled: "n.(a,b)"
		/// for listed variants, "n.v:text" for one variant with a rule, and "n.v" for one variant
		/// or for all of them.
		/// </summary>
		public static void ApplyChecked(string location, bool isChecked, string rule)
		{
			location = location.Replace(";", "");
			string locationText = location;
			string[] locationParts = locationText.Split('.');
			//search node

			int knoten = int.Parse(locationParts[0]);
			if (knoten == -1) { return; }
			int variantensuchnummer = 0;
			StructNodes node = (StructNodes)StructNodes.arrStruc[knoten];

			if (isChecked == false)
			{
				// Unchecking a node also clears its fetch-rule flag. Checking leaves the flag for
				// ParseRules to set.
				node.HasFetchRule = false;
			}


			node.checkedStr = isChecked;



			// For the bracketed form, each listed index is set. ParseRules runs once per index
			// with the same rule, and the rule names its own target variants.
			if (locationParts[1].IndexOf("(") > -1)
			{
				locationParts[1] = locationParts[1].Trim();
				locationParts[1] = locationParts[1].Substring(1, locationParts[1].Length - 2);
				foreach (string variantNumber in locationParts[1].Split(','))
				{
					variantensuchnummer = int.Parse(variantNumber);
					StructVarianten variant = (StructVarianten)node.StructVariantD[variantensuchnummer];
					variant.checkedVar = isChecked;
					if (isChecked == false)
					{
						variant.Rule = ""; //falls nicht in gesetzt muss trigger weg
					}
					else
					{
						ParseRules(location, rule);
					}
				}
			}
			else
			{
				//var does have rule?
				int colonAt = locationParts[1].IndexOf(":");
				// A colon counts only after at least one digit. For example, "3.2:foo" selects
				// variant 2 and turns the rule into "body=:foo".
				if (colonAt > 0)
				{
					variantensuchnummer = int.Parse(locationParts[1].Substring(0, colonAt));
					string ruleText = locationParts[1].Substring(colonAt + 1);
					locationParts[1] = locationParts[1].Substring(0, colonAt);
					rule = "body=:" + ruleText;
				}
				else
				{

					variantensuchnummer = int.Parse(locationParts[1]);
				}
				// Any negative index, including -2 for not found, skips this branch and falls
				// through to the loop over every variant.
				if (variantensuchnummer > -1)
				{
					StructVarianten variant = (StructVarianten)node.StructVariantD[variantensuchnummer];


					variant.checkedVar = isChecked;
					if (isChecked == false)
					{
						variant.Rule = "";
					}
					else
					{
						ParseRules(location, rule);
					}

					return;
				}
				//take all from that level
				for (int variantIndex = 0; variantIndex < node.StructVariantD.Count; variantIndex++)
				{
					StructVarianten variant = (StructVarianten)node.StructVariantD[variantIndex];
					variant.checkedVar = isChecked;
					if (isChecked == false)
					{
						variant.Rule = "";
					}
					else
					{
						ParseRules(location, rule);
					}
				}
			}
			return;
		}

		/// <summary>
		/// Emits a flat listing of all nodes and their variants with each variant's data-dictionary
		/// fields. Relations are not followed and the simple argument does not change the output.
		/// The Alias element carries NodeName.
		/// </summary>
		public static string ExportStructXml(int simple)
		{
			string outx = "";

			for (int i = 0; i < StructNodes.arrStruc.Count; i++)
			{
				StructNodes struccnodeedit = (StructNodes)StructNodes.arrStruc[i];
				outx = outx + "<ParentNode>\n";
				outx = outx + "<Number>" + i.ToString() + "</Number>\n";
				outx = outx + "<Name>" + struccnodeedit.NodeName.ToString() + "</Name>\n";
				outx = outx + "<Alias>" + struccnodeedit.NodeName.ToString() + "</Alias>\n";

				for (int j = 0; j < struccnodeedit.StructVariantD.Count; j++)
				{
					StructVarianten variant = (StructVarianten)struccnodeedit.StructVariantD[j];
					outx = outx + "<Node>\n";
					outx = outx + "<Number>" + j.ToString() + "</Number>\n";
					outx = outx + "<Name>" + variant.VariantName.ToString() + "</Name>\n";
					outx = outx + "<Alias>" + variant.VariantenAlias.ToString() + "</Alias>\n";
					DataDictonary dictionary = variant.DataDictonaryD;
					outx = outx + "<DataDic>\n";
					outx = outx + "<QuestionText>" + dictionary.QuestionText + "</QuestionText>\n";
					outx = outx + "<Default>" + dictionary.Default + "</Default>\n";
					outx = outx + "<Dublicate>" + dictionary.Dublicate.ToString() + "</Dublicate>\n";
					outx = outx + "<Format>" + dictionary.Format + "</Format>\n";
					outx = outx + "<Hide>" + dictionary.Hide.ToString() + "</Hide>\n";
					outx = outx + "<ControlType>" + dictionary.ControlType + "</ControlType>\n";
					outx = outx + "<Must>" + dictionary.Must.ToString() + "</Must>\n";
					outx = outx + "<Plausibility>" + dictionary.Plausibility + "</Plausibility>\n";
					outx = outx + "<ReadOnly>" + dictionary.ReadOnly.ToString() + "</ReadOnly>\n";
					outx = outx + "<Source>" + dictionary.Source + "</Source>\n";
					outx = outx + "<Tooltip>" + dictionary.Tooltip + "</Tooltip>\n";
					outx = outx + "<Type>" + dictionary.Type.ToString() + "</Type>\n";
					outx = outx + "<Validity>" + dictionary.Validity + "</Validity>\n";
					outx = outx + "</DataDic>\n";

					outx = outx + "</Node>\n";
				}
				outx = outx + "</ParentNode>\n";
			}
			return outx;
		}
		//
		public static void ParseRules(string variant, string rule)
		{

			// Rules shorter than two characters, including the empty rule passed on unchecking,
			// are ignored.
			if (rule.Length < 2) { return; } // Undefined trigger
			string[] variantParts = variant.Split('.'); // this is the variant 

			int knoten = int.Parse(variantParts[0]);
			rule = rule.Replace(" and ", "#");
			string[] conditions = rule.Split('#');
			char[] operators = { '=', '>', '<', '!' };
			for (int i = 0; i < conditions.Length; i++)
			{
				// A condition without any operator gives -1 here, and the Substring on the next
				// line throws.
				int operatorAt = conditions[i].IndexOfAny(operators);
				string variantName = conditions[i].Substring(0, operatorAt);
				string condition = conditions[i].Substring(operatorAt);
				int variantIndex = StructNodes.FindVariantIndex(knoten, variantName);
				// Stops at the first unknown variant. Conditions already processed keep their
				// stored rules.
				if (variantIndex == -2)
				{
					ServerError.SetError(42, variantName + " is not a known variant!");
					return;
				}

				StructNodes node = (StructNodes)StructNodes.arrStruc[knoten];
				node.HasFetchRule = true;
				StructVarianten structVariant = (StructVarianten)node.StructVariantD[variantIndex];

				structVariant.Rule = condition;
			}
		}


		/// <summary>
		/// Writes the whole arrStruc, nodes and their variant objects, to folder + name + ".stl",
		/// replacing any existing file. hashStruc is saved separately by SaveHashBinary.
		/// </summary>
		public static void SaveStructBinary(string folder, string name)
		{
			string filu = folder + name + ".stl";
			if (File.Exists(filu)) { File.Delete(filu); }
			Stream stream = File.Create(filu);
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Serialize(stream, StructNodes.arrStruc);
			stream.Close();
		}

		/// <summary>
		/// Replaces arrStruc with the deserialized list. hashStruc is not touched, so
		/// LoadHashBinary must also run for name lookups to match the loaded nodes.
		/// </summary>
		public static void LoadStructBinary(string folder, string name)
		{
			string filu = folder + name + ".stl";
			Stream stream = File.OpenRead(filu);
			StreamingContext context = new StreamingContext(StreamingContextStates.All);
			BinaryFormatter formatter = new BinaryFormatter(null, context);
			StructNodes.arrStruc = (ArrayList)formatter.Deserialize(stream);
			stream.Close();
		}


		/// <summary>
		/// Writes the entry count and then each key and value as separate serialized objects, in
		/// the sorted-list order that LoadHashBinary reads them back in.
		/// </summary>
		public static void SaveHashBinary(string folder, string name)
		{
			string filu = folder + name + ".sth";

			if (File.Exists(filu)) { File.Delete(filu); }
			Stream stream = File.Create(filu);
			BinaryFormatter formatter = new BinaryFormatter();
			//write nrof hashentrys
			formatter.Serialize(stream, StructNodes.hashStruc.Count);
			// hash 
			for (int i = 0; i < StructNodes.hashStruc.Count; i++)
			{
				int key = (int)StructNodes.hashStruc.GetKey(i);
				string value = (string)StructNodes.hashStruc.GetByIndex(i);
				formatter.Serialize(stream, key);
				formatter.Serialize(stream, value);
			}

			stream.Close();
		}


		/// <summary>
		/// Reads the count and then that many key and value pairs, and adds them to whatever
		/// hashStruc already holds. A duplicate key or a short file throws inside the try. The
		/// error is logged, and the entries added before it remain.
		/// </summary>
		public static void LoadHashBinary(string folder, string name)
		{
			string filu = folder + name + ".sth";
			Stream stream = File.OpenRead(filu);
			StreamingContext context = new StreamingContext(StreamingContextStates.All);
			BinaryFormatter formatter = new BinaryFormatter(null, context);
			try
			{
				int count = 0;
				count = (int)formatter.Deserialize(stream);
				for (int i = 0; i < count; i++)
				{
					int key = (int)formatter.Deserialize(stream);
					string value = (string)formatter.Deserialize(stream);
					StructNodes.hashStruc.Add(key, value);
				}
			}
			catch (System.Exception e)
			{
				Console.WriteLine("Struct not loadable.\n" + e.Message);
				ServerUtilities.AppendToLog("Error.log", "Struct not loadable.\n" + e.Message);
			}
			stream.Close();
		}

		//pass a node-definition with file and decide to fetch
		public static bool HasMatchingVariant(Neuronen neuron, XmlNode elem)
		{
			StructNodes struccnodeedit;
			StructVarianten struccvarianten;
			int mainnode = neuron.mainstruct;
			struccnodeedit = (StructNodes)StructNodes.arrStruc[mainnode];
			for (int k = 0; k < struccnodeedit.StructVariantD.Count; k++)
			{
				struccvarianten = (StructVarianten)struccnodeedit.StructVariantD[k];

				if (struccvarianten.VariantRelation.Length > 2)
				{
					string[] csvin = struccvarianten.VariantRelation.Split(';');  // e.g "Core.Firstname;Core.Lastname"
					for (int m = 0; m < csvin.Length; m++)
					{
						// Entries of two characters or fewer, such as the empty string after the
						// last ";", are skipped.
						if (csvin[m].Length > 2)
						{
							string[] csvin2 = csvin[m].Split('.'); // e.g Core.Firstname
							StructNodes structnodeedit = (StructNodes)StructNodes.arrStruc[Convert.ToInt32(csvin2[0])];
							if (structnodeedit.NodeName == elem.Name)
							{
								StructVarianten struccvarianten2 = (StructVarianten)structnodeedit.StructVariantD[Convert.ToInt32(csvin2[1])];
								string contentswapp = struccvarianten2.VariantName;
								for (int n = 0; n < elem.ChildNodes.Count; n++)
								{
									XmlNode node2 = elem.ChildNodes[n];
									if (node2.Name == contentswapp)
									{ // node exist
									  // content exist? If not tell to process
										for (int j = 0; j < neuron.merkmale.Count; j++)
										{
											string compare_variant = struccvarianten.VariantName;
											Neuronen.EinMerkmal feature = (Neuronen.EinMerkmal)neuron.merkmale[j];

											// feature.StrNummer is read as a variant index in the
											// main node. Names are compared there with case,
											// unlike the lookups elsewhere in this class.
											StructVarianten struccvarianten2a = (StructVarianten)struccnodeedit.StructVariantD[Convert.ToInt32(feature.StrNummer)];

											if (compare_variant == struccvarianten2a.VariantName && node2.InnerText.Trim() == feature.Inhalt.Trim())
											{
												return true;
											}
										}

									} //anode=exist
								}//anode
							}// name is this node
						} // part has content
					}// onexml
				}//relation/field
			}//fieldsinstruc
			// No relation, child or feature matched, so false is returned; this also happens when
			// the main node has no variants.
			return false;
		} // off func

	}
}
