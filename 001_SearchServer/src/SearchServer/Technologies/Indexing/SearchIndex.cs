using System;
using System.Collections;
using DalbeLia.SearchServer.ACEStructControl;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// Index over the folders of the records (AuxiliaryStore.Entries).
	/// </summary>
	public class SearchIndex
	{
		public SortedList Folders = null;

		public void Link(SortedList folders)
		{
			Folders = folders;
		}

		/// <summary>
		/// The key of a folder: the share of its UNC path (\\host\share\...). Outlook items are indexed under
		/// \\host\(EntryID of the store's top folder, 48 hex digits)\folder (FileWatcher MailUNC).
		/// </summary>
		public void LookupKey(string path, out string key)
		{
			key = "";
			if (path.StartsWith(@"\\") && path.IndexOf(@"\", 2) > -1)
			{
				key = path.Substring(path.IndexOf(@"\", 2) + 1);
				if (key.IndexOf(@"\") > -1)
				{
					key = key.Substring(0, key.IndexOf(@"\"));
				}
			}
		}

		/// <summary>
		/// The PST file (\\domain\c$\...) of the Outlook store that the key (EntryID of its top folder) names, from the
		/// Outlook profile of the user with the SID: the store whose record key (01020ff9) the EntryID holds after
		/// its 4 flag bytes. "" if there is none.
		/// </summary>
		public string ResolveKey(string sid, string domain, string key)
		{
			RegistryReader registry = new RegistryReader();
			registry.BaseRegistryKey = Microsoft.Win32.Registry.Users;
			string keyPath = sid + @"\Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\Outlook";
			foreach (string subKey in registry.ListSubKeyNames(keyPath))
			{
				string recordKey = "";
				string storePath = "";
				foreach (RegistryValue value in registry.ReadRegistryValues(keyPath + "\\" + subKey))
				{
					if (value.Name.ToLower() == "01020ff9")
					{
						recordKey = BitConverter.ToString(value.BinaryValue).Replace("-", "");
					}
					if (value.Name.ToLower() == "001f6700")
					{
						storePath = System.Text.Encoding.Unicode.GetString(value.BinaryValue).TrimEnd('\0');
					}
				}
				if (recordKey.Length == 32 && key.Substring(8, 32).ToUpper() == recordKey && storePath.IndexOf(":") == 1)
				{
					return @"\\" + domain + @"\" + storePath.Substring(0, 1) + "$" + storePath.Substring(2);
				}
			}
			return "";
		}
	}
}
