/*
 * Covers number entry and display formats, RPN and ALG arithmetic, stack moves, math functions
 * with their error-0 cases, and the storage registers with store and recall arithmetic. Every step
 * goes through key presses, on a fresh calculator for each test.
 */
using Xunit;

namespace CalbeZo.Tests
{
    public class KeypadTests
    {
        [Fact]
        public void NumberEntryShowsWhatIsKeyedAndFormatsItAfterwards()
        {
            var form = Calc.Open();
            // While keying, the display shows the raw entry; Bspc drops the last character and Chs
            // negates without closing the entry.
            Assert.Equal("12.5", Calc.Press(form, "12.5"));
            Assert.Equal("12.", Calc.Press(form, "Bspc"));
            Assert.Equal("-12.", Calc.Press(form, "Chs"));
            // Eex 2 scales -12 by 10^2; Enter closes the entry and formats the result with
            // separators and two decimals.
            Assert.Equal("-1,200.00", Calc.Press(form, "Eex 2 Enter"));
            Assert.Equal(-1200, Module2.StackMain[0]);
            Assert.Equal("-1,200.0000", Calc.Press(form, "f 4"));
            // f Dec switches to scientific form: ten mantissa digits and a three-digit exponent.
            Assert.Equal("-1.200000000E+003", Calc.Press(form, "f Dec"));
            var shown = new System.Collections.Generic.List<string>();
            // Prefix shows the mantissa digits only briefly, so the handler records every text the
            // display takes; the display then returns to the scientific form.
            form.txtdate.TextChanged += (s, e) => shown.Add(form.txtdate.Text);
            Assert.Equal("-1.200000000E+003", Calc.Press(form, "f Prefix"));
            Assert.Contains("1200000000", shown);
            Assert.Equal("2.500000000E+001", Calc.Press(form, "25 Enter"));
            // Eex with no mantissa keyed starts from 1, so Eex Chs 2 gives 10^-2.
            Assert.Equal("1.000000000E-002", Calc.Press(form, "Eex Chs 2 Enter"));
        }

        [Fact]
        public void RpnArithmeticAndStackMoves()
        {
            var form = Calc.Open();
            // 5-3=2, 2×4=8 and 8/2=4. LSTx then recalls the last X used, 2, lifting 4 into Y;
            // StackMain holds X, Y, Z, T and LSTx in that order.
            Assert.Equal("2.00", Calc.Press(form, "5 Enter 3 Minus"));
            Assert.Equal("8.00", Calc.Press(form, "4 Mul"));
            Assert.Equal("4.00", Calc.Press(form, "2 Div"));
            Assert.Equal("2.00", Calc.Press(form, "g Lstx"));
            Assert.Equal(new double[] { 2, 4, 0, 0, 2 }, Module2.StackMain);

            Calc.Press(form, "1 Enter 2 Enter 3 Enter 4");
            Assert.Equal("3.00", Calc.Press(form, "Rdown"));
            Assert.Equal(new double[] { 3, 2, 1, 4 }, new[] { Module2.StackMain[0], Module2.StackMain[1], Module2.StackMain[2], Module2.StackMain[3] });
            Assert.Equal("2.00", Calc.Press(form, "Swapxy"));
            Assert.Equal(3, Module2.StackMain[1]);
            Assert.Equal("0.00", Calc.Press(form, "Clx"));
            Assert.Equal(3, Module2.StackMain[1]);
        }

        [Fact]
        public void DivisionByZeroShowsError0AndKeepsTheStack()
        {
            var form = Calc.Open();
            Calc.Press(form, "7 Enter 0 Div");
            Calc.AssertError(form, 0);
            // The failed division leaves the operands in place, and the next key clears the error.
            Assert.Equal(7, Module2.StackMain[1]);
            Calc.Press(form, "1");
            Assert.False(form.txtError.Visible);
        }

        [Fact]
        public void AlgModeChainsOperatorsUntilEqual()
        {
            var form = Calc.Open();
            Calc.Press(form, "f Alg");
            Assert.Equal("ALG", form.lbl_Rpn_Alg.Text);
            // ALG works left to right with no precedence: (2+3)×4 = 20 and (10-4)+3 = 9.
            Assert.Equal("20.00", Calc.Press(form, "2 Add 3 Mul 4 g Equal"));
            Assert.Equal("9.00", Calc.Press(form, "10 Minus 4 Add 3 g Equal"));
            Calc.Press(form, "f Rpn");
            Assert.Equal("RPN", form.lbl_Rpn_Alg.Text);
            Assert.Equal("3.00", Calc.Press(form, "1 Enter 2 Add"));
        }

