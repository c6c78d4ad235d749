/*
 * Holds the program-wide state for a calculator application with financial keys such as NPV, IRR
 * and PMT, and decides at startup which form to show. Main reads values stored under a registry
 * key. On a first run it writes a new serial and shows the license form; otherwise it checks a
 * marker value, the serial's digits and the owner name before running the main form. Every field
 * is a public static, so all forms share one copy. A separate class lazily builds a resource
 * manager for the assembly's embedded resources.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace CalbeZo
{
    /// <summary>
    /// Every member is static, so each value written by one form is seen by the others and lasts
    /// for the whole process; nothing shown here resets any of them.
    /// </summary>
    static class Module2
    {
        public static string errvalue;

        public static bool WHICHFRM;
        public static int frmval;
        public static string value;
        public static int result;
        public static int Val1;
        public static int BVal1;

        const int adUpdate = 0X1008000;
        public static string strserial;
        public static string strReg;
        public static string strOwner;
        public static string strreturnVal;

        public static byte bytSelectItem;
        public static long I;
        public static long x;
        public static long Intformnumber;
        public static long z;
        public static long lngColNo;
        public static long dbTemp;

        public static byte bytInputs;
        public static byte bytOutputs;
        public static byte bytCntrIndex;
        public static byte bytLblLen;
        public static byte bytCheck;
        public static string[] arrFieldValues;
        public static string strformName;
        public static string strlabel;
        public static string strdbPath;
        public static string strUnitsCSV;
        public static string strhelp;
        public static string strFormula;

        public const double PI = 3.14159;

        public static byte byteCnvID;
        public static string count1;
        public static string ID;
        public static string ProdID;
        public static string ProdName;
        public static string ProdCode;
        public static FrmRegister registers1;

        public static int int_PrgmCount;
        public static int CashCounter;
        public static int int_BegEnd;
        public static bool bool_Scientific;
        public static bool bool_Num1;
        public static bool bool_LandPtrt;
        public static int DecP;
        


        public enum Alg_CurStatus
        {
            OFF,
            Operators,
            Operand
        }
        /// <summary>
        /// Numbering starts at 1 for Num0, and the members run in the same order as the labels in
        /// str_FuncName, so value minus one gives the label index. For example, Add is 12 and
        /// str_FuncName[11] is "+".
        /// </summary>
        public enum enum_FuncId
        {
            Num0 = 1,
            Num1,
            Num2,
            Num3,
            Num4,
            Num5,
            Num6,
            Num7,
            Num8,
            Num9,
            NumDec,
            Add,
            Subtract,
            Mul,
            Div,
            Amort,
            N,
            x12,
            INT,
            I,
            d12,
            NPV,
            PV,
            CFo,
            RND,
            PMT,
            CFj,
            IRR,
            FV,
            Nj,
            PRICE,
            YpowX,
            SqrtX,
            YTM,
            RecipX,
            EpowX,
            SL,
            PctT,
            LN,
            SOYD,
            DELPct,
            FRAC,
            DB,
            Pct,
            INTG,
            RPN,
            CHS,
            DATE1,
            ALG,
            EEX,
            DateDiff,
            PR,
            RS,
            PSE,
            CLE,
            SST,
            BST,
            CLx,
            BEG,
            END1,
            Nz,
            z,
            PRGM,
            Rdwn,
            GTO,
            FIN,
            SwapXY,
            XleY,
            REG,
            Bspc,
            Xe0,
            DMY,
            MDY,
            Xw,
            SqrX,
            f,
            g,
            PREFIX,
            ENTER,
            Equal,
            Xr,
            Yr,
            FactN,
            EXIT1,
            SHOW,
            MeanX,
            SD,
            SumEAdd,
            SumESub,
            Lstx,
            STO,
            RCL

        }

        public static long[] arrUnitID = new long[17];

        public const int ERROR0 = 0;
        public const int ERROR1 = 1;
        public const int ERROR2 = 2;
        public const int ERROR3 = 3;
        public const int ERROR4 = 4;
        public const int ERROR5 = 5;
        public const int ERROR6 = 6;
        public const int ERROR7 = 7;
        public const int ERROR8 = 8;
        public const int ERROR9 = 9;
        public const int ERRIRR = 998;         // - IRR overflow.
        public const int ERRMAX = 999;         // - too many iterations.
        public const int ERRDATE = 1000;       // - invalid input to date routine.

        public static string[] arrTxtInput = new string[8];
        public static string[] arrSymbol = new string[16];
        public static object[] arrtxtValues = new object[17];
        public static string[] arrUnitName = new string[17];
        public static string[] arrTxtOutput = new string[8];      
        // Array to hold formulas..
        public static string[] arrFormula = new string[8];

        /// <summary>
        /// Both forms are built by the static initializer before Main runs, so each exists
        /// whichever branch is taken; Application.Run shows only one of them.
        /// </summary>
        public static frm12C main1 = new frm12C();
        public static frmLicense Lic = new frmLicense();
              
        // Program store variable
        public static int[] arr_Prgm = new int[401];
        public static double[] StackMain = new double[5]; 
        public static double[] StackStats = new double[6];
        public static double[] StackRegister = new double[20];
        public static double[] StackFinance = new double[7];
        public static double[] StackCashFlow = new double[101];
        
        /// <summary>
        /// Adding a key means inserting its label here at the same position as its enum member, or
        /// every later label shifts by one.
        /// </summary>
        public static string[] str_FuncName = new string[] {"0","1","2","3","4","5","6","7","8","9",".","+","-","*","/","Amort","N","12x","INT",
                                                            "I","12/","NPV","PV","CFo","RND","PMT","CFj","IRR","FV","Nj","PRICE","Y^X","Sqrt(X)","YTM","1/X","e^X","SL",
                                                            "%T","LN","SOYD","Del%","FRAC","DB","%","INTG","RPN","CHS","DATE","ALG","EEX",
                                                            "DateDiff","P/R","R/S","PSE","CLE","SST","BST","CLx","BEG","END","N(z)","z","PRGM","Rdwn",
                                                            "GTO","FIN","SwapXY","X<=Y","REG","BSpc","X=0","D.MY","M.DY","Xw","Sqr(X)","f","g","PREFIX","ENTER","=","X,r","Y,r","n!","EXIT",
                                                            "SHOW","Mean(X)","SD","SumE+","SumE-","Lstx","STO","RCL"};



        public static void Main()
        {
            try
            {
                // The first three characters of the stored serial are parsed as an integer, and a
                // value below 11 deletes the whole key before it is recreated below. Any
                // exception, for example from ToInteger on an empty or non-numeric prefix, is
                // swallowed so startup continues.
                registry.GetStringValue("CYVELORTech", "MCTCSerial" + ProdID, ref strserial);
                int temp = Conversions.ToInteger(Strings.Mid(strserial, 1, 3));
                if (temp < 11)
                {
                    registry.DeleteKey("CYVELORTech");
                }
            }
            catch (Exception)
            {
            }

            result = registry.CreateKey("CYVELORTech");
            registry.GetStringValue("CYVELORTech", "MCTCSerial", ref strserial);
                       
            // A serial shorter than 15 characters, or a missing one, since Strings.Len gives 0 for
            // null, counts as a first run. A serial is generated and stored with the install path,
            // a "0" counter and today's date, and then the license form is shown.
            if (Strings.Len(strserial) < 15)
            {
                // Ten is added to each date and time part so each always has two digits: month
                // 11–22, day 11–41, second 10–69, hour 10–33 and minute 10–69. This gives a
                // 19-character serial. At 14:07:30 on 5 March the result is
                // "11102"+"13"+"15"+"13"+"40"+"24"+"00"+"17" = "1110213151340240017". Its prefix
                // 111 is not below 11, so the check at the top keeps it.
                strserial = "11102" + Conversions.ToString(unchecked(DateAndTime.Month(DateTime.Today) + 10)) + Conversions.ToString(unchecked(DateAndTime.Day(DateTime.Today) + 10)) + Conversions.ToString(unchecked(DateAndTime.Month(DateTime.Today) + 10));
                strserial = strserial + Conversions.ToString(unchecked(DateAndTime.Second(DateTime.Now) + 10)) + Conversions.ToString(unchecked(DateAndTime.Hour(DateTime.Now) + 10)) + "00" + Conversions.ToString(unchecked(DateAndTime.Minute(DateTime.Now) + 10));
                strdbPath = AppPath();
                result = registry.CreateValueString("CYVELORTech", "MCTCSerial", strserial);
                result = registry.CreateValueString("CYVELORTech", "MCTCPath", strdbPath);
                result = registry.CreateValueString("CYVELORTech", "MCTCCnt", "0");
                result = registry.CreateValueString("CYVELORTech", "MCTCDt", Conversions.ToString(DateTime.Today));
                // Application.Run blocks until the license form closes, and frmval is set to 0
                // only after that.
                Application.Run(Lic);
                frmval = 0;
                
             }

            else {
                string temp="";
                registry.GetStringValue("CYVELORTech", "MCTCSerial", ref strserial);
                registry.GetStringValue("CYVELORTech", "MCTCCnt", ref temp);
                result = registry.GetStringValue("ControlPanel\\Owner", "Name", ref strReg);
                result = registry.GetStringValue("CYVELORTech", "MCTCOwner", ref strOwner);
                // Each value that was read has its final character dropped when it is non-empty,
                // before any comparison. The serial tested below is therefore one character
                // shorter than the string the read returned.
                if (Operators.CompareString(temp, "", false) != 0)
                {
                    temp = Strings.Mid(temp, 1, unchecked(Strings.Len(temp) - 1));
                }
                if (Operators.CompareString(strserial, "", false) != 0)
                {
                    strserial = Strings.Mid(strserial, 1, unchecked(Strings.Len(strserial) - 1));
                }
                if (Operators.CompareString(strReg, "", false) != 0)
                {
                    strReg = Strings.Mid(strReg, 1, unchecked(Strings.Len(strReg) - 1));
                }
                if (Operators.CompareString(strOwner, "", false) != 0)
                {
                    strOwner = Strings.Mid(strOwner, 1, unchecked(Strings.Len(strOwner) - 1));
                }
                // result holds the status of the last read only, which is the owner value under
                // the product key, so this branch depends on that read alone.
                if (result != 0)
                {
                    // Strings.Mid is 1-based, so for a trimmed serial of length L this takes the
                    // characters at positions L-3 and L-2. With 18 characters, positions 15 and 16
                    // must read "99" and the MCTCCnt value must equal the marker string for the
                    // main form to open. Because & evaluates both sides, the conversion runs even
                    // when the MCTCCnt value does not match.
                    if (Operators.CompareString(temp, "C0DElNSTALED", false) == 0 & Conversions.ToInteger(Strings.Mid(strserial, unchecked(Strings.Len(strserial) - 3), 2)) == 99)
                    {
                        frmval = 0;
                        count1 = Conversions.ToString(0);
                        Application.Run(main1);
                        return;
                    }
                    // When the marker or the digit pair fails, frmval and count1 are set to 1 and
                    // the license form runs instead.
                    frmval = 1;
                    count1 = Conversions.ToString(1);
                    Application.Run(Lic);
                }

                else
                {
                    // With a zero status, the main form opens only if the system owner name equals
                    // the stored owner name, compared case-sensitively. On a mismatch only a
                    // warning box appears and Main returns without running any form, so startup
                    // ends there.
                    if (Operators.CompareString(strReg, strOwner, false) == 0)
                    {
                        frmval = 0;
                        count1 = Conversions.ToString(0);
                        Application.Run(main1);
                        return;
                    }

                    else
                    {
                        Interaction.MsgBox("Device Settings Changed.Please Revert Back to Previous Settings.For assistance contact support@calcvendor.example.", MsgBoxStyle.Exclamation, "MxCalc 12C - CYVELOR Tech");
                    }
                }
           }
        }

        public static float DoConvert(float InData, long FromIndex, long ToIndex)
        {
            float result = default;
           
            return result;
        }

        /// <summary>
        /// Maps a few fixed codes onto shared replacements, several inputs to one output; "1040"
        /// and "1111" both give "1015". Any other input, null included, is returned unchanged.
        /// Passing false to CompareString makes the match exact and case-sensitive.
        /// </summary>
        public static string SID(string strUID)
        {

            if (Operators.CompareString(strUID, "1040", false) == 0 | Operators.CompareString(strUID, "1111", false) == 0)
            {
                return "1015";
            }
            else if (Operators.CompareString(strUID, "1109", false) == 0 | Operators.CompareString(strUID, "1020", false) == 0)
            {
                return "1012";
            }
            else if (Operators.CompareString(strUID, "1023", false) == 0 | Operators.CompareString(strUID, "1024", false) == 0 | Operators.CompareString(strUID, "1056", false) == 0 | Operators.CompareString(strUID, "1064", false) == 0 | Operators.CompareString(strUID, "1141", false) == 0)
            {
                return "1021";
            }
            else if (Operators.CompareString(strUID, "1127", false) == 0)
            {
                return "1114";
            }
            else if (Operators.CompareString(strUID, "1090", false) == 0)
            {
                return "1022";
            }
            else
            {
                return strUID;
            }
        }

        /// <summary>
        /// A ten-way table turns a single digit string into a fixed fragment. Any other input,
        /// including multi-digit strings or null, falls through every branch and returns the empty
        /// string set at the start.
        /// </summary>
        public static string keyser(string a)
        {
            string result = "";
            if (Operators.CompareString(a, "0", false) == 0)
            {
                result = "T";
            }
            else if (Operators.CompareString(a, "1", false) == 0)
            {
                result = "S";
            }
            else if (Operators.CompareString(a, "2", false) == 0)
            {
                result = "i045";
            }
            else if (Operators.CompareString(a, "3", false) == 0)
            {
                result = "Yt1";
            }
            else if (Operators.CompareString(a, "4", false) == 0)
            {
                result = "Ls1";
            }
            else if (Operators.CompareString(a, "5", false) == 0)
            {
                result = "7d";
            }
            else if (Operators.CompareString(a, "6", false) == 0)
            {
                result = "L90p1";
            }
            else if (Operators.CompareString(a, "7", false) == 0)
            {
                result = "3";
            }
            else if (Operators.CompareString(a, "8", false) == 0)
            {
                result = "x8rd";
            }
            else if (Operators.CompareString(a, "9", false) == 0)
            {
                result = "R";
            }
            return result;
        }

        /// <summary>
        /// Takes the directory part of the running assembly's CodeBase, which is a URI-style
        /// location rather than a plain file path. Main stores this value under MCTCPath on a first
        /// run.
        /// </summary>
        public static string AppPath() {
            return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.ToString());
            }


    }
}
namespace CalbeZo.My.Resources
{
    /// <summary>
    /// Gives access to the resources embedded in this assembly under the name "CalbeZo.Resources",
    /// and holds an optional culture override.
    /// </summary>
    [Microsoft.VisualBasic.HideModuleName(), System.Diagnostics.DebuggerNonUserCodeAttribute(), System.Runtime.CompilerServices.CompilerGenerated(), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on first access and cached in resourceMan, so later calls
                // return the same instance.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CalbeZo.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
 

        /// <summary>
        /// Culture is null until a caller sets it; this property only stores and returns the value.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }
}
