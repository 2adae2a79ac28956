namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 取价结果
    /// </summary>
    public class SalePriceRet : Result
    {
        public decimal? Price { get; set; }
        public string SaleType { get; set; }
        public string SaleSheet_no { get; set; }
        public bool Is_integral { get; set; }
        public int Limit_Type { get; set; }
        public decimal Limit_Qty { get; set; }
        public decimal roundAmt { get; set; }
        public string SaleMsg { get; set; }
    }
}
