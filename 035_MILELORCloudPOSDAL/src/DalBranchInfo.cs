using MILELOR.DBUtility;
using System.Data;
using System.Data.SQLite;
using System.Text;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// 数据访问类:门店信息
    /// </summary>
    public class DalBranchInfo
    {
        /// <summary>
        /// 取门店信息; strWhere is the caller's filter, empty or beginning with "and".
        /// </summary>
        public DataTable GetList(int? softid, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select softid,branch_no,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man,branch_email,branch_status,branch_type ");
            strSql.AppendFormat(" FROM bi_branch where softid=@softid and branch_status='01' {0} order by branch_no ", strWhere);
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                return db.ExecuteDataTable(strSql.ToString(), new SQLiteParameter("@softid", (object)softid));
            }
        }

        /// <summary>
        /// 取单个门店
        /// </summary>
        public DataTable GetSingle(int softid, string branch_jg)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select softid,branch_no,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man,branch_email,branch_status,branch_type ");
            strSql.Append(" FROM bi_branch where softid=@softid and branch_no=@branch_no limit 1");
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                return db.ExecuteDataTable(strSql.ToString(),
                    new SQLiteParameter("@softid", (object)softid),
                    new SQLiteParameter("@branch_no", string.Format("{0}", branch_jg)));
            }
        }

        /// <summary>
        /// 取门店名称; an empty string when no active branch matches.
        /// </summary>
        public string GetBranch_Name(int? softid, string branch_no)
        {
            string sql = "select branch_name FROM bi_branch where softid=@softid and branch_status='01' and branch_no=@branch_no limit 1";
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                DataTable dt = db.ExecuteDataTable(sql,
                    new SQLiteParameter("@softid", (object)softid),
                    new SQLiteParameter("@branch_no", string.Format("{0}", branch_no)));
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["branch_name"].ToString();
                }
            }
            return string.Empty;
        }
    }
}
