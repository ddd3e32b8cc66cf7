// Stand-in for Outlook.TaskItem of the Outlook type library interop: a task of the folder store (file <Task>).
using System;

namespace Outlook
{
	public class TaskItem
	{
		internal ItemData data;

		internal TaskItem(ItemData data)
		{
			this.data = data;
		}

		public string EntryID { get { return data.EntryID; } }
		public DateTime LastModificationTime { get { return data.LastModificationTime; } }
		public string Subject { get { return data.Text("Subject"); } }
		public string Body { get { return data.Text("Body"); } }
		public string Categories { get { return data.Text("Categories"); } }
		public string Companies { get { return data.Text("Companies"); } }
		public string ContactNames { get { return data.Text("ContactNames"); } }
		public string ConversationTopic { get { return data.Text("ConversationTopic") != "" ? data.Text("ConversationTopic") : Subject; } }
		public string Delegator { get { return data.Text("Delegator"); } }
		public int Status { get { return data.Number("Status"); } }
		public string Mileage { get { return data.Text("Mileage"); } }
		public string Owner { get { return data.Text("Owner"); } }
		public string Role { get { return data.Text("Role"); } }
		public string SchedulePlusPriority { get { return data.Text("SchedulePlusPriority"); } }
		public DateTime StartDate { get { return data.Date("StartDate"); } }
		public int PercentComplete { get { return data.Number("PercentComplete"); } }
		public DateTime DateCompleted { get { return data.Date("DateCompleted"); } }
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
