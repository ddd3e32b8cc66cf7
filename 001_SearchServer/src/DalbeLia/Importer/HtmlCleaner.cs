using System;

namespace DalbeLia.Importer
{
	/// <summary>
	/// Kleine HTML-Helfer der Websuche (RedDog): Tags entfernen und das Linkziel eines Ankers lesen.
	/// </summary>
	public class HtmlCleaner
	{
		/// <summary>
		/// Entfernt jeden Abschnitt von sStart bis einschliesslich des naechsten sEnde (Gross-/Kleinschreibung egal).
		/// </summary>
		public static string RemoveBetween(string sText, string sStart, string sEnde)
		{
			int _Pos = sText.IndexOf(sStart, StringComparison.OrdinalIgnoreCase);
			while (_Pos > -1)
			{
				int _End = sText.IndexOf(sEnde, _Pos + sStart.Length, StringComparison.OrdinalIgnoreCase);
				if (_End < 0)
				{
					break;
				}
				sText = sText.Remove(_Pos, _End + sEnde.Length - _Pos);
				_Pos = sText.IndexOf(sStart, _Pos, StringComparison.OrdinalIgnoreCase);
			}
			return sText;
		}

		/// <summary>
		/// Liefert das Ziel (href) des ersten Links im Text, ohne Anfuehrungszeichen; "" wenn es keines gibt.
		/// </summary>
		public static string ExtractLink(string sAnker)
		{
			int _Pos = sAnker.IndexOf("href=", StringComparison.OrdinalIgnoreCase);
			if (_Pos < 0)
			{
				return "";
			}
			string _Link = sAnker.Substring(_Pos + 5).TrimStart(' ');
			if (_Link.StartsWith("\"") || _Link.StartsWith("'"))
			{
				return _Link.Substring(1, _Link.IndexOf(_Link[0], 1) - 1);
			}
			int _End = _Link.IndexOfAny(new char[] { ' ', '>' });
			return _End < 0 ? _Link : _Link.Substring(0, _End);
		}
	}
}
