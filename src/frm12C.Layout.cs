/*
 * Lays out the calculator keypad of frm12C in two arrangements and switches between them when the
 * screen turns. LoadImages gives each key its parent, legend, portrait position, and a normal and
 * a pressed image taken in pairs from image lists. LandScape and Portrait then move the same keys
 * into a ten-column or a seven-column grid. They also resize the three text boxes, swap the header
 * picture and backdrop image, and record the orientation in bool_LandScape, bool_Portrait and
 * Module2.bool_LandPtrt. frm12C_Resize picks one of the two layouts by comparing the primary
 * screen's width and height, and the flags stop it from reapplying a layout that is already in
 * place. Keys get their parent and most images only in LoadImages, because the two layout methods
 * only move them and swap the Enter, header and backdrop images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalbeZo
{
  public partial class frm12C : Form
  {
    /// <summary>
    /// Sets up every key once in the portrait grid. Columns start at x = 7 and step by 33 (7, 40,
    /// ..., 205), rows start at y = 60 and step by 41 (60, 101, ..., 265), and each key is 26 by
    /// 25. Counting only the keys that draw from ImageList1, key k takes image 2k as its normal
    /// face and 2k+1 as its pressed face. ImageList1 must therefore hold at least 80 images
    /// (indices 0 to 79), EnterList two and LandList one.
    /// </summary>
    public void LoadImages()
    {
      // Setting Parent adds the key to this form's controls, which is what puts it on screen;
      // LandScape and Portrait later change only its position, visibility or images.
      this.cmdamort.Parent = this;
      this.cmdamort.Text = "Amort_N_12x";
      this.cmdamort.Bounds = new Rectangle(7, 60, 26, 25);
      this.cmdamort.ForeColor = Color.Black;
      this.cmdamort.BackgroundImage = this.ImageList1.Images[0];
      this.cmdamort.PressedImage = this.ImageList1.Images[1];
      this.cmdint.Parent = this;
      this.cmdint.Text = "Int_I_12/";
      this.cmdint.Bounds = new Rectangle(40, 60, 26, 25);
      this.cmdint.ForeColor = Color.Black;
      this.cmdint.BackgroundImage = this.ImageList1.Images[2];
      this.cmdint.PressedImage = this.ImageList1.Images[3];
      this.cmdnpv.Parent = this;
      this.cmdnpv.Text = "Npv_Pv_Cfo";
      this.cmdnpv.Bounds = new Rectangle(73, 60, 26, 25);
      this.cmdnpv.ForeColor = Color.Black;
      this.cmdnpv.BackgroundImage = this.ImageList1.Images[4];
      this.cmdnpv.PressedImage = this.ImageList1.Images[5];
      this.cmdrnd.Parent = this;
      this.cmdrnd.Text = "Rnd_Pmt_Cfj";
      this.cmdrnd.Bounds = new Rectangle(106, 60, 26, 25);
      this.cmdrnd.ForeColor = Color.Black;
      this.cmdrnd.BackgroundImage = this.ImageList1.Images[6];
      this.cmdrnd.PressedImage = this.ImageList1.Images[7];
      this.cmdirr.Parent = this;
      this.cmdirr.Text = "Irr_Fv_Nj";
      this.cmdirr.Bounds = new Rectangle(139, 60, 26, 25);
      this.cmdirr.ForeColor = Color.Black;
      this.cmdirr.BackgroundImage = this.ImageList1.Images[8];
      this.cmdirr.PressedImage = this.ImageList1.Images[9];
      this.cmdSto.Parent = this;
      this.cmdSto.Text = "Sto";
      this.cmdSto.Bounds = new Rectangle(172, 60, 26, 25);
      this.cmdSto.ForeColor = Color.Black;
      this.cmdSto.BackgroundImage = this.ImageList1.Images[10];
      this.cmdSto.PressedImage = this.ImageList1.Images[11];
      this.cmdRcl.Parent = this;
      this.cmdRcl.Text = "Rcl";
      this.cmdRcl.Bounds = new Rectangle(205, 60, 26, 25);
      this.cmdRcl.ForeColor = Color.Black;
      this.cmdRcl.BackgroundImage = this.ImageList1.Images[12];
      this.cmdRcl.PressedImage = this.ImageList1.Images[13];
      this.cmdprice.Parent = this;
      this.cmdprice.Text = "Price_YpowX_SqrtX";
      this.cmdprice.Bounds = new Rectangle(7, 101, 26, 25);
      this.cmdprice.ForeColor = Color.Black;
      this.cmdprice.BackgroundImage = this.ImageList1.Images[14];
      this.cmdprice.PressedImage = this.ImageList1.Images[15];
      this.cmdytm.Parent = this;
      this.cmdytm.Text = "Ytm_Recipx_EpowX";
      this.cmdytm.Bounds = new Rectangle(40, 101, 26, 25);
      this.cmdytm.ForeColor = Color.Black;
      this.cmdytm.BackgroundImage = this.ImageList1.Images[16];
      this.cmdytm.PressedImage = this.ImageList1.Images[17];
      this.cmdSL.Parent = this;
      this.cmdSL.Text = "Sl_Tpct_Ln";
      this.cmdSL.Bounds = new Rectangle(73, 101, 26, 25);
      this.cmdSL.ForeColor = Color.Black;
      this.cmdSL.BackgroundImage = this.ImageList1.Images[18];
      this.cmdSL.PressedImage = this.ImageList1.Images[19];
      this.cmdsoyd.Parent = this;
      this.cmdsoyd.Text = "Soyd_Dpct_Frac";
      this.cmdsoyd.Bounds = new Rectangle(106, 101, 26, 25);
      this.cmdsoyd.ForeColor = Color.Black;
      this.cmdsoyd.BackgroundImage = this.ImageList1.Images[20];
      this.cmdsoyd.PressedImage = this.ImageList1.Images[21];
      this.cmdDB.Parent = this;
      this.cmdDB.Text = "Db_Ppct_Intg";
      this.cmdDB.Bounds = new Rectangle(139, 101, 26, 25);
      this.cmdDB.ForeColor = Color.Black;
      this.cmdDB.BackgroundImage = this.ImageList1.Images[22];
      this.cmdDB.PressedImage = this.ImageList1.Images[23];
      this.cmdCHS.Parent = this;
      this.cmdCHS.Text = "Rpn_Chs_Date";
      this.cmdCHS.Bounds = new Rectangle(172, 101, 26, 25);
      this.cmdCHS.ForeColor = Color.Black;
      this.cmdCHS.BackgroundImage = this.ImageList1.Images[24];
      this.cmdCHS.PressedImage = this.ImageList1.Images[25];
      this.cmdEEX.Parent = this;
      this.cmdEEX.Text = "Alg_Eex_Datediff";
      this.cmdEEX.Bounds = new Rectangle(205, 101, 26, 25);
      this.cmdEEX.ForeColor = Color.Black;
      this.cmdEEX.BackgroundImage = this.ImageList1.Images[26];
      this.cmdEEX.PressedImage = this.ImageList1.Images[27];
      this.cmdRS.Parent = this;
      this.cmdRS.Text = "Pr_Rs_Pse";
      this.cmdRS.Bounds = new Rectangle(7, 142, 26, 25);
      this.cmdRS.ForeColor = Color.Black;
      this.cmdRS.BackgroundImage = this.ImageList1.Images[28];
      this.cmdRS.PressedImage = this.ImageList1.Images[29];
      this.cmdclE.Parent = this;
      this.cmdclE.Text = "Cle_Sst_Bst";
      this.cmdclE.Bounds = new Rectangle(40, 142, 26, 25);
      this.cmdclE.ForeColor = Color.Black;
      this.cmdclE.BackgroundImage = this.ImageList1.Images[30];
      this.cmdclE.PressedImage = this.ImageList1.Images[31];
      this.cmdclx.Parent = this;
      this.cmdclx.Text = "Clx";
      this.cmdclx.Bounds = new Rectangle(73, 142, 26, 25);
      this.cmdclx.ForeColor = Color.Black;
      this.cmdclx.BackgroundImage = this.ImageList1.Images[32];
      this.cmdclx.PressedImage = this.ImageList1.Images[33];
      this.cmd7.Parent = this;
      this.cmd7.Text = "7_Beg";
      this.cmd7.Bounds = new Rectangle(106, 142, 26, 25);
      this.cmd7.ForeColor = Color.Black;
      this.cmd7.BackgroundImage = this.ImageList1.Images[34];
      this.cmd7.PressedImage = this.ImageList1.Images[35];
      this.cmd8.Parent = this;
      this.cmd8.Text = "8_End";
      this.cmd8.Bounds = new Rectangle(139, 142, 26, 25);
      this.cmd8.ForeColor = Color.Black;
      this.cmd8.BackgroundImage = this.ImageList1.Images[36];
      this.cmd8.PressedImage = this.ImageList1.Images[37];
      this.cmd9.Parent = this;
      this.cmd9.Text = "9_Nz";
      this.cmd9.Bounds = new Rectangle(172, 142, 26, 25);
      this.cmd9.ForeColor = Color.Black;
      this.cmd9.BackgroundImage = this.ImageList1.Images[38];
      this.cmd9.PressedImage = this.ImageList1.Images[39];
      this.cmddiv.Parent = this;
      this.cmddiv.Text = "Div_Z";
      this.cmddiv.Bounds = new Rectangle(205, 142, 26, 25);
      this.cmddiv.ForeColor = Color.Black;
      this.cmddiv.BackgroundImage = this.ImageList1.Images[40];
      this.cmddiv.PressedImage = this.ImageList1.Images[41];
      this.cmdRDown.Parent = this;
      this.cmdRDown.Text = "Prgm_Rdown_Gto";
      this.cmdRDown.Bounds = new Rectangle(7, 183, 26, 25);
      this.cmdRDown.ForeColor = Color.Black;
      this.cmdRDown.BackgroundImage = this.ImageList1.Images[42];
      this.cmdRDown.PressedImage = this.ImageList1.Images[43];
      this.cmdSwap.Parent = this;
      this.cmdSwap.Text = "Fin_Swapxy_X<=Y";
      this.cmdSwap.Bounds = new Rectangle(40, 183, 26, 25);
      this.cmdSwap.ForeColor = Color.Black;
      this.cmdSwap.BackgroundImage = this.ImageList1.Images[44];
      this.cmdSwap.PressedImage = this.ImageList1.Images[45];
      this.cmdBS.Parent = this;
      this.cmdBS.Text = "Reg_Bspc_X=0";
      this.cmdBS.Bounds = new Rectangle(73, 183, 26, 25);
      this.cmdBS.ForeColor = Color.Black;
      this.cmdBS.BackgroundImage = this.ImageList1.Images[46];
      this.cmdBS.PressedImage = this.ImageList1.Images[47];
      this.cmd4.Parent = this;
      this.cmd4.Text = "4_DMY";
      this.cmd4.Bounds = new Rectangle(106, 183, 26, 25);
      this.cmd4.ForeColor = Color.Black;
      this.cmd4.BackgroundImage = this.ImageList1.Images[48];
      this.cmd4.PressedImage = this.ImageList1.Images[49];
      this.cmd5.Parent = this;
      this.cmd5.Text = "5_MDY";
      this.cmd5.Bounds = new Rectangle(139, 183, 26, 25);
      this.cmd5.ForeColor = Color.Black;
      this.cmd5.BackgroundImage = this.ImageList1.Images[50];
      this.cmd5.PressedImage = this.ImageList1.Images[51];
      this.cmd6.Parent = this;
      this.cmd6.Text = "6_Xw";
      this.cmd6.Bounds = new Rectangle(172, 183, 26, 25);
      this.cmd6.ForeColor = Color.Black;
      this.cmd6.BackgroundImage = this.ImageList1.Images[52];
      this.cmd6.PressedImage = this.ImageList1.Images[53];
      this.cmdmult.Parent = this;
      this.cmdmult.Text = "Mul_Squarex";
      this.cmdmult.Bounds = new Rectangle(205, 183, 26, 25);
      this.cmdmult.ForeColor = Color.Black;
      this.cmdmult.BackgroundImage = this.ImageList1.Images[54];
      this.cmdmult.PressedImage = this.ImageList1.Images[55];
      this.cmdgoldf.Parent = this;
      this.cmdgoldf.Text = "f";
      // The first two keys of the fifth row have the one-letter legends f and g; their images
      // continue the ImageList1 pairs at 56 to 59.
      this.cmdgoldf.Bounds = new Rectangle(7, 224, 26, 25);
      this.cmdgoldf.ForeColor = Color.Black;
      this.cmdgoldf.BackgroundImage = this.ImageList1.Images[56];
      this.cmdgoldf.PressedImage = this.ImageList1.Images[57];
      this.cmdbluef.Parent = this;
      this.cmdbluef.Text = "g";
      this.cmdbluef.Bounds = new Rectangle(40, 224, 26, 25);
      this.cmdbluef.ForeColor = Color.Black;
      this.cmdbluef.BackgroundImage = this.ImageList1.Images[58];
      this.cmdbluef.PressedImage = this.ImageList1.Images[59];
      this.cmdEqualTo.Parent = this;
      this.cmdEqualTo.Text = "Prefix_Enter_Equal";
      // Enter is the only tall key. It is 66 high from y = 224, so it ends at 290, the same bottom
      // edge as the row below (265 + 25). It covers column x = 73 in both of the last two rows,
      // which is why no key is placed at x = 73, y = 265. Its images come from EnterList, and the
      // ImageList1 index pairs resume at 60 with the next key.
      this.cmdEqualTo.Bounds = new Rectangle(73, 224, 26, 66);
      this.cmdEqualTo.ForeColor = Color.Black;
      this.cmdEqualTo.BackgroundImage = this.EnterList.Images[0];
      this.cmdEqualTo.PressedImage = this.EnterList.Images[1];
      this.cmd1.Parent = this;
      this.cmd1.Text = "1_Xr";
      this.cmd1.Bounds = new Rectangle(106, 224, 26, 25);
      this.cmd1.ForeColor = Color.Black;
      this.cmd1.BackgroundImage = this.ImageList1.Images[60];
      this.cmd1.PressedImage = this.ImageList1.Images[61];
      this.cmd2.Parent = this;
      this.cmd2.Text = "2_Yr";
      this.cmd2.Bounds = new Rectangle(139, 224, 26, 25);
      this.cmd2.ForeColor = Color.Black;
      this.cmd2.BackgroundImage = this.ImageList1.Images[62];
      this.cmd2.PressedImage = this.ImageList1.Images[63];
      this.cmd3.Parent = this;
      this.cmd3.Text = "3_Factn";
      this.cmd3.Bounds = new Rectangle(172, 224, 26, 25);
      this.cmd3.ForeColor = Color.Black;
      this.cmd3.BackgroundImage = this.ImageList1.Images[64];
      this.cmd3.PressedImage = this.ImageList1.Images[65];
      this.cmdsub.Parent = this;
      this.cmdsub.Text = "Minus";
      this.cmdsub.Bounds = new Rectangle(205, 224, 26, 25);
      this.cmdsub.ForeColor = Color.Black;
      this.cmdsub.BackgroundImage = this.ImageList1.Images[66];
      this.cmdsub.PressedImage = this.ImageList1.Images[67];
      this.cmdExit.Parent = this;
      this.cmdExit.Text = "Exit";
      // The last row starts with Exit and Show, the two keys that LandScape hides instead of
      // moving.
      this.cmdExit.Bounds = new Rectangle(7, 265, 26, 25);
      this.cmdExit.ForeColor = Color.Black;
      this.cmdExit.BackgroundImage = this.ImageList1.Images[68];
      this.cmdExit.PressedImage = this.ImageList1.Images[69];
      this.cmdshow.Parent = this;
      this.cmdshow.Text = "Show";
      this.cmdshow.Bounds = new Rectangle(40, 265, 26, 25);
      this.cmdshow.ForeColor = Color.Black;
      this.cmdshow.BackgroundImage = this.ImageList1.Images[70];
      this.cmdshow.PressedImage = this.ImageList1.Images[71];
      this.cmd0.Parent = this;
      this.cmd0.Text = "0_Meanx";
      this.cmd0.Bounds = new Rectangle(106, 265, 26, 25);
      this.cmd0.ForeColor = Color.Black;
      this.cmd0.BackgroundImage = this.ImageList1.Images[72];
      this.cmd0.PressedImage = this.ImageList1.Images[73];
      this.cmddec.Parent = this;
      this.cmddec.Text = "Dec_sd";
      this.cmddec.Bounds = new Rectangle(139, 265, 26, 25);
      this.cmddec.ForeColor = Color.Black;
      this.cmddec.BackgroundImage = this.ImageList1.Images[74];
      this.cmddec.PressedImage = this.ImageList1.Images[75];
      this.cmdE.Parent = this;
      this.cmdE.Text = "SumE+_SumE-";
      this.cmdE.Bounds = new Rectangle(172, 265, 26, 25);
      this.cmdE.ForeColor = Color.Black;
      this.cmdE.BackgroundImage = this.ImageList1.Images[76];
      this.cmdE.PressedImage = this.ImageList1.Images[77];
      this.cmdadd.Parent = this;
      this.cmdadd.Text = "Add_Lstx";
      this.cmdadd.Bounds = new Rectangle(205, 265, 26, 25);
      this.cmdadd.ForeColor = Color.Black;
      this.cmdadd.BackgroundImage = this.ImageList1.Images[78];
      this.cmdadd.PressedImage = this.ImageList1.Images[79];
      // The backdrop behind the keys. It is disabled so it shows the keypad image without reacting
      // to taps. 47 + 247 = 294, which matches the portrait form height set in Portrait.
      this.cmdBackdrop.Parent = this;
      this.cmdBackdrop.Bounds = new Rectangle(0, 47, 240, 247);
      this.cmdBackdrop.ForeColor = Color.Black;
      this.cmdBackdrop.Enabled = false;
      // LandList image 0 is the portrait backdrop; Portrait sets this same image back after
      // LandScape replaces it.
      this.cmdBackdrop.BackgroundImage = this.LandList.Images[0];
    }

    /// <summary>
    /// Rearranges the keys into ten columns for a wide screen. x runs from 16 to 277 in steps of
    /// 29, and rows sit at y = 64, 112, 160 and 209. Only Left and Top change for most keys, so
    /// they keep the 26 by 25 size from LoadImages. Show and Exit are hidden rather than placed,
    /// which leaves 39 visible keys filling the 40 cells of a 10 by 4 grid, with Enter taking two
    /// of them.
    /// </summary>
    public void LandScape()
    {
      // Hidden keys keep their portrait positions; Portrait makes them visible again and places
      // them anew.
      this.cmdshow.Visible = false;
      this.cmdExit.Visible = false;
      this.cmdamort.Left = 16;
      this.cmdamort.Top = 64;
      this.cmdint.Left = 45;
      this.cmdint.Top = 64;
      this.cmdnpv.Left = 74;
      this.cmdnpv.Top = 64;
      this.cmdrnd.Left = 103;
      this.cmdrnd.Top = 64;
      this.cmdirr.Left = 132;
      this.cmdirr.Top = 64;
      this.cmdCHS.Left = 161;
      this.cmdCHS.Top = 64;
      this.cmd7.Left = 190;
      this.cmd7.Top = 64;
      this.cmd8.Left = 219;
      this.cmd8.Top = 64;
      this.cmd9.Left = 248;
      this.cmd9.Top = 64;
      this.cmddiv.Left = 277;
      this.cmddiv.Top = 64;
      this.cmdprice.Left = 16;
      this.cmdprice.Top = 112;
      this.cmdytm.Left = 45;
      this.cmdytm.Top = 112;
      this.cmdSL.Left = 74;
      this.cmdSL.Top = 112;
      this.cmdsoyd.Left = 103;
      this.cmdsoyd.Top = 112;
      this.cmdDB.Left = 132;
      this.cmdDB.Top = 112;
      this.cmdEEX.Left = 161;
      this.cmdEEX.Top = 112;
      this.cmd4.Left = 190;
      this.cmd4.Top = 112;
      this.cmd5.Left = 219;
      this.cmd5.Top = 112;
      this.cmd6.Left = 248;
      this.cmd6.Top = 112;
      this.cmdmult.Left = 277;
      this.cmdmult.Top = 112;
      this.cmdRS.Left = 16;
      this.cmdRS.Top = 160;
      this.cmdclE.Left = 45;
      this.cmdclE.Top = 160;
      this.cmdRDown.Left = 74;
      this.cmdRDown.Top = 160;
      this.cmdSwap.Left = 103;
      this.cmdSwap.Top = 160;
      this.cmdBS.Left = 132;
      this.cmdBS.Top = 160;
      // Enter grows to 73 high, so from y = 160 it reaches 233, within one pixel of the last row's
      // bottom edge (209 + 25 = 234). It covers x = 161 in rows three and four, which is why no
      // other key is put at x = 161, y = 209. The taller key needs EnterList1's images, and
      // Portrait restores EnterList's.
      this.cmdEqualTo.Bounds = new Rectangle(161, 160, 26, 73);
      this.cmdEqualTo.BackgroundImage = this.EnterList1.Images[0];
      this.cmdEqualTo.PressedImage = this.EnterList1.Images[1];
      this.cmd1.Left = 190;
      this.cmd1.Top = 160;
      this.cmd2.Left = 219;
      this.cmd2.Top = 160;
      this.cmd3.Left = 248;
      this.cmd3.Top = 160;
      this.cmdsub.Left = 277;
      this.cmdsub.Top = 160;
      this.cmdclx.Left = 16;
      this.cmdclx.Top = 209;
      this.cmdgoldf.Left = 45;
      this.cmdgoldf.Top = 209;
      this.cmdbluef.Left = 74;
      this.cmdbluef.Top = 209;
      this.cmdSto.Left = 103;
      this.cmdSto.Top = 209;
      this.cmdRcl.Left = 132;
      this.cmdRcl.Top = 209;
      this.cmd0.Left = 190;
      this.cmd0.Top = 209;
      this.cmddec.Left = 219;
      this.cmddec.Top = 209;
      this.cmdE.Left = 248;
      this.cmdE.Top = 209;
      this.cmdadd.Left = 277;
      this.cmdadd.Top = 209;
      // Both text box widths are 14 less than the form width that each layout sets at its end: 306
      // for 320 here, 226 for 240 in Portrait.
      this.txtdate.Width = 306;
      this.txtdate.Height = 42;
      this.txtError.Width = 306;
      this.txtError.Height = 42;
      this.txtval.Width = 306;
      this.txtval.Height = 42;
      // A new Bitmap is read from a fixed file path on every call. If the file cannot be opened
      // the constructor throws, and the method stops before the flags below are set.
      // bool_LandScape then stays false, so the next Resize on a wide screen calls LandScape
      // again.
      Bitmap bitmap = new Bitmap("\\Program Files\\CalbeZo\\Top1.bmp");
      // The header picture widens to the 320-pixel form width but stays 48 high, so the backdrop
      // below still starts at y = 47, as in portrait.
      this.PictureBox1.ClientSize = new Size(320, 48);
      this.PictureBox1.Image = bitmap;
      this.cmdBackdrop.Bounds = new Rectangle(0, 47, 320, 194);
      // The landscape backdrop comes from MakeBitmap instead of an image list. It is passed white,
      // the same 320 by 194 size and 0, 47 offset as the bounds on the line above, and a second
      // fixed file path.
      this.cmdBackdrop.BackgroundImage = this.MakeBitmap(Color.White, 320, 194, 0, 47, "\\Program Files\\CalbeZo\\Horiznew2.bmp");
      // This must stay ahead of the WindowState and size changes below. Those raise Resize, and
      // with the flag still false, frm12C_Resize would call LandScape again from inside itself.
      this.bool_LandScape = true;
      // Module2.bool_LandPtrt is the orientation flag kept outside this form: true here, false in
      // Portrait.
      Module2.bool_LandPtrt = true;
      // The form is maximized and then given a 320 by 240 size. Each of these assignments can
      // raise Resize, which on a wide screen finds bool_LandScape already true and only clears
      // bool_Portrait.
      this.WindowState = FormWindowState.Maximized;
      this.Height = 240;
      this.Width = 320;
    }

    /// <summary>
    /// Restores the seven-column layout for a tall screen. x runs from 7 to 205 in steps of 33, and
    /// rows sit at y = 61, 102, 143, 184, 225 and 266, each one pixel lower than the rows
    /// LoadImages uses. Show and Exit become visible again. Enter, the backdrop, the text boxes and
    /// the header go back to their portrait sizes and images, which undoes each change LandScape
    /// makes.
    /// </summary>
    public void Portrait()
    {
      this.cmdshow.Visible = true;
      this.cmdExit.Visible = true;
      this.cmdamort.Left = 7;
      this.cmdamort.Top = 61;
      this.cmdint.Left = 40;
      this.cmdint.Top = 61;
      this.cmdnpv.Left = 73;
      this.cmdnpv.Top = 61;
      this.cmdrnd.Left = 106;
      this.cmdrnd.Top = 61;
      this.cmdirr.Left = 139;
      this.cmdirr.Top = 61;
      this.cmdSto.Left = 172;
      this.cmdSto.Top = 61;
      this.cmdRcl.Left = 205;
      this.cmdRcl.Top = 61;
      this.cmdprice.Left = 7;
      this.cmdprice.Top = 102;
      this.cmdytm.Left = 40;
      this.cmdytm.Top = 102;
      this.cmdSL.Left = 73;
      this.cmdSL.Top = 102;
      this.cmdsoyd.Left = 106;
      this.cmdsoyd.Top = 102;
      this.cmdDB.Left = 139;
      this.cmdDB.Top = 102;
      this.cmdCHS.Left = 172;
      this.cmdCHS.Top = 102;
      this.cmdEEX.Left = 205;
      this.cmdEEX.Top = 102;
      this.cmdRS.Left = 7;
      this.cmdRS.Top = 143;
      this.cmdclE.Left = 40;
      this.cmdclE.Top = 143;
      this.cmdclx.Left = 73;
      this.cmdclx.Top = 143;
      this.cmd7.Left = 106;
      this.cmd7.Top = 143;
      this.cmd8.Left = 139;
      this.cmd8.Top = 143;
      this.cmd9.Left = 172;
      this.cmd9.Top = 143;
      this.cmddiv.Left = 205;
      this.cmddiv.Top = 143;
      this.cmdRDown.Left = 7;
      this.cmdRDown.Top = 184;
      this.cmdSwap.Left = 40;
      this.cmdSwap.Top = 184;
      this.cmdBS.Left = 73;
      this.cmdBS.Top = 184;
      this.cmd4.Left = 106;
      this.cmd4.Top = 184;
      this.cmd5.Left = 139;
      this.cmd5.Top = 184;
      this.cmd6.Left = 172;
      this.cmd6.Top = 184;
      this.cmdmult.Left = 205;
      this.cmdmult.Top = 184;
      this.cmdgoldf.Left = 7;
      this.cmdgoldf.Top = 225;
      this.cmdbluef.Left = 40;
      this.cmdbluef.Top = 225;
      this.cmdEqualTo.Left = 73;
      this.cmdEqualTo.Top = 225;
      // This Bounds sets the same position as the two lines above and also shrinks Enter back to
      // 66 high. From y = 225 it then ends at 291, level with the last row (266 + 25).
      this.cmdEqualTo.Bounds = new Rectangle(73, 225, 26, 66);
      this.cmdEqualTo.BackgroundImage = this.EnterList.Images[0];
      this.cmdEqualTo.PressedImage = this.EnterList.Images[1];
      this.cmd1.Left = 106;
      this.cmd1.Top = 225;
      this.cmd2.Left = 139;
      this.cmd2.Top = 225;
      this.cmd3.Left = 172;
      this.cmd3.Top = 225;
      this.cmdsub.Left = 205;
      this.cmdsub.Top = 225;
      this.cmdExit.Left = 7;
      this.cmdExit.Top = 266;
      this.cmdshow.Left = 40;
      this.cmdshow.Top = 266;
      this.cmd0.Left = 106;
      this.cmd0.Top = 266;
      this.cmddec.Left = 139;
      this.cmddec.Top = 266;
      this.cmdE.Left = 172;
      this.cmdE.Top = 266;
      this.cmdadd.Left = 205;
      this.cmdadd.Top = 266;
      this.cmdBackdrop.Bounds = new Rectangle(0, 47, 240, 247);
      // Reapplies the backdrop's bounds, disabled state and image from LoadImages, since LandScape
      // replaced the bounds and image with its 320 by 194 versions.
      this.cmdBackdrop.Enabled = false;
      this.cmdBackdrop.BackgroundImage = this.LandList.Images[0];
      this.txtdate.Width = 226;
      this.txtdate.Height = 42;
      this.txtError.Width = 226;
      this.txtError.Height = 42;
      this.txtval.Width = 226;
      this.txtval.Height = 42;
      this.PictureBox1.ClientSize = new Size(240, 48);
      // The portrait header comes from TopList, so unlike LandScape this method reads no file.
      this.PictureBox1.Image = this.TopList.Images[0];
      this.bool_Portrait = true;
      // Clearing the shared flag here mirrors LandScape setting it, so Module2.bool_LandPtrt
      // always matches the last layout applied.
      Module2.bool_LandPtrt = false;
      // The form leaves the maximized state and returns to 240 wide and 294 high, the portrait
      // size that the backdrop and the last row of keys are laid out against.
      this.WindowState = FormWindowState.Normal;
      this.Height = 294;
      this.Width = 240;
    }

    /// <summary>
    /// Runs on every resize, including the ones that LandScape and Portrait trigger themselves by
    /// setting WindowState, Height and Width. Orientation comes from the primary screen's shape,
    /// not the form's size. A resize that leaves the screen's shape unchanged therefore does
    /// nothing once the matching layout has been applied.
    /// </summary>
    private void frm12C_Resize(object sender, EventArgs e)
    {
      // Resizes that arrive before bool_Initialize is set are ignored, so no layout is applied
      // while it is false.
      if (!this.bool_Initialize)
        return;
      // The test is strictly greater, so a square screen (width equal to height) takes the
      // portrait branch. For example, a 320 by 240 screen runs the first branch and a 240 by 320
      // screen runs the second.
      if (Screen.PrimaryScreen.Bounds.Width > Screen.PrimaryScreen.Bounds.Height)
      {
        // Only the first resize after the screen turns wide applies the layout; every later one
        // finds bool_LandScape true and skips the call.
        if (!this.bool_LandScape)
          this.LandScape();
        // Clearing the opposite flag arms the portrait branch, so turning the screen back later
        // calls Portrait again instead of skipping it.
        this.bool_Portrait = false;
      }
      else
      {
        // Mirrors the landscape branch. Portrait sets bool_Portrait before it resizes the form, so
        // the nested Resize skips this call.
        if (!this.bool_Portrait)
          this.Portrait();
        // Likewise, clearing bool_LandScape makes the next wide-screen resize call LandScape
        // again.
        this.bool_LandScape = false;
      }
    }
  }
}
