/*
 * Serves contract goods queries for a mobile client against SQL Server: listing the goods on a
 * supplier's active contracts, finding the suppliers behind goods, and checking whether requested
 * goods are allowed under the configured contract rule. Each public method follows the same path:
 * it rejects a null parameter or a softid other than -7, builds T-SQL text in a StringBuilder,
 * runs it through DbHelperSQL, and packs the outcome into a Result whose bResult stays false until
 * the end. Every caller-supplied value is spliced into the SQL through SqlSafe, which doubles
 * single quotes, or SqlInList, which builds a quoted IN list. The methods share no state, so they
 * can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;//Please add references
using MILELOR.Utility;
using MILELOR.Mobile.Model;


namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 合同商品功能
    /// </summary>
    public class BizPact : IPact
    {

        #region 合同商品接口

        /// <summary>
        /// 合同商品查询
        /// </summary>
        public override Result SelPactItemList(selPactStockParam param)
        {
            // bResult starts false so that any early return reports failure; only a completed
            // query flips it to true.
            Result oRes = new Result();
            oRes.bResult = false;
            // Only softid -7 passes; every other value, and a null param, returns the error
            // message without touching the database.
            if (param == null || param.softid != -7)
            {
                oRes.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oRes;
            }

            // Zero or negative pages are treated as page 1. This changes the caller's param
            // object, not a copy.
            if (param.pageIndex <= 0)
            {
                param.pageIndex = 1;
            }

            StringBuilder str = new StringBuilder();
            // The outer select wraps the numbered inner query so that paging can filter on rowNum,
            // and it adds a constant softid column of -7 to every row.
            str.Append(" select  -7 as softid,* from ( ");
            // Rows are numbered by stock branch and then item number. Goods with no stock row have
            // a null bb.branch_no in this ordering.
            str.Append(" select distinct  ROW_NUMBER() Over(order by bb.branch_no,bb.item_no) as rowNum, a.pact_no,a.sup_no,a.branch_jg,a.pact_status,  ");
            str.Append(" aa.item_no,aa.item_subno,aa.item_name,aa.item_subname,aa.item_clsno,aa.item_brand,aa.item_brandname,aa.item_unit_no,  ");
            str.Append(" aa.item_size,aa.item_product_area,aa.item_price,aa.item_base_price,aa.item_sale_price,aa.item_combine_sta,  ");
            str.Append(" aa.item_display_flag,aa.item_sup_no,aa.item_have_stock, aa.item_vip_price,aa.item_counter_code,aa.item_num1,  ");
            str.Append(" aa.item_num2,aa.item_num3,aa.item_barcode,aa.item_base_price2	,aa.item_base_price3,aa.item_base_price4,  ");
            str.Append(" aa.item_base_price5,aa.item_vip_price2,aa.item_vip_price3,aa.item_valid_day,aa.item_abc,  ");
            str.Append(" aa.item_sn_flag, aa.item_sale_no,aa.item_ly_kl,aa.item_in_tax,aa.item_out_tax,aa.item_integral_type,bb.branch_no,  ");
            str.Append(" bb.stock_qty,bb.cost_price,b.ly_kl ");
            str.Append(" from rp_pact a, view_item_info aa,rp_pactitem b   ");
            // The stock table is left-joined for the requested branch only, so contract goods
            // without a stock record still appear, with null stock_qty and cost_price.
            str.AppendFormat(" left join ic_t_branch_stock bb on b.item_no=bb.item_no and bb.branch_no='{0}'   ", SqlSafe(param.branch_no));
            // branch_no must be at least two characters long; its first two characters are matched
            // against the contract's branch_jg. Contracts with status '1' or '0' both qualify
            // here.
            str.AppendFormat(" where a.sup_no='{0}' and a.branch_jg='{1}' and a.pact_no=b.pact_no and pact_status in('1','0')    ", SqlSafe(param.sup_no), SqlSafe(param.branch_no.Substring(0, 2)));
            // A contract line counts only while the current time lies strictly between its start
            // and end dates.
            str.Append(" and b.end_date> getdate() and b.start_date < getdate() ");
            // The "is null" alternative keeps the goods the left join found no stock row for;
            // without it those goods would be dropped.
            str.AppendFormat("  and aa.item_no=b.item_no and aa.item_no<> '0' and aa.item_display_flag<>'0' and (bb.branch_no='{0}' or bb.branch_no is null)  ", SqlSafe(param.branch_no));
            // Goods with no item_sale_no are treated as 'A', so they match only contracts whose
            // sale_no is 'A'.
            str.Append(" and aa.item_combine_sta in('0','5','6','7','8','9','3')  and  isnull(aa.item_sale_no,'A')=a.sale_no  ");
            if (!string.IsNullOrWhiteSpace(param.item_stock))
            {
                str.AppendFormat("   and aa.item_have_stock='{0}' ", SqlSafe(param.item_stock));
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))//键值搜索
            {
                // The search key is matched as a substring in any of five code, barcode or name
                // columns of view_item_subno.
                str.AppendFormat(" and aa.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or item_name LIKE '%{0}%' or barcode like '%{0}%' )", SqlSafe(param.sech_key));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))//商品品牌
            {
                str.AppendFormat(" and  aa.item_brand ='{0}'", SqlSafe(param.item_brand));

            }
            if (!string.IsNullOrWhiteSpace(param.item_clsno))//商品类别
            {
                // The class number is a prefix match, so "01" also returns goods in classes such
                // as "0101".
                str.AppendFormat(" and  aa.item_clsno like '{0}%'", SqlSafe(param.item_clsno));
            }
            if (!string.IsNullOrWhiteSpace(param.item_nos))//查询指定商品
            {
                str.AppendFormat(" and  aa.item_no in({0})", SqlInList(param.item_nos));
            }
            //分页
            str.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            Log.WriteDebug(typeof(BizStock), "查询合同商品：" + str.ToString());
            DataTable dt = DbHelperSQL.QueryTable(str.ToString());
            List<selPactStockResult> list = new List<selPactStockResult>();
            // No rows still counts as success, and oResult then holds the JSON of an empty list.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                list = JsonHelp.DataTableChangeList<selPactStockResult>(dt);

            }
            oRes.oResult = JsonHelp.ToString<List<selPactStockResult>>(list);
            oRes.errMsg = "成功";
            oRes.bResult = true;
            return oRes;
        }

        /// <summary>
        /// 合同商品对应的货商信息
        /// </summary>
        public override Result SelPactSupList(selPactStockParam param)
        {
            Result oRes = new Result();
            oRes.bResult = false;
            if (param == null || param.softid != -7)
            {
                oRes.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oRes;
            }

            StringBuilder str = new StringBuilder();
            // Returns one row for each contract line, with the supplier code and name taken from
            // the supplier table.
            str.Append(" select -7 as softid,b.item_no,c.supcust_no as item_sup_no,c.sup_name from  rp_pactitem b,rp_pact a ");
            // The supplier table's code is trimmed before comparison, so codes stored with padding
            // spaces still match. Only rows flagged 'S' are joined; if none match, sup_name comes
            // back null.
            str.Append(" left join bi_t_supcust_info c on a.sup_no=LTrim(RTrim(c.supcust_no))  and c.supcust_flag = 'S'");
            // Unlike the goods list, this query accepts only contracts with status '1' and lines
            // with display_flag '1'.
            str.Append(" where  a.pact_no=b.pact_no and a.pact_status in('1') and b.display_flag = '1'  ");
            // The branch and supplier filters are optional here. Leaving both blank searches
            // active contracts across all branches and suppliers.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                str.AppendFormat(" and a.branch_jg='{0}' ", SqlSafe(param.branch_no.Substring(0, 2)));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                str.AppendFormat(" and a.sup_no='{0}' ", SqlSafe(param.sup_no));
            }
            str.Append(" and b.end_date> getdate() and b.start_date < getdate()  ");
            if (!string.IsNullOrWhiteSpace(param.item_nos))//查询指定商品
            {
                str.AppendFormat(" and  b.item_no in({0})", SqlInList(param.item_nos));
            }
            Log.WriteDebug(typeof(BizStock), "根据商品ID查询合同货商：" + str.ToString());
            DataTable dt = DbHelperSQL.QueryTable(str.ToString());
            List<selPactStockResult> list = new List<selPactStockResult>();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                list = JsonHelp.DataTableChangeList<selPactStockResult>(dt);

            }
            oRes.oResult = JsonHelp.ToString<List<selPactStockResult>>(list);
            oRes.errMsg = "成功";
            oRes.bResult = true;
            return oRes;
        }

        /// <summary>
        /// 判断合同商品是否存在
        /// </summary>
        public override Result ExistPactItem(selPactStockParam param)
        {
            Result oRes = new Result();
            oRes.bResult = false;
            if (param == null || param.softid != -7)
            {
                oRes.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oRes;
            }

            if (param.pageIndex <= 0)
            {
                param.pageIndex = 1;
            }

            StringBuilder str = new StringBuilder();
            string is_item_must = "";
            // branch_jg is the first two characters of branch_no, or empty when no branch is
            // given. It is reused by every query below.
            string branch_jg = string.IsNullOrWhiteSpace(param.branch_no) ? "" : param.branch_no.Substring(0, 2);
            // The is_pact_must setting is read from sys_t_system when no branch is given or the
            // branch starts with "00". For any other branch it is read from sys_t_system_branch.
            if (string.IsNullOrWhiteSpace(param.branch_no))
            {
                is_item_must = MILELOR.Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from  sys_t_system where sys_var_id='is_pact_must'"));
            }
            else
            {
                if (param.branch_no == "00" || param.branch_no.Substring(0, 2) == "00")
                {
                    is_item_must = MILELOR.Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from  sys_t_system where sys_var_id='is_pact_must'"));
                }
                else
                {
                    is_item_must = MILELOR.Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from  sys_t_system_branch where sys_var_id='is_pact_must'"));
                }

            }

            // Only settings "0", "1" and "2" enter this block. A setting of "3" or "4" goes
            // straight to the final query, and any other value, including empty, uses the plain
            // branch goods query.
            if (is_item_must == "0" || is_item_must == "1" || is_item_must == "2")
            {
                if (string.IsNullOrWhiteSpace(param.sale_no))
                {
                    // A missing sale_no is looked up from the supplier record, matched on the
                    // trimmed supplier code.
                    param.sale_no = MILELOR.Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sale_no from bi_t_supcust_info where supcust_flag='S' and LTrim(RTrim(supcust_no)) ='" + SqlSafe(param.sup_no) + "'"));
                }
                // Sale types C and D switch the mode to "3" before the checks below run, so
                // neither the "1" nor the "2" check applies to them.
                if (param.sale_no == "C" || param.sale_no == "D")//经销、代销销售方式
                {
                    is_item_must = "3";
                }
                if (is_item_must == "1")
                {
                    string itemist = param.item_nos ?? "";
                    // The requested codes are stripped of quotes and split on commas. For example,
                    // "'A1', 'B2'" becomes ["A1","B2"].
                    List<string> listvalue = itemist.Replace("'", "").Split(',').Select(s => s.Trim()).ToList();
                    str = new StringBuilder();
                    str.Append(" select aa.item_no  from  ");
                    str.AppendFormat(" rp_pact a,bi_t_item_info aa,rp_pactitem b left join ic_t_branch_stock bb on b.item_no = bb.item_no and bb.branch_no = '{0}'  ", SqlSafe(param.branch_no));
                    // This checks the requested goods against the supplier's active contracts
                    // (status '1' only) for this branch_jg. Only displayable goods with have_stock
                    // '1' and an allowed combine_sta count.
                    str.AppendFormat(" where a.sup_no='{0}'  and a.branch_jg='{1}'  and a.pact_no=b.pact_no  and pact_status in('1')  and b.end_date>getdate()   and b.start_date<getdate() ", SqlSafe(param.sup_no), SqlSafe(branch_jg));
                    str.Append(" and aa.item_no=b.item_no  ");
                    str.Append(" and aa.item_no <> '0' and aa.display_flag <> '0' ");
                    str.AppendFormat(" and ( bb.branch_no = '{0}' or bb.branch_no is null ) ", SqlSafe(param.branch_no));
                    str.Append(" and  aa.combine_sta in ('0','5','6','7','8','9','3')");
                    str.Append("  And  aa.have_stock = '1'  ");
                    str.AppendFormat(" And aa.item_no  in({0}) Order By aa.item_no ", SqlInList(param.item_nos));
                    DataTable dt = new DataTable();
                    dt = DbHelperSQL.QueryTable(str.ToString());
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        // Every code the query returned is removed from the list, so what is left
                        // are the requested goods the rule does not cover. List.Remove drops only
                        // the first occurrence, so a code requested twice and found once stays
                        // once.
                        foreach (DataRow dr in dt.Rows)
                        {
                            string item_nostr = MILELOR.Utility.UtilityHandler.ToStringEx(dr["item_no"]);
                            if (listvalue.Contains(item_nostr))
                            {
                                listvalue.Remove(item_nostr);
                            }
                        }
                    }
                    if (listvalue != null && listvalue.Count > 0)
                    {
                        // The uncovered codes are returned as JSON in key. When all codes are
                        // covered, key is left as the Result constructor set it.
                        oRes.key = JsonHelp.ToString<List<string>>(listvalue);
                    }
                }
                if (is_item_must == "2")
                {
                    string itemist = param.item_nos ?? "";
                    List<string> listvalue = itemist.Replace("'", "").Split(',').Select(s => s.Trim()).ToList();
                    str = new StringBuilder();
                    // In mode "2", goods are covered when bi_t_sup_item links them to this
                    // supplier and branch_jg, regardless of any contract.
                    str.AppendFormat("  Select item_no From bi_t_sup_item Where sup_id = '{0}'  And branch_jg = '{1}' And  item_no in({2})   ", SqlSafe(param.sup_no), SqlSafe(branch_jg), SqlInList(param.item_nos));
                    DataTable dt = new DataTable();
                    dt = DbHelperSQL.QueryTable(str.ToString());
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            string item_nostr = MILELOR.Utility.UtilityHandler.ToStringEx(dr["item_no"]);
                            if (listvalue.Contains(item_nostr))
                            {
                                listvalue.Remove(item_nostr);
                            }
                        }
                    }
                    if (listvalue != null && listvalue.Count > 0)
                    {
                        oRes.key = JsonHelp.ToString<List<string>>(listvalue);
                    }
                }
            }

            // The builder is reset because the final existence query is built for every mode,
            // after any per-mode check above.
            str = new StringBuilder();
            if (is_item_must == "3")
            {
                // In mode "3", goods exist only when they are on one of the supplier's active
                // contracts with status '1'.
                str.Append(" select aa.item_no,aa.display_flag from  ");
                str.AppendFormat(" rp_pact a,bi_t_item_info aa,rp_pactitem b left join ic_t_branch_stock bb on b.item_no = bb.item_no and bb.branch_no = '{0}'  ", SqlSafe(param.branch_no));
                str.AppendFormat(" where a.sup_no='{0}'  and a.branch_jg='{1}'  and a.pact_no=b.pact_no  and pact_status in('1')  and b.end_date>getdate()   and b.start_date<getdate() ", SqlSafe(param.sup_no), SqlSafe(branch_jg));
                str.Append(" and aa.item_no=b.item_no  ");
            }
            else
            {
                //总部无库存控制则查自有商品
                if (is_item_must == "4")
                {
                    str.AppendFormat(" select aa.item_no,aa.display_flag from  ");
                    str.AppendFormat(" bi_t_item_info aa  left join ic_t_branch_stock bb on aa.item_no = bb.item_no and bb.branch_no = '{0}' ,view_item_sup_branch b ", SqlSafe(param.branch_no));
                    // In mode "4", the branch's goods count when view_item_sup_branch names this
                    // supplier or bi_t_sup_item links the goods to it.
                    str.AppendFormat(" where aa.item_no=b.item_no and b.branch_no = '{1}' and (b.sup_no='{0}' Or Exists(Select 1 From bi_t_sup_item Where item_no = aa.item_no And branch_jg = '{1}' And sup_id = '{0}' ))  ", SqlSafe(param.sup_no), SqlSafe(branch_jg));
                }
                else
                {
                    str.AppendFormat(" select aa.item_no,aa.display_flag from  ");
                    str.AppendFormat(" bi_t_item_info aa  left join ic_t_branch_stock bb on aa.item_no = bb.item_no and bb.branch_no = '{0}' ,view_item_sup_branch b ", SqlSafe(param.branch_no));
                    // In the default mode, any of the branch's goods qualify, whatever the
                    // supplier.
                    str.AppendFormat(" where aa.item_no=b.item_no and b.branch_no = '{0}'   ", SqlSafe(branch_jg));
                }

            }
            // These shared filters are appended to whichever base query was chosen above. They
            // mirror the conditions used in the mode "1" check.
            str.Append(" and aa.item_no <> '0' and aa.display_flag <> '0' ");
            str.AppendFormat(" and ( bb.branch_no = '{0}' or bb.branch_no is null ) ", SqlSafe(param.branch_no));
            str.Append(" and  aa.combine_sta in ('0','5','6','7','8','9','3')");
            str.Append("  And  aa.have_stock = '1'  ");
            // A blank item_nos produces IN (NULL). That matches no rows, so the result is "0".
            str.AppendFormat(" And aa.item_no  in({0}) Order By aa.item_no ", SqlInList(param.item_nos));
            Log.WriteDebug(typeof(BizStock), "根据货商、商品ID查询是否存在合同商品：" + str.ToString());
            DataTable dtR = DbHelperSQL.QueryTable(str.ToString());
            if (dtR != null && dtR.Rows != null && dtR.Rows.Count > 0)
            {
                // "2" means some matching goods item has display_flag "3"; otherwise the result is
                // "1".
                oRes.oResult = "1";//有
                foreach (DataRow dr in dtR.Rows)
                {
                    string display_flag = MILELOR.Utility.UtilityHandler.ToStringEx(dr["display_flag"]);
                    if (display_flag == "3")
                    {
                        oRes.oResult = "2";//有 自有
                    }

                }

            }
            else
            {
                // "0" means none of the requested goods passed the query for the active mode.
                oRes.oResult = "0";

            }
            oRes.errMsg = "成功";
            oRes.bResult = true;
            return oRes;
        }

        /// <summary>
        /// 判断合同是否必带商品
        /// </summary>
        public override Result ExistPactMust(selPactStockParam param)
        {
            Result oRes = new Result();
            oRes.bResult = false;
            if (param == null || param.softid != -7)
            {
                oRes.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return oRes;
            }

            if (param.pageIndex <= 0)
            {
                param.pageIndex = 1;
            }

            StringBuilder str = new StringBuilder();
            // Unlike ExistPactItem, this method always reads the headquarters setting from
            // sys_t_system and never consults the branch table or the supplier's sale type.
            string itemisr = MILELOR.Utility.UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from   sys_t_system where sys_var_id='is_pact_must'"));
            if (itemisr == "2")
            {
                // In this branch item_nos must not be null, and branch_no must be at least two
                // characters long, since both are used without a guard.
                string itemist = param.item_nos;
                List<string> listvalue = itemist.Replace("'", "").Split(',').Select(s => s.Trim()).ToList();
                str = new StringBuilder();
                str.AppendFormat("  Select item_no From bi_t_sup_item Where sup_id = '{0}'  And branch_jg = '{1}' And  item_no in({2})   ", SqlSafe(param.sup_no), SqlSafe(param.branch_no.Substring(0, 2)), SqlInList(param.item_nos));
                DataTable dt = new DataTable();
                dt = DbHelperSQL.QueryTable(str.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        string item_nostr = MILELOR.Utility.UtilityHandler.ToStringEx(dr["item_no"]);
                        if (listvalue.Contains(item_nostr))
                        {
                            listvalue.Remove(item_nostr);
                        }
                    }
                }
                if (listvalue != null && listvalue.Count > 0)
                {
                    // The uncovered codes are returned as the list object itself, not as JSON.
                    // When no setting or code applies, oResult is left as the Result constructor
                    // set it.
                    oRes.oResult = listvalue;
                }
            }
            oRes.errMsg = "成功";
            oRes.bResult = true;
            return oRes;
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Null is passed through; string.Format inserts a null argument as an empty string, so
            // a missing value becomes ''.
            if (value == null)
            {
                return null;
            }
            // Doubling each single quote keeps the value inside its quoted SQL literal. For
            // example, O'Neil becomes O''Neil.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的商品编码转为安全的IN条件
        /// </summary>
        private static string SqlInList(string value)
        {
            // A null or blank list becomes NULL, so an IN clause built from it stays valid and
            // matches nothing.
            if (string.IsNullOrWhiteSpace(value))
            {
                // A blank list becomes NULL, so any IN clause built from it stays valid and
                // matches nothing.
                return "NULL";
            }
            List<string> items = new List<string>();
            foreach (string item in value.Split(','))
            {
                // Each entry is trimmed of spaces and then of surrounding quotes before it is
                // escaped and re-quoted. For example, "'A1', B2" becomes 'A1','B2', so callers may
                // send codes either quoted or bare.
                items.Add("'" + SqlSafe(item.Trim().Trim('\'')) + "'");
            }
            return string.Join(",", items);
        }

    }
}
