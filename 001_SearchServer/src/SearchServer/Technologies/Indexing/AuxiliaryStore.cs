using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// The folder (UNC path or URL) of each record's file or mail: folder -> handles, kept in the file .unc.
	/// </summary>
	public class AuxiliaryStore
	{
		public SortedList Entries = new SortedList();
		private bool changed;
		private string fileName;

		public AuxiliaryStore(bool changed, string fileName)
		{
			this.changed = changed;
			this.fileName = fileName;
		}

		public void Load()
		{
			Entries.Clear();
			if (!File.Exists(fileName))
			{
				return;
			}
			Stream stream = File.OpenRead(fileName);
			Entries = (SortedList)new BinaryFormatter().Deserialize(stream);
			stream.Close();
		}

		public void Save(bool force)
		{
			if (!changed && !force)
			{
				return;
			}
			Stream stream = File.Create(fileName);
			new BinaryFormatter().Serialize(stream, Entries);
			stream.Close();
			changed = false;
		}

		/// <summary>
		/// Files and mails share the one folder list.
		/// </summary>
		public void AddLink(int handle, string folder, bool isMail)
		{
			int position = Entries.IndexOfKey(folder);
			if (position < 0)
			{
				Entries.Add(folder, new ArrayList());
				position = Entries.IndexOfKey(folder);
			}
			ArrayList handles = (ArrayList)Entries.GetByIndex(position);
			if (!handles.Contains(handle))
			{
				handles.Add(handle);
			}
			changed = true;
		}

		public void SetLink(int handle, string folder)
		{
			for (int i = 0; i < Entries.Count; i++)
			{
				((ArrayList)Entries.GetByIndex(i)).Remove(handle);
			}
			AddLink(handle, folder, false);
		}

		/// <summary>
		/// Keeps the hits that lie in one of the folders (separated by ';'), or below them with withSubfolders.
		/// </summary>
		public ArrayList FilterByFolders(ArrayList hits, string folders, bool withSubfolders)
		{
			ArrayList inFolders = new ArrayList();
			string[] paths = folders.Split(';');
			for (int i = 0; i < paths.Length; i++)
			{
				if (paths[i].Length > 0)
				{
					inFolders.AddRange(GetFolderHandles(paths[i], withSubfolders));
				}
			}
			ArrayList result = new ArrayList();
			for (int i = 0; i < hits.Count; i++)
			{
				if (inFolders.Contains(Convert.ToInt64(hits[i])))
				{
					result.Add(hits[i]);
				}
			}
			return result;
		}

		/// <summary>
		/// The handles (as long) of a folder, with withSubfolders also of the folders below it.
		/// </summary>
		public ArrayList GetFolderHandles(string folder, bool withSubfolders)
		{
			SortedList found = new SortedList();
			string path = folder.ToLower();
			for (int i = 0; i < Entries.Count; i++)
			{
				string key = ((string)Entries.GetKey(i)).ToLower();
				if (key == path || (withSubfolders && key.StartsWith(path) && (path.EndsWith("\\") || path.EndsWith("/") || key[path.Length] == '\\' || key[path.Length] == '/')))
				{
					ArrayList handles = (ArrayList)Entries.GetByIndex(i);
					for (int h = 0; h < handles.Count; h++)
					{
						long handle = Convert.ToInt64(handles[h]);
						if (!found.ContainsKey(handle))
						{
							found.Add(handle, null);
						}
					}
				}
			}
			return new ArrayList(found.Keys);
		}

		/// <summary>
		/// The known folders that start with the filter (getuncpath).
		/// </summary>
		public StringBuilder FindFolders(string filter, int session)
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < Entries.Count; i++)
			{
				string folder = (string)Entries.GetKey(i);
				if (folder.ToLower().StartsWith(filter.ToLower()) && ((ArrayList)Entries.GetByIndex(i)).Count > 0)
				{
					result.Append("<UNCPath>" + ServerUtilities.EscapeXmlText(folder) + "</UNCPath>\n");
				}
			}
			return result;
		}
	}
}
