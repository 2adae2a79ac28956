/*
 * Reads till records for a branch from the sys_jh table of the Down database. GetJhTerminal
 * fetches one till's jh_terminal value as a scalar, and GetJhDt lists the branch's tills ordered
 * by jh_no. Each of these two calls opens and disposes its own database helper.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using MILELOR.DBUtility;//Please add references
namespace MILELOR.Cloud.POS.DAL
{
	/// <summary>
	/// 数据访问类:sys_jh
	/// </summary>
	public class DalSysJh
	{
		#region  BasicMethod
        /// <summary>
        /// 获取收银机终端号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="jhNo"></param>
        /// <returns></returns>
        public object GetJhTerminal(int softid, string branchNo, string jhNo)
        {
            object obj;
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                strSql.Append("select jh_terminal");
                strSql.Append(" from sys_jh");
                strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.String,20),
					new SQLiteParameter("@branch_no", DbType.String,6),
					new SQLiteParameter("@jh_no", DbType.String,2)			};
                parameters[0].Value = softid;
                parameters[1].Value = branchNo;
                parameters[2].Value = jhNo;
                // The scalar is returned as the raw object from GetSingle, without conversion, so
                // callers convert it themselves and handle the case where no row matches.
                obj = db.GetSingle(strSql.ToString(), parameters);
            }
            return obj;
        }

        /// <summary>
        /// 获取机号列表 (the branch's tills from the downloaded sys_jh table)
        /// </summary>
        public DataTable GetJhDt(string softid, string branchNo)
        {
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                string strSql = "select softid,branch_no,jh_no,jh_name from sys_jh where softid=@softid and branch_no=@branch_no order by jh_no";
                // The table is returned from inside the using block; its rows are held in memory,
                // so it stays readable after the helper is disposed.
                return db.ExecuteDataTable(strSql, new SQLiteParameter("@softid", (object)softid), new SQLiteParameter("@branch_no", (object)branchNo));
            }
        }

        public void ClearJh(int softid, string branchNo)
        { 
          
        }
        #endregion  BasicMethod
	}
}
