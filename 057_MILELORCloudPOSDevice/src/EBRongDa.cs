// Stands in for the 容大-AURORA scale SDK. By default no scale is attached: the port does not open (0), no
// weight is read (pcbox_GetWeight never returns 1) and the registered callback is never called. A scale is
// attached by setting Attached to its reading (net grams, steady on the platter): the port then opens and
// each read returns that reading. Either way a read waits for the scale's next frame (100 ms) first.
using System;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 容大-AURORA(Y1、Y2、S1)一体秤接口
    /// </summary>
    public class EBRongDa
    {
        /// <summary>
        /// The attached scale's net weight in grams, stable; null (the default) when none is attached.
        /// </summary>
        public static int? Attached { get; set; }

        public static int pcbox_InitAndOpenComm(int port) { return Attached.HasValue ? 1 : 0; }

        public static int pcbox_OpenComm(int port, int baudRate) { return Attached.HasValue ? 1 : 0; }

        public static int pcbox_CloseComm() { return 0; }

        /// <summary>
        /// 返回 1 时五个参数为新读数
        /// </summary>
        public static int pcbox_GetWeight(ref int NetWeight, ref int TareWeight, ref int IsStable, ref int AtZero, ref int AtTare)
        {
            System.Threading.Thread.Sleep(100);
            int? grams = Attached;
            if (!grams.HasValue) return 0;
            NetWeight = grams.Value;
            TareWeight = 0;
            IsStable = 1;
            AtZero = grams.Value == 0 ? 1 : 0;
            AtTare = 0;
            return 1;
        }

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

        public static int pcbox_zero() { return Attached.HasValue ? 1 : 0; }

        /// <summary>
        /// 读取重量(公斤)
        /// </summary>
        public bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            int? grams = Attached;
            bstate = grams.HasValue;
            if (!grams.HasValue) return false;
            weight = grams.Value / 1000m;
            return true;
        }
    }
}
