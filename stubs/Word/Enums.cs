// Stand-in for the enums Word.WdWindowState and Word.WdFindWrap of the Word type library interop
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
}
