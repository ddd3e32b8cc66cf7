using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using DalbeLia.SearchServer;

namespace BrameRia.FileWatcher
{
	/// <summary>
	/// The watch list of the FileWatcher: the folders and Outlook folders ("EMail:Store/Folder") whose files are kept
	/// in the index, each with its options and the files imported from it. Kept in FileWatcher.xml of the data folder.
	/// </summary>
	public class ImportRegistry
	{
		/// <summary>
		/// One watched folder. The check boxes of step 3 say what each option means:
		/// WatchDOC/WatchXLS/WatchPDF/WatchPPT, FilterDocs (.txt), FilterArchives (.htm, .html), FilterMail (.xml),
		/// XTextDocument (.xtxt): the file types; ExploreSubStructure: with sub-folders; DeleteAfterImport: temporary;
		/// NotifyEmail: the original goes into the archive; NotifySound: older versions are kept;
		/// Encrypt, Archive, LogErrors, AutoStart: look for created, changed, deleted, renamed files.
		/// </summary>
		public struct WatchEntry
		{
			public string PathToWatch;
			public int WatchType;			// 0 folder, 1 Outlook folder
			public bool Enabled;
			public bool ExploreSubStructure;
			public bool IncludeSubfolders;
			public bool WatchDOC;
			public bool WatchPDF;
			public bool WatchPPT;
			public bool WatchXLS;
			public bool FilterDocs;
			public bool FilterArchives;
			public bool FilterMail;
			public bool XTextDocument;
			public bool DeleteAfterImport;
			public bool Archive;
			public bool Encrypt;
			public bool LogErrors;
			public bool AutoStart;
			public bool HasSizeLimit;
			public bool NotifyEmail;
			public bool NotifySound;
			public bool CheckAfterStart;	// imported at least once
			public DateTime LastFileCheck;	// UTC time of the last import
			public ArrayList ImportedFiles;	// the files (Outlook items) in the index
		}

		public static SortedList watchEntries = new SortedList();

		static string FileName
		{
			get { return Settings.DataFolder + "FileWatcher.xml"; }
		}

		/// <summary>
		/// A new entry: all file types but .xml and .xtxt (their check boxes belong to higher editions or are never
		/// offered), with sub-folders, looking for created, changed, deleted and renamed files.
		/// </summary>
		public static void AddEntry(string path, int type)
		{
			WatchEntry entry = new WatchEntry();
			entry.PathToWatch = path;
			entry.WatchType = type;
			entry.Enabled = true;
			entry.ExploreSubStructure = true;
			entry.IncludeSubfolders = true;
			entry.WatchDOC = true;
			entry.WatchPDF = true;
			entry.WatchPPT = true;
			entry.WatchXLS = true;
			entry.FilterDocs = true;
			entry.FilterArchives = true;
			entry.Archive = true;
			entry.Encrypt = true;
			entry.LogErrors = true;
			entry.AutoStart = true;
			entry.LastFileCheck = DateTime.MinValue;
			entry.ImportedFiles = new ArrayList();
			watchEntries.Add(path, entry);
		}

		public static void Load()
		{
			watchEntries.Clear();
			if (!File.Exists(FileName))
			{
				return;
			}
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			StreamReader reader = new StreamReader(FileName);
			doc.Load(reader);
			reader.Close();
			foreach (XmlElement node in doc.DocumentElement.SelectNodes("Watch"))
			{
				object entry = new WatchEntry();
				foreach (FieldInfo field in typeof(WatchEntry).GetFields())
				{
					if (field.FieldType == typeof(ArrayList))
					{
						ArrayList files = new ArrayList();
						foreach (XmlNode file in node.SelectNodes("File"))
						{
							files.Add(file.InnerText);
						}
						field.SetValue(entry, files);
					}
					else if (field.FieldType == typeof(DateTime))
					{
						field.SetValue(entry, DateTime.Parse(node.GetAttribute(field.Name), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
					}
					else if (node.HasAttribute(field.Name))
					{
						field.SetValue(entry, Convert.ChangeType(node.GetAttribute(field.Name), field.FieldType, CultureInfo.InvariantCulture));
					}
				}
				watchEntries.Add(((WatchEntry)entry).PathToWatch, entry);
			}
		}

		public static void Save()
		{
			XmlTextWriter writer = new XmlTextWriter(FileName, System.Text.Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartElement("FileWatcher");
			for (int i = 0; i < watchEntries.Count; i++)
			{
				WatchEntry entry = (WatchEntry)watchEntries.GetByIndex(i);
				writer.WriteStartElement("Watch");
				foreach (FieldInfo field in typeof(WatchEntry).GetFields())
				{
					if (field.FieldType == typeof(DateTime))
					{
						writer.WriteAttributeString(field.Name, ((DateTime)field.GetValue(entry)).ToString("o", CultureInfo.InvariantCulture));
					}
					else if (field.FieldType != typeof(ArrayList))
					{
						writer.WriteAttributeString(field.Name, Convert.ToString(field.GetValue(entry), CultureInfo.InvariantCulture));
					}
				}
				foreach (string file in entry.ImportedFiles)
				{
					writer.WriteElementString("File", file);
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.Close();
		}
	}
}
