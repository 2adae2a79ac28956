using System;

namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 根据单据获取会员编号
    /// </summary>
    public class SelectSheetNOParam : BaseParam
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetId { get; set; }
        /// <summary>
        /// 分店机构
        /// </summary>
        public string BranchJg { get; set; }
        /// <summary>
        /// 单据时间
        /// </summary>
        public DateTime sDateTime { get; set; }
    }
}
