/*
 * Reads and writes bi_branch rows. Exists, GetMaxClsNo, Add and Update hand straight to
 * Manager.BranchManager. Delete runs its own parameterised statement. The read methods build SQL
 * text and pass every text filter through SqlText before splicing it in. GetBranchInfo feeds Get,
 * GetBranch_Name feeds GetBranchName, and GetPageLst gives its where text to
 * DalCommand.MySqlGetPageData, while row tables become model lists through ToModel.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Collections.Generic;
using MILELOR.Food.Model;
using System.Linq;
namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 数据访问类:bi_branch
    /// </summary>
    public class DalBranch : BranchCommon, IDalBranch
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int softid, string branch_no)
        {
            return Manager.BranchManager.Exists(softid, branch_no);
        }


        /// <summary>
        /// 获取子机构中最大编号
        /// </summary>
        public int GetMaxClsNo(int softId, string parent_no)
        {
            return Manager.BranchManager.GetMaxClsNo(softId, parent_no);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(bi_branchParam model)
        {
            return Manager.BranchManager.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(bi_branchParam model)
        {
            return Manager.BranchManager.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int softId, string branch_no)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_branch ");
            strSql.Append(" where softid=@softid and branch_no=@branch_no ");
            // softid and branch_no are bound as parameters, so branch_no reaches the server as a
            // value rather than as SQL text.
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6)			};
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;

            // True only when at least one row was removed; a softid and branch_no pair with no row
            // gives false.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// softid always applies, and each of branch_no (exact), branch_name (substring of either
        /// branch_no or branch_name) and parent_no (exact) applies only when not blank. Example:
        /// branch_name "01" with the others blank matches every row of that softid whose number or
        /// name contains 01.
        /// </summary>
        public DataTable GetBranchInfo(bi_branchParam param)
        {
            StringBuilder sqlSb = new StringBuilder();
            sqlSb.Append(" select branch_no,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man,branch_email,branch_status,last_date,menu_no,is_cloud from bi_branch ");

            sqlSb.AppendFormat(" where softid={0}", param.softid); ;
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                sqlSb.AppendFormat(" and branch_no ='{0}'", SqlText(param.branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.branch_name))
            {
                sqlSb.AppendFormat(" and (branch_no like'%{0}%' or branch_name like'%{0}%')", SqlText(param.branch_name));
            }
            if (!string.IsNullOrWhiteSpace(param.parent_no))
            {
                sqlSb.AppendFormat(" and parent_no='{0}'", SqlText(param.parent_no));
            }
            return DBHelperMySQL.QueryTable(sqlSb.ToString());
        }

        public List<bi_branchParam> Get(bi_branchParam param)
        {
            return ToModel(GetBranchInfo(param));
        }
        /// <summary>
        /// 获取分店
        /// </summary>
        public DataTable GetBranch_Name(int? softid, string branch_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select softid,branch_no,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man,branch_email,branch_status,is_cloud ");
            // Only rows with branch_status '01' and exactly this branch_no are returned, sorted by
            // branch_no.
            strSql.AppendFormat(" FROM bi_branch where softid={0} and branch_status='01' and branch_no='{1}' order by branch_no ", softid, SqlText(branch_no));

            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString());
            return dt;
        }

        /// <summary>
        /// 获取门店名字
        /// </summary>
        public string GetBranchName(int? softid, string branch_no)
        {
            string branchName = "";
            // Any failure in the query is logged and swallowed, so the caller gets the empty
            // string, the same as when no active row matches.
            try
            {
                DataTable dt = GetBranch_Name(softid, branch_no);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    branchName = dt.Rows[0]["branch_name"].ToString();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalBranch), "获取机构名失败，" + ex.Message);
            }
            return branchName;
        }

        /// <summary>
        /// 获取记录
        /// </summary>
        /// <param name="criteria">查询条件</param>
        /// <param name="iPageSize">返回总页数</param>
        /// <returns>成功返回分页数据，失败返回null</returns>
        public List<bi_branchParam> GetPageLst(bi_branchParam criteria, out int iPageSize)
        {

            PageQueryParam param = new PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            // iPageSize stays 0 unless the paging call returns a result, in which case it takes
            // that result's iPageSize.
            iPageSize = 0;
            #region 处理分页
            param.iPageIndex = criteria.iPageIndex;
            param.iPageSize = criteria.iPageSize;

            param.sFiled = " softid, branch_no, branch_name, parent_no, branch_addr, branch_zip, branch_tel, branch_fax, branch_man, branch_email, branch_status, last_date, last_change, area_no, sheet_no, branch_type, sup_settle, cust_settle,is_cloud ";

            param.sTableName = "bi_branch";
            sbWhere.AppendFormat(" and softid={0}", criteria.softid);
            if (!string.IsNullOrWhiteSpace(criteria.branch_name))
            {
                sbWhere.AppendFormat(" and (branch_name like'%{0}%' or branch_no like'%{0}%') ", SqlText(criteria.branch_name));
            }
            // 主店 keeps branch numbers of 4 characters and 分店 those of 6; any other branchType adds
            // no length filter. With branch_no "0101" as well, 分店 gives six-character numbers that
            // start with 0101.
            switch (criteria.branchType)
            {
                case BranchType.主店:
                    sbWhere.AppendFormat(" and  char_length(branch_no)=4 ");
                    break;
                case BranchType.分店:
                    sbWhere.AppendFormat(" and  char_length(branch_no)=6");
                    break;
            }
            if (!string.IsNullOrWhiteSpace(criteria.branch_no))
            {
                sbWhere.AppendFormat(" and  branch_no like'{0}%'", SqlText(criteria.branch_no));
            }
            param.sOverKey = "branch_no";
            param.sOrderBy = "branch_no";
            param.softid = criteria.softid;
            param.sWhere = sbWhere.ToString();

            #endregion
            try
            {
                // A null result yields null rather than an empty list; exceptions are logged
                // together with the where text and rethrown.
                PageQueryResult objTmp = DalCommand.MySqlGetPageData(param, false);
                if (objTmp != null)
                {
                    iPageSize = objTmp.iPageSize;
                    return ToModel(objTmp.dts);
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemCls), ex + ";sql=" + sbWhere.ToString());
                throw ex;
            }

        }
        /// <summary>
        /// 获取历史赋值数据
        /// </summary>
        public List<bi_branchParam> GetRedisData(int softid)
        {
            // Loads every column of every bi_branch row for the softid, with no status filter,
            // unlike GetBranch_Name.
            StringBuilder sqlSb = new StringBuilder();
            sqlSb.Append(" select * from bi_branch ");
            sqlSb.AppendFormat(" where softid={0}", softid);

            DataTable dt = DBHelperMySQL.QueryTable(sqlSb.ToString());
            return ToModel(dt);
        }

        /// <summary>
        /// 转义拼接到SQL中的文本
        /// </summary>
        private static string SqlText(string value)
        {
            // EscapeString escapes quotes and backslashes so the value can sit inside a quoted
            // literal; null stays null, which string formatting writes as nothing.
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }
    }
}
