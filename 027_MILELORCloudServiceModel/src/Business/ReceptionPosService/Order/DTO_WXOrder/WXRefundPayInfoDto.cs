using System;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_WXOrder
{
    /// <summary>
    /// 微商城售后退款写数据库
    /// </summary>
    public class WXRefundPayInfoDto : BaseClass.BaseRequestSoftid
    {
        /// <summary>
        /// 结算单编号
        /// </summary>
        public string payment_no { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime payment_time { get; set; }
        /// <summary>
        /// 结算员
        /// </summary>
        public string payment_man { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_no { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal payment_amount { get; set; }
        /// <summary>
        /// 支付币种
        /// <see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.CoinTypeEnum"/>
        /// </summary>
        public string payment_way { get; set; }
        /// <summary>
        /// 支付币币种编号 
        /// </summary>
        public string coin_no { get; set; }
        /// <summary>
        /// 汇率 
        /// </summary>
        public decimal? coin_rate { get; set; }
        /// <summary>
        /// 支付类型
        /// <see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.PayTypeEnum"/>
        /// </summary>
        public string payment_type { get; set; }
        /// <summary>
        /// 微信支付设备号
        /// </summary>
        public string device_info { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        public string trade_type { get; set; }
        /// <summary>
        /// 付款银行
        /// </summary>
        public string bank_type { get; set; }
        /// <summary>
        /// 微信交易单号
        /// </summary>
        public string transaction_id { get; set; }
        /// <summary>
        /// 订单退款单号
        /// </summary>
        public string refund_id { get; set; }
        /// <summary>
        /// 退款渠道
        /// </summary>
        public string refund_channel { get; set; }
        /// <summary>
        /// 原支付单单号
        /// </summary>
        public string org_payment_no { get; set; }
        /// <summary>
        /// 提货券编号
        /// </summary>
        public string gift_no { get; set; }
        /// <summary>
        /// 送货301金额
        /// </summary>
        public string fare_num1 { get; set; }
        /// <summary>
        /// 其他消费
        /// </summary>
        public string fare_num2 { get; set; }
        /// <summary>
        /// 储值充值
        /// </summary>
        public string fare_num3 { get; set; }
    }
}
