/*
 * Describes one detail line of a sheet: item names and numbers, quantity, original and real prices
 * and amounts, promotion data, costs, margin, units and flags, plus a list of linked pos_detailcs
 * items. It is a plain serializable data holder with no logic; no property computes another, so
 * org_amt and real_amt are not derived from sub_qty and the prices here, and whatever fills the
 * object must keep them consistent. Most decimal members start at 0 rather than null.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DMSFrame.Entity.Attributes;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Printer.Model
{
    /// <summary>
    /// For formatters that honour Serializable, the whole object including detailcss is written,
    /// which also needs pos_detailcs to be serializable whenever the list is not null.
    /// </summary>
    [Serializable()]
    public class pos_detail
    {
        /// <summary>
        /// softid is a string here, while pos_master declares softid as int?, so a value moved
        /// between them needs converting.
        /// </summary>
        private string _softid;
        /// <summary>
        /// softid
        /// </summary>
        public string softid
        {
            get { return _softid; }
            set { _softid = value; }
        }


        private string _sheet_no;
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        private string _item_name;
        /// <summary>
        /// 商品标注名称
        /// </summary>
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }

        private string _item_subno;
        /// <summary>
        /// 商品明细货号
        /// </summary>
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }

        /// <summary>
        /// Initialised to 0, so a new line reads 0 until set; since the type is decimal? a caller
        /// can still assign null, and readers must allow for that.
        /// </summary>
        private decimal? _sub_qty = 0;
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal? sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }

        private decimal? _org_prc = 0;
        /// <summary>
        /// 原价
        /// </summary>
        public decimal? org_prc
        {
            get { return _org_prc; }
            set { _org_prc = value; }
        }

        /// <summary>
        /// real_prc, like the other price and amount members, is kept as given: no rounding, sign
        /// check or link to org_prc is applied.
        /// </summary>
        private decimal? _real_prc = 0;
        /// <summary>
        /// 实销价
        /// </summary>
        public decimal? real_prc
        {
            get { return _real_prc; }
            set { _real_prc = value; }
        }

        private decimal? _org_amt = 0;
        /// <summary>
        /// 原价金额
        /// </summary>
        public decimal? org_amt
        {
            get { return _org_amt; }
            set { _org_amt = value; }
        }

        private decimal? _real_amt = 0;
        /// <summary>
        /// 实销金额
        /// </summary>
        public decimal? real_amt
        {
            get { return _real_amt; }
            set { _real_amt = value; }
        }

        /// <summary>
        /// spec_type is a free string; the values listed in the comment are not enforced, and an
        /// empty value is accepted.
        /// </summary>
        private string _spec_type;
        /// <summary>
        /// 促销类型‘’，‘打折’，‘折扣’，‘满赠’，‘限价’，‘免税’
        /// </summary>
        public string spec_type
        {
            get { return _spec_type; }
            set { _spec_type = value; }
        }

        private string _spec_sheet;
        /// <summary>
        /// 促销活动单号
        /// </summary>
        public string spec_sheet
        {
            get { return _spec_sheet; }
            set { _spec_sheet = value; }
        }

        private decimal? _vip_integral = 0;
        /// <summary>
        /// 会员积分
        /// </summary>
        public decimal? vip_integral
        {
            get { return _vip_integral; }
            set { _vip_integral = value; }
        }

        private string _sale_man;
        /// <summary>
        /// 导购员
        /// </summary>
        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }

        private decimal? _ml_amt = 0;
        /// <summary>
        /// 明细毛利
        /// </summary>
        public decimal? ml_amt
        {
            get { return _ml_amt; }
            set { _ml_amt = value; }
        }

        /// <summary>
        /// sheet_sort is a non-nullable int, so a line never has a null sequence number; it
        /// defaults to 0 and is not made unique here.
        /// </summary>
        private int _sheet_sort;
        /// <summary>
        /// 明细行序号
        /// </summary>
        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        private string _power_id;
        /// <summary>
        /// 店长审批导购员编号
        /// </summary>
        public string power_id
        {
            get { return _power_id; }
            set { _power_id = value; }
        }

        private decimal? _cost_prc = 0;
        /// <summary>
        /// 单位成本
        /// </summary>
        public decimal? cost_prc
        {
            get { return _cost_prc; }
            set { _cost_prc = value; }
        }

        private decimal? _cost_amt = 0;
        /// <summary>
        /// 金额成本
        /// </summary>
        public decimal? cost_amt
        {
            get { return _cost_amt; }
            set { _cost_amt = value; }
        }

        private string _sale_memo;
        /// <summary>
        /// 导购备注
        /// </summary>
        public string sale_memo
        {
            get { return _sale_memo; }
            set { _sale_memo = value; }
        }

        /// <summary>
        /// oper_date is stored as a string, unlike pos_master where it is DateTime?; no date format
        /// is parsed or checked.
        /// </summary>
        private string _oper_date;
        /// <summary>
        /// 操作日期
        /// </summary>
        public string oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        /// <summary>
        /// Nullable with no initialiser, so item_id starts as null rather than 0.
        /// </summary>
        private int? _item_id;
        /// <summary>
        /// 商品ID
        /// </summary>
        public int? item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        



        /// <summary>
        /// Only a string is held; the single-letter codes in the comment are not validated, so any
        /// text is accepted.
        /// </summary>
        private string _input_bar;
        /// <summary>
        /// 输入条码类型（S-输入前缀  C-商品编码  P-输入POP  I-条码0 B-条码1 O-条码2 A-条码3 ）
        /// </summary>
        public string input_bar
        {
            get { return _input_bar; }
            set { _input_bar = value; }
        }

        private string _sell_way;
        /// <summary>
        /// 营业类型 批发，零售，
        /// </summary>
        public string sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }

        private string _unit_type;
        /// <summary>
        /// 单位类型
        /// </summary>
        public string unit_type
        {
            get { return _unit_type; }
            set { _unit_type = value; }
        }

        private string _unit_no;
        /// <summary>
        /// 单位名称
        /// </summary>
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }

        /// <summary>
        /// Starts at 1 rather than 0, so a new line has a pack count of 1 until set.
        /// </summary>
        private decimal? _unit_pack=1;
        /// <summary>
        /// 箱含数
        /// </summary>
        public decimal? unit_pack
        {
            get { return _unit_pack; }
            set { _unit_pack = value; }
        }

        private decimal? _integral_rate;
        /// <summary>
        /// integral_rate has no initialiser, so unlike vip_integral it starts as null.
        /// </summary>
        public decimal? integral_rate
        {
            get { return _integral_rate; }
            set { _integral_rate = value; }
        }

        private string _is_print;
        /// <summary>
        /// is_print and is_itemcs are strings, not bools; whatever flag text a caller sets is kept
        /// unchanged.
        /// </summary>
        public string is_print
        {
           get { return _is_print;}
           set { _is_print = value;}
        }
        /// <summary>
        /// 是否含有关联商品
        /// </summary>
        private string _is_itemcs;
        public string is_itemcs
        {
            get{return _is_itemcs;}
            set{_is_itemcs=value;}
        }
        /// <summary>
        /// 明细关联的搭配商品
        /// </summary>
        private List<pos_detailcs> _detailcss;
        /// <summary>
        /// detailcss is null until assigned; callers must create the list before adding linked
        /// items, and nothing here ties it to is_itemcs.
        /// </summary>
        public List<pos_detailcs> detailcss
        {
            get{return _detailcss;}
            set{_detailcss=value;}
        }
        
    }
}
