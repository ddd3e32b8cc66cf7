using System;
using System.Collections;
using System.Text;
using System.Xml;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// The properties of a record (Neuronen.properties): type 1 the time it was created, type 2 the time of its last change,
	/// types above 19 the properties given with the data as "name||value".
	/// </summary>
	public class Properties
	{
		public const int Created = 1;
		public const int LastChange = 2;

		public static ArrayList CreateDefaultProperties()
		{
			ArrayList properties = new ArrayList();
			Neuronen.EinProperty property = new Neuronen.EinProperty();
			property.Type = Created;
			property.Inhalt = DateTime.Now.Ticks;
			properties.Add(property);
			property.Type = LastChange;
			properties.Add(property);
			return properties;
		}

		public static void StampLastChangeProperties(Neuronen neuron)
		{
			Neuronen.EinProperty property = new Neuronen.EinProperty();
			property.Type = LastChange;
			property.Inhalt = DateTime.Now.Ticks;
			for (int i = 0; i < neuron.properties.Count; i++)
			{
				if (((Neuronen.EinProperty)neuron.properties[i]).Type == LastChange)
				{
					neuron.properties[i] = property;
					return;
				}
			}
			neuron.properties.Add(property);
		}

		/// <summary>
		/// format 0: one line "name=value" each; format 1 and 2: the element _g10_props with one element per property.
		/// </summary>
		public static string BuildPropertiesText(Neuronen neuron, int format, string indent)
		{
			StringBuilder text = new StringBuilder();
			if (format > 0)
			{
				text.Append("<_g10_props>");
			}
			for (int i = 0; i < neuron.properties.Count; i++)
			{
				Neuronen.EinProperty property = (Neuronen.EinProperty)neuron.properties[i];
				string name;
				string value;
				if (property.Type > 19)
				{
					string content = (string)property.Inhalt;
					int separator = content.IndexOf("||");
					if (separator < 1)
					{
						continue;
					}
					name = content.Substring(0, separator);
					value = content.Substring(separator + 2);
				}
				else
				{
					name = property.Type == Created ? "Created" : property.Type == LastChange ? "LastChange" : "P" + property.Type;
					value = property.Inhalt is long ? new DateTime((long)property.Inhalt).ToString("s") : property.Inhalt.ToString();
				}
				if (format == 0)
				{
					text.Append("\n" + indent + name + "=" + value);
				}
				else
				{
					text.Append("<" + XmlConvert.EncodeName(name) + ">" + ServerUtilities.EscapeXmlText(value) + "</" + XmlConvert.EncodeName(name) + ">");
				}
			}
			if (format > 0)
			{
				text.Append("</_g10_props>");
			}
			return text.ToString();
		}

		/// <summary>
		/// getproperties h;h: the properties of each record.
		/// </summary>
		public static string BuildStructureText(string handles, int format)
		{
			StringBuilder text = new StringBuilder();
			string[] parts = handles.Trim().Split(';');
			for (int i = 0; i < parts.Length; i++)
			{
				if (parts[i].Length < 1)
				{
					continue;
				}
				int handle = Convert.ToInt32(parts[i]);
				Neuronen neuron = Neuronen.GetNeuron(handle);
				if (format == 0)
				{
					text.Append("hdl=" + handle + BuildPropertiesText(neuron, 0, "   ") + "\n");
				}
				else
				{
					text.Append("<Properties Hdl=\"" + handle + "\">" + BuildPropertiesText(neuron, format, "") + "</Properties>");
				}
			}
			return text.ToString();
		}

		/// <summary>
		/// addproperties "hdl name||value;name||value": adds the properties to the record and gives back its handle.
		/// On disk the grown record cannot take its old place: it is appended under a new handle and the old one is deleted.
		/// </summary>
		public static string ParseAndStoreNeuronLine(string line, int format, Wordlist words)
		{
			line = line.Trim();
			int space = line.IndexOf(" ");
			int handle = Convert.ToInt32(line.Substring(0, space));
			string[] pairs = line.Substring(space + 1).Split(';');
			Neuronen neuron = Neuronen.GetNeuron(handle);
			for (int i = 0; i < pairs.Length; i++)
			{
				if (pairs[i].IndexOf("||") > 0)
				{
					Neuronen.EinProperty property = new Neuronen.EinProperty();
					property.Type = 20;
					property.Inhalt = pairs[i];
					neuron.properties.Add(property);
				}
			}
			StampLastChangeProperties(neuron);
			if (!Settings.NeuronsPersisted)
			{
				Settings.IsNeuronsDirty = true;
				return handle.ToString();
			}

			Neuronen oldNeuron = Neuronen.GetNeuron(handle);
			oldNeuron.Deleted = true;
			Neuronen.SaveNeuronToSwap(handle, oldNeuron);
			XmlDataImporter.HideNeuronTree(handle.ToString(), -1, false);

			int newHandle = Neuronen.NeuroCounter;
			Neuronen.AppendNeuron(neuron);
			words.AddFeatureWords(neuron, newHandle);
			XmlDataImporter.ReplaceRelationTarget(neuron.father, handle, newHandle);
			for (int i = 0; i < neuron.merkmale.Count; i++)
			{
				Neuronen.EinMerkmal merkmal = (Neuronen.EinMerkmal)neuron.merkmale[i];
				if (merkmal.IsRelation)
				{
					XmlDataImporter.RedirectFatherRelation(Convert.ToInt32(merkmal.Inhalt), handle, newHandle);
				}
			}
			return newHandle.ToString();
		}
	}
}
