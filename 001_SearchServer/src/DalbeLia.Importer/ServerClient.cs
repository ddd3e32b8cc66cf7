/*
 * Holds process-wide static state for talking to the search server: question parameters,
 * connection details read from an open-database reply, and the last server error. A caller clears
 * and fills the parameter collection, then SendQuestion joins the cmd and xml values and hands
 * them to the local command dispatcher. OpenDatabase follows this sequence, pulls port, host,
 * database and user-exit tags out of the reply with ExtractTag, and lets ParseResponse copy the
 * error tags into the error fields. DownloadText fetches a URL over HTTP with retries, and
 * ArchiveFile moves or copies a file into the archive folder. Every member is static, so all
 * callers share and overwrite the same state.
 */
namespace DalbeLia.Importer
{
	using System;
	using System.Collections.Specialized;
	using System.IO;
	using System.Text;
	using System.Net;
	using System.Xml;
	using System.Security.Cryptography;
	public class ServerClient
	{
		/// <summary>
		/// Add appends rather than replaces, so a repeated name makes Get return the values joined
		/// by commas; call ClearQuestionParameters before building each new question.
		/// </summary>
		public static NameValueCollection ServerQuestionParameter = new NameValueCollection();
		public static int GetMethodCount=0;
		public static int PostMethodCount=0;
		/// <summary>
		/// Running total of the lengths of all added parameter values; reset to zero together with
		/// the collection.
		/// </summary>
		static int sqpLength=0; // Länge des SQP
		public static int GetRetryCount=0;
		public static int PostRetryCount=0;
		public static int PacketSize=8192; // wird übergeben aus txtPaketsize
		static int MaxTry=3;
		// globale Server-Host & GetPort Info:
		public static int TcpipPort=2401; // wird gelesen aus g10_wsc.htm: tag=TCPIPPort
		public static string ServerHost="";
		public static string DatabaseName="";
		public static string ExtraServerField="";
		public static string ServerUrl="";
		public static string ServerAddress="";
		public static int AlternatePort=2402;
		public static string DefaultUserName="Administrator";
		public static string DefaultPassword="";
		public static SocketConnection ftpClient;

		// globale Server-Response Infos:
		public static int ErrorNumber=0;
		public static string ErrorDescription="";
		public static string ErrorSolution="";
		public static string ErrorPrivateSolution="";

