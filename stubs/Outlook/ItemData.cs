// Part of the Outlook stand-in (no Outlook type): one item as an XML file of the store. The root
// element names the kind (Mail, Contact, Note, Task, Appointment; Journal, Post only type a folder),
// each child element one field by its Outlook name, <Recipient Name=".." Address=".."/> one recipient;
// the files in the sub-directory NAME.attachments beside NAME.xml are the attachments.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace Outlook
{
	internal class ItemData
	{
		internal static readonly DateTime None = new DateTime(4501, 1, 1);

		internal string file;
		internal XmlDocument xml = new XmlDocument();
		internal Recipients recipients = new Recipients();
		internal Attachments attachments;
		internal bool dirty;

		internal static string StoreRoot
		{
			get { return Environment.GetEnvironmentVariable("OUTLOOK_STORE"); }
		}

		internal static ItemData Create(string kind)
		{
			ItemData data = new ItemData();
			data.xml.AppendChild(data.xml.CreateElement(kind));
			data.attachments = new Attachments(data);
			return data;
		}

		internal static ItemData Load(string file)
		{
			ItemData data = new ItemData();
			data.file = file;
			data.xml.Load(file);
			foreach (XmlElement recipient in data.xml.DocumentElement.SelectNodes("Recipient"))
			{
				data.recipients.Add(new Recipient(recipient.GetAttribute("Name"), recipient.GetAttribute("Address")));
			}
			data.attachments = new Attachments(data);
			string directory = AttachmentDirectory(file);
			if (Directory.Exists(directory))
			{
				string[] names = Directory.GetFiles(directory);
				Array.Sort(names, StringComparer.Ordinal);
				foreach (string name in names)
				{
					data.attachments.AddFile(name, Path.GetFileName(name));
				}
			}
			return data;
		}

		internal string Kind
		{
			get { return xml.DocumentElement.Name; }
		}

		internal OlItemType ItemType
		{
			get
			{
				switch (Kind)
				{
					case "Contact": return OlItemType.olContactItem;
					case "Note": return OlItemType.olNoteItem;
					case "Task": return OlItemType.olTaskItem;
					case "Appointment": return OlItemType.olAppointmentItem;
					case "Journal": return OlItemType.olJournalItem;
					case "Post": return OlItemType.olPostItem;
					default: return OlItemType.olMailItem;
				}
			}
		}

		internal static string KindName(OlItemType type)
		{
			switch (type)
			{
				case OlItemType.olContactItem: return "Contact";
				case OlItemType.olNoteItem: return "Note";
				case OlItemType.olTaskItem: return "Task";
				case OlItemType.olAppointmentItem: return "Appointment";
				default: return "Mail";
			}
		}

		internal object ToItem()
		{
			switch (Kind)
			{
				case "Mail": return new MailItem(this);
				case "Contact": return new ContactItem(this);
				case "Note": return new NoteItem(this);
				case "Task": return new TaskItem(this);
				case "Appointment": return new AppointmentItem(this);
			}
			throw new COMException("Outlook stand-in: no item class for <" + Kind + "> in " + file);
		}

		internal string Text(string name)
		{
			XmlElement element = xml.DocumentElement[name];
			return element == null ? "" : element.InnerText;
		}

		internal void SetText(string name, string value)
		{
			XmlElement element = xml.DocumentElement[name];
			if (element == null)
			{
				element = (XmlElement)xml.DocumentElement.AppendChild(xml.CreateElement(name));
			}
			element.InnerText = value;
			dirty = true;
		}

		// Dates are written as 2024-05-31T14:30:00; a missing date is Outlook's "none", 1.1.4501.
		internal DateTime Date(string name)
		{
			string text = Text(name);
			return text == "" ? None : DateTime.Parse(text, CultureInfo.InvariantCulture);
		}

		internal int Number(string name)
		{
			string text = Text(name);
			return text == "" ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
		}

		internal bool Flag(string name)
		{
			string text = Text(name).ToLower();
			return text == "true" || text == "1";
		}

		internal string EntryID
		{
			get { return file == null ? "" : EntryIdOf(file); }
		}

		internal DateTime LastModificationTime
		{
			get { return file == null ? DateTime.Now : File.GetLastWriteTime(file); }
		}

		// A date field that the file may leave out: then the file's time stands for it.
		internal DateTime DateOrFileTime(string name)
		{
			return Text(name) == "" ? LastModificationTime : Date(name);
		}

		internal int Size
		{
			get
			{
				long size = file == null ? 0 : new FileInfo(file).Length;
				for (int i = 1; i <= attachments.Count; i++)
				{
					size += new FileInfo(attachments.Item(i).source).Length;
				}
				return (int)size;
			}
		}

		// Writes a new or changed item: a new one into the store's Outbox folder.
		internal void Save()
		{
			if (file != null && !dirty)
			{
				return;
			}
			if (file == null)
			{
				string outbox = Path.Combine(StoreRoot, "Outbox");
				Directory.CreateDirectory(outbox);
				string stamp = DateTime.Now.ToString("yyyyMMdd-HHmmss");
				int n = 1;
				while (File.Exists(Path.Combine(outbox, stamp + "-" + n + ".xml")))
				{
					n++;
				}
				file = Path.Combine(outbox, stamp + "-" + n + ".xml");
			}
			foreach (XmlNode old in xml.DocumentElement.SelectNodes("Recipient"))
			{
				xml.DocumentElement.RemoveChild(old);
			}
			for (int i = 1; i <= recipients.Count; i++)
			{
				XmlElement element = xml.CreateElement("Recipient");
				element.SetAttribute("Name", recipients.Item(i).Name);
				element.SetAttribute("Address", recipients.Item(i).Address);
				xml.DocumentElement.AppendChild(element);
			}
			xml.Save(file);
			string directory = AttachmentDirectory(file);
			for (int i = 1; i <= attachments.Count; i++)
			{
				Attachment attachment = attachments.Item(i);
				string target = Path.Combine(directory, attachment.FileName);
				if (Path.GetFullPath(attachment.source) != Path.GetFullPath(target))
				{
					Directory.CreateDirectory(directory);
					File.Copy(attachment.source, target, true);
					attachment.source = target;
				}
			}
			dirty = false;
		}

		internal static string AttachmentDirectory(string file)
		{
			return Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + ".attachments");
		}

		// An EntryID is the item's or folder's path below OUTLOOK_STORE ("/" between names), in hex.
		internal static string EntryIdOf(string path)
		{
			return Hex(Relative(path));
		}

		internal static string Relative(string path)
		{
			string root = Path.GetFullPath(StoreRoot).TrimEnd(Path.DirectorySeparatorChar);
			return Path.GetFullPath(path).Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
		}

		internal static string Hex(string text)
		{
			StringBuilder hex = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(text))
			{
				hex.Append(b.ToString("X2"));
			}
			return hex.ToString();
		}

		internal static string PathOf(string entryId)
		{
			byte[] bytes = new byte[entryId.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
			{
				bytes[i] = Convert.ToByte(entryId.Substring(2 * i, 2), 16);
			}
			return Path.Combine(StoreRoot, Encoding.UTF8.GetString(bytes).Replace('/', Path.DirectorySeparatorChar));
		}

		// The quoted original under a reply or forward.
		internal string Quote()
		{
			return "\r\n\r\n-----Original Message-----\r\nFrom: " + Text("SenderName") + "\r\nSent: " + DateOrFileTime("ReceivedTime")
				+ "\r\nSubject: " + Text("Subject") + "\r\n\r\n" + Text("Body");
		}
	}
}
