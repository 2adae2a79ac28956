// Stands in for the 碧彩XE800_PC scale SDK: no scale is attached, so the port does not open, tare and
// zero fail (every call returns 0, not 1) and the scale reads no weight and is not stable.
namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 碧彩XE800_PC 一体秤接口，各函数返回 1 为成功
    /// </summary>
    public class EBBiCaiXE800_PC
    {
        /// <summary>
        /// 打开串口(port 为 COM 号)
        /// </summary>
        public static int sendPort(int port, int baudRate) { return 0; }

        /// <summary>
        /// 去皮
        /// </summary>
        public static int clearTare() { return 0; }

        /// <summary>
        /// 置零
        /// </summary>
        public static int SendZero() { return 0; }

        public static bool GetWeight(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            bstate = false;
            return false;
        }
    }
}
