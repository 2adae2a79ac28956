/*
 * Models a dish-out print sheet as a master row and child rows. pos_printdetail is one sheet line
 * keyed by sheet_no and sheet_sort, with printer, item, number of copies and print type. Its
 * detailcs list holds pos_printdetailcs rows, which carry the same sheet_no and sheet_sort fields
 * plus child_sort, child_id and child_name. In both classes print_flag starts as "0" and
 * create_date as the local time at construction, while print_date stays null until set.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 出菜单主表，也为预打印主表
    /// </summary>
    public class pos_printdetail
    {
        /// <summary>
        /// Copied from SysParam once, when the instance is built.
        /// </summary>
        private int _softid = SysParam.softId;
        private string _sheet_no;
        private int _sheet_sort;
        private string _print_id;//打印机编码
        /// <summary>
        /// Every new instance starts with the text "0"; pos_printdetailcs uses the same default.
        /// </summary>
        private string _print_flag = "0";
        private string _cb_no;
        /// <summary>
        /// Set to the local DateTime.Now at construction, so two instances built at different
        /// moments get different values. A serializer that assigns create_date after construction
        /// replaces it.
        /// </summary>
        private DateTime? _create_date=DateTime.Now;
        private DateTime? _print_date;//打印时间
        private string _print_memo;
        private int? _item_id;
        private string _item_name;
        /// <summary>
        /// Nullable, so an unset copy count reads null rather than 0.
        /// </summary>
        private int? _print_num;// 打印份数
        private string _print_type;

        /// <summary>
        /// Has no default and is not taken from SysParam, and pos_printdetailcs has no such field.
        /// </summary>
        private string _branch_jg;
        /// <summary>
        /// 1、2茶台、3,6,7 外卖,9 特殊打印
        /// </summary>
        public int softid { get { return _softid; } set { _softid = value; } }
        public string sheet_no { get { return _sheet_no; } set { _sheet_no = value; } }
        /// <summary>
        /// A non-nullable int, so an unset sort reads 0.
        /// </summary>
        public int sheet_sort { get { return _sheet_sort; } set { _sheet_sort = value; } }
        public string print_id { get { return _print_id; } set { _print_id = value; } }
        public string cb_no { get { return _cb_no; } set { _cb_no = value; } }
        public string print_flag { get { return _print_flag; } set { _print_flag = value; } }
        public DateTime? create_date { get { return _create_date; } set { _create_date = value; } }
        public DateTime? print_date { get { return _print_date; } set { _print_date = value; } }
        public string print_memo { get { return _print_memo; } set { _print_memo = value; } }
        public int? item_id { get { return _item_id; } set { _item_id = value; } }
        public string item_name { get { return _item_name; } set { _item_name = value; } }
        public int? print_num { get { return _print_num; } set { _print_num = value; } }
        public string print_type { get { return _print_type; } set { _print_type = value; } }
        public string branch_jg { get { return _branch_jg; } set { _branch_jg = value; } }
        /// <summary>
        /// No initializer, so the list is null until a caller assigns it; code that walks it must
        /// handle null.
        /// </summary>
        public List<pos_printdetailcs> detailcs { get; set; }
    }

    /// <summary>
    /// 出菜单子表
    /// </summary>
    public class pos_printdetailcs
    {
        /// <summary>
        /// Copied from SysParam once, when the child instance is built.
        /// </summary>
        private int _softid = SysParam.softId;
        private string _sheet_no;
        private int _sheet_sort;
        /// <summary>
        /// Orders the child rows under one sheet_no and sheet_sort pair.
        /// </summary>
        private int _child_sort;
        private string _print_id;
        private string _print_flag="0";
        private string _cb_no;
        /// <summary>
        /// Nullable, unlike item_id's role in the master, where it is also int?; unset reads null.
        /// </summary>
        private int? _child_id;
        /// <summary>
        /// Like the master, stamped with the local time when the child is built.
        /// </summary>
        private DateTime? _create_date=DateTime.Now;
        private DateTime? _print_date;//打印时间
        private string _print_memo;
        private string _child_name;
        private int? _print_num;// 打印份数
        private string _print_type;
        /// <summary>
        /// 1、2茶台、3,6,7 外卖,9 特殊打印
        /// </summary>
        public int softid { get { return _softid; } set { _softid = value; } }
        public string sheet_no { get { return _sheet_no; } set { _sheet_no = value; } }
        public int sheet_sort { get { return _sheet_sort; } set { _sheet_sort = value; } }
        /// <summary>
        /// A non-nullable int, so an unset child_sort reads 0.
        /// </summary>
        public int child_sort { get { return _child_sort; } set { _child_sort = value; } }
        public string print_id { get { return _print_id; } set { _print_id = value; } }
        public string cb_no { get { return _cb_no; } set { _cb_no = value; } }
        public int? child_id { get { return _child_id; } set { _child_id = value; } }
        public string print_flag { get { return _print_flag; } set { _print_flag = value; } }
        public DateTime? create_date { get { return _create_date; } set { _create_date = value; } }
        public DateTime? print_date { get { return _print_date; } set { _print_date = value; } }
        public string print_memo { get { return _print_memo; } set { _print_memo = value; } }
        public string child_name { get { return _child_name; } set { _child_name = value; } }
        public int? print_num { get { return _print_num; } set { _print_num = value; } }
        public string print_type { get { return _print_type; } set { _print_type = value; } }
    }
}
