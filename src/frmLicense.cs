using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalbeZo
{
    /// <summary>
    /// The licence window that Module2.Main runs on a first start and on every start that is not
    /// registered. It shows the serial and that this copy is not registered; closing it ends Main.
    /// </summary>
    public class frmLicense : Form
    {
        Label lbl_Serial = new Label();
        Button cmdClose = new Button();

        public frmLicense()
        {
            this.Load += new EventHandler(this.frmLicense_Load);
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.lbl_Serial.Bounds = new Rectangle(8, 8, 224, 80);
            this.cmdClose.Bounds = new Rectangle(80, 100, 80, 28);
            this.cmdClose.Text = "Close";
            this.Controls.Add(this.lbl_Serial);
            this.Controls.Add(this.cmdClose);
            this.ClientSize = new Size(240, 140);
            this.Text = "CalbeZo";
        }

        private void frmLicense_Load(object sender, EventArgs e)
        {
            // Main writes or reads the serial before it runs this window.
            lbl_Serial.Text = "Serial: " + Module2.strserial + "\r\nThis copy is not registered.";
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
