using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Pub;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 收银支付页面
    /// </summary>
    public partial class FrmPay : FrmBase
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
        /// <param name="QyjVipType"></param>
        /// <param name="QyjName"></param>
        /// <param name="_ItemControls"></param>
        /// <returns></returns>
        public delegate DiscountItemInfo QYJEventHandle(string QyjVipType, string QyjName, List<OrderItemControl> _ItemControls);
        #endregion 折扣
        /// <summary>
        /// Delegate taking one untyped argument; a method matching it can be passed to
        /// Control.Invoke so the main form is shown from the UI thread, since Windows Forms
        /// controls must only be touched on the thread that created them.
        /// </summary>
        private delegate void frmMainShow(object obj);
    }
}
