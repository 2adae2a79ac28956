/*
 * Drives a customer display through HSDisplay.dll. SendHSDisplay reinitialises and clears the
 * display on every call, then shows the first string of disInfo.disText with a mode code chosen by
 * the DisCmd value. Only SHOW_MONEY and SHOW_NUM send any text. OpenHSCom and CloseHSCom open and
 * close the port with fixed arguments.
 */
using MILELOR.Cloud.POS.Model;
using System;
using System.Runtime.InteropServices;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 华视客显
    /// </summary>
    public class HSDisplay
    {
        [DllImport("HSDisplay.dll",CharSet=CharSet.Ansi )]
        public static extern  bool HSOpenDComm(int nPort,int nParity);

        [DllImport("HSDisplay.dll", CharSet = CharSet.Ansi)]
        public static extern bool HSCloseDComm();

        [DllImport("HSDisplay.dll", CharSet = CharSet.Ansi)]
        public static extern bool VC110_Init();

        [DllImport("HSDisplay.dll", CharSet = CharSet.Ansi)]
        public static extern bool VC110_Cls();

        [DllImport("HSDisplay.dll", CharSet = CharSet.Ansi)]
        public static extern bool VC110_Display( int nTransType, string pAmount, int nAmountLen);

        public static void SendHSDisplay(display_info disInfo)
        {
            try
            {
                // Because the clear runs first, NONE, SHOW_TEXT and any other command leave the
                // display blank.
                VC110_Init();
                VC110_Cls();
                //显示命令，参考显示命令枚举
                DisCmd cmd = disInfo.disCmd;
                //要显示的字符串，如果为金额要求为右对齐、第低位两位为小数点后面的位数。
                string disText = string.Empty;
                // A null or empty array gives an empty string, and only the first element is ever
                // shown.
                if (disInfo.disText != null && disInfo.disText.Length > 0)
                {
                    disText = disInfo.disText[0];
                }
                switch (cmd)
                {
                    case DisCmd.NONE:
                        break;
                    case DisCmd.SHOW_MONEY:
                        // The length passed is the string's character count.
                        VC110_Display(0x04, disText, disText.Length);
                        break;
                    case DisCmd.SHOW_TEXT:
                        break;
                    case DisCmd.SHOW_NUM:
                        VC110_Display(0x02, disText, disText.Length);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exp)
            {
                // Failures are logged at debug level and not reported to the caller.
                Log.WriteDebug(typeof(HSDisplay), exp);
            }
        }
        /// <summary>
        /// 打开端口(3-com4-9600-parity:2-n)
        /// </summary>
        /// <returns></returns>
        public static bool OpenHSCom()
        {
           // The port and parity arguments are fixed here, so using another port needs a code
           // change.
           return HSOpenDComm(3, 2);
        }

        public static bool CloseHSCom()
        {
            return HSCloseDComm();
        }
    }
}
