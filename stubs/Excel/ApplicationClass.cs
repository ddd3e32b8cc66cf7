// Stand-in for Excel.ApplicationClass of the Excel type library interop: the Excel program,
// which cannot run here. It holds the workbooks that Workbooks.Open read from their files.
namespace Excel
{
	public class ApplicationClass
	{
		private Workbooks workbooks = new Workbooks();
		private bool visible;

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		public Workbooks Workbooks
		{
			get { return workbooks; }
		}

		public void Quit()
		{
			workbooks.CloseAll();
		}
	}
}
