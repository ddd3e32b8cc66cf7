// Start von RedDog: Sprache, Startbildschirm während des Ladens, Prioritätenliste, Hauptfenster.
using System;
using System.Windows.Forms;

namespace BrameRia.RedDog
{
	public class Program
	{
		[STAThread]
		static void Main()
		{
			SplashForm splash = new SplashForm(AppState.DefaultLanguage);
			splash.Show();
			Application.DoEvents();
			AppState.PriorityList = new PrioList.PriorityStore();
			SearchForm form = new SearchForm(AppState.DefaultLanguage);
			splash.Close();
			Application.Run(form);
		}
	}
}
