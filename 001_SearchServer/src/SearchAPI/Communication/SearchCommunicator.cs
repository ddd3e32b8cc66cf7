using System.Collections;
using System.Xml;
using BrameRia.Connection;
using BrameRia.SearchAPI.Data;

namespace BrameRia.SearchAPI.Communication
{
	/// <summary>
	/// Holt Treffer, Dokumente, verwandte Wörter und Archivversionen vom Suchserver, über die Serververbindung
	/// des Programms (RedDog: AppState.Connection, der Server: Settings.ServerLink); serverIndex wählt den Server der Liste.
	/// </summary>
	public class SearchCommunicator
	{
		private ServerConnection connection;

		public SearchCommunicator(ServerConnection connection)
		{
			this.connection = connection;
		}

		/// <summary>
		/// fetch: lädt das Dokument mit seinen Eigenschaften in result. false, wenn der Server einen Fehler meldet
		/// oder kein Dokument zu dem Handle hat.
		/// </summary>
		public bool Fetch(int serverIndex, string handle, ResultTree result)
		{
			string body = connection.FindXMLValue("_g10_body", Request(serverIndex, "cmd", "fetch " + handle + " with *", "_g10_showProperty", "true"));
			if (connection.IsServerError() || body.Trim().Length == 0)
				return false;
			result.LoadXml("<_g10_body>" + body + "</_g10_body>");
			return true;
		}

		/// <summary>
		/// select: die Handles der Treffer, höchstens range ab dem ersten.
		/// </summary>
		public ArrayList Select(int serverIndex, string statement, int range)
		{
			string response = Request(serverIndex, "cmd", statement, "_g10_hdlrange", range.ToString());
			ArrayList handles = new ArrayList();
			foreach (string handle in connection.FindXMLValue("_g10_Handles", response).Split(';'))
			{
				if (handle.Length > 0)
					handles.Add(handle);
			}
			return handles;
		}

		/// <summary>
		/// asso: die Wörter, die mit den Suchwörtern zusammen vorkommen, die stärksten zuerst.
		/// </summary>
		public ArrayList Associate(int serverIndex, string words, int range)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml("<_g10_body>" + connection.FindXMLValue("_g10_body", Request(serverIndex, "cmd", "asso " + words, "_g10_assorange", range.ToString())) + "</_g10_body>");
			ArrayList list = new ArrayList();
			foreach (XmlNode word in document.SelectNodes("//word"))
				list.Add(word.InnerText);
			return list;
		}

		/// <summary>
		/// versioninarchiv: die Versionen einer Datei im Archiv ("&lt;Versions&gt;n&lt;/Versions&gt;&lt;Version Hdl=..&gt;Datum&lt;/Version&gt;...").
		/// </summary>
		public string GetVersions(int serverIndex, string computer, string fileName)
		{
			return connection.FindXMLValue("_g10_body", Request(serverIndex, "cmd", "versioninarchiv", "computer", computer, "filename", fileName));
		}

		// ein Befehl an den Server serverIndex: Paare aus Parametername und Wert
		private string Request(int serverIndex, params string[] parameters)
		{
			connection.SetSelectedIndex(serverIndex);
			connection.ResetServerError();
			connection.ResetServerParameter();
			for (int i = 0; i < parameters.Length; i += 2)
				connection.AddServerParameter(parameters[i], parameters[i + 1]);
			return connection.HttpAutoRequest(connection.GetServerCall());
		}
	}
}
