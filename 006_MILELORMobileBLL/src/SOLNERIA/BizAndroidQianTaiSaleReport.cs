/*
 * Runs a paged per-store summary of front-counter sales for a date range against the daily item
 * summary table, and returns it as a JSON string in a Result. SelQianTaiSaleSum_Branch checks the
 * parameters and builds the select list, filter and grouping. AddSQL supplies the leading "select
 * top" text and the trailing ORDER BY text that wrap that query into one 100-row page. On the
 * first page a second query over the same filter adds the group count and grand totals.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// 财务前台销售查询
    /// </summary>
    public class BizAndroidQianTaiSaleReport : IAndroidQianTaiSaleReport
    {
        #region 前台销售分页
        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="pageIndex">页索引</param>
        /// <param name="page_count">总记录数</param>
        /// <param name="ascSql"></param>
        /// <param name="ascSql1"></param>
        /// <param name="descSql"></param>
        /// <param name="descSql1"></param>
        /// <param name="butSQL">排序语句</param>
        /// <param name="isSQL">是否结束查询</param>
        /// <returns></returns>
        public string AddSQL(int pageIndex, int page_count, string ascSql, string ascSql1, string descSql, string descSql1, out string butSQL, out bool isSQL)
        {
            isSQL = false;
            butSQL = string.Empty;
            StringBuilder strList = new StringBuilder();

            // The first page needs no nesting: the top 100 rows in ascending key order are the
            // page.
            if (pageIndex == 1)
            {
                strList.AppendFormat("  select top {0} ", 100);
                butSQL = " ORDER BY  " + ascSql;
                return strList.ToStringEx();
            }
            int page_index = 100;
            // Rounds the total row count up to whole 100-row pages, e.g. 450 rows gives 5 pages.
            int dePage_count = page_count / 100; //分页
            if (page_count % 100 != 0)
            {
                dePage_count++;
            }
            // Pages in the front half are cut from the start. With 5 pages, 5/2 = 2, so only page
            // 2 takes this branch and pages 3 to 5 are counted back from the end.
            if (dePage_count / 2 >= pageIndex)
            {
                strList.AppendFormat("select * from ( select top {0} * from ( select top {1} ", page_index, pageIndex * 100);
                // Takes the first pageIndex*100 rows ascending, keeps the last 100 of them by
                // sorting descending, then restores ascending order. Page 2 gives rows 101 to 200.
                butSQL = " ORDER BY  " + ascSql + " )aa order by " + descSql1 + " ) bb  order by " + ascSql1;
            }
            else
            {
                // Past the last page, isSQL tells the caller to stop with no SQL. With 0 rows, any
                // pageIndex from 2 up gets here.
                if (dePage_count - pageIndex < 0)
                {
                    isSQL = true;
                    return null;
                }
                // Row count of the final, possibly partial page: 450 rows gives 50, and an exact
                // multiple of 100 gives 100.
                page_index = page_count % 100 == 0 ? 100 : page_count % 100;
                // Takes enough rows from the end in descending order, then the top 100 of those
                // ascending. With 450 rows, page 5 takes 50 rows (401 to 450), page 4 takes 150
                // and keeps rows 301 to 400, and page 3 keeps rows 201 to 300.
                strList.AppendFormat("select top {0} * from ( select top {1} ", 100, ((dePage_count - pageIndex) * 100) + page_index);
                butSQL = " ORDER BY " + descSql + " )aa order by  " + ascSql1;
            }
            return strList.ToStringEx();
        }
        #endregion

        #region 按门店汇总
        /// <summary>
        /// 按门店销售汇总
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiSaleSum_Branch(QianTaiSelParam param)
        {
            Result result = new Result();
            result.bResult = false;
            // Any softid other than -31 is refused with bResult still false.
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (!string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Given dates are reduced to yyyyMMdd so they compare as text with oper_date.
                // Convert.ToDateTime throws on text it cannot parse.
                param.beginDate = Convert.ToDateTime(param.beginDate).Date.ToString("yyyyMMdd");
            }
            if (!string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = Convert.ToDateTime(param.endDate).Date.ToString("yyyyMMdd");
            }
            // A missing bound defaults to today, so with no dates only today's sales are summed.
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyyMMdd");
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyyMMdd");
            }
            string bu_sql = "";
            bool isSQL = false;
            StringBuilder sbHistorySql = new StringBuilder();
            // The inner sort keys use the grouping expression. The "1" keys use the branch_no
            // alias, because they sort the derived tables aa and bb.
            string asc_sql = " left(a.branch_no,2) ";
            string asc_sql1 = " branch_no  ";
            string desc_sql = " left(a.branch_no,2) desc  ";
            string desc_sql1 = " branch_no desc  ";
            sbHistorySql.Append(AddSQL(param.pageIndex, param.page_count, asc_sql, asc_sql1, desc_sql, desc_sql1, out bu_sql, out isSQL));
            // Asking past the last page is treated as success with no oResult.
            if (isSQL)
            {
                result.bResult = true;
                return result;
            }
            var sbQuery = new System.Text.StringBuilder();
            // No leading select here: this column list follows the "select top n" text that AddSQL
            // returned.
            sbQuery.Append("  left(a.branch_no,2) as branch_no,b.branch_name as branch_name,sum(a.sale_qty) as sale_qty,sum(a.sale_amount) as sale_amount,0.0 as sour_namt, ");
            sbQuery.Append("sum(a.sale_ramount) as sale_amt,0.0 as sale_namt,sum(a.give_qty) as give_qty,sum(a.give_amount) as give_amount,sum(a.ret_qty) as ret_qty,sum(a.ret_amount) as ret_amt,sum(a.ret_ramount) as ret_namt,  ");
            sbQuery.Append("sum(a.sale_qty-a.ret_qty+a.give_qty) as sale_rqty, sum(a.sale_ramount-a.ret_ramount) as sale_ramt ,0.0  as sale_rnamt ,0.0  as tax_amt,0.0  as v_sale_rqty,0.0  as v_sale_ramt,'0' as flag   ");
            // Rows are grouped on the first two characters of branch_no, which is also the key
            // joined to the branch list for the name.
            sbQuery.Append(" from pos_t_daysum_item a left join bi_t_branch_info b on  left(a.branch_no,2)= b.branch_no  ");
            // This filter is reused by the totals query, which has no join to b, so it may only
            // refer to alias a.
            StringBuilder where = new StringBuilder();
            where.AppendFormat(" where (a.oper_date  >= '{0}') ", param.beginDate);
            where.AppendFormat("And ( a.oper_date  <= '{0}') ", param.endDate);
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Single quotes are doubled so the branch number stays inside its SQL string
                // literal.
                string branchNo = param.branch_no.Replace("'", "''");
                // Type "1" matches that exact two-character store or '*'. Any other type takes the
                // stores returned by fn_branch_area for the value.
                if (param.branch_type == "1")
                {
                    where.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", branchNo);
                }
                else
                {
                    where.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", branchNo);
                }
            }
            sbHistorySql.Append(sbQuery);
            sbHistorySql.Append(where);
            sbHistorySql.AppendFormat("  GROUP by left(a.branch_no,2),b.branch_name   ");
            sbHistorySql.Append(bu_sql);

            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售查询-按门店销售汇总:" + sbHistorySql.ToString());

            var dt = DbHelperSQL.QueryTable(sbHistorySql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiSaleTotReportResult> qianTaiSelList = JsonHelp.DataTableChangeList<QianTaiSaleTotReportResult>(dt);
                var jsonResult = new QianTaiSumResult<QianTaiSaleTotReportResult>();
                jsonResult.qianTaiSelList = qianTaiSelList;
                // Totals are only computed for page 1. Later pages return rows alone, with
                // qianTaiSel unset.
                if (param.pageIndex == 1)
                {
                    var sbSql = new StringBuilder();
                    // Each store group gives one row with rowNum 1, so count(rowNum) is the number
                    // of stores. It is returned as page_count, the same name as the figure AddSQL
                    // uses to find the last page.
                    sbSql.Append(" select count(rowNum) as page_count,ISNULL(sum(v_sale_rqty),0) as v_sale_rqty,ISNULL(sum(v_sale_ramt),0) as v_sale_ramt,ISNULL(sum(sale_qty),0) as sale_qty, ");
                    sbSql.Append(" ISNULL(sum(sale_amount),0) as sale_amount,ISNULL(sum(sour_namt),0) as sour_namt,ISNULL(sum(sale_amt),0) as sale_amt,ISNULL(sum(sale_namt),0) as sale_namt, ");
                    sbSql.Append(" ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(ret_qty),0) as ret_qty,ISNULL(sum(ret_amt),0) as ret_amt,ISNULL(sum(ret_namt),0) as ret_namt,  ");
                    sbSql.Append(" ISNULL(sum(sale_rqty),0) as sale_rqty,ISNULL(sum(sale_ramt),0) as sale_ramt,ISNULL(sum(sale_rnamt),0) as sale_rnamt,ISNULL(sum(tax_amt),0) as tax_amt  from (  ");
                    sbSql.Append("  select 1 as rowNum,sum(a.sale_qty) as sale_qty,sum(a.sale_amount) as sale_amount,0.0 as sour_namt,sum(a.sale_ramount) as sale_amt,0.0 as sale_namt,sum(a.give_qty) as give_qty, ");
                    sbSql.Append("sum(a.give_amount) as give_amount,sum(a.ret_qty) as ret_qty,sum(a.ret_amount) as ret_amt,sum(a.ret_ramount) as ret_namt,sum(a.sale_qty-a.ret_qty+a.give_qty) as sale_rqty,  ");
                    sbSql.Append(" sum(a.sale_ramount-a.ret_ramount) as sale_ramt ,0.0  as sale_rnamt ,0.0  as tax_amt,0.0  as v_sale_rqty,0.0  as v_sale_ramt  ");
                    sbSql.Append(" from pos_t_daysum_item a  ");
                    sbSql.Append(where);
                    sbSql.Append("  GROUP by left(a.branch_no,2) )aa ");
                    Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售查询-按门店销售汇总2:" + sbSql.ToString());
                    var dt1 = DbHelperSQL.QueryTable(sbSql.ToString());
                    if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
                    {
                        var tot = JsonHelp.DataTableChangeList<QianTaiSaleTotReportResult>(dt1);
                        // The outer aggregate has no GROUP BY, so it yields one row and only
                        // tot[0] is needed.
                        jsonResult.qianTaiSel = tot[0];
                    }
                }
                result.oResult = JsonHelp.ToString(jsonResult);
                result.errMsg = "成功";
            }
            // An empty result is still success, with oResult and errMsg left unset.
            result.bResult = true;
            return result;
        }
        #endregion
    }
}
