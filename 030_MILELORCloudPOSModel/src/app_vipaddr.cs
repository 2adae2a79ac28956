namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 会员收货地址
    /// </summary>
    public class app_vipaddr
    {
        public string real_name { get; set; }
        public string mobile { get; set; }
        public string vip_addr { get; set; }
        public string pay_way { get; set; }
        public string isPay { get; set; }
        public string posMemo { get; set; }
    }
}
