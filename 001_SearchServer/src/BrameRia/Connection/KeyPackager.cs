using System;
using System.Security.Cryptography;

namespace BrameRia.Connection
{
	/// <summary>
	/// Client-Objekt für den Schlüsselaustausch.
	/// Erstellt einen Session-Key und verschlüsselt sowohl den Sessionkey als auch die Logindaten nach dem asymmetrischen
	/// Verfahren mit dem öffentlichen Schlüssel des Servers. Das Ergebnis wird als XML-Fragment zurückgegeben.
	/// </summary>
	public class KeyPackager
	{
		public RijndaelManaged sessionCipher = null;
		public string encodedKey = "";
		public string logName = "";
		public string passNumber = "";

		/// <summary>
		/// Cosntructor für Client-Objekt.
		/// </summary>
		public KeyPackager()
		{
			// Creating RijndaelManaged generates a random key and IV. These are what
			// BuildEncryptedPayload sends, so session traffic must use this same instance.
			sessionCipher = new RijndaelManaged();
		}

		/// <summary>
		/// Erstellt das verschlüsselte Übergabedokument für den Server
		/// </summary>
		/// <param name="Modulus">Der Modulus des öffentlichen Schlüssels des Servers (Base64)</param>
		/// <param name="Exponent">Der Exponent des öffentlichen Schlüssels des Servers (Base64)</param>
		/// <param name="strLogin">Loginname (Username) des Servers</param>
		/// <param name="number">Nummer, die zusammen mit dem Loginnamen im PN-Element übergeben wird</param>
		/// <returns>Ein XML-Fragment zur Übergabe an den Server zur Login-Abfrage</returns>
		public string BuildEncryptedPayload(string Modulus, string Exponent, string strLogin, int number)
		{
			//instanziiere ein RSACryptoServiceProvider-Objekt mit dem Schlüsselpaar des Servers
			RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
			RSAParameters RSAKeyInfo = new RSAParameters();					
			// Puts back '+' signs of the Base64 modulus that arrived as spaces, as URL form
			// decoding produces.
			Modulus = Modulus.Replace(" ", "+");

			RSAKeyInfo.Modulus = Convert.FromBase64String(Modulus);
			RSAKeyInfo.Exponent = Convert.FromBase64String(Exponent);

			rsa.ImportParameters(RSAKeyInfo);
			
			//verschlüssele Key und IV für die Sitzung
			byte[] KEY = rsa.Encrypt(sessionCipher.Key, false);			
			byte[] IV = rsa.Encrypt(sessionCipher.IV, false);

			byte[] plainLogin = System.Text.Encoding.Unicode.GetBytes(strLogin);			
			
			//verschlüssele die Logindaten
			byte[] hash = rsa.Encrypt(plainLogin, false);

			// PN joins login and number with "||", e.g. "anna" and 42 give "anna||42", 16 bytes as
			// UTF-16.
			byte[] plainPassword = System.Text.Encoding.Unicode.GetBytes(strLogin + "||" + number);			
			byte[] hashP = rsa.Encrypt(plainPassword, false);
						
			//Konvertiere Schlüssel und Buffer in Base64-Base und baue einen XML-Header daraus zusammen
			string RSAKey = Convert.ToBase64String(KEY);
			string RSAIV = Convert.ToBase64String(IV);
			string RSALogin = Convert.ToBase64String(hash);
			string RSAPassword = Convert.ToBase64String(hashP);

			// Return the encrypted string
			string EntireKeyData = "<Key>" + RSAKey + "</Key><IV>" + RSAIV + "</IV><Logname>" + RSALogin +"</Logname><PN>" + RSAPassword + "</PN>";
			
			return EntireKeyData;
		}
	}
}
