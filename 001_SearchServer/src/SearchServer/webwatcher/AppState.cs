using System;
using System.Collections;
using System.Windows.Forms;

namespace BrameRia.WebWatcher
{
	/// <summary>
	/// Programmweite Angaben der WebWatcher-Dialoge: die gewählten HTML-Dateien und der Programmordner (mit "\\").
	/// </summary>
	public class AppState
	{
		public static ArrayList openHTML = new ArrayList();
		public static string appPath = Application.StartupPath + "\\";
	}
}
