/*
 * Describes one class entry within a menu. It records the menu and class it belongs to, the class
 * flag, sort, name and dcb_no, and when and by whom it was last changed. softid and branch_no are
 * copied from SysParam at construction and last_change starts at 0, while the other fields stay
 * null until set. Each public property wraps its own private field.
 */
using System;


namespace MILELOR.Food.Model
{
    public class pos_menu_detail
    {
        /// <summary>
        /// Copied from SysParam once, when the instance is built.
        /// </summary>
        private int _softid = SysParam.softId;
        /// <summary>
        /// 分类ID
        /// </summary>
        private string _cls_no;
        /// <summary>
        /// 分类
        /// </summary>
        private string _cls_name;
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
        /// 分类类型
        /// </summary>
        private string _cls_flag;
        /// <summary>
        /// 分类分类方式
        /// </summary>
        private int? _cls_sort;

        /// <summary>
        /// 编码
        /// </summary>
        private string _dcb_no;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        /// <summary>
        /// menu_no together with cls_no places this entry; neither has a default.
        /// </summary>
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
        public string cls_flag
        {
            get { return _cls_flag; }
            set { _cls_flag = value; }
        }
        /// <summary>
        /// int? with no initializer, so it is null until assigned, unlike last_change, which starts
        /// at 0.
        /// </summary>
        public int? cls_sort
        {
            get { return _cls_sort; }
            set { _cls_sort = value; }
        }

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
        /// Starts at 0 rather than null, so a fresh instance reports 0 even though the type allows
        /// null.
        /// </summary>
        public int? last_change
        {
            get { return _last_change; }
            set { _last_change = value; }
        }

        public string cls_name
        {
            get { return _cls_name; }
            set { _cls_name = value; }
        }



        /// <summary>
        /// A plain string with no default, so it stays null until set.
        /// </summary>
        public string dcb_no
        {
            get { return _dcb_no; }
            set { _dcb_no = value; }
        }
    }
}
