using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// The archive of the imported original files: "computer|file" (lower case) -> SortedList version -> handle of the record
	/// made from that version. Kept in the file .arc.
	/// </summary>
	public class Archiv
	{
		public static SortedList ArchivList = new SortedList();

		public static void ClearTheFileArchiveArray()
		{
			ArchivList.Clear();
		}

		public static void SaveEntireArchive(string folder, string name)
		{
			Stream stream = File.Create(folder + name + ".arc");
			new BinaryFormatter().Serialize(stream, ArchivList);
			stream.Close();
		}

		public static void LoadArchivIndex(string folder, string name)
		{
			ArchivList.Clear();
			if (!File.Exists(folder + name + ".arc"))
			{
				return;
			}
			Stream stream = File.OpenRead(folder + name + ".arc");
			ArchivList = (SortedList)new BinaryFormatter().Deserialize(stream);
			stream.Close();
		}

		/// <summary>
		/// versioninarchiv computer|file: the versions of the file in the archive with their handles.
		/// </summary>
		public static string VersionsInArchiv(string computerAndFile)
		{
			StringBuilder result = new StringBuilder();
			int position = ArchivList.IndexOfKey(computerAndFile.ToLower());
			if (position < 0)
			{
				return "<Versions>0</Versions>";
			}
			SortedList versions = (SortedList)ArchivList.GetByIndex(position);
			result.Append("<Versions>" + versions.Count + "</Versions>");
			for (int i = 0; i < versions.Count; i++)
			{
				result.Append("<Version Hdl=\"" + versions.GetByIndex(i) + "\">" + ServerUtilities.EscapeXmlText(versions.GetKey(i).ToString()) + "</Version>");
			}
			return result.ToString();
		}

		/// <summary>
		/// deletebyarchiv computer file: deletes the records of all versions of the file (withSubtree: with their sub records)
		/// and takes the file out of the archive.
		/// </summary>
		public static string DeleteByArchiv(string computer, string file, bool withSubtree, string sessionId)
		{
			int position = ArchivList.IndexOfKey((computer + "|" + file).ToLower());
			if (position < 0)
			{
				return "<Result>" + ServerUtilities.EscapeXmlText(file) + " not in the Archiv</Result>";
			}
			SortedList versions = (SortedList)ArchivList.GetByIndex(position);
			for (int i = 0; i < versions.Count; i++)
			{
				XmlDataImporter.HideNeuronTree(versions.GetByIndex(i).ToString(), -1, withSubtree);
			}
			ArchivList.RemoveAt(position);
			Settings.IsArchiveDirty = true;
			return "<Result>OK " + ServerUtilities.EscapeXmlText(file) + " deleted</Result>";
		}
	}
}
