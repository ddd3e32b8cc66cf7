// Stand-in for Excel.Range of the Excel type library interop: the values of a sheet's used range.
namespace Excel
{
	public class Range
	{
		private object value2;

		internal Range(object value2)
		{
			this.value2 = value2;
		}

		public object Value2
		{
			get { return value2; }
		}
	}
}
