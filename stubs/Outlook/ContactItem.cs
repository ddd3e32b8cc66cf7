// Stand-in for Outlook.ContactItem of the Outlook type library interop: a contact of the folder store (file <Contact>).
using System;
using System.IO;
using System.Text;

namespace Outlook
{
	public class ContactItem
	{
		internal ItemData data;

		internal ContactItem(ItemData data)
		{
			this.data = data;
		}

		public string EntryID { get { return data.EntryID; } }
		public DateTime LastModificationTime { get { return data.LastModificationTime; } }
		public string Title { get { return data.Text("Title"); } }
		public string FirstName { get { return data.Text("FirstName"); } }
		public string LastName { get { return data.Text("LastName"); } }
		public string CompanyName { get { return data.Text("CompanyName"); } }
		public string HomeTelephoneNumber { get { return data.Text("HomeTelephoneNumber"); } }
		public string MobileTelephoneNumber { get { return data.Text("MobileTelephoneNumber"); } }
		public string BusinessTelephoneNumber { get { return data.Text("BusinessTelephoneNumber"); } }
		public string CarTelephoneNumber { get { return data.Text("CarTelephoneNumber"); } }
		public string Email1Address { get { return data.Text("Email1Address"); } }
		public string Email2Address { get { return data.Text("Email2Address"); } }
		public string Email3Address { get { return data.Text("Email3Address"); } }
		public string WebPage { get { return data.Text("WebPage"); } }
		public string BusinessAddressStreet { get { return data.Text("BusinessAddressStreet"); } }
		public string BusinessAddressPostalCode { get { return data.Text("BusinessAddressPostalCode"); } }
		public string BusinessAddressCity { get { return data.Text("BusinessAddressCity"); } }
		public string BusinessAddressCountry { get { return data.Text("BusinessAddressCountry"); } }
		public string BusinessFaxNumber { get { return data.Text("BusinessFaxNumber"); } }
		public string BusinessHomePage { get { return data.Text("BusinessHomePage"); } }
		public string HomeAddress { get { return data.Text("HomeAddress"); } }
		public string HomeFaxNumber { get { return data.Text("HomeFaxNumber"); } }
		public string Body { get { return data.Text("Body"); } }

		// Given in the file, or made from first and last name as Outlook does.
		public string FullName
		{
			get { return data.Text("FullName") != "" ? data.Text("FullName") : (FirstName + " " + LastName).Trim(); }
		}

		public string Subject
		{
			get { return data.Text("Subject") != "" ? data.Text("Subject") : FullName; }
		}

		public string LastNameAndFirstName
		{
			get { return LastName != "" && FirstName != "" ? LastName + ", " + FirstName : (LastName + FirstName); }
		}

		public void Display(object Modal)
		{
		}

		// No inspector is open here; olDiscard (the only mode used) has nothing to drop.
		public void Close(OlInspectorClose SaveMode)
		{
		}

		// A new mail with the contact as a vCard attachment (written to a temporary file until the mail is saved).
		public MailItem ForwardAsVcard()
		{
			StringBuilder card = new StringBuilder();
			card.Append("BEGIN:VCARD\r\nVERSION:2.1\r\n");
			card.Append("N:" + LastName + ";" + FirstName + "\r\n");
			card.Append("FN:" + FullName + "\r\n");
			card.Append("ORG:" + CompanyName + "\r\n");
			card.Append("TEL;WORK;VOICE:" + BusinessTelephoneNumber + "\r\n");
			card.Append("TEL;HOME;VOICE:" + HomeTelephoneNumber + "\r\n");
			card.Append("TEL;CELL;VOICE:" + MobileTelephoneNumber + "\r\n");
			card.Append("EMAIL;PREF;INTERNET:" + Email1Address + "\r\n");
			card.Append("END:VCARD\r\n");
			string cardFile = Path.GetTempFileName();
			File.WriteAllText(cardFile, card.ToString());
			MailItem mail = new MailItem(ItemData.Create("Mail"));
			mail.Subject = FullName;
			mail.data.attachments.AddFile(cardFile, FullName + ".vcf");
			return mail;
		}
	}
}
