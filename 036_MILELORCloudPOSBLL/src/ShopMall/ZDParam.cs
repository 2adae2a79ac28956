namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// Root of every mall request. All of its fields are optional strings or flags with no
    /// defaults.
    /// </summary>
    public  class ZDParam
    {
        /// <summary>
        /// 数据库ip
        /// </summary>
        public string DB { get; set; }
        /// <summary>
        /// A plain bool, so it is false unless set.
        /// </summary>
        public bool JsonData { get; set; }
        public string zgShop { get; set; }
        public string gzKey { get; set; }
        public string gzSign { get; set; }
    }
}
