/*
 * Builds SQL text for two front-desk sales reports, runs it, and returns one page of rows as JSON
 * inside a Result. Both public methods check param.softid, default a blank date range to the
 * current day, compose a filtered and grouped query, and page it 20 rows at a time with
 * ROW_NUMBER. Only when pageIndex is 1 does a second totals query run, reusing the same filter
 * text, and its single row is attached as the summary. Every caller value placed inside a quoted
 * literal first goes through SqlSafe. The per-branch report first looks for the
 * pr_pos_dwr_total_branch procedure; when it exists it is executed and the rows are read from
 * tmp_pos_dwr_total_branch, otherwise pos_t_daysum_item is aggregated directly.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// Overrides the two report methods of IAndroidQianTaiSaleReport; it has no fields, so each
    /// call works only from its parameter object.
    /// </summary>
    public class BizAndroidQianTaiSaleReport : IAndroidQianTaiSaleReport
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlSafe(string value)
        {
            // A null value stays null. Otherwise each quote is doubled, so O'Brien becomes
            // O''Brien and stays inside one SQL literal. The % and _ characters are left as they
            // are, so they still act as wildcards inside the LIKE filters.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 前台销售报表（厂家日统计）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiSaleSumReport(QianTaiSelReportParam param)
        {
            Result result = new Result();
            // The result starts as a failure so that every early return reports bResult false; it
            // becomes true only after the page query has run.
            result.bResult = false;
            StringBuilder stb = new StringBuilder();
            // A call passes only when param is non-null and softid equals -5. Any other value
            // returns errMsg with no query run.
            if (param == null || (param != null && param.softid != -5))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // The defaults are written back into param. The result is today's date in
                // yyyy-MM-dd form followed by the start-of-day time; both bounds are compared
                // inclusively below.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
                
            // The outer select wraps the grouped query, so rowNum, which numbers the grouped rows
            // by item_subno, can be filtered to a single page.
            stb.Append(" select * from ( ");
            stb.Append(" select  ROW_NUMBER() Over(order by b.item_subno) as rowNum,left(a.branch_no,2) as branch_no,b.item_subno, b.item_barcode,b.item_name,b.item_subname,b.item_clsno, ");
            stb.Append(" left(b.item_clsno,2) as item_cls1,left(b.item_clsno,4) as item_cls2,left(b.item_clsno,6) as item_cls3,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_no,a.color_no, a.cm_no, ");
            stb.Append(" sum(a.sale_qty) as sale_qty,SUM(a.sour_amt) as sale_amount,SUM(a.sour_namt) as sour_namt,sum(a.sale_amt)  as sale_amt,sum(a.sale_namt)  as sale_namt, ");
            stb.Append(" sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt, sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,  ");
            // isnull prefers the branch price from view_item_price, which is matched on the
            // two-character branch prefix, and falls back to the item's own price. max turns it
            // into a single value for each group.
            stb.Append(" sum(a.sale_amt+a.ret_amt) as sale_ramt ,SUM(a.sale_namt+a.ret_namt) as sale_rnamt, SUM(a.tax_amt) as tax_amt,max(isnull(e.price, b.item_price)) as item_price, ");
            stb.Append(" max(isnull(e.sale_price, b.item_sale_price)) as item_sale_price,max(isnull(e.base_price, b.item_base_price)) as item_base_price, ");
            stb.Append(" max(isnull(e.vip_price, b.item_vip_price)) as item_vip_price,b.item_sup_no as sup_no    ");
            // Because e is left joined, items with no branch price are kept. b and c are comma
            // joins, and their join conditions come from the WHERE text built next.
            stb.Append(" from pos_t_daysum_item a  left join view_item_price e on (e.branch_no = left(a.branch_no,2) and e.item_no = a.item_no ),   view_item_info b,view_sup_info c ");

            // The filters are kept in their own builder so the same text can be appended to the
            // totals query when this is the first page.
            StringBuilder strCondition = new StringBuilder();
            strCondition.Append(" where  a.item_no = b.item_no and b.item_sup_no=c.supcust_no ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // A branch code longer than two characters must match a.branch_no exactly, while a
                // code of two characters or fewer is compared with the first two characters. In
                // both cases rows stored under '*' also match.
                if (param.branch_no.Length > 2)
                {
                    strCondition.AppendFormat(" and  a.branch_no in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    // When branch_type is "1" only that branch prefix is used. Any other value
                    // widens the filter to the branch numbers returned by fn_branch_area for the
                    // code.
                    if (param.branch_type == "1")
                    {
                        strCondition.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        strCondition.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                    
                }
            }
            
            // The date bounds are compared against a.sale_date as quoted literals, either the
            // caller's strings or the defaults set above.
            strCondition.AppendFormat("And ( a.sale_date >= '{0}') ", SqlSafe(param.beginDate));
            strCondition.AppendFormat("And ( a.sale_date <= '{0}') ", SqlSafe(param.endDate));
            if(!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // The search key matches as a substring of item_no, item_barcode, item_subno or
                // barcode in view_item_subno.
                strCondition.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%'  or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strCondition.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            if (!string.IsNullOrWhiteSpace(param.item_no))
            {
                // Quotes are doubled before commas become separators, so "A1,B2" turns into
                // 'A1','B2' for the IN list. This overwrites param.item_no on the caller's object.
                param.item_no = "'" + SqlSafe(param.item_no).Replace(",", "','") + "'";
                strCondition.AppendFormat(" and b.item_no in({0})  ", param.item_no);
            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))   //分类
            {
                // When clsno_type is "1" the class must match exactly. Otherwise every class in
                // bi_t_item_cls whose code starts with the value and whose item_flag is '0' is
                // included, so "01" covers all classes that begin with 01.
                if (param.clsno_type == "1")
                {
                    strCondition.AppendFormat(" And b.item_clsno in ('{0}') ", SqlSafe(param.item_clsno));
                }
                else
                {
                    strCondition.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }

            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                // The brand, brand name and supplier filters each take one value, matched exactly.
                strCondition.AppendFormat(" and b.item_brand in('{0}')", SqlSafe(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                strCondition.AppendFormat(" and b.item_brandname  in('{0}')", SqlSafe(param.item_brandname));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))//供应商选择
            {
                strCondition.AppendFormat(" and b.item_sup_no = '{0}'", SqlSafe(param.sup_no));
            }
            stb.Append(strCondition.ToStringEx());
            // Each output row is one combination of the grouped columns, chiefly the branch
            // prefix, the item, c.sup_type, a.color_no and a.cm_no; the sums above add up across
            // days and full branch numbers within it.
            stb.Append(" Group by left(a.branch_no,2),b.item_no,b.item_subno,b.item_barcode,b.item_base_price2,b.item_base_price3, ");
            stb.Append(" b.item_base_price4,b.item_base_price5,b.item_vip_price2,b.item_vip_price3,b.item_abc,b.item_valid_day, ");
            stb.Append(" b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size, ");
            stb.Append(" b.item_product_area,b.item_price,b.item_base_price,b.item_sale_price,b.item_vip_price,b.item_other1, ");
            stb.Append(" b.item_other2,b.item_other3,b.item_sup_no,b.item_counter_code,b.item_num1,b.item_num2,b.item_num3, ");
            stb.Append(" b.item_ly_kl,b.item_sale_no,b.item_sn_flag,b.item_integral_rate,b.item_flag,b.item_allow_discount, ");
            stb.Append(" b.item_have_stock,b.item_combine_sta,b.item_display_flag,b.item_in_tax, b.item_out_tax,c.sup_type,a.color_no, ");
            stb.Append(" a.cm_no,b.item_season,b.item_year,b.item_stuff,b.item_mianliao,b.item_deliao,b.item_cmgrp_no, ");
            stb.Append(" b.item_colorcm_bar,b.item_colorcm_type ");
            // A page is 20 rows. For example, pageIndex 3 gives rows 41 to 60 and pageIndex 1
            // gives rows 1 to 20, while a pageIndex of 0 or less selects no rows.
            stb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售汇总报表-按商品汇总:" + stb.ToString());


            // The complete SQL is logged before it runs.
            DataTable dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(stb.ToString());
            // With no rows, oResult and errMsg stay unset but bResult still becomes true, so an
            // empty page counts as success with no payload.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiSelReportResult> qianTaiSelList = JsonHelp.DataTableChangeList<QianTaiSelReportResult>(dt);
                QianTaiSumResult<QianTaiSelReportResult> QianTaiSumResult = new QianTaiSumResult<QianTaiSelReportResult>();
                QianTaiSumResult.qianTaiSelList = qianTaiSelList;
                // Totals are computed for the first page only; on later pages qianTaiSel is left
                // unset.
                if (param.pageIndex == 1)
                {
                    StringBuilder stbAll = new StringBuilder();
                    // count(rowNum) counts the grouped rows across all pages and returns it as
                    // page_count. ISNULL turns empty sums into 0.
                    stbAll.Append(" select count(rowNum) as page_count,ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(ret_qty),0) as ret_qty,ISNULL(sum(ret_amt),0) as ret_amt,ISNULL(sum(ret_namt),0) as ret_namt, ");
                    stbAll.Append(" ISNULL(sum(sale_rqty),0) as sale_rqty,ISNULL(sum(sale_ramt),0) as sale_ramt,ISNULL(sum(sale_rnamt),0) as sale_rnamt,ISNULL(sum(tax_amt),0) as tax_amt  from (  ");
                    stbAll.Append(" select  ROW_NUMBER() Over(order by b.item_subno) as rowNum,");
                    stbAll.Append(" sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt, sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,  ");
                    stbAll.Append(" sum(a.sale_amt+a.ret_amt) as sale_ramt ,SUM(a.sale_namt+a.ret_namt) as sale_rnamt,SUM(a.tax_amt) as tax_amt ");
                    stbAll.Append(" from pos_t_daysum_item a  left join view_item_price e on (e.branch_no = left(a.branch_no,2) and e.item_no = a.item_no ) ");
                    // This query also left joins view_item_sup_branch and groups only on prefix,
                    // item_no, item_subno, sup_type, color_no and cm_no, then applies the same
                    // strCondition.
                    stbAll.Append(" left join view_item_sup_branch d on d.item_no = a.item_no and d.branch_no = left(a.branch_no,2),  view_item_info b,view_sup_info c ");
                    stbAll.Append(strCondition.ToStringEx());
                    stbAll.AppendFormat(" group by left(a.branch_no,2),b.item_no,b.item_subno,c.sup_type,a.color_no,a.cm_no )aa");
                    DataTable dtAll = MILELOR.DBUtility.DbHelperSQL.QueryTable(stbAll.ToString());
                    if (dtAll != null && dtAll.Rows != null && dtAll.Rows.Count > 0)
                    {
                        List<QianTaiSelReportResult> qianTaiSelList_all = JsonHelp.DataTableChangeList<QianTaiSelReportResult>(dtAll);
                        // The aggregate over the derived table yields one row, which becomes the
                        // summary.
                        QianTaiSumResult.qianTaiSel = qianTaiSelList_all[0];

                    }
                    
                }
                // The payload holds this page's list together with the summary, if one was set.
                result.oResult = JsonHelp.ToString<QianTaiSumResult<QianTaiSelReportResult>>(QianTaiSumResult);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;

        }

        /// <summary>
        /// 前台销售报表（厂家按门店汇总）
        /// selSaleSumTotBranch
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiSaleSum_Branch(QianTaiSelParam param)
        {
            Result result = new Result();
            result.bResult = false;
            StringBuilder stb = new StringBuilder();
            if (param == null || (param != null && param.softid != -5))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            string msg = string.Empty;
            // When strFlag is "1" the procedure path ran, and it controls the shape of both the
            // page query and the totals query.
            string strFlag = "0";//是否调用过存储过程
            // The procedure is used only if an object with that name exists in sysobjects.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_pos_dwr_total_branch'") > 0)
            {
                // The arguments are begin date, end date, branch_type and branch_no, in that
                // order, each as a quoted literal.
                string sql = "exec pr_pos_dwr_total_branch '" + SqlSafe(param.beginDate) + "','" + SqlSafe(param.endDate) + "','" + SqlSafe(param.branch_type) + "','" + SqlSafe(param.branch_no) + "'";
                Log.WriteDebug("前台销售查询-按门店销售汇总:" + sql);
                List<string> ls_sql = new List<string>();
                ls_sql.Add(sql);
                // Any text returned in msg is treated as failure: it becomes errMsg and the method
                // returns with bResult false.
                int cr = DbHelperSQL.ExecuteSqlTranUnCommit(ls_sql, ref msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    result.errMsg = msg;
                    return result;
                }
                strFlag = "1";
            }

            StringBuilder strCondition = new StringBuilder();
            stb.Append(" select * from ( ");
            if (strFlag == "1")
            {
                // The rows come already grouped from tmp_pos_dwr_total_branch. No date or branch
                // filter is applied here because those values went to the procedure, and flag '1'
                // marks this source.
                stb.Append(" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,a.branch_no,b.branch_name as branch_name,a.sale_qty,a.sale_amount,a.sour_namt, ");
                stb.Append("a.sale_amt,a.sale_namt,a.give_qty,a.ret_qty,a.ret_amt,a.ret_namt,a.sale_rqty,a.sale_ramt,a.sale_rnamt,a.tax_amt,a.v_sale_rqty,a.v_sale_ramt,'1' as flag   ");
                stb.Append(" from tmp_pos_dwr_total_branch a  left join bi_t_branch_info b on  left(a.branch_no,2)= b.branch_no  ");
                stb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            }
            else
            {
                // The fallback path aggregates the daily table for each two-character prefix.
                // v_sale_rqty and v_sale_ramt are fixed at 0 and flag is '0', so both paths return
                // the same columns.
                stb.Append(" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,left(a.branch_no,2) as branch_no,b.branch_name as branch_name,sum(a.sale_qty) as sale_qty,sum(a.sour_amt) as sale_amount, ");
                stb.Append("sum(a.sour_namt) as sour_namt,sum(a.sale_amt) as sale_amt,sum(a.sale_namt) as sale_namt,sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt,  ");
                stb.Append("sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,sum(a.sale_amt+a.ret_amt) as sale_ramt ,sum(a.sale_namt+a.ret_namt) as sale_rnamt ,sum(a.tax_amt) as tax_amt,0 as v_sale_rqty,0 as v_sale_ramt,'0' as flag   ");
                stb.Append(" from pos_t_daysum_item a left join bi_t_branch_info b on  left(a.branch_no,2)= b.branch_no  ");
                // strCondition is filled only on this path; on the procedure path it stays empty.
                strCondition.AppendFormat(" where (a.sale_date  >= '{0}') ", SqlSafe(param.beginDate));
                strCondition.AppendFormat("And ( a.sale_date  <= '{0}') ", SqlSafe(param.endDate));
                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    // Unlike the item report there is no length check here: branch_type "1"
                    // compares the prefix directly, and any other value uses fn_branch_area.
                    if (param.branch_type == "1")
                    {
                        strCondition.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        strCondition.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
                stb.Append(strCondition.ToString());
                // Groups are formed by prefix and branch name, and are paged 20 at a time like the
                // item report.
                stb.AppendFormat("  GROUP by left(a.branch_no,2),b.branch_name )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            }

            DataTable dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(stb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<QianTaiSaleTotReportResult> qianTaiSelList = JsonHelp.DataTableChangeList<QianTaiSaleTotReportResult>(dt);
                QianTaiSumResult<QianTaiSaleTotReportResult> QianTaiSumResult = new QianTaiSumResult<QianTaiSaleTotReportResult>();
                QianTaiSumResult.qianTaiSelList = qianTaiSelList;
                if (param.pageIndex == 1)
                {
                    StringBuilder stbAll = new StringBuilder();
                    // page_count counts the branch rows across all pages, and each ISNULL returns
                    // 0 when there is nothing to sum.
                    stbAll.Append(" select count(rowNum) as page_count,ISNULL(sum(v_sale_rqty),0) as v_sale_rqty,ISNULL(sum(v_sale_ramt),0) as v_sale_ramt,ISNULL(sum(sale_qty),0) as sale_qty, ");
                    stbAll.Append(" ISNULL(sum(sale_amount),0) as sale_amount,ISNULL(sum(sour_namt),0) as sour_namt,ISNULL(sum(sale_amt),0) as sale_amt,ISNULL(sum(sale_namt),0) as sale_namt, ");
                    stbAll.Append(" ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(ret_qty),0) as ret_qty,ISNULL(sum(ret_amt),0) as ret_amt,ISNULL(sum(ret_namt),0) as ret_namt,  ");
                    stbAll.Append(" ISNULL(sum(sale_rqty),0) as sale_rqty,ISNULL(sum(sale_ramt),0) as sale_ramt,ISNULL(sum(sale_rnamt),0) as sale_rnamt,ISNULL(sum(tax_amt),0) as tax_amt  from (  ");
                    if (strFlag == "1")
                    {
                        // On the procedure path the totals cover the whole temporary table.
                        stbAll.Append(" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,a.v_sale_rqty,a.v_sale_ramt,a.sale_qty,a.sale_amount,a.sour_namt,a.sale_amt,");
                        stbAll.Append(" a.sale_namt,a.give_qty,a.ret_qty,a.ret_amt,a.ret_namt,a.sale_rqty,a.sale_ramt,a.sale_rnamt,a.tax_amt ");
                        stbAll.Append(" from tmp_pos_dwr_total_branch a   )aa ");
                    }
                    else
                    {
                        // The fallback totals query groups only by prefix, without the branch name
                        // join. sum(0) keeps the two v_sale columns present as zeros.
                        stbAll.Append(" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,sum(a.sale_qty) as sale_qty,sum(a.sour_amt) as sale_amount, ");
                        stbAll.Append("sum(a.sour_namt) as sour_namt,sum(a.sale_amt) as sale_amt,sum(a.sale_namt) as sale_namt,sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt,  ");
                        stbAll.Append("sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,sum(a.sale_amt+a.ret_amt) as sale_ramt ,sum(a.sale_namt+a.ret_namt) as sale_rnamt ,sum(a.tax_amt) as tax_amt,sum(0) as v_sale_rqty,sum(0) as v_sale_ramt   ");
                        stbAll.Append(" from pos_t_daysum_item a   ");
                        // Reusing strCondition gives the totals the same date and branch filters
                        // as the page.
                        stbAll.Append(strCondition.ToString());
                        stbAll.Append("  GROUP by left(a.branch_no,2) )aa ");
                    }

                    DataTable dtAll = MILELOR.DBUtility.DbHelperSQL.QueryTable(stbAll.ToString());
                    if (dtAll != null && dtAll.Rows != null && dtAll.Rows.Count > 0)
                    {
                        List<QianTaiSaleTotReportResult> qianTaiSelList_all = JsonHelp.DataTableChangeList<QianTaiSaleTotReportResult>(dtAll);
                        // The single aggregate row becomes the summary that goes alongside the
                        // page list.
                        QianTaiSumResult.qianTaiSel = qianTaiSelList_all[0];

                    }

                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<QianTaiSaleTotReportResult>>(QianTaiSumResult);
                result.errMsg = "成功";
            }
            // This point is reached whether or not rows were found, so only the softid check and a
            // procedure message report failure.
            result.bResult = true;
            return result;

        }
    }
}
