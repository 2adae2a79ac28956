/*
 * Maintains tenant-scoped roles in sys_role and their per-menu grants in sys_rolegrant, and every
 * statement filters on softid. Exists (by id or by name), Add, Update and Delete each run one
 * parameterized statement through DBHelperMySQL and ignore the affected-row count. AddRoleGrant
 * and CopyRoleGrant build lists of commands that replace a role's sys_rolegrant rows and refresh
 * its pos_grant column, then pass the whole list to DBHelperMySQL.ExecuteSqlTran.
 */
using System;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Collections.Generic;
using MILELOR.Utility;
using System.Linq;
namespace MILELOR.Food.DAL.System
{
	/// <summary>
	/// 数据访问类:角色
	/// </summary>
	public class DalRole : RoleCommon, IRole
	{
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int softId, int role_id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from sys_role");
			strSql.Append(" where softid=@softid and role_id=@role_id ");
			MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@role_id", MySqlDbType.Int32,4)};
			parameters[0].Value = softId;
            parameters[1].Value = role_id;
			return DBHelperMySQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(sys_roleParam model)
		{
			// The tenant of the new row is taken from the model's softid.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into sys_role(");
            strSql.Append("softid,role_id,role_name,pos_grant,last_date)");
			strSql.Append(" values (");
            strSql.Append("@softid,@role_id,@role_name,@pos_grant,@last_date)");
			MySqlParameter[] parameters = {
					new MySqlParameter("@role_id", MySqlDbType.Int32,4),
					new MySqlParameter("@role_name", MySqlDbType.VarChar,60),
					new MySqlParameter("@pos_grant", MySqlDbType.VarChar,254),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@softid", MySqlDbType.Int32,4)};
            parameters[0].Value = model.role_id;
            parameters[1].Value = model.role_name;
			parameters[2].Value = model.pos_grant;
			// last_date is set to DateTimeEx.GetNowLongDate, not taken from the model.
			parameters[3].Value = DateTimeEx.GetNowLongDate;
			parameters[4].Value = model.softid;
			// The affected-row count is discarded, so this method gives the caller no sign of
			// whether a row was inserted.
			DBHelperMySQL.ExecuteSql(strSql.ToString(),parameters);

		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(sys_roleParam model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update sys_role set ");
            strSql.Append("role_name=@role_name,");
			strSql.Append("pos_grant=@pos_grant,");
			strSql.Append("last_date=@last_date");
            // role_id itself is never changed, and a role that does not exist leaves the table
            // unchanged with no signal to the caller.
            strSql.Append(" where softid=@softid and role_id=@role_id ");
			MySqlParameter[] parameters = {
					new MySqlParameter("@role_name", MySqlDbType.VarChar,60),
					new MySqlParameter("@pos_grant", MySqlDbType.VarChar,254),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@role_id", MySqlDbType.Int32,4),
                    new MySqlParameter("@softid", MySqlDbType.Int32,4)};
            parameters[0].Value = model.role_name;
			parameters[1].Value = model.pos_grant;
			parameters[2].Value = DateTimeEx.GetNowLongDate;
			parameters[3].Value = model.role_id;
            parameters[4].Value = model.softid;
			DBHelperMySQL.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int softId,int role_id)
		{		
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from sys_role ");
            strSql.Append(" where softid=@softid and role_id=@role_id ");
			MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@role_id", MySqlDbType.Int32,4)};
            parameters[0].Value = softId;
			parameters[1].Value = role_id;
           // Only the sys_role row is removed; this method does not touch the role's rows in
           // sys_rolegrant.
           DBHelperMySQL.ExecuteSql(strSql.ToString(),parameters);
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int softId, string roleName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from sys_role");
            // The name is matched within one tenant only, so the same role name may exist under
            // other softid values.
            strSql.Append(" where softid=@softid and role_name=@role_name ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@role_name", MySqlDbType.VarChar,60)};
            parameters[0].Value = softId;
            parameters[1].Value = roleName;
            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }
        
        /// <summary>
        /// 保存角色权限
        /// </summary>
        public void AddRoleGrant(List<sys_rolegrantParam> models, string posGrants)
        {
            StringBuilder strSql;
            MySqlParameter[] parameters = {};
            List<CommandInfo> sqllist = new List<CommandInfo>();
            strSql = new StringBuilder();
            strSql.Append("delete from sys_rolegrant ");
            strSql.Append(" where softid=@softid and  role_id=@role_id");
            parameters = new MySqlParameter[]{ 
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@role_id", MySqlDbType.Int32,4)};
            // The delete and the pos_grant update take softid and role_id from models[0] only, so
            // all entries are expected to belong to one role; an empty list throws at models[0]
            // before any command is built.
            parameters[0].Value = models[0].softid;
            parameters[1].Value = models[0].role_id;
            // Deleting the old grant rows first makes the call a full replacement: menus absent
            // from models lose their grant rows.
            sqllist.Add(new CommandInfo(parameters, strSql.ToStringEx()));


            strSql = new StringBuilder();
            strSql.Append("update sys_role set ");
            strSql.Append("pos_grant=@pos_grant,");
            strSql.Append("last_date=@last_date");
            strSql.Append(" where  softid=@softid and  role_id=@role_id ");
            parameters = new MySqlParameter[]{
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@pos_grant", MySqlDbType.VarChar,254),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@role_id", MySqlDbType.Int32,4)};
            parameters[0].Value = models.FirstOrDefault().softid;
            parameters[1].Value = posGrants;
            parameters[2].Value = DateTimeEx.GetNowLongDate;
            parameters[3].Value = models[0].role_id;
            sqllist.Add(new CommandInfo(parameters, strSql.ToStringEx()));

            foreach (var model in models)
            {
                strSql = new StringBuilder();
                strSql.Append("insert into sys_rolegrant(");
                strSql.Append("softid,role_id,menu_id,menu_grant)");
                strSql.Append(" values (");
                strSql.Append("@softid,@role_id,@menu_id,@menu_grant)");
                parameters = new MySqlParameter[]{
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@role_id", MySqlDbType.Int32,4),
					new MySqlParameter("@menu_id", MySqlDbType.VarChar,8),
					new MySqlParameter("@menu_grant", MySqlDbType.VarChar,254)};
                // Each insert uses the entry's own softid and role_id, not those of models[0].
                parameters[0].Value = model.softid;
                parameters[1].Value = model.role_id;
                parameters[2].Value = model.menu_id;
                parameters[3].Value = model.menu_grant;
                sqllist.Add(new CommandInfo(parameters, strSql.ToStringEx())); 
            } 


            // The commands are listed in this order: delete, pos_grant update, then one insert per
            // entry.
            DBHelperMySQL.ExecuteSqlTran(sqllist);
               
        }


        public void CopyRoleGrant(int softId, int fromRoleId, int toRoleId)
        {
            StringBuilder strSql;
            List<string> sqllist = new List<string>();

            strSql = new StringBuilder();
            // MySQL rejects a subquery that reads directly from the table being updated, which is
            // why the source row is wrapped in the derived table src. If the source role does not
            // exist in the tenant, the scalar subquery yields NULL and the target's pos_grant
            // becomes NULL.
            strSql.Append(" update sys_role  ");
            // The subquery reads the source role within the same tenant through a derived table.
            strSql.AppendFormat(" set pos_grant=(select pos_grant from (select pos_grant from sys_role where softid={1} and role_id='{0}' limit 1) src), ", fromRoleId, softId);
            strSql.Append(" last_date=now()  ");
            strSql.AppendFormat(" where softid={0} and  role_id='{1}' ", softId, toRoleId);
            sqllist.Add(strSql.ToStringEx());


            strSql = new StringBuilder();
            // This command holds two statements separated by a semicolon: the target's grant rows
            // are deleted, then the source's rows are copied under the target id with the same
            // softid.
            strSql.AppendFormat("  delete from sys_rolegrant where  softid={0} and  role_id='{1}'; ", softId, toRoleId);
            strSql.AppendFormat(" insert into sys_rolegrant(softId,role_id,menu_id,menu_grant) ");
            // Worked case: copying from role 3 to role 9 in tenant 5 deletes role 9's rows and
            // inserts one row per grant row of role 3, with role_id 9. If both ids are equal, the
            // delete runs first, the select then finds no rows, and the role is left with no grant
            // rows.
            strSql.AppendFormat(" select  {0} as softId, '{1}' as role_id,menu_id,menu_grant from sys_rolegrant where softid={0} and role_id='{2}' ", softId, toRoleId, fromRoleId);
            sqllist.Add(strSql.ToStringEx()); 

            // Both commands go to ExecuteSqlTran in one list, with the pos_grant update placed
            // before the grant rows are replaced.
            DBHelperMySQL.ExecuteSqlTran(sqllist); 
        }




	}
}
