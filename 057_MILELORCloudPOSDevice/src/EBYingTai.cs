/*
 * Binds pos_ad_dll_acs.dll for a scale, receipt printing and a cash drawer, and decodes one scale
 * reading in GetStandard. GetStandard calls read_standard into a 1024-character buffer and
 * branches on the return code. The codes -2 and -1 each set a message, 0xF0 means data is present,
 * and anything else is a plain failure. On 0xF0 the first character of the reply is a stability
 * flag, and the text after it up to the first 'P' is the weight. At the end, any non-empty errMsg
 * forces the result to false and writes a debug log line.
 */
using MILELOR.Utility;
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 英泰艾比电子台称
    /// </summary>
    public class EBYingTai
    {

        //读取重量
        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static  extern int read_standard(StringBuilder buf);

        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static  extern bool OpenADCom(int com, int baudrate);

        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static  extern void CloseADCom();

        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static  extern int PrintText(string str, int FontSize);

        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static  extern int send_tare(StringBuilder buf);

        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static  extern int BeginPrint();

        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static  extern int OpenCashDrawerEx();

        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static  extern int send_zero();

        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static  extern int CutPaper(int i);

        /// <summary>
        /// Returns true only for code 0xF0. Stability goes to bstate separately, so a true result
        /// can arrive with bstate false. weight is left unchanged when the reply is blank or
        /// contains no 'P'.
        /// </summary>
        public static bool GetStandard(ref bool bstate, ref decimal weight,ref string errMsg)
        {
            int ret = 0;
            bool status = false;
            // Clearing first is what lets the check after the branches tell whether this call
            // produced an error.
            errMsg = string.Empty;
            try
            {
                StringBuilder revStr = new StringBuilder(1024);
                ret = read_standard(revStr);
                if (ret == -2)
                {
                    errMsg = "过载";
                }
                else
                    if (ret == -1)
                    {
                        errMsg = "欠载";
                    }
                    else
                        if (ret == 0xF0)
                        {
                            // Success is assumed here; errMsg is cleared on entry, so only a
                            // message set during this read turns it back to false below.
                            status = true;
                            if (!string.IsNullOrWhiteSpace(revStr.ToStringEx()))
                            {
                                // Substring(0, 1) cannot throw here because the reply was checked
                                // to be non-blank just above.
                                string flg = revStr.ToStringEx().Substring(0, 1);
                                if (!string.IsNullOrWhiteSpace(flg))
                                {
                                    if (flg.Length > 0)
                                    {
                                        //0x31， 03， 05， 0x37都是稳定状态
                                        if (flg == "1" || flg == "3" || flg == "5" || flg == "7")
                                        {
                                            bstate = true;
                                        }
                                        else bstate = false;
                                    }
                                }
                                try
                                {
                                    // Example: the reply "30.532P" gives flag "3", so bstate is
                                    // true. strWeight is then "0.532P", which splits at 'P' into
                                    // "0.532", and weight becomes 0.532.
                                    string strWeight = revStr.ToStringEx().Substring(1, revStr.ToStringEx().Length - 1);
                                    if (strWeight.IndexOf("P") != -1)
                                    {
                                        weight = (strWeight.Split(new char[] { 'P' })[0].ToDecimal());
                                    }
                                }
                                catch (Exception e1)
                                {
                                    // A parse failure is only logged; errMsg stays empty, so the
                                    // method still returns true with the previous weight.
                                    Log.WriteLog(typeof(EBYingTai), e1);
                                }
                            }
                        }
                        else
                        {
                            errMsg="失败";
                        }
                //读取失败的情况要记录日志
                if (!string.IsNullOrEmpty(errMsg))
                {
                    status = false;
                    // The raw return code is logged with the message, which is the only way to
                    // tell apart the unlisted codes that all share "失败".
                    Log.WriteDebug("获取电子秤信息失败，返回值为" + ret + "返回结果为：" + errMsg);
                }
            }
             catch (Exception exp)
            {
                // An exception from the native call or from parsing replaces errMsg with its own
                // message.
                errMsg = exp.Message;
                Log.WriteLog(typeof(EBYingTai), exp);
                status = false;
            }
            return status;
           
        }
    }
}
