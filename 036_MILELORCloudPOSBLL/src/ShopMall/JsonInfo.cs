namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 此对象对应销售数据的JSON对象
    /// </summary>
    public class JsonInfo
    {
        /// <summary>
        /// 账套编号
        /// </summary>
        public string zg_id { get; set; }
        /// <summary>
        /// 账套秘匙
        /// </summary>
        public string zg_key { get; set; }
        /// <summary>
        /// 上传时间 
        /// </summary>
        public string upload_date { get; set; }
        /// <summary>
        /// 设备 
        /// </summary>
        public string device_id { get; set; }
        /// <summary>
        /// 销售份数 
        /// </summary>
        public decimal sale_cnt { get; set; }
        /// <summary>
        /// 销售金额 
        /// </summary>
        public decimal sale_amount { get; set; }
        /// <summary>
        /// 覆盖标识，为0时，将不会覆盖已有的订单。为1时，会覆盖。
        /// </summary>
        public string cover_flag { get; set; }
        /// <summary>
        /// 数据来源
        /// </summary>
        public string data_from { get; set; }
        /// <summary>
        /// 销售 
        /// </summary>
        public System.Collections.Generic.List<saleitem> saleitems { get; set; }
        /// <summary>
        /// 支付 
        /// </summary>
        public System.Collections.Generic.List<salepay> salepays { get; set; }
    }
}
