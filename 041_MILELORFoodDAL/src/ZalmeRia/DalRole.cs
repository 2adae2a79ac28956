/*
 * Maintains roles in sys_role and each role's per-menu grants in sys_rolegrant, always scoped by
 * softid. Single-row methods bind SqlParameters and run one statement through a DbHelper built
 * from the softid; Add, Update and Delete discard the result of ExecuteSql. AddRoleGrant and
 * CopyRoleGrant collect several statements into a list and pass the whole list to ExecuteSqlTran.
 * In both, the role's pos_grant column and its sys_rolegrant rows are rewritten together, and the
 * old grant rows are deleted before new ones are inserted.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
namespace MILELOR.Food.DAL.ZalmeRia
{
	/// <summary>
	/// 角色
	/// </summary>
	public class DalRole:RoleCommon,IRole
	{
		/// <summary>
		/// 判断是否存在
		/// </summary>
        public bool Exists(int softId, int role_id)
		{
			StringBuilder strSql=new StringBuilder();
			
			// Existence is tested on the pair softid and role_id. The name-based overload below
			// tests softid and role_name instead.
			strSql.Append("select count(1) from sys_role");
			strSql.Append(" where softid=@softid and role_id=@role_id ");
			SqlParameter[] parameters = {
					 new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@role_id", SqlDbType.Int)			};
            parameters[0].Value = softId;
			parameters[1].Value = role_id;

            DbHelper helper = new DbHelper(softId);
            return helper.Exists(strSql.ToString(), parameters);
		}
		/// <summary>
		/// 新增数据
		/// </summary>
        public  void Add(sys_roleParam model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into sys_role(");
			strSql.Append("softid,role_id,role_name,pos_grant,last_date)");
			strSql.Append(" values (");
			strSql.Append("@softid,@role_id,@role_name,@pos_grant,@last_date)");
			// The array lists role_id first and softid last, unlike the column list. This works
			// because SqlParameters are matched by name, not by position.
			SqlParameter[] parameters = {
					new SqlParameter("@role_id", SqlDbType.Int,4),
					new SqlParameter("@role_name", SqlDbType.VarChar,60),
					new SqlParameter("@pos_grant", SqlDbType.VarChar,254),
					new SqlParameter("@last_date", SqlDbType.DateTime),
                    new SqlParameter("@softid", SqlDbType.Int,4)};
			parameters[0].Value = model.role_id;
			parameters[1].Value = model.role_name;
			parameters[2].Value = model.pos_grant;
			// last_date comes from DateTimeEx.GetNowLongDate, not from the model.
			parameters[3].Value = DateTimeEx.GetNowLongDate;
            parameters[4].Value = model.softid;


            DbHelper helper = new DbHelper(model.softid);
            helper.ExecuteSql(strSql.ToString(), parameters);
		}
		/// <summary>
		/// 更新数据
		/// </summary>
        public  void Update(sys_roleParam model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update sys_role set ");
			strSql.Append("role_name=@role_name,");
			strSql.Append("pos_grant=@pos_grant,");
			strSql.Append("last_date=@last_date");
			// softid and role_id only select the row, so Update cannot change either of them.
			strSql.Append(" where softid=@softid and role_id=@role_id ");
			SqlParameter[] parameters = {
					new SqlParameter("@role_name", SqlDbType.VarChar,60),
					new SqlParameter("@pos_grant", SqlDbType.VarChar,254),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@role_id", SqlDbType.Int,4),
                    new SqlParameter("@softid", SqlDbType.Int,4)};
			parameters[0].Value = model.role_name;
			parameters[1].Value = model.pos_grant;
            parameters[2].Value = DateTimeEx.GetNowLongDate;
			parameters[3].Value = model.role_id;
            parameters[4].Value = model.softid;


            DbHelper helper = new DbHelper(model.softid);
            helper.ExecuteSql(strSql.ToString(), parameters);
		}
        public void Delete(int softId, int role_id)
		{
			
			StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from sys_role ");
			strSql.Append(" where softid=@softid and role_id=@role_id ");
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@role_id", SqlDbType.Int,4)			};
            parameters[0].Value = softId;
			parameters[1].Value = role_id;

            DbHelper helper = new DbHelper(softId);
            helper.ExecuteSql(strSql.ToString(), parameters);
		}
        /// <summary>
        /// 判断是否存在
        /// </summary>
        public bool Exists(int softId, string roleName)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select count(1) from sys_role");
            strSql.Append(" where softid=@softid and role_name=@role_name ");
            SqlParameter[] parameters = {
					 new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@role_name", SqlDbType.VarChar,60)			};
            parameters[0].Value = softId;
            parameters[1].Value = roleName;

            DbHelper helper = new DbHelper(softId);
            return helper.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Only the first item's softid and role_id choose which role is cleared and updated, while
        /// each insert uses its own item's values. An empty list throws at models[0] before any SQL
        /// is built. posGrants is written to sys_role.pos_grant as given.
        /// </summary>
        public void AddRoleGrant(List<sys_rolegrantParam> models, string posGrants)
        {
            List<CommandInfo> sqlList = new List<CommandInfo>();
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            //先清空角色功能
            strSql = new StringBuilder();
            // The delete is queued first so that the inserts below replace the role's existing
            // grant rows rather than adding to them. Without it, a repeated save would leave the
            // old rows beside the new ones.
            strSql.Append("delete from sys_rolegrant ");
            strSql.Append(" where softid=@softid and  role_id=@role_id");
            parameters = new SqlParameter[]{					
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@role_id", SqlDbType.Int,4)};
            parameters[0].Value = models[0].softid;
            parameters[1].Value = models[0].role_id;
            sqlList.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));

            //更新角色权限表
            strSql = new StringBuilder();
            strSql.Append("update sys_role set ");
            strSql.Append("pos_grant=@pos_grant,");
            strSql.Append("last_date=@last_date");
            strSql.Append(" where  softid=@softid and  role_id=@role_id ");
            parameters = new SqlParameter[]{	
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@pos_grant", SqlDbType.VarChar,254),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@role_id", SqlDbType.Int,4)};
            // FirstOrDefault here and models[0] above read the same first item.
            parameters[0].Value = models.FirstOrDefault().softid;
            parameters[1].Value = posGrants;
            parameters[2].Value = DateTimeEx.GetNowLongDate;
            parameters[3].Value = models[0].role_id;
            sqlList.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));

            //增加角色权限
            foreach (sys_rolegrantParam model in models)
            {
                // One insert is queued per item after the delete and the update. For example,
                // three items give a list of five commands.
                strSql = new StringBuilder();
                strSql.Append("insert into sys_rolegrant(");
                strSql.Append("softid,role_id,menu_id,menu_grant)");
                strSql.Append(" values (");
                strSql.Append("@softid,@role_id,@menu_id,@menu_grant)");
                parameters = new SqlParameter[]{			
                    new SqlParameter("@softid", SqlDbType.Int,4),		
					new SqlParameter("@role_id", SqlDbType.Int,4),
					new SqlParameter("@menu_id", SqlDbType.VarChar,8),
					new SqlParameter("@menu_grant", SqlDbType.VarChar,254)};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.role_id;
                parameters[2].Value = model.menu_id;
                parameters[3].Value = model.menu_grant;
                sqlList.Add(new CommandInfo(Utils.ToStringEx(strSql), parameters));
            }

            // The DbHelper is chosen by the first item's softid, and ExecuteSqlTran receives the
            // commands in the order they were queued.
            DbHelper helper = new DbHelper(models.FirstOrDefault().softid);
            helper.ExecuteSqlTran(sqlList);
        }
        /// <summary>
        /// 复制角色功能
        /// </summary>
        public void CopyRoleGrant(int softId, int fromRoleId, int toRoleId)
        {
            // Gives toRoleId the same pos_grant and the same sys_rolegrant rows as fromRoleId,
            // within softId.
            StringBuilder strSql = new StringBuilder();
            List<string> sqlList = new List<string>();

            //更新角色权限表
            strSql.Append(" update sys_role  ");
            // softId and the role ids are ints formatted straight into the text, with the role ids
            // quoted as strings. If fromRoleId has no row, the subquery yields NULL and the
            // target's pos_grant becomes NULL.
            strSql.AppendFormat(" set pos_grant=(select pos_grant from sys_role where softid={0} and role_id='{1}'), ", softId, fromRoleId);
            // last_date here uses the database clock through getdate(), while Add and Update use
            // DateTimeEx.GetNowLongDate.
            strSql.Append(" last_date=getdate()  ");
            strSql.AppendFormat(" where softid={0} and  role_id='{1}' ", softId, toRoleId);
            sqlList.Add(Utils.ToStringEx(strSql));

            //先清空角色功能，再复制
            strSql = new StringBuilder();
            // The delete and the insert-select share one command string, separated by a semicolon,
            // with the delete first. When fromRoleId equals toRoleId, the delete also empties the
            // source, so the insert then copies no rows.
            strSql.AppendFormat("  delete from sys_rolegrant where  softid={0} and  role_id='{1}'; ", softId, toRoleId);
            strSql.AppendFormat(" insert into sys_rolegrant(softId,role_id,menu_id,menu_grant) ");
            strSql.AppendFormat(" select  {0} as softId, '{1}' as role_id,menu_id,menu_grant from sys_rolegrant where softid={0} and role_id='{2}' ", softId, toRoleId, fromRoleId);
            sqlList.Add(Utils.ToStringEx(strSql));

            DbHelper helper = new DbHelper(softId);
            // This uses the string-list overload of ExecuteSqlTran, and the pos_grant update runs
            // before the grant rows are rebuilt.
            helper.ExecuteSqlTran(sqlList);
        }
	}
}
