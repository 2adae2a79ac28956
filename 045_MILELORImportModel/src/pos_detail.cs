/*
 * Describes one detail row held in saleUpdata.detail as a serializable record of item, quantity,
 * price, amount and cost values with no logic of its own. Every decimal field is nullable, and
 * each starts at 0 except unit_pack, which starts at 1, and integral_rate, which starts as null.
 * Non-nullable ints such as sheet_sort, pack_no, color_id and cm_id read as 0 until set, while the
 * strings start as null.
 */
using System;
using MILELOR.Utility;

namespace MILELOR.Import.Model
{
    [Serializable]
    public class pos_detail
    {
        /// <summary>
        /// softid is a string here, while bi_branch and Sys_systemParam use int, so code moving
        /// values between these types has to convert; for example, int.Parse("12") gives 12.
        /// </summary>
        private string _softid;
        public string softid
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
        private string _item_name;
        public string item_name
        {
            set { _item_name = value; }
            get { return _item_name; }
        }
        private string _item_subno;
        public string item_subno
        {
            set { _item_subno = value; }
            get { return _item_subno; }
        }
        /// <summary>
        /// Initializing to 0 means lifted arithmetic on a new row yields numbers: sub_qty *
        /// real_prc gives 0 * 0 = 0 instead of null. Assigning null later makes such expressions
        /// null again.
        /// </summary>
        private decimal? _sub_qty = 0;
        public decimal? sub_qty
        {
            set { _sub_qty = value; }
            get { return _sub_qty; }
        }
        private decimal? _org_prc = 0;
        public decimal? org_prc
        {
            set { _org_prc = value; }
            get { return _org_prc; }
        }
        private decimal? _real_prc = 0;
        public decimal? real_prc
        {
            set { _real_prc = value; }
            get { return _real_prc; }
        }
        private decimal? _org_amt = 0;
        public decimal? org_amt
        {
            set { _org_amt = value; }
            get { return _org_amt; }
        }
        private decimal? _real_amt = 0;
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
        private decimal? _vip_integral = 0;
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
        private decimal? _ml_amt = 0;
        public decimal? ml_amt
        {
            set { _ml_amt = value; }
            get { return _ml_amt; }
        }
        /// <summary>
        /// sheet_sort is a plain int, so it cannot be null and starts at 0; two rows left unset
        /// share the same value, 0.
        /// </summary>
        private int _sheet_sort;
        public int sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        private string _power_id;
        public string power_id
        {
            set { _power_id = value; }
            get { return _power_id; }
        }
        private decimal? _cost_prc = 0;
        public decimal? cost_prc
        {
            set { _cost_prc = value; }
            get { return _cost_prc; }
        }
        private decimal? _cost_amt = 0;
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
        /// <summary>
        /// oper_date is held as text, not DateTime, so no format is enforced here and any date
        /// comparison needs parsing first; vip_flowParam.oper_date, by contrast, is DateTime?.
        /// </summary>
        private string _oper_date;
        public string oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// item_id is int? and starts as null, unlike the int fields color_id and cm_id further
        /// down, which start at 0.
        /// </summary>
        private int? _item_id;
        public int? item_id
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
        /// <summary>
        /// unit_pack is the only field initialized to 1, so a row built without setting it reads 1,
        /// not 0.
        /// </summary>
        private decimal? _unit_pack = 1;
        public decimal? unit_pack
        {
            set { _unit_pack = value; }
            get { return _unit_pack; }
        }
        /// <summary>
        /// integral_rate has no initializer, so it starts as null, and any lifted arithmetic with
        /// it is null too: real_amt * integral_rate on a new row gives 0 * null = null, not 0.
        /// </summary>
        private decimal? _integral_rate;
        public decimal? integral_rate
        {
            get { return _integral_rate; }
            set { _integral_rate = value; }
        }
        private string _is_print;
        public string is_print
        {
            get { return _is_print; }
            set { _is_print = value; }
        }
        private string _is_itemcs;
        public string is_itemcs
        {
            get { return _is_itemcs; }
            set { _is_itemcs = value; }
        }
        private string _item_flag;
        public string item_flag
        {
            get { return _item_flag; }
            set { _item_flag = value; }
        }
        private int _pack_no;
        public int pack_no
        {
            get { return _pack_no; }
            set { _pack_no = value; }
        }
        private string _item_size;
        public string item_size
        {
            get { return _item_size; }
            set { _item_size = value; }
        }
        private string _cls_no;
        public string cls_no
        {
            get { return _cls_no; }
            set { _cls_no = value; }
        }
        /// <summary>
        /// color_id and cm_id are ints starting at 0, while color_name and cm_name are separate
        /// strings starting as null; nothing here keeps each id and its name in step.
        /// </summary>
        private int _color_id;
        public int color_id
        {
            set { _color_id = value; }
            get { return _color_id; }
        }
        private int _cm_id;
        public int cm_id
        {
            set { _cm_id = value; }
            get { return _cm_id; }
        }
        private string _color_name;
        public string color_name
        {
            set { _color_name = value; }
            get { return _color_name; }
        }
        private string _cm_name;
        public string cm_name
        {
            set { _cm_name = value; }
            get { return _cm_name; }
        }
        /// <summary>
        /// add_amt follows the same rule as the other amounts: it is nullable, but it is 0 on a new
        /// row.
        /// </summary>
        private decimal? _add_amt = 0;
        public decimal? add_amt
        {
            set { _add_amt = value; }
            get { return _add_amt; }
        }
    }
}
