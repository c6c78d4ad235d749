/*
 * Checks program mode: recording steps with their step-number display, running them with RS and
 * SST, GTO jumps, conditional tests, deleting and clearing steps, and the 399-step limit.
 * Module2.int_PrgmCount is the number of recorded steps.
 */
using Xunit;

namespace CalbeZo.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void KeyedStepsRunOnRS()
        {
            var form = Calc.Open();
            Assert.Equal("000", Calc.Press(form, "f Pr"));
            // In program mode each key is recorded as a step, and the display shows its number and
            // mnemonic instead of running it.
            Assert.Equal("001    ENTER", Calc.Press(form, "Enter"));
            Assert.Equal("003    *", Calc.Press(form, "2 Mul"));
            Calc.Press(form, "f Pr");
            Assert.Equal("", form.lbl_Prgm.Text);
            // 5 Rs runs ENTER, 2 and ×; the 2 replaces X after ENTER, so 5×2 = 10. 7 Rs runs again
            // from the top.
            Assert.Equal("10.00", Calc.Press(form, "5 Rs"));
            Assert.Equal("14.00", Calc.Press(form, "7 Rs"));
            // GTO 003 in run mode moves to the × step, so RS multiplies only the keyed 3 and 4.
            Assert.Equal("12.00", Calc.Press(form, "3 Enter 4 g Gto 003 Rs"));
            Assert.Equal("7.00", Calc.Press(form, "g Gto 003 7 Enter"));
        }

        [Fact]
        public void StepsAreShownStepwiseDeletedAndCleared()
        {
            var form = Calc.Open();
            Calc.Press(form, "f Pr 1 Add");
            Assert.Equal("003      STO  .2", Calc.Press(form, "Sto . 2"));
            Assert.Equal("004      RCL  +1", Calc.Press(form, "Rcl Add 1"));
            Assert.Equal("003      STO   .2", Calc.Press(form, "g Bst"));
            Assert.Equal("002      +", Calc.Press(form, "g Bst"));
            // Bspc in program mode deletes the shown step, +, and moves back to 001. The later
            // steps move up, so SST reaches STO .2 at 002.
            Assert.Equal("001      1   ", Calc.Press(form, "Bspc"));
            Assert.Equal(3, Module2.int_PrgmCount);
            Assert.Equal("002      STO   .2", Calc.Press(form, "Sst"));
            Assert.Equal("000", Calc.Press(form, "f Prgm"));
            Assert.Equal(0, Module2.int_PrgmCount);
        }

        [Fact]
        public void ASecondGtoTakesItsOwnLineNumber()
        {
            var form = Calc.Open();
            Assert.Equal("001      GTO  001", Calc.Press(form, "f Pr g Gto 001"));
            Assert.Equal("002      GTO  002", Calc.Press(form, "g Gto 002"));
            Assert.Equal(2, Module2.int_PrgmCount);
            Calc.Press(form, "g Gto 007");
            // GTO . nnn moves to step nnn without recording anything, which shows that GTO 007
            // became step 003.
            Assert.Equal("002      GTO  002", Calc.Press(form, "g Gto . 002"));
            Assert.Equal("003      GTO  007", Calc.Press(form, "g Gto . 003"));
        }

        [Fact]
        public void TestsSkipTheNextStep()
        {
            // 001 X<=Y, 002 GTO 004, 003 GTO 006, 004 1, 005 GTO 000, 006 2
            var form = Calc.Open();
            Calc.Press(form, "f Pr g X<=Y g Gto 004 g Gto 006 1 g Gto 000 2 f Pr");
            // With Y=5 and X=3, X<=Y holds, so GTO 004 runs and the program ends after keying 1.
            // With 3 and 5 the test fails, so GTO 004 is skipped and GTO 006 keys 2.
            Assert.Equal("1.00", Calc.Press(form, "5 Enter 3 Rs"));
            // A program that ends on a digit leaves the entry open: CLx starts a new one.
            Assert.Equal("2.00", Calc.Press(form, "Clx 3 Enter 5 Rs"));

            // 001 X=0, 002 GTO 000, 003 9
            Calc.Press(form, "f Pr f Prgm g X=0 g Gto 000 9 f Pr");
            Assert.Equal("0.00", Calc.Press(form, "Clx Rs"));
            Assert.Equal("9.00", Calc.Press(form, "4 Rs"));

            // 001 RCL 0, 002 1, 003 -, 004 STO 0, 005 X=0, 006 GTO 000, 007 GTO 001: R0 counts down to 0
            Calc.Press(form, "f Pr f Prgm Rcl 0 1 Minus Sto 0 g X=0 g Gto 000 g Gto 001 f Pr");
            foreach (int run in new[] { 1, 2 })
            {
                Calc.Press(form, "15 Sto 0 Rs");
                Assert.Equal(0, Module2.StackRegister[0]);
            }
        }

        [Fact]
        public void SstInRunModeRunsOneStepAndPseGoesOn()
        {
            var form = Calc.Open();
            Calc.Press(form, "f Pr Enter g Pse Add f Pr");
            Calc.Press(form, "4 Sst");
            // Each SST runs one step: ENTER copies 4 into Y, PSE changes nothing, then + gives 8.
            Assert.Equal(4, Module2.StackMain[1]);
            Calc.Press(form, "Sst");
            Assert.Equal(4, Module2.StackMain[1]);
            Assert.Equal("8.00", Calc.Press(form, "Sst"));
        }

        [Fact]
        public void StepsPast399ShowError4()
        {
            var form = Calc.Open();
            Calc.Press(form, "f Pr");
            for (int step = 1; step <= 399; step++)
                Calc.Press(form, "Add");
            Assert.False(form.txtError.Visible);
            Calc.Press(form, "Add");
            // The 400th step is refused with error 4 and not recorded, as is the STO that follows
            // it.
            Calc.AssertError(form, 4);
            Calc.Press(form, "Sto N");
            Calc.AssertError(form, 4);
            Assert.Equal(399, Module2.int_PrgmCount);
            Calc.Press(form, "Bspc");
            Assert.Equal(398, Module2.int_PrgmCount);
        }
    }
}
