// Vorläufig, bis issue 17 die SearchForm-Fragmente in den Build nimmt: dann wird diese Datei gelöscht.
// Die Filterfenster lesen SearchForm.CheckableItem (Reddog2005/Addin/SearchForm.cs, dort unverändert)
// und öffnen die Ressourcen von SearchForm; bis dahin steht der Typ hier, Wort für Wort wie dort.
// Ebenso die Trefferlisten und AttachmentRecord, in die die Websuche-Worker (issue 15) ihre Treffer legen.
using System;
using System.Collections;
using System.Xml;

namespace BrameRia.RedDog
{
	public partial class SearchForm : System.Windows.Forms.Form
	{
		public static ArrayList AllResults = new ArrayList();
		public static SortedList ResultLookup = new SortedList();
		public static int ResultCounter = 0;
		public static ArrayList ScannedPaths = new ArrayList();
		public struct AttachmentRecord
		{
			public int ItemIndex;
			public bool IsValid;
			public int WindowHandle;
			public int StructureId;
			public XmlDocument Document;
			public string Name;
			public string Description;
			public string Path;
			public System.Collections.ArrayList Children;
			public bool IsExpanded;
			public string Subject;
			public string Sender;
			public string Location;
			public int Count;
			public long Timestamp;
			public int ParentIndex;
			public string Comment;
            public bool IsSelected;
            public string Tag;
            public string Url;

			public AttachmentRecord(int Handle, int Struc, long Ticks)
			{
				ItemIndex = -1;
				IsValid = true;
				WindowHandle = Handle;
				StructureId = Struc;
				Timestamp = Ticks;
				Children = new ArrayList();
				Name = "";
				Description = "";
				Path = "";
				IsExpanded = false;
				Document = null;
				Subject = "";
				Sender = "";
				Location = "";
				ParentIndex = -1;
				Count = 0;
				Timestamp = Ticks;
				Comment = "";
                IsSelected = false;
                Tag = "";
                Url = "";
			}
		}
		static public ArrayList ErrorMessages = new ArrayList();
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
