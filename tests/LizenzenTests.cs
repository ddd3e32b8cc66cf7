using System;
using System.Windows.Forms;
using BrameRia.Lizenzen;
using Microsoft.Win32;
using Xunit;

namespace BrameRia.Tests
{
	public class LizenzenTests
	{
		// Product code of the SearchServer (Settings.MaxLineWidth).
		const int SearchServer = 34;
		// Own registry key for the tests (HKLM\SOFTWARE\BrameRia\LIZENZENTESTS), removed after each test.
		const string Produkt = "LizenzenTests";

		[Theory]
		[InlineData("1234-5678")]
		[InlineData("1234-5678-9012-3456")]
		public void CheckLizenzRefusesMalformedKeys(string key)
		{
			Assert.Equal(-1, Lizenzen.Lizenzen.CheckLizenz(SearchServer, key));
		}

		[Fact]
		public void ChkLizenzRefusesStoredBadKey()
		{
			try
			{
				new ModifyRegistry().Write(Produkt + "Licence", "1234-5678-9012-3456", Produkt);
				int version, days; string read;
				bool ok;
				using (Answer(null))
					ok = Lizenzen.Lizenzen.ChkLizenz(SearchServer, out version, out days, out read, Produkt, "de");
				Assert.False(ok);
				Assert.Equal(-1, version);
				Assert.Equal("1234-5678-9012-3456", read);
			}
			finally { Clean(); }
		}

		[Fact]
		public void ChkLizenzWithoutKeyAsksAgainForAMalformedKeyAndStopsOnAbort()
		{
			try
			{
				int version, days; string read;
				bool ok;
				using (Answer("1234-5678-9012-3456"))
					ok = Lizenzen.Lizenzen.ChkLizenz(SearchServer, out version, out days, out read, Produkt, "de");
				Assert.False(ok);
				Assert.True(Lizenzen.Lizenzen.AbbortProgramm);
				// the dialog refused the typed key: nothing was stored
				Assert.Null(new ModifyRegistry().Read(Produkt + "Licence", Produkt));
			}
			finally { Clean(); }
		}

		// Answers the licence forms: the first key dialog gets the key typed (where one is given) and "OK Eintragen",
		// a later one its Abort button; message boxes are closed with OK.
		static Timer Answer(string key)
		{
			System.Collections.ArrayList done = new System.Collections.ArrayList();
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				{
					if (done.Contains(f) || !f.Modal)
						continue;
					done.Add(f);
					if (f is frmKeyQuestion && key != null)
					{
						string[] parts = key.Split('-');
						for (int i = 0; i < 4; i++)
							f.Controls.Find("txtPart" + (i + 1), true)[0].Text = parts[i];
						key = null;
						// after this tick: the dialog's message box is answered by a later one
						f.BeginInvoke((MethodInvoker)((Button)f.Controls.Find("btn_eintragen", true)[0]).PerformClick);
					}
					else if (f is frmKeyQuestion)
						((Button)f.Controls.Find("btnAbbort", true)[0]).PerformClick();
					else
						f.DialogResult = DialogResult.OK;
				}
			};
			timer.Start();
			return timer;
		}

		static void Clean()
		{
			Lizenzen.Lizenzen.AbbortProgramm = false;
			Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\BrameRia\" + Produkt.ToUpper(), false);
			foreach (string path in new string[] { @"SOFTWARE\BrameRia", "SOFTWARE" })	// parents the tests made
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
					if (key != null && key.SubKeyCount == 0 && key.ValueCount == 0)
						Registry.LocalMachine.DeleteSubKey(path, false);
		}
	}
}
