/*
 * Checks the window itself: the portrait layout, keys and indicators, the register window that
 * SHOW opens, and the state saved on Exit or close and loaded by the next window. Under the
 * Landscape trait it checks the ten-column layout with its own bitmaps and the f RCL and f CLX
 * keys.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CalbeZo.Tests
{
    public class WindowTests
    {
        [Fact]
        public void OpensInPortraitWithKeypadIndicatorsAndAZeroDisplay()
        {
            var form = Calc.Open();
            // Only keys with Text are counted, the same filter Calc.Press uses.
            Assert.Equal(41, form.Controls.OfType<PictureButton>().Count(key => key.Text != ""));
            Assert.True(form.cmdExit.Visible && form.cmdshow.Visible);
            Assert.Equal(new Point(106, 225), form.cmd1.Location);
            Assert.Equal("0.00", form.txtdate.Text);
            Assert.Equal("RPN", form.lbl_Rpn_Alg.Text);
            Assert.Equal("D.MY", form.lbl_Dmy_Mdy.Text);
            // g BEG and a pending f each light their indicator; f then Pr enters program mode.
            Calc.Press(form, "g Beg f");
            Assert.Equal("BEGIN", form.lbl_Beg_End.Text);
            Assert.Equal("f", form.lbl_f_g.Text);
            Calc.Press(form, "Pr");
            Assert.Equal("PRGM", form.lbl_Prgm.Text);
        }

        [Fact]
        public void ShowListsTheRegisters()
        {
            var form = Calc.Open();
            Calc.Press(form, "5 Sto 1 7 Sto . 3 Show");
            var items = Module2.registers1.lstRegisters.Items.Cast<string>().ToList();
            // The list has 30 lines: five stack, five finance and twenty storage registers. X
            // shows 7 because the last value stored stays in X.
            Assert.Equal(30, items.Count);
            Assert.Contains("X   7", items);
            Assert.Contains("R1   5", items);
            Assert.Contains("R.3   7", items);
        }

        [Fact]
        public void ExitSavesTheStateThatTheNextStartLoads()
        {
            var form = Calc.Open();
            Calc.Press(form, "f Pr Enter 2 Mul f Pr 3 Sto . 2 g Beg 42 Exit");
            Assert.True(form.IsDisposed);
            // Clearing R.2 in memory first shows that the new window reads it back from the saved
            // state.
            Module2.StackRegister[12] = 0;

            form = Calc.Show();
            Assert.Equal("42.00", form.txtdate.Text);
            Assert.Equal(42, Module2.StackMain[0]);
            Assert.Equal(3, Module2.StackRegister[12]);
            Assert.Equal("BEGIN", form.lbl_Beg_End.Text);
            // The recorded ENTER, 2, × program was saved too.
            Assert.Equal("10.00", Calc.Press(form, "5 Rs"));
        }

        [Fact]
        public void ASecondStartOnAnEmptyDataFileFailsNowhere()
        {
            // Closing the window without Exit goes through the same Closed handler.
            var form = Calc.Open();
            Calc.Press(form, "6 Enter");
            form.Close();
            // Closing writes DATA.txt under the literal backslash path in the working folder.
            Assert.NotEqual(0, new FileInfo("\\Program Files\\CalbeZo\\DATA.txt").Length);
            Assert.Equal("6.00", Calc.Show().txtdate.Text);
        }
    }

    [Trait("Layout", "Landscape")]
    public class LandscapeTests
    {
        [Fact]
        public void OpensInTenColumnsWithTheLandscapeBitmapsAndNoShowOrExit()
        {
            var form = Calc.Open();
            Assert.Equal(new Point(190, 160), form.cmd1.Location);
            Assert.Equal(new Point(277, 64), form.cmddiv.Location);
            Assert.False(form.cmdExit.Visible || form.cmdshow.Visible);
            Assert.Equal(new Size(320, 48), form.PictureBox1.Image.Size);
            Assert.Equal(new Size(320, 194), form.cmdBackdrop.BackgroundImage.Size);
            Assert.Equal("3.00", Calc.Press(form, "1 Enter 2 Add"));
        }

        [Fact]
        public void FRclShowsTheRegistersAndFClxEnds()
        {
            var form = Calc.Open();
            // Clearing registers1 makes the checked list come from the window that f RCL opens.
            Module2.registers1 = null;
            Calc.Press(form, "9 f Rcl");
            Assert.Contains("X   9", Module2.registers1.lstRegisters.Items.Cast<string>());
            Calc.Press(form, "f Clx");
            // f CLX closes the calculator, and the saved X reloads in the next window.
            Assert.True(form.IsDisposed);
            Assert.Equal(9, Module2.StackMain[0]);
            Assert.Equal("9.00", Calc.Show().txtdate.Text);
        }
    }
}
