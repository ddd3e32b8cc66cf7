namespace BrameRia.RedDog
{
	/// <summary>
	/// Text nach RTF mit hervorgehobenen Suchbegriffen. SearchDialog hält nur ein Feld davon;
	/// die Mitglieder, die der Dokumentbetrachter aufruft, kommen mit ihm (issue 14).
	/// </summary>
	public class RtfFormatter
	{
	}
}
