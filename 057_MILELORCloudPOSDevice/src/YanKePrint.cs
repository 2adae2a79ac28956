// Stands in for the 研科 printer SDK: no printer is attached, so nothing is printed and every call
// returns a failure code (-1; the cash box reports success only with 0).
using System.Text;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 研科打印机(PT58KM、CYW-5890KM)接口
    /// </summary>
    public class YanKePrint
    {
        public static int OpenDevice(int port, int baudRate) { return -1; }

        public static int CloseDevice() { return -1; }

        public static int PrintStr(StringBuilder str) { return -1; }

        public static int SetPrintFont(int width, int height, int style) { return -1; }

        public static int YkPrnAndFeedLine(int lines) { return -1; }

        public static int YkFeedPaper() { return -1; }

        /// <summary>
        /// 打开钱箱，返回 0 成功
        /// </summary>
        public static int OpenCashBox() { return -1; }
    }
}
