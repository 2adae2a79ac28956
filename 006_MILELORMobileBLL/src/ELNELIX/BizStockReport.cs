/*
 * Builds a paged stock movement report grouped per item and returns it as a JSON string inside a
 * Result. SelItemStockRpt checks and defaults the request, confirms the stored procedure pr_jxc
 * exists and runs it through DbHelperSQL, then builds one WHERE clause from the request filters.
 * That clause is used by a paged query over jxc_t_sup_daysum_tmp joined to view_item_info and, on
 * page 1 only, by a totals query over the same grouped rows. GetList turns the paged DataTable
 * into JxcSupDaysumResult objects, and SqlSafe doubles quotes in every value spliced into the SQL
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// Report service whose only public entry point is SelItemStockRpt; SqlSafe and GetList are
    /// private helpers used only by that method, and the class keeps no fields, so calls share no
    /// state.
    /// </summary>
    public class BizStockReport : IStockReport
    {

        /// <summary>
        /// 进销存新报表，按商品的那个
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelItemStockRpt(selItemStockParam param)
        {
            // bResult starts false and every early return leaves it false with errMsg set. It
            // becomes true only at the end, after both the procedure call and the report query
            // have run, even when the query finds no rows.
            Result rr = new Result();
            rr.bResult = false;


            // 参数合法性判断

            //企业ID为空
            if ( param == null || param.softid != -5 )
            {
                // Any request that is null or whose softid is not exactly -5 stops here before any
                // database work, with only errMsg set.
                rr.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rr;
            }

            //日期
            if (string.IsNullOrWhiteSpace(param.begin_date))
            {
                // An empty begin date defaults to the start of today, for example "2024-05-10
                // 00:00:00.000" when run on that day. The value is written back into param, so the
                // caller's object changes. The format string uses only '-', ':' and '.'
                // separators, so the text does not depend on the culture's date separator.
                param.begin_date = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.end_date))
            {
                // An empty end date defaults to 23:59:59.900 of today. The pair of defaults
                // therefore covers the current day only, and either date can be given alone while
                // the other is defaulted.
                param.end_date = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }

            // Holds the paged report query. The WHERE part is kept apart in strSqlWhere so the
            // page-1 totals query can reuse the same filters.
            StringBuilder sqlStr = new StringBuilder();

            // Filled by the batch execution below; any non-empty text after that call is treated
            // as failure and returned to the caller as errMsg.
            string errorMsg = string.Empty;

            //执行存储过程的标记 默认0未执行成功 1执行成功
            string executeflag = "0";

            if (string.IsNullOrWhiteSpace(param.branch_type))
            {
                // branch_type defaults to "0" before it is passed to pr_jxc and before the branch
                // filter reads it, so both steps see the same value. Only "1" selects the prefix
                // match later; "0" and any other value fall through to the fn_branch_area filter.
                param.branch_type = "0";
            }

            #region 执行分店模块存储过程
            // Counts rows in sysobjects named pr_jxc. The report query runs only when that
            // procedure exists and its call returned no error text, so a database without it gets
            // an error code instead of a report.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_jxc'") > 0)
            {
                // Builds "exec pr_jxc 'begin','end','type','branch'" by string concatenation, with
                // every value passed through SqlSafe. A null branch_no turns into an empty string
                // here, because C# concatenation treats null as empty, so the procedure receives
                // '' for it.
                string sproc_jxc_sel = "exec pr_jxc '"
                       + SqlSafe(param.begin_date) + "','"
                       + SqlSafe(param.end_date) + "','"
                       + SqlSafe(param.branch_type) + "','"
                       + SqlSafe(param.branch_no) + "'";  //报表类型暂时默认0，总店按仓库统计

                if (!string.IsNullOrWhiteSpace(param.sech_key))
                {
                    // The search key is always sent as a fifth argument: the escaped key when one
                    // is given, otherwise an empty string literal. The procedure therefore
                    // receives the same number of arguments in both cases.
                    sproc_jxc_sel = sproc_jxc_sel + ",'" + SqlSafe(param.sech_key) + "'";
                }
                else
                {
                    sproc_jxc_sel = sproc_jxc_sel + ",''";
                }

                // Logs the exact procedure call text at debug level, which shows the escaped
                // values that were sent.
                Log.WriteDebug("进销存汇总报表-按商品汇总:" + sproc_jxc_sel);
                List<string> SQLStringList = new List<string>();
                // The single procedure call is wrapped in a list because ExecuteSqlTranUnCommit
                // takes a batch of statements.
                SQLStringList.Add(sproc_jxc_sel);

                int rcount = 0;
                // Success is judged only by errorMsg staying empty; the returned count in rcount
                // is not checked.
                rcount = DbHelperSQL.ExecuteSqlTranUnCommit(SQLStringList, 50, ref errorMsg);
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    // A procedure failure returns the database's error text directly, with no
                    // error code, unlike the missing-procedure branch below.
                    rr.errMsg = errorMsg;
                    return rr;
                }
                executeflag = "1"; //执行成功
            }
            else
            {
                // The missing-procedure case sets sErrCode to the enum's integer value as text, so
                // callers can tell it apart from other failures that set only errMsg.
                ErrorCode eCode = ErrorCode.数据库缺失相关存储过程;
                rr.sErrCode = UtilityHandler.ToStringEx((int)eCode);
                rr.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                return rr;
            }
            #endregion

            // 主要SQL拼接

            StringBuilder strSqlWhere = new StringBuilder();
            #region 执行分页查询方法
            // The outer "select * from ( ... ) aa" exists so the ROW_NUMBER alias rowNum can be
            // filtered on, because a window function's alias cannot be used in the WHERE clause of
            // the same SELECT.
            sqlStr.Append(" select * from ( ");
            // Numbers the grouped rows by item_subno and sums each movement column per item. Some
            // columns are derived: cg_in_qty is pi_in_qty minus ro_out_qty plus give_in_qty per
            // row, so 10, 2 and 1 give 9. cbcy_amt is ro_out_amt minus ro_out_cost. pd_inout_qty
            // is total pd_in_qty minus total pd_out_qty. item_cls1, item_cls2 and item_cls3 are
            // the first 2, 4 and 6 characters of item_clsno, so "01020305" gives "01", "0102" and
            // "010203". Every alias here must match a column name read in GetList.
            sqlStr.Append(@" select ROW_NUMBER() Over(order by  d.item_subno) as rowNum,sum(a.init_qty) as init_qty, sum(a.init_amt) as init_amt,sum(a.init_namt) as init_namt, sum(a.bc_in_amt) as bc_in_amt,sum(a.bc_in_namt) as bc_in_namt,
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
                    d.item_integral_rate,d.item_sale_no,d.item_display_flag,d.item_combine_sta,d.item_have_stock,d.item_allow_discount,d.item_flag,  
                    d.item_valid_day,d.item_ly_kl,d.item_tip_day1,d.item_tip_day2,d.item_in_tax,d.item_out_tax,d.item_sup_no,d.item_season,d.item_year,d.item_stuff,
                    d.item_mianliao,d.item_deliao,d.item_cmgrp_no,d.item_colorcm_bar,d.item_colorcm_type,max(d.create_date) as sollanor_create_date  ");
            // Uses an old-style comma join, so the item match is not in a JOIN clause. It comes
            // from the first condition of strSqlWhere, which must stay first and always present.
            sqlStr.Append(" from jxc_t_sup_daysum_tmp a ,view_item_info d ");


            // Links each movement row to its item. Every later filter starts with "And", so this
            // condition must open the clause.
            strSqlWhere.Append(" where  a.item_no = d.item_no  ");

            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // clsno_type "1" matches the class code exactly. Any other value matches every
                // class in bi_t_item_cls whose code starts with the given one and whose item_flag
                // is '0', so "01" also matches "0101" and "010203".
                if (param.clsno_type == "1")
                {
                    strSqlWhere.AppendFormat("  And ( d.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                }
                else
                {
                    strSqlWhere.AppendFormat(" And ( d.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) )  ", SqlSafe(param.item_clsno));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                // Brand, brand name, sale_no and supplier filters each compare against one quoted
                // value. Although written as IN, a list such as "A,B" is not split: it is matched
                // as the single text "A,B".
                strSqlWhere.AppendFormat("  And ( d.item_brand in ('{0}') ) ", SqlSafe(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                strSqlWhere.AppendFormat("  And ( d.item_brandname in ('{0}') ) ", SqlSafe(param.item_brandname));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strSqlWhere.AppendFormat("  And ( d.item_sale_no in ('{0}') ) ", SqlSafe(param.sale_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strSqlWhere.AppendFormat(" And ( d.item_sup_no in ('{0}'))  ", SqlSafe(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                // Matches the text anywhere in either item_name or item_subname. The same escaped
                // value fills both {0} placeholders.
                strSqlWhere.AppendFormat(" And ( d.item_name like '%{0}%' Or d.item_subname like '%{0}%')  ", SqlSafe(param.item_name));
            }

            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                // With item_display_flag "1", the "or '1'='1'" makes this condition true for every
                // row, so no display filter applies. Any other value, including empty, keeps only
                // items whose display flag is not '0'.
                strSqlWhere.Append(" and (d.item_display_flag<>'0' or '1'='1')  ");
            }
            else
            {
                strSqlWhere.Append(" and (d.item_display_flag<>'0' or '0'='1')  ");
            }

            if (!string.IsNullOrWhiteSpace(param.item_stock) && param.item_stock == "1")
            {
                // Same pattern for stock: item_stock "1" turns the condition into a pass-through.
                // Any other value keeps only items whose item_have_stock is not '0'.
                strSqlWhere.Append("  and(d.item_have_stock<>'0' or '1'='1') ");
            }
            else
            {
                strSqlWhere.Append(" and (d.item_have_stock<>'0' or '0'='1') ");
            }

            // An empty branch_no adds no branch condition, so movement rows for every branch are
            // summed.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                //分店、总店
                if (param.branch_no.Length > 2)
                {
                    // A branch number longer than two characters is matched exactly. Rows stored
                    // with branch '*' are always included too, so "0101" selects rows for '0101'
                    // and '*'.
                    strSqlWhere.AppendFormat(" and  a.branch_no  in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    //分店
                    if (param.branch_type == "1")
                    {
                        // For a two-character code with branch_type "1", rows match when the first
                        // two characters of their branch equal the code, or when the branch is
                        // '*'. So "01" picks up "0101" and "0102".
                        strSqlWhere.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        //总店 包含总店和分店
                        strSqlWhere.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }

            // The finished WHERE text is copied in here and appended again, unchanged, to the
            // totals query, so both queries filter the same rows.
            sqlStr.Append(strSqlWhere.ToString());
            #endregion
            // Groups by the item columns of view_item_info, giving one row per item. The list also
            // holds columns that are not selected, such as item_base_price2; removing any column
            // that is selected above would make SQL Server reject the query.
            sqlStr.Append(@"  GROUP by d.item_no,d.item_subno,d.item_barcode,d.item_base_price2,d.item_base_price3,d.item_base_price4,d.item_base_price5,d.item_vip_price2,d.item_vip_price3,
                    d.item_name,d.item_clsno, left(d.item_clsno,2),left(d.item_clsno,4),left(d.item_clsno,6),  d.item_brand,d.item_brandname,
                    d.item_unit_no,d.item_size,d.item_product_area,d.item_price,d.item_base_price,d.item_sale_price,d.item_vip_price,d.item_other1,d.item_other2,d.item_other3,
                    d.item_counter_code,d.item_num1,d.item_num2,d.item_num3,d.item_integral_rate,d.item_sn_flag,d.item_display_flag,
                    d.item_combine_sta,d.item_have_stock,d.item_allow_discount,d.item_flag,d.item_abc,d.item_valid_day,d.item_sale_no,d.item_ly_kl,
                    d.item_tip_day1,d.item_tip_day2,d.item_in_tax,d.item_out_tax,d.item_sup_no,d.item_season,d.item_year,d.item_stuff,d.item_mianliao,d.item_deliao,
                    d.item_cmgrp_no,d.item_colorcm_bar,d.item_colorcm_type  ");

            // Fixed page size of 20: page 1 covers rows 1 to 20 and page 3 covers rows 41 to 60. A
            // pageIndex of 0 or below asks for rows at or below 0, which never exist because
            // rowNum starts at 1, so the result is empty.
            sqlStr.AppendFormat("   )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            // Logs the full report SQL, including the spliced filter values, at debug level.
            Log.WriteDebug(typeof(BizStockReport), "进销存汇总报表 " + sqlStr.ToString());

            DataTable ds = MILELOR.DBUtility.DbHelperSQL.QueryTable(sqlStr.ToString());
            // When the page is empty, nothing is serialized: oResult and errMsg stay unset, yet
            // bResult still becomes true below. Callers must treat "true with no oResult" as "no
            // rows".
            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {
                Log.WriteDebug(typeof(BizStockReport), "进销存汇总报表1 ");
                // Rows are mapped by hand in GetList. Only the small totals result below uses the
                // generic JsonHelp conversion.
                List<JxcSupDaysumResult> vv = GetList(ds);
                QianTaiSumResult<JxcSupDaysumResult> qt = new QianTaiSumResult<JxcSupDaysumResult>();

                Log.WriteDebug(typeof(BizStockReport), "进销存汇总报表2 ");
                qt.qianTaiSelList = vv;
                // Totals are computed only for the first page. Later pages return qianTaiSelList
                // alone and leave qianTaiSel unset, so clients are expected to keep the page-1
                // totals.
                if (param.pageIndex == 1)
                {
                    StringBuilder sqlStra = new StringBuilder();
                    // Wraps the same grouped, unpaged rows. count(rowNum) gives the number of
                    // items across all pages as page_count, and each ISNULL(sum(..),0) gives a
                    // zero total instead of NULL when no rows survive the filters.
                    sqlStra.Append(@" select count(rowNum) as page_count,ISNULL(sum(init_qty),0) as init_qty, ISNULL(sum(init_amt),0) as init_amt,ISNULL(sum(init_namt),0) as init_namt, ISNULL(sum(bc_in_amt),0) as bc_in_amt,ISNULL(sum(bc_in_namt),0) as bc_in_namt,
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

                    // The inner SELECT repeats the movement sums and derived columns of the paged
                    // query but leaves out the item columns, since only the money and quantity
                    // totals are summed outside. A change to a derived formula above must be
                    // copied here, or page totals and grand totals will disagree.
                    sqlStra.Append(@"  select ROW_NUMBER() Over(order by  d.item_subno) as rowNum,sum(a.init_qty) as init_qty, sum(a.init_amt) as init_amt,sum(a.init_namt) as init_namt, sum(a.bc_in_amt) as bc_in_amt,sum(a.bc_in_namt) as bc_in_namt,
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
                    // Reuses the exact filter text built for the paged query, so the grand totals
                    // cover the same items the pages list.
                    sqlStra.Append(strSqlWhere.ToString());
                    sqlStra.Append(@"  GROUP by d.item_no,d.item_subno,d.item_barcode,d.item_base_price2,d.item_base_price3,d.item_base_price4,d.item_base_price5,d.item_vip_price2,d.item_vip_price3,
                    d.item_name,d.item_clsno, left(d.item_clsno,2),left(d.item_clsno,4),left(d.item_clsno,6),  d.item_brand,d.item_brandname,
                    d.item_unit_no,d.item_size,d.item_product_area,d.item_price,d.item_base_price,d.item_sale_price,d.item_vip_price,d.item_other1,d.item_other2,d.item_other3,
                    d.item_counter_code,d.item_num1,d.item_num2,d.item_num3,d.item_integral_rate,d.item_sn_flag,d.item_display_flag,
                    d.item_combine_sta,d.item_have_stock,d.item_allow_discount,d.item_flag,d.item_abc,d.item_valid_day,d.item_sale_no,d.item_ly_kl,
                    d.item_tip_day1,d.item_tip_day2,d.item_in_tax,d.item_out_tax,d.item_sup_no,d.item_season,d.item_year,d.item_stuff,d.item_mianliao,d.item_deliao,
                    d.item_cmgrp_no,d.item_colorcm_bar,d.item_colorcm_type  )aa ");
                    // The totals query returns at most one row, because the outer SELECT
                    // aggregates without GROUP BY.
                    DataTable dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sqlStra.ToString());
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        // Converts the totals row with JsonHelp.DataTableChangeList and keeps the
                        // first element as the summary record; the row check above makes q[0]
                        // present.
                        List<JxcSupDaysumResult> q = MILELOR.Utility.JsonHelp.DataTableChangeList<JxcSupDaysumResult>(dt);
                        qt.qianTaiSel = q[0];
                    }
                }
                // The whole report, including the page list and the totals on page 1, is
                // serialized to one JSON string and returned as oResult.
                rr.oResult = JsonHelp.ToString<QianTaiSumResult<JxcSupDaysumResult>>(qt);
                rr.errMsg = "成功";
            }
            // Reached after any successful run, whether or not the page had rows.
            rr.bResult = true;
            return rr;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlSafe(string value)
        {
            // Doubles each single quote so a value stays inside its quoted SQL literal: O'Neil
            // becomes O''Neil. A null input comes back as null rather than an empty string.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 进销存新报表，按商品的那个
        /// 数据读取
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<JxcSupDaysumResult> GetList(DataTable dt)
        {
            // Builds one result object per row, in the rowNum order the query produced.
            List<JxcSupDaysumResult> vv = new List<JxcSupDaysumResult>();

            DataRow dr;

            // An empty table gives an empty list. This method is only called after the caller has
            // checked that there are rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dr = dt.Rows[i];
                JxcSupDaysumResult q = new JxcSupDaysumResult();

                // Column names must match the aliases in the paged SELECT exactly. The DataRow
                // indexer throws ArgumentException when a named column is missing from the table.
                q.item_no = UtilityHandler.ToStringEx(dr["item_no"]);
                q.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                q.item_barcode = UtilityHandler.ToStringEx(dr["item_barcode"]);
                q.item_name = UtilityHandler.ToStringEx(dr["item_name"]);
                q.item_clsno = UtilityHandler.ToStringEx(dr["item_clsno"]);
                // item_cls1 to item_cls3 are the 2-, 4- and 6-character prefixes that the query
                // cut from item_clsno, not columns of the item view.
                q.item_cls1 = UtilityHandler.ToStringEx(dr["item_cls1"]);
                q.item_cls2 = UtilityHandler.ToStringEx(dr["item_cls2"]);
                q.item_cls3 = UtilityHandler.ToStringEx(dr["item_cls3"]);
                q.item_brand = UtilityHandler.ToStringEx(dr["item_brand"]);
                q.item_brandname = UtilityHandler.ToStringEx(dr["item_brandname"]);
                q.item_unit_no = UtilityHandler.ToStringEx(dr["item_unit_no"]);
                q.item_size = UtilityHandler.ToStringEx(dr["item_size"]);
                q.item_product_area = UtilityHandler.ToStringEx(dr["item_product_area"]);
                // Prices, tax rates, day counts and some item attributes such as
                // item_allow_discount are read as decimals. Codes, names and flags are read as
                // strings.
                q.item_price = UtilityHandler.ToDecimalEx(dr["item_price"]);
                q.item_base_price = UtilityHandler.ToDecimalEx(dr["item_base_price"]);
                q.item_sale_price = UtilityHandler.ToDecimalEx(dr["item_sale_price"]);
                q.item_vip_price = UtilityHandler.ToDecimalEx(dr["item_vip_price"]);
                q.item_counter_code = UtilityHandler.ToStringEx(dr["item_counter_code"]);
                q.item_integral_rate = UtilityHandler.ToStringEx(dr["item_integral_rate"]);
                q.item_flag = UtilityHandler.ToStringEx(dr["item_flag"]);
                q.item_display_flag = UtilityHandler.ToStringEx(dr["item_display_flag"]);
                q.item_combine_sta = UtilityHandler.ToStringEx(dr["item_combine_sta"]);
                q.item_have_stock = UtilityHandler.ToStringEx(dr["item_have_stock"]);
                q.item_allow_discount = UtilityHandler.ToDecimalEx(dr["item_allow_discount"]);
                q.item_valid_day = UtilityHandler.ToDecimalEx(dr["item_valid_day"]);
                q.item_sale_no = UtilityHandler.ToStringEx(dr["item_sale_no"]);
                q.item_ly_kl = UtilityHandler.ToDecimalEx(dr["item_ly_kl"]);
                q.item_tip_day1 = UtilityHandler.ToDecimalEx(dr["item_tip_day1"]);
                q.item_tip_day2 = UtilityHandler.ToDecimalEx(dr["item_tip_day2"]);
                q.item_in_tax = UtilityHandler.ToDecimalEx(dr["item_in_tax"]);
                q.item_out_tax = UtilityHandler.ToDecimalEx(dr["item_out_tax"]);
                q.item_sup_no = UtilityHandler.ToStringEx(dr["item_sup_no"]);
                q.item_season = UtilityHandler.ToStringEx(dr["item_season"]);
                q.item_year = UtilityHandler.ToStringEx(dr["item_year"]);
                q.item_stuff = UtilityHandler.ToStringEx(dr["item_stuff"]);
                q.item_mianliao = UtilityHandler.ToStringEx(dr["item_mianliao"]);
                q.item_deliao = UtilityHandler.ToStringEx(dr["item_deliao"]);
                q.item_cmgrp_no = UtilityHandler.ToStringEx(dr["item_cmgrp_no"]);
                q.item_colorcm_bar = UtilityHandler.ToStringEx(dr["item_colorcm_bar"]);
                q.item_colorcm_type = UtilityHandler.ToStringEx(dr["item_colorcm_type"]);
                // From here on, each movement field is read from its summed column, one property
                // per alias in the SELECT list.
                q.init_qty = UtilityHandler.ToDecimalEx(dr["init_qty"]);
                q.init_amt = UtilityHandler.ToDecimalEx(dr["init_amt"]);
                q.init_namt = UtilityHandler.ToDecimalEx(dr["init_namt"]);
                q.bc_in_amt = UtilityHandler.ToDecimalEx(dr["bc_in_amt"]);
                q.bc_in_namt = UtilityHandler.ToDecimalEx(dr["bc_in_namt"]);
                // cg_in_qty, cg_in_amt and cg_in_namt hold the values the query derived from the
                // purchase, return and give columns, not raw sums of a single column.
                q.cg_in_qty = UtilityHandler.ToDecimalEx(dr["cg_in_qty"]);
                q.cg_in_amt = UtilityHandler.ToDecimalEx(dr["cg_in_amt"]);
                q.cg_in_namt = UtilityHandler.ToDecimalEx(dr["cg_in_namt"]);
                // cbcy_amt and cbcy_namt are the per-item sums of return amount minus return cost
                // computed in SQL.
                q.cbcy_amt = UtilityHandler.ToDecimalEx(dr["cbcy_amt"]);
                q.cbcy_namt = UtilityHandler.ToDecimalEx(dr["cbcy_namt"]);
                q.settle_qty = UtilityHandler.ToDecimalEx(dr["settle_qty"]);
                q.settle_amt = UtilityHandler.ToDecimalEx(dr["settle_amt"]);
                q.settle_namt = UtilityHandler.ToDecimalEx(dr["settle_namt"]);
                q.pi_in_qty = UtilityHandler.ToDecimalEx(dr["pi_in_qty"]);
                q.pi_in_amt = UtilityHandler.ToDecimalEx(dr["pi_in_amt"]);
                q.pi_in_namt = UtilityHandler.ToDecimalEx(dr["pi_in_namt"]);
                q.pitz_in_amt = UtilityHandler.ToDecimalEx(dr["pitz_in_amt"]);
                q.pitz_in_namt = UtilityHandler.ToDecimalEx(dr["pitz_in_namt"]);
                q.oo_in_qty = UtilityHandler.ToDecimalEx(dr["oo_in_qty"]);
                q.oo_in_amt = UtilityHandler.ToDecimalEx(dr["oo_in_amt"]);
                q.oo_in_namt = UtilityHandler.ToDecimalEx(dr["oo_in_namt"]);
                q.oo_intz_amt = UtilityHandler.ToDecimalEx(dr["oo_intz_amt"]);
                q.oo_intz_namt = UtilityHandler.ToDecimalEx(dr["oo_intz_namt"]);
                q.oo_out_qty = UtilityHandler.ToDecimalEx(dr["oo_out_qty"]);
                q.oo_out_amt = UtilityHandler.ToDecimalEx(dr["oo_out_amt"]);
                q.oo_out_namt = UtilityHandler.ToDecimalEx(dr["oo_out_namt"]);
                q.oo_out_cost = UtilityHandler.ToDecimalEx(dr["oo_out_cost"]);
                q.oo_out_ncost = UtilityHandler.ToDecimalEx(dr["oo_out_ncost"]);
                q.ro_out_qty = UtilityHandler.ToDecimalEx(dr["ro_out_qty"]);
                q.ro_out_amt = UtilityHandler.ToDecimalEx(dr["ro_out_amt"]);
                q.ro_out_namt = UtilityHandler.ToDecimalEx(dr["ro_out_namt"]);
                q.ro_out_cost = UtilityHandler.ToDecimalEx(dr["ro_out_cost"]);
                q.ro_out_ncost = UtilityHandler.ToDecimalEx(dr["ro_out_ncost"]);
                q.so_out_qty = UtilityHandler.ToDecimalEx(dr["so_out_qty"]);
                q.so_out_amt = UtilityHandler.ToDecimalEx(dr["so_out_amt"]);
                q.so_out_namt = UtilityHandler.ToDecimalEx(dr["so_out_namt"]);
                q.so_out_cost = UtilityHandler.ToDecimalEx(dr["so_out_cost"]);
                q.so_out_ncost = UtilityHandler.ToDecimalEx(dr["so_out_ncost"]);
                q.ri_in_qty = UtilityHandler.ToDecimalEx(dr["ri_in_qty"]);
                q.ri_in_amt = UtilityHandler.ToDecimalEx(dr["ri_in_amt"]);
                q.ri_in_namt = UtilityHandler.ToDecimalEx(dr["ri_in_namt"]);
                q.ri_in_cost = UtilityHandler.ToDecimalEx(dr["ri_in_cost"]);
                q.ri_in_ncost = UtilityHandler.ToDecimalEx(dr["ri_in_ncost"]);
                q.cs_in_qty = UtilityHandler.ToDecimalEx(dr["cs_in_qty"]);
                q.cs_in_amt = UtilityHandler.ToDecimalEx(dr["cs_in_amt"]);
                q.cs_in_namt = UtilityHandler.ToDecimalEx(dr["cs_in_namt"]);
                q.sc_in_qty = UtilityHandler.ToDecimalEx(dr["sc_in_qty"]);
                q.sc_in_amt = UtilityHandler.ToDecimalEx(dr["sc_in_amt"]);
                q.sc_in_namt = UtilityHandler.ToDecimalEx(dr["sc_in_namt"]);
                q.cs_out_qty = UtilityHandler.ToDecimalEx(dr["cs_out_qty"]);
                q.cs_out_amt = UtilityHandler.ToDecimalEx(dr["cs_out_amt"]);
                q.cs_out_namt = UtilityHandler.ToDecimalEx(dr["cs_out_namt"]);
                q.cs_out_cost = UtilityHandler.ToDecimalEx(dr["cs_out_cost"]);
                q.cs_out_ncost = UtilityHandler.ToDecimalEx(dr["cs_out_ncost"]);
                q.sc_out_qty = UtilityHandler.ToDecimalEx(dr["sc_out_qty"]);
                q.sc_out_amt = UtilityHandler.ToDecimalEx(dr["sc_out_amt"]);
                q.sc_out_namt = UtilityHandler.ToDecimalEx(dr["sc_out_namt"]);
                q.sc_out_cost = UtilityHandler.ToDecimalEx(dr["sc_out_cost"]);
                q.sc_out_ncost = UtilityHandler.ToDecimalEx(dr["sc_out_ncost"]);
                q.pd_in_qty = UtilityHandler.ToDecimalEx(dr["pd_in_qty"]);
                q.pd_in_amt = UtilityHandler.ToDecimalEx(dr["pd_in_amt"]);
                q.pd_in_namt = UtilityHandler.ToDecimalEx(dr["pd_in_namt"]);
                q.pdtz_in_amt = UtilityHandler.ToDecimalEx(dr["pdtz_in_amt"]);
                q.pdtz_in_namt = UtilityHandler.ToDecimalEx(dr["pdtz_in_namt"]);
                q.pd_out_qty = UtilityHandler.ToDecimalEx(dr["pd_out_qty"]);
                q.pd_out_amt = UtilityHandler.ToDecimalEx(dr["pd_out_amt"]);
                q.pd_out_namt = UtilityHandler.ToDecimalEx(dr["pd_out_namt"]);
                q.pd_out_cost = UtilityHandler.ToDecimalEx(dr["pd_out_cost"]);
                q.pd_out_ncost = UtilityHandler.ToDecimalEx(dr["pd_out_ncost"]);
                q.xtzh_in_qty = UtilityHandler.ToDecimalEx(dr["xtzh_in_qty"]);
                q.xtzh_in_amt = UtilityHandler.ToDecimalEx(dr["xtzh_in_amt"]);
                q.xtzh_in_namt = UtilityHandler.ToDecimalEx(dr["xtzh_in_namt"]);
                q.xtzh_out_qty = UtilityHandler.ToDecimalEx(dr["xtzh_out_qty"]);
                q.xtzh_out_amt = UtilityHandler.ToDecimalEx(dr["xtzh_out_amt"]);
                q.xtzh_out_namt = UtilityHandler.ToDecimalEx(dr["xtzh_out_namt"]);
                q.zjx_in_qty = UtilityHandler.ToDecimalEx(dr["zjx_in_qty"]);
                q.zjx_in_amt = UtilityHandler.ToDecimalEx(dr["zjx_in_amt"]);
                q.zjx_in_namt = UtilityHandler.ToDecimalEx(dr["zjx_in_namt"]);
                q.zjx_out_qty = UtilityHandler.ToDecimalEx(dr["zjx_out_qty"]);
                q.zjx_out_amt = UtilityHandler.ToDecimalEx(dr["zjx_out_amt"]);
                q.zjx_out_namt = UtilityHandler.ToDecimalEx(dr["zjx_out_namt"]);
                q.cghh_in_qty = UtilityHandler.ToDecimalEx(dr["cghh_in_qty"]);
                q.cghh_in_amt = UtilityHandler.ToDecimalEx(dr["cghh_in_amt"]);
                q.cghh_in_namt = UtilityHandler.ToDecimalEx(dr["cghh_in_namt"]);
                q.pfhh_in_qty = UtilityHandler.ToDecimalEx(dr["pfhh_in_qty"]);
                q.pfhh_in_amt = UtilityHandler.ToDecimalEx(dr["pfhh_in_amt"]);
                q.pfhh_in_namt = UtilityHandler.ToDecimalEx(dr["pfhh_in_namt"]);
                q.pfhh_in_cost = UtilityHandler.ToDecimalEx(dr["pfhh_in_cost"]);
                q.pfhh_in_ncost = UtilityHandler.ToDecimalEx(dr["pfhh_in_ncost"]);
                q.cghh_out_qty = UtilityHandler.ToDecimalEx(dr["cghh_out_qty"]);
                q.cghh_out_amt = UtilityHandler.ToDecimalEx(dr["cghh_out_amt"]);
                q.cghh_out_namt = UtilityHandler.ToDecimalEx(dr["cghh_out_namt"]);
                q.pfhh_out_qty = UtilityHandler.ToDecimalEx(dr["pfhh_out_qty"]);
                q.pfhh_out_amt = UtilityHandler.ToDecimalEx(dr["pfhh_out_amt"]);
                q.pfhh_out_namt = UtilityHandler.ToDecimalEx(dr["pfhh_out_namt"]);
                q.pfhh_out_cost = UtilityHandler.ToDecimalEx(dr["pfhh_out_cost"]);
                q.pfhh_out_ncost = UtilityHandler.ToDecimalEx(dr["pfhh_out_ncost"]);
                q.zghs_in_qty = UtilityHandler.ToDecimalEx(dr["zghs_in_qty"]);
                q.zghs_in_amt = UtilityHandler.ToDecimalEx(dr["zghs_in_amt"]);
                q.zghs_in_namt = UtilityHandler.ToDecimalEx(dr["zghs_in_namt"]);
                q.zghs_out_qty = UtilityHandler.ToDecimalEx(dr["zghs_out_qty"]);
                q.zghs_out_amt = UtilityHandler.ToDecimalEx(dr["zghs_out_amt"]);
                q.zghs_out_namt = UtilityHandler.ToDecimalEx(dr["zghs_out_namt"]);
                q.io_in_qty = UtilityHandler.ToDecimalEx(dr["io_in_qty"]);
                q.io_in_amt = UtilityHandler.ToDecimalEx(dr["io_in_amt"]);
                q.io_in_namt = UtilityHandler.ToDecimalEx(dr["io_in_namt"]);
                q.io_intz_amt = UtilityHandler.ToDecimalEx(dr["io_intz_amt"]);
                q.io_intz_namt = UtilityHandler.ToDecimalEx(dr["io_intz_namt"]);
                q.io_out_qty = UtilityHandler.ToDecimalEx(dr["io_out_qty"]);
                q.io_out_amt = UtilityHandler.ToDecimalEx(dr["io_out_amt"]);
                q.io_out_namt = UtilityHandler.ToDecimalEx(dr["io_out_namt"]);
                q.io_out_cost = UtilityHandler.ToDecimalEx(dr["io_out_cost"]);
                q.io_out_ncost = UtilityHandler.ToDecimalEx(dr["io_out_ncost"]);
                q.mo_out_qty = UtilityHandler.ToDecimalEx(dr["mo_out_qty"]);
                q.mo_out_amt = UtilityHandler.ToDecimalEx(dr["mo_out_amt"]);
                q.mo_out_namt = UtilityHandler.ToDecimalEx(dr["mo_out_namt"]);
                q.mo_out_cost = UtilityHandler.ToDecimalEx(dr["mo_out_cost"]);
                q.mo_out_ncost = UtilityHandler.ToDecimalEx(dr["mo_out_ncost"]);
                q.mi_in_qty = UtilityHandler.ToDecimalEx(dr["mi_in_qty"]);
                q.mi_in_amt = UtilityHandler.ToDecimalEx(dr["mi_in_amt"]);
                q.mi_in_namt = UtilityHandler.ToDecimalEx(dr["mi_in_namt"]);
                q.mitz_in_amt = UtilityHandler.ToDecimalEx(dr["mitz_in_amt"]);
                q.mitz_in_namt = UtilityHandler.ToDecimalEx(dr["mitz_in_namt"]);
                q.psth_in_qty = UtilityHandler.ToDecimalEx(dr["psth_in_qty"]);
                q.psth_in_amt = UtilityHandler.ToDecimalEx(dr["psth_in_amt"]);
                q.psth_in_namt = UtilityHandler.ToDecimalEx(dr["psth_in_namt"]);
                q.psds_qty = UtilityHandler.ToDecimalEx(dr["psds_qty"]);
                q.psds_amt = UtilityHandler.ToDecimalEx(dr["psds_amt"]);
                q.psds_namt = UtilityHandler.ToDecimalEx(dr["psds_namt"]);
                q.zp_in_qty = UtilityHandler.ToDecimalEx(dr["zp_in_qty"]);
                q.zp_in_amt = UtilityHandler.ToDecimalEx(dr["zp_in_amt"]);
                q.zp_in_namt = UtilityHandler.ToDecimalEx(dr["zp_in_namt"]);
                q.zp_out_qty = UtilityHandler.ToDecimalEx(dr["zp_out_qty"]);
                q.zp_out_amt = UtilityHandler.ToDecimalEx(dr["zp_out_amt"]);
                q.zp_out_namt = UtilityHandler.ToDecimalEx(dr["zp_out_namt"]);
                q.zp_out_cost = UtilityHandler.ToDecimalEx(dr["zp_out_cost"]);
                q.zp_out_ncost = UtilityHandler.ToDecimalEx(dr["zp_out_ncost"]);
                q.psth_qty = UtilityHandler.ToDecimalEx(dr["psth_qty"]);
                q.psth_cost = UtilityHandler.ToDecimalEx(dr["psth_cost"]);
                q.psth_ncost = UtilityHandler.ToDecimalEx(dr["psth_ncost"]);
                q.pos_qty = UtilityHandler.ToDecimalEx(dr["pos_qty"]);
                q.pos_amt = UtilityHandler.ToDecimalEx(dr["pos_amt"]);
                q.pos_namt = UtilityHandler.ToDecimalEx(dr["pos_namt"]);
                q.pos_cost = UtilityHandler.ToDecimalEx(dr["pos_cost"]);
                q.pos_ncost = UtilityHandler.ToDecimalEx(dr["pos_ncost"]);
                q.pos_freeamt = UtilityHandler.ToDecimalEx(dr["pos_freeamt"]);
                q.wxbx_out_qty = UtilityHandler.ToDecimalEx(dr["wxbx_out_qty"]);
                q.wxbx_out_amt = UtilityHandler.ToDecimalEx(dr["wxbx_out_amt"]);
                q.wxbx_out_namt = UtilityHandler.ToDecimalEx(dr["wxbx_out_namt"]);
                q.wxbx_out_cost = UtilityHandler.ToDecimalEx(dr["wxbx_out_cost"]);
                q.wxbx_out_ncost = UtilityHandler.ToDecimalEx(dr["wxbx_out_ncost"]);
                q.give_in_qty = UtilityHandler.ToDecimalEx(dr["give_in_qty"]);
                q.costchg_amt = UtilityHandler.ToDecimalEx(dr["costchg_amt"]);
                q.costchg_namt = UtilityHandler.ToDecimalEx(dr["costchg_namt"]);
                q.ccp_in_qty = UtilityHandler.ToDecimalEx(dr["ccp_in_qty"]);
                q.ccp_in_amt = UtilityHandler.ToDecimalEx(dr["ccp_in_amt"]);
                q.ccp_in_namt = UtilityHandler.ToDecimalEx(dr["ccp_in_namt"]);
                q.ccp_out_qty = UtilityHandler.ToDecimalEx(dr["ccp_out_qty"]);
                q.ccp_out_amt = UtilityHandler.ToDecimalEx(dr["ccp_out_amt"]);
                q.ccp_out_namt = UtilityHandler.ToDecimalEx(dr["ccp_out_namt"]);
                q.ccp_out_cost = UtilityHandler.ToDecimalEx(dr["ccp_out_cost"]);
                q.ccp_out_ncost = UtilityHandler.ToDecimalEx(dr["ccp_out_ncost"]);
                q.tq_in_qty = UtilityHandler.ToDecimalEx(dr["tq_in_qty"]);
                q.tq_in_amt = UtilityHandler.ToDecimalEx(dr["tq_in_amt"]);
                q.tq_in_namt = UtilityHandler.ToDecimalEx(dr["tq_in_namt"]);
                q.tq_out_qty = UtilityHandler.ToDecimalEx(dr["tq_out_qty"]);
                q.tq_out_amt = UtilityHandler.ToDecimalEx(dr["tq_out_amt"]);
                q.tq_out_namt = UtilityHandler.ToDecimalEx(dr["tq_out_namt"]);
                q.tq_out_cost = UtilityHandler.ToDecimalEx(dr["tq_out_cost"]);
                q.wxbx_out_cost = UtilityHandler.ToDecimalEx(dr["wxbx_out_cost"]);
                q.wxbx_out_cost = UtilityHandler.ToDecimalEx(dr["wxbx_out_cost"]);
                q.tq_out_ncost = UtilityHandler.ToDecimalEx(dr["tq_out_ncost"]);
                q.sys_qty = UtilityHandler.ToDecimalEx(dr["sys_qty"]);
                q.sys_amt = UtilityHandler.ToDecimalEx(dr["sys_amt"]);
                q.sys_namt = UtilityHandler.ToDecimalEx(dr["sys_namt"]);
                // pd_inout_* are the differences between the in and out totals that the query
                // derived, for example pd_in_qty 12 and pd_out_qty 5 give 7.
                q.pd_inout_qty = UtilityHandler.ToDecimalEx(dr["pd_inout_qty"]);
                q.pd_inout_amt = UtilityHandler.ToDecimalEx(dr["pd_inout_amt"]);
                q.pd_inout_namt = UtilityHandler.ToDecimalEx(dr["pd_inout_namt"]);
                // The creation date is copied only when the converted text is non-empty, so items
                // without a date keep the defaults of both date properties.
                if (dr["sollanor_create_date"] != null && UtilityHandler.ToStringEx(dr["sollanor_create_date"]) != "")
                {
                    q.item_create_date = UtilityHandler.ToStringEx(dr["sollanor_create_date"]);
                    // The same text is kept as a string and also parsed with DateTime.Parse, which
                    // uses the current culture and throws FormatException on text it cannot read,
                    // stopping the whole report.
                    q.sollanor_create_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["sollanor_create_date"]));
                }
                // Each object is added after all its fields are set, so the list order follows the
                // DataTable rows.
                vv.Add(q);
            }
            return vv;
        }
    }
}
