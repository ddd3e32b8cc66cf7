using System;
using System.Globalization;
using System.Text;

namespace DalbeLia.SearchServer.ACEStructControl
{
	/// <summary>
	/// Ein oberster Outlook-Ordner (Informationsspeicher) des Testbildschirms und die PST-Datei dahinter.
	/// Die Namen der Felder sind die, unter denen AccessCheckForm sie liest (vom Obfuscator vergeben).
	/// </summary>
	public class FolderEntry
	{
		public string cfu = "";					//Ordnername
		public string a4503aa7206a0682 = "";	//EntryID des Ordners
		public string cft = "";					//StoreID (hex)
		public string dbedff8a8bf879af = "";	//SID des Benutzers
		public string cfx = "";					//Domäne bzw. Rechner
		public bool cfw = false;				//Pfad der PST-Datei gefunden
		public string c911320419f1849c = "";	//Pfad der PST-Datei (\\Rechner\c$\...)

		public FolderEntry(string FolderName)
		{
			cfu = FolderName;
		}
	}

	/// <summary>
	/// Registry-Werte der Outlook-Profile als Hex-Text (Unicode, PT_UNICODE) zurück in Text.
	/// </summary>
	public class HexConverter
	{
		//Hex-Text in Text, bis zur ersten 0; kein Hex-Text gibt ""
		public static string a264758fa952798b(string Hex)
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