		public static void ParseResponse(string SrvResponseHtml)
		{
			// An empty reply leaves the previous error state untouched.
			if (SrvResponseHtml=="")
			{
				return;
			}
			// A literal zero error code clears all four error fields without reading any other
			// tag.
			if ((SrvResponseHtml.IndexOf("<_g10_ErrorCode>0</_g10_ErrorCode>"))> -1)
			{
				ErrorNumber=0;
				ErrorDescription="";
				ErrorSolution="";
				ErrorPrivateSolution="";
				return;
			}
			ErrorNumber=int.Parse(ExtractTag("_g10_ErrorCode", SrvResponseHtml));
			ErrorDescription=ExtractTag("_g10_ErrorDescription", SrvResponseHtml);
			ErrorSolution=ExtractTag("_g10_ErrorSolution", SrvResponseHtml);
			ErrorPrivateSolution=ExtractTag("_g10_ErrorPrivateSolution", SrvResponseHtml);
		}
		public static void SetError(int ErrorNumber, string ErrorDescription)
		{
			// Set Error direkt in der Klasse
			ServerClient.ErrorNumber=ErrorNumber;
			ServerClient.ErrorDescription=ErrorDescription;
		}
		public static void ClearError()
		{
			ErrorNumber=0;
			ErrorDescription="";
			ErrorSolution="";
			ErrorPrivateSolution="";
		}
		public static string GetErrorText()
		{
			// Fehlerzustand und Bedeutung auslesen:
			string htmlText="";
			htmlText+="Server Error Number: "+ErrorNumber.ToString()+"\n";
			htmlText+="Server Error Description: "+ErrorDescription+"\n";
			htmlText+="Server Error Solution 1 : "+ErrorSolution+"\n";
			htmlText+="Server Error Solution 2 : "+ErrorPrivateSolution+"\n";
			return htmlText;
		}
		/// <summary>
		/// Only positive numbers count as errors, so zero or a negative code yields false.
		/// </summary>
		public static bool HasError()
		{
			// true wenn Fehler aufgetreten sind
			if (ErrorNumber>0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		public static void AddQuestionParameter(string ParameterName, string ParameterValue)
		{
			ServerQuestionParameter.Add(ParameterName, ParameterValue);
			sqpLength+=ParameterValue.Length;
		}
		public static void ClearQuestionParameters()
		{
			ServerQuestionParameter.Clear();
			sqpLength=0;

		}
		public static string SendQuestion(string SrvCgi)
		{
			string htmlResponse="";

			string SrvLogfile="g10_intern";

			StringBuilder gp=new StringBuilder();
			StringBuilder ods=new StringBuilder();

			string commandText="";
			string xmlText="";
			commandText=ServerQuestionParameter.Get("cmd");
			xmlText=ServerQuestionParameter.Get("xml");
			// A missing "xml" entry comes back as null and concatenates as empty, e.g. cmd "opendb
			// idx" alone becomes "opendb idx " with a trailing space.
			gp.Append(commandText+" "+xmlText);
			// The SrvCgi argument is not used here; the question is dispatched in-process with the
			// fixed log name.
			ods=DalbeLia.SearchServer.CommandDispatcher.ExecuteCommand(gp.ToString(), 1, SrvLogfile);			
			htmlResponse=ods.ToString();
			
			// Rückgabe:
			return htmlResponse;
		}
		public static string DownloadText(string SrvCgi, string AdditionalGetParameter)
		{
			// Request im QueryString-Format direkt an Server
			string htmlText="";
			int Try=0;
			while (true)
			{	

				System.Net.WebClient browser=new WebClient();	
				// globale Fehler im Webmethoden-Aufruf löschen:
				ClearError();
				try
				{
					// Try is raised before each attempt, so failures at tries 1 to 3 retry and the
					// fourth failure sets error 97: at most four requests in total.
					Try++;
					byte[] downloadBuffer=browser.DownloadData(SrvCgi+AdditionalGetParameter);
					htmlText=System.Text.Encoding.UTF8.GetString(downloadBuffer);				
				}
				catch (Exception err) 
				{
					// Fehler in CommServer-Anfrage, falls Request fehlschlaegt:
					// ein Programmabsturz sollte aber verhindert werden:
					if (Try<=MaxTry) 
					{
						GetRetryCount++;
						continue;
					}
					string aResponse="Get Exception: \nSource: "+err.Source.ToString()+"\nMessage: "+err.Message+"\nInner Exception: "+err.InnerException;
					SetError(97, aResponse);
				}
				break;
			}
			// After a final failure this is still the empty string, and HasError reports the
			// failure.
			return htmlText;
		}
		public static bool ArchiveFile(string DirPath, string SourceFileName, string DestFileName,  bool overWrite, bool del)
		{
			// DirPath is joined without a separator, so it must already end with one.
			string sir= DirPath+SourceFileName;
			// SourceFileName = Name des Xml-Files
			// DestFileName = Name des aufzunehmenden Objektes
			string sor= DalbeLia.SearchServer.Settings.DataFolder+"Archiv\\"+DestFileName;
		
			if (File.Exists(sir))
			{
				if (del==true)
				{
					// The existing destination is deleted first because File.Move fails when the
					// target already exists.
					if (overWrite && File.Exists(sor))
					{
						File.Delete(sor);
					}
					File.Move(sir,sor);
				}
				else
				{
					// With overWrite false, File.Copy throws if the archive already holds
					// DestFileName.
					File.Copy(sir,sor,overWrite);
				}
				return true;
			}
			else
			{
				Console.WriteLine("Datei nicht gefunden: "+sir);
				return false;
			}
		}

		public static bool OpenDatabase(string SrvCgiIpAddress, string SrvCgiPortNumber, string IndexName)
		{
			// Funktionsweise:
			// CommServer öffnen, HostInfo holen und Fehler auswerten
			// Aufrufparameter: IpAddress des CommServers:
			bool CommServerOkay=false;
			ServerAddress=SrvCgiIpAddress;
			string SrvCgi;

			// SendQuestion receives this URL but does not use it.
			SrvCgi="http://"+SrvCgiIpAddress+":"+SrvCgiPortNumber+"/g10_wsc.htm";

			// Parameter setzen für CommServer Aufruf:
			// cmd muss entsprechend Open-Funktion gesetzt werden.
			// Beim Import soll der entsprechende dbname auch geöffnet sein.
			ClearQuestionParameters();
			// vorhergehenden Fehler löschen:
			ClearError();
			AddQuestionParameter("cmd", "opendb "+IndexName);
			string CommServerResponse=SendQuestion(SrvCgi);

			// g10_wsc.htm Parameter parsen
			// z.B. PortNumber von CommServerResponse holen:
			if (CommServerResponse.Length > 0)
			{
				// TcpipPort, ServerHost and the other fields are overwritten only when the reply
				// is non-empty; otherwise their earlier values remain.
				TcpipPort=int.Parse(ExtractTag("TCPIPPort", CommServerResponse));
				ServerHost=ExtractTag("TCPIPNumber", CommServerResponse ); //only one IP-Address is expected...
				DatabaseName=ExtractTag("DataBase", CommServerResponse );
				ExtraServerField=ExtractTag("g07_userexit", CommServerResponse );

				// CommServer URL neu setzen
				ServerUrl="http://"+ServerHost+":"+TcpipPort+"/g10_wsc.htm";
				
				// Success here means only that a reply arrived; a nonzero error code still returns
				// true, so callers must check HasError.
				ParseResponse(CommServerResponse); // Fehler in Klasse publik machen
				CommServerOkay=true;
			}

			return CommServerOkay; // Aufruf dieser Funktion natürlich danach wiederum überprüfen...
		}
		public static string ExtractTag(string TagName, string xmlResponse)
		{
			// allg. Methode für HTML-Rückgaben
			string xmlTag=xmlResponse;
			int index=-1;

			index=xmlTag.IndexOf("<"+ TagName + ">");
			if (index > -1)
			{
				// Skips the tag name plus its two angle brackets: for "<DataBase>idx</DataBase>"
				// the text after the opening tag starts at "idx", and cutting at the closing tag
				// gives "idx".
				xmlTag=xmlTag.Substring(index + TagName.Length + 2);
				index=xmlTag.IndexOf("</"+ TagName + ">");
				xmlTag=xmlTag.Substring(0, index);
			}
			// Only the first occurrence is read; an absent opening tag yields the empty string.
			return index > -1 ? xmlTag : "";

		}

		public static string EscapeXml(string aText)
		{
			string bText=aText;
			// Ampersands are replaced first so the entities produced by the later replacements are
			// not escaped again, e.g. "<" becomes "&lt;" and not "&amp;lt;".
			bText=bText.Replace("&", "&amp;");
			bText=bText.Replace("<", "&lt;");
			bText=bText.Replace(">", "&gt;");
			bText=bText.Replace("'", "&apos;");
			bText=bText.Replace("\"", "&quot;");

			return bText;
		}
	}


	
}
