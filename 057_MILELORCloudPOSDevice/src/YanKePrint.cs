using System.Runtime.InteropServices;
using System.Text;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 研科打印机(PT58KM、CYW-5890KM)接口
    /// </summary>
    public class YanKePrint
    {
        [DllImport("YkPosdll.dll", CharSet = CharSet.Ansi)]
        public static extern int OpenDevice(int port, int baudRate);

        [DllImport("YkPosdll.dll", CharSet = CharSet.Ansi)]
        public static extern int CloseDevice();

        [DllImport("YkPosdll.dll", CharSet = CharSet.Ansi)]
        public static extern int PrintStr(StringBuilder str);

        [DllImport("YkPosdll.dll", CharSet = CharSet.Ansi)]
        public static extern int SetPrintFont(int width, int height, int style);

        [DllImport("YkPosdll.dll", CharSet = CharSet.Ansi)]
        public static extern int YkPrnAndFeedLine(int lines);

        [DllImport("YkPosdll.dll", CharSet = CharSet.Ansi)]
        public static extern int YkFeedPaper();

        /// <summary>
        /// 打开钱箱，返回 0 成功
        /// </summary>
        [DllImport("YkPosdll.dll", CharSet = CharSet.Ansi)]
        public static extern int OpenCashBox();
    }
}
