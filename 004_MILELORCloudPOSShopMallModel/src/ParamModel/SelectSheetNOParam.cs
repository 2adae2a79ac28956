using System;

namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    /// <summary>
    /// 查询单号参数
    /// </summary>
    public class SelectSheetNOParam : BaseParam
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public string SheetId { get; set; }
        /// <summary>
        /// 分公司号
        /// </summary>
        public string BranchJg { get; set; }
        /// <summary>
        /// An unset DateTime is DateTime.MinValue, so give it a value before sending.
        /// </summary>
        public DateTime sDateTime { get; set; }
    }
}
