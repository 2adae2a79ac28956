// Stand-in for the Dingjian (PS1X) scale SDK wrapper: no scale is attached here, so the port does not
// open and no reading is had.
namespace MILELOR.Food.POS.Device
{
    public class EBDingJianNew
    {
        public static bool openport(string port, int baudRate) { return false; }

        public static void closeport() { }

        public static bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            bstate = false;
            errMsg = "电子秤未连接";
            return false;
        }

        public static bool GetStandardNew(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            return GetStandard(ref bstate, ref weight, ref errMsg);
        }
    }
}
