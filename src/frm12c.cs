/*
 * Builds a fixed-size calculator window (240 by 294 client pixels) with three multiline text boxes
 * stacked at one spot over a 240 by 48 picture, and a row of six small labels beneath them. It
 * also loads five image lists of fixed-size bitmaps from the form's resources. The constructor
 * wires the Closed, Load and Resize handlers and creates forty-two PictureButton instances, then
 * calls InitializeComponent, which adds only the ten labels, text boxes and picture to Controls.
 * Control properties route each assignment through a setter that moves event subscriptions from
 * the old instance to the new one. The trailing fields hold mode flags, program arrays and one
 * StackClass shared by the form's code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace CalbeZo
{   
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frm12C : System.Windows.Forms.Form
	{
		public frm12C()
		{
			// Handlers are attached before InitializeComponent runs, so Load and Resize are
			// already hooked when the form is first shown.
			this.Closed += new System.EventHandler(this.frm12C_Closed);
			this.Load += new System.EventHandler(this.frm12C_Load);
			this.Resize += new System.EventHandler(this.frm12C_Resize);
			// InitializeComponent never refers to these buttons, so each one here only gets an
			// instance; none is sized, given an image or added to Controls in this method.
			this.cmdBackdrop = new PictureButton();
			this.cmdamort = new PictureButton();
			this.cmdint = new PictureButton();
			this.cmdnpv = new PictureButton();
			this.cmdrnd = new PictureButton();
			this.cmdirr = new PictureButton();
			this.cmdSto = new PictureButton();
			this.cmdRcl = new PictureButton();
			this.cmdprice = new PictureButton();
			this.cmdytm = new PictureButton();
			this.cmdSL = new PictureButton();
			this.cmdsoyd = new PictureButton();
			this.cmdDB = new PictureButton();
			this.cmdCHS = new PictureButton();
			this.cmdEEX = new PictureButton();
			this.cmdRS = new PictureButton();
			this.cmdclE = new PictureButton();
			this.cmdclx = new PictureButton();
			this.cmd7 = new PictureButton();
			this.cmd8 = new PictureButton();
			this.cmd9 = new PictureButton();
			this.cmddiv = new PictureButton();
			this.cmdRDown = new PictureButton();
			this.cmdSwap = new PictureButton();
			this.cmdBS = new PictureButton();
			this.cmd4 = new PictureButton();
			this.cmd5 = new PictureButton();
			this.cmd6 = new PictureButton();
			this.cmdmult = new PictureButton();
			this.cmdgoldf = new PictureButton();
			this.cmdbluef = new PictureButton();
			this.cmdEqualTo = new PictureButton();
			this.cmd1 = new PictureButton();
			this.cmd2 = new PictureButton();
			this.cmd3 = new PictureButton();
			this.cmdsub = new PictureButton();
			this.cmdExit = new PictureButton();
			this.cmdshow = new PictureButton();
			this.cmd0 = new PictureButton();
			this.cmddec = new PictureButton();
			this.cmdE = new PictureButton();
			this.cmdadd = new PictureButton();
			InitializeComponent();
		}
		
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so this branch is skipped unless it is
			// set somewhere else; base.Dispose still disposes the form and the child controls in
			// its Controls collection.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm12C));
			this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.txtval = new System.Windows.Forms.TextBox();
			this.txtdate = new System.Windows.Forms.TextBox();
			this.txtError = new System.Windows.Forms.TextBox();
			this.lbl_Sto_Rcl = new System.Windows.Forms.Label();
			this.lbl_Rpn_Alg = new System.Windows.Forms.Label();
			this.lbl_f_g = new System.Windows.Forms.Label();
			this.lbl_Beg_End = new System.Windows.Forms.Label();
			this.lbl_Prgm = new System.Windows.Forms.Label();
			this.lbl_Dmy_Mdy = new System.Windows.Forms.Label();
			this.ImageList1 = new System.Windows.Forms.ImageList();
			this.EnterList = new System.Windows.Forms.ImageList();
			this.EnterList1 = new System.Windows.Forms.ImageList();
			this.LandList = new System.Windows.Forms.ImageList();
			this.TopList = new System.Windows.Forms.ImageList();
			this.SuspendLayout();
			//
			this.PictureBox1.Image = (System.Drawing.Image)resources.GetObject("PictureBox1.Image");
			this.PictureBox1.Location = new System.Drawing.Point(0, 0);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new System.Drawing.Size(240, 48);
			//
			this.txtval.Location = new System.Drawing.Point(8, 4);
			this.txtval.Multiline = true;
			this.txtval.Name = "txtval";
			this.txtval.Size = new System.Drawing.Size(226, 42);
			this.txtval.TabIndex = 1;
			//
			this.txtdate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.txtdate.Location = new System.Drawing.Point(8, 4);
			this.txtdate.Multiline = true;
			this.txtdate.Name = "txtdate";
			this.txtdate.Size = new System.Drawing.Size(226, 42);
			this.txtdate.TabIndex = 2;
			//
			this.txtError.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.txtError.Location = new System.Drawing.Point(8, 4);
			this.txtError.Multiline = true;
			this.txtError.Name = "txtError";
			this.txtError.Size = new System.Drawing.Size(226, 42);
			this.txtError.TabIndex = 3;
			//
			this.lbl_Sto_Rcl.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbl_Sto_Rcl.Location = new System.Drawing.Point(16, 32);
			this.lbl_Sto_Rcl.Name = "lbl_Sto_Rcl";
			this.lbl_Sto_Rcl.Size = new System.Drawing.Size(24, 11);
			//
			this.lbl_Rpn_Alg.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbl_Rpn_Alg.Location = new System.Drawing.Point(49, 32);
			this.lbl_Rpn_Alg.Name = "lbl_Rpn_Alg";
			this.lbl_Rpn_Alg.Size = new System.Drawing.Size(24, 11);
			//
			this.lbl_f_g.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbl_f_g.Location = new System.Drawing.Point(87, 31);
			this.lbl_f_g.Name = "lbl_f_g";
			this.lbl_f_g.Size = new System.Drawing.Size(15, 13);
			//
			this.lbl_Beg_End.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbl_Beg_End.Location = new System.Drawing.Point(108, 32);
			this.lbl_Beg_End.Name = "lbl_Beg_End";
			this.lbl_Beg_End.Size = new System.Drawing.Size(35, 11);
			//
			this.lbl_Prgm.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbl_Prgm.Location = new System.Drawing.Point(188, 32);
			this.lbl_Prgm.Name = "lbl_Prgm";
			this.lbl_Prgm.Size = new System.Drawing.Size(33, 11);
			//
			this.lbl_Dmy_Mdy.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbl_Dmy_Mdy.Location = new System.Drawing.Point(152, 32);
			this.lbl_Dmy_Mdy.Name = "lbl_Dmy_Mdy";
			this.lbl_Dmy_Mdy.Size = new System.Drawing.Size(30, 11);
			//
			this.ImageList1.ImageSize = new System.Drawing.Size(26, 25);
			this.ImageList1.Images.Clear();
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource1"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource2"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource3"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource4"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource5"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource6"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource7"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource8"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource9"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource10"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource11"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource12"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource13"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource14"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource15"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource16"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource17"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource18"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource19"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource20"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource21"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource22"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource23"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource24"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource25"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource26"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource27"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource28"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource29"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource30"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource31"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource32"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource33"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource34"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource35"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource36"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource37"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource38"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource39"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource40"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource41"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource42"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource43"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource44"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource45"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource46"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource47"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource48"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource49"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource50"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource51"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource52"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource53"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource54"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource55"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource56"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource57"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource58"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource59"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource60"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource61"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource62"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource63"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource64"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource65"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource66"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource67"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource68"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource69"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource70"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource71"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource72"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource73"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource74"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource75"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource76"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource77"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource78"));
			this.ImageList1.Images.Add((System.Drawing.Image)resources.GetObject("resource79"));
			//
			this.EnterList.ImageSize = new System.Drawing.Size(26, 66);
			this.EnterList.Images.Clear();
			this.EnterList.Images.Add((System.Drawing.Image)resources.GetObject("resource80"));
			this.EnterList.Images.Add((System.Drawing.Image)resources.GetObject("resource81"));
			//
			this.EnterList1.ImageSize = new System.Drawing.Size(26, 73);
			this.EnterList1.Images.Clear();
			this.EnterList1.Images.Add((System.Drawing.Image)resources.GetObject("resource82"));
			this.EnterList1.Images.Add((System.Drawing.Image)resources.GetObject("resource83"));
			//
			this.LandList.ImageSize = new System.Drawing.Size(240, 247);
			this.LandList.Images.Clear();
			this.LandList.Images.Add((System.Drawing.Image)resources.GetObject("resource84"));
			//
			this.TopList.ImageSize = new System.Drawing.Size(240, 48);
			this.TopList.Images.Clear();
			this.TopList.Images.Add((System.Drawing.Image)resources.GetObject("resource85"));
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.lbl_Dmy_Mdy);
			this.Controls.Add(this.lbl_Prgm);
			this.Controls.Add(this.lbl_Beg_End);
			this.Controls.Add(this.lbl_f_g);
			this.Controls.Add(this.lbl_Rpn_Alg);
			this.Controls.Add(this.lbl_Sto_Rcl);
			this.Controls.Add(this.txtError);
			this.Controls.Add(this.txtdate);
			this.Controls.Add(this.txtval);
			this.Controls.Add(this.PictureBox1);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MinimizeBox = false;
			this.Name = "frm12C";
			this.Text = "CalbeZo";
			this.ResumeLayout(false);

        }

		internal virtual PictureBox PictureBox1
		{
			get
			{
				return this._PictureBox1;
			}
			// Synchronized makes the setter lock on the form instance, so two threads assigning
			// the same control property take turns rather than interleaving.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._PictureBox1 = value;
			}
		}
        private PictureBox _PictureBox1;


		internal virtual TextBox txtval
		{
			get
			{
				return this._txtval;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// The old text box is unsubscribed before the field is replaced, so a control
				// swapped out no longer raises txtval_TextChanged on this form; a null old or new
				// value skips the matching step.
				if (this._txtval != null)
				{
					this._txtval.TextChanged -= new EventHandler(this.txtval_TextChanged);
				}
				this._txtval = value;
				if (this._txtval != null)
				{
					this._txtval.TextChanged += new EventHandler(this.txtval_TextChanged);
				}
			}
		}
        private TextBox _txtval;


		internal virtual TextBox txtdate
		{
			get
			{
				return this._txtdate;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Both TextChanged and GotFocus are moved together; removing only one would leave
				// a replaced text box still calling into this form.
				if (this._txtdate != null)
				{
					this._txtdate.TextChanged -= new EventHandler(this.txtdate_TextChanged);
					this._txtdate.GotFocus -= new EventHandler(this.txtdate_GotFocus);
				}
				this._txtdate = value;
				if (this._txtdate != null)
				{
					this._txtdate.TextChanged += new EventHandler(this.txtdate_TextChanged);
					this._txtdate.GotFocus += new EventHandler(this.txtdate_GotFocus);
				}
			}
        }
		private TextBox _txtdate;

		
		/// <summary>
		/// Unlike txtval and txtdate, assigning this property attaches no handlers, so text changes
		/// here run no form code.
		/// </summary>
		internal virtual TextBox txtError
		{
			get
			{
				return this._txtError;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._txtError = value;
			}
		}
        private TextBox _txtError;


		internal virtual Label lbl_Sto_Rcl
		{
			get
			{
				return this._lbl_Sto_Rcl;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lbl_Sto_Rcl = value;
			}
		}
        private Label _lbl_Sto_Rcl;


		internal virtual Label lbl_Rpn_Alg
		{
			get
			{
				return this._lbl_Rpn_Alg;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lbl_Rpn_Alg = value;
			}
		}
        private Label _lbl_Rpn_Alg;

		/// <summary>
		/// Holds eighty 26 by 25 bitmaps added in resource order, so any index into this list
		/// depends on that order in InitializeComponent.
		/// </summary>
		internal virtual ImageList ImageList1
		{
			get
			{
				return this._ImageList1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ImageList1 = value;
			}
		}

		internal virtual Label lbl_f_g
		{
			get
			{
				return this._lbl_f_g;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lbl_f_g = value;
			}
		}
        private Label _lbl_f_g;


		internal virtual Label lbl_Beg_End
		{
			get
			{
				return this._lbl_Beg_End;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lbl_Beg_End = value;
			}
		}
        private Label _lbl_Beg_End;


		internal virtual Label lbl_Prgm
		{
			get
			{
				return this._lbl_Prgm;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lbl_Prgm = value;
			}
		}
        private Label _lbl_Prgm;


		internal virtual Label lbl_Dmy_Mdy
		{
			get
			{
				return this._lbl_Dmy_Mdy;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._lbl_Dmy_Mdy = value;
			}
		}
        private Label _lbl_Dmy_Mdy;

		/// <summary>
		/// Holds two 26 by 66 bitmaps at indices 0 and 1.
		/// </summary>
		internal virtual ImageList EnterList
		{
			get
			{
				return this._EnterList;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._EnterList = value;
			}
		}

        private PictureButton _cmdBackdrop;
        private PictureButton _cmdamort;
        private System.Windows.Forms.ImageList _ImageList1;
        private System.Windows.Forms.ImageList _EnterList;
        /// <summary>
        /// Backs two 26 by 73 bitmaps, the same width as EnterList but taller.
        /// </summary>
        private System.Windows.Forms.ImageList _EnterList1;
        /// <summary>
        /// Holds a single 240 by 247 bitmap; 247 plus the 48-pixel top strip comes to 295, one more
        /// than the 294-pixel client height.
        /// </summary>
        private System.Windows.Forms.ImageList _LandList;
        /// <summary>
        /// Holds one 240 by 48 bitmap, the same size as PictureBox1.
        /// </summary>
        private System.Windows.Forms.ImageList _TopList;
        private PictureButton _cmdint;
        private PictureButton _cmdnpv;
        private PictureButton _cmdrnd;
        private PictureButton _cmdirr;
        private PictureButton _cmdSto;
        private PictureButton _cmdRcl;
        private PictureButton _cmdprice;
        private PictureButton _cmdytm;
        private PictureButton _cmdSL;
        private PictureButton _cmdsoyd;
        private PictureButton _cmdDB;
        private PictureButton _cmdCHS;
        private PictureButton _cmdEEX;
        private PictureButton _cmdRS;
        private PictureButton _cmdclE;
        private PictureButton _cmdclx;
        private PictureButton _cmd7;
        private PictureButton _cmd8;
        private PictureButton _cmd9;
        private PictureButton _cmddiv;
        private PictureButton _cmdRDown;
        private PictureButton _cmdSwap;
        private PictureButton _cmdBS;
        private PictureButton _cmd4;
        private PictureButton _cmd5;
        private PictureButton _cmd6;
        private PictureButton _cmdmult;
        private PictureButton _cmdgoldf;
        private PictureButton _cmdbluef;
        private PictureButton _cmdEqualTo;
        private PictureButton _cmd1;
        private PictureButton _cmd2;
        private PictureButton _cmd3;
        private PictureButton _cmdsub;
        private PictureButton _cmdExit;
        private PictureButton _cmdshow;
        private PictureButton _cmd0;
        private PictureButton _cmddec;
        private PictureButton _cmdE;
        private PictureButton _cmdadd;

        bool bool_Initialize;
		bool bool_LandScape;
		bool bool_Portrait;
		public bool toggle_f;
		public bool toggle_g;
		public bool bool_Pending;
		public bool bool_Store;
		public bool bool_Recall;
		public bool bool_SingleStep;
		bool bool_Num;
		bool bool_Run;
		double dbl_temp;
		double dbl_temp1;
		/// <summary>
		/// The period count where amortization began (Amortize).
		/// </summary>
		double n;
		int int_temp;
		int int_temp1;
		int FuncType;
		int int_Fid1;
        /// <summary>
        /// 401 slots, so valid indices run from 0 to 400 inclusive.
        /// </summary>
        int[] arr_Prgm = new int[401];
        /// <summary>
        /// 401 rows of three ints each; the second index ranges from 0 to 2, and anything outside
        /// that throws IndexOutOfRangeException.
        /// </summary>
        int[,]  arr_Goto = new int[401, 3];
        /// <summary>
        /// Same 401 by 3 shape as arr_Goto, so a row index that is valid for one is valid for the
        /// other.
        /// </summary>
        int[,] arr_StoRcl = new int[401, 3];
		int int_Status;
		int int_AlgStatus;
		int int_ProgMode;
		int int_DateMode;
		int int_RpnAlg;
		int int_CurrOperator;
		int int_Start;
		int int_Finish;
		int int_Mxlen;
		int int_lstSavedStatus;
		int int_ERR;
		int int_StoreOperator;
		int int_StepCn;
		int int_StepCnt;
		string str_temp;
		string strtemp1;
		string str_Date;
		public int x;
		public int y;
		public int j;
		public int k;
		/// <summary>
		/// The path has no drive letter, so Windows resolves it against the root of the current
		/// drive.
		/// </summary>
		string path = "\\Program Files\\CalbeZo\\DATA.txt";
		/// <summary>
		/// Created once per form instance, so all of this form's handlers share one StackClass for
		/// as long as the form lives.
		/// </summary>
		StackClass Stack = new StackClass();
    }
}
