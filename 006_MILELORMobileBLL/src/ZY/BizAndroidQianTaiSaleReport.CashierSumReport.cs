/*
 * Produces two paged reports as JSON inside a Result: shift or deal rows read from
 * view_pos_deal_flow2, and per-operator payment sums read from tmp_t_pos_pay_total after the
 * stored procedure pr_pos_payflow_daysum_cashier refills that table. Both methods follow the same
 * path: they check softid, default a blank date range to today, and build one shared WHERE/GROUP
 * BY fragment (sbCom). That fragment feeds a 20-row page query and, on page 1 only, an unpaged
 * totals query whose single row is attached as qianTaiSel. The second method also records the
 * procedure call text in sys_t_exec_prc, so that when is_query is "1" it skips a rerun whose text
 * has not changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZY
{
    public partial class BizAndroidQianTaiSaleReport : IAndroidQianTaiSaleReport
    {
        /// <summary>
        /// Returns one 20-row page of grouped deal-flow rows, joined to operator names. On page 1
        /// it also returns a totals row computed over every matching row.
        /// </summary>
        public override Result QianTaiShouYinJiaoBanReport2(QianTaiSelParam param)
        {
            Result rs = new Result();
            // bResult stays false only when param fails the softid check. Once that check passes,
            // the method reports success even if no rows match.
            rs.bResult = false;
            // The report runs only when param is non-null and softid is exactly -7. Any other
            // value falls through to the error message at the end.
            if (param != null && param.softid == -7)
            {
                if (string.IsNullOrWhiteSpace(param.beginDate))
                {
                    // A blank begin date defaults to midnight today, in the same text form as the
                    // end date, and is then embedded as a SQL string literal.
                    param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
                }
                if (string.IsNullOrWhiteSpace(param.endDate))
                {
                    // The end time stops at .990 rather than .999, because SQL Server's datetime
                    // type would round .999 up to midnight of the next day.
                    param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";
                }
                StringBuilder sb = new StringBuilder();
                sb = new StringBuilder();
                sb.Append(" select * from ( ");
                sb.Append("select ROW_NUMBER() Over(order by a.branch_no,a.deal_no,a.coin_no) as rowNum,a.deal_no,a.branch_no,a.app_type,");
                sb.Append("a.coin_no,a.jh,a.work_group,a.oper_id,c.oper_name,a.start_time,a.end_time,a.coin_rate,a.up_amt,a.flow_num,a.approve_flag,");
                // sale_amt adds rsale_amt and ret_amt with NULLs treated as 0. For example, 120
                // and NULL give 120 rather than NULL.
                sb.Append("a.rsale_amt,a.ret_amt,(isnull(a.rsale_amt,0)+isnull(a.ret_amt,0)) as sale_amt,a.ml_amt,a.sr_amt,a.zc_amt,a.db_amt,a.vip_owe_amt,a.return_amt,a.yl_amt,");
                // coin_amt sums coin_amt + vc_amt - vd_amt per group, with NULLs as 0. For
                // example, one row with 100, 5 and 2 contributes 103.
                sb.Append("SUM(isnull(a.coin_amt,0)+isnull(a.vc_amt,0)-isnull(a.vd_amt,0)) AS coin_amt,sum(a.a_amt) as a_amt,sum(a.b_amt) as b_amt,");
                sb.Append("sum(a.d_amt) as d_amt,sum(a.n_amt) as n_amt,sum(a.xy_amt) as xy_amt,sum(a.fact_amt) as fact_amt,sum(a.ua_amt) as ua_amt ,");
                sb.Append("sum(a.c_amt) as c_amt,sum(a.ub_amt) as ub_amt,sum(a.uc_amt) as uc_amt,sum(a.vd_amt) as vd_amt,sum(a.vc_amt) as vc_amt,");
                sb.Append("a.dj_sale_amt,a.dj_this_amt, a.dj_this_th_amt,sum(a.wx_amt) as wx_amt,'1' as drawamt_flag ");
                // The two sources are listed with commas, so the join condition lives in sbCom.
                // Without sbCom's first predicate this would be a cross join.
                sb.Append(" FROM view_pos_deal_flow2 a,bi_t_people_info c ");
                // sbCom holds the WHERE and GROUP BY text that both the page query and the page-1
                // totals query use. Keeping it shared makes the totals cover exactly the rows that
                // the pages enumerate.
                StringBuilder sbCom = new StringBuilder();
                sbCom.Append(" where  a.oper_id=c.oper_id ");
                // A row is kept when its start_time or its end_time falls within the range. Single
                // quotes are doubled so the values stay inside the string literal. A shift that
                // starts before the range and ends after it passes neither test.
                sbCom.AppendFormat("And (( a.start_time >= '{0}' ", param.beginDate.Replace("'", "''"));
                sbCom.AppendFormat("And  a.start_time <= '{0}') ", param.endDate.Replace("'", "''"));
                sbCom.AppendFormat("or ( a.end_time >= '{0}'  ", param.beginDate.Replace("'", "''"));
                sbCom.AppendFormat("And   a.end_time <= '{0}'))", param.endDate.Replace("'", "''"));
                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    // This compares the first two characters of branch_no with the parameter, or
                    // with '*'. So "01" matches "0105", while a parameter longer than two
                    // characters never matches a real branch.
                    sbCom.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", param.branch_no.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(param.jh))
                {
                    // jh and deal_no are substring matches through LIKE '%value%'. Only quotes are
                    // escaped, so % or _ in the input still act as wildcards.
                    sbCom.AppendFormat(" And a.jh like '%{0}%' ", param.jh.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    // The whole parameter becomes one quoted literal, so IN here behaves as an
                    // equality test. "01,02" is looked up as a single oper_id.
                    sbCom.AppendFormat(" And a.oper_id  in('{0}')  ", param.oper_id.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(param.deal_no))
                {
                    sbCom.AppendFormat(" And a.deal_no like '%{0}%' ", param.deal_no.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(param.work_group))
                {
                    sbCom.AppendFormat(" And a.work_group  in('{0}')  ", param.work_group.Replace("'", "''"));
                }
                // Every non-aggregated column in both selects must appear in this list. Adding a
                // plain column to either select without adding it here makes SQL Server reject the
                // query.
                sbCom.Append(" GROUP by a.deal_no,a.branch_no,a.app_type,a.coin_no,a.jh,a.work_group,a.oper_id,a.start_time,a.end_time,a.coin_rate, ");
                sbCom.Append("a.up_amt,a.flow_num,a.approve_flag,a.cm_branch,a.rsale_amt,a.ret_amt,a.ml_amt,a.yl_amt,a.sr_amt,a.zc_amt,a.db_amt, ");
                sbCom.Append("a.vip_owe_amt,a.return_amt,a.dj_sale_amt,a.dj_this_amt,a.dj_this_th_amt,c.oper_name ");
                sb.Append(sbCom.ToStringEx());
                // The page window is rows (pageIndex-1)*20+1 through pageIndex*20. Page 1 gives
                // 1–20 and page 3 gives 41–60. A pageIndex of 0 or less yields an empty window.
                sb.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银交班报表2:" + sb.ToStringEx());
                DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
                // When no rows come back, oResult and errMsg are left unset, yet bResult still
                // becomes true below.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<QianTaiShouYinJiaoBanReportResult> list = JsonHelp.DataTableChangeList<QianTaiShouYinJiaoBanReportResult>(dt);
                    QianTaiSumResult<QianTaiShouYinJiaoBanReportResult> qianTaiSelList = new QianTaiSumResult<QianTaiShouYinJiaoBanReportResult>();
                    qianTaiSelList.qianTaiSelList = list;
                    // Totals are computed only for the first page. Later pages return the list
                    // with qianTaiSel left unset, so the client has to keep the page-1 totals.
                    if (param.pageIndex == 1)
                    {
                        StringBuilder sbheji = new StringBuilder();
                        // page_count is the number of grouped rows across all pages, not a page
                        // count. For example, 45 rows gives page_count 45, which the client would
                        // split into 3 pages of 20.
                        sbheji.Append(" select count(rowNum) as page_count,ISNULL(sum(rsale_amt),0) as rsale_amt,ISNULL(sum(ret_amt),0) as ret_amt,  ");
                        sbheji.Append(" ISNULL(sum(sale_amt),0) as sale_amt,ISNULL(sum(sr_amt),0) as sr_amt,ISNULL(sum(zc_amt),0) as zc_amt, ");
                        sbheji.Append(" ISNULL(sum(db_amt),0) as db_amt,ISNULL(sum(ml_amt),0) as ml_amt,ISNULL(sum(vip_owe_amt),0) as vip_owe_amt, ");
                        sbheji.Append(" ISNULL(sum(return_amt),0) as return_amt,ISNULL(sum(yl_amt),0) as yl_amt,ISNULL(sum(coin_amt),0) as coin_amt, ");
                        sbheji.Append(" ISNULL(sum(a_amt),0) as a_amt,ISNULL(sum(b_amt),0) as b_amt,ISNULL(sum(c_amt),0) as c_amt, ");
                        sbheji.Append("ISNULL(sum(d_amt),0) as d_amt,ISNULL(sum(n_amt),0) as n_amt,ISNULL(sum(xy_amt),0) as xy_amt,");
                        sbheji.Append("ISNULL(sum(fact_amt),0) as fact_amt,ISNULL(sum(ua_amt),0) as ua_amt,ISNULL(sum(ub_amt),0) as ub_amt,");
                        sbheji.Append("ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(dj_sale_amt),0) as dj_sale_amt,");
                        sbheji.Append("ISNULL(sum(dj_this_amt),0) as dj_this_amt,ISNULL(sum(dj_this_th_amt),0) as dj_this_th_amt,");
                        sbheji.Append(" ISNULL(sum(vd_amt),0) as vd_amt,ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt   from ( ");
                        // This repeats the grouped select of the page query without the row
                        // window, so each sum covers all matching groups. Columns added to the
                        // page query need matching columns here if they are to be totalled.
                        sbheji.Append("select ROW_NUMBER() Over(order by a.branch_no,a.deal_no,a.coin_no) as rowNum,");
                        sbheji.Append("(isnull(a.rsale_amt,0)+isnull(a.ret_amt,0)) as sale_amt,");
                        sbheji.Append("a.rsale_amt,a.ret_amt,a.ml_amt,a.sr_amt,a.zc_amt,a.db_amt,a.vip_owe_amt,a.return_amt,a.yl_amt,");
                        sbheji.Append("SUM(isnull(a.coin_amt,0)+isnull(a.vc_amt,0)-isnull(a.vd_amt,0)) AS coin_amt,sum(a.a_amt) as a_amt,sum(a.b_amt) as b_amt,");
                        sbheji.Append("sum(a.c_amt) as c_amt,sum(a.d_amt) as d_amt,sum(a.n_amt) as n_amt,sum(a.xy_amt) as xy_amt,sum(a.fact_amt) as fact_amt,");
                        sbheji.Append("sum(a.ua_amt) as ua_amt,sum(a.ub_amt) as ub_amt,sum(a.uc_amt) as uc_amt,sum(a.vd_amt) as vd_amt,sum(a.vc_amt) as vc_amt,");
                        sbheji.Append("a.dj_sale_amt,a.dj_this_amt, a.dj_this_th_amt,sum(a.wx_amt) as wx_amt ");
                        sbheji.Append(" FROM view_pos_deal_flow2 a,bi_t_people_info c ");
                        sbheji.Append(sbCom.ToStringEx());
                        // The outer select aggregates without GROUP BY, so it returns exactly one
                        // row even when the inner query is empty; the ISNULL calls then turn those
                        // sums into 0.
                        sbheji.AppendFormat(" )aa");
                        DataTable dtsum = DbHelperSQL.QueryTable(sbheji.ToString());
                        if (dtsum != null && dtsum.Rows != null && dtsum.Rows.Count > 0)
                        {
                            List<QianTaiShouYinJiaoBanReportResult> listSum = JsonHelp.DataTableChangeList<QianTaiShouYinJiaoBanReportResult>(dtsum);
                            // Only the first row is used, which is the single aggregate row
                            // described above.
                            qianTaiSelList.qianTaiSel = listSum[0];
                        }
                    }
                    rs.oResult = JsonHelp.ToString(qianTaiSelList);
                    rs.errMsg = "成功";
                }
                // Reaching this point means the softid check passed. The call counts as successful
                // whether or not data was found.
                rs.bResult = true;
            }
            else
            {
                // This is the fixed failure message for a null param or a softid other than -7.
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return rs;
        }


        /// <summary>
        /// 前台收银汇总报表(按收银员)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QianTaiShouYinSumReport_SYY(QianTaiShouYingParam param)
        {
            // Sums payments per branch, operator, date and currency from tmp_t_pos_pay_total, with
            // one column per pay_way code. It returns a 20-row page plus page-1 totals, after
            // optionally refilling the table through the stored procedure.
            Result rs = new Result();
            rs.bResult = false;

            if (param != null && param.softid == -7)
            {
                if (string.IsNullOrWhiteSpace(param.beginDate))
                {
                    // Unlike the first method, the default begin date has no time part, which SQL
                    // Server reads as midnight.
                    param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd");
                }
                if (string.IsNullOrWhiteSpace(param.endDate))
                {
                    param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";
                }
                StringBuilder sbExecPrc = new StringBuilder();
                // The procedure receives '*' for a blank branch or operator. The later SQL filters
                // use the raw param values instead, so a blank value simply adds no filter there.
                string branch_no = param.branch_no;
                if (string.IsNullOrWhiteSpace(param.branch_no))
                {
                    branch_no = "*";
                }
                string oper_id = param.oper_id;
                if (string.IsNullOrWhiteSpace(param.oper_id))
                {
                    oper_id = "*";
                }

                sbExecPrc = new StringBuilder();
                // This exact text is executed, compared against the last stored call, and then
                // stored itself. Any change in spacing or argument order therefore defeats the
                // skip check at least once.
                sbExecPrc.AppendFormat("pr_pos_payflow_daysum_cashier '{0}','{1}','{2}','{3}'", param.beginDate.Replace("'", "''"), param.endDate.Replace("'", "''"), branch_no.Replace("'", "''"), oper_id.Replace("'", "''"));
                Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银汇总报表-按收营员查询： " + sbExecPrc.ToStringEx());
                //如果是查询，检验语句是否一致：如果一致则不执行，不一致则执行
                lock (_payTotalLock)
                {
                // The refill, its record in sys_t_exec_prc, and the reads below all run under
                // _payTotalLock. Within this process, one request therefore cannot refill
                // tmp_t_pos_pay_total while another is reading it. bcunzai means the refill is
                // skipped.
                bool bcunzai = false;
                // The stored-call comparison happens only when is_query is exactly "1". For any
                // other value the procedure always runs.
                if (!string.IsNullOrWhiteSpace(param.is_query) && param.is_query == "1")
                {
                    StringBuilder sbOld = new StringBuilder();
                    // This fetches the most recently recorded call text for tmp_t_pos_pay_total,
                    // ordered by oper_date.
                    sbOld.Append(" select top 1 exec_sql from sys_t_exec_prc Where table_name =';tmp_t_pos_pay_total;' order by oper_date desc ");
                    string old_exec_sql = DbHelperSQL.GetSingle(sbOld.ToStringEx()).ToStringEx();
                    // The comparison is exact string equality, so the dates, branch and operator
                    // must all be identical. Repeated same-day calls that use the default dates
                    // produce identical text and skip the refill.
                    if (old_exec_sql == sbExecPrc.ToStringEx())
                    {
                        bcunzai = true;
                    }
                    else
                    {
                        bcunzai = false;
                    }
                }
                //如果不为True,则运行
                if (bcunzai == false)
                {
                    StringBuilder sbmlPrc = new StringBuilder();
                    List<string> sqllist = new List<string>();
                    sqllist.Add("exec " + sbExecPrc.ToStringEx());
                    // The procedure runs in its own transaction, and the record update below runs
                    // in a second one. A failure between the two leaves the table refilled but the
                    // old call text still stored.
                    DbHelperSQL.ExecuteSqlTran(sqllist);
                    sqllist = new List<string>();
                    string exec_sql = sbExecPrc.ToStringEx();
                    // The update targets the row whose prc_name is this procedure. If no such row
                    // exists, it changes nothing, no text is stored, and every later is_query "1"
                    // request reruns the procedure.
                    sbmlPrc.Append(" update sys_t_exec_prc Set   ");
                    sbmlPrc.AppendFormat(" exec_sql ='{0}',", exec_sql.Replace("'", "''"));
                    sbmlPrc.Append(" table_name =';tmp_t_pos_pay_total;' ,oper_date =getdate()");
                    sbmlPrc.Append(" Where prc_name ='pr_pos_payflow_daysum_cashier' ");
                    sqllist.Add(sbmlPrc.ToStringEx());
                    int res = DbHelperSQL.ExecuteSqlTran(sqllist);
                }

                StringBuilder sb = new StringBuilder();
                sb.Append(" select * from ( ");
                sb.Append("select ROW_NUMBER() Over(order by a.branch_no,a.oper_id) as rowNum,");
                // The c columns carry the per-operator-day sales totals, and rsale_amt is sale_amt
                // minus sale_ret_amt. For example, 500 and 30 give 470.
                sb.Append("a.branch_no,a.oper_id,b.oper_name,c.sheet_qty,c.sale_amt,c.sale_ret_amt,c.sale_amt - c.sale_ret_amt as rsale_amt,a.coin_no,a.coin_rate, ");
                // Each CASE expression sends pay_amt into the column for one pay_way code and adds
                // 0 for every other code. A single input row therefore counts in exactly one of
                // the named columns or in udefine_amt.
                sb.Append("sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
                sb.Append("sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt, ");
                sb.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
                sb.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
                sb.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
                sb.Append("sum(case pay_way when 'OY' then a.pay_amt else 0 end) as order_yiamt,sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,");
                sb.Append("sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,");
                sb.Append("sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,");
                // VC amounts are negated. A VC row with pay_amt 10 adds -10 to vc_amt, whereas VD
                // keeps its sign.
                sb.Append("sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,");
                sb.Append("sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt,sum(case when pay_way in('UE') then a.pay_amt  else 0 end) as ue_amt,");
                sb.Append("sum(case when pay_way in('UF') then a.pay_amt  else 0 end) as uf_amt,sum(case when pay_way in('UG') then a.pay_amt  else 0 end) as ug_amt,");
                sb.Append("sum(case when pay_way in('UH') then a.pay_amt  else 0 end) as uh_amt,sum(case when pay_way in('UI') then a.pay_amt  else 0 end) as ui_amt,");
                sb.Append("sum(case when pay_way in('UJ') then a.pay_amt  else 0 end) as uj_amt,sum(case when pay_way in('UK') then a.pay_amt  else 0 end) as uk_amt,");
                sb.Append("sum(case when pay_way in('UL') then a.pay_amt  else 0 end) as ul_amt,sum(case when pay_way in('UM') then a.pay_amt  else 0 end) as um_amt,");
                // udefine_amt collects every pay_way not listed. A new code must be added both to
                // its own column and to this list, or it is counted twice.
                sb.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','OY','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX','UE','UF','UG','UJ','UH','UI','UJ','UK','UL','UM') then a.pay_amt else 0 end) as udefine_amt ");
                sb.Append(" FROM tmp_t_pos_pay_total a,bi_t_people_info b,sa_t_operator_group d,");
                // Derived table c takes DISTINCT rows before summing. When several pay rows repeat
                // the same sheet_qty and sale_amt, those values are counted once: two rows both
                // carrying sale_amt 100 give 100, not 200.
                sb.Append("(select branch_no,oper_id,oper_Date,sum(sheet_qty) as sheet_qty,sum(sale_amt) as sale_amt,sum(sale_ret_amt) as sale_ret_amt ");
                sb.Append("from (select distinct branch_no,oper_date,oper_id,sheet_qty,sale_amt,sale_ret_amt from tmp_t_pos_pay_total) as tmp_table");
                sb.Append("	group by branch_no,oper_id,oper_Date) as c");
                StringBuilder sbCom = new StringBuilder();
                // Joining d on oper_type drops operators whose oper_type has no row in
                // sa_t_operator_group.
                sbCom.Append(" where a.branch_no=c.branch_no and a.oper_id=c.oper_id and a.oper_id=b.oper_id and a.oper_Date=c.oper_Date and  b.oper_type=d.oper_type ");
                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    sbCom.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", param.branch_no.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    sbCom.AppendFormat(" And ( a.oper_id in ('{0}')) ", param.oper_id.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(param.coin_no))
                {
                    sbCom.AppendFormat(" And ( a.coin_no in ('{0}')) ", param.coin_no.Replace("'", "''"));
                }
                // Because oper_date and coin_no are grouped, an operator appears once per date and
                // currency, not once overall, while ROW_NUMBER orders only by branch and operator.
                sbCom.Append(" GROUP by a.branch_no,a.oper_id,a.oper_date,b.oper_name,a.coin_no,a.coin_rate,c.sheet_qty,c.sale_amt,c.sale_ret_amt ");
                sb.Append(sbCom.ToStringEx());
                // This uses the same 20-row window arithmetic as the first method: page 2 covers
                // rows 21–40.
                sb.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按商品汇总:" + sb.ToStringEx());
                DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // Each grouped row is converted into a QianTaiShouYinReport_Syy_Result, and
                    // the page is wrapped together with the optional totals below.
                    List<QianTaiShouYinReport_Syy_Result> list = JsonHelp.DataTableChangeList<QianTaiShouYinReport_Syy_Result>(dt);
                    QianTaiSumResult<QianTaiShouYinReport_Syy_Result> qianTaiSelList = new QianTaiSumResult<QianTaiShouYinReport_Syy_Result>();
                    qianTaiSelList.qianTaiSelList = list;
                    if (param.pageIndex == 1)
                    {
                        StringBuilder sbheji = new StringBuilder();
                        // page_count again counts grouped rows, meaning operator-date-currency
                        // combinations across all pages.
                        sbheji.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_qty),0) as sheet_qty,ISNULL(sum(sale_amt),0) as sale_amt, ");
                        sbheji.Append(" ISNULL(sum(sale_ret_amt),0) as sale_ret_amt,ISNULL(sum(rsale_amt),0) as rsale_amt,ISNULL(sum(xj_amt),0) as xj_amt, ");
                        sbheji.Append(" ISNULL(sum(zp_amt),0) as zp_amt,ISNULL(sum(visa_amt),0) as visa_amt,ISNULL(sum(vip_amt),0) as vip_amt, ");
                        sbheji.Append(" ISNULL(sum(paper_amt),0) as paper_amt,ISNULL(sum(lq_amt),0) as lq_amt,ISNULL(sum(ml_amt),0) as ml_amt, ");
                        sbheji.Append(" ISNULL(sum(vip_owe_amt),0) as vip_owe_amt,ISNULL(sum(vip_ret_amt),0) as vip_ret_amt,ISNULL(sum(order_amt),0) as order_amt, ");
                        sbheji.Append(" ISNULL(sum(order_yiamt),0) as order_yiamt,ISNULL(sum(other_amt),0) as other_amt,ISNULL(sum(ua_amt),0) as ua_amt, ");
                        sbheji.Append(" ISNULL(sum(ub_amt),0) as ub_amt,ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(tp_amt),0) as tp_amt ,");
                        sbheji.Append("ISNULL(sum(ue_amt),0) as ue_amt,ISNULL(sum(uf_amt),0) as uf_amt,ISNULL(sum(ug_amt),0) as ug_amt,");
                        sbheji.Append("ISNULL(sum(uh_amt),0) as uh_amt,ISNULL(sum(ui_amt),0) as ui_amt,ISNULL(sum(uj_amt),0) as uj_amt,");
                        sbheji.Append("ISNULL(sum(uk_amt),0) as uk_amt,ISNULL(sum(ul_amt),0) as ul_amt,ISNULL(sum(um_amt),0) as um_amt,");
                        sbheji.Append(" ISNULL(sum(vd_amt),0) as vd_amt,ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt,ISNULL(sum(udefine_amt),0) as udefine_amt  from ( ");
                        // The inner query repeats the page query's payment columns without branch,
                        // operator and currency outputs, so each sum runs over all matching
                        // groups.
                        sbheji.Append("select ROW_NUMBER() Over(order by a.branch_no,a.oper_id) as rowNum,");
                        sbheji.Append("c.sheet_qty,c.sale_amt,c.sale_ret_amt,c.sale_amt - c.sale_ret_amt as rsale_amt, ");
                        sbheji.Append("sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
                        sbheji.Append("sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt, ");
                        sbheji.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
                        sbheji.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
                        sbheji.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
                        sbheji.Append("sum(case pay_way when 'OY' then a.pay_amt else 0 end) as order_yiamt,sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,");
                        sbheji.Append("sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,");
                        sbheji.Append("sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,");
                        sbheji.Append("sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,");
                        sbheji.Append("sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt,sum(case when pay_way in('UE') then a.pay_amt  else 0 end) as ue_amt,");
                        sbheji.Append("sum(case when pay_way in('UF') then a.pay_amt  else 0 end) as uf_amt,sum(case when pay_way in('UG') then a.pay_amt  else 0 end) as ug_amt,");
                        sbheji.Append("sum(case when pay_way in('UH') then a.pay_amt  else 0 end) as uh_amt,sum(case when pay_way in('UI') then a.pay_amt  else 0 end) as ui_amt,");
                        sbheji.Append("sum(case when pay_way in('UJ') then a.pay_amt  else 0 end) as uj_amt,sum(case when pay_way in('UK') then a.pay_amt  else 0 end) as uk_amt,");
                        sbheji.Append("sum(case when pay_way in('UL') then a.pay_amt  else 0 end) as ul_amt,sum(case when pay_way in('UM') then a.pay_amt  else 0 end) as um_amt,");
                        // This uses the same set of codes as the page query, so udefine_amt in the
                        // totals agrees with the sum of udefine_amt over the pages.
                        sbheji.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','OY','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX','UE','UF','UG','UH','UI','UJ','UK','UL','UM') then a.pay_amt else 0 end) as udefine_amt ");
                        sbheji.Append(" FROM tmp_t_pos_pay_total a,bi_t_people_info b,sa_t_operator_group d,");
                        sbheji.Append("(select branch_no,oper_id,oper_Date,sum(sheet_qty) as sheet_qty,sum(sale_amt) as sale_amt,sum(sale_ret_amt) as sale_ret_amt ");
                        sbheji.Append("from (select distinct branch_no,oper_date,oper_id,sheet_qty,sale_amt,sale_ret_amt from tmp_t_pos_pay_total) as tmp_table");
                        sbheji.Append("	group by branch_no,oper_id,oper_Date) as c");
                        // The shared sbCom gives the totals the same joins, filters and grouping
                        // as the pages; without it this FROM list would be a cross join.
                        sbheji.Append(sbCom.ToStringEx());
                        sbheji.AppendFormat(" )aa");
                        DataTable dtsum = DbHelperSQL.QueryTable(sbheji.ToString());
                        if (dtsum != null && dtsum.Rows != null && dtsum.Rows.Count > 0)
                        {
                            List<QianTaiShouYinReport_Syy_Result> listSum = JsonHelp.DataTableChangeList<QianTaiShouYinReport_Syy_Result>(dtsum);
                            // The outer aggregate has no GROUP BY, so listSum holds one row, which
                            // becomes the totals object.
                            qianTaiSelList.qianTaiSel = listSum[0];
                        }
                    }
                    rs.oResult = JsonHelp.ToString(qianTaiSelList);
                    rs.errMsg = "成功";
                }
                // Success is set inside the lock once the softid check has passed, even when the
                // page came back empty.
                rs.bResult = true;
                }
            }
            else
            {
                // This is the same fixed failure message used when param is null or softid is not
                // -7.
                rs.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return rs;
        }
    }
}
