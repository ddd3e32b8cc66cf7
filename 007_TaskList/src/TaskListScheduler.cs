using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace BrameRia.TaskList
{
	/// <summary>
	/// Keeps the tasks of a data folder (TaskList.xml), checks on a timer which are due, shows the
	/// ReminderForm where a task asks for it and raises TimerElapsed for every task that runs.
	/// </summary>
	public class TaskListScheduler : AppEnums
	{
		public delegate void TimerElapsedHandler(object sender, TimerElapsedEventArgs e);

		public class TimerElapsedEventArgs : EventArgs
		{
			private TaskDefinition _task;

			public TimerElapsedEventArgs(TaskDefinition Task)
			{
				_task = Task;
			}

			public TaskDefinition Task
			{
				get{return _task;}
			}
		}

		public event TimerElapsedHandler TimerElapsed;

		private const string TASK_FILE = "TaskList.xml";
		private const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";
		private LANGUAGE_TYPE		_language;
		private CLASS_USER			_classUser;
		private int					_groupId;
		private RUN_AS_PART_OF		_runAsPartOf;
		private string				_file;
		private TaskNameList		_assignments = new TaskNameList();
		private ArrayList			_tasks = new ArrayList();
		private Hashtable			_postponed = new Hashtable();
		private DateTime			_lastCheck;
		private Timer				_timer;
		private Icon				_icon;
		private TaskListForm		_form;

		public TaskListScheduler(LANGUAGE_TYPE Language, CLASS_USER ClassUser, int GroupID, RUN_AS_PART_OF RunAsPartOf, string DataFolder)
		{
			_language = Language;
			_classUser = ClassUser;
			_groupId = GroupID;
			_runAsPartOf = RunAsPartOf;
			_file = Path.Combine(DataFolder, TASK_FILE);
			_lastCheck = DateTime.Now;
			string sIcon = (_runAsPartOf == RUN_AS_PART_OF.REDDOG) ? "BrameRia.TaskList.RedDog.ico" : "BrameRia.TaskList.EVVAREL.ico";
			_icon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream(sIcon));
			Load();
		}

		public TaskNameList Assignments
		{
			get{return _assignments;}
		}

		public void Start()
		{
			_lastCheck = DateTime.Now;
			_timer = new Timer();
			_timer.Interval = 30000;
			_timer.Tick += new EventHandler(Timer_Tick);
			_timer.Start();
		}

		public void ApplicationStart()
		{
			if(_form == null || _form.IsDisposed)
			{
				_form = new TaskListForm(this);
			}
			_form.Show();
			_form.Activate();
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			_timer.Stop();
			CheckTasks(DateTime.Now);
			_timer.Start();
		}

		// runs every task that fell due since the last check (postponed ones at their new time)
		internal void CheckTasks(DateTime Now)
		{
			DateTime dtFrom = _lastCheck;
			ArrayList arDue = new ArrayList();

			_lastCheck = Now;
			foreach(TaskDefinition cTask in _tasks)
			{
				if(_postponed.Contains(cTask))
				{
					if((DateTime)_postponed[cTask] <= Now)
					{
						_postponed.Remove(cTask);
						arDue.Add(cTask);
					}
				}
				else if(IsDue(cTask, dtFrom, Now))
				{
					arDue.Add(cTask);
				}
			}
			foreach(TaskDefinition cTask in arDue)
			{
				RunTask(cTask, Now);
			}
		}

		private void RunTask(TaskDefinition Task, DateTime Now)
		{
			if(Task.Remind)
			{
				ReminderForm frmReminder = new ReminderForm(Task, Now, _language, _runAsPartOf);
				frmReminder.ShowDialog();
				object oAnswer = frmReminder.Tag;
				frmReminder.Dispose();
				if(oAnswer is DateTime)
				{
					_postponed[Task] = oAnswer;
					return;
				}
				if((oAnswer as string) != "OK")
				{
					return;
				}
			}
			Task.LastUpdate = Now;
			Save();
			if(TimerElapsed != null)
			{
				TimerElapsed(this, new TimerElapsedEventArgs(Task));
			}
		}

		// true when an occurrence of the task lies in (From, Now]
		internal static bool IsDue(TaskDefinition Task, DateTime From, DateTime Now)
		{
			if(!Task.Status)
			{
				return false;
			}
			for(DateTime dtDay = From.Date; dtDay <= Now.Date; dtDay = dtDay.AddDays(1))
			{
				if(!IsDueDay(Task, dtDay))
				{
					continue;
				}
				for(int i = 0; i < Task.Times.Count; i++)
				{
					TimeSpan tsTime = Task.Times.GetAt(i).TimeOfDay;
					DateTime dtFirst = Task.StartDate.Date.Add(tsTime);
					int iHours = (Task.Frequency == TaskDefinition.FREQUENCY.HOURLY) ? 24 : 1;

					for(int h = 0; h < iHours; h++)
					{
						DateTime dtAt = (iHours == 1) ? dtDay.Add(tsTime) : dtDay.AddHours(h).AddMinutes(tsTime.Minutes);
						if(dtAt >= dtFirst && dtAt > From && dtAt <= Now)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		private static bool IsDueDay(TaskDefinition Task, DateTime Day)
		{
			switch(Task.Frequency)
			{
				case TaskDefinition.FREQUENCY.ONE_TIME :
					return Day == Task.StartDate.Date;
				case TaskDefinition.FREQUENCY.HOURLY :
				case TaskDefinition.FREQUENCY.DAILY :
					return true;
				case TaskDefinition.FREQUENCY.WEEKLY :
				case TaskDefinition.FREQUENCY.CUSTOMIZE :
					CDays cDay = Task.Days.FromDate(Day);
					return (cDay.Monday && Task.Days.Monday) || (cDay.Tuesday && Task.Days.Tuesday) || (cDay.Wednesday && Task.Days.Wednesday)
						|| (cDay.Thursday && Task.Days.Thursday) || (cDay.Friday && Task.Days.Friday) || (cDay.Saturday && Task.Days.Saturday)
						|| (cDay.Sunday && Task.Days.Sunday);
				case TaskDefinition.FREQUENCY.MONTHLY :
					return Day.Day == Task.StartDate.Day;
				case TaskDefinition.FREQUENCY.NOT_SPECIFIED :
					return false;
			}
			// MONDAY .. SUNDAY
			return Task.Frequency == TaskDefinition.FREQUENCY.MONDAY + (((int)Day.DayOfWeek + 6) % 7);
		}

		private void Load()
		{
			if(!File.Exists(_file))
			{
				return;
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(_file);
			foreach(XmlElement xTask in doc.DocumentElement.SelectNodes("Task"))
			{
				TaskDefinition cTask = new TaskDefinition(_language);
				string sDays = xTask.GetAttribute("Days");

				cTask.Assignment = xTask.GetAttribute("Assignment");
				cTask.Description = xTask.GetAttribute("Description");
				cTask.Frequency = TaskDefinition.ParseFrequency(xTask.GetAttribute("Frequency"));
				cTask.StartDate = ParseDate(xTask.GetAttribute("StartDate"));
				cTask.LastUpdate = ParseDate(xTask.GetAttribute("LastUpdate"));
				cTask.Status = xTask.GetAttribute("Status") == "1";
				cTask.Remind = xTask.GetAttribute("Remind") == "1";
				cTask.Owner = (TaskDefinition.OWNER_TYPE)Enum.Parse(typeof(TaskDefinition.OWNER_TYPE), xTask.GetAttribute("Owner"));
				cTask.GroupID = Convert.ToInt32(xTask.GetAttribute("GroupID"));
				cTask.Days = new CDays(_language, sDays[0] == '1', sDays[1] == '1', sDays[2] == '1', sDays[3] == '1', sDays[4] == '1', sDays[5] == '1', sDays[6] == '1');
				foreach(XmlElement xTime in xTask.SelectNodes("Time"))
				{
					cTask.Times.Add(ParseDate(xTime.InnerText));
				}
				_tasks.Add(cTask);
			}
		}

		private void Save()
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateElement("TaskList"));
			foreach(TaskDefinition cTask in _tasks)
			{
				XmlElement xTask = doc.CreateElement("Task");
				CDays d = cTask.Days;

				xTask.SetAttribute("Assignment", cTask.Assignment);
				xTask.SetAttribute("Description", cTask.Description);
				xTask.SetAttribute("Frequency", cTask.Frequency.ToString());
				xTask.SetAttribute("StartDate", cTask.StartDate.ToString(DATE_FORMAT, CultureInfo.InvariantCulture));
				xTask.SetAttribute("LastUpdate", cTask.LastUpdate.ToString(DATE_FORMAT, CultureInfo.InvariantCulture));
				xTask.SetAttribute("Status", cTask.Status ? "1" : "0");
				xTask.SetAttribute("Remind", cTask.Remind ? "1" : "0");
				xTask.SetAttribute("Owner", cTask.Owner.ToString());
				xTask.SetAttribute("GroupID", cTask.GroupID.ToString());
				xTask.SetAttribute("Days", (d.Monday ? "1" : "0") + (d.Tuesday ? "1" : "0") + (d.Wednesday ? "1" : "0") + (d.Thursday ? "1" : "0")
					+ (d.Friday ? "1" : "0") + (d.Saturday ? "1" : "0") + (d.Sunday ? "1" : "0"));
				for(int i = 0; i < cTask.Times.Count; i++)
				{
					XmlElement xTime = doc.CreateElement("Time");
					xTime.InnerText = cTask.Times.GetAt(i).ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
					xTask.AppendChild(xTime);
				}
				doc.DocumentElement.AppendChild(xTask);
			}
			doc.Save(_file);
		}

		private static DateTime ParseDate(string sDate)
		{
			return DateTime.ParseExact(sDate, DATE_FORMAT, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The "Task Scheduler" window: lists the tasks; new, change and delete go through TaskEditForm.
		/// </summary>
		private class TaskListForm : Form
		{
			private TaskListScheduler	_scheduler;
			private ResourceManager		_resources;
			private ListView			listTasks;
			private Panel				panBot;

			public TaskListForm(TaskListScheduler Scheduler)
			{
				_scheduler = Scheduler;
				_resources = new ResourceManager("BrameRia.TaskList.strings", typeof(TaskListForm).Assembly);
				this.listTasks = new ListView();
				this.listTasks.Dock = DockStyle.Fill;
				this.listTasks.View = View.Details;
				this.listTasks.FullRowSelect = true;
				this.listTasks.MultiSelect = false;
				this.listTasks.HideSelection = false;
				this.listTasks.Columns.Add(_resources.GetString("frmOneTask.lbDescription"), 150, HorizontalAlignment.Left);
				this.listTasks.Columns.Add(_resources.GetString("frmTaskList.Assignment"), 170, HorizontalAlignment.Left);
				this.listTasks.Columns.Add(_resources.GetString("frmTaskList.Frequency"), 100, HorizontalAlignment.Left);
				this.listTasks.Columns.Add(_resources.GetString("frmTaskList.Start"), 150, HorizontalAlignment.Left);
				this.listTasks.Columns.Add(_resources.GetString("frmTaskList.Status"), 70, HorizontalAlignment.Left);
				this.listTasks.DoubleClick += new EventHandler(btnEdit_Click);
				this.panBot = new Panel();
				this.panBot.Dock = DockStyle.Bottom;
				this.panBot.Height = 40;
				AddButton("btnAdd", 8, new EventHandler(btnAdd_Click));
				AddButton("btnEdit", 112, new EventHandler(btnEdit_Click));
				AddButton("btnDelete", 216, new EventHandler(btnDelete_Click));
				AddButton("btnClose", 544, new EventHandler(btnClose_Click));
				this.Controls.Add(this.listTasks);
				this.Controls.Add(this.panBot);
				this.ClientSize = new Size(656, 320);
				this.Icon = _scheduler._icon;
				this.Name = "frmTaskList";
				this.StartPosition = FormStartPosition.CenterScreen;
				this.Text = " " + _resources.GetString("frmTaskList.Headline");
				FillList();
			}

			private void AddButton(string sName, int iLeft, EventHandler Click)
			{
				Button btn = new Button();
				btn.Name = sName;
				btn.Text = _resources.GetString("frmTaskList." + sName);
				btn.Location = new Point(iLeft, 8);
				btn.Size = new Size(96, 24);
				btn.Click += Click;
				this.panBot.Controls.Add(btn);
			}

			private void FillList()
			{
				this.listTasks.Items.Clear();
				foreach(TaskDefinition cTask in _scheduler._tasks)
				{
					string sStart = cTask.StartDate.ToShortDateString() + " -";
					for(int i = 0; i < cTask.Times.Count; i++)
					{
						sStart = sStart + " " + cTask.Times.GetAt(i).ToShortTimeString();
					}
					ListViewItem item = new ListViewItem(new string[] { cTask.Description, cTask.Assignment, cTask.GetFrequencyLabel(cTask.Frequency), sStart,
						_resources.GetString(cTask.Status ? "frmOneTask.rbtnActivate" : "frmOneTask.rbtnDeactivate") });
					item.Tag = cTask;
					this.listTasks.Items.Add(item);
				}
			}

			private void btnAdd_Click(object sender, EventArgs e)
			{
				TaskEditForm frmTask = new TaskEditForm(_scheduler._assignments, _scheduler._groupId, _scheduler._language, _scheduler._icon, _scheduler._runAsPartOf);
				frmTask.ShowDialog();
				if(frmTask.Tag != null)
				{
					_scheduler._tasks.Add(frmTask.Tag);
					_scheduler.Save();
					FillList();
				}
				frmTask.Dispose();
			}

			private void btnEdit_Click(object sender, EventArgs e)
			{
				if(this.listTasks.SelectedItems.Count == 0)
				{
					return;
				}
				TaskDefinition cTask = (TaskDefinition)this.listTasks.SelectedItems[0].Tag;
				TaskEditForm frmTask = new TaskEditForm(cTask.Clone(cTask), _scheduler._assignments, _scheduler._groupId, _scheduler._language, _scheduler._icon, _scheduler._runAsPartOf);
				frmTask.ShowDialog();
				if(frmTask.Tag != null)
				{
					_scheduler._tasks[_scheduler._tasks.IndexOf(cTask)] = frmTask.Tag;
					_scheduler._postponed.Remove(cTask);
					_scheduler.Save();
					FillList();
				}
				frmTask.Dispose();
			}

			private void btnDelete_Click(object sender, EventArgs e)
			{
				if(this.listTasks.SelectedItems.Count == 0)
				{
					return;
				}
				if(MessageBox.Show(_resources.GetString("frmTaskList.DeleteQuestion"), _resources.GetString("frmTaskList.Notice"), MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					TaskDefinition cTask = (TaskDefinition)this.listTasks.SelectedItems[0].Tag;
					_scheduler._tasks.Remove(cTask);
					_scheduler._postponed.Remove(cTask);
					_scheduler.Save();
					FillList();
				}
			}

			private void btnClose_Click(object sender, EventArgs e)
			{
				this.Close();
			}
		}
	}
}
