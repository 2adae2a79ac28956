// Stands in for the 寺冈5800II scale and printer SDK: no device is attached, so the scale reads no
// weight and is not stable, the printer prints nothing and every call returns a failure code (not 240).
namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 寺冈5800II：秤与打印机接口
    /// </summary>
    public class EBSiGangII
    {
        public static int OpenPrinter() { return 0; }

        public static int PrintText(byte[] arg0, int arg1) { return 0; }

        public static int BeginPrint() { return 0; }

        public static int ClosePrinterEx() { return 0; }

        public static int CutPaper() { return 0; }

        public static int OpenCashDrawerEx() { return 0; }

        /// <summary>
        /// 读取电子秤数据
        /// </summary>
        public static bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            bstate = false;
            return false;
        }

        /// <summary>
        /// 清除去皮值
        /// </summary>
        public static void ClearTocZero()
        {
        }
    }
}
