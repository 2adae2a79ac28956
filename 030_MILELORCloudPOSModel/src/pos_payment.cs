/*
 * Payment record for one sheet: sheet and pay sheet numbers, branch, jh_no, date, types, operator,
 * amount, pay_way and extra memo fields. The only logic is in the pay_way setter. It rewrites a
 * few short codes into longer ones before storing them, so the value read back can differ from the
 * value assigned. The class is marked Serializable.
 */
using MILELOR.Utility.database;
using System;

namespace MILELOR.Cloud.POS.Model
{
    [Serializable]
    public class pos_payment
    {
        private int _softid;

        /// <summary>
        /// 单号
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        private string _sheet_no;

        /// <summary>
        /// 主支付单、或预约单号
        /// </summary>
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        private string _paysheet_no;

        /// <summary>
        /// 支付单号 主支付单号或预约单号
        /// </summary>
        public string paysheet_no
        {
            get { return _paysheet_no; }
            set { _paysheet_no = value; }
        }

        private string _branch_no;

        /// <summary>
        /// 部门号
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        private string _jh_no;

        /// <summary>
        /// 机号
        /// </summary>
        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }

        /// <summary>
        /// oper_date is a non-nullable DateTime, so an unset record reads DateTime.MinValue.
        /// </summary>
        private DateTime _oper_date;

        /// <summary>
        /// 发生日期
        /// </summary>
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        private string _oper_type;

        /// <summary>
        /// 单据类型
        /// </summary>
        public string oper_type
        {
            get { return _oper_type; }
            set { _oper_type = value; }
        }


        /// <summary>
        /// str_memo1, str_memo2, amt_memo1 and pay_way2 are free fields with no rules. amt_memo1
        /// reads 0 when unset.
        /// </summary>
        public string str_memo1 { get; set; }

        public string str_memo2 { get; set; }

        public decimal amt_memo1 { get; set; }

        public string pay_way2 { get; set; }

        private string _pay_way;

        /// <summary>
        /// 支付方式代码,参数配置中对应的支付号
        /// </summary>
        public string pay_way
        {
            get { return _pay_way; }
            set
            {
                // Five exact input codes are rewritten and every other value passes through
                // unchanged. That includes "3", "4", null and an already rewritten code such as
                // "500", so assigning the read-back value again keeps it the same. The comparison
                // is exact string equality, so " 1" with a space is not rewritten.
                if (value == "0")
                {
                    _pay_way = "300";
                }
                else if (value == "1")
                {
                    _pay_way = "500";
                }
                else if (value == "2")
                {
                    _pay_way = "400";
                }
                else if (value == "5")
                {
                    _pay_way = "504";
                }
                else if (value == "6")
                {
                    _pay_way = "505";
                }
                else
                {
                    // Example: assigning "1" and then reading gives "500", so code that compares
                    // pay_way to its original input after setting it will not find a match.
                    _pay_way = value;
                }
            }
        }

        /// <summary>
        /// pay_amt starts at decimal zero; only an explicit null assignment makes it null.
        /// </summary>
        private decimal? _pay_amt = decimal.Zero;

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal? pay_amt
        {
            get { return _pay_amt; }
            set { _pay_amt = value; }
        }

        private string _tpc_no;

        public string tpc_no
        {
            get { return _tpc_no; }
            set { _tpc_no = value; }
        }

        private string _oper_id;

        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        private string _sheet_type;

        /// <summary>
        /// 单据类型
        /// </summary>
        public string sheet_type
        {
            get { return _sheet_type; }
            set { _sheet_type = value; }
        }

        /// <summary>
        /// transaction_id starts as an empty string rather than null.
        /// </summary>
        public string transaction_id { get; set; } = string.Empty;
    }
}
