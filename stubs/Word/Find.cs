// Stand-in for Word.Find and Word.Replacement of the Word type library interop: the search options
// that WordDocumentHelper sets before each read; it never runs a search, so they are only kept.
namespace Word
{
	public class Find
	{
		private Replacement replacement = new Replacement();
		private string text;
		private bool forward, format, matchCase, matchWholeWord, matchWildcards, matchSoundsLike, matchAllWordForms;
		private WdFindWrap wrap;

		public void ClearFormatting()
		{
		}

		public string Text { get { return text; } set { text = value; } }
		public Replacement Replacement { get { return replacement; } }
		public bool Forward { get { return forward; } set { forward = value; } }
		public WdFindWrap Wrap { get { return wrap; } set { wrap = value; } }
		public bool Format { get { return format; } set { format = value; } }
		public bool MatchCase { get { return matchCase; } set { matchCase = value; } }
		public bool MatchWholeWord { get { return matchWholeWord; } set { matchWholeWord = value; } }
		public bool MatchWildcards { get { return matchWildcards; } set { matchWildcards = value; } }
		public bool MatchSoundsLike { get { return matchSoundsLike; } set { matchSoundsLike = value; } }
		public bool MatchAllWordForms { get { return matchAllWordForms; } set { matchAllWordForms = value; } }
	}

	public class Replacement
	{
		private string text;

		public string Text { get { return text; } set { text = value; } }
	}
}
