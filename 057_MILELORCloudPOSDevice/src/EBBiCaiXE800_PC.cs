using MILELOR.Utility;
using System;
using System.Runtime.InteropServices;
using System.Text;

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
        [DllImport("XE800_PC.dll", CharSet = CharSet.Ansi)]
        public static extern int sendPort(int port, int baudRate);

        /// <summary>
        /// 去皮
        /// </summary>
        [DllImport("XE800_PC.dll", CharSet = CharSet.Ansi)]
        public static extern int clearTare();

        /// <summary>
        /// 置零
        /// </summary>
        [DllImport("XE800_PC.dll", CharSet = CharSet.Ansi)]
        public static extern int SendZero();

        /// <summary>
        /// 读取重量(公斤)与稳定标志(1 稳定)
        /// </summary>
        [DllImport("XE800_PC.dll", CharSet = CharSet.Ansi)]
        static extern int readWeight(StringBuilder weight, ref int stable);

        public static bool GetWeight(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            try
            {
                StringBuilder sb = new StringBuilder(64);
                int stable = 0;
                if (readWeight(sb, ref stable) != 1)
                {
                    bstate = false;
                    return false;
                }
                weight = Utils.ToDecimal(sb.ToString().Trim());
                bstate = stable == 1;
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.WriteLog(typeof(EBBiCaiXE800_PC), ex);
                return false;
            }
        }
    }
}
