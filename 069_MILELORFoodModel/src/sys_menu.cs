/*
 * Two menu models. sys_menuParam carries a role code and a menu code as a request. sys_menu is the
 * returned record for one menu item, with its names, module, flags, sort key, grant and role. Both
 * copy softid from SysParam at construction.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 栏目信息参数
    /// </summary>
    public class sys_menuParam : IParam
    {
        /// <summary>
        /// 角色编码
        /// </summary>
        public string roleId { get; set; }
        /// <summary>
        /// 菜单编码
        /// </summary>
        public string menuId { get; set; }
        /// <summary>
        /// Copied from SysParam.softId when the request is created, so the request should be
        /// created after softId is set.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
    }

    /// <summary>
    /// 栏目信息
    /// </summary>
    public class sys_menu : IResult
    {
        /// <summary>
        /// Every string field in sys_menu has no initializer, so an unset field reads null.
        /// </summary>
        private string _menu_id;
        public string menu_id
        {
            get { return _menu_id; }
            set { _menu_id = value; }
        }
        private string _menu_name;
        public string menu_name
        {
            get { return _menu_name; }
            set { _menu_name = value; }
        }
        private string _menu_def_name;
        public string menu_def_name
        {
            get { return _menu_def_name; }
            set { _menu_def_name = value; }
        }
        private string _menu_module;
        public string menu_module
        {
            get { return _menu_module; }
            set { _menu_module = value; }
        }
        private string _menu_flag;
        public string menu_flag
        {
            get { return _menu_flag; }
            set { _menu_flag = value; }
        }
        private string _menu_type;
        public string menu_type
        {
            get { return _menu_type; }
            set { _menu_type = value; }
        }
        private string _menu_display;
        public string menu_display
        {
            get { return _menu_display; }
            set { _menu_display = value; }
        }
        /// <summary>
        /// Held as text, so ordering by it compares characters and "10" comes before "9" unless the
        /// value is parsed first.
        /// </summary>
        private string _menu_sort;
        public string menu_sort
        {
            get { return _menu_sort; }
            set { _menu_sort = value; }
        }
        private string _menu_grant;
        public string menu_grant
        {
            get { return _menu_grant; }
            set { _menu_grant = value; }
        }
        /// <summary>
        /// role_id here corresponds to roleId on sys_menuParam; the two classes spell it
        /// differently.
        /// </summary>
        private string _role_id;
        public string role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        public int softid { get; set; } = SysParam.softId;
    }
}
