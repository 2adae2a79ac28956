/*
 * Wraps a serial scale's native interface. The imports open and close the port, read weight, zero,
 * tare, print, cut paper and open the cash drawer. GetStandard reads one weight sample and turns
 * the native return code and text buffer into a success flag, a stable flag, a weight and an error
 * message. GetStandard calls only read_standard and does not open the port itself.
 */
using MILELOR.Utility;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MILELOR.Food.POS.Device
{
    public class EBYingTai
    {
        /// <summary>
        /// read_standard writes its text into the caller's StringBuilder and returns the status
        /// code that GetStandard maps.
        /// </summary>
        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]

        public static extern int read_standard(StringBuilder buf);
        //读取电子秤当前的重量和状态


        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenADCom(int com, int baudrate);


        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void CloseADCom();


        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintText(string str, int FontSize);
        //打印文本


        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int send_tare(StringBuilder buf);
        //设置新皮重并返回皮重


        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int BeginPrint();
        //打印标签前走纸

        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int OpenCashDrawerEx();


        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int send_zero();


        [DllImport("pos_ad_dll_acs.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int CutPaper(int i);
        //切纸


        #region 电签封装
        public static bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            // Return codes: -2 and -1 set an error message, 240 means a reading was returned, and
            // any other value sets '失败'. bstate and weight are ref parameters and keep the
            // caller's values whenever they are not parsed.
            int sRet = 0;
            bool b = false;
            errMsg = string.Empty;
            try
            {
                // The buffer gets a capacity of 1024 characters for the native call to fill.
                StringBuilder buf = new StringBuilder(1024);
                sRet = EBYingTai.read_standard(buf);//读取电子秤的值

                switch (sRet)
                {
                    case -2: errMsg = "过载";
                        break;
                    case -1:
                        errMsg = "欠载";
                        break;
                    // A 240 code with a blank buffer still returns true and leaves bstate and
                    // weight unchanged.
                    case 240:
                        b = true;
                        if (!string.IsNullOrWhiteSpace(buf.ToStringEx()))
                        {
                            //result returns “0240x.xxxC” — Standard Weight Value 返回格式："0 24 0 N XXX C"
                            //0 - Report header
                            //24- Status, 
                            //"0", cannot used to calculate weight"2", need to calculate real weight, 
                            //"N", cannot used to calculate weight
                            //Others, weight
                            //0 - unstable
                            //1 - stable
                            //2 - disable all key pressing
                            //4 – disable zeroted

                            string bstatenum = buf.ToStringEx().Substring(0, 1);

                            // Only the first character decides stability: "1", "3", "5" or "7"
                            // sets bstate true, and any other character sets it false.
                            if (!string.IsNullOrWhiteSpace(bstatenum) && bstatenum.Length > 0)
                            {
                                if (bstatenum == "1" || bstatenum == "3" || bstatenum == "5" || bstatenum == "7") bstate = true;
                                else bstate = false;
                            }

                            try
                            {
                                //“1.000P” – (stable 的情况下 )
                                //“1.000D” – (unstable 的情况下 )
                                string wtnum = buf.ToStringEx().Substring(1, buf.ToStringEx().Length - 1);

                                // Everything after the first character is parsed up to the first
                                // 'P'. For example, buffer "11.000P" gives bstate true and weight
                                // 1.000, while a value ending in 'D' leaves weight unchanged.
                                if (wtnum.IndexOf("P") != -1)
                                {
                                    weight = wtnum.Split('P')[0].ToDecimal();
                                }
                            }
                            catch (Exception ex)
                            {
                                // A parse failure is only logged, and the method still returns
                                // true with bstate already set.
                                Log.WriteLog(typeof(EBYingTai), ex);
                            }
                            break;
                        }
                        break;
                    default://423 – could not get standard weight
                        errMsg = "失败";
                        break;
                }

                // errMsg is cleared on entry, so only a message set during this read makes the
                // result false.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    b = false;
                    Log.WriteDebug("获取电子秤信息失败，返回值为" + sRet.ToString() + "返回结果为：" + errMsg);
                }
            }
            catch (Exception ex)
            {
                // Any other exception returns false with the exception text as errMsg.
                errMsg = ex.Message; ;
                Log.WriteLog(typeof(EBYingTai), ex);
                b = false;
            }
            return b;
        }
        #endregion
    }
}
