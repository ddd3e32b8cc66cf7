// Stand-in for Word._Document / Word.Document of the Word type library interop: the main story of
// an opened document as a row of units (paragraph, table cell, end of table row) and its tables.
using System.Collections;

namespace Word
{
	public class _Document
	{
		internal ApplicationClass application;
		internal ArrayList units = new ArrayList();
		internal Tables tables = new Tables();
		internal int storyLength;
		internal System.Text.StringBuilder story = new System.Text.StringBuilder();

		public Tables Tables
		{
			get { return tables; }
		}

		public void Activate()
		{
			application.Activate((Document)this);
		}

		public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			if (application.active == this)
			{
				application.active = null;
			}
		}

		internal void Add(StoryUnit unit)
		{
			unit.Start = storyLength;
			storyLength += unit.Text.Length;
			story.Append(unit.Text);
			units.Add(unit);
		}

		// The unit that holds the character at position (at the story's end: the last unit).
		internal StoryUnit UnitAt(int position)
		{
			foreach (StoryUnit unit in units)
			{
				if (position < unit.Start + unit.Text.Length)
				{
					return unit;
				}
			}
			return (StoryUnit)units[units.Count - 1];
		}
	}

	public class Document : _Document
	{
		internal Document(ApplicationClass application)
		{
			this.application = application;
		}
	}

	// One stretch of the story: Table is the 1-based number of its table (0: a paragraph outside tables),
	// IsCell tells a cell from the end-of-row mark.
	internal class StoryUnit
	{
		internal string Text;
		internal int Table;
		internal bool IsCell;
		internal int Start;

		internal StoryUnit(string text, int table, bool isCell)
		{
			Text = text;
			Table = table;
			IsCell = isCell;
		}
	}
}
