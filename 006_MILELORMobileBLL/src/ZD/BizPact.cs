/*
 * Answers pact (contract) item and supplier queries for mobile clients by building SQL text,
 * running it through DbHelperSQL and wrapping the outcome in a Result with bResult, errMsg,
 * oResult and sometimes key. Every public method first rejects a null param or a softid other than
 * -8. SelPactItemList and SelPactSupList return matching rows as a JSON list of
 * selPactStockResult. ExistPactItem reads the is_pact_must setting to pick how the requested item
 * numbers are checked, and ExistPactMust checks supplier item links only. Caller text reaches the
 * SQL only through SqlValue, for quoted values, and SqlInList, for item number lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.BLL;
using MILELOR.DBUtility;
using System.Data;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// Holds no fields, so each call builds its own SQL and Result and calls share no state.
    /// </summary>
    public class BizPact : IPact
    {
        #region IPact 成员

        public override Result SelPactItemList(selPactStockParam param)
        {
            Result model = new Result();
            // bResult starts false so that the early return on bad input reports failure; it
            // becomes true only after the query has run.
            model.bResult = false;
            // softid is the only validated field; branch_no is later cut with Substring(0, 2), so
            // it must be non-null and at least two characters long or the call throws.
            if (param == null || param.softid != -8)
            {
                model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return model;
            }
            // Pages hold 20 rows; an index of zero or less is treated as the first page.
            if (param.pageIndex <= 0)
                param.pageIndex = 1;
            StringBuilder sb = new StringBuilder();
            // The outer select wraps the numbered inner query so rowNum can be filtered, since
            // ROW_NUMBER cannot appear in the inner WHERE.
            sb.Append(" select  -8 as softid,* from ( ");
            sb.Append(" select distinct  ROW_NUMBER() Over(order by bb.branch_no,bb.item_no) as rowNum, a.pact_no,a.sup_no,a.branch_jg,a.pact_status,  ");
            sb.Append(" aa.item_no,aa.item_subno,aa.item_name,aa.item_subname,aa.item_clsno,aa.item_brand,aa.item_brandname,aa.item_unit_no,  ");
            sb.Append(" aa.item_size,aa.item_product_area,aa.item_price,aa.item_base_price,aa.item_sale_price,aa.item_combine_sta,  ");
            sb.Append(" aa.item_display_flag,aa.item_sup_no,aa.item_have_stock, aa.item_vip_price,aa.item_counter_code,aa.item_num1,  ");
            sb.Append(" aa.item_num2,aa.item_num3,aa.item_barcode,aa.item_base_price2	,aa.item_base_price3,aa.item_base_price4,  ");
            sb.Append(" aa.item_base_price5,aa.item_vip_price2,aa.item_vip_price3,aa.item_valid_day,aa.item_abc,  ");
            sb.Append(" aa.item_sn_flag, aa.item_sale_no,aa.item_ly_kl,aa.item_in_tax,aa.item_out_tax,aa.item_integral_type,bb.branch_no,  ");
            sb.Append(" bb.stock_qty,bb.cost_price ");
            sb.Append(" from rp_pact a, view_item_info aa,rp_pactitem b   ");
            // The left join keeps pact items that have no stock row for this branch; with the
            // condition at 189 such items still appear, with null stock_qty and cost_price.
            sb.AppendFormat(" left join ic_t_branch_stock bb on b.item_no=bb.item_no and bb.branch_no='{0}'   ", SqlValue(param.branch_no));
            // branch_jg is matched against the first two characters of branch_no, so branch "0105"
            // looks up pacts of "01". Status '0' or '1' qualifies here, while the other queries
            // accept '1' only.
            sb.AppendFormat(" where a.sup_no='{0}' and a.branch_jg='{1}' and a.pact_no=b.pact_no and pact_status in('1','0')    ", SqlValue(param.sup_no), SqlValue(param.branch_no.Substring(0, 2)));
            // Keeps only pact lines whose date window contains the current time, both ends
            // exclusive.
            sb.Append(" and b.end_date> getdate() and b.start_date < getdate() ");

            sb.AppendFormat("  and aa.item_no=b.item_no and aa.item_no<> '0' and aa.item_display_flag<>'0' and (bb.branch_no='{0}' or bb.branch_no is null)  ", SqlValue(param.branch_no));
            // An item with no sale_no is compared as 'A' against the pact's sale_no.
            sb.Append(" and aa.item_combine_sta in('0','5','6','7','8','9','3')  and  isnull(aa.item_sale_no,'A')=a.sale_no  ");
            sb.AppendFormat("   and aa.item_have_stock='1' ");

            //搜索关键字
            if (!string.IsNullOrWhiteSpace(param.sech_key))
                sb.AppendFormat(" and aa.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SqlValue(param.sech_key));

            //品牌
            if (!string.IsNullOrWhiteSpace(param.item_brand))
                sb.AppendFormat(" and  aa.item_brand ='{0}'", SqlValue(param.item_brand));

            //分类
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
                sb.AppendFormat(" and  aa.item_clsno like '{0}%'", SqlValue(param.item_clsno));

            if (!string.IsNullOrWhiteSpace(param.item_nos))
                sb.AppendFormat(" and  aa.item_no in({0})", SqlInList(param.item_nos));
            // Example: pageIndex 3 keeps rowNum 41 to 60.
            sb.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            Log.WriteDebug(typeof(BizStock), "查询合同商品：" + sb.ToString());
            DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
            List<selPactStockResult> ilist = new List<selPactStockResult>();
            // With no rows the empty list is still serialized and the call still counts as a
            // success.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                ilist = JsonHelp.DataTableChangeList<selPactStockResult>(dt);

            // oResult carries the rows as a JSON string, not as objects.
            model.oResult = JsonHelp.ToString(ilist);
            model.errMsg = "成功";
            model.bResult = true;
            return model;
        }

        public override Result SelPactSupList(selPactStockParam param)
        {
            Result model = new Result();
            model.bResult = false;
            if (param == null || param.softid != -8)
            {
                model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return model;
            }
            StringBuilder sb = new StringBuilder();
            // The supplier name is joined on a trimmed supcust_no with flag 'S'. Unlike
            // SelPactItemList there is no paging, and the branch and supplier filters are skipped
            // when blank.
            sb.Append(" select -8 as softid,b.item_no,c.supcust_no as item_sup_no,c.sup_name from  rp_pactitem b,rp_pact a ");
            sb.Append(" left join bi_t_supcust_info c on a.sup_no=LTrim(RTrim(c.supcust_no))  and c.supcust_flag = 'S'");
            // Only pact status '1' with pact lines whose display_flag is '1' count.
            sb.Append(" where  a.pact_no=b.pact_no and a.pact_status in('1') and b.display_flag = '1'  ");
            // A blank branch_no drops the branch group filter, so pacts of all groups are
            // searched.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
                sb.AppendFormat(" and a.branch_jg='{0}' ", SqlValue(param.branch_no.Substring(0, 2)));
            if (!string.IsNullOrWhiteSpace(param.sup_no))
                sb.AppendFormat(" and a.sup_no='{0}' ", SqlValue(param.sup_no));
            sb.Append(" and b.end_date> getdate() and b.start_date < getdate()  ");

            if (!string.IsNullOrWhiteSpace(param.item_nos))
                sb.AppendFormat(" and  b.item_no in({0})", SqlInList(param.item_nos));
            Log.WriteDebug(typeof(BizStock), "根据商品ID查询合同货商：" + sb.ToString());
            DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
            List<selPactStockResult> ilist = new List<selPactStockResult>();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                ilist = JsonHelp.DataTableChangeList<selPactStockResult>(dt);

            model.oResult = JsonHelp.ToString(ilist);
            model.errMsg = "成功";
            model.bResult = true;
            return model;
        }

        public override Result ExistPactItem(selPactStockParam param)
        {
            Result model = new Result();
            model.bResult = false;
            if (param == null || param.softid != -8)
            {
                model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return model;;
            }
            if (param.pageIndex <= 0)
                param.pageIndex = 1;
            StringBuilder sb = new StringBuilder();
            string scc = "";
            // Worked out once for every query below; a blank branch gives an empty string, so
            // those queries then match branch_jg = ''.
            string branch_jg = string.IsNullOrWhiteSpace(param.branch_no) ? "" : param.branch_no.Substring(0, 2);
            // The setting comes from sys_t_system when the branch is blank or starts with "00",
            // otherwise from sys_t_system_branch, whose query has no branch condition.
            if (string.IsNullOrWhiteSpace(param.branch_no))
                scc = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from  sys_t_system where sys_var_id='is_pact_must'"));
            else if (param.branch_no == "00" || param.branch_no.Substring(0, 2) == "00")
                scc = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from  sys_t_system where sys_var_id='is_pact_must'"));
            else
                scc = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from  sys_t_system_branch where sys_var_id='is_pact_must'"));

            // Settings 0, 1 and 2 may be refined here; 3 and 4 go straight to the final query, and
            // any other value uses the query at 358.
            if (scc == "0" || scc == "1" || scc == "2")
            {
                // When the caller sends no sale_no, the supplier's own sale_no is read, matching
                // supcust_no after trimming.
                if (string.IsNullOrWhiteSpace(param.sale_no))
                    param.sale_no = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sale_no from bi_t_supcust_info where supcust_flag='S' and LTrim(RTrim(supcust_no)) ='" + SqlValue(param.sup_no) + "'"));
                // Sale_no C or D forces mode 3, so the checks at 282 and 315 are skipped and the
                // pact query at 345 decides.
                if (param.sale_no == "C" || param.sale_no == "D")
                {
                    scc = "3";
                }
                // Mode 1: each requested item not found in a current pact of this supplier and
                // branch group is reported in model.key as a JSON list; key stays unset when all
                // are found.
                if (scc == "1")
                {
                    // A null item_nos is taken as empty. Entries are trimmed here, so " 002" in
                    // the input matches "002" as queried by SqlInList.
                    string sccItem = (param.item_nos ?? "").Replace("'", "");
                    List<string> itemNoList = sccItem.Split(',').Select(s => s.Trim()).ToList();
                    sb = new StringBuilder();
                    sb.Append(" select aa.item_no  from  ");
                    sb.AppendFormat(" rp_pact a,bi_t_item_info aa,rp_pactitem b left join ic_t_branch_stock bb on b.item_no = bb.item_no and bb.branch_no = '{0}'  ", SqlValue(param.branch_no));
                    sb.AppendFormat(" where a.sup_no='{0}'  and a.branch_jg='{1}'  and a.pact_no=b.pact_no  and pact_status in('1')  and b.end_date>getdate()   and b.start_date<getdate() ", SqlValue(param.sup_no), SqlValue(branch_jg));
                    sb.Append(" and aa.item_no=b.item_no  ");
                    sb.Append(" and aa.item_no <> '0' and aa.display_flag <> '0' ");
                    sb.AppendFormat(" and ( bb.branch_no = '{0}' or bb.branch_no is null ) ", SqlValue(param.branch_no));
                    sb.Append(" and  aa.combine_sta in ('0','5','6','7','8','9','3')");
                    sb.Append("  And  aa.have_stock = '1'  ");
                    sb.AppendFormat(" And aa.item_no  in({0}) Order By aa.item_no ", SqlInList(param.item_nos));
                    DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow item in dt.Rows)
                        {
                            string item_no = UtilityHandler.ToStringEx(item["item_no"]);
                            if (itemNoList.Contains(item_no))
                            {
                                // Remove drops one occurrence per returned row, so "001,001" with
                                // one matching row still leaves ["001"] reported.
                                itemNoList.Remove(item_no);
                            }
                        }
                    }
                    if (itemNoList != null && itemNoList.Count > 0)
                    {
                        model.key = JsonHelp.ToString(itemNoList);
                    }
                }
                // Mode 2 reports the same way, but an item counts as covered when bi_t_sup_item
                // links it to the supplier in this branch group, with no pact needed.
                if (scc == "2")
                {
                    string sccItem = (param.item_nos ?? "").Replace("'", "");
                    List<string> itemNoList = sccItem.Split(',').Select(s => s.Trim()).ToList();
                    sb = new StringBuilder();
                    sb.AppendFormat("  Select item_no From bi_t_sup_item Where sup_id = '{0}'  And branch_jg = '{1}' And  item_no in({2})   ", SqlValue(param.sup_no), SqlValue(branch_jg), SqlInList(param.item_nos));
                    DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
                    
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow item in dt.Rows)
                        {
                            string item_no = UtilityHandler.ToStringEx(item["item_no"]);
                            if (itemNoList.Contains(item_no))
                            {
                                itemNoList.Remove(item_no);
                            }
                        }
                    }
                    if (itemNoList != null && itemNoList.Count > 0)
                    {
                        model.key = JsonHelp.ToString(itemNoList);
                    }
                }
            }

            // The final query runs in every mode and alone decides oResult; model.key from modes 1
            // and 2 is an extra list beside it.
            sb = new StringBuilder();
            // Mode 3 finds items through current pacts of the supplier; mode 4 through the
            // supplier-branch view or a bi_t_sup_item link; any other mode only needs the item in
            // view_item_sup_branch for the branch group, with no supplier condition.
            if (scc == "3")
            {
                // Every matching row is examined for display_flag 3.
                sb.Append(" select aa.item_no,aa.display_flag from  ");
                sb.AppendFormat(" rp_pact a,bi_t_item_info aa,rp_pactitem b left join ic_t_branch_stock bb on b.item_no = bb.item_no and bb.branch_no = '{0}'  ", SqlValue(param.branch_no));
                sb.AppendFormat(" where a.sup_no='{0}'  and a.branch_jg='{1}'  and a.pact_no=b.pact_no  and pact_status in('1')  and b.end_date>getdate()   and b.start_date<getdate() ", SqlValue(param.sup_no), SqlValue(branch_jg));
                sb.Append(" and aa.item_no=b.item_no  ");
            }
            else if (scc == "4")
            {
                sb.AppendFormat(" select aa.item_no,aa.display_flag from  ");
                sb.AppendFormat(" bi_t_item_info aa  left join ic_t_branch_stock bb on aa.item_no = bb.item_no and bb.branch_no = '{0}' ,view_item_sup_branch b ", SqlValue(param.branch_no));
                sb.AppendFormat(" where aa.item_no=b.item_no and b.branch_no = '{1}' and (b.sup_no='{0}' Or Exists(Select 1 From bi_t_sup_item Where item_no = aa.item_no And branch_jg = '{1}' And sup_id = '{0}' ))  ", SqlValue(param.sup_no), SqlValue(branch_jg));
            }
            else
            {
                sb.AppendFormat(" select aa.item_no,aa.display_flag from  ");
                sb.AppendFormat(" bi_t_item_info aa  left join ic_t_branch_stock bb on aa.item_no = bb.item_no and bb.branch_no = '{0}' ,view_item_sup_branch b ", SqlValue(param.branch_no));
                sb.AppendFormat(" where aa.item_no=b.item_no and b.branch_no = '{0}'   ", SqlValue(branch_jg));
            }

            // This shared tail is appended after whichever FROM and WHERE were chosen, so each
            // branch above must end inside an open WHERE clause.
            sb.Append(" and aa.item_no <> '0' and aa.display_flag <> '0' ");
            sb.AppendFormat(" and ( bb.branch_no = '{0}' or bb.branch_no is null ) ", SqlValue(param.branch_no));
            sb.Append(" and  aa.combine_sta in ('0','5','6','7','8','9','3')");
            sb.Append("  And  aa.have_stock = '1'  ");
            sb.AppendFormat(" And aa.item_no  in({0}) Order By aa.item_no ", SqlInList(param.item_nos));
            Log.WriteDebug(typeof(BizStock), "根据货商、商品ID查询是否存在合同商品：" + sb.ToString());
            DataTable dt3 = DbHelperSQL.QueryTable(sb.ToString());
            if (dt3 != null && dt3.Rows != null && dt3.Rows.Count > 0)
            {
                // A single row with display_flag 3 is enough to make the answer "2", whatever the
                // other rows hold.
                model.oResult = "1";//有商品 无合同
                foreach (DataRow item in dt3.Rows)
                {
                    string display_flag = UtilityHandler.ToStringEx(item["display_flag"]);
                    if (display_flag == "3")
                    {
                        model.oResult = "2";//合同
                    }
                }
            }
            else
            {
                model.oResult = "0";//无商品 无合同
            }
            // Success is reported even when model.key lists uncovered items; callers read key to
            // find them.
            model.errMsg = "成功";
            model.bResult = true;
            return model;
        }

        /// <summary>
        /// 门店是否强制使用合同
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExistPactMust(selPactStockParam param)
        {
            Result model = new Result();
            model.bResult = false;
            if (param == null || param.softid != -8)
            {
                model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return model; ;
            }
            if (param.pageIndex <= 0)
                param.pageIndex = 1;
            StringBuilder sb = new StringBuilder();
            // Unlike ExistPactItem, the setting is read only from sys_t_system, whatever the
            // branch, and sale_no plays no part.
            string scc = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from   sys_t_system where sys_var_id='is_pact_must'"));

            // Only setting 2 triggers the check; any other value returns success with oResult
            // unset. On this path item_nos and branch_no must be non-null, since Replace and
            // Substring are called on them directly.
            if (scc == "2")
            {
                string sccItem = param.item_nos.Replace("'", "");
                List<string> itemNoList = sccItem.Split(',').Select(s => s.Trim()).ToList();
                sb = new StringBuilder();
                sb.AppendFormat("  Select item_no From bi_t_sup_item Where sup_id = '{0}'  And branch_jg = '{1}' And  item_no in({2})   ", SqlValue(param.sup_no), SqlValue(param.branch_no.Substring(0, 2)), SqlInList(param.item_nos));
                DataTable dt = DbHelperSQL.QueryTable(sb.ToString());

                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        string item_no = UtilityHandler.ToStringEx(item["item_no"]);
                        if (itemNoList.Contains(item_no))
                        {
                            itemNoList.Remove(item_no);
                        }
                    }
                }
                if (itemNoList != null && itemNoList.Count > 0)
                {
                    // The uncovered items go into oResult as a List object rather than a JSON
                    // string as in the other methods; when every item is linked, oResult stays
                    // unset.
                    model.oResult = itemNoList;
                }
            }

            model.errMsg = "成功";
            model.bResult = true;
            return model;
        }

        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(string value)
        {
            // Doubling each single quote keeps the value inside its quoted literal, so O'Neil
            // becomes O''Neil. A null stays null, and AppendFormat writes it as empty text, so the
            // column is then compared with ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将商品编号列表转换为安全的 in 列表
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlInList(string value)
        {
            // Every quote is removed and each entry trimmed and wrapped. "1, 2" becomes '1','2'.
            // An empty entry becomes ''. A null list becomes NULL, which matches nothing.
            if (value == null)
                return "NULL";
            return string.Join(",", value.Replace("'", "").Split(',').Select(s => "'" + s.Trim() + "'").ToArray());
        }
    }
}
