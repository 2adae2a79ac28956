namespace MILELOR.Cloud.POS.Model.DalneNiaApiModel
{
    /// <summary>
    /// Prices are int fen: 19.90 yuan is sent as 1990. saleNum is a float, so fractional quantities
    /// are allowed but carry float rounding.
    /// </summary>
    public class GetGoodsIntegralRequest
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public string shopId { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string skuId { get; set; }
        /// <summary>
        /// 销售价格(分)
        /// </summary>
        public int salePrice { get; set; }
        /// <summary>
        /// 市场价格（原价）（分）
        /// </summary>
        public int marketPrice { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public float saleNum { get; set; }
    }
}
