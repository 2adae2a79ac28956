/*
 * Reads menu definitions from MySQL for one software id (softid) and one role. GetMainModels,
 * GetMenus and GetAllMenus join sys_rolegrant to sys_menu on menu_id and softid and keep only
 * menus whose menu_display is '1'. GetMainModels maps the rows to sys_menu objects through the
 * inherited ToModel, while GetMenus and GetAllMenus return the raw DataTable. GetMenuModels looks
 * one menu up in sys_menu alone, by its softid, role_id and menu_id columns, and GetAllMenus adds
 * the role '0' menus of sys_menu to the role's granted ones. Each method builds its own
 * parameterized statement, runs it through DBHelperMySQL.QueryTable and touches no fields of this
 * class.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL
{
    public class DALSysMenu:SysMenuCommon, ISysMenu
    {
        /// <summary>
        /// 获取主菜单数据
        /// </summary>
        /// <returns></returns>
        public List<sys_menu> GetMainModels(int softid,string role_id)
        {
            StringBuilder strSql = new StringBuilder();
            List<sys_menu> list = new List<sys_menu>();
            MySql.Data.MySqlClient.MySqlParameter[] parameters = null;

            // Every selected column comes from sys_menu (b); sys_rolegrant (a) only decides which
            // menus are included.
            strSql.Append("  select  b.menu_id,b.menu_name,b.menu_def_name,b.menu_module,b.menu_flag,b.menu_type,b.menu_display,b.menu_sort,b.menu_grant   ");
            strSql.Append("   from sys_rolegrant a,sys_menu b   ");
            // This is an inner join written in the WHERE clause. A menu is returned only if the
            // role has a grant row with the same menu_id and softid, so a role with no grants gets
            // no rows, and two grant rows for one menu return it twice.
            strSql.Append("   where a.menu_id=b.menu_id and b.softid=a.softid   ");
            // menu_display is compared as the string '1', so a menu that is granted but hidden is
            // left out.
            strSql.Append("    and  b.menu_display='1'  ");
            strSql.Append("    and  a.softid=@softid ");
            strSql.Append("    and  a.role_id=@role_id ");
  
            parameters = new MySql.Data.MySqlClient.MySqlParameter[] {
                                                               new MySql.Data.MySqlClient.MySqlParameter("@softid",MySql.Data.MySqlClient.MySqlDbType.Int32),
                                                                new MySql.Data.MySqlClient.MySqlParameter("@role_id",MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
                                                            };
            // Values are set by index, so their order must match the parameter array above.
            parameters[0].Value = softid;
            parameters[1].Value = role_id;

            var dt = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);
            return ToModel(dt);
        }

        /// <summary>
        /// 根据菜单编码获取菜单信息
        /// </summary>
        /// <param name="menu_id"></param>
        /// <returns></returns>
        public sys_menu GetMenuModels(int softId,string menu_id, string role_id)
        {
            StringBuilder strSql = new StringBuilder();
            List<sys_menu> list = new List<sys_menu>();
            MySql.Data.MySqlClient.MySqlParameter[] parameters = null;

            // There is no sys_rolegrant join here: the role filter uses the role_id column of
            // sys_menu itself, so a menu granted to the role only through sys_rolegrant is not
            // found.
            strSql.Append("select  menu_id,menu_name,menu_def_name,menu_module,menu_flag,menu_type,menu_display,menu_sort,menu_grant,role_id from sys_menu ");
            strSql.Append(" where  softid=@softid and   role_id=@role_id and menu_display='1'");
            strSql.Append(" and   menu_id=@menu_id ");
            parameters = new MySql.Data.MySqlClient.MySqlParameter[] {
                                                                new MySql.Data.MySqlClient.MySqlParameter("@softid",MySql.Data.MySqlClient.MySqlDbType.Int32),
                                                                new MySql.Data.MySqlClient.MySqlParameter("@role_id",MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
                                                                new MySql.Data.MySqlClient.MySqlParameter("@menu_id",MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
                                                            };
            parameters[0].Value = softId;
            parameters[1].Value = role_id;
            parameters[2].Value = menu_id;

            var dt = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);
            // FirstOrDefault yields the first mapped row, or the default value when nothing
            // matches, so callers must handle a missing menu.
            return ToModel(dt).FirstOrDefault();
        }

        /// <summary>
        /// 获取该角色下的所有菜单
        /// </summary>
        /// <param name="role_id"></param>
        /// <returns></returns>
        public global::System.Data.DataTable GetMenus(int softId,string role_id)
        {
            StringBuilder strSql = new StringBuilder();
            List<sys_menu> list = new List<sys_menu>();
            MySql.Data.MySqlClient.MySqlParameter[] parameters = null;

            // menu_grant is taken from the grant row as stored, without the fallback to
            // sys_menu.menu_grant that GetAllMenus applies.
            strSql.Append(" select  a.menu_id,b.menu_name,a.menu_grant,b.menu_module  ");
            strSql.Append("  from sys_rolegrant a,sys_menu b  ");
            strSql.Append(" where a.menu_id=b.menu_id and b.softid=a.softid  ");    
            strSql.Append(" and  b.menu_display='1' ");
            strSql.Append(" and   a.softid=@softid ");
            strSql.Append(" and   a.role_id=@role_id ");

            parameters = new MySql.Data.MySqlClient.MySqlParameter[] {
                                                                new MySql.Data.MySqlClient.MySqlParameter("@softid",MySql.Data.MySqlClient.MySqlDbType.Int32),
                                                                    new MySql.Data.MySqlClient.MySqlParameter("@role_id",MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
                                                            };
            parameters[0].Value = softId;
            parameters[1].Value = role_id;


            // The table is returned unmapped, with the columns menu_id, menu_name, menu_grant and
            // menu_module.
            return DBHelperMySQL.QueryTable(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取该角色下的所有菜单(授权中)
        /// </summary>
        /// <param name="role_id"></param>
        /// <returns></returns>
        public global::System.Data.DataTable GetAllMenus(int softId, string role_id)
        {
            StringBuilder strSql = new StringBuilder();
            List<sys_menu> list = new List<sys_menu>();
            MySql.Data.MySqlClient.MySqlParameter[] parameters = null;

            // If the grant row's menu_grant is NULL or empty, the menu's own menu_grant is used.
            // For NULL, ifnull gives '', which hits the when '' branch and returns b.menu_grant;
            // any other value is kept.
            strSql.Append("    select  a.menu_id,b.menu_name,case ifnull(a.menu_grant,'')  when '' then b.menu_grant else a.menu_grant end as menu_grant,b.menu_module   ");
            strSql.Append("   from sys_rolegrant a,sys_menu b   ");
            strSql.Append("   where a.menu_id=b.menu_id and b.softid=a.softid   ");
            strSql.Append("    and  b.menu_display='1'  ");
            strSql.Append("    and  a.softid=@softid ");
            strSql.Append("    and  a.role_id=@role_id ");
            // UNION drops rows that are equal in all four columns. A menu that is both granted and
            // a role '0' row therefore appears once only when its menu_grant is the same in both
            // branches.
            strSql.Append("     union  ");
            // In this second branch, menus stored with role_id '0' are added for every role
            // without needing a grant row, and they keep sys_menu's own menu_grant.
            strSql.Append("select   menu_id, menu_name,  menu_grant, menu_module   from   sys_menu  ");
            strSql.Append("where   menu_display='1'  ");
            strSql.Append("    and  softid=@softid ");
            // The '0' is a literal; @role_id is used only by the first branch.
            strSql.Append("    and  role_id='0'   ");
            parameters = new MySql.Data.MySqlClient.MySqlParameter[] {
                                                                new MySql.Data.MySqlClient.MySqlParameter("@softid",MySql.Data.MySqlClient.MySqlDbType.Int32),
                                                                    new MySql.Data.MySqlClient.MySqlParameter("@role_id",MySql.Data.MySqlClient.MySqlDbType.VarChar,30),
                                                            };
            parameters[0].Value = softId;
            parameters[1].Value = role_id;


            return DBHelperMySQL.QueryTable(strSql.ToString(), parameters);
        }
    }
}
