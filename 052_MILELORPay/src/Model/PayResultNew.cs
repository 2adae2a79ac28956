namespace MILELOR.Pay.Model
{
    /// <summary>
    /// 支付响应结果
    /// </summary>
    public class PayResultNew
    {
        /// <summary>
        /// 返回码
        /// </summary>
        public string ret_code { get; set; } = string.Empty;

        /// <summary>
        /// 返回信息
        /// </summary>
        public string ret_info { get; set; } = string.Empty;

        /// <summary>
        /// 交易编号
        /// </summary>
        public string tpc_no { get; set; } = string.Empty;

        /// <summary>
        /// 终端屏显示信息
        /// </summary>
        public string tpc_name { get; set; } = string.Empty;

        /// <summary>
        /// 外部订单号
        /// </summary>
        public string order_no { get; set; } = string.Empty;

        /// <summary>
        /// 支付流水
        /// </summary>
        public string pay_no { get; set; } = string.Empty;

        /// <summary>
        /// 支付类型名称
        /// </summary>
        public string pay_type_name { get; set; } = string.Empty;

        /// <summary>
        /// 支付时间
        /// </summary>
        public string pay_date { get; set; } = string.Empty;

        /// <summary>
        /// 支付类型编码
        /// </summary>
        public string pay_code { get; set; } = string.Empty;

        /// <summary>
        /// 条码URL
        /// </summary>
        public string qrcode_uri { get; set; } = string.Empty;

        /// <summary>
        /// 支付流水2
        /// </summary>
        public string pay_no2 { get; set; } = string.Empty;

        /// <summary>
        /// 操作模式
        /// </summary>
        public int oper_mode { get; set; }

        /// <summary>
        /// 订单标识
        /// </summary>
        public string his_ordflag { get; set; } = string.Empty;

        /// <summary>
        /// 交易金额
        /// </summary>
        public int pay_amt { get; set; }

        /// <summary>
        /// 支付状态
        /// </summary>
        public int pay_status { get; set; }

        /// <summary>
        /// 交易类型 0:刷卡 1：主扫 2：被扫 5：用户主扫 6：用户被扫
        /// </summary>
        public int pay_type { get; set; }

        /// <summary>
        /// 交易结算金额(分)
        /// </summary>
        public int settle_amt { get; set; }

        /// <summary>
        /// 优惠金额(分)
        /// </summary>
        public int discount_amt { get; set; }

        /// <summary>
        /// 退款金额(分)
        /// </summary>
        public int refund_amt { get; set; }

        /// <summary>
        /// 所用卡券数
        /// </summary>
        public int coupon_num { get; set; }

        /// <summary>
        /// 给用户红包金额
        /// </summary>
        public int custact_amt { get; set; }

        /// <summary>
        /// 交易通道(0:银联 1：微信)
        /// </summary>
        public int intf_type { get; set; }

        /// <summary>
        /// 银行类型
        /// </summary>
        public string bank_type { get; set; } = string.Empty;

        /// <summary>
        /// 卡类型
        /// </summary>
        public string card_type { get; set; } = string.Empty;

        /// <summary>
        /// 买家ID
        /// </summary>
        public string buyer_id { get; set; } = string.Empty;

        /// <summary>
        /// 买家支付宝账号
        /// </summary>
        public string buyer_pid { get; set; } = string.Empty;

        /// <summary>
        /// 买家昵称
        /// </summary>
        public string buyer_nick { get; set; } = string.Empty;

        /// <summary>
        /// 买家openid
        /// </summary>
        public string buyer_qwids { get; set; } = string.Empty;

        /// <summary>
        /// 子商户号
        /// </summary>
        public string submrch_id { get; set; } = string.Empty;

        /// <summary>
        /// 第三方交易号
        /// </summary>
        public string transaction_id { get; set; } = string.Empty;

        /// <summary>
        /// 优惠信息详情（微信固定返回NULL）
        /// </summary>
        public string promotion_detail { get; set; } = string.Empty;

        /// <summary>
        /// 手机号码
        /// </summary>
        public string mobile { get; set; } = string.Empty;

        /// <summary>
        /// 附加备注信息
        /// </summary>
        public string memo { get; set; } = string.Empty;

        /// <summary>
        /// 人脸Base64编码
        /// </summary>
        public string face_rawdata { get; set; } = string.Empty;

        /// <summary>
        /// 人脸识别附属信息
        /// </summary>
        public string face_authinfo { get; set; } = string.Empty;

        /// <summary>
        /// 退款流水
        /// </summary>
        public string refund_no { get; set; } = string.Empty;

        /// <summary>
        /// 退款时间
        /// </summary>
        public string refund_date { get; set; } = string.Empty;

        /// <summary>
        /// 卡券号
        /// </summary>
        public string coupon_no { get; set; } = string.Empty;

        /// <summary>
        /// 卡券描述
        /// </summary>
        public string coupon_desc { get; set; } = string.Empty;

        /// <summary>
        /// 卡券类型
        /// </summary>
        public string coupon_gtype { get; set; } = string.Empty;

        /// <summary>
        /// 使用的卡券SKU列表，以“,”隔开
        /// </summary>
        public string coupon_skulst { get; set; } = string.Empty;

        /// <summary>
        /// 卡券核销明细列表，包含核销码、单次核销的份数
        /// </summary>
        public string coupon_copys { get; set; } = string.Empty;

        /// <summary>
        /// 核销实体卡券的Pin码触发方式；1手机短信，2扫码核销
        /// </summary>
        public string coupon_pknum { get; set; } = string.Empty;

        /// <summary>
        /// 扩展数据1
        /// </summary>
        public string extra_data1 { get; set; } = string.Empty;

        /// <summary>
        /// 扩展数据2
        /// </summary>
        public string extra_data2 { get; set; } = string.Empty;

        /// <summary>
        /// 扩展数据3
        /// </summary>
        public string extra_data3 { get; set; } = string.Empty;

        /// <summary>
        /// 商品列表
        /// </summary>
        public string goods_detail { get; set; } = string.Empty;

        /// <summary>
        /// 开票相关，微信在用
        /// </summary>
        public string ticket_apply { get; set; } = string.Empty;

        /// <summary>
        /// 获取支付方式名称
        /// </summary>
        /// <param name="IsChinese"></param>
        /// <returns></returns>
        public string GetPayTypeName(bool IsChinese = false)
        {
            // When IsChinese is true, pay_type_name is returned exactly as received and pay_type
            // is never read. With the default, the name can be empty.
            if (IsChinese)
                return pay_type_name;
            // Maps pay_type to a short code for the PB output format. Only 0, 1, 2, 5 and 6 have
            // codes; 3, 4 and any value above 6 fall through.
            switch (pay_type)
            {
                // Card payment (0) maps to "C". The WY format maps the same type to "300", so the
                // two formats must be kept in step when a type is added.
                case 0:
                    return "C";
                case 1:
                    return "WX";
                case 2:
                    return "UC";
                case 5:
                    return "UE";
                case 6:
                    return "UF";
            }

            // Returned for any pay_type without a code. Callers get an empty string, not an
            // exception, so an unknown type can reach the output unnoticed.
            return string.Empty;
        }


        /// <summary>
        /// 获取支付方式名称(物业格式内容)
        /// </summary>
        /// <param name="IsChinese"></param>
        /// <returns></returns>
        public string GetWYPayTypeName(bool IsChinese = false)
        {
            // Same IsChinese rule as GetPayTypeName, but the codes here are numeric strings for
            // the WY (property) format.
            if (IsChinese)
                return pay_type_name;
            // Same pay_type set as GetPayTypeName, so a new type must be added to both switches.
            // For example, pay_type 5 gives "UE" there and "504" here.
            switch (pay_type)
            {
                case 0:
                    return "300";
                case 1:
                    return "500";
                case 2:
                    return "400";
                case 5:
                    return "504";
                case 6:
                    return "505";
            }

            // Unmapped pay_type values yield an empty string here too.
            return string.Empty;
        }

        /// <summary>
        /// 获取交易通道
        /// </summary>
        /// <returns></returns>
        public string GetTpcNo(EnumVer enumVer)
        {
            // The channel code depends on both the output format and intf_type, where 0 is
            // UnionPay and 1 is WeChat.
            switch (enumVer)
            {
                // In PB format only intf_type 0 is replaced, giving "VP". Any other channel breaks
                // out and falls back to tpc_no.
                case EnumVer.PBVer:
                    if (intf_type == 0)
                        return "VP";
                    break;
                // In WY format every intf_type value gets a code: 0 gives "502" and anything else
                // gives "503". Because both branches return, tpc_no is never used for WYVer.
                case EnumVer.WYVer:
                    if (intf_type == 0)
                        return "502";
                    else
                        return "503";
            }

            // Reached for PBVer with a nonzero intf_type, or for an EnumVer value with no case.
            // The transaction number from the response is then returned unchanged.
            return tpc_no;
        }
    }
}
