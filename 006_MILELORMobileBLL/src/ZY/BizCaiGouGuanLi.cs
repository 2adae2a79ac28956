/*
 * Answers the mobile client's purchasing queries and recomputes prices for uploaded purchase
 * sheets. The query methods that take a PosOrderParam reject a null param or a softid other than
 * -7. They then build one SQL string, passing every client text through SqlValue, and run it with
 * DbHelperSQL.QueryTable. A paired converter turns the rows into result objects, which are
 * serialized into Result.oResult. The three upload methods price each line through the stored
 * procedure Pr_GetTransPrice and return the adjusted models. SelectTJBCBySup and SelectPactItem
 * read one scalar with GetSingle and answer through bResult and sErrCode.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;


namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Every public method marked override replaces a member of the base ICaiGouGuanLi. The
    /// converters and SelectDMResult are extra public members. Apart from errorEr, no method keeps
    /// state between calls, so the call order does not matter.
    /// </summary>
    public class BizCaiGouGuanLi : ICaiGouGuanLi
    {
        /// <summary>
        /// Used as a scratch variable. Each method writes it and then at once casts it to int for
        /// sErrCode, so no method reads a value left behind by an earlier call.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// Prepares client text for a single-quoted SQL literal by doubling each apostrophe, so
        /// "A'B" becomes "A''B" and the quote cannot end the literal early. A null input returns
        /// null, and AppendFormat prints a null argument as an empty string, so a missing filter
        /// value turns into ''. The characters % and _ are left untouched, which matters inside
        /// LIKE patterns.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 采购计划单查询-母
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Model.Result SelectJhMaster(PosOrderParam param)
        {
            // Lists plan master rows whose trans_no is 'JH'. Each filter is added only when its
            // PosOrderParam field has text. The rows go through the generic
            // JsonHelp.DataTableChangeList instead of a hand-written converter, so property names
            // on cg_t_plan_master must match the selected column names.
            Result result = new Result();
            DataTable dd = new DataTable();
            // bResult stays false until the final assignment, so both early validation returns
            // reach the caller with bResult false.
            result.bResult = false;

            // Both conditions sit in one check: a null param or any softid except -7 gets the same
            // message, and no SQL runs.
            if (param == null || (param.softid != -7))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT a.sheet_no,a.branch_no,a.deal_man,a.trans_no,a.oper_id,a.oper_Date,a.approve_flag,a.approve_man,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,a.cm_branch  ");
            sb.Append(" FROM cg_t_plan_master a ");
            // The fixed trans_no condition lets every optional filter below start with AND. It
            // also keeps other sheet types in the same table out of the result.
            sb.Append(" WHERE a.trans_no = 'JH'  ");

            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // ISNULL turns a NULL approve_flag into '0', so asking for approve_flag "0" also
                // returns rows that were never flagged. Asking for "1" returns only rows that
                // explicitly store '1'.
                sb.AppendFormat(@"   AND ISNULL(a.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // Only the first two characters of branch_no are compared, against either the
                // given value or '*'. With branchNo "01", a branch_no of "0105" matches, and so
                // does a branch_no of "*". Because LEFT yields at most two characters, a branchNo
                // longer than two characters, such as "0105", matches only the '*' rows.
                sb.AppendFormat(" And left(a.branch_no,2) in ('{0}','*')", SqlValue(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // The sheet number is a substring match here. "123" finds "JH0001234", while the
                // other master queries compare sheet numbers for equality.
                sb.AppendFormat(" and a.sheet_no like '%{0}%'", SqlValue(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and a.oper_id='{0}'", SqlValue(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                // Date filters are passed as text and compared with oper_date, so SQL Server
                // converts the string. endDate is checked only inside this block: an endDate given
                // without a beginDate adds no condition at all.
                sb.AppendFormat(" and a.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and a.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }

            // The complete SQL text, with the values already inlined, is written to the debug log
            // before execution.
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购计划单查询主表 参数sql： " + sb.ToString());
            dd = DbHelperSQL.QueryTable(sb.ToString());

            // An empty table is not an error. The else branch sets DATANOTEXIST and a message, but
            // bResult is still set to true afterwards, so callers must read sErrCode to tell "no
            // rows" apart from "rows returned".
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                List<Model.cg_t_plan_master> objlist = JsonHelp.DataTableChangeList<Model.cg_t_plan_master>(dd);
                result.oResult = JsonHelp.ToString(objlist);
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            // This is reached on both the data and no-data paths. Only the validation return
            // leaves bResult false.
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 采购计划单查询-from 客户端
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectJhDetail(PosOrderParam param)
        {
            // Returns the lines of one plan sheet, joined with item data from view_item_info. The
            // lines are mapped with the generic DataTableChangeList into cg_t_plan_detail objects.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            // The extra null comparison on softid sits in the same condition as the -7 check. In
            // practice the outcome matches the other query methods: only softid -7 with a non-null
            // param goes on.
            if (param == null || param.softid == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // When approve_flag is '1', plan_qty is divided by unit_factor and cast to
            // numeric(18,4); otherwise the stored quantity is returned as is. For example,
            // plan_qty 24 with unit_factor 12 on an approved sheet comes back as 2.0000.
            sb.Append("SELECT a.flow_id,a.sheet_no,a.item_no, case approve_flag when '1' then cast((a.plan_qty/a.unit_factor) as numeric(18,4))  else a.plan_qty  end as plan_qty,a.other1,a.num1,a.num2,a.num3,a.unit_no,a.unit_factor,a.barcode,a.sup_no,a.price,");
            sb.Append("b.item_subno,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname, b.item_size, b.item_barcode ");
            // The inner join to cg_t_plan_master keeps only lines whose sheet has trans_no 'JH'.
            // view_item_info is joined with the comma style, and its join condition is completed
            // in the WHERE clause that follows.
            sb.Append(" FROM cg_t_plan_detail a inner join cg_t_plan_master t on t.trans_no = 'JH' and t.sheet_no=a.sheet_no, view_item_info b ");
            // sheetNo is not checked for text. A null or blank sheetNo gives sheet_no = '' (or
            // spaces) and, as a rule, no rows, which ends in the DATANOTEXIST path. A line whose
            // item has no row in view_item_info is dropped by the item_no equality.
            sb.AppendFormat(" WHERE a.item_no = b.item_no  and a.sheet_no = '{0}' ", SqlValue(param.sheetNo));

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购计划单查询明细表 参数sql： " + sb.ToString());
            dd = DbHelperSQL.QueryTable(sb.ToString());
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                List<Model.cg_t_plan_detail> objlist = JsonHelp.DataTableChangeList<Model.cg_t_plan_detail>(dd);
                result.oResult = JsonHelp.ToString(objlist);
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 采购订货订单查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPoMaster(PosOrderParam param)
        {
            // Lists purchase order masters from co_t_order_main with trans_no 'P'. Each optional
            // filter narrows the list, and DataRowToPoModel renames the columns into
            // po_masterResult before serialization.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || (param.softid != -7))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT sheet_no,branch_no,sup_no,order_man,total_amount,approve_flag,oper_id,oper_date,valid_date,T1.memo,approve_date,T1.order_status,T1.del_flag ");
            sb.Append(" FROM co_t_order_main T1 ");
            sb.Append(" WHERE T1.trans_no = 'P'  ");
            // An order drops out only when its order_status is '2' and some
            // ic_t_inout_store_master row carries its sheet_no as voucher_no. An order with any
            // other status stays in the list even if such a row exists.
            sb.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T1.sheet_no=T5.voucher_no and T1.order_status='2' ) ");

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // The supplier filter is an exact match on sup_no.
                sb.AppendFormat(" and T1.sup_no='{0}'", SqlValue(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sb.AppendFormat(@"   AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // Here the branch filter is a prefix LIKE: "01" matches "0101" and "01". Unlike
                // SelectJhMaster, there is no '*' alternative and no two-character cut. A _ or %
                // inside branchNo acts as a wildcard, because SqlValue does not escape them.
                string bbstr = param.branchNo;
                sb.AppendFormat(" and T1.branch_no like '{0}%'", SqlValue(bbstr));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // Unlike the plan master query, the order number must match exactly.
                sb.AppendFormat(" and T1.sheet_no='{0}'", SqlValue(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", SqlValue(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购订货查询主表 参数sql： " + sb.ToString());
            dd = DbHelperSQL.QueryTable(sb.ToString());
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                // The hand-written converter is used, so only the columns it reads reach the
                // client; other selected columns, such as valid_date, are dropped here.
                result.oResult = JsonHelp.ToString(DataRowToPoModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Builds one po_masterResult per row, in table order, and stamps softid -7 on each.
        /// Several columns are renamed: total_amount becomes sheet_amt, order_man becomes deal_man,
        /// order_status becomes order_flag and memo becomes m_memo. An empty table yields an empty
        /// list.
        /// </summary>
        public List<po_masterResult> DataRowToPoModel(DataTable dts)
        {
            List<po_masterResult> list = new List<po_masterResult>();
            po_masterResult outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new po_masterResult();
                outResult.softid = -7;
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.branch_no = UtilityHandler.ToStringEx(item["branch_no"]);
                outResult.sheet_amt = UtilityHandler.ToDecimalEx(item["total_amount"]);
                outResult.oper_id = UtilityHandler.ToStringEx(item["oper_id"]);
                outResult.deal_man = UtilityHandler.ToStringEx(item["order_man"]);
                outResult.sup_no = UtilityHandler.ToStringEx(item["sup_no"]);
                // A date is parsed only when its string form is non-empty; otherwise the property
                // keeps its default value. DateTime.Parse uses the current culture, so a format it
                // cannot read throws and ends the whole query with an exception rather than a
                // Result.
                if (item["oper_date"] != null && UtilityHandler.ToStringEx(item["oper_date"]) != "")
                {
                    outResult.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(item["oper_date"]));
                }
                if (item["approve_date"] != null && UtilityHandler.ToStringEx(item["approve_date"]) != "")
                {
                    outResult.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(item["approve_date"]));
                }
                // The flags are copied as text, so values such as '0' or '1' reach the client
                // exactly as stored.
                outResult.approve_flag = UtilityHandler.ToStringEx(item["approve_flag"]);
                outResult.order_flag = UtilityHandler.ToStringEx(item["order_status"]);
                outResult.m_memo = UtilityHandler.ToStringEx(item["memo"]);
                outResult.del_flag = UtilityHandler.ToStringEx(item["del_flag"]);
                list.Add(outResult);
            }
            return list;
        }
        /// <summary>
        /// 采购订货订单查询-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPoDetail(PosOrderParam param)
        {
            // Returns the lines of one purchase order. An inner query resolves each line's item id
            // and unit-scaled quantities, and the outer query adds the item_subno from
            // bi_t_item_info. ToPoDetalModel then maps the rows.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // The outer select prefixes the resolved item id with 'S', so a memo of "000123" is
            // sent as "S000123". When memo is NULL, string concatenation in SQL Server yields NULL
            // as well.
            sb.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.unit_no,aa.unit_factor,aa.barcode,");
            sb.Append(" order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,aa.source_price,aa.real_nprice,aa.sub_namt,aa.tax_rate,aa.tax_amt ");
            sb.Append(" from ( ");
            // A unit row whose memo is the literal '基本单位' (base unit) means the line's own item_no
            // is the item id. Any other memo is taken as the item id directly.
            sb.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,");
            // On approved orders ('1'), real_qty and, further on, order_qnty are divided by
            // unit_factor into numeric(18,4). Unapproved orders return the stored quantities. For
            // example, order_qnty 36 with unit_factor 6 comes back as 6.0000 once approved.
            sb.Append(" unit_no,a.unit_factor,a.discount,in_price,case approve_flag when '1' then   cast((real_qty/a.unit_factor) as numeric(18,4))  else real_qty  end as real_qty,sub_amount,c.valid_date,a.other1,a.barcode,");
            sb.Append(" case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as  order_qnty,a.source_price ,a.real_nprice,a.sub_namt,a.tax_rate,a.tax_amt ");
            // The unit table is matched when either its item_no or its memo equals the line's
            // item_no, and the unit_factor is the same. Each unit row that matches produces its
            // own output row. With no match, memo is NULL for that line.
            sb.Append(" FROM co_t_order_child a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor ");
            // The join to co_t_order_main supplies valid_date. The sheet filter sits inside the
            // inner query, so the outer join to bi_t_item_info only looks at this sheet's lines.
            sb.AppendFormat(" left join co_t_order_main c on a.sheet_no=c.sheet_no WHERE a.sheet_no='{0}' ", SqlValue(param.sheetNo));
            // Item info is looked up by the resolved memo before the 'S' prefix is added, so
            // item_subno belongs to the resolved item and not to the raw line item_no.
            sb.Append(" )aa left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购订货查询明细表 参数sql： " + sb.ToString());
            dd = DbHelperSQL.QueryTable(sb.ToString());
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                // The detail rows go through ToPoDetalModel, so only the properties it sets are
                // serialized.
                result.oResult = JsonHelp.ToString(ToPoDetalModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps order lines to po_detailResult. unit_factor fills both max_pack and curr_pack.
        /// order_qnty becomes sub_qty, real_qty becomes so_qty, in_price becomes real_prc and
        /// discount becomes zk_rate. All quantities are the already-scaled values from
        /// SelectPoDetail.
        /// </summary>
        public List<po_detailResult> ToPoDetalModel(DataTable dts)
        {
            List<po_detailResult> list = new List<po_detailResult>();
            po_detailResult outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new po_detailResult();
                outResult.softid = -7;
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.sheet_sort = UtilityHandler.ToIntEx(item["sheet_sort"]);
                // item_id and barcode use plain ToString. A DBNull value gives an empty string, so
                // a line without a resolved memo arrives with an empty item_id.
                outResult.item_id = item["memo"].ToString();
                outResult.barcode = item["barcode"].ToString();
                outResult.input_bar = UtilityHandler.ToStringEx(item["item_subno"]);
                outResult.max_pack = UtilityHandler.ToDecimalEx(item["unit_factor"]);
                outResult.unit_no = UtilityHandler.ToStringEx(item["unit_no"]);
                outResult.sub_qty = UtilityHandler.ToDecimalEx(item["order_qnty"]);
                outResult.real_prc = UtilityHandler.ToDecimalEx(item["in_price"]);
                outResult.zk_rate = UtilityHandler.ToDecimalEx(item["discount"]);
                outResult.sub_amt = UtilityHandler.ToDecimalEx(item["sub_amount"]);
                if (item["valid_date"] != null && UtilityHandler.ToStringEx(item["valid_date"]) != "")
                {
                    outResult.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(item["valid_date"]));
                }
                outResult.m_memo = UtilityHandler.ToStringEx(item["other1"]);
                outResult.so_qty = UtilityHandler.ToDecimalEx(item["real_qty"]);
                outResult.curr_pack = UtilityHandler.ToDecimalEx(item["unit_factor"]);
                outResult.org_prc = UtilityHandler.ToDecimalEx(item["source_price"]);
                outResult.real_nprice = UtilityHandler.ToDecimalEx(item["real_nprice"]);
                outResult.sub_namt = UtilityHandler.ToDecimalEx(item["sub_namt"]);
                outResult.tax_rate = UtilityHandler.ToDecimalEx(item["tax_rate"]);
                outResult.tax_amt = UtilityHandler.ToDecimalEx(item["tax_amt"]);
                list.Add(outResult);
            }
            return list;
        }
        /// <summary>
        /// 采购入库查询-主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPiMaster(PosOrderParam param)
        {
            // Lists receiving sheets: ic_t_inout_store_master rows with trans_no 'A' and del_flag
            // '0'. DataRowToPiModel maps them into pi_masterResult.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || (param.softid != -7))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date,del_flag ");
            sb.Append(" FROM ic_t_inout_store_master T1 ");
            sb.Append(" WHERE T1.trans_no = 'A'   and del_flag='0' ");
            // A receiving sheet is hidden as soon as any master row, of any trans_no, names its
            // sheet_no as voucher_no. Only sheets that no other sheet refers to are listed.
            sb.Append(" AND NOT EXISTS(SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T1.sheet_no=T5.voucher_no) ");

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // The client's sup_no is matched against supcust_no, the column this table uses
                // for the partner.
                sb.AppendFormat(" and T1.supcust_no='{0}'", SqlValue(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sb.AppendFormat(@"   AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string bbstr = param.branchNo;
                // The branch filter is the same prefix LIKE as in SelectPoMaster: "01" matches
                // every branch_no starting with "01".
                sb.AppendFormat(" and T1.branch_no like '{0}%'", SqlValue(bbstr));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", SqlValue(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", SqlValue(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购入库查询主单 参数sql： " + sb.ToString());
            dd = DbHelperSQL.QueryTable(sb.ToString());
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                // Unused selected columns, such as inout_amount, are not copied by
                // DataRowToPiModel.
                result.oResult = JsonHelp.ToString(DataRowToPiModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps receiving masters. supcust_no becomes sup_no, other2 becomes m_memo and
        /// total_amount becomes sheet_amt. oper_date, approve_date and pay_date are each parsed
        /// only when non-empty, and softid -7 is stamped on every item.
        /// </summary>
        public List<pi_masterResult> DataRowToPiModel(DataTable dts)
        {
            List<pi_masterResult> list = new List<pi_masterResult>();
            pi_masterResult outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new pi_masterResult();
                outResult.softid = -7;
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.branch_no = UtilityHandler.ToStringEx(item["branch_no"]);
                outResult.sheet_amt = UtilityHandler.ToDecimalEx(item["total_amount"]);
                outResult.oper_id = UtilityHandler.ToStringEx(item["oper_id"]);
                outResult.sup_no = UtilityHandler.ToStringEx(item["supcust_no"]);
                outResult.deal_man = UtilityHandler.ToStringEx(item["deal_man"]);
                if (item["oper_date"] != null && UtilityHandler.ToStringEx(item["oper_date"]) != "")
                {
                    outResult.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(item["oper_date"]));
                }
                if (item["approve_date"] != null && UtilityHandler.ToStringEx(item["approve_date"]) != "")
                {
                    outResult.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(item["approve_date"]));
                }
                // pay_date follows the same empty-check-then-parse rule as the other dates, and an
                // unreadable value throws.
                if (item["pay_date"] != null && UtilityHandler.ToStringEx(item["pay_date"]) != "")
                {
                    outResult.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(item["pay_date"]));
                }
                outResult.voucher_no = UtilityHandler.ToStringEx(item["voucher_no"]);
                outResult.approve_flag = UtilityHandler.ToStringEx(item["approve_flag"]);
                outResult.m_memo = UtilityHandler.ToStringEx(item["other2"]);
                outResult.del_flag = UtilityHandler.ToStringEx(item["del_flag"]);
                list.Add(outResult);
            }
            return list;
        }
        /// <summary>
        /// 采购入库查询-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPiDetail(PosOrderParam param)
        {
            // Returns the lines of one receiving sheet. The inner query resolves the item id and
            // scales in_qty; the outer query adds item_subno and computes cost_amt and org_amt.
            // ToPiDetalModel then maps the rows.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // As in SelectPoDetail, the resolved item id gets an 'S' prefix in the outer select.
            sb.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
            sb.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,");
            // cost_amt and org_amt are price × sale_qnty, cast to numeric(18,4). sale_qnty is
            // already divided by unit_factor on approved sheets. For example, cost_price 2.5 with
            // sale_qnty 4 gives cost_amt 10.0000.
            sb.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,aa.real_nprice,aa.sub_namt,aa.tax,aa.tax_amt  ");
            sb.Append("from ( ");
            // Here memo is unqualified in the CASE, so it resolves to whichever joined table has
            // that column. A '基本单位' entry maps to the unit row's item_no.
            sb.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,");
            sb.Append(" barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price,");
            // Only in_qty is scaled on approved sheets; ret_qnty passes through unchanged in this
            // query, while SelectRoDetail scales both.
            sb.Append(" case approve_flag when '1' then cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price,valid_price,ret_qnty,sub_amount,a.real_nprice,a.sub_namt,a.tax,a.tax_amt  ");
            // The inner join to the master keeps only lines whose sheet is trans_no 'A', so a 'F'
            // sheet number returns no rows here. The unit table join uses the same
            // either-item_no-or-memo rule as the order detail.
            sb.Append(" FROM ic_t_inout_store_detail a  inner join ic_t_inout_store_master t on t.trans_no = 'A' and t.sheet_no=a.sheet_no left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor ");
            sb.AppendFormat(" WHERE a.sheet_no='{0}'", SqlValue(param.sheetNo));
            sb.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购入库查询明细 参数sql： " + sb.ToString());
            dd = DbHelperSQL.QueryTable(sb.ToString());
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                // ToPiDetalModel decides which of the selected columns reach the client.
                result.oResult = JsonHelp.ToString(ToPiDetalModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps receiving lines. sale_qnty becomes sub_qty, valid_price becomes real_prc, ret_qnty
        /// becomes in_qty and voucher_sheet_sort becomes voucher_sort. source_price and cost_price
        /// fill org_prc and cost_prc beside their computed amounts.
        /// </summary>
        public List<pi_detailResult> ToPiDetalModel(DataTable dts)
        {
            List<pi_detailResult> list = new List<pi_detailResult>();
            pi_detailResult outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new pi_detailResult();
                outResult.softid = -7;
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.sheet_sort = UtilityHandler.ToIntEx(item["sheet_sort"]);
                outResult.item_id = UtilityHandler.ToStringEx(item["memo"]);
                outResult.barcode = item["barcode"].ToString();
                outResult.input_bar = UtilityHandler.ToStringEx(item["item_subno"]);
                outResult.max_pack = UtilityHandler.ToDecimalEx(item["unit_factor"]);
                outResult.unit_no = UtilityHandler.ToStringEx(item["unit_no"]);
                outResult.sub_qty = UtilityHandler.ToDecimalEx(item["sale_qnty"]);
                outResult.real_prc = UtilityHandler.ToDecimalEx(item["valid_price"]);
                outResult.zk_rate = UtilityHandler.ToDecimalEx(item["discount"]);
                outResult.sub_amt = UtilityHandler.ToDecimalEx(item["sub_amount"]);
                // The raw ToString is used here rather than ToStringEx. A DBNull gives an empty
                // string, so a missing valid_date is still skipped before DateTime.Parse.
                if (item["valid_date"] != null && item["valid_date"].ToString() != "")
                {
                    outResult.valid_date = DateTime.Parse(item["valid_date"].ToString());
                }
                outResult.m_memo = UtilityHandler.ToStringEx(item["other1"]);
                outResult.in_qty = UtilityHandler.ToDecimalEx(item["ret_qnty"]);
                outResult.curr_pack = UtilityHandler.ToDecimalEx(item["unit_factor"]);
                outResult.voucher_no = UtilityHandler.ToStringEx(item["voucher_no"]);
                outResult.voucher_sort = UtilityHandler.ToIntEx(item["voucher_sheet_sort"]);
                outResult.org_prc = UtilityHandler.ToDecimalEx(item["source_price"]);
                outResult.org_amt = UtilityHandler.ToDecimalEx(item["org_amt"]);
                outResult.cost_prc = UtilityHandler.ToDecimalEx(item["cost_price"]);
                outResult.cost_amt = UtilityHandler.ToDecimalEx(item["cost_amt"]);
                outResult.real_nprice = UtilityHandler.ToDecimalEx(item["real_nprice"]);
                outResult.sub_namt = UtilityHandler.ToDecimalEx(item["sub_namt"]);
                outResult.tax = UtilityHandler.ToDecimalEx(item["tax"]);
                outResult.tax_amt = UtilityHandler.ToDecimalEx(item["tax_amt"]);
                list.Add(outResult);
            }
            return list;
        }
        /// <summary>
        /// 采购退货查询-主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRoMaster(PosOrderParam param)
        {
            // Lists return sheets: ic_t_inout_store_master rows with trans_no 'F' and del_flag
            // '0'. Unlike SelectPiMaster, there is no NOT EXISTS exclusion, so returns that other
            // sheets refer to are still listed.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || (param.softid != -7))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date,del_flag ");
            sb.Append(" FROM ic_t_inout_store_master T1 ");
            sb.Append(" WHERE T1.trans_no='F'  and del_flag='0' ");
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // As with receiving, the partner filter compares against supcust_no.
                sb.AppendFormat(" and T1.supcust_no='{0}'", SqlValue(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sb.AppendFormat(@"   AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string bbstr = param.branchNo;
                sb.AppendFormat(" and T1.branch_no like '{0}%'", SqlValue(bbstr));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", SqlValue(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", SqlValue(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 客户退货查询主单 参数sql： " + sb.ToString());
            dd = DbHelperSQL.QueryTable(sb.ToString());
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                // DataRowToRoModel maps the rows, and its output puts the partner into cust_no
                // rather than sup_no.
                result.oResult = JsonHelp.ToString(DataRowToRoModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Same mapping as DataRowToPiModel except that supcust_no fills cust_no. Clients reading a
        /// return master must look there for the partner code.
        /// </summary>
        public List<ro_masterResult> DataRowToRoModel(DataTable dts)
        {
            List<ro_masterResult> list = new List<ro_masterResult>();
            ro_masterResult outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new ro_masterResult();
                outResult.softid = -7;
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.branch_no = UtilityHandler.ToStringEx(item["branch_no"]);
                outResult.sheet_amt = UtilityHandler.ToDecimalEx(item["total_amount"]);
                outResult.oper_id = UtilityHandler.ToStringEx(item["oper_id"]);
                outResult.cust_no = UtilityHandler.ToStringEx(item["supcust_no"]);
                outResult.deal_man = UtilityHandler.ToStringEx(item["deal_man"]);
                if (item["oper_date"] != null && UtilityHandler.ToStringEx(item["oper_date"]) != "")
                {
                    outResult.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(item["oper_date"]));
                }
                if (item["approve_date"] != null && UtilityHandler.ToStringEx(item["approve_date"]) != "")
                {
                    outResult.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(item["approve_date"]));
                }
                if (item["pay_date"] != null && UtilityHandler.ToStringEx(item["pay_date"]) != "")
                {
                    outResult.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(item["pay_date"]));
                }
                outResult.voucher_no = UtilityHandler.ToStringEx(item["voucher_no"]);
                outResult.approve_flag = UtilityHandler.ToStringEx(item["approve_flag"]);
                outResult.m_memo = UtilityHandler.ToStringEx(item["other2"]);
                outResult.del_flag = UtilityHandler.ToStringEx(item["del_flag"]);
                list.Add(outResult);
            }
            return list;
        }
        /// <summary>
        /// 采购退货查询-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRoDetail(PosOrderParam param)
        {
            // Returns the lines of one return sheet (trans_no 'F'). The query has the same shape
            // as SelectPiDetail and ends in ToRoDetalModel.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
            sb.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,");
            // cost_amt and org_amt use the scaled sale_qnty. On an approved sheet with in_qty 12
            // and unit_factor 6, sale_qnty is 2 and a cost_price of 3 gives cost_amt 6.0000.
            sb.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,aa.real_nprice,aa.sub_namt,aa.tax,aa.tax_amt  ");
            sb.Append("from ( ");
            sb.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,");
            sb.Append("barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price,");
            sb.Append(" case approve_flag when '1' then cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price,valid_price, ");
            // Unlike the receiving detail, ret_qnty is also divided by unit_factor when
            // approve_flag is '1', so both quantities arrive in pack units on approved returns.
            sb.Append(" case approve_flag when '1' then cast((ret_qnty/a.unit_factor) as numeric(18,4))  else ret_qnty  end as ret_qnty,sub_amount,a.real_nprice,a.sub_namt,a.tax,a.tax_amt  ");
            // The master join limits the lines to trans_no 'F' sheets. The unit join matches on
            // item_no or memo with an equal unit_factor.
            sb.Append(" FROM ic_t_inout_store_detail a inner join ic_t_inout_store_master t on t.trans_no = 'F' and t.sheet_no=a.sheet_no left join  bi_t_item_unit b  on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor ");
            sb.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlValue(param.sheetNo));
            sb.Append(") aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizCaiGouGuanLi), "客户退货查询明细 参数sql： " + sb.ToString());
            dd = DbHelperSQL.QueryTable(sb.ToString());
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToRoDetalModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Field-for-field the same mapping as ToPiDetalModel. The scaled ret_qnty from
        /// SelectRoDetail fills in_qty.
        /// </summary>
        public List<ro_detailResult> ToRoDetalModel(DataTable dts)
        {
            List<ro_detailResult> list = new List<ro_detailResult>();
            ro_detailResult outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new ro_detailResult();
                outResult.softid = -7;
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.sheet_sort = UtilityHandler.ToIntEx(item["sheet_sort"]);
                outResult.item_id = UtilityHandler.ToStringEx(item["memo"]);
                outResult.barcode = item["barcode"].ToString();
                outResult.input_bar = UtilityHandler.ToStringEx(item["item_subno"]);
                outResult.max_pack = UtilityHandler.ToDecimalEx(item["unit_factor"]);
                outResult.unit_no = UtilityHandler.ToStringEx(item["unit_no"]);
                outResult.sub_qty = UtilityHandler.ToDecimalEx(item["sale_qnty"]);
                outResult.real_prc = UtilityHandler.ToDecimalEx(item["valid_price"]);
                outResult.zk_rate = UtilityHandler.ToDecimalEx(item["discount"]);
                outResult.sub_amt = UtilityHandler.ToDecimalEx(item["sub_amount"]);
                if (item["valid_date"] != null && UtilityHandler.ToStringEx(item["valid_date"]) != "")
                {
                    outResult.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(item["valid_date"]));
                }
                outResult.m_memo = UtilityHandler.ToStringEx(item["other1"]);
                outResult.in_qty = UtilityHandler.ToDecimalEx(item["ret_qnty"]);
                outResult.curr_pack = UtilityHandler.ToDecimalEx(item["unit_factor"]);
                outResult.voucher_no = UtilityHandler.ToStringEx(item["voucher_no"]);
                outResult.voucher_sort = UtilityHandler.ToIntEx(item["voucher_sheet_sort"]);
                outResult.org_prc = UtilityHandler.ToDecimalEx(item["source_price"]);
                outResult.org_amt = UtilityHandler.ToDecimalEx(item["org_amt"]);
                outResult.cost_prc = UtilityHandler.ToDecimalEx(item["cost_price"]);
                outResult.cost_amt = UtilityHandler.ToDecimalEx(item["cost_amt"]);
                outResult.real_nprice = UtilityHandler.ToDecimalEx(item["real_nprice"]);
                outResult.sub_namt = UtilityHandler.ToDecimalEx(item["sub_namt"]);
                outResult.tax = UtilityHandler.ToDecimalEx(item["tax"]);
                outResult.tax_amt = UtilityHandler.ToDecimalEx(item["tax_amt"]);
                list.Add(outResult);
            }
            return list;
        }

        /// <summary>
        /// 采购订货单上传(取最新采购价格，最后计算总金额)
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Model.Result SelectPoMasterAndDetail(List<poUpdata> models)
        {
            // Reprices uploaded purchase orders. For each sheet and each line, the item must
            // exist. A "PK" item with max_pack 1 gets its pack size from BizGoods.
            // Pr_GetTransPrice supplies the unit price, the line amount is recomputed and the
            // sheet total is rebuilt. The adjusted models are returned; this method runs no SQL
            // text of its own.
            Result result = new Result();
            SqlParameter[] parameter = null;
            // A null models list throws on entering the loop. An empty list skips the loop and
            // reports success.
            foreach (poUpdata item in models)
            {
                // The check runs per sheet. The first sheet that fails returns at once with
                // bResult false and no oResult. Earlier sheets have already had their prices and
                // totals rewritten in the caller's objects.
                if(item.master == null || item.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [co_t_order_main表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                // The total starts at zero for each sheet, so the client's sheet_amt (only logged)
                // is replaced. Only lines that get a price row add to it.
                decimal sumAmo = 0;
                string brNo = item.master.branch_no;
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + item.master.sheet_amt);
                // item.detail is used without a null check, so a sheet with a null detail list
                // throws.
                foreach (po_detail modelDetai in item.detail)
                {
                    // A new BizGoods is created for every line. A missing item, or one with no
                    // item_subno, stops the whole upload, and the item_no from the lookup, not the
                    // client's item_id, is sent to the procedure.
                    bi_t_item_infoResult goodsModel = new BizGoods().GetInfo(modelDetai.item_id);
                    if (goodsModel == null || goodsModel.item_subno == null)
                    {
                        result.errMsg = "采购订货单 与其关联的商品ID:" + modelDetai.item_id + " 不存在!";
                        return result;
                    }
                    // Pack size is looked up only when the client sent max_pack 1 and the id
                    // starts with "PK". For example, "PK0001" with max_pack 1 takes its factor
                    // from GetItemUnit, while "PK0001" with max_pack 6 keeps 6.
                    if (modelDetai.max_pack == 1)
                    {
                        if (modelDetai.item_id.Length >= 2 && modelDetai.item_id.Substring(0, 2) == "PK")
                        {
                            modelDetai.max_pack = new BizGoods().GetItemUnit(modelDetai.item_id);
                        }
                    }

                    // A fresh parameter array is built for every line, so no SqlParameter is
                    // reused across RunProcedure calls. The declared sizes limit the branch to 4
                    // characters, the supplier to 10 and the item to 13.
                    parameter = new SqlParameter[]{
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30), 
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),  
                        new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),   
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),  
                        new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),   
                        new SqlParameter("@an_discount", SqlDbType.Decimal,18),   
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
                        
                    };
                    // The first parameter selects the order price type "po". The discount is fixed
                    // at 1 and the extra argument at "/1", so client discounts do not affect the
                    // price looked up here.
                    parameter[0].Value = "po";
                    parameter[1].Value = brNo;
                    parameter[2].Value = item.master.sup_no;
                    parameter[3].Value = goodsModel.item_no;
                    parameter[4].Value = modelDetai.max_pack;
                    parameter[5].Value = 1;
                    parameter[6].Value = "/1";
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + modelDetai.item_id + "; detail.real_prc =" + modelDetai.real_prc + ",unit_factor=" + modelDetai.max_pack);
                    // "table1" names the DataTable inside the returned DataSet. The code then
                    // reads Tables[0] by position.
                    DataSet dd = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameter, "table1");

                    if (dd != null && dd.Tables != null && dd.Tables.Count > 0 && dd.Tables[0].Rows.Count > 0)
                    {
                        DataTable tt = dd.Tables[0];
                        // This reads the second column of the first row of the first table
                        // returned by Pr_GetTransPrice as the unit price. An empty table skips the
                        // line. A null or non-numeric value makes
                        // decimal.Parse throw, so the whole upload call fails rather than
                        // returning a Result.
                        modelDetai.real_prc = decimal.Parse(UtilityHandler.ToStringEx(tt.Rows[0][1]));
                        // The line amount is unit price × quantity. For example, real_prc 3.50
                        // with sub_qty 4 gives sub_amt 14.00, which is added to sumAmo.
                        modelDetai.sub_amt = UtilityHandler.ToDecimalEx(modelDetai.real_prc) * UtilityHandler.ToDecimalEx(modelDetai.sub_qty);
                        sumAmo = sumAmo + UtilityHandler.ToDecimalEx(modelDetai.sub_amt);
                    }

                }
                // The sheet total is the sum over the priced lines only. Lines of 14.00 and 6.00
                // give 20.00, and a line without a price row keeps its uploaded real_prc and
                // sub_amt but adds nothing.
                item.master.sheet_amt = sumAmo;
            }
            // The whole input list, with the rewritten prices and totals, is serialized as the
            // answer. bResult is true and DATAOK is set only when every sheet passed.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            errorEr = ErrorCode.DATAOK;
            result.sErrCode = ((int)errorEr).ToString();
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 采购入库验收单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Model.Result SelectPiMasterAndDetail(List<piUpdata> models)
        {
            // Reprices uploaded receiving sheets. The flow is the same as SelectPoMasterAndDetail:
            // item check, "PK" pack lookup, Pr_GetTransPrice per line, then line amount and sheet
            // total. Only the price type sent to the procedure differs.
            Result result = new Result();
            SqlParameter[] parameter = null;
            foreach (piUpdata item in models)
            {
                // The first sheet with a null master or a softid other than -7 ends the call with
                // bResult false. Earlier sheets keep their already rewritten values.
                if (item.master == null || item.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                decimal sumAmo = 0;
                string brNo = item.master.branch_no;
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + item.master.sheet_amt);
                foreach (pi_detail modelDetai in item.detail)
                {
                    // A line whose item cannot be found aborts the upload and names the client's
                    // item_id in the message.
                    bi_t_item_infoResult goodsModel = new BizGoods().GetInfo(modelDetai.item_id);
                    if (goodsModel == null || goodsModel.item_subno == null)
                    {
                        result.errMsg = "采购入库验收单 与其关联的商品ID:" + modelDetai.item_id + " 不存在!";
                        return result;
                    }
                    if (modelDetai.max_pack == 1)
                    {
                        if (modelDetai.item_id.Length >= 2 && modelDetai.item_id.Substring(0, 2) == "PK")
                        {
                            modelDetai.max_pack = new BizGoods().GetItemUnit(modelDetai.item_id);
                        }
                    }

                    parameter = new SqlParameter[]{
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30), 
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),  
                        new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),   
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),  
                        new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),   
                        new SqlParameter("@an_discount", SqlDbType.Decimal,18),   
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
                        
                    };
                    // "pi" selects the receiving price type. Discount 1 and "/1" are fixed as in
                    // the order upload.
                    parameter[0].Value = "pi";
                    parameter[1].Value = brNo;
                    parameter[2].Value = item.master.sup_no;
                    parameter[3].Value = goodsModel.item_no;
                    parameter[4].Value = modelDetai.max_pack;
                    parameter[5].Value = 1;
                    parameter[6].Value = "/1";
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + modelDetai.item_id + "; detail.real_prc =" + modelDetai.real_prc + ",unit_factor=" + modelDetai.max_pack);
                    DataSet dd = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameter, "table1");

                    if (dd != null && dd.Tables != null && dd.Tables.Count > 0 && dd.Tables[0].Rows.Count > 0)
                    {
                        DataTable tt = dd.Tables[0];
                        // As in the order upload, this reads the second column of the first row as
                        // the unit price, and a non-numeric value throws out of the method.
                        modelDetai.real_prc = decimal.Parse(UtilityHandler.ToStringEx(tt.Rows[0][1]));
                        modelDetai.sub_amt = UtilityHandler.ToDecimalEx(modelDetai.real_prc) * UtilityHandler.ToDecimalEx(modelDetai.sub_qty);
                        sumAmo = sumAmo + UtilityHandler.ToDecimalEx(modelDetai.sub_amt);
                    }
                }
                // Only lines that got a price row are summed into sheet_amt.
                item.master.sheet_amt = sumAmo;
            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            errorEr = ErrorCode.DATAOK;
            result.sErrCode = ((int)errorEr).ToString();
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 采购退货单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Model.Result SelectRoMasterAndDetail(List<roUpdata> models)
        {
            // Reprices uploaded return sheets with the same steps as SelectPoMasterAndDetail,
            // sending the price type "ro" to Pr_GetTransPrice.
            Result result = new Result();
            SqlParameter[] parameter = null;
            foreach (roUpdata item in models)
            {
                if (item.master == null || item.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                decimal sumAmo = 0;
                string brNo = item.master.branch_no;
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + item.master.sheet_amt);
                foreach (ro_detail modelDetai in item.detail)
                {
                    // The item check happens before any pricing for the line, so an unknown item
                    // stops the call before its procedure call.
                    bi_t_item_infoResult goodsModel = new BizGoods().GetInfo(modelDetai.item_id);
                    if (goodsModel == null || goodsModel.item_subno == null)
                    {
                        result.errMsg = "采购退货单 与其关联的商品ID:" + modelDetai.item_id + " 不存在!";
                        return result;
                    }
                    if (modelDetai.max_pack == 1)
                    {
                        if (modelDetai.item_id.Length >= 2 && modelDetai.item_id.Substring(0, 2) == "PK")
                        {
                            modelDetai.max_pack = new BizGoods().GetItemUnit(modelDetai.item_id);
                        }
                    }

                    parameter = new SqlParameter[]{
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30), 
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),  
                        new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),   
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),  
                        new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),   
                        new SqlParameter("@an_discount", SqlDbType.Decimal,18),   
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
                        
                    };
                    // "ro" selects the return price type; the supplier parameter still comes from
                    // master.sup_no.
                    parameter[0].Value = "ro";
                    parameter[1].Value = brNo;
                    parameter[2].Value = item.master.sup_no;
                    parameter[3].Value = goodsModel.item_no;
                    parameter[4].Value = modelDetai.max_pack;
                    parameter[5].Value = 1;
                    parameter[6].Value = "/1";
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + modelDetai.item_id + "; detail.real_prc =" + modelDetai.real_prc + ",unit_factor=" + modelDetai.max_pack);
                    DataSet dd = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameter, "table1");

                    if (dd != null && dd.Tables != null && dd.Tables.Count > 0 && dd.Tables[0].Rows.Count > 0)
                    {
                        DataTable tt = dd.Tables[0];
                        // The parsed value replaces the uploaded real_prc, and the line amount
                        // uses it at once: 2.00 × 5 gives sub_amt 10.00.
                        modelDetai.real_prc = decimal.Parse(UtilityHandler.ToStringEx(tt.Rows[0][1]));
                        modelDetai.sub_amt = UtilityHandler.ToDecimalEx(modelDetai.real_prc) * UtilityHandler.ToDecimalEx(modelDetai.sub_qty);
                        sumAmo = sumAmo + UtilityHandler.ToDecimalEx(modelDetai.sub_amt);
                    }
                }
                // The return sheet's total becomes the sum of the repriced lines, discarding the
                // uploaded sheet_amt.
                item.master.sheet_amt = sumAmo;
            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            errorEr = ErrorCode.DATAOK;
            result.sErrCode = ((int)errorEr).ToString();
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 客户退货计划查询-主
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPlanMaster(PosOrderParam param)
        {
            // Lists plan masters from th_t_plan_master. This table has no trans_no filter, so
            // "WHERE 1=1" is the anchor that lets every optional filter start with AND.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || (param.softid != -7))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT sheet_no,branch_no,deal_man,oper_id,oper_Date,valid_day,approve_flag,approve_man,approve_date,other1,other2,other3,num1,num2,num3,create_branch ");
            sb.Append(" FROM th_t_plan_master  ");
            sb.Append(" WHERE 1=1  ");

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // The supplier filter compares supcust_no, a column of th_t_plan_master that is
                // not among the selected columns.
                sb.AppendFormat(" and supcust_no='{0}'", SqlValue(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sb.AppendFormat(@"   AND ISNULL(approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string bbstr = param.branchNo;
                // The branch filter is a prefix LIKE, as in the order and receiving masters.
                sb.AppendFormat(" and branch_no like '{0}%'", SqlValue(bbstr));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and sheet_no='{0}'", SqlValue(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and oper_id='{0}'", SqlValue(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and [oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and [oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }

            // From here on the SQL text is taken through UtilityHandler.ToStringEx(sb) instead of
            // sb.ToString(), for both the log and the query.
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 客户退货计划查询主单 参数sql： " + UtilityHandler.ToStringEx(sb));
            dd = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sb));
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToPlanModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps plan masters into plan_masterResult. The oper_Date column is read with the capital
        /// D spelling of the select list. valid_day is converted to decimal, while approve_man and
        /// the three other fields are copied as text.
        /// </summary>
        public List<plan_masterResult> DataRowToPlanModel(DataTable dts)
        {
            List<plan_masterResult> list = new List<plan_masterResult>();
            plan_masterResult outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new plan_masterResult();
                outResult.softid = -7;
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.branch_no = UtilityHandler.ToStringEx(item["branch_no"]);
                outResult.oper_id = UtilityHandler.ToStringEx(item["oper_id"]);
                outResult.deal_man = UtilityHandler.ToStringEx(item["deal_man"]);
                if (item["oper_Date"] != null && UtilityHandler.ToStringEx(item["oper_Date"]) != "")
                {
                    outResult.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(item["oper_Date"]));
                }
                if (item["approve_date"] != null && UtilityHandler.ToStringEx(item["approve_date"]) != "")
                {
                    outResult.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(item["approve_date"]));
                }
                outResult.valid_day = UtilityHandler.ToDecimalEx(item["valid_day"]);
                outResult.approve_man = UtilityHandler.ToStringEx(item["approve_man"]);
                outResult.approve_flag = UtilityHandler.ToStringEx(item["approve_flag"]);
                outResult.other1 = UtilityHandler.ToStringEx(item["other1"]);
                outResult.other2 = UtilityHandler.ToStringEx(item["other2"]);
                outResult.other3 = UtilityHandler.ToStringEx(item["other3"]);
                list.Add(outResult);
            }
            return list;
        }

        /// <summary>
        /// 客户退货计划查询-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPlanDetail(PosOrderParam param)
        {
            // Returns the lines of one plan sheet, with supplier name, address and phone from
            // bi_t_supcust_info and item attributes from view_item_info. ToPlanDetalModel maps the
            // rows.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            
            sb.Append(" select a.sheet_no,a.sheet_sort,a.item_no,a.th_qty,a.th_prc,a.th_amt,a.sup_no,a.color_no,a.cm_no,a.batch_no,c.sup_name,c.sup_addr,c.sup_tel,a.unit_no,a.unit_factor,a.barcode, ");
            sb.Append(" a.source_price,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,b.item_subno,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size, ");
            sb.Append(" b.item_product_area,b.item_price,b.item_base_price,b.item_sale_price,b.item_vip_price,b.item_sup_no,b.item_counter_code,b.item_barcode,b.item_abc,b.item_sn_flag,b.item_valid_day  ");
            // The supplier is left-joined only where supcust_flag is 'S'. A line whose sup_no has
            // no such supplier stays in the result with empty supplier fields. view_item_info is
            // comma-joined and completed in the WHERE clause.
            sb.Append(" FROM  th_t_plan_detail a left join bi_t_supcust_info c on c.supcust_no = a.sup_no and c.supcust_flag = 'S' and c.supcust_flag <> '0', view_item_info b  ");
            // The item_no equality drops any line whose item is missing from view_item_info, so
            // the sheet may come back with fewer lines than it stores.
            sb.AppendFormat(" WHERE ( a.item_no = b.item_no ) and a.sheet_no='{0}' ", SqlValue(param.sheetNo));


            Log.WriteDebug(typeof(BizCaiGouGuanLi), "客户退货计划查询明细 参数sql： " + UtilityHandler.ToStringEx(sb));
            dd = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sb));
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToPlanDetalModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps plan lines into plan_detailResult, keeping the stored names (th_qty, th_prc,
        /// th_amt, unit_factor) instead of the renamed fields used for orders. Color and size codes
        /// and the joined supplier name are copied as text.
        /// </summary>
        public List<plan_detailResult> ToPlanDetalModel(DataTable dts)
        {
            List<plan_detailResult> list = new List<plan_detailResult>();
            plan_detailResult outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new plan_detailResult();
                outResult.softid = -7;
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.sheet_sort = UtilityHandler.ToIntEx(item["sheet_sort"]);
                outResult.item_no = UtilityHandler.ToStringEx(item["item_no"]);
                outResult.barcode = item["barcode"].ToString();
                outResult.item_subno = UtilityHandler.ToStringEx(item["item_subno"]);
                outResult.unit_factor = UtilityHandler.ToDecimalEx(item["unit_factor"]);
                outResult.unit_no = UtilityHandler.ToStringEx(item["unit_no"]);
                outResult.th_qty = UtilityHandler.ToDecimalEx(item["th_qty"]);
                outResult.th_prc = UtilityHandler.ToDecimalEx(item["th_prc"]);
                outResult.source_price = UtilityHandler.ToDecimalEx(item["source_price"]);
                outResult.th_amt = UtilityHandler.ToDecimalEx(item["th_amt"]);
                outResult.other1 = UtilityHandler.ToStringEx(item["other1"]);
                outResult.other2 = UtilityHandler.ToStringEx(item["other2"]);
                outResult.other3 = UtilityHandler.ToStringEx(item["other3"]);
                outResult.sup_no = UtilityHandler.ToStringEx(item["sup_no"]);
                outResult.item_name = UtilityHandler.ToStringEx(item["item_name"]);
                outResult.sup_name = UtilityHandler.ToStringEx(item["sup_name"]);
                outResult.item_clsno = UtilityHandler.ToStringEx(item["item_clsno"]);
                outResult.item_subname = UtilityHandler.ToStringEx(item["item_subname"]);
                outResult.item_brand = UtilityHandler.ToStringEx(item["item_brand"]);
                outResult.item_brandname = UtilityHandler.ToStringEx(item["item_brandname"]);
                outResult.cm_no = UtilityHandler.ToStringEx(item["cm_no"]);
                outResult.color_no = UtilityHandler.ToStringEx(item["color_no"]);
                list.Add(outResult);
            }
            return list;
        }

        /// <summary>
        /// DM期制作单查询-主
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectDMQZZMaster(PosOrderParam param)
        {
            // Lists DM sheets from pm_t_dmspec_master. The database functions add a computed
            // status and a printed marker, and DataRowToDMQZZModel maps the rows.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || (param.softid != -7))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT sheet_no,peridos_no,dm_memo,start_date,end_Date,oper_date,oper_id,approve_flag,approve_date,approve_man,memo,other1,other2,other3,num1,num2,num3,create_branch, ");
            // sheet_status comes from dbo.fn_get_sheet_status, called with the sheet number, the
            // approve flag and an empty third argument.
            sb.Append(" dbo.fn_get_sheet_status(sheet_no,approve_flag,'') as sheet_status, ");
            // print_flag is '已打印' (printed) when the highest prn_times for the sheet in
            // sys_t_sheet_change is above zero. With no change rows, MAX gives NULL, the
            // comparison is not true, and print_flag is ''.
            sb.Append(" case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sheet_no = a.sheet_no ) > 0 then '已打印' else '' end as print_flag ");
            sb.Append(" FROM pm_t_dmspec_master a ");
            sb.Append(" WHERE 1=1  ");

            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sb.AppendFormat(@"   AND ISNULL(approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.peridos_no))
            {
                // Both the period number and the sheet number here are substring matches, so "01"
                // finds any period code containing "01".
                sb.AppendFormat(" and peridos_no like '%{0}%'", SqlValue(param.peridos_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and sheet_no like '%{0}%'", SqlValue(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and [oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and [oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 客户退货计划查询主单 参数sql： " + UtilityHandler.ToStringEx(sb));
            dd = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sb));
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                // The SQL text for this query is logged before the rows go through
                // DataRowToDMQZZModel.
                result.oResult = JsonHelp.ToString(DataRowToDMQZZModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps DM sheet masters. It parses four dates, each only when non-empty: start, end
        /// (column end_Date), operation and approval. It copies the computed sheet_status and
        /// print_flag as text. Selected columns num1 to num3 are not copied.
        /// </summary>
        public List<pm_t_dmspec_masterResult> DataRowToDMQZZModel(DataTable dts)
        {
            List<pm_t_dmspec_masterResult> list = new List<pm_t_dmspec_masterResult>();
            pm_t_dmspec_masterResult outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new pm_t_dmspec_masterResult();
                outResult.softid = -7;
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.peridos_no = UtilityHandler.ToStringEx(item["peridos_no"]);
                outResult.dm_memo = UtilityHandler.ToStringEx(item["dm_memo"]);
                if (item["start_date"] != null && UtilityHandler.ToStringEx(item["start_date"]) != "")
                {
                    outResult.start_date = DateTime.Parse(UtilityHandler.ToStringEx(item["start_date"]));
                }
                if (item["end_Date"] != null && UtilityHandler.ToStringEx(item["end_Date"]) != "")
                {
                    outResult.end_date = DateTime.Parse(UtilityHandler.ToStringEx(item["end_Date"]));
                }
                outResult.oper_id = UtilityHandler.ToStringEx(item["oper_id"]);
                if (item["oper_date"] != null && UtilityHandler.ToStringEx(item["oper_date"]) != "")
                {
                    outResult.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(item["oper_date"]));
                }
                outResult.approve_flag = UtilityHandler.ToStringEx(item["approve_flag"]);
                if (item["approve_date"] != null && UtilityHandler.ToStringEx(item["approve_date"]) != "")
                {
                    outResult.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(item["approve_date"]));
                }
                outResult.approve_man = UtilityHandler.ToStringEx(item["approve_man"]);
                outResult.create_branch = UtilityHandler.ToStringEx(item["create_branch"]);
                outResult.sheet_status = UtilityHandler.ToStringEx(item["sheet_status"]);
                outResult.print_flag = UtilityHandler.ToStringEx(item["print_flag"]);
                outResult.memo = UtilityHandler.ToStringEx(item["memo"]);
                outResult.other1 = UtilityHandler.ToStringEx(item["other1"]);
                outResult.other2 = UtilityHandler.ToStringEx(item["other2"]);
                outResult.other3 = UtilityHandler.ToStringEx(item["other3"]);
                
                list.Add(outResult);
            }
            return list;
        }
        /// <summary>
        /// DM期制作单查询-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectDMQZZDetail(PosOrderParam param)
        {
            // Returns the lines of one DM sheet. Each line is joined with its supplier (flag 'S')
            // and its item, and the pack size comes from bi_t_item_pack_detail, 1 when there is
            // none.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(" select a.flow_id,a.sheet_no,a.sheet_sort,a.item_no,a.old_price,a.new_price,a.start_date,a.end_date,a.old_saleprice,a.new_saleprice,  ");
            sb.Append(" a.pos_startdate,a.pos_enddate,a.branch_no,a.supcust_no,a.dm_specflag,b.item_subno,b.item_name,b.item_subname,b.item_unit_no,b.item_size,  ");
            sb.Append(" b.item_barcode,IsNull(d.pack_num,1) as unit_factor,a.other1,a.stop_flag,c.sale_no   ");
            // The LEFT JOIN binds only to view_item_info b, the last table of the comma list. The
            // pack table is matched on master_no = item_no, and each matching pack row repeats the
            // line.
            sb.Append(" From pm_t_dmspec_detail a,view_sup_info c,view_item_info b Left join bi_t_item_pack_detail d On (b.item_no = d.master_no) ");
            // A line drops out unless both its item and its supplier (with supcust_flag 'S') exist
            // in the views.
            sb.AppendFormat(" Where a.item_no = b.item_no and a.supcust_no=c.supcust_no and c.supcust_flag='S' and a.sheet_no='{0}' ", SqlValue(param.sheetNo));
           
            Log.WriteDebug(typeof(BizCaiGouGuanLi), "dm期制作单明细表 参数sql： " + UtilityHandler.ToStringEx(sb));
            dd = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sb));
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToDMQZZDetalModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps DM lines. barcode comes from item_barcode and unit_no from item_unit_no of the item
        /// view rather than from the line, and unit_factor is the pack_num or 1 chosen in SQL. Four
        /// dates are parsed, each only when present.
        /// </summary>
        public List<pm_t_dmspec_detailResult> ToDMQZZDetalModel(DataTable dts)
        {
            List<pm_t_dmspec_detailResult> list = new List<pm_t_dmspec_detailResult>();
            pm_t_dmspec_detailResult outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new pm_t_dmspec_detailResult();
                outResult.softid = -7;
                outResult.flow_id = UtilityHandler.ToIntEx(item["flow_id"]);
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.sheet_sort = UtilityHandler.ToIntEx(item["sheet_sort"]);
                outResult.item_no = UtilityHandler.ToStringEx(item["item_no"]);
                outResult.barcode = item["item_barcode"].ToString();
                outResult.item_subno = UtilityHandler.ToStringEx(item["item_subno"]);
                outResult.unit_factor = UtilityHandler.ToDecimalEx(item["unit_factor"]);
                outResult.unit_no = UtilityHandler.ToStringEx(item["item_unit_no"]);
                outResult.old_price = UtilityHandler.ToDecimalEx(item["old_price"]);
                outResult.new_price = UtilityHandler.ToDecimalEx(item["new_price"]);
                if (item["start_date"] != null && UtilityHandler.ToStringEx(item["start_date"]) != "")
                {
                    outResult.start_date = DateTime.Parse(UtilityHandler.ToStringEx(item["start_date"]));
                }
                if (item["end_date"] != null && UtilityHandler.ToStringEx(item["end_date"]) != "")
                {
                    outResult.end_date = DateTime.Parse(UtilityHandler.ToStringEx(item["end_date"]));
                }
                outResult.old_saleprice = UtilityHandler.ToDecimalEx(item["old_saleprice"]);
                outResult.new_saleprice = UtilityHandler.ToDecimalEx(item["new_saleprice"]);
                if (item["pos_startdate"] != null && UtilityHandler.ToStringEx(item["pos_startdate"]) != "")
                {
                    outResult.pos_startdate = DateTime.Parse(UtilityHandler.ToStringEx(item["pos_startdate"]));
                }
                if (item["pos_enddate"] != null && UtilityHandler.ToStringEx(item["pos_enddate"]) != "")
                {
                    outResult.pos_enddate = DateTime.Parse(UtilityHandler.ToStringEx(item["pos_enddate"]));
                }
                outResult.other1 = UtilityHandler.ToStringEx(item["other1"]);
                outResult.branch_no = UtilityHandler.ToStringEx(item["branch_no"]);
                outResult.supcust_no = UtilityHandler.ToStringEx(item["supcust_no"]);
                outResult.dm_specflag = UtilityHandler.ToStringEx(item["dm_specflag"]);
                outResult.item_name = UtilityHandler.ToStringEx(item["item_name"]);
                outResult.item_subname = UtilityHandler.ToStringEx(item["item_subname"]);
                outResult.item_size = UtilityHandler.ToStringEx(item["item_size"]);
                outResult.stop_flag = UtilityHandler.ToStringEx(item["stop_flag"]);
                list.Add(outResult);
            }
            return list;
        }

        /// <summary>
        /// 查询dm期间信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectDMperiods(PosOrderParam param)
        {
            // Returns every row of bi_t_dmperiods_info. The param is only checked for softid; its
            // filter fields are not used.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // end_Date is aliased to end_date, the name DataRowToDMperiodsModel reads.
            sb.Append(" Select a.peridos_no,a.dm_memo,a.start_date,a.end_Date as end_date\tFrom bi_t_dmperiods_info a ");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), " dm档期 参数sql： " + UtilityHandler.ToStringEx(sb));
            dd = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sb));
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToDMperiodsModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps each period row to its number, description and the two parsed dates, skipping a
        /// date whose text is empty.
        /// </summary>
        public List<bi_t_dmperiods_infoResult> DataRowToDMperiodsModel(DataTable dts)
        {
            List<bi_t_dmperiods_infoResult> list = new List<bi_t_dmperiods_infoResult>();
            bi_t_dmperiods_infoResult outResult = null;
            foreach (DataRow item in dts.Rows)
            { 
                outResult = new bi_t_dmperiods_infoResult();
                outResult.softid = -7;
                outResult.peridos_no = UtilityHandler.ToStringEx(item["peridos_no"]);
                outResult.dm_memo = UtilityHandler.ToStringEx(item["dm_memo"]);
                if (item["start_date"] != null && UtilityHandler.ToStringEx(item["start_date"]) != "")
                {
                    outResult.start_date = DateTime.Parse(UtilityHandler.ToStringEx(item["start_date"]));
                }
                if (item["end_date"] != null && UtilityHandler.ToStringEx(item["end_date"]) != "")
                {
                    outResult.end_date = DateTime.Parse(UtilityHandler.ToStringEx(item["end_date"]));
                }
                list.Add(outResult);
            }
            return list;
        }

        /// <summary>
        /// 查询dm已使用商品信息
        /// </summary>
        /// <returns></returns>
        public List<dm_resultResult> SelectDMResult(string item_no, string branch_no, string instart_date, string inend_date)
        {
            // Unlike the other query methods, this one takes raw strings, skips the softid check
            // and returns the list itself. With no matching rows it returns an empty list, never a
            // Result.
            List<dm_resultResult> list = new List<dm_resultResult>();
            DataTable dd = new DataTable();
            StringBuilder sb = new StringBuilder();
            sb.Append(" select a.sheet_no , a.branch_no from dm_result a   ");
            // branch_no is split on commas by dbo.f_split. "0101,0102" matches rows whose
            // branch_no equals either part exactly. An empty branch_no gives one empty part, so as
            // a rule nothing matches.
            sb.AppendFormat(" where exists ( select 1 from dbo.f_split ( '{0}' , ',' ) b where a.branch_no =b.value )  ", SqlValue(branch_no));
            // A stored range counts as overlapping unless it ends on or before instart_date or
            // starts on or after inend_date. A stored range that ends exactly at instart_date is
            // therefore not reported.
            sb.AppendFormat(" and a.item_no ='{0}' and not ( a.inend_date <= '{1}' or a.instart_date >= '{2}' ) ", SqlValue(item_no), SqlValue(instart_date), SqlValue(inend_date));


            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 查询dm期制作单已使用商品 参数sql： " + UtilityHandler.ToStringEx(sb));
            dd = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sb));
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                list = DataRowToDMResultModel(dd);
            }
            return list;
        }
        /// <summary>
        /// Maps each dm_result row to its sheet number and branch; other columns are not selected.
        /// </summary>
        public List<dm_resultResult> DataRowToDMResultModel(DataTable dts)
        {
            List<dm_resultResult> list = new List<dm_resultResult>();
            dm_resultResult outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new dm_resultResult();
                outResult.softid = -7;
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.branch_no = UtilityHandler.ToStringEx(item["branch_no"]);
                list.Add(outResult);
            }
            return list;
        }


        /// <summary>
        /// 查询是否存在特价补差单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectTJBCBySup(PosOrderParam param)
        {
            // Checks whether the supplier already has a special-price sheet for the period.
            // bResult true with DATAOK means none was found. bResult false with THEREUPDATE and
            // the highest matching sheet number means one exists.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || (param.softid != -7))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // After the softid check, a blank supplier is rejected before any date conversion or
            // query.
            if (string.IsNullOrWhiteSpace(param.sup_no))
            {
                result.errMsg = "货商为空，请选择对应货商!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" Select MAX(sheet_no) From ic_t_supspec_master ");
            sb.AppendFormat(" Where sup_no ='{0}' And sheet_no <> '' ", SqlValue(param.sup_no));
            // Convert.ToDateTime turns a null beginDate into DateTime.MinValue and throws on
            // unreadable text, so a bad date ends the call with an exception. The format adds a
            // fixed ".000" millisecond part.
            sb.AppendFormat(" And (( '{0}' Between start_date And end_date) ", Convert.ToDateTime(param.beginDate).ToString("yyyy-MM-dd HH:mm:ss.000"));
            // A sheet matches when either the begin or the end of the requested period falls
            // between a stored start_date and end_date.
            sb.AppendFormat(" Or ('{0}' Between start_date And end_date )) ", Convert.ToDateTime(param.endDate).ToString("yyyy-MM-dd HH:mm:ss.000"));

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购查询商户是否存在购销特价补差单 参数sql： " + UtilityHandler.ToStringEx(sb));
            // MAX over no rows yields NULL, which becomes an empty string here and falls into the
            // "not found" branch. Sheets with an empty sheet_no are left out by the query.
            string DataStr = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(sb)));
            if (string.IsNullOrWhiteSpace(DataStr))
            {
                result.bResult = true;
                errorEr = ErrorCode.DATAOK;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "查无此数据";
            }
            else
            {
                // When a sheet is found, bResult stays false, and the message quotes the highest
                // matching sheet number so the user can look it up.
                result.errMsg = "温馨提示：当前特价补差时间段内，当前货商已经存在特价补差单[" + DataStr + "]请确认，避免重复出现补差数据！";
                errorEr = ErrorCode.THEREUPDATE;
                result.sErrCode = ((int)errorEr).ToString();
            }
            return result;
        }
        /// <summary>
        /// 特价补差单查询-母
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectTJBCMaster(PosOrderParam param)
        {
            // Lists special-price sheets with sale_no 'A', joined to supplier data in
            // view_sup_info (flag 'S'). The branch list comes from dbo.fn_get_spec_branch, and
            // DataRowToTJBCModel maps the rows.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || (param.softid != -7))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT a.sheet_no,dbo.fn_get_spec_branch(a.sheet_no) as  branch_str,a.sup_no,a.start_date,a.end_date,a.start_time,a.end_time, ");
            sb.Append(" a.spec_type,a.sour_type,a.oper_id,a.oper_date,a.approve_flag,a.approve_man,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,b.region_no, ");
            sb.Append(" b.sup_type,b.sup_name,b.sup_man,b.sup_addr,b.zip,b.sup_email,b.sup_tel,b.sup_fax,b.sup_acct_back,b.sup_acct_no,b.sup_tax_no, ");
            sb.Append(" b.display_flag,b.check_out_flag,b.check_out_date,b.check_out_day,b.credit_amt,b.sale_man ,a.cm_flag, ");
            sb.Append(" dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,'') as sheet_status ,a.approve_date, ");
            sb.Append(" case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sheet_no = a.sheet_no )  > 0 then '已打印' else '' end as print_flag, ");
            sb.Append(" a.account_flag,a.settle_flag ");
            sb.Append(" FROM ic_t_supspec_master a,view_sup_info b    ");
            sb.Append(" WHERE a.sup_no = b.supcust_no AND\tb.supcust_flag = 'S'  and a.sale_no='A'   ");

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // IN with one quoted value is an equality test. "S1,S2" is compared as one string,
                // not split into two suppliers.
                sb.AppendFormat(" and b.supcust_no in('{0}')", SqlValue(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sb.AppendFormat(@"   AND ISNULL(a.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.account_flag))//自动进账标识
            {
                // As with the supplier, IN holds a single literal, so only one account_flag value
                // can be asked for per call.
                sb.AppendFormat(" and a.account_flag in ('{0}')", SqlValue(param.account_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.settle_flag)) //行财结标识
            {
                sb.AppendFormat(" and a.settle_flag in ('{0}')", SqlValue(param.settle_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and a.sheet_no='{0}'", SqlValue(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and a.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and a.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }
            // This query and SelectLYTJBCMaster sort by oper_date; the other master queries add no
            // ORDER BY, so their row order is whatever the database returns.
            sb.Append(" order by a.[oper_date] ");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购购销特价补差单查询主表 参数sql： " + UtilityHandler.ToStringEx(sb));
            dd = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sb));
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToTJBCModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps special-price masters. The computed branch_str goes into branch_no. spec_type,
        /// sour_type, cm_flag, the status text and the print marker are copied, along with dates
        /// parsed only when present. The selected settle_flag and supplier contact columns are not
        /// copied.
        /// </summary>
        public List<ic_t_supspec_masterResultcs> DataRowToTJBCModel(DataTable dts)
        {
            List<ic_t_supspec_masterResultcs> list = new List<ic_t_supspec_masterResultcs>();
            ic_t_supspec_masterResultcs outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new ic_t_supspec_masterResultcs();
                outResult.softid = -7;
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.branch_no = UtilityHandler.ToStringEx(item["branch_str"]);
                outResult.sup_no = UtilityHandler.ToStringEx(item["sup_no"]);
                outResult.sup_name = UtilityHandler.ToStringEx(item["sup_name"]);
                if (item["start_date"] != null && UtilityHandler.ToStringEx(item["start_date"]) != "")
                {
                    outResult.start_date = DateTime.Parse(UtilityHandler.ToStringEx(item["start_date"]));
                }
                if (item["end_date"] != null && UtilityHandler.ToStringEx(item["end_date"]) != "")
                {
                    outResult.end_date = DateTime.Parse(UtilityHandler.ToStringEx(item["end_date"]));
                }
                outResult.start_time = UtilityHandler.ToStringEx(item["start_time"]);
                outResult.end_time = UtilityHandler.ToStringEx(item["end_time"]);
                outResult.oper_id = UtilityHandler.ToStringEx(item["oper_id"]);
                if (item["oper_date"] != null && UtilityHandler.ToStringEx(item["oper_date"]) != "")
                {
                    outResult.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(item["oper_date"]));
                }
                if (item["approve_date"] != null && UtilityHandler.ToStringEx(item["approve_date"]) != "")
                {
                    outResult.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(item["approve_date"]));
                }
                outResult.approve_man = UtilityHandler.ToStringEx(item["approve_man"]);
                outResult.approve_flag = UtilityHandler.ToStringEx(item["approve_flag"]);
                outResult.spec_type = UtilityHandler.ToStringEx(item["spec_type"]);
                outResult.sour_type = UtilityHandler.ToStringEx(item["sour_type"]);
                outResult.other1 = UtilityHandler.ToStringEx(item["other1"]);
                outResult.other2 = UtilityHandler.ToStringEx(item["other2"]);
                outResult.other3 = UtilityHandler.ToStringEx(item["other3"]);
                outResult.cm_flag = UtilityHandler.ToStringEx(item["cm_flag"]);
                outResult.sheet_status = UtilityHandler.ToStringEx(item["sheet_status"]);
                outResult.print_flag = UtilityHandler.ToStringEx(item["print_flag"]);
                outResult.account_flag = UtilityHandler.ToStringEx(item["account_flag"]); 
                
                list.Add(outResult);
            }
            return list;
        }

        /// <summary>
        /// 特价补差单查询-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectTJBCDetail(PosOrderParam param)
        {
            // Returns the lines of one special-price sheet. Prices are multiplied by unit_factor
            // and the quantity divided by it, so the client sees pack-level values.
            // ToTJBCDetalModel maps the rows.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // For example, spec_prc 1.5 with unit_factor 12 gives max_spec_prc 18, and spec_qty 24
            // gives max_spec_qty 2. The division is integer or decimal depending on the column
            // types.
            sb.Append(" select a.flow_id,a.sheet_no,a.item_no,  a.barcode, a.in_sheet, a.unit_factor,a.spec_prc * a.unit_factor as max_spec_prc,a.spec_qty / a.unit_factor as max_spec_qty, ");
            sb.Append(" a.salespec_price * a.unit_factor as max_salespec_price,a.sour_prc * a.unit_factor as max_sour_prc,a.spec_prc,a.spec_qty,a.salespec_price,a.sour_prc,a.other1,a.other2,a.other3, ");
            sb.Append(" a.num1,a.num2,a.num3,a.spec_price,a.price,b.item_barcode,b.item_subno,b.item_name,b.item_subname, b.item_size, b.item_unit_no as  unit_no  ");
            sb.Append(" FROM ic_t_supspec_detail a,view_item_info b    ");
            // Lines whose item is missing from view_item_info are dropped by the item_no equality.
            sb.AppendFormat(" WHERE a.item_no = b.item_no  and a.sheet_no='{0}' ", SqlValue(param.sheetNo));


            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购购销特价补差单查询明细表 参数sql： " + UtilityHandler.ToStringEx(sb));
            dd = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sb));
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToTJBCDetalModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// The pack-level max_* columns fill the plainly named properties spec_qty, spec_prc,
        /// salespec_price and sour_prc. A client reading spec_prc from this result gets the pack
        /// price, not the stored unit price. spec_price and price are copied unscaled.
        /// </summary>
        public List<ic_t_supspec_detailResult> ToTJBCDetalModel(DataTable dts)
        {
            List<ic_t_supspec_detailResult> list = new List<ic_t_supspec_detailResult>();
            ic_t_supspec_detailResult outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new ic_t_supspec_detailResult();
                outResult.softid = -7;
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.item_no = UtilityHandler.ToStringEx(item["item_no"]);
                outResult.barcode = item["barcode"].ToString();
                outResult.item_subno = UtilityHandler.ToStringEx(item["item_subno"]);
                outResult.unit_factor = UtilityHandler.ToDecimalEx(item["unit_factor"]);
                outResult.unit_no = UtilityHandler.ToStringEx(item["unit_no"]);
                outResult.spec_qty = UtilityHandler.ToDecimalEx(item["max_spec_qty"]);
                outResult.spec_prc = UtilityHandler.ToDecimalEx(item["max_spec_prc"]);
                outResult.salespec_price = UtilityHandler.ToDecimalEx(item["max_salespec_price"]);
                outResult.sour_prc = UtilityHandler.ToDecimalEx(item["max_sour_prc"]);
                outResult.spec_price = UtilityHandler.ToDecimalEx(item["spec_price"]);
                outResult.price = UtilityHandler.ToDecimalEx(item["price"]);
                outResult.other1 = UtilityHandler.ToStringEx(item["other1"]);
                outResult.other2 = UtilityHandler.ToStringEx(item["other2"]);
                outResult.other3 = UtilityHandler.ToStringEx(item["other3"]);
                outResult.item_name = UtilityHandler.ToStringEx(item["item_name"]);
                outResult.in_sheet = UtilityHandler.ToStringEx(item["in_sheet"]);
                list.Add(outResult);
            }
            return list;
        }


        /// <summary>
        /// 采购订货单上传（通过采购入库单获取数据）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectCGRKDetail(PosOrderParam param)
        {
            // Lists the receipts of one item from a supplier, as one row per sheet and date, taken
            // from jxc_indata_no where the transaction is trans_no 'A'. in_price is the
            // quantity-weighted average cost. choose_flag starts at '0' on every row.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;
            
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // The average is the total cost over the total quantity per group. Rows of qty 2 with
            // cost 10 and qty 3 with cost 18 give 28 / 5 = 5.6.
            sb.Append(" Select '0' as choose_flag,a.sheet_no as voucher_no,a.jxc_date as oper_date,sum(qty) as in_qty,sum(cost_amt) / sum(qty) as in_price ");
            sb.Append(" From jxc_indata_no a, jxc_t_trans c ");
            sb.Append(" Where a.trans_key = c.trans_key ");
            sb.AppendFormat(" And a.item_no = '{0}' ",SqlValue(param.item_no));
            // sup_no goes into LIKE without wildcards added. Without % it is an exact match, and a
            // % sent by the client widens it.
            sb.AppendFormat(" And a.sup_no Like '{0}' ",SqlValue(param.sup_no));
            // A row matches when its two-character branch prefix occurs anywhere in branchNo, or
            // when branchNo is '*'. With "0102", the prefixes "01", "10" and "02" all match.
            sb.AppendFormat(" And (charindex(left(a.branch_no,2),'{0}') > 0 Or '{0}' = '*') ",SqlValue(param.branchNo));
            sb.Append(" And c.trans_no = 'A' ");
            // The grouping keys, sheet_no and jxc_date, are exposed as voucher_no and oper_date.
            sb.Append(" Group By sheet_no,jxc_date;  ");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购购销特价补差单查询明细表 参数sql： " + UtilityHandler.ToStringEx(sb));
            dd = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sb));
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToCGRKDetalModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps each grouped receipt to GetPiMasterResult, parsing oper_date only when present and
        /// copying the summed quantity and average price.
        /// </summary>
        public List<GetPiMasterResult> ToCGRKDetalModel(DataTable dts)
        {
            List<GetPiMasterResult> list = new List<GetPiMasterResult>();
            GetPiMasterResult outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new GetPiMasterResult();
                outResult.softid = -7;
                outResult.voucher_no = UtilityHandler.ToStringEx(item["voucher_no"]);
                outResult.choose_flag = UtilityHandler.ToStringEx(item["choose_flag"]);
                if (item["oper_date"] != null && UtilityHandler.ToStringEx(item["oper_date"]) != "")
                {
                    outResult.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(item["oper_date"]));
                }
                outResult.in_qty = UtilityHandler.ToDecimalEx(item["in_qty"]);
                outResult.in_price = UtilityHandler.ToDecimalEx(item["in_price"]);
                
                list.Add(outResult);
            }
            return list;
        }

        /// <summary>
        /// 采购判断是否是签的合同商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPactItem(PosOrderParam param)
        {
            // Checks whether the item is covered by a joint contract with the supplier at the
            // branch. A contract found gives bResult true and DATAOK. Otherwise the item is looked
            // up to build the message, and the call ends with bResult false and THEREUPDATE.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || (param.softid != -7))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(" Select  max(sale_no) From rp_pact a , rp_pactitem b  ");
            // Only contracts with pact_status '0' or '1' whose branch_jg equals branchNo exactly
            // are considered.
            sb.AppendFormat(" Where a.pact_no =b.pact_no  And a.branch_jg ='{0}' And a.pact_status In ( '0' , '1' )  ", SqlValue(param.branchNo));
            // The contract item must start on or before the begin date and end strictly after the
            // end date, and the contract itself must start on or before the begin date. Null or
            // unreadable dates behave as in SelectTJBCBySup.
            sb.AppendFormat(" And  b.start_date <= '{0}'   ", Convert.ToDateTime(param.beginDate).ToString("yyyy-MM-dd HH:mm:ss.000"));
            sb.AppendFormat(" And b.end_date >'{0}'   ", Convert.ToDateTime(param.endDate).ToString("yyyy-MM-dd HH:mm:ss.000"));
            sb.AppendFormat(" And a.start_date <= '{0}'   ", Convert.ToDateTime(param.beginDate).ToString("yyyy-MM-dd HH:mm:ss.000"));
            sb.AppendFormat(" And b.item_no in('{0}')   ", SqlValue(param.item_no));
            sb.AppendFormat(" And a.sup_no in('{0}')   ", SqlValue(param.sup_no));

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购判断是否是签的合同商品 参数sql： " + UtilityHandler.ToStringEx(sb));
            // MAX(sale_no) over no matching rows is NULL, which becomes empty text and leads to
            // the refusal branch.
            string DataStr = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(sb)));
            if(!string.IsNullOrWhiteSpace(DataStr))
            {
                // A non-empty sale_no means a contract exists. The call succeeds, although the
                // message text reused here says no data was found.
                result.bResult = true;
                errorEr = ErrorCode.DATAOK;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "查无此数据";
            }
            else
            {
                // When the item cannot be found, the call returns with bResult false, THEREUPDATE
                // and a message naming the item id.
                bi_t_item_infoResult goodsModel = new BizGoods().GetInfo(param.item_no);
                if (goodsModel == null || goodsModel.item_subno == null)
                {
                    result.errMsg = "商品ID:" + param.item_no + " 不存在!";
                    errorEr = ErrorCode.THEREUPDATE;
                    result.sErrCode = ((int)errorEr).ToString();
                    return result;
                }
                // The item exists but has no contract, so the refusal message names the item and
                // its sub-number; bResult stays false.
                result.errMsg = "商品: " + goodsModel.item_name + "(" + goodsModel.item_subno + ")与当前货商未签订联营合同，不允许与此供应商有业务往来!";
                errorEr = ErrorCode.THEREUPDATE;
                result.sErrCode = ((int)errorEr).ToString();
            }
            return result;
        }

        /// <summary>
        /// 联营特价补差单查询-母
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectLYTJBCMaster(PosOrderParam param)
        {
            // Same query as SelectTJBCMaster except that it lists sheets with sale_no 'C' and
            // leaves out spec_type and sour_type. The rows are ordered by oper_date.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || (param.softid != -7))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT a.sheet_no,dbo.fn_get_spec_branch(a.sheet_no) as  branch_str,a.sup_no,a.start_date,a.end_date,a.start_time,a.end_time, ");
            sb.Append(" a.oper_id,a.oper_date,a.approve_flag,a.approve_man,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,b.region_no, ");
            sb.Append(" b.sup_type,b.sup_name,b.sup_man,b.sup_addr,b.zip,b.sup_email,b.sup_tel,b.sup_fax,b.sup_acct_back,b.sup_acct_no,b.sup_tax_no, ");
            sb.Append(" b.display_flag,b.check_out_flag,b.check_out_date,b.check_out_day,b.credit_amt,b.sale_man ,a.cm_flag, ");
            sb.Append(" dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,'') as sheet_status ,a.approve_date, ");
            sb.Append(" case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sheet_no = a.sheet_no )  > 0 then '已打印' else '' end as print_flag, ");
            sb.Append(" a.account_flag,a.settle_flag ");
            sb.Append(" FROM ic_t_supspec_master a,view_sup_info b    ");
            sb.Append(" WHERE a.sup_no = b.supcust_no AND\tb.supcust_flag = 'S' and a.sale_no='C'   ");

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // The supplier filter is a single-value IN, as in SelectTJBCMaster.
                sb.AppendFormat(" and b.supcust_no in('{0}')", SqlValue(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sb.AppendFormat(@"   AND ISNULL(a.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.account_flag))//自动进账标识
            {
                sb.AppendFormat(" and a.account_flag in ('{0}')", SqlValue(param.account_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.settle_flag)) //行财结标识
            {
                sb.AppendFormat(" and a.settle_flag in ('{0}')", SqlValue(param.settle_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and a.sheet_no='{0}'", SqlValue(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and a.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and a.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }
            sb.Append(" order by a.[oper_date] ");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购-联营特价补差单查询主表 参数sql： " + UtilityHandler.ToStringEx(sb));
            dd = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sb));
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                // DataRowToLYTJBCModel produces the same ic_t_supspec_masterResultcs type as the
                // sale_no 'A' list, so clients can read both lists the same way.
                result.oResult = JsonHelp.ToString(DataRowToLYTJBCModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Same mapping as DataRowToTJBCModel, minus spec_type and sour_type, which this query does
        /// not select.
        /// </summary>
        public List<ic_t_supspec_masterResultcs> DataRowToLYTJBCModel(DataTable dts)
        {
            List<ic_t_supspec_masterResultcs> list = new List<ic_t_supspec_masterResultcs>();
            ic_t_supspec_masterResultcs outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new ic_t_supspec_masterResultcs();
                outResult.softid = -7;
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.branch_no = UtilityHandler.ToStringEx(item["branch_str"]);
                outResult.sup_no = UtilityHandler.ToStringEx(item["sup_no"]);
                outResult.sup_name = UtilityHandler.ToStringEx(item["sup_name"]);
                if (item["start_date"] != null && UtilityHandler.ToStringEx(item["start_date"]) != "")
                {
                    outResult.start_date = DateTime.Parse(UtilityHandler.ToStringEx(item["start_date"]));
                }
                if (item["end_date"] != null && UtilityHandler.ToStringEx(item["end_date"]) != "")
                {
                    outResult.end_date = DateTime.Parse(UtilityHandler.ToStringEx(item["end_date"]));
                }
                outResult.start_time = UtilityHandler.ToStringEx(item["start_time"]);
                outResult.end_time = UtilityHandler.ToStringEx(item["end_time"]);
                outResult.oper_id = UtilityHandler.ToStringEx(item["oper_id"]);
                if (item["oper_date"] != null && UtilityHandler.ToStringEx(item["oper_date"]) != "")
                {
                    outResult.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(item["oper_date"]));
                }
                if (item["approve_date"] != null && UtilityHandler.ToStringEx(item["approve_date"]) != "")
                {
                    outResult.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(item["approve_date"]));
                }
                outResult.approve_man = UtilityHandler.ToStringEx(item["approve_man"]);
                outResult.approve_flag = UtilityHandler.ToStringEx(item["approve_flag"]);
                outResult.other1 = UtilityHandler.ToStringEx(item["other1"]);
                outResult.other2 = UtilityHandler.ToStringEx(item["other2"]);
                outResult.other3 = UtilityHandler.ToStringEx(item["other3"]);
                outResult.cm_flag = UtilityHandler.ToStringEx(item["cm_flag"]);
                outResult.sheet_status = UtilityHandler.ToStringEx(item["sheet_status"]);
                outResult.print_flag = UtilityHandler.ToStringEx(item["print_flag"]);
                outResult.account_flag = UtilityHandler.ToStringEx(item["account_flag"]); 
                list.Add(outResult);
            }
            return list;
        }

        /// <summary>
        /// 联营特价补差单查询-明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectLYTJBCDetail(PosOrderParam param)
        {
            // Returns the lines of one joint special-price sheet. Unlike SelectTJBCDetail, the
            // values are passed as stored, without pack scaling, and the item's price and sale_no
            // are also selected.
            Result result = new Result();
            DataTable dd = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // spec_prc and spec_qty are the stored unit-level values; no multiplication or
            // division by unit_factor takes place here.
            sb.Append(" select a.in_sheet,a.flow_id,a.sheet_no,a.item_no,a.barcode, a.unit_factor,a.spec_prc,a.spec_qty,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3, ");
            sb.Append(" a.salespec_price,a.sour_prc,b.item_subno,b.item_name,b.item_subname,b.item_unit_no as unit_no, ");
            sb.Append(" b.item_size,b.item_price,b.item_sup_no, b.item_sale_no,b.item_ly_kl,a.spec_price  ");
            sb.Append(" FROM ic_t_supspec_detail a,view_item_info b   ");
            // As in the other detail queries, a blank sheetNo compares with '' and a line without
            // an item in view_item_info is dropped.
            sb.AppendFormat(" WHERE a.item_no = b.item_no  and a.sheet_no='{0}' ", SqlValue(param.sheetNo));


            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购-联营特价补差单查询明细表 参数sql： " + UtilityHandler.ToStringEx(sb));
            dd = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(sb));
            if (dd != null && dd.Rows != null && dd.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToLYTJBCDetalModel(dd));
            }
            else
            {
                errorEr = ErrorCode.DATANOTEXIST;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Fills the same ic_t_supspec_detailResult as ToTJBCDetalModel, but with unscaled spec_qty
        /// and spec_prc plus num1. sour_prc and price are not set, so the client must not read both
        /// detail kinds as the same units.
        /// </summary>
        public List<ic_t_supspec_detailResult> ToLYTJBCDetalModel(DataTable dts)
        {
            List<ic_t_supspec_detailResult> list = new List<ic_t_supspec_detailResult>();
            ic_t_supspec_detailResult outResult = null;
            foreach (DataRow item in dts.Rows)
            {
                outResult = new ic_t_supspec_detailResult();
                outResult.softid = -7;
                outResult.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                outResult.item_no = UtilityHandler.ToStringEx(item["item_no"]);
                outResult.barcode = item["barcode"].ToString();
                outResult.item_subno = UtilityHandler.ToStringEx(item["item_subno"]);
                outResult.unit_factor = UtilityHandler.ToDecimalEx(item["unit_factor"]);
                outResult.unit_no = UtilityHandler.ToStringEx(item["unit_no"]);
                outResult.spec_qty = UtilityHandler.ToDecimalEx(item["spec_qty"]);
                outResult.spec_prc = UtilityHandler.ToDecimalEx(item["spec_prc"]);
                outResult.num1 = UtilityHandler.ToDecimalEx(item["num1"]);
                outResult.salespec_price = UtilityHandler.ToDecimalEx(item["salespec_price"]);
                outResult.spec_price = UtilityHandler.ToDecimalEx(item["spec_price"]);
                outResult.other1 = UtilityHandler.ToStringEx(item["other1"]);
                outResult.other2 = UtilityHandler.ToStringEx(item["other2"]);
                outResult.other3 = UtilityHandler.ToStringEx(item["other3"]);
                outResult.item_name = UtilityHandler.ToStringEx(item["item_name"]);
                outResult.in_sheet = UtilityHandler.ToStringEx(item["in_sheet"]);
                list.Add(outResult);
            }
            return list;
        }
    }
}
