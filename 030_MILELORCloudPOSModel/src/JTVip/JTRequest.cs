/*
 * Defines the request payloads for the JT member-card service. JTVipReqPub is the envelope
 * carrying a request id, a service code and an untyped reqData. A JTVipPay can be that payload,
 * and it nests a JTGood whose goodsList holds GoodsList lines. Every amount, quantity and time
 * here is a string, so callers format numbers before filling these objects.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model.JTVip
{
    /// <summary>
    /// reqData is typed object so one envelope can carry different payloads. Its serialized shape
    /// comes from whatever instance is assigned.
    /// </summary>
    public class JTVipReqPub
    {
        /**
        请求流水
        **/
        public string requestId { get; set; }
        //服务编码(付款失败脚本)
        public string serviceCode { get; set; }
        /**
        请求数据
        **/
        public object reqData { get; set; }
    }

    /// <summary>
    /// Per its comments, which of cardNo or qrcodeNo matters depends on scene. money is a
    /// preformatted string, not a decimal.
    /// </summary>
    public class JTVipPay
    {
        /**
         * 支付场景
         * CARD_PAY-卡号支付
         * OPENCODE_PAY-生成付款码
         * EWM_PAY-个人二维码支付
         */
        public string scene { get; set; }
        /**
         * 卡号 （卡号支付时必填，售卡支付时微信返回的会员信息）
         */
        public string cardNo { get; set; }
        /**
         * 二维码编号（销售支付二维码消费时或者不传cardNo，则用此处的num）
         */
        public string qrcodeNo { get; set; }
        /**
         * 金额
         */
        public string money { get; set; }
        /**
         * 订单号
         */
        public string orderNo { get; set; }
        /**
         * pos终端标识，
         * 签到成功后返回的
        */
        public string deviceId { get; set; }

        /**	商品信息	*/
        public JTGood orderInfo { get; set; }
    }

    public class JTGood
    {
        /** 备注	*/
        public string pay_memo { get; set; }
        /** 当前时间	*/
        public string pay_time { get; set; }
        /** 支付方式	*/
        public string pay_way { get; set; }
        /** 支付金额	*/
        public string pay_money { get; set; }
        /** 数量	*/
        public string num { get; set; }

        /** 商品信息	*/
        public List<GoodsList> goodsList { get; set; }
    }

    /// <summary>
    /// good_qty and good_prc are strings, so line totals are not computed here.
    /// </summary>
    public class GoodsList
    {
        /** 商品编码	*/
        public string good_no { get; set; }
        /** 商品名称	*/
        public string good_name { get; set; }
        /** 商品数量	*/
        public string good_qty { get; set; }
        /** 商品单价	*/
        public string good_prc { get; set; }
    }
}
