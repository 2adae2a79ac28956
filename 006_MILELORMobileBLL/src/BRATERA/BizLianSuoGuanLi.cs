/*
 * Answers mobile queries and uploads for chain-store documents: purchase requests, distribution
 * out and in bills, and direct-distribution bills, each with a master-list query and a per-sheet
 * detail query, plus price recalculation for uploaded bills. Each query method checks softid and
 * builds SQL text from the optional filters, passing every quoted literal through SqlText. It runs
 * the text with DbHelperSQL.QueryTable, maps the rows with a local converter or
 * JsonHelp.DataTableChangeList, and returns the JSON text in Result.oResult. An empty result still
 * ends with bResult true, and the shared errorEr field and sErrCode carry the no-data code. The
 * upload methods look up each detail item through BizGoods, price it with the Pr_GetTransPrice
 * procedure, write the price and line amount back into the passed models, sum them into the master
 * total and return the whole list serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;

using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.BRATERA
{
    using System.Linq;
    using System.Text;
    using MILELOR.Mobile.Model;

    /// <summary>
    /// Overrides the ILianSuoGuanLi members. Its only instance state is errorEr, which each empty
    /// query overwrites.
    /// </summary>
    public class BizLianSuoGuanLi : ILianSuoGuanLi
    {
        /// <summary>
        /// Error code chosen by the last query that found no rows. It is written only in the
        /// no-data branches and is at once turned into the numeric text of sErrCode.
        /// </summary>
        private MILELOR.Mobile.Model.ErrorCode errorEr;

        /// <summary>
        /// SQL 字符串字面量转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' SQL literal, e.g. a'b
            // becomes a''b. Null stays null, and AppendFormat then inserts it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 要货申请
        #region 要货申请master
        /// <summary>
        ///  要货申请主单 查询
        /// </summary>
        /// <param name="param">param.sheet_no： 单据业务号  oper_id: 操作员；order_flag：单据状态 </param>
        /// <returns></returns>
        public override Result SelectBnMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string errMsg = string.Empty;
            // Only a non-null parameter whose softid is exactly -3 gets past this check. Any other
            // input returns at once with bResult false and this message, before any SQL is built.
            if (param == null || param.softid != -3)
            {

                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT T1.sheet_no,T1.oper_id ,T1.order_man,T1.valid_date,T1.[oper_date] ,T1.approve_date,T1.total_amount,");
            // sup_no is returned under the name d_branch_no, which is the column ToBnMasterModel
            // reads into the model's d_branch_no.
            strSql.Append("T1.approve_flag,T1.branch_no ,T1.order_status,T1.sup_no as d_branch_no ");
            strSql.Append("  FROM co_t_order_main T1  ");
            // Lists only type-N requests whose approve_flag is 1. ISNULL makes a missing flag
            // count as 0, so unapproved and flagless sheets are both left out.
            strSql.Append(" WHERE T1.trans_no = 'N'  AND ISNULL(T1.approve_flag,'0')='1'  ");

            // Each filter is appended only when its parameter has non-blank text. A parameter with
            // every filter empty therefore lists every approved type-N request.
            if (!string.IsNullOrWhiteSpace(param.order_status))
            {
                strSql.AppendFormat(" AND  T1.order_status = '{0}' ", SqlText(param.order_status));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // Branch filters are prefix matches: branchNo 01 selects branches 01, 0101, 0102
                // and any other number starting with 01.
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branch_no = param.d_branchNo;
                strSql.AppendFormat(" AND T1.sup_no like '{0}%' ", SqlText(d_branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // The sheet number and operator filters are exact equalities, unlike the branch
                // prefixes.
                strSql.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
            }
            // The end date is applied only inside the begin-date branch. An endDate sent without
            // beginDate is ignored, and beginDate alone leaves the range open at the top. Both are
            // compared as text literals with oper_date, so they must be in a form SQL Server can
            // convert.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                }
            }
            // The complete SQL text is written to the debug log before it runs.
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询主单 参数sql： " + UtilityHandler.ToStringEx(strSql));
            dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
            // A null table or zero rows is not treated as a failure. bResult still ends true, and
            // only sErrCode tells the caller that no data was found.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString<List<bn_masterResult>>(this.ToBnMasterModel(dt));
            }
            else
            {
                this.errorEr = ErrorCode.暂无您要查询的数据;
                result.sErrCode = ((int)this.errorEr).ToString();
            }

            result.bResult = true;
            return result;
        }



        /// <summary>
        /// 要货申请的主单
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<bn_masterResult> ToBnMasterModel(DataTable dts)
        {
            // Builds one bn_masterResult per row, in table order. Every model gets softid -3
            // whatever the row holds, and an empty table gives an empty list.
            List<bn_masterResult> datalist = new List<bn_masterResult>();
            bn_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new bn_masterResult();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);

                model.d_branch_no = UtilityHandler.ToStringEx(dr["d_branch_no"]);
                // total_amount becomes sheet_amt and order_man becomes deal_man. ToDecimalEx and
                // ToStringEx do the cell conversions.
                model.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]);

                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                model.deal_man = UtilityHandler.ToStringEx(dr["order_man"]);

                // A date is parsed only when the cell's text is non-empty, so a NULL date leaves
                // the model property at its default. Non-empty text that DateTime.Parse cannot
                // read throws out of the converter.
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                }
                // order_status is exposed to the client as order_flag, next to the raw
                // approve_flag.
                model.order_flag = UtilityHandler.ToStringEx(dr["order_status"]);
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                datalist.Add(model);
            }
            return datalist;
        }
        #endregion
        #region 要货申请detail
        /// <summary>
        /// 要货申请 明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectBnDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string errMsg = string.Empty;
            if (param == null || param.softid != -3)
            {

                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // Reads the detail lines of one type-N request sheet from co_t_order_child joined to
            // its master. The inner query finds each line's unit row in bi_t_item_unit, matching
            // either its item_no or its memo, with the same unit_factor. The outer query then
            // joins item info on the resolved item number to get item_subno.
            strSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,memo,aa.barcode,aa.unit_no,aa.unit_factor,order_qnty,in_price,sub_amount,dh_qty,other1,");
            // org_amt is in_price times the quantity computed by the inner query, so for approved
            // sheets it uses the converted quantity. It is cast to numeric(18,4).
            strSql.Append("discount,c.item_subno,cast(([in_price]*[order_qnty]) as numeric(18,4)) as org_amt,out_qty  ");
            strSql.Append(" from( ");
            // When the unit row's memo is the '基本单位' marker, the unit row's own item_no is used,
            // otherwise its memo. With no matching unit row the value is NULL, and ToBnDetalModel
            // later falls back to the line's item_no.
            strSql.Append(" select a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,barcode,unit_no,a.unit_factor,a.discount,  ");
            // For approved sheets the stored quantities are divided by unit_factor and kept to
            // four decimals: order_qnty 24 with unit_factor 12 reads back as 2.0000. Unapproved
            // sheets return the stored quantity unchanged.
            strSql.Append("  case approve_flag when '1' then   cast((out_qty/a.unit_factor) as numeric(18,4))  else out_qty  end as out_qty,   ");
            strSql.Append("  case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end  as [order_qnty],in_price,sub_amount,dh_qty,a.other1    ");
            strSql.Append("  FROM co_t_order_child  a  inner join co_t_order_main t on t.trans_no = 'N' and a.sheet_no=t.sheet_no  ");
            strSql.Append("  left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor    ");
            // sheetNo has no blank check. A null or empty value produces sheet_no='' in the query.
            strSql.AppendFormat(" WHERE a.sheet_no='{0}'", SqlText(param.sheetNo));
            strSql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询明细 参数sql： " + UtilityHandler.ToStringEx(strSql));
            dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString<List<bn_detailResult>>(this.ToBnDetalModel(dt));
            }
            else
            {
                this.errorEr = ErrorCode.暂无您要查询的数据;
                result.sErrCode = ((int)this.errorEr).ToString();
            }

            result.bResult = true;
            return result;
        }
        
        /// <summary>
        /// 要货申请 对象转换
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<bn_detailResult> ToBnDetalModel(DataTable dts)
        {
            // Builds one bn_detailResult per row, with softid forced to -3, in the order the query
            // returned the rows.
            List<bn_detailResult> datalist = new List<bn_detailResult>();
            bn_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new bn_detailResult();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                // sheet_sort goes through int.Parse, so the cell's text must be an integer.
                model.sheet_sort = int.Parse(UtilityHandler.ToStringEx(dr["sheet_sort"]));
                // item_id prefers the resolved memo column and falls back to the raw item_no when
                // memo comes back blank.
                model.item_id = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = UtilityHandler.ToStringEx(dr["item_no"]);
                }
                model.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                // unit_factor fills both max_pack and curr_pack, and the converted order quantity
                // fills both base_qty and sub_qty. out_qty becomes mo_qty, dh_qty becomes
                // mo_give_qty and in_price becomes real_prc.
                model.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                model.base_qty = UtilityHandler.ToDecimalEx(dr["order_qnty"]);
                model.sub_qty = UtilityHandler.ToDecimalEx(dr["order_qnty"]);
                model.mo_qty = UtilityHandler.ToDecimalEx(dr["out_qty"]);
                model.mo_give_qty = UtilityHandler.ToDecimalEx(dr["dh_qty"]);
                model.real_prc = UtilityHandler.ToDecimalEx(dr["in_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);

                datalist.Add(model);
            }
            return datalist;
        }

        #endregion
        #endregion
        #region 配送出库
        #region 配送出库master
        /// <summary>
        ///     配送出库  主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectMoMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string errMsg = string.Empty;
            // Same softid gate as the request queries: anything other than -3 returns before any
            // SQL is built.
            if (param == null || param.softid != -3)
            {

                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.sheet_no,T1.oper_id ,t1.voucher_no,t1.deal_man, ");
            strSql.Append(" (T1.d_branch_no) as d_branch_no,T1.total_amount,(T1.branch_no) as  branch_no ");
            strSql.Append("  FROM ic_t_dist_inout_master T1  ");
            // Lists distribution-out (MO) masters. The approval filter is optional here, unlike
            // the request list, which always requires flag 1.
            strSql.Append(" WHERE T1.trans_no = 'MO'   ");

            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                strSql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
            }
            // Leaves out any MO sheet that an MI sheet already names in its voucher_no. Once a
            // receiving bill exists for a delivery, that delivery drops out of this list.
            strSql.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_dist_inout_master T5 WHERE T5.trans_no = 'MI' and T1.sheet_no=T5.voucher_no ) ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // Branch and opposite-branch filters are prefix matches on branch_no and
                // d_branch_no, as in the request list.
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branch_no = param.d_branchNo;
                strSql.AppendFormat(" AND T1.d_branch_no like '{0}%' ", SqlText(d_branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
            }
            // As in the other lists, endDate counts only together with beginDate.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询主单 参数sql： " + strSql.ToString());
            // Here the builder is turned into text with ToString rather than
            // UtilityHandler.ToStringEx.
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString<List<mo_masterResult>>(this.DataRowToModel(dt));
            }
            else
            {
                this.errorEr = ErrorCode.暂无您要查询的数据;
                result.sErrCode = ((int)this.errorEr).ToString();
            }

            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Maps MO master rows to mo_masterResult with softid -3. voucher_no becomes bn_sheet,
        /// valid_date becomes pay_date, and mi_flag is always "00", which agrees with the query
        /// keeping only sheets no MI bill references.
        /// </summary>
        public List<mo_masterResult> DataRowToModel(DataTable dts)
        {
            List<mo_masterResult> datalist = new List<mo_masterResult>();
            mo_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new mo_masterResult();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.d_branch_no = UtilityHandler.ToStringEx(dr["d_branch_no"]);

                model.bn_sheet = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.mi_flag = "00";

                model.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                // deal_man uses the cell's own ToString, so a DBNull cell gives an empty string.
                model.deal_man = dr["deal_man"].ToString();

                // Each of the three dates is parsed only when its cell's text is non-empty.
                // Otherwise the property keeps its default.
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                }
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                {
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                datalist.Add(model);
            }
            return datalist;
        }
        #endregion
        #region 配送出库

        /// <summary>
        ///  配送出库  明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectMoDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string errMsg = string.Empty;
            if (param == null || param.softid != -3)
            {

                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // memo gets an 'S' prefix in SQL. Under SQL Server's default null handling, 'S' plus
            // NULL is NULL, and ToDetalModel then builds 'S' plus item_no instead.
            strSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
            // Prices come from the branch price view when it has a row and fall back to the
            // item-info prices through ISNULL.
            strSql.Append(" ISNULL(e.price,d.item_price) item_price,ISNULL(e.sale_price,d.item_sale_price) item_sale_price,d.item_subno,");
            strSql.Append(" order_freeqty,voucher_no,voucher_sheet_sort,approve_date,discount,cast(([in_price]*[inout_qty]) as numeric(18,4))  as org_amt ");
            strSql.Append(" from( ");
            strSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,(case memo when '基本单位' then b.item_no else memo end) as  memo,barcode,unit_no,a.unit_factor,a.discount, ");
            // For approved sheets, only lines without a voucher_no are divided by unit_factor;
            // lines that carry a voucher keep inout_qty as stored. With unit_factor 6 and 18
            // stored on an approved sheet, a line with no voucher gives 3.0000 and a line with a
            // voucher gives 18.
            strSql.Append(" case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end inout_qty, ");
            // The inner org_amt repeats the quantity expression. The outer select computes its own
            // org_amt from in_price and the already converted inout_qty, which gives the same
            // figure.
            strSql.Append(" cast(([in_price]*case approve_flag when '1' then  (  case isnull( a.voucher_no,'') when ''  then cast((inout_qty/a.unit_factor) as numeric(18,4)) else inout_qty end)  else inout_qty  end) as numeric(18,4)) as org_amt,  ");
            strSql.Append(" in_price,out_price,sub_amount,a.valid_date,a.other1,order_freeqty,a.voucher_no,voucher_sheet_sort,c.approve_date,c.branch_no  ");
            strSql.Append(" FROM ic_t_dist_inout_detail  a left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            strSql.Append("  left join ic_t_dist_inout_master c on a.sheet_no = c.sheet_no ");
            strSql.AppendFormat("   WHERE a.sheet_no='{0}'   ", SqlText(param.sheetNo));
            // The branch price is looked up in view_item_price on the first two characters of the
            // master's branch, so branch 0103 uses the prices for 01. view_item_info is joined
            // through the comma and WHERE as an inner join, so lines whose item_no has no row
            // there are dropped.
            strSql.Append(" ) aa  left join view_item_price e on e.item_no=aa.memo  AND e.branch_no = left(aa.branch_no,2),  view_item_info d  WHERE aa.item_no=d.item_no  ");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询明细 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString<List<mo_detailResult>>(this.ToDetalModel(dt));
            }
            else
            {
                this.errorEr = ErrorCode.暂无您要查询的数据;
                result.sErrCode = ((int)this.errorEr).ToString();
            }

            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 配送出库dataRow转换
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<mo_detailResult> ToDetalModel(DataTable dts)
        {
            // Builds one mo_detailResult per row with softid -3. sheet_sort and voucher_sheet_sort
            // go through ToIntEx here rather than int.Parse.
            List<mo_detailResult> datalist = new List<mo_detailResult>();
            mo_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new mo_detailResult();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                model.item_id = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    // A char 'S' plus a string concatenates to text: item_no 1001 gives S1001, the
                    // same prefix the SQL puts on memo.
                    model.item_id = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                }
                model.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                model.base_qty = UtilityHandler.ToDecimalEx(dr["inout_qty"]);
                model.sub_qty = UtilityHandler.ToDecimalEx(dr["inout_qty"]);
                // in_price maps to org_prc with org_amt beside it, while out_price becomes
                // real_prc, the price actually charged.
                model.org_prc = UtilityHandler.ToDecimalEx(dr["in_price"]);
                model.org_amt = UtilityHandler.ToDecimalEx(dr["org_amt"]);
                model.real_prc = UtilityHandler.ToDecimalEx(dr["out_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                // order_freeqty is exposed as mi_qty, and voucher_sheet_sort as voucher_sort.
                model.mi_qty = UtilityHandler.ToDecimalEx(dr["order_freeqty"]);
                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.voucher_sort = UtilityHandler.ToIntEx(dr["voucher_sheet_sort"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                // item_sale_price is the ISNULL fallback column of the query, so it holds the
                // branch sale price when one exists.
                model.item_sale_price = UtilityHandler.ToDecimalEx(dr["item_sale_price"]);

                datalist.Add(model);
            }
            return datalist;
        }
        #endregion
        #endregion
        #region 配送入库
        #region 配送入库master
        /// <summary>
        /// 配送入库主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectMiMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string errMsg = string.Empty;
            // The softid gate is the same as in every other query method.
            if (param == null || param.softid != -3)
            {

                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // Lists distribution-in (MI) masters. The constant -3 is selected as a softid column,
            // so every row carries that value in the table handed to DataTableChangeList.
            strSql.Append(" SELECT -3 as softid,T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.sheet_no,T1.oper_id,t1.voucher_no, ");
            strSql.Append(" t1.deal_man,T1.d_branch_no,T1.total_amount,T1.branch_no,startpick_flag,picksheet_no,T1.approve_man,T1.other1,T1.del_flag ");
            strSql.Append(" FROM ic_t_dist_inout_master T1   WHERE  T1.trans_no = 'MI' ");

            // Unlike the MO list, no NOT EXISTS test applies here. Every MI sheet matching the
            // filters is returned.
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                strSql.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branch_no = param.d_branchNo;
                strSql.AppendFormat(" AND T1.d_branch_no like '{0}%' ", SqlText(d_branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送入库查询主单 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The rows are mapped by JsonHelp.DataTableChangeList instead of a local
                // converter, so which fields get filled depends on that helper and the selected
                // column names.
                List<ic_t_dist_inout_masterResult> List = JsonHelp.DataTableChangeList<ic_t_dist_inout_masterResult>(dt);

                result.oResult = JsonHelp.ToString<List<ic_t_dist_inout_masterResult>>(List);
            }
            else
            {
                this.errorEr = ErrorCode.暂无您要查询的数据;
                result.sErrCode = ((int)this.errorEr).ToString();
            }

            result.bResult = true;
            return result;
        }

        #endregion
        #region 配送入库detail
        /// <summary>
        ///     配送入库 明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectMiDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string errMsg = string.Empty;
            if (param == null || param.softid != -3)
            {

                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // Every MI detail row is given softid -7, and the resolved memo is returned under the
            // column name item_no.
            strSql.Append(" select -7 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
            strSql.Append(" order_freeqty,voucher_no,voucher_sheet_sort,approve_date,discount,c.item_subno,cast(([in_price]*[inout_qty]) as numeric(18,4)) as org_amt ");
            strSql.Append(" from( ");
            strSql.Append(" SELECT sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,barcode,unit_no,a.unit_factor,discount,");
            // Unlike the MO and ZP detail queries, the quantity is always divided by unit_factor,
            // whatever the approval flag: 30 stored with factor 10 gives 3.0000.
            strSql.Append(" cast(([inout_qty]/a.[unit_factor]) as numeric(18,4)) as inout_qty,in_price,out_price,sub_amount,valid_date,other1,order_freeqty,voucher_no,voucher_sheet_sort,approve_date  ");
            strSql.Append(" FROM ic_t_dist_inout_detail a left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // There is no blank check on sheetNo, and no join to the master restricts the
            // trans_no.
            strSql.AppendFormat(" WHERE sheet_no='{0}'", SqlText(param.sheetNo));
            strSql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送入库查询明细 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Converted by DataTableChangeList, so the -7 softid and aliased item_no reach the
                // result through that helper.
                List<ic_t_dist_inout_detailResult> result_list = JsonHelp.DataTableChangeList<ic_t_dist_inout_detailResult>(dt);

                result.oResult = JsonHelp.ToString<List<ic_t_dist_inout_detailResult>>(result_list);
            }
            else
            {
                this.errorEr = ErrorCode.暂无您要查询的数据;
                result.sErrCode = ((int)this.errorEr).ToString();
            }

            result.bResult = true;
            return result;
        }
        #endregion

        #endregion
        #region 直配单
        #region 直配单master
        /// <summary>
        /// 直配单 主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectIcMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string errMsg = string.Empty;
            // The same softid gate applies before any SQL is built.
            if (param == null || param.softid != -3)
            {

                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT sheet_no,trans_no,branch_no,d_branch_no,voucher_no,deal_man,oper_id,oper_date ");
            strSql.Append(" ,approve_flag,approve_man,approve_date,other1,order_status,total_amount,valid_date ");
            strSql.Append("  FROM ic_t_dist_inout_master  T1 ");
            // Direct-distribution masters are selected by pick_type ZP, while SelectIcDetail joins
            // its master on trans_no ZP.
            strSql.Append(" WHERE T1.pick_type = 'ZP'   ");

            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                strSql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string d_branch_no = param.d_branchNo;
                strSql.AppendFormat(" AND T1.d_branch_no like '{0}%' ", SqlText(d_branch_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                // oper_date is written here without brackets; the comparison is the same as in the
                // other lists.
                strSql.AppendFormat(" and T1.oper_date >= '{0}'", SqlText(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.oper_date <= '{0}'", SqlText(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizLianSuoGuanLi), " 直配单 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows go through the hand-written DataRowToIcLhModel rather than
                // DataTableChangeList, which the MI list uses for the same result type.
                result.oResult = JsonHelp.ToString<List<ic_t_dist_inout_masterResult>>(this.DataRowToIcLhModel(dt));
            }
            else
            {
                this.errorEr = ErrorCode.暂无您要查询的数据;
                result.sErrCode = ((int)this.errorEr).ToString();
            }

            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Copies ZP master columns into ic_t_dist_inout_masterResult by hand, with softid forced
        /// to -3. The date guards test the cell's own ToString text before parsing.
        /// </summary>
        public List<ic_t_dist_inout_masterResult> DataRowToIcLhModel(DataTable dts)
        {
            List<ic_t_dist_inout_masterResult> datalist = new List<ic_t_dist_inout_masterResult>();
            ic_t_dist_inout_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ic_t_dist_inout_masterResult();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.d_branch_no = UtilityHandler.ToStringEx(dr["d_branch_no"]);
                model.trans_no = UtilityHandler.ToStringEx(dr["trans_no"]);
                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.total_amount = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                model.deal_man = UtilityHandler.ToStringEx(dr["deal_man"]);
                model.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                if (dr["oper_date"] != null && dr["oper_date"].ToString() != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToString() != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                }
                if (dr["valid_date"] != null && dr["valid_date"].ToString() != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }
                model.order_status = UtilityHandler.ToStringEx(dr["order_status"]);
                model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                datalist.Add(model);
            }
            return datalist;
        }
        #endregion
        #region 直配單detail
        /// <summary>
        /// 直配单dail
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectIcDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string errMsg = string.Empty;
            if (param == null || param.softid != -3)
            {

                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // Reads ZP detail lines with memo prefixed 'S' in SQL, as in the MO detail. item_subno
            // comes from bi_t_item_info joined on the unprefixed memo.
            strSql.Append(" select aa.sheet_no,sheet_sort,voucher_no,voucher_sheet_sort,aa.item_no,aa.barcode,('S'+memo) as memo, ");
            strSql.Append("aa.unit_no,aa.unit_factor,inout_qty,order_freeqty,c.item_subno,chest_no,sub_amount,aa.in_price,aa.out_price,aa.discount,aa.other1  ");
            strSql.Append(" from ( ");
            strSql.Append(" SELECT a.[sheet_no],sheet_sort,a.voucher_no,a.voucher_sheet_sort,a.item_no,a.barcode,a.sub_amount,a.in_price,a.out_price,");
            strSql.Append(" case b.memo  when '基本单位' then b.item_no else b.memo end as  memo,unit_no,a.unit_factor,chest_no, ");
            // Approved sheets have inout_qty divided by unit_factor to four decimals, and
            // unapproved sheets keep it raw. The inner join on trans_no ZP means a sheet of any
            // other type returns no rows.
            strSql.Append(" order_freeqty,case approve_flag when '1' then  cast((inout_qty/a.[unit_factor]) as numeric(18,4) ) else inout_qty end  as inout_qty,a.discount,a.other1   ");
            strSql.Append(" FROM ic_t_dist_inout_detail a inner join ic_t_dist_inout_master t on t.trans_no = 'ZP'  and a.sheet_no=t.sheet_no left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and  a.[unit_factor]=b.unit_factor  ");
            strSql.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));
            strSql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "拣货单(配送) 明细 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString<List<ic_t_dist_inout_detailResult>>(this.ToIcLhDetalModel(dt));
            }
            else
            {
                this.errorEr = ErrorCode.暂无您要查询的数据;
                result.sErrCode = ((int)this.errorEr).ToString();
            }

            result.bResult = true;
            return result;
        }
        /// <summary>
        /// Unlike the other converters, this one leaves softid unset on the models.
        /// </summary>
        public List<ic_t_dist_inout_detailResult> ToIcLhDetalModel(DataTable dts)
        {
            List<ic_t_dist_inout_detailResult> datalist = new List<ic_t_dist_inout_detailResult>();
            ic_t_dist_inout_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ic_t_dist_inout_detailResult();

                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                // item_no takes the S-prefixed memo, or 'S' plus the raw item_no when memo is
                // blank: item 2002 with no unit memo gives S2002.
                model.item_no = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_no))
                {
                    model.item_no = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                }
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                model.unit_factor = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.inout_qty = UtilityHandler.ToDecimalEx(dr["inout_qty"]);
                model.in_price = UtilityHandler.ToDecimalEx(dr["in_price"]);
                model.out_price = UtilityHandler.ToDecimalEx(dr["out_price"]);
                model.sub_amount = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                model.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                // cost_price is read only when the table has that column, so a table without it
                // still converts.
                if (dts.Columns.Contains("cost_price"))
                {
                    model.cost_price = UtilityHandler.ToDecimalEx(dr["cost_price"]);
                }
                model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.order_freeqty = UtilityHandler.ToDecimalEx(dr["order_freeqty"]);
                model.chest_no = UtilityHandler.ToStringEx(dr["chest_no"]);
                model.discount = UtilityHandler.ToDecimalEx(dr["discount"]);
                model.voucher_sheet_sort = UtilityHandler.ToIntEx(dr["voucher_sheet_sort"]);
   
                datalist.Add(model);
            }
            return datalist;
        }
        #endregion
        #endregion

        #region 上行 
        #region 要货申请
        /// <summary>
        /// Recomputes prices for uploaded purchase requests. Bills are handled in list order. The
        /// first bill with a bad softid, or the first line whose item is unknown, stops the method
        /// with that message, and bills priced before it keep their changed values in the caller's
        /// list.
        /// </summary>
        public override Result SelectBnMasterAndDetail(List<bnUpdata> models)
        {
            Result result = new Result();
            SqlParameter[] parma = null;
            decimal master_bn = 0;
            string branchNo = string.Empty;
            bi_t_item_infoResult goods = null;
            BizGoods gbll = new BizGoods();
            foreach (var item in models)
            {
                if (item.master == null || item.master.softid != -3)
                {

                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [bn_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                // The total is reset for each bill, so every master sums only its own lines.
                master_bn = 0;
                branchNo = item.master.branch_no;

                foreach (var child in item.detail)
                {
                    // item_id is looked up through BizGoods.GetInfo, and a missing record or a
                    // null item_subno counts as an unknown item. The procedure then receives
                    // goods.item_no from that record, not the uploaded item_id.
                    goods = gbll.GetInfo(child.item_id);
                    if (goods == null || goods.item_subno == null)
                    {
                        result.errMsg = "要货申请单 与其关联的商品ID:" + child.item_id + " 不存在!";
                        return result;

                    }
                    // The procedure receives, in order: the transaction code, the master's branch,
                    // its d_branch_no as the opposite branch, the item number, the line's max_pack
                    // as unit factor, its zk_rate as discount, and the fixed text /1.
                    parma = new SqlParameter[]{
                              new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30), 
                              new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4), 
                              new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10), 
                              new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),
                              new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                              new SqlParameter("@an_discount", SqlDbType.Decimal,18),      
                              new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)                                                      
					};
                    
                    
                    parma[0].Value = "bn";
                    parma[1].Value = branchNo;
                    parma[2].Value = item.master.d_branch_no;
                    parma[3].Value = goods.item_no;
                    parma[4].Value = child.max_pack;
                    parma[5].Value = child.zk_rate;
                    parma[6].Value = "/1";
                    
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parma, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_id " + child.item_id + "; detail.real_prc =" + child.real_prc);
                    // When the procedure returns no table, the line keeps its uploaded price and
                    // amount and adds nothing to the bill total.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // For purchase requests the price is the second column of the first
                        // returned row, parsed with decimal.Parse; the MO and ZP uploads read the
                        // first column instead. The line amount is price times sub_qty, e.g. 3.50
                        // × 4 = 14.00, which is added to the bill total.
                        child.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));
                        child.sub_amt = UtilityHandler.ToDecimalEx(child.real_prc) * UtilityHandler.ToDecimalEx(child.sub_qty);
                        master_bn += UtilityHandler.ToDecimalEx(child.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_id " + child.item_id + "; detail.real_prc =" + child.real_prc);
                }
                // sheet_amt is overwritten with the sum of the recomputed line amounts. Lines that
                // got no price table do not count.
                item.master.sheet_amt = master_bn;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + item.master.sheet_amt);
            }

            // The whole list is returned as JSON, with every price and amount written into it
            // above.
            result.oResult = JsonHelp.ToString<List<bnUpdata>>(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }
        #endregion
        #region 配送出库
        /// <summary>
        /// //获取配送出库 批次价
        /// </summary>
        /// <returns></returns>
        public override Result SelectMoMasterAndDetail(List<moUpdata> models)
        {
            // Same flow as the request upload, but with transaction code mo and the result message
            // for an upload.
            Result result = new Result();
            SqlParameter[] parma = null;
            decimal master_mo = 0;
            string branchNo = string.Empty;
            bi_t_item_infoResult goods = null;
            BizGoods gbll = new BizGoods();
            foreach (var item in models)
            {
                if (item.master == null || item.master.softid != -3)
                {

                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                master_mo = 0;
                branchNo = item.master.branch_no;

                // Logs the client's total before it is replaced by the recomputed sum.
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.sheet_amt =" + item.master.sheet_amt);
                foreach (var child in item.detail)
                {
                    // An unknown item stops the whole call, and bills already processed keep their
                    // new prices in the caller's list.
                    goods = gbll.GetInfo(child.item_id);
                    if (goods == null || goods.item_subno == null)
                    {
                        result.errMsg = "配送出库 与其关联的商品ID:" + child.item_id + " 不存在!";
                        return result;

                    }
                    parma = new SqlParameter[]{
                              new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30), 
                              new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4), 
                              new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10), 
                              new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),
                              new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                              new SqlParameter("@an_discount", SqlDbType.Decimal,18),      
                              new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)                                                      
					};
                    parma[0].Value = "mo";
                    parma[1].Value = branchNo;
                    parma[2].Value = item.master.d_branch_no;
                    parma[3].Value = goods.item_no;
                    parma[4].Value = child.max_pack;
                    parma[5].Value = child.zk_rate;
                    parma[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parma, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_id " + child.item_id + " ； detail.org_prc =" + child.org_prc + "; detail.real_prc =" + child.real_prc);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // The MO price is the first column of the first row, converted with
                        // ToDecimalEx. The line amount is real_prc times sub_qty: 2.40 × 10 gives
                        // 24.00.
                        child.real_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][0]);
                        child.sub_amt = UtilityHandler.ToDecimalEx(child.real_prc) * UtilityHandler.ToDecimalEx(child.sub_qty);
                        master_mo += UtilityHandler.ToDecimalEx(child.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_id " + child.item_id + " ； detail.org_prc =" + child.org_prc + "; detail.real_prc =" + child.real_prc);
                }
                // The bill total becomes the sum of the lines that were priced.
                item.master.sheet_amt = master_mo;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + item.master.sheet_amt);
            }

            result.oResult = JsonHelp.ToString<List<moUpdata>>(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }
        #endregion
        #region 直配单
        /// <summary>
        /// 直配单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectZpMasterAndDetail(List<icUpdata> models)
        {
            // Same flow for direct-distribution uploads, but on the ic models. item_no is used for
            // the lookup, unit_factor and discount go to the procedure, out_price and inout_qty
            // give the amount, and the sum goes to total_amount.
            Result result = new Result();
            SqlParameter[] parma = null;
            decimal master_mo = 0;
            string branchNo = string.Empty;
            bi_t_item_infoResult goods = null;
            BizGoods gbll = new BizGoods();
            foreach (var item in models)
            {
                if (item.master == null || item.master.softid != -3)
                {

                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                master_mo = 0;
                branchNo = item.master.branch_no;

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.total_amount =" + item.master.total_amount);
                foreach (var child in item.detail)
                {
                    goods = gbll.GetInfo(child.item_no);
                    if (goods == null || goods.item_subno == null)
                    {
                        result.errMsg = "配送出库 与其关联的商品ID:" + child.item_no + " 不存在!";
                        return result;
                    }
                    parma = new SqlParameter[]{
                              new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30), 
                              new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4), 
                              new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10), 
                              new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),
                              new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                              new SqlParameter("@an_discount", SqlDbType.Decimal,18),      
                              new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)                                                      
					};
                    // Transaction code zp selects the direct-distribution pricing in
                    // Pr_GetTransPrice.
                    parma[0].Value = "zp";
                    parma[1].Value = branchNo;
                    parma[2].Value = item.master.d_branch_no;
                    parma[3].Value = goods.item_no;
                    parma[4].Value = child.unit_factor;
                    parma[5].Value = child.discount;
                    parma[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parma, "table1");
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_no " + child.item_no + "; detail.out_price =" + child.out_price);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // The first column of the first row becomes out_price. sub_amount is
                        // out_price times inout_qty: 8.00 × 3 gives 24.00, which is added to the
                        // bill total.
                        child.out_price = UtilityHandler.ToDecimalEx(dt.Rows[0][0]);
                        child.sub_amount = UtilityHandler.ToDecimalEx(child.out_price) * UtilityHandler.ToDecimalEx(child.inout_qty);
                        master_mo += UtilityHandler.ToDecimalEx(child.sub_amount);
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_no " + child.item_no + "; detail.out_price =" + child.out_price);
                }
                // total_amount is replaced by the sum of the recomputed line amounts.
                item.master.total_amount = master_mo;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.total_amount =" + item.master.total_amount);
            }
            result.oResult = JsonHelp.ToString<List<icUpdata>>(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// 获取当前物流配送中心商品最高价
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public override Result GetInfoMaxPrice(itemPriceParam itemNo)
        {
            // Starts with bResult false and a failure message, which are replaced only after the
            // price query has run.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            decimal price = 0;
            if (itemNo == null || itemNo.softid != -3)
            {

                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // The item is resolved through BizGoods first, and the SQL then uses goods.item_no
            // from that record.
            bi_t_item_infoResult goods = new BizGoods().GetInfo(itemNo.item_no);
            if (goods == null || goods.item_subno == null)
            {
                result.errMsg = "商品ID:" + itemNo.item_no + " 不存在!";
                return result;
               
            }
            // Takes the highest in_prc among ic_t_fifo_in rows with In_TRANS A for the item. The
            // left join leaves the maximum NULL when there are none, and ISNULL then returns the
            // item's item_price. Batch prices 5.20 and 5.80 give 5.80; no batches give item_price.
            string sql = string.Format("select isnull(max(a.in_prc),b.item_price) as max_price  from view_item_info b left join ic_t_fifo_in a on b.item_no=a.item_no  and a.In_TRANS='A'  where  b.item_no='{0}' group by b.item_price ", SqlText(goods.item_no));
            Log.WriteDebug(typeof(BizGoods), "直配单批次最高价：" + sql);
            // GetSingle's value is converted with ToDecimalEx and returned as a decimal in
            // oResult, not as JSON text.
            price = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(sql));
            result.oResult = price;
            result.bResult = true;
            result.errMsg = "成功";
            return result;
        }
        #endregion
        #endregion

        #region 不支持此版本
        /// <summary>
        /// These four operations throw NotSupportedException instead of returning a Result, so a
        /// caller must catch the exception rather than test bResult.
        /// </summary>
        public override Result SelectBTMaster(PosOrderParam param)
        {
            throw new NotSupportedException("该版本无此功能");
        }

        public override Result SelectBTDetail(PosOrderParam param)
        {
            throw new NotSupportedException("该版本无此功能");
        }

        /// <summary>
        /// The TQ master and detail queries behave the same way and throw on every call.
        /// </summary>
        public override Result SelectTQMaster(PosOrderParam param)
        {
            throw new NotSupportedException("该版本无此功能");
        }

        public override Result SelectTQDetail(PosOrderParam param)
        {
            throw new NotSupportedException("该版本无此功能");
        }
        #endregion
    }
}
