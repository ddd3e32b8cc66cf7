using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using BrameRia.RedDog;
using BrameRia.RedDog.PrioList;
using BrameRia.RedDog.SearchDlg;
using Crownwood.DotNetMagic.Controls;
using SearchEngines;
using Xunit;

namespace BrameRia.Tests
{
	/// <summary>
	/// The web search workers as RunSearch (RedDog/SearchForm.cs) starts them, one per engine, against the stand-in
	/// engines (stubs/SearchEngines) on a free loopback port, reached as the HTTP proxy (WebRequest.DefaultWebProxy,
	/// the setting http_proxy fills under Mono), serving the pages below from a temporary folder. Five of them hold
	/// "reddog" and "suche", three to a result page.
	/// </summary>
	public class WebSearchTests : IDisposable
	{
		// one file each: address, title, text, type
		static readonly string[] Pages = {
			"http://www.brameria.de/reddog/\nRedDog Desktop Suche\nRedDog durchsucht Dokumente, E-Mails und Kontakte auf dem Desktop und im Netz.",
			"http://www.brameria.de/reddog/handbuch.pdf\nRedDog Handbuch\nDas Handbuch beschreibt die Suche mit RedDog: Filter, Websuche und Einstellungen.\nPDF",
			"http://www.example.com/tipps.html\nTipps &amp; Tricks zur RedDog Suche\nSo findet die Suche mit &quot;und&quot; und &quot;oder&quot; genau, was gemeint ist.",
			"http://www.example.com/vorstellung.ppt\nRedDog Vorstellung\nFolien zur Suche im Unternehmen mit RedDog und dem DalbeLia Server.\nPPT",
			"http://www.example.org/vergleich.doc\nDesktop-Programme im Vergleich\nEin Vergleich von RedDog mit anderen Programmen zur Suche auf dem Desktop.\nWord",
			"http://www.example.org/server.html\nDalbeLia Search Server\nThe server indexes files, mails and web pages for desktop search clients.",
			"http://www.example.net/hund.html\nDer rote Hund\nEin Bilderbuch über einen roten Hund und seine Freunde.",
			"http://www.example.net/news.html\nRedDog 2.0 erschienen\nDie neue Version von RedDog bringt die Websuche." };

		EngineServer engines = new EngineServer(0);
		IWebProxy proxy = WebRequest.DefaultWebProxy;
		string folder = TestServer.Root("pages");

		public WebSearchTests()
		{
			for (int i = 0; i < Pages.Length; i++)
				File.WriteAllText(folder + i, Pages[i]);
			ResultPages.Read(folder);
			engines.Start();
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + engines.Port + "/");
			AppState.PriorityList = new PriorityStore();
			// as RunSearch clears them before it starts the workers
			SearchForm.AllResults.Clear();
			SearchForm.ResultLookup.Clear();
			SearchForm.ScannedPaths.Clear();
			SearchForm.ErrorMessages.Clear();
			SearchForm.ResultCounter = 0;
		}

		public void Dispose()
		{
			WebRequest.DefaultWebProxy = proxy;
			engines.Stop();
			Directory.Delete(folder, true);
		}

		// the engines' checkboxes, one for each worker class (MSN, Microsoft and Google run the same class for .com and .de);
		// each worker names its hits' host "www." + engine
		public static TheoryData<string> Engines()
		{
			return new TheoryData<string> { "Yahoo.com", "Yahoo.de", "Msn.com", "Microsoft.com", "Google.com" };
		}

		// the worker RunSearch starts for the engine's checkbox, run to its end; returns its result flag
		static bool Search(string engine, string text, int hits, CheckBox box)
		{
			string term = UrlEscaper.EscapeUrl(text.ToLower());
			string site = engine.EndsWith(".de") ? "DE" : "COM";
			switch (engine)
			{
				case "Yahoo.com":
					SearchWorker yahooCom = new SearchWorker(site, false, hits, term, "and", box, false);
					yahooCom.RunSearch();
					return yahooCom.HasMoreResults;
				case "Yahoo.de":
					SearchEngineRunner yahooDe = new SearchEngineRunner(site, false, hits, term, "and", box, false);
					yahooDe.Search();
					return yahooDe.HasMoreResults;
				case "Msn.com":
					SearchJob msn = new SearchJob(site, false, hits, term, "and", box, false);
					msn.Execute();
					return msn.Completed;
				case "Microsoft.com":
					SearchWorker2 microsoft = new SearchWorker2(site, false, hits, term, "and", box, false);
					microsoft.Search();
					return microsoft.HasResults;
				default:
					WebSearch google = new WebSearch(site, false, hits, term, "and", box, false);
					google.Search();
					return google.HasMoreResults;
			}
		}

