/*
 * Answers the by-branch front-desk sales summary query with one page of rows and, on the first
 * page only, grand totals, all serialized to JSON in Result.oResult; the other report overrides
 * throw NotImplementedException. The data source is chosen at run time. When the stored procedure
 * pr_pos_dwr_total_branch exists, it runs first and its output is read from
 * tmp_pos_dwr_total_branch. Otherwise pos_t_daysum_item is aggregated directly by the first two
 * characters of branch_no. The page query and the totals query are built as SQL text from the same
 * source choice, and string inputs are passed through EscapeSql before being embedded.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;


namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// Overrides IAndroidQianTaiSaleReport; SelQianTaiSale_Branch is the only member with a body
    /// other than a throw.
    /// </summary>
    public class BizAndroidQianTaiSaleReport:IAndroidQianTaiSaleReport
    {
        /// <summary>
        /// 前台销售明细查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiSale(QianTaiSelParam param)
        {
            // This and each report override down to SelQianTaiSaleSumReport throw
            // NotImplementedException with no message.
            throw new NotImplementedException();
        }

        /// <summary>
        /// 前台销售汇总查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiSaleSum(QianTaiSelParam param)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 前台收款查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiPay(QianTaiSelParam param)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// 前台营业日报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiPayDailyReport(QianTaiSelParam param)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 前台营业日报表明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiPayDailyReport_Item(QianTaiSelParam param)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 收银汇总表明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinReport_Item(QianTaiShouYingParam param)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 营业员销售报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinReport_SYY(QianTaiShouYingParam param)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 小计账对账表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinReport_JH(QianTaiShouYingParam param)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 柜组销售表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinReport_ZG(QianTaiShouYingParam param)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 交班表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinJiaoBanReport1(QianTaiSelParam param)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 收款表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinJiaoBanReport2(QianTaiSelParam param)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 营业员销售报表(汇总)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinSumReport_SYY(QianTaiShouYingParam param)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 收银汇总表(汇总)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinSumReport_Item(QianTaiShouYingParam param)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 小计账对账表(汇总)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinSumReport_JH(QianTaiShouYingParam param)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 柜组销售表(汇总)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinSumReport_ZG(QianTaiShouYingParam param)
        {
            throw new NotImplementedException();
        }

        
        /// <summary>
        /// 前台销售按门店汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiSaleSumReport(QianTaiSelReportParam param)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 前台销售查询-按门店汇总
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiSaleSum_Branch(QianTaiSelParam param)
        {
            Result result = new Result();
            result.bResult = false;
            // This query accepts only softid -2; a null param or any other value returns bResult
            // false with no sErrCode.
            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // Missing dates default to today's whole day, from that date at 00:00:00.000 to
            // 23:59:59.900, and the defaults are written back into param.
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }

            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            StringBuilder sqlstr = new StringBuilder();
            string errmsg = string.Empty;
            // Records which source feeds the queries below: "1" after the procedure has run, "0"
            // for the direct aggregate; the same value is returned as each row's flag column.
            string flag = "0";
            // The sysobjects lookup makes the procedure optional: a database without it falls back
            // to the aggregate path instead of failing.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_pos_dwr_total_branch'") > 0)
            {
                // Dates, branch_type and branch_no are quoted into the call text after EscapeSql
                // doubles any single quote; a null value concatenates as an empty string.
                string sql = "exec pr_pos_dwr_total_branch '" + EscapeSql(param.beginDate) + "','" + EscapeSql(param.endDate) + "','" + EscapeSql(param.branch_type) + "','" + EscapeSql(param.branch_no) + "'";
                Log.WriteDebug("前台销售查询-按门店销售汇总:" + sql);
                List<string> sqllist = new List<string>();
                sqllist.Add(sql);
                // Only errmsg decides failure here. The returned count i is not inspected, and a
                // non-empty message is returned as errMsg with bResult false.
                int i = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref errmsg);
                if (!string.IsNullOrEmpty(errmsg))
                {
                    result.errMsg = errmsg;
                    return result;
                }
                flag = "1";
            }

            // Filled only on the aggregate path and reused verbatim by the totals query, so both
            // queries apply identical date and branch conditions.
            StringBuilder where = new StringBuilder();
            sqlstr.Append(" select * from ( ");
            if (flag == "1")
            {
                // This path reads the procedure's output rows as they are and adds no date or
                // branch filter of its own; those inputs reach only the procedure.
                sqlstr.Append(" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,a.branch_no,b.branch_name as branch_name,a.sale_qty,a.sale_amount,a.sour_namt, ");
                sqlstr.Append("a.sale_amt,a.sale_namt,a.give_qty,a.ret_qty,a.ret_amt,a.ret_namt,a.sale_rqty,a.sale_ramt,a.sale_rnamt,a.tax_amt,a.v_sale_rqty,a.v_sale_ramt,'1' as flag   ");
                sqlstr.Append(" from tmp_pos_dwr_total_branch a  left join bi_t_branch_info b on  left(a.branch_no,2)= b.branch_no  ");
                // Pages hold 20 rows: pageIndex 1 gives rowNum 1 to 20, and pageIndex 3 gives 41
                // to 60.
                sqlstr.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            }
            else
            {
                // Rows are grouped by the two-character branch_no prefix, which is also the key
                // joined to bi_t_branch_info. sale_rqty adds sale, return and give quantities,
                // sale_ramt and sale_rnamt add sale and return amounts, and the v_sale columns are
                // fixed at 0 here.
                sqlstr.Append(" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,left(a.branch_no,2) as branch_no,max(b.branch_name) as branch_name,sum(a.sale_qty) as sale_qty,sum(a.sour_amt) as sale_amount, ");
                sqlstr.Append("sum(a.sour_namt) as sour_namt,sum(a.sale_amt) as sale_amt,sum(a.sale_namt) as sale_namt,sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt,  ");
                sqlstr.Append("sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,sum(a.sale_amt+a.ret_amt) as sale_ramt ,sum(a.sale_namt+a.ret_namt) as sale_rnamt ,sum(a.tax_amt) as tax_amt,0 as v_sale_rqty,0 as v_sale_ramt,'0' as flag   ");
                sqlstr.Append(" from pos_t_daysum_item a left join bi_t_branch_info b on  left(a.branch_no,2)= b.branch_no  ");
                where.AppendFormat(" where (a.sale_date  >= '{0}') ", EscapeSql(param.beginDate));
                where.AppendFormat("And ( a.sale_date  <= '{0}') ", EscapeSql(param.endDate));
                // The branch filter applies only when branch_no is given. branch_type "1" matches
                // that prefix or the literal '*', and any other type matches the branches returned
                // by fn_branch_area.
                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    if (param.branch_type == "1")
                    {
                        where.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", EscapeSql(param.branch_no));
                    }
                    else
                    {
                        where.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", EscapeSql(param.branch_no));
                    }
                }
                sqlstr.Append(where.ToString());
                sqlstr.AppendFormat("  GROUP by left(a.branch_no,2) )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            }

            DataTable dt_info = DbHelperSQL.QueryTable(sqlstr.ToString());
            // No rows still counts as success: bResult is true but oResult stays unset, so neither
            // a page nor totals is returned.
            if (dt_info == null || dt_info.Rows == null || dt_info.Rows.Count <= 0)
            {
                result.bResult = true;
                return result;
            }

            List<QianTaiSaleTotReportResult> list = dt_info.DataTableChangeList<QianTaiSaleTotReportResult>();
            QianTaiSumResult<QianTaiSaleTotReportResult> reusult = new QianTaiSumResult<QianTaiSaleTotReportResult>();
            reusult.qianTaiSelList = list;

            // Totals and the grouped-row count are computed only for the first page; later pages
            // leave qianTaiSel unset.
            if (param.pageIndex == 1)
            {
                StringBuilder sqlCount = new StringBuilder();
                // The outer query sums every group without paging, and ISNULL turns an empty set
                // into zeros; page_count is the number of grouped rows, not a number of pages.
                sqlCount.Append(" select count(rowNum) as page_count,ISNULL(sum(v_sale_rqty),0) as v_sale_rqty,ISNULL(sum(v_sale_ramt),0) as v_sale_ramt,ISNULL(sum(sale_qty),0) as sale_qty, ");
                sqlCount.Append(" ISNULL(sum(sale_amount),0) as sale_amount,ISNULL(sum(sour_namt),0) as sour_namt,ISNULL(sum(sale_amt),0) as sale_amt,ISNULL(sum(sale_namt),0) as sale_namt, ");
                sqlCount.Append(" ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(ret_qty),0) as ret_qty,ISNULL(sum(ret_amt),0) as ret_amt,ISNULL(sum(ret_namt),0) as ret_namt,  ");
                sqlCount.Append(" ISNULL(sum(sale_rqty),0) as sale_rqty,ISNULL(sum(sale_ramt),0) as sale_ramt,ISNULL(sum(sale_rnamt),0) as sale_rnamt,ISNULL(sum(tax_amt),0) as tax_amt  from (  ");

                if (flag=="1")
                {
                    sqlCount.Append(" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,a.v_sale_rqty,a.v_sale_ramt,a.sale_qty,a.sale_amount,a.sour_namt,a.sale_amt,");
                    sqlCount.Append(" a.sale_namt,a.give_qty,a.ret_qty,a.ret_amt,a.ret_namt,a.sale_rqty,a.sale_ramt,a.sale_rnamt,a.tax_amt ");
                    sqlCount.Append(" from tmp_pos_dwr_total_branch a   )aa ");
                }
                else
                {
                    // Repeats the page query's grouping without the branch-info join, because no
                    // names are summed; sum(0) keeps the v_sale columns available to the outer
                    // sums.
                    sqlCount.Append(" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,sum(a.sale_qty) as sale_qty,sum(a.sour_amt) as sale_amount, ");
                    sqlCount.Append("sum(a.sour_namt) as sour_namt,sum(a.sale_amt) as sale_amt,sum(a.sale_namt) as sale_namt,sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt,  ");
                    sqlCount.Append("sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,sum(a.sale_amt+a.ret_amt) as sale_ramt ,sum(a.sale_namt+a.ret_namt) as sale_rnamt ,sum(a.tax_amt) as tax_amt,sum(0) as v_sale_rqty,sum(0) as v_sale_ramt   ");
                    sqlCount.Append(" from pos_t_daysum_item a   ");
                    sqlCount.Append(where.ToString());
                    sqlCount.Append("  GROUP by left(a.branch_no,2) )aa ");
                }

                DataTable dt_count = DbHelperSQL.QueryTable(sqlCount.ToString());
                if (dt_count != null && dt_count.Rows != null && dt_count.Rows.Count > 0)
                {
                    List<QianTaiSaleTotReportResult> res = dt_count.DataTableChangeList<QianTaiSaleTotReportResult>();
                    // The single aggregate row becomes the totals object.
                    reusult.qianTaiSel = res[0];
                }
            }
            // The page list and the optional totals are serialized together as one JSON string.
            result.oResult = JsonHelp.ToString<QianTaiSumResult<QianTaiSaleTotReportResult>>(reusult);

            result.errMsg = "成功";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, for example
        /// ab'c becomes ab''c; null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
