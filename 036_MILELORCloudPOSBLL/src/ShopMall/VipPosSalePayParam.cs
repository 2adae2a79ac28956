using System;

namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 会员使用积分，余额，或者赠送余额消费参数
    /// </summary>
    public  class VipPosSalePayParam:BaseParam
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 分店机构号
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
        /// 现金余额
        /// </summary>
        public decimal PayAmt { get; set; }
        /// <summary>
        /// 赠送余额
        /// </summary>
        public decimal PayGiveAmt { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 交易时间
        /// </summary>
        public DateTime sDateTime { get; set; }
    }
}
