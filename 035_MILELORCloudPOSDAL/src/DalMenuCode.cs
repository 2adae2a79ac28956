/*
 * Manages sys_menu_code option rows, each scoped by softid, branch_no and jh_no. Rows with softid
 * 0, branch_no "0000" and jh_no "00" are the source for defaults. GetType lists their distinct
 * code_type values, and CreateDefaultData copies their rows into a target scope, skipping code_no
 * values already there. GetModels and GetModelsNum read one code_type in numeric code_value order
 * and map the rows to sys_menu_code. UpdatedisSetup writes code_value back per code_no, and
 * ResetdisSetup sets code_value back to code_no for a whole type. Every method opens its own
 * DbHelperSQLite on ReadConnection and disposes it when done.
 */
using System;
using MILELOR.Utility;
using System.Data;
using MILELOR.Cloud.POS.Model;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using Newtonsoft.Json;
using MILELOR.DBUtility;
using MILELOR.DBUtility.DapperSqlite;

namespace MILELOR.Cloud.POS.DAL
{
    public class DalMenuCode
    {
        /// <summary>
        /// Counts the rows that match all four keys and returns true when the count converts to
        /// more than zero.
        /// </summary>
        private Boolean Exists(int softid, string branch_no, string jh_no, string code_type)
        {
            StringBuilder strSql = new StringBuilder();

            using (DbHelperSQLite h = new DbHelperSQLite(DbOperate.ReadConnection))
            {
                h.OpenConnection();

                strSql.Append("select count(1) from sys_menu_code");
                strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type");

                SQLiteParameter[] parameters ={                                      
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@branch_no", DbType.String,10),
					new SQLiteParameter("@jh_no", DbType.String,10),
					new SQLiteParameter("@code_type", DbType.String,10)};
                parameters[0].Value = softid;
                parameters[1].Value = branch_no;
                parameters[2].Value = jh_no;
                parameters[3].Value = code_type;
                return Utils.ToIntEx(h.ExecuteScalar(strSql.ToString(), parameters)) > 0;
            }
        }

        /// <summary>
        /// Inside this class an unqualified GetType() call binds to this method, not to
        /// object.GetType. It returns the distinct code_type values of the fixed scope bound below.
        /// </summary>
        private DataTable GetType()
        {
            StringBuilder strSql = new StringBuilder();

            using (DbHelperSQLite h = new DbHelperSQLite(DbOperate.ReadConnection))
            {
                h.OpenConnection();

                strSql.Append("select distinct(code_type) from sys_menu_code");
                strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no");

                SQLiteParameter[] parameters ={                                      
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@branch_no", DbType.String,10),
					new SQLiteParameter("@jh_no", DbType.String,10)};
                // The source scope is fixed: softid 0, branch_no "0000" and jh_no "00".
                parameters[0].Value = 0;
                parameters[1].Value = "0000";
                parameters[2].Value = "00";

                return h.ExecuteDataTable(strSql.ToString(), parameters);
            }
        }

        /// <summary>
        /// 创建菜单选项信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="jh_no"></param>
        /// <returns></returns>
        public bool CreateDefaultData_bak(int softid, string branch_no, string jh_no)
        {
            // Copies only whole types that the target scope lacks. For example, if the source
            // holds types A, B and C and the target already has A, then codes becomes "'B','C'"
            // and every source row of B and C is copied.
            bool iRet = false;

            StringBuilder strSql = new StringBuilder();

            string codes = string.Empty;

            DataTable dt = GetType();

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string code_type = Utils.ToStringEx(dt.Rows[i]["code_type"], false);

                    if (!Exists(softid, branch_no, jh_no, code_type))
                    {
                        // Builds a comma list of quoted literals such as "'a','b','c'" that is spliced
                        // straight into the IN clause below.
                        codes += "'" + code_type.Replace("'", "''") + "',";
                    }
                }
            }
            // Removes the final comma, so "'B','C'," becomes "'B','C'". When no type qualifies,
            // codes stays empty and the insert is skipped, leaving the result false.
            codes = codes.TrimEnd(',');

