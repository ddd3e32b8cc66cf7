using System;
using System.Collections;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// Index over the folders of the records (AuxiliaryStore.Entries).
	/// </summary>
	public class SearchIndex
	{
		public SortedList Folders = null;

		public void Link(SortedList folders)
		{
			Folders = folders;
		}
	}
}
