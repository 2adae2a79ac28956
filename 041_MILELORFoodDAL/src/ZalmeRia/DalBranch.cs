/*
 * Reads and maintains branch records in the bi_branch table, each call scoped by softid. Existence
 * checks, the next class number, insert, update, delete and the list lookup go straight to
 * Manager.BranchManager. The table queries build their SQL here and run it through a DbHelper
 * created for the same softid. GetBranchName builds on GetBranch_Name and turns its first row into
 * a name. GetPageLst hands a field list, table name, sort key and a string of extra conditions to
 * SrvCommand.GetPageData, then maps the returned table with the inherited ToModel.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class DalBranch : BranchCommon, IDalBranch
    {
        public bool Exists(int softid, string branch_no)
        {
            return Manager.BranchManager.Exists(softid, branch_no);
        }

        public int GetMaxClsNo(int softId, string parent_no)
        {
            return Manager.BranchManager.GetMaxClsNo(softId, parent_no);
        }
        /// <summary>
        /// 插入机构表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Add(bi_branchParam model)
        {
            return Manager.BranchManager.Add(model);
        }

        /// <summary>
        /// 从机构表更新数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Update(bi_branchParam model)
        {
            return Manager.BranchManager.Update(model);
        }

        /// <summary>
        /// 删除机构
        /// </summary>
        public bool Delete(int softId, string branch_no)
        {
            return Manager.BranchManager.Delete(softId, branch_no);
        }

        /// <summary>
        /// 获取机构信息表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetBranchInfo(bi_branchParam param)
        {
            StringBuilder sbSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            sbSql.Append(
                " select branch_no,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man,branch_email,branch_status,last_date,menu_no,is_cloud from bi_branch ");
            // softid is formatted in as a number, while each optional filter below becomes a
            // parameter and is added only when its value is not null, empty or whitespace.
            sbSql.AppendFormat(" where softid={0}", param.softid);
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                sbSql.Append(" and branch_no =@branch_no");
                parameters.Add(new SqlParameter("@branch_no", param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.branch_name))
            {
                // One parameter serves both columns: for branch_name "ab" the value becomes
                // "%ab%", which matches any row whose number or name contains ab.
                sbSql.Append(" and (branch_no like @branch_name or branch_name like @branch_name)");
                parameters.Add(new SqlParameter("@branch_name", "%" + param.branch_name + "%"));
            }
            if (!string.IsNullOrWhiteSpace(param.parent_no))
            {
                sbSql.Append(" and parent_no=@parent_no");
                parameters.Add(new SqlParameter("@parent_no", param.parent_no));
            }
            // With no filters set, the table holds every branch of the softid.
            return new DbHelper(param.softid).QueryTable(sbSql.ToStringEx(), parameters.ToArray());
        }

        /// <summary>
        /// 获取机构信息
        /// </summary>
        public List<bi_branchParam> Get(bi_branchParam param)
        {
            return Manager.BranchManager.Get(param);
        }

        /// <summary>
        /// 取机构名称返回数据集
        /// </summary>
        public DataTable GetBranch_Name(int? softid, string branch_no)
        {
            StringBuilder strSql = new StringBuilder();
            // softid must have a value, because casting a null int? throws
            // InvalidOperationException before any query runs.
            DbHelper sysDB = new DbHelper((int) softid);
            strSql.Append(
                "select softid,branch_no,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man,branch_email,branch_status,is_cloud ");
            // Only branches with status '01' are returned, so an inactive or unknown branch yields
            // an empty table.
            strSql.AppendFormat(" FROM bi_branch where softid={0} and branch_status='01' and branch_no=@branch_no order by branch_no ", softid);
            // A null branch_no is sent as an empty string rather than as a null parameter.
            SqlParameter[] parameters = { new SqlParameter("@branch_no", branch_no ?? string.Empty) };
            return sysDB.QueryTable(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 取机构名称
        /// </summary>
        public string GetBranchName(int? softid, string branch_no)
        {
            // Callers get this empty string when no active branch matches or when the lookup
            // fails.
            string result = "";
            try
            {
                DataTable dt = this.GetBranch_Name(softid, branch_no);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result = dt.Rows[0]["branch_name"].ToString();
                }
            }
            catch (global::System.Exception ex)
            {
                // Failures are logged and not rethrown, so the caller sees the same empty result
                // as for a missing branch.
                Log.WriteLog(typeof(DalBranch), "获取机构名失败，" + ex.Message);
            }
            return result;
        }

        public List<bi_branchParam> GetPageLst(bi_branchParam criteria, out int iPageSize)
        {
            PageQueryParam param = new PageQueryParam();
            StringBuilder sbSql = new StringBuilder();
            // Set first so the out value is 0 whenever no page data comes back.
            iPageSize = 0;
            param.iPageIndex = criteria.iPageIndex;
            param.iPageSize = criteria.iPageSize;

            param.sFiled =
                " softid, branch_no, branch_name, parent_no, branch_addr, branch_zip, branch_tel, branch_fax, branch_man, branch_email, branch_status, last_date, last_change, area_no, sheet_no, branch_type, sup_settle, cust_settle,is_cloud ";
            param.sTableName = "bi_branch";
            // Every clause, including the first, starts with " and ", so sWhere is a chain of
            // extra conditions rather than a full WHERE clause.
            sbSql.AppendFormat(" and softid={0}", criteria.softid);

            if (!string.IsNullOrWhiteSpace(criteria.branch_name))
            {
                // Single quotes in the search text are doubled so the text stays inside the quoted
                // LIKE literal, and the same text is matched against both name and number.
                sbSql.AppendFormat(" and (branch_name like'%{0}%' or branch_no like'%{0}%') ", criteria.branch_name.Replace("'", "''"));
            }

            // InventoryCode keeps only 4-character branch numbers and BranchCode only 6-character
            // ones, while any other value adds no length filter.
            switch (criteria.branchType)
            {
                case BranchType.InventoryCode:
                    {
                        sbSql.AppendFormat(" and  len(branch_no)=4 ");
                    }
                    break;
                case BranchType.BranchCode:
                    {
                        sbSql.AppendFormat(" and  len(branch_no)=6");
                    }
                    break;
            }

            if (!string.IsNullOrWhiteSpace(criteria.branch_no))
            {
                // This is a prefix match combined with the length filter above: branch_no "01"
                // matches 01, 0101 and 010203.
                sbSql.AppendFormat(" and  branch_no like'{0}%'", criteria.branch_no.Replace("'", "''"));
            }

            param.sOverKey = "branch_no";
            param.sOrderBy = "branch_no";
            param.softid = criteria.softid;
            param.sWhere = sbSql.ToStringEx();

            try
            {
                PageQueryResult pageData = SrvCommand.GetPageData(param);
                if (pageData != null)
                {
                    iPageSize = pageData.iPageSize;
                    return ToModel(pageData.dts);
                }
                else
                {
                    // A null page result returns null rather than an empty list, and iPageSize
                    // stays 0.
                    return null;
                }
            }
            catch (global::System.Exception ex)
            {
                // The log entry carries the generated condition text so the failing query can be
                // traced, and the exception then goes on to the caller.
                Log.WriteLog(typeof(DalBranch), ex + ";sql=" + sbSql.ToStringEx());
                throw ex;
            }
        }

        public List<bi_branchParam> GetRedisData(int softid)
        {
            StringBuilder sbSql = new StringBuilder();
            // Loads every column of every branch for the softid, with no status filter.
            sbSql.Append(" select * from bi_branch ");
            sbSql.AppendFormat(" where softid={0}", softid);
            DataTable dt = new DbHelper(softid).QueryTable(sbSql.ToStringEx());

            return ToModel(dt);
        }

    }
}
