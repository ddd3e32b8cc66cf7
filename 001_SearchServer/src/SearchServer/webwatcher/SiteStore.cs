using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace BrameRia.WebWatcher
{
	/// <summary>
	/// Die Webseiten des WebWatchers mit ihren Einstellungen (Schlüssel: Start-URL), gespeichert im Datenordner
	/// als WebWatcher.dat. SiteIndexForm, SiteOptionsForm und LinkCrawler lesen dieselben Einträge.
	/// </summary>
	public class SiteStore
	{
		public static SortedList Sites = new SortedList();

		[Serializable]
		public class SiteSettings
		{
			// die Seite
			public string Url = "";
			public bool IsActive = true;
			public bool newSite = false;
			public string pathFix = "";
			public SortedList Filters = new SortedList();
			public bool UseFilter = true;
			public int MaxDepth = 10;
			public ArrayList IgnoredExtensions = new ArrayList();
			// Links und Bilder
			public bool OnlyStartPage = false;
			public bool OnlyBelowBase = false;
			public bool OnlyPageLinks = false;
			public bool SameDomainOnly = false;
			public bool NoRecursion = false;
			public bool AllowDownloads = false;
			public bool StripLinks = false;
			public bool linkDeleteAdserv = false;
			public bool linkOnlyStartsiteLinks = false;
			public bool imgDeleteAdserv = false;
			public bool imgDeleteImgWithLink = false;
			public bool noImages = false;
			// Import und Bericht
			public bool Archive = false;
			public bool Versions = false;
			public bool SendReport = false;
			public string ReportAddress = "";
			public string Login_user = "";
			public string Login_password = "";
			// Optionen des Indizierungsdialogs
			public bool IgnoreRobots = false;
			public bool Compress = false;
			public bool SaveText = false;
			public bool SaveHtml = false;
			public bool Verbose = false;
			public bool WriteLog = false;
			public bool Advanced = false;
			public string AdvancedOptions = "";
			public bool SearchPdf = false;
			public bool SearchImages = false;
			public bool FollowLinks = true;
			public string Port = "";
			public string Host = "";
			public bool Recursive = true;
			public bool UseProxy = false;
			public string Server = "";
			public int Timeout = 10;
		}

		static string FileName()
		{
			return DalbeLia.SearchServer.Settings.DataFolder + "WebWatcher.dat";
		}

		public static void Load()
		{
			Sites = new SortedList();
			if (!File.Exists(FileName()))
				return;
			FileStream stream = File.OpenRead(FileName());
			Sites = (SortedList)new BinaryFormatter().Deserialize(stream);
			stream.Close();
		}

		public static void Save()
		{
			FileStream stream = File.Create(FileName());
			new BinaryFormatter().Serialize(stream, Sites);
			stream.Close();
		}

		/// <summary>
		/// Neue Seite, aktiv; filters = die URL-Anfänge, auf die der Crawler sich beschränkt
		/// </summary>
		public static SiteSettings AddSite(string url, bool newSite, string pathFix, SortedList filters)
		{
			SiteSettings site = new SiteSettings();
			site.Url = url;
			site.newSite = newSite;
			site.pathFix = pathFix;
			site.Filters = filters;
			Sites.Add(url, site);
			return site;
		}
	}
}
