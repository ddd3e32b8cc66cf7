// Stand-in for Outlook.Folders and Outlook.MAPIFolder of the Outlook type library interop: a store
// folder is a directory; its sub-directories are its folders (not those ending in ".attachments",
// which hold an item's attachments), its *.xml files its items.
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

namespace Outlook
{
	public class Folders
	{
		private ArrayList list = new ArrayList();
		private int next;

		internal Folders(string directory)
		{
			string[] directories = Directory.GetDirectories(directory);
			Array.Sort(directories, StringComparer.Ordinal);
			foreach (string sub in directories)
			{
				if (!sub.EndsWith(".attachments", StringComparison.Ordinal))
				{
					list.Add(new MAPIFolder(sub));
				}
			}
		}

		public int Count
		{
			get { return list.Count; }
		}

		public MAPIFolder GetFirst()
		{
			next = 0;
			return GetNext();
		}

		public MAPIFolder GetNext()
		{
			if (next >= list.Count)
			{
				return null;
			}
			return (MAPIFolder)list[next++];
		}
	}

	public class MAPIFolder
	{
		private string directory;
		private Folders folders;
		private bool typeKnown;
		private OlItemType defaultItemType;

		internal MAPIFolder(string directory)
		{
			this.directory = directory;
		}

		public string Name
		{
			get { return Path.GetFileName(directory); }
		}

		public string EntryID
		{
			get { return ItemData.EntryIdOf(directory); }
		}

		// The store is the top folder below OUTLOOK_STORE that holds this folder.
		public string StoreID
		{
			get
			{
				string relative = ItemData.Relative(directory);
				int slash = relative.IndexOf('/');
				return ItemData.Hex(slash < 0 ? relative : relative.Substring(0, slash));
			}
		}

		// The same collection on each call, so that GetFirst/GetNext walk it.
		public Folders Folders
		{
			get
			{
				if (folders == null)
				{
					folders = new Folders(directory);
				}
				return folders;
			}
		}

		public Items Items
		{
			get { return new Items(directory); }
		}

		// The kind of the folder's first item; a folder without items is a mail folder.
		public OlItemType DefaultItemType
		{
			get
			{
				if (!typeKnown)
				{
					Items items = Items;
					defaultItemType = items.Count > 0 ? ItemData.Load(items.File(1)).ItemType : OlItemType.olMailItem;
					typeKnown = true;
				}
				return defaultItemType;
			}
		}

		// Only public folders have permissions; a folder store has none, as Outlook's personal folders.
		public object UserPermissions
		{
			get { throw new COMException("Outlook stand-in: " + Name + " is not a public folder."); }
		}
	}

	public class Items
	{
		private string[] files;

		internal Items(string directory)
		{
			files = Directory.GetFiles(directory, "*.xml");
			Array.Sort(files, StringComparer.Ordinal);
		}

		public int Count
		{
			get { return files.Length; }
		}

		public object Item(object Index)
		{
			return ItemData.Load(File(Convert.ToInt32(Index))).ToItem();
		}

		internal string File(int index)
		{
			return files[index - 1];
		}
	}
}
