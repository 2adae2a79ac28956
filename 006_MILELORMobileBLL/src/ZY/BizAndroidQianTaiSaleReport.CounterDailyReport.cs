/*
 * Builds and runs paged SQL Server report queries over cash-register data and returns the rows
 * serialized inside a Result. QianTaiShouYinReport_ZG pivots payment amounts by pay_way code into
 * one column per code for each date, branch, counter, operator and currency group. On page 1 it
 * also runs a totals query over the same filter. QianTaiShouYinJiaoBanReport1 lists shift flow
 * rows and adds per-deal amounts through correlated subqueries. Each method rejects a null
 * parameter or a softid other than -7, fills blank dates with today, keeps its WHERE text in a
 * separate builder, and returns twenty rows per page by ROW_NUMBER.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.BLL;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.Data;


/// <summary>
/// 安卓销售相关-前台销售日报表、收银日报表
/// </summary>
namespace MILELOR.Mobile.BLL.ZY
{
    public partial class BizAndroidQianTaiSaleReport : IAndroidQianTaiSaleReport
    {

        /// <summary>
        /// Returns one page of per-counter payment totals; on page 1, sumResult.qianTaiSel also
        /// holds the totals over every matching group, not only the twenty rows shown.
        /// </summary>
        public override Result QianTaiShouYinReport_ZG(QianTaiShouYingParam param)
         {
             Result result = new Result();
             // bResult stays false for a rejected call and becomes true at the end of any call
             // that passes the check, whether or not rows come back.
             result.bResult = false;
             if (param == null || param.softid != -7)
             {
                 result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                 return result;
             }

             // Blank dates default to today. beginDate has no time part, so SQL reads it as
             // midnight; endDate stops at 23:59:59.990, which keeps the whole day inside the
             // inclusive range.
             if (string.IsNullOrWhiteSpace(param.beginDate))
                 param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") ;
             if (string.IsNullOrWhiteSpace(param.endDate))
                 param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";

             StringBuilder s = new StringBuilder();
             StringBuilder sb = new StringBuilder();
             sb = new StringBuilder();
             //小程序收银销售日报-按专柜查询
             sb.Append(" select * from ( ");
             // ROW_NUMBER numbers the grouped rows so the outer query can cut out one page; the
             // totals query repeats the same numbering.
             sb.Append("select ROW_NUMBER() Over(order by a.branch_jg,a.oper_id) as rowNum,");
             sb.Append("a.branch_jg as branch_no,a.zg_no,a.oper_id,a.jxc_date as oper_date,max(c.oper_name) as oper_name,a.coin_no,max(a.coin_rate) as coin_rate, ");
             sb.Append("max(a.pact_no) as pact_no,max(a.sup_no) as sup_no, ");
             // Each sum(case ...) pivots one pay_way code into its own column: a group with an 'A'
             // row of 30 and a 'B' row of 20 gets xj_amt 30 and zp_amt 20.
             sb.Append("sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
             sb.Append("sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt, ");
             sb.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
             sb.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
             sb.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
             sb.Append("sum(case pay_way when 'OY' then a.pay_amt else 0 end) as order_yiamt,sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,");
             sb.Append("sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,");
             sb.Append("sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,");
             // VC amounts are negated before summing, so a VC row with pay_amt 50 adds -50 to
             // vc_amt.
             sb.Append("sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,");
             sb.Append("sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt,sum(case when pay_way in('UE') then a.pay_amt  else 0 end) as ue_amt,");
             sb.Append("sum(case when pay_way in('UF') then a.pay_amt  else 0 end) as uf_amt,sum(case when pay_way in('UG') then a.pay_amt  else 0 end) as ug_amt,");
             sb.Append("sum(case when pay_way in('UH') then a.pay_amt  else 0 end) as uh_amt,sum(case when pay_way in('UI') then a.pay_amt  else 0 end) as ui_amt,");
             sb.Append("sum(case when pay_way in('UJ') then a.pay_amt  else 0 end) as uj_amt,sum(case when pay_way in('UK') then a.pay_amt  else 0 end) as uk_amt,");
             sb.Append("sum(case when pay_way in('UL') then a.pay_amt  else 0 end) as ul_amt,sum(case when pay_way in('UM') then a.pay_amt  else 0 end) as um_amt,");
             // udefine_amt collects every pay_way not named in this list. A code given its own
             // column must also be added here, and in the totals query, or its amount is counted
             // twice.
             sb.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','OY','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX','UE','UF','UG','UJ','UH','UI','UJ','UK','UL','UM') then a.pay_amt else 0 end) as udefine_amt ");
             // The two sources are joined with a comma; the join condition a.oper_id=c.oper_id is
             // in the WHERE text, so rows whose operator has no people record drop out.
             sb.Append(" FROM v_pos_counter_pay a , bi_t_people_info c");
             // The filter goes into its own builder so the same text can be appended to the totals
             // query and both queries select the same rows.
             s = new StringBuilder();
             // Only rows with a non-blank sup_no are counted.
             s.Append(" where  isnull(sup_no,'') <> '' and a.oper_id=c.oper_id ");
             // Single quotes are doubled so a quote in the value stays inside the SQL string
             // literal instead of ending it.
             s.AppendFormat("And ( a.jxc_date >= '{0}') ", param.beginDate.Replace("'", "''"));
             s.AppendFormat("And ( a.jxc_date <= '{0}') ", param.endDate.Replace("'", "''"));
             if (!string.IsNullOrWhiteSpace(param.branch_no))
             {
                 // Only the first two characters of the row's branch_no are compared with the
                 // parameter, so a value longer than two characters matches no row by itself; rows
                 // whose prefix is '*' pass for any value.
                 s.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", param.branch_no.Replace("'", "''"));
             }
             if (!string.IsNullOrWhiteSpace(param.pact_no))
             {
                 // pact_no is a substring match: "12" matches "A120" as well as "12".
                 s.AppendFormat(" And a.pact_no like '%{0}%' ", param.pact_no.Replace("'", "''"));
             }
             if (!string.IsNullOrWhiteSpace(param.zg_no))
             {
                 // zg_no is put in as one literal, so "01,02" is looked up as that exact text, not
                 // as two counters.
                 s.AppendFormat(" And ( a.zg_no in ('{0}')) ", param.zg_no.Replace("'", "''"));
             }
             // Each output row is one jxc_date, branch_jg, zg_no, oper_id and coin_no group;
             // columns outside the grouping are taken with max().
             s.Append(" GROUP by a.jxc_date,a.branch_jg,a.zg_no,a.oper_id,a.coin_no ");
             sb.Append(UtilityHandler.ToStringEx(s));
             // Page n covers rowNum (n-1)*20+1 to n*20: pageIndex 3 gives rows 41 to 60. pageIndex
             // 0 or less gives a range with no rows.
             sb.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
             // The full SQL text is logged at debug level before it runs.
             Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按专柜查询:" + UtilityHandler.ToStringEx(sb));


             DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
             // With no rows, oResult and errMsg stay unset while bResult is still set to true
             // below.
             if (dt != null && dt.Rows != null && dt.Rows.Count > 0)//查询结果有数据
             {
                 // The page's rows become the list part of the response.
                 List<QianTaiShouYinReport_Syy_Result> lsShuYing = JsonHelp.DataTableChangeList<QianTaiShouYinReport_Syy_Result>(dt);
                 QianTaiSumResult<QianTaiShouYinReport_Syy_Result> sumResult = new QianTaiSumResult<QianTaiShouYinReport_Syy_Result>();
                 sumResult.qianTaiSelList = lsShuYing;
                 //添加合计金额
                 if (param.pageIndex == 1)
                 {
                     // Totals are computed only for the first page, so later pages return the list
                     // without qianTaiSel.
                     StringBuilder sbSum = new StringBuilder();
                     // The outer select reduces the grouped rows to one row: count(rowNum) is the
                     // number of groups across all pages, and ISNULL turns the SUM of an empty set
                     // into 0.
                     sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(xj_amt),0) as xj_amt, ");
                     sbSum.Append(" ISNULL(sum(zp_amt),0) as zp_amt,ISNULL(sum(visa_amt),0) as visa_amt,ISNULL(sum(vip_amt),0) as vip_amt, ");
                     sbSum.Append(" ISNULL(sum(paper_amt),0) as paper_amt,ISNULL(sum(lq_amt),0) as lq_amt,ISNULL(sum(ml_amt),0) as ml_amt, ");
                     sbSum.Append(" ISNULL(sum(vip_owe_amt),0) as vip_owe_amt,ISNULL(sum(vip_ret_amt),0) as vip_ret_amt,ISNULL(sum(order_amt),0) as order_amt, ");
                     sbSum.Append(" ISNULL(sum(order_yiamt),0) as order_yiamt,ISNULL(sum(other_amt),0) as other_amt,ISNULL(sum(ua_amt),0) as ua_amt, ");
                     sbSum.Append(" ISNULL(sum(ub_amt),0) as ub_amt,ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(tp_amt),0) as tp_amt ,");
                     sbSum.Append("ISNULL(sum(ue_amt),0) as ue_amt,ISNULL(sum(uf_amt),0) as uf_amt,ISNULL(sum(ug_amt),0) as ug_amt,");
                     sbSum.Append("ISNULL(sum(uh_amt),0) as uh_amt,ISNULL(sum(ui_amt),0) as ui_amt,ISNULL(sum(uj_amt),0) as uj_amt,");
                     sbSum.Append("ISNULL(sum(uk_amt),0) as uk_amt,ISNULL(sum(ul_amt),0) as ul_amt,ISNULL(sum(um_amt),0) as um_amt,");
                     sbSum.Append(" ISNULL(sum(vd_amt),0) as vd_amt,ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt,ISNULL(sum(udefine_amt),0) as udefine_amt  from ( ");
                     // The inner select repeats the page query's pivot column for column, so each
                     // total is the sum of the same per-group values; any change to one query's
                     // columns must be made in the other.
                     sbSum.Append("select ROW_NUMBER() Over(order by a.branch_jg,a.oper_id) as rowNum,");
                     sbSum.Append("sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt,sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt, ");
                     sbSum.Append("sum(case pay_way when 'C' then a.pay_amt else 0 end) as visa_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt, ");
                     sbSum.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
                     sbSum.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
                     sbSum.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
                     sbSum.Append("sum(case pay_way when 'OY' then a.pay_amt else 0 end) as order_yiamt,sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,");
                     sbSum.Append("sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,");
                     sbSum.Append("sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,");
                     sbSum.Append("sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,");
                     sbSum.Append("sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt,sum(case when pay_way in('UE') then a.pay_amt  else 0 end) as ue_amt,");
                     sbSum.Append("sum(case when pay_way in('UF') then a.pay_amt  else 0 end) as uf_amt,sum(case when pay_way in('UG') then a.pay_amt  else 0 end) as ug_amt,");
                     sbSum.Append("sum(case when pay_way in('UH') then a.pay_amt  else 0 end) as uh_amt,sum(case when pay_way in('UI') then a.pay_amt  else 0 end) as ui_amt,");
                     sbSum.Append("sum(case when pay_way in('UJ') then a.pay_amt  else 0 end) as uj_amt,sum(case when pay_way in('UK') then a.pay_amt  else 0 end) as uk_amt,");
                     sbSum.Append("sum(case when pay_way in('UL') then a.pay_amt  else 0 end) as ul_amt,sum(case when pay_way in('UM') then a.pay_amt  else 0 end) as um_amt,");
                     sbSum.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','OY','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX','UE','UF','UG','UJ','UH','UI','UJ','UK','UL','UM') then a.pay_amt else 0 end) as udefine_amt ");
                     sbSum.Append(" FROM v_pos_counter_pay a , bi_t_people_info c");
                     // Reusing the filter text, GROUP BY included, gives exactly the groups the
                     // page query numbers, without the page range.
                     sbSum.Append(UtilityHandler.ToStringEx(s));
                     sbSum.AppendFormat(" )aa");
                     DataTable dtSum = DbHelperSQL.QueryTable(sbSum.ToString());
                     if (dtSum != null && dtSum.Rows != null && dtSum.Rows.Count > 0)
                     {
                         List<QianTaiShouYinReport_Syy_Result> lsShuYingSum = JsonHelp.DataTableChangeList<QianTaiShouYinReport_Syy_Result>(dtSum);
                         // The totals query returns a single row, so the first element is the
                         // whole summary.
                         sumResult.qianTaiSel = lsShuYingSum[0];
                     }
                 }
                 // The list, plus totals on page 1, is serialized to a string for oResult.
                 result.oResult = JsonHelp.ToString<QianTaiSumResult<QianTaiShouYinReport_Syy_Result>>(sumResult);
                 result.errMsg = "成功";
             }
             result.bResult = true;
             return result;
         }

         //收银交班报表V2.0
         public override Result QianTaiShouYinJiaoBanReport1(QianTaiSelParam param)
         {
             // Returns one page of shift flow rows from view_pos_deal_flow with per-deal amounts,
             // without a totals row.
             Result result = new Result();
             result.bResult = false;
             if (param == null || param.softid != -7)
             {
                 result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                 return result;
             }

             // Unlike the counter report, the default start has an explicit 00:00:00.000 time.
             if (string.IsNullOrWhiteSpace(param.beginDate))
                 param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
             if (string.IsNullOrWhiteSpace(param.endDate))
                 param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";


             StringBuilder s = new StringBuilder();
             StringBuilder sb = new StringBuilder();
             sb = new StringBuilder();
             //小程序收银销售交班报表
             sb.Append(" select * from ( ");
             // Rows are numbered by branch, operator, shift start, pay_way and currency so that
             // pages follow that order.
             sb.Append("select ROW_NUMBER() Over(order by a.branch_no,a.oper_id,a.start_time,a.pay_way,a.coin_no) as rowNum,a.deal_no,a.branch_no,a.app_type,");
             sb.Append("a.coin_no,a.jh,a.work_group,a.oper_id,a.start_time,a.end_time,a.coin_rate,a.up_amt,a.pay_way,");
             // drawamt_flag is the constant '1' on every row.
             sb.Append("a.flow_num, a.approve_flag, a.coin_amt,'1' as drawamt_flag,c.oper_name,");
             // Each amount below is a correlated subquery keyed on the row's deal_no, so it is
             // repeated for every pay_way and currency row of the same deal. rsale_amt takes one
             // app_type '1' coin_amt with no ORDER BY.
             sb.Append("rsale_amt = (select top 1 coin_amt from pos_t_deal_flow where deal_no=a.deal_no and app_type='1'),");//销售
             // ret_amt is wrapped in isnull and becomes 0 when there are no app_type '5' rows; the
             // other subqueries return NULL when nothing matches.
             sb.Append("ret_amt = isnull((select  sum(coin_amt) from pos_t_deal_flow where deal_no=a.deal_no and app_type='5'),0),");//销售退货                    
             // fact_amt sums detail fact_amt for this row's deal, pay_way and currency where
             // approve_flag is '1'.
             sb.Append("fact_amt=(select sum(fact_amt) from pos_t_deal_master c,pos_t_deal_detail d where c.sheet_no=d.sheet_no and deal_no=a.deal_no and pay_way=a.pay_way and coin_no=a.coin_no and approve_flag='1'),");//销售实收
             // Type 'A' rows are subtracted and type '9' rows added: coin_amt 0.3 under '9' and
             // 0.1 under 'A', at rate 1, give ml_amt 0.2.
             sb.Append("ml_amt = (select sum((case app_type when 'A' THEN -1 ELSE 1 END)*coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and pay_way in ('X','Y') and app_type in('9','A')),");//抹零
             // Most of these amounts are coin_amt times coin_rate; rsale_amt, ret_amt and fact_amt
             // use the raw amounts.
             sb.Append("yl_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and pay_way in ('TP')),");
             sb.Append("sr_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and app_type='3'),");//收入
             sb.Append("zc_amt = (select sum(coin_amt*coin_rate)from pos_t_deal_flow where deal_no=a.deal_no and app_type='4'),");//支出
             sb.Append("db_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and app_type='0'),");//代币
             sb.Append("vip_owe_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and app_type='7' and pay_way='V'),");//会员储值
             sb.Append("return_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and app_type='7' and pay_way='R'),");//储值退款
             sb.Append("dj_sale_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and app_type='C' ),");//产生单据
             sb.Append("dj_this_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and app_type='D' ),");//本次结算
             sb.Append("dj_this_th_amt = (select sum(coin_amt*coin_rate) from pos_t_deal_flow where deal_no=a.deal_no and app_type='E' )");//本次退货
             sb.Append("FROM view_pos_deal_flow a, bi_t_people_info c ");
             s = new StringBuilder();
             s.Append(" where  a.oper_id=c.oper_id ");
             // A shift is included when its start_time or its end_time falls in the range. A shift
             // that began yesterday and ended today at 09:00 is included through end_time; one
             // that starts before the range and ends after it matches neither test.
             s.AppendFormat("And (( a.start_time >= '{0}' ", param.beginDate.Replace("'", "''"));
             s.AppendFormat("And  a.start_time <= '{0}') ", param.endDate.Replace("'", "''"));
             s.AppendFormat("or ( a.end_time >= '{0}'  ", param.beginDate.Replace("'", "''"));
             s.AppendFormat("And   a.end_time <= '{0}'))", param.endDate.Replace("'", "''"));
             if (!string.IsNullOrWhiteSpace(param.branch_no))
             {
                 s.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", param.branch_no.Replace("'", "''"));
             }
             if (!string.IsNullOrWhiteSpace(param.jh))
             {
                 // jh and deal_no are substring matches, while oper_id and work_group must equal
                 // the whole parameter value.
                 s.AppendFormat(" And a.jh like '%{0}%' ", param.jh.Replace("'", "''"));
             }
             if (!string.IsNullOrWhiteSpace(param.oper_id))
             {
                 s.AppendFormat(" And a.oper_id  in('{0}')  ", param.oper_id.Replace("'", "''"));
             }
             if (!string.IsNullOrWhiteSpace(param.deal_no))
             {
                 s.AppendFormat(" And a.deal_no like '%{0}%' ", param.deal_no.Replace("'", "''"));
             }
             if (!string.IsNullOrWhiteSpace(param.work_group))
             {
                 s.AppendFormat(" And a.work_group  in('{0}')  ", param.work_group.Replace("'", "''"));
             }
             sb.Append(UtilityHandler.ToStringEx(s));
             // Same twenty-row paging as the counter report: pageIndex 2 gives rows 21 to 40.
             sb.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
             Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银交班报表2:" + UtilityHandler.ToStringEx(sb));

             DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
             // No totals query is run here, so qianTaiSel is left unset on every page.
             if (dt != null && dt.Rows != null && dt.Rows.Count > 0)//查询结果有数据
             {
                 List<QianTaiShouYinJiaoBanReportResult> lsShuYing = JsonHelp.DataTableChangeList<QianTaiShouYinJiaoBanReportResult>(dt);
                 QianTaiSumResult<QianTaiShouYinJiaoBanReportResult> sumResult = new QianTaiSumResult<QianTaiShouYinJiaoBanReportResult>();
                 sumResult.qianTaiSelList = lsShuYing;
                 result.oResult = JsonHelp.ToString<QianTaiSumResult<QianTaiShouYinJiaoBanReportResult>>(sumResult);
                 result.errMsg = "成功";
             }
             // As in the counter report, an empty result still returns bResult true with oResult
             // unset.
             result.bResult = true;
             return result;
         }
    }
}
