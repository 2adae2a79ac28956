using System.Runtime.InteropServices;

namespace MILELOR.Tools.Device
{
    /// <summary>
    /// GoDEX标签打印机驱动EZio32.dll
    /// </summary>
    public static class PrintGoDEXDll
    {
        [DllImport("EZio32.dll")]
        public static extern bool OpenDriver(string printerName);
        [DllImport("EZio32.dll")]
        public static extern int sendcommand(string command);
        [DllImport("EZio32.dll")]
        public static extern int ecTextOut(int x, int y, int height, string faceName, string text);
        [DllImport("EZio32.dll")]
        public static extern int Bar(string type, int x, int y, int narrow, int wide, int height, int rotation, int readable, string data);
        [DllImport("EZio32.dll")]
        public static extern int Bar_S(string type, int x, int y, string data);
        [DllImport("EZio32.dll")]
        public static extern int closeport();
    }
}
