/*
 * Builds two paged cashier summary reports from SQL Server and returns them as JSON inside a
 * Result, each row carrying one summed amount column per pay_way code. QianTaiShouYinSumReport_JH
 * first fills tmp_t_pos_pay_total by running pr_pos_payflow_daysum_cashier, unless is_query is "1"
 * and sys_t_exec_prc shows the same call was the last one run. It then reads that table grouped by
 * branch and jh. QianTaiShouYinSumReport_ZG skips the procedure and reads v_pos_counter_pay joined
 * to bi_t_people_info, grouped by date, branch, zg_no, operator and coin. Both return 20 rows per
 * page, and on page 1 they add one totals row built from the same filters.
 */
using System.Data;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 前台收银报表(卓越)
    /// </summary>
    public partial class BizAndroidQianTaiSaleReport : IAndroidQianTaiSaleReport
    {
        #region 前台收银汇总表(卓越)
        /// <summary>
        /// 按机号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinSumReport_JH(QianTaiShouYingParam param)
        {
            // Reports by jh, and only when param is non-null with softid -7. bResult starts false
            // and becomes true once the queries have run, even when they return no rows; oResult
            // and errMsg are set only when the page has rows.
            Result result = new Result();
            result.bResult = false;
            // The null test comes first, so a null param goes to the else branch without being
            // dereferenced.
            if (param != null && param.softid == -7)
            {
                if (string.IsNullOrWhiteSpace(param.beginDate))
                {
                    // Missing dates are written back into param, so the caller's object holds the
                    // defaults afterwards. The begin date defaults to midnight today, for example
                    // "2024-05-06".
                    param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd");
                }
                if (string.IsNullOrWhiteSpace(param.endDate))
                {
                    // The end date defaults to the last moment of today, for example "2024-05-06
                    // 23:59:59.990", so today's entries up to that time are covered.
                    param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";
                }

                StringBuilder strSql = new StringBuilder();
                //调用存储过程
                string branch=param.branch_no;
                // An empty branch_no is passed to the procedure as "*". The branch filter on the
                // later SELECT is applied only when branch_no is non-empty, so an empty branch is
                // filtered by neither.
                if (string.IsNullOrWhiteSpace(param.branch_no))
                {
                    branch = "*";
                }
                strSql = new StringBuilder();


                // Builds the procedure arguments: begin date, end date, branch, a fixed "*", and
                // jh (empty when null). Single quotes are doubled so each value stays inside its
                // SQL string literal. This exact text is also what gets compared with the last
                // recorded call.
                strSql.AppendFormat("pr_pos_payflow_daysum_cashier '{0}','{1}','{2}','*','{3}'", param.beginDate.Replace("'", "''"), param.endDate.Replace("'", "''"), branch.Replace("'", "''"), (param.jh ?? "").Replace("'", "''"));
                 
                // Logs the procedure text before any database work, so it is recorded even if a
                // later step fails.
                Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银汇总报表-按机号查询： " + UtilityHandler.ToStringEx(strSql));

                //判断语句是否与上次执行的存储过程是同一语句,如是就不再执行
                
                lock (_payTotalLock)
                {
                // Inside the lock, reuse can only happen when is_query is exactly "1". Any other
                // value, including null or blank, leaves isSame false, and the procedure always
                // runs again.
                bool isSame = false;
                if (!string.IsNullOrWhiteSpace(param.is_query))
                {
                    if (param.is_query == "1")
                    {
                        isSame = true;
                    }
                }

                // When reuse is requested, the flag is reset from the comparison result, so
                // is_query "1" alone is not enough to skip the procedure.
                if (isSame)
                {
                    //判断上次执行存储过程是否与这次是同样语句
                    StringBuilder sbQ = new StringBuilder();
                    // Picks the most recent call recorded for tmp_t_pos_pay_total, using oper_date
                    // to decide which is latest.
                    sbQ.Append(" select top 1 exec_sql from sys_t_exec_prc Where table_name =';tmp_t_pos_pay_total;' order by oper_date desc ");
                    string exec_sql = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(sbQ)));
                    // The stored text has no "exec " prefix and is compared with strSql as built.
                    // For example, if the last call used the same dates, branch and jh, the texts
                    // match and tmp_t_pos_pay_total is reused as it is.
                    if (exec_sql == UtilityHandler.ToStringEx(strSql))
                    {
                        isSame = true;
                    }
                    else
                    {
                        isSame = false;
                    }
                }


                // Runs the procedure and then records it. Because the record is written after the
                // procedure returns, a later matching call assumes tmp_t_pos_pay_total already
                // holds this call's data.
                if (!isSame)
                {
                    //不与上次同样执行存储过程
                    StringBuilder sbUppBP = new StringBuilder();
                    List<String> sqlStrUppBP = new List<String>();
                    // The procedure call is run through the list-based transaction helper, with
                    // "exec " added in front of it.
                    sqlStrUppBP.Add("exec " + strSql.ToString());

                    //记录执行存储过程
                    DbHelperSQL.ExecuteSqlTran(sqlStrUppBP);
                    sqlStrUppBP = new List<String>();
                    String proc = UtilityHandler.ToStringEx(strSql);

                    sbUppBP.Append(" update sys_t_exec_prc Set   ");
                    sbUppBP.AppendFormat(" exec_sql ='{0}',", proc.Replace("'", "''"));
                    sbUppBP.Append(" table_name =';tmp_t_pos_pay_total;' ,oper_date =getdate()");
                    sbUppBP.Append(" Where prc_name ='pr_pos_payflow_daysum_cashier' ");

                    sqlStrUppBP.Add(sbUppBP.ToString());

                    int b = DbHelperSQL.ExecuteSqlTran(sqlStrUppBP);
                   

                }

                // Builds the page query. The inner SELECT numbers each group row by branch_no then
                // jh, and the outer SELECT keeps one page of those numbers.
                strSql = new StringBuilder();
                strSql.Append(" select * from ( ");
                //按照机号查询数据语句-sql
                strSql.Append("select ROW_NUMBER() Over(order by a.branch_no,a.jh) as rowNum,");
                // rsale_amt is the difference of the per-jh totals from c. For example, a sale_amt
                // of 500 and a sale_ret_amt of 30 give 470.
                strSql.Append(" a.branch_no,a.jh,a.coin_no,a.coin_rate,c.sheet_qty,c.sale_amt,c.sale_ret_amt,c.sale_amt-c.sale_ret_amt as rsale_amt,");
                // Each pay_way code is summed into its own column, and rows with other codes add
                // 0. The X/Y pair shares ml_amt, and the Q/QT pair shares other_amt.
                strSql.Append(" sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
                strSql.Append(" sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt,");
                strSql.Append(" sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
                strSql.Append(" sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
                strSql.Append(" sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
                strSql.Append(" sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,");
                strSql.Append(" sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,");
                strSql.Append(" sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,");
                // vc_amt is negated, so a VC pay_amt of 50 contributes -50.
                strSql.Append(" sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,sum(case when pay_way in('WX') then a.pay_amt  else 0 end) as wx_amt,");
                strSql.Append("sum(case when pay_way in ('UE') then a.pay_amt  else 0 end) as ue_amt,sum(case when pay_way in ('UF') then a.pay_amt  else 0 end) as uf_amt,\t");    
                strSql.Append("sum(case when pay_way in ('UG') then a.pay_amt  else 0 end) as ug_amt,sum(case when pay_way in ('UH') then a.pay_amt  else 0 end) as uh_amt,\t");    
                strSql.Append("sum(case when pay_way in ('UI') then a.pay_amt  else 0 end) as ui_amt,sum(case when pay_way in ('UJ') then a.pay_amt  else 0 end) as uj_amt,\t");    
                strSql.Append("sum(case when pay_way in ('UK') then a.pay_amt  else 0 end) as uk_amt,sum(case when pay_way in ('UL') then a.pay_amt  else 0 end) as ul_amt,\t");    
                strSql.Append("sum(case when pay_way in ('UM') then a.pay_amt  else 0 end) as um_amt,");
                // udefine_amt collects every pay_way not listed here. In this report that includes
                // 'OY', which has no column of its own here, unlike in the ZG report.
                strSql.Append(" sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX','UE','UF','UG','UJ','UH','UI','UJ','UK','UL','UM') then a.pay_amt else 0 end) as udefine_amt");
                // The comma join pairs each payment row of a with its branch_no and jh totals in
                // c. The pairing condition is in the where text.
                strSql.Append(" FROM tmp_t_pos_pay_total a,");
                // c sums sheet and sale figures once per branch_no and jh. This keeps them out of
                // the per-payment grouping, where they would be repeated.
                strSql.Append(" (select branch_no, jh, sum(sheet_qty) as sheet_qty, sum(sale_amt) as sale_amt, sum(sale_ret_amt) as sale_ret_amt ");
                // DISTINCT keeps each branch, oper_date, oper_id and jh combination once, even
                // where several payment rows carry the same sheet and sale values, so c does not
                // count those values more than once.
                strSql.Append(" from (select distinct branch_no,oper_date,oper_id,jh,sheet_qty,sale_amt,sale_ret_amt from tmp_t_pos_pay_total) as tmp_table");
                strSql.Append(" group by branch_no,jh) as c");
                StringBuilder where = new StringBuilder();
                where.Append(" where a.branch_no = c.branch_no and a.jh = c.jh ");

                // Matches when the first two characters of a.branch_no equal the given value, or
                // are "*". For example, "01" keeps branch "0105".
                if (!String.IsNullOrWhiteSpace(param.branch_no))
                {
                    where.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", param.branch_no.Replace("'", "''"));
                }

                // Matches jh as a substring, with quotes doubled. For example, "3" keeps both "03"
                // and "31".
                if (!String.IsNullOrWhiteSpace(param.jh))
                {
                    where.AppendFormat(" And ( a.jh like '%{0}%') ", param.jh.Replace("'", "''"));
                }
                where.Append(" GROUP by a.branch_no,a.jh,a.coin_no,a.coin_rate,c.sheet_qty,c.sale_amt,c.sale_ret_amt ");
                // The where builder also holds the GROUP BY. It is appended unchanged to the
                // totals query, so the page rows and the totals always use the same filters and
                // grouping.
                strSql.Append(UtilityHandler.ToStringEx(where));
                // Pages hold 20 rows. For example, pageIndex 3 selects rowNum 41 to 60, and
                // pageIndex 1 selects 1 to 20.
                strSql.AppendFormat(" )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
                Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银汇总报表-按机号查询:" + UtilityHandler.ToStringEx(strSql));
                // The query runs after the lock's earlier steps, so it reads the
                // tmp_t_pos_pay_total that this call either rebuilt or confirmed.
                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

                // With no rows, oResult stays unset, but bResult still becomes true below.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // Each row is mapped onto QianTaiShouYinReport_JH_Result by the JSON helper.
                    List<QianTaiShouYinReport_JH_Result> qianTaiSelList = JsonHelp.DataTableChangeList<QianTaiShouYinReport_JH_Result>(dt);
                    QianTaiSumResult<QianTaiShouYinReport_JH_Result> qianTaiSelResult = new QianTaiSumResult<QianTaiShouYinReport_JH_Result>();
                    qianTaiSelResult.qianTaiSelList = qianTaiSelList;
                    
                    // Totals are computed only for the first page. Later pages return their rows
                    // without a qianTaiSel.
                    if (param.pageIndex == 1)
                    {
                        StringBuilder sb = new StringBuilder();
                        // page_count is the number of grouped rows across all pages, not a number
                        // of pages. ISNULL turns a sum over no rows into 0.
                        sb.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_qty),0) as sheet_qty,ISNULL(sum(sale_amt),0) as sale_amt, ");
                        sb.Append(" ISNULL(sum(sale_ret_amt),0) as sale_ret_amt,ISNULL(sum(rsale_amt),0) as rsale_amt,ISNULL(sum(xj_amt),0) as xj_amt, ");
                        sb.Append(" ISNULL(sum(zp_amt),0) as zp_amt,ISNULL(sum(visa_amt),0) as visa_amt,ISNULL(sum(vip_amt),0) as vip_amt, ");
                        sb.Append(" ISNULL(sum(paper_amt),0) as paper_amt,ISNULL(sum(lq_amt),0) as lq_amt,ISNULL(sum(ml_amt),0) as ml_amt, ");
                        sb.Append(" ISNULL(sum(vip_owe_amt),0) as vip_owe_amt,ISNULL(sum(vip_ret_amt),0) as vip_ret_amt,ISNULL(sum(order_amt),0) as order_amt, ");
                        sb.Append(" ISNULL(sum(other_amt),0) as other_amt,ISNULL(sum(ua_amt),0) as ua_amt,ISNULL(sum(ub_amt),0) as ub_amt, ");
                        sb.Append(" ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(tp_amt),0) as tp_amt ,ISNULL(sum(vd_amt),0) as vd_amt,");
                        sb.Append(" ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt,ISNULL(sum(udefine_amt),0) as udefine_amt, ");
                        sb.Append("ISNULL(sum(ue_amt),0) as ue_amt,ISNULL(sum(uf_amt),0) as uf_amt,ISNULL(sum(ug_amt),0) as ug_amt, ");
                        sb.Append("ISNULL(sum(uh_amt),0) as uh_amt,ISNULL(sum(ui_amt),0) as ui_amt,ISNULL(sum(uj_amt),0) as uj_amt, ");
                        sb.Append("ISNULL(sum(uk_amt),0) as uk_amt,ISNULL(sum(ul_amt),0) as ul_amt,ISNULL(sum(um_amt),0) as um_amt from ( ");
                        //按照机号查询数据语句-sql
                        sb.Append("select ROW_NUMBER() Over(order by a.branch_no,a.jh) as rowNum,");
                        // Same per-group select as the page query, minus the descriptive columns,
                        // so the outer sums add up exactly the rows that paging splits.
                        sb.Append(" c.sheet_qty,c.sale_amt,c.sale_ret_amt,c.sale_amt-c.sale_ret_amt as rsale_amt,");
                        sb.Append(" sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
                        sb.Append(" sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt,");
                        sb.Append(" sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
                        sb.Append(" sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
                        sb.Append(" sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
                        sb.Append(" sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,");
                        sb.Append(" sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,");
                        sb.Append(" sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,");
                        sb.Append(" sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,sum(case when pay_way in('WX') then a.pay_amt  else 0 end) as wx_amt,");
                        sb.Append("sum(case when pay_way in ('UE') then a.pay_amt  else 0 end) as ue_amt,sum(case when pay_way in ('UF') then a.pay_amt  else 0 end) as uf_amt,\t");
                        sb.Append("sum(case when pay_way in ('UG') then a.pay_amt  else 0 end) as ug_amt,sum(case when pay_way in ('UH') then a.pay_amt  else 0 end) as uh_amt,\t");
                        sb.Append("sum(case when pay_way in ('UI') then a.pay_amt  else 0 end) as ui_amt,sum(case when pay_way in ('UJ') then a.pay_amt  else 0 end) as uj_amt,\t");
                        sb.Append("sum(case when pay_way in ('UK') then a.pay_amt  else 0 end) as uk_amt,sum(case when pay_way in ('UL') then a.pay_amt  else 0 end) as ul_amt,\t");
                        sb.Append("sum(case when pay_way in ('UM') then a.pay_amt  else 0 end) as um_amt,");
                        sb.Append(" sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX','UE','UF','UG','UJ','UH','UI','UJ','UK','UL','UM') then a.pay_amt else 0 end) as udefine_amt ");
                        sb.Append(" FROM tmp_t_pos_pay_total a,");
                        sb.Append(" (select branch_no, jh, sum(sheet_qty) as sheet_qty, sum(sale_amt) as sale_amt, sum(sale_ret_amt) as sale_ret_amt ");
                        sb.Append(" from (select distinct branch_no,oper_date,oper_id,jh,sheet_qty,sale_amt,sale_ret_amt from tmp_t_pos_pay_total) as tmp_table");
                        sb.Append(" group by branch_no,jh) as c");
                        // Reuses the same where text, with its filters and GROUP BY, but without
                        // the rowNum range, so the totals cover every page.
                        sb.Append(UtilityHandler.ToStringEx(where));
                        sb.AppendFormat(" )aa");
                        // An aggregate with no GROUP BY always returns one row, so the check below
                        // normally passes.
                        DataTable dtAll = DbHelperSQL.QueryTable(sb.ToString());
                        if (dtAll != null && dtAll.Rows != null && dtAll.Rows.Count > 0)
                        {
                            List<QianTaiShouYinReport_JH_Result> qianTaiSelList1 = JsonHelp.DataTableChangeList<QianTaiShouYinReport_JH_Result>(dtAll);
                            // Only the first, and only, totals row is kept as the report's
                            // summary.
                            qianTaiSelResult.qianTaiSel = qianTaiSelList1[0];
                        }

                    }
                  
                    // The list and the optional totals are serialized together as one JSON string.
                    result.oResult = JsonHelp.ToString(qianTaiSelResult);
                    result.errMsg = "成功";
                }
                // Set inside the lock after the queries finish, so a valid request reports success
                // even with an empty result.
                result.bResult = true;
                }
            }
            else
            {
                // Reached when param is null or softid is anything other than -7.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        /// <summary>
        /// 按专柜
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinSumReport_ZG(QianTaiShouYingParam param)
        {
            // Reports by zg_no directly from v_pos_counter_pay. It does not run the procedure,
            // does not record a call and takes no lock. The softid check, date defaults and
            // success rules match the jh report.
            Result result = new Result();
            result.bResult = false;
            // A null param fails this test before any field is read.
            if (param != null && param.softid == -7)
            {
                if (string.IsNullOrWhiteSpace(param.beginDate))
                {
                    // As in the jh report, the default is written back into param as today's date.
                    param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd");
                }
                if (string.IsNullOrWhiteSpace(param.endDate))
                {
                    // The default end date is the last moment of today, written into param.
                    param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";
                }

                StringBuilder strSql = new StringBuilder();
                //按照专柜查询数据语句-sql
                strSql = new StringBuilder();
                strSql.Append(" select * from ( ");
                // Numbers the group rows by branch_jg then oper_id for paging. Rows that tie on
                // both keys have no set order among themselves.
                strSql.Append("select ROW_NUMBER() Over(order by a.branch_jg,a.oper_id) as rowNum,");
                // branch_jg is returned under the name branch_no, and jxc_date under the name
                // oper_date. oper_name, coin_rate, pact_no and sup_no are not in the GROUP BY, so
                // max() picks one value for each group.
                strSql.Append("a.branch_jg as branch_no,a.zg_no,a.oper_id,a.jxc_date as oper_date,max(c.oper_name) as oper_name,a.coin_no,max(a.coin_rate) as coin_rate, ");
                strSql.Append("max(a.pact_no) as pact_no,max(a.sup_no) as sup_no, ");
                strSql.Append("sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
                strSql.Append("sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt, ");
                strSql.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
                strSql.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
                strSql.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
                // This report gives 'OY' its own order_yiamt column, so 'OY' is also in the
                // udefine_amt exclusion list below.
                strSql.Append("sum(case pay_way when 'OY' then a.pay_amt else 0 end) as order_yiamt,sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,");
                strSql.Append("sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,");
                strSql.Append("sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,");
                // As in the jh report, vc_amt is the negated VC total.
                strSql.Append("sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,");
                strSql.Append("sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt,sum(case when pay_way in('UE') then a.pay_amt  else 0 end) as ue_amt,");
                strSql.Append("sum(case when pay_way in('UF') then a.pay_amt  else 0 end) as uf_amt,sum(case when pay_way in('UG') then a.pay_amt  else 0 end) as ug_amt,");
                strSql.Append("sum(case when pay_way in('UH') then a.pay_amt  else 0 end) as uh_amt,sum(case when pay_way in('UI') then a.pay_amt  else 0 end) as ui_amt,");
                strSql.Append("sum(case when pay_way in('UJ') then a.pay_amt  else 0 end) as uj_amt,sum(case when pay_way in('UK') then a.pay_amt  else 0 end) as uk_amt,");
                strSql.Append("sum(case when pay_way in('UL') then a.pay_amt  else 0 end) as ul_amt,sum(case when pay_way in('UM') then a.pay_amt  else 0 end) as um_amt,");
                // Any pay_way not listed in this report's columns lands in udefine_amt.
                strSql.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','OY','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX','UE','UF','UG','UJ','UH','UI','UJ','UK','UL','UM') then a.pay_amt else 0 end) as udefine_amt ");
                // The comma join pairs each payment row with the people row of the same oper_id.
                // The match is in the where text, and it drops payments whose operator has no
                // people row.
                strSql.Append(" FROM v_pos_counter_pay a , bi_t_people_info c");
                // Only rows with a non-empty sup_no count. isnull treats NULL as empty, so NULL
                // rows are excluded as well.
                StringBuilder where = new StringBuilder();
                where.Append(" where  isnull(sup_no,'') <> '' and a.oper_id=c.oper_id ");
                where.AppendFormat("And ( a.jxc_date >= '{0}') ", param.beginDate.Replace("'", "''"));
                where.AppendFormat("And ( a.jxc_date <= '{0}') ", param.endDate.Replace("'", "''"));
               
                // This filters on a.branch_no, while the rows are grouped and returned by
                // branch_jg. The first two characters must equal the given value or "*".
                if (!String.IsNullOrWhiteSpace(param.branch_no))
                {
                    where.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", param.branch_no.Replace("'", "''"));
                }

                // pact_no is matched as a substring.
                if (!String.IsNullOrWhiteSpace(param.pact_no))
                {
                    where.AppendFormat(" And a.pact_no like '%{0}%' ", param.pact_no.Replace("'", "''"));
                }

                // zg_no must equal the given value exactly; it is wrapped in a one-item IN list.
                if (!String.IsNullOrWhiteSpace(param.zg_no))
                {
                    where.AppendFormat(" And ( a.zg_no in ('{0}')) ", param.zg_no.Replace("'", "''"));
                }
                where.Append(" GROUP by a.jxc_date,a.branch_jg,a.zg_no,a.oper_id,a.coin_no ");
                // As in the jh report, the where builder holds the GROUP BY and is shared with the
                // totals query below.
                strSql.Append(UtilityHandler.ToStringEx(where));
                // Page size is 20. For example, pageIndex 2 selects rowNum 21 to 40.
                strSql.AppendFormat(" )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);
                Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按专柜查询:" + UtilityHandler.ToStringEx(strSql));
                // The query reads the view directly, with no cached table in between, so results
                // follow whatever v_pos_counter_pay returns at call time.
                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

                // An empty page leaves oResult unset but still ends with bResult true.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // Each row maps to QianTaiShouYinReport_Syy_Result.
                    List<QianTaiShouYinReport_Syy_Result> qianTaiSelList = JsonHelp.DataTableChangeList<QianTaiShouYinReport_Syy_Result>(dt);
                    QianTaiSumResult<QianTaiShouYinReport_Syy_Result> qianTaiSelResult = new QianTaiSumResult<QianTaiShouYinReport_Syy_Result>();
                    qianTaiSelResult.qianTaiSelList = qianTaiSelList;

                    // Totals are built for the first page only.
                    if (param.pageIndex == 1)
                    {
                        StringBuilder sb = new StringBuilder();
                        // page_count counts grouped rows over all pages. ISNULL turns sums over no
                        // rows into 0.
                        sb.Append(" select count(rowNum) as page_count,ISNULL(sum(xj_amt),0) as xj_amt, ");
                        sb.Append(" ISNULL(sum(zp_amt),0) as zp_amt,ISNULL(sum(visa_amt),0) as visa_amt,ISNULL(sum(vip_amt),0) as vip_amt, ");
                        sb.Append(" ISNULL(sum(paper_amt),0) as paper_amt,ISNULL(sum(lq_amt),0) as lq_amt,ISNULL(sum(ml_amt),0) as ml_amt, ");
                        sb.Append(" ISNULL(sum(vip_owe_amt),0) as vip_owe_amt,ISNULL(sum(vip_ret_amt),0) as vip_ret_amt,ISNULL(sum(order_amt),0) as order_amt, ");
                        sb.Append(" ISNULL(sum(order_yiamt),0) as order_yiamt,ISNULL(sum(other_amt),0) as other_amt,ISNULL(sum(ua_amt),0) as ua_amt, ");
                        sb.Append(" ISNULL(sum(ub_amt),0) as ub_amt,ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(tp_amt),0) as tp_amt ,");
                        sb.Append("ISNULL(sum(ue_amt),0) as ue_amt,ISNULL(sum(uf_amt),0) as uf_amt,ISNULL(sum(ug_amt),0) as ug_amt,");
                        sb.Append("ISNULL(sum(uh_amt),0) as uh_amt,ISNULL(sum(ui_amt),0) as ui_amt,ISNULL(sum(uj_amt),0) as uj_amt,");
                        sb.Append("ISNULL(sum(uk_amt),0) as uk_amt,ISNULL(sum(ul_amt),0) as ul_amt,ISNULL(sum(um_amt),0) as um_amt,");
                        // Unlike the jh totals, this totals query has no sheet or sale columns; it
                        // sums only payment amounts.
                        sb.Append(" ISNULL(sum(vd_amt),0) as vd_amt,ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt,ISNULL(sum(udefine_amt),0) as udefine_amt  from ( ");
                        //按照专柜查询数据语句-sql
                        sb.Append("select ROW_NUMBER() Over(order by a.branch_jg,a.oper_id) as rowNum,");
                        // The inner select repeats the page query's amount columns, so every
                        // summed column lines up with the page rows.
                        sb.Append("sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
                        sb.Append("sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt, ");
                        sb.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
                        sb.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
                        sb.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
                        sb.Append("sum(case pay_way when 'OY' then a.pay_amt else 0 end) as order_yiamt,sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,");
                        sb.Append("sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,");
                        sb.Append("sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,");
                        sb.Append("sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,");
                        sb.Append("sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt,sum(case when pay_way in('UE') then a.pay_amt  else 0 end) as ue_amt,");
                        sb.Append("sum(case when pay_way in('UF') then a.pay_amt  else 0 end) as uf_amt,sum(case when pay_way in('UG') then a.pay_amt  else 0 end) as ug_amt,");
                        sb.Append("sum(case when pay_way in('UH') then a.pay_amt  else 0 end) as uh_amt,sum(case when pay_way in('UI') then a.pay_amt  else 0 end) as ui_amt,");
                        sb.Append("sum(case when pay_way in('UJ') then a.pay_amt  else 0 end) as uj_amt,sum(case when pay_way in('UK') then a.pay_amt  else 0 end) as uk_amt,");
                        sb.Append("sum(case when pay_way in('UL') then a.pay_amt  else 0 end) as ul_amt,sum(case when pay_way in('UM') then a.pay_amt  else 0 end) as um_amt,");
                        sb.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','OY','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX','UE','UF','UG','UJ','UH','UI','UJ','UK','UL','UM') then a.pay_amt else 0 end) as udefine_amt ");
                        sb.Append(" FROM v_pos_counter_pay a , bi_t_people_info c");
                        // The same where text gives the same filters and grouping as the page
                        // query, without the rowNum range.
                        sb.Append(UtilityHandler.ToStringEx(where));
                        sb.AppendFormat(" )aa");
                        DataTable dtAll = DbHelperSQL.QueryTable(sb.ToString());
                        if (dtAll != null && dtAll.Rows != null && dtAll.Rows.Count > 0)
                        {
                            List<QianTaiShouYinReport_Syy_Result> qianTaiSelList1 = JsonHelp.DataTableChangeList<QianTaiShouYinReport_Syy_Result>(dtAll);
                            // The single aggregate row becomes qianTaiSel.
                            qianTaiSelResult.qianTaiSel = qianTaiSelList1[0];
                        }
                    }

                    // The page list and optional totals are serialized into oResult.
                    result.oResult = JsonHelp.ToString(qianTaiSelResult);
                    result.errMsg = "成功";
                }
                // A valid request ends with bResult true whether or not rows were found.
                result.bResult = true;
            }
            else
            {
                // Reached when param is null or softid is anything other than -7.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        #endregion
    }
}
