using System;
using System.Windows.Forms;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// Screen -> Semantik. The only namesake, BrameRia.RedDog.ViewContent.SearchResultsForm, stands in the client (006),
	/// which builds on this program, so the server cannot name it; like that one it is a form without content of its own.
	/// </summary>
	public class SearchResultsForm : System.Windows.Forms.Form
	{
		public SearchResultsForm()
		{
			this.Text = "Search Server - Semantik";
		}
	}
}
