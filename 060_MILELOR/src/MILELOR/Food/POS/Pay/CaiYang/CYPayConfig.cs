namespace MILELOR.Food.POS.Pay.CaiYang
{
    public class CYPayConfig
    {
        /// <summary>
        /// 分配给AppKey的唯一标识
        /// </summary>
        public string AppId { set; get; }
        /// <summary>
        /// 脚本主要对象存储
        /// </summary>
        public string storeCode { set; get; }
        /// <summary>
        /// 此处需要传门店POS机真实硬件的MAC地址，如果没有可以传当前机器的MAC地址号码
        /// </summary>
        public string macAddr { set; get; }
        /// <summary>
        /// 分配给AppKey的唯一标识
        /// </summary>
        public string AppKey { set; get; }
        /// <summary>
        /// 唯一标识符
        /// </summary>
        public string uid { set; get; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal amount { set; get; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string mobile { set; get; }
        /// <summary>
        /// 唯一标识符
        /// </summary>
        public string orderNo { set; get; }
        /// <summary>
        /// 支付类型
        /// </summary>
        public CYPayType payType { set; get; }
        /// <summary>
        /// 条码号
        /// </summary>
        public string barCode { set; get; }

        /// <summary>
        /// 返回不含AppKey的副本，用于写日志
        /// </summary>
        internal static CYPayConfig WithoutAppKey(CYPayConfig payConfig)
        {
            if (payConfig == null)
                return null;
            CYPayConfig copy = (CYPayConfig)payConfig.MemberwiseClone();
            copy.AppKey = null;
            return copy;
        }

    }
}
