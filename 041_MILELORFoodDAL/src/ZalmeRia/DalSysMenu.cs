/*
 * Reads menu definitions from sys_menu and the grants each role holds in sys_rolegrant, always
 * scoped by softid. GetMainModels and GetMenuModels map rows into sys_menu objects through ToModel
 * from the base class. GetMenus and GetAllMenus return the raw DataTable instead. Every query
 * keeps only menus whose menu_display is '1', and each binds its values as SqlParameters and runs
 * one query through a DbHelper built from the softid.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using System.Linq;
using MILELOR.Food.Model;
using System.Collections.Generic;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
namespace MILELOR.Food.DAL.ZalmeRia
{
	/// <summary>
	/// 菜单功能配置
	/// </summary>
	public class DALSysMenu:SysMenuCommon,ISysMenu
	{
        /// <summary>
        /// 获取用户可使用的主菜单
        ///</summary>
        public List<sys_menu> GetMainModels(int softid,string role_id)
        {
            // Lists visible menus granted to a role. The join on sys_menu matches menu_id and
            // softid.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            // menu_grant here is the sys_menu column, not the grant stored for the role in
            // sys_rolegrant.
            strSql.Append("  select  b.menu_id,b.menu_name,b.menu_def_name,b.menu_module,b.menu_flag,b.menu_type,b.menu_display,b.menu_sort,b.menu_grant   ");
            strSql.Append("   from sys_rolegrant a,sys_menu b   ");
            strSql.Append("   where a.menu_id=b.menu_id and b.softid=a.softid   ");
            strSql.Append("    and  b.menu_display='1'  ");
            strSql.Append("    and  a.softid=@softid ");
            strSql.Append("    and  a.role_id=@role_id ");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@role_id", SqlDbType.VarChar,30)
			};
            parameters[0].Value = softid;
            parameters[1].Value = role_id;

            DataTable dt;
            DbHelper helper = new DbHelper(softid);
            dt = helper.QueryTable(Utils.ToStringEx(strSql), parameters);
            return ToModel(dt);
        }

        /// <summary>
        /// 获取用户可使用的主菜单
        ///</summary>
        public sys_menu GetMenuModels(int softId, string menu_id,string role_id )
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append("select  menu_id,menu_name,menu_def_name,menu_module,menu_flag,menu_type,menu_display,menu_sort,menu_grant,role_id from sys_menu ");
            // This query filters on the role_id column of sys_menu itself and does not consult
            // sys_rolegrant.
            strSql.Append(" where  softid=@softid and   role_id=@role_id and menu_display='1'");
            strSql.Append(" and   menu_id=@menu_id ");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@role_id", SqlDbType.VarChar,30),
					new SqlParameter("@menu_id", SqlDbType.VarChar,30)
			};
            parameters[0].Value = softId;
            parameters[1].Value = role_id;
            parameters[2].Value = menu_id;

            DataTable dt;
            DbHelper helper = new DbHelper(softId);
            dt = helper.QueryTable(Utils.ToStringEx(strSql), parameters);
            // FirstOrDefault returns null when no row matches, so callers must handle a null menu.
            return ToModel(dt).FirstOrDefault();
        }

        /// <summary>
        /// 获取用户可使用的菜单
        ///</summary>
        public DataTable GetMenus(int softId, string role_id)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            // Unlike GetMainModels, menu_grant is taken from sys_rolegrant here, so each row
            // carries the role's own grant.
            strSql.Append(" select  a.menu_id,b.menu_name,a.menu_grant,b.menu_module  ");
            strSql.Append("  from sys_rolegrant a,sys_menu b  ");
            strSql.Append(" where a.menu_id=b.menu_id and b.softid=a.softid  ");
            strSql.Append(" and  b.menu_display='1' ");
            strSql.Append(" and   a.softid=@softid ");
            strSql.Append(" and   a.role_id=@role_id ");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@role_id", SqlDbType.VarChar,30)
			};
            parameters[0].Value = softId;
            parameters[1].Value = role_id;

            DbHelper helper = new DbHelper(softId);
            return helper.QueryTable(Utils.ToStringEx(strSql), parameters);
        }

        /// <summary>
        /// 获取所有菜单，包括角色没有权限的菜单
        ///</summary>
        public DataTable GetAllMenus(int softId,string role_id)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            // A role grant that is NULL or empty falls back to the menu's default. isnull turns
            // NULL into '', and the case then picks b.menu_grant.
            strSql.Append("    select  a.menu_id,b.menu_name,case isnull(a.menu_grant,'')  when '' then b.menu_grant else a.menu_grant end as menu_grant,b.menu_module   ");
            strSql.Append("   from sys_rolegrant a,sys_menu b   ");
            strSql.Append("   where a.menu_id=b.menu_id and b.softid=a.softid   ");
            strSql.Append("    and  b.menu_display='1'  ");
            strSql.Append("    and  a.softid=@softid ");
            strSql.Append("    and  a.role_id=@role_id ");
            // UNION adds every displayed menu stored with role_id '0' and drops rows that are
            // equal in all four columns. A menu the role holds with a grant that differs from its
            // default therefore appears twice.
            strSql.Append("     union  ");
            strSql.Append("select   menu_id, menu_name,  menu_grant, menu_module   from   sys_menu  ");
            strSql.Append("where   menu_display='1'  ");
            strSql.Append("    and  softid=@softid ");
            // The second half uses the literal '0', so @role_id is used only in the first half.
            strSql.Append("    and  role_id='0'   ");
            
	
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@role_id", SqlDbType.VarChar,30)
			};
            parameters[0].Value = softId;
            parameters[1].Value = role_id;

            DbHelper helper = new DbHelper(softId);
            return helper.QueryTable(Utils.ToStringEx(strSql), parameters);
        }
	}
}
