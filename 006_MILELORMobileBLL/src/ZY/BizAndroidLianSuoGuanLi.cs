/*
 * Serves mobile-client queries over three kinds of sheets: order requests in
 * co_t_order_main/co_t_order_child, and 'ZP' and 'MO' sheets in ic_t_dist_inout_master/detail. It
 * also provides price lookups used before upload. Each Select…Master/Detail method rejects a param
 * whose softid is not -7, appends optional filters to a SQL string whose values pass through
 * SqlSafe, runs it with DbHelperSQL.QueryTable and returns the rows as a JSON list in
 * Result.oResult. An empty result still sets bResult to true and reports no data only through
 * sErrCode, which is taken from the errorEr field. SelectMoPrice and SelectBnPrice call
 * Pr_GetTransPrice for each line, write the price and line amount back into the uploaded models,
 * total them into each master and return the same models as JSON.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Derives from IAndroidLianSuoGuanLi and overrides its query methods; apart from errorEr it
    /// holds no state, and each method builds its own SQL and Result per call.
    /// </summary>
    public class BizAndroidLianSuoGuanLi : IAndroidLianSuoGuanLi
    {
        /// <summary>
        /// Error code chosen by a query method. It is written only on the no-rows path and is
        /// immediately converted to its integer text for Result.sErrCode, so its value between
        /// calls carries no meaning.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubles every single quote so a value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil. Null stays null, and AppendFormat/string.Format then insert
            // it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询要货申请主单（号）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectBnMaster(PosOrderParam param)
        {
            Result res = new Result();
            DataTable dt = new DataTable();
            // bResult starts false so that the softid rejection below returns a failure; it
            // becomes true only after the query has run.
            res.bResult = false;
            // Only softid -7 is accepted, and a null param is rejected here before any of its
            // fields are read.
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT -7 as softid,sheet_no,oper_id,order_man,valid_date,oper_date,total_amount,");
            strSql.Append(" approve_date,approve_flag,branch_no,order_status,sup_no,memo,del_flag ");
            // trans_no 'N' is fixed for this sheet type. Every later filter is appended with AND,
            // so the order of the blocks does not change the result.
            strSql.Append(" FROM co_t_order_main   WHERE trans_no = 'N'  ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // A NULL approve_flag is compared as '0', so an approve_flag of "0" also matches
                // rows where the column is NULL.
                strSql.AppendFormat("  AND ISNULL(approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag));
            }
            // When is_quote is blank, only rows with order_status '0' are returned; any non-blank
            // is_quote lifts that restriction.
            if (string.IsNullOrWhiteSpace(param.is_quote))
            {
                strSql.Append("   AND order_status= '0' ");
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                // Prefix match: branchNo "01" matches branch_no 01, 010, 0123 and so on.
                strSql.AppendFormat(" and branch_no like '{0}%'", SqlSafe(branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string supNo = param.d_branchNo;
                // d_branchNo filters the sup_no column here, again as a prefix match.
                strSql.AppendFormat(" AND sup_no like '{0}%' ", SqlSafe(supNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and sheet_no='{0}'", SqlSafe(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and oper_id='{0}'", SqlSafe(param.oper_id));
            }
            // The date range is built only when beginDate is set, so an endDate given without
            // beginDate is ignored. Both dates are compared as text literals, so their format must
            // be one SQL Server can convert to oper_date's type.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and [oper_date] >= '{0}'", SqlSafe(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and [oper_date] <= '{0}'", SqlSafe(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizAndroidLianSuoGuanLi), "要货申请 查询主单 参数sql： " + strSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(strSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // JsonHelp maps the rows to co_t_order_main and serializes them; oResult stays
                // unset when nothing matched.
                var items = JsonHelp.DataTableChangeList<co_t_order_main>(dt);
                //转换返回
                res.oResult = JsonHelp.ToString(items);
            }
            else
            {
                // No rows is not a failure here: bResult still becomes true, and the caller tells
                // the two cases apart by sErrCode holding the NodataFind number.
                errorEr = ErrorCode.NodataFind;
                res.sErrCode = ((int)errorEr).ToString();
            }

            res.bResult = true;
            return res;
        }

        /// <summary>
        /// 查询要货申请明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectBnDetail(PosOrderParam param)
        {
            Result res = new Result();
            DataTable dt = new DataTable();
            res.bResult = false;
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            StringBuilder strSql = new StringBuilder();
            // The outer select reads from the derived table aa, which already holds quantities per
            // row unit, and exposes aa.memo as item_no.
            strSql.Append(" select -7 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.barcode,aa.unit_no,aa.unit_factor,order_qnty,in_price,sub_amount,dh_qty,valid_date,other1,");
            // org_amt is computed from the already converted quantity, e.g. in_price 5 and
            // order_qnty 2 give 10.0000.
            strSql.Append(" approve_date,discount,c.item_subno,cast(([in_price]*[order_qnty]) as numeric(18,4)) as org_amt,out_qty ");
            // Inside the derived table, memo is replaced by the unit row's item_no when it equals
            // '基本单位' and kept otherwise. order_qnty is divided by unit_factor, e.g. 24 with a
            // factor of 12 gives 2.0000.
            strSql.Append(" from( ");
            //以计算箱单位为条件
            strSql.Append(" select sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,barcode,unit_no,a.unit_factor,discount,out_qty,");
            //计算箱=数量/换算因子
            strSql.Append(" cast(([order_qnty]/a.[unit_factor]) as numeric(18,4)) as order_qnty,in_price,sub_amount,dh_qty,valid_date,other1,approve_date " );
            // A unit row matches when its item_no or its memo equals the detail's item_no and its
            // factor equals the detail's factor. With no match, the left join leaves b's columns
            // NULL and the detail row still appears.
            strSql.Append(" FROM co_t_order_child  a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // A null or blank sheetNo is not rejected; it becomes sheet_no='' here and simply
            // matches nothing unless such a sheet exists.
            strSql.AppendFormat(" WHERE sheet_no='{0}'", SqlSafe(param.sheetNo));
            // item_subno comes from bi_t_item_info joined on the resolved memo value, so it is
            // NULL when that value names no item.
            strSql.Append(" ) aa " +
                          " left join bi_t_item_info c on c.item_no=aa.memo ");
            Log.WriteDebug(typeof(BizAndroidLianSuoGuanLi), "要货申请 查询明细 参数sql： " + strSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(strSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var items = JsonHelp.DataTableChangeList<co_t_order_child>(dt);
                //转换返回
                res.oResult = JsonHelp.ToString(items);
            }
            else
            {
                errorEr = ErrorCode.NodataFind;
                res.sErrCode = ((int)errorEr).ToString();
            }
            // Same contract as SelectBnMaster: bResult is true, with NodataFind in sErrCode, when
            // the sheet has no lines.
            res.bResult = true;
            return res;
        }
        /// <summary>
        /// Maps a detail table row by row to co_t_order_child with softid fixed to -7. item_no is
        /// read from a column named memo, so the table must carry that column along with
        /// item_subno, dh_qty, discount, valid_date and other1; a missing column makes the DataRow
        /// indexer throw. valid_date becomes null when the cell is null or its ToStringEx text is
        /// empty; otherwise it is parsed with DateTime.Parse under the current culture.
        /// </summary>
        public List<co_t_order_child> ToBnDetalModel(DataTable dts)
        {
            List<co_t_order_child> newData = new List<co_t_order_child>();
            co_t_order_child model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new co_t_order_child
                {
                    softid = -7,
                    sheet_no = dr["sheet_no"].ToStringEx(),
                    sheet_sort = dr["sheet_sort"].ToIntEx(),
                    item_no = dr["memo"].ToStringEx(),
                    barcode = dr["barcode"].ToStringEx(),
                    item_subno = dr["item_subno"].ToStringEx(),
                    unit_factor = dr["unit_factor"].ToDecimalEx(),
                    unit_no = dr["unit_no"].ToStringEx(),
                    order_qnty = dr["order_qnty"].ToDecimalEx(),
                    out_qty =dr["out_qty"].ToDecimalEx(),
                    dh_qty = dr["dh_qty"].ToDecimalEx(),
                    in_price = dr["in_price"].ToDecimalEx(),
                    discount = dr["discount"].ToDecimalEx(),
                    sub_amount = dr["sub_amount"].ToDecimalEx(),
                    valid_date = dr["valid_date"] == null || dr["valid_date"].ToStringEx() == "" ? null : (DateTime?)DateTime.Parse(dr["valid_date"].ToStringEx()),
                    other1 = dr["other1"].ToStringEx(),
                };
                newData.Add(model);
            }
            return newData;
        }
        /// <summary>
        /// 查询直配单（单号）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectIcMaster(PosOrderParam param)
        {
            Result res = new Result();
            DataTable dt = new DataTable();
            res.bResult = false;
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT -7 as softid,sheet_no,trans_no,branch_no,d_branch_no,voucher_no,deal_man,oper_id,oper_date ");
            strSql.Append(" ,approve_flag,approve_man,approve_date,other1,order_status,total_amount,valid_date,del_flag ");
            // Lists only sheets with trans_no 'ZP'. Unlike the other master queries, there is no
            // is_quote or d_branchNo filter.
            strSql.Append(" FROM ic_t_dist_inout_master T1   WHERE T1.trans_no = 'ZP'   ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                strSql.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag));
            }
       
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(branchNo));
            }
         
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and T1.sheet_no='{0}'", SqlSafe(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                // oper_id is unqualified, which works because T1 is the only table in the FROM
                // clause.
                strSql.AppendFormat(" and oper_id='{0}'", SqlSafe(param.oper_id));
            }
            // As in SelectBnMaster, endDate is applied only together with beginDate.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.oper_date >= '{0}'", SqlSafe(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.oper_date <= '{0}'", SqlSafe(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizAndroidLianSuoGuanLi), " 直配单 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // Rows map to ic_t_dist_inout_masterResult, the same model SelectMoMaster returns.
                var items = JsonHelp.DataTableChangeList<ic_t_dist_inout_masterResult>(dt);
                //转换返回
                res.oResult = JsonHelp.ToString(items);
            }
            else
            {
                errorEr = ErrorCode.NodataFind;
                res.sErrCode = ((int)errorEr).ToString();
            }

            res.bResult = true;
            return res;
        }


        /// <summary>
        /// 查询直配单明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectIcDetail(PosOrderParam param)
        {
            Result res = new Result();
            DataTable dt = new DataTable();
            res.bResult = false;
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            StringBuilder strSql = new StringBuilder();
            // Both inout_qty and order_freeqty arrive already divided by unit_factor, e.g. an
            // inout_qty of 36 with factor 6 gives 6.0000.
            strSql.Append(" select -7 as softid,aa.sheet_no,sheet_sort,voucher_no,voucher_sheet_sort,aa.barcode,memo as item_no,");
            strSql.Append("aa.unit_no,aa.unit_factor,inout_qty,order_freeqty,c.item_subno,chest_no,sub_amount,aa.in_price,aa.out_price  ");
            strSql.Append(" from( ");
            strSql.Append(" SELECT a.sheet_no,sheet_sort,a.voucher_no,a.voucher_sheet_sort,a.item_no,a.barcode,a.sub_amount,a.in_price,a.out_price,");
            // Here the case tests b.memo: when the matched unit row's memo is '基本单位', that row's
            // item_no is used, otherwise its memo. With no matching unit row the value is NULL,
            // and so are item_no and item_subno in the output.
            strSql.Append(" case b.memo  when '基本单位' then b.[item_no] else b.memo end as memo,unit_no,a.unit_factor,chest_no,");
            strSql.Append(" cast((order_freeqty/a.[unit_factor]) as numeric(18,4)) as order_freeqty, cast((inout_qty/a.[unit_factor]) as numeric(18,4) ) as inout_qty ");
            strSql.Append(" FROM ic_t_dist_inout_detail a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and  a.[unit_factor]=b.unit_factor  ");
            // A blank sheetNo yields sheet_no='' rather than an error.
            strSql.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlSafe(param.sheetNo));
            strSql.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizAndroidLianSuoGuanLi), "直配单 明细 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var items = JsonHelp.DataTableChangeList<ic_t_dist_inout_detailResult>(dt);
                //转换返回
                res.oResult = JsonHelp.ToString(items);
            }
            else
            {
                errorEr = ErrorCode.NodataFind;
                res.sErrCode = ((int)errorEr).ToString();
            }
            res.bResult = true;
            return res;
        }
        /// <summary>
        /// Maps a table to ic_t_dist_inout_detailResult without setting softid. item_no is read
        /// from memo, and the table must also hold real_qty, valid_date, other1 and discount
        /// columns for the indexer to succeed. valid_date follows the same null-or-parse rule as
        /// ToBnDetalModel.
        /// </summary>
        public List<ic_t_dist_inout_detailResult> ToIcLhDetalModel(DataTable dts)
        {
            List<ic_t_dist_inout_detailResult> newData = new List<ic_t_dist_inout_detailResult>();
            ic_t_dist_inout_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ic_t_dist_inout_detailResult
                {

                    sheet_no = dr["sheet_no"].ToStringEx(),
                    item_no = dr["memo"].ToStringEx(),
                    item_subno = dr["item_subno"].ToStringEx(),
                    unit_no = dr["unit_no"].ToStringEx(),
                    unit_factor = dr["unit_factor"].ToDecimalEx(),
                    inout_qty = dr["inout_qty"].ToDecimalEx(),
                    real_qty = dr["real_qty"].ToDecimalEx(),
                    in_price = dr["in_price"].ToDecimalEx(),
                    out_price = dr["out_price"].ToDecimalEx(),
                    sub_amount = dr["sub_amount"].ToDecimalEx(),
                    valid_date = dr["valid_date"] == null || dr["valid_date"].ToStringEx() == "" ? null : (DateTime?)DateTime.Parse(dr["valid_date"].ToStringEx()),
                    barcode = dr["barcode"].ToStringEx(),
                    other1 = dr["other1"].ToStringEx(),
                    sheet_sort = dr["sheet_sort"].ToIntEx(),
                    voucher_no = dr["voucher_no"].ToStringEx(),
                    order_freeqty = dr["order_freeqty"].ToDecimalEx(),
                    chest_no = dr["chest_no"].ToStringEx(),
                    discount = dr["discount"].ToDecimalEx(),
                    voucher_sheet_sort = dr["voucher_sheet_sort"].ToIntEx(),
                };
                newData.Add(model);
            }
            return newData;
        }

        /// <summary>
        ///配送出库
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectMoMaster(PosOrderParam param)
        {
            Result res = new Result();
            DataTable dt = new DataTable();
            res.bResult = false;
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT -7 as softid,T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.sheet_no,T1.oper_id,t1.voucher_no, ");
            strSql.Append(" t1.deal_man,T1.d_branch_no,T1.total_amount,T1.branch_no,startpick_flag,picksheet_no,T1.approve_man,T1.other1,T1.del_flag ");
            // Only 'MO' sheets are returned, with startpick_flag and picksheet_no among the
            // columns.
            strSql.Append(" FROM ic_t_dist_inout_master T1   WHERE  T1.trans_no = 'MO' ");
            // 起始拣货标志（1拣货完成 0拣货未完成）
            if (!string.IsNullOrWhiteSpace(param.startpick_flag) && param.startpick_flag == "1")
            {
                strSql.Append("AND  ISNULL(T1.approve_flag,'0')='0'  and  ISNULL(T1.startpick_flag,'0')='1'  ");
            }
            else if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                strSql.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag));
            }
            if (string.IsNullOrWhiteSpace(param.is_quote))
            {
                // Without is_quote, an MO sheet is dropped once any 'MI' sheet names it in
                // voucher_no; e.g. MO sheet X disappears as soon as an MI row has voucher_no X.
                strSql.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_dist_inout_master T5 WHERE T5.trans_no = 'MI' and T1.sheet_no=T5.voucher_no ) ");
            }

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string supNo = param.d_branchNo;
                // d_branchNo filters d_branch_no here as a prefix, whereas in SelectBnMaster it
                // filters sup_no.
                strSql.AppendFormat(" AND T1.d_branch_no like '{0}%' ", SqlSafe(supNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and T1.sheet_no='{0}'", SqlSafe(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlSafe(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizAndroidLianSuoGuanLi), "配送出库查询主单 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var items = JsonHelp.DataTableChangeList<ic_t_dist_inout_masterResult>(dt);
                //转换返回
                res.oResult = JsonHelp.ToString(items);
            }
            else
            {
                errorEr = ErrorCode.NodataFind;
                res.sErrCode = ((int)errorEr).ToString();
            }

            res.bResult = true;
            return res;
        }


        /// <summary>
        /// 配送出库通过单号去查询明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectMoDetail(PosOrderParam param)
        {
            Result res = new Result();
            DataTable dt = new DataTable();
            res.bResult = false;
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select -7 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
            // org_amt is in_price times the converted inout_qty, e.g. 3.2 by 5.0000 gives 16.0000.
            strSql.Append(" order_freeqty,voucher_no,voucher_sheet_sort,approve_date,discount,c.item_subno,cast(([in_price]*[inout_qty]) as numeric(18,4)) as org_amt ");
            strSql.Append(" from( ");
            // memo resolves as in SelectBnDetail. A NULL memo fails the '基本单位' test, falls to the
            // else branch and stays NULL.
            strSql.Append(" SELECT sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,barcode,unit_no,a.unit_factor,discount,");
            strSql.Append(" cast(([inout_qty]/a.[unit_factor]) as numeric(18,4)) as inout_qty,in_price,out_price,sub_amount,valid_date,other1,order_freeqty,voucher_no,voucher_sheet_sort,approve_date  " +
                          " FROM ic_t_dist_inout_detail a left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // A blank sheetNo becomes sheet_no='' instead of being rejected.
            strSql.AppendFormat(" WHERE sheet_no='{0}'", SqlSafe(param.sheetNo));
            strSql.Append(" ) aa " +
                          " left join bi_t_item_info c on c.item_no=aa.memo ");
            Log.WriteDebug(typeof(BizAndroidLianSuoGuanLi), "配送出库查询明细 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var items = JsonHelp.DataTableChangeList<ic_t_dist_inout_detailResult>(dt);
                //转换返回
                res.oResult = JsonHelp.ToString(items);
            }
            else
            {
                errorEr = ErrorCode.NodataFind;
                res.sErrCode = ((int)errorEr).ToString();
            }
            res.bResult = true;
            return res;
        }
        /// <summary>
        /// Maps rows to mo_detailResult with softid -7, renaming columns on the way: memo to
        /// item_id, item_subno to input_bar, unit_factor to both max_pack and curr_pack, inout_qty
        /// to both base_qty and sub_qty, out_price to real_prc, discount to zk_rate and
        /// order_freeqty to mi_qty. The table must carry memo and org_amt columns; valid_date
        /// follows the same null-or-parse rule as ToBnDetalModel.
        /// </summary>
        public List<mo_detailResult> ToDetalModel(DataTable dts)
        {
            List<mo_detailResult> newData = new List<mo_detailResult>();
            mo_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new mo_detailResult
                {   
                    softid = -7,
                    sheet_no = dr["sheet_no"].ToStringEx(),
                    sheet_sort = dr["sheet_sort"].ToIntEx(),
                    item_id = dr["memo"].ToStringEx(),
                    input_bar = dr["item_subno"].ToStringEx(),
                    max_pack = dr["unit_factor"].ToDecimalEx(),
                    unit_no = dr["unit_no"].ToStringEx(),
                    base_qty=dr["inout_qty"].ToDecimalEx(),
                    sub_qty = dr["inout_qty"].ToDecimalEx(),
                    org_prc = dr["in_price"].ToDecimalEx(),
                    org_amt = dr["org_amt"].ToDecimalEx(),
                    real_prc = dr["out_price"].ToDecimalEx(),
                    zk_rate=dr["discount"].ToDecimalEx(),
                    sub_amt = dr["sub_amount"].ToDecimalEx(),
                    valid_date=dr["valid_date"]==null || dr["valid_date"].ToStringEx()=="" ? null : (DateTime?)DateTime.Parse(dr["valid_date"].ToStringEx()),
                    m_memo = dr["other1"].ToStringEx(),
                    mi_qty = dr["order_freeqty"].ToDecimalEx(),
                    voucher_no = dr["voucher_no"].ToStringEx(),
                    voucher_sort = dr["voucher_sheet_sort"].ToIntEx(),
                    curr_pack = dr["unit_factor"].ToDecimalEx()
                };
                newData.Add(model);
            }
            return newData;
        }

        /// <summary>
        /// 根据商品货号查询最高的换货单价格 
        /// </summary>
        /// <param name="itemNo">商品查询参数</param>
        /// <returns></returns>
        public override Result GetInfoMaxPrice(itemPriceParam itemNo)
        {
            Result model = new Result();
            model.bResult = false;
            // errMsg starts as the failure text, so an exception caught below returns bResult
            // false with that message.
            model.errMsg = "失败";
            decimal maxPrice = 0M;
            try
            {
                if (itemNo == null || itemNo.softid != -7)
                {
                    model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return model;
                }
                // The item must be found through BizGoods.GetInfo and have a non-null item_subno.
                // The query then uses the item_no returned by that lookup, not the one passed in.
                bi_t_item_infoResult retBase = new BizGoods().GetInfo(itemNo.item_no);
                if (retBase == null || retBase.item_subno == null)
                {
                    model.errMsg = "商品ID:" + itemNo.item_no + " 不存在!";
                    return model;
                }

                // The query takes the highest in_prc among jxc_v_indata rows with trans_type
                // 'PI_IN'. When there are none, the left join gives NULL and isnull falls back to
                // item_price. Purchases at 3.5 and 4.2 give 4.2; no purchases with an item_price
                // of 5 gives 5.
                string strSql = string.Format("select isnull(max(a.in_prc),b.item_price) as max_price from view_item_info b left join jxc_v_indata a on b.item_no=a.item_no and a.trans_type='PI_IN' where b.item_no='{0}' group by b.item_price ", SqlSafe(retBase.item_no));
                Log.WriteDebug(typeof(BizGoods), "查询商品货号：" + strSql);
                // The scalar is converted by ToDecimalEx and placed in oResult as a decimal, not
                // as JSON.
                maxPrice = DbHelperSQL.GetSingle(strSql).ToDecimalEx();

                model.oResult = maxPrice;
                model.bResult = true;
                model.errMsg = "成功";
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the method still returns the Result built so far.
                Log.WriteLog(typeof(BizAndroidLianSuoGuanLi), ex);
            }
            return model;
        }

        #region 上传 配送出库 价格查询

        /// <summary>
        /// 配送出库 通过存储过程取价格并计算金额
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectMoPrice(List<moHXUpdata> models)
        {
            // One Result serves all sheets. A rejected master or an unknown item returns it at
            // once with only errMsg set, and sheets already processed keep the prices written into
            // them.
            Result model = new Result();        
            SqlParameter[] parameters = null;
            decimal num;
            string s_store;//String Species	字符 公司编码
            bi_t_item_infoResult retBase;
            DataSet returnCode;
            DataTable dt = null;
            // The input list is read directly, so a null models list throws at this foreach before
            // any Result is returned.
            foreach (moHXUpdata itm in models)
            {
                if (itm.master == null || itm.master.softid != -7)
                {
                    model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return model;
                }
                Log.WriteDebug(typeof(BizAndroidLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + itm.master.softid + ",单号：" + itm.master.sheet_no);
                // The running total restarts for each sheet and becomes that sheet's total_amount.
                num = 0M;
                s_store = itm.master.branch_no;
                Log.WriteDebug(typeof(BizAndroidLianSuoGuanLi), "3 参数  model.master.total_amount =" + itm.master.total_amount);

                foreach (ic_t_dist_inout_detail detailbase in itm.detail)
                {
                    // Each line's item_no must resolve through BizGoods.GetInfo; the procedure
                    // then receives the item_no that lookup returns.
                    retBase = new BizGoods().GetInfo(detailbase.item_no);
                    if (retBase == null || retBase.item_subno == null)
                    {
                        model.errMsg = "配送出库 与其关联的商品ID:" + detailbase.item_no + " 不存在!";
                        return model;
                    }
                    parameters = new[] {
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30), //业务类型
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4), //机构编码
                        new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10),//商品供应链单位
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13), //商品编码
                        new SqlParameter("@an_unit_factor", SqlDbType.Decimal, 8), //商品换算因子
                        new SqlParameter("@an_discount", SqlDbType.Decimal, 18),//折扣
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100)  //扩展参数
                    };
                    // Pr_GetTransPrice receives the trans type "mo", the sheet's branch_no,
                    // d_branch_no as the counterpart, the item, the line's unit_factor and
                    // discount, and the fixed extra argument "/1".
                    parameters[0].Value = "mo";
                    parameters[1].Value = s_store;
                    parameters[2].Value = itm.master.d_branch_no;
                    parameters[3].Value = retBase.item_no;
                    parameters[4].Value = detailbase.unit_factor;
                    parameters[5].Value = detailbase.discount;
                    parameters[6].Value = "/1";

                    // The procedure's first result set is read back under the table name table1.
                    returnCode = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizAndroidLianSuoGuanLi), "4 参数 item_no " + detailbase.item_no);
                    // When a result set comes back, column 0 of its first row becomes out_price,
                    // and sub_amount = out_price × inout_qty (e.g. 2.5 × 4 = 10), which is added
                    // to the sheet total. With no result set, the line keeps its uploaded values
                    // and adds nothing to the total.
                    if (returnCode != null && returnCode.Tables != null && returnCode.Tables.Count > 0)
                    {
                        dt = returnCode.Tables[0];
                        detailbase.out_price = dt.Rows[0][0].ToDecimalEx();
                        detailbase.sub_amount = detailbase.out_price.ToDecimalEx() * detailbase.inout_qty.ToDecimalEx();
                        num += detailbase.sub_amount.ToDecimalEx();
                    }
                    Log.WriteDebug(typeof(BizAndroidLianSuoGuanLi), "5 参数 item_no " + detailbase.item_no + "; detail.out_price =" + detailbase.out_price);
                }
                // This overwrites the uploaded total, e.g. lines of 10 and 6 give 16.
                itm.master.total_amount = num;
                Log.WriteDebug(typeof(BizAndroidLianSuoGuanLi), "6 参数  model.master.total_amount =" + itm.master.total_amount);
            }
            // The updated upload list itself is serialized back. An empty list skips the loop and
            // reaches here with bResult true.
            model.oResult = JsonHelp.ToString(models);
            model.errMsg = "上传成功！";
            model.bResult = true;
            return model;
        }
        #endregion
        #region 上传 要货申请 价格查询

        /// <summary>
        /// 要货申请 通过存储过程取价格并计算金额
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectBnPrice(List<bnHXUpdata> models)
        {
            Result model = new Result();
            SqlParameter[] parameters = null;
            decimal num;
            string s_store;//String Species	字符 公司编码
            bi_t_item_infoResult retBase;
            DataSet returnCode;
            DataTable dt = null;

            // Follows SelectMoPrice step by step with three differences: the trans type is "bn",
            // sup_no is the counterpart, and the price comes from a different column into
            // in_price.
            foreach (bnHXUpdata itm in models)
            {
                if (itm.master == null || itm.master.softid != -7)
                {
                    model.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return model;
                }
                // The total restarts per sheet, so each master gets only the sum of its own lines.
                num = 0M;
                s_store = itm.master.branch_no;
                Log.WriteDebug(typeof(BizAndroidLianSuoGuanLi), "3 参数  model.master.total_amount =" + itm.master.total_amount);

                foreach (co_t_order_child detail in itm.detail)
                {
                    retBase = new BizGoods().GetInfo(detail.item_no);
                    if (retBase == null || retBase.item_subno == null)
                    {
                        model.errMsg = "要货申请单 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return model;
                    }
                    parameters = new[] {
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30), 
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4), 
                        new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10), 
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13), 
                        new SqlParameter("@an_unit_factor", SqlDbType.Decimal, 8), 
                        new SqlParameter("@an_discount", SqlDbType.Decimal, 18),
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100) 
                    };
                    parameters[0].Value = "bn";
                    parameters[1].Value = s_store;
                    parameters[2].Value = itm.master.sup_no;//-要货单供应商为门店供应商
                    parameters[3].Value = retBase.item_no;
                    parameters[4].Value = detail.unit_factor;
                    parameters[5].Value = detail.discount;
                    parameters[6].Value = "/1";

                    returnCode = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    if (returnCode != null && returnCode.Tables != null && returnCode.Tables.Count > 0)
                    {
                        dt = returnCode.Tables[0];
                        // Column 1 of the first row is used here, not column 0 as for MO. An
                        // in_price of 1.8 with order_qnty 10 gives a sub_amount of 18.
                        detail.in_price = dt.Rows[0][1].ToDecimalEx();
                        detail.sub_amount = detail.in_price.ToDecimalEx() * detail.order_qnty.ToDecimalEx();
                        num += detail.sub_amount.ToDecimalEx();
                    }
                    Log.WriteDebug(typeof(BizAndroidLianSuoGuanLi), "5 参数 item_no " + detail.item_no + "; detail.in_price =" + detail.in_price);
                }
                // total_amount becomes the sum of the priced lines only; lines whose procedure
                // call returned no result set are left out.
                itm.master.total_amount = num;
                Log.WriteDebug(typeof(BizAndroidLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + itm.master.total_amount);
            }
            model.oResult = JsonHelp.ToString(models);
            model.errMsg = "查询成功！";
            model.bResult = true;
            return model;
        }
        #endregion
    }
}
