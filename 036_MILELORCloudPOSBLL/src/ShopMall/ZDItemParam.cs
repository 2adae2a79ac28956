namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 通过直达系统商品数据实体
    /// </summary>
    public class ZDItemParam : BaseParam
    {
        /// <summary>
        /// ItemName, Barcode and ItemFlag carry no documentation. All three are plain strings with
        /// no defaults.
        /// </summary>
        public string ItemName { get; set; }
        public string Barcode { get; set; }
        public string ItemFlag { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemSubNo { get; set; }
        /// <summary>
        /// 商品描述
        /// </summary>
        public string ItemSubName { get; set; }
        /// <summary>
        /// 单位编码
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// 商品规格
        /// </summary>
        public string ItemSize { get; set; }
        /// <summary>
        /// 类别编码
        /// </summary>
        public string ItemClsNo { get; set; }
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string SupNo { get; set; }
        /// <summary>
        /// SaleNo is a string with no default.
        /// </summary>
        public string SaleNo { get; set; }
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal SalePrice { get; set; }
        /// <summary>
        /// 会员价
        /// </summary>
        public decimal VipPrice { get; set; }
    }
}
