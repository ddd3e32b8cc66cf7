using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace BrameRia.RedDog.TreeProperties
{
	public class PropertiesForm : System.Windows.Forms.Form
	{
		#region Variablen
		private int mouseX;
		private int mouseY;
		private int selectedIndex;
		public string PropertyName;
		private System.Collections.ArrayList propertyList;
		private string Language;
		private int scrollPosition;
		private int scrollMaximum;
		private Crownwood.DotNetMagic.Common.ThemeColorHelper themeColorHelper;
		private BrameRia.SearchAPI.Data.ResultTree resultTree;
		private int unitHeight;
		#endregion

		#region Controls
		private System.Windows.Forms.Label labelProperty;
		private System.Windows.Forms.Panel panDrag;
		private Panel panBorderSepTop;
		private Panel panBorderSepLeft;
		private Panel panBorderSepRight;
		private Panel panBorderLineTop;
		private Panel panBorderLineRight;
		private Panel panUnitsScroll;
		private VScrollBar vscrBarProperty;
		private Panel panel1;
		private Button btnClose;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
