namespace MILELOR.Cloud.POS.Model.JTVip
{
    /// <summary>
    /// Generic response. responseData is object, so Newtonsoft.Json leaves it as a JToken that must
    /// be converted; the typed classes below bind it directly.
    /// </summary>
    public class JTVipResPub
    {
        public string responseId { get; set; }
        /// <summary>
        /// 服务编码(付款失败脚本 callback )
        /// </summary>
        public string serviceCode { get; set; }

        /// <summary>
        /// 返回码
        /// </summary>
        public string responseCode { get; set; }
        /// <summary>
        /// 返回描述
        /// </summary>
        public string responseMessage { get; set; }

        /// <summary>
        /// Each typed response class repeats these envelope fields and changes only the type of
        /// responseData.
        /// </summary>
        public object responseData { get; set; }
    }

    public class JTVipResQuery
    {
        public string responseId { get; set; }
        /// <summary>
        /// 服务编码(付款失败脚本 callback )
        /// </summary>
        public string serviceCode { get; set; }

        /// <summary>
        /// 返回码
        /// </summary>
        public string responseCode { get; set; }
        /// <summary>
        /// 返回描述
        /// </summary>
        public string responseMessage { get; set; }

        /// <summary>
        /// Binds the balance directly as decimal; a non-numeric balance makes deserialization fail.
        /// </summary>
        public QueryData responseData { get; set; }
    }

    /// <summary>
    /// 余额
    /// </summary>
    public class QueryData
    {
        /// <summary>
        /// 会员余额
        /// </summary>
        public decimal balance { get; set; }
    }

    /// <summary>
    /// Card payment response; its data type is declared below.
    /// </summary>
    public class JTVipResCardPay
    {
        public string responseId { get; set; }
        /// <summary>
        /// 服务编码(付款失败脚本 callback )
        /// </summary>
        public string serviceCode { get; set; }

        /// <summary>
        /// 返回码
        /// </summary>
        public string responseCode { get; set; }
        /// <summary>
        /// 返回描述
        /// </summary>
        public string responseMessage { get; set; }

        /// <summary>
        /// The data property is named cardNo, but the note on it says it holds a transaction serial
        /// number.
        /// </summary>
        public JTResVipPayData responseData { get; set; }

    }

    public class JTResVipPayData
    {
        /// <summary>
        /// 交易流水号
        /// </summary>
        public string cardNo { get; set; }
    }

    /// <summary>
    /// Scan-pay response, whose data is an untyped array.
    /// </summary>
    public class JTVipResScanPay
    {
        public string responseId { get; set; }
        /// <summary>
        /// 服务编码(付款失败脚本 callback )
        /// </summary>
        public string serviceCode { get; set; }

        /// <summary>
        /// 返回码
        /// </summary>
        public string responseCode { get; set; }
        /// <summary>
        /// 返回描述
        /// </summary>
        public string responseMessage { get; set; }

        /// <summary>
        /// Each element arrives as a JToken after Newtonsoft.Json deserialization.
        /// </summary>
        public object[] responseData { get; set; }

    }
}
