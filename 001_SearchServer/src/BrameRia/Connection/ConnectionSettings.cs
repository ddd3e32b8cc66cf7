/*
 * Holds, as one serializable value, what an encrypted connection needs: host and path,
 * credentials, proxy and request options, session state, and an RsaKeyExchange with the asymmetric
 * key material. The named constructor gives every field a starting value. Because this is a
 * struct, copying it copies the references to its NameValueCollection and RsaKeyExchange, so the
 * copies share those objects.
 */
using System;
using System.Collections.Specialized;

namespace BrameRia.Connection
{	
	/// <summary>
	/// struktur zur Konfiguration einer verschlüsselten Verbindung.
	/// </summary>
	[Serializable]
	public struct ConnectionSettings
	{
		/// <summary>
		/// Connectionname. Dient zur Identifikation der Verbindung.
		/// </summary>
		public string Name;

		public int Timeout;

		public bool UseCompression;
	
		public int Retries;
		
		public int BufferSize;
		
		public string Host;
	
		public string Path;

		public string Password;

		public string Realm;
		
		public bool UseProxy;
		
		public string Token;
		
		public ConnectionMode Mode;
		
		public string UserName;
		
		public string ContactEmail;
		
		public bool IsSecure;
		
		public bool IsActive;
		
		public string Proxy;
		
		public bool AllowRedirect;
		
		public string Referer;
		
		public string UserAgent;

		public string Method;
		
		public NameValueCollection ServerQuestionParameter;

		public string Body;
		
		public bool IsAuthenticated;
		
		public bool IsCached;

		public bool IsEncrypted;
		
		public string ContentType;

		public bool KeepAlive;

		public string Charset;

		public string Accept;
		
		public string Cookie;

		public bool IsLoggedIn;
	
		/// <summary>
		/// enthält die asymmetrischen Schlüsselinformationen.
		/// </summary>
		public RsaKeyExchange KeyExchange;
		
		public string SessionId;
		
		/// <summary>
		/// Connection-Struktur-Konstruktor.
		/// </summary>
		/// <param name="Name">Der Identifikationsname der Verbindung</param>
		public ConnectionSettings(string Name)
		{
			// A struct constructor must assign every field before it returns, which is why even
			// empty strings and false are set explicitly. A plain new ConnectionSettings() skips
			// this constructor and leaves the strings null and BufferSize 0.
			this.Name = Name;
			Timeout  = 0;
			Retries = 0;
			BufferSize = 8192;
			Host = "";
			Path = "";
			Realm = "";
			UserName = "anonymous";
			ContactEmail = "contact@mail.example";  

			UseCompression = false;
			Password = "";
			Token = "";
			Mode = null;
			IsSecure = false;
			IsActive = false;
			Proxy = "";
			AllowRedirect = false;
			Referer = "";
			UserAgent = "";
			Method = "";
			ServerQuestionParameter = new NameValueCollection();
			Body = "";
			IsAuthenticated = false;
			IsCached = false;
			IsEncrypted = false;
			ContentType = "";
			KeepAlive = false;
			Charset = "";
			Accept = "";
			Cookie = "";
			IsLoggedIn = false;
			// RsaKeyExchange exports its RSA parameters when it is created, so each call of this
			// constructor generates a new key pair.
			KeyExchange = new RsaKeyExchange();
			SessionId = "";
			UseProxy = false;
		}
	}
}
