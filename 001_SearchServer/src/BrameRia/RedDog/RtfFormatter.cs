using System.Text;

namespace BrameRia.RedDog
{
	/// <summary>
	/// Text nach RTF mit hervorgehobenen Suchbegriffen. Die Ansichten des Dokumentbetrachters rufen ihn in drei
	/// Schreibweisen auf (SetMode/Parse, SetMode/Highlight, Initialize/MakeRTFSafe); jede gibt Text, den der Aufrufer
	/// schon für RTF maskiert hat (\ { } und eingefügte \par), und erhält ein ganzes RTF-Dokument zurück.
	/// </summary>
	public class RtfFormatter
	{
		public enum FormatMode
		{
			Strings,
			Rtf,
			RTF
		}

		private FormatMode mode = FormatMode.Strings;

		public void SetMode(FormatMode Mode)
		{
			mode = Mode;
		}

		public void Initialize(FormatMode Mode)
		{
			mode = Mode;
		}

		public string Parse(string Text, string[] Terms)
		{
			return MakeRTFSafe(Text, Terms);
		}

		public string Highlight(string Text, string[] Terms)
		{
			return MakeRTFSafe(Text, Terms);
		}

		/// <summary>
		/// Baut das RTF-Dokument: jeder Suchbegriff (ohne Rücksicht auf Groß/klein) rot, fett und gelb hinterlegt,
		/// Zeichen über 127 als \u; RTF-Steuerwörter im Text bleiben unberührt.
		/// </summary>
		public string MakeRTFSafe(string Text, string[] Terms)
		{
			StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fswiss Arial;}}{\colortbl;\red255\green0\blue0;\red255\green255\blue0;}\f0 ");
			int i = 0;
			while (i < Text.Length)
			{
				if (Text[i] == '\\' && i + 1 < Text.Length)
				{
					int end = i + 1;
					while (end < Text.Length && char.IsLetter(Text[end])) end++;
					if (end == i + 1) end++;
					else while (end < Text.Length && (char.IsDigit(Text[end]) || Text[end] == '-')) end++;
					rtf.Append(Text, i, end - i);
					i = end;
					continue;
				}
				string term = TermAt(Text, i, Terms);
				if (term != null)
				{
					rtf.Append(@"{\cf1\highlight2\b ");
					AppendText(rtf, Text.Substring(i, term.Length));
					rtf.Append("}");
					i += term.Length;
					continue;
				}
				AppendText(rtf, Text.Substring(i, 1));
				i++;
			}
			rtf.Append("}");
			return rtf.ToString();
		}

		// der längste Suchbegriff, der an der Stelle steht (Anführungszeichen und * um ihn zählen nicht)
		private static string TermAt(string text, int index, string[] terms)
		{
			string found = null;
			foreach (string t in terms)
			{
				string term = t.Trim(' ', '"', '*');
				if (term.Length > 0 && index + term.Length <= text.Length
					&& string.Compare(text, index, term, 0, term.Length, true) == 0
					&& (found == null || term.Length > found.Length))
				{
					found = term;
				}
			}
			return found;
		}

		private static void AppendText(StringBuilder rtf, string text)
		{
			foreach (char c in text)
			{
				if (c > 127)
					rtf.Append(@"\u" + (int)(short)c + "?");
				else
					rtf.Append(c);
			}
		}
	}
}
