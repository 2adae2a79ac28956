/*
 * Builds one page of the front-desk daily cash report grouped by item, and on the first page also
 * the totals across all pages. A stored procedure first fills the shared table
 * tmp_t_pos_pay_total. It is skipped only when the caller sets is_query to "1" and the last
 * recorded call in sys_t_exec_prc matches the current one. The method then joins that table to the
 * item table and pivots pay_amt into one column per pay_way code. Everything from the cache check
 * to the final read runs under _payTotalLock, so the table cannot be rebuilt mid-request by
 * another caller in this process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 前台收银日汇总报表
    /// </summary>
    public partial class BizAndroidQianTaiSaleReport : IAndroidQianTaiSaleReport
    {
        // Guards tmp_t_pos_pay_total, which each daily and summary pay report rebuilds and then reads.
        private static readonly object _payTotalLock = new object();

        /// <summary>
        /// 前台收银日报-按商品汇总
        /// </summary>
        public override Result QianTaiShouYinSumReport_Item(QianTaiShouYingParam param)
        {
            Result res = new Result();
            // bResult starts false and stays false only on the validation exit below; every path
            // past validation sets it to true.
            res.bResult = false;
            // A null param or any softid other than this exact value is rejected before any
            // database work.
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // A missing start date defaults to today at midnight in yyyy-MM-dd form.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd");
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // The end date gets 23:59:59.990 appended so that the whole of today falls inside
                // the range.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.990";
            }

            StringBuilder strSql = new StringBuilder();

            string branch_noStr = param.branch_no;
            if (string.IsNullOrWhiteSpace(param.branch_no))//如果没有上传门店就统一调用 *  2018-04-27
            {
                // The stored procedure receives "*" when no branch is given. The row filter
                // further down still tests param.branch_no, so in that case no branch filter is
                // applied to the read.
                branch_noStr = "*";
            }
            //要查询的SQL先拿出来
            strSql = new StringBuilder();
            // Single quotes are doubled so each value stays inside its quoted SQL literal. The
            // text built here, without "exec", is both the call that is run and the key compared
            // against sys_t_exec_prc.
            strSql.AppendFormat("pr_pos_payflow_daysum_item '{0}','{1}','{2}'",
                  param.beginDate.Replace("'", "''"), param.endDate.Replace("'", "''"), branch_noStr.Replace("'", "''"));

            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银日报-按商品汇总： " + strSql.ToStringEx());
            //前台查询是不是要调用，主要看查询的数据需不需要同步
            lock (_payTotalLock)
            {
            // Any is_query value other than "1" leaves this false, so the procedure reruns and the
            // table is rebuilt.
            bool isDirect = false;//true：直接关联表，false：调用存储过程

            if (!string.IsNullOrWhiteSpace(param.is_query) && param.is_query == "1")
            {
                //获取最新的pr_pos_payflow_daysum_item存储过程,要查询的参数跟执行存储过程对比，样式是不是相同
                StringBuilder seleTxtByOldPro = new StringBuilder();
                // Reads the most recently recorded call for the tmp_t_pos_pay_total table. A null
                // result becomes a string that will not match, which forces a rebuild.
                seleTxtByOldPro.Append(" select top 1 exec_sql from sys_t_exec_prc  Where table_name =';tmp_t_pos_pay_total;' order by oper_date desc ");
                string exec_sql = (DbHelperSQL.GetSingle(seleTxtByOldPro.ToStringEx())).ToStringEx();

                // An identical call string means the table already holds data for these dates and
                // branch, so the procedure can be skipped.
                if (exec_sql == strSql.ToStringEx())
                {
                    isDirect = true;//对比有效，直接关联表
                }
                else
                {
                    isDirect = false;//对比无效，要调用存储过程
                }
            }

            if (isDirect == false)//要调用
            {
                StringBuilder update_table = new StringBuilder("");
                List<string> sql_all = new List<string>();//执行存储过程，同时更新sys_t_exec_prc
                sql_all.Add("exec " + strSql.ToStringEx());
                // The procedure runs as its own transaction, before the record update, which uses
                // a separate transaction.
                DbHelperSQL.ExecuteSqlTran(sql_all);
                sql_all = new List<string>();
                string new_exec_sql = strSql.ToStringEx();
                update_table.Append("  update sys_t_exec_prc Set   ");
                // Stores the call text without the "exec" prefix, which is the same form compared
                // at the cache check above. This is an UPDATE only, so if no row exists for this
                // prc_name nothing is recorded and later calls keep rebuilding.
                update_table.AppendFormat(" exec_sql ='{0}',", new_exec_sql.Replace("'", "''"));
                update_table.Append(" table_name =';tmp_t_pos_pay_total;' ,oper_date =getdate()");
                update_table.Append("  Where prc_name ='pr_pos_payflow_daysum_item'  ");
                sql_all.Add(update_table.ToStringEx());
                int updateResult = DbHelperSQL.ExecuteSqlTran(sql_all);
            }

            strSql = new StringBuilder();
            strSql.Append(" select * from ( ");

            var sql_common = new StringBuilder();
            // ROW_NUMBER over branch, counter and coin numbers gives the stable order that the
            // paging filter slices.
            sql_common.Append("select ROW_NUMBER() Over(order by a.branch_no,a.counter_no,a.coin_no ) as rowNum,");
            // Each amount column sums pay_amt for one pay_way code or set of codes. The *_qty
            // columns come from derived table d and are not summed again here.
            sql_common.Append("sum(case pay_way when 'A' then a.pay_amt else 0 end) as xj_amt, isnull(d.xj_qty,0) as xj_qty,");
            sql_common.Append("sum(case when pay_way= 'C' and jh = '0' then a.pay_amt else 0 end) as visa_amt, isnull(d.visa_qty,0) as visa_qty,");
            sql_common.Append("sum(case when pay_way= 'C' and jh <> '0' then a.pay_amt else 0 end) as visa1_amt, isnull(d.visa1_qty,0) as visa1_qty,");
            // Any pay_way outside the listed codes lands in udefine_amt, so payments with unknown
            // codes are still counted.
            sql_common.Append("sum(case when pay_way not in('A','B','C','D','N','X','Y','V','R','O','Q','QT','UA','UB','UC','TP','N1','VD','VC','WX','UE','UF','UG','UJ','UH','UI','UJ','UK','UL','UM') then a.pay_amt else 0 end) as udefine_amt,");
            sql_common.Append("sum(case pay_way when 'B' then a.pay_amt else 0 end) as zp_amt,sum(case pay_way when 'D' then a.pay_amt else 0 end) as vip_amt,");
            sql_common.Append("sum(case pay_way when 'N' then a.pay_amt else 0 end) as paper_amt,sum(case pay_way when 'N1' then a.pay_amt else 0 end) as lq_amt,");
            sql_common.Append("sum(case when pay_way in('X','Y') then a.pay_amt else 0 end) as ml_amt,sum(case pay_way when 'V' then a.pay_amt else 0 end) as vip_owe_amt,");
            sql_common.Append("sum(case pay_way when 'R' then a.pay_amt else 0 end) as vip_ret_amt,sum(case pay_way when 'O' then a.pay_amt else 0 end) as order_amt,");
            sql_common.Append("sum(case when pay_way in('Q','QT') then a.pay_amt else 0 end) as other_amt,sum(case when pay_way in('UA') then a.pay_amt else 0 end) as ua_amt,");
            sql_common.Append("sum(case when pay_way in('UB') then a.pay_amt else 0 end) as ub_amt,sum(case when pay_way in('UC') then a.pay_amt else 0 end) as uc_amt,");
            sql_common.Append("sum(case when pay_way in('TP') then a.pay_amt else 0 end) as tp_amt,sum(case when pay_way in('VD') then a.pay_amt else 0 end) as vd_amt,");
            // VC amounts are multiplied by -1, which flips their sign in vc_amt and in the totals.
            sql_common.Append("sum(case when pay_way in('VC') then a.pay_amt * -1 else 0 end) as vc_amt,sum(case when pay_way in('WX') then a.pay_amt else 0 end) as wx_amt,");
            sql_common.Append("sum(case when pay_way in ('UE') then a.pay_amt  else 0 end) as ue_amt,	sum(case when pay_way in ('UF') then a.pay_amt  else 0 end) as uf_amt, ");
            sql_common.Append("sum(case when pay_way in ('UG') then a.pay_amt  else 0 end) as ug_amt,	sum(case when pay_way in ('UH') then a.pay_amt  else 0 end) as uh_amt, ");
            sql_common.Append("sum(case when pay_way in ('UI') then a.pay_amt  else 0 end) as ui_amt,	sum(case when pay_way in ('UJ') then a.pay_amt  else 0 end) as uj_amt, ");

            sql_common.Append("sum(case when pay_way in ('UK') then a.pay_amt  else 0 end) as uk_amt,	sum(case when pay_way in ('UL') then a.pay_amt  else 0 end) as ul_amt, ");
            sql_common.Append("sum(case when pay_way in ('UM') then a.pay_amt  else 0 end) as um_amt ");


            strSql.Append(sql_common.ToStringEx());
            // counter_no is joined to the item number in the WHERE clause, so each row is one item
            // per branch and coin.
            strSql.Append(",a.branch_no,a.coin_no,a.coin_rate,a.counter_no,b.item_subno,b.item_name ");
            strSql.Append(" FROM tmp_t_pos_pay_total a,bi_t_item_info b,");
            // d sums quantities per branch from DISTINCT rows of branch, oper_date and computed
            // quantities. For example, two rows for the same branch and oper_date with pay_way A
            // and sheet_qty 5 collapse to one, so xj_qty is 5, not 10.
            strSql.Append("(select branch_no,sum(xj_qty) as xj_qty,sum(visa_qty) as visa_qty,sum(visa1_qty) as visa1_qty  from ");
            strSql.Append("(select distinct branch_no,oper_date,case when pay_way = 'A' then  sheet_qty else 0 end as xj_qty, case when pay_way = 'C' and jh = '0' then sheet_qty else 0 end as visa_qty ,");
            strSql.Append("case when pay_way = 'C' and jh <> '0' then sheet_qty else 0 end as visa1_qty  from tmp_t_pos_pay_total) c  ");
            strSql.Append("group by branch_no ) as d ");

            StringBuilder seleSql = new StringBuilder();
            // The WHERE, filters and GROUP BY are kept in seleSql so the page query and the totals
            // query apply the same conditions.
            seleSql.Append(" where  a.counter_no=b.item_no and a.branch_no = d.branch_no ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Matches branches whose first two characters equal the given value, plus rows
                // whose branch prefix is '*'. For example, "01" matches branch "0105".
                seleSql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", param.branch_no.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                seleSql.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", param.item_name.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // sech_key matches any item whose number, barcode, sub-number or alternate barcode
                // contains it, using the same pattern for each column.
                seleSql.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", param.sech_key.Replace("'", "''"));
            }
            // d's quantity columns are grouped on so they can be selected without aggregation.
            seleSql.Append(" GROUP by a.branch_no,a.coin_no,a.coin_rate,a.counter_no,b.item_subno,b.item_name,d.xj_qty,d.visa_qty,d.visa1_qty ");

            strSql.Append(seleSql.ToStringEx());
            // Pages are fixed at 20 rows. For example, pageIndex 3 keeps rowNum 41 to 60.
            strSql.AppendFormat(" )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);



            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台收银汇总报表-按商品汇总:" + strSql.ToStringEx());
            var dtable = DbHelperSQL.QueryTable(strSql.ToString());
            // When the requested page is empty, the method returns success with no oResult and no
            // errMsg.
            if (dtable != null && dtable.Rows != null && dtable.Rows.Count > 0)
            {
                List<QianTaiShouYinReportResult> listinfo = JsonHelp.DataTableChangeList<QianTaiShouYinReportResult>(dtable);
                QianTaiSumResult<QianTaiShouYinReportResult> qianTaiResult = new QianTaiSumResult<QianTaiShouYinReportResult>();
                qianTaiResult.qianTaiSelList = listinfo;

                // Only page 1 runs the totals query; later pages leave qianTaiSel unset.
                if (param.pageIndex == 1)//第一页才去查询总数
                {
                    StringBuilder sqlCount = new StringBuilder();
                    // count(rowNum) counts the grouped rows across all pages, and each sum adds up
                    // that amount or quantity column over those rows. ISNULL turns an empty sum
                    // into 0.
                    sqlCount.Append(" select count(rowNum) as page_count,ISNULL(sum(xj_amt),0) as xj_amt,ISNULL(sum(xj_qty),0) as xj_qty, ");
                    sqlCount.Append(" ISNULL(sum(visa_amt),0) as visa_amt,ISNULL(sum(visa_qty),0) as visa_qty,ISNULL(sum(visa1_amt),0) as visa1_amt, ");
                    sqlCount.Append(" ISNULL(sum(visa1_qty),0) as visa1_qty,ISNULL(sum(udefine_amt),0) as udefine_amt,ISNULL(sum(zp_amt),0) as zp_amt, ");
                    sqlCount.Append(" ISNULL(sum(vip_amt),0) as vip_amt,ISNULL(sum(paper_amt),0) as paper_amt,ISNULL(sum(lq_amt),0) as lq_amt, ");
                    sqlCount.Append(" ISNULL(sum(ml_amt),0) as ml_amt,ISNULL(sum(vip_owe_amt),0) as vip_owe_amt,ISNULL(sum(vip_ret_amt),0) as vip_ret_amt, ");
                    sqlCount.Append(" ISNULL(sum(order_amt),0) as order_amt,ISNULL(sum(other_amt),0) as other_amt,ISNULL(sum(ua_amt),0) as ua_amt, ");
                    sqlCount.Append(" ISNULL(sum(ub_amt),0) as ub_amt,ISNULL(sum(uc_amt),0) as uc_amt,ISNULL(sum(tp_amt),0) as tp_amt ,");
                    sqlCount.Append(" ISNULL(sum(vd_amt),0) as vd_amt,ISNULL(sum(vc_amt),0) as vc_amt,ISNULL(sum(wx_amt),0) as wx_amt, ");
                    sqlCount.Append("ISNULL(sum(ue_amt),0) as ue_amt,ISNULL(sum(uf_amt),0) as uf_amt,ISNULL(sum(ug_amt),0) as ug_amt, ");
                    sqlCount.Append("ISNULL(sum(uh_amt),0) as uh_amt,ISNULL(sum(ui_amt),0) as ui_amt,ISNULL(sum(uj_amt),0) as uj_amt, ");
                    sqlCount.Append("ISNULL(sum(uk_amt),0) as uk_amt,ISNULL(sum(ul_amt),0) as ul_amt,ISNULL(sum(um_amt),0) as um_amt from (  ");
                    // Reuses the same pivot columns but leaves out the branch and item columns,
                    // which only the outer sums need.
                    sqlCount.Append(sql_common.ToStringEx());
                    sqlCount.Append(" FROM tmp_t_pos_pay_total a,bi_t_item_info b,");
                    sqlCount.Append("(select branch_no,sum(xj_qty) as xj_qty,sum(visa_qty) as visa_qty,sum(visa1_qty) as visa1_qty  from ");
                    sqlCount.Append("(select distinct branch_no,oper_date,case when pay_way = 'A' then  sheet_qty else 0 end as xj_qty, case when pay_way = 'C' and jh = '0' then sheet_qty else 0 end as visa_qty ,");
                    sqlCount.Append("case when pay_way = 'C' and jh <> '0' then sheet_qty else 0 end as visa1_qty  from tmp_t_pos_pay_total) c  ");
                    sqlCount.Append("group by branch_no ) as d ");
                    sqlCount.Append(seleSql.ToStringEx());//查询的条件都加上
                    sqlCount.AppendFormat(" )aa");

                    var sqlTab = DbHelperSQL.QueryTable(sqlCount.ToString());
                    if (sqlTab != null && sqlTab.Rows != null && sqlTab.Rows.Count > 0)
                    {
                        List<QianTaiShouYinReportResult> listUnitInfo = MILELOR.Utility.JsonHelp.DataTableChangeList<QianTaiShouYinReportResult>(sqlTab);
                        // The aggregate query returns a single row, so only the first element is
                        // used.
                        qianTaiResult.qianTaiSel = listUnitInfo[0];
                    }
                }

                // The list and the optional totals are serialized together as one JSON string.
                res.oResult = MILELOR.Utility.JsonHelp.ToString(qianTaiResult);
                res.errMsg = "成功";
            }
            else
            {
                res.bResult = true; return res;
            }
            res.bResult = true;
            return res;
            }
        }
    }
}
