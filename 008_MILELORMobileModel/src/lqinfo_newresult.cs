/*
 * Carries one coupon as a flat data record: scalar properties for its number, type, status,
 * validity dates, amounts and its issue, cancel and lock details, followed by nine lists of
 * restriction conditions. Every property is a get/set pair over a private field with no logic, so
 * values are neither checked nor related to one another. The condition lists start as null and are
 * filled only by whoever builds the object; two of their element types are lq_limitbrandname and
 * lq_limitseason. System supplies DateTime and System.Collections.Generic supplies List.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 优惠券实体Model
    /// </summary>
    public class lqInfo_NewResult
    {
        /// <summary>
        /// 券号
        /// </summary>		
        private string _lq_no;
        public string lq_no
        {
            get { return _lq_no; }
            set { _lq_no = value; }
        }
        /// <summary>
        /// 属性值
        /// </summary>		
        private string _lqat_no;
        /// <summary>
        /// Shares its name with the lqat_no property on the condition classes, which is the visible
        /// way to tie condition records to this coupon; this class never fills or filters its lists
        /// by this value.
        /// </summary>
        public string lqat_no
        {
            get { return _lqat_no; }
            set { _lqat_no = value; }
        }
        /// <summary>
        /// 类型
        /// </summary>		
        private string _lq_type;
        public string lq_type
        {
            get { return _lq_type; }
            set { _lq_type = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>		
        private string _lq_name;
        public string lq_name
        {
            get { return _lq_name; }
            set { _lq_name = value; }
        }
        private string _elec_flag;
        public string elec_flag
        {
            get { return _elec_flag; }
            set { _elec_flag = value; }
        }
        /// <summary>
        /// 特殊标志
        /// </summary>		
        private string _special_flag;
        public string special_flag
        {
            get { return _special_flag; }
            set { _special_flag = value; }
        }
        /// <summary>
        /// 券状态
        /// </summary>		
        private string _lq_status;
        public string lq_status
        {
            get { return _lq_status; }
            set { _lq_status = value; }
        }
        private string _valid_flag;
        public string valid_flag
        {
            get { return _valid_flag; }
            set { _valid_flag = value; }
        }
        /// <summary>
        /// Nullable, so a coupon with no start date reads as null rather than DateTime.MinValue;
        /// the setters do not require start_date to fall before end_date.
        /// </summary>
        private DateTime? _start_date;
        public DateTime? start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }
        private DateTime? _end_date;
        public DateTime? end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }
        private string _limit_type;
        public string limit_type
        {
            get { return _limit_type; }
            set { _limit_type = value; }
        }
        private string _limit_type_no;
        public string limit_type_no
        {
            get { return _limit_type_no; }
            set { _limit_type_no = value; }
        }
        private string _lq_attr;
        public string lq_attr
        {
            get { return _lq_attr; }
            set { _lq_attr = value; }
        }
        /// <summary>
        /// Non-nullable decimal, so an unset value reads as 0 and cannot be told apart from a value
        /// deliberately set to zero; compare min_amt, which reads null until set.
        /// </summary>
        private decimal _lq_value;
        public decimal lq_value
        {
            get { return _lq_value; }
            set { _lq_value = value; }
        }
        /// <summary>
        /// Also non-nullable: a new object has low_amt 0, which looks the same as a threshold
        /// explicitly set to zero.
        /// </summary>
        private decimal _low_amt;
        public decimal low_amt
        {
            get { return _low_amt; }
            set { _low_amt = value; }
        }
        /// <summary>
        /// Plain int defaulting to 0, so an unassigned limit and an explicit limit of zero are the
        /// same value to any reader.
        /// </summary>
        private int _limit_nums;
        public int limit_nums
        {
            get { return _limit_nums; }
            set { _limit_nums = value; }
        }
        private string _alone_flag;
        public string alone_flag
        {
            get { return _alone_flag; }
            set { _alone_flag = value; }
        }
        private string _sale_flowno;
        public string sale_flowno
        {
            get { return _sale_flowno; }
            set { _sale_flowno = value; }
        }
        /// <summary>
        /// Like the other dates here it is nullable, so a record can leave it null; the class does
        /// not order the sale, create, publish, cancel and lock dates against one another.
        /// </summary>
        private DateTime? _sale_date;
        public DateTime? sale_date
        {
            get { return _sale_date; }
            set { _sale_date = value; }
        }
        private string _create_branch;
        public string create_branch
        {
            get { return _create_branch; }
            set { _create_branch = value; }
        }
        private DateTime? _create_date;
        public DateTime? create_date
        {
            get { return _create_date; }
            set { _create_date = value; }
        }
        private string _create_man;
        public string create_man
        {
            get { return _create_man; }
            set { _create_man = value; }
        }
        private string _pub_branch;
        public string pub_branch
        {
            get { return _pub_branch; }
            set { _pub_branch = value; }
        }
        private DateTime? _pub_date;
        public DateTime? pub_date
        {
            get { return _pub_date; }
            set { _pub_date = value; }
        }
        private string _pub_man;
        public string pub_man
        {
            get { return _pub_man; }
            set { _pub_man = value; }
        }
        private string _pub_type;
        public string pub_type
        {
            get { return _pub_type; }
            set { _pub_type = value; }
        }
        private string _pub_memo;
        public string pub_memo
        {
            get { return _pub_memo; }
            set { _pub_memo = value; }
        }
        private DateTime? _cancel_date;
        public DateTime? cancel_date
        {
            get { return _cancel_date; }
            set { _cancel_date = value; }
        }
        private string _cancel_branch;
        public string cancel_branch
        {
            get { return _cancel_branch; }
            set { _cancel_branch = value; }
        }
        private string _cancel_man;
        public string cancel_man
        {
            get { return _cancel_man; }
            set { _cancel_man = value; }
        }
        private string _pseudocode;
        public string pseudocode
        {
            get { return _pseudocode; }
            set { _pseudocode = value; }
        }
        private string _barcode;
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
        private string _viparea_no;
        public string viparea_no
        {
            get { return _viparea_no; }
            set { _viparea_no = value; }
        }
        private DateTime? _lock_date;
        public DateTime? lock_date
        {
            get { return _lock_date; }
            set { _lock_date = value; }
        }
        private string _lock_str;
        public string lock_str
        {
            get { return _lock_str; }
            set { _lock_str = value; }
        }
        private string _wx_memo;
        public string wx_memo
        {
            get { return _wx_memo; }
            set { _wx_memo = value; }
        }
        private string _is_rand;
        public string is_rand
        {
            get { return _is_rand; }
            set { _is_rand = value; }
        }
        /// <summary>
        /// Nullable decimal, so null means no value was supplied; for example a new object has
        /// min_amt null while low_amt is 0.
        /// </summary>
        private decimal? _min_amt;
        public decimal? min_amt
        {
            get { return _min_amt; }
            set { _min_amt = value; }
        }
        /// <summary>
        /// No relation to min_amt is enforced: max_amt may hold a smaller number than min_amt, or
        /// one may be null while the other holds a value.
        /// </summary>
        private decimal? _max_amt;
        public decimal? max_amt
        {
            get { return _max_amt; }
            set { _max_amt = value; }
        }
        /// <summary>
        /// 限制数量类型 1:购买数量 2:实付数量
        /// </summary>		
        private string _limit_qty_type;
        /// <summary>
        /// Held as a string, so the two kinds are the texts "1" and "2"; for example limit_qty_type
        /// "2" with limit_qty 3 describes a limit of 3 on the paid quantity.
        /// </summary>
        public string limit_qty_type
        {
            get { return _limit_qty_type; }
            set { _limit_qty_type = value; }
        }
        /// <summary>
        /// 限制数量
        /// </summary>		
        private decimal? _limit_qty;
        /// <summary>
        /// Nullable and decimal rather than int, so fractional quantities can be stored and null
        /// stays distinct from 0; nothing ties it to limit_qty_type being set.
        /// </summary>
        public decimal? limit_qty
        {
            get { return _limit_qty; }
            set { _limit_qty = value; }
        }
        /// <summary>
        /// 限制方式名称
        /// </summary>		
        private string _lqat_name;
        public string lqat_name
        {
            get { return _lqat_name; }
            set { _lqat_name = value; }
        }




        /// <summary>
        /// 指定商品/商品分类条件List
        /// </summary>
        private List<lq_limititem> _limitItemList;
        /// <summary>
        /// Starts as null, not as an empty list, so code that adds to or iterates any of the nine
        /// condition lists has to create or null-check it first.
        /// </summary>
        public List<lq_limititem> limitItemList
        {
            get { return _limitItemList; }
            set { _limitItemList = value; }
        }

        /// <summary>
        /// 指定品牌线条件List
        /// </summary>
        private List<lq_limitcls> _limitClsList;
        public List<lq_limitcls> limitClsList
        {
            get { return _limitClsList; }
            set { _limitClsList = value; }
        }

        /// <summary>
        /// 指定品牌条件List
        /// </summary>
        private List<lq_limitbrand> _limitBrandList;
        public List<lq_limitbrand> limitBrandList
        {
            get { return _limitBrandList; }
            set { _limitBrandList = value; }
        }

        /// <summary>
        /// 指定自定义品牌条件List
        /// </summary>
        private List<lq_limitbrandname> _limitBrandnameList;
        /// <summary>
        /// Each element carries its own lqat_no and a "0" or "1" flag, so one coupon can list
        /// several custom brands, some flagged as matching and some as not.
        /// </summary>
        public List<lq_limitbrandname> limitBrandnameList
        {
            get { return _limitBrandnameList; }
            set { _limitBrandnameList = value; }
        }
        /// <summary>
        /// 指定季节条件List
        /// </summary>
        private List<lq_limitseason> _limitSeasonList;
        /// <summary>
        /// Elements have the same shape as the custom-brand list, with item_season in place of
        /// item_brandname.
        /// </summary>
        public List<lq_limitseason> limitSeasonList
        {
            get { return _limitSeasonList; }
            set { _limitSeasonList = value; }
        }

        /// <summary>
        /// 指定年份条件List
        /// </summary>
        private List<lq_limityear> _limitYearList;
        public List<lq_limityear> limitYearList
        {
            get { return _limitYearList; }
            set { _limitYearList = value; }
        }

        /// <summary>
        /// 指定供应商条件List
        /// </summary>
        private List<lq_limitsup> _limitSupList;
        public List<lq_limitsup> limitSupList
        {
            get { return _limitSupList; }
            set { _limitSupList = value; }
        }

        /// <summary>
        /// 指定专柜条件List
        /// </summary>
        private List<lq_limitzg> _limitZgList;
        public List<lq_limitzg> limitZgList
        {
            get { return _limitZgList; }
            set { _limitZgList = value; }
        }

        /// <summary>
        /// 指定楼层条件List
        /// </summary>
        private List<lq_limitstorey> _limitStoreyList;
        public List<lq_limitstorey> limitStoreyList
        {
            get { return _limitStoreyList; }
            // The getter returns the stored list reference itself, so a caller that adds or
            // removes elements changes this coupon's conditions directly; the same holds for every
            // list property above.
            set { _limitStoreyList = value; }
        }
    }
}
