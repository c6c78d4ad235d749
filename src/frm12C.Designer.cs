namespace CalbeZo
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frm12C : System.Windows.Forms.Form
	{
		internal virtual System.Windows.Forms.TextBox txtval { get; set; }
		internal virtual System.Windows.Forms.TextBox txtdate { get; set; }
		internal virtual System.Windows.Forms.Label lbl_Sto_Rcl { get; set; }
		internal virtual System.Windows.Forms.Label lbl_Rpn_Alg { get; set; }
		internal virtual System.Windows.Forms.Label lbl_f_g { get; set; }
		internal virtual System.Windows.Forms.Label lbl_Beg_End { get; set; }
		internal virtual System.Windows.Forms.Label lbl_Prgm { get; set; }
		internal virtual System.Windows.Forms.Label lbl_Dmy_Mdy { get; set; }
	}
}
