
namespace MILELOR.Food.Model
{
    //微信消息发送
    public class SendWXMsg
    {
        /// <summary>
        /// 值不可为空
        /// </summary>
        public string wx_openid { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vip_no { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vip_name { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public string oper_date { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal vip_amt { get; set; }

        /// <summary>
        /// 剩余金额
        /// </summary>
        public decimal spare_amt { get; set; }

        /// <summary>
        /// 余额赠送
        /// </summary>
        public decimal spare_cash { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        public decimal vip_integral { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        public string vip_mobile { get; set; }

        /// <summary>
        /// 电话
        /// </summary>

        public string vip_tel { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal pay_amt { get; set; }

        /// <summary>
        /// 消息模式： 充值回执 、消费回执、退款回执、充值成功、消费成功
        /// </summary>
        public WXMsgType msg_type { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public string branch_name { get; set; }

        /// <summary>
        /// 操作金额
        /// </summary>
        public string oper_money { get; set; }

        /// <summary>
        /// 菜品数量
        /// </summary>
        public decimal item_qty { get; set; }

        /// <summary>
        /// 新增数量
        /// </summary>
        public decimal new_qty { get; set; }

        /// <summary>
        /// 欠款金额
        /// </summary>
        public decimal nopay_money { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal sale_amt { get; set; }

        /// <summary>
        /// 消费地址
        /// </summary>
        public string address { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string order_no { get; set; }
    }
}
