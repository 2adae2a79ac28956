// Stands in for the OPOS device interop (POS.Devices): a cash drawer that stays closed.
namespace POS.Devices
{
    public class OPOSCashDrawer
    {
        public int ResultCode { get { return 0; } }
        public bool DeviceEnabled { get; set; }
        public bool DrawerOpened { get { return false; } }

        public int Open(string deviceName) { return 0; }
        public int ClaimDevice(int timeout) { return 0; }
        public int ReleaseDevice() { return 0; }
        public int Close() { return 0; }
        public int OpenDrawer() { return 0; }
        public int WaitForDrawerClose(int beepTimeout, int beepFrequency, int beepDuration, int beepDelay) { return 0; }
    }
}
