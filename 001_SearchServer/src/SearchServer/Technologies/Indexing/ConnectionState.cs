using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// The full path of each record's mail (file .pcl) or file (file .fcl) by handle.
	/// </summary>
	public class ConnectionState
	{
		public SortedList MailFiles = new SortedList();
		public SortedList Files = new SortedList();
		private bool changed;
		private string mailFileName;
		private string fileFileName;

		public ConnectionState(bool changed, string mailFileName, string fileFileName)
		{
			this.changed = changed;
			this.mailFileName = mailFileName;
			this.fileFileName = fileFileName;
		}

		public void Load()
		{
			MailFiles = LoadList(mailFileName);
			Files = LoadList(fileFileName);
		}

		public void Save(bool force)
		{
			if (!changed && !force)
			{
				return;
			}
			SaveList(mailFileName, MailFiles);
			SaveList(fileFileName, Files);
			changed = false;
		}

		public void AddFile(int handle, string path, bool isMail)
		{
			SortedList list = isMail ? MailFiles : Files;
			list[handle] = path;
			changed = true;
		}

		private static SortedList LoadList(string fileName)
		{
			if (!File.Exists(fileName))
			{
				return new SortedList();
			}
			Stream stream = File.OpenRead(fileName);
			SortedList list = (SortedList)new BinaryFormatter().Deserialize(stream);
			stream.Close();
			return list;
		}

		private static void SaveList(string fileName, SortedList list)
		{
			Stream stream = File.Create(fileName);
			new BinaryFormatter().Serialize(stream, list);
			stream.Close();
		}
	}
}
