/*
 * Builds two paged daily cashier reports from POS payment data and returns them as JSON inside a
 * Result: one grouped per cashier and one grouped per register (jh). Both methods reject requests
 * whose softid is not -7 and fill a missing date range with the current day. They build SQL text
 * by concatenation with single quotes doubled, fetch 20 rows for the requested page and, on page 1
 * only, run a second query over the same filter that totals every column across all matching
 * groups. The cashier report reads the views directly. The register report reads
 * tmp_t_pos_pay_total, which a stored procedure fills unless the caller asks for reuse and the
 * last recorded call text matches; it holds _payTotalLock across filling, recording and reading
 * that shared table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.ServiceModel.Activation;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.ZY
{
    public partial class BizAndroidQianTaiSaleReport : IAndroidQianTaiSaleReport
    {

        /// <summary>
        /// 前台收银日报-按收银员查询
        /// </summary>
        /// <param name="param">查询参数对象</param>
        /// <returns>oResult为分页明细及第一页汇总的JSON</returns>
        public override Result QianTaiShouYinReport_SYY(QianTaiShouYingParam param)
        {
            // bResult starts false so every early return reports failure; it is set true only
            // after the query has run, whether or not rows came back.
            Result result = new Result();
            result.bResult = false;

            // A missing parameter object or any softid other than -7 stops here with an error
            // message and no database access.
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // A missing date falls back to the current server day: beginDate becomes midnight as
            // "yyyy-MM-dd" and endDate the same day plus " 23:59:59.990", so the BETWEEN below
            // covers the whole day. Each bound is filled on its own, so a caller who gives only
            // beginDate gets today's end as the upper bound.
            if (string.IsNullOrWhiteSpace(param.beginDate))
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd");
            if (string.IsNullOrWhiteSpace(param.endDate))
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";

            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql = new System.Text.StringBuilder();
            // The grouped query is wrapped in an outer select so the ROW_NUMBER computed inside
            // can be filtered by page range; the joins, filters and GROUP BY come later from the
            // where text.
            strSql.Append(" select * from ( ");          
            strSql.Append("select ROW_NUMBER() Over(order by a.branch_jg,a.oper_id) as rowNum,");
            // Each output row is one branch, operator, business date, currency and rate
            // combination. The sale count and amounts are taken from b with max(), which yields a
            // single value from the b rows joined to the group's payment rows instead of adding it
            // once per payment row; rsale_amt is sales minus returns.
            strSql.Append("a.branch_jg as branch_no,a.oper_id,a.jxc_date as oper_date,c.oper_name,a.coin_no,max(a.coin_rate) as coin_rate, ");
            strSql.Append("max(b.sale_nums) as sheet_qty,max(b.sale_amt) as sale_amt,max(b.ret_amt) as sale_ret_amt,max(b.sale_amt) - max(b.ret_amt) as rsale_amt,  ");
            // Each pay_way code is pivoted into its own column by summing pay_amt only where the
            // code matches, so a payment row with pay_way 'A' and 30 adds 30 to xj_amt and 0 to
            // every other column. Some columns merge codes: ml_amt takes 'X' and 'Y', other_amt
            // takes 'Q' and 'QT'.
            strSql.Append("sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
            strSql.Append("sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt, ");
            strSql.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
            strSql.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
            strSql.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
            strSql.Append("sum(case pay_way when 'OY' then a.pay_amt else 0 end) as order_yiamt,sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,");
            strSql.Append("sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,");
            strSql.Append("sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,");
            // vc_amt sums 'VC' payments with the sign flipped, so a stored pay_amt of 15
            // contributes -15.
            strSql.Append("sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,");
            strSql.Append("sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt,sum(case when pay_way in('UE') then a.pay_amt  else 0 end) as ue_amt,");
            strSql.Append("sum(case when pay_way in('UF') then a.pay_amt  else 0 end) as uf_amt,sum(case when pay_way in('UG') then a.pay_amt  else 0 end) as ug_amt,");
            strSql.Append("sum(case when pay_way in('UH') then a.pay_amt  else 0 end) as uh_amt,sum(case when pay_way in('UI') then a.pay_amt  else 0 end) as ui_amt,");
            strSql.Append("sum(case when pay_way in('UJ') then a.pay_amt  else 0 end) as uj_amt,sum(case when pay_way in('UK') then a.pay_amt  else 0 end) as uk_amt,");
            strSql.Append("sum(case when pay_way in('UL') then a.pay_amt  else 0 end) as ul_amt,sum(case when pay_way in('UM') then a.pay_amt  else 0 end) as um_amt,");
            // udefine_amt collects payments whose pay_way matches none of the listed codes. This
            // list has to cover exactly the codes that have their own column, or an amount is
            // counted twice or lost. A NULL pay_way fails both the equality tests and the NOT IN,
            // so such payments appear in no column.
            strSql.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','OY','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX','UE','UF','UG','UJ','UH','UI','UJ','UK','UL','UM') then a.pay_amt else 0 end) as udefine_amt ");
            // The tables are comma-joined here; their join conditions are kept in the where text
            // so the summary query gets the same joins.
            strSql.Append(" FROM v_pos_cashier_daysum a ,v_pos_cashier_salesum b,bi_t_people_info c");

            // The where text is built once and reused verbatim by the page-1 totals query, so page
            // rows and totals share joins, filters and grouping. It joins a to b on date, operator
            // and branch, and a to c on operator for the name.
            StringBuilder where = new StringBuilder();
            where.Append(" where  a.jxc_date = b.jxc_date and a.oper_id = b.oper_id and a.oper_id=c.oper_id and a.branch_jg = b.branch_jg ");
            where.AppendFormat(" and a.jxc_date between '{0}' and '{1}' ", param.beginDate.Replace("'", "''"), param.endDate.Replace("'", "''"));
            // The branch filter compares the first two characters of branch_jg with branch_no or
            // '*': branch_no "01" matches branch "0105". A branch_no longer than two characters
            // can only match rows whose two-character prefix equals '*'.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                where.AppendFormat(" and left(a.branch_jg,2) in('{0}','*')", param.branch_no.Replace("'", "''"));
            }
            // The IN list holds one quoted value, so this is an exact match on a single operator
            // id; a comma-separated input is treated as one literal string.
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                where.AppendFormat(" And ( a.oper_id in ('{0}')) ", param.oper_id.Replace("'", "''"));
            }
            // Same single-value exact match, applied to the currency code.
            if (!string.IsNullOrWhiteSpace(param.coin_no))
            {
                where.AppendFormat(" And ( a.coin_no in ('{0}')) ", param.coin_no.Replace("'", "''"));
            }
            where.Append(" GROUP by a.branch_jg,a.oper_id,a.jxc_date,c.oper_name,a.coin_no,a.coin_rate ");
            // The GROUP BY carried in where includes coin_rate, so one operator on one day with
            // two rates for the same currency yields two rows.
            strSql.Append(UtilityHandler.ToStringEx(where));
            // Pages hold 20 rows: pageIndex 1 selects rowNum 1–20 and pageIndex 3 selects 41–60. A
            // pageIndex of 0 or less gives a range ending at 0 or below and returns no rows.
            strSql.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按商品汇总:" + UtilityHandler.ToStringEx(strSql));

             DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

            // When nothing matches, the method still ends with bResult true, but oResult and
            // errMsg are left unset, so callers see success with no payload.
            if (dt!=null&&dt.Rows!=null&&dt.Rows.Count>0) {

                // The page rows are mapped onto the result type and stored as qianTaiSelList.
                // qianTaiSel is only filled on the first page.
                List<QianTaiShouYinReport_Syy_Result> list = JsonHelp.DataTableChangeList<QianTaiShouYinReport_Syy_Result>(dt);
                QianTaiSumResult<QianTaiShouYinReport_Syy_Result> judge = new QianTaiSumResult<QianTaiShouYinReport_Syy_Result>();
                judge.qianTaiSelList = list;
                //第一页才查汇总
                if (param.pageIndex == 1)
                {
                    #region 计算总数
                    // The totals query repeats the per-group select inside a derived table and
                    // sums each column over every group the where text matches, ignoring the page
                    // bounds. page_count is the number of those groups: 45 matching groups give
                    // 45, i.e. three pages of 20. ISNULL turns an empty set into zeros. The inner
                    // columns and pay_way codes must stay aligned with the page query, or the
                    // totals will disagree with the rows.
                    StringBuilder strcnt = new StringBuilder();
                    strcnt.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_qty),0) as sheet_qty,ISNULL(sum(sale_amt),0) as sale_amt, ");
                    strcnt.Append(" ISNULL(sum(sale_ret_amt),0) as sale_ret_amt,ISNULL(sum(rsale_amt),0) as rsale_amt,ISNULL(sum(xj_amt),0) as xj_amt, ");
                    strcnt.Append(" ISNULL(sum(zp_amt),0) as zp_amt,ISNULL(sum(visa_amt),0) as visa_amt,ISNULL(sum(vip_amt),0) as vip_amt, ");
                    strcnt.Append(" ISNULL(sum(paper_amt),0) as paper_amt,ISNULL(sum(lq_amt),0) as lq_amt,ISNULL(sum(ml_amt),0) as ml_amt, ");
                    strcnt.Append(" ISNULL(sum(vip_owe_amt),0) as vip_owe_amt,ISNULL(sum(vip_ret_amt),0) as vip_ret_amt,ISNULL(sum(order_amt),0) as order_amt, ");
                    strcnt.Append(" ISNULL(sum(order_yiamt),0) as order_yiamt,ISNULL(sum(other_amt),0) as other_amt,ISNULL(sum(ua_amt),0) as ua_amt, ");
                    strcnt.Append(" ISNULL(sum(ub_amt),0) as ub_amt,ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(tp_amt),0) as tp_amt ,");
                    strcnt.Append("ISNULL(sum(ue_amt),0) as ue_amt,ISNULL(sum(uf_amt),0) as uf_amt,ISNULL(sum(ug_amt),0) as ug_amt,");
                    strcnt.Append("ISNULL(sum(uh_amt),0) as uh_amt,ISNULL(sum(ui_amt),0) as ui_amt,ISNULL(sum(uj_amt),0) as uj_amt,");
                    strcnt.Append("ISNULL(sum(uk_amt),0) as uk_amt,ISNULL(sum(ul_amt),0) as ul_amt,ISNULL(sum(um_amt),0) as um_amt,");
                    strcnt.Append(" ISNULL(sum(vd_amt),0) as vd_amt,ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt,ISNULL(sum(udefine_amt),0) as udefine_amt  from ( ");
                    strcnt.Append("select ROW_NUMBER() Over(order by a.branch_jg,a.oper_id) as rowNum,");
                    strcnt.Append("max(b.sale_nums) as sheet_qty,max(b.sale_amt) as sale_amt,max(b.ret_amt) as sale_ret_amt,max(b.sale_amt) - max(b.ret_amt) as rsale_amt, ");
                    strcnt.Append("sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
                    strcnt.Append("sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt, ");
                    strcnt.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
                    strcnt.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
                    strcnt.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
                    strcnt.Append("sum(case pay_way when 'OY' then a.pay_amt else 0 end) as order_yiamt,sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,");
                    strcnt.Append("sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,");
                    strcnt.Append("sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,");
                    strcnt.Append("sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,");
                    strcnt.Append("sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt,sum(case when pay_way in('UE') then a.pay_amt  else 0 end) as ue_amt,");
                    strcnt.Append("sum(case when pay_way in('UF') then a.pay_amt  else 0 end) as uf_amt,sum(case when pay_way in('UG') then a.pay_amt  else 0 end) as ug_amt,");
                    strcnt.Append("sum(case when pay_way in('UH') then a.pay_amt  else 0 end) as uh_amt,sum(case when pay_way in('UI') then a.pay_amt  else 0 end) as ui_amt,");
                    strcnt.Append("sum(case when pay_way in('UJ') then a.pay_amt  else 0 end) as uj_amt,sum(case when pay_way in('UK') then a.pay_amt  else 0 end) as uk_amt,");
                    strcnt.Append("sum(case when pay_way in('UL') then a.pay_amt  else 0 end) as ul_amt,sum(case when pay_way in('UM') then a.pay_amt  else 0 end) as um_amt,");
                    strcnt.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','OY','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX','UE','UF','UG','UH','UI','UJ','UK','UL','UM') then a.pay_amt else 0 end) as udefine_amt ");
                    strcnt.Append(" FROM v_pos_cashier_daysum a ,v_pos_cashier_salesum b,bi_t_people_info c");
                    // The shared where text supplies the joins, filters and GROUP BY, which is
                    // what makes each inner row one report group.
                    strcnt.Append(UtilityHandler.ToStringEx(where));
                    strcnt.AppendFormat(" )aa");

                    // If this query returns nothing, qianTaiSel stays unset while the page rows
                    // are still returned.
                    DataTable dtCnt = DbHelperSQL.QueryTable(strcnt.ToString());
                    if (dtCnt != null && dtCnt.Rows != null && dtCnt.Rows.Count > 0) {
                        var cnt = JsonHelp.DataTableChangeList<QianTaiShouYinReport_Syy_Result>(dtCnt);

                        judge.qianTaiSel = cnt[0];
                    }

                    #endregion
                }
                // A success message is set only on this path, after the JSON has been built.
                result.oResult = JsonHelp.ToString(judge);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;

        }


        /// <summary>
        /// 前台收银日报-按机号查询
        /// </summary>
        /// <param name="param">查询参数对象</param>
        /// <returns>oResult为分页明细及第一页汇总的JSON</returns>
        public override Result QianTaiShouYinReport_JH(QianTaiShouYingParam param)
        {
            // Same failure-first Result and softid check as the cashier report.
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // Same one-day default for any missing date bound.
            if (string.IsNullOrWhiteSpace(param.beginDate))
                param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd");
            if (string.IsNullOrWhiteSpace(param.endDate))
                param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";

            System.Text.StringBuilder strprc = new System.Text.StringBuilder();
            // The procedure receives '*' when no branch is given, while the SQL filter further
            // down adds no branch condition in that case.
            var strBranch_no = param.branch_no;
            if (string.IsNullOrWhiteSpace(param.branch_no))
            {
                strBranch_no = "*";
            }
            strprc = new System.Text.StringBuilder();
            // strprc is the exact procedure call text, with quotes doubled and a fixed '*' as the
            // fourth argument. It is both executed and compared with the text stored after the
            // previous run, so changing its wording changes what counts as a matching earlier run.
            // A null jh is passed as an empty string.
            strprc.AppendFormat("pr_pos_payflow_daysum_cashier '{0}','{1}','{2}','*','{3}'", param.beginDate.Replace("'", "''"), param.endDate.Replace("'", "''"), strBranch_no.Replace("'", "''"), (param.jh ?? "").Replace("'", "''"));
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按机号查询： " + UtilityHandler.ToStringEx(strprc));

            // The lock spans refilling tmp_t_pos_pay_total, recording the call and reading the
            // table. Another caller using the same _payTotalLock therefore cannot replace the
            // table's contents between this caller's fill and its queries. It only orders callers
            // in this process that share the object.
            lock (_payTotalLock)
            {
            bool bUseTmpTable = false;
            // Reuse is considered only when is_query is exactly "1"; any other value always reruns
            // the procedure.
            if (!string.IsNullOrWhiteSpace(param.is_query) && param.is_query == "1")
            {
                //先判断上次统计的参数是否一致 如果一致 就可以不重新统计
                StringBuilder wheresum = new StringBuilder();
                // The most recently dated exec_sql tagged ';tmp_t_pos_pay_total;' is taken as the
                // call that produced the table's current contents. A missing or empty value cannot
                // equal the non-empty call text, so it forces a rerun.
                wheresum.Append(" select top 1 exec_sql from sys_t_exec_prc Where table_name =';tmp_t_pos_pay_total;' order by oper_date desc ");
                string exec_sql = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(wheresum)));
                // The comparison is an exact string match, so the same dates written differently,
                // for example with or without a time part, count as a different call.
                if (exec_sql == UtilityHandler.ToStringEx(strprc))
                {
                    bUseTmpTable = true;
                }
                else
                {
                    bUseTmpTable = false;
                }
            }

            if (!bUseTmpTable)
            {
                StringBuilder wheresum = new StringBuilder();
                List<string> sqlList = new List<string>();
                // The procedure runs through ExecuteSqlTran with an "exec " prefix. The queries
                // below read tmp_t_pos_pay_total, and the reuse check treats this run as the one
                // that produced it.
                sqlList.Add("exec " + strprc.ToString());
                DbHelperSQL.ExecuteSqlTran(sqlList);

                sqlList = new List<string>();
                var sqlstrsum = UtilityHandler.ToStringEx(strprc);
                // After the run, the sys_t_exec_prc row for this procedure records the call text,
                // the table tag checked above and the current time. This lets the next is_query
                // "1" request with identical arguments skip the procedure. The call text gets its
                // quotes doubled again because it now sits inside a string literal.
                wheresum.Append(" update sys_t_exec_prc Set   ");
                wheresum.AppendFormat(" exec_sql ='{0}',", sqlstrsum.Replace("'", "''"));
                wheresum.Append(" table_name =';tmp_t_pos_pay_total;' ,oper_date =getdate()");
                wheresum.Append(" Where prc_name ='pr_pos_payflow_daysum_cashier' ");
                sqlList.Add(wheresum.ToString());
                int rowNum = DbHelperSQL.ExecuteSqlTran(sqlList);
            }
            // Detail rows are grouped per branch, date, register, currency and rate from the temp
            // table.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql = new System.Text.StringBuilder();
            strSql.Append(" select * from ( ");
            strSql.Append("select ROW_NUMBER() Over(order by a.branch_no,a.jh) as rowNum,");
            // The sale columns come from c rather than from sums over a, so they are part of the
            // grouping instead of aggregated; rsale_amt is their difference.
            strSql.Append(" a.branch_no,a.oper_date,a.jh,a.coin_no,a.coin_rate,c.sheet_qty,c.sale_amt,c.sale_ret_amt,c.sale_amt-c.sale_ret_amt as rsale_amt,");
            // Payments are pivoted like in the cashier report but with fewer codes: there is no
            // order_yiamt and there are no UE–UM columns, so 'OY' and those codes fall into
            // udefine_amt here.
            strSql.Append(" sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
            strSql.Append(" sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt,");
            strSql.Append(" sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
            strSql.Append(" sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
            strSql.Append(" sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
            strSql.Append(" sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,");
            strSql.Append(" sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,");
            strSql.Append(" sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,");
            strSql.Append(" sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,sum(case when pay_way in('WX') then a.pay_amt  else 0 end) as wx_amt,");
            strSql.Append(" sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX') then a.pay_amt else 0 end) as udefine_amt");
            strSql.Append(" FROM tmp_t_pos_pay_total a,");
            // c takes distinct branch, date, operator, register and sale-figure rows from the temp
            // table, dropping duplicates, then sums them per branch, register and date. Two
            // cashiers on one register with 10 and 5 sheets give sheet_qty 15.
            strSql.Append(" (select branch_no, jh, oper_Date, sum(sheet_qty) as sheet_qty, sum(sale_amt) as sale_amt, sum(sale_ret_amt) as sale_ret_amt ");
            strSql.Append(" from (select distinct branch_no,oper_date,oper_id,jh,sheet_qty,sale_amt,sale_ret_amt from tmp_t_pos_pay_total) as tmp_table");
            strSql.Append(" group by branch_no,jh, oper_Date) as c");

            // This where text joins a to c on branch, register and date, and is reused by the
            // totals query just like in the cashier report.
            StringBuilder where = new StringBuilder();
            where.Append(" where a.branch_no=c.branch_no and a.jh=c.jh and c.oper_Date=a.oper_date ");
            // Same two-character branch prefix match as in the cashier report.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                where.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", param.branch_no.Replace("'", "''"));
            }
            // The register filter is a substring match: jh "3" matches registers "3", "13" and
            // "031".
            if (!string.IsNullOrWhiteSpace(param.jh))
            {
                where.AppendFormat(" And ( a.jh like '%{0}%') ", param.jh.Replace("'", "''"));
            }
            where.Append(" GROUP by a.branch_no,a.oper_Date,a.jh,a.coin_no,a.coin_rate,c.sheet_qty,c.sale_amt,c.sale_ret_amt ");
            strSql.Append(UtilityHandler.ToStringEx(where));
            // Same 20-row paging window as the cashier report.
            strSql.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按机号查询:" + UtilityHandler.ToStringEx(strSql));

            // This read still runs inside the lock, after the table has either been refilled or
            // matched to this call text.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {

                List<QianTaiShouYinReport_JH_Result> list = JsonHelp.DataTableChangeList<QianTaiShouYinReport_JH_Result>(dt);
                QianTaiSumResult<QianTaiShouYinReport_JH_Result> judge = new QianTaiSumResult<QianTaiShouYinReport_JH_Result>();
                judge.qianTaiSelList = list;
                //第一页才查汇总
                if (param.pageIndex == 1)
                {

                    #region 计算总数
                    // The totals query mirrors the detail select without the descriptive columns
                    // and sums over every matching group. page_count is again the group count, and
                    // its pay_way list must stay aligned with the detail query.
                    StringBuilder strcnt = new StringBuilder();
                    strcnt.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_qty),0) as sheet_qty,ISNULL(sum(sale_amt),0) as sale_amt, ");
                    strcnt.Append(" ISNULL(sum(sale_ret_amt),0) as sale_ret_amt,ISNULL(sum(rsale_amt),0) as rsale_amt,ISNULL(sum(xj_amt),0) as xj_amt, ");
                    strcnt.Append(" ISNULL(sum(zp_amt),0) as zp_amt,ISNULL(sum(visa_amt),0) as visa_amt,ISNULL(sum(vip_amt),0) as vip_amt, ");
                    strcnt.Append(" ISNULL(sum(paper_amt),0) as paper_amt,ISNULL(sum(lq_amt),0) as lq_amt,ISNULL(sum(ml_amt),0) as ml_amt, ");
                    strcnt.Append(" ISNULL(sum(vip_owe_amt),0) as vip_owe_amt,ISNULL(sum(vip_ret_amt),0) as vip_ret_amt,ISNULL(sum(order_amt),0) as order_amt, ");
                    strcnt.Append(" ISNULL(sum(other_amt),0) as other_amt,ISNULL(sum(ua_amt),0) as ua_amt,ISNULL(sum(ub_amt),0) as ub_amt, ");
                    strcnt.Append(" ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(tp_amt),0) as tp_amt ,ISNULL(sum(vd_amt),0) as vd_amt,");
                    strcnt.Append(" ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt,ISNULL(sum(udefine_amt),0) as udefine_amt  from ( ");
                    strcnt.Append("select ROW_NUMBER() Over(order by a.branch_no,a.jh) as rowNum,");
                    strcnt.Append(" c.sheet_qty,c.sale_amt,c.sale_ret_amt,c.sale_amt-c.sale_ret_amt as rsale_amt,");
                    strcnt.Append(" sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
                    strcnt.Append(" sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt,");
                    strcnt.Append(" sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
                    strcnt.Append(" sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
                    strcnt.Append(" sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
                    strcnt.Append(" sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,");
                    strcnt.Append(" sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,");
                    strcnt.Append(" sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,");
                    strcnt.Append(" sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,sum(case when pay_way in('WX') then a.pay_amt  else 0 end) as wx_amt,");
                    strcnt.Append(" sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX') then a.pay_amt else 0 end) as udefine_amt");
                    strcnt.Append(" FROM tmp_t_pos_pay_total a,");
                    strcnt.Append(" (select branch_no, jh, oper_Date, sum(sheet_qty) as sheet_qty, sum(sale_amt) as sale_amt, sum(sale_ret_amt) as sale_ret_amt ");
                    strcnt.Append(" from (select distinct branch_no,oper_date,oper_id,jh,sheet_qty,sale_amt,sale_ret_amt from tmp_t_pos_pay_total) as tmp_table");
                    strcnt.Append(" group by branch_no,jh, oper_Date) as c ");
                    // The shared where text makes each inner row one register group, matching the
                    // page rows.
                    strcnt.Append(UtilityHandler.ToStringEx(where));
                    strcnt.AppendFormat(" )aa");

                    DataTable dtCnt = DbHelperSQL.QueryTable(strcnt.ToString());
                    if (dtCnt != null && dtCnt.Rows != null && dtCnt.Rows.Count > 0)
                    {
                        var cnt = JsonHelp.DataTableChangeList<QianTaiShouYinReport_JH_Result>(dtCnt);

                        // The single totals row becomes qianTaiSel; an empty totals result leaves
                        // it unset.
                        judge.qianTaiSel = cnt[0];
                    }

                    #endregion
                }
                result.oResult = JsonHelp.ToString(judge);
                result.errMsg = "成功";
            }
            // As in the cashier report, an empty result still returns bResult true with no
            // oResult; the return happens while the lock is still held.
            result.bResult = true;
            return result;
            }

        }

    }

}
