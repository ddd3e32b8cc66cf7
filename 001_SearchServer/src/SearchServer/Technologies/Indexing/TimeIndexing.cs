using System;
using System.Collections;
using System.IO;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// The time of each record (its property lastwriteutc, else the time of the import) by handle, kept in the file .nft.
	/// </summary>
	public class TimeIndexing
	{
		private bool changed;
		private string fileName;
		private ArrayList times = new ArrayList();

		public TimeIndexing(bool changed, string fileName)
		{
			this.changed = changed;
			this.fileName = fileName;
		}

		public void Load()
		{
			times.Clear();
			if (!File.Exists(fileName))
			{
				return;
			}
			BinaryReader reader = new BinaryReader(File.OpenRead(fileName));
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				times.Add(reader.ReadInt64());
			}
			reader.Close();
		}

		public void Save(bool force)
		{
			if (!changed && !force)
			{
				return;
			}
			BinaryWriter writer = new BinaryWriter(File.Create(fileName));
			writer.Write(times.Count);
			for (int i = 0; i < times.Count; i++)
			{
				writer.Write((long)times[i]);
			}
			writer.Close();
			changed = false;
		}

		public void AddTime(int handle, long ticks)
		{
			SetTime(handle, ticks);
		}

		public void SetTime(int handle, long ticks)
		{
			while (times.Count <= handle)
			{
				times.Add(0L);
			}
			times[handle] = ticks;
			changed = true;
		}

		public long GetTimeFromHandle(int handle)
		{
			if (handle < 0 || handle >= times.Count)
			{
				return 0L;
			}
			return (long)times[handle];
		}

		/// <summary>
		/// Orders the hits (handles as long) by their time, the newest first.
		/// </summary>
		public ArrayList SortByTime(ArrayList handles)
		{
			handles.Sort(new NewestFirst(this));
			return handles;
		}

		private class NewestFirst : IComparer
		{
			private TimeIndexing index;

			public NewestFirst(TimeIndexing index)
			{
				this.index = index;
			}

			public int Compare(object x, object y)
			{
				long timeX = index.GetTimeFromHandle(Convert.ToInt32(x));
				long timeY = index.GetTimeFromHandle(Convert.ToInt32(y));
				if (timeX != timeY)
				{
					return timeY.CompareTo(timeX);
				}
				return Convert.ToInt64(x).CompareTo(Convert.ToInt64(y));
			}
		}
	}
}
