/*
 * Reads a scale through the native PS1DLL library. The extern declarations cover port setup, text
 * readers and callback registration. GetDJWeight registers a managed callback, while GetStandard
 * and GetStandardNew poll GetWeight, strip its last two characters and convert the rest to a
 * decimal. The two readers differ only in scale: GetStandard divides by 1000 and GetStandardNew
 * keeps the raw number. Nothing in the class calls CreateComm or openport before reading.
 */
using System;
using System.Runtime.InteropServices;
using MILELOR.Utility;


namespace MILELOR.Cloud.POS.Device
{
    public class EBDingJianNew
    {
        [DllImport("PS1DLL.dll")]
        public extern static void CreateComm();

        [DllImport("PS1DLL.dll")]
        public extern static void destoryComm();

        [DllImport("PS1DLL.dll")]
        public extern static void closeport();

        [DllImport("PS1DLL.dll")]
        public extern static bool openport(string iCom, int iBaud);

        [DllImport("PS1DLL.dll")]
        public extern static string GetWeight();

        [DllImport("PS1DLL.dll")]
        public extern static string GetTotalValue();

        [DllImport("PS1DLL.dll")]
        public extern static string GetAllValue();

        [DllImport("PS1DLL.dll")]
        public extern static void IniOnShowWeight(TOnShowWeight value);

        public delegate void TOnShowWeight(int stable,  int keyvalue,  double weight,  string sunit,  string sflag);

        /// <summary>
        /// Keeps the registered delegate reachable for as long as this instance lives, so the
        /// garbage collector does not reclaim a delegate whose pointer the native library still
        /// holds.
        /// </summary>
        TOnShowWeight fOnShowWeight = null;

        private void OnShowWeight(int stable,  //0为不稳定，1为有毛重稳定
                                int keyvalue,
                                double weight,  //重量
                                string sunit,  //kg，g
                                string sflag  //说明:NET(净重)，G/B(毛重)，ZERO(归零)，T(去皮)，UNDER(低于零点)，OVER(超过量程)，SOMEZERO(仅归零有显示)
                                )
        {

        }

        /// <summary>
        /// 设置监听器
        /// </summary>
        public bool GetDJWeight()
        {
            fOnShowWeight = new TOnShowWeight(OnShowWeight);
            // IniOnShowWeight returns nothing, so this method reports true whenever the call does
            // not throw.
            IniOnShowWeight(fOnShowWeight);
            return true;
        }

        public static bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            // Returns true when GetWeight yields non-blank text, even if nothing numeric is left
            // after trimming; bstate says which case occurred, and weight is written only when
            // bstate is set true. A non-blank string shorter than two characters makes Substring
            // throw, which lands in the catch and returns false with errMsg set.
            bool res = false;
            string R = "";
            errMsg = string.Empty;
            try
            {
                R = GetWeight();
                Log.WriteDebug("获取电子秤重量GetWeight()：" + R);
                if (!string.IsNullOrWhiteSpace(R))
                {
                    res = true;
                    // Drops the final two characters and trims, so text such as "1500" followed by
                    // two trailing characters becomes "1500".
                    R = R.Substring(0, R.Length - 2).Trim();
                    Log.WriteDebug("处理后的重量：" + R);
                    if (R.Length > 0)
                    {
                        // Divides by 1000, so "1500" becomes 1.5.
                        weight = Utils.ToDecimal(R) / 1000;
                        bstate = true;
                    }
                    else
                    {
                        // Only the two dropped characters and whitespace came back; the method
                        // still returns true but leaves weight as passed in.
                        bstate = false;
                    }
                }
                // errMsg is cleared on entry, so only a message set during this read forces
                // false.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    res = false;
                    Log.WriteDebug("获取电子秤信息失败，返回值为" + R + "返回结果为：" + errMsg);
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.WriteLog(typeof(EBDingJianNew), ex);
                res = false;
            }
            return res;
        }

        /// <summary>
        ///   获取重量！
        /// </summary>
        /// <param name="bstate">返回是否是0.ture表示不是0，false表示是0</param>
        /// <param name="weight">重量</param>
        /// <param name="errMsg">错误代码</param>
        /// <returns>是否成功</returns>
        public static bool GetStandardNew(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            bool res = false;
            string R = "";
            errMsg = string.Empty;
            try
            {
                R = GetWeight();
                Log.WriteDebug("获取电子秤重量GetWeight()：" + R);
                if (!string.IsNullOrWhiteSpace(R))
                {

                    res = true;
                    R = R.Substring(0, R.Length - 2).Trim();
                    Log.WriteDebug("处理后的重量：" + R);
                    if (R.Length > 0)
                    {
                        // No division here, so "1500" stays 1500; the two readers give values a
                        // factor of 1000 apart from the same text.
                        weight = Utils.ToDecimal(R);
                        bstate = true;
                    }
                    else
                    {
                        bstate = false;
                    }
                }
                if (!string.IsNullOrEmpty(errMsg))
                {
                    res = false;
                    Log.WriteDebug("获取电子秤信息失败，返回值为" + R + "返回结果为：" + errMsg);
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.WriteLog(typeof(EBDingJianNew), ex);
                res = false;
            }
            return res;
        }

    }
}
