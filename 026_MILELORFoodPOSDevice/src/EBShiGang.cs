// Stands in for the 寺岗RM-5800 scale and printer SDK: no device is attached, so the scale reads no
// weight, and the printer prints nothing and reports failure.
namespace MILELOR.Food.POS.Device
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
        /// 读取重量
        /// </summary>
        public static bool GetStandard(ref decimal weight, ref string errMsg)
        {
            errMsg = "未连接电子秤";
            return false;
        }
    }
}
