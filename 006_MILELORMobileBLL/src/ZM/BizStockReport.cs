/*
 * Builds a paged stock movement summary per item for a date range, branch and set of item filters,
 * and returns it as JSON inside a Result. SelItemStockRpt checks the request and fills in default
 * dates, then runs the stored procedure pr_jxc. After that it builds one shared WHERE fragment and
 * uses it in two queries: one pages through the grouped item rows twenty at a time, and on page 1
 * the other sums every grouped row into a single totals row. GetList turns the page rows into
 * model objects, SqlSafe doubles quotes in every value pasted into SQL text, and the finished grid
 * is serialized into result.oResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using Utils = MILELOR.Utility.UtilityHandler;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Because SelItemStockRpt is declared with override, IStockReport must be a base class with a
    /// virtual or abstract member of that name, not an interface. The class holds no fields, so
    /// each call builds its own SQL and its own Result.
    /// </summary>
    public class BizStockReport : IStockReport
    {
        /// <summary>
        /// Runs pr_jxc to refresh the figures, then reads one page of 20 item rows. On page 1 it
        /// also reads the column totals and the overall row count. Returns bResult false only when
        /// the softid check fails, pr_jxc is missing from the database, or pr_jxc reports an error.
        /// </summary>
        public override Result SelItemStockRpt(MILELOR.Mobile.Model.selItemStockParam param)
        {
            // One Result object carries the outcome back to the caller: bResult, errMsg, sErrCode
            // (set only when the procedure is missing) and oResult, the JSON payload set only when
            // the page query returns rows.
            MILELOR.Mobile.Model.Result result = new MILELOR.Mobile.Model.Result();
            // Stays false on every early return. It is set to true only at the end of the method,
            // after the page has been read.
            result.bResult = false;
            //安装包对应企业ID 为空或者不存在则不允许登录
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Blank dates are filled in on the caller's own param object, so the caller sees the
            // defaults afterwards. The start of the range defaults to midnight of the current
            // server date.
            if (string.IsNullOrWhiteSpace(param.begin_date))
            {
                param.begin_date = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.end_date))
            {
                // The end of the range defaults to 23:59:59.900 of the same server date, so a
                // request with neither date covers just today. A request that gives only one date
                // keeps it and gets a default only for the other.
                param.end_date = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            // whereSql holds the whole page query: the derived table wrapper, the select list,
            // FROM, the shared filter, GROUP BY and the row number range.
            var whereSql = new StringBuilder();
            #region 跑数据

            // errmsg is passed by ref to the transaction helper. A non-empty value after the call
            // is the only failure signal this method checks.
            string errmsg = string.Empty;
            string isRunOk = "0";

            //机构类型为空 默认传值 0
            if (string.IsNullOrWhiteSpace(param.branch_type))
            {
                // The default "0" matters twice: pr_jxc receives it as its third argument, and the
                // branch filter below treats any value other than "1" as a request to expand the
                // branch through fn_branch_area.
                param.branch_type = "0";
            }

            // pr_jxc is looked up by name in sysobjects on every call, before it is executed. If
            // the count is zero, the method returns the upgrade error below and runs no report
            // query at all.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_jxc'") > 0)
            {
                // The procedure arguments go in this order: begin date, end date, branch type,
                // branch number, then the search key added below. Each is pasted in as a quoted
                // literal after SqlSafe has doubled its quotes. A null branch_no becomes an empty
                // literal '' because C# string concatenation treats null as empty.
                String exec_sql = "exec pr_jxc '" + SqlSafe(param.begin_date) + "','" + SqlSafe(param.end_date) + "','" + SqlSafe(param.branch_type) + "','" + SqlSafe(param.branch_no) + "'";
                // The fifth argument is always present. A blank or whitespace sech_key is sent as
                // '' rather than left out, so pr_jxc always gets five arguments.
                if (!string.IsNullOrWhiteSpace(param.sech_key))
                {
                    exec_sql += ",'" + SqlSafe(param.sech_key) + "'";
                }
                else
                {
                    exec_sql += ",''";
                }

                // The complete EXEC text, with all the values pasted in, is written to the debug
                // log before it runs.
                MILELOR.Utility.Log.WriteDebug("进销存汇总报表-按商品汇总:" + exec_sql);

                // The helper takes a list of statements. Here the list holds only the single EXEC.
                var task = new List<string>();
                task.Add(exec_sql);
                var execTran = DbHelperSQL.ExecuteSqlTranUnCommit(task, 50, ref errmsg);
                // Failure is judged by errmsg alone and not by the helper's return value. On
                // failure the error text is passed to the caller and bResult stays false.
                if (!string.IsNullOrEmpty(errmsg))
                {
                    result.errMsg = errmsg;
                    return result;
                }
                // isRunOk is set but not read anywhere later in this method.
                isRunOk = "1";
            }
            else
            {
                //错误码不为空时，不为执行单据最新跑数方法错误
                var ecc = ErrorCode.Error_NeedUpdateProc;
                // sErrCode carries the enum member's numeric value as a string, so callers can
                // compare codes instead of message text. This is the only path that sets sErrCode.
                result.sErrCode = Utils.ToStringEx(((int)ecc));
                result.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                return result;
            }
            
            // The filter is built in its own builder so the same text can be appended both to the
            // page query and, on page 1, to the totals query. That keeps the totals row covering
            // exactly the rows the pages are drawn from.
            var sqlWhere = new StringBuilder();
            // The grouped select sits inside the derived table aa because ROW_NUMBER cannot be
            // filtered in the WHERE clause of the same SELECT in SQL Server. The row range is
            // applied to aa instead.
            whereSql.Append(" select * from ( ");
            // ROW_NUMBER is computed over the grouped rows in item_subno order, so page boundaries
            // follow item_subno. The cg_in columns are derived; for example pi_in_qty 10,
            // ro_out_qty 2 and give_in_qty 1 give cg_in_qty 9. cbcy is ro_out_amt minus
            // ro_out_cost. The pd_inout columns are summed in minus summed out. item_cls1 to
            // item_cls3 are the 2-, 4- and 6-character prefixes of item_clsno, so "01020304" gives
            // "01", "0102" and "010203". create_date is not grouped, so it is taken with max.
            // Every alias here must match a column name that GetList reads.
            whereSql.Append(@" select ROW_NUMBER() Over(order by  d.item_subno) as rowNum,sum(a.init_qty) as init_qty, sum(a.init_amt) as init_amt,sum(a.init_namt) as init_namt, sum(a.bc_in_amt) as bc_in_amt,sum(a.bc_in_namt) as bc_in_namt,
                    sum(a.pi_in_qty - a.ro_out_qty + a.give_in_qty) as cg_in_qty,sum(a.pi_in_amt - a.ro_out_cost) as cg_in_amt,sum(a.pi_in_namt - a.ro_out_ncost) as cg_in_namt,
                    sum(a.ro_out_amt - ro_out_cost) as cbcy_amt,sum(a.ro_out_namt - ro_out_ncost) as cbcy_namt,sum(a.settle_qty) as settle_qty,sum(a.settle_amt) as settle_amt,
                    sum(a.settle_namt) as settle_namt,sum(a.pi_in_qty) as pi_in_qty , sum(a.pi_in_amt) as pi_in_amt, sum(a.pi_in_namt) as pi_in_namt, sum(a.pitz_in_amt) as pitz_in_amt, 
                    sum(a.pitz_in_namt) as pitz_in_namt, sum(a.oo_in_qty) as oo_in_qty, sum(a.oo_in_amt) as oo_in_amt,sum(a.oo_in_namt) as oo_in_namt,sum(a.oo_intz_amt) as oo_intz_amt,
                    sum(a.oo_intz_namt) as oo_intz_namt, sum(a.oo_out_qty) as oo_out_qty, sum(a.oo_out_amt) as oo_out_amt, sum(a.oo_out_namt) as oo_out_namt,sum( a.oo_out_cost) as oo_out_cost,
                    sum(a.oo_out_ncost) as oo_out_ncost, sum(a.ro_out_qty) as ro_out_qty, sum(a.ro_out_amt) as ro_out_amt,sum(a.ro_out_namt) as ro_out_namt,sum(a.ro_out_cost) as ro_out_cost,
                    sum(a.ro_out_ncost) as ro_out_ncost,sum( a.so_out_qty) as so_out_qty,sum(a.so_out_amt) as so_out_amt,sum(a.so_out_namt) as so_out_namt,sum(a.so_out_cost) as so_out_cost,
                    sum(a.so_out_ncost) as so_out_ncost,sum(a.ri_in_qty) as ri_in_qty,sum(a.ri_in_amt) as ri_in_amt,sum(a.ri_in_namt) as ri_in_namt, sum(a.ri_in_cost) as ri_in_cost, 
                    sum(a.ri_in_ncost) as ri_in_ncost,sum(a.cs_in_qty) as cs_in_qty,sum(a.cs_in_amt) as cs_in_amt,sum(a.cs_in_namt) as cs_in_namt,sum(a.sc_in_qty) as sc_in_qty,sum(a.sc_in_amt) as sc_in_amt,
                    sum(a.sc_in_namt) as sc_in_namt,sum(a.cs_out_qty) as cs_out_qty,sum(a.cs_out_amt) as cs_out_amt, sum(a.cs_out_namt) as cs_out_namt,sum(a.cs_out_cost) as cs_out_cost, 
                    sum(a.cs_out_ncost) as cs_out_ncost, sum(a.sc_out_qty) as sc_out_qty,sum(a.sc_out_amt) as sc_out_amt, sum(a.sc_out_namt) as sc_out_namt,sum(a.sc_out_cost) as sc_out_cost,
                    sum(a.sc_out_ncost) as sc_out_ncost, sum(a.pd_in_qty) as pd_in_qty, sum(a.pd_in_amt) as pd_in_amt,sum(a.pd_in_namt) as pd_in_namt, sum(a.pdtz_in_amt) as pdtz_in_amt,
                    sum(a.pdtz_in_namt) as pdtz_in_namt,sum(a.pd_out_qty) as pd_out_qty,sum(a.pd_out_amt) as pd_out_amt,sum(a.pd_out_namt) as pd_out_namt,sum(a.pd_out_cost) as pd_out_cost,
                    sum(a.pd_out_ncost) as pd_out_ncost,sum(a.xtzh_in_qty) as xtzh_in_qty,sum(a.xtzh_in_amt) as xtzh_in_amt,sum(a.xtzh_in_namt) as xtzh_in_namt,sum(a.xtzh_out_qty) as xtzh_out_qty,
                    sum(a.xtzh_out_amt) as xtzh_out_amt,sum(a.xtzh_out_namt) as xtzh_out_namt,sum(a.zjx_in_qty) as zjx_in_qty,sum( a.zjx_in_amt) as zjx_in_amt,sum(a.zjx_in_namt) as zjx_in_namt,
                    sum(a.zjx_out_qty) as zjx_out_qty,sum(a.zjx_out_amt) as zjx_out_amt,sum(a.zjx_out_namt) as zjx_out_namt,sum(a.cghh_in_qty) as cghh_in_qty,sum(a.cghh_in_amt) as cghh_in_amt,
                    sum(a.cghh_in_namt) as cghh_in_namt,sum(a.pfhh_in_qty) as pfhh_in_qty,sum(a.pfhh_in_amt) as pfhh_in_amt,sum(a.pfhh_in_namt) as pfhh_in_namt, sum(a.pfhh_in_cost) as pfhh_in_cost, 
                    sum(a.pfhh_in_ncost) as pfhh_in_ncost, sum(a.cghh_out_qty) as cghh_out_qty,sum(a.cghh_out_amt) as cghh_out_amt,sum(a.cghh_out_namt) as cghh_out_namt, sum(a.pfhh_out_qty) as pfhh_out_qty, 
                    sum(a.pfhh_out_amt) as pfhh_out_amt, sum(a.pfhh_out_namt) as pfhh_out_namt, sum(a.pfhh_out_cost) as pfhh_out_cost,sum( a.pfhh_out_ncost) as pfhh_out_ncost,
                    sum(a.zghs_in_qty) as zghs_in_qty,sum(a.zghs_in_amt) as zghs_in_amt,sum(a.zghs_in_namt) as zghs_in_namt,sum(a.zghs_out_qty) as zghs_out_qty,sum(a.zghs_out_amt) as zghs_out_amt,
                    sum(a.zghs_out_namt) as zghs_out_namt,sum(a.io_in_qty) as io_in_qty,sum(a.io_in_amt) as io_in_amt,sum(a.io_in_namt) as io_in_namt,sum(a.io_intz_amt) as io_intz_amt,
                    sum(a.io_intz_namt) as io_intz_namt,sum(a.io_out_qty) as io_out_qty,sum(a.io_out_amt) as io_out_amt,sum(a.io_out_namt) as io_out_namt,sum(a.io_out_cost) as io_out_cost,
                    sum(a.io_out_ncost) as io_out_ncost,sum(a.mo_out_qty) as mo_out_qty,sum(a.mo_out_amt) as mo_out_amt,sum(a.mo_out_namt) as mo_out_namt,sum(a.mo_out_cost) as mo_out_cost,
                    sum(a.mo_out_ncost) as mo_out_ncost,sum(a.mi_in_qty) as mi_in_qty,sum(a.mi_in_amt) as mi_in_amt,sum(a.mi_in_namt) as mi_in_namt,sum(a.mitz_in_amt) as mitz_in_amt,
                    sum(a.mitz_in_namt) as mitz_in_namt,sum(a.psth_in_qty) as psth_in_qty,sum(a.psth_in_amt) as psth_in_amt,sum(a.psth_in_namt) as psth_in_namt,sum(a.psds_qty) as psds_qty,
                    sum(a.psds_amt) as psds_amt,sum(a.psds_namt) as psds_namt,sum(a.zp_in_qty) as zp_in_qty,sum(a.zp_in_amt) as zp_in_amt,sum(a.zp_in_namt) as zp_in_namt,sum(a.zp_out_qty) as zp_out_qty,
                    sum(a.zp_out_amt) as zp_out_amt,sum(a.zp_out_namt) as zp_out_namt,sum(a.zp_out_cost) as zp_out_cost,sum(a.zp_out_ncost) as zp_out_ncost,sum(a.psth_qty)  as psth_qty,
                    sum(a.psth_cost) as psth_cost,sum(a.psth_ncost) as psth_ncost,sum(a.pos_qty) as pos_qty,sum(a.pos_amt) as pos_amt,sum(a.pos_namt) as pos_namt,sum(a.pos_cost) as pos_cost,
                    sum(a.pos_ncost) as pos_ncost,sum(a.pos_freeamt) as pos_freeamt,sum(a.wxbx_out_qty) as wxbx_out_qty,sum(a.wxbx_out_amt) as wxbx_out_amt,sum(a.wxbx_out_namt) as wxbx_out_namt,
                    sum(a.wxbx_out_cost) as wxbx_out_cost,sum(a.wxbx_out_ncost) as wxbx_out_ncost,sum(a.give_in_qty) as give_in_qty,sum(a.costchg_amt) as costchg_amt,sum(a.costchg_namt) as costchg_namt,
                    sum(a.ccp_in_qty) as ccp_in_qty,sum(a.ccp_in_amt) as ccp_in_amt,sum(a.ccp_in_namt) as ccp_in_namt,sum(a.ccp_out_qty) as ccp_out_qty,sum(a.ccp_out_amt) as ccp_out_amt,
                    sum(a.ccp_out_namt) as ccp_out_namt,sum(a.ccp_out_cost) as ccp_out_cost,sum(a.ccp_out_ncost) as ccp_out_ncost,sum(a.tq_in_qty) as tq_in_qty,sum(a.tq_in_amt) as tq_in_amt,
                    sum(a.tq_in_namt) as tq_in_namt,sum(a.tq_out_qty) as tq_out_qty,sum(a.tq_out_amt) as tq_out_amt,sum(a.tq_out_namt) as tq_out_namt,sum(a.tq_out_cost) as tq_out_cost,
                    sum(a.tq_out_ncost) as tq_out_ncost,sum(a.sys_qty) as sys_qty,sum(a.sys_amt) as sys_amt,sum(a.sys_namt) as sys_namt,sum(a.pd_in_qty) - sum(a.pd_out_qty) as pd_inout_qty,
                    sum(a.pd_in_amt) - sum(a.pd_out_cost)as pd_inout_amt,sum(a.pd_in_namt)  - sum(a.pd_out_ncost) as pd_inout_namt,d.item_no,
                    d.item_subno,d.item_barcode,d.item_name,d.item_clsno,left(d.item_clsno,2) as item_cls1,left(d.item_clsno,4) as item_cls2,left(d.item_clsno,6) as item_cls3,
                    d.item_brand,d.item_brandname,d.item_unit_no,d.item_size,d.item_product_area,d.item_price,d.item_base_price,d.item_sale_price,d.item_vip_price,d.item_counter_code,
                    d.item_integral_rate,d.item_sale_no,d.item_flag,d.item_display_flag,d.item_combine_sta,d.item_have_stock,d.item_allow_discount,  
                    d.item_valid_day,d.item_ly_kl,d.item_tip_day1,d.item_tip_day2,d.item_in_tax,d.item_out_tax,d.item_sup_no,d.item_season,d.item_year,d.item_stuff,
                    d.item_mianliao,d.item_deliao,d.item_cmgrp_no,d.item_colorcm_bar,d.item_colorcm_type,max(d.create_date) as sollanor_create_date  ");
            // The summed figures come from jxc_t_sup_daysum_tmp, which is read only after pr_jxc
            // has run without error. The comma join needs the a.item_no = d.item_no condition that
            // the filter starts with.
            whereSql.Append(" from jxc_t_sup_daysum_tmp a ,view_item_info d ");

            // The base WHERE already holds the join condition, so every fragment appended after it
            // must begin with And. Otherwise the SQL will not parse.
            sqlWhere.Append(" where  a.item_no = d.item_no  ");
            //按商品档案筛选 0 大类 1小类 2精准
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // When clsno_type is "1", only that exact class code matches. Any other value,
                // including null, takes the prefix branch: "01" then matches every class code in
                // bi_t_item_cls that starts with "01" and has item_flag '0'.
                if (param.clsno_type == "1")//按大类筛选
                {
                    sqlWhere.AppendFormat("  And ( d.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                }
                else
                {
                    sqlWhere.AppendFormat(" And ( d.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) )  ", SqlSafe(param.item_clsno));
                }
            }
            // Brand, brand name, sale number and supplier each act as a single exact value wrapped
            // in in('...'). A blank value adds no condition.
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                sqlWhere.AppendFormat("  And ( d.item_brand in ('{0}') ) ", SqlSafe(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                sqlWhere.AppendFormat("  And ( d.item_brandname in ('{0}') ) ", SqlSafe(param.item_brandname));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                sqlWhere.AppendFormat("  And ( d.item_sale_no in ('{0}') ) ", SqlSafe(param.sale_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                sqlWhere.AppendFormat(" And ( d.item_sup_no in ('{0}'))  ", SqlSafe(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                // The same text is matched as a substring against both item_name and item_subname,
                // so a hit on either keeps the row. Because the value goes inside LIKE patterns, %
                // and _ typed by the user act as wildcards.
                sqlWhere.AppendFormat(" And ( d.item_name like '%{0}%' Or d.item_subname like '%{0}%')  ", SqlSafe(param.item_name));
            }
            // When item_display_flag is "1", the appended condition is always true, so items of
            // every display flag are kept. Any other value, blank included, keeps only items whose
            // display flag is not '0'.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sqlWhere.Append(" and (d.item_display_flag<>'0' or '1'='1')  ");
            }
            else
            {
                sqlWhere.Append(" and (d.item_display_flag<>'0' or '0'='1')  ");
            }

            // item_stock works the same way as the display flag: "1" keeps every item, and
            // anything else drops items whose item_have_stock is '0'.
            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                sqlWhere.Append("  and(d.item_have_stock<>'0' or '1'='1') ");
            }
            else
            {
                sqlWhere.Append(" and (d.item_have_stock<>'0' or '0'='1')  ");
            }

            // A blank branch_no adds no branch condition, so rows from every branch in the temp
            // table are summed together.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // A branch number longer than two characters is matched against the full
                // a.branch_no. One of two characters or fewer is matched against the first two
                // characters, so "01" covers every branch whose number starts with "01".
                if (param.branch_no.Length > 2)
                {
                    if (param.branch_type == "1")
                    {
                        // With branch type "1", rows whose branch_no is '*' are kept next to the
                        // given branch. In the two-character case, left('*',2) is still '*', so
                        // those rows are kept there too.
                        sqlWhere.AppendFormat(" and  a.branch_no  in('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        // With any other branch type, the allowed branches are the set that
                        // fn_branch_area returns for the given number.
                        sqlWhere.AppendFormat(" and  a.branch_no  in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sqlWhere.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        sqlWhere.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }

            // The shared filter goes between FROM and GROUP BY.
            whereSql.Append(sqlWhere.ToString());
            // GROUP BY must list every non-aggregated d column in the select list, and it also
            // groups on some columns that are not selected. Rows from different branches and days
            // for one item are summed into one row. A d column added to the select list must also
            // be added here and to the totals GROUP BY, or SQL Server rejects the query.
            whereSql.Append(@"  GROUP by d.item_no,d.item_subno,d.item_barcode,d.item_base_price2,d.item_base_price3,d.item_base_price4,d.item_base_price5,d.item_vip_price2,d.item_vip_price3,
                    d.item_name,d.item_clsno, left(d.item_clsno,2),left(d.item_clsno,4),left(d.item_clsno,6),  d.item_brand,d.item_brandname,
                    d.item_unit_no,d.item_size,d.item_product_area,d.item_price,d.item_base_price,d.item_sale_price,d.item_vip_price,d.item_other1,d.item_other2,d.item_other3,
                    d.item_counter_code,d.item_num1,d.item_num2,d.item_num3,d.item_integral_rate,d.item_sn_flag,d.item_flag,d.item_display_flag,
                    d.item_combine_sta,d.item_have_stock,d.item_allow_discount,d.item_abc,d.item_valid_day,d.item_sale_no,d.item_ly_kl,
                    d.item_tip_day1,d.item_tip_day2,d.item_in_tax,d.item_out_tax,d.item_sup_no,d.item_season,d.item_year,d.item_stuff,d.item_mianliao,d.item_deliao,
                    d.item_cmgrp_no,d.item_colorcm_bar,d.item_colorcm_type  ");
            // Pages are fixed at 20 rows, and both bounds come from pageIndex: page 3 gives rows
            // 41 to 60. A pageIndex of 0 gives the range -19 to 0, which matches no row, so the
            // call ends with bResult true and no oResult. Changing the page size means changing
            // both numbers.
            whereSql.AppendFormat("   )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), (param.pageIndex * 20));

            // The complete page query, with the filter values pasted in, goes to the debug log.
            MILELOR.Utility.Log.WriteDebug(typeof(BizStockReport), "进销存汇总报表 " + whereSql.ToString());
            // QueryTable returns a DataTable, despite the variable name ds. No rows means the page
            // is empty, and nothing is serialized.
            var ds = MILELOR.DBUtility.DbHelperSQL.QueryTable(whereSql.ToString());
            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {
                MILELOR.Utility.Log.WriteDebug(typeof(BizStockReport), "进销存汇总报表1 ");
                // GetList maps the rows by column name in the order the DataTable holds them.
                var dt = GetList(ds);

                // grid carries the page rows in qianTaiSelList and, on page 1 only, the totals row
                // in qianTaiSel. On later pages qianTaiSel is not assigned here.
                var grid = new MILELOR.Mobile.Model.QianTaiSumResult<MILELOR.Mobile.Model.JxcSupDaysumResult>();
                grid.qianTaiSelList = dt;
                // The totals are queried only when page 1 has at least one row. Callers must keep
                // the totals from page 1, because later pages do not repeat them.
                if (param.pageIndex == 1)//第一页时查询汇总合计
                {
                    #region 为进销存报表添加

                    var totalstrb = new StringBuilder();
                    // The outer query adds up the grouped per-item rows into one row.
                    // count(rowNum) counts the grouped items across all pages, so 45 items give
                    // page_count 45, which is three pages of 20. ISNULL turns the sum of an empty
                    // set into 0.
                    totalstrb.Append(@" select count(rowNum) as page_count,ISNULL(sum(init_qty),0) as init_qty, ISNULL(sum(init_amt),0) as init_amt,ISNULL(sum(init_namt),0) as init_namt, ISNULL(sum(bc_in_amt),0) as bc_in_amt,ISNULL(sum(bc_in_namt),0) as bc_in_namt,
                    ISNULL(sum(cg_in_qty),0) as cg_in_qty,ISNULL(sum(cg_in_amt),0) as cg_in_amt,ISNULL(sum(cg_in_namt),0) as cg_in_namt,
                    ISNULL(sum(cbcy_amt),0) as cbcy_amt,ISNULL(sum(cbcy_namt),0) as cbcy_namt,ISNULL(sum(settle_qty),0) as settle_qty,ISNULL(sum(settle_amt),0) as settle_amt,
                    ISNULL(sum(settle_namt),0) as settle_namt,ISNULL(sum(pi_in_qty),0) as pi_in_qty , ISNULL(sum(pi_in_amt),0) as pi_in_amt, ISNULL(sum(pi_in_namt),0) as pi_in_namt, ISNULL(sum(pitz_in_amt),0) as pitz_in_amt, 
                    ISNULL(sum(pitz_in_namt),0) as pitz_in_namt, ISNULL(sum(oo_in_qty),0) as oo_in_qty, ISNULL(sum(oo_in_amt),0) as oo_in_amt,ISNULL(sum(oo_in_namt),0) as oo_in_namt,ISNULL(sum(oo_intz_amt),0) as oo_intz_amt,
                    ISNULL(sum(oo_intz_namt),0) as oo_intz_namt, ISNULL(sum(oo_out_qty),0) as oo_out_qty, ISNULL(sum(oo_out_amt),0) as oo_out_amt, ISNULL(sum(oo_out_namt),0) as oo_out_namt,ISNULL(sum( oo_out_cost),0) as oo_out_cost,
                    ISNULL(sum(oo_out_ncost),0) as oo_out_ncost, ISNULL(sum(ro_out_qty),0) as ro_out_qty, ISNULL(sum(ro_out_amt),0) as ro_out_amt,ISNULL(sum(ro_out_namt),0) as ro_out_namt,ISNULL(sum(ro_out_cost),0) as ro_out_cost,
                    ISNULL(sum(ro_out_ncost),0) as ro_out_ncost,ISNULL(sum( so_out_qty),0) as so_out_qty,ISNULL(sum(so_out_amt),0) as so_out_amt,ISNULL(sum(so_out_namt),0) as so_out_namt,ISNULL(sum(so_out_cost),0) as so_out_cost,
                    ISNULL(sum(so_out_ncost),0) as so_out_ncost,ISNULL(sum(ri_in_qty),0) as ri_in_qty,ISNULL(sum(ri_in_amt),0) as ri_in_amt,ISNULL(sum(ri_in_namt),0) as ri_in_namt, ISNULL(sum(ri_in_cost),0) as ri_in_cost, 
                    ISNULL(sum(ri_in_ncost),0) as ri_in_ncost,ISNULL(sum(cs_in_qty),0) as cs_in_qty,ISNULL(sum(cs_in_amt),0) as cs_in_amt,ISNULL(sum(cs_in_namt),0) as cs_in_namt,ISNULL(sum(sc_in_qty),0) as sc_in_qty,ISNULL(sum(sc_in_amt),0) as sc_in_amt,
                    ISNULL(sum(sc_in_namt),0) as sc_in_namt,ISNULL(sum(cs_out_qty),0) as cs_out_qty,ISNULL(sum(cs_out_amt),0) as cs_out_amt, ISNULL(sum(cs_out_namt),0) as cs_out_namt,ISNULL(sum(cs_out_cost),0) as cs_out_cost, 
                    ISNULL(sum(cs_out_ncost),0) as cs_out_ncost, ISNULL(sum(sc_out_qty),0) as sc_out_qty,ISNULL(sum(sc_out_amt),0) as sc_out_amt, ISNULL(sum(sc_out_namt),0) as sc_out_namt,ISNULL(sum(sc_out_cost),0) as sc_out_cost,
                    ISNULL(sum(sc_out_ncost),0) as sc_out_ncost, ISNULL(sum(pd_in_qty),0) as pd_in_qty, ISNULL(sum(pd_in_amt),0) as pd_in_amt,ISNULL(sum(pd_in_namt),0) as pd_in_namt, ISNULL(sum(pdtz_in_amt),0) as pdtz_in_amt,
                    ISNULL(sum(pdtz_in_namt),0) as pdtz_in_namt,ISNULL(sum(pd_out_qty),0) as pd_out_qty,ISNULL(sum(pd_out_amt),0) as pd_out_amt,ISNULL(sum(pd_out_namt),0) as pd_out_namt,ISNULL(sum(pd_out_cost),0) as pd_out_cost,
                    ISNULL(sum(pd_out_ncost),0) as pd_out_ncost,ISNULL(sum(xtzh_in_qty),0) as xtzh_in_qty,ISNULL(sum(xtzh_in_amt),0) as xtzh_in_amt,ISNULL(sum(xtzh_in_namt),0) as xtzh_in_namt,ISNULL(sum(xtzh_out_qty),0) as xtzh_out_qty,
                    ISNULL(sum(xtzh_out_amt),0) as xtzh_out_amt,ISNULL(sum(xtzh_out_namt),0) as xtzh_out_namt,ISNULL(sum(zjx_in_qty),0) as zjx_in_qty,ISNULL(sum( zjx_in_amt),0) as zjx_in_amt,ISNULL(sum(zjx_in_namt),0) as zjx_in_namt,
                    ISNULL(sum(zjx_out_qty),0) as zjx_out_qty,ISNULL(sum(zjx_out_amt),0) as zjx_out_amt,ISNULL(sum(zjx_out_namt),0) as zjx_out_namt,ISNULL(sum(cghh_in_qty),0) as cghh_in_qty,ISNULL(sum(cghh_in_amt),0) as cghh_in_amt,
                    ISNULL(sum(cghh_in_namt),0) as cghh_in_namt,ISNULL(sum(pfhh_in_qty),0) as pfhh_in_qty,ISNULL(sum(pfhh_in_amt),0) as pfhh_in_amt,ISNULL(sum(pfhh_in_namt),0) as pfhh_in_namt, ISNULL(sum(pfhh_in_cost),0) as pfhh_in_cost, 
                    ISNULL(sum(pfhh_in_ncost),0) as pfhh_in_ncost, ISNULL(sum(cghh_out_qty),0) as cghh_out_qty,ISNULL(sum(cghh_out_amt),0) as cghh_out_amt,ISNULL(sum(cghh_out_namt),0) as cghh_out_namt, ISNULL(sum(pfhh_out_qty),0) as pfhh_out_qty, 
                    ISNULL(sum(pfhh_out_amt),0) as pfhh_out_amt, ISNULL(sum(pfhh_out_namt),0) as pfhh_out_namt, ISNULL(sum(pfhh_out_cost),0) as pfhh_out_cost,ISNULL(sum( pfhh_out_ncost),0) as pfhh_out_ncost,
                    ISNULL(sum(zghs_in_qty),0) as zghs_in_qty,ISNULL(sum(zghs_in_amt),0) as zghs_in_amt,ISNULL(sum(zghs_in_namt),0) as zghs_in_namt,ISNULL(sum(zghs_out_qty),0) as zghs_out_qty,ISNULL(sum(zghs_out_amt),0) as zghs_out_amt,
                    ISNULL(sum(zghs_out_namt),0) as zghs_out_namt,ISNULL(sum(io_in_qty),0) as io_in_qty,ISNULL(sum(io_in_amt),0) as io_in_amt,ISNULL(sum(io_in_namt),0) as io_in_namt,ISNULL(sum(io_intz_amt),0) as io_intz_amt,
                    ISNULL(sum(io_intz_namt),0) as io_intz_namt,ISNULL(sum(io_out_qty),0) as io_out_qty,ISNULL(sum(io_out_amt),0) as io_out_amt,ISNULL(sum(io_out_namt),0) as io_out_namt,ISNULL(sum(io_out_cost),0) as io_out_cost,
                    ISNULL(sum(io_out_ncost),0) as io_out_ncost,ISNULL(sum(mo_out_qty),0) as mo_out_qty,ISNULL(sum(mo_out_amt),0) as mo_out_amt,ISNULL(sum(mo_out_namt),0) as mo_out_namt,ISNULL(sum(mo_out_cost),0) as mo_out_cost,
                    ISNULL(sum(mo_out_ncost),0) as mo_out_ncost,ISNULL(sum(mi_in_qty),0) as mi_in_qty,ISNULL(sum(mi_in_amt),0) as mi_in_amt,ISNULL(sum(mi_in_namt),0) as mi_in_namt,ISNULL(sum(mitz_in_amt),0) as mitz_in_amt,
                    ISNULL(sum(mitz_in_namt),0) as mitz_in_namt,ISNULL(sum(psth_in_qty),0) as psth_in_qty,ISNULL(sum(psth_in_amt),0) as psth_in_amt,ISNULL(sum(psth_in_namt),0) as psth_in_namt,ISNULL(sum(psds_qty),0) as psds_qty,
                    ISNULL(sum(psds_amt),0) as psds_amt,ISNULL(sum(psds_namt),0) as psds_namt,ISNULL(sum(zp_in_qty),0) as zp_in_qty,ISNULL(sum(zp_in_amt),0) as zp_in_amt,ISNULL(sum(zp_in_namt),0) as zp_in_namt,ISNULL(sum(zp_out_qty),0) as zp_out_qty,
                    ISNULL(sum(zp_out_amt),0) as zp_out_amt,ISNULL(sum(zp_out_namt),0) as zp_out_namt,ISNULL(sum(zp_out_cost),0) as zp_out_cost,ISNULL(sum(zp_out_ncost),0) as zp_out_ncost,ISNULL(sum(psth_qty),0)  as psth_qty,
                    ISNULL(sum(psth_cost),0) as psth_cost,ISNULL(sum(psth_ncost),0) as psth_ncost,ISNULL(sum(pos_qty),0) as pos_qty,ISNULL(sum(pos_amt),0) as pos_amt,ISNULL(sum(pos_namt),0) as pos_namt,ISNULL(sum(pos_cost),0) as pos_cost,
                    ISNULL(sum(pos_ncost),0) as pos_ncost,ISNULL(sum(pos_freeamt),0) as pos_freeamt,ISNULL(sum(wxbx_out_qty),0) as wxbx_out_qty,ISNULL(sum(wxbx_out_amt),0) as wxbx_out_amt,ISNULL(sum(wxbx_out_namt),0) as wxbx_out_namt,
                    ISNULL(sum(wxbx_out_cost),0) as wxbx_out_cost,ISNULL(sum(wxbx_out_ncost),0) as wxbx_out_ncost,ISNULL(sum(give_in_qty),0) as give_in_qty,ISNULL(sum(costchg_amt),0) as costchg_amt,ISNULL(sum(costchg_namt),0) as costchg_namt,
                    ISNULL(sum(ccp_in_qty),0) as ccp_in_qty,ISNULL(sum(ccp_in_amt),0) as ccp_in_amt,ISNULL(sum(ccp_in_namt),0) as ccp_in_namt,ISNULL(sum(ccp_out_qty),0) as ccp_out_qty,ISNULL(sum(ccp_out_amt),0) as ccp_out_amt,
                    ISNULL(sum(ccp_out_namt),0) as ccp_out_namt,ISNULL(sum(ccp_out_cost),0) as ccp_out_cost,ISNULL(sum(ccp_out_ncost),0) as ccp_out_ncost,ISNULL(sum(tq_in_qty),0) as tq_in_qty,ISNULL(sum(tq_in_amt),0) as tq_in_amt,
                    ISNULL(sum(tq_in_namt),0) as tq_in_namt,ISNULL(sum(tq_out_qty),0) as tq_out_qty,ISNULL(sum(tq_out_amt),0) as tq_out_amt,ISNULL(sum(tq_out_namt),0) as tq_out_namt,ISNULL(sum(tq_out_cost),0) as tq_out_cost,
                    ISNULL(sum(tq_out_ncost),0) as tq_out_ncost,ISNULL(sum(sys_qty),0) as sys_qty,ISNULL(sum(sys_amt),0) as sys_amt,ISNULL(sum(sys_namt),0) as sys_namt,ISNULL(sum(pd_inout_qty),0) as pd_inout_qty,
                    ISNULL(sum(pd_inout_amt),0) as pd_inout_amt,ISNULL(sum(pd_inout_namt),0) as pd_inout_namt   from (  ");

                    // The inner query repeats the page query's sums but leaves out the item
                    // columns and the row number range, so it covers every matching item.
                    // ROW_NUMBER is kept only so the outer count(rowNum) has a column to count.
                    totalstrb.Append(@"  select ROW_NUMBER() Over(order by  d.item_subno) as rowNum,sum(a.init_qty) as init_qty, sum(a.init_amt) as init_amt,sum(a.init_namt) as init_namt, sum(a.bc_in_amt) as bc_in_amt,sum(a.bc_in_namt) as bc_in_namt,
                    sum(a.pi_in_qty - a.ro_out_qty + a.give_in_qty) as cg_in_qty,sum(a.pi_in_amt - a.ro_out_cost) as cg_in_amt,sum(a.pi_in_namt - a.ro_out_ncost) as cg_in_namt,
                    sum(a.ro_out_amt - ro_out_cost) as cbcy_amt,sum(a.ro_out_namt - ro_out_ncost) as cbcy_namt,sum(a.settle_qty) as settle_qty,sum(a.settle_amt) as settle_amt,
                    sum(a.settle_namt) as settle_namt,sum(a.pi_in_qty) as pi_in_qty , sum(a.pi_in_amt) as pi_in_amt, sum(a.pi_in_namt) as pi_in_namt, sum(a.pitz_in_amt) as pitz_in_amt, 
                    sum(a.pitz_in_namt) as pitz_in_namt, sum(a.oo_in_qty) as oo_in_qty, sum(a.oo_in_amt) as oo_in_amt,sum(a.oo_in_namt) as oo_in_namt,sum(a.oo_intz_amt) as oo_intz_amt,
                    sum(a.oo_intz_namt) as oo_intz_namt, sum(a.oo_out_qty) as oo_out_qty, sum(a.oo_out_amt) as oo_out_amt, sum(a.oo_out_namt) as oo_out_namt,sum( a.oo_out_cost) as oo_out_cost,
                    sum(a.oo_out_ncost) as oo_out_ncost, sum(a.ro_out_qty) as ro_out_qty, sum(a.ro_out_amt) as ro_out_amt,sum(a.ro_out_namt) as ro_out_namt,sum(a.ro_out_cost) as ro_out_cost,
                    sum(a.ro_out_ncost) as ro_out_ncost,sum( a.so_out_qty) as so_out_qty,sum(a.so_out_amt) as so_out_amt,sum(a.so_out_namt) as so_out_namt,sum(a.so_out_cost) as so_out_cost,
                    sum(a.so_out_ncost) as so_out_ncost,sum(a.ri_in_qty) as ri_in_qty,sum(a.ri_in_amt) as ri_in_amt,sum(a.ri_in_namt) as ri_in_namt, sum(a.ri_in_cost) as ri_in_cost, 
                    sum(a.ri_in_ncost) as ri_in_ncost,sum(a.cs_in_qty) as cs_in_qty,sum(a.cs_in_amt) as cs_in_amt,sum(a.cs_in_namt) as cs_in_namt,sum(a.sc_in_qty) as sc_in_qty,sum(a.sc_in_amt) as sc_in_amt,
                    sum(a.sc_in_namt) as sc_in_namt,sum(a.cs_out_qty) as cs_out_qty,sum(a.cs_out_amt) as cs_out_amt, sum(a.cs_out_namt) as cs_out_namt,sum(a.cs_out_cost) as cs_out_cost, 
                    sum(a.cs_out_ncost) as cs_out_ncost, sum(a.sc_out_qty) as sc_out_qty,sum(a.sc_out_amt) as sc_out_amt, sum(a.sc_out_namt) as sc_out_namt,sum(a.sc_out_cost) as sc_out_cost,
                    sum(a.sc_out_ncost) as sc_out_ncost, sum(a.pd_in_qty) as pd_in_qty, sum(a.pd_in_amt) as pd_in_amt,sum(a.pd_in_namt) as pd_in_namt, sum(a.pdtz_in_amt) as pdtz_in_amt,
                    sum(a.pdtz_in_namt) as pdtz_in_namt,sum(a.pd_out_qty) as pd_out_qty,sum(a.pd_out_amt) as pd_out_amt,sum(a.pd_out_namt) as pd_out_namt,sum(a.pd_out_cost) as pd_out_cost,
                    sum(a.pd_out_ncost) as pd_out_ncost,sum(a.xtzh_in_qty) as xtzh_in_qty,sum(a.xtzh_in_amt) as xtzh_in_amt,sum(a.xtzh_in_namt) as xtzh_in_namt,sum(a.xtzh_out_qty) as xtzh_out_qty,
                    sum(a.xtzh_out_amt) as xtzh_out_amt,sum(a.xtzh_out_namt) as xtzh_out_namt,sum(a.zjx_in_qty) as zjx_in_qty,sum( a.zjx_in_amt) as zjx_in_amt,sum(a.zjx_in_namt) as zjx_in_namt,
                    sum(a.zjx_out_qty) as zjx_out_qty,sum(a.zjx_out_amt) as zjx_out_amt,sum(a.zjx_out_namt) as zjx_out_namt,sum(a.cghh_in_qty) as cghh_in_qty,sum(a.cghh_in_amt) as cghh_in_amt,
                    sum(a.cghh_in_namt) as cghh_in_namt,sum(a.pfhh_in_qty) as pfhh_in_qty,sum(a.pfhh_in_amt) as pfhh_in_amt,sum(a.pfhh_in_namt) as pfhh_in_namt, sum(a.pfhh_in_cost) as pfhh_in_cost, 
                    sum(a.pfhh_in_ncost) as pfhh_in_ncost, sum(a.cghh_out_qty) as cghh_out_qty,sum(a.cghh_out_amt) as cghh_out_amt,sum(a.cghh_out_namt) as cghh_out_namt, sum(a.pfhh_out_qty) as pfhh_out_qty, 
                    sum(a.pfhh_out_amt) as pfhh_out_amt, sum(a.pfhh_out_namt) as pfhh_out_namt, sum(a.pfhh_out_cost) as pfhh_out_cost,sum( a.pfhh_out_ncost) as pfhh_out_ncost,
                    sum(a.zghs_in_qty) as zghs_in_qty,sum(a.zghs_in_amt) as zghs_in_amt,sum(a.zghs_in_namt) as zghs_in_namt,sum(a.zghs_out_qty) as zghs_out_qty,sum(a.zghs_out_amt) as zghs_out_amt,
                    sum(a.zghs_out_namt) as zghs_out_namt,sum(a.io_in_qty) as io_in_qty,sum(a.io_in_amt) as io_in_amt,sum(a.io_in_namt) as io_in_namt,sum(a.io_intz_amt) as io_intz_amt,
                    sum(a.io_intz_namt) as io_intz_namt,sum(a.io_out_qty) as io_out_qty,sum(a.io_out_amt) as io_out_amt,sum(a.io_out_namt) as io_out_namt,sum(a.io_out_cost) as io_out_cost,
                    sum(a.io_out_ncost) as io_out_ncost,sum(a.mo_out_qty) as mo_out_qty,sum(a.mo_out_amt) as mo_out_amt,sum(a.mo_out_namt) as mo_out_namt,sum(a.mo_out_cost) as mo_out_cost,
                    sum(a.mo_out_ncost) as mo_out_ncost,sum(a.mi_in_qty) as mi_in_qty,sum(a.mi_in_amt) as mi_in_amt,sum(a.mi_in_namt) as mi_in_namt,sum(a.mitz_in_amt) as mitz_in_amt,
                    sum(a.mitz_in_namt) as mitz_in_namt,sum(a.psth_in_qty) as psth_in_qty,sum(a.psth_in_amt) as psth_in_amt,sum(a.psth_in_namt) as psth_in_namt,sum(a.psds_qty) as psds_qty,
                    sum(a.psds_amt) as psds_amt,sum(a.psds_namt) as psds_namt,sum(a.zp_in_qty) as zp_in_qty,sum(a.zp_in_amt) as zp_in_amt,sum(a.zp_in_namt) as zp_in_namt,sum(a.zp_out_qty) as zp_out_qty,
                    sum(a.zp_out_amt) as zp_out_amt,sum(a.zp_out_namt) as zp_out_namt,sum(a.zp_out_cost) as zp_out_cost,sum(a.zp_out_ncost) as zp_out_ncost,sum(a.psth_qty)  as psth_qty,
                    sum(a.psth_cost) as psth_cost,sum(a.psth_ncost) as psth_ncost,sum(a.pos_qty) as pos_qty,sum(a.pos_amt) as pos_amt,sum(a.pos_namt) as pos_namt,sum(a.pos_cost) as pos_cost,
                    sum(a.pos_ncost) as pos_ncost,sum(a.pos_freeamt) as pos_freeamt,sum(a.wxbx_out_qty) as wxbx_out_qty,sum(a.wxbx_out_amt) as wxbx_out_amt,sum(a.wxbx_out_namt) as wxbx_out_namt,
                    sum(a.wxbx_out_cost) as wxbx_out_cost,sum(a.wxbx_out_ncost) as wxbx_out_ncost,sum(a.give_in_qty) as give_in_qty,sum(a.costchg_amt) as costchg_amt,sum(a.costchg_namt) as costchg_namt,
                    sum(a.ccp_in_qty) as ccp_in_qty,sum(a.ccp_in_amt) as ccp_in_amt,sum(a.ccp_in_namt) as ccp_in_namt,sum(a.ccp_out_qty) as ccp_out_qty,sum(a.ccp_out_amt) as ccp_out_amt,
                    sum(a.ccp_out_namt) as ccp_out_namt,sum(a.ccp_out_cost) as ccp_out_cost,sum(a.ccp_out_ncost) as ccp_out_ncost,sum(a.tq_in_qty) as tq_in_qty,sum(a.tq_in_amt) as tq_in_amt,
                    sum(a.tq_in_namt) as tq_in_namt,sum(a.tq_out_qty) as tq_out_qty,sum(a.tq_out_amt) as tq_out_amt,sum(a.tq_out_namt) as tq_out_namt,sum(a.tq_out_cost) as tq_out_cost,
                    sum(a.tq_out_ncost) as tq_out_ncost,sum(a.sys_qty) as sys_qty,sum(a.sys_amt) as sys_amt,sum(a.sys_namt) as sys_namt,sum(a.pd_in_qty) - sum(a.pd_out_qty) as pd_inout_qty,
                    sum(a.pd_in_amt) - sum(a.pd_out_cost)as pd_inout_amt,sum(a.pd_in_namt)  - sum(a.pd_out_ncost) as pd_inout_namt  from jxc_t_sup_daysum_tmp a ,view_item_info d  ");

                    // The same filter text as the page query goes in here, so the totals and the
                    // pages always describe the same set of rows.
                    totalstrb.Append(sqlWhere.ToString());
                    // This GROUP BY uses the same set of columns as the page query, only in a
                    // different order. It must stay that way, or the totals would be built from
                    // different item groups than the pages show.
                    totalstrb.Append(@"  GROUP by d.item_no,d.item_subno,d.item_barcode,d.item_base_price2,d.item_base_price3,d.item_base_price4,d.item_base_price5,d.item_vip_price2,d.item_vip_price3,
                    d.item_name,d.item_clsno, left(d.item_clsno,2),left(d.item_clsno,4),left(d.item_clsno,6),  d.item_brand,d.item_brandname,
                    d.item_unit_no,d.item_size,d.item_product_area,d.item_price,d.item_base_price,d.item_sale_price,d.item_vip_price,d.item_other1,d.item_other2,d.item_other3,
                    d.item_counter_code,d.item_num1,d.item_num2,d.item_num3,d.item_integral_rate,d.item_sn_flag,d.item_display_flag,
                    d.item_combine_sta,d.item_have_stock,d.item_allow_discount,d.item_flag,d.item_abc,d.item_valid_day,d.item_sale_no,d.item_ly_kl,
                    d.item_tip_day1,d.item_tip_day2,d.item_in_tax,d.item_out_tax,d.item_sup_no,d.item_season,d.item_year,d.item_stuff,d.item_mianliao,d.item_deliao,
                    d.item_cmgrp_no,d.item_colorcm_bar,d.item_colorcm_type  )aa ");

                    // An aggregate query with no GROUP BY returns exactly one row, even when
                    // nothing matches, so in practice the row check below passes whenever the
                    // query succeeds.
                    var ds1 = MILELOR.DBUtility.DbHelperSQL.QueryTable(totalstrb.ToString());
                    if (ds1 != null && ds1.Rows != null && ds1.Rows.Count > 0)
                    {
                        // The totals row is mapped by JsonHelp.DataTableChangeList and not by
                        // GetList. That path works because the totals query has no item or create
                        // date columns, which GetList reads directly.
                        var dt1 = MILELOR.Utility.JsonHelp.DataTableChangeList<MILELOR.Mobile.Model.JxcSupDaysumResult>(ds1);

                        // Only the first mapped row is used, and with a single aggregate row it is
                        // also the only one.
                        grid.qianTaiSel = dt1[0];
                    }
                    #endregion
                }
                // The grid is serialized to a JSON string, so callers get the page and the totals
                // as text in oResult, not as objects.
                result.oResult = JsonHelp.ToString(grid);
                result.errMsg = "成功";

                #endregion
            }
            // This line is also reached when the page query returns no rows. In that case bResult
            // is true, but oResult and errMsg are never assigned in this method.
            result.bResult = true;
            return result;
        }

        #region  辅助方法
        /// <summary>
        /// Each single quote is doubled so the value stays inside a T-SQL string literal; for
        /// example O'Neil becomes O''Neil. A null input is returned as null, and when pasted into
        /// the SQL it comes out as an empty literal.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds one JxcSupDaysumResult per row of the page query. The string indexer on DataRow
        /// throws ArgumentException when a column is missing, so every name read here must appear
        /// as an alias in the page select list.
        /// </summary>
        private List<MILELOR.Mobile.Model.JxcSupDaysumResult> GetList(DataTable dt)
        {
            List<MILELOR.Mobile.Model.JxcSupDaysumResult> detailList = new List<MILELOR.Mobile.Model.JxcSupDaysumResult>();
            // The loop keeps the DataTable's row order, so the list comes out in the same order
            // the rows were returned.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var dr = dt.Rows[i];
                MILELOR.Mobile.Model.JxcSupDaysumResult res = new MILELOR.Mobile.Model.JxcSupDaysumResult();

                // The item descriptors are read as strings through ToStringEx. They are the
                // non-aggregated view_item_info columns, plus the three class prefixes built in
                // SQL.
                res.item_no = Utils.ToStringEx(dr["item_no"]);
                res.item_subno = Utils.ToStringEx(dr["item_subno"]);
                res.item_barcode = Utils.ToStringEx(dr["item_barcode"]);
                res.item_name = Utils.ToStringEx(dr["item_name"]);
                res.item_clsno = Utils.ToStringEx(dr["item_clsno"]);
                res.item_cls1 = Utils.ToStringEx(dr["item_cls1"]);
                res.item_cls2 = Utils.ToStringEx(dr["item_cls2"]);
                res.item_cls3 = Utils.ToStringEx(dr["item_cls3"]);
                res.item_brand = Utils.ToStringEx(dr["item_brand"]);
                res.item_brandname = Utils.ToStringEx(dr["item_brandname"]);
                res.item_unit_no = Utils.ToStringEx(dr["item_unit_no"]);
                res.item_size = Utils.ToStringEx(dr["item_size"]);
                res.item_product_area = Utils.ToStringEx(dr["item_product_area"]);
                // Prices are read as decimals. The conversion for each column is fixed by the type
                // of the matching JxcSupDaysumResult property, so item_integral_rate stays a
                // string while item_allow_discount is a decimal.
                res.item_price = Utils.ToDecimalEx(dr["item_price"]);
                res.item_base_price = Utils.ToDecimalEx(dr["item_base_price"]);
                res.item_sale_price = Utils.ToDecimalEx(dr["item_sale_price"]);
                res.item_vip_price = Utils.ToDecimalEx(dr["item_vip_price"]);
                res.item_counter_code = Utils.ToStringEx(dr["item_counter_code"]);
                res.item_integral_rate = Utils.ToStringEx(dr["item_integral_rate"]);
                res.item_flag = Utils.ToStringEx(dr["item_flag"]);
                res.item_display_flag = Utils.ToStringEx(dr["item_display_flag"]);
                res.item_combine_sta = Utils.ToStringEx(dr["item_combine_sta"]);
                res.item_have_stock = Utils.ToStringEx(dr["item_have_stock"]);
                res.item_allow_discount = Utils.ToDecimalEx(dr["item_allow_discount"]);
                res.item_valid_day = Utils.ToDecimalEx(dr["item_valid_day"]);
                res.item_sale_no = Utils.ToStringEx(dr["item_sale_no"]);
                res.item_ly_kl = Utils.ToDecimalEx(dr["item_ly_kl"]);
                res.item_tip_day1 = Utils.ToDecimalEx(dr["item_tip_day1"]);
                res.item_tip_day2 = Utils.ToDecimalEx(dr["item_tip_day2"]);
                res.item_in_tax = Utils.ToDecimalEx(dr["item_in_tax"]);
                res.item_out_tax = Utils.ToDecimalEx(dr["item_out_tax"]);

                res.item_sup_no = Utils.ToStringEx(dr["item_sup_no"]);
                res.item_season = Utils.ToStringEx(dr["item_season"]);
                res.item_year = Utils.ToStringEx(dr["item_year"]);
                res.item_stuff = Utils.ToStringEx(dr["item_stuff"]);
                res.item_mianliao = Utils.ToStringEx(dr["item_mianliao"]);
                res.item_deliao = Utils.ToStringEx(dr["item_deliao"]);
                res.item_cmgrp_no = Utils.ToStringEx(dr["item_cmgrp_no"]);
                res.item_colorcm_bar = Utils.ToStringEx(dr["item_colorcm_bar"]);
                res.item_colorcm_type = Utils.ToStringEx(dr["item_colorcm_type"]);

                // From here on, every value is a summed or derived figure from the page query, and
                // each one is read as a decimal through ToDecimalEx.
                res.init_qty = Utils.ToDecimalEx(dr["init_qty"]);
                res.init_amt = Utils.ToDecimalEx(dr["init_amt"]);
                res.init_namt = Utils.ToDecimalEx(dr["init_namt"]);

                res.bc_in_amt = Utils.ToDecimalEx(dr["bc_in_amt"]);
                res.bc_in_namt = Utils.ToDecimalEx(dr["bc_in_namt"]);

                // The cg_in and cbcy values are the combinations computed in SQL, not plain
                // columns of the temp table. Changing how they are derived means editing both SQL
                // select lists, not this method.
                res.cg_in_qty = Utils.ToDecimalEx(dr["cg_in_qty"]);
                res.cg_in_amt = Utils.ToDecimalEx(dr["cg_in_amt"]);
                res.cg_in_namt = Utils.ToDecimalEx(dr["cg_in_namt"]);
                res.cbcy_amt = Utils.ToDecimalEx(dr["cbcy_amt"]);
                res.cbcy_namt = Utils.ToDecimalEx(dr["cbcy_namt"]);
                res.settle_qty = Utils.ToDecimalEx(dr["settle_qty"]);
                res.settle_amt = Utils.ToDecimalEx(dr["settle_amt"]);
                res.settle_namt = Utils.ToDecimalEx(dr["settle_namt"]);
                res.pi_in_qty = Utils.ToDecimalEx(dr["pi_in_qty"]);
                res.pi_in_amt = Utils.ToDecimalEx(dr["pi_in_amt"]);
                res.pi_in_namt = Utils.ToDecimalEx(dr["pi_in_namt"]);
                res.pitz_in_amt = Utils.ToDecimalEx(dr["pitz_in_amt"]);
                res.pitz_in_namt = Utils.ToDecimalEx(dr["pitz_in_namt"]);
                res.oo_in_qty = Utils.ToDecimalEx(dr["oo_in_qty"]);
                res.oo_in_amt = Utils.ToDecimalEx(dr["oo_in_amt"]);
                res.oo_in_namt = Utils.ToDecimalEx(dr["oo_in_namt"]);
                res.oo_intz_amt = Utils.ToDecimalEx(dr["oo_intz_amt"]);
                res.oo_intz_namt = Utils.ToDecimalEx(dr["oo_intz_namt"]);
                res.oo_out_qty = Utils.ToDecimalEx(dr["oo_out_qty"]);
                res.oo_out_amt = Utils.ToDecimalEx(dr["oo_out_amt"]);
                res.oo_out_namt = Utils.ToDecimalEx(dr["oo_out_namt"]);
                res.oo_out_cost = Utils.ToDecimalEx(dr["oo_out_cost"]);
                res.oo_out_ncost = Utils.ToDecimalEx(dr["oo_out_ncost"]);
                res.ro_out_qty = Utils.ToDecimalEx(dr["ro_out_qty"]);
                res.ro_out_amt = Utils.ToDecimalEx(dr["ro_out_amt"]);
                res.ro_out_namt = Utils.ToDecimalEx(dr["ro_out_namt"]);
                res.ro_out_cost = Utils.ToDecimalEx(dr["ro_out_cost"]);
                res.ro_out_ncost = Utils.ToDecimalEx(dr["ro_out_ncost"]);
                res.so_out_qty = Utils.ToDecimalEx(dr["so_out_qty"]);
                res.so_out_amt = Utils.ToDecimalEx(dr["so_out_amt"]);
                res.so_out_namt = Utils.ToDecimalEx(dr["so_out_namt"]);
                res.so_out_cost = Utils.ToDecimalEx(dr["so_out_cost"]);
                res.so_out_ncost = Utils.ToDecimalEx(dr["so_out_ncost"]);
                res.ri_in_qty = Utils.ToDecimalEx(dr["ri_in_qty"]);
                res.ri_in_amt = Utils.ToDecimalEx(dr["ri_in_amt"]);
                res.ri_in_namt = Utils.ToDecimalEx(dr["ri_in_namt"]);
                res.ri_in_cost = Utils.ToDecimalEx(dr["ri_in_cost"]);
                res.ri_in_ncost = Utils.ToDecimalEx(dr["ri_in_ncost"]);
                res.cs_in_qty = Utils.ToDecimalEx(dr["cs_in_qty"]);
                res.cs_in_amt = Utils.ToDecimalEx(dr["cs_in_amt"]);
                res.cs_in_namt = Utils.ToDecimalEx(dr["cs_in_namt"]);
                res.sc_in_qty = Utils.ToDecimalEx(dr["sc_in_qty"]);
                res.sc_in_amt = Utils.ToDecimalEx(dr["sc_in_amt"]);
                res.sc_in_namt = Utils.ToDecimalEx(dr["sc_in_namt"]);
                res.cs_out_qty = Utils.ToDecimalEx(dr["cs_out_qty"]);
                res.cs_out_amt = Utils.ToDecimalEx(dr["cs_out_amt"]);
                res.cs_out_namt = Utils.ToDecimalEx(dr["cs_out_namt"]);
                res.cs_out_cost = Utils.ToDecimalEx(dr["cs_out_cost"]);
                res.cs_out_ncost = Utils.ToDecimalEx(dr["cs_out_ncost"]);
                res.sc_out_qty = Utils.ToDecimalEx(dr["sc_out_qty"]);
                res.sc_out_amt = Utils.ToDecimalEx(dr["sc_out_amt"]);
                res.sc_out_namt = Utils.ToDecimalEx(dr["sc_out_namt"]);
                res.sc_out_cost = Utils.ToDecimalEx(dr["sc_out_cost"]);
                res.sc_out_ncost = Utils.ToDecimalEx(dr["sc_out_ncost"]);

                res.pd_in_qty = Utils.ToDecimalEx(dr["pd_in_qty"]);
                res.pd_in_amt = Utils.ToDecimalEx(dr["pd_in_amt"]);
                res.pd_in_namt = Utils.ToDecimalEx(dr["pd_in_namt"]);
                res.pdtz_in_amt = Utils.ToDecimalEx(dr["pdtz_in_amt"]);
                res.pdtz_in_namt = Utils.ToDecimalEx(dr["pdtz_in_namt"]);
                res.pd_out_qty = Utils.ToDecimalEx(dr["pd_out_qty"]);
                res.pd_out_amt = Utils.ToDecimalEx(dr["pd_out_amt"]);
                res.pd_out_namt = Utils.ToDecimalEx(dr["pd_out_namt"]);
                res.pd_out_cost = Utils.ToDecimalEx(dr["pd_out_cost"]);
                res.pd_out_ncost = Utils.ToDecimalEx(dr["pd_out_ncost"]);
                res.xtzh_in_qty = Utils.ToDecimalEx(dr["xtzh_in_qty"]);
                res.xtzh_in_amt = Utils.ToDecimalEx(dr["xtzh_in_amt"]);
                res.xtzh_in_namt = Utils.ToDecimalEx(dr["xtzh_in_namt"]);
                res.xtzh_out_qty = Utils.ToDecimalEx(dr["xtzh_out_qty"]);
                res.xtzh_out_amt = Utils.ToDecimalEx(dr["xtzh_out_amt"]);
                res.xtzh_out_namt = Utils.ToDecimalEx(dr["xtzh_out_namt"]);
                res.zjx_in_qty = Utils.ToDecimalEx(dr["zjx_in_qty"]);
                res.zjx_in_amt = Utils.ToDecimalEx(dr["zjx_in_amt"]);
                res.zjx_in_namt = Utils.ToDecimalEx(dr["zjx_in_namt"]);
                res.zjx_out_qty = Utils.ToDecimalEx(dr["zjx_out_qty"]);
                res.zjx_out_amt = Utils.ToDecimalEx(dr["zjx_out_amt"]);
                res.zjx_out_namt = Utils.ToDecimalEx(dr["zjx_out_namt"]);
                res.cghh_in_qty = Utils.ToDecimalEx(dr["cghh_in_qty"]);
                res.cghh_in_amt = Utils.ToDecimalEx(dr["cghh_in_amt"]);
                res.cghh_in_namt = Utils.ToDecimalEx(dr["cghh_in_namt"]);
                res.pfhh_in_qty = Utils.ToDecimalEx(dr["pfhh_in_qty"]);
                res.pfhh_in_amt = Utils.ToDecimalEx(dr["pfhh_in_amt"]);
                res.pfhh_in_namt = Utils.ToDecimalEx(dr["pfhh_in_namt"]);
                res.pfhh_in_cost = Utils.ToDecimalEx(dr["pfhh_in_cost"]);
                res.pfhh_in_ncost = Utils.ToDecimalEx(dr["pfhh_in_ncost"]);
                res.cghh_out_qty = Utils.ToDecimalEx(dr["cghh_out_qty"]);
                res.cghh_out_amt = Utils.ToDecimalEx(dr["cghh_out_amt"]);
                res.cghh_out_namt = Utils.ToDecimalEx(dr["cghh_out_namt"]);
                res.pfhh_out_qty = Utils.ToDecimalEx(dr["pfhh_out_qty"]);
                res.pfhh_out_amt = Utils.ToDecimalEx(dr["pfhh_out_amt"]);
                res.pfhh_out_namt = Utils.ToDecimalEx(dr["pfhh_out_namt"]);
                res.pfhh_out_cost = Utils.ToDecimalEx(dr["pfhh_out_cost"]);
                res.pfhh_out_ncost = Utils.ToDecimalEx(dr["pfhh_out_ncost"]);

                res.zghs_in_qty = Utils.ToDecimalEx(dr["zghs_in_qty"]);
                res.zghs_in_amt = Utils.ToDecimalEx(dr["zghs_in_amt"]);
                res.zghs_in_namt = Utils.ToDecimalEx(dr["zghs_in_namt"]);
                res.zghs_out_qty = Utils.ToDecimalEx(dr["zghs_out_qty"]);
                res.zghs_out_amt = Utils.ToDecimalEx(dr["zghs_out_amt"]);
                res.zghs_out_namt = Utils.ToDecimalEx(dr["zghs_out_namt"]);
                res.io_in_qty = Utils.ToDecimalEx(dr["io_in_qty"]);
                res.io_in_amt = Utils.ToDecimalEx(dr["io_in_amt"]);
                res.io_in_namt = Utils.ToDecimalEx(dr["io_in_namt"]);
                res.io_intz_amt = Utils.ToDecimalEx(dr["io_intz_amt"]);
                res.io_intz_namt = Utils.ToDecimalEx(dr["io_intz_namt"]);
                res.io_out_qty = Utils.ToDecimalEx(dr["io_out_qty"]);
                res.io_out_amt = Utils.ToDecimalEx(dr["io_out_amt"]);
                res.io_out_namt = Utils.ToDecimalEx(dr["io_out_namt"]);
                res.io_out_cost = Utils.ToDecimalEx(dr["io_out_cost"]);
                res.io_out_ncost = Utils.ToDecimalEx(dr["io_out_ncost"]);

                res.mo_out_qty = Utils.ToDecimalEx(dr["mo_out_qty"]);
                res.mo_out_amt = Utils.ToDecimalEx(dr["mo_out_amt"]);
                res.mo_out_namt = Utils.ToDecimalEx(dr["mo_out_namt"]);
                res.mo_out_cost = Utils.ToDecimalEx(dr["mo_out_cost"]);
                res.mo_out_ncost = Utils.ToDecimalEx(dr["mo_out_ncost"]);
                res.mi_in_qty = Utils.ToDecimalEx(dr["mi_in_qty"]);
                res.mi_in_amt = Utils.ToDecimalEx(dr["mi_in_amt"]);
                res.mi_in_namt = Utils.ToDecimalEx(dr["mi_in_namt"]);
                res.mitz_in_amt = Utils.ToDecimalEx(dr["mitz_in_amt"]);
                res.mitz_in_namt = Utils.ToDecimalEx(dr["mitz_in_namt"]);
                res.psth_in_qty = Utils.ToDecimalEx(dr["psth_in_qty"]);
                res.psth_in_amt = Utils.ToDecimalEx(dr["psth_in_amt"]);
                res.psth_in_namt = Utils.ToDecimalEx(dr["psth_in_namt"]);
                res.psds_qty = Utils.ToDecimalEx(dr["psds_qty"]);
                res.psds_amt = Utils.ToDecimalEx(dr["psds_amt"]);
                res.psds_namt = Utils.ToDecimalEx(dr["psds_namt"]);
                res.zp_in_qty = Utils.ToDecimalEx(dr["zp_in_qty"]);
                res.zp_in_amt = Utils.ToDecimalEx(dr["zp_in_amt"]);
                res.zp_in_namt = Utils.ToDecimalEx(dr["zp_in_namt"]);
                res.zp_out_qty = Utils.ToDecimalEx(dr["zp_out_qty"]);
                res.zp_out_amt = Utils.ToDecimalEx(dr["zp_out_amt"]);
                res.zp_out_namt = Utils.ToDecimalEx(dr["zp_out_namt"]);
                res.zp_out_cost = Utils.ToDecimalEx(dr["zp_out_cost"]);
                res.zp_out_ncost = Utils.ToDecimalEx(dr["zp_out_ncost"]);
                res.psth_qty = Utils.ToDecimalEx(dr["psth_qty"]);
                res.psth_cost = Utils.ToDecimalEx(dr["psth_cost"]);
                res.psth_ncost = Utils.ToDecimalEx(dr["psth_ncost"]);

                res.pos_qty = Utils.ToDecimalEx(dr["pos_qty"]);
                res.pos_amt = Utils.ToDecimalEx(dr["pos_amt"]);
                res.pos_namt = Utils.ToDecimalEx(dr["pos_namt"]);
                res.pos_cost = Utils.ToDecimalEx(dr["pos_cost"]);
                res.pos_ncost = Utils.ToDecimalEx(dr["pos_ncost"]);
                res.pos_freeamt = Utils.ToDecimalEx(dr["pos_freeamt"]);
                res.wxbx_out_qty = Utils.ToDecimalEx(dr["wxbx_out_qty"]);
                res.wxbx_out_amt = Utils.ToDecimalEx(dr["wxbx_out_amt"]);
                res.wxbx_out_namt = Utils.ToDecimalEx(dr["wxbx_out_namt"]);
                res.wxbx_out_cost = Utils.ToDecimalEx(dr["wxbx_out_cost"]);
                res.wxbx_out_ncost = Utils.ToDecimalEx(dr["wxbx_out_ncost"]);

                res.give_in_qty = Utils.ToDecimalEx(dr["give_in_qty"]);
                res.costchg_amt = Utils.ToDecimalEx(dr["costchg_amt"]);
                res.costchg_namt = Utils.ToDecimalEx(dr["costchg_namt"]);
                res.ccp_in_qty = Utils.ToDecimalEx(dr["ccp_in_qty"]);
                res.ccp_in_amt = Utils.ToDecimalEx(dr["ccp_in_amt"]);
                res.ccp_in_namt = Utils.ToDecimalEx(dr["ccp_in_namt"]);
                res.ccp_out_qty = Utils.ToDecimalEx(dr["ccp_out_qty"]);
                res.ccp_out_amt = Utils.ToDecimalEx(dr["ccp_out_amt"]);
                res.ccp_out_namt = Utils.ToDecimalEx(dr["ccp_out_namt"]);
                res.ccp_out_cost = Utils.ToDecimalEx(dr["ccp_out_cost"]);
                res.ccp_out_ncost = Utils.ToDecimalEx(dr["ccp_out_ncost"]);
                res.tq_in_qty = Utils.ToDecimalEx(dr["tq_in_qty"]);
                res.tq_in_amt = Utils.ToDecimalEx(dr["tq_in_amt"]);
                res.tq_in_namt = Utils.ToDecimalEx(dr["tq_in_namt"]);
                res.tq_out_qty = Utils.ToDecimalEx(dr["tq_out_qty"]);
                res.tq_out_amt = Utils.ToDecimalEx(dr["tq_out_amt"]);
                res.tq_out_namt = Utils.ToDecimalEx(dr["tq_out_namt"]);
                res.tq_out_cost = Utils.ToDecimalEx(dr["tq_out_cost"]);

                res.wxbx_out_cost = Utils.ToDecimalEx(dr["wxbx_out_cost"]);
                res.wxbx_out_cost = Utils.ToDecimalEx(dr["wxbx_out_cost"]);
                res.tq_out_ncost = Utils.ToDecimalEx(dr["tq_out_ncost"]);
                res.sys_qty = Utils.ToDecimalEx(dr["sys_qty"]);
                res.sys_amt = Utils.ToDecimalEx(dr["sys_amt"]);
                res.sys_namt = Utils.ToDecimalEx(dr["sys_namt"]);
                // The pd_inout values come from the subtractions in the select list, each sum of
                // ins minus the matching sum of outs.
                res.pd_inout_qty = Utils.ToDecimalEx(dr["pd_inout_qty"]);
                res.pd_inout_amt = Utils.ToDecimalEx(dr["pd_inout_amt"]);
                res.pd_inout_namt = Utils.ToDecimalEx(dr["pd_inout_namt"]);
                // The DataRow indexer returns DBNull, not null, for a SQL NULL, so the
                // empty-string test on the converted text decides whether a date is present. When
                // one is, it is stored both as text and as a DateTime.
                if (dr["sollanor_create_date"] != null && Utils.ToStringEx(dr["sollanor_create_date"]) != "")
                {
                    res.item_create_date = Utils.ToStringEx(dr["sollanor_create_date"]);
                    // DateTime.Parse reads the text with the current culture's format and throws
                    // FormatException if it cannot parse it, which would end the whole call.
                    res.sollanor_create_date = DateTime.Parse(Utils.ToStringEx(dr["sollanor_create_date"]));
                }

                // Rows are added without any check for duplicates. An item whose ungrouped
                // attributes differ across rows appears once for each distinct group.
                detailList.Add(res);
            }
            return detailList;
        }
        #endregion
    }
}