		static SearchForm.AttachmentRecord Hit(int i)
		{
			return (SearchForm.AttachmentRecord)SearchForm.ResultLookup.GetByIndex(i);
		}

		[Theory]
		[MemberData(nameof(Engines))]
		public void WorkerFollowsTheNextPageLinkAndHandsEveryHitToTheResultList(string engine)
		{
			CheckBox box = new CheckBox();

			Assert.True(Search(engine, "RedDog Suche", 100, box));

			Assert.Equal(2, engines.Requests.Count);
			Assert.Equal(engine + " (5)", box.Text);
			Assert.Equal(5, SearchForm.ResultLookup.Count);
			Assert.Equal(5, SearchForm.AllResults.Count);
			string[] links = { "http://www.brameria.de/reddog/", "http://www.brameria.de/reddog/handbuch.pdf", "http://www.example.com/tipps.html",
				"http://www.example.com/vorstellung.ppt", "http://www.example.org/vergleich.doc" };
			string[] types = { "Html", "Pdf", "Html", "PPT", "Word" };
			for (int i = 0; i < 5; i++)
			{
				Assert.Equal(links[i], Hit(i).Comment);
				Assert.Equal(types[i], Hit(i).Tag);
				Assert.Equal("www." + engine.ToLower(), Hit(i).Sender);
				Assert.Equal(types[i], SearchForm.ErrorMessages[Hit(i).StructureId]);
				Assert.Equal(i + ":" + Hit(i).StructureId + ":" + (100000 - i * 30), SearchForm.AllResults[i]);
			}
			Assert.StartsWith("RedDog Handbuch\nDas Handbuch beschreibt die Suche mit RedDog: Filter, Websuche und Einstellungen.\nwww.brameria.de", Hit(1).Subject);
			Assert.StartsWith("Tipps & Tricks zur RedDog Suche\nSo findet die Suche mit \"und\" und \"oder\" genau, was gemeint ist.", Hit(2).Subject);
			Assert.Equal(SearchForm.ErrorMessages.Count, SearchForm.ScannedPaths.Count);
		}

		// RedDog as Main opens it, without a server: its first search a web search on Google.com and Msn.com
		[Fact]
		public void FirstWebSearchShowsTheHitsOfBothEnginesMergedPerPage()
		{
			AppState.PendingItems.Clear();
			AppState.Connection.TheServer[0].iPort = TestServer.FreePort();
			AppState.Connection.TheServer[0].bIsLoggedIn = false;
			File.Delete(Application.StartupPath + "\\Settings.xml");
			SearchForm form = new SearchForm("de");
			form.Show();
			TestServer.Call(form, "EnterBasicSearchMode");
			WebSearchDialog web = (WebSearchDialog)TestServer.Field(form, "AdvancedFilter");
			web.GoogleComCheckBox.Checked = true;
			web.MsnComCheckBox.Checked = true;
			ComboBox line = (ComboBox)TestServer.Field(form, "ScopeComboBox");
			line.Text = "RedDog Suche";

			typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(line, new object[] { new KeyPressEventArgs('\r') });

			NodeCollection groups = ((TreeControl)TestServer.Field(form, "itemTree")).Nodes;
			Assert.Single(groups);
			Assert.Equal(5, groups[0].Nodes.Count);
			foreach (Node hit in groups[0].Nodes)
			{
				Assert.Contains("www.google.com", hit.Nodes[3].Text);
				Assert.Contains("www.msn.com", hit.Nodes[3].Text);
			}
			form.KeepTempFiles = true;
			form.Dispose();
			File.Delete(Application.StartupPath + "\\Settings.xml");
		}

		[Theory]
		[MemberData(nameof(Engines))]
		public void WorkerStopsAtTheHitLimit(string engine)
		{
			CheckBox box = new CheckBox();

			Assert.True(Search(engine, "RedDog Suche", 4, box));

			Assert.Equal(2, engines.Requests.Count);
			Assert.Equal(4, SearchForm.ResultLookup.Count);
			Assert.Equal("http://www.example.com/vorstellung.ppt", Hit(3).Comment);
		}

		[Theory]
		[MemberData(nameof(Engines))]
		public void WorkerReportsNoHitsForAQueryNothingMatches(string engine)
		{
			CheckBox box = new CheckBox();

			Assert.False(Search(engine, "zzqx", 100, box));

			Assert.Single(engines.Requests);
			Assert.Equal(engine + " (0)", box.Text);
			Assert.Empty(SearchForm.ResultLookup);
			Assert.Empty(SearchForm.AllResults);
		}
	}
}
