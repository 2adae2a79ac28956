// Stands in for the 寺岗RM-5800 scale and printer SDK: no device is attached, so the scale reads no
// weight and is not stable, and the printer prints nothing and reports failure.
namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 寺岗RM-5800：秤与打印接口
    /// </summary>
    public class EBShiGang
    {
        /// <summary>
        /// 打印文字，isFeed 为 true 时走纸
        /// </summary>
        public static bool Print(string text, bool isFeed)
        {
            return false;
        }

        /// <summary>
        /// 读取电子秤数据
        /// </summary>
        public static bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            bstate = false;
            return false;
        }
    }
}
