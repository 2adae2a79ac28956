/*
 * Describes one payment line of a sheet: sheet number and sort position, operation time, pay type
 * and way, card number, amount and memo, plus trade_no, vpay_type and vipin_id. The first nine
 * fields sit behind hand-written properties over private backing fields, while the last three are
 * auto-properties. The class is marked Serializable and is the payment type carried by
 * VipDebtParam.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
	/// <summary>
	/// pos_pay:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public partial class pos_pay
    {
        #region Model
        /// <summary>
        /// softid is a string here, while VipDebtParam and other types in this set use an int
        /// softid.
        /// </summary>
        private string _softid;
        private string _sheet_no;
        private int _sheet_sort;
        /// <summary>
        /// The date is kept as a string, so its format depends on whoever fills it and is not
        /// parsed or checked here.
        /// </summary>
        private string _oper_date;
        private string _pay_type;
        private string _pay_way;
        private string _card_no;
        /// <summary>
        /// Nullable amount that starts at 0 rather than null, so a fresh record reads 0 until set;
        /// a caller can still assign null.
        /// </summary>
        private decimal? _pay_amt = 0M;
        private string _pay_memo;
        /// <summary>
        /// 索引
        /// </summary>
        public string softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 序号
        /// </summary>
        public int sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        /// <summary>
        /// 日期时间
        /// </summary>
        public string oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 付款类型
        /// </summary>
        public string pay_type
        {
            set { _pay_type = value; }
            get { return _pay_type; }
        }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        /// <summary>
        /// 卡号
        /// </summary>
        public string card_no
        {
            set { _card_no = value; }
            get { return _card_no; }
        }
        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal? pay_amt
        {
            set { _pay_amt = value; }
            get { return _pay_amt; }
        }
        /// <summary>
        /// 付款备注
        /// </summary>
        public string pay_memo
        {
            set { _pay_memo = value; }
            get { return _pay_memo; }
        }

        public string trade_no { get; set; }

        /// <summary>
        /// Starts as an empty string, unlike trade_no, vipin_id and the other strings here, which
        /// start null.
        /// </summary>
        public string vpay_type { get; set; } = string.Empty;
		public string vipin_id { get; set; }
		#endregion Model

	}
}
