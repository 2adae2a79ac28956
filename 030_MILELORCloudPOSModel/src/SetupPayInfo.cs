namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 微信支付宝参数字段
    /// </summary>
    public class SetupPayInfo
    {
        /// <summary>
        /// 公众账号ID
        /// </summary>
        public string wxPublicId { get; set; }

        /// <summary>
        /// 应用号
        /// </summary>
        public string wxAppCode { get; set; }

        /// <summary>
        /// 微信门店Id
        /// </summary>
        public string wxStoreId { get; set; }

        /// <summary>
        /// 证书密码
        /// </summary>
        public string wxCerPwd { get; set; }

        /// <summary>
        /// 子商户号
        /// </summary>
        public string wxSubStoreId { get; set; }

        /// <summary>
        /// 支付宝卡号
        /// </summary>
        public string aliyPayCarId { get; set; }


        /// <summary>
        /// 支付宝应用号
        /// </summary>
        public string aliyPayAppCode { get; set; }

        /// <summary>
        /// 支付宝应有ID（客户端使用的）
        /// </summary>
        public string aliyAppId { get; set; }

        /// <summary>
        /// 支付宝公钥
        /// </summary>
        public string aliPayPublic { get; set; }

        /// <summary>
        /// 商家公钥
        /// </summary>
        public string aliPayMerchantPublic { get; set; }

        /// <summary>
        /// 商家私钥
        /// </summary>
        public string aliPayMerchantPrivate { get; set; }

        /// <summary>
        /// 微信版本
        /// </summary>
        public decimal wxVer { get; set; }

        /// <summary>
        /// 支付宝版本
        /// </summary>
        public decimal aliPayVer { get; set; }

        /// <summary>
        /// 支付客户号
        /// </summary>
        public string bwPayNo { get; set; }

        /// <summary>
        /// 支付客户密码
        /// </summary>
        public string bwPayPwd { get; set; }

        /// <summary>
        /// 外平台所属客户号
        /// </summary>
        public string out_mch_id { get; set; }

        /// <summary>
        /// 外平台所属子商户
        /// </summary>
        public string out_sub_mch_id { get; set; }

        /// <summary>
        /// 授权码Key
        /// </summary>
        public string authen_key { get; set; }

        /// <summary>
        /// 私钥
        /// </summary>
        public string private_key { get; set; }

        /// <summary>
        /// 订单号前缀Key
        /// </summary>
        public string out_trad_no_key { get; set; }

        /// <summary>
        /// 外平台门店id
        /// </summary>
        public string out_shop_id { get; set; }

        /// <summary>
        /// 支付平台版本
        /// </summary>
        public string bwPayVer { get; set; }

        /// <summary>
        /// 是否上传商品明细("1"上传)
        /// </summary>
        public string isItemSaleFunc { get; set; }

        public string aMrchNo { get; set; }
        public string aMrchPassword { get; set; }

        public string CYAppId { get; set; }
        public string CYAppKey { get; set; }
        public string CYMacAddr { get; set; }
        public string CYStoreCode { get; set; }
    }
}
