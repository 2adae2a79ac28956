using System;
using Newtonsoft.Json;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_dealflow:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class pos_dealflow
    {
        #region Model
        /// <summary>
        /// Unlike pos_pay, where softid is a string, here it is an int and defaults to 0 when
        /// unset.
        /// </summary>
        private int _softid;
        private string _deal_no;
        private string _deal_type;
        private string _pay_way;
        /// <summary>
        /// Defaults to zero rather than null, so a record built without setting an amount reports
        /// 0, though callers may still assign null.
        /// </summary>
        private decimal? _pay_amt = 0M;
        /// <summary>
        /// Also defaults to zero; it is nullable like pay_amt, so readers should treat null and 0
        /// separately.
        /// </summary>
        private decimal? _up_amt = 0M;

        /// <summary>
        /// 索引
        /// </summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 交易单号
        /// </summary>
        public string deal_no
        {
            set { _deal_no = value; }
            get { return _deal_no; }
        }
        /// <summary>
        /// 交易类型 1：转账 2：提现 3：充值 4：在线支付 5：微信实时退款 6：支付宝实时退款 7：微信定时退款 8：支付宝定时退款 9：支付宝 代扣费 10：单品支付 11：搬迁费用
        /// </summary>
        public string deal_type
        {
            set { _deal_type = value; }
            get { return _deal_type; }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal? pay_amt
        {
            set { _pay_amt = value; }
            get { return _pay_amt; }
        }
        /// <summary>
        /// up_amt
        /// </summary>
        public decimal? up_amt
        {
            set { _up_amt = value; }
            get { return _up_amt; }
        }

        #endregion Model

    }
}
