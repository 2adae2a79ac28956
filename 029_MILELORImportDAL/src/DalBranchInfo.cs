/*
 * Looks up active rows (branch_status '01') in bi_branch for one softid, either as a whole table
 * or as the name of a single branch. GetBranch_Name builds an escaped branch_no filter and hands
 * it to GetList, which runs the query.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using MILELOR.Utility;
using MILELOR.Import.Model;
using MILELOR.DBUtility;
using System.Linq;
using System.Linq.Expressions;


namespace MILELOR.Import.DAL
{
    public class DalBranchInfo
    {
        public string GetBranch_Name(int? softid, string branch_no)
        {
            string strReturn = string.Empty;
            // Doubling single quotes keeps the value inside the literal, e.g. A'1 becomes 'A''1'.
            // The leading "and" is required because GetList places strWhere directly after its own
            // conditions.
            string strValue = string.Format("and branch_no='{0}'", (branch_no ?? string.Empty).Replace("'", "''"));
            DataTable dt = GetList(softid, strValue);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                strReturn = dt.Rows[0]["branch_name"].ToStringEx();
            }
            return strReturn;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetList(int? softid, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite dbhelper = new DbHelperSQLite(DbOperate.Query))
            {
                strSql.Append("select softid,branch_no,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man,branch_email,branch_status ");
                // A null softid becomes "softid is null", because "softid = NULL" would match no
                // row. Sorting by branch_no decides which row GetBranch_Name reads first.
                strSql.AppendFormat(" FROM bi_branch where {0} and branch_status='01' {1} order by branch_no ", softid.HasValue ? "softid=" + softid.Value : "softid is null", strWhere);
                return dbhelper.ExecuteDataTable(strSql.ToString());
            }
        }

    }
}
