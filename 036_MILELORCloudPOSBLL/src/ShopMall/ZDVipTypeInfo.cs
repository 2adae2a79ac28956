namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// Member type record; discount and every other field arrive as strings and must be
    /// parsed before use.
    /// </summary>
    public class ZDVipTypeInfo
    {
        public string type_name { get; set; }
        public string sale_way { get; set; }
        public string discount { get; set; }
        public string memo { get; set; }
        public string oper_id { get; set; }
        public string oper_date { get; set; }
        public string wmb_type { get; set; }
    }
}
