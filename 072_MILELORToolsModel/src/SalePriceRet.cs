namespace MILELOR.Tools.Model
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
    }
}
