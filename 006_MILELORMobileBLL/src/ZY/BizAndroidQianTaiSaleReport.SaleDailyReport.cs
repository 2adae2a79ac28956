/*
 * Builds and runs three paged sales-report queries against SQL Server and returns each page as
 * JSON inside a Result. Each method checks softid, fills in missing dates with today, and builds a
 * select list (JuSlect) and a filter-and-group clause (Where) that are reused. Those two pieces
 * form a paged query of 20 rows and, for page 1 only, a totals query. The cashier method first
 * fills tmp_t_pos_pay_total by running a stored procedure under a lock. It records the call text
 * in sys_t_exec_prc, so an identical repeat request with is_query "1" can skip the rerun.
 */
using System;
using System.Text;
using System.Data;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using System.Collections.Generic;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZY
{

    public partial class BizAndroidQianTaiSaleReport : IAndroidQianTaiSaleReport
    {


        #region 自营前台销售日报--按机构汇总
        /// <summary>
        /// 自营前台销售日报--按机构汇总
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiPayDailyReport(QianTaiSelParam param)
        {

            // bResult starts false so the early return below reports failure; it is only set true
            // after the query steps run.
            Result jg = new Result();
            jg.bResult = false;
            // A null param and any softid other than -7 are both rejected here, before any SQL is
            // built.
            if (param == null || param.softid != -7)
            {
                jg.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return jg;
            }

            // A blank begin date becomes the start of today, e.g. "2024-05-01 00:00:00.000"; the
            // value is written back into param.
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            // A blank end date becomes late today (23:59:59.900), so with both dates blank the
            // report covers today only.
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }

            // strSql wraps the grouped query in an outer select so the rowNum produced by
            // ROW_NUMBER can be filtered for paging.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // JuSlect holds only the aggregate columns and rowNum, which lets the page-1 totals
            // query reuse it without the grouping key columns.
            StringBuilder JuSlect = new StringBuilder();
            JuSlect.Append("select ROW_NUMBER() Over(order by a.sale_date ) as rowNum,");
            JuSlect.Append("sum(a.sale_qty) as sale_qty,sum(a.sale_amt) as sale_amt,");
            JuSlect.Append("sum(a.sale_namt) as sale_namt,sum(a.give_qty) as give_qty,sum(a.sour_amt) as sour_amt,");
            JuSlect.Append("sum(a.sour_namt) as sour_namt,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,   ");
            // Derived totals add the stored values as-is, e.g. sale_qty 10, ret_qty -2, give_qty 1
            // gives sale_rqty 9, whatever sign returns are stored with.
            JuSlect.Append("sum(a.ret_namt) as ret_namt,sum(a.sale_qty + a.ret_qty+a.give_qty) as sale_rqty, ");
            JuSlect.Append("sum(a.sale_amt + a.ret_amt) as sale_ramt,sum(a.sale_namt + a.ret_namt ) as sale_rnamt ");
            strSql.Append(JuSlect.ToStringEx());

            // Rows are reported per two-character branch prefix and per sale_date, with a constant
            // flag of '0' on every row.
            strSql.Append(",left(a.branch_no,2) as branch_no,a.sale_date,flag = '0' ");
            strSql.Append(" FROM pos_t_daysum_item a ");

            // Where holds the filters and the GROUP BY so that the page query and the totals query
            // group the same rows identically.
            StringBuilder Where = new StringBuilder();
            // Doubling single quotes keeps each value inside its SQL string literal; the dates are
            // compared as text literals against sale_date.
            Where.AppendFormat(" where (a.sale_date >= '{0}') ", param.beginDate.Replace("'", "''"));
            Where.AppendFormat(" And (a.sale_date <= '{0}') ", param.endDate.Replace("'", "''"));
            // With no branch_no given, no branch filter is added and every branch is included.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // A code longer than two characters matches that exact branch, plus rows whose
                // branch_no is '*'.
                if (param.branch_no.Length > 2)
                {
                    Where.AppendFormat(" and  a.branch_no in('{0}','*')", param.branch_no.Replace("'", "''"));
                }
                else
                {
                    // For a code of two characters or fewer, branch_type "1" matches the branch
                    // prefix directly (or '*').
                    if (param.branch_type == "1")
                    {
                        Where.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", param.branch_no.Replace("'", "''"));
                    }
                    else
                    {
                        // Any other branch_type keeps rows whose two-character prefix is among the
                        // branch_no values returned by fn_branch_area for the given code.
                        Where.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", param.branch_no.Replace("'", "''"));
                    }
                }
            }
            Where.Append(" GROUP by left(a.branch_no,2),a.sale_date");
            strSql.Append(Where.ToStringEx());
            // Pages are fixed at 20 rows, e.g. pageIndex 3 selects rowNum 41 through 60; pageIndex
            // 0 or below yields a range with no rows.
            strSql.AppendFormat(" )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20) + 1, param.pageIndex * 20);

            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售日报-按机构汇总:" + strSql.ToStringEx());

            // The page is fetched before the totals, and the totals run only when this page is not
            // empty.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            // When no rows come back, bResult still becomes true while oResult and errMsg stay
            // unset, so callers see success with no data.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // DataTable columns are mapped onto QianTaiPayDailyReportResult by JsonHelp, so
                // the column aliases above must match that type's members.
                List<QianTaiPayDailyReportResult> list = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dt);
                QianTaiSumResult<QianTaiPayDailyReportResult> b = new QianTaiSumResult<QianTaiPayDailyReportResult>();

                b.qianTaiSelList = list;
                // Totals are computed only on page 1; later pages return the list alone and leave
                // qianTaiSel unset.
                if (param.pageIndex == 1)
                {
                    StringBuilder strSql1 = new StringBuilder();
                    // page_count is the number of grouped rows the unpaged query produces, and
                    // ISNULL turns empty sums into 0.
                    strSql1.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt, ");
                    strSql1.Append(" ISNULL(sum(sale_namt),0) as sale_namt,ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(sour_amt),0) as sour_amt, ");
                    strSql1.Append(" ISNULL(sum(sour_namt),0) as sour_namt,ISNULL(sum(ret_qty),0) as ret_qty,ISNULL(sum(ret_amt),0) as ret_amt, ");
                    strSql1.Append(" ISNULL(sum(ret_namt),0) as ret_namt,ISNULL(sum(sale_rqty),0) as sale_rqty,ISNULL(sum(sale_ramt),0) as sale_ramt, ");
                    strSql1.Append(" ISNULL(sum(sale_rnamt),0) as sale_rnamt  from (  ");
                    // The same select list, table and Where are rebuilt without the outer rowNum
                    // range, so the sums cover every page.
                    strSql1.Append(JuSlect.ToStringEx());
                    strSql1.Append(" FROM pos_t_daysum_item a ");
                    strSql1.Append(Where.ToStringEx());
                    strSql1.AppendFormat(" )aa");

                    DataTable dt1 = DbHelperSQL.QueryTable(strSql1.ToString());
                    if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
                    {
                        List<QianTaiPayDailyReportResult> list1 = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dt1);
                        // The totals query aggregates everything into one row, so only the first
                        // mapped item is used.
                        b.qianTaiSel = list1[0];
                    }
                }
                jg.oResult = JsonHelp.ToString(b);
                jg.errMsg = "成功";
            }
            // Reached on both the empty and the non-empty path, after the queries have run.
            jg.bResult = true;
           
            return jg;
        }

        #endregion


        #region 自营前台销售日报--按商品汇总
        /// <summary>
        /// 自营前台销售日报--按商品汇总    
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiPayDailyReport_Item(QianTaiSelParam param)
        {

            Result jg = new Result();
            jg.bResult = false;
            if (param == null || param.softid != -7)
            {
                jg.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return jg;
            }

            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            StringBuilder JuSlect = new StringBuilder();
            // Paging order is sale_date then item_subno, so rows of one day stay together across
            // pages.
            JuSlect.Append("select ROW_NUMBER() Over(order by a.sale_date,b.item_subno ) as rowNum,");
            JuSlect.Append("sum(a.sale_qty) as sale_qty,sum(a.sale_amt) as sale_amt, ");
            JuSlect.Append("sum(a.sale_namt) as sale_namt,sum(a.give_qty) as give_qty,sum(a.sour_amt) as sour_amt,sum(a.sour_namt) as sour_namt,");
            JuSlect.Append("sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt,sum(a.sale_qty + a.ret_qty+a.give_qty) as sale_rqty, ");
            JuSlect.Append("sum(a.sale_amt + a.ret_amt) as sale_ramt,sum(a.sale_namt + a.ret_namt) as sale_rnamt,sum(a.tax_amt) as tax_amt,");
            // A matching view_item_price row overrides each item price; without one, the price
            // from view_item_info is used.
            JuSlect.Append("isnull(d.price,b.item_price) as item_price,isnull(d.sale_price,b.item_sale_price) as item_sale_price,");
            JuSlect.Append("isnull(d.base_price,b.item_base_price) as item_base_price,isnull(d.vip_price,b.item_vip_price) as item_vip_price ");
            strSql.Append(JuSlect.ToStringEx());


            strSql.Append(",left(a.branch_no,2) as branch_no,a.sale_date, ");
            strSql.Append("b.item_subno,b.item_barcode,b.item_name,b.item_subname,b.item_unit_no,b.item_size,b.item_product_area, ");
            strSql.Append("b.item_clsno,b.item_brand,b.item_brandname,b.item_sup_no,b.item_counter_code,b.item_out_tax, b.item_in_tax, b.item_no,c.sup_type ");
            // view_item_price is a left join keyed on the branch prefix and item_no, so sales
            // without a branch price row are kept.
            strSql.Append("FROM pos_t_daysum_item a left join view_item_price d on (d.branch_no = left(a.branch_no,2) and d.item_no = a.item_no ), ");
            // view_item_info and view_sup_info are comma joins; their join conditions are in the
            // Where text below.
            strSql.Append("view_item_info b, view_sup_info c");

            StringBuilder Where = new StringBuilder();
            // These conditions drop sales whose item has no view_item_info row or whose supplier
            // has no view_sup_info row.
            Where.AppendFormat(" where  a.item_no = b.item_no and b.item_sup_no=c.supcust_no And (a.sale_date >= '{0}') ", param.beginDate.Replace("'", "''"));
            Where.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate.Replace("'", "''"));
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    Where.AppendFormat(" and  a.branch_no in('{0}','*')", param.branch_no.Replace("'", "''"));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        Where.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", param.branch_no.Replace("'", "''"));
                    }
                    else
                    {
                        Where.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", param.branch_no.Replace("'", "''"));
                    }
                }
            }
            // sech_key matches as a substring of item_no, item_barcode, item_subno or barcode in
            // view_item_subno.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                Where.AppendFormat(" and b.item_no in(select item_no from view_item_subno " +
                    "WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%'  or barcode like '%{0}%' )", param.sech_key.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                // item_name matches as a substring of either the name or the subname.
                Where.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", param.item_name.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // A category code includes every category whose code starts with it and has
                // item_flag '0', e.g. "01" also matches "0102".
                Where.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", param.item_clsno.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                // Brand must match exactly; the value is placed as a single literal inside in().
                Where.AppendFormat(" and b.item_brand in('{0}')", param.item_brand.Replace("'", "''"));
            }
            // Every non-aggregated column of the select, including both price sources, is in the
            // GROUP BY so the isnull price expressions stay valid.
            Where.Append(" GROUP by left(a.branch_no,2), a.sale_date, b.item_no, b.item_subno, b.item_barcode,b.item_name,b.item_subname,");
            Where.Append(" b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_price,b.item_base_price,");
            Where.Append(" b.item_sale_price,b.item_vip_price,b.item_sup_no,b.item_counter_code,b.item_out_tax, b.item_in_tax,");
            Where.Append(" c.sup_type,d.price,d.base_price,d.sale_price,d.vip_price ");

            strSql.Append(Where.ToStringEx());
            // Same 20-row window as the branch report, e.g. pageIndex 1 covers rowNum 1 to 20.
            strSql.AppendFormat(" )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20)+1, param.pageIndex * 20);

            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售日报-按商品汇总:" + strSql.ToStringEx());

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiPayDailyReportResult> list = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dt);
                QianTaiSumResult<QianTaiPayDailyReportResult> b = new QianTaiSumResult<QianTaiPayDailyReportResult>();
                b.qianTaiSelList = list;
                // As above, totals only on page 1; here the four price columns are also summed
                // across all grouped rows.
                if (param.pageIndex == 1)
                {
                    StringBuilder strSql1 = new StringBuilder();
                    strSql1.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt, ");
                    strSql1.Append(" ISNULL(sum(sale_namt),0) as sale_namt,ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(sour_amt),0) as sour_amt, ");
                    strSql1.Append(" ISNULL(sum(sour_namt),0) as sour_namt,ISNULL(sum(ret_qty),0) as ret_qty,ISNULL(sum(ret_amt),0) as ret_amt, ");
                    strSql1.Append(" ISNULL(sum(ret_namt),0) as ret_namt,ISNULL(sum(sale_rqty),0) as sale_rqty,ISNULL(sum(sale_ramt),0) as sale_ramt,  ");
                    strSql1.Append(" ISNULL(sum(sale_rnamt),0) as sale_rnamt,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(item_price),0) as item_price,  ");
                    strSql1.Append(" ISNULL(sum(item_sale_price),0) as item_sale_price,ISNULL(sum(item_base_price),0) as item_base_price,ISNULL(sum(item_vip_price),0) as item_vip_price  from (  ");
                    strSql1.Append(JuSlect.ToStringEx());
                    // The totals query must repeat the same joins, since the Where text refers to
                    // aliases b, c and d.
                    strSql1.Append(" FROM pos_t_daysum_item a left join view_item_price d on (d.branch_no = left(a.branch_no,2) and d.item_no = a.item_no ), ");
                    strSql1.Append("view_item_info b, view_sup_info c");
                    strSql1.Append(Where.ToStringEx());
                    strSql1.AppendFormat(" )aa");

                    DataTable dt1 = DbHelperSQL.QueryTable(strSql1.ToString());
                    if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
                    {
                        List<QianTaiPayDailyReportResult> list1 = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dt1);
                        b.qianTaiSel = list1[0];
                    }
                }
                jg.oResult = JsonHelp.ToString(b);
                jg.errMsg = "成功";
            }
            // Success is reported even when the page has no rows.
            jg.bResult = true;
            return jg;
        }

        #endregion


        #region 自营前台收银日报--按商品汇总


        /// <summary>
        /// 自营前台收银日报--按商品汇总 
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinReport_Item(QianTaiShouYingParam param)
        {
            Result jg = new Result();
            jg.bResult = false;
            if (param == null || param.softid != -7)
            {
                jg.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return jg;
            }

            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // Unlike the sales reports, a blank begin date is today's date with no time part.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd");
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // A blank end date becomes 23:59:59.990 today.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";
            }
            StringBuilder sbPrc = new StringBuilder();
            //调用存储过程 生成数据
            string branch_no = param.branch_no;
            // A blank branch is passed to the procedure as "*"; the filter on the result query
            // below still uses param.branch_no.
            if (string.IsNullOrWhiteSpace(param.branch_no))
            {
                branch_no = "*";
            }
            sbPrc = new StringBuilder();
            // This call text runs the procedure and also serves as the key compared against the
            // last recorded run.
            sbPrc.AppendFormat("pr_pos_payflow_daysum_item '{0}','{1}','{2}'", param.beginDate.Replace("'", "''"), param.endDate.Replace("'", "''"), branch_no.Replace("'", "''"));

            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按商品汇总： " + sbPrc.ToStringEx());

            //查找该存储过程是否已经执行过
            lock (_payTotalLock)
            {
            // The lock covers generation, the log update and both reads, so within this process
            // another request cannot refill the table between them.
            bool is_exec = false;
            // Only is_query "1" allows reuse; any other value always reruns the procedure.
            if (!string.IsNullOrWhiteSpace(param.is_query) && param.is_query == "1")
            {
                StringBuilder sql_exec_his = new StringBuilder();
                // Reads the most recently recorded call text for tmp_t_pos_pay_total, ordered by
                // oper_date.
                sql_exec_his.Append(" select top 1 exec_sql from sys_t_exec_prc  Where table_name =';tmp_t_pos_pay_total;' order by oper_date desc ");
                string sql_exec_sql = DbHelperSQL.GetSingle(sql_exec_his.ToStringEx()).ToStringEx();
                // Reuse needs an exact text match, so the same dates and branch written
                // differently still cause a rerun.
                if (sql_exec_sql == sbPrc.ToStringEx())
                {
                    is_exec = true;
                }
                else
                {
                    is_exec = false;
                }
            }
            if (!is_exec)
            {
                StringBuilder sbPrcUpdate = new StringBuilder();
                List<string> sqlList = new List<string>();
                // The procedure call and the log update are separate ExecuteSqlTran calls, so the
                // log is written after the procedure's batch has run.
                sqlList.Add("exec " + sbPrc.ToString());
                DbHelperSQL.ExecuteSqlTran(sqlList);

                sqlList = new List<string>();

                string sbPrcStr = sbPrc.ToStringEx();
                sbPrcUpdate.Append("  update sys_t_exec_prc Set   ");
                // The recorded text is quote-doubled again because it is stored inside a SQL
                // literal and must read back exactly as sbPrc for the comparison above.
                sbPrcUpdate.AppendFormat(" exec_sql ='{0}',", sbPrcStr.Replace("'", "''"));
                sbPrcUpdate.Append(" table_name =';tmp_t_pos_pay_total;' ,oper_date =getdate()");
                // This updates the existing row for this procedure instead of inserting one, so
                // only the latest call is kept.
                sbPrcUpdate.Append("  Where prc_name ='pr_pos_payflow_daysum_item'  ");

                sqlList.Add(sbPrcUpdate.ToString());
                int a = DbHelperSQL.ExecuteSqlTran(sqlList);
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");

            StringBuilder JuSlect = new StringBuilder();
            // Paging order is branch, counter, date, then coin.
            JuSlect.Append("select ROW_NUMBER() Over(order by a.branch_no,a.counter_no,a.oper_date,a.coin_no ) as rowNum,");
            // Each column sums pay_amt (or sheet_qty) only for rows of its pay_way code, so every
            // payment method becomes its own column of one grouped row.
            JuSlect.Append(" sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt, sum(case pay_way when 'A' then a.sheet_qty else 0 end) as xj_qty,");
            // Code 'C' is split in two by jh: jh '0' goes to visa_amt, any other jh to visa1_amt.
            JuSlect.Append("sum(case when pay_way= 'C' and jh = '0' then a.pay_amt else 0 end) as visa_amt, sum(case when pay_way = 'C' and jh = '0' then a.sheet_qty else 0 end) as visa_qty,");
            JuSlect.Append("sum(case when pay_way= 'C' and jh <> '0' then a.pay_amt else 0 end) as visa1_amt, sum(case when pay_way = 'C' and jh <> '0' then a.sheet_qty else 0 end) as visa1_qty,");
            // udefine_amt gathers every pay_way not in this list, so a code added to its own
            // column must also be added here or it is counted twice.
            JuSlect.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX','UE','UF','UG','UJ','UH','UI','UJ','UK','UL','UM') then a.pay_amt else 0 end) as udefine_amt,");
            JuSlect.Append("sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt,");
            JuSlect.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
            JuSlect.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
            JuSlect.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
            JuSlect.Append("sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,");
            JuSlect.Append("sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,");
            JuSlect.Append("sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,");
            // vc_amt is the only column that negates pay_amt, e.g. a VC row of 50 contributes -50.
            JuSlect.Append("sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt,");
            JuSlect.Append("sum(case when pay_way in ('UE') then a.pay_amt  else 0 end) as ue_amt,	sum(case when pay_way in ('UF') then a.pay_amt  else 0 end) as uf_amt, ");
            JuSlect.Append("sum(case when pay_way in ('UG') then a.pay_amt  else 0 end) as ug_amt,	sum(case when pay_way in ('UH') then a.pay_amt  else 0 end) as uh_amt, ");
            JuSlect.Append("sum(case when pay_way in ('UI') then a.pay_amt  else 0 end) as ui_amt,	sum(case when pay_way in ('UJ') then a.pay_amt  else 0 end) as uj_amt, ");
            JuSlect.Append("sum(case when pay_way in ('UK') then a.pay_amt  else 0 end) as uk_amt,	sum(case when pay_way in ('UL') then a.pay_amt  else 0 end) as ul_amt, ");
            JuSlect.Append("sum(case when pay_way in ('UM') then a.pay_amt  else 0 end) as um_amt ");
            strSql.Append(JuSlect.ToStringEx());
            // coin_rate and the item fields use max() so they can be selected alongside the
            // aggregates.
            strSql.Append(",a.branch_no,a.oper_date,a.coin_no,max(a.coin_rate) as coin_rate,a.counter_no,max(b.item_subno) as item_subno,max(b.item_name) as item_name ");
            strSql.Append(" FROM tmp_t_pos_pay_total a,bi_t_item_info b");
            StringBuilder Where = new StringBuilder();
            // counter_no is matched against item_no in bi_t_item_info, so rows without a matching
            // item are dropped.
            Where.Append(" where  a.counter_no=b.item_no  ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // There is no branch_type choice here: more than two characters matches the exact
                // branch, otherwise the two-character prefix, each also allowing '*'.
                Where.AppendFormat(param.branch_no.Length > 2 ? " and a.branch_no in('{0}','*')" : " and left(a.branch_no,2) in('{0}','*')", param.branch_no.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                Where.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", param.item_name.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                Where.AppendFormat(" and b.item_no in(select item_no from view_item_subno " +
                    "WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%'   or barcode like '%{0}%' )", param.sech_key.Replace("'", "''"));
            }
            // coin_rate, item_subno and item_name are in the GROUP BY as well as in max(), so
            // max() only returns that group's single value.
            Where.Append(" GROUP by a.branch_no,a.oper_date,a.coin_no,a.coin_rate, a.counter_no, b.item_subno, b.item_name ");
            strSql.Append(Where.ToStringEx());
            // Same 20-row window; e.g. pageIndex 2 returns rowNum 21 to 40.
            strSql.AppendFormat(" )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20)+1, param.pageIndex * 20);

            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按商品汇总:" + strSql.ToStringEx());

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiShouYinReportResult> list = JsonHelp.DataTableChangeList<QianTaiShouYinReportResult>(dt);
                QianTaiSumResult<QianTaiShouYinReportResult> b = new QianTaiSumResult<QianTaiShouYinReportResult>();
                b.qianTaiSelList = list;
                // Totals are summed over all grouped rows on page 1 only; page_count is the number
                // of those rows.
                if (param.pageIndex == 1)
                {
                    StringBuilder strSql1 = new StringBuilder();
                    strSql1.Append(" select count(rowNum) as page_count,ISNULL(sum(xj_amt),0) as xj_amt,ISNULL(sum(xj_qty),0) as xj_qty, ");
                    strSql1.Append(" ISNULL(sum(visa_amt),0) as visa_amt,ISNULL(sum(visa_qty),0) as visa_qty,ISNULL(sum(visa1_amt),0) as visa1_amt, ");
                    strSql1.Append(" ISNULL(sum(visa1_qty),0) as visa1_qty,ISNULL(sum(udefine_amt),0) as udefine_amt,ISNULL(sum(zp_amt),0) as zp_amt, ");
                    strSql1.Append(" ISNULL(sum(vip_amt),0) as vip_amt,ISNULL(sum(paper_amt),0) as paper_amt,ISNULL(sum(lq_amt),0) as lq_amt, ");
                    strSql1.Append(" ISNULL(sum(ml_amt),0) as ml_amt,ISNULL(sum(vip_owe_amt),0) as vip_owe_amt,ISNULL(sum(vip_ret_amt),0) as vip_ret_amt, ");
                    strSql1.Append(" ISNULL(sum(order_amt),0) as order_amt,ISNULL(sum(other_amt),0) as other_amt,ISNULL(sum(ua_amt),0) as ua_amt, ");
                    strSql1.Append(" ISNULL(sum(ub_amt),0) as ub_amt,ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(tp_amt),0) as tp_amt ,");
                    strSql1.Append(" ISNULL(sum(vd_amt),0) as vd_amt,ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt, ");
                    strSql1.Append("ISNULL(sum(ue_amt),0) as ue_amt,ISNULL(sum(uf_amt),0) as uf_amt,ISNULL(sum(ug_amt),0) as ug_amt, ");
                    strSql1.Append("ISNULL(sum(uh_amt),0) as uh_amt,ISNULL(sum(ui_amt),0) as ui_amt,ISNULL(sum(uj_amt),0) as uj_amt, ");
                    strSql1.Append("ISNULL(sum(uk_amt),0) as uk_amt,ISNULL(sum(ul_amt),0) as ul_amt,ISNULL(sum(um_amt),0) as um_amt from (  ");
                    strSql1.Append(JuSlect.ToStringEx());
                    // The totals query reads the same temp table inside the lock, so it matches
                    // the data behind the page just returned.
                    strSql1.Append("FROM tmp_t_pos_pay_total a,bi_t_item_info b");
                    strSql1.Append(Where.ToStringEx());
                    strSql1.AppendFormat(" )aa");

                    DataTable dt1 = DbHelperSQL.QueryTable(strSql1.ToString());
                    if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
                    {
                        List<QianTaiShouYinReportResult> list1 = JsonHelp.DataTableChangeList<QianTaiShouYinReportResult>(dt1);
                        // Only the single totals row is kept as qianTaiSel.
                        b.qianTaiSel = list1[0];
                    }
                }
                jg.oResult = JsonHelp.ToString(b);
                jg.errMsg = "成功";
            }

            // Set after the lock's work, whether or not any rows were found.
            jg.bResult = true;
            return jg;
            }
        }
        #endregion
    }
}
