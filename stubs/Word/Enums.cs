// Stand-in for the enums Word.WdWindowState, Word.WdFindWrap and Word.WdSaveOptions of the Word type library interop
// (type library values of the members used).
namespace Word
{
	public enum WdWindowState
	{
		wdWindowStateMinimize = 2
	}

	public enum WdFindWrap
	{
		wdFindContinue = 1
	}

	public enum WdSaveOptions
	{
		wdDoNotSaveChanges = 0
	}
}
