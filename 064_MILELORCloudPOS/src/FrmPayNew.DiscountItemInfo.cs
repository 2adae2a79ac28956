using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Item;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 收银支付页面（新）：折扣回调的返回值和委托（同 FrmPay 的折扣声明，FrmMainNew/FrmMainNewAI 的回调用 FrmPayNew 的这些类型）
    /// </summary>
    public partial class FrmPayNew
    {
        #region 折扣
        /// <summary>
        /// 折扣金额和折扣明细
        /// </summary>
        public struct DiscountItemInfo
        {
            /// <summary>
            /// 明细
            /// </summary>
            public List<pos_detail> details;

            /// <summary>
            /// 折扣总额
            /// </summary>
            public decimal disPay;

            /// <summary>
            /// 折扣类型
            /// </summary>
            public DisType disType;
        }

        /// <summary>
        /// 打折方式
        /// </summary>
        public delegate DiscountItemInfo ItemDiscounteEventHandle(DisType disType, decimal disrebate, List<OrderItemControl> _ItemControls, bool bakDis = false);

        /// <summary>
        /// QYJ折扣
        /// </summary>
        public delegate DiscountItemInfo QYJEventHandle(string QyjVipType, string QyjName, List<OrderItemControl> _ItemControls);
        #endregion 折扣
    }
}
