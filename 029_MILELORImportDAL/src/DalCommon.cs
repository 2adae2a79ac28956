/*
 * Provides two static helpers over the SQLite databases reached through DbHelperSQLite. One writes
 * a sheet number into sale rows that lack one, and the other counts rows in a table. GetCountRows
 * only turns a text database name into a DbOperate value and then calls GetCount. GetCount opens
 * its own connection, runs the count, and disposes the helper when it returns.
 */
using MILELOR.DBUtility;
using MILELOR.Utility;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
namespace MILELOR.Import.DAL
{
    public class DalCommon
    {
        /// <summary>
        /// 清空销售单中的空的
        /// </summary>
        public static void SetSheetnoEmpty(string sheetNo)
        {
            string sql = string.Empty;
            // A null sheet number is stored as an empty string, so those rows still match the
            // sheet_no='' filter on a later call.
            string value = sheetNo ?? string.Empty;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.down))
            {
                // The three updates share one transaction, so master, detail and pay rows become
                // visible together at CommitTransaction.
                db.BeginTransaction();
                sql = "update  pos_master set sheet_no=@sheet_no where (sheet_no='' or sheet_no is null) ";
                db.ExecuteSqlTran(sql, new SQLiteParameter[] { new SQLiteParameter("@sheet_no", value) });
                sql = "update  pos_detail set sheet_no=@sheet_no where (sheet_no='' or sheet_no is null) ";
                db.ExecuteSqlTran(sql, new SQLiteParameter[] { new SQLiteParameter("@sheet_no", value) });
                sql = "update  pos_pay set sheet_no=@sheet_no where (sheet_no='' or sheet_no is null) ";
                db.ExecuteSqlTran(sql, new SQLiteParameter[] { new SQLiteParameter("@sheet_no", value) });
                db.CommitTransaction();
            }
           
        }
        /// <summary>
        /// 计算记录数
        /// </summary>
        /// <param name="strdbtype"></param>
        /// <param name="tabName"></param>
        /// <returns></returns>
        public static int GetCountRows(string strdbtype, string tabName,string @where="")
        {
            DbOperate dbType;
            // The text maps to the opposite value: "down" selects DbOperate.up and "up" selects
            // DbOperate.down. Any other text, including null, throws before a database is opened.
            if (strdbtype == "down")
            {
                dbType = DbOperate.up;
            }
            else if (strdbtype == "up")
            {
                dbType = DbOperate.down;
              
            }
            else
            {
                throw new Exception("数据库类型错误");
            }

            int backCount;
            backCount = GetCount(dbType, tabName, @where);
            return backCount;
           
        }
        /// <summary>
        /// 计算记录数
        /// </summary>
        /// <param name="tabName"></param>
        /// <returns></returns>
        public static int GetCount(DbOperate dbType, string tabName, string @where = "")
        {
            int backCount = 0;
            using (DbHelperSQLite combin = new DbHelperSQLite(dbType))
            {
                StringBuilder sql = new StringBuilder();
                combin.OpenConnection();
                // tabName and where go into the SQL text as given. So where must be a full
                // condition without the WHERE keyword: tabName "pos_master" with where "softid=1"
                // gives select count(*) as rows from pos_master where softid=1.
                if (string.IsNullOrEmpty(@where))
                {
                    sql.AppendFormat("select count(*) as rows from {0}", tabName);
                }
                else
                {
                    sql.AppendFormat("select count(*) as rows from {0} where {1}", tabName, @where);
                }
                DataTable dt = combin.ExecuteDataTable(sql.ToStringEx());
                // With no result table or no rows, the count stays at its starting value of 0.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    backCount = dt.Rows[0]["rows"].ToIntEx();
                }
                return backCount;
            }
           
        }
    }
}
