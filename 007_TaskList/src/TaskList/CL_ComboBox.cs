/*
 * Holds an ordered list of task names, each flagged as used or not, and answers index lookups, a
 * count of used entries and the first used name. Entries are only appended, so Count always equals
 * the list length.
 */
using System.Collections;

namespace BrameRia.TaskList
{
	public class TaskNameEntry
	{
		private string	  _sName;
		private bool	_bIsUsed;

		public TaskNameEntry(string Name,bool IsUsed)
		{
			_sName = Name;
			_bIsUsed = IsUsed;
		}
				
		public string Name 
		{
			get{return _sName;}
		}
		
		public bool IsUsed
		{
			get{return _bIsUsed;}
		}
	}

	public class TaskNameList
	{
		private int			_iCount;
		private ArrayList	_arList = new ArrayList();

		public TaskNameList()
		{
			_arList.Clear();
			_iCount = 0;
		}

		public int Count 
		{
			get{return _iCount;}
		}

		public void Add(string sItem,bool bIsUsed)
		{
			TaskNameEntry cItem = new TaskNameEntry(sItem,bIsUsed);

			_arList.Add(cItem);
			// Refreshed after every append, so the loops and bounds checks below can rely on it.
			_iCount = _arList.Count;
		}

		public string GetNameAt(int iIndex)
		{
			if(_iCount > 0)
			{
				// An index outside 0..Count-1, or any index on an empty list, yields null rather
				// than throwing.
				if(iIndex >= 0 & iIndex < _iCount)
				{
					TaskNameEntry cItem = (TaskNameEntry)_arList[iIndex];
					return cItem.Name;
				}
				else
					return null;
			}
			else
				return null;
		}

		public int CountUsed()
		{
			int		iUsed = 0;

			for(int i=0;i<_iCount; i++)
			{
				TaskNameEntry cItem = (TaskNameEntry)_arList[i];

				if(cItem.IsUsed)
				{
					iUsed++;
				}
			}

			return iUsed;
		}

		public string GetFirstUsedName()
		{
			for(int i=0;i<_iCount; i++)
			{
				TaskNameEntry cItem = (TaskNameEntry)_arList[i];

				if(cItem.IsUsed)
				{
					return cItem.Name;
				}
			}
		
			// Returns an empty string, not null, when no entry is used or the list is empty.
			return "";
		}
	}
}
