/*
 * Checks an operator's credentials against sys_oper joined to sys_role. It returns the operator's
 * softid, branch_no and oper_id, plus the role's pos_grant as menu_grant. One DbHelperSQLite on
 * DbOperate.DB_DOWN runs a single query chosen by userInfo.sIsfast, and any exception is rethrown
 * to the caller instead of being logged.
 */
using System;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using System.Data;
using MILELOR.Utility;
using System.Data.SQLite;
using MILELOR.Printer.Model;

namespace MILELOR.Printer.DAL
{
    public class DalSysOper
    {
        #region 操作员登录

        /// <summary>
        /// 操作员登录
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <returns></returns>
        public DataTable UserLogin(UserInfo userInfo)
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dt = new DataTable();
            SQLiteParameter[] parm = null;
            try
            {
                using (DbHelperSQLite helperSqlite = new DbHelperSQLite(DbOperate.DB_DOWN))
                {
                    // Only the exact string "0" takes this path, where the operator is found by
                    // softid and oper_id. Any other sIsfast value, null included, takes the else
                    // branch.
                    if (userInfo.sIsfast == "0")
                    {
                        //查询语句
                        sbSql.Append(@"select a.softid,a.branch_no,a.oper_id, pos_grant as menu_grant from sys_oper a ,sys_role b ");
                        sbSql.Append(@" where a.role_id=b.role_id");
                        sbSql.Append(" AND a.softid=@softid");
                        sbSql.Append(" AND b.softid=@softid");
                        sbSql.Append(" AND a.oper_id=@oper_id");
                        sbSql.Append(" AND a.oper_pw=@oper_pw");
                        // On both paths only operators with oper_status '01' are returned. A wrong
                        // id or password gives an empty table, not an exception.
                        sbSql.Append(" And oper_status='01'");

                        //参数
                        parm = new SQLiteParameter[] {
                        new SQLiteParameter("@softid",DbType.Int32),
                        new SQLiteParameter("@oper_id",DbType.String,4),
                        new SQLiteParameter("@oper_pw",DbType.String,100)};
                        //赋值
                        parm[0].Value = userInfo.iSoftid;
                        parm[1].Value = userInfo.sUserId;
                        parm[2].Value = userInfo.sUserPwd;
                    }
                    else
                    {
                        //查询语句
                        sbSql.Append(@"  select a.softid,a.branch_no,a.oper_id, pos_grant as menu_grant from (");
                        // Here the id the user typed is matched against oper_qq, oper_email or
                        // oper_mobil through the parameter named @softid. No softid is supplied,
                        // so a match in any softid can be returned, and the role is joined on the
                        // operator's own softid.
                        sbSql.Append(@"  select * from sys_oper where (oper_qq=@softid or oper_email=@softid or oper_mobil=@softid )");
                        sbSql.Append(@"  and oper_status='01' and oper_pw=@oper_pw");
                        sbSql.Append(@"  )a ,sys_role b ");
                        sbSql.Append(@"  where a.role_id=b.role_id and a.softid=b.softid");

                        //参数
                        parm = new SQLiteParameter[] {
                        new SQLiteParameter("@softid",DbType.String,60),
                        new SQLiteParameter("@oper_pw",DbType.String,100)};
                        //赋值
                        parm[0].Value = userInfo.sUserId;
                        parm[1].Value = userInfo.sUserPwd;

                    }


                    dt = helperSqlite.ExecuteDataTable(sbSql.ToStringEx(), parm);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }


        #endregion
    }
}
