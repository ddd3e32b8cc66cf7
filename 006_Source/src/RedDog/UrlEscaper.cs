using System;

namespace BrameRia.RedDog
{
	/// <summary>
	/// Maskiert den Suchbegriff fuer die Adressen der Suchmaschinen. Leerzeichen und Anfuehrungszeichen
	/// bleiben stehen: die Websuche-Worker setzen sie selbst um ("+", "%20", "%22").
	/// </summary>
	public class UrlEscaper
	{
		public static string EscapeUrl(string sText)
		{
			return Uri.EscapeDataString(sText).Replace("%20", " ").Replace("%22", "\"");
		}
	}
}
