using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 查找商品的参数 (the sale screens' SechItem(SechItemParam)): the search key with the price a
    /// no-code or re-priced item sells at, and how the key came in.
    /// </summary>
    public class SechItemParam
    {
        public bi_itemparam bi_Itemparam { get; set; }

        public decimal price { get; set; }

        public bool isSale { get; set; }

        public bool isZoreCode { get; set; }

        public bool isScanCode { get; set; }
    }
}
