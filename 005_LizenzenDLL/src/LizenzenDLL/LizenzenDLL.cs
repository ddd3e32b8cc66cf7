/*
 * Validates dash-separated licence keys by chaining weighted check digits and extracts the product
 * code, version and demo-day fields from them. For demo versions, it also keeps an encoded
 * last-used date and a remaining-day counter in the registry. ChkLizenz is the entry point: it
 * reads the stored key through ModifyRegistry, shows a key dialog while none can be read,
 * classifies the key with CheckLizenz, and for versions below 2 verifies and counts down the
 * encoded demo values once per calendar day. The date and number encodings mix random filler
 * digits with the real digits and protect each segment with GetBarcodePruefziffer. Message texts,
 * the random source, the abort flag and the last product name and key are static fields, and the
 * public ones can be read or set by other code.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BrameRia.Lizenzen
{
	/// <summary>
	/// Klasse für die Prüfung der Lizenzierung
	/// </summary>
	public class Lizenzen
	{
		/// <summary>
		/// Work out a new checksum/check digit for a given Barcode value
		/// </summary>
		/// <param name="Barcode">The New Barcode Value</param>
		/// <returns>Barcode Checksum/Pruefziffer</returns>
		public static int GetBarcodePruefziffer(string Barcode) 
		{
			int i=0;
			int BLen = Barcode.Length;
			int CheckDigit = 0;
			int ChkSum = 0;
			string DigitChar = "";

			i=0;

			// Each character is weighted 1 at even indexes and 3 at odd indexes, counting from the
			// first character; every character must be a decimal digit or Convert.ToInt32 throws
			// FormatException.
			for ( i = 0 ; i < BLen ; i++ )
			{
				DigitChar = Barcode.Substring(i,1);

				if ( i % 2 ==0 )
				{
					
					//'barcode odd position * 1
					ChkSum = ChkSum + Convert.ToInt32(DigitChar);
				}
				else
				{

					//'barcode even position * 3
					ChkSum = ChkSum + (Convert.ToInt32(DigitChar) * 3);
				}
		
			}

			// The check digit is what brings the weighted sum up to the next multiple of ten.
			// Example: "12" gives 1*1 + 2*3 = 7 and 10 - 7 = 3; "123" gives 1 + 6 + 3 = 10 and 10
			// - 0 = 10, which the next step maps to 0.
			ChkSum = 10 - (ChkSum % 10);

			// Keeps the result within 0..9 so callers can compare it with a single character; an
			// empty input also lands here and yields 0.
			if ( ChkSum ==10 ) //' this is because mod(10 - mod(7,10),10) <> 7 but mod(10 - mod(7,10),10) = 3; so we need to do this little tweak it
				ChkSum = 0;
            
			CheckDigit = Convert.ToInt32(ChkSum);
            
			return CheckDigit;
		}
		/// <summary>
		/// TestLizenzRoutine:Überprüft Lizenz-Key auf Richtigkeit
		/// RückGabe richtig falsch
		/// </summary>
		public static bool LizenzTest(string TheCode) 
		{

			if(TheCode == null) return false;

			string[] SplitString; 
			string TempChk;
			int Ergebnis =-1;
			SplitString=TheCode.Split(new Char [] {'-' });
			
			// A key needs at least four dash-separated groups of at least four characters each;
			// groups beyond the fourth are only length-checked.
			if(SplitString.Length < 4) return false;

			for(int i = 0 ; i < SplitString.Length ; i++)
			{
				if(SplitString[i].Length < 4) 
				{
					return false;
				}
			}

			// Group 0: its first character must equal the check digit of the rest of group 0.
			Ergebnis = Convert.ToInt32(SplitString[0].Substring(0,1));
			if(Ergebnis!=GetBarcodePruefziffer(SplitString[0].Substring(1))) 
			{
				return false;
			}

			// Group 1: its second character must equal the check digit of all of group 0 plus
			// group 1 with that second character left out.
			Ergebnis = Convert.ToInt32(SplitString[1].Substring(1,1));
			TempChk = SplitString[0] + SplitString[1].Substring(0,1) + SplitString[1].Substring(2);

			if(Ergebnis!=GetBarcodePruefziffer(TempChk)) 
			{
				return false;
			}

			// Groups 2 and 3 carry their check digit at index 3, computed over every earlier group
			// in full, check digits included, plus the group's own first three characters; any
			// mismatch returns false, while a non-digit character throws instead.
			Ergebnis = Convert.ToInt32(SplitString[2].Substring(3,1));
			TempChk = SplitString[0] + SplitString[1] + SplitString[2].Substring(0,3); 
			if(Ergebnis!=GetBarcodePruefziffer(TempChk)) 
			{
				return false;
			}

			Ergebnis = Convert.ToInt32(SplitString[3].Substring(3,1));
			TempChk = SplitString[0] + SplitString[1] + SplitString[2] + SplitString[3].Substring(0,3);
			if(Ergebnis!=GetBarcodePruefziffer(TempChk)) 
			{
				return false;
			}
			
			return true;
		}

		#region CryptonZahl erzeugen XXXXXX
		/// <summary>
		/// Generiert eine Zufallszahl mit gegebener Stellenanzahl
		/// </summary> 
		private static string GetDigit(int ins) 
		{
			string output = "";
			double digits = 10;
			// digits ends as 10 to the power ins, e.g. 1000 for ins = 3.
			for(int i = 0; i<(int)ins-1; i++) 
			{
				digits *= 10;
			}
			// Draws from 0..digits-1 and retries until the number has exactly ins characters, so
			// the result never starts with zero: ins = 3 yields 100..999, ins = 2 yields 10..99.
			while(output.Length!=ins) 
			{
				double d = RandomSource.NextDouble();
				output = ((int)(d * digits)).ToString();
			}
			return output;
		}
		#endregion

		/// <summary>
		/// Produktschlüssel entnehmen
		/// </summary>
		public static int GetProduktKey(string LizenzKey)
		{			
			string[] SplitString; 
			string TempChk;
			int Ergebnis;
			SplitString=LizenzKey.Split(new Char [] {'-' });
			// The product code is the two characters at indexes 2 and 3 of group 1, after that
			// group's check digit at index 1; the key is not validated here, so a malformed key
			// throws.
			TempChk = SplitString[1].Substring(2,2);
			Ergebnis = Convert.ToInt32(TempChk);
			return Ergebnis;
		}

		/// <summary>
		/// Produktversion entnehmen
		/// </summary>
		public static int GetProduktVersion(string LizenzKey)
		{			
			string[] SplitString; 
			string TempChk;
			int Ergebnis;
			SplitString=LizenzKey.Split(new Char [] { '-' });
			// The version is the single character at index 1 of group 0, so it ranges 0..9;
			// ChkLizenz treats values below 2 as demo versions.
			TempChk = SplitString[0].Substring(1,1);
			Ergebnis = Convert.ToInt32(TempChk);
			return Ergebnis;
		}

		/// <summary>
		///  Demotage entnehmen
		/// </summary>
		public static int GetProduktDemoDays(string LizenzKey,int ProduktVersion)
		{
			if(LizenzKey==null) return -1;

			string[] SplitString; 
			string TempChk;
			int Ergebnis;
            
			SplitString=LizenzKey.Split(new Char [] {'-' });

			//Produktversion entnehmen
			TempChk = SplitString[0].Substring(1,1);
			Ergebnis = Convert.ToInt32(TempChk);
                        
			// Versions above 1 return -1; for versions 0 and 1 the demo day count is the two
			// characters at indexes 2 and 3 of group 0, giving 0..99.
			if(Ergebnis > 1)
				return -1;

			TempChk = SplitString[0].Substring(2,2);
			Ergebnis = Convert.ToInt32(TempChk);

			return Ergebnis;
		}

		/// <summary>
		/// Returns -1 when the key fails LizenzTest, -2 when its product code differs from
		/// ProduktKey, and otherwise the version digit 0..9, which can never collide with the
		/// negative codes.
		/// </summary>
		public static int CheckLizenz(int ProduktKey,string LizenzKey)
		{
			// Code prüfen
			bool TestErg=LizenzTest(LizenzKey);

			if(TestErg==false) 
			{
				return -1;
			}
			if(ProduktKey != GetProduktKey(LizenzKey))
			{
				return -2;
			}
			//Wird kein Fehler zurückgelifert,gleich Produktversion entnehmen
			int PVersion = GetProduktVersion(LizenzKey);

			return PVersion;
		}

		#region ChkLizenz
		/// <summary>
		/// Returns false when no key was read and the user aborted, when the key fails a check or a
		/// demo value was tampered with, or when the demo ran out and no new key was accepted.
		/// ProduktVersion receives CheckLizenz's result and LizenzKey the stored key, while
		/// DemoDays stays -1.
		/// </summary>
		public static bool ChkLizenz(int ProduktKey, out int ProduktVersion,out int DemoDays,
			out string LizenzKey,string Produktname,string Language)
		{
			// Kept in public statics so code outside this method can see which product is being
			// checked.
			GlobalProduktname=Produktname;
			GlobalProduktKey=ProduktKey;
			DemoDays=-1;
			LizenzKey="";
			ProduktVersion=-1;

			// Aus Registry-Lizenzschlüssel auslesen
			ModifyRegistry myRegistry = new ModifyRegistry(); 
			// Reads the value named Produktname plus "Licence" under the product's own subkey;
			// null means the subkey or the value is missing.
			string TempString = myRegistry.Read(Produktname + @"Licence",Produktname);
			//Wenn Lizenzschlüssel nicht vorhanden, Dialog Eingabe anzeigen.
			if(TempString == null)
			{
				// The dialog is shown again after each attempt until a key can be read or
				// AbbortProgramm is true; this loop itself never writes the key.
				while(TempString == null)
				{
					using (frmKeyQuestion frmKeyQ = new frmKeyQuestion(Language))
						frmKeyQ.ShowDialog();
					//Wenn Programm abgebrochen wird, Programm wird beendet.
					if(AbbortProgramm==true)
						return false;

					TempString = myRegistry.Read(Produktname + @"Licence",Produktname);
				}
			}
			LizenzKey=TempString;
			// Lizenzschlüssel überprüfen
			int VersErg=CheckLizenz(ProduktKey,LizenzKey);
			ProduktVersion=VersErg;
			//Lizenz fehlerhaft.
			if(VersErg == -1)
			{
				// Message language follows the static sLanguage, compared case-insensitively with
				// "de"; the Language parameter only goes to the key dialog.
				if (Lizenzen.sLanguage.ToLower() == "de")
				{
					MessageBox.Show(m_strLizenzFehler1_de, m_strLizenzProtokoll_de, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				else
				{
					MessageBox.Show(m_strLizenzFehler1_en, m_strLizenzProtokoll_en, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return false;
			}
			//Lizenz für dieses Produkt fehlerhaft.
			if(VersErg==-2)
			{
				if (Lizenzen.sLanguage.ToLower() == "de")
				{
					MessageBox.Show(m_strLizenzFehler2_de,m_strLizenzProtokoll_de,MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
				else
				{
					MessageBox.Show(m_strLizenzFehler2_en, m_strLizenzProtokoll_en, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return false;
			}
			//Bei Demoversion, Verfall überprüfen.
			if(VersErg < 2)
			{
				//Verfall überprüfen.
				string CryptDT = myRegistry.Read(Produktname + "Lastused",Produktname);
				// Both demo values are stored encoded with check digits, and a value that fails
				// its checks stops the start before anything is decoded.
				bool TestErg = CryptDateTest(CryptDT);
				if(TestErg == false)
				{
                    if (Lizenzen.sLanguage.ToLower() == "de")
					{
						MessageBox.Show(m_strZeitFehler_de, m_strLizenzProtokoll_de, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					else
					{
						MessageBox.Show(m_strZeitFehler_en, m_strLizenzProtokoll_en, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					return false;
				}
				string CryptDS = myRegistry.Read(Produktname + @"RestDays",Produktname);TestErg = CryptNumberTest(CryptDS);
				if(TestErg == false)
				{
                    if (Lizenzen.sLanguage.ToLower() == "de")
					{
						MessageBox.Show(m_strTimeFehler_de, m_strLizenzProtokoll_de, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					else
					{
						MessageBox.Show(m_strTimeFehler_en, m_strLizenzProtokoll_en, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					return false;
				}
				//Entcrypt Lastused and RestDays
				string STempDT = DeCryptDate(CryptDT);
				int TempDS = DeCryptNumber(CryptDS);
				//Tage herunter zählen
				if(STempDT != DateTime.Now.ToString("yyyyMMdd"))
				{

					// Counts down once per calendar day the program runs: any stored date other
					// than today's, earlier or later, costs one day. Both values are then
					// re-encoded with fresh random filler and written back.
					TempDS = TempDS-1;
					string STempDate=CryptDate(DateTime.Now.ToString("yyyyMMdd"));
					myRegistry.Write(Produktname + @"Lastused",STempDate,Produktname);
					string sTempDays = CryptNumber(TempDS);
					myRegistry.Write(Produktname + @"RestDays",sTempDays.ToString(),Produktname);

				}
				//Wenn Restzeit abgelaufen, nächsten Lizenschlüssel anbieten.
				if(TempDS > 0) 
				{
					// A count above 0 only informs the user; a count of 0 or less ends the demo.
					if(Lizenzen.sLanguage.ToLower()=="de")
					{
						MessageBox.Show(m_strRestTage_de + TempDS.ToString() + m_strRestTage2_de,m_strLizenzProtokoll_de,MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show(m_strRestTage_en + TempDS.ToString() + m_strRestTage2_en, m_strLizenzProtokoll_en, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else 
				{
					// Choosing Yes opens the key dialog and then reruns the whole check
					// recursively, so a newly entered key goes through the same validation, and
					// the recursive call's result and out values become this call's.
					string TempBoxText;
					DialogResult Antwort;
					if (Lizenzen.sLanguage.ToLower() == "de")
					{
						TempBoxText=m_strDemoEnde2_de;
						Antwort = MessageBox.Show(TempBoxText, m_strDemoEnde_de, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
					}
					else
					{
						TempBoxText=m_strDemoEnde2_en;
						Antwort = MessageBox.Show(TempBoxText, m_strDemoEnde_en, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
					}
					//Wenn Neuer Lizenschlüssel gewünscht, lies ihn ein.
					if(Antwort == DialogResult.Yes) 
					{
						using (frmKeyQuestion frmKeyQ = new frmKeyQuestion(Language))
							frmKeyQ.ShowDialog();
						//Wenn Programm abgebrochen wird, Programm wird beendet.
						if(AbbortProgramm==true)
							return false;
						return ChkLizenz(ProduktKey,out ProduktVersion,out DemoDays,out LizenzKey,Produktname,Language);
					}
					else return false;
				}
			}
			// Reached directly for full versions (2 and above) and for demo versions with days
			// left.
			return true;
		}
		#endregion

		#region Crypt DateTime XXXXXX
		/// <summary>
		/// Encodes a yyyyMMdd string into 18 digits. Index 0 is a check digit over the rest; the
		/// day sits at 1-2, filler at 3-5, a check at 6, filler at 7-8, the month at 9-10, a check
		/// at 11, the two-digit year at 12-13, filler at 14-16 and a check at 17. Each inner check
		/// covers everything from index 1 up to it.
		/// </summary>
		public static string CryptDate(string date)  //Datumsangabe im Key JJJJMMTT
		{
			string Crypted = "";


			// Going by the substrings, DD holds the two-digit year, MM the month and YY the day of
			// the yyyyMMdd input.
			string DD = date.Substring(2,2);
			string MM = date.Substring(4,2);
			string YY = date.Substring(6,2);
			
			//3 digit
			string key = GetDigit(3);
			Crypted = Crypted + YY + key;
			Crypted = Crypted + GetBarcodePruefziffer(Crypted).ToString();

			//2 digit
			key = GetDigit(2);
			Crypted = Crypted + key + MM;
			Crypted = Crypted + GetBarcodePruefziffer(Crypted).ToString();

			//3 digit
			Crypted = Crypted + DD + GetDigit(3);
			Crypted = Crypted + GetBarcodePruefziffer(Crypted).ToString();

			// The leading check digit is computed last, over all 17 characters, and placed in
			// front.
			Crypted = GetBarcodePruefziffer(Crypted).ToString() + Crypted;				
			
			return Crypted;
		}

		/// <summary>
		/// Recomputes the four check digits of a CryptDate result at indexes 6, 11, 17 and 0; it
		/// does not check the date fields themselves, and a string shorter than 18 characters
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public static bool CryptDateTest(string key)
		{
			bool TestErg = true;
			string TestString = key.Substring(1,5);
			string TestSum = GetBarcodePruefziffer(TestString).ToString();
			if(TestSum != key.Substring(6,1)) TestErg = false; 
			TestString = key.Substring(1,10);
			TestSum = GetBarcodePruefziffer(TestString).ToString();
			if(TestSum != key.Substring(11,1)) TestErg = false; 
			TestString = key.Substring(1,16);
			TestSum = GetBarcodePruefziffer(TestString).ToString();
			if(TestSum != key.Substring(17,1)) TestErg = false; 
			TestString = key.Substring(1);
			TestSum = GetBarcodePruefziffer(TestString).ToString();
			if(TestSum != key.Substring(0,1)) TestErg = false; 
			return TestErg;
		}

		public static string DeCryptDate(string key) //Rückgabe JJJJMMTT
		{
			string DD = key.Substring(1,2);
			string MM = key.Substring(9,2);
			string YY = key.Substring(12,2);
			// The century is fixed as "20", so the result is a proper yyyyMMdd only for years 2000
			// to 2099.
			string DayStr = "20" + YY + MM + DD;
			return DayStr;
		}
		#endregion

		#region Crypt Numbers XXXXXX
		/// <summary>
		/// Encodes a number into 10 digits: index 0 is a check over the rest, filler sits at 1-2,
		/// tens at 3, a check at 4, filler at 5-6, units at 7, then checks at 8 and 9. The layout
		/// holds only for 0..99.
		/// </summary>
		public static string CryptNumber(int Number) //To be crypted (int number) - crypted key string
		{
			int TestSum = -1;
			string Crypted = ""; //crypted Number
			string NumStr = ""; //Number string
			string ZhnStr = ""; //Tens string
			string EinStr = ""; //Singles string
			NumStr = Number.ToString();
			// Example: 7 becomes "07", giving tens digit 0 and units digit 7; numbers of three or
			// more digits keep only their first two characters.
			if(Number < 10) NumStr = "0" + NumStr; //Add leading Zero if necessary
			ZhnStr = NumStr.Substring(0,1); //Split string into tens and singles
			EinStr = NumStr.Substring(1,1);
			string hex = GetDigit(2);
			// The check at index 4 covers only the filler and the tens digit, while the one at
			// index 8 covers all seven characters before it.
			TestSum = GetBarcodePruefziffer(hex + ZhnStr);
			Crypted = hex + ZhnStr + TestSum.ToString();
			hex = GetDigit(2);
			TestSum = GetBarcodePruefziffer(Crypted + hex + EinStr);
			Crypted = Crypted + hex + EinStr + TestSum.ToString();
			TestSum = GetBarcodePruefziffer(Crypted);
			Crypted = Crypted + TestSum.ToString();
			TestSum = GetBarcodePruefziffer(Crypted);
			Crypted = TestSum.ToString() + Crypted;
			return Crypted;
		}

		public static bool CryptNumberTest(string key)
		{
			bool TestErg = true;
			string TestSum = "";
			// Peels the string from the outside in. The first character checks the remaining nine,
			// then the last checks the eight before it, then the new last checks the seven before
			// it. Finally the first four are kept so their last character checks the three before
			// it; strings shorter than five characters throw.
			TestSum = key.Substring(0,1);
			key = key.Substring(1);
			if(GetBarcodePruefziffer(key).ToString() != TestSum.ToString()) TestErg = false;
			TestSum = key.Substring(key.Length-1);
			key = key.Substring(0,key.Length-1);
			if(GetBarcodePruefziffer(key).ToString() != TestSum.ToString()) TestErg = false;
			TestSum = key.Substring(key.Length-1);
			key = key.Substring(0,key.Length-1);
			if(GetBarcodePruefziffer(key).ToString() != TestSum.ToString()) TestErg = false;
			key = key.Substring(0,4);
			TestSum = key.Substring(key.Length-1);
			key = key.Substring(0,key.Length-1);
			if(GetBarcodePruefziffer(key).ToString() != TestSum.ToString()) TestErg = false;
			return TestErg;
		}

		public static int DeCryptNumber(string key)
		{
			// Reads only the tens digit at index 3 and the units digit at index 7, so it relies on
			// CryptNumberTest having accepted the string; ChkLizenz runs that test before
			// decoding.
			int ZhnStr = Convert.ToInt32(key.Substring(3,1));
			int EinStr = Convert.ToInt32(key.Substring(7,1));
			int Number = ZhnStr * 10 + EinStr;
			return Number;
		}
		#endregion

		/// <summary>
		/// German message texts are used when this equals "de" ignoring case and English ones
		/// otherwise; callers can change it before calling ChkLizenz.
		/// </summary>
		public static string sLanguage = "de";

		//Deutsch Strings
		static string m_strLizenzProtokoll_de = "Lizenzverwaltung";
		static string m_strLizenzProtokoll_en = "Licence administration";
		static string m_strLizenzFehler1_de = "Kein gültiger Lizenzschlüssel.";
		static string m_strLizenzFehler1_en = "No valid licence key.";
		static string m_strLizenzFehler2_de = "Kein gültiger Lizenzschlüssel für dieses Produkt!";
		static string m_strLizenzFehler2_en = "No valid licence key for this product.";
		static string m_strZeitFehler_de = "Bei dieser Demoversion wurde der Datumsschlüssel verändert.\n" +
			"Dies ist nach Lizenzbestimmungen nicht zulässig.\n\nDas System wird nicht gestartet!";
		static string m_strZeitFehler_en = "The date key has been changed for this trial version.\n" +
			"This is not permissible according to our licence terms.\n\nThe system will not be started!";
		static string m_strTimeFehler_de = "Bei dieser Demoversion wurde der Schlüssel für die Restlaufzeit manuell verändert.\n" +
			"Dies ist nach Lizenzbestimmungen nicht zulässig.\n\nDas System wird nicht gestartet!";
		static string m_strTimeFehler_en = "The key for the residual time has been manually changed for this trial version.\n" +
			"This is not permissible according to our licence terms.\n\nThe system will not be started.";
		static string m_strRestTage_de = "Diese Demoversion ist lizensiert für weitere ";
		static string m_strRestTage_en = "This trial version is licenced for ";
		static string m_strRestTage2_de = " Tage.";
		static string m_strRestTage2_en = " more day(s).";
		static string m_strDemoEnde_de = "Demoversion abgelaufen";
		static string m_strDemoEnde_en = "Trial version expired";
		static string m_strDemoEnde2_de = "Die PRITEREL HIT Demoversion ist abgelaufen.\n\nBitte wenden Sie sich an BrameRia\nfür den Erwerb einer Vollversion.\n\nMöchten Sie jetzt den Lizenzschlüssel eingeben?";
		static string m_strDemoEnde2_en = "Your trial version of PRITEREL HIT has expired.\n\nPlease contact BrameRia\nto purchase the full version.";

		/// <summary>
		/// One shared generator supplies all filler digits; its seed is the clock ticks cast to
		/// int, which keeps the low 32 bits in the default unchecked context.
		/// </summary>
		public static System.Random RandomSource = new System.Random((int)DateTime.Now.Ticks);

		/// <summary>
		/// Checked by ChkLizenz after every key dialog closes, and true makes it return false at
		/// once; nothing in this class sets it.
		/// </summary>
		public static bool AbbortProgramm=false;
		/// <summary>
		/// Set at the start of each ChkLizenz call; empty and -1 until then.
		/// </summary>
		public static string GlobalProduktname = "";
		public static int GlobalProduktKey = -1;

	}

	/// <summary>
	/// Reads and writes values in HKEY_LOCAL_MACHINE below a fixed SOFTWARE path, with one subkey
	/// per upper-cased product name and upper-cased value names.
	/// </summary>
	public class ModifyRegistry 
	{ 
		bool m_blnIs64BitOS = false;
		string SubKey = @"SOFTWARE\BrameRia\"; 
		RegistryKey baseRegistryKey = Registry.LocalMachine; 

		/// <summary> 
		/// To read a registry key. 
		/// input: KeyName (string) 
		/// output: value (string) 
		/// </summary> 
		public string Read(string KeyName,string Produktname) 
		{ 
			// Opening the registry key 
			string StrRegkey = SubKey + Produktname.ToUpper();
			RegistryKey rk = baseRegistryKey ; 
			// Open a subKey as read-only 
			RegistryKey sk1 = rk.OpenSubKey(StrRegkey);
			//Reading Failed?
			if(sk1 == null) 
			{ 
				return null; 
			} 
			else 
			{ 
				try 
				{ 
					// If the RegistrKey exists I read it (if not null) 
					string KeyPath=(string)sk1.GetValue(KeyName.ToUpper()); 
					// GetValue yields null for an absent value, so a missing value also returns
					// null; a value of non-string type makes the cast throw, and the catch turns
					// that into null.
					return KeyPath;//stored in the value 
				} 
				catch (Exception e) 
				{ 
					// On any error - exit (return null) 
					Console.WriteLine("Reading registry " + KeyName.ToUpper() + e.Message); 
					return null; 
				} 
			} 
		}//end of Read 

		#region SetRegistryKey XXXXXX
		/// <summary> 
		/// To write into a registry key. 
		/// input: KeyName (string) , Value (object) 
		/// output: true or false 
		/// </summary> 
		public bool Write(string KeyName, object Value,string Programmname) 
		{ 
			try 
			{ 
				// Setting
				RegistryKey rk = baseRegistryKey ;
				string StrRegkey = SubKey + Programmname.ToUpper();
                // CreateSubKey opens the product subkey or creates it when missing; writing below
                // HKEY_LOCAL_MACHINE usually needs elevated rights, and any refusal ends in the
                // catch and returns false.
                RegistryKey sk1 = rk.CreateSubKey(StrRegkey);
				// Save the value
				sk1.SetValue(KeyName.ToUpper(),Value);
				return true; 
			} 
			catch (Exception e) 
			{ 
				// On any error - exit (return false) 
				Console.WriteLine("Writing registry " + KeyName.ToUpper() + e.Message); 
				return false; 
			} 
		}//end of Write 
		#endregion

		#region DeleteKey XXXXXX
		/// <summary> 
		/// To delete a registry key. 
		/// input: KeyName (string) 
		/// output: true or false 
		/// </summary> 
		public bool DeleteKey(string KeyName) 
		{ 
			try 
			{ 
				// Setting
				RegistryKey rk = baseRegistryKey ;
				// Works on the base SOFTWARE path itself rather than a product subkey, creating it
				// if missing; the value name is used as given, not upper-cased.
				RegistryKey sk1 = rk.CreateSubKey(SubKey);
				// If the RegistrKey exists - I delete it
				if(sk1 == null) 
				{
					return true;
				}
				else
				{
					// DeleteValue throws when the value does not exist, so a missing value returns
					// false through the catch.
					sk1.DeleteValue(KeyName); 
					return true; 
				}
			} 
			catch (Exception e) 
			{ 
				// On any error - exit (return false) 
				Console.WriteLine("Deleting SubKey " + SubKey + e.Message); 
				return false; 
			} 
		}//end of DeleteKey 
		#endregion

	}
}