        [Fact]
        public void MathFunctions()
        {
            var form = Calc.Open();
            Assert.Equal("1,024.00", Calc.Press(form, "2 Enter 10 YpowX"));
            Assert.Equal("4.00", Calc.Press(form, "16 g SqrtX"));
            Assert.Equal("0.25", Calc.Press(form, "4 Recipx"));
            Assert.Equal("2.72", Calc.Press(form, "1 g EpowX"));
            // Ln acts on the full e^1 kept in X, not on the 2.72 shown, so the result shows 1.00.
            Assert.Equal("1.00", Calc.Press(form, "g Ln"));
            Assert.Equal("-0.75", Calc.Press(form, "2.75 Chs g Frac"));
            Assert.Equal("-2.00", Calc.Press(form, "2.75 Chs g Intg"));
            Assert.Equal("120.00", Calc.Press(form, "5 g Factn"));
            Assert.Equal("9.00", Calc.Press(form, "3 g Squarex"));
            // 50 of 200 is 25% of the total, 80 to 100 is a 25% change, and 15% of 200 is 30, with
            // the base kept in Y.
            Assert.Equal("25.00", Calc.Press(form, "200 Enter 50 Tpct"));
            Assert.Equal("25.00", Calc.Press(form, "80 Enter 100 Dpct"));
            Assert.Equal("30.00", Calc.Press(form, "200 Enter 15 Ppct"));
            Assert.Equal(200, Module2.StackMain[1]);
            Calc.Press(form, "2 Enter 3 Div f Rnd");
            Assert.Equal(0.67, Module2.StackMain[0]);
        }

        [Fact]
        public void MathFunctionsOutsideTheirDomainShowError0()
        {
            var form = Calc.Open();
            // Each case gives error 0: 1/0, the root and the fractional power of a negative
            // number, ln 0, 0^0, percentages of a zero base, a non-integer factorial, and 171!,
            // which is past double's range.
            foreach (string keys in new[] { "0 Recipx", "1 Chs g SqrtX", "0 g Ln", "0 Enter 0 YpowX", "2 Chs Enter 0.5 YpowX",
                                            "0 Enter 5 Tpct", "0 Enter 5 Dpct", "2.5 g Factn", "171 g Factn" })
            {
                Calc.Press(form, keys);
                Calc.AssertError(form, 0);
            }
            Assert.Equal("8.00", Calc.Press(form, "2 Chs Enter 3 YpowX Chs"));
        }

        [Fact]
        public void StorageRegistersStoreRecallAndDoArithmetic()
        {
            var form = Calc.Open();
            Calc.Press(form, "5 Sto 1 7 Sto . 3");
            Assert.Equal(5, Module2.StackRegister[1]);
            Assert.Equal(7, Module2.StackRegister[13]);
            Calc.Press(form, "Sto");
            Assert.Equal("STO", form.lbl_Sto_Rcl.Text);
            Calc.Press(form, "Sto");
            Assert.Equal("", form.lbl_Sto_Rcl.Text);
            Assert.Equal("5.00", Calc.Press(form, "Rcl 1"));
            // R1 goes 5+2=7, then ×3=21, then -1=20, and R.3 goes 7/4=1.75. Rcl Mul then gives
            // 3×20=60 without changing R1.
            Calc.Press(form, "2 Sto Add 1 3 Sto Mul 1 1 Sto Minus 1 4 Sto Div . 3");
            Assert.Equal(20, Module2.StackRegister[1]);
            Assert.Equal(1.75, Module2.StackRegister[13]);
            Assert.Equal("60.00", Calc.Press(form, "3 Rcl Mul 1"));
            Calc.Press(form, "0 Sto Div 1");
            Calc.AssertError(form, 0);
            Assert.Equal(20, Module2.StackRegister[1]);
            Calc.Press(form, "f Reg");
            Assert.Equal(0, Module2.StackRegister[1]);
            Assert.Equal(0, Module2.StackRegister[13]);
        }
    }
}
