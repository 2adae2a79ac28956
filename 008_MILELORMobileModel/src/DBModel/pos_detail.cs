/*
 * Holds one detail line as get/set properties over private fields. It is marked [Serializable], so
 * runtime serializers copy every field, including the detailcss list. Prices, quantities and
 * amounts are separate nullable decimals with no arithmetic here, so values such as real_amt are
 * stored as given rather than derived from sub_qty and real_prc. The class sits in
 * MILELOR.Mobile.Model and reaches a type in the DBModel child namespace through the partial name
 * DBModel.pos_detailcs.
 */
using System;
using System.Collections.Generic;
namespace MILELOR.Mobile.Model
{
    [Serializable]//定义可以被二进制传递
    public class pos_detail
    {
        /// <summary>
        /// Unlike the int softid of fh_master, this softid is nullable, so a new line reads null,
        /// not 0.
        /// </summary>
        private int? _softid;
        public int? softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        private int? _sheet_sort;
        public int? sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        private DateTime? _oper_date;
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        private string _item_id;
        public string item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        private string _input_bar;
        public string input_bar
        {
            set { _input_bar = value; }
            get { return _input_bar; }
        }
        /// <summary>
        /// sell_way and unit_type are free strings, and no fixed set of values is enforced for them
        /// here.
        /// </summary>
        private string _sell_way;
        public string sell_way
        {
            set { _sell_way = value; }
            get { return _sell_way; }
        }

        private string _unit_type;
        public string unit_type
        {
            set { _unit_type = value; }
            get { return _unit_type; }
        }
        private string _unit_no;
        public string unit_no
        {
            set { _unit_no = value; }
            get { return _unit_no; }
        }
        private decimal? _unit_pack;
        public decimal? unit_pack
        {
            set { _unit_pack = value; }
            get { return _unit_pack; }
        }
        /// <summary>
        /// No code here keeps the amounts in step. With sub_qty 2 and real_prc 5, real_amt stays
        /// null until a caller sets it to 10 or to any other value.
        /// </summary>
        private decimal? _sub_qty;
        public decimal? sub_qty
        {
            set { _sub_qty = value; }
            get { return _sub_qty; }
        }
        private decimal? _org_prc;
        public decimal? org_prc
        {
            set { _org_prc = value; }
            get { return _org_prc; }
        }
        private decimal? _real_prc;
        public decimal? real_prc
        {
            set { _real_prc = value; }
            get { return _real_prc; }
        }
        /// <summary>
        /// org_amt and real_amt are independent, and storing one never changes the other or
        /// cost_amt.
        /// </summary>
        private decimal? _org_amt;
        public decimal? org_amt
        {
            set { _org_amt = value; }
            get { return _org_amt; }
        }
        private decimal? _real_amt;
        public decimal? real_amt
        {
            set { _real_amt = value; }
            get { return _real_amt; }
        }
        private string _spec_type;
        public string spec_type
        {
            set { _spec_type = value; }
            get { return _spec_type; }
        }
        private string _spec_sheet;
        public string spec_sheet
        {
            set { _spec_sheet = value; }
            get { return _spec_sheet; }
        }
        private decimal? _vip_integral;
        public decimal? vip_integral
        {
            set { _vip_integral = value; }
            get { return _vip_integral; }
        }
        private string _sale_man;
        public string sale_man
        {
            set { _sale_man = value; }
            get { return _sale_man; }
        }
        private decimal? _ml_amt;
        public decimal? ml_amt
        {
            set { _ml_amt = value; }
            get { return _ml_amt; }
        }
        private string _power_id;
        public string power_id
        {
            set { _power_id = value; }
            get { return _power_id; }
        }
        private decimal? _cost_prc;
        public decimal? cost_prc
        {
            set { _cost_prc = value; }
            get { return _cost_prc; }
        }
        private decimal? _cost_amt;
        public decimal? cost_amt
        {
            set { _cost_amt = value; }
            get { return _cost_amt; }
        }
        private string _sale_memo;
        public string sale_memo
        {
            set { _sale_memo = value; }
            get { return _sale_memo; }
        }
        private string _is_itemcs;
        public string is_itemcs
        {
            set { _is_itemcs = value; }
            get { return _is_itemcs; }
        }
        private string _is_print;
        public string is_print
        {
            set { _is_print = value; }
            get { return _is_print; }
        }

        /// <summary>
        /// Starts null, so callers must assign a new List before adding entries. Under binary
        /// serialization, each element's type must itself be serializable, or serializing the whole
        /// line fails.
        /// </summary>
        private List<DBModel.pos_detailcs> _detailcss;
        /// <summary>
        /// 条码档案信息
        /// </summary>
        public List<DBModel.pos_detailcs> detailcss
        {
            get { return _detailcss; }
            set { _detailcss = value; }
        }

        /// <summary>
        /// pack_no is a plain int that reads 0 when unset, while item_size is a string that starts
        /// null. The two are not linked.
        /// </summary>
        private int _pack_no;
        /// <summary>
        /// 第一规格
        /// </summary>
        public int pack_no
        {
            get { return _pack_no; }
            set { _pack_no = value; }
        }
        private string _item_size;
        /// <summary>
        /// 第二规格
        /// </summary>
        public string item_size
        {
            get { return _item_size; }
            set { _item_size = value; }
        }


        /// <summary>
        /// Both colour codes start as the string "0", the same default fh_detail uses for its own
        /// color_no and cm_no, so lines from either class agree on that default.
        /// </summary>
        private string _color_no = "0";//0非彩色商品
        public string color_no
        {
            set { _color_no = value; }
            get { return _color_no; }
        }
        private string _cm_no = "0";//0非彩色商品
        public string cm_no
        {
            set { _cm_no = value; }
            get { return _cm_no; }
        }

        /// <summary>
        /// is_integral and vip_integral are set independently, and neither setter touches the
        /// other.
        /// </summary>
        private string _is_integral;
        /// <summary>
        /// 商品积分扣暂时不用
        /// </summary>
        public string is_integral
        {
            set { _is_integral = value; }
            get { return _is_integral; }
        }

        private string _branch_no;
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        private string _vip_no;
        public string vip_no
        {
            set { _vip_no = value; }
            get { return _vip_no; }
        }
        private string _counter_code;
        public string counter_code
        {
            set { _counter_code = value; }
            get { return _counter_code; }
        }
        private string _batch_no;
        public string batch_no
        {
            set { _batch_no = value; }
            get { return _batch_no; }
        }
        /// <summary>
        /// valid_date and birth_date are nullable DateTime values that start null. Unlike the date
        /// strings in vip_infoResult, they hold typed dates, so no parsing is involved.
        /// </summary>
        private DateTime? _valid_date;
        public DateTime? valid_date
        {
            set { _valid_date = value; }
            get { return _valid_date; }
        }
        private DateTime? _birth_date;
        public DateTime? birth_date
        {
            set { _birth_date = value; }
            get { return _birth_date; }
        }
        /// <summary>
        /// cl_flag and pub_flag3 are free strings that start null, and their setters accept any
        /// value.
        /// </summary>
        private string _cl_flag;
        public string cl_flag
        {
            set { _cl_flag = value; }
            get { return _cl_flag; }
        }
        private string _pub_flag3;
        public string pub_flag3
        {
            set { _pub_flag3 = value; }
            get { return _pub_flag3; }
        }
    }
}
