using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Vip;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model.SettleAccount
{
    /// <summary>
    /// 呼叫结算画面（参数）
    /// </summary>
    public class ShowSettleFormParmete
    {

        #region 20200201
        /// <summary>
        /// 收款方式
        /// </summary>
        public SellWay sellWay { get; set; }
        /// <summary>
        /// 会员信息
        /// </summary>
        public VipInfoModel vipInfoModel { get; set; }
        /// <summary>
        /// 销售明细
        /// </summary>
        public List<pos_detail> SaleDetail { get; set; }
        /// <summary>
        /// 商品明细
        /// </summary>
        public List<OrderItemControl> ItemControls { get; set; }
        /// <summary>
        /// Separate from payable, disPayable and totalAmt. These amounts are set independently and
        /// are not recalculated from one another here.
        /// </summary>
        public decimal mainPayable { get; set; }
        /// <summary>
        /// 应付
        /// </summary>
        public decimal payable { get; set; }
        /// <summary>
        /// 折后应付
        /// </summary>
        public decimal disPayable { get; set; }
        /// <summary>
        /// 收款单号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string ReMark { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string ScanBarcode { get; set; }
        /// <summary>
        /// 源单号码
        /// </summary>
        public string OrgSheetNo { get; set; }
        /// <summary>
        /// 支付列表
        /// </summary>
        public List<pos_pay> PosPay { get; set; }
        /// <summary>
        /// 是否预订单取货
        /// </summary>
        public bool isPickUpOrder { get; set; }
        /// <summary>
        /// 应付（未折扣）
        /// </summary>
        public decimal totalAmt { get; set; }

        /// <summary>
        /// 换货明细
        /// </summary>
        public List<pos_detail> ChangeDetail { get; set; }

        /// <summary>
        /// 售后受理
        /// </summary>
        public pos_poison poison { get; set; }

        #endregion
    }
}
