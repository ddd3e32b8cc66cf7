using System;
using System.Globalization;
using System.Text;

namespace DalbeLia.SearchServer.ACEStructControl
{
	/// <summary>
	/// Ein oberster Outlook-Ordner (Informationsspeicher) des Testbildschirms und die PST-Datei dahinter.
	/// </summary>
	public class FolderEntry
	{
		public string FolderName = "";	//Ordnername
		public string EntryID = "";	//EntryID des Ordners
		public string StoreID = "";	//StoreID (hex)
		public string UserSid = "";	//SID des Benutzers
		public string Domain = "";	//Domäne bzw. Rechner
		public bool PstFound = false;	//Pfad der PST-Datei gefunden
		public string PstPath = "";	//Pfad der PST-Datei (\\Rechner\c$\...)

		public FolderEntry(string FolderName)
		{
			this.FolderName = FolderName;
		}
	}

	/// <summary>
	/// Registry-Werte der Outlook-Profile als Hex-Text (Unicode, PT_UNICODE) zurück in Text.
	/// </summary>
	public class HexConverter
	{
		//Hex-Text in Text, bis zur ersten 0; kein Hex-Text gibt ""
		public static string HexToText(string Hex)
		{
			byte[] bytes = new byte[Hex.Length / 2];
			for(int i = 0; i < bytes.Length; i++)
			{
				if(!byte.TryParse(Hex.Substring(i * 2, 2), NumberStyles.HexNumber, null, out bytes[i]))
				{
					return "";
				}
			}
			string text = Encoding.Unicode.GetString(bytes);
			int end = text.IndexOf('\0');
			return end < 0 ? text : text.Substring(0, end);
		}
	}
}
