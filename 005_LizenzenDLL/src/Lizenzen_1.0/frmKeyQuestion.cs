/*
 * Shows a licence dialog that takes a key as four groups of four digits, checks it through the
 * Lizenzen class and saves the result in the registry through ModifyRegistry. The constructor
 * stores the language, and the Load handler uses it to set captions and message texts, so Load has
 * to run before any click can show a message. On register, the key is either rejected, saved as a
 * time-limited key (score below 2) with an encrypted date and day count, or saved as a full
 * licence with its flag while the time-limited entries are removed. Abort sets
 * Lizenzen.AbbortProgramm before closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BrameRia.Lizenzen;

namespace BrameRia.Lizenzen
{
	public class frmKeyQuestion : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtPart1;
		private System.Windows.Forms.TextBox txtPart2;
		private System.Windows.Forms.TextBox txtPart3;
		private System.Windows.Forms.TextBox txtPart4;
		private System.Windows.Forms.Button btnRegister;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnAbort;
		private System.Windows.Forms.Panel panelHeader;
		private System.Windows.Forms.Label lbHeadline;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Panel panelBottomLine;
		private System.Windows.Forms.Panel panelTopLine;
		
		private string language="de";
		/// <summary>
		/// All message fields stay empty until frmKeyQuestion_Load fills them in German or English.
		/// </summary>
		private string msgNoValidCompanyKey="";
		private string msgNoValidKey="";
		private string msgNoValidProductKey="";
		private string msgRegisterFailed="";
		private string msgDemoRegisterFailed="";
		private string msgDemoExpired="";

		private System.ComponentModel.Container components=null;
		/// <summary>
		/// Language is also copied into the static Lizenzen.sLanguage, so the Lizenzen class works
		/// with the same language as this dialog.
		/// </summary>
		public frmKeyQuestion(string Language)
		{
			InitializeComponent();
			language=Language;
			Lizenzen.sLanguage=Language;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources=new System.Resources.ResourceManager(typeof(frmKeyQuestion));
			txtPart1=new System.Windows.Forms.TextBox();
			txtPart2=new System.Windows.Forms.TextBox();
			txtPart3=new System.Windows.Forms.TextBox();
			txtPart4=new System.Windows.Forms.TextBox();
			btnRegister=new System.Windows.Forms.Button();
			label1=new System.Windows.Forms.Label();
			label2=new System.Windows.Forms.Label();
			label3=new System.Windows.Forms.Label();
			btnAbort=new System.Windows.Forms.Button();
			panelHeader=new System.Windows.Forms.Panel();
			lbHeadline=new System.Windows.Forms.Label();
			panelButtons=new System.Windows.Forms.Panel();
			panelBottomLine=new System.Windows.Forms.Panel();
			panelTopLine=new System.Windows.Forms.Panel();
			panelHeader.SuspendLayout();
			panelButtons.SuspendLayout();
			this.SuspendLayout();
			txtPart1.Font=new System.Drawing.Font("Courier New",12,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			txtPart1.Location=new System.Drawing.Point(24,72);
			txtPart1.MaxLength=4;
			txtPart1.Name="txtPart1";
			txtPart1.Size=new System.Drawing.Size(48,26);
			txtPart1.TabIndex=0;
			txtPart1.Text="";
			txtPart1.KeyPress+=new System.Windows.Forms.KeyPressEventHandler(txtPart_KeyPress);
			txtPart2.Font=new System.Drawing.Font("Courier New",12,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			txtPart2.Location=new System.Drawing.Point(96,72);
			txtPart2.MaxLength=4;
			txtPart2.Name="txtPart2";
			txtPart2.Size=new System.Drawing.Size(48,26);
			txtPart2.TabIndex=1;
			txtPart2.Text="";
			txtPart2.KeyPress+=new System.Windows.Forms.KeyPressEventHandler(txtPart_KeyPress);
			txtPart3.Font=new System.Drawing.Font("Courier New",12,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			txtPart3.Location=new System.Drawing.Point(168,72);
			txtPart3.MaxLength=4;
			txtPart3.Name="txtPart3";
			txtPart3.Size=new System.Drawing.Size(48,26);
			txtPart3.TabIndex=2;
			txtPart3.Text="";
			txtPart3.KeyPress+=new System.Windows.Forms.KeyPressEventHandler(txtPart_KeyPress);
			txtPart4.Font=new System.Drawing.Font("Courier New",12,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			txtPart4.Location=new System.Drawing.Point(240,72);
			txtPart4.MaxLength=4;
			txtPart4.Name="txtPart4";
			txtPart4.Size=new System.Drawing.Size(48,26);
			txtPart4.TabIndex=3;
			txtPart4.Text="";
			txtPart4.KeyPress+=new System.Windows.Forms.KeyPressEventHandler(txtPart_KeyPress);
			btnRegister.BackColor=System.Drawing.SystemColors.Control;
			btnRegister.Location=new System.Drawing.Point(24,8);
			btnRegister.Name="btn_eintragen";
			btnRegister.Size=new System.Drawing.Size(104,24);
			btnRegister.TabIndex=4;
			btnRegister.Text="OK Eintragen";
			btnRegister.Click+=new System.EventHandler(btnRegister_Click);
			label1.Font=new System.Drawing.Font("Courier New",12,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			label1.Location=new System.Drawing.Point(78,80);
			label1.Name="label1";
			label1.Size=new System.Drawing.Size(16,16);
			label1.TabIndex=5;
			label1.Text="-";
			label2.Font=new System.Drawing.Font("Courier New",12,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			label2.Location=new System.Drawing.Point(148,80);
			label2.Name="label2";
			label2.Size=new System.Drawing.Size(16,16);
			label2.TabIndex=6;
			label2.Text="-";
			label3.Font=new System.Drawing.Font("Courier New",12,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			label3.Location=new System.Drawing.Point(222,80);
			label3.Name="label3";
			label3.Size=new System.Drawing.Size(16,16);
			label3.TabIndex=7;
			label3.Text="-";
			btnAbort.BackColor=System.Drawing.SystemColors.Control;
			btnAbort.Location=new System.Drawing.Point(184,8);
			btnAbort.Name="btnAbbort";
			btnAbort.Size=new System.Drawing.Size(104,24);
			btnAbort.TabIndex=8;
			btnAbort.Text="Abbrechen";
			btnAbort.Click+=new System.EventHandler(btnAbort_Click);
			panelHeader.BackColor=System.Drawing.SystemColors.Control;
			panelHeader.Controls.Add(lbHeadline);
			panelHeader.Dock=System.Windows.Forms.DockStyle.Top;
			panelHeader.Location=new System.Drawing.Point(0,0);
			panelHeader.Name="panel1";
			panelHeader.Size=new System.Drawing.Size(312,56);
			panelHeader.TabIndex=9;
			lbHeadline.Font=new System.Drawing.Font("Arial",14.25f,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			lbHeadline.ForeColor=System.Drawing.Color.Black;
			lbHeadline.Location=new System.Drawing.Point(8,16);
			lbHeadline.Name="lbHeadline";
			lbHeadline.Size=new System.Drawing.Size(720,25);
			lbHeadline.TabIndex=1;
			lbHeadline.Text="";
			panelButtons.BackColor=System.Drawing.SystemColors.Control;
			panelButtons.Controls.Add(btnAbort);
			panelButtons.Controls.Add(btnRegister);
			panelButtons.Dock=System.Windows.Forms.DockStyle.Bottom;
			panelButtons.Location=new System.Drawing.Point(0,117);
			panelButtons.Name="panel2";
			panelButtons.Size=new System.Drawing.Size(312,40);
			panelButtons.TabIndex=10;
			panelBottomLine.BackColor=System.Drawing.SystemColors.ControlDarkDark;
			panelBottomLine.Dock=System.Windows.Forms.DockStyle.Bottom;
			panelBottomLine.Location=new System.Drawing.Point(0,116);
			panelBottomLine.Name="panel3";
			panelBottomLine.Size=new System.Drawing.Size(312,1);
			panelBottomLine.TabIndex=11;
			panelTopLine.BackColor=System.Drawing.SystemColors.ControlDarkDark;
			panelTopLine.Dock=System.Windows.Forms.DockStyle.Top;
			panelTopLine.Location=new System.Drawing.Point(0,56);
			panelTopLine.Name="panel4";
			panelTopLine.Size=new System.Drawing.Size(312,1);
			panelTopLine.TabIndex=12;
			this.AutoScaleBaseSize=new System.Drawing.Size(5,13);
			this.ClientSize=new System.Drawing.Size(312,157);
			this.Controls.Add(panelTopLine);
			this.Controls.Add(panelBottomLine);
			this.Controls.Add(panelButtons);
			this.Controls.Add(panelHeader);
			this.Controls.Add(label3);
			this.Controls.Add(label2);
			this.Controls.Add(label1);
			this.Controls.Add(txtPart4);
			this.Controls.Add(txtPart3);
			this.Controls.Add(txtPart2);
			this.Controls.Add(txtPart1);
			this.Icon=((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name="frmKeyQuestion";
			this.StartPosition=System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load+=new System.EventHandler(frmKeyQuestion_Load);
			panelHeader.ResumeLayout(false);
			panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		private void btnRegister_Click(object sender,System.EventArgs e)
		{
			string key="";
			string productName=Lizenzen.GlobalProduktname;
			// Joins the boxes with dashes, e.g. "1234-5678-9012-3456"; empty boxes still give the
			// three dashes.
			key=txtPart1.Text+"-"+txtPart2.Text+"-"+txtPart3.Text+"-"+txtPart4.Text;
			ModifyRegistry registry=new ModifyRegistry();
			string lastUsed=registry.Read(productName+"Lastused",productName);
			// A Lastused entry exists only after an earlier time-limited registration. If it and
			// the new key both score below 2, the new key is refused and the form stays open for
			// another try.
			if(lastUsed!=null)
			{
				int lastUsedResult=Lizenzen.CheckLizenz(Lizenzen.GlobalProduktKey,lastUsed);
				int keyResult=Lizenzen.CheckLizenz(Lizenzen.GlobalProduktKey,key);
				if(lastUsedResult<2 && keyResult<2)
				{
					MessageBox.Show(msgDemoExpired);
					return;
				}
			}
			// Every failed check below shows its message and closes the dialog without setting
			// AbbortProgramm, unlike btnAbort_Click.
			bool isValid=Lizenzen.LizenzTest(key);
			if(!isValid)
			{
				MessageBox.Show(msgNoValidCompanyKey);
				Close();
				return;
			}
			int licenceResult=Lizenzen.CheckLizenz(Lizenzen.GlobalProduktKey,key);
			if(licenceResult==-1)
			{
				MessageBox.Show(msgNoValidKey);
				Close();
				return;
			}
			if(licenceResult==-2)
			{
				MessageBox.Show(msgNoValidProductKey);
				Close();
				return;
			}
			// -1 and -2 have returned above, so any other score below 2 takes the time-limited
			// path.
			if(licenceResult<2)
			{
				int demoDays=Lizenzen.GetProduktDemoDays(key,licenceResult);
				// With demoDays of -1 or less nothing is written, but the dialog still closes.
				if(demoDays>-1)
				{
					bool written=registry.Write(productName+"Licence",key,productName);
					if(!written)
					{
						MessageBox.Show(msgRegisterFailed);
					}
					string cryptedDate=Lizenzen.CryptDate(System.DateTime.Now.ToString("yyyyMMdd"));
					Lizenzen.CryptDateTest(cryptedDate);
					Lizenzen.DeCryptDate(cryptedDate);
					// Lastused holds today's date as yyyyMMdd after CryptDate; the check at the
					// top reads this value back.
					written=registry.Write(productName+"Lastused",cryptedDate,productName);
					if(!written)
					{
						MessageBox.Show(msgDemoRegisterFailed);
					}
					string cryptedDays=Lizenzen.CryptNumber(demoDays);
					Lizenzen.CryptNumberTest(cryptedDays);
					Lizenzen.DeCryptNumber(cryptedDays);
					// A failed write only shows a message; the remaining steps still run.
					written=registry.Write(productName+"RestDays",cryptedDays.ToString(),productName);
					if(!written)
					{
						MessageBox.Show(msgDemoRegisterFailed);
					}
				}
				Close();
				return;
			}
			// Full licence: key and numeric score are stored, then Lastused and RestDays are
			// deleted so no time-limited state is left behind.
			bool saved=registry.Write(productName+"Licence",key,productName);
			if(!saved)
			{
				MessageBox.Show(msgRegisterFailed);
			}
			saved=registry.Write(productName+"Flag",(object)licenceResult,productName);
			if(!saved)
			{
				MessageBox.Show(msgRegisterFailed);
			}
			registry.DeleteKey(productName+"Lastused");
			registry.DeleteKey(productName+"RestDays");
			Close();
		}
		
		private void btnAbort_Click(object sender,System.EventArgs e)
		{
			// Lets the caller tell a cancel apart from a normal close.
			Lizenzen.AbbortProgramm=true;
			Close();
		}
		
		private void frmKeyQuestion_Load(object sender,System.EventArgs e)
		{
			// Compared in lower case, so "DE" also selects German; any other value gives English.
			if(language.ToLower()=="de")
			{
				Text="Registrierung";
				lbHeadline.Text="Lizenzschlüssel";
				btnRegister.Text="OK Eintragen";
				btnAbort.Text="Abbrechen";
				msgNoValidCompanyKey="Kein gültiger Lizenzschlüssel der Firma BrameRia!";
				msgNoValidKey="Kein gültiger Lizenzschlüssel!";
				msgNoValidProductKey="Kein gültiger Lizenzschlüssel für dieses Produkt!";
				msgRegisterFailed="Das Eintragen ist mit einem unbekannten Fehler fehlgeschlagen!";
				msgDemoRegisterFailed="Das Eintragen der Demotage ist mit einem unbekannten Fehler fehlgeschlagen!";
				msgDemoExpired="Der Lizenzschlüssel für die Demo Version ist abgelaufen und kann nicht durch ein neue Eingabe eines Demo Lizenzschlüssels verlängert werden.";
			}
			else
			{
				Text="Registration";
				lbHeadline.Text="Licence key";
				btnRegister.Text="Register OK";
				btnAbort.Text="Cancel";
				msgNoValidCompanyKey="No valid licence key of the BrameRia!";
				msgNoValidKey="No valid licence key!";
				msgNoValidProductKey="No valid licence key for this product!";
				msgRegisterFailed="Registering failed with an unknown error!";
				msgDemoRegisterFailed="Registering the trial version failed with an unknown error!";
				msgDemoExpired="The license key for this demo version has expired and cannot be extended with another demo license key.";
			}
		}
		
		/// <summary>
		/// Only backspace (char 8) and digits reach the box; e.Handled=true drops every other key.
		/// </summary>
		private void txtPart_KeyPress(object sender,System.Windows.Forms.KeyPressEventArgs e)
		{
			TextBox textBox=(TextBox) sender;
			char keyChar=e.KeyChar;
			if(e.KeyChar==8)
			{
				e.Handled=false;
				return;
			}
			if(Char.IsDigit(keyChar))
			{
				// A digit typed while the box holds three characters is its fourth, so focus moves
				// on to the next box, and from the last box to the register button.
				if(textBox.TextLength==4-1)
				{
					if(textBox==txtPart1){txtPart2.Focus();}
					if(textBox==txtPart2){txtPart3.Focus();}
					if(textBox==txtPart3){txtPart4.Focus();}
					if(textBox==txtPart4){btnRegister.Focus();}
				}
				e.Handled=false;
				return;
			}
			e.Handled=true;
		}
	}
}