            if (!string.IsNullOrWhiteSpace(codes))
            {
                using (DbHelperSQLite h = new DbHelperSQLite(DbOperate.ReadConnection))
                {
                    h.OpenConnection();

                    strSql = new StringBuilder();

                    strSql.Append(" insert into  sys_menu_code(softid,branch_no,jh_no,code_no,code_type ,code_key ,code_name, code_value) ");
                    strSql.Append(" select @softid as softid,@branch_no as branch_no,@jh_no as jh_no ,code_no,code_type ,code_key ,code_name, code_value from sys_menu_code ");
                    // Only the target scope is bound as parameters. The source scope and the type
                    // list are literal text in the SQL.
                    strSql.AppendFormat(" where softid=0 and branch_no='0000' and jh_no='00' and code_type in (" + codes + ")  order by code_value ");
                    SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@branch_no", DbType.String,10),
					new SQLiteParameter("@jh_no", DbType.String,10)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = jh_no;
                    // The result is true only when ExecuteSqlTran's return value converts to a
                    // number above zero.
                    iRet = Utils.ToIntEx(h.ExecuteSqlTran(Utils.ToStringEx(strSql, false), parameters)) > 0;
                }
            }

            return iRet;
        }

        /// <summary>
        /// Unlike CreateDefaultData_bak, every source type is included, and the NOT IN subquery
        /// filters rows per code_no. For example, if source type X has code_no 1, 2 and 3 and the
        /// target already has 2, only 1 and 3 are inserted. A second run inserts nothing, so it
        /// returns false.
        /// </summary>
        public bool CreateDefaultData(int softid, string branch_no, string jh_no)
        {
            bool iRet = false;

            StringBuilder strSql = new StringBuilder();

            string codes = string.Empty;

            DataTable dt = GetType();

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string code_type = Utils.ToStringEx(dt.Rows[i]["code_type"], false);

                    // Every type is added without an Exists check, and embedded single quotes are
                    // doubled so they stay inside the literal.
                    codes += "'" + code_type.Replace("'", "''") + "',";

                }
            }
            codes = codes.TrimEnd(',');

            if (!string.IsNullOrWhiteSpace(codes))
            {
                using (DbHelperSQLite h = new DbHelperSQLite(DbOperate.ReadConnection))
                {
                    h.OpenConnection();

                    strSql = new StringBuilder();

                    strSql.Append(" insert into  sys_menu_code(softid,branch_no,jh_no,code_no,code_type ,code_key ,code_name, code_value) ");
                    strSql.Append(" select @softid as softid,@branch_no as branch_no,@jh_no as jh_no ,code_no,code_type ,code_key ,code_name, code_value from sys_menu_code ");
                    // The source rows are limited to the listed types, and the subquery below
                    // removes any code_no already present in the target scope.
                    strSql.AppendFormat(" where softid=0 and branch_no='0000' and jh_no='00' and code_type in (" + codes + ") and code_no not in ");
                    // The subquery matches code_no across all listed types, so a code_no found in
                    // the target under any of these types is skipped.
                    strSql.Append(" (select code_no from sys_menu_code  where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type in (" + codes + "))  order by code_value ");
                    SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@branch_no", DbType.String,10),
					new SQLiteParameter("@jh_no", DbType.String,10)};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_no;
                    parameters[2].Value = jh_no;
                    // False means nothing was inserted, either because no types exist or because
                    // every code_no is already present.
                    iRet = Utils.ToIntEx(h.ExecuteSqlTran(Utils.ToStringEx(strSql, false), parameters)) > 0;
                }
            }

            return iRet;
        }

        /// <summary> 
        /// 查询菜单选项集合数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="jh_no"></param>
        /// <param name="code_type"></param>
        /// <param name="code_value"></param>
        /// <returns></returns>
        private DataTable QueryLst(int softid, string branch_no, string jh_no, string code_type, string code_value)
        {
            DataTable dt = null;
            StringBuilder strSql = new StringBuilder();

            // Reads every row of one code_type in one scope, with last_date and last_change
            // included in the selected columns.
            using (DbHelperSQLite h = new DbHelperSQLite(DbOperate.ReadConnection))
            {
                strSql.Append("select softid,branch_no,jh_no,code_no,code_type,code_key,code_name,code_value,last_date,last_change from sys_menu_code ");
                strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type ");
                // A non-blank code_value adds a substring match, so "2" matches "2", "12" and
                // "20". When code_value is blank the parameter is still bound but is never
                // referenced in the SQL.
                if (!string.IsNullOrWhiteSpace(code_value))
                    strSql.Append("  and  code_value like '%' || @code_value || '%'");
                // Casting to int sorts "10" after "9" instead of before it. SQLite converts text
                // without a leading number to 0, so such rows sort first.
                strSql.Append(" order by cast( code_value as int)");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@branch_no", DbType.String,10),
					new SQLiteParameter("@jh_no", DbType.String,10),
					new SQLiteParameter("@code_type", DbType.String,20),
					new SQLiteParameter("@code_value", DbType.String,100)};
                parameters[0].Value = softid;
                parameters[1].Value = branch_no;
                parameters[2].Value = jh_no;
                parameters[3].Value = code_type;
                parameters[4].Value = code_value;

                dt = h.ExecuteDataTable(strSql.ToString(), parameters);
            }
            return dt;
        }

        /// <summary>
        /// 获取菜单选项集合数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="jh_no"></param>
        /// <param name="code_type"></param>
        /// <param name="code_value"></param>
        /// <returns></returns>
        public List<sys_menu_code> GetModels(int softid, string branch_no, string jh_no, string code_type, string code_value)
        {
            // A null or empty table gives an empty list, never null. last_date and last_change are
            // read by the query but not copied to the model.
            DataTable dt = QueryLst(softid, branch_no, jh_no, code_type, code_value);

            sys_menu_code codeModel = null;

            List<sys_menu_code> menucodes = new List<sys_menu_code>();

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {

                    codeModel = new sys_menu_code();
                    codeModel.softid = Utils.ToIntEx(dr["softid"]);
                    codeModel.branch_no = Utils.ToStringEx(dr["branch_no"], false);
                    codeModel.jh_no = Utils.ToStringEx(dr["jh_no"], false);
                    codeModel.code_no = Utils.ToStringEx(dr["code_no"], false);
                    codeModel.code_type = Utils.ToStringEx(dr["code_type"], false);
                    codeModel.code_key = Utils.ToStringEx(dr["code_key"], false);
                    codeModel.code_name = Utils.ToStringEx(dr["code_name"], false);
                    codeModel.code_value = Utils.ToStringEx(dr["code_value"], false);

                    menucodes.Add(codeModel);
                }

            }

            return menucodes;
        }

        /// <summary>
        /// 修改菜单选项集合数据
        /// </summary>
        /// <param name="menuCodes"></param>
        public void UpdatedisSetup(List<sys_menu_code> menuCodes)
        {
            StringBuilder strSql = new StringBuilder();

            // All updates share one transaction. There is no catch, so an exception leaves the
            // commit unreached and propagates to the caller. A null list throws at the foreach,
            // and an empty list just commits.
            using (DbHelperSQLite h = new DbHelperSQLite(DbOperate.ReadConnection))
            {
                h.BeginTransaction();

                foreach (sys_menu_code model in menuCodes)
                {

                    strSql = new StringBuilder();
                    strSql.Append("update sys_menu_code set ");
                    strSql.Append("code_value=@code_value ");
                    // The WHERE clause matches by code_no without code_type, so every row in the
                    // scope with that code_no gets the new code_value.
                    strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_no=@code_no ");
                    SQLiteParameter[] parameters = {
					new SQLiteParameter("@code_value", DbType.String,100),					
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@branch_no", DbType.String,10),
					new SQLiteParameter("@jh_no", DbType.String,10),
					new SQLiteParameter("@code_no", DbType.String,20)};
                    parameters[0].Value = model.code_value;
                    parameters[1].Value = model.softid;
                    parameters[2].Value = model.branch_no;
                    parameters[3].Value = model.jh_no;
                    parameters[4].Value = model.code_no;
                    h.ExecuteSqlTran(Utils.ToStringEx(strSql, false), parameters);

                }
                h.CommitTransaction();
            }
        }


        public void ResetdisSetup(int softid, string branch_no, string jh_no, string code_type)
        {
            StringBuilder strSql = new StringBuilder();

            using (DbHelperSQLite h = new DbHelperSQLite(DbOperate.ReadConnection))
            {
                // A single statement is executed, but it runs inside an explicit transaction, just
                // as UpdatedisSetup does.
                h.BeginTransaction();

                strSql = new StringBuilder();
                // Copying code_no into code_value restores the ordering. For example, a row with
                // code_no "3" and code_value "1" goes back to "3", so the numeric sort in the
                // readers follows code_no again.
                strSql.Append("update sys_menu_code set code_value=code_no");
                strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@branch_no", DbType.String,10),
					new SQLiteParameter("@jh_no", DbType.String,10),
					new SQLiteParameter("@code_type", DbType.String,10)};
                parameters[0].Value = softid;
                parameters[1].Value = branch_no;
                parameters[2].Value = jh_no;
                parameters[3].Value = code_type;
                h.ExecuteSqlTran(Utils.ToStringEx(strSql, false), parameters);
                h.CommitTransaction();
            }
        }

        /// <summary>
        /// 获取前N条的菜单选项集合数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="jh_no"></param>
        /// <param name="code_type"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public List<sys_menu_code> GetModelsNum(int softid, string branch_no, string jh_no, string code_type, int num)
        {
            DataTable dt = null;
            StringBuilder strSql = new StringBuilder();

            using (DbHelperSQLite h = new DbHelperSQLite(DbOperate.ReadConnection))
            {
                strSql.Append("select softid,branch_no,jh_no,code_no,code_type,code_key,code_name,code_value,last_date,last_change from sys_menu_code ");
                strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type");
                // The limit is bound as a parameter. A num of 0 returns no rows, and in SQLite a
                // negative LIMIT means no limit.
                strSql.Append(" order by cast( code_value as int)  limit @num");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@branch_no", DbType.String,10),
					new SQLiteParameter("@jh_no", DbType.String,10),
					new SQLiteParameter("@code_type", DbType.String,20),					
					new SQLiteParameter("@num", num)};
                parameters[0].Value = softid;
                parameters[1].Value = branch_no;
                parameters[2].Value = jh_no;
                parameters[3].Value = code_type;

                dt = h.ExecuteDataTable(strSql.ToString(), parameters);
            }

            // This mapping duplicates the one in GetModels, so any change to the columns must be
            // made in both places.
            sys_menu_code codeModel = null;

            List<sys_menu_code> menucodes = new List<sys_menu_code>();

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {

                    codeModel = new sys_menu_code();
                    codeModel.softid = Utils.ToIntEx(dr["softid"]);
                    codeModel.branch_no = Utils.ToStringEx(dr["branch_no"], false);
                    codeModel.jh_no = Utils.ToStringEx(dr["jh_no"], false);
                    codeModel.code_no = Utils.ToStringEx(dr["code_no"], false);
                    codeModel.code_type = Utils.ToStringEx(dr["code_type"], false);
                    codeModel.code_key = Utils.ToStringEx(dr["code_key"], false);
                    codeModel.code_name = Utils.ToStringEx(dr["code_name"], false);
                    codeModel.code_value = Utils.ToStringEx(dr["code_value"], false);

                    menucodes.Add(codeModel);
                }

            }

            return menucodes;
        }

    }
}
