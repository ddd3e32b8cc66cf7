/*
 * Keeps the list of configured server connections and stores it in RedDogDB.xml in the
 * application's startup folder. WriteConnections turns each CConnectionSet in _ConnectionsList
 * into a Connection element under a G10Databases root. ReadConnections rebuilds the list from that
 * file, so both methods must agree on the element names. The password goes through StringCipher on
 * the way out and back in, and its text is written only when the entry's save-password flag is
 * set.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace BrameRia.RedDog.SearchDlg
{

	/// <summary>
	/// Klasse um die eingetragenen Server zu verwalten
	/// </summary>
	public class CConnectionSettings
	{
		/// <summary>
		/// One server entry. All settings except the flags are held as strings, ports and packet
		/// size included, so they are written and read back without any number parsing.
		/// </summary>
		[Serializable]
		public class CConnectionSet
		{
			public string sDescription;
			public bool bIsActivated;
			public string sServerName;
			public string sPort;
			public string sFTPPort;
			public string sFTPConnetioMode;
			public string sUser;
			public string sUPW;
			public string sDomain;
			public bool bIsEncryption;
			public string sPacketSize;
			public string ProxyHost;
			public bool bSavePW;
			public bool bAutoLogin;
			public bool UseProxy;
			public string sServerDatabase;
			public bool bServerRunsAtDLL;

			/// <summary>
			/// These defaults apply to a new entry, and also to any element that is missing from
			/// the file when reading.
			/// </summary>
			public CConnectionSet()
			{
				sDescription = (string)"New Server";
				bIsActivated = true;
				sServerName = (string) "localhost";
				sPort = (string) "80";
				sFTPPort = (string) "21";
				sFTPConnetioMode = (string)"Active";
				sUser = (string) "";
				sUPW = (string) "";
				sDomain = (string) "";
				bIsEncryption = false;
				// The packet size defaults to "8192".
				sPacketSize =  Convert.ToString(8 * 1024);
				ProxyHost = (string) "";
				bSavePW = false;
				bAutoLogin = false;
				UseProxy = false;
				sServerDatabase = (string) "Privat";
				bServerRunsAtDLL = false;
			}
		}

		/// <summary>
		/// Both methods cast every item to CConnectionSet, so only that type may be added here.
		/// </summary>
		public ArrayList _ConnectionsList = new ArrayList();

		public CConnectionSettings()
		{
			_ConnectionsList.Clear();
		}

		public void WriteConnections()
		{
			string FileName = Application.StartupPath + @"\RedDogDB.xml";
			// Opens the file for writing, replacing its earlier content; no XML declaration is
			// written.
			XmlTextWriter writer = new XmlTextWriter(FileName, System.Text.Encoding.UTF8);
			writer.WriteStartElement("G10Databases");
			for(int i = 0; i < _ConnectionsList.Count; i++)
			{
				CConnectionSet c = (CConnectionSet)_ConnectionsList[i];
				writer.WriteStartElement("Connection");

				writer.WriteElementString("Name",		c.sDescription);
				// Booleans are written through ToString as "True" or "False", which
				// Convert.ToBoolean accepts when the file is read back.
				writer.WriteElementString("Active",		c.bIsActivated.ToString());
				writer.WriteElementString("ServerFTPPort",	c.sFTPPort.ToString());
				writer.WriteElementString("ServerFTPType",	c.sFTPConnetioMode.ToString());
				writer.WriteElementString("ServerWWWPort",	c.sPort.ToString());									
				writer.WriteElementString("Paketsize",	c.sPacketSize.ToString());

				writer.WriteElementString("ServerIP",	c.sServerName.ToString());						
				writer.WriteElementString("User",		c.sUser.ToString());						
				// Without bSavePW the Passwort element is still written, but with empty text.
				writer.WriteElementString("Passwort",	c.bSavePW ? BrameRia.Connection.StringCipher.ProtectPassword(c.sUPW) : "");
				writer.WriteElementString("Domain",		c.sDomain.ToString());
				writer.WriteElementString("AutoLogin",	c.bAutoLogin.ToString());
				writer.WriteElementString("SavePassword",	c.bSavePW.ToString());
				writer.WriteElementString("ServerDatabase",	c.sServerDatabase.ToString());
				writer.WriteElementString("ServerRunsAtDLL",		c.bServerRunsAtDLL.ToString());
				writer.WriteElementString("CryptConnection",c.bIsEncryption.ToString());
				writer.WriteElementString("UseProxy",	c.UseProxy.ToString());
				writer.WriteElementString("ProxyHost",	c.ProxyHost.ToString());

				writer.WriteEndElement();
			}

			writer.Flush();
			writer.Close();
		}

		public void ReadConnections()
		{
			// Clears the list first, so a missing file leaves an empty list instead of the old
			// entries.
			_ConnectionsList.Clear();

			string FileName = Application.StartupPath + @"\RedDogDB.xml";

			if(File.Exists(FileName))
			{
				StreamReader reader = File.OpenText(FileName);
				string HtmlContent = reader.ReadToEnd();
				reader.Close();
				XmlDocument XmlDoc = new XmlDocument();
				// With no resolver set, loading fetches no external DTDs or entities.
				XmlDoc.XmlResolver = null;
				XmlDoc.LoadXml(HtmlContent);
				XmlElement rootNode = XmlDoc.DocumentElement;
				// Only direct children of the root named Connection are read, in file order, and
				// each becomes one list entry.
				XmlNodeList nodeList = rootNode.SelectNodes("Connection");
				foreach(XmlNode node in nodeList)
				{
					CConnectionSet csTemp = new CConnectionSet();

					foreach(XmlNode sNode in node)
					{
						// Lower-casing makes the name match case-insensitive. Child elements with
						// any other name fall through the switch and are ignored.
						string s = sNode.Name.ToLower();


						switch(s)
						{
							case "name":csTemp.sDescription = sNode.InnerText;break;
							// Convert.ToBoolean throws FormatException for text other than true or
							// false in any letter case. That ends the read and leaves only the
							// entries added so far.
							case "active":csTemp.bIsActivated = (bool)Convert.ToBoolean(sNode.InnerText);break;
							case "serverftpport":csTemp.sFTPPort = (string)sNode.InnerText;break;
							case "serverftptype":csTemp.sFTPConnetioMode = (string)sNode.InnerText;break;
							case "serverwwwport":csTemp.sPort = (string)sNode.InnerText;break;
							case "paketsize":csTemp.sPacketSize = (string)sNode.InnerText;break;
							case "serverip":csTemp.sServerName = (string)sNode.InnerText;break;
							case "user":csTemp.sUser = (string)sNode.InnerText;break;
							case "passwort":csTemp.sUPW = BrameRia.Connection.StringCipher.UnprotectPassword(sNode.InnerText);break;
							case "domain":csTemp.sDomain = (string)sNode.InnerText;break;
							case "autologin":csTemp.bAutoLogin = (bool)Convert.ToBoolean(sNode.InnerText);break;
							case "savepassword":csTemp.bSavePW = (bool)Convert.ToBoolean(sNode.InnerText);break;
							case "serverdatabase":csTemp.sServerDatabase = (string)sNode.InnerText;break;
							case "serverrunsatdll":csTemp.bServerRunsAtDLL = (bool)Convert.ToBoolean(sNode.InnerText);break;
							case "cryptconnection":csTemp.bIsEncryption = (bool)Convert.ToBoolean(sNode.InnerText);break;
							case "useproxy":csTemp.UseProxy = (bool)Convert.ToBoolean(sNode.InnerText);break;
							case "proxyhost":csTemp.ProxyHost = (string)sNode.InnerText;break;
						}
					}
					_ConnectionsList.Add(csTemp);
				}
				XmlDoc = null;
			}
		}
	}
}
