// Stand-in for the outside web search engines (see EngineServer.cs): the result pages. The web pages are read
// from a folder (Read); a query matches the pages that contain all its words (whole words, any case). Each engine gets
// its hits, three to a page, in the markup its RedDog worker reads, with a link to the next page while more follow.
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace SearchEngines
{
	public class ResultPages
	{
		public const int PageSize = 3;

		// url, title, abstract (HTML text), type ("" = web page, PDF, Word, PPT)
		static string[][] Pages = new string[0][];

		/// <summary>Reads the pages: each file of the folder, in name order, is one page; its lines are the four above
		/// (the type line may be left out).</summary>
		public static void Read(string folder)
		{
			string[] files = Directory.GetFiles(folder);
			Array.Sort(files);
			Pages = new string[files.Length][];
			for (int i = 0; i < files.Length; i++)
			{
				string[] lines = File.ReadAllLines(files[i]);
				Pages[i] = new string[] { lines[0], lines[1], lines[2], lines.Length > 3 ? lines[3] : "" };
			}
		}

		/// <summary>The page an engine address gives, or null where no engine stands at that address.</summary>
		public static string Answer(Uri uri)
		{
			string host = uri.Host.ToLower();
			string path = uri.AbsolutePath.ToLower();
			string query = uri.Query;
			if (host == "search.yahoo.com" && path == "/search")
				return YahooCom(Param(query, "p"), Start(query, "b", 1));
			if (host == "de.search.yahoo.com" && path == "/search")
				return YahooDe(Param(query, "p"), Start(query, "b", 1));
			if ((host == "search.msn.com" || host == "search.msn.de") && path.EndsWith("/results.aspx"))
				return Msn(host.EndsWith(".de"), Param(query, "q"), Start(query, "first", 1));
			if (host == "search.microsoft.com" && path == "/search/results.aspx")
				return Microsoft(Param(query, "view") == "de-de", Param(query, "qu"), Start(query, "s", 1));
			if ((host == "www.google.com" || host == "www.google.de") && path == "/search")
				return Google(host.EndsWith(".de"), Param(query, "q"), Start(query, "start", 0));
			return null;
		}

		static string Param(string query, string name)
		{
			foreach (string pair in query.TrimStart('?').Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0 && pair.Substring(0, eq).ToLower() == name.ToLower())
					return Uri.UnescapeDataString(pair.Substring(eq + 1).Replace("+", " "));
			}
			return "";
		}

		// the 0-based index of the first hit asked for; "one" is the engine's number of its first hit (0 or 1)
		static int Start(string query, string name, int one)
		{
			string value = Param(query, name);
			return value.Length == 0 ? 0 : Math.Max(0, int.Parse(value) - one);
		}

		static string[] Words(string text)
		{
			ArrayList words = new ArrayList();
			foreach (string word in Regex.Split(text.ToLower(), @"[^\p{L}\p{N}]+"))
				if (word.Length > 0 && word != "amp" && word != "quot")
					words.Add(word);
			return (string[])words.ToArray(typeof(string));
		}

		static ArrayList Match(string q)
		{
			ArrayList hits = new ArrayList();
			string[] asked = Words(q);
			foreach (string[] page in Pages)
			{
				ArrayList has = new ArrayList(Words(page[1] + " " + page[2]));
				bool all = asked.Length > 0;
				foreach (string word in asked)
					all = all && has.Contains(word);
				if (all)
					hits.Add(page);
			}
			return hits;
		}

		static string Bold(string text, string q)
		{
			foreach (string word in Words(q))
				text = Regex.Replace(text, @"(?<![\p{L}\p{N}&])(" + Regex.Escape(word) + @")(?![\p{L}\p{N}])", "<b>$1</b>", RegexOptions.IgnoreCase);
			return text;
		}

		static string Host(string[] page)
		{
			return new Uri(page[0]).Host;
		}

		static string Label(string type)
		{
			return type == "Word" ? "Microsoft Word" : type;
		}

		static string Esc(string q)
		{
			return Uri.EscapeDataString(q).Replace("%20", "+");
		}

		// Yahoo.com (SearchWorker): <ol start=>, <li> items; after the title link an optional " (TYPE)" and the cache
		// link, then the abstract; links run through rds.yahoo.com with the target after "/*-"; "Next" after </ol>.
		static string YahooCom(string q, int start)
		{
			ArrayList hits = Match(q);
			StringBuilder html = new StringBuilder("<html><head><title>Yahoo! Search Results for " + q + "</title></head><body>\n");
			if (start >= hits.Count)
				return html.Append("<div id=yschnores>We did not find results for: <b>" + q + "</b></div></body></html>").ToString();
			html.Append("<div id=yschinfo>Results <b>" + (start + 1) + " - " + Math.Min(start + PageSize, hits.Count) + "</b> of about <b>" + hits.Count + "</b></div>\n");
			html.Append("<div id=web><ol start=" + (start + 1) + ">\n");
			for (int i = start; i < hits.Count && i < start + PageSize; i++)
			{
				string[] page = (string[])hits[i];
				string rds = "http://rds.yahoo.com/S=2766679/K=" + Esc(q) + "/v=2/SID=e/l=WS1/R=" + (i + 1) + "/*-";
				html.Append("<li><a class=yschttl href=\"" + rds + page[0] + "\">" + Bold(page[1], q) + "</a>");
				html.Append(page[3].Length > 0 ? " (" + Label(page[3]) + ")" : "");
				html.Append(" - <a href=\"" + rds + "http://search.yahoo.com/search/cache?p=" + Esc(q) + "&amp;u=" + Host(page) + "\">Cached</a>");
				html.Append("<br>" + Bold(page[2], q) + "<br><em class=yschurl>" + Host(page) + "</em><br>\n");
			}
			html.Append("</ol></div>\n");
			if (start + PageSize < hits.Count)
				html.Append("<div id=yschpg><a href=\"http://rds.yahoo.com/S=2766679/K=" + Esc(q) + "/l=PN/*-http%3A//search.yahoo.com/search?p=" + Esc(q) + "&amp;ei=UTF-8&amp;b=" + (start + PageSize + 1) + "\">Next</a></div>\n");
			return html.Append("</body></html>").ToString();
		}

		// Yahoo.de (SearchEngineRunner): the list follows <div class=yschabstr>; title link, cache link, <br>, an
		// optional <font>(TYPE)</font>, the abstract; "Weitere" links to "?p=..." (the worker puts its host before it).
		static string YahooDe(string q, int start)
		{
			ArrayList hits = Match(q);
			StringBuilder html = new StringBuilder("<html><head><title>Yahoo! Suche - " + q + "</title></head><body>\n");
			if (start >= hits.Count)
				return html.Append("<div id=yschnores>Es wurden keine Ergebnisse gefunden für: <b>" + q + "</b></div></body></html>").ToString();
			html.Append("<div class=yschabstr>Ergebnisse <b>" + (start + 1) + " - " + Math.Min(start + PageSize, hits.Count) + "</b> von ungefähr <b>" + hits.Count + "</b></div>\n");
			html.Append("<ol start=" + (start + 1) + ">\n");
			for (int i = start; i < hits.Count && i < start + PageSize; i++)
			{
				string[] page = (string[])hits[i];
				string rds = "http://de.rds.yahoo.com/S=2766679/K=" + Esc(q) + "/v=2/SID=w/l=WS1/R=" + (i + 1) + "/*-";
				html.Append("<li><a class=yschttl href=\"" + rds + page[0] + "\">" + Bold(page[1], q) + "</a>");
				html.Append(" - <a href=\"" + rds + "http://de.search.yahoo.com/search/cache?p=" + Esc(q) + "&amp;u=" + Host(page) + "\">Im Cache</a><br>");
				html.Append(page[3].Length > 0 ? "<font class=yschft>(" + Label(page[3]) + ")</font> " : "");
				html.Append(Bold(page[2], q) + "<br><span class=yschurl>" + Host(page) + "</span><br></li>\n");
			}
			html.Append("</ol>\n");
			if (start + PageSize < hits.Count)
				html.Append("<div id=yschpg><a href=\"http://de.rds.yahoo.com/S=2766679/K=" + Esc(q) + "/l=PN/*-?p=" + Esc(q) + "&amp;ei=ISO-8859-1&amp;b=" + (start + PageSize + 1) + "\">Weitere</a></div>\n");
			return html.Append("</body></html>").ToString();
		}

		// MSN (SearchJob): the pager with <a class="pn"> ("Next"/"Nächste") stands above the list; <li> items with
		// the title link, <br/>, an optional <span class="dt">[TYPE]</span>, the abstract.
		static string Msn(bool de, string q, int start)
		{
			ArrayList hits = Match(q);
			StringBuilder html = new StringBuilder("<html><head><title>MSN Search: " + q + "</title></head><body>\n");
			if (start >= hits.Count)
				return html.Append("<div id=\"results_area\"><h5>" + (de ? "Es wurden keine Ergebnisse gefunden." : "We couldn't find any results.") + "</h5></div></body></html>").ToString();
			html.Append("<div id=\"results_area\"><div class=\"pager\">");
			if (start + PageSize < hits.Count)
				html.Append("<a class=\"pn\" href=\"results.aspx?q=" + Esc(q) + "&first=" + (start + PageSize + 1) + "&FORM=PERE\">" + (de ? "Nächste" : "Next") + "</a>");
			html.Append("</div>\n<ul>\n");
			for (int i = start; i < hits.Count && i < start + PageSize; i++)
			{
				string[] page = (string[])hits[i];
				html.Append("<li><a href=\"" + page[0] + "\">" + Bold(page[1], q) + "</a><br/>");
				html.Append(page[3].Length > 0 ? "<span class=\"dt\">[" + Label(page[3]) + "]</span> " : "");
				html.Append(Bold(page[2], q) + "<br/><span class=\"url\">" + Host(page) + "</span><br/>\n");
			}
			return html.Append("</ul></div></body></html>").ToString();
		}

		// search.microsoft.com (SearchWorker2): <div class="results">, one <div> per hit (title link, <br/>, optional
		// <span class="dt">[TYPE]</span>, abstract); "Next"/"Weiter" links to "results.aspx?..." below the hits.
		static string Microsoft(bool de, string q, int start)
		{
			ArrayList hits = Match(q);
			StringBuilder html = new StringBuilder("<html><head><title>Microsoft.com Search</title></head><body>\n");
			if (start >= hits.Count)
				return html.Append("<p>" + (de ? "Keine Ergebnisse für " : "No results for ") + "<b>" + q + "</b></p></body></html>").ToString();
			html.Append("<div class=\"results\">\n");
			for (int i = start; i < hits.Count && i < start + PageSize; i++)
			{
				string[] page = (string[])hits[i];
				html.Append("<div><a href=\"" + page[0] + "\">" + Bold(page[1], q) + "</a><br/>");
				html.Append(page[3].Length > 0 ? "<span class=\"dt\">[" + Label(page[3]) + "]</span> " : "");
				html.Append(Bold(page[2], q) + "<br/><span class=\"url\">" + Host(page) + "</span></div>\n");
			}
			if (start + PageSize < hits.Count)
				html.Append("<div class=\"pager\"><a href=\"results.aspx?qu=" + Esc(q) + "&amp;view=" + (de ? "de-de" : "en-us") + "&amp;st=b&amp;na=82&amp;s=" + (start + PageSize + 1) + "\">" + (de ? "Weiter" : "Next") + "</a></div>\n");
			return html.Append("</div></body></html>").ToString();
		}

		// Google (WebSearch): <p class=g> per hit inside a <div>: optional <span class=f>[TYPE]</span>, the title
		// link, <br><font size=-1> abstract, host and cache link </font>; below the <div> the "Next"/"Weiter" link.
		static string Google(bool de, string q, int start)
		{
			ArrayList hits = Match(q);
			StringBuilder html = new StringBuilder("<html><head><title>" + q + " - Google " + (de ? "Suche" : "Search") + "</title></head><body>\n");
			if (start >= hits.Count)
				return html.Append("<p>" + (de ? "Es wurden keine mit Ihrer Suchanfrage - <b>" + q + "</b> - übereinstimmenden Dokumente gefunden." : "Your search - <b>" + q + "</b> - did not match any documents.") + "</p></body></html>").ToString();
			html.Append("<div>");
			for (int i = start; i < hits.Count && i < start + PageSize; i++)
			{
				string[] page = (string[])hits[i];
				string type = page[3] == "Word" ? "DOC" : page[3];
				html.Append("<p class=g>" + (type.Length > 0 ? "<span class=f>[" + type + "]</span> " : ""));
				html.Append("<a class=l href=\"" + page[0] + "\">" + Bold(page[1], q) + "</a><br><font size=-1>");
				html.Append(type.Length > 0 ? "<span class=f>" + (de ? "Dateiformat: " : "File Format: ") + Label(page[3]) + "</span><br>" : "");
				html.Append(Bold(page[2], q) + "<br><span class=a>" + Host(page) + " - 3k - </span><nobr><a class=fl href=\"http://" + (de ? "www.google.de" : "www.google.com") + "/search?q=cache:" + page[0] + "\">" + (de ? "Im Cache" : "Cached") + "</a></nobr></font>\n");
			}
			html.Append("</div>\n");
			if (start + PageSize < hits.Count)
				html.Append("<div id=navbar class=n><table><tr><td class=b><a href=\"/search?q=" + Esc(q) + "&amp;hl=" + (de ? "de" : "en") + "&amp;start=" + (start + PageSize) + "&amp;sa=N\"><img src=/nav_next.gif width=100 height=26 alt=\"\" border=0><br><span class=b>" + (de ? "Weiter" : "Next") + "</span></a></td></tr></table></div>\n");
			return html.Append("</body></html>").ToString();
		}
	}
}
