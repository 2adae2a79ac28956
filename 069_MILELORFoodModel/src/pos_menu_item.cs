/*
 * Places one item, by item_id, into a class of a menu with an optional sort position, plus branch
 * and last-change details. The defaults follow pos_menu_detail: softid and branch_no come from
 * SysParam at construction, last_change starts at 0, and each public property wraps its own
 * private field.
 */
using System;


namespace MILELOR.Food.Model
{
    public class pos_menu_item
    {
        private int _softid = SysParam.softId;
        /// <summary>
        /// 机构
        /// </summary>
        private string _branch_no = SysParam.BranchNo;
        /// <summary>
        /// 最后更新日期
        /// </summary>
        private DateTime? _last_date;
        /// <summary>
        /// 最后更新人
        /// </summary>
        private int? _last_change = 0;
        /// <summary>
        /// 菜单ID
        /// </summary>
        private string _menu_no;
        /// <summary>
        /// 分类ID
        /// </summary>
        private string _cls_no;
        /// <summary>
        /// 品项ID
        /// </summary>
        private int _item_id;
        /// <summary>
        /// 品项分类方式
        /// </summary>
        private int? _item_sort;


        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        public string menu_no
        {
            get { return _menu_no; }
            set { _menu_no = value; }
        }
        public string cls_no
        {
            get { return _cls_no; }
            set { _cls_no = value; }
        }
        /// <summary>
        /// A non-nullable int, so an unset item_id reads 0, not null.
        /// </summary>
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        /// <summary>
        /// Nullable, so an item with no sort position reads null.
        /// </summary>
        public int? item_sort
        {
            get { return _item_sort; }
            set { _item_sort = value; }
        }

        /// <summary>
        /// Starts as SysParam.BranchNo, read when the instance is built.
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        public DateTime? last_date
        {
            get { return _last_date; }
            set { _last_date = value; }
        }

        /// <summary>
        /// Starts at 0 rather than null on a new instance.
        /// </summary>
        public int? last_change
        {
            get { return _last_change; }
            set { _last_change = value; }
        }
    }
}
