// Stand-in for Outlook._NameSpace / Outlook.NameSpace of the Outlook type library interop (MAPI):
// the store's top folders, the current user and items by their EntryID.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Outlook
{
	public class _NameSpace
	{
		private Folders folders;

		public Folders Folders
		{
			get
			{
				if (folders == null)
				{
					folders = new Folders(ItemData.StoreRoot);
				}
				return folders;
			}
		}

		public Recipient CurrentUser
		{
			get { return new Recipient(Environment.UserName, ""); }
		}

		public object GetItemFromID(string EntryIDItem, object EntryIDStore)
		{
			string file = ItemData.PathOf(EntryIDItem);
			if (!File.Exists(file))
			{
				throw new COMException("Outlook stand-in: no item with EntryID " + EntryIDItem);
			}
			return ItemData.Load(file).ToItem();
		}
	}

	public class NameSpace : _NameSpace
	{
	}
}
