/*
 * Binds the native scale library through P/Invoke and turns one reading from it into a weight and
 * a stability flag. GetWeight holds the only managed logic. It asks OPO_GetResult to fill a text
 * buffer, splits the reply on commas, and uses the second field as a status letter and the fifth
 * as the weight. Only status "S" with a weight above zero counts as a good reading; "F" and "U"
 * still report the weight but add a message. GetWeight does not open or configure the device; it
 * only calls OPO_GetResult.
 */
using MILELOR.Utility;
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 一佳一电子台称
    /// </summary>
    public class EBYJYCP8W
    {
        #region 用于DLLImportd的动态链接库
        /// <summary>
        /// Every import in this class names this library, which is loaded on the first call to any
        /// of them.
        /// </summary>
        private const string dllname = "ScalesSDK.dll";

        public delegate void OnCallBack(string sResult, int sResultLength);//一个委托
        /// <summary>
        /// Starts as null and is not assigned anywhere in this class; a delegate handed to native
        /// code must stay referenced for as long as the library may call it.
        /// </summary>
        public static OnCallBack OnOPOModule = null;
        #endregion

        #region【引入】动态链接库中的函数
        [System.Runtime.InteropServices.DllImport(dllname, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]

        public static extern int OPO_SetModuleCallBack(OnCallBack OnOPOMoudle);

        [System.Runtime.InteropServices.DllImport(dllname, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]

        public static extern int OPO_SetAutoMode();

        [System.Runtime.InteropServices.DllImport(dllname, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]

        public static extern int OPO_Open(string sConnect);

        [System.Runtime.InteropServices.DllImport(dllname, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]

        public static extern int OPO_Close();

        /// <summary>
        /// The StringBuilder is marshalled as a writable buffer whose size is its capacity, so the
        /// caller decides how much room the reply gets.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllname, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]

        public static extern int OPO_GetResult(System.Text.StringBuilder sWeight);

        [System.Runtime.InteropServices.DllImport(dllname, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]

        public static extern int OPO_AngleGetResult(System.Text.StringBuilder sWeight);

        [System.Runtime.InteropServices.DllImport(dllname, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]

        public static extern int OPO_SendFre(int Value);

        [System.Runtime.InteropServices.DllImport(dllname, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]

        public static extern int OPO_Zero();


        [System.Runtime.InteropServices.DllImport(dllname, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]

        public static extern int OPO_Tare();

        [System.Runtime.InteropServices.DllImport(dllname, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]

        public static extern int OPO_PreTare(int Value);


        [System.Runtime.InteropServices.DllImport(dllname, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]

        public static extern int OPO_SetUnit(int Value);


        [System.Runtime.InteropServices.DllImport(dllname, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]

        public static extern int OPO_PowOnZero();
        #endregion


        /// <summary>
        /// Results come back through the ref parameters, and the return value always equals bstate
        /// at the end. errMsg is written only on failure, so after a good reading it keeps whatever
        /// the caller passed in.
        /// </summary>
        public static bool GetWeight(ref bool bstate, ref decimal weight,ref string errMsg)
        {
            try
            {
                StringBuilder strWeight = new StringBuilder(520);
                bstate = false;
                // Any return other than 1 is treated as a failed read, and the buffer is not
                // examined.
                if (1 == OPO_GetResult(strWeight))
                {
                    Log.WriteDebug("壹佳一称重返回：" + strWeight.ToStringEx());
                    if (!string.IsNullOrWhiteSpace(strWeight.ToString()))
                    {
                        //      [称台代码],[称重状态],[皮重],[支持皮重],[称重值],[计件数量],[计价值]
                        string[] weightArr = strWeight.ToString().Split(new char[] { ',' });
                        // Example: the reply "1,S,0,1,0.350,0,0" splits into seven fields with
                        // status "S" and weight 0.350, so bstate becomes true. An "S" reply with
                        // weight 0 falls through to the final else and reports "称重失败". A reply
                        // with fewer than five fields throws, and the catch turns that into an
                        // errMsg.
                        if (weightArr[1] == "S" && weightArr[4].ToDecimal() > 0)
                        {

                            bstate = true;
                            weight = weightArr[4].ToDecimal();
                        }
                        //重量溢出或没有开机归零
                        else if (weightArr[1] == "F")
                        {
                            errMsg = "重量溢出或没有开机归零";
                            bstate = false;
                            // On "F" and "U" the weight is still copied out even though bstate
                            // stays false.
                            weight = weightArr[4].ToDecimal();
                        }
                        //重量不稳定
                        else if (weightArr[1] == "U")
                        {
                            errMsg = "重量不稳定";
                            bstate = false;
                            weight = weightArr[4].ToDecimal();
                        }
                        else
                        {
                            errMsg = "称重失败";
                        }
                    }
                    else
                    {
                        errMsg = "称重失败";
                    }
                }
                else
                {
                    errMsg = "称重失败";

                }
            }
            catch (Exception e)
            {

                // Only the message changes here; bstate and weight keep the values they had when
                // the exception was thrown.
                errMsg = "称重异常," + e.Message;
            }

            return bstate;

        }
    }
}
