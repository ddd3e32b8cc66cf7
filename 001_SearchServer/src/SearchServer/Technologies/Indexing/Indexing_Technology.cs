/*
 * Loads and saves the on-disk stores the indexer keeps in the shared Settings object, and fills
 * them from neuron properties. BuildIndexes must run first: it creates each store from files named
 * by the base path plus a fixed extension. ApplyPropertyPaths and IndexNeuronProperties then parse
 * properties of the form "name||value" into times, directory links and file entries. SaveIndexes
 * writes the stores back, and ResetIndexes drops them so the next BuildIndexes starts fresh.
 */
using System;
using System.Collections;

namespace DalbeLia.SearchServer
{
	public class IndexBuilder
	{
		/// <summary>
		/// Each store's file is basePath plus its own extension, so a base path of "data/idx" gives
		/// "data/idx.nft", "data/idx.unc", "data/idx.pcl" and "data/idx.fcl".
		/// </summary>
		public static void BuildIndexes(bool reload, string basePath)
		{
			Settings.TimeIndexer = new TimeIndexing(false, basePath + ".nft");
			Settings.TimeIndexer.Load();
			Settings.AuxiliaryData = new AuxiliaryStore(false, basePath + ".unc");
			Settings.AuxiliaryData.Load();
			Settings.SearchIndexer = new SearchIndex();
			// The search index is linked to the auxiliary entries only after they are loaded, so
			// it sees the data just read from disk.
			Settings.SearchIndexer.Link(Settings.AuxiliaryData.Entries);
			Settings.ConnectionStatus = new ConnectionState(false, basePath + ".pcl", basePath + ".fcl");
			Settings.ConnectionStatus.Load();
		}
		public static void ResetIndexes()
		{
			Settings.TimeIndexer = null;
			Settings.AuxiliaryData = null;
			Settings.SearchIndexer = null;
			Settings.ConnectionStatus = null;
		}
		/// <summary>
		/// Stores that are null, for example after ResetIndexes, are skipped. Only the three stores
		/// loaded from files are saved here, and each gets the force flag as given.
		/// </summary>
		public static void SaveIndexes(bool force)
		{
			if (Settings.TimeIndexer != null)
			{
				Settings.TimeIndexer.Save(force);
			}
			if (Settings.AuxiliaryData != null)
			{
				Settings.AuxiliaryData.Save(force);
			}
			if (Settings.ConnectionStatus != null)
			{
				Settings.ConnectionStatus.Save(force);
			}
		}
		/// <summary>
		/// Updates the time and directory link of an existing neuron, addressed by its own number,
		/// from its properties. The id string must parse as an integer.
		/// </summary>
		public static void ApplyPropertyPaths(string neuronId)
		{
			string content = "";
			int separatorIndex = -1;
			string propertyName = "";
			string propertyValue = "";
			string directory = "";
			int slashIndex = -2;
			int neuronNumber = Convert.ToInt32(neuronId);
			Neuronen neuronen = Neuronen.GetNeuron(neuronNumber);
			ArrayList properties = neuronen.properties;
			for (int i = 0; i < properties.Count; i++)
			{
				Neuronen.EinProperty einProperty = (Neuronen.EinProperty)properties[i];
				// Only properties with a type above 19 carry "name||value" text, and the others
				// are passed over.
				if (einProperty.Type > 19)
				{
					content = (string)einProperty.Inhalt;
					separatorIndex = content.IndexOf("||");
					if (separatorIndex > -1)
					{
						propertyName = content.Substring(0, separatorIndex);
						propertyValue = content.Substring(separatorIndex + 2);
						switch (propertyName.ToLower())
						{
						case "lastwriteutc":
						{
							DateTime dateTime = Convert.ToDateTime(propertyValue);
							long ticks = dateTime.Ticks;
							Settings.TimeIndexer.SetTime(neuronNumber, ticks);
							break;
						}
						case "url":
							directory = propertyValue;
							slashIndex = propertyValue.LastIndexOf("/");
							directory = directory.Substring(0, slashIndex);
							Settings.AuxiliaryData.SetLink(neuronNumber, directory);
							break;
						case "mailunc":
						case "fileunc":
							directory = propertyValue;
							slashIndex = propertyValue.LastIndexOf("\\");
							directory = directory.Substring(0, slashIndex);
							Settings.AuxiliaryData.SetLink(neuronNumber, directory);
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Adds time, link and file entries for a newly indexed neuron. The stores are addressed by
		/// index minus one, so an index of 1 writes slot 0. Names are matched without regard to
		/// case, and unknown names are ignored.
		/// </summary>
		public static void IndexNeuronProperties(Neuronen neuron, int index)
		{
			string content = "";
			int separatorIndex = -1;
			string propertyName = "";
			string propertyValue = "";
			bool timeSet = false;
			string directory = "";
			int slashIndex = -2;
			ArrayList properties = neuron.properties;
			for (int i = 0; i < properties.Count; i++)
			{
				Neuronen.EinProperty einProperty = (Neuronen.EinProperty)properties[i];
				if (einProperty.Type <= 19)
				{
					continue;
				}
				content = (string)einProperty.Inhalt;
				separatorIndex = content.IndexOf("||");
				if (separatorIndex <= -1)
				{
					continue;
				}
				propertyName = content.Substring(0, separatorIndex);
				propertyValue = content.Substring(separatorIndex + 2);
				switch (propertyName.ToLower())
				{
				case "lastwriteutc":
				{
					DateTime dateTime = Convert.ToDateTime(propertyValue);
					long ticks = dateTime.Ticks;
					Settings.TimeIndexer.AddTime(index - 1, ticks);
					timeSet = true;
					break;
				}
				case "url":
					directory = propertyValue;
					slashIndex = propertyValue.LastIndexOf("/");
					directory = directory.Substring(0, slashIndex);
					Settings.AuxiliaryData.AddLink(index - 1, directory, false);
					break;
				case "mailunc":
					directory = propertyValue;
					slashIndex = propertyValue.LastIndexOf("\\");
					directory = directory.Substring(0, slashIndex);
					Settings.AuxiliaryData.AddLink(index - 1, directory, true);
					// Mail paths pass true and file paths pass false as the last argument, both
					// for the link and for the full path recorded in the connection state.
					Settings.ConnectionStatus.AddFile(index - 1, propertyValue, true);
					break;
				case "fileunc":
					directory = propertyValue;
					slashIndex = propertyValue.LastIndexOf("\\");
					directory = directory.Substring(0, slashIndex);
					Settings.AuxiliaryData.AddLink(index - 1, directory, false);
					Settings.ConnectionStatus.AddFile(index - 1, propertyValue, false);
					break;
				}
			}
			// A neuron without a "lastwriteutc" property still gets a time, namely the current
			// time in UTC, so every indexed slot holds a time.
			if (!timeSet)
			{
				DateTime now = DateTime.Now;
				now = now.ToUniversalTime();
				long ticks = now.Ticks;
				Settings.TimeIndexer.AddTime(index - 1, ticks);
			}
		}
	}
}
