// Stand-in for Outlook.MailItem of the Outlook type library interop: a mail of the folder store
// (file <Mail>), or a new one that Display writes into the store's Outbox folder.
using System;

namespace Outlook
{
	public class MailItem
	{
		internal ItemData data;

		internal MailItem(ItemData data)
		{
			this.data = data;
		}

		public string EntryID { get { return data.EntryID; } }
		public string SenderName { get { return data.Text("SenderName"); } }
		public string CC { get { return data.Text("CC"); } }
		public string BCC { get { return data.Text("BCC"); } }
		public string Body { get { return data.Text("Body"); } }
		public DateTime ReceivedTime { get { return data.DateOrFileTime("ReceivedTime"); } }
		public DateTime LastModificationTime { get { return data.LastModificationTime; } }
		public int Size { get { return data.Size; } }
		public Recipients Recipients { get { return data.recipients; } }
		public Attachments Attachments { get { return data.attachments; } }

		public string Subject
		{
			get { return data.Text("Subject"); }
			set { data.SetText("Subject", value); }
		}

		// The recipients, separated by ";".
		public string To
		{
			get
			{
				string to = "";
				for (int i = 1; i <= data.recipients.Count; i++)
				{
					to += (i > 1 ? "; " : "") + data.recipients.Item(i).Name;
				}
				return to;
			}
			set
			{
				data.recipients.Clear();
				foreach (string part in value.Split(';'))
				{
					if (part.Trim() != "")
					{
						data.recipients.Add(new Recipient(part.Trim(), part.Trim()));
					}
				}
				data.dirty = true;
			}
		}

		// No window here: a new mail is written into the Outbox, as if the user had sent it.
		public void Display(object Modal)
		{
			if (data.file == null)
			{
				data.Save();
			}
		}

		public MailItem Reply()
		{
			return Answer("RE: ", SenderName, false);
		}

		public MailItem ReplyAll()
		{
			string to = SenderName;
			for (int i = 1; i <= data.recipients.Count; i++)
			{
				Recipient recipient = data.recipients.Item(i);
				to += "; " + (recipient.Address != "" ? recipient.Address : recipient.Name);
			}
			return Answer("RE: ", to, false);
		}

		public MailItem Forward()
		{
			return Answer("FW: ", "", true);
		}

		private MailItem Answer(string prefix, string to, bool withAttachments)
		{
			MailItem mail = new MailItem(ItemData.Create("Mail"));
			mail.To = to;
			mail.Subject = prefix + Subject;
			mail.data.SetText("Body", data.Quote());
			if (withAttachments)
			{
				for (int i = 1; i <= data.attachments.Count; i++)
				{
					mail.data.attachments.AddFile(data.attachments.Item(i).source, data.attachments.Item(i).FileName);
				}
			}
			return mail;
		}
	}
}
