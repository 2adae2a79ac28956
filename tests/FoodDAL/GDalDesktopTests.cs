using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.System;
using MILELOR.Food.Model;
using Xunit;

namespace BackEnd.Tests.FoodDAL
{
    /// <summary>
    /// An operator's desktop menu (sys_menu, sys_menu_user) through 041's MySQL DalDesktop, on the
    /// MariaDB that .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class GDalDesktopTests : IDisposable
    {
        public GDalDesktopTests()
        {
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Drop();
            DBHelperMySQL.ExecuteSql("create table sys_menu(softid int, role_id varchar(10), menu_id varchar(20), menu_name varchar(100), menu_module varchar(100), menu_display varchar(2))");
            DBHelperMySQL.ExecuteSql("create table sys_menu_user(softid int, oper_id varchar(20), menu_id varchar(20), display_flag varchar(2))");
        }

        public void Dispose()
        {
            Drop();
        }

        private static void Drop()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists sys_menu");
            DBHelperMySQL.ExecuteSql("drop table if exists sys_menu_user");
        }

        /// <summary>
        /// With two roles holding the same menus, a role's list names each entry's module and
        /// shows the operator's own display flag.
        /// </summary>
        [Fact]
        public void GetList_TwoRoles_ListsTheRolesMenusWithTheirModule()
        {
            DBHelperMySQL.ExecuteSql("insert into sys_menu values(1, '1', '01', 'Front', 'm', '1'), (1, '1', '010101', 'Sale', 'FrmSale', '1'), "
                + "(1, '2', '01', 'Front', 'm', '1'), (1, '2', '010101', 'Sale', 'FrmSale', '1')");
            DBHelperMySQL.ExecuteSql("insert into sys_menu_user values(1, '1001', '010101', '1')");

            List<sys_menu_userParam> menus = new DalDesktop().GetList(1, "1", "1001");

            Assert.Equal(new[] { "01:Front:0", "010101:Front:1" }, menus.Select(m => m.menu_id + ":" + m.module_name + ":" + m.display_flag).OrderBy(s => s));
        }
    }
}
