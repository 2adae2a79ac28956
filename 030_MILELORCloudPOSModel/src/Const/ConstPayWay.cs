/*
 * Holds the code string for one payment method.
 */
namespace MILELOR.Cloud.POS.Model.Const
{
    public class ConstPayWay
    {
        /// <summary>
        /// 小智宝
        /// </summary>
        public const string XiaoZhiBao = "609";
    }
}
