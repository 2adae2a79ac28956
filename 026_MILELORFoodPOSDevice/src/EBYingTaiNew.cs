/*
 * Reads weight from a scale through WintecScale.dll imports whose names carry a _stdcall suffix.
 * GetStandard interprets the result the same way as EBYingTai.GetStandard: codes -2 and -1 are
 * errors, 240 is a reading and anything else fails. The buffer's first character sets the stable
 * flag, and the text after it, up to 'P', becomes the weight. The imports set no CharSet or
 * CallingConvention, so the attribute defaults apply.
 */
using System;
using System.Text;
using MILELOR.Utility;
using System.Runtime.InteropServices;

namespace MILELOR.Food.POS.Device
{
    public class EBYingTaiNew
    {
        [DllImport("WintecScale.dll")]
        public static extern int read_standard_stdcall(StringBuilder buf);

        [DllImport("WintecScale.dll")]
        public static extern bool OpenADCom_stdcall(int com, int baudrate);

        [DllImport("WintecScale.dll")]
        public static extern void CloseADCom_stdcall();

        [DllImport("WintecScale.dll")]
        public static extern int send_zero_stdcall();

        [DllImport("WintecScale.dll")]
        public static extern int send_tare_stdcall(StringBuilder buf);

        [DllImport("WintecScale.dll")]
        public static extern int BeginPrint_stdcall();

        [DllImport("WintecScale.dll")]
        public static extern int PrintText_stdcall(string str, int FontSize);

        [DllImport("WintecScale.dll")]
        public static extern int OpenCashDrawerEx_stdcall();

        [DllImport("WintecScale.dll")]
        public static extern int CutPaper_stdcall(int i);


        #region 电签封装
        /// <summary>
        /// errMsg is reset on entry; bstate and weight are written only when a 240 reply has a
        /// non-blank buffer.
        /// </summary>
        public static bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            int sRet = 0;
            bool b = false;
            errMsg = string.Empty;
            try
            {
                //天龙新电子称的dll存在问题，调对应的前缀才可以成功
                StringBuilder buf = new StringBuilder();
                // Unlike EBYingTai, the buffer uses the default StringBuilder capacity rather than
                // 1024.
                sRet = EBYingTaiNew.read_standard_stdcall(buf);//读取电子秤的值

                switch (sRet)
                {
                    case -2: errMsg = "过载";
                        break;
                    case -1:
                        errMsg = "欠载";
                        break;
                    // Example: code 240 with buffer "11.000P" returns true, with bstate true and
                    // weight 1.000. Code 240 with a blank buffer returns true and changes neither.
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

                            if (!string.IsNullOrWhiteSpace(bstatenum) && bstatenum.Length > 0)
                            {
                                // "1", "3", "5" and "7" give true; "0" or any other character
                                // gives false.
                                if (bstatenum == "1" || bstatenum == "3" || bstatenum == "5" || bstatenum == "7") bstate = true;
                                else bstate = false;
                            }

                            try
                            {
                                //“1.000P” – (stable 的情况下 )
                                //“1.000D” – (unstable 的情况下 )
                                string wtnum = buf.ToStringEx().Substring(1, buf.ToStringEx().Length - 1);

                                // Without a 'P', as in an unstable "1.000D" reading, weight keeps
                                // the caller's value.
                                if (wtnum.IndexOf("P") != -1)
                                {
                                    weight = wtnum.Split('P')[0].ToDecimal();
                                }
                            }
                            catch (Exception ex)
                            {
                                // A parse error is logged and the method still returns true.
                                Log.WriteLog(typeof(EBYingTai), ex);
                            }
                            break;
                        }
                        break;
                    default://423 – could not get standard weight
                        errMsg = "失败";
                        break;
                }

                // A non-empty errMsg set by the read above forces a false result.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    b = false;
                    Log.WriteDebug("获取电子秤信息失败，返回值为" + sRet.ToString() + "返回结果为：" + errMsg);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the native call or elsewhere end in false, with the exception
                // message as errMsg.
                errMsg = ex.Message; ;
                Log.WriteLog(typeof(EBYingTaiNew), ex);
                b = false;
            }
            return b;
        }
        #endregion
    }
}
