using System;
using System.Collections;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// The hits of a select group after the excluded ones are removed (SearchIndexer.RunQuery).
	/// </summary>
	public class ResultFilter
	{
		/// <summary>
		/// Gives the hit list back at its exact size (the capacity does not shrink with the removals).
		/// </summary>
		public SortedList ArrayCapacity(SortedList hits, int session)
		{
			SortedList result = new SortedList(hits);
			return result;
		}
	}
}
