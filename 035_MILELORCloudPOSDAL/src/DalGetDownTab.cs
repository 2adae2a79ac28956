/*
 * Reads and seeds the cm_trans table in the download database, which lists per softid the tables
 * that take part in transfer, with their up and down flags. GetDownList returns the rows enabled
 * for download. CreateDefaultDownList copies the template rows stored under softid -1 to a new
 * softid and branch. InSerTabCmtrans adds one download-enabled row for a single table. Each method
 * opens and disposes its own DbHelperSQLite.
 */
using System;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data;
using System.Data.SQLite;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// 获取下载表列
    /// </summary>
    public class DalGetDownTab
    {
        /// <summary>
        /// 获取当前服务器配置的表
        /// </summary>
        /// <param name="softid">配置编号</param>
        /// <returns>数据集</returns>
        public DataTable GetDownList(string softid,bool Softdefault=false)
        {
            StringBuilder relult = new StringBuilder();
            DataTable dt = null;

            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.download))
            {
                relult.Append("select softid,branch_no,table_id,IsBranch,up_flag,down_flag,can_up,can_down from cm_trans");
                // With Softdefault only the softid's own rows are returned; otherwise rows under
                // softid 0 are included too, so softid 5 yields rows with softid 5 or 0, each with
                // can_down=1.
                if (Softdefault)
                {
                    relult.Append(" where softid=@softid and can_down=1");
                }
                else
                {
                    relult.Append(" where (softid=@softid or softid=0) and can_down=1");
                }
               
                SQLiteParameter[] sqlpara = new SQLiteParameter[]{	new SQLiteParameter("@softid", DbType.Int32, 4)};
			    sqlpara[0].Value = softid;
                dt = db.ExecuteDataTable(relult.ToString(), sqlpara);
            }
            return dt;
        }
        /// <summary>
        /// 创建默认的下载配置表
        /// </summary>
        public bool CreateDefaultDownList(string softid, string branch_no)
        {
            bool result = false;
            StringBuilder strsql = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.download))
            {
                //复制默认cm_trans数据
                strsql.Append("insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down)");
                // Each template row is copied with its table_id and flag columns unchanged; only
                // softid and branch_no are replaced by the parameters.
                strsql.Append("select @softid as softid,@branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down");
                strsql.Append(" from cm_trans where softid=-1");
                SQLiteParameter[] sqlpara = new SQLiteParameter[]{
                    new SQLiteParameter("@softid", DbType.Int32, 4),
                    new SQLiteParameter("@branch_no", DbType.String)};
                sqlpara[0].Value = softid;
                sqlpara[1].Value = branch_no ?? string.Empty;
                int rset = db.ExecuteNonQuery(strsql.ToString(), sqlpara);
                // Returns true only when at least one template row existed and was copied; with no
                // softid -1 rows nothing is inserted and the result is false.
                if (rset > 0)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 新增表配置-增量更新使用
        /// </summary>
        /// <param name="softid">配置编号</param>
        /// <param name="tableName">表名</param>
        public void InSerTabCmtrans(string softid,string tableName,int down_flag)
        {
            try
            {
                StringBuilder strsql = new StringBuilder();
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.download))
                {
                    strsql.Append("insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down)");
                    strsql.Append(" values (");
                    // branch_no is fixed to 0 and the row is download-only: up_flag 0, can_up 0,
                    // can_down 1, with down_flag taken from the caller.
                    strsql.Append("@softid,0,@table_id,0,0,@down_flag,0,1)");
                    SQLiteParameter[] sqlpara = new SQLiteParameter[]{
                        new SQLiteParameter("@softid", DbType.Int32, 4),
                        new SQLiteParameter("@table_id", DbType.String),
                        new SQLiteParameter("@down_flag", DbType.Int32, 4)};
                    sqlpara[0].Value = softid;
                    sqlpara[1].Value = tableName ?? string.Empty;
                    sqlpara[2].Value = down_flag;
                    	
                    // The affected-row count is not checked, so the method reports failure only by
                    // throwing.
                    int rset = db.ExecuteNonQuery(strsql.ToString(), sqlpara);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and then passed on to the caller.
                Log.WriteLog(typeof(DalGetDownTab), ex);
                throw;
            }
        }
    }
}
