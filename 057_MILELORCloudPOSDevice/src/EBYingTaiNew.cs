/*
 * Repeats the reading logic of EBYingTai, bound instead to WintecScale.dll under names ending in
 * _stdcall. No CallingConvention is given, so the imports use the platform default, which is
 * StdCall on Windows. GetStandard calls read_standard_stdcall and branches on the return code. The
 * codes -2 and -1 set messages; 0xF0 reads a stability flag from the first character and a weight
 * from the text before the first 'P'; anything else is a failure. A non-empty errMsg at the end
 * forces false and logs the raw code.
 */
using MILELOR.Utility;
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 英泰艾比电子台称新协议 
    /// </summary>
    public class EBYingTaiNew
    {

        //读取重量
        [DllImport("WintecScale.dll", CharSet = CharSet.Ansi)]
        public static extern int read_standard_stdcall(StringBuilder buf);

        [DllImport("WintecScale.dll", CharSet = CharSet.Ansi)]
        public static extern bool OpenADCom_stdcall(int com, int baudrate);

        [DllImport("WintecScale.dll", CharSet = CharSet.Ansi)]
        public static extern void CloseADCom_stdcall();

        [DllImport("WintecScale.dll", CharSet = CharSet.Ansi)]
        public static extern int send_zero_stdcall();

        [DllImport("WintecScale.dll", CharSet = CharSet.Ansi)]
        public static extern int send_tare_stdcall(StringBuilder buf);

        [DllImport("WintecScale.dll", CharSet = CharSet.Ansi)]
        public static extern int BeginPrint_stdcall();

        [DllImport("WintecScale.dll", CharSet = CharSet.Ansi)]
        public static extern int PrintText_stdcall(string str, int FontSize);

        [DllImport("WintecScale.dll", CharSet = CharSet.Ansi)]
        public static extern int OpenCashDrawerEx_stdcall();

        [DllImport("WintecScale.dll", CharSet = CharSet.Ansi)]
        public static extern int CutPaper_stdcall(int i);

        /// <summary>
        /// Returns true only for 0xF0 when no message was set. bstate and weight are written
        /// separately, and weight keeps the caller's value when no 'P' is found.
        /// </summary>
        public static bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            int ret = 0;
            bool status = false;
            errMsg = string.Empty;
            try
            {
                // No capacity is passed, so the buffer handed to the library has the default
                // StringBuilder capacity, unlike the 1024 used by EBYingTai.
                StringBuilder revStr = new StringBuilder();
                ret = read_standard_stdcall(revStr);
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
                            // Status is set before parsing; only a message set later in this call
                            // turns it back to false.
                            status = true;
                            if (!string.IsNullOrWhiteSpace(revStr.ToStringEx()))
                            {
                                // The first character is the stability flag: "1", "3", "5" or "7"
                                // set bstate true, and any other character sets it false.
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
                                    string strWeight = revStr.ToStringEx().Substring(1, revStr.ToStringEx().Length - 1);
                                    if (strWeight.IndexOf("P") != -1)
                                    {
                                        // Example: the reply "10.250P" gives flag "1" and weight
                                        // 0.250.
                                        weight = (strWeight.Split(new char[] { 'P' })[0].ToDecimal());
                                    }
                                }
                                catch (Exception e1)
                                {
                                    Log.WriteLog(typeof(EBYingTai), e1);
                                }
                            }
                        }
                        else
                        {
                            // Every code other than -2, -1 and 0xF0 ends here.
                            errMsg = "失败";
                        }
                //读取失败的情况要记录日志
                if (!string.IsNullOrEmpty(errMsg))
                {
                    status = false;
                    Log.WriteDebug("获取电子秤信息失败，返回值为" + ret + "返回结果为：" + errMsg);
                }
            }
            catch (Exception exp)
            {
                errMsg = exp.Message;
                Log.WriteLog(typeof(EBYingTaiNew), exp);
                status = false;
            }
            return status;
        }

    }
}
