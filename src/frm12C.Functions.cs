/*
 * Implements the calculator's statistics, finance, number-entry and program-stepping keys on a
 * shared RPN stack. Results pass through Write_Text, which writes txtval and has Show_Label format
 * the txtdate display. The accumulators live in Module2: StackRegister holds the Σ sums,
 * StackFinance holds n, i, PV, PMT and FV in slots 1 to 5, and StackCashFlow holds the cash flows
 * counted by CashCounter. int_Status tells NumClick what the next key does: 0 continues the
 * current entry, 1 lifts the stack first, 2 replaces X, and 3 or 4 complete a pending store or
 * recall. Error_Types maps a function code to an error number, and Check_Errors displays it.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;

using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Globalization;

namespace CalbeZo
{
    public partial class frm12C : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles keys that leave two results. The first PushStack lifts the stack before anything
        /// is written. Most cases then write a result, push, and write a second result, so the
        /// first result ends in Y and the second in X. StackRegister slots 1 to 6 hold n, Σx, Σx²,
        /// Σy, Σy² and Σxy, as case 88 of Func_Others builds them. Because the body is in a checked
        /// block, any integer cast that overflows throws.
        /// </summary>
        public void Func_TwoIP_TwoOP(int fid)
        {
            Stack.PushStack();
            checked
            {
                switch (fid)
                {
                    case 87:
                        {
                            // Sample standard deviation of y, √((Σy² − (Σy)²/n)/(n − 1)). It goes
                            // to Y, and the x deviation goes to X. For x values 2 and 4: n 2, Σx
                            // 6, Σx² 20, so (20 − 36/2)/1 = 2 and sx = √2 ≈ 1.414. Error_Types
                            // rejects n of 0 or 1 before this divides by n − 1.
                            dbl_temp = System.Math.Sqrt((Module2.StackRegister[5] - System.Math.Pow(Module2.StackRegister[4], 2.0) / Module2.StackRegister[1]) / (Module2.StackRegister[1] - 1.0));
                            this.Write_Text(dbl_temp);
                            this.Stack.PushStack();
                            dbl_temp = System.Math.Sqrt((Module2.StackRegister[3] - System.Math.Pow(Module2.StackRegister[2], 2.0) / Module2.StackRegister[1]) / (Module2.StackRegister[1] - 1.0));
                            this.Write_Text(dbl_temp);
                            break;
                        }

                    case 86:
                        {
                            // Mean of y goes to Y and mean of x goes to X. For the points (2,10)
                            // and (4,20), Y gets 15 and X gets 3.
                            dbl_temp = Module2.StackRegister[4] / Module2.StackRegister[1];
                            this.Write_Text(dbl_temp);
                            this.Stack.PushStack();
                            dbl_temp = Module2.StackRegister[2] / Module2.StackRegister[1];
                            this.Write_Text(dbl_temp);
                            break;
                        }

                    case 74:
                        {
                            this.Stack.PushStack();
                            // Σxy/Σx, the mean of y weighted by x. For the points (2,10) and
                            // (4,20) this is (20 + 80)/6 ≈ 16.67. Error_Types returns 2 when Σx is
                            // zero.
                            dbl_temp = Module2.StackRegister[6] / Module2.StackRegister[2];
                            this.Write_Text(dbl_temp);
                            break;
                        }

                    case 19:
                        {
                            // Simple interest from n days (StackFinance[1]), i percent
                            // (StackFinance[2]) and PV (StackFinance[3]). The order leaves the
                            // 365-day figure in Z, −PV in Y and the 360-day figure in X. For n 60,
                            // i 7 and PV 450, X gets −(60/360)·450·0.07 = −5.25.
                            dbl_temp = -(Module2.StackFinance[1] / 365.0) * Module2.StackFinance[3] * (Module2.StackFinance[2] / 100.0);
                            this.Write_Text(dbl_temp);
                            this.Stack.PushStack();
                            this.Write_Text(-Module2.StackFinance[3]);
                            this.Stack.PushStack();
                            dbl_temp = -(Module2.StackFinance[1] / 360.0) * Module2.StackFinance[3] * (Module2.StackFinance[2] / 100.0);
                            this.Write_Text(dbl_temp);
                            break;
                        }

                    case 81:
                        {
                            // dbl_temp becomes the least-squares slope b = (Σxy − ΣxΣy/n)/(Σx² −
                            // (Σx)²/n). dbl_temp1 becomes the intercept a = ȳ − b·x̄. Cases 81 and
                            // 82 share these steps.
                            dbl_temp = (Module2.StackRegister[6] - Module2.StackRegister[2] * Module2.StackRegister[4] / Module2.StackRegister[1]) / (Module2.StackRegister[3] - System.Math.Pow(Module2.StackRegister[2], 2.0) / Module2.StackRegister[1]);
                            dbl_temp1 = Module2.StackRegister[4] / Module2.StackRegister[1] - dbl_temp * (Module2.StackRegister[2] / Module2.StackRegister[1]);
                            // The entered value is read before Write_Text replaces X with the
                            // correlation coefficient r. The pushed r then ends in Y.
                            double dbl_Entered = Stack.ReturnX();
                            this.Write_Text((Module2.StackRegister[6] - Module2.StackRegister[2] * Module2.StackRegister[4] / Module2.StackRegister[1])
                                / Math.Sqrt((Module2.StackRegister[3] - Math.Pow(Module2.StackRegister[2], 2.0) / Module2.StackRegister[1])
                                * (Module2.StackRegister[5] - Math.Pow(Module2.StackRegister[4], 2.0) / Module2.StackRegister[1])));
                            this.Stack.PushStack();
                            
                            // Estimated x for the entered y is (y − a)/b. For points on y = 2x +
                            // 1, with a 1 and b 2, entering 7 gives 3.
                            this.Write_Text((dbl_Entered - dbl_temp1) / dbl_temp);
                            break;
                        }

                    case 82:
                        {
                            dbl_temp = (Module2.StackRegister[6] - Module2.StackRegister[2] * Module2.StackRegister[4] / Module2.StackRegister[1]) / (Module2.StackRegister[3] - System.Math.Pow(Module2.StackRegister[2], 2.0) / Module2.StackRegister[1]);
                            dbl_temp1 = Module2.StackRegister[4] / Module2.StackRegister[1] - dbl_temp * (Module2.StackRegister[2] / Module2.StackRegister[1]);
                            double dbl_Entered = Stack.ReturnX();
                            this.Write_Text((Module2.StackRegister[6] - Module2.StackRegister[2] * Module2.StackRegister[4] / Module2.StackRegister[1])
                                / Math.Sqrt((Module2.StackRegister[3] - Math.Pow(Module2.StackRegister[2], 2.0) / Module2.StackRegister[1])
                            * (Module2.StackRegister[5] - Math.Pow(Module2.StackRegister[4], 2.0) / Module2.StackRegister[1])));
                            this.Stack.PushStack();

                            // Estimated y for the entered x is a + b·x, so X gets ŷ and Y keeps r.
                            // On y = 2x + 1, entering 3 gives 7.
                            this.Write_Text(dbl_temp1 + dbl_temp * dbl_Entered);
                            break;
                        }

                    case 37:
                        {
                            // Straight-line depreciation per year is (PV − FV)/n, with k taken
                            // from X. Y gets what remains to depreciate after k years. For PV
                            // 10000, FV 1000, n 5 and k 2: the yearly amount is 1800 and the
                            // remainder is 9000 − 3600 = 5400.
                            dbl_temp = (Module2.StackFinance[3] - Module2.StackFinance[5]) / Module2.StackFinance[1];
                            dbl_temp1 = Module2.StackFinance[3] - Module2.StackFinance[5] - dbl_temp * Stack.ReturnX();
                            this.Write_Text(dbl_temp1);
                            this.Stack.PushStack();
                            this.Write_Text(dbl_temp);
                            break;
                        }

                    case 40:
                        {
                            // Sum-of-the-years'-digits amount for year k is (PV − FV)·(n + 1 −
                            // k)/(n(n + 1)/2). PV − FV 9000, n 5 and k 2 give 9000·4/15 = 2400.
                            // What remains after years 1..k is (PV − FV)·(n − k)(n + 1 − k)/(n(n +
                            // 1)), here 3600.
                            dbl_temp = (Module2.StackFinance[3] - Module2.StackFinance[5]) * (Module2.StackFinance[1] + 1.0 - this.Stack.ReturnX()) / (Module2.StackFinance[1] * (Module2.StackFinance[1] + 1.0) / 2.0);
                            dbl_temp1 = (Module2.StackFinance[3] - Module2.StackFinance[5]) * (Module2.StackFinance[1] - this.Stack.ReturnX()) * (Module2.StackFinance[1] + 1.0 - this.Stack.ReturnX()) / (Module2.StackFinance[1] * (Module2.StackFinance[1] + 1.0));
                            this.Write_Text(dbl_temp1);
                            this.Stack.PushStack();
                            this.Write_Text(dbl_temp);
                            break;
                        }

                    case 43:
                        {
                            dbl_temp1 = 0.0;
                            // Declining balance is applied k times, k being X rounded, at a rate
                            // of i/(100·n) of the book value less the amount already taken. The
                            // (int) cast is checked, so an X too large for an int throws. For PV
                            // 10000, n 5 and i 200, the rate is 0.4: year 1 gives 4000 and year 2
                            // gives 2400, for 6400 in total.
                            int loopTo = (int)Math.Round(this.Stack.ReturnX() - 1.0);
                            int j;
                            for (j = 0; j <= loopTo; j++)
                            {
                                dbl_temp = (Module2.StackFinance[3] - dbl_temp1) * (Module2.StackFinance[2] / (100.0 * Module2.StackFinance[1]));
                                dbl_temp1 += dbl_temp;
                            }

                            // Y gets PV − FV − accumulated depreciation. With FV 1000 in the
                            // example above this is 2600. X gets the last year's amount, 2400.
                            // When k is below 1 the loop never runs and dbl_temp keeps whatever it
                            // held before.
                            this.Write_Text(Module2.StackFinance[3] - (Module2.StackFinance[5] + dbl_temp1));
                            this.Stack.PushStack();
                            this.Write_Text(dbl_temp);
                            break;
                        }

                    case 61:
                        {
                            this.Stack.PushStack();
                            // Y receives 1 − p and X receives p from CalculateNormalDist.
                            dbl_temp = this.CalculateNormalDist();
                            this.Write_Text(1.0 - dbl_temp);
                            this.Stack.PushStack();
                            this.Write_Text(dbl_temp);
                            break;
                        }

                    case 62:
                        {
                            this.Stack.PushStack();
                            // X is replaced by SNormInv of the entered value. Only the lift from
                            // the top of the method applies here.
                            this.Write_Text(this.SNormInv(this.Stack.ReturnX()));
                            break;
                        }
                }

                // Status 1 makes the next digit key push the shown result before a new entry
                // starts.
                int_Status = 1;
            }

        }

        /// <summary>
        /// Handles the single-result keys: Σ+ and Σ−, the cash-flow keys, NPV, the five TVM
        /// registers with their store, recall and solve paths, the 12× and 12÷ keys, dates, bonds,
        /// amortization and IRR. With r = i/100 and k = 1 + r·int_BegEnd, the TVM solutions satisfy
        /// PV(1 + r)^n + PMT·k·((1 + r)^n − 1)/r + FV = 0.
        /// </summary>
        public void Func_Others(int fid)
        {
            int loopTo;
            string strValidDt;
            checked
            {
                switch (fid)
                {
                    case 88:
                        {
                            // Σ+ adds the point (x, y) from X and Y into the six sums, with n in
                            // slot 1. Adding (2,10) to empty sums gives n 1, Σx 2, Σx² 4, Σy 10,
                            // Σy² 100 and Σxy 20.
                            Module2.StackRegister[1] = Module2.StackRegister[1] + 1.0;
                            Module2.StackRegister[2] = Module2.StackRegister[2] + this.Stack.ReturnX();
                            Module2.StackRegister[3] = Module2.StackRegister[3] + System.Math.Pow(this.Stack.ReturnX(), 2.0);
                            Module2.StackRegister[4] = Module2.StackRegister[4] + this.Stack.ReturnY();
                            Module2.StackRegister[5] = Module2.StackRegister[5] + System.Math.Pow(this.Stack.ReturnY(), 2.0);
                            Module2.StackRegister[6] = Module2.StackRegister[6] + this.Stack.ReturnX() * this.Stack.ReturnY();
                            this.Stack.XToL();
                            // The new count n is shown in X. Status 2 lets the next digit
                            // overwrite it without lifting, so Y keeps its value for the next
                            // point.
                            this.Write_Text(Module2.StackRegister[1]);
                            this.int_Status = 2;
                            break;
                        }

                    case 89:
                        {
                            // Σ− subtracts the same terms Σ+ adds, so removing a point that was
                            // added restores the earlier sums, apart from floating-point rounding.
                            Module2.StackRegister[1] = Module2.StackRegister[1] - 1.0;
                            Module2.StackRegister[2] = Module2.StackRegister[2] - this.Stack.ReturnX();
                            Module2.StackRegister[3] = Module2.StackRegister[3] - System.Math.Pow(this.Stack.ReturnX(), 2.0);
                            Module2.StackRegister[4] = Module2.StackRegister[4] - this.Stack.ReturnY();
                            Module2.StackRegister[5] = Module2.StackRegister[5] - System.Math.Pow(this.Stack.ReturnY(), 2.0);
                            Module2.StackRegister[6] = Module2.StackRegister[6] - this.Stack.ReturnX() * this.Stack.ReturnY();
                            this.Stack.XToL();
                            this.Write_Text(Module2.StackRegister[1]);
                            this.int_Status = 2;
                            break;
                        }

                    case 24:
                        {
                            // CF0 starts a new cash-flow list. It puts X in slot 0 of both
                            // StackCashFlow and StackRegister, and resets the counter and n to 0
                            // so later CFj entries begin at slot 1.
                            Module2.StackCashFlow[0] = this.Stack.ReturnX();
                            Module2.StackRegister[0] = this.Stack.ReturnX();
                            Module2.CashCounter = 0;
                            Module2.StackFinance[1] = 0.0;
                            int_Status = 1;
                            break;
                        }

                    case 30:
                        {

                            // Nj repeats the last cash flow X times in total. It copies
                            // StackCashFlow[CashCounter] into CashCounter..CashCounter + X − 1.
                            // With CashCounter 2 and X 3, slots 2, 3 and 4 all hold the slot-2
                            // value and the counter becomes 4. Nothing happens until at least one
                            // CFj exists.
                            if (Module2.CashCounter >= 1)
                            {
                                loopTo = (int)Math.Round(this.Stack.ReturnX() - 1.0);
                                int j;
                                for (j = 0; j <= loopTo; j++)
                                {
                                    Module2.StackCashFlow[checked(Module2.CashCounter + j)] = Module2.StackCashFlow[Module2.CashCounter];
                                }

                                // Moves the counter to the last copied slot, so the next CFj
                                // appends after the run.
                                Module2.CashCounter = (int)Math.Round(Module2.CashCounter + (this.Stack.ReturnX() - 1.0));
                            }

                            this.int_Status = 1;
                            break;
                        }

                    case 27:
                        {

                            // If n was stored larger than the counter, appending resumes at slot n
                            // + 1. This keeps the counter and n aligned after a manual store to n.
                            if (Module2.StackFinance[1] > Module2.CashCounter)
                                Module2.CashCounter = (int)Math.Round(Module2.StackFinance[1]);
                            Module2.StackCashFlow[Module2.CashCounter + 1] = this.Stack.ReturnX();
                            Module2.CashCounter = Module2.CashCounter + 1;
                            Module2.StackFinance[1] = Module2.StackFinance[1] + 1.0;
                            // Mirrors the flow into StackRegister at index n, so the cash flows
                            // and n stay indexable through the register array too.
                            Module2.StackRegister[(int)Math.Round(Module2.StackFinance[1])] = Stack.ReturnX();
                            this.int_Status = 1;

                            break;
                        }

                    case 22:
                        {

                            // NPV is Σ CFj/(1 + i/100)^j for j from 0 to CashCounter. For CF0
                            // −100, CF1 60, CF2 60 and i 10: −100 + 54.545 + 49.587 ≈ 4.13.
                            dbl_temp = 0.0;
                            int i;
                            for (i = 0; i <= Module2.CashCounter; i++)
                                dbl_temp += Module2.StackCashFlow[i] / Math.Pow(1.0 + Module2.StackFinance[2] / 100.0, i);
                            this.Write_Text(dbl_temp);
                            this.int_Status = 1;
                            break;
                        }

                    case 17:
                        {
                            // The five TVM keys share one pattern. A pending STO stores X into the
                            // register, and status 2 keeps X replaceable. A pending RCL pushes and
                            // shows the register. Otherwise the key solves for its own variable
                            // from the other four and stores the answer.
                            if (bool_Store)
                            {
                                // In program mode the store or recall is recorded through
                                // ShowFinance, with 91 for store and 92 for recall, and the
                                // register is not changed.
                                if (this.int_ProgMode != 0)
                                    ShowFinance(91, 17);
                                else
                                    Module2.StackFinance[1] = this.Stack.ReturnX();
                                int_Status = 2;
                                bool_Store = false;
                            }
                            else if (bool_Recall)
                            {
                                if (this.int_ProgMode != 0)
                                    ShowFinance(92, 17);
                                else
                                {
                                    Stack.PushStack();
                                    this.Write_Text(Module2.StackFinance[1]);
                                }
                                int_Status = 1;
                                bool_Recall = false;
                            }
                            else
                            {
                                // Solves for n from the TVM equation as ln((A − FV)/(A + PV))/ln(1
                                // + r), where A = PMT·k/r. For PV 1000, PMT −576.19, FV 0, i 10
                                // and int_BegEnd 0: A is −5761.9, the ratio is 6338.09/4761.9 ≈
                                // 1.331, and n = 3.
                                dbl_temp = Math.Log((Module2.StackFinance[4]
                                    * ((1.0 + Module2.StackFinance[2] / 100.0 * Module2.int_BegEnd) / (Module2.StackFinance[2] / 100.0)) - Module2.StackFinance[5])
                                    / (Module2.StackFinance[4] * ((1 + Module2.StackFinance[2] / 100.0 * Module2.int_BegEnd) / (Module2.StackFinance[2] / 100.0)) + Module2.StackFinance[3]))
                                    / Math.Log(1.0 + Module2.StackFinance[2] / 100.0);
                                // A fractional part under 0.005 rounds down, and anything larger
                                // rounds up to the next whole period. For example, 12.003 shows as
                                // 12 and 12.2 shows as 13.
                                if (dbl_temp - Math.Floor(dbl_temp) < 0.005)
                                    this.Write_Text(Math.Floor(dbl_temp));
                                else
                                    this.Write_Text(Math.Ceiling(dbl_temp));
                                // The rounded n, not the exact logarithm result, is stored back
                                // into StackFinance[1].
                                Module2.StackFinance[1] = this.Stack.ReturnX();
                                this.int_Status = 1;
                            }

                            break;
                        }

                    case 20:
                        {
                            if (bool_Store)
                            {
                                if (this.int_ProgMode != 0)
                                    ShowFinance(91, 20);
                                else
                                    Module2.StackFinance[2] = this.Stack.ReturnX();
                                int_Status = 2;
                                bool_Store = false;
                            }
                            else if (bool_Recall)
                            {
                                if (this.int_ProgMode != 0)
                                    ShowFinance(92, 20);
                                else
                                {
                                    Stack.PushStack();
                                    this.Write_Text(Module2.StackFinance[2]);
                                }
                                int_Status = 1;
                                bool_Recall = false;
                            }
                            else
                            {
                                // The rate is computed by CalculateInterest and then stored as the
                                // new i.
                                Write_Text(CalculateInterest());
                                Module2.StackFinance[2] = this.Stack.ReturnX();
                                this.int_Status = 1;
                            }
                            break;
                        }

                    case 18:
                        {

                            // 12× shows X·12 and also stores it as n. For example, 30 years
                            // becomes n 360. It clears a pending STO so the key is not treated as
                            // a register store.
                            this.Write_Text(this.Stack.ReturnX() * 12.0);
                            Module2.StackFinance[1] = this.Stack.ReturnX();
                            this.bool_Store = false;
                            this.int_Status = 1;

                            break;
                        }

                    case 21:
                        {

                            // 12÷ shows X/12 and stores it as i. For example, a yearly 6 becomes
                            // 0.5 per period.
                            this.Write_Text(this.Stack.ReturnX() / 12.0);
                            Module2.StackFinance[2] = this.Stack.ReturnX();
                            this.bool_Store = false;
                            this.int_Status = 1;
                            break;
                        }

                    case 23:
                        {

                            if (bool_Store)
                            {
                                if (this.int_ProgMode != 0)
                                    ShowFinance(91, 23);
                                else
                                    Module2.StackFinance[3] = this.Stack.ReturnX();
                                int_Status = 2;
                                bool_Store = false;
                            }
                            else if (bool_Recall)
                            {
                                if (this.int_ProgMode != 0)
                                    ShowFinance(92, 23);
                                else
                                {
                                    Stack.PushStack();
                                    this.Write_Text(Module2.StackFinance[3]);
                                }
                                int_Status = 1;
                                bool_Recall = false;
                            }
                            else
                            {
                                // PV = −(FV + ((1 + r)^n − 1)·A)/(1 + r)^n, with A = PMT·k/r. The
                                // "− 1.0 + 1.0" in the divisor cancels. For PMT −100, FV 0, i 10,
                                // n 2 and k 1: A is −1000, so PV = 210/1.21 ≈ 173.55.
                                Write_Text((-(Module2.StackFinance[5]
                                    + (Math.Pow(1.0 + Module2.StackFinance[2] / 100.0, Module2.StackFinance[1]) - 1.0)
                                    * (Module2.StackFinance[4] * ((1.0 + Module2.StackFinance[2] / 100.0 * Module2.int_BegEnd) / (Module2.StackFinance[2] / 100.0)))))
                                    / (Math.Pow(1.0 + Module2.StackFinance[2] / 100.0, Module2.StackFinance[1]) - 1.0 + 1.0));
                                Module2.StackFinance[3] = Stack.ReturnX();
                                this.int_Status = 1;
                            }
                            break;
                        }

                    case 26:
                        {


                            if (this.bool_Store)
                            {
                                if (this.int_ProgMode != 0)
                                    ShowFinance(91, 26);
                                else
                                    Module2.StackFinance[4] = this.Stack.ReturnX();
                                this.int_Status = 2;
                                this.bool_Store = false;
                            }
                            else if (this.bool_Recall)
                            {
                                if (this.int_ProgMode != 0)
                                    ShowFinance(92, 26);
                                else
                                {
                                    this.Stack.PushStack();
                                    this.Write_Text(Module2.StackFinance[4]);
                                }
                                this.int_Status = 1;
                                this.bool_Recall = false;
                            }

                            else
                            {
                                // PMT = −(FV + PV·(1 + r)^n)/(((1 + r)^n − 1)·k/r). For PV 1000,
                                // FV 0, i 10, n 2 and k 1: −1210/2.1 ≈ −576.19. Error_Types
                                // returns 5 when i or n is zero, since either would make this
                                // divisor zero.
                                Write_Text((-(Module2.StackFinance[5] + Module2.StackFinance[3]
                                    * (Math.Pow(1.0 + Module2.StackFinance[2] / 100.0, Module2.StackFinance[1]) - 1.0 + 1.0))
                                    / ((Math.Pow(1.0 + Module2.StackFinance[2] / 100.0, Module2.StackFinance[1]) - 1.0)
                                    * ((1.0 + Module2.StackFinance[2] / 100.0 * Module2.int_BegEnd) / (Module2.StackFinance[2] / 100.0)))));
                                Module2.StackFinance[4] = Stack.ReturnX();
                                int_Status = 1;
                            }
                            break;
                        }

                    case 29:
                        {

                            if (this.bool_Store)
                            {
                                if (this.int_ProgMode != 0)
                                    ShowFinance(91, 29);
                                else
                                    Module2.StackFinance[5] = this.Stack.ReturnX();
                                this.int_Status = 2;
                                this.bool_Store = false;
                            }
                            else if (this.bool_Recall)
                            {
                                if (this.int_ProgMode != 0)
                                    ShowFinance(92, 29);
                                else
                                {
                                    this.Stack.PushStack();
                                    this.Write_Text(Module2.StackFinance[5]);
                                }
                                this.int_Status = 1;
                                this.bool_Recall = false;
                            }

                            else
                            {
                                // FV = −(PV + ((1 + r)^n − 1)·(PV + A)), which equals −(PV(1 +
                                // r)^n + A((1 + r)^n − 1)). For PV −100, PMT 0, i 10 and n 2:
                                // −(−100 − 21) = 121.
                                this.Write_Text(-(Module2.StackFinance[3] + (Math.Pow(1.0 + Module2.StackFinance[2] / 100.0, Module2.StackFinance[1]) - 1.0)
                                            * (Module2.StackFinance[3] + Module2.StackFinance[4] * ((1.0 + Module2.StackFinance[2] / 100.0 * Module2.int_BegEnd) / (Module2.StackFinance[2] / 100.0)))));
                                Module2.StackFinance[5] = this.Stack.ReturnX();
                                this.int_Status = 1;
                            }

                            break;
                        }

                    case 48:
                    case 51:
                        {
                            // Codes 48 and 51 share one path. ValidateDate receives the code and
                            // returns either a numeric string or the text "ERROR 8".
                            Stack.XToL();
                            strValidDt = ValidateDate(fid);
                            // The returned text "ERROR 8" is the failure signal. It is turned into
                            // Module2.ERRDATE, and Error_Types maps that to error 8.
                            if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(strValidDt, "ERROR 8", false) == 0)
                            {
                                Check_Errors(Module2.ERRDATE);
                                int_Status = 1;
                                break;
                            }
                            else
                            {
                                Stack.PushStack();
                                // The string is converted before display, so any other non-numeric
                                // result from ValidateDate would throw here.
                                this.Write_Text(Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(strValidDt));
                                // After Write_Text has formatted the number, txtdate is
                                // overwritten with str_Date, so the display shows that text rather
                                // than the formatted number.
                                txtdate.Text = str_Date;
                                int_Status = 1;
                            }

                            break;
                        }

                    case 31:
                        {
                            // Bond price, yield, amortization and IRR are computed by their own
                            // methods. BondPrice and Amortize write their own results, while the
                            // yield and IRR values are shown through Write_Text.
                            BondPrice();
                            int_Status = 1;
                            break;
                        }

                    case 34:
                        {
                            Write_Text(CalculateYTM());
                            int_Status = 1;
                            break;
                        }

                    case 16:
                        {
                            Amortize();
                            int_Status = 1;
                            break;
                        }

                    case 28:
                        {
                            Write_Text(TestIRR());
                            int_Status = 1;
                            break;
                        }
                }

            }

        }

        public void Write_Text(double val)
        {
            // Every computed result takes this path. The double becomes the text of txtval, and
            // Show_Label then decides how txtdate shows it.
            txtval.Text = Conversions.ToString(val);
            Show_Label(txtval.Text);
        }

        public double ReturnDouble(string str)
        {
            // Parses an entry that may be incomplete. A string whose first "E" is its last
            // character gets "0" appended, so "1.5E" reads as 1.5E0. A string longer than one
            // character that ends in "-" also gets "0", so "1.5E-" reads as 1.5E-0. An empty
            // string passes the first test and reads as 0.
            if (Strings.Len(str) == Strings.InStr(str, "E", CompareMethod.Binary))
                return Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(str + "0");
            else if (Strings.Len(str) == Strings.InStr(Strings.Len(str), str, "-", CompareMethod.Binary)
                & Strings.Len(str) > 1)
                return Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(str + "0");
            else
                return Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(str);
        }

        public void Show_Label(string str)
        {
            double ret;
            ret = this.ReturnDouble(str);
            // A NaN or infinite result is replaced by 0 in both the entry and the display. Status
            // 2 then lets the next digit overwrite that 0.
            if (double.IsNaN(ret) | double.IsInfinity(ret))
            {
                txtval.Text = "0";
                str = "0";
                int_Status = 2;
            }

            // The fixed-point format uses en-US separators with Module2.DecP decimals, so the
            // display does not change with the system culture.
            NumberFormatInfo m_Provider = new CultureInfo("en-US", false).NumberFormat;
            m_Provider.NumberDecimalDigits = Module2.DecP;
            // Applies only while a number is being typed, that is, when int_Status is 0. If the
            // sign of txtval differs from the sign at the start of txtdate, or txtval ends in "-",
            // the raw text is copied so a sign change or exponent sign shows as typed. Otherwise,
            // text without "E" outside program mode is formatted as E9 or N, text with "E" is
            // shown as E9, and the remaining cases show the string unchanged.
            if (((-((Strings.InStr(txtval.Text, "-", CompareMethod.Binary) == 1
                & !(Strings.InStr(txtdate.Text, "-", CompareMethod.Binary) == 1)
                | !(Strings.InStr(txtval.Text, "-", CompareMethod.Binary) == 1)
                & Strings.InStr(txtdate.Text, "-", CompareMethod.Binary) == 1) ? 1 : 0)
                | Strings.InStr(Strings.Len(txtval.Text), txtval.Text, "-", CompareMethod.Binary)) & -(this.int_Status == 0 ? 1 : 0)) != 0)
                txtdate.Text = txtval.Text;
            else if (Strings.InStr(str, "E", CompareMethod.Binary) <= 0 & !Module2.bool_Num1 & int_ProgMode == 0)
                if (Module2.bool_Scientific)
                    txtdate.Text = ret.ToString("E9");
                else
                    txtdate.Text = ret.ToString("N", m_Provider);
            else if ((Strings.InStr(str, "E", CompareMethod.Binary) & -(!Module2.bool_Num1 ? 1 : 0)) != 0)
                txtdate.Text = ret.ToString("E9");
            else
            {
                // Reached when bool_Num1 is set, or in program mode for text without "E". The
                // string is shown exactly as given.
                txtdate.Text = str;
            }


        }

        /// <summary>
        /// Handles a digit or point key, where fid − 1 indexes the key labels in
        /// Module2.str_FuncName. The result depends on the display flags and on int_Status. The
        /// statuses mean: 1, lift the stack and start a new entry; 2, replace X; 3, store pending;
        /// 4, recall pending; 0, append to the entry being typed.
        /// </summary>
        public void NumClick(int fid)
        {
            checked
            {
                // With bool_Num set, key code fid sets DecP to fid − 1 and fixed format replaces
                // scientific; f . (fid 11) only shows X in the scientific format.
                if (bool_Num & fid != 11)
                {
                    // For example, with bool_Num set, fid 5 sets four decimals. The display is
                    // then redrawn from the unchanged txtval.
                    Module2.DecP = fid - 1;
                    Module2.bool_Scientific = false;
                    this.Show_Label(txtval.Text);
                    this.int_Status = 1;
                }
                else if (Module2.bool_Scientific & bool_Num)
                {
                    this.Show_Label(txtval.Text);
                    this.int_Status = 1;
                }

                else
                {
                    // A finished result is pushed first, so it stays in Y while the key's label
                    // becomes the new entry.
                    if (this.int_Status == 1)
                    {
                        this.Stack.PushStack();
                        txtval.Text = Module2.str_FuncName[fid - 1];
                        this.int_Status = 0;
                    }
                    else if (this.int_Status == 2)
                    {
                        // Status 2 overwrites X without lifting, as after Σ+ or a store.
                        txtval.Text = Module2.str_FuncName[fid - 1];
                        this.int_Status = 0;
                    }
                    else if (this.int_Status == 3)
                    {
                        // A store collects key labels in str_temp until a numeric label arrives. A
                        // point therefore waits for the digit that follows it. The register store
                        // is recorded in program mode and performed directly otherwise.
                        this.str_temp += Module2.str_FuncName[fid - 1];
                        if (Microsoft.VisualBasic.CompilerServices.Versioned.IsNumeric(Module2.str_FuncName[fid - 1]))
                        {
                            if (this.int_ProgMode != 0)
                                ShowDisplaySTO_RCL(91);
                            else
                                Store_UserRegister();
                            this.int_StoreOperator = 0;
                            this.str_temp = "";
                            this.int_Status = 1;
                        }
                    }
                    else if (int_Status == 4)
                    {
                        // Recall collects labels the same way and also clears bool_Recall once a
                        // digit completes the register name.
                        str_temp += Module2.str_FuncName[fid - 1];
                        if (Microsoft.VisualBasic.CompilerServices.Versioned.IsNumeric(Module2.str_FuncName[fid - 1]))
                        {
                            if (this.int_ProgMode != 0)
                                ShowDisplaySTO_RCL(92);
                            else
                                Recall_UserRegister();
                            bool_Recall = false;
                            this.int_StoreOperator = 0;
                            this.str_temp = "";
                            this.int_Status = 1;
                        }
                    }

                    else
                    {
                        // Maxlen_Txt sets int_Mxlen before the test below reads it.
                        this.Maxlen_Txt();
                        // Ignores the key when the entry is at its maximum length, or when a point
                        // is typed into an entry that already has a point or an "E". For example,
                        // "3.1" followed by "." stays "3.1".
                        if ((-(Strings.Len(txtval.Text) >= this.int_Mxlen ? 1 : 0) | Strings.InStr(txtval.Text, ".", CompareMethod.Binary)
                            & -(Operators.CompareString(Module2.str_FuncName[fid - 1], ".", false) == 0 ? 1 : 0)
                            | -(Operators.CompareString(Module2.str_FuncName[fid - 1], ".", false) == 0 ? 1 : 0)
                            & Strings.InStr(txtval.Text, "E", CompareMethod.Binary)) != 0)
                        {
                            return;
                        }
                        else
                        {
                            txtval.Text = txtval.Text + Module2.str_FuncName[fid - 1];
                        }
                    }

                    // In algebraic mode, typing a digit while int_AlgStatus is 1 after a key of
                    // FuncType 2 or 3 moves int_AlgStatus to 2.
                    if (int_RpnAlg == 1 & int_AlgStatus == 1 & (FuncType == 2 | FuncType == 3))
                        int_AlgStatus = 2;
                }

            }

        }

        /// <summary>
        /// Asks Error_Types for the error number of function code fid. It returns 0 when there is
        /// none. For numbers 0 to 9 it shows "ERROR" and the number in txtError, stops any program
        /// run and returns 1.
        /// </summary>
        private object Check_Errors(int fid)
        {
            int_ERR = Conversions.ToInteger(Error_Types(fid));
            if (int_ERR == -1)
                return 0;
            else
            {
                checked
                {
                    // Error_Types produces numbers from 0 to 8 and −1, so each number it produces
                    // either lands in this range or means no error.
                    switch (int_ERR)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                            {
                                this.txtError.Visible = true;
                                this.txtError.Text = "ERROR     " + Conversions.ToString(int_ERR);
                                // Clearing the run range and making step 0 a code-65 step with
                                // target 0 stops a running program at the failing step. Code 65 is
                                // the step type SingleStep shows with a target from arr_Goto.
                                this.int_Start = 0;
                                this.int_Finish = 0;
                                this.arr_Goto[0, 1] = 0;
                                this.arr_Prgm[0] = 65;
                                return 1;
                            }
                    }

                    // Any number outside 0 to 9 is treated as no error, and nothing is shown.
                    return 0;
                }
            }
        }

        /// <summary>
        /// Checks the operands of function code fid against the current stack and accumulators
        /// before the function runs. It returns an error number, or −1 when the inputs are
        /// acceptable. StackMain[0] and StackMain[1] are the two lowest stack slots. Each check
        /// uses non-short-circuit | and &amp;, so every term is evaluated.
        /// </summary>
        private object Error_Types(int fid)
        {
            checked
            {
                switch (fid)
                {
                    case 15:
                    case 35:
                        {
                            // Error 0 covers math domain failures: a zero divisor for codes 15 and
                            // 35, a negative value for 33 and a value at or below zero for 39.
                            if (Module2.StackMain[0] == 0.0)
                                return 0;
                            break;
                        }

                    case 33:
                        {
                            if (Module2.StackMain[0] < 0.0)
                                return 0;
                            break;
                        }

                    case 39:
                        {
                            if (Module2.StackMain[0] <= 0.0)
                                return 0;
                            break;
                        }

                    case 32:
                        {
                            // Error 0 also applies when StackMain[1] is 0 with StackMain[0] at or
                            // below 0, or when StackMain[1] is negative and StackMain[0] exceeds
                            // the floor of its absolute value. For example, StackMain[1] −8 and
                            // StackMain[0] 0.5 give 0.5 − 0 > 0, which is an error.
                            dbl_temp = Math.Floor(Math.Abs(Module2.StackMain[0]));
                            if (Module2.StackMain[1] == 0.0 & Module2.StackMain[0] <= 0.0 | Module2.StackMain[1] < 0.0 & Module2.StackMain[0] - dbl_temp > 0.0)
                                return 0;
                            break;
                        }

                    case 41:
                        {
                            if (Module2.StackMain[1] == 0.0)
                                return 0;
                            break;
                        }

                    case 38:
                        {
                            if (Module2.StackMain[1] == 0.0)
                                return 0;
                            break;
                        }

                    case 83:
                        {
                            // The factorial needs a whole number from 0 to 170. Above 170 the
                            // result no longer fits in a double. For example, 3.5 fails because
                            // 3.5 − 3 > 0.
                            dbl_temp = Math.Floor(Math.Abs(Module2.StackMain[0]));
                            if (Module2.StackMain[0] < 0.0 | Module2.StackMain[0] - dbl_temp > 0.0 | Module2.StackMain[0] > 170.0)
                                return 0;
                            break;
                        }

                    case 91:
                        {
                            // Code 91 always yields error 1.
                            return 1;
                        }

                    case 18:
                        {
                            break;
                        }

                    case 86:
                        {
                            // Error 2 covers statistics that would divide by zero. The means need
                            // n > 0, and the weighted mean needs Σx ≠ 0.
                            if (Module2.StackRegister[1] == 0.0)
                                return 2;
                            break;
                        }

                    case 74:
                        {
                            if (Module2.StackRegister[2] == 0.0)
                                return 2;
                            break;
                        }

                    case 87:
                        {
                            // nΣx² − (Σx)² has the same sign as Σx² − (Σx)²/n, so a negative value
                            // would take a square root of a negative number. n of 0 or 1 would
                            // make n − 1 or n zero.
                            if (Module2.StackRegister[1] == 0.0 | Module2.StackRegister[1] == 1.0
                                | Module2.StackRegister[1] * Module2.StackRegister[3] - Math.Pow(Module2.StackRegister[2], 2.0) < 0.0
                                | Module2.StackRegister[1] * Module2.StackRegister[5] - Math.Pow(Module2.StackRegister[4], 2.0) < 0.0)
                                return 2;
                            break;
                        }

                    case 81:
                        {
                            // The x estimate divides by the slope and the x spread, so n 0 or
                            // identical x values yield error 2.
                            if (Module2.StackRegister[1] == 0.0 | Module2.StackRegister[1] * Module2.StackRegister[3] - Math.Pow(Module2.StackRegister[2], 2.0) == 0.0)
                                return 2;
                            break;
                        }

                    case 82:
                        {
                            // Equal x values zero the slope divisor, equal y values the divisor of r.
                            if (Module2.StackRegister[1] == 0.0 | Module2.StackRegister[1] * Module2.StackRegister[3] - Math.Pow(Module2.StackRegister[2], 2.0) == 0.0
                                | Module2.StackRegister[1] * Module2.StackRegister[5] - Math.Pow(Module2.StackRegister[4], 2.0) == 0.0)
                                return 2;
                            break;
                        }

                    case 28:
                        {
                            // IRR needs at least one inflow and one outflow among
                            // CF0..CFCashCounter, otherwise it returns 3. It also needs n to be a
                            // whole number from 0 to 30, otherwise it returns 6.
                            int positiveCount = 0;
                            int negativeCount = 0;
                            int i;
                            for (i = 0; i <= Module2.CashCounter; i++)
                            {
                                if (Module2.StackCashFlow[i] > 0.0)
                                    positiveCount = checked(positiveCount + 1);
                                if (Module2.StackCashFlow[i] < 0.0)
                                    negativeCount = checked(negativeCount + 1);
                            }

                            if (positiveCount == 0 | negativeCount == 0)
                                return 3;
                            if (Module2.StackFinance[1] < 0.0 | Module2.StackFinance[1] > 30.0 | Math.Abs(Module2.StackFinance[1]) - Math.Floor(Math.Abs(Module2.StackFinance[1])) > 0.0)
                                return 6;
                            break;
                        }

                    case 17:
                        {
                            // The TVM solve checks apply only when no STO or RCL is pending, since
                            // those paths only move a value. A rate below −100% gives a negative
                            // base 1 + r, and the code returns 5 for it.
                            if (!bool_Store & !bool_Recall)
                                if (Module2.StackFinance[4] == Module2.StackFinance[5] * Module2.StackFinance[2] | Module2.StackFinance[2] < -100.0)
                                    return 5;
                            break;
                        }

                    case 20:
                        {
                            if (!bool_Store & !bool_Recall)
                                if (Module2.StackFinance[4] == 0.0 & Module2.StackFinance[1] < 0.0)
                                    return 5;
                            break;
                        }

                    case 23:
                        {
                            if (!bool_Store & !bool_Recall)
                                if (Module2.StackFinance[2] < -100.0)
                                    return 5;
                            break;
                        }

                    case 26:
                        {
                            // PMT divides by both ((1 + r)^n − 1) and r, so n 0 or i 0 gives error
                            // 5 here.
                            if (!bool_Store & !bool_Recall)
                                if (Module2.StackFinance[1] == 0.0 | Module2.StackFinance[2] == 0.0 | Module2.StackFinance[2] < -100.0)
                                    return 5;
                            break;
                        }

                    case 29:
                        {
                            if (!bool_Store & !bool_Recall)
                                if (Module2.StackFinance[2] < -100.0)
                                    return 5;
                            break;
                        }

                    case 16:
                        {
                            // Amortization takes a count of payments in StackMain[0], which must
                            // be a positive whole number. For example, 2.5 or 0 gives error 5.
                            if (Module2.StackMain[0] <= 0.0 | Math.Abs(Module2.StackMain[0]) - Math.Floor(Math.Abs(Module2.StackMain[0])) > 0.0)
                                return 5;
                            break;
                        }

                    case 22:
                        {
                            // NPV uses the same n limits of 0 to 30 as IRR, and rejects a rate
                            // below −100%.
                            if (Module2.StackFinance[2] < -100.0)
                                return 5;
                            if (Module2.StackFinance[1] < 0.0 | Module2.StackFinance[1] > 30.0 | Math.Abs(Module2.StackFinance[1]) - Math.Floor(Math.Abs(Module2.StackFinance[1])) > 0.0)
                                return 6;
                            break;
                        }

                    case 37:
                        {
                            dbl_temp = Module2.StackFinance[1];
                            dbl_temp = Module2.StackFinance[3];
                            // The three depreciation keys share one rule: n must be above 0 and at
                            // most 1e11, and the year in StackMain[0] must be a positive whole
                            // number, otherwise the code returns 5. Year 2 passes; year 0 or 1.5
                            // fails.
                            if (Module2.StackFinance[1] <= 0.0 | Module2.StackFinance[1] > 100000000000.0 | Module2.StackMain[0] <= 0.0
                                      | Math.Abs(Module2.StackMain[0]) - Math.Abs(Math.Floor(Module2.StackMain[0])) > 0.0)
                                return 5;
                            break;
                        }

                    case 40:
                        {

                            if (Module2.StackFinance[1] <= 0.0 | Module2.StackFinance[1] > 100000000000.0 | Module2.StackMain[0] <= 0.0
                                | Math.Abs(Module2.StackMain[0]) - Math.Abs(Math.Floor(Module2.StackMain[0])) > 0.0)
                                return 5;
                            break;
                        }

                    case 43:
                        {
                            if (Module2.StackFinance[1] <= 0.0 | Module2.StackFinance[1] > 100000000000.0 | Module2.StackMain[0] <= 0.0
                                | Math.Abs(Module2.StackMain[0]) - Math.Abs(Math.Floor(Module2.StackMain[0])) > 0.0)
                                return 5;
                            break;
                        }

                    case 31:
                    case 34:
                        {
                            // Bond price and yield return error 5 when StackFinance[4], the slot
                            // that holds PMT elsewhere, is negative.
                            if (Module2.StackFinance[4] < 0.0)
                                return 5;
                            break;
                        }

                    // Module2.ERRMAX, ERRIRR and ERRDATE serve as case labels, so they must be
                    // constants that differ from every other label in this switch.
                    case Module2.ERRMAX:
                        {
                            return 4;
                        }

                    case 30:
                        {
                            // Nj needs a CFj to repeat and a whole count from 0 to 99. For
                            // example, with CashCounter 0, or with X 100, it returns 6.
                            if (Module2.CashCounter == 0 | Module2.StackMain[0] < 0.0 | Module2.StackMain[0] > 99.0
                                      | Math.Abs(Module2.StackMain[0]) - Math.Floor(Math.Abs(Module2.StackMain[0])) > 0.0)
                                return 6;
                            break;
                        }

                    case Module2.ERRIRR:
                        {
                            return 7;
                        }

                    case 997:
                        {
                            return 5; // No interest rate solves the TVM equation
                        }

                    case Module2.ERRDATE:
                        {
                            return 8; // Invalid date
                        }

                    default:
                        {
                            break;
                        }
                }

                // −1 means no error and is also the result for any code without a check.
                return -1;
            }
        }

        /// <summary>
        /// In program mode it moves the display to the next program step and shows that step. In
        /// run mode it executes one step and advances int_StepCnt. It always returns null.
        /// </summary>
        public object SingleStep()
        {
            checked
            {
                if (this.int_ProgMode != 0)
                {
                    // The current step number is read from the first three characters of the
                    // display, so those must be digits. The last step wraps to −1, so the next
                    // shown step is 000.
                    int_temp = Conversions.ToInteger(Strings.Mid(txtdate.Text, 1, 3));
                    if (int_temp == Module2.int_PrgmCount)
                        int_temp = -1;
                    txtdate.Text = "";
                    if (int_temp == -1)
                        this.txtdate.Text = this.txtdate.Text + AddZeroes(int_temp + 1) + "      ";
                    else
                    {
                        this.txtdate.Text = this.txtdate.Text + AddZeroes(int_temp + 1) + "      ";
                        // A code-65 step shows its key name followed by the target from arr_Goto
                        // with padded zeros.
                        if (arr_Prgm[int_temp + 1] == 65)
                            this.txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_Prgm[int_temp + 1] - 1]
                                + "   "
                                + AddZeroes(arr_Goto[int_temp + 1, 1]);
                        else if (arr_Prgm[int_temp + 1] == 91 | arr_Prgm[int_temp + 1] == 92)
                        {
                            // Store (91) and recall (92) steps show the register operand from
                            // arr_StoRcl. Column 0 can name an extra key, either codes 12 to 15 or
                            // one of the five TVM keys. Column 1 is the register digit: values
                            // above 9 print as "." plus the value less 10, so 13 shows as ".3".
                            this.txtdate.Text = txtdate.Text + Module2.str_FuncName[arr_Prgm[int_temp + 1] - 1] + "   ";
                            if (arr_StoRcl[int_temp + 1, 0] > 11 & arr_StoRcl[int_temp + 1, 0] < 16)
                                this.txtdate.Text = this.txtdate.Text + Module2.str_FuncName[arr_StoRcl[int_temp + 1, 0] - 1];
                            else if (arr_StoRcl[int_temp + 1, 0] == 17 | arr_StoRcl[int_temp + 1, 0] == 20 | arr_StoRcl[int_temp + 1, 0] == 23
                                | arr_StoRcl[int_temp + 1, 0] == 26 | arr_StoRcl[int_temp + 1, 0] == 29)
                                this.txtdate.Text = this.txtdate.Text + Module2.str_FuncName[arr_StoRcl[int_temp + 1, 0] - 1];
                            if (arr_StoRcl[int_temp + 1, 1] > 9)
                                this.txtdate.Text = this.txtdate.Text + "." + Conversions.ToString(arr_StoRcl[int_temp + 1, 1] - 10);
                            else
                            {
                                this.txtdate.Text = this.txtdate.Text + Conversions.ToString(arr_StoRcl[int_temp + 1, 1]);
                            }
                        }

                        else
                        {
                            this.txtdate.Text = this.txtdate.Text + Module2.str_FuncName[arr_Prgm[int_temp + 1] - 1];
                        }
                    }
                }

                else
                {
                    // Stepping starts at step 1 when no step is pending or the program is empty.
                    // Otherwise only the pending step runs, because start and finish are the same.
                    if (int_StepCnt == 0 | Module2.int_PrgmCount == 0)
                    {
                        this.int_Start = 1;
                        this.int_Finish = 1;
                        this.int_StepCnt = 1;
                    }
                    else
                    {
                        this.int_Start = int_StepCnt;
                        this.int_Finish = int_StepCnt;
                    }

                    // The | always calls RunProgram. The counter goes back to 0 after a result of
                    // 0 from RunProgram or after the last step, and otherwise moves to the next
                    // step.
                    if (RunProgram() == 0 | int_StepCnt >= Module2.int_PrgmCount)
                        this.int_StepCnt = 0;
                    else
                    {
                        this.int_StepCnt += 1;
                    }
                }

            }

            return null;
        }
    }
}
