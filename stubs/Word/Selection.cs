// Stand-in for Word.Selection of the Word type library interop: a stretch [Start, End) of the
// active document's story. A line is a whole paragraph or table cell here (no page layout).
using System;

namespace Word
{
	public class Selection
	{
		private _Document document;
		private int start;
		private int end;
		private Find find = new Find();

		internal void Place(_Document document, int start, int end)
		{
			this.document = document;
			this.start = start;
			this.end = end;
		}

		public string Text
		{
			get { return document.story.ToString(start, end - start); }
		}

		public int End
		{
			get { return end; }
		}

		public int StoryLength
		{
			get { return document.storyLength; }
		}

		public Find Find
		{
			get { return find; }
		}

		// The table the selection lies in (none for a paragraph outside tables).
		public Tables Tables
		{
			get
			{
				Tables result = new Tables();
				StoryUnit unit = document.UnitAt(start);
				if (unit.Table > 0)
				{
					result.Add(document.tables.Item(unit.Table));
				}
				return result;
			}
		}

		// One row and one column inside a table cell; none at an end-of-row mark or outside tables.
		public Rows Rows
		{
			get
			{
				Rows rows = new Rows();
				rows.Count = document.UnitAt(start).IsCell ? 1 : 0;
				return rows;
			}
		}

		public Columns Columns
		{
			get
			{
				Columns columns = new Columns();
				columns.Count = document.UnitAt(start).IsCell ? 1 : 0;
				return columns;
			}
		}

		// What 3 (wdGoToLine), Which 1 (wdGoToFirst/wdGoToAbsolute): to the start of line number Count.
		public void GoTo(ref object What, ref object Which, ref object Count, ref object Name)
		{
			int line = Math.Max(1, Math.Min(Convert.ToInt32(Count), document.units.Count));
			start = end = ((StoryUnit)document.units[line - 1]).Start;
		}

		// Unit 5 (wdLine): to the end of the line where the selection ends; Extend 1 (wdExtend) keeps Start.
		public int EndKey(ref object Unit, ref object Extend)
		{
			int oldEnd = end;
			if (end < document.storyLength)
			{
				StoryUnit line = document.UnitAt(end);
				end = line.Start + line.Text.Length;
			}
			if (Convert.ToInt32(Extend) != 1)
			{
				start = end;
			}
			return end - oldEnd;
		}

		// Unit 1 (wdCharacter), Extend 0 (wdMove): an extended selection collapses to its end, which
		// counts as the first move; gives the number of characters moved (0 at the story's end).
		public int MoveRight(ref object Unit, ref object Count, ref object Extend)
		{
			int count = Convert.ToInt32(Count);
			int moved = 0;
			if (start != end && moved < count)
			{
				start = end;
				moved++;
			}
			while (moved < count && end < document.storyLength)
			{
				end++;
				moved++;
			}
			start = end;
			return moved;
		}
	}
}
