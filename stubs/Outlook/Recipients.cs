// Stand-in for Outlook.Recipients and Outlook.Recipient of the Outlook type library interop.
using System.Collections;

namespace Outlook
{
	public class Recipients
	{
		private ArrayList list = new ArrayList();

		public int Count
		{
			get { return list.Count; }
		}

		public Recipient Item(object Index)
		{
			return (Recipient)list[System.Convert.ToInt32(Index) - 1];
		}

		internal void Add(Recipient recipient)
		{
			list.Add(recipient);
		}

		internal void Clear()
		{
			list.Clear();
		}
	}

	public class Recipient
	{
		private string name;
		private string address;

		internal Recipient(string name, string address)
		{
			this.name = name;
			this.address = address;
		}

		public string Name
		{
			get { return name; }
		}

		public string Address
		{
			get { return address; }
		}
	}
}
