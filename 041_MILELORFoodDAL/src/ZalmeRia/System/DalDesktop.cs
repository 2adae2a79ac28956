/*
 * Stores and reads which menu items each operator shows on the desktop. Add replaces an operator's
 * saved choices: it queues one delete of that operator's rows, then one insert per item, and hands
 * the whole list to ExecuteSqlTran in a single call. GetList joins the role's menu tree with the
 * operator's saved flags, so items never saved come back with display_flag '0'. It then turns the
 * rows into models through the inherited ToModles.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface.System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;


namespace MILELOR.Food.DAL.ZalmeRia.System
{
    /// <summary>
    /// 桌面菜单项配置
    /// </summary>
    public class DalDesktop : DesktopCommon, IDesktop
    {
        /// <summary>
        /// models must hold at least one item, since FirstOrDefault on an empty list yields null
        /// and reading softid from it throws. The delete uses the first item's softid and oper_id,
        /// so all items are expected to share them.
        /// </summary>
        public void Add(List<sys_menu_userParam> models)
        {
             StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            strSql = new StringBuilder();
            strSql.Append("delete from sys_menu_user ");
            strSql.Append(" where softid=@softid and  oper_id=@oper_id ");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@oper_id", SqlDbType.VarChar,30)
, 
                    };
            parameters[0].Value = models.FirstOrDefault().softid;
            parameters[1].Value = models.FirstOrDefault().oper_id;
            // The delete is queued ahead of the inserts so the operator's old rows are gone before
            // the new set is written; without it, saving twice would duplicate rows.
            sqllist.Add( new CommandInfo( strSql.ToString(), parameters));
            foreach (var item in models)
            {
                strSql = new StringBuilder();
                strSql.Append("insert into sys_menu_user(");
                strSql.Append("softid,menu_id,oper_id,display_flag)");
                strSql.Append(" values (");
                strSql.Append("@softid,@menu_id,@oper_id,@display_flag)");

                 // A fresh parameter array is built per item because each CommandInfo keeps the
                 // array it was given.
                 parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@menu_id", SqlDbType.VarChar,8),
					new SqlParameter("@oper_id", SqlDbType.VarChar,30),
					new SqlParameter("@display_flag", SqlDbType.VarChar,1)};
                parameters[0].Value = item.softid;
                parameters[1].Value = item.menu_id;
                parameters[2].Value = item.oper_id;
                parameters[3].Value = item.display_flag;
                sqllist.Add( new CommandInfo( strSql.ToString(), parameters));
            }
            // The helper is built from the first item's softid, the same one used by the delete.
            DbHelper dbHelper = new DbHelper(models.FirstOrDefault().softid);
            dbHelper.ExecuteSqlTran(sqllist);
        }

        public List<sys_menu_userParam> GetList(int softId, string roldId, string operId)
        {
            StringBuilder strSql = new StringBuilder();
            // module_name is the name of the two-character top-level menu of the same tenant and
            // role sharing the item's first two characters, e.g. item "010203" gets the name of menu "01".
            strSql.Append("  select   a.menu_id,module_name =(select   menu_name from sys_menu where substring(a.menu_id,1,2)=substring(menu_id,1,2) and len(menu_id)=2 and softid=a.softid and role_id=a.role_id ) ,a.menu_name,a.menu_module,isnull(b.display_flag,'0') as display_flag ");
            // The operator filter sits in the join condition rather than the WHERE clause, so
            // menus the operator never saved still appear with null b columns, which isnull turns
            // into '0'.
            strSql.Append(" from sys_menu  a left join sys_menu_user b  on a.softid=b.softid and  a.menu_id=b.menu_id   and b.softid=@softid and b.oper_id=@oper_id");
          // Only two-character top-level ids and six-character item ids are listed, and only
          // visible ones (menu_display '1') for this tenant and role.
          strSql.Append(" where  (len(a.menu_id)=2 or   len(a.menu_id)=6 ) and  a.menu_display='1'  and a.softid=@softid and  a.role_id=@role_id   ");
           SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@role_id",  SqlDbType.VarChar,30),
					new SqlParameter("@oper_id", SqlDbType.VarChar,30)};
            parameters[0].Value = softId;
            // The roldId argument fills @role_id.
            parameters[1].Value = roldId;
            parameters[2].Value = operId;
            DbHelper dbHelper = new DbHelper(softId);
          
            return ToModles(dbHelper.QueryTable(strSql.ToString(), parameters));
        }


    }
}
