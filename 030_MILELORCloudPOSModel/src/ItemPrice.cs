namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 商品小单位成本价；大单位成本价
    /// </summary>
    public class ItemPrice
    {
        /// <summary>
        /// 单位成本价
        /// </summary>    
        public decimal in_prc { get; set; }

        /// <summary>
        /// 大单位成本价
        /// </summary>
        public decimal big_inprc { get; set; }
    }
}
