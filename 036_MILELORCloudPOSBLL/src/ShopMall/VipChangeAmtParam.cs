namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 会员更改余额实体
    /// </summary>
    public class VipChangeAmtParam : BaseParam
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
        /// 单据
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 赠送类型
        /// </summary>
        public int ChgType { get; set; }
        /// <summary>
        /// 操作金额
        /// </summary>
        public decimal ChgAmt { get; set; }
        /// <summary>
        /// 备忘录
        /// </summary>
        public string Memo { get; set; }
    }
}
