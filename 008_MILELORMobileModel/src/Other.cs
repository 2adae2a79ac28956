/*
 * Defines two payment-flow property bags: a [Serializable] parameter type and a record type with
 * extra discount and coupon fields. Both keep most values in private fields behind plain get/set
 * pairs and add a few auto-properties; no member validates or converts anything. Moving data
 * between them needs a property-by-property copy, which must skip mode and pay_type_name on the
 * way to the record and leaves the discount and coupon fields at their defaults on the way back.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// [Serializable] lets runtime serializers that require the attribute include this object's
    /// private fields; the record type below lacks the attribute, so those serializers reject it.
    /// </summary>
    [Serializable]
    public class pos_t_bwpayflowParam
    {
        private string _flow_no;
        private string _order_no;
        /// <summary>
        /// sell_way is a non-nullable int and reads 0 when never set, whereas pay_amount is
        /// decimal? and reads null, so an unset amount and a zero amount stay distinguishable.
        /// </summary>
        private int _sell_way;
        private string _pay_type;
        private string _pay_way;
        private decimal? _pay_amount;
        /// <summary>
        /// The five numbered other fields are free-form strings with no fixed meaning in this
        /// class; whatever a caller puts in them is stored unchanged.
        /// </summary>
        private string _other1;
        private string _other2;
        private string _other3;
        private string _other4;
        private string _other5;
        private string _oper_type;
        private string _jh;
        private string _oper_id;
        private string _branch_jg;
        private DateTime? _oper_date;
        private string _pay_type_name;

        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        public string order_no
        {
            get { return _order_no; }
            set { _order_no = value; }
        }
        public int sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }
        public string pay_type
        {
            get { return _pay_type; }
            set { _pay_type = value; }
        }
        public string pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }
        public decimal? pay_amount
        {
            get { return _pay_amount; }
            set { _pay_amount = value; }
        }
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
        public string other2
        {
            get { return _other2; }
            set { _other2 = value; }
        }
        public string other3
        {
            get { return _other3; }
            set { _other3 = value; }
        }
        public string other4
        {
            get { return _other4; }
            set { _other4 = value; }
        }
        public string other5
        {
            get { return _other5; }
            set { _other5 = value; }
        }
        public string oper_type
        {
            get { return _oper_type; }
            set { _oper_type = value; }
        }
        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        public string branch_jg
        {
            get { return _branch_jg; }
            set { _branch_jg = value; }
        }
        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        /// <summary>
        /// pay_from and mode are auto-properties with no backing field declared here; they behave
        /// like the other properties and start null.
        /// </summary>
        public string pay_from { get; set; }
        public string mode { get; set; }

        public string pay_type_name
        {
            get { return _pay_type_name; }
            set { _pay_type_name = value; }
        }
    }
    /// <summary>
    /// A payment record. It has the same fields as pos_t_bwpayflowParam, plus discount and coupon
    /// details. It has no pay_type_name.
    /// </summary>
    public class pos_t_bwpayflow
    {
        /// <summary>
        /// Besides pay_type_name, this type also has no mode property and no [Serializable]
        /// attribute, so a name-based copy from the parameter type drops mode as well.
        /// </summary>
        private string _flow_no;
        private string _order_no;
        private int _sell_way;
        private string _pay_type;
        private string _pay_way;
        private decimal? _pay_amount;
        private string _other1;
        private string _other2;
        private string _other3;
        private string _other4;
        private string _other5;
        private string _oper_type;
        private string _jh;
        private string _oper_id;
        private string _branch_jg;
        private DateTime? _oper_date;

        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        public string order_no
        {
            get { return _order_no; }
            set { _order_no = value; }
        }
        public int sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }
        public string pay_type
        {
            get { return _pay_type; }
            set { _pay_type = value; }
        }
        public string pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }
        public decimal? pay_amount
        {
            get { return _pay_amount; }
            set { _pay_amount = value; }
        }
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
        public string other2
        {
            get { return _other2; }
            set { _other2 = value; }
        }
        public string other3
        {
            get { return _other3; }
            set { _other3 = value; }
        }
        public string other4
        {
            get { return _other4; }
            set { _other4 = value; }
        }
        public string other5
        {
            get { return _other5; }
            set { _other5 = value; }
        }
        public string oper_type
        {
            get { return _oper_type; }
            set { _oper_type = value; }
        }
        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        public string branch_jg
        {
            get { return _branch_jg; }
            set { _branch_jg = value; }
        }
        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        /// <summary>
        /// pay_from is the only auto-property this type shares with the parameter type.
        /// </summary>
        public string pay_from { get; set; }

        /// <summary>
        /// discount_amt is a plain decimal, unlike pay_amount, so a new record reads 0 here and a
        /// missing discount cannot be told from a zero one; for example, a record with pay_amount
        /// 100 and no discount set reads discount_amt 0.
        /// </summary>
        public decimal discount_amt { get; set; }

        /// <summary>
        /// full_cardid, coupon_no and coupon_desc are plain strings that start null and are not
        /// checked against each other, so a coupon number can be set without a description.
        /// </summary>
        public string full_cardid { get; set; }

        public string coupon_no { get; set; }

        public string coupon_desc { get; set; }
    }
}
