// Stand-in for Outlook._Application / Outlook.Application / Outlook.ApplicationClass of the Outlook
// type library interop: the Outlook program, which cannot run here. Its store is the folder that the
// environment variable OUTLOOK_STORE names; without it, starting "Outlook" fails as without Outlook.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Outlook
{
	public class _Application
	{
		public NameSpace GetNamespace(string Type)
		{
			return new NameSpace();
		}

		// A new, unsaved item; it goes to the store's Outbox when it is displayed or saved.
		public object CreateItem(OlItemType ItemType)
		{
			return ItemData.Create(ItemData.KindName(ItemType)).ToItem();
		}

		public void Quit()
		{
		}
	}

	public class Application : _Application
	{
	}

	public class ApplicationClass : Application
	{
		public ApplicationClass()
		{
			string root = ItemData.StoreRoot;
			if (root == null || root == "" || !Directory.Exists(root))
			{
				throw new COMException("Outlook stand-in: no store; set OUTLOOK_STORE to the store folder.");
			}
		}
	}
}
