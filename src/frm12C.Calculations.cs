/*
 * Carries out frm12C's calculator work: arithmetic on registers, showing and inserting program
 * lines, RPN and algebraic operators, finance, the normal distribution and dates. Inputs come from
 * the Stack object, Module2's register, finance and cash-flow arrays, and the form's text boxes.
 * Results go back through Write_Text and Stack pushes. The fields str_temp, int_temp and dbl_temp
 * are shared scratch; formatstringtodate and CalculateYTM overwrite str_temp, which the register
 * and program-line code also read. Dates go from ValidateDate through formatstringtodate to
 * AddDate or SubDate, and "ERROR 8" travels back as a return value. In the interest and
 * amortization code, StackFinance slot 1 is the period count, 2 a percent rate, 3 the present
 * value or balance, 4 the payment and 5 the future value.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace CalbeZo
{
	public partial class frm12C : System.Windows.Forms.Form
	{
		/// <summary>
		/// Pushes the stack, then writes to X either the register named in str_temp or "register op
		/// X". A leading "." selects 10 plus the next digit, so ".3" reads StackRegister[13] and
		/// "4" reads StackRegister[4]. Only one digit after the dot is read.
		/// </summary>
		private void Recall_UserRegister()
		{

			//	Here value = either a number (0..9) or a "." followed by a number, e.g. (".1")
			//	Higher registers can also be accessed, e.g. 14 would be r4


			Stack.PushStack();

			// int_StoreOperator holds the fid that BasicOperators records while int_Status is 3 or
			// 4. Codes 12–15 mean +, −, × and ÷, in the same order EvaluateOperands uses.
			if (int_StoreOperator == 12 | int_StoreOperator == 13 | int_StoreOperator == 14 | int_StoreOperator == 15) {

//	519	Performing "plus"

				switch (int_StoreOperator) {
					case 12:
						if (Strings.InStr(1, str_temp, ".", CompareMethod.Binary) == 1) {
							int_temp = Conversions.ToInteger(Strings.Mid(str_temp, 2, 1));
							Write_Text((Module2.StackRegister[int_temp + 10] + Stack.ReturnX()));
						} else {
							int_temp = Conversions.ToInteger(str_temp);
							Write_Text((Module2.StackRegister[int_temp] + Stack.ReturnX()));
						}
						break;

//	569	Performing "minus"

					case 13:
						if (Strings.InStr(1, str_temp, ".", CompareMethod.Binary) == 1) {
							int_temp = Conversions.ToInteger(Strings.Mid(str_temp, 2, 1));
							// The register is the left operand: with register 5 holding 10 and X
							// reading 3, the result is 7.
							Write_Text((Module2.StackRegister[int_temp + 10] - Stack.ReturnX()));
						} else {
							int_temp = Conversions.ToInteger(str_temp);
							Write_Text((Module2.StackRegister[int_temp] - Stack.ReturnX()));
						}
						break;

//	618	Performing "times"

					case 14:
						if (Strings.InStr(1, str_temp, ".", CompareMethod.Binary) == 1) {
							int_temp = Conversions.ToInteger(Strings.Mid(str_temp, 2, 1));
							Write_Text((Module2.StackRegister[int_temp + 10] * Stack.ReturnX()));
							
						} else {
							int_temp = Conversions.ToInteger(str_temp);
							Write_Text((Module2.StackRegister[int_temp] * Stack.ReturnX()));
						}
						break;

//	670	Performing division

					case 15:
						// The error check runs before any register is read. When it reports an
						// error, int_Status is set to 1 and nothing is written.
						if (Conversions.ToBoolean(Check_Errors(15))) {
							int_Status = 1;
							return;
						}

						if (Strings.InStr(1, str_temp, ".", CompareMethod.Binary) == 1) {
							int_temp = Conversions.ToInteger(Strings.Mid(str_temp, 2, 1));
							Write_Text((Module2.StackRegister[int_temp + 10] / Stack.ReturnX()));
						} else {
							int_temp = Conversions.ToInteger(str_temp);
							Write_Text((Module2.StackRegister[int_temp] / Stack.ReturnX()));
						}
						break;
				}

			} else {

//	720	Perform Store or Recall

				if (Strings.InStr(1, str_temp, ".", CompareMethod.Binary) == 1) {
					int_temp = Conversions.ToInteger(Strings.Mid(str_temp, 2, 1));
					Write_Text((Module2.StackRegister[int_temp + 10]));
				} else {
					int_temp = Conversions.ToInteger(str_temp);
					Write_Text((Module2.StackRegister[int_temp]));
				}
			}
		}



		/// <summary>
		/// Inserts a code-65 instruction just after the line number held in the first three
		/// characters of txtdate, with the line number parsed from str_temp as its target. The
		/// count is raised before the 399 check, so Check_Errors(ERRMAX) alone decides whether to
		/// stop; it then goes back to 399.
		/// </summary>
		private void ShowDisplay()
		{
			Module2.int_PrgmCount = Module2.int_PrgmCount + 1;

			if (Module2.int_PrgmCount > 399 && Conversions.ToBoolean(Check_Errors(Module2.ERRMAX))) {
				Module2.int_PrgmCount -= 1;
				return;
			}

			// int_temp1 is the target line, parsed from all of str_temp. int_temp is the current
			// line, taken from the first three characters of txtdate, which AddZeroes always
			// writes as at least three digits.
			int_temp1 = Conversions.ToInteger(Strings.Mid(str_temp, 1));
			int_temp = Conversions.ToInteger(Strings.Mid(txtdate.Text, 1, 3));
			//	Add new instruction

			if (Module2.int_PrgmCount - int_temp > 1) {
				for (this.j = Module2.int_PrgmCount; j >= int_temp + 1; j-- ) {
                    arr_Prgm[this.j] = arr_Prgm[j - 1];
					arr_Goto[this.j, 0] = arr_Goto[j - 1, 0];
					arr_Goto[this.j, 1] = arr_Goto[j - 1, 1];
					arr_StoRcl[this.j, 0] = arr_StoRcl[j - 1, 0];
					arr_StoRcl[this.j, 1] = arr_StoRcl[j - 1, 1];
				}
			}
			arr_Prgm[int_temp + 1] = 65;
			// Column 0 records the line the instruction sits on and column 1 its target;
			// GoToDisplay reads column 1 to show code 65.
			arr_Goto[int_temp + 1, 0] = int_temp + 1;
			arr_Goto[int_temp + 1, 1] = int_temp1;

			// Index 64 is the name for code 65, matching the code − 1 indexing in GoToDisplay. A
			// current line of 7 and a target of 12 show "008", six spaces, the name, two spaces,
			// then "012".
			txtdate.Text = AddZeroes(int_temp + 1) + "      " + Module2.str_FuncName[64] + "  " + AddZeroes(int_temp1);
		}

//	The format is ########      PRGM NAME         ###

//	764	Shows a GTO in PRGM


		private void GoToDisplay()
		{
			// The first character of str_temp is skipped, and the rest is parsed as the line to
			// show.
			int_temp = Conversions.ToInteger(Strings.Mid(str_temp, 2));
			txtdate.Text = "";

            if (int_temp <= Module2.int_PrgmCount) {
				txtdate.Text = txtdate.Text + AddZeroes(int_temp) + "      ";

				if (int_temp == 0) {
					return;
				}

				switch (arr_Prgm[int_temp]) {
					case 65:
						txtdate.Text = txtdate.Text + Module2.str_FuncName[64] + "  " + AddZeroes(arr_Goto[int_temp, 1]);
						break;

					case 91:
					case 92:
						txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_Prgm[int_temp] - 1] + "  ";
						// Codes 12–15 in column 0 add the arithmetic key's name before the
						// register. In column 1, values 10–19 show as ".0"–".9", the same
						// numbering Recall_UserRegister reads.
						if (arr_StoRcl[int_temp, 0] > 11 & arr_StoRcl[int_temp, 0] < 16) {
							txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_StoRcl[int_temp, 0] - 1];
						}
						if (arr_StoRcl[int_temp, 1] > 9) {
							txtdate.Text = txtdate.Text + "." + Conversions.ToString((arr_StoRcl[int_temp, 1] - 10));
						} else {
							txtdate.Text = txtdate.Text + Conversions.ToString(arr_StoRcl[int_temp, 1]);
						}
						break;

					default:
						// Every other code is shown by the name at index code − 1.
						txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_Prgm[int_temp] - 1];
						break;
				}
			} else {
				if (Conversions.ToBoolean(Check_Errors(Module2.ERRMAX))) {
					return;
				}
			}
			//	The number in inputted field is either
			//	1 - Handle GTO line
			//	2 - The GTO 0 (zero) Display
		}
		/// <summary>
		/// During store/recall entry (int_Status 3 or 4), the key only chooses the operator
		/// Recall_UserRegister applies. In RPN mode (int_RpnAlg 0), Y op X runs at once. In
		/// algebraic mode one operator waits in int_CurrOperator; when the next operator arrives
		/// and int_AlgStatus is 2, the waiting one runs first. Operators therefore apply left to
		/// right with no precedence.
		/// </summary>
		private void BasicOperators(int fid)
		{

			//	+ - * /

			if (int_Status == 3 | int_Status == 4) {
				int_StoreOperator = fid;
			} else {

				if (int_RpnAlg == 0) {
					//	RPN
					EvaluateOperands(fid);
				}

				//	Algebraic
				//	Carry out any previous operations if level-2

				else {
					FuncType = GetFuncType(fid);

					if (int_CurrOperator == 0) {
						int_CurrOperator = fid;
					} else {
						if (int_AlgStatus == 2) {
							EvaluateOperands(int_CurrOperator);
						}
						int_CurrOperator = fid;
					}
					int_AlgStatus = 1;
				}

				int_Status = 1;
			}

		}

		/// <summary>
		/// Applies Y op X, calls XToL, drops the stack and writes the result: with Y 8, X 2 and fid
		/// 13 it writes 6. Unknown codes write 0. Clearing int_CurrOperator afterwards leaves no
		/// algebraic operator waiting.
		/// </summary>
		private void EvaluateOperands(int fid)
		{
			switch (fid) {
				case 12:
					dbl_temp = Stack.ReturnY() + Stack.ReturnX();
					break;
				case 13:
					dbl_temp = Stack.ReturnY() - Stack.ReturnX();
					break;
				case 14:
					dbl_temp = Stack.ReturnY() * Stack.ReturnX();
					break;
				case 15:
					// On a divide error the stack is left untouched and the waiting operator is
					// discarded.
					if (Conversions.ToBoolean(Check_Errors(15))) {
						int_Status = 1;
						int_CurrOperator = 0;
						return;
					}
					dbl_temp = Stack.ReturnY() / Stack.ReturnX();
					break;
				default:
					dbl_temp = 0;
					break;
			}

			Stack.XToL();
			Stack.DropStack();
			Write_Text(dbl_temp);

			int_CurrOperator = 0;
		}

		public object Amortize()
		{
			// n is the period total where amortizing starts. It is taken from StackFinance[1] only
			// when n is 0 or that total is 0, and this happens before X periods are added.
			if (n == 0 | Module2.StackFinance[1] == 0) {
                n = Module2.StackFinance[1];
			}

            Module2.StackFinance[1] = Module2.StackFinance[1] + Stack.ReturnX();
			double dbl_Interest = 0;
			int m;
			double dbl_Principal = default(double);
			double dbl_XtY_interest = default(double);

			double dbl_balance = Module2.StackFinance[3];
			double int_counter = 0;

			// Runs round(|StackFinance[1] − n|) periods from the balance read at entry, with i =
			// rate / 100. Each period's first part is (−PMT − i·balance)·(1 + i)^(m−1) and its
			// second part is −PMT minus the first. For balance 1000, rate 1 and PMT −100: period 1
			// gives 90 and 10, period 2 gives 90.9 and 9.1, so the sums are 180.9 and 19.1.
			for (m = 1; m <= Math.Round(Math.Abs(Module2.StackFinance[1] - n)); m++ ) {
				dbl_XtY_interest = (-Module2.StackFinance[4] - Module2.StackFinance[2] / 100 * dbl_balance) * Math.Pow(1 + Module2.StackFinance[2] / 100, m - 1);
				int_counter = int_counter + dbl_XtY_interest;
				dbl_Principal = -Module2.StackFinance[4] - dbl_XtY_interest;
				dbl_Interest = dbl_Interest + dbl_Principal;
			}

			Stack.PushStack();

			// When X reads 1, only the last period's two parts are reported; otherwise the sums
			// are. Either way both values are negated and written as two stack entries.
			if (Stack.ReturnX() == 1) {
				Write_Text(-dbl_XtY_interest);
				Stack.PushStack();
				Write_Text(-dbl_Principal);
			} else {
				Write_Text(-int_counter);
				Stack.PushStack();
				Write_Text(-dbl_Interest);
			}
            // The balance drops by the summed first parts; in the example above, 1000 becomes
            // 819.1.
            Module2.StackFinance[3] = Module2.StackFinance[3] - int_counter;
            return null;
		}

		public double TestIRR()
		{
			double functionReturnValue = 0;
			try {
				int i;

                // Holds flows 0..CashCounter inclusive, hence the +1. Financial.IRR throws unless
                // the flows change sign, which leads to Check_Errors(ERRIRR) and a return of 0.
                double[] col = new double[Module2.CashCounter + 1];

				for (i = 0; i <= Module2.CashCounter; i++ ) {
					col[i] = Module2.StackCashFlow[i];
				}

                // 0.1 is the starting guess. IRR returns a fraction, so 0.125 becomes 12.5.
                functionReturnValue = Financial.IRR(ref col, 0.1) * 100;
			} catch (Exception excep) {
				Check_Errors(Module2.ERRIRR);
				int_Status = 1;
			}

			return functionReturnValue;
		}

		public double CalculateNormalDist()
		{
			double dblmean = -99;
			double dblstd;
			double x2;
			double y = 1;
			double x1 = 0;

			//The 3 inputs are x2, mean, std
			x2 = Stack.ReturnX();

			// The lower bound is fixed at −99 and AreaBelow(−99) is 0, so the result is the area to
			// the left of X under a standard normal curve.
			dblmean = 1 * dblmean;
			x2 = 1 * x2;
			x1 = 1 * x1;
			dblstd = 1 * y;

			dblmean = (dblmean - x1) / dblstd;
			x2 = (x2 - x1) / dblstd;

			// Because the −99 bound adds nothing, X = 0 gives 0.5 and X = 1.96 gives about 0.975.
			return AreaBelow(x2) - AreaBelow(dblmean);
		}

		/// <summary>
		/// Computes Φ(z) = 0.5 + (1/√(2π))·Σ (−1)^k z^(2k+1) / ((2k+1)·2^k·k!). fact holds k!, and
		/// the two powers of z multiply to z^(2k+1). Outside ±6.5 the result is 0 or 1 directly.
		/// </summary>
		public double AreaBelow(double z1)
		{
			// The area below z, summed as a series

			if (z1 < -6.5) {
				return 0;
			} else if (z1 > 6.5) {
				return 1;
			} else {
				double fact = 1;
				double sum = 0;
				double dbl_temp1 = 0;
				double tterm = 1;
				double int_counter = 0;
				// Stops once a term is no larger than e^−23, about 1e−10. The term starts at 1 so
				// the loop runs at least once; for z = 0 that first term is 0, so the result is
				// 0.5.
				while (Math.Abs(tterm) > Math.Exp(-23)) {
					tterm = 0.3989422804 * Math.Pow(-1, int_counter) * Math.Pow(z1, int_counter) / (2 * int_counter + 1) / Math.Pow(2, int_counter) * Math.Pow(z1, int_counter + 1) / fact;
					sum += tterm;
					int_counter++;
					fact *= int_counter;
				}
				sum += 0.5;
				// Sums under 1e−10, including small negatives left by the alternating series, are
				// returned as 0.
				if (sum < 0.0000000001) {
					sum = 0;
				}

				return sum;
			}
		}

		/// <summary>
		/// Returns z with Φ(z) = p, using rational approximations. For 0.02425 ≤ p ≤ 0.97575 the
		/// centre formula works in s = p − 0.5 and s². The tails use s = √(−2 ln p) or √(−2 ln(1 −
		/// p)), and the upper tail is the negated form of the lower. p = 0.5 gives 0; p of 0, 1 or
		/// anything outside (0, 1) throws.
		/// </summary>
		public double SNormInv(double p)
		{
			double s;
			double a1 = -39.69683028665376;
			double a2 = 220.9460984245205;
			double a3 = -275.9285104469687;
			double a4 = 138.357751867269;
			double a5 = -30.66479806614716;
			double a6 = 2.506628277459239;
			double b1 = -54.47609879822406;
			double b2 = 161.5858368580409;
			double b3 = -155.6989798598866;
			double b4 = 66.80131188771972;
			double b5 = -13.28068155288572;
			double c1 = -0.007784894002430293;
			double c2 = -0.3223964580411365;
			double c3 = -2.400758277161838;
			double c4 = -2.549732539343734;
			double c5 = 4.374664141464968;
			double c6 = 2.938163982698783;
			double d1 = 0.007784695709041462;
			double d2 = 0.3224671290700398;
			double d3 = 2.445134137142996;
			double d4 = 3.754408661907416;

			if ((p > 0) & (p < 0.02425)) {
				s = Math.Sqrt(-2 * Math.Log(p));
				return (((((c1 * s + c2) * s + c3) * s + c4) * s + c5) * s + c6) / ((((d1 * s + d2) * s + d3) * s + d4) * s + 1);

			} else if ((p >= 0.02425) & (p <= 0.97575)) {
				s = p - 0.5;
				double tmp = s * s;
				return (((((a1 * tmp + a2) * tmp + a3) * tmp + a4) * tmp + a5) * tmp + a6) * s / (((((b1 * tmp + b2) * tmp + b3) * tmp + b4) * tmp + b5) * tmp + 1);

			} else if ((p > 0.97575) & (p < 1)) {
				s = Math.Sqrt(-2 * Math.Log(1 - p));
				return -(((((c1 * s + c2) * s + c3) * s + c4) * s + c5) * s + c6) / ((((d1 * s + d2) * s + d3) * s + d4) * s + 1);

			} else {
				throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Pads on the left to three digits: 7 gives "007" and 45 gives "045". Numbers of three or
		/// more digits are unchanged, e.g. 1234.
		/// </summary>
		public string AddZeroes(int cnt)
		{
			int i;
			string strTemp = "";
			for (i = 1; i <= 3 - Strings.Len(Conversions.ToString(cnt)); i++ ) {
				strTemp = strTemp + "0";
			}

			strTemp = strTemp + Conversions.ToString(cnt);

			return strTemp;
		}

		/// <summary>
		/// Recurses down to 1 or 0, multiplying through late-bound MultiplyObject at each level. 4
		/// gives 24 as a double, while 0 and 1 return a boxed int 1. The field dbl_temp1 is
		/// overwritten at every level.
		/// </summary>
		public object FactorialX(double num)
		{
			if (num == 1 | num == 0) {
				return 1;
			} else {
				dbl_temp1 = Conversions.ToDouble(Operators.MultiplyObject(num, FactorialX(num - 1)));
				return dbl_temp1;
			}
		}

		/// <summary>
		/// Both date modes dispatch the same way: 48 adds X days and 51 counts the days between two
		/// dates. Any other fid or mode returns null. The mode changes only how formatstringtodate
		/// and formatdatetostring order the parts.
		/// </summary>
		public string ValidateDate(int fid)
		{
			//	Calculates dates
			string functionReturnValue = null;

			switch (int_DateMode) {
				case 0:
					switch (fid) {
						case 48:
							functionReturnValue = AddToDate();
							break;

						case 51:
							functionReturnValue = SubtractFromDate();
							break;
					}
					break;


				case 1:
					switch (fid) {
						case 48:
							functionReturnValue = AddToDate();
							break;

						case 51:
							functionReturnValue = SubtractFromDate();
							break;
					}
					break;
			}

			return functionReturnValue;
		}

		public string AddToDate()
		{
			//	This calculates Date2=Date1 + X (in days)
			double dblDate;
			// Y is the start date. "ERROR 8" is passed straight back; otherwise the date X days
			// later is returned in the numeric form from formatdatetostring.
			string str_mydate = formatstringtodate(Conversions.ToString(Stack.ReturnY()));
			if (Operators.CompareString(str_mydate, "ERROR 8", false) == 0) {
				return str_mydate;
			}

			dblDate = AddDate(str_mydate);
			return Conversions.ToString(dblDate);
		}

		public string SubtractFromDate()
		{
			//	This calculates the number of days between Date1 and Date2
			var dblDate = default(double[]);
			string str_mydate = formatstringtodate(Conversions.ToString(Stack.ReturnX()));
			string str_mydate1 = formatstringtodate(Conversions.ToString(Stack.ReturnY()));
			// If either conversion fails, "ERROR 8" is returned and the stack is untouched.
			// Otherwise the stack is pushed, txtval shows the 30/360 count, and the actual-day
			// count goes to str_Date and is returned.
			if (Operators.CompareString(str_mydate, "ERROR 8", false) == 0 | Operators.CompareString(str_mydate1, "ERROR 8", false) == 0) {
				return "ERROR 8";
			}

			dblDate = SubDate(str_mydate, str_mydate1);
			Stack.PushStack();
			txtval.Text = Conversions.ToString(dblDate[1]);
			str_Date = Conversions.ToString(dblDate[0]);
			return str_Date;
		}

		public double[] SubDate(string str, string str1)
		{
			//	Subtract the two dates
			var dblDate = new double[2];
			// Element 0 is the actual-day difference and element 1 the 30/360 difference; str is
			// the second date (X) and str1 the first (Y).
			dblDate[0] = ActualDayCount(str) - ActualDayCount(str1);
			// With Y = 1/31/2020 and X = 3/31/2020, field 1 being the day: X's 31 becomes 30
			// because Y's day is 31, and Y's 31 also becomes 30. The result is (360·2020 + 90 +
			// 30) − (360·2020 + 30 + 30) = 60.
			dblDate[1] = Day360Count(str1, str) - Day360Count(str1);
			return dblDate;
		}

		/// <summary>
		/// Counts 365·year + 31·(field 0 − 1) + field 1 + year/4, then subtracts int(0.4·field 0 +
		/// 2.3) when field 0 is above 2. When field 0 is 2 or less, the leap count uses year − 1
		/// instead. 3/1/2020 gives 737865 and 2/29/2020 gives 737864, one day apart.
		/// </summary>
		public double ActualDayCount(string str)
		{
			string[] MyArray = Strings.Split(str, "/", -1, CompareMethod.Binary);

			int int_sub = default(int);
			double dbl_ldp = default(double);

			if (Conversions.ToInteger(MyArray[0]) > 2) {
				int_sub = (int)(0.4 * Conversions.ToInteger(MyArray[0]) + 2.3);
				dbl_ldp = Conversions.ToInteger(MyArray[2]);
			} else if (Conversions.ToInteger(MyArray[0]) <= 2) {
				int_sub = 0;
				dbl_ldp = Conversions.ToInteger(MyArray[2]) - 1;
			}

			return (365 * Conversions.ToInteger(MyArray[2]) + 31 * (Conversions.ToDouble(MyArray[0]) - 1) + Conversions.ToDouble(MyArray[1]) + (int)(dbl_ldp / 4)) - int_sub;
		}

		/// <summary>
		/// Counts 360 per year and 30 per unit of field 0, with a day of 31 taken as 30.
		/// </summary>
		public double Day360Count(string str)
		{
			string[] MyArray = Strings.Split(str, "/", -1, CompareMethod.Binary);
			double dbl_modday = default(double);
			if (Conversions.ToInteger(MyArray[1]) == 31) {
				dbl_modday = 30;
			} else if (Conversions.ToInteger(MyArray[1]) != 31) {
				dbl_modday = Conversions.ToInteger(MyArray[1]);
			}
			return 360 * Conversions.ToInteger(MyArray[2]) + 30 * Conversions.ToInteger(MyArray[0]) + dbl_modday;
		}

		/// <summary>
		/// Returns the 30/360 count of the second date, with its day adjusted against the first
		/// date. A day of 31 becomes 30 only when the first date's day is 30 or 31; otherwise it is
		/// kept.
		/// </summary>
		public double Day360Count(string str, string str1)
		{
			string[] MyArray = Strings.Split(str, "/", -1, CompareMethod.Binary);
			string[] MyArray1 = Strings.Split(str1, "/", -1, CompareMethod.Binary);
			double dbl_modday = default(double);
			if (Conversions.ToInteger(MyArray1[1]) == 31 & (Conversions.ToInteger(MyArray[1]) == 30 | Conversions.ToInteger(MyArray[1]) == 31)) {
				dbl_modday = 30;
            } else if (Conversions.ToInteger(MyArray1[1]) == 31 & Conversions.ToInteger(MyArray[1]) < 30) {
                dbl_modday = Conversions.ToInteger(MyArray1[1]);
            } else if (Conversions.ToInteger(MyArray1[1]) < 31) {
                dbl_modday = Conversions.ToInteger(MyArray1[1]);
            }
            return 360 * Conversions.ToInteger(MyArray1[2]) + 30 * Conversions.ToInteger(MyArray1[0]) + dbl_modday;
		}

		public double AddDate(string str)
		{
			//	This adds X days to a date
			//	dd.mmyyy + X
			DateTime dtmDate = Conversions.ToDate(str);
			// DateAdd adds X, taken as a number of days, to the parsed date.
			dtmDate = DateAndTime.DateAdd(DateInterval.Day, Stack.ReturnX(), dtmDate);
			return formatdatetostring(dtmDate);
		}

		public double formatdatetostring(DateTime mydate)
		{
			string[] MyArray = Strings.Split(Conversions.ToString(mydate), "/", -1, CompareMethod.Binary);
			// With Sunday first, the weekday runs 1–7. It is remapped so that Monday is 1 and
			// Sunday 7: 1 becomes 7 and 2 becomes 1.
			int_temp = DateAndTime.DatePart(DateInterval.Weekday, mydate, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1);
			if (int_temp == 1)
				int_temp = 7;
			else {
				int_temp = int_temp - 1;
			}

			string strTemp;
			// Mode 0 builds field 1, ".", field 0, field 2, and mode 1 builds field 0, ".", field
			// 1, field 2. For fields 3, 1 and 2020 that gives 1.32020 or 3.12020. str_Date gets
			// the comma-separated fields plus the weekday number.
			if (int_DateMode == 0) {
				strTemp = MyArray[1] + "." + MyArray[0] + MyArray[2];
				str_Date = MyArray[1] + "," + MyArray[0] + "," + MyArray[2] + " " + Conversions.ToString(int_temp);
			} else {
				strTemp = MyArray[0] + "." + MyArray[1] + MyArray[2];
				str_Date = MyArray[0] + "," + MyArray[1] + "," + MyArray[2] + " " + Conversions.ToString(int_temp);
			}

			return Conversions.ToDouble(strTemp);
		}

		/// <summary>
		/// Turns an "a.bbyyyy" number into "bb/a/yyyy" in mode 0 or "a/bb/yyyy" in mode 1, or
		/// returns "ERROR 8". It also overwrites the shared str_temp.
		/// </summary>
		public string formatstringtodate(string str)
		{
			//	This formats the string into a date object
			string[] MyArray = Strings.Split(str, ".", -1, CompareMethod.Binary);
			string strFormatDate;
			string strTemp;
			string strDate;
			string strYear;

			// Rejects input with no ".", more than nine characters, or fewer than two parts.
			if (MyArray.GetUpperBound(0) < 1 | Strings.Len(str) > 9 | Strings.InStr(str, ".", CompareMethod.Binary) == 0) {
				strFormatDate = "ERROR 8";
			} else {

				int i;

				if (int_DateMode == 0) {
					try {
						strTemp = str.Substring(0, Strings.InStr(str, ".", CompareMethod.Binary) - 1);
						strDate = str.Substring(Strings.InStr(str, ".", CompareMethod.Binary), 2);

						// The year is up to four characters after the two digits that follow the
						// dot. It is parsed, then padded on the right with zeros to four digits,
						// so "20" and "0020" both become "2000". An empty or non-numeric part
						// throws and ends in ERROR 8.
						strYear = Strings.Mid(str, Strings.InStr(str, ".", CompareMethod.Binary) + 3, 4);
						str_temp = Conversions.ToString(Conversions.ToInteger(strYear));

						if (Strings.Len(str_temp) < 4) {
							for (i = 1; i <= 4 - Strings.Len(str_temp); i++ ) {
								str_temp = str_temp + "0";
							}

							strYear = str_temp;
						}

						strFormatDate = strDate + "/" + strTemp + "/" + strYear;

						// Rejects only when all three limits in one group hold. One group is
						// strTemp under 15, strDate under 10 and year before 1582; the other is
						// strTemp over 25, strDate over 11 and year after 4046.
						if (Conversions.ToInteger(strTemp) < 15 & Conversions.ToInteger(strDate) < 10 & Conversions.ToInteger(strYear) < 1582 | Conversions.ToInteger(strTemp) > 25 & Conversions.ToInteger(strDate) > 11 & Conversions.ToInteger(strYear) > 4046) {
							strFormatDate = "ERROR 8";
							return strFormatDate;
						}
						// Parsed only so that an impossible date throws into the catch; the value
						// is not kept.
						var dtmDate = Conversions.ToDate(strFormatDate);

					} catch (Exception excep) {
						strFormatDate = "ERROR 8";
						return strFormatDate;
					}
				} else {
					try {
						strDate = str.Substring(0, Strings.InStr(str, ".", CompareMethod.Binary) - 1);
						strTemp = str.Substring(Strings.InStr(str, ".", CompareMethod.Binary), 2);

						strYear = Strings.Mid(str, Strings.InStr(str, ".", CompareMethod.Binary) + 3, 4);
						str_temp = Conversions.ToString(Conversions.ToInteger(strYear));

						if (Strings.Len(str_temp) < 4) {
							for (i = 1; i <= 4 - Strings.Len(str_temp); i++ ) {
								str_temp = str_temp + "0";
							}

							strYear = str_temp;
						}

						strFormatDate = strDate + "/" + strTemp + "/" + strYear;

						if (Conversions.ToInteger(strTemp) < 15 & Conversions.ToInteger(strDate) < 10 & Conversions.ToInteger(strYear) < 1582 | Conversions.ToInteger(strTemp) > 25 & Conversions.ToInteger(strDate) > 11 & Conversions.ToInteger(strYear) > 4046) {
							strFormatDate = "ERROR 8";
							return strFormatDate;
						}

						var dtmDate = Conversions.ToDate(strFormatDate);

					} catch (Exception excep) {
						strFormatDate = "ERROR 8";
						return strFormatDate;
					}
				}
			}

			//	mm.ddyyyy

			//	dd.mmyyyy
			return strFormatDate;
		}

		private void BondPrice()
		{
			// Any exception ends the method quietly, with nothing written.
			try {
				double yld;
				double price;
				double semiYield;
				double couponRate;
				double N;
				double FrN;

				// Both rates are halved into semiannual figures: a yield of 8 gives 0.04 per
				// period and a coupon of 6 gives 3.
				semiYield = Module2.StackFinance[2] / 200;
				couponRate = Module2.StackFinance[4] / 2;

				// ValidateDate(51) runs SubtractFromDate, which pushes the stack and fills txtval
				// on success. A date error returns before any push.
				if (Operators.CompareString(ValidateDate(51), "ERROR 8", false) == 0) {
					Check_Errors(Module2.ERRDATE);
					return;
				}

				// X in days becomes years split into whole and fractional parts. A fraction above
				// one half moves a half-year into N: 630 days gives 1.75, then N = 1.5 and FrN =
				// 0.25.
				dbl_temp = Stack.ReturnX() / 360;
				N = Math.Floor(Math.Abs(dbl_temp));
				FrN = dbl_temp - N;

				if (FrN > 0.5) {
					N = N + 0.5;
					FrN = FrN - 0.5;
				}

				// The price per 100 of face value is the coupon annuity over 2N half-years plus
				// 100 discounted over the same periods. yld scales the coupon by the share of a
				// 180-day half-year left after FrN·360 days, so FrN 0.25 gives half the coupon.
				price = couponRate * ((1 - 1 / Math.Pow(1 + semiYield, N * 2)) / semiYield) + 100 / Math.Pow(1 + semiYield, N * 2);
				yld = couponRate * ((180 - FrN * 360) / 180);

				Write_Text(yld);
				Stack.PushStack();
				Write_Text(price);

			} catch (Exception excep) {
			}
		}

		/// <summary>
		/// The derivative of fYTM with respect to z, used as the Newton slope.
		/// </summary>
		public double dfYTM(double z, double p, double c, double b, double y)
		{
			return (y + 1) * (c + b) * Math.Pow(z, y) - y * b * Math.Pow(z, y - 1) - (c + p);
		}

		/// <summary>
		/// This is zero when z is the per-period discount factor that prices p from y coupons c and
		/// redemption b. Multiplying p = c·z(1 − z^y)/(1 − z) + b·z^y by 1 − z gives this
		/// polynomial. z = 1 is also a root for any inputs.
		/// </summary>
		public double fYTM(double z, double p, double c, double b, double y)
		{
			//	function
			return (c + b) * Math.Pow(z, y + 1) - b * Math.Pow(z, y) - (c + p) * z + p;
		}

		/// <summary>
		/// Applies Newton's method to fYTM from z = r for up to 100 steps, stopping once |f| &lt;
		/// 0.00001. It returns 1/z − 1, or −1 when it has not converged.
		/// </summary>
		public double bondYTM(double p, double r, double b, double y)
		{
			//	bondyield(p,r,b,y)
			//		p	market value price	(55)
			//		r	discount yield		(4)
			//		b	bond maturity price	(100)
			//		y	bond maturity		(49)
			double dbl_acc = 0.00001;
			//	rate of convergence
			double dbl_temp = r;
			int int_cnt;
			double dbl_c;

			//		the rate that the bond promises to pay holders, based on the bond's par, or face, value
			dbl_c = r * b;

			int_cnt = 0;

			do {
				if (Math.Abs(fYTM(dbl_temp, p, dbl_c, b, y)) < dbl_acc) {
					break;
				}
				// A slope under 0.00001 would make the step huge, so z moves up by 0.1 until the
				// slope is larger.
				while (Math.Abs(dfYTM(dbl_temp, p, dbl_c, b, y)) < dbl_acc) {
					dbl_temp += 0.1;
				}
				dbl_temp = dbl_temp - fYTM(dbl_temp, p, dbl_c, b, y) / dfYTM(dbl_temp, p, dbl_c, b, y);

				int_cnt = int_cnt + 1;
			} while (int_cnt <= 99);

			if (Math.Abs(fYTM(dbl_temp, p, dbl_c, b, y)) >= dbl_acc) {
				return -1;
			}

			return 1 / dbl_temp - 1;
		}

		private double CalculateYTM()
		{
			double ytm;
			double time;
			double pv;
			double dbl_c;

			pv = Module2.StackFinance[3];
			ytm = Module2.StackFinance[4] / 100;
			dbl_c = 100;

			// str_temp receives the day count, replacing whatever formatstringtodate left in it.
			str_temp = ValidateDate(51);
			if (Operators.CompareString(str_temp, "ERROR 8", false) == 0) {
				Check_Errors(Module2.ERRDATE);
				int_Status = 1;
				return 0;
			}

			//	time = equivalent number of years

			time = Math.Round(Conversions.ToDouble(str_temp) / 365);
			return bondYTM(pv, ytm, dbl_c, time) * 100;
		}

		/// <summary>
		/// Solves PV(1+i)^n + PMT·((1+i)^n − 1)/i + FV = 0 for i and returns it as a percent. Any
		/// exception returns 0. With no solution it shows ERROR 5 and returns i unchanged.
		/// </summary>
		private double CalculateInterest()
		{
			try {
				double guess;
				double oldguess;
				double z;
				double y;
				double x;
                double pv = Module2.StackFinance[3];
				// x is the payment, y the future value and z the period count, read by position
				// from StackFinance.
				x = Module2.StackFinance[4];
				y = Module2.StackFinance[5];
				z = Module2.StackFinance[1];

				// With no payment the rate has a closed form: PV −100, FV 121 and n 2 give
				// 1.21^0.5 − 1 = 0.1, returned as 10.
				if (x == 0) {
					return (Math.Pow(-(y / pv), 1 / z) - 1) * 100;
				}

				// The starting guess comes from the totals; the second form avoids dividing by a
				// present value of zero.
				if (!(pv == 0)) {
					guess = (-y - pv - x * z) / pv / z;
				} else {
					guess = -y / x / z / z;
				}

				int int_cnt = 0;
				while (true) {
					// temp is (1 + guess)^n, computed through ln1. temp2 is the equation's value
					// at guess and dguess the divisor of the Newton step.
					double temp = Math.Exp(z * ln1(guess));
					double temp1 = x / guess * (temp - 1);
					double temp2 = temp1 + y + pv * temp;
					double dguess = (temp1 + (y * guess - x) * z / (1 + guess)) / guess;
					oldguess = guess + temp2 / dguess;

					// The loop stops when the relative change falls below 1e−15, or with ERROR 5
					// when it has not after 100 steps or the guess is NaN (ln1 never ends on NaN).
					if (Math.Abs((oldguess - guess) / oldguess) < 0.000000000000001) {
						break;
					}
					int_cnt = int_cnt + 1;
					if (int_cnt > 99 | double.IsNaN(oldguess)) {
						Check_Errors(997);
						return Module2.StackFinance[2];
					}
					guess = oldguess;
				}

				// Returned as a percent: 0.05 becomes 5.
				return oldguess * 100;

			} catch (Exception excep) {
			}

			return 0;
		}

		private double ln1(double x)
		{

			//    Module  : ln1
			// 'This is a utility function used by CalculateInterest.
			// 'It returns the value of the expression
			// '  ln(1 + x)
			// 'by using its Taylor series expansion to avoid the
			// 'loss of significant digits which can occur if you
			// 'try to actually do the addition when x is small.
			double fcnResult;
			double term;
			double partialsum;
			double denominator;

			partialsum = x;
			denominator = 2;

			if (Math.Abs(x) >= 0.01) {
				return Math.Log(1 + x);
			} else {
				// Negating x lets each step subtract term/denominator. With term = (−x)^k this
				// adds x − x²/2 + x³/3 − …, and the loop ends once a term no longer changes the
				// double sum.
				x = -x;
				term = x;
				while (true) {
					term = term * x;
					fcnResult = partialsum - term / denominator;
					if (fcnResult == partialsum) {
						break;
					} else {
						denominator = denominator + 1;
						partialsum = fcnResult;
					}
				}
			}
			return fcnResult;
		}
        /// <summary>
        /// Each call creates and shows a new FrmRegister and stores it in Module2.registers1,
        /// replacing any earlier one. A failure is shown in a message box.
        /// </summary>
        public void ShowRegisters()
        {
            try {
                Module2.registers1 = new FrmRegister();
                Module2.registers1.Show();
                GC.Collect();
            } catch (Exception excep) {
                Interaction.MsgBox(excep.Message, MsgBoxStyle.OkOnly, null);
            }
        }
    }
}
