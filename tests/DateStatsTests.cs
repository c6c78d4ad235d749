/*
 * Checks the date, day-count and statistics keys through the keypad, reading results from the
 * display text and from Module2's stack and registers; each test opens its own calculator in a
 * fresh folder.
 */
using System;
using Xunit;

namespace CalbeZo.Tests
{
    public class DateStatsTests
    {
        [Fact]
        public void DateAddsDaysAndGivesTheWeekday()
        {
            var form = Calc.Open();
            // 14 May 2024 plus 30 days is 13 June 2024, a Thursday, shown with weekday 4; in D.MY
            // mode X holds the date as 13.062024.
            Assert.Equal("13,06,2024 4", Calc.Press(form, "14.052024 Enter 30 g Date"));
            Assert.Equal(13.062024, Module2.StackMain[0]);
            Assert.Equal("01,03,2024 5", Calc.Press(form, "28.022024 Enter 2 g Date"));
            Calc.Press(form, "g MDY");
            Assert.Equal("", form.lbl_Dmy_Mdy.Text);
            // In M.DY mode 5.142024 is May 14, so the same sum shows the month first.
            Assert.Equal("06,13,2024 4", Calc.Press(form, "5.142024 Enter 30 g Date"));
            Calc.Press(form, "31.022024 Enter 5 g Date");
            Calc.AssertError(form, 8);
        }

        [Fact]
        public void DaysBetweenDatesAcrossALeapFebruary()
        {
            var form = Calc.Open();
            // Datediff leaves the actual day count in X and the 30/360 count in Y, and across the
            // leap February both are 60. From 28 Feb the actual count is 2, but 30/360 gives
            // (3-2)*30+(1-28)=3; from 31 Jan the 31 is taken as 30, giving 60-29=31.
            Assert.Equal("60.00", Calc.Press(form, "1.012024 Enter 1.032024 g Datediff"));
            Assert.Equal(60, Module2.StackMain[0]);
            Assert.Equal(60, Module2.StackMain[1]);
            Assert.Equal("2.00", Calc.Press(form, "28.022024 Enter 1.032024 g Datediff"));
            Assert.Equal(3, Module2.StackMain[1]);
            Calc.Press(form, "31.012024 Enter 1.032024 g Datediff");
            Assert.Equal(31, Module2.StackMain[1]);
            Assert.Equal("365.00", Calc.Press(form, "1.032023 Enter 29.022024 g Datediff"));
            Calc.Press(form, "1.012024 Enter 32.012024 g Datediff");
            Calc.AssertError(form, 8);
        }

        [Fact]
        public void StatisticsFromSummedPairs()
        {
            var form = Calc.Open();
            // Pairs are keyed as y Enter x: (1,2), (2,4) and (9,9). Removing (9,9) leaves n=2 on
            // the display, and adding (3,6) gives x values 1,2,3 and y values 2,4,6, so y=2x.
            Calc.Press(form, "2 Enter 1 SumE+ 4 Enter 2 SumE+ 9 Enter 9 SumE+");
            Assert.Equal("2.00", Calc.Press(form, "9 Enter 9 g SumE-"));
            Calc.Press(form, "6 Enter 3 SumE+");
            Assert.Equal("2.00", Calc.Press(form, "g Meanx"));
            Assert.Equal(4, Module2.StackMain[1]);
            Assert.Equal("1.00", Calc.Press(form, "g sd"));
            Assert.Equal(2, Module2.StackMain[1], 9);
            Assert.Equal("8.00", Calc.Press(form, "4 g Yr"));
            Assert.Equal(1, Module2.StackMain[1], 9);
            Assert.Equal("3.00", Calc.Press(form, "6 g Xr"));
            // The weighted mean is Σxy/Σx = 28/6 = 4.67.
            Assert.Equal("4.67", Calc.Press(form, "g Xw"));
        }

        [Fact]
        public void StatisticsWithoutEnoughDataShowError2()
        {
            var form = Calc.Open();
            foreach (string keys in new[] { "g Meanx", "g Xw", "1 SumE+ g sd", "g Yr" })
            {
                Calc.Press(form, keys);
                Calc.AssertError(form, 2);
            }
            Calc.Press(form, "2 SumE+ f Cle");
            Assert.Equal(0, Module2.StackRegister[1]);
        }

        [Fact]
        public void NormalDistributionAndItsInverse()
        {
            var form = Calc.Open();
            Calc.Press(form, "1.96 g Nz");
            Assert.Equal(0.9750, Math.Round(Module2.StackMain[0], 4));
            Assert.Equal(0.0250, Math.Round(Module2.StackMain[1], 4));
            Assert.Equal("1.96", Calc.Press(form, "0.975 g Z"));
            Assert.Equal("-1.64", Calc.Press(form, "0.05 g Z"));
        }
    }
}
