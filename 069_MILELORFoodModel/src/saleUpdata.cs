/*
 * Data models for a food point-of-sale system's uploads: saleUpdata gathers one sale sheet's
 * master, detail, payment, taste, desk and deposit rows, and dealUpdata gathers deal and deal-flow
 * rows. upTableDesc describes one table to send, defaulting to all fields and to sheet_no as key.
 * Most row classes take softid, and pos_deal also branch_no, from SysParam when constructed.
 * Detail lines hold sub-dish rows (pos_detailcs), and the pricing helpers on both classes total
 * taste add-ons from a flat taste list, matched on sheet_no, a sort number and an item id.
 */
using System;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Food;
using MILELOR.Food.Model;
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 销售表
    /// </summary>
    public class saleUpdata : updata
    {
        /// <summary>
        /// Sheet number for the whole bundle; each row object also has its own sheet_no, and these
        /// properties neither copy nor compare it, so whoever fills the bundle sets both.
        /// </summary>
        public string sheet_no
        {
            get;set;
        }
        public pos_master master
        {
            get;set;
        }
        /// <summary>
        /// Detail lines of the sheet; pos_detail.GetTasteAddRange matches entries of the tastes
        /// list to a line by sheet_no, sheet_sort and item_id.
        /// </summary>
        public List<pos_detail> detail
        {
            get;set;
        }
        public List<pos_pay> pay
        {
            get;set;
        }
        /// <summary>
        /// One flat list of tastes for all lines of the sheet; the price helpers filter it per line
        /// or sub-dish instead of each line holding its own tastes.
        /// </summary>
        public List<pos_detailtaste> tastes
        {
            get;set;
        }

        public List<pos_saledesk> saledesk
        {
            get;set;
        }

        public List<pos_deposit> deposit
        {
            get;set;
        }


     }

    /// <summary>
    /// Bundle for deal records: deals holds pos_deal rows and flows holds pos_dealflow rows, both
    /// keyed by deal_no.
    /// </summary>
    public class dealUpdata : updata
    {
        public List<pos_deal> deals
        {
            get;set;
        }
        public List<pos_dealflow> flows
        {
            get;set;
        }
    }

    /// <summary>
    /// miUpdata, moUpdata, pdUpdata, bnUpdata and posUpdata add no members, so they differ from
    /// updata only by their type.
    /// </summary>
    public class miUpdata : updata
    {

    }

    public class moUpdata : updata
    {

    }

    public class pdUpdata : updata
    { 
    
    }
    public class bnUpdata : updata
    {

    }

    public class posUpdata : updata
    {

    }

    /// <summary>
    /// Describes one table for an upload: its name, field list, filter, key and related settings;
    /// it holds values only and runs no query itself.
    /// </summary>
    public class upTableDesc
    {
        /// <summary>
        /// Defaults to "*", so a description that never sets Fields selects every column.
        /// </summary>
        private string fields = "*";
        /// <summary>
        /// Defaults to "sheet_no", the key name used by the sale sheet rows in this namespace;
        /// tables keyed otherwise must set PrimaryKey.
        /// </summary>
        private string _primaryKey = "sheet_no";
        public string TableName{ get; set; }

        public int LocalChange{ get; set; }


        public string Fields{
            get{
                return fields;
            }
            set {
                fields = value;
            }
        }

        public int Count{ get; set; }

        public string sWhere{ get; set; }

        public bool isMaster{ get; set; }

        public FinishType FinishOper{ get; set; }

        public string PrimaryKey
        {
            get
            {
                return _primaryKey;
            }
            set
            {
                _primaryKey = value;
            }
        }

        public string size{ get; set; }
    }

    /// <summary>
    /// Serializable record of one deal flow; amounts start at zero and coin_rate at one, so a new
    /// row contributes nothing until amounts are set.
    /// </summary>
    [Serializable]
    public class pos_dealflow : IParam
    {
        /// <summary>
        /// Copied from SysParam.softId when the object is built; later changes to SysParam do not
        /// reach objects that already exist.
        /// </summary>
        private int _softid=SysParam.softId;
        private string _deal_no;
        private string _app_type;
        /// <summary>
        /// Starts at Decimal.One, so an amount multiplied by coin_rate stays unchanged unless a
        /// rate is set.
        /// </summary>
        private Nullable<decimal> _coin_rate = Decimal.One;
        private string _pay_way;
        private Nullable<decimal> _fini_amt = Decimal.Zero;
        private Nullable<decimal> _up_amt = Decimal.Zero;
        private string _branch_jg;
        private string _jh;
        private string _work_no;
        private string _oper_id;
        private DateTime? _start_time;
        private DateTime? _end_time;
        private string _up_flag;
        private DateTime? _jxc_date;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string deal_no
        {
            get { return _deal_no; }
            set { _deal_no = value; }
        }

        public string app_type
        {
            get { return _app_type; }
            set { _app_type = value; }
        }

        public Nullable<decimal> coin_rate
        {
            get { return _coin_rate; }
            set { _coin_rate = value; }
        }

        public string pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }

        public Nullable<decimal> fini_amt
        {
            get { return _fini_amt; }
            set { _fini_amt = value; }
        }

        public Nullable<decimal> up_amt
        {
            get { return _up_amt; }
            set { _up_amt = value; }
        }

        public string branch_jg
        {
            get { return _branch_jg; }
            set { _branch_jg = value; }
        }

        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }

        public string work_no
        {
            get { return _work_no; }
            set { _work_no = value; }
        }

        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        public DateTime? start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }

        public DateTime? end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }

        public string up_flag
        {
            get { return _up_flag; }
            set { _up_flag = value; }
        }

        public DateTime? jxc_date
        {
            get { return _jxc_date; }
            set { _jxc_date = value; }
        }
    }

    /// <summary>
    /// One deal record keyed by deal_no; branch_no and softid are taken from SysParam at
    /// construction and work_amt starts at zero.
    /// </summary>
    public class pos_deal : IParam
    {
        private int _softid = SysParam.softId;
        private string _deal_no;
        private string _jh_no;
        /// <summary>
        /// Taken from SysParam.BranchNo when the object is built; setting the property overrides it
        /// for this row only.
        /// </summary>
        private string _branch_no = SysParam.BranchNo;
        private string _oper_id;
        private Nullable<decimal> _work_amt = Decimal.Zero;
        private DateTime? _start_date;
        private DateTime? _end_date;
        private string _appr_flag;
        private DateTime? _appr_date;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string deal_no
        {
            get { return _deal_no; }
            set { _deal_no = value; }
        }

        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }

        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        public DateTime? start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }

        public Nullable<decimal> work_amt
        {
            get { return _work_amt; }
            set { _work_amt = value; }
        }

        public DateTime? end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }

        public string appr_flag
        {
            get { return _appr_flag; }
            set { _appr_flag = value; }
        }

        public DateTime? appr_date
        {
            get { return _appr_date; }
            set { _appr_date = value; }
        }

        /// <summary>
        /// Plain value with no backing field; nothing in this class computes it.
        /// </summary>
        public decimal CountPrice { get; set; }
    }
    /// <summary>
    /// Serializable sub-dish row under a pos_detail line (pos_detail.posDetails): sheet_no plus
    /// sheet_sort point at the parent line, and child_id with child_sort pick out the sub-item and
    /// its tastes.
    /// </summary>
    [Serializable]
    public class pos_detailcs : IParam
    {
        private int _softid = SysParam.softId;
        private string _sheet_no;
        private int _sheet_sort;
        private int _child_id;
        /// <summary>
        /// Built with the Decimal(lo, mid, hi, isNegative, scale) constructor: 100000000 at scale 8
        /// is 1.00000000, so a fresh sub-dish has cs_qty one and taste add-ons are not scaled until
        /// it changes.
        /// </summary>
        private Nullable<decimal> _cs_qty = new Decimal(100000000, 0, 0, false, 8);
        /// <summary>
        /// Zero with scale 8, so the default prints with eight decimal places.
        /// </summary>
        private Nullable<decimal> _cost_prc = new Decimal(0, 0, 0, false, 8);
        private Nullable<decimal> _add_range;
        private int _child_sort;
        private Nullable<decimal> _org_range;

        private string _input_bar;
        private string _unit_no;
        private string _post_flag;
        private DateTime? _post_time;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        /// <summary>
        /// Must equal the parent pos_detail.sheet_sort; Countadd_range and GetTasteAddRange find
        /// the parent line through this value.
        /// </summary>
        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        /// <summary>
        /// Compared with pos_detailtaste.item_id when this sub-dish's tastes are picked out.
        /// </summary>
        public int child_id
        {
            get { return _child_id; }
            set { _child_id = value; }
        }

        public Nullable<decimal> cs_qty
        {
            get { return _cs_qty; }
            set { _cs_qty = value; }
        }
        public Nullable<decimal> cost_prc
        {
            get { return _cost_prc; }
            set { _cost_prc = value; }
        }

        public Nullable<decimal> add_range
        {
            get { return _add_range; }
            set { _add_range = value; }
        }

        /// <summary>
        /// Compared with pos_detailtaste.sheet_sort, not with this row's sheet_sort, when tastes
        /// are matched to this sub-dish.
        /// </summary>
        public int child_sort
        {
            get { return _child_sort; }
            set { _child_sort = value; }
        }

        public Nullable<decimal> org_range
        {
            get { return _org_range; }
            set { _org_range = value; }
        }

        public Nullable<decimal> oldPrc { get; set; }
        public bool SaleTmpFind { get; set; }
        public string child_name { get; set; }
        public string item_subno { get; set; }
        /// <summary>
        /// The pricing helpers below read tastes from their posTastes argument, not from this list.
        /// </summary>
        public List<pos_detailtaste> detailTastes { get; set; }

        public int chg_id { get; set; }

        public string input_bar
        {
            get { return _input_bar; }
            set { _input_bar = value; }
        }

        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }

        public string post_flag
        {
            get { return _post_flag; }
            set { _post_flag = value; }
        }

        public DateTime? post_time
        {
            get { return _post_time; }
            set { _post_time = value; }
        }

        public bool isHCEdit{ get;set;}

        public string item_size{ get; set; }

        /// <summary>
        /// Starts as "0", as pos_detail.is_print does.
        /// </summary>
        private string _is_print = "0";
        public string is_print
        {
            get { return _is_print; }
            set { _is_print = value; }
        }
        public string Item_Type { get; set; }
        public string spec_type { get; set; }
        /// <summary>
        /// Plain decimal defaulting to zero, unlike the nullable pos_detail.sub_qty.
        /// </summary>
        private decimal _sub_qty = 0;
        public decimal sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }
        public decimal diffprc { get; set; }
        /// <summary>
        /// 计算增加价格
        /// 菜式增加 增加价*总分量
        /// </summary>
        /// <returns></returns>
        public decimal Countadd_range(decimal Actual_Qty, List<pos_detail> detaillist = null)
        {
            // With a detaillist, the Actual_Qty argument is ignored and the parent line's quantity
            // is used; without one, the argument is used directly.
            decimal result = 0;
            if (detaillist != null)
            {
                // List.Find returns the first line with the same sheet_sort, or null; on null the
                // result stays 0 instead of falling back to the argument.
                pos_detail detail = detaillist.Find(x => (x.sheet_sort == this.sheet_sort));
                if (detail != null)
                {
                    // Parent quantity times this sub-dish's add_range, with null add_range as 0;
                    // for example sub_qty 3 and add_range 2.5 give 7.5.
                    result = detail.Actual_Qty() * (!this.add_range.HasValue ? 0 : Convert.ToDecimal(this.add_range));
                }
            }
            else
            {
                result = Actual_Qty * (!this.add_range.HasValue ? 0 : Convert.ToDecimal(this.add_range));
            }
            return result;
        }

        /// <summary>
        /// Totals taste add-ons for this sub-dish: proportional tastes scale with quantity and
        /// cs_qty, flat ones count once; returns 0 for a null or empty taste list.
        /// </summary>
        public decimal GetTasteAddRange(List<pos_detailtaste> posTastes, decimal Actual_Qty, List<pos_detail> detaillist = null)
        {
            decimal result = 0;
            if (detaillist != null)
            {
                // A found parent line replaces the passed Actual_Qty; if no line matches, the
                // argument is kept, unlike Countadd_range, which then returns 0.
                pos_detail detail = detaillist.Find(x=>(x.sheet_sort == this.sheet_sort));
                if (detail != null)
                {
                    Actual_Qty = detail.Actual_Qty();
                }
            }
            
            if (posTastes != null && posTastes.Count > 0)
            {
                // Keeps tastes whose sheet_sort equals this child_sort, with the same sheet_no and
                // item_id equal to child_id; tastes of other sub-dishes or lines are skipped.
                List<pos_detailtaste> currentPosTaste
                       = posTastes.FindAll(x => (x.sheet_sort == this.child_sort && x.sheet_no == this.sheet_no && x.item_id == this.child_id));
                if (currentPosTaste != null && currentPosTaste.Count > 0)
                {
                    foreach (pos_detailtaste po in currentPosTaste)
                    {
                        // Only taste_type "01" adds money; tastes of any other type are passed
                        // over.
                        if (po.taste_type == "01")
                        {
                            #region MyRegion
                            // qty_dou "1" marks a proportional add-on; any other value, null
                            // included, takes the flat branch.
                            if (po.qty_dou == "1")
                            {
                                // add_range times quantity times cs_qty; for example add_range 2,
                                // quantity 3 and cs_qty 1 give 6, and cs_qty 0.5 gives 3.
                                result = result + ((!po.add_range.HasValue ? 0 : Convert.ToDecimal(po.add_range)) * Actual_Qty * Convert.ToDecimal(this.cs_qty));
                            }
                            else
                            {
                                // A flat add-on is charged once, and only for a positive quantity;
                                // with quantity 0 or below it adds nothing.
                                if (Actual_Qty > 0)
                                {
                                    result = result + (!po.add_range.HasValue ? 0 : Convert.ToDecimal(po.add_range));
                                }
                            }
                            #endregion
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Add-on for a returned quantity: Ret_Qty times add_range, with null add_range as 0; for
        /// example 2 returned at 1.5 gives 3.
        /// </summary>
        public decimal RetreatCountadd_range(decimal Ret_Qty)
        {
            decimal result = 0;
            result = Ret_Qty * (!this.add_range.HasValue ? 0 : Convert.ToDecimal(this.add_range));
            return result;
        }

        /// <summary>
        /// Return counterpart of GetTasteAddRange, using the same taste matching but only the
        /// returned quantity.
        /// </summary>
        public decimal GetRetreatTasteAddRange(List<pos_detailtaste> posTastes, decimal Ret_Qty)
        {
            decimal result = 0;
            if (posTastes != null && posTastes.Count > 0)
            {
                List<pos_detailtaste> currentPosTaste
                       = posTastes.FindAll(x => (x.sheet_sort == this.child_sort && x.sheet_no == this.sheet_no && x.item_id == this.child_id));
                if (currentPosTaste != null && currentPosTaste.Count > 0)
                {
                    foreach (pos_detailtaste po in currentPosTaste)
                    {
                        if (po.taste_type == "01")
                        {
                            // Only proportional tastes (qty_dou "1") are counted on return, so
                            // flat add-ons stay charged; for example add_range 2, Ret_Qty 1 and
                            // cs_qty 1 give 2.
                            if (po.qty_dou == "1")
                            {
                                result = result + ((!po.add_range.HasValue ? 0 : Convert.ToDecimal(po.add_range)) * Ret_Qty * Convert.ToDecimal(this.cs_qty));
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
    /// <summary>
    /// One sale detail line; amounts start at zero, unit_pack at one and several flags at "0", and
    /// posDetails holds its sub-dish rows.
    /// </summary>
    public class pos_detail
    {
        private int _softid = SysParam.softId;
        private string _sheet_no;
        private int _sheet_sort;
        /// <summary>
        /// Backed by _cls_sort, declared further down with its own comment and starting at 0.
        /// </summary>
        public int Cls_Sort
        {
            get { return _cls_sort; }
            set { _cls_sort = value; }
        }
        private DateTime? _oper_date;
        private int? _item_id;
        private string _input_bar;
        private string _sell_way;
        private string _unit_type;
        private string _unit_no;
        /// <summary>
        /// Starts at one while the other amounts start at zero, so a unit with no pack size set
        /// counts as one.
        /// </summary>
        private Nullable<decimal> _unit_pack = Decimal.One;
        /// <summary>
        /// Source of Actual_Qty(); a null here is read as quantity 0 by the pricing helpers.
        /// </summary>
        private Nullable<decimal> _sub_qty = Decimal.Zero;
        private Nullable<decimal> _org_prc = Decimal.Zero;
        private Nullable<decimal> _real_prc = Decimal.Zero;
        private Nullable<decimal> _org_amt = Decimal.Zero;
        private Nullable<decimal> _real_amt = Decimal.Zero;
        private string _spec_type;
        private string _spec_sheet;
        private Nullable<decimal> _vip_integral = Decimal.Zero;
        private string _sale_man;
        private Nullable<decimal> _ml_amt = Decimal.Zero;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _power_id=string.Empty;
        private Nullable<decimal> _cost_prc = Decimal.Zero;
        private Nullable<decimal> _cost_amt = Decimal.Zero;
        private string _sale_memo;
        private string _is_itemcs="0";
        private int _color_id;
        private int _cm_id;

        /// <summary>
        /// Unlike the other amounts, starts as null, so readers must treat a missing value
        /// themselves.
        /// </summary>
        private Nullable<decimal> _add_amt;
        private string _dr_no;
        private string _send_flag;
        private DateTime? _send_time;
        private string _send_man;
        private string _cook_man;
        private string _cookprn_flag;
        private int? _hasten_nums;
        private DateTime? _hasten_time;
        private string _post_flag;
        private DateTime? _post_time;
        private string _is_print = "0";
        private string _tmpitem_flag = "0";
        private string _tmpitem_name;
        private string _xl_flag = "0";
        /// <summary>
        /// The field initializer runs before any constructor, so Cls_Sort reads 0 until set even
        /// though the property sits higher up.
        /// </summary>
        private int _cls_sort = 0;  //入库单销售单都需要类别下下排序
        public string itemcs_flag{ get; set; }
        /// <summary>
        /// 销售状态
        /// </summary>
        public string sale_status { get; set; }
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        /// <summary>
        /// Gets or sets the oper_date
        /// </summary>
        public DateTime? oper_date
        {
            get
            { return _oper_date; }
            set
            { _oper_date = value; }

        }

        public int? item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        /// <summary>
        /// Gets or sets the input_bar
        /// </summary>
        public string input_bar
        {
            get
            { return _input_bar; }
            set
            { _input_bar = value; }

        }

        /// <summary>
        /// Gets or sets the sell_way
        /// </summary>
        public string sell_way
        {
            get
            { return _sell_way; }
            set
            { _sell_way = value; }

        }

        /// <summary>
        /// Gets or sets the unit_type
        /// </summary>
        public string unit_type
        {
            get
            { return _unit_type; }
            set
            { _unit_type = value; }

        }

        /// <summary>
        /// Gets or sets the unit_no
        /// </summary>
        public string unit_no
        {
            get
            { return _unit_no; }
            set
            { _unit_no = value; }

        }

        /// <summary>
        /// Gets or sets the unit_pack
        /// </summary>
        public Nullable<decimal> unit_pack
        {
            get
            { return _unit_pack; }
            set
            { _unit_pack = value; }

        }

        /// <summary>
        /// Gets or sets the sub_qty
        /// </summary>
        public Nullable<decimal> sub_qty
        {
            get
            { return _sub_qty; }
            set
            { _sub_qty = value; }

        }
        

        /// <summary>
        /// Gets or sets the org_prc
        /// </summary>
        public Nullable<decimal> org_prc
        {
            get
            { return _org_prc; }
            set
            { _org_prc = value; }

        }

        /// <summary>
        /// Gets or sets the real_prc
        /// </summary>
        public Nullable<decimal> real_prc
        {
            get
            { return _real_prc; }
            set
            { _real_prc = value; }

        }

        public Nullable<decimal> oldPrc { get; set; }

        /// <summary>
        /// Gets or sets the org_amt
        /// </summary>
        public Nullable<decimal> org_amt
        {
            get
            { return _org_amt; }
            set
            { _org_amt = value; }

        }

        /// <summary>
        /// Gets or sets the real_amt
        /// </summary>
        public Nullable<decimal> real_amt
        {
            get
            { return _real_amt; }
            set
            { _real_amt = value; }

        }

        /// <summary>
        /// Gets or sets the spec_type
        /// </summary>
        public string spec_type
        {
            get
            { return _spec_type; }
            set
            { _spec_type = value; }

        }

        /// <summary>
        /// Gets or sets the spec_sheet
        /// </summary>
        public string spec_sheet
        {
            get
            { return _spec_sheet; }
            set
            { _spec_sheet = value; }

        }

        /// <summary>
        /// Gets or sets the vip_integral
        /// </summary>
        public Nullable<decimal> vip_integral
        {
            get
            { return _vip_integral; }
            set
            { _vip_integral = value; }

        }

        /// <summary>
        /// Gets or sets the sale_man
        /// </summary>
        public string sale_man
        {
            get
            { return _sale_man; }
            set
            { _sale_man = value; }

        }

        /// <summary>
        /// Gets or sets the ml_amt
        /// </summary>
        public Nullable<decimal> ml_amt
        {
            get
            { return _ml_amt; }
            set
            { _ml_amt = value; }

        }

        /// <summary>
        /// Gets or sets the power_id
        /// </summary>
        public string power_id
        {
            get
            { return _power_id; }
            set
            { _power_id = value; }

        }

        /// <summary>
        /// Gets or sets the cost_prc
        /// </summary>
        public Nullable<decimal> cost_prc
        {
            get
            { return _cost_prc; }
            set
            { _cost_prc = value; }

        }

        /// <summary>
        /// Gets or sets the cost_amt
        /// </summary>
        public Nullable<decimal> cost_amt
        {
            get
            { return _cost_amt; }
            set
            { _cost_amt = value; }

        }

        /// <summary>
        /// Gets or sets the sale_memo
        /// </summary>
        public string sale_memo
        {
            get
            { return _sale_memo; }
            set
            { _sale_memo = value; }

        }
        public string is_itemcs{
            get{ return _is_itemcs; }
            set{ _is_itemcs = value; }
        }

        public Nullable<decimal> add_amt
        {
            get { return _add_amt; }
            set { _add_amt = value; }
        }
        public string dr_no
        {
            get
            { return _dr_no; }
            set
            { _dr_no = value; }
        }
        public string send_flag
        {
            get { return _send_flag; }
            set { _send_flag = value; }
        }

        public DateTime? send_time
        {
            get { return _send_time; }
            set { _send_time = value; }
        }

        public string send_man
        {
            get { return _send_man; }
            set { _send_man = value; }
        }

        public string cook_man
        {
            get { return _cook_man; }
            set { _cook_man = value; }
        }

        public string cookprn_flag
        {
            get { return _cookprn_flag; }
            set { _cookprn_flag = value; }
        }

        public int? hasten_nums
        {
            get { return _hasten_nums; }
            set { _hasten_nums = value; }
        }

        public DateTime? hasten_time
        {
            get { return _hasten_time; }
            set { _hasten_time = value; }
        }

        public string post_flag
        {
            get { return _post_flag; }
            set { _post_flag = value; }
        }

        public DateTime? post_time
        {
            get { return _post_time; }
            set { _post_time = value; }
        }

        /// <summary>
        /// isNew and isEdit are plain flags with no logic in this class; nothing here sets them.
        /// </summary>
        public bool isNew { get; set; }

        public bool isEdit
        {
            get;
            set;
        }

        /// <summary>
        /// 菜式
        /// </summary>
        public List<pos_detailcs> posDetails{get;set;}

        public int pack_no{get; set;}
        
        public string item_size{get;set;}        

        public string tmpitem_flag 
        {
            get { return _tmpitem_flag; }
            set { _tmpitem_flag = value; }
        }

        public string tmpitem_name
        {
            get { return _tmpitem_name; }
            set { _tmpitem_name = value; }
        }

        public decimal give_qty
        {
            get;set;
        }

        public decimal orgsale_qty
        {
            get;set;
        }

        public decimal ret_qty { get; set; }

        public string item_name { get; set; }

        public decimal org_sort { get; set; }

        
        /// <summary>
        /// 中菜合并
        /// </summary>
        public string give_memo { get; set; }
        public string dis_memo { get; set; }
        public string ret_memo { get; set; }

        public string item_subno { get; set; }
        public string item_flag { get; set; }
        public string item_barcode { get; set; }
        public string branch_no { get; set; }

        public string cls_no { get; set; }
        public string cls_name { get; set; }

        public string is_print
        {
            get { return _is_print; }
            set { _is_print = value; }
        }

        public string csprn_flag { get; set; }
        public string manyprn_flag { get; set; }

        public bool isHCEdit { get; set; }

        public string Item_Type { get; set; }

        public string xl_flag { get; set; }
        /// <summary>
        /// 赠送标志 0 正常 1 赠送 2 折扣
        /// </summary>
        public int give_flag { get; set; }

        public string order_man { get; set; }
        public string alone_man { get; set; }
        public int selforder_flag{ get;set; }
        public DateTime? order_time { get; set;}
        public string order_jh { get; set; }
        public bool SaleTmpFind { get; set; }

        public string sign_time { get; set; }

        public decimal discount { get; set; }
        public string zk_flag { get; set; }

        public bi_itemParam item { get; set; }

        #region 自定义函数

        /// <summary>
        /// 実点數量
        /// </summary>
        /// <returns></returns>
        public decimal Actual_Qty()
        {
            // Returns sub_qty, or 0 when it is null; both pricing helpers use it as the quantity
            // of the line.
            return !this.sub_qty.HasValue ? 0 : Convert.ToDecimal(this.sub_qty);
        }

        /// <summary>
        /// 增值子菜式价格
        /// </summary>
        /// <returns></returns>
        public decimal GetTasteAddRange(List<pos_detailtaste> posTastes, decimal Ret_qty = 0)
        {
            decimal result = 0;
            // Quantity defaults to the line's own sub_qty.
            decimal Re_Qty = Actual_Qty();
            // A non-zero Ret_qty replaces the line quantity; since 0 means no return, a return of
            // zero cannot be priced separately.
            if (Ret_qty != 0)
            {
                Re_Qty = Ret_qty;
            }
            if (posTastes != null && posTastes.Count > 0)
            {
                // Keeps tastes with the same sheet_sort, sheet_no and item_id as this line; a null
                // item_id matches no taste, because the taste's int item_id never equals null.
                List<pos_detailtaste> currentPosTaste
                      = posTastes.FindAll(x => (x.sheet_sort == this.sheet_sort && x.sheet_no == this.sheet_no && x.item_id == this.item_id));
                if (currentPosTaste != null && currentPosTaste.Count > 0)
                {
                    foreach (pos_detailtaste po in currentPosTaste)
                    {
                        #region MyRegion
                        // Only taste_type "01" adds money.
                        if (po.taste_type == "01")
                        {
                            if (po.qty_dou == "1")
                            {
                                // add_range times quantity, with no cs_qty factor unlike the
                                // sub-dish version; for example add_range 1.5 and sub_qty 2 give
                                // 3, or 1.5 with Ret_qty 1.
                                result = result + ((!po.add_range.HasValue ? 0 : Convert.ToDecimal(po.add_range)) * Re_Qty);
                            }
                            else
                            {
                                // Flat add-ons are charged once, only when pricing the whole line
                                // (Ret_qty 0) and only if Actual_Qty() is positive; on return they
                                // add nothing.
                                if (Ret_qty == 0)
                                {
                                    if (Actual_Qty() > 0)
                                    {
                                        result = result + (!po.add_range.HasValue ? 0 : Convert.ToDecimal(po.add_range));
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
            return result;
        }

        #endregion
    }
    /// <summary>
    /// Serializable taste or preparation row, linked to a line by sheet_no, sheet_sort and item_id;
    /// add_range is what the pricing helpers read.
    /// </summary>
    [Serializable]
    public class pos_detailtaste : IParam
    {
        private int _softid = SysParam.softId;
        private string _sheet_no;
        private int _sheet_sort;
        /// <summary>
        /// Identifies the taste itself; the pricing helpers do not use it for matching.
        /// </summary>
        private string _taste_no;
        /// <summary>
        /// Left null by default; the pricing helpers read null as 0.
        /// </summary>
        private Nullable<decimal> _add_range;
        private int _item_id;
        private string _taste_type;
       
        private string _qty_dou;
        private string _add_type;
        /// <summary>
        /// Starts at zero.
        /// </summary>
        private decimal _Main_csqty = 0;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        public string taste_no
        {
            get { return _taste_no; }
            set { _taste_no = value; }
        }

        public Nullable<decimal> add_range
        {
            get { return _add_range; }
            set { _add_range = value; }
        }

        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        public string teste_txt { get; set; }

        public decimal org_range { get; set; }

        public string taste_name { get; set; }
        /// <summary>
        /// 做法类型 0 是白重 1 是配料备注
        /// </summary>
        public string taste_type {
            get { return _taste_type; }
            set { _taste_type = value; }
        }
        /// <summary>
        /// 物重是否等于比例重量 0 不等 1 等于
        /// </summary>
        public string qty_dou
        {
            get { return _qty_dou; }
            set { _qty_dou = value; }
        }

        public string add_type
        {
            get { return _add_type; }
            set { _add_type = value; }
        }

        public bool isFetch
        {
            get;
            set;
        }

        public bool Discount { get; set; }

        public string sign_time { get; set; }

        /// <summary>
        /// 如果是抽了远程烹调 称重菜的变化量
        /// </summary>
        public decimal Main_csqty
        {
            get { return _Main_csqty; }
            set { _Main_csqty = value; }
        }
    }

    /// <summary>
    /// Operation log record with flow and upload ids, operator, operation type, sheet and item.
    /// </summary>
    public class pos_log : IParam
    {
        /// <summary>
        /// Taken from SysParam.softId at construction; the public softid further down is a separate
        /// nullable auto-property that does not read this field.
        /// </summary>
        private int _softid = SysParam.softId;
        private int _up_id;
        private int _flow_id;
        private string _other_flag = "0";
        private DateTime _oper_date;
        private string _jh_no;
        private string _oper_id;
        private string _power_id;
        private string _oper_type;
        private string _sheet_no;
        private int? _item_id;
        private string _oper_txt;

        public int flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }

        public int up_id
        {
            get { return _up_id; }
            set { _up_id = value; }
        }

        public string jh_no{ get; set; }

        public string oper_id{ get; set; }

        public string other_flag{ get; set; }

        public string power_id
        {
            get { return _power_id; }
            set { _power_id = value; }
        }

        public DateTime? oper_date { get; set; }

        public string oper_type
        {
            get { return _oper_type; }
            set { _oper_type = value; }
        }

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        public int? item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        public string oper_txt
        {
            get { return _oper_txt; }
            set { _oper_txt = value; }
        }
        public int? softid{ get;set;}
        public string branchno { get;set;}
    }
}
