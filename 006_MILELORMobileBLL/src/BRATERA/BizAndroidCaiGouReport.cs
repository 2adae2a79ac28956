/*
 * Builds and runs the purchase-report SQL for a mobile API, with one method per report view, and
 * each returns a Result whose payload is the JSON of a QianTaiSumResult. Every report method
 * checks the request and fills in today as the default date range. It then asks AddSQL for a
 * paging head and a trailing ORDER BY tail, writes its own column list, FROM and WHERE (and GROUP
 * BY) text between them, and runs the joined string through DbHelperSQL.QueryTable. Filter values
 * from the request are spliced into the text as quoted literals after passing through SqlSafe for
 * single values or SqlInList for values joined by ','. On page 1 a second query reuses the same
 * WHERE builder to return totals plus a row count named page_count, the same name AddSQL reads
 * from the request to place later pages. The class holds no fields, and each call builds its own
 * StringBuilders.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using System.Data;
using System.Data.SqlClient;
namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// 采购报表
    /// </summary>
    public class BizAndroidCaiGouReport : MILELOR.Mobile.BLL.IAndroidCaiGouReport
    {
        /// <summary>
        /// 单引号转义，用于拼接到SQL字符串常量中的值
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubling each single quote makes SQL Server read a quote in the value as a literal
            // character rather than the end of the quoted string, so O'Neil becomes O''Neil. A
            // null input returns null, which the AppendFormat calls render as an empty string,
            // giving the literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 用于拼接到 in ('{0}') 中的值，多个值以 ',' 分隔，逐项转义单引号
        /// </summary>
        private static string SqlInList(string value)
        {
            // Null passes straight through, as in SqlSafe, so the callers' in ('{0}') turns into
            // in ('').
            if (value == null)
            {
                return null;
            }
            // The request's list arrives already joined by the three-character separator
            // quote-comma-quote, so splitting on it recovers each value. For example, 01','02
            // splits into 01 and 02, while a value with no separator yields one part.
            string[] parts = value.Split(new string[] { "','" }, StringSplitOptions.None);
            for (int i = 0; i < parts.Length; i++)
            {
                // Each part is escaped on its own so the separator quotes are left intact.
                // Escaping the whole string would turn 01','02 into 01'',''02, which SQL would
                // read as one literal.
                parts[i] = SqlSafe(parts[i]);
            }
            // Rejoining with the same separator lets the format string's outer quotes complete the
            // list, so in ('{0}') becomes in ('01','02').
            return string.Join("','", parts);
        }

        /// <summary>
        /// Returns the head of a paged SELECT, ending just where the caller writes its column list,
        /// and through butSQL the tail that must follow the WHERE or GROUP BY text. Pages are fixed
        /// at 100 rows and page_count is the total number of result rows. Pages in the first half
        /// are cut from an ascending TOP and the rest from a descending TOP, so the inner TOP
        /// covers at most about half the rows plus one page. ascSql and descSql sort the inner
        /// query, so they use table-qualified expressions. ascSql1 and descSql1 sort the derived
        /// tables aa and bb, so they must use output column names. When pageIndex lies past the
        /// last page, isSQL comes back true and the head is null.
        /// </summary>
        public string AddSQL(int pageIndex, int page_count, string ascSql, string ascSql1, string descSql, string descSql1, out string butSQL, out bool isSQL)
        {
            // Both out parameters are set before any branch so the early return further down still
            // leaves them assigned.
            isSQL = false;
            butSQL = string.Empty;
            StringBuilder strSql = new StringBuilder();
            // Page 1 does not read page_count, so a first request can be made before any total is
            // known. Any other pageIndex, zero or negative included, takes the else branch.
            if (pageIndex == 1)//第一次查询
            {
                strSql.AppendFormat("  select top {0} ", 100);//第一页直接按升序取前100条
                // For page 1 the finished statement is a single SELECT TOP 100 with this ascending
                // ORDER BY, and nothing needs closing.
                butSQL = " ORDER BY  "+ascSql;//升序的排序规则，即取的方式
            }
            else //其余的几页查询
            {
                int page = 100;//设定每页的条数
                int count = page_count / 100;//分2部分计算，前面的部分若小于后面部分则用大的取小的值
                if (page_count % 100 != 0)//若大于100条外，每页固定100条，从大取小
                {
                    // Rounds the page count up. page_count 450 gives 4 and then 5, with the fifth
                    // page holding the 50 leftover rows. 400 stays at 4, since the remainder is
                    // zero.
                    count++;
                }
                // Integer division. With count 5, count/2 is 2, so page 2 is taken from the
                // ascending side and pages 3 to 5 from the descending side.
                if (count / 2 >= pageIndex) //前半部分的页按升序取
                {
                    // Three nested selects. For page 2 the innermost takes the first 200 rows in
                    // ascending order, the middle layer sorts them descending and keeps 100 (rows
                    // 101 to 200), and the outer layer puts those back into ascending order.
                    strSql.AppendFormat("select * from ( select top {0} * from ( select top {1} ", page, pageIndex * 100);
                    // This tail supplies the inner ORDER BY, closes the two parentheses the head
                    // opened, and names the derived tables aa and bb. Its outer sorts must use
                    // output column names because they run over those derived tables.
                    butSQL = " ORDER BY  "+ascSql + " )aa order by " + descSql1 + " ) bb  order by " + ascSql1;
                }
                else
                {
                    // Only a pageIndex above count reaches this, for example count 5 with
                    // pageIndex 6 gives -1. With page_count 0, count is 0, so any pageIndex above
                    // 1 ends here, and the caller replies with success and no data without
                    // querying.
                    if (count - pageIndex < 0)
                    {
                        isSQL = true;
                        return null;
                    }
                    // page is reused to hold the size of the last, possibly short page: 450 rows
                    // give 50, and 400 rows give a full 100.
                    page = page_count % 100 == 0 ? 100 : page_count % 100;
                    // The inner TOP counts rows from the end. For 450 rows and page 3 it is
                    // (5-3)*100+50 = 250, so the descending inner query holds rows 450 down to
                    // 201, and the outer TOP 100 re-sorted ascending returns rows 201 to 300. For
                    // page 5 the inner TOP is 50, which yields rows 401 to 450.
                    strSql.AppendFormat("select top {0} * from ( select top {1} ", 100, ((count - pageIndex) * 100 + page));//获取页面数据(即前台中间显示的数据)
                    // Only one derived table, aa, is opened in this branch, so the tail closes a
                    // single parenthesis and sorts it by the output names.
                    butSQL = " ORDER BY " + descSql + " )aa order by  " + ascSql1;
                }
            }
            return strSql.ToStringEx();
        }
        /// <summary>
        /// 采购报表-明细报表
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result SelCaiGouDetailReport(CaiGouReportParam param)
        {
            // bResult starts false so the validation exit reports failure. Every later return sets
            // it to true.
            Result apiResult = new Result();
            apiResult.bResult = false;

            // The request is refused unless param exists and softid equals -3. Testing null first
            // also keeps the reads of param below from failing.
            if (param == null || param.softid != -3)
            {
                apiResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return apiResult;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                // A missing start date becomes today at midnight, written back into param, so the
                // caller's object holds the default after the call. The string is compared against
                // oper_date by SQL Server.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                // A missing end date becomes 23:59:59.900 today, so a request with neither date
                // covers the current day only.
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            string butSQL = "";
            bool isSQL = false;
            StringBuilder strSql = new StringBuilder();
            // The four sort strings must list the same columns in the same order. Otherwise the
            // ascending and descending windows AddSQL cuts would not describe the same row
            // sequence, and pages would overlap or skip rows.
            string ascSql = " a.branch_no,a.oper_date,a.sheet_no,c.item_subno ";//升序的字段名
            string ascSql1 = " branch_no,oper_date,sheet_no,item_subno  ";//用于最外层按大查回来的数据升序排列的字段名
            string descSql = " a.branch_no desc,a.oper_date desc,a.sheet_no desc,c.item_subno desc ";//再升序的结果基础上在进行取小降序取值的字段名
            string descSql1 = " branch_no desc,oper_date desc,sheet_no desc,item_subno desc ";//外层按大查的顶部分进行二次降序的字段名
            // AddSQL's head has to come first because it ends with "select top N " or an open
            // nested select, and the column list below is written straight after it.
            strSql.Append(AddSQL(param.pageIndex, param.page_count, ascSql, ascSql1, descSql, descSql1, out butSQL, out isSQL));
            // Exits before building or running any query.
            if (isSQL)//分页开始记录大于总记录数（表GG）
            {
                apiResult.bResult = true;
                apiResult.errMsg = "成功，无数据";
                return apiResult;
            }
            // The column list follows the TOP head directly. balance_money and tax_amt are
            // computed per row: sale_money 150 with in_money 120 gives balance_money 30, and
            // in_money 200 with tax 0.13 gives tax_amt 26.
            strSql.Append("a.trans_no,a.approve_date,a.sheet_no,a.branch_no,a.sup_no,a.deal_man,a.oper_id,a.approve_man,a.item_no,a.in_qty,    ");
            strSql.Append("a.in_price,a.sale_price,a.sale_money,a.in_money,a.sale_money - a.in_money as balance_money,a.tax,tax_amt=a.in_money*a.tax , ");
            strSql.Append("a.cost_price,a.oper_date,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,a.unit_no,a.unit_factor,a.valid_date,a.ms_other1, ");
            strSql.Append("a.ms_other2,a.ms_other3,a.sale_no,b.sup_name,b.region_no,b.sup_type,b.sup_man,b.sup_addr,b.zip,b.sup_email,b.sup_tel, ");
            strSql.Append("b.sup_fax,c.item_barcode,c.item_subno,c.item_name,c.item_subname,c.item_clsno,c.item_brand,c.item_brandname,    ");
            strSql.Append("c.item_unit_no,c.item_size,c.item_product_area,c.item_price,c.item_sale_price,c.item_base_price,c.item_vip_price,  ");
            strSql.Append("c.item_valid_day,d.oper_name,d.oper_status, d.dept_no,d.memo,f.branch_name,a.invoice_flag,a.pay_date,a.begin_date ");
            // The five views are joined with commas, and their join conditions live in the WHERE
            // text built next, which the totals query reuses word for word.
            strSql.Append(" FROM view_cg_total a,view_sup_info b,view_item_info c,bi_t_people_info d,bi_t_branch_info f  ");
            // Kept apart from strSql so the same filters can be appended both to the page query
            // and to the page-1 totals query.
            StringBuilder strSqlWhere = new StringBuilder();
            strSqlWhere.Append(" where a.item_no = c.item_no and a.sup_no = b.supcust_no and a.deal_man = d.oper_id and a.branch_no = f.branch_no  ");
            // All filters below are optional; a blank or whitespace-only value adds nothing.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                //机构查询
                if (param.branch_no.Length > 2)
                {
                    // A branch_no longer than two characters is read as one or more full branch
                    // numbers joined by ','. Rows whose branch is '*' are also kept.
                    strSqlWhere.AppendFormat(" and  a.branch_no in('{0}','*')", SqlInList(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        // With two characters or fewer and branch_type "1", the first two
                        // characters of each row's branch must equal one of the given codes.
                        strSqlWhere.AppendFormat(" and  left(a.branch_no,2) in('{0}')", SqlInList(param.branch_no));
                    }
                    else
                    {
                        // Any other branch_type passes the code to the database function
                        // fn_branch_area and keeps rows whose two-character branch prefix appears
                        // in its branch_no column.
                        strSqlWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }
            // The date bounds are added whether or not other filters are given, so every query
            // here is limited to the oper_date range.
            strSqlWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            strSqlWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // The key is matched as a substring against four code columns of view_item_subno.
                // For example, 690 keeps any item whose number, barcode, sub-number or barcode
                // column contains 690.
                strSqlWhere.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                // sale_no may hold several values joined by ',', each matched exactly.
                strSqlWhere.AppendFormat(" And (a.sale_no in ('{0}')) ", SqlInList(param.sale_no));
            }
            //品名
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                // Only quotes are escaped, so a % or _ inside the name still acts as a LIKE
                // wildcard. The name may match either the main or the sub name.
                strSqlWhere.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //单据号
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                // A partial sheet number is enough, since it is matched anywhere inside sheet_no.
                strSqlWhere.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SqlSafe(param.flow_no));
            }
            //类别编码
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    // clsno_type "1" takes the given class codes as an exact list.
                    strSqlWhere.AppendFormat(" And (c.item_clsno in ('{0}') ) ", SqlInList(param.item_clsno));
                }
                else
                {
                    // Otherwise the code is a prefix. 01 keeps items in classes 01, 0101, 010203
                    // and so on, but only classes whose item_flag is '0' in bi_t_item_cls.
                    strSqlWhere.AppendFormat(" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            //品牌
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                // Brand codes and, next, brand names are separate exact-list filters and can both
                // apply.
                strSqlWhere.AppendFormat(" And ( c.item_brand in ('{0}'))", SqlInList(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                strSqlWhere.AppendFormat(" And ( c.item_brandname in ('{0}')) ", SqlInList(param.item_brandname));
            }
            //单据类型
            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                // trans_no filters the row type, using the same codes the summary reports split on
                // ('A', 'E', 'F').
                strSqlWhere.AppendFormat(" And ( a.trans_no in ('{0}')) ", SqlInList(param.trans_no));
            }
            //只有经营的人才能看
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                //不是经营的人，只能看到自己开的单据
                strSqlWhere.AppendFormat(" and a.oper_id = '{0}'", SqlSafe(param.oper_id));
            }
            //经营
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                // deal_man is also the join key to bi_t_people_info, so this list limits both the
                // rows and the person details shown.
                strSqlWhere.AppendFormat(" And ( a.deal_man in ('{0}')) ", SqlInList(param.deal_man));
            }
            //供应商
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // Matched on the purchase row's sup_no, which the WHERE joins to the supplier
                // view's supcust_no.
                strSqlWhere.AppendFormat(" And ( a.sup_no in ('{0}')) ", SqlInList(param.sup_no));
            }
            //开始日期
            if (!string.IsNullOrWhiteSpace(param.begin_date))
            {
                // begin_date is a separate column from the oper_date range above; this adds a
                // lower bound on the row's own begin_date.
                strSqlWhere.AppendFormat(" And ( a.begin_date >= '{0}')  ", SqlSafe(param.begin_date));
            }
            //票据
            if (!string.IsNullOrWhiteSpace(param.invoice_flag))
            {
                // Only applied when given; unlike the summary reports, the detail query adds no
                // invoice clause otherwise.
                strSqlWhere.AppendFormat(" And ( a.invoice_flag in ('{0}'))  ", SqlInList(param.invoice_flag));
            }
            //有效期
            if (!string.IsNullOrWhiteSpace(param.valid_date))
            {
                // valid_date sets an upper bound, keeping rows whose valid_date is on or before
                // the given value.
                strSqlWhere.AppendFormat(" And ( a.valid_date <= '{0}') ", SqlSafe(param.valid_date));
            }
            // The order is fixed: columns, FROM, WHERE, then butSQL, whose ORDER BY and closing
            // parentheses must come last.
            strSql.Append(strSqlWhere.ToStringEx());
            strSql.Append(butSQL);
            // The whole statement is logged at debug level just before it runs, so the log holds
            // exactly the text sent to the database.
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-明细：" + strSql.ToStringEx());
            DataTable dtResult = DbHelperSQL.QueryTable(strSql.ToString());
            // An empty page returns success with oResult unset and no errMsg, so no totals are
            // fetched for it either.
            if (dtResult == null || dtResult.Rows == null || dtResult.Rows.Count <= 0)
            {
                apiResult.bResult = true;
                return apiResult;
            }
            // Each DataRow becomes a CaiGouDetailReportResult through the DataTableChangeList
            // extension.
            List<CaiGouDetailReportResult> results = dtResult.DataTableChangeList<CaiGouDetailReportResult>();
            QianTaiSumResult<CaiGouDetailReportResult> qtResult = new QianTaiSumResult<CaiGouDetailReportResult>();
            qtResult.qianTaiSelList = results;
            //查询前台求和
            if (param.pageIndex == 1)//第一页
            {
                // Totals are fetched only for page 1. The same WHERE text is wrapped in a subquery
                // with a constant rowNum column, so count(rowNum) is the number of matching rows,
                // returned as page_count. ISNULL turns a NULL sum into 0.
                StringBuilder strSumSql = new StringBuilder();
                strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                strSumSql.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(balance_money),0) as balance_money,  ");
                strSumSql.Append("ISNULL(sum(tax_amt),0) as tax_amt   from ( ");
                // The inner select repeats the per-row expressions of the page query, so the
                // summed balance_money and tax_amt agree with the values shown on each row.
                strSumSql.Append(" select 1 as rowNum, a.in_qty,a.sale_money,a.in_money,a.sale_money-a.in_money as balance_money,tax_amt=a.in_money*a.tax  ");
                // The FROM list and its aliases must match those the WHERE text refers to, or the
                // reused filters would not bind.
                strSumSql.Append(" from  view_cg_total a,view_sup_info b,view_item_info c,bi_t_people_info d,bi_t_branch_info f  ");
                strSumSql.Append(strSqlWhere.ToStringEx());
                strSumSql.AppendFormat("  )aa");
                DataTable sumdtResult = DbHelperSQL.QueryTable(strSumSql.ToString());
                if (sumdtResult != null && sumdtResult.Rows != null && sumdtResult.Rows.Count > 0)
                {
                    List<CaiGouDetailReportResult> sumResults = sumdtResult.DataTableChangeList<CaiGouDetailReportResult>();
                    // The totals query yields one row, mapped to the same row type and stored as
                    // qianTaiSel next to the page rows.
                    qtResult.qianTaiSel = sumResults[0];
                }
            }
            // The result object is serialized to JSON; qianTaiSel stays unset on pages after the
            // first.
            apiResult.oResult = JsonHelp.ToString(qtResult);
            apiResult.errMsg = "成功";
            apiResult.bResult = true;
            return apiResult;
        }

        /// <summary>
        /// 采购报表-按未审核明细查询
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result SelCaiGouDetailNotApproveReport(CaiGouReportParam param)
        {
            // Follows SelCaiGouDetailReport step for step, except that it reads the not-approved
            // purchase view.
            Result apiResult = new Result();
            apiResult.bResult = false;

            // Same refusal rule as the other reports: a null param or a softid other than -3
            // returns failure with an error message.
            if (param == null || param.softid != -3)
            {
                apiResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return apiResult;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            string butSQL = "";
            bool isSQL = false;
            StringBuilder strSql = new StringBuilder();
            // Same sort columns as the approved detail report, so the two reports page rows in the
            // same order.
            string ascSql = "a.branch_no,a.oper_date,a.sheet_no,c.item_subno ";//升序的字段名
            string ascSql1 = "branch_no,oper_date,sheet_no,item_subno  ";//用于最外层按大查回来的数据升序排列的字段名
            string descSql = "a.branch_no desc,a.oper_date desc,a.sheet_no desc,c.item_subno desc ";//再升序的结果基础上在进行取小降序取值的字段名
            string descSql1 = " branch_no desc,oper_date desc,sheet_no desc,item_subno desc ";//外层按大查的顶部分进行二次降序的字段名
            // The head from AddSQL must be appended before the columns, and the isSQL check just
            // below must run before anything else is built.
            strSql.Append(AddSQL(param.pageIndex, param.page_count, ascSql, ascSql1, descSql, descSql1, out butSQL, out isSQL));
            if (isSQL)//分页开始记录大于总记录数（表GG）
            {
                apiResult.bResult = true;
                apiResult.errMsg = "成功，无数据";
                return apiResult;
            }
            strSql.Append("a.trans_no,a.approve_date,a.sheet_no,a.branch_no,a.sup_no,a.deal_man,a.oper_id,a.approve_man,a.item_no,a.in_qty,    ");
            strSql.Append("a.in_price,a.sale_price,a.sale_money,a.in_money,a.sale_money - a.in_money as balance_money,a.tax,tax_amt=a.in_money*a.tax , ");
            strSql.Append("a.cost_price,a.oper_date,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,a.unit_no,a.unit_factor,a.valid_date,a.ms_other1, ");
            strSql.Append("a.ms_other2,a.ms_other3,a.sale_no,b.sup_name,b.region_no,b.sup_type,b.sup_man,b.sup_addr,b.zip,b.sup_email,b.sup_tel, ");
            strSql.Append("b.sup_fax,c.item_barcode,c.item_subno,c.item_name,c.item_subname,c.item_clsno,c.item_brand,c.item_brandname,    ");
            strSql.Append("c.item_unit_no,c.item_size,c.item_product_area,c.item_price,c.item_sale_price,c.item_base_price,c.item_vip_price,  ");
            // This list leaves out a.invoice_flag, which the approved detail report selects. The
            // invoice_flag filter further down still applies to the view's column.
            strSql.Append("c.item_valid_day,d.oper_name,d.oper_status, d.dept_no,d.memo,f.branch_name,a.pay_date,a.begin_date ");
            // The view differs from the approved report, and the totals query below must name the
            // same view so page_count counts the same rows.
            strSql.Append(" FROM view_cg_total_notapprove a,view_sup_info b,view_item_info c,bi_t_people_info d,bi_t_branch_info f  ");
            StringBuilder strSqlWhere = new StringBuilder();
            strSqlWhere.Append(" where a.item_no = c.item_no and a.sup_no = b.supcust_no and a.deal_man = d.oper_id and a.branch_no = f.branch_no  ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                //机构查询
                if (param.branch_no.Length > 2)
                {
                    // Branch matching follows the detail report: full branch numbers plus '*' when
                    // longer than two characters, otherwise two-character prefixes.
                    strSqlWhere.AppendFormat(" and  a.branch_no in('{0}','*')", SqlInList(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strSqlWhere.AppendFormat(" and  left(a.branch_no,2) in('{0}')", SqlInList(param.branch_no));
                    }
                    else
                    {
                        strSqlWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }
            // The date bounds apply to oper_date, whether filled in by the caller or by the
            // defaults above.
            strSqlWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            strSqlWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strSqlWhere.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strSqlWhere.AppendFormat(" And (a.sale_no in ('{0}')) ", SqlInList(param.sale_no));
            }
            //品名
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strSqlWhere.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //单据号
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                strSqlWhere.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SqlSafe(param.flow_no));
            }
            //类别编码
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strSqlWhere.AppendFormat(" And (c.item_clsno in ('{0}') ) ", SqlInList(param.item_clsno));
                }
                else
                {
                    strSqlWhere.AppendFormat(" And c.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            //品牌
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strSqlWhere.AppendFormat(" And ( c.item_brand in ('{0}'))", SqlInList(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                strSqlWhere.AppendFormat(" And ( c.item_brandname in ('{0}')) ", SqlInList(param.item_brandname));
            }
            //单据类型
            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                strSqlWhere.AppendFormat(" And ( a.trans_no in ('{0}')) ", SqlInList(param.trans_no));
            }
            //只有经营的人才能看
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                //不是经营的人，只能看到自己开的单据
                strSqlWhere.AppendFormat(" and a.oper_id = '{0}'", SqlSafe(param.oper_id));
            }
            //经营
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSqlWhere.AppendFormat(" And ( a.deal_man in ('{0}')) ", SqlInList(param.deal_man));
            }
            //供应商
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strSqlWhere.AppendFormat(" And ( a.sup_no in ('{0}')) ", SqlInList(param.sup_no));
            }
            //开始日期
            if (!string.IsNullOrWhiteSpace(param.begin_date))
            {
                strSqlWhere.AppendFormat(" And ( a.begin_date >= '{0}')  ", SqlSafe(param.begin_date));
            }
            //票据
            if (!string.IsNullOrWhiteSpace(param.invoice_flag))
            {
                // Filters on a column of the not-approved view that this report does not return.
                strSqlWhere.AppendFormat(" And ( a.invoice_flag in ('{0}'))  ", SqlInList(param.invoice_flag));
            }
            //有效期
            if (!string.IsNullOrWhiteSpace(param.valid_date))
            {
                strSqlWhere.AppendFormat(" And ( a.valid_date <= '{0}') ", SqlSafe(param.valid_date));
            }
            strSql.Append(strSqlWhere.ToStringEx());
            strSql.Append(butSQL);
            // The logged statement is exactly the text passed to QueryTable on the next line.
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-明细未审核：" + strSql.ToStringEx());
            DataTable dtResult = DbHelperSQL.QueryTable(strSql.ToString());
            if (dtResult == null || dtResult.Rows == null || dtResult.Rows.Count <= 0)
            {
                apiResult.bResult = true;
                return apiResult;
            }
            List<CaiGouDetailReportResult> results = dtResult.DataTableChangeList<CaiGouDetailReportResult>();
            QianTaiSumResult<CaiGouDetailReportResult> qtResult = new QianTaiSumResult<CaiGouDetailReportResult>();
            qtResult.qianTaiSelList = results;
            //查询前台求和
            if (param.pageIndex == 1)//第一页
            {
                // As in the approved report, totals are built only for page 1, and count(rowNum)
                // over the same filters gives page_count.
                StringBuilder strSumSql = new StringBuilder();
                strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                strSumSql.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(balance_money),0) as balance_money,  ");
                strSumSql.Append("ISNULL(sum(tax_amt),0) as tax_amt  from ( ");
                strSumSql.Append(" select 1 as rowNum, a.in_qty,a.sale_money,a.in_money,a.sale_money - a.in_money as balance_money,tax_amt=a.in_money*a.tax ");
                // Must read view_cg_total_notapprove like the page query, or the totals and row
                // count would describe different rows.
                strSumSql.Append(" from view_cg_total_notapprove a,view_sup_info b,view_item_info c,bi_t_people_info d,bi_t_branch_info f ");
                strSumSql.Append(strSqlWhere.ToStringEx());
                strSumSql.AppendFormat("  )aa");
                DataTable sumdtResult = DbHelperSQL.QueryTable(strSumSql.ToString());
                if (sumdtResult != null && sumdtResult.Rows != null && sumdtResult.Rows.Count > 0)
                {
                    List<CaiGouDetailReportResult> sumResults = sumdtResult.DataTableChangeList<CaiGouDetailReportResult>();
                    qtResult.qianTaiSel = sumResults[0];
                }
            }
            apiResult.oResult = JsonHelp.ToString(qtResult);
            apiResult.errMsg = "成功";
            apiResult.bResult = true;
            return apiResult;
        }


        /// <summary>
        /// 采购报表-按机构汇总
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result SelCaiGouSumReport_JG(CaiGouReportParam param)
        {
            Result apiResult = new Result();
            apiResult.bResult = false;

            // Same validation and date defaults as the detail reports.
            if (param == null || param.softid != -3)
            {
                apiResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return apiResult;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            string butSQL = "";
            bool isSQL = false;
            StringBuilder strSql = new StringBuilder();
            // Rows are grouped by the first two characters of the branch number. ascSql1 can say
            // branch_no because the select list below gives the prefix that alias.
            string ascSql = "left(a.branch_no,2) ";//升序的字段名
            string ascSql1 = "branch_no ";//用于最外层按大查回来的数据升序排列的字段名
            string descSql = "left(a.branch_no,2) desc ";//再升序的结果基础上在进行取小降序取值的字段名
            string descSql1 = " branch_no desc ";//外层按大查的顶部分进行二次降序的字段名
            strSql.Append(AddSQL(param.pageIndex, param.page_count, ascSql, ascSql1, descSql, descSql1, out butSQL, out isSQL));
            if (isSQL)//分页开始记录大于总记录数（表GG）
            {
                apiResult.bResult = true;
                apiResult.errMsg = "成功，无数据";
                return apiResult;
            }
            // The aggregate list is kept in its own builder because the totals query repeats it
            // inside its subquery.
            StringBuilder strSqlSelect = new StringBuilder();
            // sheet_no_sum counts distinct sheet numbers within each group.
            strSqlSelect.Append(" sum(a.sale_money - a.in_money) as minus_money,count(distinct a.sheet_no) as sheet_no_sum,");
            strSqlSelect.Append(" sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,sum(a.in_money) as in_money,");
            // Each CASE yields 1 for one row type and 0 otherwise, so multiplying by in_qty sums
            // only that type. Rows of type A with qty 10 and type E with qty 4 give a_in_qty 10
            // and e_in_qty 4.
            strSqlSelect.Append("tax_amt = sum(a.in_money * a.tax),sum(case when a.trans_no = 'A' then 1  else 0 End * a.in_qty)   as a_in_qty,");
            strSqlSelect.Append("sum(case when a.trans_no = 'A' then 1  else 0 End * a.in_money) as a_in_money,");
            // Type F rows are multiplied by -1, so an F row with qty 3 adds -3 to f_in_qty and to
            // f_in_money likewise.
            strSqlSelect.Append("sum(case when a.trans_no = 'E' then 1  else 0 End * a.in_qty)   as e_in_qty,sum(case when a.trans_no = 'F' then -1 else 0 End * a.in_qty)   as f_in_qty,");
            // notax_money divides in_money by one plus the item's in_tax. in_money 113 with in_tax
            // 0.13 gives 100, and a NULL in_tax leaves in_money unchanged.
            strSqlSelect.Append("sum(case when a.trans_no = 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(a.in_money/(1+isnull(b.item_in_tax,0))) as notax_money ");
            strSql.Append(strSqlSelect.ToStringEx());
            // The two-character prefix is output under the name branch_no, which the outer page
            // sorts depend on.
            strSql.Append(",left(a.branch_no,2) as branch_no ");
            // In this report alias b is the item view, unlike the detail reports, where b is the
            // supplier view.
            strSql.Append("From view_cg_total a, view_item_info b");

            StringBuilder strSqlWhere = new StringBuilder();
            strSqlWhere.Append(" where a.item_no=b.item_no  ");
            if (!string.IsNullOrWhiteSpace(param.invoice_flag))
            {
                strSqlWhere.AppendFormat(" And ( a.invoice_flag in ('{0}'))  ", SqlInList(param.invoice_flag));
            }
            else
            {
                // When no invoice filter is given, this clause matches every row: isnull maps NULL
                // to '' and '' LIKE '%' is true.
                strSqlWhere.Append(" and isnull(a.invoice_flag,'') like '%'  ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // There is no length check here. branch_type "1" keeps prefixes that start with
                // the given text, so 0 matches 01, 02 and so on.
                if (param.branch_type == "1")
                {
                    strSqlWhere.AppendFormat(" and  left(a.branch_no,2) like'{0}%'", SqlSafe(param.branch_no));
                }
                else
                {
                    strSqlWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                }
            }
            // The oper_date bounds sit before GROUP BY, so they filter rows before grouping.
            strSqlWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            strSqlWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            // GROUP BY is part of strSqlWhere, so the totals query groups too. Each group becomes
            // one row of aa, and count(rowNum) gives page_count as a number of groups, matching
            // the rows this report pages through.
            strSqlWhere.Append(" Group By left(a.branch_no,2) ");
            strSql.Append(strSqlWhere.ToStringEx());
            strSql.Append(butSQL);
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-按机构汇总报表：" + strSql.ToStringEx());
            // The log entry above carries the exact statement run here.
            DataTable dtResult = DbHelperSQL.QueryTable(strSql.ToString());
            if (dtResult == null || dtResult.Rows == null || dtResult.Rows.Count <= 0)
            {
                apiResult.bResult = true;
                return apiResult;
            }
            // Grouped rows are read into CaiGouSumReportResult, the type shared by the three
            // summary reports.
            List<CaiGouSumReportResult> results = dtResult.DataTableChangeList<CaiGouSumReportResult>();
            QianTaiSumResult<CaiGouSumReportResult> qtResult = new QianTaiSumResult<CaiGouSumReportResult>();
            qtResult.qianTaiSelList = results;
            //查询前台求和
            if (param.pageIndex == 1)//第一页
            {
                StringBuilder strSumSql = new StringBuilder();
                // Totals add up the per-group figures. sheet_no_sum is the sum of each group's
                // distinct count, so a sheet that appears under two groups is counted in both.
                strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                strSumSql.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                strSumSql.Append("ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(e_in_qty),0) as e_in_qty,ISNULL(sum(notax_money),0) as notax_money, ");
                strSumSql.Append("ISNULL(sum(f_in_qty),0) as f_in_qty,ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(minus_money),0) as minus_money from ( ");
                strSumSql.Append("select 1 as rowNum,");
                // Reusing strSqlSelect keeps every total computed exactly like the per-group
                // columns on the page.
                strSumSql.Append(strSqlSelect.ToStringEx());
                strSumSql.Append(" From view_cg_total a, view_item_info b ");
                strSumSql.Append(strSqlWhere.ToStringEx());
                strSumSql.AppendFormat("  )aa");
                DataTable sumdtResult = DbHelperSQL.QueryTable(strSumSql.ToString());
                if (sumdtResult != null && sumdtResult.Rows != null && sumdtResult.Rows.Count > 0)
                {
                    List<CaiGouSumReportResult> sumResults = sumdtResult.DataTableChangeList<CaiGouSumReportResult>();
                    qtResult.qianTaiSel = sumResults[0];
                }
            }
            apiResult.oResult = JsonHelp.ToString(qtResult);
            apiResult.errMsg = "成功";
            apiResult.bResult = true;
            return apiResult;
        }
        /// <summary>
        /// 采购报表-按商品总查询
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result SelCaiGouSumReport_Item(CaiGouReportParam param)
        {
            Result apiResult = new Result();
            apiResult.bResult = false;

            if (param == null || param.softid != -3)
            {
                apiResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return apiResult;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            string butSQL = "";
            bool isSQL = false;
            StringBuilder strSql = new StringBuilder();
            // The outer sorts use sort_branch_no because the name branch_no is taken by the
            // two-character prefix. Sorting on it orders rows by full branch number and then item
            // sub-number.
            string ascSql = " a.branch_no,b.item_subno ";//升序的字段名
            string ascSql1 = " sort_branch_no,item_subno  ";//用于最外层按大查回来的数据升序排列的字段名
            string descSql = " a.branch_no desc,b.item_subno desc ";//再升序的结果基础上在进行取小降序取值的字段名
            string descSql1 = " sort_branch_no desc,item_subno desc ";//外层按大查的顶部分进行二次降序的字段名
            // As in the other reports, the isSQL exit below returns before any query is built.
            strSql.Append(AddSQL(param.pageIndex, param.page_count, ascSql, ascSql1, descSql, descSql1, out butSQL, out isSQL));
            if (isSQL)//分页开始记录大于总记录数（表GG）
            {
                apiResult.bResult = true;
                apiResult.errMsg = "成功，无数据";
                return apiResult;
            }
            StringBuilder strSqlSelect = new StringBuilder();
            // Same aggregates as the branch summary, computed per full branch and item.
            strSqlSelect.Append(" sum(a.sale_money - a.in_money) as minus_money,count(distinct a.sheet_no) as sheet_no_sum,");
            strSqlSelect.Append(" sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,sum(a.in_money) as in_money,");
            strSqlSelect.Append(" tax_amt=sum(a.in_money * a.tax),sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_qty) as a_in_qty,");
            strSqlSelect.Append(" sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_money) as a_in_money, ");
            strSqlSelect.Append(" sum(case when a.trans_no= 'E' then 1 else 0 End * a.in_qty) as e_in_qty,sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_qty) as f_in_qty,");
            strSqlSelect.Append(" sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(a.in_money/(1+isnull(b.item_in_tax,0))) as notax_money ");
            strSql.Append(strSqlSelect.ToStringEx());
            // Every column here that is not aggregated also appears in the GROUP BY built further
            // down; adding a column here requires adding it there too.
            strSql.Append(" ,left(a.branch_no,2) as branch_no,a.branch_no as sort_branch_no,b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,");
            strSql.Append(" b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code ");
            strSql.Append(" From view_cg_total a,view_item_info b ");
            StringBuilder strSqlWhere = new StringBuilder();
            strSqlWhere.Append(" where  a.item_no = b.item_no  ");
            if (!string.IsNullOrWhiteSpace(param.invoice_flag))
            {
                strSqlWhere.AppendFormat(" And ( a.invoice_flag in ('{0}'))  ", SqlInList(param.invoice_flag));
            }
            else
            {
                // With no invoice filter this clause matches every row, including those with a
                // NULL flag.
                strSqlWhere.Append(" and isnull(a.invoice_flag,'') like '%'  ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                //businessid传过来的机构
                if (param.branch_no.Length > 2)
                {
                    strSqlWhere.AppendFormat(" and  a.branch_no in('{0}','*')", SqlInList(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        // Prefix matching uses LIKE here, where the detail reports use an in-list
                        // of prefixes.
                        strSqlWhere.AppendFormat(" and  left(a.branch_no,2) like'{0}%'", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        strSqlWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }
            strSqlWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            strSqlWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // The key filters b.item_no, the item view's column, which equals a.item_no
                // through the join.
                strSqlWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            //品名
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strSqlWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //类别编码
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strSqlWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlInList(param.item_clsno));
                }
                else
                {
                    strSqlWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            //品牌
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strSqlWhere.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlInList(param.item_brand));
            }
            //单号
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strSqlWhere.AppendFormat(" And (a.sale_no in ('{0}')) ", SqlInList(param.sale_no));
            }
            //单据类型
            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                strSqlWhere.AppendFormat(" And ( a.trans_no in ('{0}')) ", SqlInList(param.trans_no));
            }
            //经营
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSqlWhere.AppendFormat(" And ( a.deal_man in ('{0}')) ", SqlInList(param.deal_man));
            }
            //供应商
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strSqlWhere.AppendFormat(" And ( a.sup_no in ('{0}')) ", SqlInList(param.sup_no));
            }
            // Groups by the full a.branch_no, so two branches 0101 and 0102 give two rows per
            // item, both shown with branch_no 01 and told apart by sort_branch_no.
            strSqlWhere.Append(" Group By a.branch_no,b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,");
            strSqlWhere.Append("b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code  ");
            strSql.Append(strSqlWhere.ToStringEx());
            strSql.Append(butSQL);
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-按商品总报表：" + strSql.ToStringEx());
            DataTable dtResult = DbHelperSQL.QueryTable(strSql.ToString());
            if (dtResult == null || dtResult.Rows == null || dtResult.Rows.Count <= 0)
            {
                apiResult.bResult = true;
                return apiResult;
            }
            List<CaiGouSumReportResult> results = dtResult.DataTableChangeList<CaiGouSumReportResult>();
            QianTaiSumResult<CaiGouSumReportResult> qtResult = new QianTaiSumResult<CaiGouSumReportResult>();
            qtResult.qianTaiSelList = results;
            //查询前台求和
            if (param.pageIndex == 1)//第一页
            {
                StringBuilder strSumSql = new StringBuilder();
                // Same totals layout as the branch summary; count(rowNum) here counts
                // branch-and-item groups.
                strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                strSumSql.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                strSumSql.Append("ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(e_in_qty),0) as e_in_qty,ISNULL(sum(f_in_qty),0) as f_in_qty,");
                strSumSql.Append("ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(notax_money),0) as notax_money,ISNULL(sum(minus_money),0) as minus_money from ( ");
                strSumSql.Append("select 1 as rowNum,");
                strSumSql.Append(strSqlSelect.ToStringEx());
                // The FROM list matches the page query so the reused WHERE and GROUP BY text binds
                // to the same aliases.
                strSumSql.Append(" From view_cg_total a,view_item_info b  ");
                strSumSql.Append(strSqlWhere.ToStringEx());
                strSumSql.AppendFormat("  )aa");
                DataTable sumdtResult = DbHelperSQL.QueryTable(strSumSql.ToString());
                if (sumdtResult != null && sumdtResult.Rows != null && sumdtResult.Rows.Count > 0)
                {
                    List<CaiGouSumReportResult> sumResults = sumdtResult.DataTableChangeList<CaiGouSumReportResult>();
                    // The first row of the totals query becomes qianTaiSel; later pages send no
                    // totals.
                    qtResult.qianTaiSel = sumResults[0];
                }
            }
            apiResult.oResult = JsonHelp.ToString(qtResult);
            apiResult.errMsg = "成功";
            apiResult.bResult = true;
            return apiResult;
        }
        /// <summary>
        /// 采购报表-按供应商总查询
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result SelCaiGouSumReport_Sup(CaiGouReportParam param)
        {
            Result apiResult = new Result();
            apiResult.bResult = false;

            if (param == null || param.softid != -3)
            {
                apiResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return apiResult;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            string butSQL = "";
            bool isSQL = false;
            StringBuilder strSql = new StringBuilder();
            // Sorted by supplier first, then full branch, then item sub-number, so one supplier's
            // rows stay together across pages.
            string ascSql = " c.supcust_no,a.branch_no,b.item_subno ";//升序的字段名
            string ascSql1 = " supcust_no,sort_branch_no,item_subno  ";//用于最外层按大查回来的数据升序排列的字段名
            string descSql = " c.supcust_no desc,a.branch_no desc,b.item_subno desc ";//再升序的结果基础上在进行取小降序取值的字段名
            string descSql1 = " supcust_no desc,sort_branch_no desc,item_subno desc ";//外层按大查的顶部分进行二次降序的字段名
            strSql.Append(AddSQL(param.pageIndex, param.page_count, ascSql, ascSql1, descSql, descSql1, out butSQL, out isSQL));
            if (isSQL)//分页开始记录大于总记录数（表GG）
            {
                apiResult.bResult = true;
                apiResult.errMsg = "成功，无数据";
                return apiResult;
            }
            // The same aggregate list as the other summaries, repeated in the totals subquery
            // below.
            StringBuilder strSqlSelect = new StringBuilder();
            strSqlSelect.Append(" sum(a.sale_money - a.in_money) as minus_money,count(distinct a.sheet_no) as sheet_no_sum,");
            strSqlSelect.Append(" sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
            strSqlSelect.Append(" sum(a.in_money) as in_money,tax_amt=sum(a.in_money * a.tax),sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_qty) as a_in_qty,");
            strSqlSelect.Append(" sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_money) as a_in_money,");
            strSqlSelect.Append(" sum(case when a.trans_no= 'E' then 1 else 0 End * a.in_qty) as e_in_qty,sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_qty) as f_in_qty,");
            strSqlSelect.Append(" sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(a.in_money/(1+isnull(b.item_in_tax,0))) as notax_money ");
            strSql.Append(strSqlSelect.ToStringEx());
            // Alongside the item columns, the supplier details from view c are output per group.
            strSql.Append(" ,left(a.branch_no,2) as branch_no,a.branch_no as sort_branch_no,b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,");
            strSql.Append(" b.item_product_area,b.item_counter_code,c.supcust_no,c.sup_name,c.region_no,c.sup_type,c.sup_man,c.sup_addr,c.zip,c.sup_email,c.sup_tel,c.sup_fax ");
            strSql.Append(" From view_cg_total a,view_item_info b,view_sup_info c ");
            StringBuilder strSqlWhere = new StringBuilder();
            // The supplier view is joined through a.sup_no, so rows with no matching supplier are
            // left out of this report.
            strSqlWhere.Append(" where  a.item_no = b.item_no and a.sup_no = c.supcust_no  ");
            if (!string.IsNullOrWhiteSpace(param.invoice_flag))
            {
                strSqlWhere.AppendFormat(" And ( a.invoice_flag in ('{0}'))  ", SqlInList(param.invoice_flag));
            }
            else
            {
                strSqlWhere.Append(" and isnull(a.invoice_flag,'') like '%'  ");
            }
            // No length check here; branch_type "1" matches prefixes by LIKE, and other types go
            // through fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    strSqlWhere.AppendFormat(" and  left(a.branch_no,2) like'{0}%'", SqlSafe(param.branch_no));
                }
                else
                {
                    strSqlWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                }
            }
            strSqlWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            strSqlWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strSqlWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            //品名
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strSqlWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //类别编码
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strSqlWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlInList(param.item_clsno));
                }
                else
                {
                    strSqlWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            //品牌
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strSqlWhere.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlInList(param.item_brand));
            }
            //单号
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strSqlWhere.AppendFormat(" And (a.sale_no in ('{0}')) ", SqlInList(param.sale_no));
            }
            //单据类型
            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                strSqlWhere.AppendFormat(" And ( a.trans_no in ('{0}')) ", SqlInList(param.trans_no));
            }
            //经营
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSqlWhere.AppendFormat(" And ( a.deal_man in ('{0}')) ", SqlInList(param.deal_man));
            }
            //供应商
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // Filtering c.supcust_no is the same as filtering a.sup_no, because the WHERE
                // joins the two.
                strSqlWhere.AppendFormat(" And ( c.supcust_no in ('{0}')) ", SqlInList(param.sup_no));
            }
            // b.item_valid_day is in the GROUP BY though not selected, so items that differ only
            // in that column land in separate groups.
            strSqlWhere.Append(" Group By a.branch_no,b.item_no,b.item_subno,b.item_barcode,b.item_valid_day,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,");
            strSqlWhere.Append("b.item_size,b.item_product_area,b.item_counter_code,c.supcust_no,c.sup_name,c.region_no,c.sup_type,c.sup_man,c.sup_addr,c.zip,c.sup_email,c.sup_tel,c.sup_fax ");
            strSql.Append(strSqlWhere.ToStringEx());
            strSql.Append(butSQL);
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-按货商总报表：" + strSql.ToStringEx());
            DataTable dtResult = DbHelperSQL.QueryTable(strSql.ToString());
            if (dtResult == null || dtResult.Rows == null || dtResult.Rows.Count <= 0)
            {
                apiResult.bResult = true;
                return apiResult;
            }
            List<CaiGouSumReportResult> results = dtResult.DataTableChangeList<CaiGouSumReportResult>();
            QianTaiSumResult<CaiGouSumReportResult> qtResult = new QianTaiSumResult<CaiGouSumReportResult>();
            qtResult.qianTaiSelList = results;
            //查询前台求和
            if (param.pageIndex == 1)//第一页
            {
                StringBuilder strSumSql = new StringBuilder();
                // count(rowNum) here counts supplier, branch and item groups, which is the
                // page_count this report pages by.
                strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                strSumSql.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                strSumSql.Append("ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(e_in_qty),0) as e_in_qty, ISNULL(sum(f_in_qty),0) as f_in_qty,");
                strSumSql.Append("ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(notax_money),0) as notax_money,ISNULL(sum(minus_money),0) as minus_money from ( select  1 as rowNum,");
                strSumSql.Append(strSqlSelect.ToStringEx());
                // Must name the same three views and aliases as the page query.
                strSumSql.Append("  From view_cg_total a,view_item_info b,view_sup_info c  ");
                strSumSql.Append(strSqlWhere.ToStringEx());
                strSumSql.AppendFormat("  )aa");
                DataTable sumdtResult = DbHelperSQL.QueryTable(strSumSql.ToString());
                if (sumdtResult != null && sumdtResult.Rows != null && sumdtResult.Rows.Count > 0)
                {
                    List<CaiGouSumReportResult> sumResults = sumdtResult.DataTableChangeList<CaiGouSumReportResult>();
                    qtResult.qianTaiSel = sumResults[0];
                }
            }
            // Same success shape as the other reports: page rows, plus totals on page 1.
            apiResult.oResult = JsonHelp.ToString(qtResult);
            apiResult.errMsg = "成功";
            apiResult.bResult = true;
            return apiResult;
        }
        /// <summary>
        /// 采购报表-历史进价查询
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result SelCaiGouReport_LiShiJinJia(CaiGouReportParam param)
        {
            Result apiResult = new Result();
            apiResult.bResult = false;

            if (param == null || param.softid != -3)
            {
                apiResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return apiResult;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            string butSQL = "";
            bool isSQL = false;
            StringBuilder strSql = new StringBuilder();
            // Sorted by branch, item, supplier and then oper_date, so one item's purchases from
            // one supplier appear in date order.
            string ascSql = " a.branch_no,c.item_subno,b.supcust_no,a.oper_date ";//升序的字段名
            string ascSql1 = " branch_no,item_subno,supcust_no,oper_date  ";//用于最外层按大查回来的数据升序排列的字段名
            string descSql = " a.branch_no desc,c.item_subno desc,b.supcust_no desc,a.oper_date desc ";//再升序的结果基础上在进行取小降序取值的字段名
            string descSql1 = " branch_no desc,item_subno desc,supcust_no desc,oper_date desc ";//外层按大查的顶部分进行二次降序的字段名
            // The page head from AddSQL precedes the columns; the tail follows the WHERE text.
            strSql.Append(AddSQL(param.pageIndex, param.page_count, ascSql, ascSql1, descSql, descSql1, out butSQL, out isSQL));
            if (isSQL)//分页开始记录大于总记录数（表GG）
            {
                apiResult.bResult = true;
                apiResult.errMsg = "成功，无数据";
                return apiResult;
            }
            // These are ungrouped detail rows, so page_count here is a row count, as in the detail
            // report.
            strSql.Append(" a.trans_no,a.approve_date,a.sheet_no,a.branch_no,a.sup_no,a.deal_man,a.oper_id,a.approve_man,a.item_no,a.in_qty,a.in_price, ");
            // real_in_qty divides in_qty by unit_factor, using 1 when the factor is 0.
            // real_in_price multiplies by it. For example, in_qty 24 with factor 12 gives 2, and
            // in_price 1.5 gives 18.
            strSql.Append(" a.in_qty/case when unit_factor <> 0 then unit_factor else 1 end  as real_in_qty,a.in_price*unit_factor as real_in_price, ");
            strSql.Append(" a.sale_price,a.sale_money,a.in_money,a.sale_money - a.in_money as minus_money,a.oper_date,a.unit_no, a.unit_factor,a.sale_no, ");
            strSql.Append(" b.supcust_no, b.sup_name, b.region_no, b.sup_man, b.sup_addr,b.zip,b.sup_email, b.sup_tel, b.sup_fax,c.item_barcode, ");
            strSql.Append(" c.item_subno, c.item_name,c.item_clsno, c.item_brand, c.item_brandname,c.item_size,c.item_product_area, d.dept_no  ");
            // Four views, with no branch table, so no branch name is output.
            strSql.Append(" FROM view_cg_total a, view_sup_info b, view_item_info c, bi_t_people_info d   ");
            StringBuilder strSqlWhere = new StringBuilder();
            // Only rows with trans_no 'A' are ever read, and no request field changes that.
            strSqlWhere.Append(" where a.item_no = c.item_no and a.sup_no = b.supcust_no and a.deal_man = d.oper_id  and a.trans_no = 'A' ");
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Branch matching: full numbers plus '*' when longer than two characters,
                // otherwise prefix LIKE or fn_branch_area.
                if (param.branch_no.Length > 2)
                {
                    strSqlWhere.AppendFormat(" and  a.branch_no in('{0}','*')", SqlInList(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        strSqlWhere.AppendFormat(" and  left(a.branch_no,2) like'{0}%'", SqlSafe(param.branch_no));
                    }
                    else
                    {
                        strSqlWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                    }
                }
            }
            strSqlWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            strSqlWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strSqlWhere.AppendFormat(" and c.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            //品名
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strSqlWhere.AppendFormat(" And ( c.item_name like '%{0}%' Or c.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //单号
            if (!string.IsNullOrWhiteSpace(param.flow_no))
            {
                // Substring match on the sheet number, as in the detail report.
                strSqlWhere.AppendFormat(" And ( a.sheet_no like '%{0}%') ", SqlSafe(param.flow_no));
            }
            //类别编码
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strSqlWhere.AppendFormat(" And ( c.item_clsno in ('{0}') ) ", SqlInList(param.item_clsno));
                }
                else
                {
                    strSqlWhere.AppendFormat(" And c.item_clsno in( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            //品牌
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strSqlWhere.AppendFormat(" And ( c.item_brand in ('{0}'))", SqlInList(param.item_brand));
            }
            //品牌名称
            if (!string.IsNullOrWhiteSpace(param.item_brandname))
            {
                // The brand-name list is matched against the item view's brand name.
                strSqlWhere.AppendFormat(" And (c.item_brandname  in ('{0}')) ", SqlInList(param.item_brandname));
            }
            //供应商
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // Filtered on a.sup_no, joined to b.supcust_no above.
                strSqlWhere.AppendFormat(" And ( a.sup_no in ('{0}')) ", SqlInList(param.sup_no));
            }
            strSql.Append(strSqlWhere.ToStringEx());
            strSql.Append(butSQL);
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购报表-历史进价查询：" + strSql.ToStringEx());
            // Runs the statement logged just above.
            DataTable dtResult = DbHelperSQL.QueryTable(strSql.ToString());
            if (dtResult == null || dtResult.Rows == null || dtResult.Rows.Count <= 0)
            {
                apiResult.bResult = true;
                return apiResult;
            }
            // Rows are read into CaiGouDetailReport_LiShiJinJiaResult, and the totals row below
            // uses the same type.
            List<CaiGouDetailReport_LiShiJinJiaResult> results = dtResult.DataTableChangeList<CaiGouDetailReport_LiShiJinJiaResult>();
            QianTaiSumResult<CaiGouDetailReport_LiShiJinJiaResult> qtResult = new QianTaiSumResult<CaiGouDetailReport_LiShiJinJiaResult>();
            qtResult.qianTaiSelList = results;
            //查询前台求和
            if (param.pageIndex == 1)//第一页
            {
                StringBuilder strSumSql = new StringBuilder();
                // Only the count and three money totals are computed for this report.
                strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(minus_money),0) as minus_money, ");
                strSumSql.Append(" ISNULL(sum(sale_money),0) as sale_money,ISNULL(sum(in_money),0) as in_money  from ( ");
                strSumSql.Append(" select 1 as rowNum,");
                // minus_money is computed per row exactly as in the page query, e.g. 150 - 120 =
                // 30.
                strSumSql.Append(" a.sale_money - a.in_money as minus_money,a.sale_money,a.in_money ");
                strSumSql.Append(" FROM view_cg_total a, view_sup_info b, view_item_info c, bi_t_people_info d  ");
                strSumSql.Append(strSqlWhere.ToStringEx());
                strSumSql.AppendFormat("  )aa");
                DataTable sumdtResult = DbHelperSQL.QueryTable(strSumSql.ToString());
                if (sumdtResult != null && sumdtResult.Rows != null && sumdtResult.Rows.Count > 0)
                {
                    List<CaiGouDetailReport_LiShiJinJiaResult> sumResults = sumdtResult.DataTableChangeList<CaiGouDetailReport_LiShiJinJiaResult>();
                    qtResult.qianTaiSel = sumResults[0];
                }
            }
            apiResult.oResult = JsonHelp.ToString(qtResult);
            apiResult.errMsg = "成功";
            apiResult.bResult = true;
            return apiResult;
        }
        /// <summary>
        /// 采购日报表-按机构查询
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result SelCaiGouRiReport_JG(CaiGouReportParam param)
        {
            Result apiResult = new Result();
            apiResult.bResult = false;

            if (param == null || param.softid != -3)
            {
                apiResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return apiResult;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            string butSQL = "";
            bool isSQL = false;
            StringBuilder strSql = new StringBuilder();
            // convert style 112 turns oper_date into an eight-digit year-month-day string without
            // time, so one day's rows group together and sort in date order as text.
            string ascSql = " convert(varchar,a.oper_date,112),left(a.branch_no,2) ";//升序的字段名
            string ascSql1 = " oper_date,branch_no  ";//用于最外层按大查回来的数据升序排列的字段名
            string descSql = " convert(varchar,a.oper_date,112) desc,left(a.branch_no,2) desc ";//再升序的结果基础上在进行取小降序取值的字段名
            string descSql1 = " oper_date desc,branch_no desc ";//外层按大查的顶部分进行二次降序的字段名
            // The paging head must come first, with the isSQL exit following before anything else
            // is built.
            strSql.Append(AddSQL(param.pageIndex, param.page_count, ascSql, ascSql1, descSql, descSql1, out butSQL, out isSQL));
            if (isSQL)//分页开始记录大于总记录数（表GG）
            {
                apiResult.bResult = true;
                apiResult.errMsg = "成功，无数据";
                return apiResult;
            }
            // Same aggregates as the summary reports, grouped here by branch prefix and day.
            StringBuilder strSqlSelect = new StringBuilder();
            strSqlSelect.Append(" sum(a.sale_money - a.in_money) as minus_money,count(distinct a.sheet_no) as sheet_no_sum,");
            strSqlSelect.Append("sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,sum(a.in_money) as in_money,");
            strSqlSelect.Append("tax_amt= sum(a.in_money * a.tax),sum(case when a.trans_no = 'A' then 1  else 0 End * a.in_qty) as a_in_qty,");
            strSqlSelect.Append("sum(case when a.trans_no = 'A' then 1  else 0 End * a.in_money) as a_in_money,");
            strSqlSelect.Append("sum(case when a.trans_no = 'E' then 1  else 0 End * a.in_qty) as e_in_qty,sum(case when a.trans_no = 'F' then -1 else 0 End * a.in_qty) as f_in_qty,");
            strSqlSelect.Append("sum(case when a.trans_no = 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(a.in_money/(1+isnull(b.item_in_tax,0))) as notax_money ");
            strSql.Append(strSqlSelect.ToStringEx());
            // The day string is output under the name oper_date, which the outer sorts in ascSql1
            // and descSql1 use.
            strSql.Append(",left(a.branch_no,2) as branch_no,convert(varchar,a.oper_date,112) as oper_date ");
            strSql.Append("From view_cg_total a, view_item_info b");

            StringBuilder strSqlWhere = new StringBuilder();
            strSqlWhere.Append(" where a.item_no=b.item_no ");
            // Given flags filter exactly; otherwise the clause that follows matches every row.
            if (!string.IsNullOrWhiteSpace(param.invoice_flag))
            {
                strSqlWhere.AppendFormat(" And ( a.invoice_flag in ('{0}'))  ", SqlInList(param.invoice_flag));
            }
            else
            {
                strSqlWhere.Append(" and isnull(a.invoice_flag,'') like '%'  ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // branch_type "1" matches by prefix LIKE; any other type goes through
                // fn_branch_area.
                if (param.branch_type == "1")
                {
                    strSqlWhere.AppendFormat(" and left(a.branch_no,2) like'{0}%'", SqlSafe(param.branch_no));
                }
                else
                {
                    strSqlWhere.AppendFormat(" and left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                }
            }
            // The oper_date bounds compare full datetimes, before rows are reduced to their day in
            // the GROUP BY.
            strSqlWhere.AppendFormat("And (a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            strSqlWhere.AppendFormat("And (a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            // One row per branch prefix per day. The totals query reuses this, so page_count
            // counts those day rows.
            strSqlWhere.Append(" Group By left(a.branch_no,2),convert(varchar,a.oper_date,112)  ");
            strSql.Append(strSqlWhere.ToStringEx());
            strSql.Append(butSQL);
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购日报表-按机构查询：" + strSql.ToStringEx());
            DataTable dtResult = DbHelperSQL.QueryTable(strSql.ToString());
            if (dtResult == null || dtResult.Rows == null || dtResult.Rows.Count <= 0)
            {
                apiResult.bResult = true;
                return apiResult;
            }
            List<CaiGouRiReportResult> results = dtResult.DataTableChangeList<CaiGouRiReportResult>();
            QianTaiSumResult<CaiGouRiReportResult> qtResult = new QianTaiSumResult<CaiGouRiReportResult>();
            qtResult.qianTaiSelList = results;
            //查询前台求和
            if (param.pageIndex == 1)//第一页
            {
                StringBuilder strSumSql = new StringBuilder();
                // Totals add up the per-day figures; sheet_no_sum adds each day's distinct sheet
                // count.
                strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                strSumSql.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                strSumSql.Append("ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(e_in_qty),0) as e_in_qty,ISNULL(sum(f_in_qty),0) as f_in_qty, ");
                strSumSql.Append("ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(notax_money),0) as notax_money,ISNULL(sum(minus_money),0) as minus_money from ( ");
                strSumSql.Append(" select  1 as rowNum,");
                strSumSql.Append(strSqlSelect.ToStringEx());
                strSumSql.Append(" From view_cg_total a, view_item_info b ");
                strSumSql.Append(strSqlWhere.ToStringEx());
                strSumSql.AppendFormat("  )aa");
                DataTable sumdtResult = DbHelperSQL.QueryTable(strSumSql.ToString());
                if (sumdtResult != null && sumdtResult.Rows != null && sumdtResult.Rows.Count > 0)
                {
                    List<CaiGouRiReportResult> sumResults = sumdtResult.DataTableChangeList<CaiGouRiReportResult>();
                    // Totals are attached on page 1 only.
                    qtResult.qianTaiSel = sumResults[0];
                }
            }
            apiResult.oResult = JsonHelp.ToString(qtResult);
            apiResult.errMsg = "成功";
            apiResult.bResult = true;
            return apiResult;
        }

        /// <summary>
        /// 采购日报表-按商品查询
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result SelCaiGouRiReport_Item(CaiGouReportParam param)
        {
            Result apiResult = new Result();
            apiResult.bResult = false;

            if (param == null || param.softid != -3)
            {
                apiResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return apiResult;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            string butSQL = "";
            bool isSQL = false;
            StringBuilder strSql = new StringBuilder();
            // Sorted by day, then full branch, then item sub-number. The outer sorts use
            // sort_branch_no because branch_no is the prefix.
            string ascSql = " convert(varchar,a.oper_date,112),a.branch_no,b.item_subno ";//升序的字段名
            string ascSql1 = " oper_date,sort_branch_no,item_subno  ";//用于最外层按大查回来的数据升序排列的字段名
            string descSql = " convert(varchar,a.oper_date,112) desc,a.branch_no desc,b.item_subno desc ";//再升序的结果基础上在进行取小降序取值的字段名
            string descSql1 = " oper_date desc,sort_branch_no desc,item_subno desc ";//外层按大查的顶部分进行二次降序的字段名
            strSql.Append(AddSQL(param.pageIndex, param.page_count, ascSql, ascSql1, descSql, descSql1, out butSQL, out isSQL));
            if (isSQL)//分页开始记录大于总记录数（表GG）
            {
                apiResult.bResult = true;
                apiResult.errMsg = "成功，无数据";
                return apiResult;
            }
            // Same aggregate list as the other daily and summary reports, reused in the totals
            // subquery.
            StringBuilder strSqlSelect = new StringBuilder();
            strSqlSelect.Append(" sum(a.sale_money - a.in_money) as minus_money,");
            strSqlSelect.Append(" count(distinct a.sheet_no) as sheet_no_sum,sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
            strSqlSelect.Append(" sum(a.in_money) as in_money,tax_amt=sum(a.in_money * a.tax),sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_qty) as a_in_qty,");
            strSqlSelect.Append(" sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_money) as a_in_money,");
            strSqlSelect.Append(" sum(case when a.trans_no= 'E' then 1 else 0 End * a.in_qty) as e_in_qty,sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_qty) as f_in_qty,");
            strSqlSelect.Append(" sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(a.in_money/(1+isnull(b.item_in_tax,0))) as notax_money ");
            strSql.Append(strSqlSelect.ToStringEx());
            // Outputs the prefix as branch_no, the full branch as sort_branch_no, and the day as
            // oper_date.
            strSql.Append(" ,left(a.branch_no,2) as branch_no,a.branch_no as sort_branch_no,convert(varchar,a.oper_date,112) as oper_date,b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,");
            strSql.Append(" b.item_brand,b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code ");
            strSql.Append(" From view_cg_total a,view_item_info b ");
            StringBuilder strSqlWhere = new StringBuilder();
            strSqlWhere.Append(" where  a.item_no = b.item_no  ");
            if (!string.IsNullOrWhiteSpace(param.invoice_flag))
            {
                strSqlWhere.AppendFormat(" And ( a.invoice_flag in ('{0}'))  ", SqlInList(param.invoice_flag));
            }
            else
            {
                strSqlWhere.Append(" and isnull(a.invoice_flag,'') like '%'  ");
            }
            // No length check here, unlike the item summary report: the branch code is always
            // treated as a prefix or passed to fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    strSqlWhere.AppendFormat(" and  left(a.branch_no,2) like'{0}%'", SqlSafe(param.branch_no));
                }
                else
                {
                    strSqlWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                }
            }
            strSqlWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            strSqlWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strSqlWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            //品名
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strSqlWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //类别编码
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strSqlWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlInList(param.item_clsno));
                }
                else
                {
                    strSqlWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            //品牌
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strSqlWhere.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlInList(param.item_brand));
            }
            //单号
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strSqlWhere.AppendFormat(" And (a.sale_no in ('{0}')) ", SqlInList(param.sale_no));
            }
            //单据类型
            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                strSqlWhere.AppendFormat(" And ( a.trans_no in ('{0}')) ", SqlInList(param.trans_no));
            }
            //经营
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSqlWhere.AppendFormat(" And ( a.deal_man in ('{0}')) ", SqlInList(param.deal_man));
            }
            //供应商
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strSqlWhere.AppendFormat(" And ( a.sup_no in ('{0}')) ", SqlInList(param.sup_no));
            }
            // Groups by full branch, day and item columns. Every non-aggregated column in the
            // select list appears here, so one row comes per branch, day and item.
            strSqlWhere.Append(" Group By a.branch_no,convert(varchar,a.oper_date,112),b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,b.item_brand,");
            strSqlWhere.Append("b.item_brandname,b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code ");
            strSql.Append(strSqlWhere.ToStringEx());
            strSql.Append(butSQL);
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购日报表-按商品查询：" + strSql.ToStringEx());
            DataTable dtResult = DbHelperSQL.QueryTable(strSql.ToString());
            if (dtResult == null || dtResult.Rows == null || dtResult.Rows.Count <= 0)
            {
                apiResult.bResult = true;
                return apiResult;
            }
            List<CaiGouRiReportResult> results = dtResult.DataTableChangeList<CaiGouRiReportResult>();
            QianTaiSumResult<CaiGouRiReportResult> qtResult = new QianTaiSumResult<CaiGouRiReportResult>();
            qtResult.qianTaiSelList = results;
            //查询前台求和
            if (param.pageIndex == 1)//第一页
            {
                StringBuilder strSumSql = new StringBuilder();
                // count(rowNum) counts those branch, day and item rows and serves as page_count.
                strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                strSumSql.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(a_in_qty),0) as a_in_qty,ISNULL(sum(a_in_money),0) as a_in_money, ");
                strSumSql.Append("ISNULL(sum(e_in_qty),0) as e_in_qty,ISNULL(sum(f_in_qty),0) as f_in_qty, ");
                strSumSql.Append("ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(notax_money),0) as notax_money,ISNULL(sum(minus_money),0) as minus_money from ( ");
                strSumSql.Append(" select  1 as rowNum,");
                strSumSql.Append(strSqlSelect.ToStringEx());
                // The FROM list matches the page query so the reused WHERE and GROUP BY text binds
                // the same aliases.
                strSumSql.Append(" From view_cg_total a,view_item_info b  ");
                strSumSql.Append(strSqlWhere.ToStringEx());
                strSumSql.AppendFormat("  )aa");
                DataTable sumdtResult = DbHelperSQL.QueryTable(strSumSql.ToString());
                if (sumdtResult != null && sumdtResult.Rows != null && sumdtResult.Rows.Count > 0)
                {
                    List<CaiGouRiReportResult> sumResults = sumdtResult.DataTableChangeList<CaiGouRiReportResult>();
                    qtResult.qianTaiSel = sumResults[0];
                }
            }
            apiResult.oResult = JsonHelp.ToString(qtResult);
            apiResult.errMsg = "成功";
            apiResult.bResult = true;
            return apiResult;
        }
        /// <summary>
        /// 采购日报表-按货商查询
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result SelCaiGouRiReport_Sup(CaiGouReportParam param)
        {
            Result apiResult = new Result();
            apiResult.bResult = false;

            if (param == null || param.softid != -3)
            {
                apiResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return apiResult;
            }
            if (string.IsNullOrWhiteSpace(param.beginDate))
            {
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            }
            if (string.IsNullOrWhiteSpace(param.endDate))
            {
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            }
            string butSQL = "";
            bool isSQL = false;
            StringBuilder strSql = new StringBuilder();
            // Sorted by supplier, day, full branch and item sub-number, so each supplier's days
            // stay together across pages.
            string ascSql = " c.supcust_no,convert(varchar,a.oper_date,112),a.branch_no,b.item_subno ";//升序的字段名
            string ascSql1 = " supcust_no,oper_date,sort_branch_no,item_subno  ";//用于最外层按大查回来的数据升序排列的字段名
            string descSql = " c.supcust_no desc,convert(varchar,a.oper_date,112) desc,a.branch_no desc,b.item_subno desc ";//再升序的结果基础上在进行取小降序取值的字段名
            string descSql1 = " supcust_no desc,oper_date desc,sort_branch_no desc,item_subno desc ";//外层按大查的顶部分进行二次降序的字段名
            strSql.Append(AddSQL(param.pageIndex, param.page_count, ascSql, ascSql1, descSql, descSql1, out butSQL, out isSQL));
            if (isSQL)//分页开始记录大于总记录数（表GG）
            {
                apiResult.bResult = true;
                apiResult.errMsg = "成功，无数据";
                return apiResult;
            }
            // Same aggregates again, grouped per supplier, day, branch and item.
            StringBuilder strSqlSelect = new StringBuilder();
            strSqlSelect.Append(" sum(a.sale_money - a.in_money) as minus_money,");
            strSqlSelect.Append(" count(distinct a.sheet_no) as sheet_no_sum,sum(a.in_qty) as in_qty,sum(a.sale_money) as sale_money,");
            strSqlSelect.Append(" sum(a.in_money) as in_money,tax_amt=sum(a.in_money * a.tax),sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_qty) as a_in_qty,");
            strSqlSelect.Append(" sum(case when a.trans_no= 'A' then 1 else 0 End * a.in_money) as a_in_money,");
            strSqlSelect.Append(" sum(case when a.trans_no= 'E' then 1 else 0 End * a.in_qty) as e_in_qty,sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_qty) as f_in_qty,");
            strSqlSelect.Append(" sum(case when a.trans_no= 'F' then -1 else 0 End * a.in_money) as f_in_money,sum(a.in_money/(1+isnull(b.item_in_tax,0))) as notax_money ");
            strSql.Append(strSqlSelect.ToStringEx());
            // Outputs the prefix, full branch and day as in the daily item report, plus the
            // supplier details from view c.
            strSql.Append(" ,left(a.branch_no,2) as branch_no,a.branch_no as sort_branch_no,convert(varchar,a.oper_date,112) as oper_date,b.item_subno,b.item_no,b.item_barcode,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,");
            strSql.Append(" b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code,c.supcust_no,c.sup_name,c.region_no,c.sup_type,c.sup_man,c.sup_addr,c.zip,c.sup_email,c.sup_tel,c.sup_fax ");
            strSql.Append(" From view_cg_total a,view_item_info b,view_sup_info c ");
            StringBuilder strSqlWhere = new StringBuilder();
            // The supplier view is joined through a.sup_no, so rows without a matching supplier
            // are left out.
            strSqlWhere.Append(" where  a.item_no = b.item_no and a.sup_no = c.supcust_no ");
            if (!string.IsNullOrWhiteSpace(param.invoice_flag))
            {
                strSqlWhere.AppendFormat(" And ( a.invoice_flag in ('{0}'))  ", SqlInList(param.invoice_flag));
            }
            else
            {
                strSqlWhere.Append(" and isnull(a.invoice_flag,'') like '%'  ");
            }
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_type == "1")
                {
                    // Here branch_type "1" takes an exact list of two-character codes, plus '*',
                    // compared with the branch prefix, rather than the LIKE used by the other
                    // summary reports.
                    strSqlWhere.AppendFormat(" and  left(a.branch_no,2) in('{0}','*') ", SqlInList(param.branch_no));
                }
                else
                {
                    // Other branch types use fn_branch_area, as in every report.
                    strSqlWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlSafe(param.branch_no));
                }
            }
            strSqlWhere.AppendFormat("And ( a.oper_date >= '{0}') ", SqlSafe(param.beginDate));
            strSqlWhere.AppendFormat("And ( a.oper_date <= '{0}') ", SqlSafe(param.endDate));
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                strSqlWhere.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            //品名
            if (!string.IsNullOrWhiteSpace(param.item_name))
            {
                strSqlWhere.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlSafe(param.item_name));
            }
            //类别编码
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                if (param.clsno_type == "1")
                {
                    strSqlWhere.AppendFormat(" And (b.item_clsno in ('{0}') ) ", SqlInList(param.item_clsno));
                }
                else
                {
                    strSqlWhere.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlSafe(param.item_clsno));
                }
            }
            //品牌
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                strSqlWhere.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlInList(param.item_brand));
            }
            //单号
            if (!string.IsNullOrWhiteSpace(param.sale_no))
            {
                strSqlWhere.AppendFormat(" And (a.sale_no in ('{0}')) ", SqlInList(param.sale_no));
            }
            //单据类型
            if (!string.IsNullOrWhiteSpace(param.trans_no))
            {
                strSqlWhere.AppendFormat(" And ( a.trans_no in ('{0}')) ", SqlInList(param.trans_no));
            }
            //经营
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSqlWhere.AppendFormat(" And ( a.deal_man in ('{0}')) ", SqlInList(param.deal_man));
            }
            //供应商
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // Matched on c.supcust_no, which the join makes equal to a.sup_no.
                strSqlWhere.AppendFormat(" And (c.supcust_no in ('{0}')) ", SqlInList(param.sup_no));
            }
            // The GROUP BY includes b.item_valid_day, which is not selected, so items that differ
            // only there give separate rows.
            strSqlWhere.AppendFormat(" Group By a.branch_no,convert(varchar,a.oper_date,112),b.item_no,b.item_subno,b.item_barcode,b.item_valid_day,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname, ");
            strSqlWhere.AppendFormat("b.item_unit_no,b.item_size,b.item_product_area,b.item_counter_code,c.supcust_no,c.sup_name,c.region_no,c.sup_type,c.sup_man,c.sup_addr,c.zip,c.sup_email,c.sup_tel,c.sup_fax ");
            strSql.Append(strSqlWhere.ToStringEx());
            strSql.Append(butSQL);
            Log.WriteDebug(typeof(BizAndroidCaiGouReport), "采购日报表-按货商查询：" + strSql.ToStringEx());
            DataTable dtResult = DbHelperSQL.QueryTable(strSql.ToString());
            if (dtResult == null || dtResult.Rows == null || dtResult.Rows.Count <= 0)
            {
                apiResult.bResult = true;
                return apiResult;
            }
            List<CaiGouRiReportResult> results = dtResult.DataTableChangeList<CaiGouRiReportResult>();
            QianTaiSumResult<CaiGouRiReportResult> qtResult = new QianTaiSumResult<CaiGouRiReportResult>();
            qtResult.qianTaiSelList = results;
            //查询前台求和
            if (param.pageIndex == 1)//第一页
            {
                StringBuilder strSumSql = new StringBuilder();
                // Totals add the per-group figures, and count(rowNum) gives page_count in
                // supplier, day, branch and item groups.
                strSumSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sheet_no_sum),0) as sheet_no_sum,ISNULL(sum(in_qty),0) as in_qty,ISNULL(sum(sale_money),0) as sale_money,");
                strSumSql.Append("ISNULL(sum(in_money),0) as in_money,ISNULL(sum(tax_amt),0) as tax_amt,ISNULL(sum(a_in_qty),0) as a_in_qty,  ");
                strSumSql.Append("ISNULL(sum(a_in_money),0) as a_in_money,ISNULL(sum(e_in_qty),0) as e_in_qty,ISNULL(sum(f_in_qty),0) as f_in_qty,");
                strSumSql.Append("ISNULL(sum(f_in_money),0) as f_in_money,ISNULL(sum(notax_money),0) as notax_money,ISNULL(sum(minus_money),0) as minus_money from ( ");
                strSumSql.Append(" select 1 as rowNum,");
                strSumSql.Append(strSqlSelect.ToStringEx());
                // Must use the same three views and aliases as the page query for the reused WHERE
                // text to bind.
                strSumSql.Append("  From view_cg_total a,view_item_info b,view_sup_info c  ");
                strSumSql.Append(strSqlWhere.ToStringEx());
                strSumSql.AppendFormat("  )aa");
                DataTable sumdtResult = DbHelperSQL.QueryTable(strSumSql.ToString());
                if (sumdtResult != null && sumdtResult.Rows != null && sumdtResult.Rows.Count > 0)
                {
                    List<CaiGouRiReportResult> sumResults = sumdtResult.DataTableChangeList<CaiGouRiReportResult>();
                    qtResult.qianTaiSel = sumResults[0];
                }
            }
            // Same result shape as the other reports: page rows always, and totals only on page 1.
            apiResult.oResult = JsonHelp.ToString(qtResult);
            apiResult.errMsg = "成功";
            apiResult.bResult = true;
            return apiResult;
        }
    }
}
