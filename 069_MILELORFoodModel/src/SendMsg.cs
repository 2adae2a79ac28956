namespace MILELOR.Food.Model
{
    /// <summary>
    /// 会员信息发到微信微信推送消息
    /// </summary>
    public class SendMsg
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vip_no { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string vip_name { get; set; }

        /// <summary>
        /// 加入日期
        /// </summary>
        public string oper_date { get; set; }

        /// <summary>
        /// 卡内余额(含新增)
        /// </summary>
        public decimal vip_amt { get; set; }

        /// <summary>
        /// 卡内赠送金额余额
        /// </summary>
        public decimal spare_amt { get; set; }

        /// <summary>
        /// 卡内可退余额
        /// </summary>
        public decimal spare_cash { get; set; }

        /// <summary>
        /// 积分余额(含累计)
        /// </summary>
        public decimal vip_integral { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string vip_mobile { get; set; }

        /// <summary>
        /// 固定电话
        /// </summary>
        public string vip_tel { get; set; }

        /// <summary>
        /// Plain decimals, so amounts not set read as zero.
        /// </summary>
        public decimal pay_amt { get; set; }
        public decimal add_cash { get; set; }
        public decimal give_amt { get; set; }
    }
}
