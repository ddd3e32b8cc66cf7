using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace BrameRia.Connection
{
	public class StringCipher
	{	
		//Basisklasse mit en-/decryption-Routinen zum Verschlüsseln empfindlicher Daten (Passwörter, Versionsinformationen etc.) mit einem Passwort
		public static string Encrypt(string plainString, string password)			
		{			
			if (plainString.Length < 1)
				return "";

			RijndaelManaged aes = new RijndaelManaged();																		

			//aus dem Passwort und einem zufälligen Salt (16 Bytes, vor dem Ergebnis) Schlüssel und IV ableiten
			byte[] plainText = Encoding.Unicode.GetBytes(plainString);
			byte[] salt = new byte[16];
			new RNGCryptoServiceProvider().GetBytes(salt);
			Rfc2898DeriveBytes secretKey = new Rfc2898DeriveBytes(password, salt);
						
			//Rijndael-Schlüssel erstellen (Schlüssel 256 Bit, IV 128 Bit)
			ICryptoTransform encryptor = aes.CreateEncryptor(secretKey.GetBytes(32), secretKey.GetBytes(16));
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
			cryptoStream.Write(plainText, 0, plainText.Length);
			cryptoStream.FlushFinalBlock();
			byte[] cipherBytes = memoryStream.ToArray();
			memoryStream.Close();
			cryptoStream.Close();
					
			//in einen string konvertieren und zurückgeben
			string cipherText = Convert.ToBase64String(salt) + Convert.ToBase64String(cipherBytes);
			return cipherText;							
		}

		
		//Decryptfunktion analog zur Encrypt-Funktion
		public static string Decrypt(string cipherString, string password)
		{
			RijndaelManaged aes = new RijndaelManaged();

			try
			{
				byte[] encryptedData = Convert.FromBase64String(cipherString.Substring(24));
				byte[] salt1 = Convert.FromBase64String(cipherString.Substring(0, 24));
				Rfc2898DeriveBytes secretKey1 = new Rfc2898DeriveBytes(password, salt1);

				ICryptoTransform decryptor = aes.CreateDecryptor(secretKey1.GetBytes(32), secretKey1.GetBytes(16));
				MemoryStream memoryStream1 = new MemoryStream(encryptedData);
				CryptoStream cryptoStream1 = new CryptoStream(memoryStream1, decryptor, CryptoStreamMode.Read);
				byte[] plainText1 = new byte[encryptedData.Length];
				int decryptedCount = cryptoStream1.Read(plainText1, 0, plainText1.Length);
				memoryStream1.Close();
				cryptoStream1.Close();

				string DecryptString = Encoding.Unicode.GetString(plainText1, 0, decryptedCount);
				return DecryptString;							
			}
			catch (Exception)
			{
				return "";
			}
		}			

		//gespeicherte Passwörter (RedDogDB.xml): mit dem Benutzerkonto verschlüsselt (DPAPI)
		public static string ProtectPassword(string password)
		{
			if (password.Length < 1)
				return "";
			return Convert.ToBase64String(ProtectedData.Protect(Encoding.Unicode.GetBytes(password), null, DataProtectionScope.CurrentUser));
		}

		//ein unverschlüsselt gespeichertes Passwort bleibt lesbar
		public static string UnprotectPassword(string stored)
		{
			try
			{
				return Encoding.Unicode.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
			}
			catch (Exception)
			{
				return stored;
			}
		}
	}
}
