/*
 * Records which of the seven weekdays are selected and turns that selection, or a single date,
 * into localized day names read from the strings resource under the keys frmTaskList.Monday
 * through frmTaskList.Sunday. FromDate builds a fresh instance with the same language and only the
 * date's weekday set. SelectAll sets every day, and DescribeDays joins the names of the selected
 * days. All days start unselected unless the seven-flag constructor supplies them.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;

namespace BrameRia.TaskList
{
	public class CDays
	{
		/// <summary>
		/// Kept so that FromDate can hand the same language to the instance it creates.
		/// </summary>
		private Localization.LANGUAGE_TYPE	_eLanguage;
		private ResourceManager _myRM;

		private bool		_bMonday;
		private bool		_bTuesday;
		private bool		_bWednesday;
		private bool		_bThursday;
		private bool		_bFriday;
		private bool		_bSaturday;
		private bool		_bSunday;

		/// <summary>
		/// All seven flags start false; the seven-flag overload below sets them from its arguments
		/// instead.
		/// </summary>
		public CDays(Localization.LANGUAGE_TYPE Language)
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

			_bMonday = false;
			_bTuesday = false;
			_bWednesday = false;
			_bThursday = false;
			_bFriday = false;
			_bSaturday = false;
			_bSunday = false;

		}

		public CDays(Localization.LANGUAGE_TYPE Language,bool Mo,bool Tu,bool We,bool Th,bool Fr,bool Sa,bool Su)
		{
			_eLanguage = Language;
			if(_eLanguage == Localization.LANGUAGE_TYPE.GERMAN)
			{
				_myRM = new ResourceManager("BrameRia.TaskList.strings",typeof(CDays).Assembly);
			}
			else
			{
				_myRM = new ResourceManager("BrameRia.TaskList.strings",typeof(CDays).Assembly);
			}

			_bMonday = Mo;
			_bTuesday = Tu;
			_bWednesday = We;
			_bThursday = Th;
			_bFriday = Fr;
			_bSaturday = Sa;
			_bSunday = Su;
		}

		public bool Monday
		{
			set{_bMonday=value;}
			get{return _bMonday;}
		}

		public bool Tuesday
		{
			set{_bTuesday=value;}
			get{return _bTuesday;}
		}

		public bool Wednesday
		{
			set{_bWednesday=value;}
			get{return _bWednesday;}
		}

		public bool Thursday
		{
			set{_bThursday=value;}
			get{return _bThursday;}
		}
		public bool Friday
		{
			set{_bFriday=value;}
			get{return _bFriday;}
		}

		public bool Saturday
		{
			set{_bSaturday=value;}
			get{return _bSaturday;}
		}

		public bool Sunday
		{
			set{_bSunday=value;}
			get{return _bSunday;}
		}


		public CDays FromDate(DateTime MyDate)
		{
			// DayOfWeek.ToString yields the enum member name, which is the same English word in
			// every culture, so exactly one of the literal cases below matches.
			string sDay=MyDate.DayOfWeek.ToString();
			// A new instance is returned with only one day set; this object's own flags are
			// neither read nor changed.
			CDays cDays = new CDays(this._eLanguage);

			switch(sDay)
			{
				case "Monday" : 
					cDays.Monday = true;
					break;
				case "Tuesday" : 
					cDays.Tuesday = true;
					break;
				case "Wednesday" : 
					cDays.Wednesday = true;
					break;
				case "Thursday" : 
					cDays.Thursday = true;
					break;
				case "Friday" : 
					cDays.Friday = true;
					break;
				case "Saturday" : 
					cDays.Saturday = true;
					break;
				case "Sunday" : 
					cDays.Sunday = true;
					break;
			}
			return cDays;
		}

		/// <summary>
		/// Days are appended in fixed Monday-to-Sunday order, each followed by "; ", whatever order
		/// they were set in. For example, with Monday and Friday selected the string becomes
		/// "&lt;Monday&gt;; &lt;Friday&gt;; " and then "&lt;Monday&gt;; &lt;Friday&gt;" after
		/// trimming. With no day selected the result is an empty string.
		/// </summary>
		public string DescribeDays()
		{
			string sDays="";

			if(_bMonday)
				sDays = sDays + _myRM.GetString("frmTaskList.Monday") + "; ";
			if(_bTuesday)
				sDays = sDays + _myRM.GetString("frmTaskList.Tuesday") + "; ";
			if(_bWednesday)
				sDays = sDays + _myRM.GetString("frmTaskList.Wednesday") + "; ";
			if(_bThursday)
				sDays = sDays + _myRM.GetString("frmTaskList.Thursday") + "; ";
			if(_bFriday)
				sDays = sDays + _myRM.GetString("frmTaskList.Friday") + "; ";
			if(_bSaturday)
				sDays = sDays + _myRM.GetString("frmTaskList.Saturday") + "; ";
			if(_bSunday)
				sDays = sDays + _myRM.GetString("frmTaskList.Sunday") + "; ";

			if(sDays != "")
			{
				if(sDays.EndsWith("; "))
				{
					sDays = sDays.Substring(0,sDays.Length - 2); //remove last "; "
				}
            }

			return sDays;
		}

		public void SelectAll()
		{
			_bMonday = true;
			_bTuesday = true; 
			_bWednesday = true;
			_bThursday = true;
			_bFriday = true;
			_bSaturday = true;
			_bSunday = true;
		}

		/// <summary>
		/// Returns the localized name of the date's weekday. DayOfWeek has only the seven members
		/// handled below, so the English name is always replaced.
		/// </summary>
		public string GetDayLabel(DateTime dtMyDate)
		{
			string sDay=dtMyDate.DayOfWeek.ToString();

			switch(sDay)
			{
				case "Monday" : 
					sDay = _myRM.GetString("frmTaskList.Monday");
					break;
				case "Tuesday" : 
					sDay = _myRM.GetString("frmTaskList.Tuesday");
					break;
				case "Wednesday" : 
					sDay = _myRM.GetString("frmTaskList.Wednesday");
					break;
				case "Thursday" : 
					sDay = _myRM.GetString("frmTaskList.Thursday");
					break;
				case "Friday" : 
					sDay = _myRM.GetString("frmTaskList.Friday");
					break;
				case "Saturday" : 
					sDay = _myRM.GetString("frmTaskList.Saturday");
					break;
				case "Sunday" : 
					sDay = _myRM.GetString("frmTaskList.Sunday");
					break;
			}

			return sDay;
		}
	}
}
