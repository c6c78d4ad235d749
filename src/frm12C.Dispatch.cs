/*
 * Turns a press on one of the form's PictureButtons into a numeric function id (fid), then runs
 * that function or records it as a program step. ClickButton reads the button's Text and the f/g
 * prefix toggles to choose the id, and it may call some handlers directly. CheckGoto then decides
 * whether the id goes on to Exec_Func. It returns false for ids already handled, for prefix keys,
 * for keys routed straight away while int_Status is 3 or 4, and for digits collected after g GTO.
 * Exec_Func runs the id when int_ProgMode is 0 and otherwise inserts it into the program arrays.
 * Non-arithmetic ids pass through CheckAlgRpn, which uses GetFuncType to deal with a pending
 * algebraic operator, and then through CheckType, which sends each id to a handler chosen by its
 * number of inputs and outputs. All of these share the form's fields: toggle_f/toggle_g,
 * int_Status, bool_Pending/str_temp, int_RpnAlg, int_CurrOperator, int_AlgStatus and the Module2
 * stack and program counter.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.CompilerServices;
namespace CalbeZo
{
    public partial class frm12C : Form
    {
        /// <summary>
        /// Click handler for every key. It assumes the sender is a PictureButton, and a failed cast
        /// lands in the catch block below. The steps run in a fixed order: map Text plus toggles to
        /// fid, clear the toggles, update bool_Store and the step/range counters, then filter
        /// through CheckGoto before running Exec_Func, and finally refresh the indicators.
        /// </summary>
        private void ClickButton(object sender, EventArgs e)
        {
            PictureButton objButton;
            // -1 means no function. A key or shift combination that sets no id, such as Exit or an
            // unmatched Text, keeps -1, and CheckGoto rejects it, so nothing is executed or
            // recorded.
            int fid = -1;
            try
            {
                objButton = (PictureButton)sender;
                // Per-press flags start false, so only the branch below that sets one of them
                // leaves it true for the rest of this call and for the handlers it invokes.
                txtError.Visible = false;
                bool_Num = false;
                Module2.bool_Num1 = false;
                bool_Run = false;
                bool_SingleStep = false;
                {
                    // A null Text becomes "" and matches no case. Inside most cases toggle_f is
                    // tested before toggle_g. The f and g cases keep the two toggles exclusive, so
                    // each key gives one of three ids: f-shifted, g-shifted or unshifted.
                    switch (objButton.Text ?? "")
                    {
                        // Worked mapping: with f active this key gives 16, with g active 18, and
                        // with no prefix 17. The five keys from here to Irr_Fv_Nj follow the same
                        // f, plain, g order on consecutive ids, 16 to 30.
                        case "Amort_N_12x":
                            {
                                if (toggle_f)
                                {
                                    fid = 16;
                                }
                                else if (toggle_g)
                                {
                                    fid = 18;
                                }
                                else
                                {
                                    fid = 17;
                                }

                                break;
                            }

                        case "Int_I_12/":
                            {
                                if (toggle_f)
                                {
                                    fid = 19;
                                }
                                else if (toggle_g)
                                {
                                    fid = 21;
                                }
                                else
                                {
                                    fid = 20;
                                }

                                break;
                            }

                        case "Npv_Pv_Cfo":
                            {
                                if (toggle_f)
                                {
                                    fid = 22;
                                }
                                else if (toggle_g)
                                {
                                    fid = 24;
                                }
                                else
                                {
                                    fid = 23;
                                }

                                break;
                            }

                        case "Rnd_Pmt_Cfj":
                            {
                                if (toggle_f)
                                {
                                    fid = 25;
                                }
                                else if (toggle_g)
                                {
                                    fid = 27;
                                }
                                else
                                {
                                    fid = 26;
                                }

                                break;
                            }

                        case "Irr_Fv_Nj":
                            {
                                if (toggle_f)
                                {
                                    fid = 28;
                                }
                                else if (toggle_g)
                                {
                                    fid = 30;
                                }
                                else
                                {
                                    fid = 29;
                                }

                                break;
                            }

                        // Ignores both toggles. FuncSTO runs right here, and fid 91 is in
                        // CheckGoto's reject list, so Exec_Func never sees it. Because 91 is not
                        // in the list at the bool_Store test, bool_Store becomes true.
                        case "Sto":
                            {
                                fid = 91;
                                FuncSTO();
                                break;
                            }

                        case "Rcl":
                            {
                                if (toggle_f)
                                {
                                    // f RCL and f CLx act only when Module2.bool_LandPtrt is set;
                                    // otherwise fid keeps its default -1, which CheckGoto passes over.
                                    if (Module2.bool_LandPtrt)
                                    {
                                        fid = 85;
                                        ShowRegisters();
                                    }
                                }
                                else
                                {
                                    // FuncRCL runs directly. Id 92 is rejected by CheckGoto and
                                    // also skips the bool_Store update further down.
                                    fid = 92;
                                    FuncRCL();
                                }

                                break;
                            }

                        case "Price_YpowX_SqrtX":
                            {
                                if (toggle_f)
                                {
                                    fid = 31;
                                }
                                else if (toggle_g)
                                {
                                    fid = 33;
                                }
                                else
                                {
                                    fid = 32;
                                }

                                break;
                            }

                        case "Ytm_Recipx_EpowX":
                            {
                                if (toggle_f)
                                {
                                    fid = 34;
                                }
                                else if (toggle_g)
                                {
                                    fid = 36;
                                }
                                else
                                {
                                    fid = 35;
                                }

                                break;
                            }

                        case "Sl_Tpct_Ln":
                            {
                                if (toggle_f)
                                {
                                    fid = 37;
                                }
                                else if (toggle_g)
                                {
                                    fid = 39;
                                }
                                else
                                {
                                    fid = 38;
                                }

                                break;
                            }

                        case "Soyd_Dpct_Frac":
                            {
                                if (toggle_f)
                                {
                                    fid = 40;
                                }
                                else if (toggle_g)
                                {
                                    fid = 42;
                                }
                                else
                                {
                                    fid = 41;
                                }

                                break;
                            }

                        case "Db_Ppct_Intg":
                            {
                                if (toggle_f)
                                {
                                    fid = 43;
                                }
                                else if (toggle_g)
                                {
                                    fid = 45;
                                }
                                else
                                {
                                    fid = 44;
                                }

                                break;
                            }

                        case "Rpn_Chs_Date":
                            {
                                if (toggle_f)
                                {
                                    // f on this key switches int_RpnAlg to 0 and zeroes StackMain
                                    // entries 0 through 4 (j is a field, not a local). It shows
                                    // the zero in X and sets int_Status to 2. Id 46 is rejected by
                                    // CheckGoto, so the whole mode switch happens here.
                                    fid = 46;
                                    int_RpnAlg = 0;
                                    for (j = 0; j <= 4; j++)
                                        Module2.StackMain[j] = 0;
                                    Write_Text(Module2.StackMain[0]);
                                    int_Status = 2;
                                }
                                else if (toggle_g)
                                {
                                    fid = 48;
                                }
                                else
                                {
                                    fid = 47;
                                }

                                break;
                            }

                        case "Alg_Eex_Datediff":
                            {
                                if (toggle_f)
                                {
                                    // Same reset as the other mode key, but it sets int_RpnAlg to
                                    // 1. It also clears int_CurrOperator and int_AlgStatus so no
                                    // half-entered algebraic operator carries over into the new
                                    // mode.
                                    fid = 49;
                                    int_RpnAlg = 1;
                                    for (j = 0; j <= 4; j++)
                                        Module2.StackMain[j] = 0;
                                    Write_Text(Module2.StackMain[0]);
                                    int_Status = 2;
                                    int_CurrOperator = 0;
                                    int_AlgStatus = 0;
                                }
                                else if (toggle_g)
                                {
                                    fid = 51;
                                }
                                else
                                {
                                    fid = 50;
                                    // Like the digit keys, the unshifted id sets Module2.bool_Num1
                                    // only when int_Status is neither 3 nor 4. The single &
                                    // evaluates both comparisons but gives the same result as &&.
                                    if (int_Status != 3 & int_Status != 4)
                                        Module2.bool_Num1 = true;
                                }

                                break;
                            }

                        case "Pr_Rs_Pse":
                            {
                                if (toggle_f)
                                {
                                    fid = 52;
                                    // Prog_Mode is called directly. Id 52, shared with f on
                                    // Prgm_Rdown_Gto, is rejected by CheckGoto, so nothing further
                                    // runs.
                                    Prog_Mode();
                                }
                                else if (toggle_g)
                                {
                                    fid = 54;
                                }
                                else
                                {
                                    // bool_Run is set only in run mode. With fid 53, Exec_Func
                                    // calls Run() when int_ProgMode is 0 and otherwise records the
                                    // step. bool_Run also stops int_Start and int_Finish from
                                    // being zeroed below.
                                    if (int_ProgMode == 0)
                                        bool_Run = true;
                                    fid = 53;
                                }

                                break;
                            }

                        case "Cle_Sst_Bst":
                            {
                                if (toggle_f)
                                {
                                    fid = 55;
                                }
                                else if (toggle_g)
                                {
                                    fid = 57;
                                    // BackStep runs directly. Id 57 is rejected by CheckGoto and
                                    // skips the bool_Store update.
                                    BackStep();
                                }
                                else
                                {
                                    fid = 56;
                                    // In run mode bool_SingleStep keeps int_StepCnt, int_Start and
                                    // int_Finish from being reset later in this call. SingleStep
                                    // is called before that reset check, and id 56 is rejected by
                                    // CheckGoto.
                                    if (int_ProgMode == 0)
                                        bool_SingleStep = true;
                                    SingleStep();
                                }

                                break;
                            }

                        case "Clx":
                            {
                                if (toggle_f)
                                {
                                    if (Module2.bool_LandPtrt)
                                        Close();
                                }
                                else
                                {
                                    // Unshifted id 58 reaches Exec_Func, which calls
                                    // ClearXRegister in run mode. f on this key only closes the
                                    // form, and only while Module2.bool_LandPtrt is set; the id
                                    // stays -1.
                                    fid = 58;
                                }

                                break;
                            }

                        case "7_Beg":
                            {
                                if (toggle_f)
                                {
                                    // Digit keys map to digit + 1. For example "7_Beg" gives 8 and
                                    // "0_Meanx" gives 1, and the point key gives 11. f on a digit
                                    // keeps the digit's id but sets bool_Num instead of
                                    // Module2.bool_Num1.
                                    fid = 8;
                                    bool_Num = true;
                                }
                                else if (toggle_g)
                                {
                                    fid = 59;
                                }
                                else
                                {
                                    // The unshifted digit sets Module2.bool_Num1 unless int_Status
                                    // is 3 or 4. In those states CheckGoto sends the id straight
                                    // to NumClick.
                                    fid = 8;
                                    if (int_Status != 3 & int_Status != 4)
                                        Module2.bool_Num1 = true;
                                }

                                break;
                            }

                        case "8_End":
                            {
                                if (toggle_f)
                                {
                                    fid = 9;
                                    bool_Num = true;
                                }
                                else if (toggle_g)
                                {
                                    fid = 60;
                                }
                                else
                                {
                                    fid = 9;
                                    if (int_Status != 3 & int_Status != 4)
                                        Module2.bool_Num1 = true;
                                }

                                break;
                            }

                        case "9_Nz":
                            {
                                if (toggle_f)
                                {
                                    fid = 10;
                                    bool_Num = true;
                                }
                                else if (toggle_g)
                                {
                                    fid = 61;
                                }
                                else
                                {
                                    fid = 10;
                                    if (int_Status != 3 & int_Status != 4)
                                        Module2.bool_Num1 = true;
                                }

                                break;
                            }

                        // There is no f branch, so f followed by this key still gives 15. The same
                        // holds for Mul_Squarex (14) and Add_Lstx (12), and Minus always gives 13.
                        case "Div_Z":
                            {
                                if (toggle_g)
                                {
                                    fid = 62;
                                }
                                else
                                {
                                    fid = 15;
                                }

                                break;
                            }

                        case "Prgm_Rdown_Gto":
                            {
                                if (toggle_f)
                                {
                                    // f here clears the program and reuses id 52, which CheckGoto
                                    // rejects.
                                    fid = 52;
                                    ClearProgram();
                                }
                                else if (toggle_g)
                                {
                                    // g arms GTO collection. bool_Pending makes CheckGoto gather
                                    // the following digit and point keys into str_temp, which is
                                    // emptied here so the collection starts fresh. Id 65 itself is
                                    // rejected.
                                    fid = 65;
                                    bool_Pending = true;
                                    str_temp = "";
                                }
                                else
                                {
                                    // The unshifted id 64 ends up at RdownRegister in run mode.
                                    fid = 64;
                                }

                                break;
                            }

                        case "Fin_Swapxy_X<=Y":
                            {
                                if (toggle_f)
                                {
                                    fid = 66;
                                }
                                else if (toggle_g)
                                {
                                    fid = 68;
                                }
                                else
                                {
                                    fid = 67;
                                }

                                break;
                            }

                        case "Reg_Bspc_X=0":
                            {
                                if (toggle_f)
                                {
                                    fid = 69;
                                }
                                else if (toggle_g)
                                {
                                    fid = 71;
                                }
                                else
                                {
                                    // BackSpace runs directly and bool_Num1 is set whatever
                                    // int_Status is, unlike the digit keys. Id 70 is rejected by
                                    // CheckGoto, so this key is never recorded.
                                    fid = 70;
                                    Module2.bool_Num1 = true;
                                    BackSpace();
                                }

                                break;
                            }

                        case "4_DMY":
                            {
                                if (toggle_f)
                                {
                                    fid = 5;
                                    bool_Num = true;
                                }
                                else if (toggle_g)
                                {
                                    fid = 72;
                                }
                                else
                                {
                                    fid = 5;
                                    if (int_Status != 3 & int_Status != 4)
                                        Module2.bool_Num1 = true;
                                }

                                break;
                            }

                        case "5_MDY":
                            {
                                if (toggle_f)
                                {
                                    fid = 6;
                                    bool_Num = true;
                                }
                                else if (toggle_g)
                                {
                                    fid = 73;
                                }
                                else
                                {
                                    fid = 6;
                                    if (int_Status != 3 & int_Status != 4)
                                        Module2.bool_Num1 = true;
                                }

                                break;
                            }

                        case "6_Xw":
                            {
                                if (toggle_f)
                                {
                                    fid = 7;
                                    bool_Num = true;
                                }
                                else if (toggle_g)
                                {
                                    fid = 74;
                                }
                                else
                                {
                                    fid = 7;
                                    if (int_Status != 3 & int_Status != 4)
                                        Module2.bool_Num1 = true;
                                }

                                break;
                            }

                        case "Mul_Squarex":
                            {
                                if (toggle_g)
                                {
                                    fid = 75;
                                }
                                else
                                {
                                    fid = 14;
                                }

                                break;
                            }

                        case "f":
                            {
                                // The first press of f sets f and clears g. A second press clears
                                // both, which cancels the prefix. When int_Status is 3 or 4 it is
                                // restored from int_lstSavedStatus before the shifted key arrives.
                                if (!toggle_f)
                                {
                                    toggle_f = true;
                                    toggle_g = false;
                                    if (int_Status == 3 | int_Status == 4)
                                        int_Status = int_lstSavedStatus;
                                }
                                else
                                {
                                    toggle_f = false;
                                    toggle_g = false;
                                }

                                // Ids 76 and 77 are the only ones that keep the toggles alive past
                                // the reset below, so a prefix applies to exactly one following
                                // key.
                                fid = 76;
                                break;
                            }

                        case "g":
                            {
                                if (!toggle_g)
                                {
                                    toggle_g = true;
                                    toggle_f = false;
                                    if (int_Status == 3 | int_Status == 4)
                                        int_Status = int_lstSavedStatus;
                                }
                                else
                                {
                                    toggle_g = false;
                                    toggle_f = false;
                                }

                                fid = 77;
                                break;
                            }

                        case "Prefix_Enter_Equal":
                            {
                                if (toggle_f)
                                {
                                    fid = 78;
                                    // Func_Prefix runs only in run mode, and id 78 is rejected by
                                    // CheckGoto in every mode. The unshifted id 79 and the g id 80
                                    // both lead to Enter() in Exec_Func.
                                    if (int_ProgMode == 0)
                                        Func_Prefix();
                                }
                                else if (toggle_g)
                                {
                                    fid = 80;
                                }
                                else
                                {
                                    fid = 79;
                                }

                                break;
                            }

                        case "1_Xr":
                            {
                                if (toggle_f)
                                {
                                    fid = 2;
                                    bool_Num = true;
                                }
                                else if (toggle_g)
                                {
                                    fid = 81;
                                }
                                else
                                {
                                    fid = 2;
                                    if (int_Status != 3 & int_Status != 4)
                                        Module2.bool_Num1 = true;
                                }

                                break;
                            }

                        case "2_Yr":
                            {
                                if (toggle_f)
                                {
                                    fid = 3;
                                    bool_Num = true;
                                }
                                else if (toggle_g)
                                {
                                    fid = 82;
                                }
                                else
                                {
                                    fid = 3;
                                    if (int_Status != 3 & int_Status != 4)
                                        Module2.bool_Num1 = true;
                                }

                                break;
                            }

                        case "3_Factn":
                            {
                                if (toggle_f)
                                {
                                    fid = 4;
                                    bool_Num = true;
                                }
                                else if (toggle_g)
                                {
                                    fid = 83;
                                }
                                else
                                {
                                    fid = 4;
                                    if (int_Status != 3 & int_Status != 4)
                                        Module2.bool_Num1 = true;
                                }

                                break;
                            }

                        case "Minus":
                            {
                                fid = 13;
                                break;
                            }

                        case "Exit":
                            {
                                // Closes the form, then continues with fid -1. The toggles are
                                // still cleared, bool_Store is set and the indicators are
                                // refreshed.
                                Close();
                                break;
                            }

                        case "Show":
                            {
                                // ShowRegisters runs whatever prefix is active. Id 85 is rejected
                                // by CheckGoto.
                                fid = 85;
                                ShowRegisters();
                                break;
                            }

                        case "0_Meanx":
                            {
                                if (toggle_f)
                                {
                                    fid = 1;
                                    bool_Num = true;
                                }
                                else if (toggle_g)
                                {
                                    fid = 86;
                                }
                                else
                                {
                                    fid = 1;
                                    if (int_Status != 3 & int_Status != 4)
                                        Module2.bool_Num1 = true;
                                }

                                break;
                            }

                        case "Dec_sd":
                            {
                                if (toggle_f)
                                {
                                    // f on the point key keeps fid 11, marks the key with
                                    // bool_Num as f on a digit key does, and sets
                                    // Module2.bool_Scientific.
                                    fid = 11;
                                    bool_Num = true;
                                    Module2.bool_Scientific = true;
                                }
                                else if (toggle_g)
                                {
                                    fid = 87;
                                }
                                else
                                {
                                    // Unlike the digit keys, the unshifted point sets
                                    // Module2.bool_Num1 even when int_Status is 3 or 4.
                                    fid = 11;
                                    Module2.bool_Num1 = true;
                                }

                                break;
                            }

                        case "SumE+_SumE-":
                            {
                                // There is no f branch. Ids 88 and 89 fall to CheckAlgRpn through
                                // Exec_Func's default case.
                                if (toggle_g)
                                {
                                    fid = 89;
                                }
                                else
                                {
                                    fid = 88;
                                }

                                break;
                            }

                        case "Add_Lstx":
                            {
                                if (toggle_g)
                                {
                                    fid = 90;
                                }
                                else
                                {
                                    fid = 12;
                                }

                                break;
                            }
                    }
                }

                // Every key other than f or g drops both prefixes, including keys that produced no
                // function.
                if (fid != 76 & fid != 77)
                {
                    toggle_f = false;
                    toggle_g = false;
                }

                // Ids in the first list leave bool_Store unchanged. Any other id, including -1,
                // sets it unless it is one of the five unshifted ids 17, 20, 23, 26 or 29. For
                // example Sto (91) sets bool_Store, while Rcl (92) and g GTO (65) do not.
                if (fid == 76 | fid == 77 | fid == 72 | fid == 73 | fid == 49 | fid == 46 | fid == 59 | fid == 60 | fid == 78 | fid == 71 | fid == 68 | fid == 65 | fid == 57 | fid == 54 | fid == 92)
                {
                }
                else if (fid != 20 & fid != 17 & fid != 23 & fid != 26 & fid != 29)
                    bool_Store = true;
                // In run mode the step counter and the int_Start/int_Finish range are reset before
                // CheckGoto. A GTO completed in this call therefore sets int_Start after the
                // reset, and a following R/S keeps it because bool_Run is set. For example, g GTO
                // 0 0 5 then R/S keeps int_Start at 5.
                if (int_ProgMode == 0)
                {
                    if (!bool_SingleStep)
                        int_StepCnt = 0;
                    if (!bool_SingleStep & !bool_Run)
                    {
                        int_Start = 0;
                        int_Finish = 0;
                    }
                }

                // Only ids that pass CheckGoto run. The display label is refreshed afterwards
                // unless the id is 53, 56, 57, 78 or 48, int_ERR is not -1, or int_ProgMode is 1.
                if (CheckGoto(ref fid))
                {
                    Exec_Func(ref fid);
                    if (fid != 53 & fid != 56 & fid != 57 & int_ERR == -1 & fid != 78 & fid != 48 & int_ProgMode != 1)
                        Show_Label(txtval.Text);
                }

                // Status indicators are refreshed after every press that did not throw, including
                // pure prefix presses.
                Act_DActStatusIndicators();
            }
            catch (Exception ex)
            {
                // Any exception from the cast, a handler or a conversion is recorded and at once
                // cleared through ProjectData. The press ends silently and the indicator refresh
                // is skipped.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Returns true only when Exec_Func should handle fid. Every false path has either handled
        /// the key itself or deliberately ignored it. It also owns the GTO digit collection that
        /// uses bool_Pending and str_temp.
        /// </summary>
        public bool CheckGoto(ref int fid)
        {
            // Ids in this list are prefixes, keys handled fully inside ClickButton, or -1. Any
            // pending GTO collection stays as it is for these keys.
            if (fid == 76 | fid == 77 | fid == 70 | fid == 46 | fid == 49 | fid == 56 | fid == 57 | fid == 52 | fid == 65 | fid == -1 | fid == 91 | fid == 92 | fid == 63 | fid == 78 | fid == 85)
                return false;
            // While int_Status is 3 or 4, arithmetic, digit/point and the five unshifted ids go
            // directly to their handlers and return false. They are neither run by Exec_Func nor
            // recorded as program steps, even in program mode.
            if (int_Status == 3 | int_Status == 4)
            {
                if (fid == 14 | fid == 15 | fid == 12 | fid == 13)
                {
                    BasicOperators(fid);
                    return false;
                }

                if (fid >= 1 & fid <= 11)
                {
                    NumClick(fid);
                    return false;
                }

                if (fid == 17 | fid == 20 | fid == 23 | fid == 26 | fid == 29)
                {
                    Func_Others(fid);
                    return false;
                }
            }

            // fid is 1-based here. Every id that reaches this line is at least 1, so fid - 1
            // indexes str_FuncName.
            string fname = Module2.str_FuncName[fid - 1];
            // After g GTO, any key whose function name is "." or numeric is appended to str_temp
            // instead of executing. Any other key falls through to the reset at the end and
            // cancels the GTO.
            if (bool_Pending & (Operators.CompareString(fname, ".", false) == 0 | Information.IsNumeric(fname)))
            {
                str_temp = str_temp + fname;
                if (Strings.InStr(str_temp, ".", Constants.vbBinaryCompare) != 0)
                {
                    // With a point present, collection finishes at four characters, for example
                    // "." then 0, 0, 5 giving ".005". GoToDisplay is called only outside run mode,
                    // and bool_Pending is not cleared on this path.
                    if (Strings.Len(str_temp) >= 4)
                    {
                        if (int_ProgMode != 0)
                            GoToDisplay();
                    }
                }
                else if (Strings.Len(str_temp) >= 3)
                {
                    // A complete number ends the GTO in both modes; str_temp is cleared by the
                    // next key that reaches the end of this method, and g GTO clears it as it arms.
                    if (int_ProgMode == 0)
                    {
                        // Without a point, three characters complete the target. For example "005"
                        // converts to 5 and becomes int_Start in run mode; otherwise ShowDisplay
                        // is called.
                        int_Start = Conversions.ToInteger(str_temp);
                        bool_Pending = false;
                    }
                    else
                    {
                        ShowDisplay();
                        bool_Pending = false;
                    }
                }

                // Collected digits are swallowed: they are never executed or recorded.
                return false;
            }

            // Any key that reaches Exec_Func cancels a pending GTO and discards its partial
            // digits.
            bool_Pending = false;
            str_temp = "";
            return true;
        }

        /// <summary>
        /// Runs fid when int_ProgMode is 0 and otherwise inserts fid as a program step after the
        /// step shown in txtdate. It always returns null, and fid is not changed despite being
        /// passed by ref.
        /// </summary>
        public object Exec_Func(ref int fid)
        {
            int i;
            if (int_ProgMode == 0)
            {
                switch (fid)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                        {
                            // Digit and point ids 1 to 11 go to NumClick, and arithmetic ids 12 to
                            // 15 go to BasicOperators.
                            NumClick(fid);
                            break;
                        }

                    case 12:
                    case 13:
                    case 14:
                    case 15:
                        {
                            BasicOperators(fid);
                            break;
                        }

                    case 59:
                        {
                            // Ids 59 and 60 set Module2.int_BegEnd to 1 and 0, and ids 72 and 73
                            // set int_DateMode to 0 and 1. These are pure mode flags with no stack
                            // change.
                            Module2.int_BegEnd = 1;
                            break;
                        }

                    case 60:
                        {
                            Module2.int_BegEnd = 0;
                            break;
                        }

                    case 72:
                        {
                            int_DateMode = 0;
                            break;
                        }

                    case 73:
                        {
                            int_DateMode = 1;
                            break;
                        }

                    case 58:
                        {
                            ClearXRegister();
                            break;
                        }

                    case 55:
                        {
                            ClearStatsRegisters();
                            break;
                        }

                    case 66:
                        {
                            ClearFinanceRegisters();
                            break;
                        }

                    case 69:
                        {
                            ClearMain();
                            break;
                        }

                    case 90:
                        {
                            LastXRegister();
                            break;
                        }

                    case 79:
                        {
                            Enter();
                            break;
                        }

                    case 67:
                        {
                            SwapXYRegisters();
                            break;
                        }

                    case 80:
                        {
                            Enter();
                            break;
                        }

                    case 50:
                        {
                            Exponent();
                            break;
                        }

                    case 47:
                        {
                            ChangeSign();
                            break;
                        }

                    case 53:
                        {
                            Run();
                            break;
                        }

                    case 64:
                        {
                            RdownRegister();
                            break;
                        }

                    case 54:
                        {
                            Pause();
                            break;
                        }

                    default:
                        {
                            // Every id without its own case, such as the financial, percentage and
                            // math ids, goes through CheckAlgRpn for algebraic/RPN handling.
                            CheckAlgRpn(fid);
                            break;
                        }
                }
            }
            else
            {
                // The count goes up before the insert, so it already includes the new step when
                // the shift loop below starts.
                Module2.int_PrgmCount += 1;
                // Past 399 steps, recording stops only when Check_Errors(ERRMAX) returns true, and
                // the count goes back to 399.
                if (Module2.int_PrgmCount > 399)
                {
                    // When Check_Errors returns true, the insert is abandoned and the count
                    // restored, so nothing is recorded.
                    if (Conversions.ToBoolean(Check_Errors(Module2.ERRMAX)))
                    {
                        Module2.int_PrgmCount -= 1;
                        return null;
                    }
                }

                // The current step number comes from the first three characters of txtdate.Text,
                // for example "012    ..." gives 12. The new step is placed right after it.
                int_temp = Conversions.ToInteger(txtdate.Text.Substring(0, 3));
                // Steps after the insertion point are shifted up one slot, together with their
                // arr_Goto and arr_StoRcl columns, so the per-step data stays aligned. For
                // example, with a count of 5 and current step 2, slots 4→5, 3→4 and 2→3 are
                // copied, then slot 3 receives fid. When the new step is the last one (difference
                // 1), nothing moves.
                if (checked(Module2.int_PrgmCount - int_temp) > 1)
                {
                    for (i = Module2.int_PrgmCount; i >= int_temp + 1; i += -1)
                    {
                        arr_Goto[i, 0] = arr_Goto[i - 1, 0];
                        arr_Goto[i, 1] = arr_Goto[i - 1, 1];
                        arr_StoRcl[i, 0] = arr_StoRcl[i - 1, 0];
                        arr_StoRcl[i, 1] = arr_StoRcl[i - 1, 1];
                        arr_Prgm[i] = arr_Prgm[i - 1];
                    }
                }

                // Only arr_Prgm is written for the new slot. Its arr_Goto and arr_StoRcl entries
                // keep whatever the shift left there.
                arr_Prgm[int_temp + 1] = fid;
                // The display moves to the new step: its number padded by AddZeroes, four spaces,
                // then the function's name from str_FuncName.
                txtdate.Text = AddZeroes(int_temp + 1) + "    " + Module2.str_FuncName[fid - 1];
            }

            return null;
        }

        /// <summary>
        /// Handles a pending algebraic state before the function itself runs, then leaves the
        /// actual work to CheckType. It always returns 0, and the FuncType field holds the last
        /// classification.
        /// </summary>
        private int CheckAlgRpn(object fid)
        {
            FuncType = GetFuncType(Conversions.ToInteger(fid));
            // Type-1 ids (single input) skip this block. For the others, when int_AlgStatus is 2 a
            // non-Pct id runs and then drops the stack, while the Pct id runs without a drop and
            // returns early. Without status 2, int_AlgStatus is reset to 0.
            if (FuncType != 1)
            {
                if (Conversions.ToBoolean(Operators.AndObject(int_AlgStatus == 2, Operators.CompareObjectNotEqual(fid, Module2.enum_FuncId.Pct, false))))
                {
                    CheckType(Conversions.ToInteger(fid));
                    Stack.DropStack();
                }
                else if (Conversions.ToBoolean(Operators.AndObject(int_AlgStatus == 2, Operators.CompareObjectEqual(fid, Module2.enum_FuncId.Pct, false))))
                {
                    CheckType(Conversions.ToInteger(fid));
                    return 0;
                }
                else
                {
                    int_AlgStatus = 0;
                }
            }

            // In algebraic mode a type-2 id first evaluates any pending operator, then only marks
            // int_AlgStatus 1 and int_Status 1 instead of running. GetFuncType has already stored
            // the id in int_Fid1 for later use.
            if (FuncType == 2 & int_RpnAlg == 1)
            {
                if (int_CurrOperator != 0)
                {
                    EvaluateOperands(int_CurrOperator);
                    int_CurrOperator = 0;
                }

                int_AlgStatus = 1;
                int_Status = 1;
            }
            else if (FuncType == 1 & int_RpnAlg == 1)
            {
                // In algebraic mode a single-input function first settles the pending operator, so
                // it acts on the finished result. In RPN mode every id goes straight to CheckType.
                if (int_CurrOperator != 0)
                {
                    EvaluateOperands(int_CurrOperator);
                    int_CurrOperator = 0;
                }

                CheckType(Conversions.ToInteger(fid));
            }
            else
            {
                CheckType(Conversions.ToInteger(fid));
            }

            return 0;
        }

        /// <summary>
        /// Classifies ids. 1 means the single-input ids that Func_OneIP_OneOP handles, 2 means 32,
        /// 81 and 82 (also stored into int_Fid1), 3 means the four arithmetic ids, and 0 means
        /// anything else. The lists do not overlap, so the order of the tests does not matter.
        /// </summary>
        private int GetFuncType(int fid)
        {
            if (fid == 25 | fid == 33 | fid == 35 | fid == 36 | fid == 39 | fid == 42 | fid == 45 | fid == 75 | fid == 83)
                return 1;
            if (fid == 32 | fid == 81 | fid == 82)
            {
                int_Fid1 = fid;
                return 2;
            }

            if (fid == 12 | fid == 13 | fid == 14 | fid == 15)
                return 3;
            return 0;
        }

        public object CheckType(int fid)
        {
            // A positive Check_Errors result only sets int_Status to 1, and the function itself is
            // not run. Check_Errors returns an object, so the comparison is made at run time.
            if (Operators.ConditionalCompareObjectGreater(Check_Errors(fid), 0, false))
            {
                int_Status = 1;
            }
            else
            {
                // Dispatch is by input and output shape. Each case list names the ids that handler
                // receives; all other ids go to Func_Others.
                switch (fid)
                {
                    case 25:
                    case 33:
                    case 35:
                    case 36:
                    case 39:
                    case 42:
                    case 45:
                    case 75:
                    case 83:
                        {
                            Func_OneIP_OneOP(fid);
                            break;
                        }

                    case 32:
                    case 38:
                    case 41:
                    case 44:
                        {
                            Func_TwoIP_OneOP(fid);
                            break;
                        }

                    case 19:
                    case 37:
                    case 40:
                    case 43:
                    case 61:
                    case 62:
                    case 74:
                    case 81:
                    case 82:
                    case 86:
                    case 87:
                        {
                            Func_TwoIP_TwoOP(fid);
                            break;
                        }

                    default:
                        {
                            Func_Others(fid);
                            break;
                        }
                }
            }

            return null;
        }

        public void Func_OneIP_OneOP(int fid)
        {
            // X is read into dbl_temp before Stack.XToL is called, and each result below is
            // computed from that saved input.
            dbl_temp = Stack.ReturnX();
            Stack.XToL();
            switch (fid)
            {
                case 35:
                    {
                        // A zero X gives double division by zero, which produces Infinity rather
                        // than throwing.
                        Write_Text(1d / dbl_temp);
                        break;
                    }

                case 33:
                    {
                        // Math.Sqrt returns NaN for negative input, and Math.Log below gives
                        // -Infinity for 0 and NaN for negatives.
                        Write_Text(Math.Sqrt(dbl_temp));
                        break;
                    }

                case 75:
                    {
                        Write_Text(Math.Pow(dbl_temp, 2d));
                        break;
                    }

                case 36:
                    {
                        Write_Text(Math.Exp(dbl_temp));
                        break;
                    }

                case 39:
                    {
                        Write_Text(Math.Log(dbl_temp));
                        break;
                    }

                case 25:
                    {
                        // Re-parses the displayed text. Unless it contains an uppercase "E", the
                        // value is rounded to Module2.DecP places with Math.Round's default
                        // to-even rule; for example, "3.14159" with DecP 2 becomes 3.14.
                        Write_Text(Conversions.ToDouble(txtval.Text));
                        if (Strings.InStr(txtval.Text, "E", Constants.vbBinaryCompare) <= 0)
                            Write_Text(Math.Round(Conversions.ToDouble(txtval.Text), Module2.DecP));
                        break;
                    }

                case 45:
                    {
                        // Keeps the integer part with its sign, truncating toward zero: -3.7
                        // becomes floor(3.7) = 3, written as -3.
                        dbl_temp1 = Math.Floor(Math.Abs(dbl_temp));
                        if (dbl_temp >= 0d)
                            Write_Text(dbl_temp1);
                        else
                        {
                            Write_Text(-1d * dbl_temp1);
                        }

                        break;
                    }

                case 42:
                    {
                        // Keeps the fractional part with its sign: -3.75 gives 3.75 - 3 = 0.75,
                        // written as -0.75.
                        dbl_temp1 = Math.Abs(dbl_temp) - Math.Floor(Math.Abs(dbl_temp));
                        if (dbl_temp >= 0d)
                            Write_Text(dbl_temp1);
                        else
                        {
                            Write_Text(-1d * dbl_temp1);
                        }

                        break;
                    }

                case 83:
                    {
                        Write_Text(Conversions.ToDouble(FactorialX(dbl_temp)));
                        break;
                    }
            }

            // int_Status is set to 1 for every id, even one that matched no case and so only ran
            // XToL.
            int_Status = 1;
        }

        public void Func_TwoIP_OneOP(int fid)
        {
            // XToL is called before any two-input result is written, whichever id is handled.
            Stack.XToL();
            if (fid == 32)
            {
                // Raises Y to the power X, for example Y=2 and X=3 give 8, then drops the stack.
                // The other ids here do not drop.
                Write_Text(Math.Pow(Stack.ReturnY(), Stack.ReturnX()));
                Stack.DropStack();
            }
            else
            {
                switch (fid)
                {
                    case 38:
                        {
                            // X as a percentage of Y: Y=50 and X=10 give 20. A zero Y gives
                            // Infinity or NaN from double division.
                            Write_Text(Stack.ReturnX() / Stack.ReturnY() * 100d);
                            break;
                        }

                    case 44:
                        {
                            // In RPN mode this is X percent of Y: Y=200 and X=15 give 30. In
                            // algebraic mode the same formula is used only when the pending
                            // operator is 12, 13 or 14; otherwise, including id 15, the result is
                            // X/100, so 15 gives 0.15.
                            if (int_RpnAlg == 0)
                                Write_Text(Stack.ReturnX() * Stack.ReturnY() / 100d);
                            else if (int_CurrOperator == 12 | int_CurrOperator == 13 | int_CurrOperator == 14)
                                Write_Text(Stack.ReturnX() * Stack.ReturnY() / 100d);
                            else
                            {
                                Write_Text(Stack.ReturnX() / 100d);
                            }

                            break;
                        }

                    case 41:
                        {
                            // Percentage change from Y to X: Y=80 and X=100 give (100-80)/80*100 =
                            // 25.
                            Write_Text((Stack.ReturnX() - Stack.ReturnY()) / Stack.ReturnY() * 100d);
                            break;
                        }
                }
            }

            // int_Status is set to 1 for every id that reaches this method.
            int_Status = 1;
        }
    }
}
