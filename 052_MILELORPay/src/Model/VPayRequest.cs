namespace MILELOR.Pay.Model
{
    /// <summary>
    /// 支付统一请求入参实体基类
    /// </summary>
    public class VPayRequest
    {
        /// <summary>
        /// Transaction number, the same field name PayResultNew uses. Amounts below are a mix:
        /// pay_amt and refund_amt are ints in cents, while disct_amt, orgnl_amt and total_amt are
        /// decimals whose unit is not stated, so check the unit before combining them.
        /// </summary>
        public string tpc_no { get; set; } = string.Empty;
        /// <summary>
        /// 交易类型 0:刷卡 1：主扫 2：被扫 
        /// </summary>
        public int intf_type { get; set; }

        /// <summary>
        /// 交易类型 0:刷卡 1：主扫 2：被扫 5:用户主扫 6:用户被扫
        /// </summary>
        public int pay_type { get; set; }

        /// <summary>
        /// 订单凭证号
        /// </summary>
        public string order_no { get; set; } = string.Empty;

        /// <summary>
        /// 订单明细日期(YYYYMMDDHH24MISS)
        /// </summary>
        public string order_date { get; set; } = string.Empty;

        /// <summary>
        /// 交易金额(分)
        /// </summary>
        public int pay_amt { get; set; }

        /// <summary>
        /// 待扫码字符串(第三方支付平台，被扫码时使用)
        /// </summary>
        public string pay_no { get; set; } = string.Empty;

        /// <summary>
        /// 支付码
        /// </summary>
        public string pay_code { get; set; } = string.Empty;

        /// <summary>
        /// 子appid
        /// </summary>
        public string sub_appid { get; set; } = string.Empty;

        /// <summary>
        /// 交易状态 0 ：正常  1 ：挂起 2 ：冲正 3 ：撤销 4 ：已取消 5 ：已退货 6 :已退款 9 ：已结算
        /// </summary>
        public int pay_status { get; set; }

        /// <summary>
        /// 商品标记
        /// </summary>
        public string goods_tag { get; set; } = string.Empty;

        /// <summary>
        /// 商品详情
        /// </summary>
        public string goods_detail { get; set; } = string.Empty;

        /// <summary>
        /// 业务类型
        /// </summary>
        public string? bus_type { get; set; }

        /// <summary>
        /// 业务参考号，用于对账
        /// </summary>
        public string business_no { get; set; } = string.Empty;

        /// <summary>
        /// 手机号码
        /// </summary>
        public string mobile { get; set; } = string.Empty;

        /// <summary>
        /// 人脸刷脸标识（	 0：终端开通功能并启动  1：仅终端开通功能 2：终端和用户都开通 取不到优先取Y)
        /// </summary>
        public string face_flag { get; set; } = string.Empty;

        /// <summary>
        /// 人脸识别二进制byte[]
        /// </summary>
        public string? face_rawdata { get; set; } = string.Empty;

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal disct_amt { get; set; }

        /// <summary>
        /// 优惠说明
        /// </summary>
        public string? disct_memo { get; set; }

        /// <summary>
        /// 原订单金额
        /// </summary>
        public decimal orgnl_amt { get; set; }

        /// <summary>
        /// 退款流水号
        /// </summary>
        public string refund_no { get; set; } = string.Empty;

        /// <summary>
        /// 退款金额(分)
        /// </summary>
        public int refund_amt { get; set; }

        /// <summary>
        /// 交易总额
        /// </summary>
        public decimal total_amt { get; set; }

        /// <summary>
        /// SDK版本的信息 GD， MILELOR，
        /// </summary>
        public string vpay_ver { get; set; } = string.Empty;

        /// <summary>
        /// 付款码支付支付授权信息（规范后的支付授权信息，在扫码支付小程序显示使用）
        /// </summary>
        public string? payinfo { get; set; }

        /// <summary>
        /// 会员编号
        /// </summary>
        public string? vip_no { get; set; }

        /// <summary>
        /// 会员业务请求信息
        /// </summary>
        public string? vip_info { get; set; }

        /// <summary>
        /// 轻食小票图片
        /// </summary>
        public string? ticket_img { get; set; }
    }
}
