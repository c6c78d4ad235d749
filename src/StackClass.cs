/*
 * Keeps a four-level stack of doubles (X, Y, Z and T in slots 0 to 3) and a fifth slot, index 4,
 * in the static array Module2.StackMain, and provides reads, pushes, drops and rotations of those
 * slots. No stack values are held in the class itself; every method reads and writes the shared
 * static arrays, so changes are visible at once to any other code using Module2. The Error methods
 * take a numeric code, check the operands that code needs in StackMain, StackStats, StackFinance
 * or StackCashFlow, and return true when those operands are out of range; a code with no matching
 * case returns false.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace CalbeZo
{
    public class StackClass
    {
        /// <summary>
        /// Scratch value overwritten by SwapXY, the rotations and Error0, so it holds nothing
        /// meaningful between calls.
        /// </summary>
        public double temp;
        /// <summary>
        /// Loop counter for Error7, kept as a double field and rounded to an int index on each use.
        /// </summary>
        public double i;

        public void XToL()
        {
            Module2.StackMain[4] = Module2.StackMain[0];
        }

        public string DisplayL()
        {
            return Conversions.ToString(Module2.StackMain[4]);
        }

        public string DisplayX()
        {
            return Conversions.ToString(Module2.StackMain[0]);
        }

        public double ReturnX()
        {
            return Module2.StackMain[0];
        }

        public double ReturnY()
        {
            return Module2.StackMain[1];
        }

        public double ReturnZ()
        {
            return Module2.StackMain[2];
        }

        public double ReturnT()
        {
            return Module2.StackMain[3];
        }

        public string ReplaceRegisterX(string str)
        {
            Module2.StackMain[0] = Conversions.ToDouble(str);
            return Conversions.ToString(Module2.StackMain[0]);
        }

        /// <summary>
        /// Copies from the top down so each slot is read before it is overwritten; the old T is
        /// lost and X keeps its value, leaving it in both X and Y. Assigning bottom-up would copy X
        /// into every slot.
        /// </summary>
        public void PushStack()
        {
            Module2.StackMain[3] = Module2.StackMain[2];
            Module2.StackMain[2] = Module2.StackMain[1];
            Module2.StackMain[1] = Module2.StackMain[0];
        }

        /// <summary>
        /// Shifts Z into Y and T into Z without touching X or T, so T ends up in both Z and T.
        /// </summary>
        public void DropStack()
        {
            Module2.StackMain[1] = Module2.StackMain[2];
            Module2.StackMain[2] = Module2.StackMain[3];
        }

        public double ClearX()
        {
            Module2.StackMain[0] = 0;
            return Module2.StackMain[0];
        }

        public double SwapXY()
        {
            temp = Module2.StackMain[0];
            Module2.StackMain[0] = Module2.StackMain[1];
            Module2.StackMain[1] = temp;
            return Module2.StackMain[0];
        }

        /// <summary>
        /// Moves Y into X, then DropStack shifts the rest down. For example X=1, Y=2, Z=3, T=4
        /// gives 2, 3, 4, 4.
        /// </summary>
        public double DropX()
        {
            Module2.StackMain[0] = Module2.StackMain[1];
            this.DropStack();
            return Module2.StackMain[0];
        }

        /// <summary>
        /// Rotates the lower three slots and leaves T alone. For example X=1, Y=2, Z=3 gives X=3,
        /// Y=1, Z=2.
        /// </summary>
        public double RotateX()
        {
            temp = Module2.StackMain[2];
            Module2.StackMain[2] = Module2.StackMain[1];
            Module2.StackMain[1] = Module2.StackMain[0];
            Module2.StackMain[0] = temp;
            return Module2.StackMain[0];
        }

        /// <summary>
        /// Pushes the stack and puts the old Y in X. For example X=1, Y=2, Z=3, T=4 gives X=2, Y=1,
        /// Z=2, T=3, and the old T is lost.
        /// </summary>
        public double OverX()
        {
            temp = Module2.StackMain[1];
            Module2.StackMain[3] = Module2.StackMain[2];
            Module2.StackMain[2] = Module2.StackMain[1];
            Module2.StackMain[1] = Module2.StackMain[0];
            Module2.StackMain[0] = temp;
            return Module2.StackMain[0];
        }

        /// <summary>
        /// For example 1, 2, 3, 4 becomes 2, 3, 4, 1, with the old X moving to T.
        /// </summary>
        public double RDownX()
        {
            temp = Module2.StackMain[0];
            Module2.StackMain[0] = Module2.StackMain[1];
            Module2.StackMain[1] = Module2.StackMain[2];
            Module2.StackMain[2] = Module2.StackMain[3];
            Module2.StackMain[3] = temp;
            return Module2.StackMain[0];
        }

        /// <summary>
        /// The reverse of RDownX: 1, 2, 3, 4 becomes 4, 1, 2, 3.
        /// </summary>
        public double RUpX()
        {
            temp = Module2.StackMain[3];
            Module2.StackMain[3] = Module2.StackMain[2];
            Module2.StackMain[2] = Module2.StackMain[1];
            Module2.StackMain[1] = Module2.StackMain[0];
            Module2.StackMain[0] = temp;
            return Module2.StackMain[0];
        }

        public object SetX(double value)
        {
            Module2.StackMain[0] = value;
            return null;
        }

        public bool Error0(int value)
        {
            switch (value)
            {
                case 19:
                    if (Module2.StackMain[0] < 0)
                        return true;
                    break;
                case 10:
                    if (Module2.StackMain[0] <= 0)
                        return true;
                    break;
                case 15:
                    temp = Math.Floor(Math.Abs(Module2.StackMain[0]));
                    // Because & binds tighter than |, this reads as (Y == 0 and X <= 0) or (Y < 0
                    // and X above its floored magnitude). For example Y=-8 and X=2.5 give temp=2
                    // and 0.5 > 0, so the result is true.
                    if (Module2.StackMain[1] == 0 & Module2.StackMain[0] <= 0 | Module2.StackMain[1] < 0 & Module2.StackMain[0] - temp > 0)
                        return true;
                    break;
                case 86:
                    if (Module2.StackMain[1] == 0)
                        return true;
                    break;
                case 87:
                    if (Module2.StackMain[1] == 0)
                        return true;
                    break;
                case 66:
                    if (Module2.StackMain[0] == 0)
                        return true;
                    break;
                case 30:
                    temp = Math.Floor(Math.Abs(Module2.StackMain[0]));
                    // True if X is negative, has a fractional part or exceeds 170. For example X=5
                    // passes, while X=171 or X=4.5 fails.
                    if (Module2.StackMain[0] < 0 | Module2.StackMain[0] - temp > 0 | Module2.StackMain[0] > 170)
                        return true;
                    break;
                case 1001:
                    if (Module2.StackMain[0] == 0)
                        return true;
                    break;
            }

            return false;
        }

        public bool Error1(double value)
        {
            bool result = default;
            // A zero value falls through both branches and returns false.
            if (Math.Sign(value) < 0)
            {
                // Flags a nonzero value whose magnitude is no more than double.Epsilon, the
                // smallest positive double, or is at or beyond the double limits. Infinities are
                // included, since they compare beyond MaxValue.
                if (value >= -double.Epsilon | value <= double.MinValue)
                    result = true;
            }
            else if (Math.Sign(value) > 0)
            {
                if (value <= double.Epsilon | value >= double.MaxValue)
                    result = true;
            }
            return result;
        }

        public bool Error2(int fid)
        {
            switch (fid)
            {
                case 20:
                    if (Module2.StackStats[0] == 0)
                        return true;
                    break;
                case 23:
                    if (Module2.StackStats[1] == 0)
                        return true;
                    break;
                case 27:
                    // True for fewer than two entries in StackStats[0], or when either [0]*[2] -
                    // [1]² or [0]*[4] - [3]² is negative. For example [0]=3, [1]=6, [2]=12 gives
                    // 36 - 36 = 0, which passes.
                    if (Module2.StackStats[0] == 0 | Module2.StackStats[0] == 1 | Module2.StackStats[0] * Module2.StackStats[2] - Math.Pow(Module2.StackStats[1], 2.0) < 0 | Module2.StackStats[0] * Module2.StackStats[4] - Math.Pow(Module2.StackStats[3], 2.0) < 0)
                        return true;
                    break;
                case 28:
                    // Fails when StackStats[0] is zero or when [0]*[3] - [1]² is exactly zero.
                    if (Module2.StackStats[0] == 0 | Module2.StackStats[0] * Module2.StackStats[3] - Math.Pow(Module2.StackStats[1], 2.0) == 0)
                        return true;
                    break;
                case 40:
                    if (Module2.StackStats[0] == 0 | Module2.StackStats[0] * Module2.StackStats[4] - Math.Pow(Module2.StackStats[3], 2.0) == 0)
                        return true;
                    break;
            }

            return false;
        }

        public bool Error4(int value, int val1)
        {
            switch (value)
            {
                case 1:
                    if (val1 > 400)
                        return true;
                    break;
                case 2:
                    // Any val1 above Module2.int_PrgmCount is rejected; val1 equal to the count
                    // passes.
                    if (val1 > Module2.int_PrgmCount)
                        return true;
                    break;
            }

            return false;
        }

        public bool Error5(int fid)
        {
            switch (fid)
            {
                case 61:
                    // Fails if StackFinance[4] equals [5]*[2] exactly, or if [2] is below -100.
                    if (Module2.StackFinance[4] == Module2.StackFinance[5] * Module2.StackFinance[2] | Module2.StackFinance[2] < -100)
                        return true;
                    break;
                case 62:
                    if (Module2.StackFinance[4] == 0 & Module2.StackFinance[1] < 0)
                        return true;
                    break;
                case 63:
                    if (Module2.StackFinance[2] < -100)
                        return true;
                    break;
                case 64:
                    if (Module2.StackFinance[1] == 0 | Module2.StackFinance[2] == 0 | Module2.StackFinance[2] < -100)
                        return true;
                    break;
                case 65:
                    if (Module2.StackFinance[2] < -100)
                        return true;
                    break;
                case 77:
                    // X must be a positive whole number. For example X=3 passes, while 0 or 2.5
                    // fails.
                    if (Module2.StackMain[0] <= 0 | Math.Abs(Module2.StackMain[0]) - Math.Floor(Math.Abs(Module2.StackMain[0])) > 0)
                        return true;
                    break;
                case 82:
                    if (Module2.StackFinance[2] < -100)
                        return true;
                    break;
                case 94:
                    // Requires StackFinance[1] in the range (0, 1e11] and X a positive whole
                    // number.
                    if (Module2.StackFinance[1] <= 0 | Module2.StackFinance[1] > 100000000000.0 | Module2.StackMain[0] <= 0 | Math.Abs(Module2.StackMain[0]) - Math.Floor(Math.Abs(Module2.StackMain[0])) > 0)
                        return true;
                    break;
                case 95:
                    if (Module2.StackFinance[1] <= 0 | Module2.StackFinance[1] > 100000000000.0 | Module2.StackMain[0] <= 0 | Math.Abs(Module2.StackMain[0]) - Math.Floor(Math.Abs(Module2.StackMain[0])) > 0)
                        return true;
                    break;
                case 96:
                    if (Module2.StackFinance[1] <= 0 | Module2.StackFinance[1] > 100000000000.0 | Module2.StackMain[0] <= 0 | Math.Abs(Module2.StackMain[0]) - Math.Floor(Math.Abs(Module2.StackMain[0])) > 0)
                        return true;
                    break;
                case 100:
                    if (Module2.StackFinance[4] < 0)
                        return true;
                    break;
            }

            return false;
        }

        public bool Error7(int fid)
        {
            i = 0.0;
            int negativeCount = default;
            int positiveCount = default;
            do
            {
                // Counts the signs of StackCashFlow entries 0 to 100 inclusive, 101 slots in all;
                // zero entries are counted in neither tally.
                if (Math.Sign(Module2.StackCashFlow[(int)Math.Round(i)]) < 0)
                    negativeCount++;
                else if (Math.Sign(Module2.StackCashFlow[(int)Math.Round(i)]) > 0)
                    positiveCount++;
                i += 1.0;
            }
            while (i <= 100.0);
            // Valid only when there is at least one negative and one positive entry. For example
            // {-100, 30, 80, then zeros} gives one negative and two positives and returns false.
            if (negativeCount < 1 | positiveCount < 1)
                return true;
            return false;
        }
    }
}
