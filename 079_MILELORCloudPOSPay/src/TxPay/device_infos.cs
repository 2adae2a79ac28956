namespace MILELOR.Cloud.POS.Pay.TxPay
{
    /// <summary>
    /// 设备信息
    /// </summary>
    public class device_infos
    {
        /// <summary>
        /// 设备号，如 POS 唯一序列号、手机串号等
        /// </summary>
        public string device_id { set; get; }
        /// <summary>
        /// 设备类型,1 POS,2 WebPOS,3 安卓,4 IOS
        /// </summary>
        public int device_type {set;get;}
    }
}
