/*
 * Answers the mobile client's purchasing queries against the store database. Each public Select
 * method first checks that the request carries a softid of exactly -5. It then builds a SQL text
 * from a fixed query plus one AND clause per non-blank parameter, passing every value through
 * SqlValue, logs that text, runs it through DbHelperSQL and turns the rows into result models.
 * JsonHelp serializes those models into Result.oResult. Master and detail methods come in pairs,
 * and each detail query is keyed only by the sheet number the caller takes from a master row. The
 * three MasterAndDetail methods run no insert or update of their own: they reprice uploaded lines
 * through the Pr_GetTransPrice procedure and return the recomputed sheets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// Overrides the query and upload members of ICaiGouGuanLi. In most query methods bResult stays
    /// false only when the softid guard rejects the request, and becomes true once the SQL has run,
    /// whether or not rows came back. An empty answer is marked through sErrCode ErrorCode5001, and
    /// oResult is left unset.
    /// </summary>
    public class BizCaiGouGuanLi : ICaiGouGuanLi
    {
        /// <summary>
        /// Holds the error code chosen by whichever method last hit an empty or conflicting result.
        /// Each method writes it and at once copies its integer value into Result.sErrCode. No
        /// method here reads it afterwards, so its value means nothing between calls.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(string value)
        {
            // Doubles every single quote, so O'Neil becomes O''Neil and stays inside the quoted
            // SQL literal it is formatted into. A null value comes back as null, and AppendFormat
            // renders a null argument as an empty string, so an absent value ends up compared
            // against ''. Percent and underscore pass through unchanged and still act as wildcards
            // wherever the value lands in a LIKE pattern.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        ///     采购计划单查询主单
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result SelectJhMaster(PosOrderParam param)
        {
            // Lists purchase plan masters. After the softid guard, each non-blank parameter adds
            // one AND condition. The table is converted by the generic DataTableChangeList and
            // serialized, and the SQL text, values included, is logged before it runs.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            // A null param and any softid other than -5 both stop here, with bResult still false
            // and no SQL run. The same guard opens every query method in this class.
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // Only plan sheets whose trans_no is 'JT' are read. Each optional filter below is
            // appended after this fixed WHERE and is skipped when its parameter is null, empty or
            // whitespace.
            sbSql.Append(
              " SELECT a.sheet_no,a.branch_no,a.deal_man,a.trans_no,a.oper_id,a.oper_Date,a.approve_flag,a.approve_man,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,a.cm_branch  "
            + " FROM cg_t_plan_master a "
            + " WHERE a.trans_no = 'JT'  ");

            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // ISNULL treats a missing approve_flag as '0', so asking for '0' also returns
                // sheets that were never given a flag.
                sbSql.AppendFormat("  AND ISNULL(a.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // Only the first two characters of branch_no are compared, against the whole
                // branchNo or against '*'. With branchNo "01", branch_no "0105" matches. With
                // branchNo "0105", no branch can match, because left(...,2) is never four
                // characters long; only rows whose two-character prefix equals '*' come back.
                sbSql.AppendFormat(" And  left(a.branch_no,2) in ('{0}','*')", SqlValue(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // Unlike the other master queries, the sheet number is matched as a substring
                // here, so a fragment such as 0012 finds every plan sheet whose number contains
                // it.
                sbSql.AppendFormat(" and a.sheet_no like '%{0}%'", SqlValue(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and a.oper_id='{0}'", SqlValue(param.oper_id));
            }
            // The end date is applied only inside this block, so an endDate sent without a
            // beginDate is ignored. Both dates go in as quoted text and SQL Server converts them
            // when comparing with oper_date, so they must be in a format the server can read.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and a.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and a.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购计划单查询主表 参数sql： " + sbSql.ToString());
            // QueryTable returns the whole result as one DataTable. The check below treats a null
            // table and a table with no rows alike.
            dt = DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The plan queries hand the table to the generic DataTableChangeList converter,
                // while the other sheet types use the hand-written mapping methods of this class.
                List<cg_t_plan_master> masters = JsonHelp.DataTableChangeList<cg_t_plan_master>(dt);
                r.oResult = JsonHelp.ToString(masters);
            }
            else
            {
                // No rows is not a failure. sErrCode becomes ErrorCode5001 and bResult still ends
                // true, so callers must test sErrCode, or the absence of oResult, to tell an empty
                // answer from data.
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// 采购计划单查询明细单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectJhDetail(PosOrderParam param)
        {
            // Returns the lines of one plan sheet together with item details from view_item_info.
            // Besides softid, only sheetNo is read from param.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // plan_qty is divided by unit_factor and cast to four decimals only when approve_flag
            // is '1'. For example, 24 with a unit_factor of 12 comes back as 2.0000 on such a
            // sheet and as 24 otherwise. The inner join keeps only lines of 'JT' sheets, and the
            // comma join to view_item_info, tied by the WHERE below, drops lines whose item is
            // absent from that view.
            sbSql.Append(
                "SELECT a.flow_id,a.sheet_no,a.item_no, case approve_flag when '1' then cast((a.plan_qty/a.unit_factor) as numeric(18,4))  else a.plan_qty  end as plan_qty,a.other1,a.num1,a.num2,a.num3,a.unit_no,a.unit_factor,a.barcode,a.sup_no,a.price,"
                + "b.item_subno,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname, b.item_size, b.item_barcode,a.color_no,a.cm_no "
                + " FROM cg_t_plan_detail a inner join cg_t_plan_master t on t.trans_no = 'JT' and t.sheet_no=a.sheet_no, view_item_info b ");
            // sheetNo is applied unconditionally. When it is null, the literal becomes '' and only
            // lines with an empty sheet number could match.
            sbSql.AppendFormat(" WHERE a.item_no = b.item_no  and a.sheet_no = '{0}' ", SqlValue(param.sheetNo));
            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购计划单查询明细表 参数sql： " + sbSql.ToString());
            dt = DbHelperSQL.QueryTable(sbSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<cg_t_plan_detail> details = JsonHelp.DataTableChangeList<cg_t_plan_detail>(dt);
                r.oResult = JsonHelp.ToString(details);
            }
            else
            {
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }


        /// <summary>
        ///     采购订货单查询主单 
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result SelectPoMaster(PosOrderParam param)
        {
            // Lists purchase orders and maps them through DataRowToPoModel. A chosen sheet's lines
            // are then fetched by SelectPoDetail with the same sheet number.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // Orders come from co_t_order_main rows with trans_no 'P'. The NOT EXISTS drops an
            // order only when its order_status is '2' and some ic_t_inout_store_master row names
            // its sheet number as voucher_no. Orders in any other status are returned even if such
            // a row exists.
            sbSql.Append(
              " SELECT sheet_no,branch_no,sup_no,total_amount,approve_flag,oper_id,order_man,oper_date,valid_date,T1.other1,approve_date,T1.order_status,del_flag "
            + " FROM co_t_order_main T1 "
            + " WHERE T1.trans_no = 'P'  "
            + " AND NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T1.sheet_no=T5.voucher_no and T1.order_status='2') ");

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // The supplier number is an exact match.
                sbSql.AppendFormat(" and T1.sup_no='{0}'", SqlValue(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sbSql.AppendFormat("   AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string t_branch_no = param.branchNo;
                // branch_no is matched as a prefix, so "01" returns 0101, 0102 and every other
                // branch starting with 01. Unlike the plan query, there is no '*' alternative
                // here.
                sbSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlValue(t_branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // Here and in the receipt, return and plan masters the sheet number must match
                // exactly, not as the substring the plan-sheet query uses.
                sbSql.AppendFormat(" and T1.sheet_no='{0}'", SqlValue(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and T1.oper_id='{0}'", SqlValue(param.oper_id));
            }
            // As in the plan query, endDate only counts when beginDate is also given, and both are
            // compared as text converted by the server.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购订货查询主表 参数sql： " + sbSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(sbSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // DataRowToPoModel renames columns to the mobile field names: total_amount becomes
                // sheet_amt, order_man becomes deal_man, order_status becomes order_flag and
                // other1 becomes m_memo.
                r.oResult = JsonHelp.ToString(DataRowToPoModel(dt));
            }
            else
            {
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// Builds one po_masterResult per row, in table order, and stamps each with softid -5, the
        /// value the callers must send. Columns are read by name, so the table needs every column
        /// read here, as the SelectPoMaster query provides. A missing column makes the DataRow
        /// indexer throw.
        /// </summary>
        public List<po_masterResult> DataRowToPoModel(DataTable dts)
        {
            List<po_masterResult> masters = new List<po_masterResult>();
            po_masterResult master = null;
            foreach (DataRow dr in dts.Rows)
            {
                master = new po_masterResult();
                master.softid = -5;
                master.sheet_no = dr["sheet_no"].ToStringEx();
                master.branch_no = dr["branch_no"].ToStringEx();
                master.sheet_amt = dr["total_amount"].ToDecimalEx();
                master.oper_id = dr["oper_id"].ToStringEx();
                master.deal_man = dr["order_man"].ToStringEx();
                master.sup_no = dr["sup_no"].ToStringEx();
                // A date is parsed only when its text form is not empty; otherwise the model keeps
                // its default value. DateTime.Parse reads the text with the current culture, so
                // the date text must be readable under that culture.
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    master.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    master.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                master.approve_flag = dr["approve_flag"].ToStringEx();
                master.order_flag = dr["order_status"].ToStringEx();
                master.m_memo = dr["other1"].ToStringEx();
                master.del_flag = dr["del_flag"].ToStringEx();
                masters.Add(master);
            }
            return masters;
        }

        /// <summary>
        /// 采购订货查询明细单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPoDetail(PosOrderParam param)
        {
            // Returns the lines of one order sheet. Each line is resolved to an item number
            // through the unit table and converted by ToPoDetalModel.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // The inner query resolves each line through bi_t_item_unit, matching the unit row by
            // item_no or by memo at the same unit_factor. memo becomes that row's item_no when its
            // memo is '基本单位' and keeps the memo otherwise. The outer query prefixes the value with
            // 'S' for the returned memo, but joins bi_t_item_info on the unprefixed value to get
            // item_subno. order_qnty and real_qty are divided by unit_factor on sheets whose
            // approve_flag is '1': 36 at a factor of 12 becomes 3.0000.
            sbSql.Append(
              " select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.unit_no,aa.unit_factor,aa.barcode,"
            + "order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,cm_no,color_no,aa.source_price ,aa.real_nprice,aa.sub_namt,aa.tax_rate,aa.tax_amt "
            + " from ("
            + " SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,"
            + " unit_no,a.unit_factor,a.discount,in_price,case approve_flag when '1' then   cast((real_qty/a.unit_factor) as numeric(18,4))  else real_qty  end as real_qty,sub_amount,c.valid_date,a.other1,a.barcode,"
            + " case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as order_qnty,a.cm_no,a.color_no,a.source_price ,a.real_nprice,a.sub_namt,a.tax_rate,a.tax_amt "
            + " FROM co_t_order_child a left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor ");
            // The sheet filter sits inside the derived table, before the item join. The join to
            // co_t_order_main supplies valid_date. The closing parenthesis and the alias aa come
            // from the next Append, so these appends must stay in this order.
            sbSql.AppendFormat(" left join co_t_order_main c on a.sheet_no=c.sheet_no  WHERE a.sheet_no='{0}' ", SqlValue(param.sheetNo));
            sbSql.Append(
              ") aa left join bi_t_item_info c on c.item_no=aa.memo"
            );
            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购订货查询明细表 参数sql： " + sbSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(sbSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                r.oResult = JsonHelp.ToString(ToPoDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// Maps each order line to po_detailResult. The 'S'-prefixed memo becomes item_id,
        /// item_subno becomes input_bar, and unit_factor fills both max_pack and curr_pack.
        /// order_qnty goes to sub_qty and real_qty to so_qty, both already converted by the SQL on
        /// approved sheets. in_price becomes real_prc and source_price becomes org_prc.
        /// </summary>
        public List<po_detailResult> ToPoDetalModel(DataTable dts)
        {
            List<po_detailResult> details = new List<po_detailResult>();
            po_detailResult detail = null;
            foreach (DataRow dr in dts.Rows)
            {
                detail = new po_detailResult();
                detail.softid = -5;
                detail.sheet_no = dr["sheet_no"].ToStringEx();
                detail.sheet_sort = dr["sheet_sort"].ToIntEx();
                detail.item_id = dr["memo"].ToStringEx();
                // barcode uses plain ToString, which turns DBNull into an empty string; the
                // neighbouring columns go through ToStringEx.
                detail.barcode = dr["barcode"].ToString();
                detail.input_bar = dr["item_subno"].ToStringEx();
                detail.max_pack = dr["unit_factor"].ToDecimalEx();
                detail.unit_no = dr["unit_no"].ToStringEx();
                detail.sub_qty = dr["order_qnty"].ToDecimalEx();
                detail.real_prc = dr["in_price"].ToDecimalEx();
                detail.org_prc = dr["source_price"].ToDecimalEx();
                detail.zk_rate = dr["discount"].ToDecimalEx();
                detail.sub_amt = dr["sub_amount"].ToDecimalEx();
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    detail.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                detail.m_memo = dr["other1"].ToStringEx();
                detail.so_qty = dr["real_qty"].ToDecimalEx();
                detail.curr_pack = dr["unit_factor"].ToDecimalEx();
                detail.cm_no = dr["cm_no"].ToStringEx();
                detail.color_no = dr["color_no"].ToStringEx();
                detail.real_nprice = dr["real_nprice"].ToDecimalEx();
                detail.sub_namt = dr["sub_namt"].ToDecimalEx();
                detail.tax_rate = dr["tax_rate"].ToDecimalEx();
                detail.tax_amt = dr["tax_amt"].ToDecimalEx();
                details.Add(detail);
            }
            return details;
        }
        /// <summary>
        ///     验收单查询主单
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result SelectPiMaster(PosOrderParam param)
        {
            // Lists purchase receipt sheets with the same optional filters as the order query,
            // mapped through DataRowToPiModel.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // Receipts are inout masters with trans_no 'A' and del_flag '0'. The NOT EXISTS
            // removes any receipt whose sheet number appears as voucher_no on another inout master
            // of any trans_no. Unlike the order query, no status column is checked.
            sbSql.Append(
              " SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date,del_flag "
            + " FROM ic_t_inout_store_master T1 "
            + " WHERE T1.trans_no = 'A'   and del_flag='0' "
            + " AND NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE  T1.sheet_no=T5.voucher_no) ");

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // param.sup_no is tested against supcust_no, the counterpart column of the inout
                // masters.
                sbSql.AppendFormat(" and T1.supcust_no='{0}'", SqlValue(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sbSql.AppendFormat("   AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string t_branch_no = param.branchNo;
                sbSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlValue(t_branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and T1.sheet_no='{0}'", SqlValue(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and T1.oper_id='{0}'", SqlValue(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购入库查询主单 参数sql： " + sbSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(sbSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {

                r.oResult = JsonHelp.ToString(DataRowToPiModel(dt));
            }
            else
            {
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// Follows the pattern of DataRowToPoModel. supcust_no is mapped to sup_no, other2 rather
        /// than other1 fills m_memo, and voucher_no and pay_date are carried through. The query
        /// also selects inout_amount, but total_amount is what fills sheet_amt.
        /// </summary>
        public List<pi_masterResult> DataRowToPiModel(DataTable dts)
        {
            List<pi_masterResult> masters = new List<pi_masterResult>();
            pi_masterResult master = null;
            foreach (DataRow dr in dts.Rows)
            {
                master = new pi_masterResult();
                master.softid = -5;
                master.sheet_no = dr["sheet_no"].ToStringEx();
                master.branch_no = dr["branch_no"].ToStringEx();
                master.sheet_amt = dr["total_amount"].ToDecimalEx();
                master.oper_id = dr["oper_id"].ToStringEx();
                master.sup_no = dr["supcust_no"].ToStringEx();
                master.deal_man = dr["deal_man"].ToStringEx();
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    master.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    master.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                if (dr["pay_date"] != null && dr["pay_date"].ToStringEx() != "")
                {
                    master.pay_date = DateTime.Parse(dr["pay_date"].ToStringEx());
                }
                master.voucher_no = dr["voucher_no"].ToStringEx();
                master.approve_flag = dr["approve_flag"].ToStringEx();
                master.m_memo = dr["other2"].ToStringEx();
                master.del_flag = dr["del_flag"].ToStringEx();
                masters.Add(master);
            }
            return masters;
        }

        /// <summary>
        /// 采购入库查询明细单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPiDetail(PosOrderParam param)
        {
            // Returns the lines of one receipt sheet with their item resolution, unit conversion
            // and derived cost and original amounts.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // sale_qnty and ret_qnty are in_qty and ret_qnty divided by unit_factor when
            // approve_flag is '1'. cost_amt and org_amt are computed from the converted sale_qnty:
            // with in_qty 24, unit_factor 12 and source_price 5 on an approved sheet, sale_qnty is
            // 2.0000 and org_amt is 10.0000. The inner join limits lines to 'A' sheets, and the
            // unit and item joins follow the order-detail pattern, including the 'S' prefix on
            // memo.
            sbSql.Append(
                  " SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,"
                + "aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno ,cost_price,"
                + "cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,cm_no,color_no,aa.real_nprice,aa.sub_namt,aa.tax,aa.tax_amt "
                + "from("
                + " SELECT a.sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,"
                + " barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price,"
                + " case approve_flag when '1' then cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price,valid_price, "
                + " case approve_flag when '1' then cast((ret_qnty/a.unit_factor) as numeric(18,4))  else ret_qnty  end as ret_qnty,sub_amount,a.cm_no,a.color_no,a.real_nprice,a.sub_namt,a.tax,a.tax_amt "
                + " FROM ic_t_inout_store_detail a inner join ic_t_inout_store_master t on t.trans_no = 'A' and t.sheet_no=a.sheet_no left join  bi_t_item_unit b  on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor ");
            // A null sheetNo becomes '' here, as in the other detail queries. The following Append
            // closes the derived table as aa.
            sbSql.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlValue(param.sheetNo));
            sbSql.Append(
                 " ) aa left join bi_t_item_info c on c.item_no=aa.memo"
            );
            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购入库查询明细 参数sql： " + sbSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(sbSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                r.oResult = JsonHelp.ToString(ToPiDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// sale_qnty goes to sub_qty and ret_qnty to in_qty, so the model's in_qty holds the
        /// ret_qnty column. valid_price becomes real_prc, source_price becomes org_prc and
        /// voucher_sheet_sort becomes voucher_sort. cost_price and cost_amt fill cost_prc and
        /// cost_amt.
        /// </summary>
        public List<pi_detailResult> ToPiDetalModel(DataTable dts)
        {
            List<pi_detailResult> details = new List<pi_detailResult>();
            pi_detailResult detail = null;
            foreach (DataRow dr in dts.Rows)
            {
                detail = new pi_detailResult();
                detail.softid = -5;
                detail.sheet_no = dr["sheet_no"].ToStringEx();
                detail.sheet_sort = dr["sheet_sort"].ToIntEx();
                detail.item_id = dr["memo"].ToStringEx();
                detail.barcode = dr["barcode"].ToString();
                detail.input_bar = dr["item_subno"].ToStringEx();
                detail.max_pack = dr["unit_factor"].ToDecimalEx();
                detail.unit_no = dr["unit_no"].ToStringEx();
                detail.sub_qty = dr["sale_qnty"].ToDecimalEx();
                detail.real_prc = dr["valid_price"].ToDecimalEx();
                detail.zk_rate = dr["discount"].ToDecimalEx();
                detail.sub_amt = dr["sub_amount"].ToDecimalEx();
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    detail.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                detail.m_memo = dr["other1"].ToStringEx();
                detail.in_qty = dr["ret_qnty"].ToDecimalEx();
                detail.curr_pack = dr["unit_factor"].ToDecimalEx();
                detail.voucher_no = dr["voucher_no"].ToStringEx();
                detail.voucher_sort = dr["voucher_sheet_sort"].ToIntEx();
                detail.org_prc = dr["source_price"].ToDecimalEx();
                detail.org_amt = dr["org_amt"].ToDecimalEx();
                detail.cost_prc = dr["cost_price"].ToDecimalEx();
                detail.cost_amt = dr["cost_amt"].ToDecimalEx();
                detail.cm_no = dr["cm_no"].ToStringEx();
                detail.color_no = dr["color_no"].ToStringEx();
                detail.real_nprice = dr["real_nprice"].ToDecimalEx();
                detail.sub_namt = dr["sub_namt"].ToDecimalEx();
                detail.tax = dr["tax"].ToDecimalEx();
                detail.tax_amt = dr["tax_amt"].ToDecimalEx();
                details.Add(detail);
            }
            return details;
        }
        /// <summary>
        ///     商品退货单查询主单
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result SelectRoMaster(PosOrderParam param)
        {
            // Lists return sheets with the same optional filters as the receipt query, mapped
            // through DataRowToRoModel.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // Returns are inout masters with trans_no 'F'. There is no del_flag filter and no NOT
            // EXISTS, so deleted and referenced return sheets are included; del_flag is passed
            // through for the caller to inspect.
            sbSql.Append(
              " SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date,del_flag "
            + " FROM ic_t_inout_store_master T1 "
            + " WHERE T1.trans_no = 'F'  ");

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                sbSql.AppendFormat(" and T1.supcust_no='{0}'", SqlValue(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sbSql.AppendFormat("   AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string t_branch_no = param.branchNo;
                sbSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlValue(t_branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and T1.sheet_no='{0}'", SqlValue(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and T1.oper_id='{0}'", SqlValue(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 客户退货查询主单 参数sql： " + sbSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(sbSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {

                r.oResult = JsonHelp.ToString(DataRowToRoModel(dt));
            }
            else
            {
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// Matches DataRowToPiModel except that supcust_no lands in cust_no instead of sup_no.
        /// </summary>
        public List<ro_masterResult> DataRowToRoModel(DataTable dts)
        {
            List<ro_masterResult> masters = new List<ro_masterResult>();
            ro_masterResult master = null;
            foreach (DataRow dr in dts.Rows)
            {
                master = new ro_masterResult();
                master.softid = -5;
                master.sheet_no = dr["sheet_no"].ToStringEx();
                master.branch_no = dr["branch_no"].ToStringEx();
                master.sheet_amt = dr["total_amount"].ToDecimalEx();
                master.oper_id = dr["oper_id"].ToStringEx();
                master.cust_no = dr["supcust_no"].ToStringEx();
                master.deal_man = dr["deal_man"].ToStringEx();
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    master.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    master.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                if (dr["pay_date"] != null && dr["pay_date"].ToStringEx() != "")
                {
                    master.pay_date = DateTime.Parse(dr["pay_date"].ToStringEx());
                }
                master.voucher_no = dr["voucher_no"].ToStringEx();
                master.approve_flag = dr["approve_flag"].ToStringEx();
                master.m_memo = dr["other2"].ToStringEx();
                master.del_flag = dr["del_flag"].ToStringEx();
                masters.Add(master);
            }
            return masters;
        }

        /// <summary>
        /// 客户退货查询明细单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRoDetail(PosOrderParam param)
        {
            // Returns the lines of one return sheet in the receipt-detail layout.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // Same layout as the receipt detail query, restricted to 'F' sheets. ret_qnty is taken
            // as stored and never divided by unit_factor, while in_qty still is on approved
            // sheets. On such a sheet sale_qnty is therefore in pack units while ret_qnty keeps
            // the stored figure.
            sbSql.Append(
                 " SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,"
            + "aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,"
            + "cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,cm_no,color_no,aa.real_nprice,aa.sub_namt,aa.tax,aa.tax_amt   "
            + "from ( "
            + " SELECT a.sheet_no,sheet_sort,a.item_no,case memo  when '基本单位' then b.item_no else memo end  as  memo,"
            + "barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price,"
            + " case approve_flag when '1' then cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price,valid_price,ret_qnty,sub_amount,a.cm_no,a.color_no,a.real_nprice,a.sub_namt,a.tax,a.tax_amt  "
            + " FROM ic_t_inout_store_detail a inner join ic_t_inout_store_master t on t.trans_no = 'F' and t.sheet_no=a.sheet_no left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            sbSql.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlValue(param.sheetNo));
            sbSql.Append(
                   " )aa  left join bi_t_item_info c on c.item_no=aa.memo"
            );
            Log.WriteDebug(typeof(BizCaiGouGuanLi), "客户退货查询明细 参数sql： " + sbSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(sbSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                r.oResult = JsonHelp.ToString(ToRoDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// Uses the same field mapping as ToPiDetalModel. The model's in_qty is the unconverted
        /// ret_qnty from the query above.
        /// </summary>
        public List<ro_detailResult> ToRoDetalModel(DataTable dts)
        {
            List<ro_detailResult> details = new List<ro_detailResult>();
            ro_detailResult detail = null;
            foreach (DataRow dr in dts.Rows)
            {
                detail = new ro_detailResult();
                detail.softid = -5;
                detail.sheet_no = dr["sheet_no"].ToStringEx();
                detail.sheet_sort = dr["sheet_sort"].ToIntEx();
                detail.item_id = dr["memo"].ToStringEx();
                detail.barcode = dr["barcode"].ToString();
                detail.input_bar = dr["item_subno"].ToStringEx();
                detail.max_pack = dr["unit_factor"].ToDecimalEx();
                detail.unit_no = dr["unit_no"].ToStringEx();
                detail.sub_qty = dr["sale_qnty"].ToDecimalEx();
                detail.real_prc = dr["valid_price"].ToDecimalEx();
                detail.zk_rate = dr["discount"].ToDecimalEx();
                detail.sub_amt = dr["sub_amount"].ToDecimalEx();
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    detail.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                detail.m_memo = dr["other1"].ToStringEx();
                detail.in_qty = dr["ret_qnty"].ToDecimalEx();
                detail.curr_pack = dr["unit_factor"].ToDecimalEx();
                detail.voucher_no = dr["voucher_no"].ToStringEx();
                detail.voucher_sort = dr["voucher_sheet_sort"].ToIntEx();
                detail.org_prc = dr["source_price"].ToDecimalEx();
                detail.org_amt = dr["org_amt"].ToDecimalEx();
                detail.cost_prc = dr["cost_price"].ToDecimalEx();
                detail.cost_amt = dr["cost_amt"].ToDecimalEx();
                detail.cm_no = dr["cm_no"].ToStringEx();
                detail.color_no = dr["color_no"].ToStringEx();
                detail.real_nprice = dr["real_nprice"].ToDecimalEx();
                detail.sub_namt = dr["sub_namt"].ToDecimalEx();
                detail.tax = dr["tax"].ToDecimalEx();
                detail.tax_amt = dr["tax_amt"].ToDecimalEx();

                details.Add(detail);
            }
            return details;
        }

        /// <summary>
        /// 商品退货计划查询主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPlanMaster(PosOrderParam param)
        {
            // Lists return plan masters from th_t_plan_master and maps them through
            // DataRowToPlanModel.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // No type filter applies to this table. WHERE 1=1 lets every optional condition below
            // start with AND, and column names are unqualified because only one table is read.
            sbSql.Append(
              " SELECT sheet_no,branch_no,deal_man,oper_id,oper_Date,valid_day,approve_flag,approve_man,approve_date,other1,other2,other3,num1,num2,num3,create_branch "
            + " FROM th_t_plan_master  "
            + " WHERE 1=1  ");

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // Filters on supcust_no, a column the SELECT does not return.
                sbSql.AppendFormat(" and supcust_no='{0}'", SqlValue(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sbSql.AppendFormat("   AND ISNULL(approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string t_branch_no = param.branchNo;
                // Prefix match on branch_no, as in the order and receipt queries.
                sbSql.AppendFormat(" and branch_no like '{0}%'", SqlValue(t_branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and sheet_no='{0}'", SqlValue(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and oper_id='{0}'", SqlValue(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and [oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and [oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 客户退货计划查询主单 参数sql： " + sbSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(sbSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {

                r.oResult = JsonHelp.ToString(DataRowToPlanModel(dt));
            }
            else
            {
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// Reads oper_Date with the capital D the query uses. DataTable falls back to
        /// case-insensitive column lookup, so oper_date would resolve as well. valid_day is read as
        /// a decimal, and approve_man and other1 to other3 are copied as text.
        /// </summary>
        public List<plan_masterResult> DataRowToPlanModel(DataTable dts)
        {
            List<plan_masterResult> masters = new List<plan_masterResult>();
            plan_masterResult master = null;
            foreach (DataRow dr in dts.Rows)
            {
                master = new plan_masterResult();
                master.softid = -5;
                master.sheet_no = dr["sheet_no"].ToStringEx();
                master.branch_no = dr["branch_no"].ToStringEx();
                master.oper_id = dr["oper_id"].ToStringEx();
                master.deal_man = dr["deal_man"].ToStringEx();
                if (dr["oper_Date"] != null && dr["oper_Date"].ToStringEx() != "")
                {
                    master.oper_date = DateTime.Parse(dr["oper_Date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    master.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                master.valid_day = dr["valid_day"].ToDecimalEx();
                master.approve_man = dr["approve_man"].ToStringEx();
                master.approve_flag = dr["approve_flag"].ToStringEx();
                master.other1 = dr["other1"].ToStringEx();
                master.other2 = dr["other2"].ToStringEx();
                master.other3 = dr["other3"].ToStringEx();
                masters.Add(master);
            }
            return masters;
        }

        /// <summary>
        /// 客户退货计划查询明细单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPlanDetail(PosOrderParam param)
        {
            // Returns the lines of one return plan sheet with supplier and item details.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // Lines are joined to supplier info only when that supplier row has supcust_flag 'S'.
            // Otherwise sup_name, sup_addr and sup_tel come back NULL while the line itself stays.
            // The comma join with view_item_info and the WHERE on item_no drop lines whose item is
            // missing from the view, and th_qty is returned without unit conversion.
            sbSql.Append(
                " select a.sheet_no,a.sheet_sort,a.item_no,a.th_qty,a.th_prc,a.th_amt,a.sup_no,a.color_no,a.cm_no,a.batch_no,c.sup_name,c.sup_addr,c.sup_tel,a.unit_no,a.unit_factor,a.barcode, "
                + " a.source_price,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,b.item_subno,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,b.item_size, "
                + " b.item_product_area,b.item_price,b.item_base_price,b.item_sale_price,b.item_vip_price,b.item_sup_no,b.item_counter_code,b.item_barcode,b.item_abc,"
                + "b.item_sn_flag,b.item_valid_day  "
                + " FROM  th_t_plan_detail a left join bi_t_supcust_info c on c.supcust_no = a.sup_no and c.supcust_flag = 'S' and c.supcust_flag <> '0', view_item_info b  ");
            sbSql.AppendFormat(" WHERE ( a.item_no = b.item_no ) and a.sheet_no='{0}' ", SqlValue(param.sheetNo));
            Log.WriteDebug(typeof(BizCaiGouGuanLi), "客户退货计划查询明细 参数sql： " + sbSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(sbSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                r.oResult = JsonHelp.ToString(ToPlanDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// Keeps the stored field names (item_no, unit_factor, th_qty, th_prc, th_amt) instead of
        /// the renamed fields the order and receipt mappings use, and copies item and brand details
        /// from the view.
        /// </summary>
        public List<plan_detailResult> ToPlanDetalModel(DataTable dts)
        {
            List<plan_detailResult> details = new List<plan_detailResult>();
            plan_detailResult detail = null;
            foreach (DataRow dr in dts.Rows)
            {
                detail = new plan_detailResult();
                detail.softid = -5;
                detail.sheet_no = dr["sheet_no"].ToStringEx();
                detail.sheet_sort = dr["sheet_sort"].ToIntEx();
                detail.item_no = dr["item_no"].ToStringEx();
                detail.barcode = dr["barcode"].ToString();
                detail.item_subno = dr["item_subno"].ToStringEx();
                detail.unit_factor = dr["unit_factor"].ToDecimalEx();
                detail.unit_no = dr["unit_no"].ToStringEx();
                detail.th_qty = dr["th_qty"].ToDecimalEx();
                detail.th_prc = dr["th_prc"].ToDecimalEx();
                detail.source_price = dr["source_price"].ToDecimalEx();
                detail.th_amt = dr["th_amt"].ToDecimalEx();
                detail.other1 = dr["other1"].ToStringEx();
                detail.other2 = dr["other2"].ToStringEx();
                detail.other3 = dr["other3"].ToStringEx();
                detail.sup_no = dr["sup_no"].ToStringEx();
                detail.item_name = dr["item_name"].ToStringEx();
                detail.sup_name = dr["sup_name"].ToStringEx();
                detail.item_clsno = dr["item_clsno"].ToStringEx();
                detail.item_subname = dr["item_subname"].ToStringEx();
                detail.item_brand = dr["item_brand"].ToStringEx();
                detail.item_brandname = dr["item_brandname"].ToStringEx();
                detail.cm_no = dr["cm_no"].ToStringEx();
                detail.color_no = dr["color_no"].ToStringEx();
                details.Add(detail);
            }
            return details;
        }

        /// <summary>
        /// 上传采购订货主单明细
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectPoMasterAndDetail(List<poUpdata> models)
        {
            // Takes a batch of uploaded order sheets and replaces each line's price with the one
            // Pr_GetTransPrice returns. It then recomputes line and sheet amounts and returns the
            // whole batch as JSON with bResult true. A null models list, or a null detail list on
            // any sheet, makes the foreach throw NullReferenceException.
            Result result = new Result();
            SqlParameter[] parameters = null;
            foreach (poUpdata model in models)
            {
                // The softid check runs per sheet inside the loop. A bad softid on the third sheet
                // returns after the first two have already been repriced in place, and the
                // returned Result carries only errMsg, without oResult.
                if (model.master == null || model.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [co_t_order_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                //计算主单金额
                decimal total_sheet_amt = 0;
                // The total restarts at zero for each sheet, and the sheet's branch is used for
                // the price lookup of every line.
                string t_branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                foreach (po_detail detail in model.detail)
                {
                    //货号完善
                    bi_t_item_infoResult md = new BizGoods().GetInfo(detail.item_id);
                    if (md == null || md.item_subno == null)
                    {
                        result.errMsg = "采购订货单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    // A line uploaded with max_pack 1 whose item_id starts with PK gets its pack
                    // size from BizGoods.GetItemUnit. The Length test keeps Substring from
                    // throwing on one-character ids. Any other max_pack is used as uploaded.
                    if (detail.max_pack == 1)
                    {
                        if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")//如果上传计量单位为PK
                        {
                            detail.max_pack = new BizGoods().GetItemUnit(detail.item_id);
                        }
                    }
                    parameters = new SqlParameter[]{
                                new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                                new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                                new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),
                                new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),
                                new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                                new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                                new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
                            };
                    // The procedure receives transaction code 'po', the sheet's branch, the
                    // supplier number, the resolved md.item_no rather than the uploaded item_id,
                    // the pack size, a discount of 1 and the extra argument '/1'.
                    parameters[0].Value = "po"; parameters[1].Value = t_branch_no; parameters[2].Value = model.master.sup_no;
                    parameters[3].Value = md.item_no; parameters[4].Value = detail.max_pack; parameters[5].Value = 1;
                    parameters[6].Value = "/1";
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc + ",unit_factor=" + detail.max_pack);
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    // If the DataSet has no table, the line keeps its uploaded real_prc and
                    // sub_amt and adds nothing to the total, so the sheet amount sums only
                    // repriced lines.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable tb = ds.Tables[0];
                        // The price is the second column of the first row, so the procedure must
                        // return at least one row whenever it returns a table. sub_amt is that
                        // price times the uploaded sub_qty, for example 3.5 × 4 = 14, and it is
                        // added to the sheet total.
                        detail.real_prc = tb.Rows[0][1].ToDecimalEx();
                        detail.sub_amt = detail.real_prc.ToDecimalEx() * detail.sub_qty.ToDecimalEx();
                        total_sheet_amt += detail.sub_amt.ToDecimalEx();
                    }
                }
                //重新计算主单金额
                model.master.sheet_amt = total_sheet_amt;
            }
            // The models passed in are changed in place, so the caller's list holds the same new
            // prices and totals that are serialized here.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 上传采购验收主单明细
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectPiMasterAndDetail(List<piUpdata> models)
        {
            // Runs the same repricing pass as the order upload on receipt sheets, calling the
            // procedure with transaction code 'pi'.
            Result result = new Result();
            SqlParameter[] parameters = null;
            foreach (piUpdata model in models)
            {
                if (model.master == null || model.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                //计算主单金额
                decimal total_sheet_amt = 0;
                string t_branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                foreach (pi_detail detail in model.detail)
                {
                    //货号完善
                    bi_t_item_infoResult md = new BizGoods().GetInfo(detail.item_id);
                    // An unresolved item aborts the batch, with the receipt wording in errMsg.
                    if (md == null || md.item_subno == null)
                    {
                        result.errMsg = "采购入库验收单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    if (detail.max_pack == 1)
                    {
                        if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")//如果上传计量单位为PK
                        {
                            detail.max_pack = new BizGoods().GetItemUnit(detail.item_id);
                        }
                    }
                    parameters = new SqlParameter[]{
                                new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                                new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                                new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),
                                new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),
                                new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                                new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                                new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
                            };
                    // The supplier sent to the procedure is master.sup_no, and the item number
                    // comes from the GetInfo lookup.
                    parameters[0].Value = "pi"; parameters[1].Value = t_branch_no; parameters[2].Value = model.master.sup_no;
                    parameters[3].Value = md.item_no; parameters[4].Value = detail.max_pack; parameters[5].Value = 1;
                    parameters[6].Value = "/1";
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc + ",unit_factor=" + detail.max_pack);
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable tb = ds.Tables[0];
                        detail.real_prc = tb.Rows[0][1].ToDecimalEx();
                        detail.sub_amt = detail.real_prc.ToDecimalEx() * detail.sub_qty.ToDecimalEx();
                        total_sheet_amt += detail.sub_amt.ToDecimalEx();
                    }
                }
                //重新计算主单金额
                model.master.sheet_amt = total_sheet_amt;
            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// 采购退货主单明细
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectRoMasterAndDetail(List<roUpdata> models)
        {
            // Runs the same repricing pass on return sheets, calling the procedure with
            // transaction code 'ro'.
            Result result = new Result();
            SqlParameter[] parameters = null;
            foreach (roUpdata model in models)
            {
                if (model.master == null || model.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                //计算主单金额
                decimal total_sheet_amt = 0;
                string t_branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                foreach (ro_detail detail in model.detail)
                {
                    //货号完善
                    bi_t_item_infoResult md = new BizGoods().GetInfo(detail.item_id);
                    if (md == null || md.item_subno == null)
                    {
                        result.errMsg = "采购退货单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    if (detail.max_pack == 1)
                    {
                        if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")//如果上传计量单位为PK
                        {
                            detail.max_pack = new BizGoods().GetItemUnit(detail.item_id);
                        }
                    }
                    parameters = new SqlParameter[]{
                                new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                                new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                                new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),
                                new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),
                                new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                                new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                                new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
                            };
                    // The supplier for a return sheet is still read from master.sup_no.
                    parameters[0].Value = "ro"; parameters[1].Value = t_branch_no; parameters[2].Value = model.master.sup_no;
                    parameters[3].Value = md.item_no; parameters[4].Value = detail.max_pack; parameters[5].Value = 1;
                    parameters[6].Value = "/1";
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc + ",unit_factor=" + detail.max_pack);
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable tb = ds.Tables[0];
                        detail.real_prc = tb.Rows[0][1].ToDecimalEx();
                        detail.sub_amt = detail.real_prc.ToDecimalEx() * detail.sub_qty.ToDecimalEx();
                        total_sheet_amt += detail.sub_amt.ToDecimalEx();
                    }
                }
                //重新计算主单金额
                model.master.sheet_amt = total_sheet_amt;
            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }
        #region DM

        /// <summary>
        /// DM时间段查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectDMperiods(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 查询DM汇总结果数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectDMQZZMaster(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        public override Result SelectDMQZZDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }
        #endregion
        /// <summary>
        /// 采购查询当前货商，当前时间段是否存在补差，存在会提示
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectTJBCBySup(PosOrderParam param)
        {
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            // Besides softid, this check requires a supplier. Both early returns leave bResult
            // false.
            if (string.IsNullOrWhiteSpace(param.sup_no))
            {
                r.errMsg = "货商为空，请选择对应货商!";
                return r;

            }
            StringBuilder sbSql = new StringBuilder();
            // MAX(sheet_no) yields at most one value: the highest sheet number among the
            // supplier's non-empty ic_t_supspec_master rows whose start_date to end_date range
            // contains beginDate or endDate.
            sbSql.Append(
                " Select MAX(sheet_no) From ic_t_supspec_master ");
            sbSql.AppendFormat(" Where sup_no ='{0}' And sheet_no <> '' ", SqlValue(param.sup_no));
            // Convert.ToDateTime turns a null date into DateTime.MinValue and throws
            // FormatException on unreadable text. The format writes literal zeros for
            // milliseconds, giving yyyy-MM-dd HH:mm:ss.000.
            sbSql.AppendFormat(" And (( '{0}' Between start_date And end_date) ", Convert.ToDateTime(param.beginDate).ToString("yyyy-MM-dd HH:mm:ss.000"));
            // Only the two endpoints are tested against each sheet's range. A sheet running from
            // the 5th to the 10th is not found for a query from the 1st to the 20th, because
            // neither endpoint falls inside it.
            sbSql.AppendFormat(" Or ('{0}' Between start_date And end_date )) ", Convert.ToDateTime(param.endDate).ToString("yyyy-MM-dd HH:mm:ss.000"));
            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购查询商户是否存在购销特价补差单 参数sql： " + sbSql.ToStringEx());
            string sheet_no = DbHelperSQL.GetSingle(sbSql.ToStringEx()).ToStringEx();
            // No match gives bResult true with ErrorCode1000. A match leaves bResult false, sets
            // ErrorCode2006, and errMsg carries a warning that names the found sheet.
            if (string.IsNullOrWhiteSpace(sheet_no))
            {
                r.bResult = true;
                errorEr = ErrorCode.ErrorCode1000; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "查无此数据";
            }
            else
            {
                r.errMsg = "温馨提示：当前特价补差时间段内，当前货商已经存在特价补差单[" + sheet_no + "]请确认，避免重复出现补差数据！";
                errorEr = ErrorCode.ErrorCode2006; r.sErrCode = ((int)errorEr).ToString();
            }
            return r;
        }
        /// <summary>
        /// 采购购销特价补差单查询主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectTJBCMaster(PosOrderParam param)
        {
            // Lists supspec masters with sale_no 'A', mapped through DataRowToTJBCModel and
            // ordered by operation date.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // Joins view_sup_info rows flagged 'S'. branch_str comes from dbo.fn_get_spec_branch
            // and sheet_status from dbo.fn_get_sheet_status. print_flag is '已打印' when any
            // sys_t_sheet_change row for the sheet, read WITH (NOLOCK), has prn_times above 0, and
            // empty otherwise.
            sbSql.Append(
                " SELECT a.sheet_no,dbo.fn_get_spec_branch(a.sheet_no) as  branch_str,a.sup_no,a.start_date,a.end_date,a.start_time,a.end_time, "
              + " a.spec_type,a.sour_type,a.oper_id,a.oper_date,a.approve_flag,a.approve_man,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,b.region_no, "
              + " b.sup_type,b.sup_name,b.sup_man,b.sup_addr,b.zip,b.sup_email,b.sup_tel,b.sup_fax,b.sup_acct_back,b.sup_acct_no,b.sup_tax_no, "
              + " b.display_flag,b.check_out_flag,b.check_out_date,b.check_out_day,b.credit_amt,b.sale_man ,a.cm_flag, "
              + " dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,'') as sheet_status ,a.approve_date, "
              + " case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sheet_no = a.sheet_no )  > 0 then '已打印' else '' end as print_flag, "
              + " a.account_flag,a.settle_flag "
              + " FROM ic_t_supspec_master a,view_sup_info b    "
              + " WHERE a.sup_no = b.supcust_no AND	b.supcust_flag = 'S'  and a.sale_no='A'   ");
            if (!string.IsNullOrWhiteSpace(param.sup_no)) //SQL条件过滤
            {
                // The IN list holds a single quoted value, so this is an exact supplier match; a
                // comma inside sup_no stays part of that one literal.
                sbSql.AppendFormat(" and b.supcust_no in('{0}')", SqlValue(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sbSql.AppendFormat("   AND ISNULL(a.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            // account_flag and settle_flag each accept one value in the same single-literal IN
            // form.
            if (!string.IsNullOrWhiteSpace(param.account_flag))
            {
                sbSql.AppendFormat(" and a.account_flag in ('{0}')", SqlValue(param.account_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.settle_flag))
            {
                sbSql.AppendFormat(" and a.settle_flag in ('{0}')", SqlValue(param.settle_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and a.sheet_no='{0}'", SqlValue(param.sheetNo));
            }

            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and a.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and a.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }
            // ORDER BY must stay after every optional filter, since each filter is appended as a
            // WHERE condition.
            sbSql.AppendFormat(" order by a.[oper_date] ");           
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购购销特价补差单查询主表 参数sql： " + sbSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(sbSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                r.oResult = JsonHelp.ToString(DataRowToTJBCModel(dt));
            }
            else
            {
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// Stores branch_str, the text built by fn_get_spec_branch, in branch_no. Dates are parsed
        /// only when non-empty, while start_time and end_time stay text. Also copies spec_type and
        /// sour_type, which the sale_no 'C' query does not select.
        /// </summary>
        public List<ic_t_supspec_masterResultcs> DataRowToTJBCModel(DataTable dts)
        {
            List<ic_t_supspec_masterResultcs> masters = new List<ic_t_supspec_masterResultcs>();
            ic_t_supspec_masterResultcs master = null;
            foreach (DataRow dr in dts.Rows)
            {
                master = new ic_t_supspec_masterResultcs();
                master.softid = -5;
                master.sheet_no = dr["sheet_no"].ToStringEx();
                master.branch_no = dr["branch_str"].ToStringEx();
                master.sup_no = dr["sup_no"].ToStringEx();
                master.sup_name = dr["sup_name"].ToStringEx();
                if (dr["start_date"] != null && dr["start_date"].ToStringEx() != "")
                {
                    master.start_date = DateTime.Parse(dr["start_date"].ToStringEx());
                }
                if (dr["end_date"] != null && dr["end_date"].ToStringEx() != "")
                {
                    master.end_date = DateTime.Parse(dr["end_date"].ToStringEx());
                }
                master.start_time = dr["start_time"].ToStringEx();
                master.end_time = dr["end_time"].ToStringEx();
                master.oper_id = dr["oper_id"].ToStringEx();
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    master.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    master.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                master.approve_man = dr["approve_man"].ToStringEx();
                master.approve_flag = dr["approve_flag"].ToStringEx();
                master.spec_type = dr["spec_type"].ToStringEx();
                master.sour_type = dr["sour_type"].ToStringEx();
                master.other1 = dr["other1"].ToStringEx();
                master.other2 = dr["other2"].ToStringEx();
                master.other3 = dr["other3"].ToStringEx();
                master.cm_flag = dr["cm_flag"].ToStringEx();
                master.sheet_status = dr["sheet_status"].ToStringEx();
                master.print_flag = dr["print_flag"].ToStringEx();
                master.account_flag = dr["account_flag"].ToStringEx();
                masters.Add(master);
            }
            return masters;
        }

        /// <summary>
        /// 采购购销特价补差查询明细单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectTJBCDetail(PosOrderParam param)
        {
            // Returns the lines of one supspec sheet, with prices and quantities restated per
            // pack.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // The max_ columns restate per-unit figures per pack. With unit_factor 6, a spec_prc
            // of 2 gives max_spec_prc 12 and a spec_qty of 30 gives max_spec_qty 5. A unit_factor
            // of 0 makes that division raise a divide-by-zero error in SQL Server. unit_no is the
            // item's item_unit_no from view_item_info, and the comma join keeps only lines whose
            // item is in that view.
            sbSql.Append(
              " select a.flow_id,a.sheet_no,a.item_no,  a.barcode, a.in_sheet,a.unit_factor,a.spec_prc * a.unit_factor as max_spec_prc,a.spec_qty / a.unit_factor as max_spec_qty, "
            + " a.salespec_price * a.unit_factor as max_salespec_price,a.sour_prc * a.unit_factor as max_sour_prc,a.spec_prc,a.spec_qty,a.salespec_price,a.sour_prc,a.other1,a.other2,a.other3, "
            + " a.num1,a.num2,a.num3,a.spec_price,a.price,b.item_barcode,b.item_subno,b.item_name,b.item_subname, b.item_size,  b.item_unit_no as  unit_no  "
            + " FROM ic_t_supspec_detail a,view_item_info b    ");
            sbSql.AppendFormat(" WHERE a.item_no = b.item_no  and a.sheet_no='{0}' ", SqlValue(param.sheetNo));
            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购购销特价补差单查询明细表 参数sql： " + sbSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(sbSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                r.oResult = JsonHelp.ToString(ToTJBCDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// Puts the pack-level max_ values into spec_qty, spec_prc, salespec_price and sour_prc, so
        /// callers get pack figures under the plain field names. spec_price and price are copied
        /// unscaled.
        /// </summary>
        public List<ic_t_supspec_detailResult> ToTJBCDetalModel(DataTable dts)
        {
            List<ic_t_supspec_detailResult> details = new List<ic_t_supspec_detailResult>();
            ic_t_supspec_detailResult detail = null;
            foreach (DataRow dr in dts.Rows)
            {
                detail = new ic_t_supspec_detailResult();
                detail.softid = -5;
                detail.sheet_no = dr["sheet_no"].ToStringEx();
                detail.item_no = dr["item_no"].ToStringEx();
                detail.barcode = dr["barcode"].ToString();
                detail.item_subno = dr["item_subno"].ToStringEx();
                detail.unit_factor = dr["unit_factor"].ToDecimalEx();
                detail.unit_no = dr["unit_no"].ToStringEx();
                detail.spec_qty = dr["max_spec_qty"].ToDecimalEx();
                detail.spec_prc = dr["max_spec_prc"].ToDecimalEx();
                detail.salespec_price = dr["max_salespec_price"].ToDecimalEx();
                detail.sour_prc = dr["max_sour_prc"].ToDecimalEx();
                detail.spec_price = dr["spec_price"].ToDecimalEx();
                detail.price = dr["price"].ToDecimalEx();
                detail.other1 = dr["other1"].ToStringEx();
                detail.other2 = dr["other2"].ToStringEx();
                detail.other3 = dr["other3"].ToStringEx();
                detail.item_name = dr["item_name"].ToStringEx();
                detail.in_sheet = dr["in_sheet"].ToStringEx();
                details.Add(detail);
            }
            return details;
        }
        /// <summary>
        /// 采购购销查询入库单时效
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectCGRKDetail(PosOrderParam param)
        {
            // Lists the stock-in sheets for one item, supplier and branch set, one row per sheet
            // and date.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // Sums jxc_indata_no rows per sheet_no and jxc_date, keeping only those whose
            // jxc_t_trans entry has trans_no 'A'. in_price is the weighted average
            // sum(cost_amt)/sum(qty): rows of 2 at cost 10 and 4 at cost 20 give 30/6 = 5. A group
            // whose quantities sum to zero makes the division fail. choose_flag is the constant
            // '0' on every row.
            sbSql.Append(
              " Select '0' as choose_flag,a.sheet_no as voucher_no,a.jxc_date as oper_date,sum(qty) as in_qty,sum(cost_amt) / sum(qty) as in_price "
            + " From jxc_indata_no a, jxc_t_trans c "
            + " Where a.trans_key = c.trans_key ");
            // These filters apply even when empty. A null item_no becomes '' and matches only rows
            // with an empty item number. sup_no goes into LIKE, so a value of % matches every
            // supplier.
            sbSql.AppendFormat(" And a.item_no = '{0}' ", SqlValue(param.item_no));
            sbSql.AppendFormat(" And a.sup_no Like '{0}' ", SqlValue(param.sup_no));
            // A row matches when its two-character branch prefix occurs anywhere in branchNo, or
            // when branchNo is '*'. With branchNo 0102, branches 0105 (prefix 01) and 1099 (prefix
            // 10, found at position 2) both match. A null branchNo becomes '' and matches nothing.
            sbSql.AppendFormat(" And (charindex(left(a.branch_no,2),'{0}') > 0 Or '{0}' = '*') ", SqlValue(param.branchNo));
            sbSql.Append(
              " And c.trans_no = 'A' "
            + " Group By sheet_no,jxc_date;  ");

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购购销特价补差单查询明细表 参数sql： " + sbSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(sbSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                r.oResult = JsonHelp.ToString(ToCGRKDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// voucher_no holds the source sheet number and oper_date holds jxc_date. in_qty and
        /// in_price are the group figures computed in the SQL.
        /// </summary>
        public List<GetPiMasterResult> ToCGRKDetalModel(DataTable dts)
        {
            List<GetPiMasterResult> details = new List<GetPiMasterResult>();
            GetPiMasterResult detail = null;
            foreach (DataRow dr in dts.Rows)
            {
                detail = new GetPiMasterResult();
                detail.softid = -5;
                detail.voucher_no = dr["voucher_no"].ToStringEx();
                detail.choose_flag = dr["choose_flag"].ToStringEx();
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    detail.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                detail.in_qty = dr["in_qty"].ToDecimalEx();
                detail.in_price = dr["in_price"].ToDecimalEx();
                details.Add(detail);
            }
            return details;
        }
        /// <summary>
        /// 采购判断是否是签的合同商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPactItem(PosOrderParam param)
        {
            // Checks whether an item has a live pact line with the supplier at a branch, and
            // answers through sErrCode rather than oResult.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sbSql = new StringBuilder();
            // The pact must be at branch_jg equal to branchNo, in status '0' or '1', and start no
            // later than beginDate. Its item line must start no later than beginDate and end
            // strictly after endDate. The query returns MAX(sale_no), which is read into a
            // variable named pact_no.
            sbSql.Append(
                    @" Select   max(sale_no) From rp_pact a , rp_pactitem b  ");
            sbSql.AppendFormat(" Where a.pact_no =b.pact_no  And a.branch_jg ='{0}' And a.pact_status In ( '0' , '1' )  ", SqlValue(param.branchNo));
            // Same date conversion as the supplier check: null becomes DateTime.MinValue and
            // unreadable text throws FormatException.
            sbSql.AppendFormat(" And  b.start_date <= '{0}'  ", Convert.ToDateTime(param.beginDate).ToString("yyyy-MM-dd HH:mm:ss.000"));
            sbSql.AppendFormat(" And b.end_date >'{0}'  ", Convert.ToDateTime(param.endDate).ToString("yyyy-MM-dd HH:mm:ss.000"));
            sbSql.AppendFormat(" And a.start_date <= '{0}'   ", Convert.ToDateTime(param.beginDate).ToString("yyyy-MM-dd HH:mm:ss.000"));
            sbSql.AppendFormat(" And b.item_no in('{0}')  ", SqlValue(param.item_no));
            sbSql.AppendFormat(" And a.sup_no in('{0}')  ", SqlValue(param.sup_no));

            Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购判断是否是签的合同商品 参数sql： " + sbSql.ToStringEx());
            string pact_no = DbHelperSQL.GetSingle(sbSql.ToStringEx()).ToStringEx();
            // No line found gives bResult true and ErrorCode1000. A found line leads to an item
            // lookup and, either way, to bResult false with ErrorCode2006.
            if (string.IsNullOrWhiteSpace(pact_no))
            {
                result.bResult = true;
                errorEr = ErrorCode.ErrorCode1000; result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "查无此数据";
            }
            else
            {
                bi_t_item_infoResult md = new BizGoods().GetInfo(param.item_no);
                // If the item cannot be resolved, the message names the raw item_no. Otherwise it
                // names md.item_name and md.item_subno.
                if (md == null || md.item_subno == null)
                {
                    result.errMsg = "商品ID:" + param.item_no + " 不存在!";
                    errorEr = ErrorCode.ErrorCode2006; result.sErrCode = ((int)errorEr).ToString(); return result;
                }
                result.errMsg = "商品: " + md.item_name + "(" + md.item_subno + ")与当前货商未签订联营合同，不允许与此供应商有业务往来!";
                errorEr = ErrorCode.ErrorCode2006; result.sErrCode = ((int)errorEr).ToString();
            }
            return result;
        }
        /// <summary>
        /// 采购联营价格变更通知单查询主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectLYTJBCMaster(PosOrderParam param)
        {
            // Lists supspec masters with sale_no 'C', using the same filters and ordering as
            // SelectTJBCMaster.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // Matches the SelectTJBCMaster query except that spec_type and sour_type are not
            // selected, which is why DataRowToLYTJBCModel does not read them.
            sbSql.Append(
                " SELECT a.sheet_no,dbo.fn_get_spec_branch(a.sheet_no) as  branch_str,a.sup_no,a.start_date,a.end_date,a.start_time,a.end_time, "
              + " a.oper_id,a.oper_date,a.approve_flag,a.approve_man,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,b.region_no, "
              + " b.sup_type,b.sup_name,b.sup_man,b.sup_addr,b.zip,b.sup_email,b.sup_tel,b.sup_fax,b.sup_acct_back,b.sup_acct_no,b.sup_tax_no, "
              + " b.display_flag,b.check_out_flag,b.check_out_date,b.check_out_day,b.credit_amt,b.sale_man ,a.cm_flag, "
              + " dbo.fn_get_sheet_status(a.sheet_no,a.approve_flag,'') as sheet_status ,a.approve_date, "
              + " case when (select max(isnull(prn_times,0)) from sys_t_sheet_change with (nolock) where sheet_no = a.sheet_no )  > 0 then '已打印' else '' end as print_flag, "
              + " a.account_flag,a.settle_flag "
              + " FROM ic_t_supspec_master a,view_sup_info b    "
              + " WHERE a.sup_no = b.supcust_no AND	b.supcust_flag = 'S' and a.sale_no='C'   ");
            if (!string.IsNullOrWhiteSpace(param.sup_no)) //SQL条件过滤
            {
                sbSql.AppendFormat(" and b.supcust_no in('{0}')", SqlValue(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sbSql.AppendFormat("   AND ISNULL(a.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.account_flag))
            {
                sbSql.AppendFormat(" and a.account_flag in ('{0}')", SqlValue(param.account_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.settle_flag))
            {
                sbSql.AppendFormat(" and a.settle_flag in ('{0}')", SqlValue(param.settle_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and a.sheet_no='{0}'", SqlValue(param.sheetNo));
            }

            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and a.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and a.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }
            sbSql.AppendFormat(" order by a.[oper_date] ");
            Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购购销特价补差单查询主表 参数sql： " + sbSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(sbSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                r.oResult = JsonHelp.ToString(DataRowToLYTJBCModel(dt));
            }
            else
            {
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// Matches DataRowToTJBCModel minus spec_type and sour_type; branch_str again fills
        /// branch_no.
        /// </summary>
        public List<ic_t_supspec_masterResultcs> DataRowToLYTJBCModel(DataTable dts)
        {
            List<ic_t_supspec_masterResultcs> masters = new List<ic_t_supspec_masterResultcs>();
            ic_t_supspec_masterResultcs master = null;
            foreach (DataRow dr in dts.Rows)
            {
                master = new ic_t_supspec_masterResultcs();
                master.softid = -5;
                master.sheet_no = dr["sheet_no"].ToStringEx();
                master.branch_no = dr["branch_str"].ToStringEx();
                master.sup_no = dr["sup_no"].ToStringEx();
                master.sup_name = dr["sup_name"].ToStringEx();
                if (dr["start_date"] != null && dr["start_date"].ToStringEx() != "")
                {
                    master.start_date = DateTime.Parse(dr["start_date"].ToStringEx());
                }
                if (dr["end_date"] != null && dr["end_date"].ToStringEx() != "")
                {
                    master.end_date = DateTime.Parse(dr["end_date"].ToStringEx());
                }
                master.start_time = dr["start_time"].ToStringEx();
                master.end_time = dr["end_time"].ToStringEx();
                master.oper_id = dr["oper_id"].ToStringEx();
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    master.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    master.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                master.approve_man = dr["approve_man"].ToStringEx();
                master.approve_flag = dr["approve_flag"].ToStringEx();
                master.other1 = dr["other1"].ToStringEx();
                master.other2 = dr["other2"].ToStringEx();
                master.other3 = dr["other3"].ToStringEx();
                master.cm_flag = dr["cm_flag"].ToStringEx();
                master.sheet_status = dr["sheet_status"].ToStringEx();
                master.print_flag = dr["print_flag"].ToStringEx();
                master.account_flag = dr["account_flag"].ToStringEx();
                masters.Add(master);
            }
            return masters;
        }

        /// <summary>
        /// 采购购销查询明细单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectLYTJBCDetail(PosOrderParam param)
        {
            // Returns the lines of one sale_no 'C' supspec sheet with figures as stored.
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder sbSql = new StringBuilder();
            // Unlike the other supspec detail query, the figures are not scaled by unit_factor.
            // The item view adds item_price, item_sup_no, item_sale_no and item_ly_kl, and unit_no
            // again comes from item_unit_no.
            sbSql.Append(
              " select a.in_sheet,a.flow_id,a.sheet_no,a.item_no,a.barcode, a.unit_factor,a.spec_prc,a.spec_qty,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3, "
            + " a.salespec_price,a.sour_prc,b.item_subno,b.item_name,b.item_subname,b.item_unit_no as unit_no, "
            + " b.item_size,b.item_price,b.item_sup_no, b.item_sale_no,b.item_ly_kl,a.spec_price  "
            + " FROM ic_t_supspec_detail a,view_item_info b   ");
            sbSql.AppendFormat(" WHERE a.item_no = b.item_no  and a.sheet_no='{0}' ", SqlValue(param.sheetNo));
            Log.WriteDebug(typeof(BizCaiGouGuanLi), "联营特价补差单查询明细表 参数sql： " + sbSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(sbSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                r.oResult = JsonHelp.ToString(ToLYTJBCDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.ErrorCode5001; r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// Copies spec_qty and spec_prc unscaled and adds num1. salespec_price and spec_price come
        /// straight from the line.
        /// </summary>
        public List<ic_t_supspec_detailResult> ToLYTJBCDetalModel(DataTable dts)
        {
            List<ic_t_supspec_detailResult> details = new List<ic_t_supspec_detailResult>();
            ic_t_supspec_detailResult detail = null;
            foreach (DataRow dr in dts.Rows)
            {
                detail = new ic_t_supspec_detailResult();
                detail.softid = -5;
                detail.sheet_no = dr["sheet_no"].ToStringEx();
                detail.item_no = dr["item_no"].ToStringEx();
                detail.barcode = dr["barcode"].ToString();
                detail.item_subno = dr["item_subno"].ToStringEx();
                detail.unit_factor = dr["unit_factor"].ToDecimalEx();
                detail.unit_no = dr["unit_no"].ToStringEx();
                detail.spec_qty = dr["spec_qty"].ToDecimalEx();
                detail.spec_prc = dr["spec_prc"].ToDecimalEx();
                detail.num1 = dr["num1"].ToDecimalEx();
                detail.salespec_price = dr["salespec_price"].ToDecimalEx();
                detail.spec_price = dr["spec_price"].ToDecimalEx();
                detail.other1 = dr["other1"].ToStringEx();
                detail.other2 = dr["other2"].ToStringEx();
                detail.other3 = dr["other3"].ToStringEx();
                detail.item_name = dr["item_name"].ToStringEx();
                detail.in_sheet = dr["in_sheet"].ToStringEx();
                details.Add(detail);
            }
            return details;
        }

    }
}
