using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Pay.TxPay
{
    /// <summary>
    /// 云支付 条件参数
    /// </summary>
    public class CloudPayParam
    {
        /// <summary>
        /// 微信商户
        /// </summary>
        public string out_mch_id { set; get; }
        /// <summary>
        /// 微信子商户号
        /// </summary>
        public string out_sub_mch_id { set; get; }
        /// <summary>
        /// 微信门店号
        /// </summary>
        public string out_shop_id { set; get; }
        /// <summary>
        /// 设备号
        /// </summary>
        public string device_id { set; get; }
        /// <summary>
        /// 操作员工号
        /// </summary>
        public string staff_id { set; get; }
        /// <summary>
        /// 交易号颗粒度
        /// </summary>
        public string out_trad_no_key { set; get; }
        /// <summary>
        /// 授权码
        /// </summary>
        public string authen_key { set; get; }
        /// <summary>
        /// 私钥
        /// </summary>
        public string private_key { set; get; }
        /// <summary>
        /// 付款码
        /// </summary>
        public string author_code { set; get; }
        /// <summary>
        /// 门店号
        /// </summary>
        public string shop_id { set;get; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string shop_name { set; get; }
        /// <summary>
        /// 分支机构名
        /// </summary>
        public string branch_name { set; get; }
        /// <summary>
        /// 操作人姓名
        /// </summary>
        public string staff_name { set; get; }

        /// <summary>
        /// Starts as an empty string so that reading the description never yields null unless a
        /// caller sets null.
        /// </summary>
        private string _shop_itemname = "";
        /// <summary>
        /// 商品描述
        /// </summary>
        public string shop_itemname { get { return _shop_itemname; } set { _shop_itemname = value; } }

        /// <summary>
        /// 商品详单
        /// </summary>
        public List<goods_details> detail { set; get; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderNo { set; get; }
        /// <summary>
        /// 金额
        /// </summary>
        public int amount { set; get; }

        /// <summary>
        /// 平台类型
        /// </summary>
        public int platform { set; get; }

        /// <summary>
        /// Defaults to 0; nothing in this class fills it.
        /// </summary>
        public int randNum { set; get; }
    }
}
