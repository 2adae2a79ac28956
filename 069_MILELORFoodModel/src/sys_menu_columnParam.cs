namespace MILELOR.Food.Model
{
    /// <summary>
    /// sys_menu_columnParam
    /// </summary>
    public class sys_menu_columnParam : IParam
    {
        /// <summary>
        /// All three keys are strings. menuType uses the digit codes listed in the line-comment
        /// below.
        /// </summary>
        public int softid { set; get; } = SysParam.softId;

        public string roleId { get; set; }

        public string menuId { get; set; }

        //菜单类型  1、前台 2、点菜界面 3、接待单界面 4、后台 5、用户管理界面  6 菜品统计界面 7 日结报表界面 8 会员信息 9 会员消费
        public string menuType { get; set; }
    }
}
