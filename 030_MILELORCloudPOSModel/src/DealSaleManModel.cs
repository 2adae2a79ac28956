namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// One row of the salesperson ranking. All values are strings so they print already formatted.
    /// </summary>
    public class DealSaleManModel
    {
        /// <summary>
        /// 导购员
        /// </summary>
        public string SaleMan { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string Qty { get; set; }
        /// <summary>
        /// 单数
        /// </summary>
        public string SheetCount { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public string Amt { get; set; }


        public DealSaleManModel()
        {
        }
    }
}
