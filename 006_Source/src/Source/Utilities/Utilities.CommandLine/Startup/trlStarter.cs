/*
 * Declares a Windows Forms dialog class whose designer fields hold its controls and a Server
 * connection, and whose only behaviour is releasing its component container on disposal.
 */
using System.Management;
using System.Windows.Forms;
using System.Security ;


namespace BrameRia.RedDog_old
{
    public class SearchForm : Form
    {
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// Container for designer-created components; it stays null unless something assigns it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label label1;
        private TextBox textBox2;
        private string _value;
        private Button button1;
        private Button button2;
        private GroupBox groupBox1;
        private ComboBox comboBox1;
        private TextBox textBox3;
        private TextBox textBox4;
        private TextBox textBox5;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox textBox6;
        private Label label6;
        private Panel panel1;
        public BrameRia.Connection.ServerConnection Server;


        /// <summary>
        /// Disposes the component container only during explicit disposal and only when one exists,
        /// then always lets the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }


}
