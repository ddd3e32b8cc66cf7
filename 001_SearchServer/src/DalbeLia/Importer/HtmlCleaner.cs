using System;

namespace DalbeLia.Importer
{
	/// <summary>
	/// HTML-Helfer der Websuche (RedDog) unter den Namen, die die Worker rufen; die Arbeit tut HtmlConverter.
	/// </summary>
	public class HtmlCleaner
	{
		/// <summary>
		/// Entfernt jeden Abschnitt von sStart bis einschliesslich des naechsten sEnde (Gross-/Kleinschreibung egal).
		/// </summary>
		public static string RemoveBetween(string sText, string sStart, string sEnde)
		{
			return HtmlConverter.RemoveBlock(sText, sStart, sEnde);
		}

		/// <summary>
		/// Liefert das Ziel (href) des ersten Links im Text, in Kleinbuchstaben; "" wenn es keines gibt.
		/// </summary>
		public static string ExtractLink(string sAnker)
		{
			return HtmlConverter.ExtractHref(sAnker);
		}
	}
}
