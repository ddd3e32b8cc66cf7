using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using BrameRia.TaskList;
using Xunit;

namespace BrameRia.Tests
{
	public class TaskListTests
	{
		const string FW = "FileWatcher Index aktualisieren";

		static TaskListScheduler NewScheduler(string dir)
		{
			return new TaskListScheduler(TaskListScheduler.LANGUAGE_TYPE.GERMAN, TaskListScheduler.CLASS_USER.ADMINISTRATOR, 1, TaskListScheduler.RUN_AS_PART_OF.APPLICATION, dir);
		}

		static Form OpenForm(string name)
		{
			foreach (Form f in Application.OpenForms)
				if (f.Name == name && f.Visible) return f;
			return null;
		}

		static void Click(Form f, string button)
		{
			((Button)f.Controls.Find(button, true)[0]).PerformClick();
		}

		// answers the next modal dialog called formName with answer(form), then runs action
		static void Answer(string formName, Action<Form> answer, Action action)
		{
			var t = new System.Windows.Forms.Timer { Interval = 50 };
			t.Tick += (s, e) => { Form f = OpenForm(formName); if (f == null) return; t.Stop(); answer(f); };
			t.Start();
			action();
			t.Dispose();
		}

		// "Task Scheduler" menu -> Neu -> TaskEditForm (one time at `at`) -> Übernehmen
		static string SaveTaskThroughForms(DateTime at, bool remind)
		{
			string dir = Path.Combine(Path.GetTempPath(), "tasklist-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			TaskListScheduler scheduler = NewScheduler(dir);
			scheduler.Assignments.Add(FW, true);
			scheduler.ApplicationStart();
			Form list = OpenForm("frmTaskList");
			Answer("frmOneTask", edit =>
			{
				((DateTimePicker)edit.Controls.Find("dtpStartDate", true)[0]).Value = at.Date;
				((DateTimePicker)edit.Controls.Find("dtpStartTime", true)[0]).Value = at;
				((CheckBox)edit.Controls.Find("cbReminder", true)[0]).Checked = remind;
				Click(edit, "btnClose");
			}, () => Click(list, "btnAdd"));
			list.Close();
			return dir;
		}

		[Fact]
		public void TaskSavedInEditFormIsLoadedAndRunsOnlyWhenDue()
		{
			DateTime at = DateTime.Today.AddDays(1).AddHours(10);
			TaskListScheduler scheduler = NewScheduler(SaveTaskThroughForms(at, false));
			ArrayList run = new ArrayList();
			scheduler.TimerElapsed += (s, e) => run.Add(e.Task.Assignment);

			scheduler.CheckTasks(at.AddMinutes(-1));
			Assert.Empty(run);
			scheduler.CheckTasks(at.AddMinutes(1));
			Assert.Equal(new object[] { FW }, run.ToArray());
			scheduler.CheckTasks(at.AddDays(2));
			Assert.Single(run);
		}

		[Fact]
		public void ReminderPostponesTheTaskByAnHourThenRunsIt()
		{
			DateTime at = DateTime.Today.AddDays(1).AddHours(10);
			TaskListScheduler scheduler = NewScheduler(SaveTaskThroughForms(at, true));
			int run = 0;
			scheduler.TimerElapsed += (s, e) => run++;

			Answer("frmReminder", r =>
			{
				((RadioButton)r.Controls.Find("cbRemove", true)[0]).Checked = true;
				Click(r, "btnAddHours");
				Click(r, "btnClose");
			}, () => scheduler.CheckTasks(at.AddMinutes(1)));
			scheduler.CheckTasks(at.AddMinutes(59));
			Assert.Equal(0, run);
			Answer("frmReminder", r => Click(r, "btnClose"), () => scheduler.CheckTasks(at.AddMinutes(61)));
			Assert.Equal(1, run);
		}

		// start Wednesday 2024-01-03 at 10:00; is the occurrence in (day 09:59, day 10:01]?
		[Theory]
		[InlineData("ONE_TIME", "2024-01-03", true)]
		[InlineData("ONE_TIME", "2024-01-10", false)]
		[InlineData("DAILY", "2024-01-02", false)]
		[InlineData("WEEKLY", "2024-01-10", true)]
		[InlineData("WEEKLY", "2024-01-11", false)]
		[InlineData("MONTHLY", "2024-02-03", true)]
		[InlineData("MONTHLY", "2024-02-04", false)]
		[InlineData("SUNDAY", "2024-01-14", true)]
		[InlineData("THURSDAY", "2024-01-10", false)]
		public void FrequencyDecidesTheDay(string frequency, string day, bool due)
		{
			TaskDefinition task = new TaskDefinition(Localization.LANGUAGE_TYPE.GERMAN);
			task.Frequency = TaskDefinition.ParseFrequency(frequency);
			task.StartDate = new DateTime(2024, 1, 3);
			task.Days = task.Days.FromDate(task.StartDate);
			task.Times.Add(new DateTime(2024, 1, 3, 10, 0, 0));
			DateTime d = DateTime.Parse(day);
			Assert.Equal(due, TaskListScheduler.IsDue(task, d.AddHours(10).AddMinutes(-1), d.AddHours(10).AddMinutes(1)));
		}

		[Fact]
		public void HourlyRunsEveryHourFromItsStartTime()
		{
			TaskDefinition task = new TaskDefinition(Localization.LANGUAGE_TYPE.GERMAN);
			task.Frequency = TaskDefinition.FREQUENCY.HOURLY;
			task.StartDate = new DateTime(2024, 1, 3);
			task.Times.Add(new DateTime(2024, 1, 3, 10, 30, 0));
			Assert.False(TaskListScheduler.IsDue(task, new DateTime(2024, 1, 3, 9, 0, 0), new DateTime(2024, 1, 3, 10, 0, 0)));
			Assert.True(TaskListScheduler.IsDue(task, new DateTime(2024, 1, 4, 3, 0, 0), new DateTime(2024, 1, 4, 3, 31, 0)));
		}
	}
}
