// Stand-in for Outlook.Attachments and Outlook.Attachment of the Outlook type library interop: an
// item's attachments are files; an added one is copied beside the item when the item is saved.
using System;
using System.Collections;
using System.IO;

namespace Outlook
{
	public class Attachments
	{
		private ItemData item;
		private ArrayList list = new ArrayList();

		internal Attachments(ItemData item)
		{
			this.item = item;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public Attachment Item(object Index)
		{
			return (Attachment)list[Convert.ToInt32(Index) - 1];
		}

		// Source is a file path; it is kept under DisplayName (or its own name), Type and Position are not used.
		public Attachment Add(object Source, object Type, object Position, object DisplayName)
		{
			string name = DisplayName as string;
			if (name == null || name == "")
			{
				name = Path.GetFileName(Source.ToString());
			}
			item.dirty = true;
			return AddFile(Source.ToString(), name);
		}

		internal Attachment AddFile(string source, string fileName)
		{
			Attachment attachment = new Attachment(source, fileName);
			list.Add(attachment);
			return attachment;
		}
	}

	public class Attachment
	{
		internal string source;
		private string fileName;

		internal Attachment(string source, string fileName)
		{
			this.source = source;
			this.fileName = fileName;
		}

		public string FileName
		{
			get { return fileName; }
		}

		public void SaveAsFile(string Path)
		{
			File.Copy(source, Path, true);
		}
	}
}
