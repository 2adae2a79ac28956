/*
 * Produces one page of front-desk sales totals per two-character branch prefix, plus grand totals
 * on the first page, serialized to JSON for the mobile client. When the database has the procedure
 * pr_pos_dwr_total_branch, the method runs it with the date range and branch filter and then pages
 * over tmp_pos_dwr_total_branch; otherwise it aggregates pos_t_daysum_item itself. The flag
 * variable records which source was chosen and selects the matching SQL for both the page query
 * and the totals query.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data;
using System.Linq;



namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// BizAndroidQianTaiSaleReport的摘要说明  安卓报表
    /// </summary>
    public class BizAndroidQianTaiSaleReport : IAndroidQianTaiSaleReport
    {

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: O'Neil becomes
        /// O''Neil. Null stays null, and concatenating or formatting a null yields an empty literal
        /// ''.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public override Result SelQianTaiSaleSum_Branch(QianTaiSelParam param)
        {
            Result _Result = new Result();
            _Result.bResult = false;
            // A null param, or any softid other than -8, is rejected with bResult false before any
            // database access.
            if (param == null || param.softid != -8)
            {
                _Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return _Result;
            }

            // Missing dates default to the whole of the current day, 00:00:00.000 to 23:59:59.900,
            // as text that is later compared directly against sale_date.
            if (string.IsNullOrWhiteSpace(param.beginDate)) param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            if (string.IsNullOrWhiteSpace(param.endDate)) param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            StringBuilder strSql = new StringBuilder();
            string str = string.Empty;//返回错误消息
            string flag = "0";
            // Probes sysobjects for the procedure by name; a count above zero switches to the
            // procedure-based path.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_pos_dwr_total_branch'") > 0)
            {
                string query = "exec pr_pos_dwr_total_branch '" + SqlEscape(param.beginDate) + "','" + SqlEscape(param.endDate) + "','" + SqlEscape(param.branch_type) + "','" + SqlEscape(param.branch_no) + "'";
                Log.WriteDebug("前台销售查询-按门店销售汇总:" + query);
                List<string> listin = new List<string>();
                listin.Add(query);
                // The returned count is not checked; only error text that the helper places in str
                // stops the method, and that text becomes errMsg.
                int ret = DbHelperSQL.ExecuteSqlTranUnCommit(listin, ref str);
                if (!string.IsNullOrEmpty(str))
                {
                    _Result.errMsg = str;
                    return _Result;
                }
                flag = "1";
            }
            StringBuilder where = new StringBuilder();
            strSql.Append(" select * from ( ");
            if (flag == "1")
            {

                strSql.Append(" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,a.branch_no,b.branch_name as branch_name,a.sale_qty,a.sale_amount,a.sour_namt, ");
                strSql.Append("a.sale_amt,a.sale_namt,a.give_qty,a.ret_qty,a.ret_amt,a.ret_namt,a.sale_rqty,a.sale_ramt,a.sale_rnamt,a.tax_amt,a.v_sale_rqty,a.v_sale_ramt,'1' as flag   ");
                // No date or branch filter is applied here, because those values were passed only
                // as arguments to the procedure. Branch names come from joining the first two
                // characters of branch_no to bi_t_branch_info.
                strSql.Append(" from tmp_pos_dwr_total_branch a  left join bi_t_branch_info b on  left(a.branch_no,2)= b.branch_no  ");
                // The page size is fixed at 20: pageIndex 1 selects rowNum 1 to 20 and pageIndex 3
                // selects 41 to 60, while a pageIndex of 0 or less gives an empty range.
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ",
                                    (param.pageIndex - 1) * 20 + 1,
                                    param.pageIndex * 20
                                    );

            }
            else
            {
                strSql.Append(" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,left(a.branch_no,2) as branch_no,b.branch_name as branch_name,sum(a.sale_qty) as sale_qty,sum(a.sour_amt) as sale_amount, ");
                strSql.Append("sum(a.sour_namt) as sour_namt,sum(a.sale_amt) as sale_amt,sum(a.sale_namt) as sale_namt,sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt,  ");
                // sale_rqty adds the sale, return and gift quantities, and the r-amount columns
                // add sale and return amounts. v_sale_rqty and v_sale_ramt are filled with 0, so
                // both paths yield the same columns for QianTaiSaleTotReportResult.
                strSql.Append("sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,sum(a.sale_amt+a.ret_amt) as sale_ramt ,sum(a.sale_namt+a.ret_namt) as sale_rnamt ,sum(a.tax_amt) as tax_amt,0 as v_sale_rqty,0 as v_sale_ramt,'0' as flag   ");
                strSql.Append(" from pos_t_daysum_item a left join bi_t_branch_info b on  left(a.branch_no,2)= b.branch_no  ");
            
                where.AppendFormat(" where (a.sale_date  >= '{0}') ", SqlEscape(param.beginDate));
                where.AppendFormat("And ( a.sale_date  <= '{0}') ", SqlEscape(param.endDate));
                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    // branch_type "1" matches the exact two-character prefix or the '*' row; any
                    // other value, including null, expands branch_no through fn_branch_area.
                    if (param.branch_type == "1")
                        where.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlEscape(param.branch_no));
                    else
                        where.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlEscape(param.branch_no));
                }

                // The filter lives in its own builder so that the totals query below can reuse the
                // identical date and branch conditions.
                strSql.Append(where.ToString());
                strSql.AppendFormat("  GROUP by left(a.branch_no,2),b.branch_name )aa where rowNum between {0} and {1} ",
                                    (param.pageIndex - 1) * 20 + 1,
                                    param.pageIndex * 20
                                    );
            }


            DataTable _dbTable = DbHelperSQL.QueryTable(strSql.ToString());
            // With no rows, the method still ends with bResult true but leaves oResult and errMsg
            // unset, so an empty page is not reported as an error.
            if (_dbTable != null && _dbTable.Rows != null && _dbTable.Rows.Count > 0)  {
                List<QianTaiSaleTotReportResult> list = JsonHelp.DataTableChangeList<QianTaiSaleTotReportResult>(_dbTable);
                QianTaiSumResult<QianTaiSaleTotReportResult> resultValue = new QianTaiSumResult<QianTaiSaleTotReportResult>();
                resultValue.qianTaiSelList = list;
                // Totals are computed only for the first page, so later pages come back with
                // qianTaiSel unset.
                if (param.pageIndex == 1)
                {
                    StringBuilder sb1 = new StringBuilder();
                    // page_count counts result rows (branches), not pages: 45 branches give 45,
                    // which the client would show as three pages of 20. ISNULL turns sums over
                    // zero rows into 0.
                    sb1.Append(" select count(rowNum) as page_count,ISNULL(sum(v_sale_rqty),0) as v_sale_rqty,ISNULL(sum(v_sale_ramt),0) as v_sale_ramt,ISNULL(sum(sale_qty),0) as sale_qty, ");
                    sb1.Append(" ISNULL(sum(sale_amount),0) as sale_amount,ISNULL(sum(sour_namt),0) as sour_namt,ISNULL(sum(sale_amt),0) as sale_amt,ISNULL(sum(sale_namt),0) as sale_namt, ");
                    sb1.Append(" ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(ret_qty),0) as ret_qty,ISNULL(sum(ret_amt),0) as ret_amt,ISNULL(sum(ret_namt),0) as ret_namt,  ");
                    sb1.Append(" ISNULL(sum(sale_rqty),0) as sale_rqty,ISNULL(sum(sale_ramt),0) as sale_ramt,ISNULL(sum(sale_rnamt),0) as sale_rnamt,ISNULL(sum(tax_amt),0) as tax_amt  from (  ");
                    if (flag == "1")
                    {

                        sb1.Append(" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,a.v_sale_rqty,a.v_sale_ramt,a.sale_qty,a.sale_amount,a.sour_namt,a.sale_amt,");
                        sb1.Append(" a.sale_namt,a.give_qty,a.ret_qty,a.ret_amt,a.ret_namt,a.sale_rqty,a.sale_ramt,a.sale_rnamt,a.tax_amt ");
                        sb1.Append(" from tmp_pos_dwr_total_branch a   )aa ");

                    }
                    else
                    {
                        // This totals variant leaves out the branch-info join because no name is
                        // needed, but it groups by the same prefix and applies the same where
                        // text, so its sums cover exactly the rows paged above.
                        sb1.Append(" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,sum(a.sale_qty) as sale_qty,sum(a.sour_amt) as sale_amount, ");
                        sb1.Append("sum(a.sour_namt) as sour_namt,sum(a.sale_amt) as sale_amt,sum(a.sale_namt) as sale_namt,sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt,  ");
                        sb1.Append("sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,sum(a.sale_amt+a.ret_amt) as sale_ramt ,sum(a.sale_namt+a.ret_namt) as sale_rnamt ,sum(a.tax_amt) as tax_amt,sum(0) as v_sale_rqty,sum(0) as v_sale_ramt   ");
                        sb1.Append(" from pos_t_daysum_item a   ");
                        sb1.Append(where.ToString());
                        sb1.Append("  GROUP by left(a.branch_no,2) )aa ");
                    }
  



                    DataTable dbTable = DbHelperSQL.QueryTable(sb1.ToString());
                    if (dbTable != null && dbTable.Rows != null && dbTable.Rows.Count > 0)
                    {

                        List<QianTaiSaleTotReportResult> listTot = JsonHelp.DataTableChangeList<QianTaiSaleTotReportResult>(dbTable);
                        // Only the first row is used; the outer query has no GROUP BY, so it
                        // yields a single row of totals.
                        resultValue.qianTaiSel = listTot[0];
                    }
                }
                _Result.oResult = JsonHelp.ToString(resultValue);
                _Result.errMsg = "成功";
            }
            _Result.bResult = true;
            return _Result;
        }



    }
}
