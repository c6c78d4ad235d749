/*
 * Drives the time-value, cash-flow, interest, amortization, bond and depreciation keys, and checks
 * the display text, the stack and the finance registers. StackFinance[1] to [5] are n, i, PV, PMT
 * and FV, as the register window names them.
 */
using Xunit;

namespace CalbeZo.Tests
{
    public class FinanceTests
    {
        [Fact]
        public void TimeValueOfMoneyStoresRecallsAndSolves()
        {
            var form = Calc.Open();
            // -1000 at 5% over 10 periods grows to 1000 × 1.05^10 = 1,628.89; pressing a finance
            // key with no new entry then shows its stored value.
            Assert.Equal("1,628.89", Calc.Press(form, "10 N 5 I 1000 Chs Pv 0 Pmt Fv"));
            Assert.Equal("-1,000.00", Calc.Press(form, "Pv"));
            Assert.Equal("5.00", Calc.Press(form, "I"));
            Assert.Equal("10.00", Calc.Press(form, "N"));
            Assert.Equal("1,628.89", Calc.Press(form, "Rcl Fv"));

            // 12x multiplies by 12 into n (30 years becomes 360 months) and 12/ divides into i (6%
            // becomes 0.5%). PMT in BEGIN mode is the END payment divided by 1.005: 599.55/1.005 =
            // 596.57.
            Assert.Equal("360.00", Calc.Press(form, "f Fin 30 g 12x"));
            Assert.Equal("0.50", Calc.Press(form, "6 g 12/"));
            Assert.Equal("-599.55", Calc.Press(form, "100000 Pv Pmt"));
            Assert.Equal("-596.57", Calc.Press(form, "g Beg Pmt"));
            Assert.Equal("BEGIN", form.lbl_Beg_End.Text);
            Calc.Press(form, "g End");
            Assert.Equal("", form.lbl_Beg_End.Text);
        }

        [Fact]
        public void UnsolvableTimeValueShowsError5()
        {
            var form = Calc.Open();
            Calc.Press(form, "0 Pmt N");
            Calc.AssertError(form, 5);
            Calc.Press(form, "0 f Amort");
            Calc.AssertError(form, 5);
            // All of these flows are positive, so there is no sign change and no rate solves them.
            Calc.Press(form, "10 N 100 Pv 10 Pmt 100 Fv I");
            Calc.AssertError(form, 5);
        }

        [Fact]
        public void CashFlowsGiveNpvAndIrr()
        {
            var form = Calc.Open();
            // NPV at 10% is -1000 + 500/1.1 + 600/1.21 = -49.59. With Nj repeating 100 three
            // times, it is 100 × 2.4869 - 1000 = -751.31.
            Assert.Equal("-49.59", Calc.Press(form, "1000 Chs g Cfo 500 g Cfj 600 g Cfj 10 I f Npv"));
            Assert.Equal("6.39", Calc.Press(form, "f Irr"));
            Assert.Equal("-751.31", Calc.Press(form, "1000 Chs g Cfo 100 g Cfj 3 g Nj f Npv"));
        }

        [Fact]
        public void CashFlowErrors()
        {
            var form = Calc.Open();
            Calc.Press(form, "100 g Cfo 100 g Cfj f Irr");
            Calc.AssertError(form, 3);
            Calc.Press(form, "1 Chs g Cfo 2 g Cfj 2 Chs g Cfj f Irr");
            Calc.AssertError(form, 7);
            Calc.Press(form, "31 N f Npv");
            Calc.AssertError(form, 6);
            Calc.Press(form, "2.5 g Nj");
            Calc.AssertError(form, 6);
        }

        [Fact]
        public void SimpleInterestAndAmortization()
        {
            var form = Calc.Open();
            // 60 days at 7% on 450: 450×0.07×60/360 = 5.25 shows in X, 450 comes back in Y, and
            // the 365-day interest, 5.18, is in Z.
            Assert.Equal("5.25", Calc.Press(form, "60 N 7 I 450 Chs Pv f Int"));
            Assert.Equal(450, Module2.StackMain[1]);
            Assert.Equal(5.18, System.Math.Round(Module2.StackMain[2], 2));

            // In the first period the interest is 1000×1% = 10 and the principal is 100-10 = 90,
            // leaving a balance of 910 with n at 1. The next period's interest is 910×1% = 9.10.
            Assert.Equal("-10.00", Calc.Press(form, "f Fin 1000 Pv 1 I 100 Chs Pmt 1 f Amort"));
            Assert.Equal(-90, Module2.StackMain[1], 9);
            Assert.Equal(910, Module2.StackFinance[3], 9);
            Assert.Equal(1, Module2.StackFinance[1]);
            Assert.Equal("-9.10", Calc.Press(form, "1 f Amort"));
            Assert.Equal(2, Module2.StackFinance[1]);
        }

        [Fact]
        public void BondPriceAndYieldFromTwoDates()
        {
            var form = Calc.Open();
            Assert.Equal("86.41", Calc.Press(form, "8 I 6 Pmt 1.012024 Enter 1.012034 f Price"));
            Assert.Equal("6.38", Calc.Press(form, "90 Pv 5 Pmt 1.012024 Enter 1.012034 f Ytm"));
            Calc.Press(form, "30.022024 Enter 1.012034 f Ytm");
            Calc.AssertError(form, 8);
            Calc.Press(form, "30.022024 Enter 1.012034 f Price");
            Calc.AssertError(form, 8);
        }

        [Fact]
        public void Depreciation()
        {
            var form = Calc.Open();
            // Cost 10000, salvage 1000, life 5, year 2. Straight line gives 9000/5 = 1800 with
            // 5400 left; sum of years gives 9000×4/15 = 2400 with 3600 left; 200% declining
            // balance gives 10000×0.6×0.4 = 2400.
            Assert.Equal("1,800.00", Calc.Press(form, "10000 Pv 1000 Fv 5 N 2 f Sl"));
            Assert.Equal(5400, Module2.StackMain[1]);
            Assert.Equal("2,400.00", Calc.Press(form, "2 f Soyd"));
            Assert.Equal(3600, Module2.StackMain[1]);
            Assert.Equal("2,400.00", Calc.Press(form, "200 I 2 f Db"));
            Calc.Press(form, "2.5 f Sl");
            Calc.AssertError(form, 5);
        }
    }
}
