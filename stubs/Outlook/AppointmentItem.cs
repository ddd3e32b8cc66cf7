// Stand-in for Outlook.AppointmentItem of the Outlook type library interop: an appointment of the folder store (file <Appointment>).
using System;
using System.IO;

namespace Outlook
{
	public class AppointmentItem
	{
		internal ItemData data;

		internal AppointmentItem(ItemData data)
		{
			this.data = data;
		}

		public string EntryID { get { return data.EntryID; } }
		public DateTime LastModificationTime { get { return data.LastModificationTime; } }
		public DateTime CreationTime { get { return data.Text("CreationTime") != "" ? data.Date("CreationTime") : File.GetCreationTime(data.file); } }
		public string Subject { get { return data.Text("Subject"); } }
		public string Body { get { return data.Text("Body"); } }
		public string Categories { get { return data.Text("Categories"); } }
		public string Companies { get { return data.Text("Companies"); } }
		public string ConversationTopic { get { return data.Text("ConversationTopic") != "" ? data.Text("ConversationTopic") : Subject; } }
		public bool AllDayEvent { get { return data.Flag("AllDayEvent"); } }
		public DateTime Start { get { return data.Date("Start"); } }
		public DateTime End { get { return data.Date("End"); } }
		public string Location { get { return data.Text("Location"); } }
		public string Mileage { get { return data.Text("Mileage"); } }
		public string NetMeetingOrganizerAlias { get { return data.Text("NetMeetingOrganizerAlias"); } }
		public string Organizer { get { return data.Text("Organizer"); } }
		public string RequiredAttendees { get { return data.Text("RequiredAttendees"); } }
		public string Resources { get { return data.Text("Resources"); } }
		public Recipients Recipients { get { return data.recipients; } }
		public Attachments Attachments { get { return data.attachments; } }

		public void Display(object Modal)
		{
			if (data.file == null)
			{
				data.Save();
			}
		}
	}
}
