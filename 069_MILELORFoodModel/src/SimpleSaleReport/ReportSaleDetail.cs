/*
 * Row for one sold item on a sheet, with branch, time, sheet_sort, item, quantity, amount, price,
 * add_amt, class codes and several flags. ReportSaleSummary holds a list of these beside a list of
 * SaleDetailcs rows. The nullable decimals start at zero rather than null. softid takes
 * SysParam.softId when each row is constructed.
 */
using System;

namespace MILELOR.Food.Model.SimpleSaleReport
{
    public class ReportSaleDetail : IParam
    {
        /// <summary>
        /// Read per instance at construction, so later changes to SysParam.softId leave existing
        /// rows unchanged.
        /// </summary>
        private int _softid = SysParam.softId;

        private string _sheet_no;

        private int? _item_id;
        private string _item_name;

        /// <summary>
        /// A non-nullable int, defaulting to 0.
        /// </summary>
        private int _sheet_sort;

        /// <summary>
        /// sub_qty, real_amt, Real_prc and add_amt all start at zero, so a row with unset numbers
        /// still sums as zero.
        /// </summary>
        private decimal? _sub_qty = Decimal.Zero;

        private decimal? _real_amt = Decimal.Zero;

        private decimal? _real_prc = Decimal.Zero;

        private string _parent_no;

        private decimal? _add_amt = Decimal.Zero;

        private string _is_itemcs;

        private string _many_flag;

        /// <summary>
        /// No default, so itemcs_flag reads null until set, unlike the "0" default and blank
        /// handling in ReportReturnDetail.
        /// </summary>
        private string _itemcs_flag ;
        /// <summary>
        /// IsDetailcs starts as "0" and is returned as stored; setting null reads back null.
        /// </summary>
        private string _IsDetailcs = "0";



        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string branch_jg { get; set; }

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        /// <summary>
        /// Non-nullable, so an unset oper_date is DateTime.MinValue.
        /// </summary>
        public DateTime oper_date { get; set; }

        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        public int? item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }

        /// <summary>
        /// An auto-property, independent of item_name's backing field.
        /// </summary>
        public string tmpitem_name { get; set; }

        public decimal? sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }

        public decimal? real_amt
        {
            get { return _real_amt; }
            set { _real_amt = value; }
        }

        public decimal? Real_prc
        {
            get { return _real_prc; }
            set { _real_prc = value; }
        }

        public decimal? add_amt
        {
            get { return _add_amt; }
            set { _add_amt = value; }
        }

        /// <summary>
        /// is_itemcs, many_flag and itemcs_flag are plain pass-through strings with no defaults or
        /// checks.
        /// </summary>
        public string is_itemcs
        {
            get
            {
                return _is_itemcs;
            }
            set
            {
                _is_itemcs = value;
            }
        }

        public string many_flag
        {
            get
            {
                return _many_flag;
            }
            set
            {
                _many_flag = value;
            }
        }

        public string itemcs_flag
        {
            get
            {
                return _itemcs_flag;
            }
            set
            {
                _itemcs_flag = value;
            }
        }

        /// <summary>
        /// 大类编号
        /// </summary>
        public string cls_no { get; set; }
        /// <summary>
        /// 大类名称
        /// </summary>
        public string cls_name { get; set; }
        /// <summary>
        /// 小类编号
        /// </summary>
        public string cs_cls_no { get; set; }
        /// <summary>
        /// 小类名称
        /// </summary>
        public string cs_cls_name { get; set; }
        /// <summary>
        /// 是否需要套菜信息
        /// </summary>
        public string IsDetailcs
        {
            get { return _IsDetailcs; }
            set { _IsDetailcs = value; }
        }
    }
}
