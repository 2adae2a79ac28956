// Stands in for the OPOS device interop (POS.Devices): a scale that reads no weight.
namespace POS.Devices
{
    public class OPOSScale
    {
        public int ResultCode { get { return 0; } }
        public int ResultCodeExtended { get { return 0; } }
        public bool DeviceEnabled { get; set; }

        public int Open(string deviceName) { return 0; }
        public int ClaimDevice(int timeout) { return 0; }
        public int ReleaseDevice() { return 0; }
        public int Close() { return 0; }
        public int ZeroScale() { return 0; }
        public int DirectIO(int command, ref int data, ref string str) { return 0; }
    }
}
