/*
 * Builds and runs paged SQL Server report queries over distribution in/out sheets, order sheets
 * and their item views, and returns each page as JSON inside a Result. Every report method follows
 * the same path: it rejects a param whose softid is not -3 and sets empty dates to today. It then
 * asks AddSQL for the paging head and ORDER BY tail, appends its own columns, FROM tables and a
 * WHERE built from optional filters, and logs and runs the query. Rows are mapped to a result
 * list, and on page 1 a second query wraps the same WHERE to get a row count and sums. The WHERE
 * text is shared by the page query and the totals query, so a filter added to sWhere changes both.
 * Filter values are spliced into the SQL as quoted literals after SqlSafe doubles their single
 * quotes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// Holds no fields, so every call builds its SQL from its param alone, and AddSQL and SqlSafe
    /// are the only shared pieces. The report methods override members of IAndroidLianSuoReport.
    /// Each returns a Result whose bResult is false only when the softid check rejects the request;
    /// every later return sets it true.
    /// </summary>
    public class BizAndroidLianSuoReport : IAndroidLianSuoReport
    {
         
        /// <summary>
        /// 根据入参得到限制SQL语句
        /// </summary>
        public string AddSQL(int pageIndex,int page_count, string ascSql, string ascSql1, string descSql, string descSql1,out string butSQL,out bool isSQL)
        {
            // AddSQL returns only the head of a SELECT and hands back the tail through butSQL. The
            // caller must append its column list, FROM and WHERE, then butSQL, in that order, or
            // the nested parentheses and the aliases aa and bb will not close. isSQL starts false
            // and becomes true only when the requested page lies past the last page; the return
            // value is then null and butSQL stays empty.
            isSQL = false;
            butSQL = string.Empty;
            StringBuilder sb = new StringBuilder();

            // Page 1 needs no nesting: the query is select top 100 ... ORDER BY ascSql. page_count
            // is not read on this path, so a first request works before the caller has any total
            // row count.
            if (pageIndex == 1)
            {
                sb.AppendFormat("  select top {0} ", 100);

                butSQL = " ORDER BY  " + ascSql;

            }
            else
            {

                // m is the page size used by the front-side branch. The tail-side branch reassigns
                // it to the size of the last page.
                int m = 100;
                // page_count is treated as the total number of rows, not pages. Integer division
                // plus the remainder check is a ceiling: 950 rows gives 950/100 = 9 with remainder
                // 50, so pageCount becomes 10, while exactly 900 rows gives 9.
                int pageCount = (int)(page_count / 100); //得到总页数
                if (page_count % 100 != 0)//有余数就+1
                {
                    pageCount++;
                }
                // Pages in the first half are read from the front. The query takes the first
                // pageIndex*100 rows ascending, keeps the last 100 of those by re-sorting
                // descending, and sorts them ascending again. With 950 rows and pageIndex 3,
                // pageCount/2 is 5, the inner query takes 300 rows, and rows 201–300 come back.
                // Because the division is integer, with 3 pages only page 1 counts as first half
                // (3/2 = 1), so page 2 goes to the tail-side branch.
                if (pageCount / 2 >= pageIndex)
                {
                    sb.AppendFormat("select * from ( select top {0} * from ( select top {1} ", m, pageIndex * 100);

                    // Each ordering comes in two versions. ascSql and descSql use the table
                    // aliases valid inside the innermost query. ascSql1 and descSql1 use bare
                    // column names, which are all the derived tables aa and bb expose. Any sort
                    // key must therefore also be in the caller's select list under that bare name.
                    butSQL = " ORDER BY  " + ascSql + " )aa order by " + descSql1 + " ) bb  order by " + ascSql1;
                }
                else if (pageCount - pageIndex < 0)
                {
                    // A page number beyond pageCount leaves nothing to fetch: with 950 rows,
                    // pageIndex 11 gives 10 - 11 < 0. A page_count of 0 also lands here for any
                    // pageIndex above 1, since pageCount is then 0. Callers test isSQL before
                    // using the null return.
                    isSQL = true;
                    return null;
                }
                else
                {
                    // Pages in the second half are counted from the end, so the inner query reads
                    // fewer rows than a front-side fetch would. m becomes the size of the last
                    // page: 950 rows gives 50, and 900 rows gives 100 rather than 0.
                    m = page_count % 100 == 0 ? 100 : page_count % 100;
                    // The inner query takes the last (pageCount - pageIndex)*100 + m rows in
                    // descending order, and the outer top 100 with ascending order keeps the
                    // lowest 100 of them. With 950 rows and pageIndex 8 that is 2*100 + 50 = 250
                    // rows (rows 701–950), of which rows 701–800 are returned. pageIndex 10 takes
                    // 0*100 + 50 = 50 rows, rows 901–950.
                    sb.AppendFormat("select top {0} * from ( select top {1} ", 100, (pageCount - pageIndex) * 100 + m);

                    // Only the derived table aa is opened in this branch, so butSQL closes one
                    // parenthesis. The front-side branch closes two, aa and bb.
                    butSQL = " ORDER BY " + descSql + " )aa order by  " + ascSql1;
                }
            }
            // In every branch the returned text ends right after a 'select top N ', so the first
            // column the caller appends goes straight into the innermost select.
            return UtilityHandler.ToStringEx(sb);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Each single quote is doubled so a value placed between the quotes of a T-SQL literal
            // stays one literal: O'Brien becomes O''Brien. Null passes through as null, and
            // AppendFormat renders a null argument as an empty string, which gives '' in the SQL.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Detail report with one row per detail line of approved ic_t_dist_inout masters whose
        /// trans_no is 'MI', paged by sheet_no, flow_id and item_subno. When its dates are empty
        /// the param object is changed in place, so the caller sees the filled-in values
        /// afterwards.
        /// </summary>
        public override Result SelLianSuoDetailReport_RuKu(LianSuoReportParam param)
        {
            Result result = new Result();
            result.bResult = false;

            // A null param, or any softid other than -3, is rejected with an error message before
            // any SQL is built.
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // The default covers the whole current day: begin at 00:00:00.000 and end at
                // 23:59:59.900, both compared as strings against c.oper_date. Only empty values
                // are replaced; a date supplied by the caller is used exactly as given.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }

            #region 分页SQL
            
            string butsql = "";
            bool issql = false;
            StringBuilder mainSQL = new StringBuilder();
            // The four sort strings must list the same keys in the same order. The prefixed forms
            // are used inside the innermost query, and the bare forms on the derived tables AddSQL
            // wraps around it.
            string ascsql = " c.sheet_no ASC,a.flow_id ASC,b.item_subno ASC ";
            string ascsql1 = " sheet_no ASC,flow_id ASC,item_subno ASC ";
            string descsql = " c.sheet_no desc,a.flow_id desc,b.item_subno desc ";
            string descsql1 = " sheet_no desc,flow_id desc,item_subno desc ";
            // AddSQL writes the select head into mainSQL and returns the ORDER BY tail in butsql.
            // That tail must be appended only after the WHERE clause.
            mainSQL.Append(AddSQL(param.pageIndex,param.page_count, ascsql, ascsql1, descsql, descsql1,out butsql,out issql));
            // A page past the end is reported as success with no oResult, and no query runs.
            if (issql == true)
            {
                result.bResult = true;
                result.errMsg = "成功，无数据";
                return result;
            }
            #endregion

            mainSQL.Append(" c.sheet_no,c.branch_no,c.d_branch_no,c.trans_no,c.oper_date,c.oper_id,c.order_status,a.chest_no,a.flow_id,");
            // Unit price is out_price divided by unit_factor, forced to 0 when unit_factor is 0 so
            // no division by zero happens. For out_price 24 and unit_factor 12 the price is 2.
            // With inout_qty 30, the sub_amount on the next line is then 60.
            mainSQL.Append(" a.barcode,a.sheet_sort,a.inout_qty, case a.unit_factor when 0 then 0 else a.out_price/a.unit_factor end as out_price, ");
            mainSQL.Append(" inout_qty*case a.unit_factor when 0 then 0 else a.out_price/a.unit_factor end as sub_amount,    ");
            mainSQL.Append(" b.item_subno,b.item_name,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area ");
            mainSQL.Append(" FROM ic_t_dist_inout_detail a, view_item_info b,ic_t_dist_inout_master c ");
            // sWhere is kept apart from mainSQL because the same text is appended to both the page
            // query and the page-1 totals query. Both queries must therefore use the same FROM
            // aliases a, b and c.
            StringBuilder sWhere = new StringBuilder();
            // The joins sit in the WHERE: detail to item view by item_no, and detail to master by
            // sheet_no. Only masters with trans_no 'MI' and approve_flag '1' are read.
            sWhere.Append(" where a.item_no=b.item_no and a.sheet_no=c.sheet_no and (c.trans_no= 'MI') AND (c.approve_flag = '1')  ");
            #region  查询条件
            //机构
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // branch_type '1' compares the first two characters of c.branch_no with the given
                // code, or with '*'. Any other branch_type compares them with the branch_no values
                // returned by fn_branch_area for the given code. For '01' with type '1' the test
                // is left(c.branch_no,2) in ('01','*').
                if (param.branch_type == "1")
                {
                    sWhere.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    sWhere.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                // A code longer than two characters is matched against the whole d_branch_no (or
                // '*'). Codes of one or two characters fall through to the two-character prefix
                // rules. For '0103' the test is c.d_branch_no in ('0103','*').
                if (param.d_branch_no.Length > 2)
                {
                    sWhere.AppendFormat(" and  c.d_branch_no in('{0}','*')", SqlSafe(param.d_branch_no));
                }
                else
                {
                    if (param.d_branch_type == "1")
                    {
                        sWhere.AppendFormat(" and  left(c.d_branch_no,2) in('{0}','*')", SqlSafe(param.d_branch_no));
                    }
                    else
                    {
                        sWhere.AppendFormat(" and  left(c.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.d_branch_no));
                    }
                }
            }
            //日期
            sWhere.AppendFormat("And (c.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            // Together with the test above, both date bounds are inclusive and are always applied,
            // using today's range when the caller gave none. With the default end, times after
            // 23:59:59.900 fall outside the range.
            sWhere.AppendFormat("And (c.oper_date <= '{0}') ", SqlSafe(param.endDate));
            //商品编号，助记符
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // sech_key matches any item whose item_no, item_barcode, item_subno or barcode in
                // view_item_subno contains the key anywhere; the same value fills all four {0}
                // slots. The match is on b.item_no, so an item found through any one of its codes
                // brings in all of its detail rows.
                sWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            //商品名称
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                // item_name is a contains-match on either the name or the subname in the item
                // view.
                sWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //编号
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                // flow_no is a contains-match on the sheet number, so '0001' selects every sheet
                // whose number has 0001 anywhere in it.
                sWhere.AppendFormat(" And ( c.sheet_no like '%{0}%') ", SqlSafe(param.flow_no));
            }
            //类别
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // clsno_type '1' selects exactly the one class code given. Any other value selects
                // every class in bi_t_item_cls whose code starts with the given code and whose
                // item_flag is '0', so '01' means like '01%'.
                if (param.clsno_type == "1")
                {
                    sWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                }
                else
                {
                    sWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }

            //品牌
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                // item_brand is a single code. The value sits inside one quoted literal, so a
                // comma-separated list is compared as one string.
                sWhere.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlSafe(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                // oper_id is an exact match on the master's operator.
                sWhere.AppendFormat(" and c.oper_id = '{0}'", SqlSafe(param.oper_id));
            }
            #endregion
            // The order of assembly matters: select head and columns, FROM, WHERE, and then
            // butsql, which carries the ORDER BY and the closing parentheses from AddSQL.
            mainSQL.Append(UtilityHandler.ToStringEx(sWhere));
            mainSQL.Append(butsql);

            // The complete SQL text, including every filter value, goes to the debug log before it
            // runs.
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "配送入库明细：" + UtilityHandler.ToStringEx(mainSQL));
            //执行SQL查询
            DataTable ds = DbHelperSQL.QueryTable(mainSQL.ToString());

            // When the table is null or has no rows, the mapping is skipped. The method still sets
            // bResult true but does not assign oResult or errMsg.
            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {

                // The rows of this page are converted by JsonHelp into a list of the result type
                // and become qianTaiSelList.
                List<LianSuoDetailReportResult> dt = JsonHelp.DataTableChangeList<LianSuoDetailReportResult>(ds);

                //返回数据结果集
                QianTaiSumResult<LianSuoDetailReportResult> r = new QianTaiSumResult<LianSuoDetailReportResult>();
                r.qianTaiSelList = dt;
                // Totals are computed only for page 1, and only when that page has rows. The
                // totals and the row count therefore reach the caller only with the first page.
                if (param.pageIndex == 1)
                {
                    #region 获取合计
                    StringBuilder sb = new StringBuilder();
                    // The totals query wraps the same FROM and WHERE without paging. count(rowNum)
                    // counts every matching detail row, which is the row total AddSQL expects as
                    // page_count, and ISNULL turns an empty sum into 0. sub_amount is recomputed
                    // with the same zero-guarded unit price as the page query, so the sums agree
                    // with the rows.
                    sb.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    sb.Append("ISNULL(sum(sub_amount),0) as sub_amount  from ( select 1 as rowNum,a.inout_qty,");
                    sb.Append(" inout_qty*case a.unit_factor when 0 then 0 else a.out_price/a.unit_factor end as sub_amount ");
                    sb.Append(" from  ic_t_dist_inout_detail a, view_item_info b,ic_t_dist_inout_master c ");
                    // sWhere is reused verbatim, so the totals always cover the same filters as
                    // the page.
                    sb.Append(UtilityHandler.ToStringEx(sWhere));
                    sb.AppendFormat("  )aa");

                    //执行SQL查询
                    DataTable ds_sum = DbHelperSQL.QueryTable(sb.ToString());
                    if (ds_sum != null && ds_sum.Rows != null && ds_sum.Rows.Count > 0)
                    {
                        List<LianSuoDetailReportResult> dt_sum = JsonHelp.DataTableChangeList<LianSuoDetailReportResult>(ds_sum);
                        // The aggregate query returns a single row, which is taken from index 0
                        // into qianTaiSel.
                        r.qianTaiSel = dt_sum[0];
                    }
                    #endregion
                }
                // The whole QianTaiSumResult, page rows plus any totals, is serialized to a JSON
                // string in oResult.
                result.oResult = JsonHelp.ToString<QianTaiSumResult<LianSuoDetailReportResult>>(r);
                result.errMsg = "成功";
            }
            // This is reached for both a filled page and an empty one, so bResult true alone does
            // not mean rows were found.
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// Same flow as the 'MI' detail report, for approved masters with trans_no 'MO'. It adds
        /// real_qty and the gap between issued and real quantity. The sort keys here carry no ASC
        /// keyword, which SQL Server reads as ascending.
        /// </summary>
        public override Result SelLianSuoDetailReport_ChuKu(LianSuoReportParam param)
        {
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -3)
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

            #region 分页SQL
            
            string butsql = "";
            bool issql = false;
            StringBuilder mainSQL = new StringBuilder();
            string ascsql = " c.sheet_no,a.flow_id,b.item_subno ";
            string ascsql1 = " sheet_no,flow_id,item_subno ";
            string descsql = " c.sheet_no desc,a.flow_id desc,b.item_subno desc ";
            string descsql1 = " sheet_no desc,flow_id desc,item_subno desc ";
            mainSQL.Append(AddSQL(param.pageIndex,param.page_count, ascsql, ascsql1, descsql, descsql1, out butsql, out issql));
            if (issql == true)
            {
                result.bResult = true;
                result.errMsg = "成功，无数据";
                return result;
            }
            #endregion

            mainSQL.Append(" c.sheet_no,c.branch_no,c.d_branch_no,c.trans_no,c.oper_date,c.oper_id,c.order_status,a.chest_no,a.flow_id,a.voucher_no,a.inout_qty as inout_qty,a.real_qty,  ");
            mainSQL.Append(" case a.unit_factor when 0 then 0 else a.out_price/a.unit_factor end as out_price,inout_qty * case a.unit_factor when 0 then 0 else a.out_price/a.unit_factor end as sub_amount,  ");
            // minus_qty is inout_qty - real_qty, and minus_amt prices that gap with the
            // zero-guarded unit price. inout_qty 10 and real_qty 8 at out_price 24 and unit_factor
            // 12 give a minus_qty of 2 and a minus_amt of 4.
            mainSQL.Append(" inout_qty - real_qty as minus_qty,(inout_qty - real_qty)*case a.unit_factor when 0 then 0 else a.out_price/a.unit_factor end as minus_amt,  ");
            mainSQL.Append(" a.barcode,a.sheet_sort,b.item_subno,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_barcode,a.item_no   ");
            mainSQL.Append(" FROM ic_t_dist_inout_detail a,view_item_info b ,ic_t_dist_inout_master c ");
            StringBuilder sWhere = new StringBuilder();
            sWhere.Append(" where a.item_no =b.item_no and a.sheet_no=c.sheet_no and c.trans_no= 'MO' AND c.approve_flag = '1'  ");
            #region  查询条件
          
            //机构
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Here the length check is on branch_no. A code longer than two characters is
                // matched exactly against c.branch_no, and shorter codes go through branch_type.
                // d_branch_no below has no length check and always uses the two-character prefix
                // rules.
                if (param.branch_no.Length > 2)
                {
                    sWhere.AppendFormat(" and  c.branch_no in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sWhere.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        sWhere.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    sWhere.AppendFormat(" and  left(c.d_branch_no,2) in('{0}','*')", SqlSafe(param.d_branch_no));
                }
                else
                {
                    sWhere.AppendFormat(" and  left(c.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.d_branch_no));
                }
            }

            //日期
            sWhere.AppendFormat("And (c.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            sWhere.AppendFormat("And (c.oper_date <= '{0}') ", SqlSafe(param.endDate));

            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            //商品名称
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //编号
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                sWhere.AppendFormat(" And ( c.sheet_no like '%{0}%') ", SqlSafe(param.flow_no));
            }
            //类别
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                }
                else
                {
                    sWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }

            //品牌
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                sWhere.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlSafe(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sWhere.AppendFormat(" and c.oper_id = '{0}'", SqlSafe(param.oper_id));
            }
            #endregion
            mainSQL.Append(UtilityHandler.ToStringEx(sWhere));
            mainSQL.Append(butsql);
            
            
            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "配送出库明细：" + UtilityHandler.ToStringEx(mainSQL));
            //执行SQL查询
            DataTable ds = DbHelperSQL.QueryTable(mainSQL.ToString());

            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {

                List<LianSuoDetailReportResult> dt = JsonHelp.DataTableChangeList<LianSuoDetailReportResult>(ds);

                //返回数据结果集
                QianTaiSumResult<LianSuoDetailReportResult> r = new QianTaiSumResult<LianSuoDetailReportResult>();
                r.qianTaiSelList = dt;
                if (param.pageIndex == 1)
                {
                    #region 获取合计
                    StringBuilder sb = new StringBuilder();
                     // The totals sum the same derived columns as the page query, including
                     // real_qty, minus_qty and minus_amt, so the page-1 summary has a figure for
                     // each numeric column of the report.
                     sb.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,ISNULL(sum(sub_amount),0) as sub_amount,");
                    sb.Append("ISNULL(sum(minus_qty),0) as minus_qty,ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(minus_amt),0) as minus_amt  from ( ");
                     sb.Append(" select 1 as rowNum,");
                     sb.Append(" a.inout_qty,inout_qty * case a.unit_factor when 0 then 0 else a.out_price/a.unit_factor end as sub_amount,inout_qty - real_qty as minus_qty,");
                     sb.Append(" a.real_qty,(inout_qty - real_qty)*case a.unit_factor when 0 then 0 else a.out_price/a.unit_factor end as minus_amt ");
                     sb.Append(" from ic_t_dist_inout_detail a,view_item_info b ,ic_t_dist_inout_master c  ");
                     sb.Append(UtilityHandler.ToStringEx(sWhere));
                     sb.AppendFormat("  )aa");
                    //执行SQL查询
                    DataTable ds_sum = DbHelperSQL.QueryTable(sb.ToString());
                    if (ds_sum != null && ds_sum.Rows != null && ds_sum.Rows.Count > 0)
                    {
                        List<LianSuoDetailReportResult> dt_sum = JsonHelp.DataTableChangeList<LianSuoDetailReportResult>(ds_sum);
                        r.qianTaiSel = dt_sum[0];
                    }
                    #endregion
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<LianSuoDetailReportResult>>(r);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// Summary of approved 'MI' lines grouped per item, per branch pair (branch_no,
        /// d_branch_no) and per chest_no, with summed quantity and money. Because the query is
        /// grouped, paging and page_count count groups rather than detail lines.
        /// </summary>
        public override Result SelLianSuoRukuSumReport_Item(LianSuoReportParam param)
        {
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -3)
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

            #region 分页SQL
            
            string butsql = "";
            bool issql = false;
            StringBuilder mainSQL = new StringBuilder();
            // Paging order is branch_no, d_branch_no, item_no. Each key also appears in the select
            // list, which the outer ORDER BY on the derived tables needs.
            string ascsql = " c.branch_no,c.d_branch_no,b.item_no ";
            string ascsql1 = " branch_no,d_branch_no,item_no   ";
            string descsql = " c.branch_no desc,c.d_branch_no desc,b.item_no desc ";
            string descsql1 = " branch_no desc,d_branch_no desc,item_no desc ";
            mainSQL.Append(AddSQL(param.pageIndex,param.page_count, ascsql, ascsql1, descsql, descsql1, out butsql, out issql));
            if (issql == true)
            {
                result.bResult = true;
                result.errMsg = "成功，无数据";
                return result;
            }
            #endregion

            // out_money sums inout_qty * out_price / unit_factor per line, with 0 for lines whose
            // unit_factor is 0. A line of 30 at 24/12 and a line of 10 at 6/1 give 60 + 60 = 120.
            mainSQL.Append(" sum(case a.unit_factor when 0 then 0 else a.inout_qty * out_price / a.unit_factor end) as out_money,");
            mainSQL.Append(" sum(a.inout_qty) as inout_qty,b.item_subno,b.item_name,b.item_clsno,b.item_brand,b.item_brandname,");
            mainSQL.Append(" b.item_unit_no,b.item_size,b.item_product_area,b.item_barcode,b.item_no,c.branch_no,c.d_branch_no,a.chest_no ");
            mainSQL.Append(" From ic_t_dist_inout_detail a,view_item_info b ,ic_t_dist_inout_master c ");
            StringBuilder sWhere = new StringBuilder();
            sWhere.Append(" where a.item_no= b.item_no and a.sheet_no=c.sheet_no AND c.trans_no='MI' And c.approve_flag='1' ");
            #region  查询条件
            
            //机构
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    sWhere.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    sWhere.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_no.Length > 2)
                {
                    sWhere.AppendFormat(" and  c.d_branch_no in('{0}','*')", SqlSafe(param.d_branch_no));
                }
                else
                {
                    if (param.d_branch_type == "1")
                    {
                        sWhere.AppendFormat(" and  left(c.d_branch_no,2) in('{0}','*')", SqlSafe(param.d_branch_no));
                    }
                    else
                    {
                        sWhere.AppendFormat(" and  left(c.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.d_branch_no));
                    }
                }
            }

            //日期
            sWhere.AppendFormat("And (c.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            sWhere.AppendFormat("And (c.oper_date <= '{0}') ", SqlSafe(param.endDate));
            //商品编号，助记符
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            //商品名称
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //类别
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                }
                else
                {
                    sWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            #endregion
            // GROUP BY is appended to sWhere rather than mainSQL, so the totals query groups the
            // same way. item_subname and item_sup_no are grouped on but not selected, so two
            // output rows that look identical can come from different values of those columns.
            sWhere.Append(" Group By b.item_subno,b.item_no,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size, ");
            sWhere.Append(" b.item_product_area, b.item_sup_no,b.item_barcode,c.branch_no,c.d_branch_no,a.chest_no ");
            mainSQL.Append(UtilityHandler.ToStringEx(sWhere));
            mainSQL.Append(butsql);

            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁入库报表-按商品总报表：" + UtilityHandler.ToStringEx(mainSQL));
            //执行SQL查询
            DataTable ds = DbHelperSQL.QueryTable(mainSQL.ToString());

            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {

                List<LianSuoSumReportResult> dt = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(ds);

                //返回数据结果集
                QianTaiSumResult<LianSuoSumReportResult> r = new QianTaiSumResult<LianSuoSumReportResult>();
                r.qianTaiSelList = dt;
                if (param.pageIndex == 1)
                {
                    #region 获取合计
                    StringBuilder sb = new StringBuilder();
                    // Because sWhere ends in GROUP BY, the inner query yields one row per group
                    // and count(rowNum) counts groups. The outer ISNULL(sum(...)) adds the
                    // per-group sums into grand totals. The count equals the number of rows the
                    // paged query can return, which is what AddSQL needs as page_count.
                    sb.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    sb.Append("ISNULL(sum(out_money),0) as out_money  from ( ");
                    sb.Append("select  1 as rowNum,sum(a.inout_qty) as inout_qty,");
                    sb.Append(" sum(case a.unit_factor when 0 then 0 else a.inout_qty * out_price / a.unit_factor end) as out_money ");
                    sb.Append(" From ic_t_dist_inout_detail a,view_item_info b ,ic_t_dist_inout_master c ");
                    sb.Append(UtilityHandler.ToStringEx(sWhere));
                    sb.AppendFormat("  )aa");

                    //执行SQL查询
                    DataTable ds_sum = DbHelperSQL.QueryTable(sb.ToString());
                    if (ds_sum != null && ds_sum.Rows != null && ds_sum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> dt_sum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(ds_sum);
                        r.qianTaiSel = dt_sum[0];
                    }
                    #endregion
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<LianSuoSumReportResult>>(r);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// Class summary of approved 'MI' lines. Each item is rolled up to the class code of the
        /// chosen grade in view_item_clsno_info and then grouped per branch pair and class.
        /// </summary>
        public override Result SelLianSuoRukuSumReport_Cls(LianSuoReportParam param)
        {
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -3)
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

            #region 分页SQL
            
            string butsql = "";
            bool issql = false;
            StringBuilder mainSQL = new StringBuilder();
            // These sort keys use d.item_clsno, the rolled-up class, not the item's own class
            // code.
            string ascsql = " c.branch_no,c.d_branch_no,d.item_clsno ";
            string ascsql1 = " branch_no,d_branch_no,item_clsno  ";
            string descsql = " c.branch_no desc,c.d_branch_no desc,d.item_clsno desc ";
            string descsql1 = " branch_no desc,d_branch_no desc,item_clsno desc  ";
            mainSQL.Append(AddSQL(param.pageIndex,param.page_count, ascsql, ascsql1, descsql, descsql1, out butsql, out issql));
            if (issql == true)
            {
                result.bResult = true;
                result.errMsg = "成功，无数据";
                return result;
            }
            #endregion
            mainSQL.Append(" sum(a.inout_qty) as inout_qty,sum(case a.unit_factor when 0 then 0 else a.inout_qty * out_price / a.unit_factor end) as out_money, ");
            mainSQL.Append(" c.branch_no,c.d_branch_no,d.item_clsno as item_clsno, d.item_clsname");
            mainSQL.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c,view_item_clsno_info d ");
            StringBuilder sWhere = new StringBuilder();
            sWhere.Append(" where a.item_no = b.item_no and a.sheet_no = c.sheet_no AND c.trans_no = 'MI' And c.approve_flag = '1'   ");
            #region  查询条件
            
            //机构
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    sWhere.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    sWhere.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_no.Length > 2)
                {
                    sWhere.AppendFormat(" and c.d_branch_no in('{0}','*')", SqlSafe(param.d_branch_no));
                }
                else
                {
                    if (param.d_branch_type == "1")
                    {
                        sWhere.AppendFormat(" and left(c.d_branch_no,2) in('{0}','*')", SqlSafe(param.d_branch_no));
                    }
                    else
                    {
                        sWhere.AppendFormat(" and left(c.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.d_branch_no));
                    }
                }
            }

            //日期
            sWhere.AppendFormat("And (c.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            sWhere.AppendFormat("And (c.oper_date <= '{0}') ", SqlSafe(param.endDate));

            // cls_grade 0 is treated as 1, and the value is written back into param. Each grade
            // spans two characters of the class code.
            param.cls_grade = param.cls_grade == 0 ? 1 : param.cls_grade;
            // The item's class code is cut to cls_grade*2 characters and joined to d.item_clsno.
            // With cls_grade 2 the length is 4, so item class 010203 maps to class 0102. Item
            // classes shorter than 4 characters are dropped unless the code is '00'. The number is
            // formatted inside quotes and turned back into a number with convert(int, ...).
            sWhere.AppendFormat(" and left(b.item_clsno,convert(int,'{0}')) = d.item_clsno and (len(b.item_clsno) >= convert(int,'{0}') or b.item_clsno='00')", param.cls_grade * 2);
            //类别
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {

                if (param.clsno_type == "1")
                {
                    // Here the class filter applies to the rolled-up d.item_clsno. The prefix
                    // branch accepts every flagged class whose code starts with the given code.
                    sWhere.AppendFormat(" And (d.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                }
                else
                {
                    sWhere.AppendFormat(" And d.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            #endregion
            // Grouping by class code and name gives one row per branch pair and class.
            sWhere.Append(" Group By c.branch_no,c.d_branch_no,d.item_clsno,d.item_clsname ");
            mainSQL.Append(UtilityHandler.ToStringEx(sWhere));
            mainSQL.Append(butsql);

            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁入库报表-按类别汇总报表：" + UtilityHandler.ToStringEx(mainSQL));
            //执行SQL查询
            DataTable ds = DbHelperSQL.QueryTable(mainSQL.ToString());

            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {

                List<LianSuoSumReportResult> dt = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(ds);

                //返回数据结果集
                QianTaiSumResult<LianSuoSumReportResult> r = new QianTaiSumResult<LianSuoSumReportResult>();
                r.qianTaiSelList = dt;
                if (param.pageIndex == 1)
                {
                    #region 获取合计
                    StringBuilder sb = new StringBuilder();
                    sb.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    sb.Append("ISNULL(sum(out_money),0) as out_money from ( ");
                    // In the totals, out_money is summed from the stored a.sub_amount column.
                    sb.Append("select 1 as rowNum,sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money ");
                    sb.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c,view_item_clsno_info d  ");
                    sb.Append(UtilityHandler.ToStringEx(sWhere));
                    sb.AppendFormat("  )aa");
                    //执行SQL查询
                    DataTable ds_sum = DbHelperSQL.QueryTable(sb.ToString());
                    if (ds_sum != null && ds_sum.Rows != null && ds_sum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> dt_sum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(ds_sum);
                        r.qianTaiSel = dt_sum[0];
                    }
                    #endregion
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<LianSuoSumReportResult>>(r);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }



        /// <summary>
        /// Per-item summary of approved 'MO' lines, grouped per item, branch pair and chest_no,
        /// with issued and real quantities and their difference.
        /// </summary>
        public override Result SelLianSuoChuKuSumReport_Item(LianSuoReportParam param)
        {
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -3)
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

            #region 分页SQL
            
            string butsql = "";
            bool issql = false;
            StringBuilder mainSQL = new StringBuilder();
            string ascsql = " c.branch_no,c.d_branch_no,b.item_no ";
            string ascsql1 = " branch_no,d_branch_no,item_no  ";
            string descsql = " c.branch_no desc,c.d_branch_no desc,b.item_no desc ";
            string descsql1 = " branch_no desc,d_branch_no desc,item_no desc ";
            mainSQL.Append(AddSQL(param.pageIndex,param.page_count, ascsql, ascsql1, descsql, descsql1, out butsql, out issql));
            if (issql == true)
            {
                result.bResult = true;
                result.errMsg = "成功，无数据";
                return result;
            }
            #endregion
            mainSQL.Append(" sum(case a.unit_factor when 0 then 0 else a.inout_qty * a.out_price / a.unit_factor end) as out_money,");
            // minus_qty here is real_qty - inout_qty: inout_qty 10 and real_qty 8 give -2.
            // minus_amt prices it with the zero-guarded unit price, which gives -4 at 24/12.
            mainSQL.Append(" sum(a.inout_qty) as inout_qty,sum(a.real_qty) as real_qty,sum(a.real_qty-a.inout_qty) as minus_qty, ");
            mainSQL.Append(" sum((a.real_qty-a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price/a.unit_factor end) as minus_amt,");
            mainSQL.Append(" b.item_subno,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,");
            mainSQL.Append(" b.item_unit_no,b.item_size,b.item_product_area,b.item_barcode,b.item_no,c.branch_no,c.d_branch_no,a.chest_no  ");
            mainSQL.Append(" From ic_t_dist_inout_detail a,view_item_info b ,ic_t_dist_inout_master c ");
            StringBuilder sWhere = new StringBuilder();
            sWhere.Append(" where a.item_no= b.item_no and a.sheet_no=c.sheet_no AND c.trans_no='MO' And c.approve_flag='1'  ");
            #region  查询条件
           
            //机构
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // A branch code longer than two characters is an exact match on c.branch_no.
                // Shorter codes use branch_type to choose either a prefix match or the
                // fn_branch_area list.
                if (param.branch_no.Length > 2)
                {
                    sWhere.AppendFormat(" and  c.branch_no in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sWhere.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        sWhere.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    sWhere.AppendFormat(" and  left(c.d_branch_no,2) in('{0}','*')", SqlSafe(param.d_branch_no));
                }
                else
                {
                    sWhere.AppendFormat(" and  left(c.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.d_branch_no));
                }
            }

            //日期
            sWhere.AppendFormat("And (c.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            sWhere.AppendFormat("And (c.oper_date <= '{0}') ", SqlSafe(param.endDate));
            //商品编号，助记符
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            //商品名称
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //类别
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                }
                else
                {
                    sWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            #endregion
            // The grouping list holds every non-aggregated select column plus item_subname, which
            // is grouped on but not returned.
            sWhere.Append(" Group By b.item_subno,b.item_no,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname, ");
            sWhere.Append(" b.item_unit_no,b.item_size,b.item_product_area,b.item_barcode,c.branch_no,c.d_branch_no,a.chest_no ");
            mainSQL.Append(UtilityHandler.ToStringEx(sWhere));
            mainSQL.Append(butsql);

            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁出库报表-按商品总报表：" + UtilityHandler.ToStringEx(mainSQL));
            //执行SQL查询
            DataTable ds = DbHelperSQL.QueryTable(mainSQL.ToString());

            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {

                List<LianSuoSumReportResult> dt = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(ds);

                //返回数据结果集
                QianTaiSumResult<LianSuoSumReportResult> r = new QianTaiSumResult<LianSuoSumReportResult>();
                r.qianTaiSelList = dt;
                if (param.pageIndex == 1)
                {
                    #region 获取合计
                    StringBuilder sb = new StringBuilder();
                    // The totals reuse the grouped WHERE, so count(rowNum) is the number of groups
                    // and each sum adds up the per-group sums.
                    sb.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,ISNULL(sum(out_money),0) as out_money,");
                    sb.Append("ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(minus_qty),0) as minus_qty,ISNULL(sum(minus_amt),0) as minus_amt  ");
                    sb.Append(" from ( select 1 as rowNum, ");
                    sb.Append(" sum(case a.unit_factor when 0 then 0 else a.inout_qty*a.out_price/a.unit_factor end) as out_money,");
                    sb.Append(" sum(a.inout_qty) as inout_qty,sum(a.real_qty) as real_qty,sum(a.real_qty-a.inout_qty) as minus_qty, ");
                    sb.Append(" sum((a.real_qty-a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price/a.unit_factor end) as minus_amt ");
                    sb.Append(" From ic_t_dist_inout_detail a,view_item_info b ,ic_t_dist_inout_master c ");
                    sb.Append(UtilityHandler.ToStringEx(sWhere));
                    sb.AppendFormat("  )aa");
                    //执行SQL查询
                    DataTable ds_sum = DbHelperSQL.QueryTable(sb.ToString());
                    if (ds_sum != null && ds_sum.Rows != null && ds_sum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> dt_sum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(ds_sum);
                        r.qianTaiSel = dt_sum[0];
                    }
                    #endregion
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<LianSuoSumReportResult>>(r);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// Class summary of approved 'MO' lines, rolled up to a class grade in view_item_clsno_info
        /// as in the 'MI' class report. It carries issued, real and difference figures per branch
        /// pair and class.
        /// </summary>
        public override Result SelLianSuoChuKuSumReport_Cls(LianSuoReportParam param)
        {
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -3)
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

            #region 分页SQL
            
            string butsql = "";
            bool issql = false;
            StringBuilder mainSQL = new StringBuilder();
            string ascsql = " c.branch_no,c.d_branch_no,d.item_clsno ";
            string ascsql1 = "  branch_no,d_branch_no,item_clsno  ";
            string descsql = " c.branch_no desc,c.d_branch_no desc,d.item_clsno desc ";
            string descsql1 = " branch_no desc,d_branch_no desc,item_clsno  desc  ";
            mainSQL.Append(AddSQL(param.pageIndex,param.page_count, ascsql, ascsql1, descsql, descsql1, out butsql, out issql));
            if (issql == true)
            {
                result.bResult = true;
                result.errMsg = "成功，无数据";
                return result;
            }
            #endregion
            mainSQL.Append(" sum(case a.unit_factor when 0 then 0 else a.inout_qty * a.out_price / a.unit_factor end) as out_money,");
            mainSQL.Append("sum(a.inout_qty) as inout_qty,sum(a.real_qty) as real_qty,sum(a.real_qty-a.inout_qty) as minus_qty, ");
            mainSQL.Append("sum((a.real_qty-a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt, ");
            mainSQL.Append("c.branch_no, c.d_branch_no,d.item_clsno as item_clsno,d.item_clsname ");
            mainSQL.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c,view_item_clsno_info d ");
            StringBuilder sWhere = new StringBuilder();
            sWhere.Append(" where a.item_no=b.item_no and a.sheet_no=c.sheet_no AND c.trans_no='MO' And c.approve_flag='1' ");
            #region  查询条件
            //机构
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    sWhere.AppendFormat(" and  c.branch_no in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sWhere.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        sWhere.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    sWhere.AppendFormat(" and left(c.d_branch_no,2) in('{0}','*')", SqlSafe(param.d_branch_no));
                }
                else
                {
                    sWhere.AppendFormat(" and left(c.d_branch_no,2) in(select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.d_branch_no));
                }
            }

            //日期
            sWhere.AppendFormat("And (c.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            sWhere.AppendFormat("And (c.oper_date <= '{0}') ", SqlSafe(param.endDate));

            // Same class roll-up as the 'MI' class report: grade 0 becomes 1 and is written back
            // to param. cls_grade 3 compares the first 6 characters of the item class with
            // d.item_clsno.
            param.cls_grade = param.cls_grade == 0 ? 1 : param.cls_grade;
            sWhere.AppendFormat(" and left(b.item_clsno,convert(int,'{0}')) = d.item_clsno and (len(b.item_clsno) >= convert(int,'{0}') or b.item_clsno='00')", param.cls_grade * 2);
            //类别
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {

                if (param.clsno_type == "1")
                {
                    sWhere.AppendFormat(" And (d.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                }
                else
                {
                    sWhere.AppendFormat(" And d.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            #endregion
            sWhere.Append(" Group By c.branch_no,c.d_branch_no,d.item_clsno,d.item_clsname ");
            mainSQL.Append(UtilityHandler.ToStringEx(sWhere));
            mainSQL.Append(butsql);

            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-按类别汇总报表：" + UtilityHandler.ToStringEx(mainSQL));
            //执行SQL查询
            DataTable ds = DbHelperSQL.QueryTable(mainSQL.ToString());

            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {

                List<LianSuoSumReportResult> dt = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(ds);

                //返回数据结果集
                QianTaiSumResult<LianSuoSumReportResult> r = new QianTaiSumResult<LianSuoSumReportResult>();
                r.qianTaiSelList = dt;
                if (param.pageIndex == 1)
                {
                    #region 获取合计
                    StringBuilder sb = new StringBuilder();
                    sb.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,ISNULL(sum(out_money),0) as out_money,");
                    sb.Append(" ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(minus_qty),0) as minus_qty,ISNULL(sum(minus_amt),0) as minus_amt from ( ");
                    sb.Append("select 1 as rowNum, ");
                    // In the totals, out_money is summed from the stored a.sub_amount column.
                    sb.Append("sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty-a.inout_qty) as minus_qty, ");
                    sb.Append(" sum((a.real_qty-a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt ");
                    sb.Append(" From  ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c,view_item_clsno_info d ");
                    sb.Append(UtilityHandler.ToStringEx(sWhere));
                    sb.AppendFormat("  )aa");
                    //执行SQL查询
                    DataTable ds_sum = DbHelperSQL.QueryTable(sb.ToString());
                    if (ds_sum != null && ds_sum.Rows != null && ds_sum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> dt_sum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(ds_sum);
                        r.qianTaiSel = dt_sum[0];
                    }
                    #endregion
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<LianSuoSumReportResult>>(r);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// Supplier summary of 'MO' rows from ic_v_out_union, joined to the supplier and item views
        /// and grouped per branch, destination branch, item and supplier. Quantity and money come
        /// from out_qty and out_amt of that view. The master d is joined to supply d_branch_no.
        /// </summary>
        public override Result SelLianSuoChuKuSumReport_Sup(LianSuoReportParam param)
        {
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -3)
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

            #region 分页SQL
            
            string butsql = "";
            bool issql = false;
            StringBuilder mainSQL = new StringBuilder();
            string ascsql = " a.branch_no,d.d_branch_no,c.supcust_no,b.item_subno ";
            // The bare key is sup_no because c.supcust_no is selected under the alias sup_no, and
            // the derived tables only know the alias.
            string ascsql1 = " branch_no,d_branch_no,sup_no,item_subno  ";
            string descsql = " a.branch_no desc,d.d_branch_no desc,c.supcust_no desc,b.item_subno desc ";
            string descsql1 = " branch_no desc,d_branch_no desc,sup_no desc,item_subno desc ";
            mainSQL.Append(AddSQL(param.pageIndex,param.page_count, ascsql, ascsql1, descsql, descsql1, out butsql, out issql));
            if (issql == true)
            {
                result.bResult = true;
                result.errMsg = "成功，无数据";
                return result;
            }

            #endregion

            mainSQL.Append(" sum(a.out_qty) as inout_qty,sum(a.out_amt) as out_money,a.branch_no,d.d_branch_no,b.item_subno,b.item_name, ");
            mainSQL.Append(" b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_sup_no, ");
            mainSQL.Append(" b.item_counter_code,b.item_barcode,b.item_no,c.supcust_no as sup_no,c.sup_name,c.sup_man,c.sup_addr,c.region_no, ");
            mainSQL.Append(" c.zip,c.sup_tel,c.sup_fax,c.sup_email ");
            mainSQL.Append(" From ic_v_out_union a,view_item_info b,view_sup_info c,ic_t_dist_inout_master d ");
            StringBuilder sWhere = new StringBuilder();
            // The base filter has no approve_flag test. Rows are limited by a.trans_no 'MO' and by
            // having a master in ic_t_dist_inout_master with the same sheet_no.
            sWhere.Append(" where a.item_no=b.item_no  and a.sup_no=c.supcust_no and a.trans_no = 'MO' and a.sheet_no = d.sheet_no ");
            #region  查询条件
            //机构
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    sWhere.AppendFormat(" and  a.branch_no in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sWhere.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        sWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    sWhere.AppendFormat(" and left(d.d_branch_no,2) in('{0}','*')", SqlSafe(param.d_branch_no));
                }
                else
                {
                    sWhere.AppendFormat(" and left(d.d_branch_no,2) in(select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.d_branch_no));
                }
            }

            //日期
            sWhere.AppendFormat("And (a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            // Both date bounds in this report test a.oper_date from the union view, not the
            // master's date.
            sWhere.AppendFormat("And (a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            //商品编号，助记符
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            //商品名称
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //类别
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                }
                else
                {
                    sWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            //产地
            if (!string.IsNullOrWhiteSpace(param.item_product_area))
            {
                // item_product_area is a contains-match. sup_no and item_brand below are exact
                // single-value matches.
                sWhere.AppendFormat(" And (b.item_product_area like '%{0}%') ", SqlSafe(param.item_product_area));
            }
            //供应商
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                sWhere.AppendFormat(" And ( c.supcust_no in('{0}')) ", SqlSafe(param.sup_no));
            }
            //品牌
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                sWhere.AppendFormat(" And (b.item_brand in('{0}')) ", SqlSafe(param.item_brand));
            }
            #endregion
            // Grouping includes every selected supplier and item column, plus item_subname, which
            // is not selected.
            sWhere.Append(" Group By a.branch_no,d.d_branch_no,b.item_no,b.item_subno,b.item_name,b.item_subname,b.item_clsno,b.item_brand, ");
            sWhere.Append("b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_sup_no,b.item_counter_code,b.item_barcode, ");
            sWhere.Append("c.supcust_no,c.sup_name,c.sup_man,c.sup_addr,c.region_no,c.zip,c.sup_tel,c.sup_fax,c.sup_email  ");
            mainSQL.Append(UtilityHandler.ToStringEx(sWhere));
            mainSQL.Append(butsql);

            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-按货商汇总报表：" + UtilityHandler.ToStringEx(mainSQL));
            //执行SQL查询
            DataTable ds = DbHelperSQL.QueryTable(mainSQL.ToString());

            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {

                List<LianSuoSumReportResult> dt = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(ds);

                //返回数据结果集
                QianTaiSumResult<LianSuoSumReportResult> r = new QianTaiSumResult<LianSuoSumReportResult>();
                r.qianTaiSelList = dt;
                if (param.pageIndex == 1)
                {
                    #region 获取合计
                    StringBuilder sb = new StringBuilder();
                    sb.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    sb.Append(" ISNULL(sum(out_money),0) as out_money from ( ");
                    // The totals sum the same out_qty and out_amt columns as the page rows, first
                    // per group and then across groups.
                    sb.Append("select 1 as rowNum,sum(a.out_qty) as inout_qty,sum(a.out_amt) as out_money ");
                    sb.Append(" From  ic_v_out_union a,view_item_info b,view_sup_info c,ic_t_dist_inout_master d  ");
                    sb.Append(UtilityHandler.ToStringEx(sWhere));
                    sb.AppendFormat("  )aa");
                    //执行SQL查询
                    DataTable ds_sum = DbHelperSQL.QueryTable(sb.ToString());
                    if (ds_sum != null && ds_sum.Rows != null && ds_sum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> dt_sum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(ds_sum);
                        r.qianTaiSel = dt_sum[0];
                    }
                    #endregion
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<LianSuoSumReportResult>>(r);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// Summary per destination branch of approved 'MO' lines: summed quantity per d_branch_no,
        /// item subno and name, with no money columns. Only the destination branch and the date
        /// range filter it.
        /// </summary>
        public override Result SelLianSuoChuKuSumReport_Jg(LianSuoReportParam param)
        {
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -3)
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

            #region 分页SQL
            
            string butsql = "";
            bool issql = false;
            StringBuilder mainSQL = new StringBuilder();
            string ascsql = " c.d_branch_no,b.item_subno ";
            string ascsql1 = " d_branch_no,item_subno  ";
            string descsql = " c.d_branch_no desc,b.item_subno desc ";
            string descsql1 = " d_branch_no desc,item_subno desc ";
            mainSQL.Append(AddSQL(param.pageIndex,param.page_count, ascsql, ascsql1, descsql, descsql1, out butsql, out issql));
            if (issql == true)
            {
                result.bResult = true;
                result.errMsg = "成功，无数据";
                return result;
            }

            #endregion

            mainSQL.Append(" sum(a.inout_qty) as inout_qty,b.item_subno,b.item_name,c.d_branch_no ");
            mainSQL.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c  ");
            StringBuilder sWhere = new StringBuilder();
            sWhere.Append(" where a.item_no = b.item_no and a.sheet_no = c.sheet_no  AND c.trans_no = 'MO' And c.approve_flag = '1'  ");
            #region  查询条件
         
            //机构
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                // d_branch_no is an exact match here, with no '*' alternative and no prefix rule.
                sWhere.AppendFormat(" and c.d_branch_no ='{0}' ", SqlSafe(param.d_branch_no));
            }
            //日期
            sWhere.AppendFormat("And (c.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            sWhere.AppendFormat("And (c.oper_date <= '{0}') ", SqlSafe(param.endDate));
            #endregion
            // Grouping includes item_subname, which is not selected, so two rows with the same
            // subno, name and branch can appear when their subnames differ.
            sWhere.Append(" Group By b.item_subno,b.item_name,b.item_subname,c.d_branch_no ");
            mainSQL.Append(UtilityHandler.ToStringEx(sWhere));
            mainSQL.Append(butsql);

            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-按机构汇总报表：" + UtilityHandler.ToStringEx(mainSQL));
            //执行SQL查询
            DataTable ds = DbHelperSQL.QueryTable(mainSQL.ToString());

            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {

                List<LianSuoSumReportResult> dt = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(ds);

                //返回数据结果集
                QianTaiSumResult<LianSuoSumReportResult> r = new QianTaiSumResult<LianSuoSumReportResult>();
                r.qianTaiSelList = dt;
                if (param.pageIndex == 1)
                {
                    #region 获取合计
                    StringBuilder sb = new StringBuilder();
                    // The totals here hold only the group count and the summed quantity.
                    sb.Append(" select count(rowNum) as page_count, ISNULL(sum(inout_qty),0) as inout_qty from ( ");
                    sb.Append("select 1 as rowNum, sum(a.inout_qty) as inout_qty ");
                    sb.Append(" From ic_t_dist_inout_detail a,view_item_info b,ic_t_dist_inout_master c ");
                    sb.Append(UtilityHandler.ToStringEx(sWhere));

                    sb.AppendFormat("  )aa");

                    //执行SQL查询
                    DataTable ds_sum = DbHelperSQL.QueryTable(sb.ToString());
                    if (ds_sum != null && ds_sum.Rows != null && ds_sum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> dt_sum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(ds_sum);
                        r.qianTaiSel = dt_sum[0];
                    }
                    #endregion
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<LianSuoSumReportResult>>(r);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// Salesperson summary of approved 'MO' lines, grouped per item, branch pair, chest_no and
        /// c.deal_man, with the person's oper_name from bi_t_people_info. Paging follows branch_no,
        /// d_branch_no and item_subno.
        /// </summary>
        public override Result SelLianSuoChuKuSumReport_Ywy(LianSuoReportParam param)
        {
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -3)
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

            #region 分页SQL
            
            string butsql = "";
            bool issql = false;
            StringBuilder mainSQL = new StringBuilder();
            string ascsql = " c.branch_no,c.d_branch_no,b.item_subno ";
            string ascsql1 = " branch_no,d_branch_no,item_subno  ";
            string descsql = " c.branch_no desc,c.d_branch_no desc,b.item_subno desc ";
            string descsql1 = " branch_no desc,d_branch_no desc,item_subno desc ";
            mainSQL.Append(AddSQL(param.pageIndex,param.page_count, ascsql, ascsql1, descsql, descsql1, out butsql, out issql));
            if (issql == true)
            {
                result.bResult = true;
                result.errMsg = "成功，无数据";
                return result;
            }

            #endregion

            // out_money is summed from a.sub_amount. minus_qty is real_qty - inout_qty, and
            // minus_amt prices it with the zero-guarded unit price.
            mainSQL.Append(" sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty - a.inout_qty) as minus_qty,");
            mainSQL.Append(" sum((a.real_qty - a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt, ");
            mainSQL.Append(" b.item_subno,b.item_name,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,");
            mainSQL.Append(" b.item_barcode,b.item_no,c.branch_no,c.d_branch_no,a.chest_no,c.deal_man,d.oper_name  ");
            mainSQL.Append(" From ic_t_dist_inout_detail a, view_item_info b,ic_t_dist_inout_master c ");
            // The outer join keeps lines whose deal_man has no matching person row, and oper_name
            // is then null. A person row joins only when its oper_status is '1' or null and its
            // is_yyy is null or one of the listed codes. This ANSI join follows comma joins, so
            // its ON clause binds to c and d alone.
            mainSQL.Append(" left outer join bi_t_people_info d on d.oper_id=c.deal_man and isnull(d.oper_status,'1')='1' and Isnull(d.is_yyy,'') in('','0','1','6','7') ");
            StringBuilder sWhere = new StringBuilder();
            sWhere.Append(" where a.item_no = b.item_no and a.sheet_no = c.sheet_no AND c.trans_no = 'MO'  And c.approve_flag = '1'  ");
            #region  查询条件
            // With item_display_flag '1' the test is always true because '1'='1', so items whose
            // display flag is '0' are included. Any other value, including empty, leaves only
            // b.item_display_flag<>'0', which also drops rows whose flag is null.
            if (!string.IsNullOrWhiteSpace(param.item_display_flag) && param.item_display_flag == "1")
            {
                sWhere.Append(" and (b.item_display_flag<>'0' or '1'='1') ");
            }
            else
            {
                sWhere.Append(" and (b.item_display_flag<>'0' or '0'='1') ");
            }
            //机构
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    sWhere.AppendFormat(" and  c.branch_no in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sWhere.AppendFormat(" and  left(c.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        sWhere.AppendFormat(" and  left(c.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    sWhere.AppendFormat(" and  left(c.d_branch_no,2) in('{0}','*')", SqlSafe(param.d_branch_no));
                }
                else
                {
                    sWhere.AppendFormat(" and  left(c.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.d_branch_no));
                }
            }

            //日期
            sWhere.AppendFormat("And (c.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            sWhere.AppendFormat("And (c.oper_date <= '{0}') ", SqlSafe(param.endDate));
            //商品编号，助记符
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            //商品名称
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //类别
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                }
                else
                {
                    sWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            //业务员
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                // deal_man is an exact single-value match on c.deal_man.
                sWhere.AppendFormat(" And c.deal_man in ('{0}') ", SqlSafe(param.deal_man));
            }
            #endregion
            // The group list ends with c.deal_man and d.oper_name, so each salesperson gets
            // separate rows per item and branch pair.
            sWhere.Append(" Group By b.item_subno,b.item_no,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,");
            sWhere.Append("  b.item_size,b.item_product_area,b.item_barcode,c.branch_no,c.d_branch_no,a.chest_no,c.deal_man,d.oper_name ");
            mainSQL.Append(UtilityHandler.ToStringEx(sWhere));
            mainSQL.Append(butsql);

            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁出库报表-按业务员总报表：" + UtilityHandler.ToStringEx(mainSQL));
            //执行SQL查询
            DataTable ds = DbHelperSQL.QueryTable(mainSQL.ToString());

            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {

                List<LianSuoSumReportResult> dt = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(ds);

                //返回数据结果集
                QianTaiSumResult<LianSuoSumReportResult> r = new QianTaiSumResult<LianSuoSumReportResult>();
                r.qianTaiSelList = dt;
                if (param.pageIndex == 1)
                {
                    #region 获取合计
                    StringBuilder sb = new StringBuilder();
                    sb.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,ISNULL(sum(out_money),0) as out_money,");
                    sb.Append("ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(minus_qty),0) as minus_qty,ISNULL(sum(minus_amt),0) as minus_amt from ( ");
                    sb.Append("select  1 as rowNum, ");
                    sb.Append(" sum(a.inout_qty) as inout_qty,sum(a.sub_amount) as out_money,sum(a.real_qty) as real_qty,sum(a.real_qty - a.inout_qty) as minus_qty,  ");
                    sb.Append("  sum((a.real_qty - a.inout_qty)*case a.unit_factor when 0 then 0 else a.out_price / a.unit_factor end) as minus_amt  ");
                    sb.Append(" From ic_t_dist_inout_detail a, view_item_info b , ic_t_dist_inout_master c ");
                    // The totals repeat the same outer join because the GROUP BY inside sWhere
                    // names d.oper_name.
                    sb.Append(" left outer join bi_t_people_info d on d.oper_id=c.deal_man and isnull(d.oper_status,'1')='1' and Isnull(d.is_yyy,'') in('','0','1','6','7') ");
                    sb.Append(UtilityHandler.ToStringEx(sWhere));
                    sb.AppendFormat("  )aa");
                    //执行SQL查询
                    DataTable ds_sum = DbHelperSQL.QueryTable(sb.ToString());
                    if (ds_sum != null && ds_sum.Rows != null && ds_sum.Rows.Count > 0)
                    {
                        List<LianSuoSumReportResult> dt_sum = JsonHelp.DataTableChangeList<LianSuoSumReportResult>(ds_sum);
                        r.qianTaiSel = dt_sum[0];
                    }
                    #endregion
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<LianSuoSumReportResult>>(r);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Detail report of approved order sheets (co_t_order_main and co_t_order_child, trans_no
        /// 'N'), one row per order line with its item data, paged by branch_no, sheet_no and
        /// item_subno.
        /// </summary>
        public override Result SelLianSuoYaoHuoDetailReport(LianSuoReportParam param)
        {
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -3)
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

            #region 分页SQL
            
            string butsql = "";
            bool issql = false;
            StringBuilder mainSQL = new StringBuilder();
            string ascsql = " a.branch_no,a.sheet_no,c.item_subno ";
            string ascsql1 = " branch_no,sheet_no,item_subno  ";
            string descsql = " a.branch_no desc,a.sheet_no desc,c.item_subno desc ";
            string descsql1 = " branch_no desc,sheet_no desc,item_subno desc ";
            mainSQL.Append(AddSQL(param.pageIndex,param.page_count, ascsql, ascsql1, descsql, descsql1, out butsql, out issql));
            if (issql == true)
            {
                result.bResult = true;
                result.errMsg = "成功，无数据";
                return result;
            }
            #endregion
            mainSQL.Append(" a.sheet_no,a.sup_no,a.order_man,a.oper_id,a.valid_date,a.oper_date,a.branch_no,a.memo,a.approve_man, ");
            mainSQL.Append(" c.item_barcode,c.item_subno,c.item_name,c.item_clsno,c.item_brand,c.item_brandname,c.item_size,c.item_product_area, ");
            // Quantities are divided by unit_factor, with a divisor of 1 when unit_factor is 0
            // instead of a zero result. order_qnty 48 with unit_factor 12 gives 4, and with
            // unit_factor 0 gives 48. out_qty below follows the same rule, while real_qty and
            // sub_amount are returned as stored.
            mainSQL.Append(" b.unit_no,b.order_qnty/case when b.unit_factor <> 0 then b.unit_factor else 1 end as order_qnty, ");
            mainSQL.Append(" b.item_no,b.sub_amount,b.real_qty,b.other1 as ms_other1,b.in_price, ");
            mainSQL.Append(" b.out_qty/case when b.unit_factor <> 0 then b.unit_factor else 1 end as out_qty ");
            mainSQL.Append(" FROM co_t_order_child b,view_item_info c,co_t_order_main  a ");
            StringBuilder sWhere = new StringBuilder();
            // This report applies only the branch, date, search key, item name, sheet number and
            // class filters. There is no destination branch, brand or operator filter.
            sWhere.Append(" where b.item_no = c.item_no AND a.sheet_no = b.sheet_no AND a.trans_no = 'N' and  a.approve_flag = '1'  ");
            #region  查询条件
            //机构
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    sWhere.AppendFormat(" and  a.branch_no in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sWhere.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        sWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }

            //日期
            sWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            sWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));

            //商品编号，助记符
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sWhere.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            //商品名称
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sWhere.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //编号
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                sWhere.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SqlSafe(param.flow_no));
            }
            //类别
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {

                if (param.clsno_type == "1")
                {
                    sWhere.AppendFormat(" And (c.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                }
                else
                {
                    sWhere.AppendFormat(" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            #endregion

            mainSQL.Append(UtilityHandler.ToStringEx(sWhere));
            mainSQL.Append(butsql);

            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "分店要货明细：" + UtilityHandler.ToStringEx(mainSQL));
            //执行SQL查询
            DataTable ds = DbHelperSQL.QueryTable(mainSQL.ToString());

            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {

                List<LianSuoYaoHuoDetailReportResult> dt = JsonHelp.DataTableChangeList<LianSuoYaoHuoDetailReportResult>(ds);

                //返回数据结果集
                QianTaiSumResult<LianSuoYaoHuoDetailReportResult> r = new QianTaiSumResult<LianSuoYaoHuoDetailReportResult>();
                r.qianTaiSelList = dt;
                if (param.pageIndex == 1)
                {
                    #region 获取合计
                    StringBuilder sb = new StringBuilder();
                    // The totals sum order_qnty and out_qty (both after the unit_factor division),
                    // sub_amount and real_qty over every matching line. count(rowNum) is the line
                    // count that later paging uses.
                    sb.Append(" select count(rowNum) as page_count,ISNULL(sum(order_qnty),0) as order_qnty,ISNULL(sum(sub_amount),0) as sub_amount");
                    sb.Append(" ,ISNULL(sum(real_qty),0) as real_qty,ISNULL(sum(out_qty),0) as out_qty from ( ");
                    sb.Append(" select  1 as rowNum,");
                    sb.Append(" b.order_qnty/case when b.unit_factor<> 0 then b.unit_factor else 1 end as order_qnty,b.sub_amount,");
                    sb.Append("b.real_qty,b.out_qty/case when b.unit_factor <> 0 then b.unit_factor else 1 end as out_qty ");
                    sb.Append(" from co_t_order_child b,view_item_info c,co_t_order_main  a ");
                    sb.Append(UtilityHandler.ToStringEx(sWhere));
                    sb.AppendFormat("  )aa");

                    //执行SQL查询
                    DataTable ds_sum = DbHelperSQL.QueryTable(sb.ToString());
                    if (ds_sum != null && ds_sum.Rows != null && ds_sum.Rows.Count > 0)
                    {
                        List<LianSuoYaoHuoDetailReportResult> dt_sum = JsonHelp.DataTableChangeList<LianSuoYaoHuoDetailReportResult>(ds_sum);
                        r.qianTaiSel = dt_sum[0];
                    }
                    #endregion
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<LianSuoYaoHuoDetailReportResult>>(r);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }



        /// <summary>
        /// Detail report of approved 'ZP' distribution sheets, one row per line ordered by sheet_no
        /// and flow_id. Quantities are converted by unit_factor, and each line carries a max_price.
        /// </summary>
        public override Result SelLianSuoZPDetailReport(LianSuoReportParam param)
        {
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -3)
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

            #region 分页SQL
            
            string butsql = "";
            bool issql = false;
            StringBuilder mainSQL = new StringBuilder();
            string ascsql = " a.sheet_no,b.flow_id ";
            string ascsql1 = " sheet_no,flow_id  ";
            string descsql = " a.sheet_no desc,b.flow_id desc ";
            string descsql1 = " sheet_no desc,flow_id desc ";
            mainSQL.Append(AddSQL(param.pageIndex,param.page_count, ascsql, ascsql1, descsql, descsql1, out butsql, out issql));
            if (issql == true)
            {
                result.bResult = true;
                result.errMsg = "成功，无数据";
                return result;
            }
            #endregion
            mainSQL.Append(" a.sheet_no, a.branch_no,a.d_branch_no,a.trans_no,a.voucher_no,a.oper_date,a.oper_id,a.deal_man, ");
            mainSQL.Append(" a.approve_man,a.other1 as ms_other1,a.other2 as ms_other2,a.other3 as ms_other3,b.flow_id,b.item_no,b.unit_no, ");
            // inout_qty and real_qty are divided by unit_factor, with a divisor of 1 when it is 0.
            // out_price and sub_amount are returned as stored.
            mainSQL.Append(" b.inout_qty /case when b.unit_factor <> 0 then b.unit_factor else 1 end as inout_qty,b.out_price,b.sub_amount, ");
            mainSQL.Append(" b.real_qty/case when b.unit_factor<> 0 then b.unit_factor else 1 end as real_qty,b.barcode, ");
            mainSQL.Append(" b.other1,b.voucher_no as d_voucher_no,c.item_subno,c.item_name,c.item_clsno,c.item_brand,c.item_size, ");
            // max_price is the highest in_prc recorded for the item in ic_t_fifo_in, or the item's
            // item_price when there is none (max over no rows is null), times the line's
            // unit_factor. A highest in_prc of 2.5 with unit_factor 12 gives 30; unit_factor 0
            // gives 0.
            mainSQL.Append(" max_price = (select Isnull(max(in_prc),c.item_price) * b.unit_factor from ic_t_fifo_in where item_no = b.item_no) ");
            mainSQL.Append(" FROM ic_t_dist_inout_master a,ic_t_dist_inout_detail b,view_item_info c   ");
            StringBuilder sWhere = new StringBuilder();
            // Here the master is alias a and the detail is b, so every filter below names a.* for
            // sheet fields and c.* for item fields.
            sWhere.Append(" where  b.item_no = c.item_no and a.sheet_no = b.sheet_no and a.trans_no = 'ZP'  and a.approve_flag = '1' ");
            #region  查询条件
            //机构
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    sWhere.AppendFormat(" and  a.branch_no in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        sWhere.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        sWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_no.Length > 2)
                {
                    sWhere.AppendFormat(" and  a.d_branch_no in('{0}','*')", SqlSafe(param.d_branch_no));
                }
                else
                {
                    if (param.d_branch_type == "1")
                    {
                        sWhere.AppendFormat(" and  left(a.d_branch_no,2) in('{0}','*')", SqlSafe(param.d_branch_no));
                    }
                    else
                    {
                        sWhere.AppendFormat(" and  left(a.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.d_branch_no));
                    }
                }
            }

            //日期
            sWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            sWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            //商品编号，助记符
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sWhere.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            //商品名称
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sWhere.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //编号
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                sWhere.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SqlSafe(param.flow_no));
            }
            //类别
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sWhere.AppendFormat(" And (c.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                }
                else
                {
                    sWhere.AppendFormat(" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }

            //品牌
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                sWhere.AppendFormat(" And (c.item_brand in ('{0}')) ", SqlSafe(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                // oper_id is an exact single-value match inside in(...).
                sWhere.AppendFormat(" and a.oper_id in ('{0}')", SqlSafe(param.oper_id));
            }
            #endregion

            mainSQL.Append(UtilityHandler.ToStringEx(sWhere));
            mainSQL.Append(butsql);

            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-直配明细：" + UtilityHandler.ToStringEx(mainSQL));
            //执行SQL查询
            DataTable ds = DbHelperSQL.QueryTable(mainSQL.ToString());

            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {

                List<LianSuoZPDetailReportResult> dt = JsonHelp.DataTableChangeList<LianSuoZPDetailReportResult>(ds);

                //返回数据结果集
                QianTaiSumResult<LianSuoZPDetailReportResult> r = new QianTaiSumResult<LianSuoZPDetailReportResult>();
                r.qianTaiSelList = dt;
                if (param.pageIndex == 1)
                {
                    #region 获取合计
                    StringBuilder sb = new StringBuilder();
                    // The totals cover inout_qty and sub_amount only. real_qty is computed in the
                    // inner query but not summed.
                    sb.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    sb.Append(" ISNULL(sum(sub_amount),0) as sub_amount from ( ");
                    sb.Append(" select 1 as rowNum,b.sub_amount,");
                    sb.Append(" b.inout_qty /case when b.unit_factor <> 0 then b.unit_factor else 1 end as inout_qty, ");
                    sb.Append(" b.real_qty/case when b.unit_factor<> 0 then b.unit_factor else 1 end as real_qty ");
                    sb.Append(" from ic_t_dist_inout_master a,ic_t_dist_inout_detail b,view_item_info c ");
                    sb.Append(UtilityHandler.ToStringEx(sWhere));
                    sb.AppendFormat("  )aa");

                    //执行SQL查询
                    DataTable ds_sum = DbHelperSQL.QueryTable(sb.ToString());
                    if (ds_sum != null && ds_sum.Rows != null && ds_sum.Rows.Count > 0)
                    {
                        List<LianSuoZPDetailReportResult> dt_sum = JsonHelp.DataTableChangeList<LianSuoZPDetailReportResult>(ds_sum);
                        r.qianTaiSel = dt_sum[0];
                    }
                    #endregion
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<LianSuoZPDetailReportResult>>(r);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }



        /// <summary>
        /// Summary of approved 'ZP' lines grouped by the first two characters of branch_no and
        /// d_branch_no and by item, with summed quantity and amount.
        /// </summary>
        public override Result SelLianSuoZPSumReport_JG(LianSuoReportParam param)
        {
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -3)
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

            #region 分页SQL
            
            string butsql = "";
            bool issql = false;
            StringBuilder mainSQL = new StringBuilder();
            // The sort keys use the same left(...,2) expressions as the select list. Their aliases
            // branch_no and d_branch_no are what ascsql1 and descsql1 refer to on the derived
            // tables.
            string ascsql = " left(a.branch_no,2),left(a.d_branch_no,2),c.item_subno  ";
            string ascsql1 = " branch_no,d_branch_no,item_subno  ";
            string descsql = " left(a.branch_no,2) desc,left(a.d_branch_no,2) desc,c.item_subno  desc ";
            string descsql1 = " branch_no desc,d_branch_no desc,item_subno desc ";
            mainSQL.Append(AddSQL(param.pageIndex,param.page_count, ascsql, ascsql1, descsql, descsql1, out butsql, out issql));
            if (issql == true)
            {
                result.bResult = true;
                result.errMsg = "成功，无数据";
                return result;
            }

            #endregion
            mainSQL.Append(" left(a.branch_no,2) as branch_no,left(a.d_branch_no,2) as d_branch_no,sum(b.inout_qty) as inout_qty,   ");
            // inout_amt sums inout_qty * out_price divided by unit_factor, with a divisor of 1
            // when unit_factor is 0. 30 at 24 with unit_factor 12 gives 60, and the same line with
            // unit_factor 0 gives 720.
            mainSQL.Append(" sum(b.inout_qty*b.out_price/ case when b.unit_factor <> 0 then b.unit_factor else 1 end) as inout_amt, ");
            mainSQL.Append(" c.item_subno,c.item_name,c.item_clsno,c.item_brand,c.item_brandname,  ");
            mainSQL.Append(" c.item_unit_no,c.item_size,c.item_barcode,c.item_no ");
            mainSQL.Append(" FROM ic_t_dist_inout_master a,ic_t_dist_inout_detail b,view_item_info c ");
            StringBuilder sWhere = new StringBuilder();
            sWhere.Append(" where b.item_no = c.item_no and a.sheet_no = b.sheet_no  and a.trans_no = 'ZP' AND a.approve_flag = '1' ");
            #region  查询条件
            //机构
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Branch filters here have no length check. Any code is compared with the
                // two-character prefix, or with the fn_branch_area list.
                if (param.branch_type == "1")
                {
                    sWhere.AppendFormat(" and  left(a.branch_no,2) in('{0}','*')", SqlSafe(param.branch_no));
                }
                else
                {
                    sWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.d_branch_no))
            {
                if (param.d_branch_type == "1")
                {
                    sWhere.AppendFormat(" and  left(a.d_branch_no,2) in('{0}','*')", SqlSafe(param.d_branch_no));
                }
                else
                {
                    sWhere.AppendFormat(" and  left(a.d_branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.d_branch_no));
                }
            }

            //日期
            sWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            sWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            //商品编号，助记符
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sWhere.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            //商品名称
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                sWhere.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //类别
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    sWhere.AppendFormat(" And (c.item_clsno in ('{0}') ) ", SqlSafe(param.item_clsno));
                }
                else
                {
                    sWhere.AppendFormat(" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }

            //品牌
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                sWhere.AppendFormat(" And (c.item_brand in ('{0}')) ", SqlSafe(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sWhere.AppendFormat(" and a.oper_id in ('{0}')", SqlSafe(param.oper_id));
            }
            //供应商
            if (!string.IsNullOrWhiteSpace(param.other1))
            {
                // other1 on the master is matched with a contains test.
                sWhere.AppendFormat(" And ( a.other1 like '%{0}%') ", SqlSafe(param.other1));
            }
            #endregion
            // Grouping by the two-character prefixes merges all branches that share one, so each
            // row covers a branch group rather than a single branch.
            sWhere.Append(" GROUP BY left(a.branch_no,2),left(a.d_branch_no,2),c.item_no,c.item_subno,c.item_name,c.item_subname, ");
            sWhere.Append("c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size,c.item_barcode");
            mainSQL.Append(UtilityHandler.ToStringEx(sWhere));
            mainSQL.Append(butsql);

            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁报表-直配汇总-安机构商品汇总：" + UtilityHandler.ToStringEx(mainSQL));
            //执行SQL查询
            DataTable ds = DbHelperSQL.QueryTable(mainSQL.ToString());

            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {

                List<LianSuoZPSumReportResult> dt = JsonHelp.DataTableChangeList<LianSuoZPSumReportResult>(ds);

                //返回数据结果集
                QianTaiSumResult<LianSuoZPSumReportResult> r = new QianTaiSumResult<LianSuoZPSumReportResult>();
                r.qianTaiSelList = dt;
                if (param.pageIndex == 1)
                {
                    #region 获取合计
                    StringBuilder sb = new StringBuilder();
                    sb.Append(" select count(rowNum) as page_count,ISNULL(sum(inout_qty),0) as inout_qty,");
                    sb.Append(" ISNULL(sum(inout_amt),0) as inout_amt from ( ");
                    sb.Append(" select  1 as rowNum,");
                    sb.Append(" sum(b.inout_qty) as inout_qty, ");
                    // The totals repeat the same quantity and amount expressions per group and
                    // then add them, so they equal the sum over all page rows.
                    sb.Append(" sum(b.inout_qty*b.out_price/ case when b.unit_factor <> 0 then b.unit_factor else 1 end) as inout_amt  ");
                    sb.Append(" from ic_t_dist_inout_master a,ic_t_dist_inout_detail b,view_item_info c ");
                    sb.Append(UtilityHandler.ToStringEx(sWhere));
                    sb.AppendFormat("  )aa");
                    //执行SQL查询
                    DataTable ds_sum = DbHelperSQL.QueryTable(sb.ToString());
                    if (ds_sum != null && ds_sum.Rows != null && ds_sum.Rows.Count > 0)
                    {
                        List<LianSuoZPSumReportResult> dt_sum = JsonHelp.DataTableChangeList<LianSuoZPSumReportResult>(ds_sum);
                        r.qianTaiSel = dt_sum[0];
                    }
                    #endregion
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<LianSuoZPSumReportResult>>(r);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }







        /// <summary>
        /// Order summary per item and two-character branch prefix: the summed order quantity from
        /// approved 'N' orders, next to the total quantity and amount of approved 'MO' lines whose
        /// destination is that prefix.
        /// </summary>
        public override Result SelLianSuoYaoHuoSumReport(LianSuoReportParam param)
        {
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -3)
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

            #region 分页SQL
            
            string butsql = "";
            bool issql = false;
            StringBuilder mainSQL = new StringBuilder();
            // substring(a.branch_no,1,2) is the same as left(a.branch_no,2). Its alias branch_no
            // is the bare key used on the derived tables.
            string ascsql = " c.item_subno,c.item_no, substring(a.branch_no,1,2) ";
            string ascsql1 = " item_subno,item_no,branch_no  ";
            string descsql = " c.item_subno desc,c.item_no desc,substring(a.branch_no,1,2) desc  ";
            string descsql1 = " item_subno desc,item_no desc,branch_no desc ";
            mainSQL.Append(AddSQL(param.pageIndex,param.page_count, ascsql, ascsql1, descsql, descsql1, out butsql, out issql));
            if (issql == true)
            {
                result.bResult = true;
                result.errMsg = "成功，无数据";
                return result;
            }
            #endregion
            mainSQL.Append(" c.item_subno, c.item_no,c.item_name, substring(a.branch_no,1,2) as branch_no,sum(b.order_qnty) as order_qty, ");
            // These correlated subqueries sum inout_qty and sub_amount of approved 'MO' lines for
            // the same item. The line's master must have a d_branch_no equal to the order's
            // two-character prefix, so only masters whose d_branch_no is exactly that value count.
            // The subqueries are not limited by the report's date range, and they give null when
            // no line matches.
            mainSQL.Append("(select sum(d.inout_qty) from ic_t_dist_inout_detail d,ic_t_dist_inout_master e where d.sheet_no = e.sheet_no  ");
            mainSQL.Append("  and e.d_branch_no =substring(a.branch_no,1,2) and d.item_no = c.item_no and e.trans_no = 'MO' and e.approve_flag = '1') as inout_qty, ");
            mainSQL.Append(" (select sum(d.sub_amount) from ic_t_dist_inout_detail d,ic_t_dist_inout_master e where d.sheet_no = e.sheet_no   ");
            mainSQL.Append("  and e.d_branch_no =substring(a.branch_no,1,2) and d.item_no = c.item_no and e.trans_no = 'MO' and e.approve_flag = '1') as sub_amount  ");
            mainSQL.Append(" FROM co_t_order_child b,co_t_order_main a,view_item_info c  ");
            StringBuilder sWhere = new StringBuilder();
            sWhere.Append(" where  a.sheet_no= b.sheet_no and b.item_no= c.item_no and a.trans_no = 'N' and a.approve_flag = '1'  ");
            #region  查询条件
            //机构
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // branch_no is tested for equality with the two-character prefix, so only a
                // two-character code can match.
                sWhere.AppendFormat(" and substring(a.branch_no,1,2) = '{0}' ", SqlSafe(param.branch_no));
            }

            //日期
            sWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            sWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            #endregion
            // GROUP BY repeats the substring expression because SQL Server does not accept the
            // select alias there.
            sWhere.Append(" GROUP BY c.item_subno,c.item_no,c.item_name,substring(a.branch_no,1,2) ");
            mainSQL.Append(UtilityHandler.ToStringEx(sWhere));
            mainSQL.Append(butsql);

            Log.WriteDebug(typeof(BizAndroidLianSuoReport), "连锁要货汇总：" + UtilityHandler.ToStringEx(mainSQL));
            //执行SQL查询
            DataTable ds = DbHelperSQL.QueryTable(mainSQL.ToString());

            if (ds != null && ds.Rows != null && ds.Rows.Count > 0)
            {

                List<LianSuoYHSumReportResult> dt = JsonHelp.DataTableChangeList<LianSuoYHSumReportResult>(ds);

                //返回数据结果集
                QianTaiSumResult<LianSuoYHSumReportResult> r = new QianTaiSumResult<LianSuoYHSumReportResult>();
                r.qianTaiSelList = dt;
                if (param.pageIndex == 1)
                {
                    #region 获取合计
                    StringBuilder sb = new StringBuilder();
                    // In the totals, the subqueries run once per group and the outer sums add
                    // them. sum skips groups whose subquery gave null, and ISNULL makes a grand
                    // total 0 when every group did.
                    sb.Append(" select count(rowNum) as page_count,ISNULL(sum(order_qnty),0) as order_qnty,ISNULL(sum(inout_qty),0) as inout_qty,");
                    sb.Append(" ISNULL(sum(sub_amount),0) as sub_amount from ( ");
                    sb.Append(" select  1 as rowNum, sum(b.order_qnty) as order_qnty, ");
                    sb.Append("(select sum(d.inout_qty) from ic_t_dist_inout_detail d,ic_t_dist_inout_master e where d.sheet_no = e.sheet_no  ");
                    sb.Append("  and e.d_branch_no =substring(a.branch_no,1,2) and d.item_no = c.item_no and e.trans_no = 'MO' and e.approve_flag = '1') as inout_qty, ");
                    sb.Append(" (select sum(d.sub_amount) from ic_t_dist_inout_detail d,ic_t_dist_inout_master e where d.sheet_no = e.sheet_no   ");
                    sb.Append("  and e.d_branch_no =substring(a.branch_no,1,2) and d.item_no = c.item_no and e.trans_no = 'MO' and e.approve_flag = '1') as sub_amount  ");
                    sb.Append("  FROM co_t_order_child b,co_t_order_main a,view_item_info c  ");
                    sb.Append(UtilityHandler.ToStringEx(sWhere));
                    sb.AppendFormat("  )aa");

                    //执行SQL查询
                    DataTable ds_sum = DbHelperSQL.QueryTable(sb.ToString());
                    if (ds_sum != null && ds_sum.Rows != null && ds_sum.Rows.Count > 0)
                    {
                        List<LianSuoYHSumReportResult> dt_sum = JsonHelp.DataTableChangeList<LianSuoYHSumReportResult>(ds_sum);
                        r.qianTaiSel = dt_sum[0];
                    }
                    #endregion
                }
                result.oResult = JsonHelp.ToString<QianTaiSumResult<LianSuoYHSumReportResult>>(r);
                result.errMsg = "成功";
            }
            result.bResult = true;
            return result;
        }
    }
}
