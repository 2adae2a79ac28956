using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 公用小工具：客显显示文字
    /// </summary>
    public class CommonTools
    {
        /// <summary>
        /// 在客显上显示一行文字（如扫描的商品名称）
        /// </summary>
        public static void ShowCustomerInfo(string text)
        {
            Display.SendDis(new display_info { disCmd = DisCmd.SHOW_TEXT, disText = new string[] { text } });
        }
    }
}
