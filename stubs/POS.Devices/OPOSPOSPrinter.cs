// Stands in for the OPOS device interop (POS.Devices): a POS printer that prints nothing.
namespace POS.Devices
{
    public class OPOSPOSPrinter
    {
        public int ResultCode { get { return 0; } }
        public int ResultCodeExtended { get { return 0; } }
        public string ErrorString { get { return string.Empty; } }
        public bool DeviceEnabled { get; set; }
        public int RecLineChars { get; set; }

        public int Open(string deviceName) { return 0; }
        public int ClaimDevice(int timeout) { return 0; }
        public int ReleaseDevice() { return 0; }
        public int Close() { return 0; }
        public int CheckHealth(int level) { return 0; }
        public int DirectIO(int command, ref int data, ref string str) { return 0; }
        public int PageModePrint(int control) { return 0; }
        public int PrintNormal(int station, string data) { return 0; }
        public int PrintBitmap(int station, string fileName, int width, int alignment) { return 0; }
        public int SetBitmap(int bitmapNumber, int station, string fileName, int width, int alignment) { return 0; }
    }
}
