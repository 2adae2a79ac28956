using System;

namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 会员消费实体
    /// </summary>
    public  class VipSaleSheetParam:BaseParam
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 分店机构
        /// </summary>
        public string BranchJg { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal SheetAmt { get; set; }
        /// <summary>
        /// 消费积分
        /// </summary>
        public decimal? VipIntegral { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 销售时间
        /// </summary>
        public DateTime sDateTime { get; set; }

    }
}
