/*
 * Models one scheduled task: its description, assignment, recurrence frequency, start and
 * last-update times, selected weekdays, time list, owner, group, tags and reminder flag. The
 * constructor fills in defaults and creates the resource manager that turns frequency and owner
 * values into localized labels. ParseFrequency maps the stored upper-case names back to enum
 * values. Clone returns a copy whose Days and Times containers are new objects, so changes to them
 * do not reach the source task.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;

namespace BrameRia.TaskList
{
	public class TaskDefinition
	{
		private string			_sDescription;
		private string			_sAssignment;
        private FREQUENCY		_eFrequency;
		private DateTime		_dtStartDate;
		private DateTimeList	_cTimes;
		private DateTime		_dtLastUpdate;
		private bool			_bStatus;
		private CDays			_cDays;
		private OWNER_TYPE		_eOwner;
		private int				_iGroupID=-1;
		private int				_iTag;
		private string			_sTag;
		private bool			_bRemind;
		private Localization.LANGUAGE_TYPE	_eLanguage;
		private ResourceManager _myRM;
		/// <summary>
		/// Member names match the strings ParseFrequency accepts, so the ToString output of every
		/// member except NOT_SPECIFIED round-trips through it; NOT_SPECIFIED parses to DAILY.
		/// </summary>
		public enum FREQUENCY { ONE_TIME=0,
								CUSTOMIZE,
								HOURLY,
								DAILY,
								WEEKLY,
								MONTHLY,
								MONDAY,
								TUESDAY,
								WEDNESDAY,
								THURSDAY,
								FRIDAY,
								SATURDAY,
								SUNDAY,
								NOT_SPECIFIED};
		public enum OWNER_TYPE { USER_TASK,
								ADMIN_TASK};

		/// <summary>
		/// Defaults are an empty assignment, NOT_SPECIFIED frequency, both dates set to the current
		/// local time, Status true, group -1, no days selected, user owner, an empty time list,
		/// tags -1 and empty, and no reminder. Description is not assigned and stays null.
		/// </summary>
		public TaskDefinition(Localization.LANGUAGE_TYPE Language)
		{
			_eLanguage = Language;
			if(_eLanguage == Localization.LANGUAGE_TYPE.GERMAN)
			{
				_myRM = new ResourceManager("BrameRia.TaskList.strings",typeof(TaskDefinition).Assembly);
			}
			else
			{
				_myRM = new ResourceManager("BrameRia.TaskList.strings",typeof(TaskDefinition).Assembly);
			}

			_sAssignment = "";
			_eFrequency = FREQUENCY.NOT_SPECIFIED;
			_dtStartDate = System.DateTime.Now;
			_dtLastUpdate = System.DateTime.Now;
			_bStatus = true;
			_iGroupID = -1;
			_cDays = new CDays(this._eLanguage);
			_eOwner = OWNER_TYPE.USER_TASK;
			_cTimes = new DateTimeList();
			_iTag = -1;
			_sTag = "";
			_bRemind = false;
		}

		public string Assignment
		{
			set{_sAssignment = value;}
			get{return _sAssignment;}
		}

		public string Description
		{
			set{_sDescription = value;}
			get{return _sDescription;}
		}

		public FREQUENCY Frequency
		{
			set{_eFrequency = value;}
			get{return _eFrequency;}
		}

		public DateTime StartDate
		{
			set{_dtStartDate = value;}
			get{return _dtStartDate;}
		}

		public DateTime LastUpdate
		{
			set{_dtLastUpdate = value;}
			get{return _dtLastUpdate;}
		}

		public bool Status
		{
			set{_bStatus = value;}
			get{return _bStatus;}
		}

		public CDays Days
		{
			set{_cDays = value;}
			get{return _cDays;}
		}

		public OWNER_TYPE Owner
		{
			set{_eOwner = value;}
			get{return _eOwner;}
		}

		public int GroupID 
		{
			set{_iGroupID = value;}
			get{return _iGroupID;}
		}

		public DateTimeList Times
		{
			set{_cTimes = value;}
			get{return _cTimes;}
		}

		public int iTag
		{
			set{_iTag = value;}
			get{return _iTag;}
		}

		public string sTag
		{
			set{_sTag = value;}
			get{return _sTag;}
		}

		public bool Remind
		{
			set{_bRemind = value;}
			get{return _bRemind;}
		}
		
		public string GetFrequencyLabel(FREQUENCY eType) //convert enum to string
		{
			switch (eType)
			{
				case FREQUENCY.ONE_TIME : 
					return _myRM.GetString("frmTaskList.OneTime");
				case FREQUENCY.CUSTOMIZE :
					return _myRM.GetString("frmTaskList.Customize");
				case FREQUENCY.HOURLY :
					return _myRM.GetString("frmTaskList.Hourly");
				case FREQUENCY.DAILY : 
					return _myRM.GetString("frmTaskList.Daily");
				case FREQUENCY.WEEKLY :
					return _myRM.GetString("frmTaskList.Weekly");
				case FREQUENCY.MONTHLY : 
					return _myRM.GetString("frmTaskList.Monthly");
				case FREQUENCY.MONDAY : 
					return _myRM.GetString("frmTaskList.Monday");
				case FREQUENCY.TUESDAY : 
					return _myRM.GetString("frmTaskList.Tuesday");
				case FREQUENCY.WEDNESDAY : 
					return _myRM.GetString("frmTaskList.Wednesday");
				case FREQUENCY.THURSDAY : 
					return _myRM.GetString("frmTaskList.Thursday");
				case FREQUENCY.FRIDAY : 
					return _myRM.GetString("frmTaskList.Friday");
				case FREQUENCY.SATURDAY : 
					return _myRM.GetString("frmTaskList.Saturday");
				case FREQUENCY.SUNDAY : 
					return _myRM.GetString("frmTaskList.Sunday");
			}

			// Any value without a case, NOT_SPECIFIED included, falls through to the Daily label.
			return _myRM.GetString("frmTaskList.Daily");
		}

		/// <summary>
		/// Matching is exact and case-sensitive. Null, lower-case or unknown input all return
		/// DAILY, because a switch on a null string simply matches no case.
		/// </summary>
		public static FREQUENCY ParseFrequency(string tFrequency) //convert string into enum
		{
			switch (tFrequency)
			{
				case "ONE_TIME" : 
					return FREQUENCY.ONE_TIME;
				case "CUSTOMIZE" : 
					return FREQUENCY.CUSTOMIZE;
				case "HOURLY" : 
					return FREQUENCY.HOURLY;
				case "DAILY" : 
					return FREQUENCY.DAILY;
				case "WEEKLY" : 
					return FREQUENCY.WEEKLY;
				case "MONTHLY" : 
					return FREQUENCY.MONTHLY;
				case "MONDAY" : 
					return FREQUENCY.MONDAY;
				case "TUESDAY" : 
					return FREQUENCY.TUESDAY;
				case "WEDNESDAY" : 
					return FREQUENCY.WEDNESDAY;
				case "THURSDAY" : 
					return FREQUENCY.THURSDAY;
				case "FRIDAY" : 
					return FREQUENCY.FRIDAY;
				case "SATURDAY" : 
					return FREQUENCY.SATURDAY;
				case "SUNDAY" : 
					return FREQUENCY.SUNDAY;
			}
			return FREQUENCY.DAILY;
		}

		/// <summary>
		/// Copies the task passed in, not this instance; this instance only supplies the language
		/// for the new CDays. MemberwiseClone copies every field, which would leave Days and Times
		/// shared with the source. Both are therefore replaced: the seven day flags are copied into
		/// a new CDays, and each time entry is added to a new DateTimeList.
		/// </summary>
		public TaskDefinition Clone(TaskDefinition cTask)
		{
			CDays	  cDays = new CDays(this._eLanguage);
			DateTimeList cTimes = new DateTimeList();
			TaskDefinition cReturn = new TaskDefinition(this._eLanguage);

			cReturn = (TaskDefinition)cTask.MemberwiseClone();
			cDays.Monday = cTask.Days.Monday;
			cDays.Tuesday = cTask.Days.Tuesday;
			cDays.Wednesday = cTask.Days.Wednesday;
			cDays.Thursday = cTask.Days.Thursday;
			cDays.Friday = cTask.Days.Friday;
			cDays.Saturday = cTask.Days.Saturday;
			cDays.Sunday = cTask.Days.Sunday;
			cReturn.Days = cDays;

			// Entries are added in source order, so each index in the copy refers to the same
			// entry as in the source.
			for(int i=0; i<cTask.Times.Count; i++)
			{
				cTimes.Add(cTask.Times.GetAt(i));
			}
			cReturn.Times = cTimes;

			return cReturn;
		
		}

		public string GetOwnerLabel(OWNER_TYPE eOwnerType)
		{
			switch (eOwnerType)
			{
				case OWNER_TYPE.USER_TASK:
					return _myRM.GetString("frmTaskList.User");

				case OWNER_TYPE.ADMIN_TASK:
					return _myRM.GetString("frmTaskList.System");
			}
			// Reached only for values outside the two declared members, such as an integer cast to
			// OWNER_TYPE.
			return "";
		}
	}
}
