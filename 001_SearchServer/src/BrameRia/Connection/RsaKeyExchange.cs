using System;
using System.Text;
using System.Xml;
using System.Security.Cryptography;

namespace BrameRia.Connection
{
	/// <summary>
	/// asymmetrischer Schlüsselaustausch für die Verbindung zum Server.
	/// Der Server stellt einen öffentlichen RSA-Schlüssel bereit und entschlüsselt damit den vom Client
	/// verschlüsselten Sitzungsschlüssel (Rijndael) sowie die Logindaten.
	/// </summary>
	public class RsaKeyExchange
	{		
		RSAParameters Key;

		byte[] publicModulus;
		byte[] publicExponent;

		public RijndaelManaged sessionCipher = null;

		RSACryptoServiceProvider _rsaKey = null;

		/// <summary>
		/// Erstellt öffentlichen und privaten Schlüssel.
		/// </summary>
		public RsaKeyExchange()
		{
			// The private key exists only in this instance, so the object that handed out the
			// public key must also unwrap the reply.
			_rsaKey = new RSACryptoServiceProvider();
			
			// false exports only modulus and exponent, never the private part.
			Key = _rsaKey.ExportParameters(false);
			
			publicModulus = Key.Modulus;
			publicExponent = Key.Exponent;
		}

		/// <summary>
		/// Liefert Module und Exponent des Schlüssels als Base64-Strings
		/// </summary>
		/// <param name="Modul">Liefert den Modulus des Schlüssels als Base64-String zurück.</param>
		/// <param name="Exponent">Liefert den Exponent des Schlüssels als Base64-String zurück.</param>
		public void GetPublicKey(out string Modul, out string Exponent)
		{
			Modul = Convert.ToBase64String(publicModulus);
			Exponent = Convert.ToBase64String(publicExponent);
		}

		/// <summary>
		/// Verarbeitet die Client-Anfrage.
		/// </summary>
		/// <param name="strClientRequest">Client-Input im XML-Format</param>
		/// <param name="ServerLogname">Liefert den entschlüsselten PN-Wert zurück.</param>
		/// <returns>Liefert den entschlüsselten Loginnamen</returns>
		public string UnwrapCredentials(string strClientRequest, out string ServerLogname)
		{
			ServerLogname = "";

			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, DTDs and external entities in client input are not fetched.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(strClientRequest);
			// get the element
			XmlElement root = xmlDoc.DocumentElement;

			System.Xml.XmlNodeList elemList;
			System.Xml.XmlNode elemItem;		
			
			//Suche den Schlüssel
			string buf = "";
			// Absolute paths, so the document element must be named root. If an element repeats,
			// the last one wins; if it is absent, the value stays empty.
			elemList = root.SelectNodes("/root/_g10_body/Key");
			for (int i=0;i<elemList.Count;i++)
			{
				elemItem= elemList.Item(i);
				buf = elemItem.InnerText.Trim();
			}
	
			//Suche den IV
			string ivBuf = "";
			elemList = root.SelectNodes("/root/_g10_body/IV");
			for (int i=0;i<elemList.Count;i++)
			{
				elemItem= elemList.Item(i);
				ivBuf = elemItem.InnerText.Trim();
			}		
			//Suche den Logname
			string Logname = "";
			elemList = root.SelectNodes("/root/_g10_body/Logname");
			for (int i=0;i<elemList.Count;i++)
			{
				elemItem= elemList.Item(i);
				Logname = elemItem.InnerText.Trim();
			}		
			//Suche den Password
			string Password = "";
			elemList = root.SelectNodes("/root/_g10_body/PN");
			for (int i=0;i<elemList.Count;i++)
			{
				elemItem= elemList.Item(i);
				Password = elemItem.InnerText.Trim();
			}
				
			//Dekodiere Key und IV und entschlüssele diese mit dem privaten RSA-Schlüssel des Servers
			byte[] inputKey = Convert.FromBase64String(buf);
			// The padding flag false must match the client's Encrypt calls, otherwise decryption
			// fails.
			byte[] hashKey = _rsaKey.Decrypt(inputKey, false);

			byte[] inputIV = Convert.FromBase64String(ivBuf);
			byte[] hashIV = _rsaKey.Decrypt(inputIV, false);

			//nun die Login-Daten								
			//Username
			byte[] hash = Convert.FromBase64String(Logname);
			byte[] dehashLogin = _rsaKey.Decrypt(hash, false);
			string RequestLogin = Encoding.Unicode.GetString(dehashLogin);

			//Password
			byte[] _hash = Convert.FromBase64String(Password);
			byte[] _dehash = _rsaKey.Decrypt(_hash, false);
			// This is the PN value, e.g. "anna||42", not the login name.
			ServerLogname = Encoding.Unicode.GetString(_dehash);
		
			//RijndalManager-Objekt für symmetrischen Key
			sessionCipher = new RijndaelManaged();
			sessionCipher.Key = hashKey;
			sessionCipher.IV = hashIV;			

			return RequestLogin;
		}
	}
}
