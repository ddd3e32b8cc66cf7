using System;
using System.IO;
using System.Xml;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Text;
using System.Data.OleDb;
using System.Security.Principal;
using System.Management;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// Helper functions for the server.
	/// </summary>
	public class ServerUtilities
	{
		/// <summary>
		/// Return the own current IP Address
		/// </summary>
		/// <returns></returns>
		public static string GetLocalIpAddress() 
		{
			string IPAdr = "";
			
			foreach (System.Net.IPAddress oneIPAddr in System.Net.Dns.Resolve(System.Windows.Forms.SystemInformation.ComputerName).AddressList) 
			{
				System.Console.WriteLine(oneIPAddr.ToString());
				IPAdr = IPAdr + oneIPAddr.ToString() + ";";
			}
			string[] split = IPAdr.Split(new Char [] {';'});
			// only one should be there
			return split[0];
		}


		/// <summary>
		/// Return the currently total memory used for objects in the managed space be managed by the right garbage collectors
		/// !!! for diagnostics only if you want to know the current .Net Space is used
		/// </summary>
		/// <returns></returns>
		public static string GetMemoryUsage(int unit) 
		{
			long ct =0;
			double cv =0;
			// result in byte
			ct = System.GC.GetTotalMemory(false);
			if (unit==1) return ct.ToString();

			// result in kb
			if (unit==2) 
			{
				cv = ct/1024;
				return cv.ToString();
			}
			
			// result in mb
			if (unit==3) 
			{
				cv = ct/1024/1024;
				return cv.ToString();
			}

			else return ct.ToString();
		}


		/// <summary>
		/// Search the drive root for correct drive.
		/// </summary>
		public static void SetDriveRoot() 
		{
 
			string[] drives = {"c", "d","e","f","g","h" };
			string rootPart ="";
			rootPart = Settings.ProductCode.Substring(1, 2);
			if (System.IO.Path.IsPathRooted(Settings.ProductCode))
			{
				Settings.ConfigPrefix = Settings.ProductCode.Substring(0,1);
				Settings.DataFolder =  Settings.ProductCode + Settings.DataFolder + "\\";
				return;
			}

			for (int i=0;i<drives.Length;i++) 
			{
				if (System.IO.Directory.Exists(drives[i] + ":\\" + Settings.ProductCode)) 
				{
					Settings.ConfigPrefix = drives[i];
					Settings.ProductCode = drives[i] + ":\\" + Settings.ProductCode + "\\";
					Settings.DataFolder =  Settings.ProductCode + Settings.DataFolder + "\\";
					return;
				}
			}
		}

		/// <summary>
		/// Save the spezific log data in the file.
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="line"></param>
		/// <param name="withSeparator"></param>
		/// <param name="withTimestamp"></param>
		public static void AppendToLog(string fileName, string line, bool withSeparator, bool withTimestamp) 
		{
			string Datei = Settings.DataFolder + fileName;
			StreamWriter sw = new StreamWriter(Datei, true);
			if (withSeparator == true) sw.WriteLine("---------------------------------------------------");
			if (withTimestamp == true)
			{
				sw.WriteLine(System.DateTime.Now.ToString() +  "\n" + line);
			}
			else sw.WriteLine(line);
			sw.Close();
		}

		/// <summary>
		/// Overload of the real function
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="line"></param>
		public static void AppendToLog(string fileName, string line) 
		{
			AppendToLog(fileName, line, true, true);
		}
		
		/// <summary>
		/// Check if the port can be opened for listening.
		/// </summary>
		/// <param name="port"></param>
		/// <returns></returns>
		public static Boolean IsPortFree(int port) 
		{
			TcpListener tcpListener = null;
			bool res = false;

			try
			{
				// if the port is not right then your program is not run!
				tcpListener = new TcpListener(port);
				tcpListener.Start();
				res = true;
			}
			catch(Exception) { System.Console.WriteLine(); }
			finally
			{
				// stop the port from reciving data
				if (tcpListener != null) tcpListener.Stop();
			}
			return res;
		}
		
		/// <summary>
		/// Read the spezific file and add it to the ResponseList
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public static NameValueCollection ReadKeyValueFile(string fileName, NameValueCollection values) 
		{
			string line;
			System.IO.StreamReader sr ;
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);

			if (fileInfo.Exists == true) 
			{
				sr = new System.IO.StreamReader(fileName, System.Text.Encoding.UTF8);
				while ((line = sr.ReadLine()) != null)
				{
					// remove the ending karritage return and nev line 
					line = line.Trim();

					string[] parts = line.Split(new Char [] {'='});

					if (parts.Length == 1) values.Add(parts[0],"");
						else
					{
						string neu = parts[0];
						string neu2 = "";
						for (int i=1; i<parts.Length; i++) 
						{
							if (i > 1) neu2 = neu2 + "=";
							neu2 = neu2 + parts[i];
						}
						values.Add(neu,neu2);
					}
				}
				sr.Close();
			} 
			else 
			{
				DalbeLia.SearchServer.ServerError.SetError(259, fileName + " not found on the server.");
			}
			return values;
		}

		
		/// <summary>
		/// Read the file as UTF-7 text.
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static string ReadFileAsUtf7(string fileName) 
		{
			System.Text.StringBuilder content = new System.Text.StringBuilder();
			string line;
			System.IO.StreamReader sr ;
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
			if (fileInfo.Exists == true) 
			{
				sr = new System.IO.StreamReader(fileName, System.Text.Encoding.UTF7);
				while ((line = sr.ReadLine()) != null)
				{
					content.Append(line + "\n");
				}
				sr.Close();
			} 
			else 
			{
				DalbeLia.SearchServer.ServerError.SetError(259, fileName + " not found on the server.");
			}
			return content.ToString();
		}

		
		/// <summary>
		/// Read the file as UTF-8 text.
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static string ReadFileAsUtf8(string fileName) 
		{
			System.Text.StringBuilder content = new System.Text.StringBuilder();
			string line;
			System.IO.StreamReader sr;
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);

			if (fileInfo.Exists == true) 
			{
				sr = new System.IO.StreamReader(fileName, System.Text.Encoding.UTF8);
				while ((line = sr.ReadLine()) != null)
				{
					content.Append(line + "\n");
				}
				sr.Close();
			} 
			else 
			{
				DalbeLia.SearchServer.ServerError.SetError(259, fileName + " not found on the server.");
			}
			return content.ToString();
		}

		
		/// <summary>
		/// Convert the file to a xml format line by line. Optional to replace the chars
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="prefix"></param>
		/// <param name="suffix"></param>
		/// <param name="escape"></param>
		/// <returns></returns>
		public static string ReadFileWithWrapping(string fileName, string prefix, string suffix, bool escape) 
		{
			System.Text.StringBuilder content = new System.Text.StringBuilder();
			string line;
			System.IO.StreamReader sr ;
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);

			if (fileInfo.Exists == true) 
			{
				sr = new System.IO.StreamReader(fileName, System.Text.Encoding.UTF8);
				while ((line = sr.ReadLine()) != null)
				{
					if (escape == true) line = ServerUtilities.EscapeXmlText(line);
					content.Append(prefix + line + suffix);
				}
				sr.Close();
			} 
			else 
			{
				DalbeLia.SearchServer.ServerError.SetError(259, fileName + " not found on the server.");
			}
			return content.ToString();
		}

		
		/// <summary>
		/// Create all the neccesary folders if not exist
		/// </summary>
		public static void CreateDataFolders() 
		{

			string folderName = "";
			string baseDir = Settings.ProductCode;
			string folderPath = "";
			folderName = "FTPHome";
			folderPath = baseDir + folderName;
			
			if (System.IO.Directory.Exists(folderPath) == false)
			{
				try
				{
					System.IO.Directory.CreateDirectory(folderPath);
				}
				catch 
				{
					System.Windows.Forms.MessageBox.Show("Not a possible data directory in the properties!\n" +
														 "Please use another data directory.\n\n"+
														 "Path : " + baseDir  + "\n\n" +
														 "Parameter <SystemDataDir> in RedDog.xml\n\n" , "Error" , MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			folderName = "Temp";
			folderPath = baseDir + folderName;
			if (System.IO.Directory.Exists(folderPath) == false) System.IO.Directory.CreateDirectory(folderPath);

			folderName = "WebServer";
			folderPath = baseDir + folderName;
			if (System.IO.Directory.Exists(folderPath) == false) 
			{
				System.IO.Directory.CreateDirectory(folderPath);
				System.IO.Directory.CreateDirectory(folderPath + "\\Data");
			}
		}
		
		/// <summary>
		/// Create the new FTP USer Dir´s
		/// </summary>
		/// <param name="userName"></param>
		public static void CreateCustomerFolders(string userName) 
		{
			string folderName = "";
			string basePath = Settings.DataFolder;
			string folderPath = "";

			// create the UserHome dir
			folderName = userName;
			folderPath = basePath + folderName;
			if (System.IO.Directory.Exists(folderPath) == false) System.IO.Directory.CreateDirectory(folderPath);


			// create the dir Archive + Import
			basePath = Settings.DataFolder + userName + "\\";
			folderName = "Archiv";
			folderPath = basePath + folderName;
			if (System.IO.Directory.Exists(folderPath) == false) System.IO.Directory.CreateDirectory(folderPath);

			// create the dir Archive + Import
			folderName = "Import";
			folderPath = basePath + folderName;
			if (System.IO.Directory.Exists(folderPath) == false) System.IO.Directory.CreateDirectory(folderPath);

			// create the dir Archive + Import ... and Attachments
			folderName = "Import\\Attachments";
			folderPath = basePath + folderName;
			if (System.IO.Directory.Exists(folderPath) == false) System.IO.Directory.CreateDirectory(folderPath);

			// create the dir Archive + Import ... and Temp
			folderName = "Import\\Temp";
			folderPath = basePath + folderName;
			if (System.IO.Directory.Exists(folderPath) == false) System.IO.Directory.CreateDirectory(folderPath);

			// create the dir Archive + Import ... and NotPossible
			folderName = "Import\\NotPossible";
			folderPath = basePath + folderName;
			if (System.IO.Directory.Exists(folderPath) == false) System.IO.Directory.CreateDirectory(folderPath);

			// create the dir UserHome + Temp
			folderName = "Temp";
			folderPath = basePath + folderName;
			if (System.IO.Directory.Exists(folderPath) == false) System.IO.Directory.CreateDirectory(folderPath);
		}

		
		/// <summary>
		/// Convert some chars in the xml document
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string EscapeXmlText(string text) 
		{
			string e1 = text;
			char f2 = (char) 11;
			char f3 = (char) 14;
			char f4 = (char) 31;
			char f5 = (char) 21;
			char f6 = (char) 2;
			char f7 = (char) 1;
			char f8 = (char) 7;
			char f9 = (char) 13;
			char f10 = (char) 12;

			e1 = e1.Replace("&", "&amp;");
			e1 = e1.Replace("<", "&lt;");
			e1 = e1.Replace(">", "&gt;");
			e1 = e1.Replace("'", "&apos;");
			e1 = e1.Replace("\"", "&quot;");
			e1 = e1.Replace(f2.ToString(), "\n");
			e1 = e1.Replace(f3.ToString(), "");
			e1 = e1.Replace(f4.ToString(), "");
			e1 = e1.Replace(f5.ToString(), "");
			e1 = e1.Replace(f6.ToString(), "");
			e1 = e1.Replace(f7.ToString(), "");
			e1 = e1.Replace(f8.ToString(), "");
			e1 = e1.Replace(f9.ToString(), "");
			e1 = e1.Replace(f10.ToString(), "");

			return e1;
		}

		
		/// <summary>
		/// Convert some chars in the original data
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string UnescapeHtmlText(string text) 
		{
			string e1 = text;

			e1 = e1.Replace("&nbsp;", " ");
			e1 = e1.Replace("&apos;", "'");
			e1 = e1.Replace("&quot;", "\""); 
			e1 = e1.Replace("&gt;", ">");
			e1 = e1.Replace("&lt;", "<"); 
			e1 = e1.Replace("&auml;", "ä"); 
			e1 = e1.Replace("&uuml;", "ü");
			e1 = e1.Replace("&ouml;", "ö");
			e1 = e1.Replace("&Auml;", "Ä"); 
			e1 = e1.Replace("&Uuml;", "Ü"); 
			e1 = e1.Replace("&Ouml;", "Ö");
			e1 = e1.Replace("&szlig;", "ß"); 
			e1 = e1.Replace("&amp;", "&");
			return e1;
		}

		
		/// <summary>
		/// Show the type of the logical drive
		/// </summary>
		/// <param name="drive"></param>
		/// <param name="driveTypeCode"></param>
		/// <returns></returns>
		public static string GetDriveTypeName(string drive, out int driveTypeCode) 
		{
			driveTypeCode = -1;
			string driveType = "";
			string result = "";
			drive = drive.Replace("\\", "");
			ManagementObject disk = null ;
			try
			{
				disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + drive + "\"");
				disk.Get();
				driveType = disk["DriveType"].ToString();
				switch (driveType)
				{
					case "0":
						result = "Unbekannter Typ";
						driveTypeCode = 0;
						break;
					case "1":
						result = "Kein Root Directory";
						driveTypeCode = 1;
						break;
					case "2":
						result = "Diskettenlaufwerk";
						driveTypeCode = 2;
						break;
					case "3":
						result = "Lokale Festplatte";
						driveTypeCode = 3;
						break;
					case "4":
						result = "Netzwerk Laufwerk";
						driveTypeCode = 4;
						break;
					case "5":
						result = "CD Laufwerk";
						driveTypeCode = 5;
						break;
					case "6":
						result = "RAM Laufwerk";
						driveTypeCode = 6;
						break;
					default: 
						result = "Unknown";
						driveTypeCode = 0;
						break;
				}
				disk.Dispose();
			}
			catch 
			{
				result = "Netzwerk Laufwerk";
				driveTypeCode = 4;
			}
			return result;
		}

		
		/// <summary>
		/// Return if the spezific logical drive is exists on the server or not
		/// </summary>
		/// <param name="drive"></param>
		/// <returns></returns>
		public static bool DriveExists(string drive) 
		{
			string[] drives = Environment.GetLogicalDrives();
			foreach (string d in drives)
			{
				if (d.ToLower() == drive.ToLower()) return true;
		
			}
			return false;
		}

		/// <summary>
		/// Return if the xml string document can be loaded or not
		/// </summary>
		/// <param name="xml"></param>
		/// <param name="errorMessage"></param>
		/// <returns></returns>
		public static bool IsValidXml(string xml, out string errorMessage) 
		{
			errorMessage = "";
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(xml);
				return true;
			}
			catch (Exception e) 
			{
				errorMessage = e.Message;
				return false;
			}

		}
		/// <summary>
		/// Return the vlaue of the node in the xml doucment
		/// </summary>
		/// <param name="elementName"></param>
		/// <param name="xml"></param>
		/// <returns></returns>
		public static string ExtractXmlElement(string elementName, string xml) 
		{
			string rest = xml;
			string value = "";
			int i = rest.IndexOf("<" + elementName +">");
			if (i >-1) 
			{
				rest = rest.Substring(i + elementName.Length + 2);
				i = rest.IndexOf("</" + elementName + ">");
				value = i > -1 ? rest.Substring(0, i) : "";
				return value;
			}

			i = rest.IndexOf("<" + elementName + " ");
			if (i >-1) 
			{
				i=rest.IndexOf(">",i + 1);
				rest=rest.Substring(i + 1);
				i = rest.IndexOf("</" + elementName + ">");
				value = i > -1 ? rest.Substring(0, i) : "";
				return value;

			}
			return value;
		}

		/// <summary>
		/// Convert a string to arraylist and split it by char
		/// </summary>
		/// <param name="text"></param>
		/// <param name="separator"></param>
		/// <param name="trimValues"></param>
		/// <returns></returns>
		public static ArrayList SplitToInt64List(string text, char separator, bool trimValues) 
		{
			ArrayList  values = new ArrayList();
			string e0 = text;
			string[] parts = e0.Split(new Char[]{separator});

			for(int i=0; i < parts.Length; i++)
			{
				if (parts[i].Length > 0) values.Add(Convert.ToInt64(parts[i]));
			}
			
			return values;
		}


	}
}
