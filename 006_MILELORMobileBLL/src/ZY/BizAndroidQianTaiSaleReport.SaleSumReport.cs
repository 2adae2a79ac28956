/*
 * Builds two paged front-desk sales summary reports as SQL text, runs them through DbHelperSQL and
 * returns the rows as JSON inside a Result. SelQianTaiSaleSumReport totals pos_t_daysum_item per
 * two-character branch prefix and item. SelQianTaiSaleSum_Branch totals per branch, either from
 * tmp_pos_dwr_total_branch after running pr_pos_dwr_total_branch when that procedure exists, or
 * directly from pos_t_daysum_item. Both methods fill missing dates with today, return 20 rows per
 * page, and on page 1 run a second query over the same filters that yields a single row of grand
 * totals and a row count.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
namespace MILELOR.Mobile.BLL.ZY
{
    public partial class BizAndroidQianTaiSaleReport : IAndroidQianTaiSaleReport
    {
        /// <summary>
        /// 前台销售汇总报表-按商品汇总
        /// </summary>
        public override Result SelQianTaiSaleSumReport(QianTaiSelReportParam param)
        {
            // bResult starts false so that every early return reports failure; only the end of the
            // method sets it true.
            Result rt = new Result();
            rt.bResult = false;
            // The request is turned away here unless param is present and its softid equals -7; no
            // query runs in that case.
            if (param == null || param.softid != -7 || param.softid == null)
            {
                rt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rt;
            }
            // When no range is supplied the report covers today: for example, on 2 March the range
            // becomes "…-03-02 00:00:00.000" to "…-03-02 23:59:59.900"; the caller's param object
            // is changed in place.
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append(" select * from ( ");
            // ROW_NUMBER over item_subno numbers the grouped rows so that the outer query can cut
            // out one page; the branch and class columns are taken as 2, 4 and 6 character
            // prefixes of the stored codes.
            sbSQL.Append(" select  ROW_NUMBER() Over(order by b.item_subno) as rowNum,left(a.branch_no,2) as branch_no,b.item_subno, b.item_barcode,b.item_name,b.item_subname,b.item_clsno, ");
            sbSQL.Append(" left(b.item_clsno,2) as item_cls1,left(b.item_clsno,4) as item_cls2,left(b.item_clsno,6) as item_cls3,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_no, ");
            sbSQL.Append(" sum(a.sale_qty) as sale_qty,SUM(a.sour_amt) as sale_amount,SUM(a.sour_namt) as sour_namt,sum(a.sale_amt)  as sale_amt,sum(a.sale_namt)  as sale_namt, ");
            sbSQL.Append(" sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt, sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,  ");
            // For each price, the branch-specific value from view_item_price is used when present,
            // else the item master price; MAX collapses the group to one value.
            sbSQL.Append(" sum(a.sale_amt+a.ret_amt) as sale_ramt ,SUM(a.sale_namt+a.ret_namt) as sale_rnamt, SUM(a.tax_amt) as tax_amt,max(isnull(e.price, b.item_price)) as item_price, ");
            sbSQL.Append(" max(isnull(e.sale_price, b.item_sale_price)) as item_sale_price,max(isnull(e.base_price, b.item_base_price)) as item_base_price, ");
            sbSQL.Append(" max(isnull(e.vip_price, b.item_vip_price)) as item_vip_price,d.sup_no    ");
            // Both left joins match on the two-character branch prefix, so a missing price or
            // supplier row keeps the sales row, with nulls in those columns.
            sbSQL.Append(" from pos_t_daysum_item a  left join view_item_price e on (e.branch_no = left(a.branch_no,2) and e.item_no = a.item_no ) ");
            sbSQL.Append(" left join view_item_sup_branch d on d.item_no = a.item_no and d.branch_no = left(a.branch_no,2),  view_item_info b,view_sup_info c ");
            StringBuilder sbwhere = new StringBuilder();
            // The WHERE text is kept in its own builder because the page-1 totals query appends
            // exactly the same filters.
            sbwhere.Append(" where  a.item_no = b.item_no and b.item_sup_no=c.supcust_no ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // A branch code longer than two characters selects that exact store; a
                // two-character code selects every store under that prefix when branch_type is
                // "1", otherwise the set of branches that fn_branch_area returns for it. Rows
                // whose branch is '*' also match in the first two cases.
                if (param.branch_no.Length > 2)//单门店
                {
                    sbwhere.AppendFormat(" and  a.branch_no in('{0}','*')", SqlSafe(param.branch_no));
                }
                else if (param.branch_type == "1")//总部
                {
                    sbwhere.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                }
                else//区域经理
                {
                    sbwhere.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                }
            }
            // Both date bounds are inclusive and compared as text against sale_date.
            sbwhere.AppendFormat("And ( a.sale_date >= '{0}') ", SqlSafe(param.beginDate));
            sbwhere.AppendFormat("And ( a.sale_date <= '{0}') ", SqlSafe(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // The search key matches as a substring of any of four codes in view_item_subno,
                // and the item is kept if any of its codes match.
                sbwhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%'  or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sbwhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //商品编号
            if (!string.IsNullOrWhiteSpace(param.item_no))
            {
                // A comma list such as A,B becomes 'A','B' for the IN clause; param.item_no is
                // overwritten with the quoted form.
                param.item_no = "'" + SqlSafe(param.item_no).Replace(",", "','") + "'";
                sbwhere.AppendFormat("  and b.item_no in({0}) ", param.item_no);
            }

            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // With clsno_type "1" only the exact class matches; otherwise every class in
                // bi_t_item_cls whose code starts with the given code and whose item_flag is '0'
                // is included, so "01" also takes "0102" and "010203".
                if (param.clsno_type == "1")//单类别
                {
                    sbwhere.AppendFormat(" And b.item_clsno in ('{0}') ", SqlSafe(param.item_clsno));
                }
                else
                {
                    sbwhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                sbwhere.AppendFormat(" and b.item_brand in('{0}')", SqlSafe(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                sbwhere.AppendFormat(" and b.item_brandname  in('{0}')", SqlSafe(param.item_brandname));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // The supplier filter uses the branch-level supplier from view_item_sup_branch
                // (alias d), so rows with no such supplier record drop out when sup_no is given.
                sbwhere.AppendFormat(" and d.sup_no  = '{0}'", SqlSafe(param.sup_no));
            }

            sbSQL.Append(sbwhere.ToStringEx());
            // The GROUP BY must list every non-aggregated column in the select list, so any column
            // added there has to be added here too.
            sbSQL.Append(" Group by left(a.branch_no,2),b.item_no,b.item_subno,b.item_barcode,b.item_base_price2,b.item_base_price3,");
            sbSQL.Append(" b.item_base_price4,b.item_base_price5,b.item_vip_price2,b.item_vip_price3,b.item_abc,b.item_valid_day,");
            sbSQL.Append(" b.item_name,b.item_subname,b.item_clsno,left(b.item_clsno,2),left(b.item_clsno,4),left(b.item_clsno,6),");
            sbSQL.Append(" b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_price,b.item_base_price,");
            sbSQL.Append(" b.item_sale_price,b.item_vip_price,b.item_other1,b.item_other2,b.item_other3,d.sup_no,b.item_counter_code,");
            sbSQL.Append(" b.item_num1,b.item_num2,b.item_num3,b.item_ly_kl,b.item_sale_no,b.item_sn_flag,b.item_integral_rate,");
            sbSQL.Append(" b.item_flag,b.item_allow_discount,b.item_have_stock,b.item_combine_sta,b.item_display_flag,");
            sbSQL.Append(" b.item_in_tax,b.item_out_tax,c.sup_type ");
            // Page size is fixed at 20: pageIndex 3 returns rows 41 to 60; a pageIndex of 0 or
            // less gives a range ending at or below 0 and returns no rows.
            sbSQL.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            Log.WriteDebug(typeof(BizAndroidQianTaiSaleReport), "前台销售汇总报表-按商品汇总:" + sbSQL.ToString());//日志
            // When no row comes back, oResult and errMsg stay unset, yet the method still reports
            // success below.
            DataTable dt = DbHelperSQL.QueryTable(sbSQL.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<MILELOR.Mobile.Model.QianTaiSelReportResult> qianTaiSelList = JsonHelp.DataTableChangeList<QianTaiSelReportResult>(dt);

                QianTaiSumResult<QianTaiSelReportResult> resultList = new QianTaiSumResult<QianTaiSelReportResult>();
                resultList.qianTaiSelList = qianTaiSelList;
                // Totals are computed only for the first page, so later pages return the row list
                // without qianTaiSel.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    // count(rowNum) counts the grouped rows over all pages and is returned as
                    // page_count; ISNULL turns the sums of an empty result into 0.
                    sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(ret_qty),0) as ret_qty,ISNULL(sum(ret_amt),0) as ret_amt,ISNULL(sum(ret_namt),0) as ret_namt, ");
                    sbSum.Append(" ISNULL(sum(sale_rqty),0) as sale_rqty,ISNULL(sum(sale_ramt),0) as sale_ramt,ISNULL(sum(sale_rnamt),0) as sale_rnamt,ISNULL(sum(tax_amt),0) as tax_amt  from (  ");
                    sbSum.Append(" select  ROW_NUMBER() Over(order by b.item_subno) as rowNum,");
                    sbSum.Append(" sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt, sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,  ");
                    sbSum.Append(" sum(a.sale_amt+a.ret_amt) as sale_ramt ,SUM(a.sale_namt+a.ret_namt) as sale_rnamt,SUM(a.tax_amt) as tax_amt ");
                    sbSum.Append(" from pos_t_daysum_item a  left join view_item_price e on (e.branch_no = left(a.branch_no,2) and e.item_no = a.item_no ) ");
                    sbSum.Append(" left join view_item_sup_branch d on d.item_no = a.item_no and d.branch_no = left(a.branch_no,2),  view_item_info b,view_sup_info c ");
                    sbSum.Append(sbwhere.ToStringEx());
                    // The inner query reuses sbwhere, so the totals follow the same filters as the
                    // page rows.
                    sbSum.AppendFormat(" group by left(a.branch_no,2),b.item_no,b.item_subno,d.sup_no,c.sup_type )aa", new object[0]);
                    DataTable _dt = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (_dt != null && _dt.Rows != null && _dt.Rows.Count > 0)
                    {
                        List<QianTaiSelReportResult> qianTaiSel = JsonHelp.DataTableChangeList<QianTaiSelReportResult>(_dt);
                        // The totals query always yields one aggregate row, and only that first
                        // mapped row is kept.
                        resultList.qianTaiSel = qianTaiSel[0];
                    }
                }
                rt.oResult = JsonHelp.ToString(resultList);
                rt.errMsg = "成功";
            }
            // An empty result is still a success: bResult becomes true whenever the request passed
            // validation.
            rt.bResult = true;//成功
            return rt;
        }

        /// <summary>
        /// 前台销售查询-按门店销售汇总
        /// </summary>
        public override Result SelQianTaiSaleSum_Branch(QianTaiSelParam param)
        {
            MILELOR.Mobile.Model.Result result = new Result();
            result.bResult = false;
            // Same validation as the item report: nothing runs unless param is present and softid
            // equals -7.
            if (param == null || param.softid != -7 || param.softid == null)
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
            StringBuilder sbSQL = new StringBuilder();
            string err = string.Empty;
            string flag = "0";
            // flag records which data source is used: "1" when the procedure
            // pr_pos_dwr_total_branch exists in sysobjects and ran without error, "0" for the
            // direct aggregation.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_pos_dwr_total_branch'") > 0)
            {
                // The procedure gets the date range, branch_type and branch_no as text arguments,
                // in that order.
                string str = "exec pr_pos_dwr_total_branch '" + SqlSafe(param.beginDate) + "','" + SqlSafe(param.endDate) + "','" + SqlSafe(param.branch_type) + "','" + SqlSafe(param.branch_no) + "'";
                Log.WriteDebug("前台销售查询-按门店销售汇总:" + str);
                List<string> strSql = new List<string>();
                strSql.Add(str);
                // Any text written to err is treated as failure and returned as errMsg with
                // bResult still false; the affected-row count is not checked.
                int nResult = DbHelperSQL.ExecuteSqlTranUnCommit(strSql, ref err);
                if (!string.IsNullOrEmpty(err))
                {
                    result.errMsg = err;
                    return result;
                }
                flag = "1";
            }
            

            StringBuilder sbWheresql = new StringBuilder();
            sbSQL.Append(" select * from ( ");
            // In the procedure path the rows are read from tmp_pos_dwr_total_branch as they stand;
            // this query adds no date or branch filter of its own.
            if(flag=="1"){
            sbSQL.Append(" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,a.branch_no,b.branch_name as branch_name,a.sale_qty,a.sale_amount,a.sour_namt, ");
            sbSQL.Append("a.sale_amt,a.sale_namt,a.give_qty,a.ret_qty,a.ret_amt,a.ret_namt,a.sale_rqty,a.sale_ramt,a.sale_rnamt,a.tax_amt,a.v_sale_rqty,a.v_sale_ramt,'1' as flag   ");
            
            // Branch names are looked up by the two-character prefix, so a branch with no match in
            // bi_t_branch_info gets a null name.
            sbSQL.Append(" from tmp_pos_dwr_total_branch a  left join bi_t_branch_info b on  left(a.branch_no,2)= b.branch_no  ");
            sbSQL.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            }else{
            // In the fallback path sales are summed per two-character branch prefix, and
            // v_sale_rqty and v_sale_ramt are fixed at 0 so both paths return the same columns.
            sbSQL.Append(" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,left(a.branch_no,2) as branch_no,b.branch_name as branch_name,sum(a.sale_qty) as sale_qty,sum(a.sour_amt) as sale_amount, ");
            sbSQL.Append("sum(a.sour_namt) as sour_namt,sum(a.sale_amt) as sale_amt,sum(a.sale_namt) as sale_namt,sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt,  ");
            sbSQL.Append("sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,sum(a.sale_amt+a.ret_amt) as sale_ramt ,sum(a.sale_namt+a.ret_namt) as sale_rnamt ,sum(a.tax_amt) as tax_amt,0 as v_sale_rqty,0 as v_sale_ramt,'0' as flag   ");
            sbSQL.Append(" from pos_t_daysum_item a left join bi_t_branch_info b on  left(a.branch_no,2)= b.branch_no  ");
            // sbWheresql is filled only on this path; the totals query for flag "0" reuses it.
            sbWheresql.AppendFormat(" where (a.sale_date  >= '{0}') ", SqlSafe(param.beginDate));
            sbWheresql.AppendFormat("And ( a.sale_date  <= '{0}') ", SqlSafe(param.endDate));
            // Unlike the item report, a branch code of any length is treated as a prefix: exact
            // match (or '*') when branch_type is "1", otherwise the branches returned by
            // fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")//总部
                {
                    sbWheresql.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                }
                else//区域经理
                {
                    sbWheresql.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                }
            }
            sbSQL.Append(sbWheresql.ToString());
            // Paging matches the item report: 20 rows per page, so pageIndex 2 returns rows 21 to
            // 40.
            sbSQL.AppendFormat("  GROUP by left(a.branch_no,2),b.branch_name )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            }
            DataTable dt = DbHelperSQL.QueryTable(sbSQL.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<MILELOR.Mobile.Model.QianTaiSaleTotReportResult> qianTaiSelList = JsonHelp.DataTableChangeList<QianTaiSaleTotReportResult>(dt);
                QianTaiSumResult<QianTaiSaleTotReportResult> resultList = new QianTaiSumResult<QianTaiSaleTotReportResult>();
                resultList.qianTaiSelList = qianTaiSelList;
                // Totals are computed only for page 1, from the same source that the rows came
                // from.
                if (param.pageIndex == 1)
                {
                    StringBuilder sbSum = new StringBuilder();
                    sbSum.Append(" select count(rowNum) as page_count,ISNULL(sum(v_sale_rqty),0) as v_sale_rqty,ISNULL(sum(v_sale_ramt),0) as v_sale_ramt,ISNULL(sum(sale_qty),0) as sale_qty, ");
                    sbSum.Append(" ISNULL(sum(sale_amount),0) as sale_amount,ISNULL(sum(sour_namt),0) as sour_namt,ISNULL(sum(sale_amt),0) as sale_amt,ISNULL(sum(sale_namt),0) as sale_namt, ");
                    sbSum.Append(" ISNULL(sum(give_qty),0) as give_qty,ISNULL(sum(ret_qty),0) as ret_qty,ISNULL(sum(ret_amt),0) as ret_amt,ISNULL(sum(ret_namt),0) as ret_namt,  ");
                    sbSum.Append(" ISNULL(sum(sale_rqty),0) as sale_rqty,ISNULL(sum(sale_ramt),0) as sale_ramt,ISNULL(sum(sale_rnamt),0) as sale_rnamt,ISNULL(sum(tax_amt),0) as tax_amt  from (  ");
                    // page_count is the number of branch rows: every row of the temp table for
                    // flag "1", every grouped prefix for flag "0".
                    if (flag == "1")
                    {
                    // For flag "1" the totals run over the whole temp table without filtering,
                    // matching the unfiltered row query.
                    sbSum.Append(" select  ROW_NUMBER() Over(order by a.branch_no) as rowNum,a.v_sale_rqty,a.v_sale_ramt,a.sale_qty,a.sale_amount,a.sour_namt,a.sale_amt,");
                    sbSum.Append(" a.sale_namt,a.give_qty,a.ret_qty,a.ret_amt,a.ret_namt,a.sale_rqty,a.sale_ramt,a.sale_rnamt,a.tax_amt ");
                    sbSum.Append(" from tmp_pos_dwr_total_branch a   )aa ");
                    }else{
                    sbSum.Append(" select  ROW_NUMBER() Over(order by left(a.branch_no,2)) as rowNum,sum(a.sale_qty) as sale_qty,sum(a.sour_amt) as sale_amount, ");
                    sbSum.Append("sum(a.sour_namt) as sour_namt,sum(a.sale_amt) as sale_amt,sum(a.sale_namt) as sale_namt,sum(a.give_qty) as give_qty,sum(a.ret_qty) as ret_qty,sum(a.ret_amt) as ret_amt,sum(a.ret_namt) as ret_namt,  ");
                    // sum(0) keeps the virtual columns present and numeric so that the outer
                    // ISNULL(sum(…)) yields 0.
                    sbSum.Append("sum(a.sale_qty+a.ret_qty+a.give_qty) as sale_rqty,sum(a.sale_amt+a.ret_amt) as sale_ramt ,sum(a.sale_namt+a.ret_namt) as sale_rnamt ,sum(a.tax_amt) as tax_amt,sum(0) as v_sale_rqty,sum(0) as v_sale_ramt   ");
                    sbSum.Append(" from pos_t_daysum_item a   ");
                    sbSum.Append(sbWheresql.ToString());
                    sbSum.Append("  GROUP by left(a.branch_no,2) )aa ");
                    }
                    DataTable _dt = DbHelperSQL.QueryTable(sbSum.ToString());
                    if (_dt != null && _dt.Rows != null && _dt.Rows.Count > 0)
                    {
                        List<QianTaiSaleTotReportResult> qianTaiSel = JsonHelp.DataTableChangeList<QianTaiSaleTotReportResult>(_dt);
                        // The aggregate query returns a single row, and that row becomes the
                        // totals object.
                        resultList.qianTaiSel = qianTaiSel[0];
                    }
                }
                result.oResult = JsonHelp.ToString(resultList);
                result.errMsg = "成功";
            }
            // As in the item report, success is reported even when no rows matched; failure is
            // only returned for bad input or a procedure error.
            result.bResult = true;//成功
            return result;
        }
    }
}
