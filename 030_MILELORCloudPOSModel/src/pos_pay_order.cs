/*
 * Describes one payment line of a sheet. Each value except trade_no sits in a private backing
 * field behind a get/set property that stores and returns it with no checks. The class carries the
 * Serializable attribute, so runtime serialization that requires the attribute accepts its
 * instances.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    [Serializable]
    public class pos_pay_order
    {
        private string _softid;
        private string _sheet_no;
        /// <summary>
        /// Value type with no initializer, so an unset sheet_sort reads as 0.
        /// </summary>
        private int _sheet_sort;
        /// <summary>
        /// The operation date is held as text, so its format is not enforced here.
        /// </summary>
        private string _oper_date;
        private string _pay_type;
        private string _pay_way;
        private string _card_no;
        /// <summary>
        /// Starts at 0 rather than null, so a new instance reports a zero amount until one is set.
        /// Null can still be assigned afterwards through the property.
        /// </summary>
        private decimal? _pay_amt = 0M;
        private string _pay_memo;
        /// <summary>
        /// The setter stores the value as given, so an empty or null softid passes through
        /// unchanged.
        /// </summary>
        public string softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        public int sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        public string oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        public string pay_type
        {
            set { _pay_type = value; }
            get { return _pay_type; }
        }
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        public string card_no
        {
            set { _card_no = value; }
            get { return _card_no; }
        }
        public decimal? pay_amt
        {
            set { _pay_amt = value; }
            get { return _pay_amt; }
        }
        public string pay_memo
        {
            set { _pay_memo = value; }
            get { return _pay_memo; }
        }
        /// <summary>银联交易单号</summary>
        public string trade_no { get; set; }
    }
}
