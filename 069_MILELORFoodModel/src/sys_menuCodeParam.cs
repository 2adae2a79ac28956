/*
 * Holds menu code request parameters as a flat record of strings. These cover partner, branch,
 * jh_no, code, type, key, name, value, model, hotkey, multi-flag and grant. The class derives from
 * IParamLst of itself, so one instance can also carry a paramLst of further rows. Each of those
 * rows has its own paging fields and defaults.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 系统菜单对照表查询类
    /// </summary>
    public class sys_menuCodeParam : IParamLst<sys_menuCodeParam>
    {
        /// <summary>
        /// softid and branch_no are read from SysParam at construction; every other field starts
        /// null.
        /// </summary>
        private int _softid = SysParam.softId;
        private string _branch_no = SysParam.BranchNo;
        private string _jh_no;
        private string _code_no;
        private string _code_type;
        /// <summary>
        /// menu_type is a separate field from code_type; setting one does not affect the other.
        /// </summary>
        private string _menu_type;
        private string _code_key;
        private string _code_name;
        private string _code_value;
        /// <summary>
        /// code_model is a free string; nothing here restricts it to the 1, 2 and 3 modes listed in
        /// its summary.
        /// </summary>
        private string _code_model;
        private string _code_hotkey;
        private string _more_flag;
        private string _code_grant;

        /// <summary>
        /// 培训门店
        /// </summary>
        public int softid
        {
            // None of the setters validate or trim; each stores the value as given.
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string jh_no
        {
            set { _jh_no = value; }
            get { return _jh_no; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string code_no
        {
            set { _code_no = value; }
            get { return _code_no; }
        }
        /// <summary>
        /// 菜单类型12
        /// </summary>
        public string code_type
        {
            set { _code_type = value; }
            get { return _code_type; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string menu_type
        {
            set { _menu_type = value; }
            get { return _menu_type; }
        }
        /// <summary>
        /// 菜单key
        /// </summary>
        public string code_key
        {
            set { _code_key = value; }
            get { return _code_key; }
        }
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string code_name
        {
            set { _code_name = value; }
            get { return _code_name; }
        }
        /// <summary>
        /// 菜单值
        /// </summary>
        public string code_value
        {
            set { _code_value = value; }
            get { return _code_value; }
        }
        /// <summary>
        /// 类型模式.1 标准菜单 2 右键菜单 3 功能按钮
        /// </summary>
        public string code_model
        {
            set { _code_model = value; }
            get { return _code_model; }
        }
        /// <summary>
        /// 菜单热键
        /// </summary>
        public string code_hotkey
        {
            set { _code_hotkey = value; }
            get { return _code_hotkey; }
        }
        /// <summary>
        /// 是否多条菜单:1-模式一，2-模式二
        /// </summary>
        public string more_flag
        {
            set { _more_flag = value; }
            get { return _more_flag; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string code_grant
        {
            set { _code_grant = value; }
            get { return _code_grant; }
        }
    }
}
