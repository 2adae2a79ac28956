/*
 * Row type held in ReportSaleSummary.LstSaleDetailcs. It has the same sheet, branch, time, item,
 * amount, price and flag members as ReportSaleDetail, plus child_id, child_sort, cs_qty, add_range
 * and org_range. Its name member is item_nameCs, and it has no IsDetailcs. All nullable decimals,
 * including cs_qty, add_range and org_range, start at zero rather than null. softid comes from
 * SysParam.softId at construction.
 */
using System;

namespace MILELOR.Food.Model.SimpleSaleReport
{
    public class SaleDetailcs: IParam
    {
        /// <summary>
        /// Read per instance at construction.
        /// </summary>
        private int _softid = SysParam.softId;

        private string _sheet_no;

        private int? _item_id;

        /// <summary>
        /// Backs the item_nameCs property; this type exposes no member named item_name, unlike
        /// ReportSaleDetail.
        /// </summary>
        private string _item_name;

        private int _sheet_sort;

        private decimal? _sub_qty = Decimal.Zero;

        private decimal? _real_amt = Decimal.Zero;

        private decimal? _real_prc = Decimal.Zero;

        private decimal? _add_amt = Decimal.Zero;

        private string _parent_no;

        private string _many_flag;

        /// <summary>
        /// No default, so itemcs_flag reads null until assigned, as in ReportSaleDetail.
        /// </summary>
        private string _itemcs_flag;

        /// <summary>
        /// child_id and child_sort are non-nullable ints, so both default to 0.
        /// </summary>
        private int _child_id;

        /// <summary>
        /// cs_qty, add_range and org_range start at zero; setting null is stored as null.
        /// </summary>
        private decimal? _cs_qty = Decimal.Zero;

        private decimal? _add_range = Decimal.Zero;

        private int _child_sort;

        private decimal? _org_range = Decimal.Zero;

        private string _is_itemcs;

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

        /// <summary>
        /// 商品名称（算上了套菜的名称）
        /// </summary>
        public string item_nameCs
        {
            get { return _item_name; }
            set { _item_name = value; }
        }

        /// <summary>
        /// An independent auto-property; it does not read or write _item_name.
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

        /// <summary>
        /// Backed by _real_prc, which starts at zero.
        /// </summary>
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
        /// is_itemcs, many_flag and itemcs_flag pass values through unchanged, with no blank
        /// handling.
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
        public int child_id
        {
            get { return _child_id; }
            set { _child_id = value; }
        }

        public decimal? cs_qty
        {
            get { return _cs_qty; }
            set { _cs_qty = value; }
        }

        public decimal? add_range
        {
            get { return _add_range; }
            set { _add_range = value; }
        }

        public int child_sort
        {
            get { return _child_sort; }
            set { _child_sort = value; }
        }

        public decimal? org_range
        {
            get { return _org_range; }
            set { _org_range = value; }
        }
    }
}
