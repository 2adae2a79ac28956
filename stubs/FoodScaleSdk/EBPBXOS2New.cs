// Stand-in for the PBX-OS2 scale SDK wrapper: no scale is attached here, so the port does not open
// and no reading is had.
namespace MILELOR.Food.POS.Device
{
    public class EBPBXOS2New
    {
        public static bool __Open(string port, int baudRate) { return false; }

        public static void __Close() { }

        public static bool GetWeight(ref bool bstate, ref decimal weight, ref string errMsg, ref string result)
        {
            bstate = false;
            errMsg = "电子秤未连接";
            return false;
        }
    }
}
