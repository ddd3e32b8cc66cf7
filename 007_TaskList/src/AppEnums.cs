namespace BrameRia.TaskList
{
	// The one set of enums the code spells AppEnums.* (forms), Localization.* (model, ReminderForm) and
	// TaskListScheduler.* (001 server): the other two classes inherit the nested types from AppEnums.
	public class AppEnums
	{
		public enum LANGUAGE_TYPE { GERMAN, ENGLISH };
		public enum RUN_AS_PART_OF { APPLICATION, REDDOG, PRITEREL };
		public enum CLASS_USER { ADMINISTRATOR, USER };
	}

	public class Localization : AppEnums
	{
	}
}
