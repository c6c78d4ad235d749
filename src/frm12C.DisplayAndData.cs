/*
 * Keeps the calculator's display text box in step with the first stack value, and saves and
 * restores the calculator's state in a plain text file with one value per line. Typing into txtval
 * raises txtval_TextChanged, which parses the text into StackMain[0] and refreshes the label; it
 * also accepts text that ends in an exponent marker or a minus sign. Func_Prefix turns the same
 * text into a ten-digit string for txtdate. Load_Data and Save_Data walk one fixed order of
 * settings, stacks and program arrays, so a file only reads back correctly while both keep that
 * order. The counters j and k are not locals, and every method here resets them before its loops.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace CalbeZo
{
    public partial class frm12C : Form
    {
        /// <summary>
        /// Builds a ten-digit string in txtdate from the digits of txtval, then refreshes the
        /// label. Example: for "0.05E2" the leading '0' is dropped and the '.' ends the zero run.
        /// Then "05" is collected, reading stops at 'E', and padding gives "0500000000".
        /// </summary>
        private void Func_Prefix()
        {
            var arr_Entry = new char[21];
            var arr_Digits = new char[11];
            bool bool_PastZeros;
            // ToCharArray replaces the 21-slot array, so the loop bound follows the text length
            // rather than 21.
            arr_Entry = txtval.Text.ToCharArray();
            k = 0;
            bool_PastZeros = false;
            j = 0;
            // UBound gives the last index, which is -1 for empty text, so the loop is skipped and
            // all ten digits are padded with '0'.
            while (j <= Information.UBound(arr_Entry, 1))
            {
                // Any character other than '0', including '.' or '-', ends the leading-zero run
                // for the rest of the text.
                if (Operators.CompareString(Conversions.ToString(arr_Entry[j]), "0", false) != 0)
                    bool_PastZeros = true;
                // Reading stops at the exponent marker or once 10 digits are held. Because k is
                // checked before a digit is stored, arr_Digits never gets more than 10 of its 11
                // slots filled.
                if (Operators.CompareString(Conversions.ToString(arr_Entry[j]), "E", false) == 0 || k > 9)
                {
                    break;
                }

                // Leading zeros are dropped, because bool_PastZeros only turns true at the first
                // character that is not '0'. Separators are skipped, so "4.102004" collects the
                // digits 4102004.
                if (Versioned.IsNumeric(arr_Entry[j]) && bool_PastZeros)
                {
                    arr_Digits[k] = arr_Entry[j];
                    k++;
                }

                j++;
            }

            // Example: "4.102004" leaves k at 7, so slots 7 to 9 are filled and the result is
            // "4102004000".
            if (k < 10)
            {

                // date 10 digits only: 04.10.2004, or 10.04.2004
                j = k;
                while (j <= 9)
                {
                    arr_Digits[j] = '0';
                    j++;
                }
            }

            // Cleared first because the loop appends; slots 0 to 9 are always filled, and the
            // eleventh slot is never shown.
            txtdate.Text = "";
            j = 0;
            do
            {
                txtdate.Text = txtdate.Text + Conversions.ToString(arr_Digits[j]);
                j++;
            }
            while (j <= 9);

            // to avoid the error that shows up during the function
            if (Environment.OSVersion.Version.Major >= 4)
            {
                // Both branches only count upward and raise k by the loop count, so k no longer
                // holds the digit count after this point.
                j = 0;
                do
                {
                    k++;
                    j++;
                }
                while (j <= 10000000);
            }
            else
            {
                j = 0;
                do
                {
                    k++;
                    j++;
                }
                while (j <= 500000);
            }

            Show_Label(txtval.Text);
        }

        /// <summary>
        /// Parses the display text into StackMain[0] on each edit, tolerating text that is still
        /// being typed.
        /// </summary>
        private void txtval_TextChanged(object sender, EventArgs e)
        {
            lbl_Beg_End.Focus();
            if (Operators.CompareString(txtval.Text, ".", false) == 0)
                txtval.Text = "0.";
            // InStr returns the 1-based position of the first 'E', so it equals the length only
            // when that 'E' is the last character. The Len > 0 guard stops empty text from
            // matching, because InStr returns 0 then. Example: "1.5E" is parsed as "1.5E0", giving
            // 1.5.
            if (Strings.Len(txtval.Text) == Strings.InStr(txtval.Text, "E", CompareMethod.Binary) && Strings.Len(txtval.Text) > 0)
                Module2.StackMain[0] = Conversions.ToDouble(txtval.Text + "0");
            else if (Strings.Len(txtval.Text) == Strings.InStr(Strings.Len(txtval.Text), txtval.Text, "-", CompareMethod.Binary) && Strings.Len(txtval.Text) > 1)
                Module2.StackMain[0] = Conversions.ToDouble(txtval.Text + "0");
            else if (Operators.CompareString(txtval.Text, "-", false) == 0 || Operators.CompareString(txtval.Text, "", false) == 0)
            {
                // Assigning "0" re-enters this handler, which then stores 0 in StackMain[0];
                // status 2 is the cleared state, as in Load_Data.
                txtval.Text = "0";
                int_Status = 2;
            }
            else
            {
                Module2.StackMain[0] = Conversions.ToDouble(txtval.Text);
            }

            Show_Label(txtval.Text);
        }

        private void txtdate_GotFocus(object sender, EventArgs e)
        {
            lbl_Beg_End.Focus();
        }

        private void txtdate_TextChanged(object sender, EventArgs e)
        {
            lbl_Beg_End.Focus();
        }

        /// <summary>
        /// A missing file is created empty and the defaults are set only in memory; nothing is
        /// written until Save_Data runs.
        /// </summary>
        public void Load_Data()
        {
            // Here's where we load the user's settings from data file or if the file does not exist, initialize a 12C wiith defaults
            if (!System.IO.File.Exists(path))
            {
                var w = System.IO.File.CreateText(path);
                w.Flush();
                w.Close();

                // Define the settings at usage level
                int_RpnAlg = 0; // RPN by default
                // Setting txtval raises txtval_TextChanged, which writes StackMain[0]; the stack
                // zeroing below runs afterwards and overrides it.
                txtval.Text = "0";
                int_DateMode = 0;
                Module2.CashCounter = 0;
                Module2.int_PrgmCount = 0;
                int_Status = 2; // cleared
                Module2.int_BegEnd = 0; // End
                Module2.DecP = 2; // Decimal Setting = 2
                Module2.bool_Scientific = false; // Scientific Notation

                // Main stack
                j = 0;
                do
                {
                    Module2.StackMain[j] = 0d;
                    j++;
                }
                while (j <= 3);

                // finance value stack
                j = 0;
                do
                {
                    Module2.StackFinance[j] = 0d;
                    j++;
                }
                while (j <= 5);

                // abc stack
                j = 0;
                do
                {
                    Module2.StackRegister[j] = 0d;
                    j++;
                }
                while (j <= 19);

                // cash flows
                j = 0;
                do
                {
                    Module2.StackCashFlow[j] = 0d;
                    j++;
                }
                while (j <= 100);
                // Program steps use indices 1 to 400; index 0 is never reset, read or saved.
                j = 1;

                // program
                do
                {
                    arr_Prgm[j] = 0;
                    j++;
                }
                while (j <= 400);
            }
            // Retrieve the Settings from the State file and put the settings into the design
            else
            {
                // Reads in the order Save_Data writes: nine settings lines, then 4 main, 6
                // finance, 20 register, 101 cash-flow and 400 program values. After those come two
                // values per goto entry and two per store/recall entry.
                var r = new System.IO.StreamReader(path);
                int_RpnAlg = Conversions.ToInteger(r.ReadLine());
                // The stack read below later replaces the StackMain[0] value that this
                // assignment's TextChanged handler parsed.
                txtval.Text = r.ReadLine();
                int_DateMode = Conversions.ToInteger(r.ReadLine());
                Module2.CashCounter =  Conversions.ToInteger(r.ReadLine());
                Module2.int_PrgmCount = Conversions.ToInteger(r.ReadLine());
                int_Status = Conversions.ToInteger(r.ReadLine());
                Module2.int_BegEnd = Conversions.ToInteger(r.ReadLine());
                Module2.DecP = Conversions.ToInteger(r.ReadLine());
                // Any nonzero value turns scientific notation on.
                if (Conversions.ToInteger(r.ReadLine()) == 0)
                    Module2.bool_Scientific = false;
                else
                {
                    Module2.bool_Scientific = true;
                }

                // main stack read
                j = 0;
                do
                {
                    Module2.StackMain[j] = Conversions.ToDouble(r.ReadLine());
                    j++;
                }
                while (j <= 3);

                // read the finance stack
                j = 0;
                do
                {
                    Module2.StackFinance[j] = Conversions.ToDouble(r.ReadLine());
                    j++;
                }
                while (j <= 5);

                // read the register stack
                j = 0;
                do
                {
                    Module2.StackRegister[j] = Conversions.ToDouble(r.ReadLine());
                    j++;
                }
                while (j <= 19);

                // read the cashflow stack
                j = 0;
                do
                {
                    Module2.StackCashFlow[j] = Conversions.ToDouble(r.ReadLine());
                    j++;
                }
                while (j <= 100);

                // read the program steps
                j = 1;
                do
                {
                    arr_Prgm[j] = (int)Math.Round(Conversions.ToDouble(r.ReadLine()));
                    j++;
                }
                while (j <= 400);

                // read the goto array
                int gotoCount = Module2.int_PrgmCount;
                // The row count comes from int_PrgmCount, read earlier. Example: with a count of
                // 3, rows 0 to 3 take 8 lines, and the store/recall block follows with another 8.
                for (j = 0; j <= gotoCount; j++)
                {
                    k = 0;
                    do
                    {
                        arr_Goto[j, k] = Conversions.ToInteger(r.ReadLine());
                        k++;
                    }
                    while (k <= 1);
                }

                // read the store or recall array
                int stoRclCount = Module2.int_PrgmCount;
                for (j = 0; j <= stoRclCount; j++)
                {
                    k = 0;
                    do
                    {
                        arr_StoRcl[j, k] = Conversions.ToInteger(r.ReadLine());
                        k++;
                    }
                    while (k <= 1);
                }

                r.Close();
            }

            // Indicators and label are refreshed after both branches, so they show either the
            // loaded state or the defaults.
            Act_DActStatusIndicators();
            Show_Label(txtval.Text);
        }

        /// <summary>
        /// CreateText replaces any existing file. Each value goes on its own line in the order
        /// Load_Data reads them, so adding or moving a field needs the same change in both methods.
        /// </summary>
        public void Save_Data()
        {

            // Writes the calculator state to the data file
            System.IO.StreamWriter w = System.IO.File.CreateText(path);
            w.WriteLine(Conversions.ToString(int_RpnAlg));
            w.WriteLine(txtval.Text);
            w.WriteLine(Conversions.ToString(int_DateMode));
            w.WriteLine(Conversions.ToString(Module2.CashCounter));
            w.WriteLine(Conversions.ToString(Module2.int_PrgmCount));
            w.WriteLine("2"); // status is always saved as 2, that is, cleared
            w.WriteLine(Conversions.ToString(Module2.int_BegEnd));
            w.WriteLine("2"); // decimal places are always saved as 2
            // The scientific flag is always saved as 0, so scientific notation is off after a
            // reload.
            w.WriteLine("0");

            // main stack list 0-3
            j = 0;
            do
            {
                w.WriteLine(Conversions.ToString(Module2.StackMain[j]));
                j++;
            }
            while (j <= 3);

            // finance variables stack
            j = 0;
            do
            {
                w.WriteLine(Conversions.ToString(Module2.StackFinance[j]));
                j++;
            }
            while (j <= 5);

            // register for the variables A-E, R1-R9
            j = 0;
            do
            {
                w.WriteLine(Conversions.ToString(Module2.StackRegister[j]));
                j++;
            }
            while (j <= 19);

            // list of the cash stack
            j = 0;
            do
            {
                w.WriteLine(Conversions.ToString(Module2.StackCashFlow[j]));
                j++;
            }
            while (j <= 100);

            // program steps
            j = 1;
            do
            {
                w.WriteLine(Conversions.ToString(arr_Prgm[j]));
                j++;
            }
            while (j <= 400);

            // goto array
            int gotoCount = Module2.int_PrgmCount;
            // Rows 0 through int_PrgmCount are written, matching the count saved as the fifth
            // entry, which Load_Data uses to know how many rows to read.
            for (j = 0; j <= gotoCount; j++)
            {
                k = 0;
                do
                {
                    w.WriteLine(Conversions.ToString(arr_Goto[j, k]));
                    k++;
                }
                while (k <= 1);
            }

            // store or recall array
            int stoRclCount = Module2.int_PrgmCount;
            for (j = 0; j <= stoRclCount; j++)
            {
                k = 0;
                do
                {
                    w.WriteLine(Conversions.ToString(arr_StoRcl[j, k]));
                    k++;
                }
                while (k <= 1);
            }

            // Flushing before Close makes sure the buffered lines reach the file.
            w.Flush();
            w.Close();
        }
    }
}
