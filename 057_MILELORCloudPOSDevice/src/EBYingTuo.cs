/*
 * Wraps the native BWPCScaleSDK scale library. Each static method allocates a StringBuilder of
 * capacity 1024 for the library to write text into and turns the integer return code into a bool.
 * GetStandard reads the weight, ClearZero calls pcs_clear_zero and Pcs_send_tareclose sends a tare
 * of 0. Nothing in the class calls pcs_open or pcs_close.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Device
{
    public class EBYingTuo
    {
        [DllImport("BWPCScaleSDK.dll",  CallingConvention = CallingConvention.StdCall)]
        public static extern int pcs_open(StringBuilder pResult, string aTypeNo, string aPortName, int aBaudRate);

        [DllImport("BWPCScaleSDK.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int pcs_close(StringBuilder pResult);

        [DllImport("BWPCScaleSDK.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int pcs_read_weight(StringBuilder pResult);

        [DllImport("BWPCScaleSDK.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int pcs_clear_zero(StringBuilder pResult);

        /// <summary>
        /// Binds the native pcs_send_tare export under the managed name pcs_send_tareclose;
        /// EntryPoint is the name the loader looks up.
        /// </summary>
        [DllImport("BWPCScaleSDK.dll", EntryPoint = "pcs_send_tare", CallingConvention = CallingConvention.StdCall)]
        public static extern int pcs_send_tareclose(StringBuilder pResult, int aTare);

        /// <summary>
        /// 如果不稳定重量获取的是之前稳定的秤值，则bStable=false；如果稳定，重量为真实值，则bStable=ture
        /// </summary>
        /// <param name="bstate"></param>
        /// <param name="weight"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            // Return code 1 parses the text into weight and sets bstate true. Code 0 still returns
            // true but sets bstate false and leaves weight unchanged. Any other code returns false
            // and, unlike the exception path, leaves errMsg untouched.
            bool res = false;
            try
            {
                StringBuilder pResult = new StringBuilder(1024);
                int nret = pcs_read_weight(pResult);
                // Logged on every read, success included, with the code and the returned text.
                Log.WriteDebug("获取电子秤信息失败，返回值为" + nret + "返回结果为：" + pResult);
                if (nret == 1)
                {
                    res = true;
                    weight = Utils.ToDecimal(Utils.ToStringEx(pResult));
                    bstate = true;
                }
                else if (nret == 0)
                {
                    res = true;
                    bstate = false;
                }
                else
                {
                    res = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.WriteLog(typeof(EBYingTuo), ex);
                res = false;
            }
            return res;
        }
            /// <summary>
            /// 电子秤去皮
            /// </summary>
            /// <returns></returns>
            public static bool ClearZero()
        {
            StringBuilder pResult = new StringBuilder(1024);
            // pcs_clear_zero is the call that runs here; only return code 1 counts as success, and
            // the text in pResult is discarded.
            int reuslt = pcs_clear_zero(pResult);
            if (reuslt == 1)
                return true;
            else return false;
        }
        /// <summary>
        ///清除(返回零点)
        /// </summary>
        /// <returns></returns>
        /// 
        public static bool Pcs_send_tareclose()
        {
            StringBuilder pResult = new StringBuilder(1024);
            // The tare value passed is 0; as in ClearZero, only return code 1 means success.
            int aTare = 0;
            int reuslt = pcs_send_tareclose(pResult, aTare);
            if (reuslt == 1)
                return true;
            else return false;
        }
    }
}
