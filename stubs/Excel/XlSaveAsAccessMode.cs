// Stand-in for Excel.XlSaveAsAccessMode of the Excel type library interop (type library values).
namespace Excel
{
	public enum XlSaveAsAccessMode
	{
		xlExclusive = 3
	}
}
