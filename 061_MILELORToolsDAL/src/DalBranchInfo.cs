/*
 * Reads active branches (branch_status '01') from the SQLite table bi_branch, each method opening
 * and disposing its own DbHelperSQLite. GetList builds the shared query, filtering by software id
 * (or by a null id) and accepting an extra raw SQL fragment. GetBranch_Name builds such a fragment
 * for one branch number and takes the name from the first row. Getbranch_nolst separately returns
 * the branch numbers of one branch type.
 */
using System;
using System.Text;
using System.Data;
using MILELOR.DBUtility;
using System.Collections.Generic;
using MILELOR.Utility;
using System.Data.SQLite;

namespace MILELOR.Tools.DAL
{
    /// <summary>
    /// 数据访问类:门店信息
    /// </summary>
    public class DalBranchInfo
    {
        #region  方法

        /// <summary>
        /// 取门店信息(调拨单)
        /// </summary>
        public DataTable GetList(int? softid, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();

            using (DbHelperSQLite m_Tool = new DbHelperSQLite())
            {
                strSql.Append("select softid,branch_no,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man,branch_email,branch_status,branch_type ");
                // A null softid becomes "softid is null" rather than an equality test; softid 5
                // gives "where softid=5 and branch_status='01' ... order by branch_no". strWhere
                // is pasted in as text, so it must be empty or begin with "and".
                strSql.AppendFormat(" FROM bi_branch where {0} and branch_status='01' {1} order by branch_no ", softid.HasValue ? "softid=" + softid.Value : "softid is null", strWhere);
                return m_Tool.ExecuteDataTable(strSql.ToString());
            }
        }

        public List<string> Getbranch_nolst(int softid, string branch_type)
        {
            List<string> m_list = new List<string>();
            try
            {
                // softid is an int and is formatted into the text, while branch_type is bound as
                // the @branch_type parameter.
                string m_sql = string.Format("select branch_no  FROM bi_branch where softid={0} and branch_status='01' and branch_type=@branch_type order by branch_no ", softid);
                using (DbHelperSQLite m_Tool = new DbHelperSQLite())
                {
                    DataTable dtTmp = m_Tool.ExecuteDataTable(m_sql, new SQLiteParameter("@branch_type", branch_type));
                    // With no matching rows the list comes back empty rather than null.
                    if (dtTmp != null && dtTmp.Rows != null && dtTmp.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtTmp.Rows)
                        {
                            m_list.Add(dr["branch_no"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return m_list;
        }


        public string GetBranch_Name(int? softid, string branch_no)
        {
            string _name = string.Empty;
            // A null branch_no becomes an empty string, and single quotes are doubled so the value
            // stays inside one SQL string literal; the leading "and" fits the slot GetList leaves
            // after its status test.
            string m_strwhere = string.Format("and branch_no='{0}'", (branch_no ?? string.Empty).Replace("'", "''"));
            DataTable dt = GetList(softid, m_strwhere);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The first row in branch_no order wins; with no match the result is an empty
                // string.
                _name = dt.Rows[0]["branch_name"].ToString();
            }
            return _name;

        }
        #endregion


    }
}
