/*
 * Lists the calculator's registers when the window loads: five stack lines (X to LSTx), five
 * finance lines, then twenty storage registers, each as a name, three spaces and the value. The
 * constructor only wires Load and lets the list fill the window, so the list holds the values as
 * they were at load time and does not follow later changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalbeZo
{
    /// <summary>
    /// The register window that SHOW opens: one line per register the calculator keeps, read when
    /// the window opens.
    /// </summary>
    public class FrmRegister : Form
    {
        internal ListBox lstRegisters = new ListBox();

        public FrmRegister()
        {
            this.Load += new EventHandler(this.FrmRegister_Load);
            this.lstRegisters.Dock = DockStyle.Fill;
            this.Controls.Add(this.lstRegisters);
            this.ClientSize = new Size(240, 294);
            this.Text = "Registers";
        }

        private void FrmRegister_Load(object sender, EventArgs e)
        {
            string[] stackNames = { "X", "Y", "Z", "T", "LSTx" };
            string[] financeNames = { "n", "i", "PV", "PMT", "FV" };
            for (int i = 0; i <= 4; i++)
                lstRegisters.Items.Add(stackNames[i] + "   " + Module2.StackMain[i]);
            // Finance names map to StackFinance[1] to [5]; index 0 is not listed.
            for (int i = 0; i <= 4; i++)
                lstRegisters.Items.Add(financeNames[i] + "   " + Module2.StackFinance[i + 1]);
            // Registers 10 to 19 are .0 to .9.
            for (int i = 0; i <= 19; i++)
                lstRegisters.Items.Add((i < 10 ? "R" : "R.") + (i % 10) + "   " + Module2.StackRegister[i]);
        }
    }
}
