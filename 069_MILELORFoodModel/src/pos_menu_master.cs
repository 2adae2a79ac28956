/*
 * Describes one menu as an IParam: its id, name, memo and special flag, the branch it belongs to,
 * and when and by whom it was last changed. softid and branch_jg are copied from SysParam at
 * construction, last_change starts at 0, and each public property wraps its own private field.
 */
using System;


namespace MILELOR.Food.Model
{
    /// <summary>
    /// 菜单
    /// </summary>
    public class pos_menu_master : IParam
    {
        private int _softid = SysParam.softId;
        /// <summary>
        /// 机构
        /// </summary>
        private string _branch_jg = SysParam.BranchNo;

        /// <summary>
        /// 备注
        /// </summary>
        private string _m_memo;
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
        /// 菜单名称
        /// </summary>
        private string _menu_name;

        /// <summary>
        /// 是否为特有菜单(真、假),如果是真，则不与通用菜单一块更新，通用菜单更新时，此菜单保留
        /// </summary>
        private string _special_flag;


        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        /// <summary>
        /// No default, so a new menu has a null menu_no until a caller assigns one.
        /// </summary>
        public string menu_no
        {
            get { return _menu_no; }
            set { _menu_no = value; }
        }
        public string menu_name
        {
            get { return _menu_name; }
            set { _menu_name = value; }
        }

        /// <summary>
        /// Starts as SysParam.BranchNo, the same value other models keep under branch_no.
        /// </summary>
        public string branch_jg
        {
            get { return _branch_jg; }
            set { _branch_jg = value; }
        }

        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }

        public DateTime? last_date
        {
            get { return _last_date; }
            set { _last_date = value; }
        }

        /// <summary>
        /// Starts at 0 rather than null.
        /// </summary>
        public int? last_change
        {
            get { return _last_change; }
            set { _last_change = value; }
        }

        /// <summary>
        /// Held as a string, not a bool, so the true or false value is text and is read as whatever
        /// the caller stores.
        /// </summary>
        public string special_flag
        {
            get { return _special_flag; }
            set { _special_flag = value; }
        }
    }
}
