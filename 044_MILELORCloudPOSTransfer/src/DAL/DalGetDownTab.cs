/*
 * Reads and seeds cm_trans, the table that lists which tables a store downloads. GetDownList
 * returns the ordinary tables and GetImgDownList only bi_pic and add_meta, so the two lists never
 * overlap. CreateDefaultDownList copies template rows for a new softid and branch, and
 * InSerTabCmtrans adds a single download-only row.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using MILELOR.DBUtility;
using MILELOR.DBUtility.DapperSqlite;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Transfer.DAL
{
    public class DalGetDownTab : BaseRepository
    {
        /// <summary>
        /// 获取本门店需下载表
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="ShopCode"></param>
        /// <returns></returns>
        public DataTable GetDownList(string softid, bool Softdefault = false)
        {
            StringBuilder sbsql = new StringBuilder();
            DataTable dt;
            sbsql.Append("select softid,branch_no,table_id,IsBranch,up_flag,down_flag,can_up,can_down from cm_trans");
            // With Softdefault true, only rows for this softid are returned. Otherwise, rows with
            // softid 0 are returned for every softid as well. In both cases only rows with
            // can_down=1 qualify.
            if (Softdefault)
            {
                sbsql.Append(" where softid=@softid and can_down=1");
            }
            else
            {
                sbsql.Append(" where (softid=@softid or softid=0) and can_down=1");
            }
            // bi_pic and add_meta are excluded here and are returned by GetImgDownList instead.
            sbsql.Append(" and table_id!='bi_pic' and table_id!='add_meta'");
            // softid arrives as a string but is bound as an Int32 parameter.
            SQLiteParameter[] par = {   new SQLiteParameter("@softid",DbType.Int32,4)};
            par[0].Value = softid;
            dt = QueryToDataTable_New(sbsql.ToString(), DbOperate.SQLite, par);
            return dt;
        }

        /// <summary>
        /// 获取默认需下载表，新门店建库时执行:cm_trans Softid=0
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public bool CreateDefaultDownList(string softid,string branch_no)
        {
            bool flag = false;
            StringBuilder sbsql = new StringBuilder();
            sbsql.Append("insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down)");
            // Copies every cm_trans row whose softid is -1, replacing softid and branch_no and
            // keeping table_id and all the flags. It returns true when at least one row was
            // inserted, and false when no template rows exist.
            sbsql.Append("select @softid as softid,@branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down");
            sbsql.Append(" from cm_trans where softid=-1");
            int upCount = ExecuteCount(sbsql.ToString(), new { softid = softid, branch_no = branch_no }, DbOperate.SQLite);
            if (upCount > 0)
            {
                flag = true;
            }
            return flag;
        }
       
        /// <summary>
        /// 插入记录至 CM_TRANS 
        /// </summary>
        /// <param name="softid">SOFTID</param>
        /// <param name="branch_no">门店编码</param>
        /// <param name="tableName">表名</param>
        /// <param name="down_flag">down flag</param>
        public void InSerTabCmtrans(string softid, string branch_no, string tableName, int down_flag)
        {
            try
            {
                StringBuilder sqlSb = new StringBuilder();
                sqlSb.Append("insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down)");
                sqlSb.Append(" values (");
                // The new row is download-only: isbranch 0, up_flag 0, can_up 0 and can_down 1,
                // with down_flag as given. Errors are logged and then rethrown.
                sqlSb.Append("@softid,@branch_no,@table_id,0,0,@down_flag,0,1)");
                Execute(sqlSb.ToString(), new { softid = softid, branch_no = branch_no, table_id = tableName, down_flag = down_flag }, DbOperate.SQLite);
            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(DalGetDownTab), ex);
                throw;
            }
        }

        /// <summary>
        /// 获取本门店需下载表图片类
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="ShopCode"></param>
        /// <returns></returns>
        public DataTable GetImgDownList(string softid, bool Softdefault = false)
        {
            StringBuilder sbsql = new StringBuilder();
            DataTable dt=null;
            sbsql.Append("select softid,branch_no,table_id,IsBranch,up_flag,down_flag,can_up,can_down from cm_trans");
            if (Softdefault)
            {
                sbsql.Append(" where softid=@softid and can_down=1");
            }
            else
            {
                sbsql.Append(" where (softid=@softid or softid=0) and can_down=1");
            }
            // This filter is the opposite of GetDownList's: only bi_pic and add_meta rows, under
            // the same softid and can_down rules.
            sbsql.Append(" and (table_id='bi_pic' or table_id='add_meta') ");
            SQLiteParameter[] par = { new SQLiteParameter("@softid", DbType.Int32, 4) };
            par[0].Value = softid;
            dt = QueryToDataTable_New(sbsql.ToString(), DbOperate.SQLite, par);
            return dt;
        }

    }
}
