// Stand-in for the LongFly scale SDK wrapper: no scale is attached here, so no reading is had.
namespace MILELOR.Food.POS.Device
{
    public class EBLongFly
    {
        public static bool GetWeight(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            bstate = false;
            errMsg = "电子秤未连接";
            return false;
        }
    }
}
