using System;
using System.Collections;
using DalbeLia.SearchServer.ACEStructControl;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// The hits of a select group after the excluded ones are removed (SearchIndexer.RunQuery).
	/// </summary>
	public class ResultFilter
	{
		/// <summary>
		/// Gives the hit list back at its exact size (the capacity does not shrink with the removals),
		/// without the hits of files and mails that the user of the session may not read (their ACL).
		/// </summary>
		public SortedList ArrayCapacity(SortedList hits, int session)
		{
			SortedList result = new SortedList(hits);
			for (int i = result.Count - 1; i >= 0; i--)
			{
				object file = Settings.ConnectionStatus.Files[result.GetKey(i)];
				if (file == null)
				{
					file = Settings.ConnectionStatus.MailFiles[result.GetKey(i)];
				}
				if (file != null && !Settings.glbUserACLClass.CheckSessionAccess(session, AccessControlHelper.GetAccessControlList((string)file)))
				{
					result.RemoveAt(i);
				}
			}
			return result;
		}
	}
}
