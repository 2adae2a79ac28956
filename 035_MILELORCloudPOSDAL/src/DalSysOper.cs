/*
 * Reads operator rows from the local POS SQLite database for sign-in, sales-clerk checks, name
 * lookups and paged operator lists. Each method opens its own DbHelperSQLite on DbOperate.POS_DB,
 * builds parameterised SQL and returns a DataTable, scalar or model, so nothing is kept between
 * calls. The list and total methods share one UNION shape and get @softid and @branch_no from
 * CreateBranchParameters, so a list and its total use the same filters when given the same
 * UserInfo. The instance methods with a catch rethrow, the totals have no catch, and the two
 * static lookups log the error and return a default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Data.SQLite;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// 数据访问类:sys_oper
    /// </summary>
    public class DalSysOper
    {
        #region 公共方法

        /// <summary>
        /// 用户登陆
        /// </summary>
        public DataTable UserLogin(UserInfo userInfo)
        {
            StringBuilder builder = new StringBuilder();
            DataTable dt = new DataTable();
            SQLiteParameter[] parameters = null;
            try
            {
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.POS_DB))
                {
                    // An sIsfast of "0" signs in by enterprise id, operator id and password. Any
                    // other value, including null, takes the quick path, where the typed id is
                    // matched against the QQ, email and mobile columns instead.
                    if (userInfo.sIsfast == "0")
                    {
                        // Both tables are filtered by the same @softid, so the role must belong to
                        // the operator's enterprise. Only status '01' operators match. A wrong
                        // password or an inactive account simply matches no row.
                        builder.Append("select a.softid,a.branch_no,a.oper_id, pos_grant as menu_grant,pos_grant_val  from sys_oper a ,sys_role b ");
                        builder.Append(" where a.role_id=b.role_id");
                        builder.Append(" AND a.softid=@softid");
                        builder.Append(" AND b.softid=@softid");
                        builder.Append(" AND a.oper_id=@oper_id");
                        builder.Append(" AND a.oper_pw=@oper_pw");
                        builder.Append(" And oper_status='01'");

                        parameters = new SQLiteParameter[]{
                    new SQLiteParameter("@softid",DbType.Int32),
                    new SQLiteParameter("@oper_id",DbType.String,4),
                    new SQLiteParameter("@oper_pw",DbType.String,100)};
                        // The password is compared directly with oper_pw, so sUserPwd must already
                        // be in the form stored in that column.
                        parameters[0].Value = userInfo.iSoftid;
                        parameters[1].Value = userInfo.sUserId;
                        parameters[2].Value = userInfo.sUserPwd;
                    }
                    else
                    {
                        // The inner select finds active operators by contact value and password
                        // before the join. No enterprise id is supplied here: it comes from the
                        // matched operator row and must equal the role's softid.
                        builder.Append("  select a.softid,a.branch_no,a.oper_id, pos_grant as menu_grant,pos_grant_val from (");
                        builder.Append("  select * from sys_oper where (oper_qq=@softid or oper_email=@softid or oper_mobil=@softid )");
                        builder.Append("  and oper_status='01' and oper_pw=@oper_pw");
                        builder.Append("  )a ,sys_role b ");
                        builder.Append("  where a.role_id=b.role_id and a.softid=b.softid");

                        // @softid is declared here as a string of up to 60 characters and bound to
                        // sUserId, the text the user typed. One value is tested against all three
                        // contact columns, so every active operator it matches (with a role) comes
                        // back as a row.
                        parameters = new SQLiteParameter[] { 
                    new SQLiteParameter("@softid",DbType.String,60) ,
                    new SQLiteParameter("@oper_pw",DbType.String,100)};
                        parameters[0].Value = userInfo.sUserId;
                        parameters[1].Value = userInfo.sUserPwd;
                    }
                    // Both branches fill builder and parameters before this single execution.
                    dt = db.ExecuteDataTable(builder.ToStringEx(), parameters);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// 验证该操作员是否有此门店的权限
        /// </summary>
        public string GetSaleMan(UserInfo userInfo)
        {
            string iHas = string.Empty;
            string sql = string.Empty;
            try
            {
                DbHelperSQLite db = new DbHelperSQLite(DbOperate.POS_DB);
                // A row exists only when sys_oper itself places the operator at this branch, flags
                // is_yyy='1' and has status '01'. Links in sys_oper_branch are not consulted here,
                // unlike in GetSaleManLst.
                sql = "select oper_id from sys_oper where softid=@softid and branch_no=@branch_no and oper_id=@oper_id and is_yyy='1' and oper_status='01'";
                SQLiteParameter[] parameters = new SQLiteParameter[]{
                    new SQLiteParameter("@softid",DbType.Int32),
                    new SQLiteParameter("@branch_no",DbType.String),
                    new SQLiteParameter("@oper_id",DbType.String)};
                parameters[0].Value = userInfo.iSoftid;
                parameters[1].Value = userInfo.sBranch_no;
                parameters[2].Value = userInfo.sUserId;
                // ExecuteScalar takes the first column of the first row, so when the operator
                // qualifies the returned string is that oper_id. What comes back for no match is
                // whatever TryStr makes of the scalar.
                object obj = db.ExecuteScalar(sql, parameters);
                iHas = UtilityHandler.TryStr(obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return iHas;
        }

        /// <summary>
        /// 根据id获取操作员姓名
        /// </summary>
        public static string GetOperName(int? softid, string oper_no)
        {
            // On any exception the error is logged and the string.Empty set here is returned.
            string value = string.Empty;
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.POS_DB))
                {
                    StringBuilder sql = new StringBuilder();
                    sql.Append("select oper_name from sys_oper where softid=@softid and oper_id=@oper_id");
                    SQLiteParameter[] parameters = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.Int32),
                        new SQLiteParameter("@oper_id",DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = oper_no;
                    object obj = helper.ExecuteScalar(sql.ToStringEx(), parameters);
                    value = obj.ToStringEx();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSysOper), ex);
            }
            return value;
        }

        /// <summary>
        /// 根据id获取操作员信息
        /// </summary>
        public static sys_operResult GetOperInfo(int? softid, string oper_no)
        {
            // model stays null both when no row matches and when an exception is logged, so
            // callers must check for null.
            sys_operResult model = null;
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.POS_DB))
                {
                    StringBuilder sql = new StringBuilder();
                    sql.Append("select oper_id,oper_name,notrptsup,oper_pw from sys_oper where softid=@softid and oper_id=@oper_id");
                    SQLiteParameter[] parameters = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.Int32),
                        new SQLiteParameter("@oper_id",DbType.String)};
                    parameters[0].Value = softid;
                    parameters[1].Value = oper_no;
                    DataTable dt = helper.ExecuteDataTable(sql.ToStringEx(), parameters);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // The loop returns on its first pass, so only the first matching row is
                        // mapped. oper_pw is copied into the result as stored.
                        foreach (DataRow item in dt.Rows)
                        {
                            model = new sys_operResult
                            {
                                oper_id = Utils.ToStringEx(item["oper_id"]),
                                oper_name = Utils.ToStringEx(item["oper_name"]),
                                notrptsup = Utils.ToStringEx(item["notrptsup"]),
                                oper_pw = Utils.ToStringEx(item["oper_pw"]),
                            };
                            return model;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSysOper), ex);
            }
            return model;
        }

        /// <summary>
        /// 获取操作员列表
        /// </summary>
        public DataTable GetAllLst(UserInfo userInfo)
        {
            DataTable dt = null;
            StringBuilder builder = new StringBuilder();
            try
            {
                DbHelperSQLite db = new DbHelperSQLite(DbOperate.POS_DB);
                List<SQLiteParameter> parameters = CreateBranchParameters(userInfo);
                // The first part takes operators whose home branch is @branch_no. The second adds
                // operators of the same enterprise linked to that branch through
                // sys_oper_branch.branch_jg. UNION drops identical (oper_id, oper_name) pairs, and
                // the later group by oper_id keeps one row per id.
                builder.Append(@"SELECT * from 
                            (
                            SELECT oper_id,oper_name from sys_oper where softid=@softid and branch_no=@branch_no  and oper_status='01'
                            UNION 
                            SELECT a.oper_id,b.oper_name from sys_oper_branch a,sys_oper b 
                            where a.softid= b.softid and a.oper_id = b.oper_id and  a.softid=@softid and  a.branch_jg=@branch_no  and oper_status='01'
                            ) a ");
                // Here sUserId acts as a search keyword, not a login id. Wrapping it in % makes it
                // match anywhere, e.g. "12" finds "0012" and "1203". A blank or whitespace value
                // skips the filter.
                if (!string.IsNullOrWhiteSpace(userInfo.sUserId))
                {
                    builder.Append(" where (oper_id like @keyword or oper_name like @keyword)");
                    parameters.Add(new SQLiteParameter("@keyword", DbType.String) { Value = "%" + userInfo.sUserId + "%" });
                }
                builder.Append(" group by oper_id  order by oper_id");
                // A non-positive pageSize or pageIndex resets both values, even if only one was
                // out of range, and writes them back into the caller's userInfo. Example:
                // pageIndex 3 and pageSize 20 give limit 40,20. After a reset, pageIndex 0 gives
                // offset (0-1)*36 = -36, which SQLite treats as 0, so the first 36 rows come back.
                if (userInfo.pageSize <= 0 || !(userInfo.pageIndex > 0))
                {
                    userInfo.pageSize = 36;
                    userInfo.pageIndex = 0;
                }
                builder.AppendFormat(" limit {0},{1}", (userInfo.pageIndex - 1) * userInfo.pageSize, userInfo.pageSize);
                dt = db.ExecuteDataTable(builder.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// 获取营业员列表
        /// </summary>
        public DataTable GetSaleManLst(UserInfo userInfo)
        {
            DataTable dt = null;
            StringBuilder builder = new StringBuilder();
            try
            {
                DbHelperSQLite db = new DbHelperSQLite(DbOperate.POS_DB);
                List<SQLiteParameter> parameters = CreateBranchParameters(userInfo);
                // Same query as GetAllLst, except both parts also require is_yyy='1'. On the
                // linked side the flag is read from sys_oper b.
                builder.Append(@"SELECT * from 
                            (
                            SELECT oper_id,oper_name from sys_oper where softid=@softid and branch_no=@branch_no and is_yyy ='1' and oper_status='01'
                            UNION 
                            SELECT a.oper_id,b.oper_name from sys_oper_branch a,sys_oper b 
                            where a.softid= b.softid and a.oper_id = b.oper_id and  a.softid=@softid and b.is_yyy ='1' and a.branch_jg=@branch_no  and oper_status='01'
                            ) a ");
                if (!string.IsNullOrWhiteSpace(userInfo.sUserId))
                {
                    builder.Append(" where (oper_id like @keyword or oper_name like @keyword)");
                    parameters.Add(new SQLiteParameter("@keyword", DbType.String) { Value = "%" + userInfo.sUserId + "%" });
                }
                builder.Append(" group by oper_id  order by oper_id");
                // Paging defaults behave as in GetAllLst: any bad value sets 36 per page and index
                // 0, which yields offset -36, read by SQLite as 0.
                if (userInfo.pageSize <= 0 || !(userInfo.pageIndex > 0))
                {
                    userInfo.pageSize = 36;
                    userInfo.pageIndex = 0;
                }
                builder.AppendFormat(" limit {0},{1}", (userInfo.pageIndex - 1) * userInfo.pageSize, userInfo.pageSize);
                dt = db.ExecuteDataTable(builder.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// 获取操作员总数量
        /// </summary>
        public int GetAllLstTotal(UserInfo userInfo)
        {
            int total = 0;
            SQLiteParameter[] parameters = null;
            StringBuilder builder = new StringBuilder();
            // There is no catch here, so database errors reach the caller. The count wraps the
            // same UNION as GetAllLst without group by, order or limit, so it counts matches
            // across all pages.
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.POS_DB))
            {
                List<SQLiteParameter> parameterList = CreateBranchParameters(userInfo);
                builder.Append("select count(1) from (");
                builder.Append(@"
                            SELECT oper_id,oper_name from sys_oper where softid=@softid and branch_no=@branch_no  and oper_status='01'
                            UNION 
                            SELECT a.oper_id,b.oper_name from sys_oper_branch a,sys_oper b 
                            where a.softid= b.softid and a.oper_id = b.oper_id and  a.softid=@softid and  a.branch_jg=@branch_no  and oper_status='01'
                            ) a ");
                if (!string.IsNullOrWhiteSpace(userInfo.sUserId))
                {
                    // The keyword here is compared with oper_id and oper_name, as in the list query.
                    builder.Append(" where (oper_id like @keyword or oper_name like @keyword)");
                    parameterList.Add(new SQLiteParameter("@keyword", DbType.String) { Value = "%" + userInfo.sUserId + "%" });
                }
                parameters = parameterList.ToArray();
                // ToIntEx converts the count(1) scalar to int.
                total = db.ExecuteScalar(builder.ToStringEx(), parameters).ToIntEx();
            }
            return total;
        }

        /// <summary>
        /// 获取营业员总数量
        /// </summary>
        public int GetSaleManLstTotal(UserInfo userInfo)
        {
            int total = 0;
            SQLiteParameter[] parameters = null;
            StringBuilder builder = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.POS_DB))
            {
                List<SQLiteParameter> parameterList = CreateBranchParameters(userInfo);
                builder.Append("select count(1) from (");
                // Carries the same is_yyy='1' filters as GetSaleManLst, so this total describes
                // the sales-clerk list, not the full operator list.
                builder.Append(@"
                            SELECT oper_id,oper_name from sys_oper where softid=@softid and branch_no=@branch_no and is_yyy ='1' and oper_status='01'
                            UNION 
                            SELECT a.oper_id,b.oper_name from sys_oper_branch a,sys_oper b 
                            where a.softid= b.softid and a.oper_id = b.oper_id and  a.softid=@softid and b.is_yyy ='1' and a.branch_jg=@branch_no  and oper_status='01'
                            ) a ");
                if (!string.IsNullOrWhiteSpace(userInfo.sUserId))
                {
                    builder.Append(" where (oper_id like @keyword or oper_name like @keyword)");
                    parameterList.Add(new SQLiteParameter("@keyword", DbType.String) { Value = "%" + userInfo.sUserId + "%" });
                }
                parameters = parameterList.ToArray();
                total = db.ExecuteScalar(builder.ToStringEx(), parameters).ToIntEx();
            }
            return total;
        }

        #endregion  公共方法

        /// <summary>
        /// 企业与门店参数
        /// </summary>
        private static List<SQLiteParameter> CreateBranchParameters(UserInfo userInfo)
        {
            // A new list is built on each call, so callers can append @keyword without affecting
            // another query. @softid and @branch_no are the names both UNION parts of the list and
            // total queries refer to.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@softid", DbType.Int32) { Value = userInfo.iSoftid });
            parameters.Add(new SQLiteParameter("@branch_no", DbType.String) { Value = userInfo.sBranch_no });
            return parameters;
        }
    }
}
