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
		// Well-formed key of product 99, but a trial (version 0) of 0 days: it never lets any product run.
		const string OtherProductKey = "0000-0499-0002-0006";
		// Own registry key for the tests (HKLM\SOFTWARE\BrameRia\LIZENZENTESTS), removed after each test.
		const string Produkt = "LizenzenTests";

		[Theory]
		[InlineData("", -1)]
		[InlineData("1234-5678", -1)]
		[InlineData("1234-5678-9012-3456", -1)]
		[InlineData(OtherProductKey, -2)]
		public void CheckLizenzRefusesEmptyMalformedAndOtherProductKeys(string key, int expected)
		{
			Assert.Equal(expected, Lizenzen.Lizenzen.CheckLizenz(SearchServer, key));
		}

		[Theory]
		[InlineData("1234-5678-9012-3456", -1)]
		[InlineData(OtherProductKey, -2)]
		public void ChkLizenzRefusesStoredBadKey(string key, int expected)
		{
			try
			{
				new ModifyRegistry().Write(Produkt + "Licence", key, Produkt);
				int version, days; string read;
				bool ok;
				using (Answer(DialogResult.OK))
					ok = Lizenzen.Lizenzen.ChkLizenz(SearchServer, out version, out days, out read, Produkt, "de");
				Assert.False(ok);
				Assert.Equal(expected, version);
				Assert.Equal(key, read);
			}
			finally { Clean(); }
		}

		[Fact]
		public void ChkLizenzWithoutKeyShowsDialogAndStopsOnAbort()
		{
			try
			{
				int version, days; string read;
				bool ok;
				using (Answer(DialogResult.Abort))
					ok = Lizenzen.Lizenzen.ChkLizenz(SearchServer, out version, out days, out read, Produkt, "de");
				Assert.False(ok);
				Assert.True(Lizenzen.Lizenzen.AbbortProgramm);
			}
			finally { Clean(); }
		}

		[Fact]
		public void KeyEnteredInDialogIsReadByTheCheckAndItsExpiredTrialRefused()
		{
			try
			{
				// as ChkLizenz sets them before it opens the dialog
				Lizenzen.Lizenzen.GlobalProduktname = Produkt;
				Lizenzen.Lizenzen.GlobalProduktKey = 99;
				using (frmKeyQuestion dlg = new frmKeyQuestion("de"))
				{
					dlg.Show();
					string[] parts = OtherProductKey.Split('-');
					for (int i = 0; i < 4; i++)
						dlg.Controls.Find("txtPart" + (i + 1), true)[0].Text = parts[i];
					((Button)dlg.Controls.Find("btn_eintragen", true)[0]).PerformClick();
				}
				int version, days; string read;
				bool ok;
				// expired trial: "enter a new key?" Yes, key dialog closed without a key, asked again: No
				using (Answer(DialogResult.Yes, DialogResult.Cancel, DialogResult.No))
					ok = Lizenzen.Lizenzen.ChkLizenz(99, out version, out days, out read, Produkt, "de");
				Assert.Equal(OtherProductKey, read);
				Assert.Equal(0, version);
				Assert.False(ok);
			}
			finally { Clean(); }
		}

		[Fact]
		public void KeyDialogOpens()
		{
			using (frmKeyQuestion dlg = new frmKeyQuestion("de"))
			{
				dlg.Show();
				Assert.True(dlg.IsHandleCreated);
				Assert.Equal("Registrierung", dlg.Text);
			}
		}

		// Answers the licence forms in turn (the last answer repeats): message boxes get the answer as their
		// result; the key dialog is closed without a key on Cancel, otherwise left with its Abort button.
		static Timer Answer(params DialogResult[] answers)
		{
			System.Collections.ArrayList done = new System.Collections.ArrayList();
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				{
					if (done.Contains(f) || !f.Modal || !(f is frmKeyQuestion || f.Text == "Lizenzverwaltung" || f.Text == "Demoversion abgelaufen"))
						continue;
					DialogResult answer = answers[Math.Min(done.Count, answers.Length - 1)];
					done.Add(f);
					if (f is frmKeyQuestion && answer != DialogResult.Cancel)
						((Button)f.Controls.Find("btnAbbort", true)[0]).PerformClick();
					else
						f.DialogResult = answer;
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
