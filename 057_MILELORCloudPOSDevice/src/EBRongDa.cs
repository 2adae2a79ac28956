// Stands in for the 容大-AURORA scale SDK: no scale is attached, so the port does not open (0), no
// weight is read (pcbox_GetWeight never returns 1) and the registered callback is never called.
using System;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 容大-AURORA(Y1、Y2、S1)一体秤接口
    /// </summary>
    public class EBRongDa
    {
        public static int pcbox_InitAndOpenComm(int port) { return 0; }

        public static int pcbox_OpenComm(int port, int baudRate) { return 0; }

        public static int pcbox_CloseComm() { return 0; }

        /// <summary>
        /// 返回 1 时五个参数为新读数
        /// </summary>
        public static int pcbox_GetWeight(ref int NetWeight, ref int TareWeight, ref int IsStable, ref int AtZero, ref int AtTare) { return 0; }

        /// <summary>
        /// The reading with the overload flag (IsOver), as DLLFactory hands it out: the five-value
        /// reading, never over.
        /// </summary>
        public int pcbox_GetWeight(ref int NetWeight, ref int TareWeight, ref int IsStable, ref int AtZero, ref int AtTare, ref int IsOver)
        {
            IsOver = 0;
            return pcbox_GetWeight(ref NetWeight, ref TareWeight, ref IsStable, ref AtZero, ref AtTare);
        }

        public static void pcbox_GetWeightCallback(IntPtr callback) { }

        public static int pcbox_zero() { return 0; }

        /// <summary>
        /// 读取重量(公斤)
        /// </summary>
        public bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            bstate = false;
            return false;
        }
    }
}
