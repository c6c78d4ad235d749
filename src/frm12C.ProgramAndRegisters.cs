/*
 * Stores, edits, lists and runs keystroke programs for a calculator form, and handles number
 * entry, stack keys and register clearing. A program is three parallel arrays indexed by step
 * number: arr_Prgm holds each step's code, arr_Goto column 1 holds jump targets, and arr_StoRcl
 * holds a store operator (column 0) and a register number (column 1). The step being edited is
 * always read back from the first three characters of txtdate, so inserting, deleting and listing
 * steps depend on that display being kept current. RunProgram walks the steps and replays each one
 * through Exec_Func, with int_Start and int_Finish shared between it and Run. int_Status records
 * the entry state that the key handlers switch between; 3 and 4 mark a pending STO or RCL.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace CalbeZo
{
	public partial class frm12C : Form
	{
		/// <summary>
		/// In program mode, moves the listing back one step. If txtdate shows step 0, the step
		/// number wraps to int_PrgmCount + 1, so the last step is shown. Returns null on every
		/// path.
		/// </summary>
		public object BackStep()
		{
			if (int_ProgMode != 0)
			{
				int_temp = Conversions.ToInteger(Strings.Mid(txtdate.Text, 1, 3));
				if (int_temp == 0)
					int_temp = Module2.int_PrgmCount + 1;

				txtdate.Text = "";
				// Stepping back to step 0 shows only its number, because step 0 has no stored key.
				if (int_temp == 1)
					txtdate.Text = txtdate.Text + AddZeroes(int_temp - 1) + "      ";
				else
				{
					txtdate.Text = txtdate.Text + AddZeroes(int_temp - 1) + "      ";
					// Jump steps also show their target, and STO/RCL steps show their operator and
					// register. Any other code is shown by its name alone.
					if (arr_Prgm[int_temp - 1] == 65)
						txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_Prgm[int_temp - 1] - 1] + "   " + AddZeroes(arr_Goto[int_temp - 1, 1]);
					else if (arr_Prgm[int_temp - 1] == 91 | arr_Prgm[int_temp - 1] == 92)
					{
						txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_Prgm[int_temp - 1] - 1] + "   ";
						// Operators 12 to 15 are shown before the register number.
						if (arr_StoRcl[int_temp - 1, 0] > 11 & arr_StoRcl[int_temp - 1, 0] < 16)
							txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_StoRcl[int_temp - 1, 0] - 1];
						else if (arr_StoRcl[int_temp - 1, 0] == 17 | arr_StoRcl[int_temp - 1, 0] == 20 | arr_StoRcl[int_temp - 1, 0] == 23 | arr_StoRcl[int_temp - 1, 0] == 26 | arr_StoRcl[int_temp - 1, 0] == 29)
						{
							txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_StoRcl[int_temp - 1, 0] - 1];
							// Operators 17, 20, 23, 26 and 29 have no register, so the listing
							// ends here.
							return null;
						}
						// Register numbers above 9 are stored with 10 added and shown with a
						// leading dot, so 12 is shown as ".2".
						if (arr_StoRcl[int_temp - 1, 1] > 9)
							txtdate.Text = txtdate.Text + "." + Conversions.ToString(arr_StoRcl[int_temp - 1, 1] - 10);
						else
						{
							txtdate.Text = txtdate.Text + Conversions.ToString(arr_StoRcl[int_temp - 1, 1]);
						}
					}
					else
					{
						txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_Prgm[int_temp - 1] - 1];
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Leaves program mode and runs from int_Start, or from step 1 if no start is set, through
		/// the last stored step.
		/// </summary>
		object Run()
		{
			int_ProgMode = 0;
			// Step 0 holds a jump so that landing on index 0 ends the run through the step == 0
			// test below.
			arr_Prgm[0] = 65;
			if (int_Start == 0)
				int_Start = 1;
			int_Finish = Module2.int_PrgmCount;
			int_Status = 2;
			int_JumpDepth = 0;
			RunProgram();
			return null;
		}
		/// <summary>
		/// Runs steps int_Start..int_Finish and returns 0 when the run stops early (jump to 0, bad
		/// target, depth limit, or end in single-step mode), otherwise 1. Because a backward jump
		/// recurses, the outer loop resumes after the jump step once the inner run returns, and it
		/// runs up to its own local last value.
		/// </summary>
		int RunProgram()
		{
			int step = int_Start;
			int last = int_Finish;
			for (; step <= last; step += 1)
			{
				int code = arr_Prgm[step];
				if (code == 65)
				{
					// The step == 0 case is reached after a step sets int_Start to 0, which makes
					// the loop read step 0 next.
					if (arr_Goto[step, 1] == 0 | step == 0)
					{
						int_Start = 1;
						return 0;
					}
					// A jump target past the last stored step is reported as an error and the run
					// stops.
					if (arr_Goto[step, 1] > Module2.int_PrgmCount)
					{
						Check_Errors(Module2.ERRMAX);
						return 0;
					}
					// A jump to the same or an earlier step recurses over target..step. A forward
					// jump instead sets step so the loop increment lands on the target.
					if (arr_Goto[step, 1] <= step)
					{
						// In single-step mode the jump is not followed. Only the step before the
						// target is recorded in int_StepCnt.
						if (bool_SingleStep)
						{
							int_StepCnt = arr_Goto[step, 1] - 1;
							break;
						}

						int_Start = arr_Goto[step, 1];
						int_Finish = step;
						// int_JumpDepth counts nested backward jumps and is kept in a field. Past 20 the
						// run returns instead of recursing deeper; int_JumpDepth is reset there and as
						// each run starts.
						int_JumpDepth += 1;

						if (int_JumpDepth > 20)
						{
							int_JumpDepth = 0;
							return 0;
						}
						RunProgram();
					}
					else
					{
						int_Start = arr_Goto[step, 1];
						int_Finish = Module2.int_PrgmCount;
						// A jump target of 7 sets step to 6, so the loop increment reads step 7
						// next.
						step = arr_Goto[step, 1] - 1;
						if (bool_SingleStep)
						{
							int_StepCnt = int_Start - 1;
							break;
						}
					}
				}
				else
				{
					// Code 53 stops a free run and stores the next step in int_Start, so that the
					// next Run continues from there. On the last step it resets int_Start to 1
					// instead, or returns 0 in single-step mode.
					if (code == 53)
						if (int_Start == Module2.int_PrgmCount | step == Module2.int_PrgmCount)
						{
							if (bool_SingleStep)
							{
								return 0;
							}

							int_Start = 1;
						}
						else if (bool_SingleStep)
							int_StepCnt = step;
						else
						{
							int_Start = step + 1;
							break;
						}
					else if (code == 71)
					{
						// When X is nonzero, the following step is skipped by advancing step once
						// more.
						if (Stack.ReturnX() != 0d)
							if (bool_SingleStep)
								int_StepCnt = step + 1;
							else
							{
								step = step + 1;
							}
					}
					else if (code == 68)
					{
						if (Stack.ReturnX() > Stack.ReturnY())
							if (bool_SingleStep)
								int_StepCnt = step + 1;
							else
							{
								step = step + 1;
							}
					}
					else if (code == 91 || code == 92)
					{
						// FuncSTO and FuncRCL put the form into the pending STO or RCL state. The
						// recorded operator and register keys are then fed to Exec_Func as if
						// typed.
						if (arr_Prgm[step] == 91)
							FuncSTO();
						else
						{
							FuncRCL();
						}

						// A register r below 10 is replayed as key r + 1. A register above 9 is
						// replayed as key 11 followed by key r - 10 + 1, so register 12 gives keys
						// 11 and then 3.
						int key;
						// Operators 12 to 15 are replayed first and then the register. Operators
						// 17, 20, 23, 26 and 29 are replayed alone, with no register.
						if (arr_StoRcl[step, 0] == 14 | arr_StoRcl[step, 0] == 15 | arr_StoRcl[step, 0] == 12 | arr_StoRcl[step, 0] == 13)
						{
							Exec_Func(ref arr_StoRcl[step, 0]);
							if (arr_StoRcl[step, 1] > 9)
							{
								key = 11;
								Exec_Func(ref key);
								key = arr_StoRcl[step, 1] - 10 + 1;
								Exec_Func(ref key);
							}
							else
							{
								key = arr_StoRcl[step, 1] + 1;
								Exec_Func(ref key);
							}
						}
						else if (arr_StoRcl[step, 0] == 17 | arr_StoRcl[step, 0] == 20 | arr_StoRcl[step, 0] == 23 | arr_StoRcl[step, 0] == 26 | arr_StoRcl[step, 0] == 29)
							Exec_Func(ref arr_StoRcl[step, 0]);
						else
						{
							if (arr_StoRcl[step, 1] > 9)
							{
								key = 11;
								Exec_Func(ref key);
								key = arr_StoRcl[step, 1] - 10 + 1;
								Exec_Func(ref key);
							}
							else
							{
								key = arr_StoRcl[step, 1] + 1;
								Exec_Func(ref key);
							}
						}
					}
					else
					{
						// Every other code is passed straight to Exec_Func as the key to run.
						Exec_Func(ref arr_Prgm[step]);
					}
				}

				// Setting step to -1 makes the next pass read step 0, which stops the run.
				if (int_Start == 0)
					step = -1;
			}

			// Once the run ends at or past the last step, the next Run starts again from step 1.
			if (int_Start == Module2.int_PrgmCount | step >= Module2.int_PrgmCount)
				int_Start = 1;

			return 1;
		}
		/// <summary>
		/// In RPN mode (int_RpnAlg 0), parses the entry, shows it and pushes the stack. In
		/// algebraic mode, it finishes any pending operation and then clears the operator state.
		/// </summary>
		void Enter()
		{
			if (int_RpnAlg == 0)
			{
				Write_Text(Conversions.ToDouble(txtval.Text));
				Stack.PushStack();
				int_Status = 2;
			}
			else
			{
				if (FuncType == 3)
				{
					if (int_AlgStatus == 2)
						EvaluateOperands(int_CurrOperator);
				}
				else if (FuncType == 2)
				{
					if (int_AlgStatus == 2)
					{
						CheckType(int_Fid1);
						Stack.DropStack();
					}
				}
				else if (FuncType == 1)
				{
					if (int_AlgStatus == 2)
					{
						CheckType(int_Fid1);
						Stack.DropStack();
					}
				}
				else
				{
					// -(1) is all bits set, so this is nonzero only when FuncType is 0 and an
					// operator is pending.
					if ((-(FuncType == 0 ? 1 : 0) & int_CurrOperator) != 0)
						EvaluateOperands(int_CurrOperator);
				}

				int_CurrOperator = 0;
				int_AlgStatus = 0;
				int_Status = 1;
			}
		}
		/// <summary>
		/// Sets int_Mxlen, the entry length limit, from what txtval holds. A plain number allows 10
		/// characters, and a dot or a minus raises this to 11. With both, the limit is 12.
		/// </summary>
		public void Maxlen_Txt()
		{
			str_temp = txtval.Text;
			if (Strings.InStr(str_temp, "E", CompareMethod.Binary) != 0)
			{
				// ePos is the 1-based position of E. Two exponent digits are allowed, one more if a
				// minus follows E. "1.5E12" gives 6 and "1.5E-12" gives 7.
				int ePos = Strings.InStr(str_temp, "E", CompareMethod.Binary);
				if (Strings.InStr(ePos, str_temp, "-", CompareMethod.Binary) != 0)
					int_Mxlen = ePos + 3;
				else
				{
					int_Mxlen = ePos + 2;
				}
			}
			else if (Strings.InStr(str_temp, ".", CompareMethod.Binary) != 0 & Strings.InStr(str_temp, "-", CompareMethod.Binary) != 0)
				int_Mxlen = 12;
			else if (Strings.InStr(str_temp, ".", CompareMethod.Binary) != 0)
				int_Mxlen = 11;
			else if (Strings.InStr(str_temp, "-", CompareMethod.Binary) != 0)
				int_Mxlen = 11;
			else
			{
				int_Mxlen = 10;
			}
		}
		/// <summary>
		/// In program mode, deletes the current step. Otherwise, after a result (status 1 or 2) it
		/// resets the display to zero. During digit entry it removes the last character, and a
		/// single character becomes "0".
		/// </summary>
		void BackSpace()
		{
			if (int_ProgMode != 0)
				Prog_BackSpace();
			else
			{
				if (int_Status == 1 | int_Status == 2)
				{
					txtval.Text = "0 ";
					int_Status = 2;
				}
				else
				{
					if (Strings.Len(txtval.Text) > 1)
					{
						txtval.Text = Strings.Mid(txtval.Text, 1, Strings.Len(txtval.Text) - 1);
						int_Status = 0;
					}
					else
					{
						txtval.Text = "0";
						int_Status = 2;
					}
				}
			}
		}
		/// <summary>
		/// Deletes the step shown in txtdate by shifting every later step one place down, then
		/// lists the previous step. Nothing happens at step 0.
		/// </summary>
		void Prog_BackSpace()
		{
			if (int_ProgMode != 0)
			{
				int_temp = Conversions.ToInteger(Strings.Mid(txtdate.Text, 1, 3));
				if (int_temp == 0)
				{
					return ;
				}
				j = int_temp;
				int last = Module2.int_PrgmCount;
				// The copy reads index j + 1 up to int_PrgmCount + 1, so the last slot takes
				// whatever lies one past the program.
				for (; j <= last; j += 1)
				{
					arr_Prgm[j] = arr_Prgm[j + 1];
					arr_Goto[j, 0] = arr_Goto[j + 1, 0];
					arr_Goto[j, 1] = arr_Goto[j + 1, 1];
					arr_StoRcl[j, 0] = arr_StoRcl[j + 1, 0];
					arr_StoRcl[j, 1] = arr_StoRcl[j + 1, 1];
				}
				Module2.int_PrgmCount -= 1;
				txtdate.Text = "";
				txtdate.Text = txtdate.Text + AddZeroes(int_temp - 1) + "      ";
				if (int_temp > 1)
				{
					if (arr_Prgm[int_temp - 1] == 65)
						txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_Prgm[int_temp - 1] - 1] + "   " + AddZeroes(arr_Goto[int_temp - 1, 1]);
					else if (arr_Prgm[int_temp - 1] == 91 | arr_Prgm[int_temp - 1] == 92)
					{
						txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_Prgm[int_temp - 1] - 1] + "   ";
						if (arr_StoRcl[int_temp - 1, 0] > 11 & arr_StoRcl[int_temp - 1, 0] < 16)
							txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_StoRcl[int_temp - 1, 0] - 1];
						else if (arr_StoRcl[int_temp - 1, 0] == 17 | arr_StoRcl[int_temp - 1, 0] == 20 | arr_StoRcl[int_temp - 1, 0] == 23 | arr_StoRcl[int_temp - 1, 0] == 26 | arr_StoRcl[int_temp - 1, 0] == 29)
						{
							txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_StoRcl[int_temp - 1, 0] - 1];
							return ;
						}
						if (arr_StoRcl[int_temp - 1, 1] > 9)
							txtdate.Text = txtdate.Text + "." + Conversions.ToString(arr_StoRcl[int_temp - 1, 1] - 10);
						else
						{
							txtdate.Text = txtdate.Text + Conversions.ToString(arr_StoRcl[int_temp - 1, 1]);
						}
					}
					else
					{
						txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_Prgm[int_temp - 1] - 1];
					}

					txtdate.Text = txtdate.Text + "   ";
				}
			}
		}
		/// <summary>
		/// Toggles program mode. On entry it saves X in dbl_temp and lists the last stored step, or
		/// "000" when the program is empty. On exit it redraws the normal display through
		/// Show_Label.
		/// </summary>
		void Prog_Mode()
		{
			txtdate.Text = "";
			if (int_ProgMode == 0)
			{
				dbl_temp = Module2.StackMain[0];
				int_ProgMode = 1;
				if (Module2.int_PrgmCount == 0)
					txtdate.Text = txtdate.Text + "000";
				else
				{
					txtdate.Text = txtdate.Text + AddZeroes(Module2.int_PrgmCount) + "      ";
					if (arr_Prgm[Module2.int_PrgmCount] == 65)
						txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_Prgm[Module2.int_PrgmCount] - 1] + "   " + AddZeroes(arr_Goto[Module2.int_PrgmCount, 1]);
					else if (arr_Prgm[Module2.int_PrgmCount] == 91 | arr_Prgm[Module2.int_PrgmCount] == 92)
					{
						txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_Prgm[Module2.int_PrgmCount] - 1] + "   ";
						if (arr_StoRcl[Module2.int_PrgmCount, 0] > 11 & arr_StoRcl[Module2.int_PrgmCount, 0] < 16)
							txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_StoRcl[Module2.int_PrgmCount, 0] - 1];
						else if (arr_StoRcl[Module2.int_PrgmCount, 0] == 17 | arr_StoRcl[Module2.int_PrgmCount, 0] == 20 | arr_StoRcl[Module2.int_PrgmCount, 0] == 23 | arr_StoRcl[Module2.int_PrgmCount, 0] == 26 | arr_StoRcl[Module2.int_PrgmCount, 0] == 29)
						{
							txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_StoRcl[Module2.int_PrgmCount, 0] - 1];
							return ;
						}
						if (arr_StoRcl[Module2.int_PrgmCount, 1] > 9)
							txtdate.Text = txtdate.Text + "." + Conversions.ToString(arr_StoRcl[Module2.int_PrgmCount, 1] - 10);
						else
						{
							txtdate.Text = txtdate.Text + Conversions.ToString(arr_StoRcl[Module2.int_PrgmCount, 1]);
						}
					}
					else
					{
						txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_Prgm[Module2.int_PrgmCount] - 1];
					}
				}
			}
			else
			{
				int_ProgMode = 0;
				Show_Label(txtval.Text);
			}
		}
		/// <summary>
		/// Delays by busy-counting in the shared fields j and k, 10,000,001 iterations when the OS
		/// major version is 4 or more and 500,001 otherwise. Callers must not rely on j or k across
		/// this call.
		/// </summary>
		public void Pause()
		{
			if (Environment.OSVersion.Version.Major >= 4)
			{
				j = 0;
				do
				{
					k += 1;
					j += 1;
				}
				while (j <= 10000000);
			}
			else
			{
				j = 0;
				do
				{
					k += 1;
					j += 1;
				}
				while (j <= 500000);
			}
		}
		/// <summary>
		/// Works only in program mode. It zeroes all 400 step slots in the three arrays, including
		/// step 0; Run sets step 0 back to a jump before each run.
		/// </summary>
		public void ClearProgram()
		{
			if (int_ProgMode != 0)
			{
				j = 0;
				do
				{
					arr_Prgm[j] = 0;
					j += 1;
				}
				while (j <= 399);
				j = 0;
				do
				{
					k = 0;
					do
					{
						arr_StoRcl[j, k] = 0;
						arr_Goto[j, k] = 0;
						k += 1;
					}
					while (k <= 1);
					j += 1;
				}
				while (j <= 399);
				Module2.int_PrgmCount = 0;
				int_Start = 0;
				int_Finish = 0;
				txtdate.Text = "000";
			}
		}
		void Exponent()
		{
			// A second E, or E outside digit entry, pushes X and starts a fresh "1E" entry.
			if (Strings.InStr(txtval.Text, "E", CompareMethod.Binary) == 0 & int_Status == 0)
				txtval.Text = txtval.Text + "E";
			else
			{
				Stack.PushStack();
				txtval.Text = "1E";
			}

			// Status 0 keeps later digit keys appending to the exponent.
			int_Status = 0;
		}
		/// <summary>
		/// Zeroes StackMain[0..3] and registers 1 to 6, leaving register 0 as it is, then
		/// redisplays X.
		/// </summary>
		public void ClearStatsRegisters()
		{
			j = 0;
			do
			{
				Module2.StackMain[j] = 0d;
				j += 1;
			}
			while (j <= 3);
			j = 1;
			do
			{
				Module2.StackRegister[j] = 0d;
				j += 1;
			}
			while (j <= 6);
			Write_Text(Stack.ReturnX());
		}
		/// <summary>
		/// Zeroes finance registers 0 to 6 and resets the cash-flow count.
		/// </summary>
		public void ClearFinanceRegisters()
		{
			j = 0;
			do
			{
				Module2.StackFinance[j] = 0d;
				j += 1;
			}
			while (j <= 6);
			Module2.CashCounter = 0;
		}
		/// <summary>
		/// Zeroes StackMain[0..4], the finance registers, all 100 cash-flow entries and registers 0
		/// to 19, then redisplays X.
		/// </summary>
		public void ClearMain()
		{
			j = 0;
			do
			{
				Module2.StackMain[j] = 0d;
				j += 1;
			}
			while (j <= 4);
			j = 0;
			do
			{
				Module2.StackFinance[j] = 0d;
				j += 1;
			}
			while (j <= 6);
			j = 0;
			do
			{
				Module2.StackCashFlow[j] = 0d;
				j += 1;
			}
			while (j <= 99);
			j = 0;
			do
			{
				Module2.StackRegister[j] = 0d;
				j += 1;
			}
			while (j <= 19);
			Module2.CashCounter = 0;
			Write_Text(Stack.ReturnX());
			int_Status = 2;
		}
		/// <summary>
		/// Does nothing when X is 0. If the entry ends in E, a minus is appended to make the
		/// exponent negative, so "1.5E" becomes "1.5E-". Otherwise a leading minus is added or
		/// removed.
		/// </summary>
		void ChangeSign()
		{
			if (Stack.ReturnX() == 0d)
			{
			}
			else
			{
				if (int_Status == 0)
					if (Strings.Len(txtval.Text) == Strings.InStr(txtval.Text, "E", CompareMethod.Binary))
						txtval.Text = txtval.Text + "-";
					else
					{
						if (Strings.InStr(txtval.Text, "-", CompareMethod.Binary) == 1)
							txtval.Text = Strings.Mid(txtval.Text, 2);
						else
						{
							txtval.Text = "-" + txtval.Text;
							Module2.bool_Num1 = true;
							int_Status = 0;
						}
					}
				else
				{
					if (Strings.InStr(txtval.Text, "-", CompareMethod.Binary) == 1)
						txtval.Text = Strings.Mid(txtval.Text, 2);
					else
					{
						txtval.Text = "-" + txtval.Text;
					}

					// After a result the sign flip completes the entry, so status becomes 1 and
					// bool_Num1 is cleared.
					Module2.bool_Num1 = false;
					int_Status = 1;
				}
			}
		}
		public void ClearXRegister()
		{
			Write_Text(Stack.ClearX());
			int_Status = 2;
		}
		public void LastXRegister()
		{
			// The stack is pushed before the last X value is written, so the previous X moves up
			// instead of being overwritten.
			Stack.PushStack();
			Write_Text(Conversions.ToDouble(Stack.DisplayL()));
			int_Status = 1;
		}
		public void RdownRegister()
		{
			Write_Text(Stack.RDownX());
			int_Status = 1;
		}
		public void SwapXYRegisters()
		{
			Write_Text(Stack.SwapXY());
			int_Status = 1;
		}
		/// <summary>
		/// Refreshes the indicator labels from the mode fields. f takes priority over g, and a
		/// pending GTO takes priority over the STO (status 3) and RCL (status 4) labels.
		/// </summary>
		void Act_DActStatusIndicators()
		{
			if (toggle_f)
				lbl_f_g.Text = "f";
			else if (toggle_g)
				lbl_f_g.Text = "g";
			else
			{
				lbl_f_g.Text = "";
			}

			if (Module2.int_BegEnd != 0)
				lbl_Beg_End.Text = "BEGIN";
			else if (Module2.int_BegEnd == 0)
				lbl_Beg_End.Text = "";
			if (int_DateMode == 0)
				lbl_Dmy_Mdy.Text = "D.MY";
			else if (int_DateMode != 0)
				lbl_Dmy_Mdy.Text = "";
			if (int_ProgMode != 0)
				lbl_Prgm.Text = "PRGM";
			else
			{
				lbl_Prgm.Text = "";
			}

			if (int_RpnAlg == 0)
				lbl_Rpn_Alg.Text = "RPN";
			else if (int_RpnAlg != 0)
				lbl_Rpn_Alg.Text = "ALG";
			if (bool_Pending)
				lbl_Sto_Rcl.Text = "GTO";
			else if (int_Status == 3)
				lbl_Sto_Rcl.Text = "STO";
			else if (int_Status == 4)
				lbl_Sto_Rcl.Text = "RCL";
			else
			{
				lbl_Sto_Rcl.Text = "";
			}
		}
		/// <summary>
		/// Toggles the pending STO state. The first press saves int_Status, clears the register
		/// digits in str_temp and sets status 3. A second press restores the saved status. Either
		/// press clears int_StoreOperator.
		/// </summary>
		void FuncSTO()
		{
			if (int_Status == 3)
				int_Status = int_lstSavedStatus;
			else
			{
				bool_Recall = false;
				int_lstSavedStatus = int_Status;
				str_temp = "";
				int_Status = 3;
			}

			int_StoreOperator = 0;
		}
		/// <summary>
		/// Works like FuncSTO with status 4. It also sets bool_Recall and clears bool_Store, so
		/// that later keys recall instead of store.
		/// </summary>
		void FuncRCL()
		{
			if (int_Status == 4)
			{
				int_Status = int_lstSavedStatus;
				bool_Recall = false;
			}
			else
			{
				bool_Recall = true;
				bool_Store = false;
				str_temp = "";
				int_lstSavedStatus = int_Status;
				int_Status = 4;
			}

			int_StoreOperator = 0;
		}
		/// <summary>
		/// Inserts a STO/RCL step just after the step shown in txtdate. str_temp ".3" gives
		/// register 13 and "5" gives register 5. Steps move up one place only when the insertion is
		/// not at the end, that is when the new count exceeds int_temp + 1.
		/// </summary>
		void ShowDisplaySTO_RCL(int fid)
		{
			// The count is raised before the limit check, and lowered again past 399 steps.
			Module2.int_PrgmCount += 1;
			// Check_Errors is called only past 399 steps, and the new step is refused only when it
			// reports true.
			if (Module2.int_PrgmCount > 399 && Conversions.ToBoolean(Check_Errors(Module2.ERRMAX)))
			{
				Module2.int_PrgmCount -= 1;
			}
			else
			{
				if (Strings.InStr(str_temp, ".", CompareMethod.Binary) != 0)
					int_temp1 = Conversions.ToInteger(Strings.Mid(str_temp, 2)) + 10;
				else
				{
					int_temp1 = Conversions.ToInteger(str_temp);
				}

				int_temp = Conversions.ToInteger(Strings.Mid(txtdate.Text, 1, 3));
				if (Module2.int_PrgmCount - int_temp > 1)
				{
					j = Module2.int_PrgmCount;
					int first = int_temp + 1;
					for (; j >= first; j += -1)
					{
						arr_Prgm[j] = arr_Prgm[j - 1];
						arr_Goto[j, 0] = arr_Goto[j - 1, 0];
						arr_Goto[j, 1] = arr_Goto[j - 1, 1];
						arr_StoRcl[j, 0] = arr_StoRcl[j - 1, 0];
						arr_StoRcl[j, 1] = arr_StoRcl[j - 1, 1];
					}
				}
				arr_Prgm[int_temp + 1] = fid;
				arr_StoRcl[int_temp + 1, 1] = int_temp1;
				arr_StoRcl[int_temp + 1, 0] = int_StoreOperator;
				txtdate.Text = AddZeroes(int_temp + 1) + "      " + Module2.str_FuncName[fid - 1] + "  ";
				if (int_StoreOperator != 0)
					txtdate.Text = txtdate.Text + Module2.str_FuncName[int_StoreOperator - 1];
				if (int_temp1 > 9)
					txtdate.Text = txtdate.Text + "." + Conversions.ToString(int_temp1 - 10);
				else
				{
					txtdate.Text = txtdate.Text + Conversions.ToString(int_temp1);
				}
			}
		}
		/// <summary>
		/// Inserts a step the same way as ShowDisplaySTO_RCL. It stores fid as the operator and
		/// register 0, then lists the step.
		/// </summary>
		void ShowFinance(int StoRcl, int fid)
		{
			Module2.int_PrgmCount += 1;
			if (Module2.int_PrgmCount > 399 && Conversions.ToBoolean(Check_Errors(Module2.ERRMAX)))
			{
				Module2.int_PrgmCount -= 1;
				return;
			}
			int_temp = Conversions.ToInteger(Strings.Mid(txtdate.Text, 1, 3));
			int first;
			if (Module2.int_PrgmCount - int_temp > 1)
			{
				j = Module2.int_PrgmCount;
				first = int_temp + 1;
				for (; j >= first; j += -1)
				{
					arr_Prgm[j] = arr_Prgm[j - 1];
					arr_Goto[j, 0] = arr_Goto[j - 1, 0];
					arr_Goto[j, 1] = arr_Goto[j - 1, 1];
					arr_StoRcl[j, 0] = arr_StoRcl[j - 1, 0];
					arr_StoRcl[j, 1] = arr_StoRcl[j - 1, 1];
				}
			}
			arr_Prgm[int_temp + 1] = StoRcl;
			arr_StoRcl[int_temp + 1, 1] = 0;
			arr_StoRcl[int_temp + 1, 0] = fid;
			txtdate.Text = AddZeroes(int_temp + 1) + "      " + Module2.str_FuncName[StoRcl - 1] + "  " + Module2.str_FuncName[fid - 1];
		}
		/// <summary>
		/// Parses the register from str_temp. A leading dot selects register 10 plus the single
		/// digit after it, so ".4" gives register 14. Operators 12 to 15 combine X into the
		/// register, adding for 12, subtracting for 13, multiplying for 14 and dividing for 15.
		/// With no such operator, X is copied into the register and shown.
		/// </summary>
		void Store_UserRegister()
		{
			if (int_StoreOperator == 12 | int_StoreOperator == 13 | int_StoreOperator == 14 | int_StoreOperator == 15)
			{
				switch (int_StoreOperator)
				{
					case 12:
						{
							if (Strings.InStr(1, str_temp, ".", CompareMethod.Binary) == 1)
							{
								int_temp = Conversions.ToInteger(Strings.Mid(str_temp, 2, 1));
								 Module2.StackRegister[int_temp + 10] += Stack.ReturnX();
							}
							else
							{
								int_temp = Conversions.ToInteger(str_temp);
								Module2.StackRegister[int_temp] += Stack.ReturnX();
							}

							break;
						}
					case 13:
						{
							if (Strings.InStr(1, str_temp, ".", CompareMethod.Binary) == 1)
							{
								int_temp = Conversions.ToInteger(Strings.Mid(str_temp, 2, 1));
								 Module2.StackRegister[int_temp + 10] -= Stack.ReturnX();
							}
							else
							{
								int_temp = Conversions.ToInteger(str_temp);
								Module2.StackRegister[int_temp] -= Stack.ReturnX();
							}

							break;
						}
					case 14:
						{
							if (Strings.InStr(1, str_temp, ".", CompareMethod.Binary) == 1)
							{
								int_temp = Conversions.ToInteger(Strings.Mid(str_temp, 2, 1));
								 Module2.StackRegister[int_temp + 10] *= Stack.ReturnX();
							}
							else
							{
								int_temp = Conversions.ToInteger(str_temp);
								Module2.StackRegister[int_temp] *= Stack.ReturnX();
							}

							break;
						}
					case 15:
						{
							// When Check_Errors(15) reports true, the register is left unchanged
							// and status becomes 1.
							if (Conversions.ToBoolean(Check_Errors(15)))
							{
								int_Status = 1;
								return ;
							}
							if (Strings.InStr(1, str_temp, ".", CompareMethod.Binary) == 1)
							{
								int_temp = Conversions.ToInteger(Strings.Mid(str_temp, 2, 1));
								 Module2.StackRegister[int_temp + 10] /= Stack.ReturnX();
							}
							else
							{
								int_temp = Conversions.ToInteger(str_temp);
								Module2.StackRegister[int_temp] /= Stack.ReturnX();
							}

							break;
						}
				}
			}
			else
			{
				if (Strings.InStr(1, str_temp, ".", CompareMethod.Binary) == 1)
				{
					int_temp = Conversions.ToInteger(Strings.Mid(str_temp, 2, 1));
					 Module2.StackRegister[int_temp + 10] = Stack.ReturnX();
					Write_Text(Module2.StackRegister[int_temp + 10]);
				}
				else
				{
					int_temp = Conversions.ToInteger(str_temp);
					Module2.StackRegister[int_temp] = Stack.ReturnX();
					Write_Text(Module2.StackRegister[int_temp]);
				}
			}
		}
		/// <summary>
		/// Only Run and RunProgram read or reset this depth counter here.
		/// </summary>
		private int int_JumpDepth;
	}
}
