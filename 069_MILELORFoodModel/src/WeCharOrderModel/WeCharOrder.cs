/*
 * Holds order data. WeCharOrderParam is the top-level holder that gathers lists of OrderInfo,
 * OrderDetailedInfo, OrderDetailsInfo and Taste entries, each list starting null until a caller
 * assigns it. The entry classes share order_no, and several also carry flow_no, group_no, item_no
 * and openid; these values are their only link, and nothing here checks that they match. Most
 * classes copy SysParam.softId at construction, but WeCharOrderParam's softid starts at 0 and
 * wshop_t_order_paymentParam has none.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;

namespace MILELOR.Food.Model.WeCharOrderModel
{
    /// <summary>
    /// softid has no initializer, so unlike the other classes here it is 0 until a caller sets it.
    /// </summary>
    public class WeCharOrderParam : IParam
    {
        public int softid { get; set; }
        public string jh_no { get; set; }
        public string order_no { get; set; }
        public string desk_no { get; set; }
        public string kc_dr_no { get; set; }
        public string kc_tablet_no { get; set; }
        public string model { get; set; }
        public string foodprint { get; set; }
        public List<OrderDetailedInfo> ListOrderDetailedInfo { get; set; }
        public List<OrderInfo> ListOrderInfo { get; set; }
        public List<Taste> ListTastes { get; set; }
        public List<OrderDetailsInfo> ListOrderDetails { get; set; }
        /// <summary>
        /// newOrder_status and oldOrder_status are separate strings; nothing here compares them.
        /// </summary>
        public string newOrder_status { get; set; }
        public string oldOrder_status { get; set; }
        /// <summary>
        /// Both sign times are plain strings over private fields, so no date format is enforced.
        /// </summary>
        public string mSign_time { get { return _mSign_time; } set { _mSign_time = value; } }
        private string _mSign_time;
        public string dSign_time { get { return _dSign_time; } set { _dSign_time = value; } }
        private string _dSign_time;
        public string ids { get; set; }
        public string oper_id { get; set; }
        public string BranchNo { get; set; }
        /// <summary>
        /// refuse_qnty is a non-nullable decimal and starts at 0; refuse_type starts null.
        /// </summary>
        public decimal refuse_qnty { get; set; }
        public string refuse_type { get; set; }
        /// <summary>
        /// Earnest_amt has no default, so it starts null.
        /// </summary>
        public decimal? Earnest_amt { get { return _earnest_amt; } set { _earnest_amt = value; } }
        private decimal? _earnest_amt;
    }

    /// <summary>
    /// Prices, quantity and item_money are held separately; item_money is not computed from
    /// sale_price and sale_qnty here, so the caller must keep them consistent.
    /// </summary>
    public class OrderDetailedInfo
    {
        public int id { get; set; }
        public string order_no { get; set; }
        public string item_no { get; set; }
        public string item_name { get; set; }
        public decimal? org_prc { get; set; }
        public decimal? sale_price { get; set; }
        public decimal? source_price { get; set; }
        public decimal? item_money { get; set; }
        public decimal? sale_qnty { get; set; }
        public string special_type { get; set; }
        public decimal? point { get; set; }
        public string item_atribute { get; set; }
        public string unit_name { get; set; }
        public string fare_num1 { get; set; }
        public string fare_num2 { get; set; }
        public string fare_num3 { get; set; }
        public string promotion_no { get; set; }
        public string color_no { get; set; }
        public string cm_no { get; set; }
        public string color_name { get; set; }
        public string cm_name { get; set; }
        public string unit_type { get; set; }
        public decimal? unit_factor { get; set; }
        public string pack_pricetype { get; set; }
        public string item_ispackselect { get; set; }
        /// <summary>
        /// Both counts are non-nullable ints and start at 0.
        /// </summary>
        public int item_ispackfirst_nums { get; set; }
        public int item_ispacksecond_nums { get; set; }
        public int softid { get; set; } = SysParam.softId;
        /// <summary>
        /// csprn_flag starts as "0", and ml_amt and vip_integral start at 0; the other reference
        /// and nullable fields start null.
        /// </summary>
        private string _csprn_flag = "0";
public string csprn_flag { get { return _csprn_flag; } set { _csprn_flag = value; } }
        public string wx_cookflag { get; set; }
        public string cls_no { get; set; }
        public string foodprint { get; set; }
        public string foodcook { get; set; }
        public string phone { get; set; }
        public string openid { get; set; }
        public string group_no { get; set; }
        private decimal? _ml_amt = 0;
        public string flow_no { get; set; }
        public decimal? ml_amt { get { return _ml_amt; } set { _ml_amt = value; } }
        private decimal? _vip_integral = 0;
public decimal? vip_integral { get { return _vip_integral; } set { _vip_integral = value; } }
    }
    /// <summary>
    /// mId and cId are non-nullable ints starting at 0; print_flag starts as "0".
    /// </summary>
    public class OrderDetailsInfo
    {
        public int mId { get; set; }
        public int cId { get; set; }
        public string item_no { get; set; }
        public string packitem_no { get; set; }
        public string item_name { get; set; }
        public decimal? sale_price { get; set; }
        public decimal? sale_qnty { get; set; }
        public string order_no { get; set; }
        public string group_no { get; set; }
        public string openid { get; set; }
        public string flow_no { get; set; }
        private string _print_flag = "0";
        public string print_flag { get { return _print_flag; } set { _print_flag = value; } }
        public int softid { get; set; } = SysParam.softId;
    }

    /// <summary>
    /// peoplenum and nimuteTime are longs and Number and isPrintPay are ints, all starting at 0,
    /// while the dates and amounts are nullable and start null.
    /// </summary>
    public class OrderInfo
    {
        public string order_no { get; set; }
        public string sheet_no { get; set; }
        public DateTime? add_time { get; set; }
        public decimal? order_amount { get; set; }
        public decimal? payable_amount { get; set; }
        public string desk_no { get; set; }
        public string dr_name { get; set; }
        public string desk_name { get; set; }
        public DateTime? abolish_time { get; set; }
        public string remark { get; set; }
        public DateTime? oper_date { get; set; }
        public string oper_id { get; set; }
        public long peoplenum { get; set; }
        public int Number { get; set; }
        public long nimuteTime { get; set; }
        public string pay_status { get; set; }
        public string message { get; set; }
        public string kc_dr_no { get; set; }
        public string kc_tablet_no { get; set; }
        public int isPrintPay { get; set; }
        public int softid { get; set; } = SysParam.softId;
    }

    /// <summary>
    /// Carries order_no, flow_no, group_no, item_no and packitem_no as its only link to other
    /// entries; aId is a non-nullable decimal starting at 0.
    /// </summary>
    public class Taste
    {
        public int id { get; set; }
        public string cook_no { get; set; }
        public string cook_name { get; set; }
        public decimal? cook_price { get; set; }
        public decimal? cook_qty { get; set; }
        public string cook_type { get; set; }
        public string order_no { get; set; }
        public string flow_no { get; set; }
        public string group_no { get; set; }
        public string item_no { get; set; }
        public string packitem_no { get; set; }
        public string openid { get; set; }
        public decimal aId { get; set; }
        public int softid { get; set; } = SysParam.softId;
    }
    /// <summary>
    /// Neither implements IParam nor has a softid. Its amounts start at 0, and coin_rate, a
    /// non-nullable decimal, also reads 0 until set.
    /// </summary>
    public class wshop_t_order_paymentParam
    {
        public string order_no { get; set; }
        public string sheet_no { get; set; }
        public string order_status { get; set; }
        /// <summary>
        /// Several properties put a capitalised name over a lowercase private field, so name-based
        /// mapping sees Order_amount, Real_amount, Payment_no, Payment_amount, Payment_type and
        /// Transaction_id, not the field names.
        /// </summary>
        private decimal? _order_amount = 0;
        public decimal? Order_amount { get { return _order_amount; } set { _order_amount = value; } }
        private decimal? _real_amount = 0;
        public decimal? Real_amount { get { return _real_amount; } set { _real_amount = value; } }
        public string desk_no { get; set; }
        public DateTime? oper_date { get; set; }
        public string pay_status { get; set; }
        private string payment_no;
        public string Payment_no { get { return payment_no; } set { payment_no = value; } }
        private decimal? _payment_amount = 0;
        public decimal? Payment_amount { get { return _payment_amount; } set { _payment_amount = value; } }
        public string payment_way { get; set; }
        public string coin_no { get; set; }
        public decimal coin_rate { get; set; }
        private string _payment_type;
        public string Payment_type { get { return _payment_type; } set { _payment_type = value; } }
        public string payment_man { get; set; }
        public string bank_type { get; set; }
        private string _transaction_id;
        public string Transaction_id { get { return _transaction_id; } set { _transaction_id = value; } }
    }
}
