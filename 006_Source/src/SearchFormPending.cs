// Vorläufig, bis issue 17 die SearchForm-Fragmente in den Build nimmt: dann wird diese Datei gelöscht.
// Die Filterfenster lesen SearchForm.CheckableItem (Reddog2005/Addin/SearchForm.cs, dort unverändert)
// und öffnen die Ressourcen von SearchForm; bis dahin steht der Typ hier, Wort für Wort wie dort.
using System;

namespace BrameRia.RedDog
{
	public partial class SearchForm : System.Windows.Forms.Form
	{
		public struct CheckableItem
		{
			public string Label;
			public bool IsChecked;
			public bool IsVisible;
			public Int32 ImageCount;
			public bool IsCategory;
            
			public CheckableItem(string Name, bool IsVisible, bool IsChecked, Int32 ImagesNumber, bool IsCategorie)
			{
				Label = Name;
				this.IsChecked = false;
				this.IsVisible = true;
				ImageCount = ImagesNumber;
				IsCategory = IsCategorie;
			}
		}
	}
}
