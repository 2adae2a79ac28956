using System;

namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 会员消册参数实体
    /// </summary>
    public class VipCancelSheetParam : BaseParam
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 分店号
        /// </summary>
        public string BranchJg { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public string SheetAmt { get; set; }
        /// <summary>
        /// 消册积分
        /// </summary>
        public string VipIntegral { get; set; }
        /// <summary>
        /// 备忘录
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 消册时间
        /// </summary>
        public DateTime sDateTime { get; set; }
    }
}
