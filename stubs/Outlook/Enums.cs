// Stand-in for the enums Outlook.OlItemType and Outlook.OlInspectorClose of the Outlook type library
// interop (type library values of the members used).
namespace Outlook
{
	public enum OlItemType
	{
		olMailItem = 0,
		olAppointmentItem = 1,
		olContactItem = 2,
		olTaskItem = 3,
		olJournalItem = 4,
		olNoteItem = 5,
		olPostItem = 6
	}

	public enum OlInspectorClose
	{
		olDiscard = 1
	}
}
