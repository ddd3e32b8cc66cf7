// Stand-in for Outlook.NoteItem of the Outlook type library interop: a note of the folder store (file <Note>).
using System;

namespace Outlook
{
	public class NoteItem
	{
		internal ItemData data;

		internal NoteItem(ItemData data)
		{
			this.data = data;
		}

		public string EntryID { get { return data.EntryID; } }
		public DateTime LastModificationTime { get { return data.LastModificationTime; } }
		public string Body { get { return data.Text("Body"); } }

		// As in Outlook: the first line of the body, unless the file gives one.
		public string Subject
		{
			get
			{
				if (data.Text("Subject") != "")
				{
					return data.Text("Subject");
				}
				return Body.Split('\r', '\n')[0];
			}
		}

		public void Display(object Modal)
		{
			if (data.file == null)
			{
				data.Save();
			}
		}

		public void Save()
		{
			data.Save();
		}
	}
}
