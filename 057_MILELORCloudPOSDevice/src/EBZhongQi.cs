/*
 * Binds ZQEBSDK.dll for a serial scale and wraps connecting, zeroing and reading the weight.
 * GetWeight and GetWeightNew follow the same steps on EB_GetWeight and EB_GetWeight2. On code 0
 * they parse the weight text and return true only for a weight above zero. On any other code they
 * pick a message, and the two differ only in how codes 1 and 2 are worded. The class keeps no
 * state and each wrapper is a single native call, so the caller decides when to connect and
 * disconnect. The imports set no CharSet, so string arguments are marshalled as ANSI, the C#
 * default.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 中启电子台称
    /// </summary>
    public class EBZhongQi
    {
        [DllImport("ZQEBSDK.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EB_Connect(string strPort, int nBauadrate);

        [DllImport("ZQEBSDK.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EB_Disconnect();


        [DllImport("ZQEBSDK.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EB_SetNetWeight();

        [DllImport("ZQEBSDK.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EB_SetZero();           //清零,不带去皮
        
        [DllImport("ZQEBSDK.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EB_SetClearTare();
        
        [DllImport("ZQEBSDK.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EB_SetTare(double dTare);          //去皮功能
        
        [DllImport("ZQEBSDK.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EB_SetAnimal(bool bOn);
        
        [DllImport("ZQEBSDK.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EB_SetStable(bool bOn);
        
        [DllImport("ZQEBSDK.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int EB_GetWeight(StringBuilder pstrWeight, StringBuilder pstrTare);    //获取重量   0成功， 1不稳定， 2溢出   -1端口异常， -2读取数据异常， -3数据异常
        
        [DllImport("ZQEBSDK.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int EB_GetWeight2(StringBuilder pstrWeight, StringBuilder pstrTare); //获取重量   0成功， 1溢出， 2 非零状态  -1端口异常， -2读取数据异常， -3数据异常

        /// <summary>
        /// 打开连接
        /// </summary>
        /// <returns></returns>
        public static bool OpenConnect(string com,int port)
        {
            // The second argument goes to EB_Connect's baud-rate parameter.
            return EB_Connect(com,port);
        }
        /// <summary>
        /// 断开连接
        /// </summary>
        /// <returns></returns>
        public static bool Disconnect()
        {
            return  EB_Disconnect();
        }

        /// <summary>
        /// 清零
        /// </summary>
        /// <returns></returns>
        public static void ClearTocZero()
        {
           
                // The native return value is discarded, so a false from EB_SetZero is not
                // reported. Only exceptions, such as a missing library, are caught and logged.
                try
                {
                    EB_SetZero();
                }
                catch (Exception exp)
                {
                    Log.WriteLog(typeof(EBLongFly), "执行清零操作失败：" + exp.ToStringEx());
                }
            
        }
        /// <summary>
        /// 获取重量
        /// </summary>
        /// <param name="weight"></param>
        /// <returns></returns>
        public static bool GetWeight(ref bool state, ref decimal weight,ref string errMsg)
        {
            // Returns true only on code 0 with a weight above zero. errMsg is never cleared, so on
            // that path and on unlisted codes it keeps the caller's value.
            bool ret = false;
            try
            {
                // No capacity is given, so the library writes into buffers of the default
                // StringBuilder capacity. The tare text is read but never looked at.
                StringBuilder pstrWeight = new StringBuilder();
                StringBuilder pstrTare = new StringBuilder();

                //0成功， 1不稳定， 2溢出   -1端口异常， -2读取数据异常， -3数据异常
                //读取电子秤重量
                int rs = EB_GetWeight(pstrWeight, pstrTare);
                if (rs == 0)
                {
                    state = true;
                    string str =pstrWeight.ToStringEx();
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        // Splitting on both 'k' and 'g' drops the unit: "1.250kg" gives "1.250",
                        // so weight is 1.250.
                        weight =str.Split(new char[] { 'k', 'g' })[0].ToDecimal();
                    }
                    // When the text is blank, weight keeps the caller's value and is tested as it
                    // stands. A weight of zero or less is reset to 0, state becomes false, and no
                    // message is set.
                    if (weight <= 0)
                    {
                        weight = 0M;
                        state = false;
                    }
                    else
                    {
                        ret = true;
                    }
                }
                else
                {
                    // state is not touched on these codes, so it keeps whatever the caller passed.
                    // Codes not listed leave errMsg unchanged as well.
                    switch (rs)
                    {
                        case -1:
                            errMsg = "端口异常！";
                            break;
                        case -2:
                            errMsg = "读取数据异常";
                            break;
                        case -3:
                            errMsg = "数据异常";
                            break;
                        case 1:
                            errMsg = "重量不稳定";
                            break;
                        case 2:
                            errMsg = "重量溢出或非零";
                            break;
                    }
                }
            }
            catch (Exception exp)
            {
                errMsg = exp.Message;
                Log.WriteLog(typeof(EBZhongQi), exp);
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// 获取新重量
        /// </summary>
        /// <param name="weight"></param>
        /// <returns></returns>
        public static bool GetWeightNew(ref bool state, ref decimal weight, ref string errMsg)
        {
            // Same flow as GetWeight but on EB_GetWeight2, whose declaration gives code 1 as
            // overflow and code 2 as a non-zero state.
            bool ret = false;
            try
            {
                StringBuilder pstrWeight = new StringBuilder();
                StringBuilder pstrTare = new StringBuilder();

                //0成功， 1溢出， 2 非零状态  -1端口异常， -2读取数据异常， -3数据异常
                //读取电子秤重量
                int rs = EB_GetWeight2(pstrWeight, pstrTare);
                if (rs == 0)
                {
                    state = true;
                    string str =pstrWeight.ToStringEx();
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        // Same unit stripping as GetWeight: "0.800kg" gives 0.800.
                        weight =str.Split(new char[] { 'k', 'g' })[0].ToDecimal();
                    }
                    if (weight <= 0)
                    {
                        weight = 0M;
                        state = false;
                    }
                    else
                    {
                        ret = true;
                    }
                }
                else
                {
                    // As in GetWeight, state is not changed on these codes.
                    switch (rs)
                    {
                        case -1:
                            errMsg = "端口异常！";
                            break;
                        case -2:
                            errMsg = "读取数据异常";
                            break;
                        case -3:
                            errMsg = "数据异常";
                            break;
                        case 1:
                            errMsg = "重量溢出";
                            break;
                        case 2:
                            errMsg = "重量溢出或非零";
                            break;
                    }
                }
            }
            catch (Exception exp)
            {
                errMsg = exp.Message;
                // ret is still false here, because the only assignment of true is the last step of
                // the try block.
                Log.WriteLog(typeof(EBLongFly), exp);
            }
            return ret;
        }
    }
}
