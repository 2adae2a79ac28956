/*
 * Reads operator accounts from the up SQLite database. UserLogin checks a login in one of two
 * modes, chosen by the user info's sIsfast flag, and returns the matching operator rows with the
 * role's pos_grant exposed as menu_grant. GetOperName looks up the name of one operator. Each call
 * opens and disposes its own DbHelperSQLite.
 */
using MILELOR.DBUtility;
using MILELOR.Import.Model;
using MILELOR.Utility;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
namespace MILELOR.Import.DAL
{
    public class DalSysOper
    {
        /// <summary>
        /// 判断用户是否存在，不存在返回null，否则返回sys_oper表
        /// </summary>
        /// <returns></returns>
        public DataTable UserLogin(UserInfo userInfo)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = new DataTable();
            SQLiteParameter[] parameters = null;
            try
            {
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.up))
                {
                    // sIsfast equal to "0" selects the ordinary check by softid, operator id and
                    // password. Any other value, including null, selects the quick login.
                    if (userInfo.sIsfast == "0")
                    {
                        #region 其他
                        // Only operators with oper_status '01' are returned, and the role must
                        // belong to the same softid as the operator.
                        strSql.Append("select a.softid,a.branch_no,a.oper_id, pos_grant as menu_grant from sys_oper a ,sys_role b ");
                        strSql.Append(" where a.role_id=b.role_id");
                        strSql.Append(" AND a.softid=@softid");
                        strSql.Append(" AND b.softid=@softid");
                        strSql.Append(" AND a.oper_id=@oper_id");
                        strSql.Append(" AND a.oper_pw=@oper_pw");
                        strSql.Append(" And oper_status='01'");
                        parameters = new SQLiteParameter[]{
                                        new SQLiteParameter("@softid",DbType.Int32),
                                        new SQLiteParameter("@oper_id",DbType.String,4),
                                        new SQLiteParameter("@oper_pw",DbType.String,100)
                                    };
                        parameters[0].Value = userInfo.iSoftid;
                        parameters[1].Value = userInfo.sUserId;
                        parameters[2].Value = userInfo.sUserPwd;
                        #endregion
                    }
                    else
                    {
                        #region 快速登录
                        strSql.Append("  select a.softid,a.branch_no,a.oper_id, pos_grant as menu_grant from (");
                        // In quick login, sUserId is compared with oper_qq, oper_email and
                        // oper_mobil through the parameter named @softid. The account's softid is
                        // then taken from the matching row, not from iSoftid, and the role join is
                        // limited to that same softid.
                        strSql.Append("  select * from sys_oper where (oper_qq=@softid or oper_email=@softid or oper_mobil=@softid )");
                        strSql.Append("  and oper_status='01' and oper_pw=@oper_pw");
                        strSql.Append("  )a ,sys_role b ");
                        strSql.Append("  where a.role_id=b.role_id and a.softid=b.softid");
                        parameters = new SQLiteParameter[]{
                                        new SQLiteParameter("@softid",DbType.String,60),
                                        new SQLiteParameter("@oper_pw",DbType.String,100)
                                    };
                        parameters[0].Value = userInfo.sUserId;
                        parameters[1].Value = userInfo.sUserPwd;
                        #endregion

                    }  
                    // Database errors are rethrown by the catch below. A null userInfo fails with
                    // NullReferenceException inside the same try and is rethrown as well.
                    dt = db.ExecuteDataTable(strSql.ToStringEx(), parameters);

                }
              
              
              

                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }
       
        /// <summary>
        /// 获得员工姓名
        /// </summary>
        /// <returns></returns>
        public static string GetOperName(int? softid, string oper_no)
        {
            // A null oper_no is sent as an empty string. Any exception is logged, and the method
            // then returns the empty string it started with.
            string oper_name = string.Empty;
            try
            {
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.up))
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("select oper_name from sys_oper where softid=@softid and oper_id=@oper_id");
                    SQLiteParameter[] parameters = { new SQLiteParameter("@softid", DbType.Int32),
                                                     new SQLiteParameter("@oper_id", DbType.String, 4)
                                                   };
                    parameters[0].Value = softid;
                    parameters[1].Value = oper_no ?? string.Empty;
                    object obj = db.GetSingle(builder.ToStringEx(), parameters);
                    oper_name = obj.ToStringEx();
                  
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSysOper), ex);
            }
            return oper_name;
        }
    }
}
