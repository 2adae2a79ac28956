using MILELOR.Utility;
using System;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 容大-AURORA(Y1、Y2、S1)一体秤接口
    /// </summary>
    public class EBRongDa
    {
        [DllImport("pcbox.dll", CharSet = CharSet.Ansi)]
        public static extern int pcbox_InitAndOpenComm(int port);

        [DllImport("pcbox.dll", CharSet = CharSet.Ansi)]
        public static extern int pcbox_OpenComm(int port, int baudRate);

        [DllImport("pcbox.dll", CharSet = CharSet.Ansi)]
        public static extern int pcbox_CloseComm();

        /// <summary>
        /// 返回 1 时五个参数为新读数(净重、皮重为克)
        /// </summary>
        [DllImport("pcbox.dll", CharSet = CharSet.Ansi)]
        public static extern int pcbox_GetWeight(ref int NetWeight, ref int TareWeight, ref int IsStable, ref int AtZero, ref int AtTare);

        /// <summary>
        /// 注册重量回调(PricingScaleBase.GetWeightCallback 的函数指针)
        /// </summary>
        [DllImport("pcbox.dll", CharSet = CharSet.Ansi)]
        public static extern void pcbox_GetWeightCallback(IntPtr callback);

        [DllImport("pcbox.dll", CharSet = CharSet.Ansi)]
        public static extern int pcbox_zero();

        /// <summary>
        /// 读取重量(公斤)
        /// </summary>
        public bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            try
            {
                int NetWeight = 0, TareWeight = 0, IsStable = 0, AtZero = 0, AtTare = 0;
                if (pcbox_GetWeight(ref NetWeight, ref TareWeight, ref IsStable, ref AtZero, ref AtTare) != 1)
                {
                    bstate = false;
                    return false;
                }
                weight = NetWeight / 1000m;
                bstate = IsStable == 1;
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.WriteLog(typeof(EBRongDa), ex);
                return false;
            }
        }
    }
}
