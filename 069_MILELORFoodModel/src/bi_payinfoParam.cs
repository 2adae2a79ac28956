/*
 * Describes one payment method, with its currency, rate and amount limits, as plain
 * auto-properties with no checks between them. softid is seeded per instance from SysParam.softId.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// bi_payinfoParam:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class bi_payinfoParam : IParam
    {
        public bi_payinfoParam(){}

        /// <summary>
        /// The initializer reads SysParam.softId once for each new instance.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;

        #region Model
        /// <summary>
        /// 支付方式ID
        /// </summary>
        public string pay_way { get; set; }
        public string pay_name { get; set; }
        public string coin_no { get; set; }
        public string coin_name { get; set; }
        /// <summary>
        /// The rate starts null. No conversion uses it inside this class.
        /// </summary>
        public decimal? coin_rate { get; set; }
        public string pay_type { get; set; }
        /// <summary>
        /// The pay and change limits are all nullable. This class does not compare a minimum
        /// against its maximum.
        /// </summary>
        public decimal? maxpay_amt { get; set; }
        public decimal? minpay_amt { get; set; }
        public decimal? maxchg_amt { get; set; }
        public decimal? minchg_amt { get; set; }
        public string pay_status { get; set; }
        #endregion Model
        public string payTypeName { get; set; }
        public bool is_All { get; set; }
        public string pay_flag { get; set; }
    }
}
