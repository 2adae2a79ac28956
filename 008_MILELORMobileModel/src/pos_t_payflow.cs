/*
 * Holds one payment flow row: flow id and number, branch, amounts, payment and sell ways, card and
 * member numbers, a currency code and rate, the operator and date, an approval flag and several
 * reference numbers. Every member is a plain field behind a get/set property, with no validation
 * and no derived values.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 支付流水表
    /// </summary>
    public class pos_t_payflow
    {
        private decimal _flow_id;
        public decimal flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        private string _flow_no;
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        /// <summary>
        /// sale_amount starts at 0 but is nullable, so it can later be set to null, while
        /// pay_amount and old_amount are plain decimals that always hold a number.
        /// </summary>
        private decimal? _sale_amount=0;
        public decimal? sale_amount
        {
            get { return _sale_amount; }
            set { _sale_amount = value; }
        }
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _pay_way;
        public string pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }
        /// <summary>
        /// sell_way defaults to "A" and approve_flag to "0"; both are free strings, so any other
        /// value passes through unchecked.
        /// </summary>
        private string _sell_way="A";
        public string sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }
        private string _card_no;
        public string card_no
        {
            get { return _card_no; }
            set { _card_no = value; }
        }
        private string _vip_no;
        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }
        /// <summary>
        /// A new instance defaults to coin_no "RMB" with coin_rate 1. coin_rate is nullable, so any
        /// product with it is null once it is null: in C#, 50m * (decimal?)null gives null.
        /// </summary>
        private string _coin_no="RMB";
        public string coin_no
        {
            get { return _coin_no; }
            set { _coin_no = value; }
        }
        private decimal? _coin_rate = 1;
        public decimal? coin_rate
        {
            get { return _coin_rate; }
            set { _coin_rate = value; }
        }
        private decimal _pay_amount = 0;
        public decimal pay_amount
        {
            get { return _pay_amount; }
            set { _pay_amount = value; }
        }
        /// <summary>
        /// oper_date has no initializer, so it stays DateTime.MinValue until set, unlike
        /// bi_t_item_price, where update_time takes the construction time.
        /// </summary>
        private DateTime _oper_date;
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        private string _oper_id;
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        private string _memo;
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        private string _voucher_no;
        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }
        private string _jh;
        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }
        private string _approve_flag = "0";
        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }
         private string _work_group;
        public string work_group
        {
            get { return _work_group; }
            set { _work_group = value; }
        }
         /// <summary>
         /// max_change here is nullable with no default and starts null, whereas
         /// bi_t_item_price.max_change is a non-nullable decimal that starts at 0.
         /// </summary>
         private decimal? _max_change;
        public decimal? max_change
        {
            get { return _max_change; }
            set { _max_change = value; }
        }
         private decimal _old_amount = 0;
        public decimal old_amount
        {
            get { return _old_amount; }
            set { _old_amount = value; }
        }
        private string _deal_no;
        public string deal_no
        {
            get { return _deal_no; }
            set { _deal_no = value; }
        }
         private string _old_flowno;
        public string old_flowno
        {
            get { return _old_flowno; }
            set { _old_flowno = value; }
        }
        private string _visa_no;
        public string visa_no
        {
            get { return _visa_no; }
            set { _visa_no = value; }
        }

        /// <summary>
        /// give_pay has no initializer and starts null.
        /// </summary>
        private decimal? _give_pay;
        public decimal? give_pay
        {
            get { return _give_pay; }
            set { _give_pay = value; }
        }
    }
}
