namespace MILELOR.Cloud.POS.Model.Promotion
{
    /// <summary>
    /// Links one order line, by its GUID, to the combination promotion sheet it satisfies.
    /// </summary>
    public class CombinationPromotion
    {
        /// <summary>
        /// 商品明细的GUID
        /// </summary>
        public string GUID { get; set; }
        /// <summary>
        /// 满足组合的促销单号
        /// </summary>
        public string SpecSheet { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal Price { get; set; }
    }
}
