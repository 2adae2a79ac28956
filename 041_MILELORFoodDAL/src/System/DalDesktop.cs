/*
 * Stores and reads menu permissions for each operator. Add replaces an operator's sys_menu_user
 * rows by queuing one delete for that operator and then one insert per model as CommandInfo items,
 * and ExecuteSqlTran runs them together. GetList joins each visible menu of a role with that
 * operator's rows, so every menu appears with a display flag. ToModles then turns the resulting
 * table into models.
 */
namespace MILELOR.Food.DAL.System
{
    using MILELOR.Food.Model;
    using MILELOR.Food.DAL.Interface;
    using MILELOR.DBUtility;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Text;
    using MySql.Data.MySqlClient;
    using global::System.Linq;

    public class DalDesktop : DesktopCommon, IDesktop
    {
        /// <summary>
        /// Precondition: models is non-empty. On an empty list FirstOrDefault returns null, so
        /// reading softid throws before any SQL runs. The delete uses only the first model's softid
        /// and oper_id, so the list is expected to hold rows for one operator. Rows for any other
        /// operator are inserted without their old rows being removed.
        /// </summary>
        public void Add(List<sys_menu_userParam> models)
        {
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();
            #region 删除用户权限表
            strSql = new StringBuilder();
            strSql.Append("delete from sys_menu_user ");
            strSql.Append(" where softid=@softid and  oper_id=@oper_id ");
            parameters = new MySqlParameter[]
								{
					new MySqlParameter("@softid",MySqlDbType.Int32),
					new MySqlParameter("@oper_id",MySqlDbType.VarChar,30)
                };

            parameters[0].Value = models.FirstOrDefault().softid;
            parameters[1].Value = models.FirstOrDefault().oper_id;

            // Because the delete is queued first, it runs before the inserts in the same
            // ExecuteSqlTran batch.
            list.Add(new CommandInfo(parameters, strSql.ToString()));

            #endregion
            foreach (sys_menu_userParam model in models)
            {
                #region 保存
                strSql = new StringBuilder();
                strSql.Append("insert into sys_menu_user(");
                strSql.Append("softid,menu_id,oper_id,display_flag)");
                strSql.Append(" values (");
                strSql.Append("@softid,@menu_id,@oper_id,@display_flag)");
                parameters = new MySqlParameter[]
											{
					new MySqlParameter("@softid",MySqlDbType.Int32),
					new MySqlParameter("@menu_id",MySqlDbType.VarChar,8),
					new MySqlParameter("@oper_id",MySqlDbType.VarChar,30),
					new MySqlParameter("@display_flag",MySqlDbType.VarChar,1)};

                parameters[0].Value = model.softid;
                parameters[1].Value = model.menu_id;
                parameters[2].Value = model.oper_id;
                parameters[3].Value = model.display_flag;

                list.Add(new CommandInfo(parameters, strSql.ToString()));
                #endregion
            }

            DBHelperMySQL.ExecuteSqlTran(list);
        }

        /// <summary>
        /// 根据角色和操作员查找菜单权限
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="roldId"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public List<sys_menu_userParam> GetList(int softId, string roldId, string operId)
        {

            StringBuilder strSql = new StringBuilder();
            // module_name is the menu_name of the two-character parent menu of the same tenant and
            // role whose id matches the first two characters of this menu_id.
            strSql.Append("  select   a.menu_id,(select   menu_name from sys_menu where substring(a.menu_id,1,2)=substring(menu_id,1,2) and char_length(menu_id)=2 and softid=a.softid and role_id=a.role_id ) as module_name ,a.menu_name,a.menu_module,ifnull(b.display_flag,'0') as display_flag ");
            // The operator and tenant filters sit in the ON clause, not in WHERE, so menus with no
            // sys_menu_user row for this operator still appear. ifnull then reports their
            // display_flag as '0'.
            strSql.Append(" from sys_menu  a left join sys_menu_user b  on a.softid=b.softid and  a.menu_id=b.menu_id   and b.softid=@softid and b.oper_id=@oper_id");
            // Only 2-character and 6-character menu ids marked menu_display='1' for this tenant
            // and role are listed.
            strSql.Append(" where  (char_length(a.menu_id)=2 or   char_length(a.menu_id)=6 ) and  a.menu_display='1'  and a.softid=@softid and  a.role_id=@role_id   ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32),
					new MySqlParameter("@role_id", MySqlDbType.VarChar,30),
					new MySqlParameter("@oper_id", MySqlDbType.VarChar,30)			};
            parameters[0].Value = softId;
            parameters[1].Value = roldId;
            parameters[2].Value = operId;
            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);

            return ToModles(dt);
        }
    }
}
