// Stand-in for Word.ApplicationClass of the Word type library interop: the Word program, which
// cannot run here. It keeps the open documents, the active one and the selection in it.
namespace Word
{
	public class ApplicationClass
	{
		private Documents documents;
		private Selection selection = new Selection();
		private bool visible;
		private WdWindowState windowState;
		internal Document active;

		public ApplicationClass()
		{
			documents = new Documents(this);
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		public WdWindowState WindowState
		{
			get { return windowState; }
			set { windowState = value; }
		}

		public Documents Documents
		{
			get { return documents; }
		}

		public Document ActiveDocument
		{
			get { return active; }
		}

		public Selection Selection
		{
			get { return selection; }
		}

		// Ends the program; Word's save, format and routing arguments are taken and ignored.
		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			active = null;
		}

		// Makes the document the active one, with the selection at its start (as after opening it).
		internal void Activate(Document document)
		{
			active = document;
			selection.Place(document, 0, 0);
		}
	}
}
