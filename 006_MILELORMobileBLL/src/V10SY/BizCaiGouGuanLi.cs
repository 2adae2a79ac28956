/*
 * Answers a mobile client's purchasing queries against SQL Server. It covers master and detail
 * lookups for purchase plans (trans_no 'JH'), purchase orders ('P'), receiving/acceptance notes
 * ('A') and purchase returns ('F'), plus three upload handlers that reprice order, receipt and
 * return lines. Each Select query method rejects a request whose softid is not -2, then builds a
 * T-SQL string from the request filters (every user value passes through EscapeSql) and logs it.
 * It then runs the string with DbHelperSQL.QueryTable, maps the rows to model objects and returns
 * them JSON-serialized in Result.oResult. The MasterAndDetail methods call the Pr_GetTransPrice
 * procedure once per line and return the uploaded models with recomputed line and sheet amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// Members here are declared with override, so they implement abstract or virtual members of
    /// ICaiGouGuanLi, which is therefore a class that this type inherits from.
    /// </summary>
    public class BizCaiGouGuanLi : ICaiGouGuanLi
    {
        /// <summary>
        /// The only instance field. Each query method writes it on its no-rows branch and reads it
        /// on the next line to fill sErrCode, so it carries no meaning between calls.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// Doubles every single quote so that a value can sit inside a '...' T-SQL literal, and
        /// passes null through as null. For example, O'Neil becomes O''Neil. Only quotes are
        /// changed, so % and _ in a value still act as wildcards where the value lands in a LIKE
        /// pattern.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 采购计划主表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectJhMaster(PosOrderParam param)
        {
            // Every query method starts with bResult false, so the early validation return reports
            // failure while the normal path later sets it to true.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            // softid must be present and equal to -2, and any other value, including null, stops
            // the call before SQL is built. The same rule repeats in every query method below.
            if (param == null || param.softid == null || param.softid!= -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.sheet_no,a.branch_no,a.deal_man,a.trans_no,a.oper_id,a.oper_Date,a.approve_flag,a.approve_man,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,a.cm_branch  ");
            strSql.Append(" FROM cg_t_plan_master a ");
            // Restricts the rows to plan sheets, because cg_t_plan_master evidently holds other
            // trans_no values too.
            strSql.Append(" WHERE a.trans_no = 'JH'  ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // ISNULL folds a NULL approve_flag into '0', so a filter of '0' also returns
                // sheets whose flag was never set.
                strSql.AppendFormat("   AND ISNULL(a.approve_flag,'0')='{0}' ", EscapeSql(param.approve_flag));
            }

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // Compares only the first two characters of branch_no with the whole branchNo, so
                // a two-character code such as "01" matches "0105". A row whose branch_no is '*'
                // matches any branch filter. A longer branchNo such as "0105" can match only that
                // '*' row.
                strSql.AppendFormat(" And left(a.branch_no,2) in ('{0}','*')", EscapeSql(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // Unlike the order, receipt and return masters, plans match the sheet number as a
                // substring, so "123" finds any sheet number that contains it.
                strSql.AppendFormat(" and a.sheet_no like '%{0}%'", EscapeSql(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and a.oper_id='{0}'", EscapeSql(param.oper_id));
            }
            // The end date is applied only inside the begin-date branch, so an endDate sent
            // without a beginDate is ignored. Both bounds are inclusive and compared as strings
            // that SQL Server converts.
            if (!string.IsNullOrEmpty(param.beginDate))
			{
                strSql.AppendFormat(" and a.[oper_date] >= '{0}'", EscapeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and a.[oper_date] <= '{0}'", EscapeSql(param.endDate));
                }
			}
            // The logged text is the complete statement with the escaped user values already
            // embedded, which is the exact text that is executed.
            MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购计划单查询主表 参数sql： " + strSql.ToString());


            // Runs the assembled text directly. No SqlParameter objects are used on this path.
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<cg_t_plan_master> po_models = JsonHelp.DataTableChangeList<cg_t_plan_master>(dt);


                result.oResult = JsonHelp.ToString(po_models);
            }
            else
            {
                // No rows is not treated as a failure. oResult is left untouched, and sErrCode
                // plus the "found no data" message tell the caller the query ran empty.
                errorEr = ErrorCode.InputParamIsNullOrEmpty;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            // bResult becomes true on both the found and empty branches, so callers must inspect
            // sErrCode or oResult to distinguish them.
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 采购计划明细表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectJhDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // For an approved plan (approve_flag '1'), plan_qty is divided by unit_factor and cast
            // to numeric(18,4), which turns base-unit quantities into package counts. For example,
            // 24 with factor 12 gives 2.0000. Unapproved sheets return the raw quantity.
            strSql.Append("SELECT a.flow_id,a.sheet_no,a.item_no, case approve_flag when '1' then cast((a.plan_qty/a.unit_factor) as numeric(18,4))  else a.plan_qty  end as plan_qty ,a.other1,a.num1,a.num2,a.num3,a.unit_no,a.unit_factor,a.barcode,");
            strSql.Append("b.item_subno,b.item_name,b.item_subname,b.item_clsno,b.item_brand,b.item_brandname, b.item_size, b.item_barcode ");
            // The inner join keeps only detail lines whose sheet is a 'JH' plan master. The comma
            // join to view_item_info is filtered in the WHERE clause on item_no, so a line without
            // a matching item row is dropped.
            strSql.Append(" FROM cg_t_plan_detail a inner join cg_t_plan_master t on t.trans_no = 'JH' and t.sheet_no=a.sheet_no, view_item_info b ");
            // The detail lookup always filters on one exact sheet number, with no other request
            // filter applied.
            strSql.AppendFormat(" WHERE a.item_no = b.item_no  and a.sheet_no = '{0}' ", EscapeSql(param.sheetNo));
            MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购计划单查询明细表 参数sql： " + strSql.ToString());

            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<cg_t_plan_detail> models = JsonHelp.DataTableChangeList<cg_t_plan_detail>(dt);
                result.oResult = JsonHelp.ToString(models);
            }
            else
            {
                errorEr = ErrorCode.InputParamIsNullOrEmpty;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 采购订货主表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPoMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT sheet_no,branch_no,sup_no,total_amount,approve_flag,oper_id,oper_date,valid_date,T1.memo,approve_date,order_man,T1.order_status,T1.del_flag ");
            strSql.Append(" FROM co_t_order_main  T1 ");
            // Only approved orders are listed, and a NULL flag counts as unapproved through
            // ISNULL.
            strSql.Append(" WHERE T1.trans_no = 'P' AND ISNULL(T1.approve_flag,'0')='1' ");
            //未生成采购入库单或者部分生成采购入库单的采购订货单
            strSql.Append(" AND NOT EXISTS(SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T5.trans_no = 'A' and T1.sheet_no=T5.voucher_no and T1.order_status='2') ");
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strSql.AppendFormat(" and T1.sup_no='{0}'", EscapeSql(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                // Here the branch filter is a prefix match, so "01" matches every branch_no
                // beginning with 01.
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSql(branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // Order, receipt and return masters match the sheet number exactly, unlike the
                // substring match used for plans.
                strSql.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
			{
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));
                if ( !string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
                }
			}
            MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购订货查询主表 参数sql： " + strSql.ToString());

            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows are mapped by hand through DataRowToPoModel, which renames several columns
                // to the names the mobile model uses.
                result.oResult = JsonHelp.ToString(DataRowToPoModel(dt));
            }
            else
            {
                errorEr = ErrorCode.InputParamIsNullOrEmpty;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Converts co_t_order_main rows into po_masterResult objects in row order. The table must
        /// contain every column read below, otherwise DataRow throws on the missing name.
        /// </summary>
        public List<po_masterResult> DataRowToPoModel(DataTable dts)
        {
            List<po_masterResult> models = new List<po_masterResult>();
            po_masterResult model = null;

            foreach (DataRow row in dts.Rows)
            {
                model = new po_masterResult();
                // softid is stamped as -2 on every row, mirroring the value the query methods
                // demand.
                model.softid = -2;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.branch_no = row["branch_no"].ToStringEx();

                // total_amount feeds sheet_amt.
                model.sheet_amt = row["total_amount"].ToDecimalEx();
                model.oper_id = row["oper_id"].ToStringEx();
                model.sup_no = row["sup_no"].ToStringEx();

                // A date is set only when the column's string form is non-empty. Otherwise the
                // model keeps its default date. Convert.ToDateTime parses that string with the
                // current culture.
                if (row["oper_date"] != null && row["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = Convert.ToDateTime(row["oper_date"].ToStringEx());
                }
                if (row["approve_date"] != null && row["approve_date"].ToStringEx() != "")
                {
                    model.approve_date = Convert.ToDateTime(row["approve_date"].ToStringEx());
                }

                // Database names are renamed for the client: order_status becomes order_flag, memo
                // becomes m_memo, and order_man becomes deal_man.
                model.order_flag = row["order_status"].ToStringEx();
                model.approve_flag = row["approve_flag"].ToStringEx();
                model.m_memo = row["memo"].ToStringEx();
                model.deal_man = row["order_man"].ToStringEx();
                model.del_flag = row["del_flag"].ToStringEx();

                models.Add(model);
            }
            return models;
        }
        /// <summary>
        /// 采购订货明细表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPoDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // The outer query prefixes 'S' to the resolved item number and returns it as memo,
            // which becomes item_id in ToPoDetalModel. If memo is NULL, the concatenation is NULL
            // as well.
            strSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.unit_no,aa.unit_factor,aa.barcode,");
            strSql.Append(" order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,aa.source_price ,aa.real_nprice,aa.sub_namt,aa.tax_rate,aa.tax_amt ");
            strSql.Append(" from ( ");
            // For the unit row marked 基本单位, the item's own item_no is used. For any other unit
            // row, b.memo is used. For example, a line for item 1001 matching its 基本单位 row yields
            // memo 1001, item_id S1001, and item_subno looked up for 1001.
            strSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,");
            // As with plans, an approved order divides real_qty and order_qnty by unit_factor to a
            // numeric(18,4) value, while an unapproved one returns the stored quantities.
            strSql.Append("unit_no,a.unit_factor,a.discount,in_price,case approve_flag when '1' then   cast((real_qty/a.unit_factor) as numeric(18,4))  else real_qty  end as real_qty,sub_amount,c.valid_date,a.other1,a.barcode,");
            strSql.Append("case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as order_qnty,a.source_price ,a.real_nprice,a.sub_namt,a.tax_rate,a.tax_amt ");
            // A unit row matches when the line's item_no equals either the unit row's item_no or
            // its memo, and the unit_factor is equal. Left joins keep lines with no unit row, but
            // their memo is then NULL.
            strSql.Append(" FROM co_t_order_child a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor ");
            // The order master is joined only to supply valid_date, and the sheet filter applies
            // to the detail rows.
            strSql.AppendFormat(" left join co_t_order_main c on a.sheet_no=c.sheet_no  WHERE a.sheet_no='{0}' ", EscapeSql(param.sheetNo));
            // The outer alias c is a different table from the inner c: it fetches item_subno for
            // the resolved item number.
            strSql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
            MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购订货查询明细表 参数sql： " + strSql.ToString());

            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToPoDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.InputParamIsNullOrEmpty;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Maps order detail rows into po_detailResult objects. The quantities it reads are already
        /// converted to packages for approved orders by the SQL above.
        /// </summary>
        public List<po_detailResult> ToPoDetalModel(DataTable dts)
        {
            List<po_detailResult> models = new List<po_detailResult>();
            po_detailResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new po_detailResult();
                model.softid = -2;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.sheet_sort = row["sheet_sort"].ToIntEx();
                // item_id receives the 'S'-prefixed memo column, not the raw item_no column.
                model.item_id = row["memo"].ToStringEx();
                model.barcode = row["barcode"].ToString();
                model.input_bar = row["item_subno"].ToStringEx();
                // unit_factor is copied into both max_pack and curr_pack.
                model.max_pack = row["unit_factor"].ToDecimalEx();
                model.unit_no = row["unit_no"].ToStringEx();
                // sub_qty is the ordered quantity and so_qty is real_qty, and both are already
                // divided by unit_factor when the order is approved.
                model.sub_qty = row["order_qnty"].ToDecimalEx();
                // in_price becomes real_prc, discount becomes zk_rate, and source_price becomes
                // org_prc.
                model.real_prc = row["in_price"].ToDecimalEx();
                model.zk_rate = row["discount"].ToDecimalEx();
                model.sub_amt = row["sub_amount"].ToDecimalEx();
                if (row["valid_date"] != null && row["valid_date"].ToStringEx() != "")
                {
                    model.valid_date = Convert.ToDateTime(row["valid_date"].ToStringEx());
                }
                model.org_prc = row["source_price"].ToDecimalEx();
                model.m_memo = row["other1"].ToStringEx();
                model.so_qty = row["real_qty"].ToDecimalEx();
                model.curr_pack = row["unit_factor"].ToDecimalEx();

                model.real_nprice = row["real_nprice"].ToDecimalEx();
                model.sub_namt = row["sub_namt"].ToDecimalEx();
                model.tax_rate = row["tax_rate"].ToDecimalEx();
                model.tax_amt = row["tax_amt"].ToDecimalEx();

                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 采购入库主表(验收)查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPiMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date,del_flag  ");
            strSql.Append(" FROM ic_t_inout_store_master T1 ");
            // Only approved receiving notes (trans_no 'A') are listed.
            strSql.Append(" WHERE T1.trans_no = 'A' AND ISNULL(T1.approve_flag,'0')='1' ");
            //未生成采购退货单的采购入库验收单
            strSql.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T5.trans_no = 'F' and T1.sheet_no=T5.voucher_no ) ");
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // The request's sup_no is compared with supcust_no, which is the supplier column
                // in the shared in/out table.
                strSql.AppendFormat(" and T1.supcust_no='{0}'", EscapeSql(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSql(branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
			{
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
                }
			}
            // The same filter set and date rule as the order master apply here.
            MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购入库查询主单 参数sql： " + strSql.ToString());

            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToPiModel(dt));
            }
            else
            {
                errorEr = ErrorCode.InputParamIsNullOrEmpty;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Maps receiving note rows into pi_masterResult objects. This is the same pattern as the
        /// order mapper but with the receiving columns.
        /// </summary>
        public List<pi_masterResult> DataRowToPiModel(DataTable dts)
        {
            List<pi_masterResult> models = new List<pi_masterResult>();
            pi_masterResult model = null;

            foreach (DataRow row in dts.Rows)
            {
                model = new pi_masterResult();
                model.softid = -2;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.branch_no = row["branch_no"].ToStringEx();

                model.sheet_amt = row["total_amount"].ToDecimalEx();
                model.oper_id = row["oper_id"].ToStringEx();
                // supcust_no becomes sup_no, other2 becomes m_memo, and pay_date is parsed only
                // when non-empty.
                model.sup_no = row["supcust_no"].ToStringEx();
                model.deal_man = row["deal_man"].ToStringEx();

                if (row["oper_date"] != null && row["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = Convert.ToDateTime(row["oper_date"].ToStringEx());
                }
                if (row["approve_date"] != null && row["approve_date"].ToStringEx() != "")
                {
                    model.approve_date = Convert.ToDateTime(row["approve_date"].ToStringEx());
                }
                if (row["pay_date"] != null && row["pay_date"].ToStringEx() != "")
                {
                    model.pay_date = Convert.ToDateTime(row["pay_date"].ToStringEx());
                }

                model.voucher_no = row["voucher_no"].ToStringEx();

                model.approve_flag = row["approve_flag"].ToStringEx();
                model.m_memo = row["other2"].ToStringEx();
                model.del_flag = row["del_flag"].ToStringEx();

                models.Add(model);
            }
            return models;
        }
        /// <summary>
        /// 采购入库明细表(验收)查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPiDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // Derived amounts are computed on the already converted quantity: cost_amt is
            // cost_price times sale_qnty and org_amt is source_price times sale_qnty, both cast to
            // numeric(18,4). For example, in_qty 24, factor 12 and cost_price 3.5 on an approved
            // note give sale_qnty 2 and cost_amt 7.0000.
            strSql.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
            strSql.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,");
            strSql.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,aa.real_nprice,aa.sub_namt,aa.tax,aa.tax_amt   ");
            strSql.Append("from ( ");
            strSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end  as  memo,");
            strSql.Append("barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price,");
            // For receipts, only in_qty is divided by unit_factor. ret_qnty is returned as stored,
            // unlike the return detail query, which divides both.
            strSql.Append(" case approve_flag when '1' then cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price, valid_price,ret_qnty,sub_amount,a.real_nprice,a.sub_namt,a.tax,a.tax_amt ");
            // The inner join keeps only lines that belong to a receiving note (trans_no 'A'). The
            // unit join follows the same item_no-or-memo rule as the order detail query.
            strSql.Append(" FROM ic_t_inout_store_detail a inner join ic_t_inout_store_master t on t.trans_no = 'A' and t.sheet_no=a.sheet_no left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor ");
            strSql.AppendFormat(" WHERE a.sheet_no='{0}' ", EscapeSql(param.sheetNo));
            strSql.Append(" )aa  left join bi_t_item_info c on c.item_no=aa.memo");
            MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouGuanLi), "客户退货查询明细 参数sql： " + strSql.ToString());

            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToPiDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.InputParamIsNullOrEmpty;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps receiving detail rows into pi_detailResult objects.
        /// </summary>
        public List<pi_detailResult> ToPiDetalModel(DataTable dts)
        {
            List<pi_detailResult> models = new List<pi_detailResult>();
            pi_detailResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new pi_detailResult();
                model.softid = -2;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.sheet_sort = row["sheet_sort"].ToIntEx();
                model.item_id = row["memo"].ToStringEx();
                model.barcode = row["barcode"].ToString();
                model.input_bar = row["item_subno"].ToStringEx();
                model.max_pack = row["unit_factor"].ToDecimalEx();
                model.unit_no = row["unit_no"].ToStringEx();
                // sale_qnty becomes sub_qty and valid_price becomes real_prc. ret_qnty becomes
                // in_qty.
                model.sub_qty = row["sale_qnty"].ToDecimalEx();
                model.real_prc = row["valid_price"].ToDecimalEx();
                model.zk_rate = row["discount"].ToDecimalEx();
                model.sub_amt = row["sub_amount"].ToDecimalEx();
                if (row["valid_date"] != null && row["valid_date"].ToString() != "")
                {
                    model.valid_date=Convert.ToDateTime(row["valid_date"].ToString());
                }
                model.m_memo = row["other1"].ToStringEx();
                model.in_qty = row["ret_qnty"].ToDecimalEx();
                model.curr_pack = row["unit_factor"].ToDecimalEx();
                model.voucher_no = row["voucher_no"].ToStringEx();
                // voucher_sheet_sort becomes voucher_sort, which ties the line to its source
                // document's line number.
                model.voucher_sort = row["voucher_sheet_sort"].ToIntEx();
                model.org_prc = row["source_price"].ToDecimalEx();
                model.org_amt = row["org_amt"].ToDecimalEx();
                model.cost_prc = row["cost_price"].ToDecimalEx();
                model.cost_amt = row["cost_amt"].ToDecimalEx();

                model.real_nprice = row["real_nprice"].ToDecimalEx();
                model.sub_namt = row["sub_namt"].ToDecimalEx();
                model.tax = row["tax"].ToDecimalEx();
                model.tax_amt = row["tax_amt"].ToDecimalEx();

                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 采购退货主表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRoMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date,del_flag ");
            strSql.Append(" FROM ic_t_inout_store_master T1 ");
            // Only approved return sheets (trans_no 'F') are listed. No NOT EXISTS clause hides
            // any of them.
            strSql.Append(" WHERE T1.trans_no = 'F'  AND  ISNULL(T1.approve_flag,'0')='1' ");
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strSql.AppendFormat(" and T1.supcust_no='{0}'", EscapeSql(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSql(branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
			{
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
                }
			}
            MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouGuanLi), " 客户退货查询主单 参数sql： " + strSql.ToString());

            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToRoModel(dt));
            }
            else
            {
                errorEr = ErrorCode.InputParamIsNullOrEmpty;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Maps return sheet rows into ro_masterResult objects.
        /// </summary>
        public List<ro_masterResult> DataRowToRoModel(DataTable dts)
        {
            List<ro_masterResult> models = new List<ro_masterResult>();
            ro_masterResult model = null;

            foreach (DataRow row in dts.Rows)
            {
                model = new ro_masterResult();
                model.softid = -2;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.branch_no = row["branch_no"].ToStringEx();

                model.sheet_amt = row["total_amount"].ToDecimalEx();
                model.oper_id = row["oper_id"].ToStringEx();
                // Here the supplier column lands in cust_no rather than sup_no.
                model.cust_no = row["supcust_no"].ToStringEx();
                model.deal_man = row["deal_man"].ToStringEx();

                if (row["oper_date"] != null && row["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = Convert.ToDateTime(row["oper_date"].ToStringEx());
                }
                if (row["approve_date"] != null && row["approve_date"].ToStringEx() != "")
                {
                    model.approve_date = Convert.ToDateTime(row["approve_date"].ToStringEx());
                }
                if (row["pay_date"] != null && row["pay_date"].ToStringEx() != "")
                {
                    model.pay_date = Convert.ToDateTime(row["pay_date"].ToStringEx());
                }

                model.voucher_no = row["voucher_no"].ToStringEx();

                model.approve_flag = row["approve_flag"].ToStringEx();
                model.m_memo = row["other2"].ToStringEx();
                model.del_flag = row["del_flag"].ToStringEx();
                models.Add(model);
            }
            return models;
        }
        /// <summary>
        /// 采购退货明细表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRoDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // The shape matches the receiving detail query, and cost_amt and org_amt are again
            // products with sale_qnty rounded to four decimals.
            strSql.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
            strSql.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno ,cost_price,");
            strSql.Append("cast((cost_price*sale_qnty) as numeric(18,4))  as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,aa.real_nprice,aa.sub_namt,aa.tax,aa.tax_amt  ");
            strSql.Append("from( ");
            strSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case memo  when '基本单位' then b.item_no else memo end  as  memo,");
            strSql.Append("barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price,");
            strSql.Append(" case approve_flag when '1' then cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price, valid_price, ");
            // Returns divide ret_qnty by unit_factor when approved as well, so in_qty in the
            // result is a package count for approved sheets.
            strSql.Append(" case approve_flag when '1' then cast((ret_qnty/a.unit_factor) as numeric(18,4))  else ret_qnty  end as ret_qnty,sub_amount,a.real_nprice,a.sub_namt,a.tax,a.tax_amt  ");
            // The inner join restricts lines to sheets whose master has trans_no 'F'.
            strSql.Append(" FROM ic_t_inout_store_detail a inner join ic_t_inout_store_master t on t.trans_no = 'F' and t.sheet_no=a.sheet_no left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor ");
            strSql.AppendFormat(" WHERE a.sheet_no='{0}' ", EscapeSql(param.sheetNo));
            strSql.Append(") aa left join bi_t_item_info c on c.item_no=aa.memo");
            MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouGuanLi), "客户退货查询明细 参数sql： " + strSql.ToString());

            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToRoDetalModel(dt));
            }
            else
            {
                errorEr = ErrorCode.InputParamIsNullOrEmpty;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Maps return detail rows into ro_detailResult objects using the same field mapping as
        /// ToPiDetalModel.
        /// </summary>
        public List<ro_detailResult> ToRoDetalModel(DataTable dts)
        {
            List<ro_detailResult> models = new List<ro_detailResult>();
            ro_detailResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new ro_detailResult();
                model.softid = -2;
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.sheet_sort = row["sheet_sort"].ToIntEx();
                model.item_id = row["memo"].ToStringEx();
                model.barcode = row["barcode"].ToString();
                model.input_bar = row["item_subno"].ToStringEx();
                model.max_pack = row["unit_factor"].ToDecimalEx();
                model.unit_no = row["unit_no"].ToStringEx();
                model.sub_qty = row["sale_qnty"].ToDecimalEx();
                model.real_prc = row["valid_price"].ToDecimalEx();
                model.zk_rate = row["discount"].ToDecimalEx();
                model.sub_amt = row["sub_amount"].ToDecimalEx();
                if (row["valid_date"] != null && row["valid_date"].ToString() != "")
                {
                    model.valid_date = Convert.ToDateTime(row["valid_date"].ToString());
                }
                model.m_memo = row["other1"].ToString();
                // ret_qnty becomes in_qty, and sale_qnty becomes sub_qty.
                model.in_qty = row["ret_qnty"].ToDecimalEx();
                model.curr_pack = row["unit_factor"].ToDecimalEx();
                model.voucher_no = row["voucher_no"].ToStringEx();
                model.voucher_sort = row["voucher_sheet_sort"].ToIntEx();
                model.org_prc = row["source_price"].ToDecimalEx();
                model.org_amt = row["org_amt"].ToDecimalEx();
                model.cost_prc = row["cost_price"].ToDecimalEx();
                model.cost_amt = row["cost_amt"].ToDecimalEx();

                model.real_nprice = row["real_nprice"].ToDecimalEx();
                model.sub_namt = row["sub_namt"].ToDecimalEx();
                model.tax = row["tax"].ToDecimalEx();
                model.tax_amt = row["tax_amt"].ToDecimalEx();

                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 采购订货主表同步并返回
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectPoMasterAndDetail(List<poUpdata> models)
        {
            // Reprices uploaded purchase orders line by line and returns them. models and each
            // model's detail list must be non-null because the loops dereference them directly.
            // Apart from the item lookups, the only database call is Pr_GetTransPrice.
            Result result = new Result();
            SqlParameter[] parameters = null;
            foreach (poUpdata model in models)
            {
                // The first sheet with a missing master or a softid other than -2 ends the whole
                // call. Sheets already processed have been modified in memory but are not
                // returned.
                if (model.master == null || model.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [co_t_order_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                // The running total is reset for each sheet, so every master's sheet_amt covers
                // only its own lines.
                decimal sum_amt = 0;
                string branch = model.master.branch_no;

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);

                foreach (po_detail detail in model.detail)
                {

                    // The uploaded item_id must resolve through BizGoods.GetInfo with a non-null
                    // item_subno. One unknown item aborts the whole upload with its id in the
                    // message.
                    bi_t_item_infoResult item = new MILELOR.Mobile.BLL.BizGoods().GetInfo(detail.item_id);
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "采购订货单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }

                    // The parameters are rebuilt for every line because each procedure call needs
                    // its own SqlParameter instances.
                    parameters = new SqlParameter[] {
					    new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
					    new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
					    new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
					    new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
					    new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
					    new SqlParameter("@an_discount",SqlDbType.Decimal,18),
					    new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100)};
                    // The transaction code passed to the price procedure is "po" here, "pi" for
                    // receipts and "ro" for returns. The branch and supplier come from the sheet's
                    // master.
                    parameters[0].Value = "po";
                    parameters[1].Value = branch;
                    parameters[2].Value = model.master.sup_no;
                    parameters[3].Value = item.item_no;
                    // The package size sent as the unit factor is the line's max_pack.
                    parameters[4].Value = detail.max_pack;
                    // A discount of 1 and the argument "/1" are fixed for every call.
                    parameters[5].Value = 1;
                    parameters[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);

                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt1 = ds.Tables[0];

                        // The price is read from the second column of the first row. An empty
                        // table skips the line, and decimal.Parse uses the current culture.
                        detail.real_prc = decimal.Parse(dt1.Rows[0][1].ToStringEx());
                        // The line amount is the procedure's price times the uploaded quantity.
                        // For example, price 2.5 and sub_qty 4 give sub_amt 10.
                        detail.sub_amt = detail.real_prc.ToDecimalEx() * detail.sub_qty.ToDecimalEx();
                        // Only lines that received a price add to the total. A line without a
                        // price row keeps its uploaded real_prc and sub_amt but contributes
                        // nothing.
                        sum_amt += detail.sub_amt.ToDecimalEx();

                    }

                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "5 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                } // end detail

                // Overwrites whatever sheet_amt was uploaded. For example, lines priced at 10 and
                // 12 give 22, even if the client sent another figure.
                model.master.sheet_amt = sum_amt;
            } // end models

            // The adjusted input list itself is serialized back, and bResult becomes true only
            // when every sheet and line passed the checks above.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 采购入库(验收)主表同步并返回
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectPiMasterAndDetail(List<piUpdata> models)
        {
            // Repricing for uploaded receiving notes, which has the same steps, preconditions and
            // abort rules as the purchase order upload.
            Result result = new Result();
           SqlParameter[] parameters = null;
            foreach (piUpdata model in models)
            {
                if (model.master == null || model.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                decimal sum_amt = 0;
                string branch = model.master.branch_no;

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);

                foreach (pi_detail detail in model.detail)
                {

                    bi_t_item_infoResult item = new MILELOR.Mobile.BLL.BizGoods().GetInfo(detail.item_id);
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "采购入库验收单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }

                    parameters = new SqlParameter[] {
					    new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
					    new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
					    new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
					    new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
					    new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
					    new SqlParameter("@an_discount",SqlDbType.Decimal,18),
					    new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100)};
                    // The code "pi" selects receiving prices, and the supplier still comes from
                    // master.sup_no.
                    parameters[0].Value = "pi";
                    parameters[1].Value = branch;
                    parameters[2].Value = model.master.sup_no;
                    parameters[3].Value = item.item_no;
                    parameters[4].Value = detail.max_pack;
                    parameters[5].Value = 1;
                    parameters[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);

                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt1 = ds.Tables[0];

                        // The price comes from column index 1 of the first row, and an empty
                        // result table skips the line.
                        detail.real_prc = decimal.Parse(dt1.Rows[0][1].ToStringEx());
                        detail.sub_amt = detail.real_prc.ToDecimalEx() * detail.sub_qty.ToDecimalEx();
                        sum_amt += detail.sub_amt.ToDecimalEx();

                    }

                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "5 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                } // end detail

                // A receipt's sheet_amt becomes the sum of its repriced lines, and lines with no
                // price row are left out.
                model.master.sheet_amt = sum_amt;
            } // end models

            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 采购退货主表同步并返回
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectRoMasterAndDetail(List<roUpdata> models)
        {
            // Repricing for uploaded return sheets, which has the same steps, preconditions and
            // abort rules as the purchase order upload.
            Result result = new Result();
            SqlParameter[] parameters = null;
            foreach (roUpdata model in models)
            {
                if (model.master == null || model.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                decimal sum_amt = 0;
                string branch = model.master.branch_no;

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);

                foreach (ro_detail detail in model.detail)
                {

                    bi_t_item_infoResult item = new MILELOR.Mobile.BLL.BizGoods().GetInfo(detail.item_id);
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "采购退货单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }

                    parameters = new SqlParameter[] {
					    new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
					    new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
					    new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
					    new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
					    new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
					    new SqlParameter("@an_discount",SqlDbType.Decimal,18),
					    new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100)};
                    // The code "ro" selects return prices for the line's item, branch and
                    // supplier.
                    parameters[0].Value = "ro";
                    parameters[1].Value = branch;
                    parameters[2].Value = model.master.sup_no;
                    parameters[3].Value = item.item_no;
                    parameters[4].Value = detail.max_pack;
                    parameters[5].Value = 1;
                    parameters[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);

                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt1 = ds.Tables[0];

                        // Reads the second column of the first row, and an empty table skips the line.
                        detail.real_prc = decimal.Parse(dt1.Rows[0][1].ToStringEx());
                        detail.sub_amt = detail.real_prc.ToDecimalEx() * detail.sub_qty.ToDecimalEx();
                        sum_amt += detail.sub_amt.ToDecimalEx();

                    }

                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "5 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                } // end detail

                // A return sheet's amount is rebuilt from the lines that received a price, and any
                // uploaded total is discarded.
                model.master.sheet_amt = sum_amt;
            } // end models

            // The serialized result holds every sheet in the order uploaded, together with the
            // updated line prices and amounts.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 采购计划单主表查询(加这个只是陪着编译的)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPlanMaster(PosOrderParam param)
        {
           throw new NotImplementedException("无此接口");
        }
        /// <summary>
        /// 采购计划单明细表查询(加这个只是陪着编译的)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result  SelectPlanDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 到货分期查询(加这个只是陪着编译的)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectDMperiods(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }
        /// <summary>
        /// 到货期主表查询(加这个只是陪着编译的)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectDMQZZMaster(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 到货期明细表查询(加这个只是陪着编译的)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectDMQZZDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 按供应商查询特进保采主表(加这个只是陪着编译的)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectTJBCBySup(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }
        /// <summary>
        /// 特进保采主表查询(加这个只是陪着编译的)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectTJBCMaster(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 特进保采明细表查询(加这个只是陪着编译的)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectTJBCDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 商品查询(加这个只是陪着编译的)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPactItem(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 联营特进保采查询主表(加这个只是陪着编译的)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectLYTJBCMaster(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 联营特进保采查询明细表(加这个只是陪着编译的)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectLYTJBCDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }
        /// <summary>
        /// 查询采购入库单(加这个只是陪着编译的)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectCGRKDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }
    }
}
