/*
 * Serves document queries and price calculations for several kinds of store documents, each method
 * building SQL text from a PosOrderParam or uploaded models and returning a Result. Each method
 * first requires softid to equal -4. The query methods append an optional filter for each
 * filled-in parameter, run the text through DbHelperSQL, and return the rows as a JSON list in
 * oResult. The price methods look up each detail's item, ask the stored procedure Pr_GetTransPrice
 * for a price, and write line amounts and the document total back into the passed-in models before
 * returning them as JSON.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Holds no data between calls except errorEr, which each query method overwrites when it finds
    /// no rows.
    /// </summary>
    public class BizAndroidLianSuoGuanLi:IAndroidLianSuoGuanLi
    {
        /// <summary>
        /// Shared by every method of an instance; its value only matters during the call that sets
        /// it, right before it is copied into sErrCode.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SafeSql(string value)
        {
            // A null value is returned as null, and String.Format then writes it as an empty
            // string, so a missing filter value becomes '' inside the quotes. Example: O'Neil
            // becomes O''Neil, which stays inside one SQL string literal.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 要货申请单主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectBnMaster(PosOrderParam param)
        {
            // Lists the master rows of documents with trans_no 'N' from co_t_order_main, narrowed
            // by the optional filters below and serialized as a list of co_t_order_main.
            Result result = new Result();
            DataTable dataTable = new DataTable();
            result.bResult = false;
            // A null param or any softid other than -4 ends the call here with bResult false and
            // only errMsg set, before any SQL is built.
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder mySqlBui = new StringBuilder();
            // The constant -4 column fills softid in every returned row so the client gets the
            // same value it sent. Each later condition starts with a space and AND, so filters can
            // be appended in any combination after this WHERE.
            mySqlBui.Append(" SELECT -4 as softid,sheet_no,oper_id,order_man,valid_date,oper_date,total_amount,")
                    .Append(" approve_date,approve_flag,branch_no,order_status,sup_no,del_flag,memo ")
                    .Append(" FROM co_t_order_main  WHERE trans_no = 'N'  ");

            //审核标记（0审核 1未审核）
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // ISNULL turns a NULL flag into '0', so asking for '0' also returns rows whose
                // flag was never set.
                mySqlBui.AppendFormat("  AND ISNULL(approve_flag,'0')='{0}' ", SafeSql(param.approve_flag));
            }

             //是否只检索未报价的
            if (string.IsNullOrWhiteSpace(param.is_quote))
            {
                // The test is reversed from the other filters: a blank is_quote adds the
                // order_status '0' restriction, and any non-blank value removes it.
                mySqlBui.Append("   AND order_status= '0' ");
            }
            

            //查询门店
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch = param.branchNo;
                // Prefix match: branchNo "01" matches branch_no "01", "0101" and "01A".
                mySqlBui.AppendFormat(" and branch_no like '{0}%'", SafeSql(branch));
            }

            //供应商
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string disBranch = param.d_branchNo;
                // Also a prefix match, applied to sup_no.
                mySqlBui.AppendFormat(" AND sup_no like '{0}%' ", SafeSql(disBranch));
            }

            //单据号
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                // Exact match on the document number, unlike the prefix filters for branch and
                // supplier.
                mySqlBui.AppendFormat(" and sheet_no='{0}'", SafeSql(param.sheetNo));
            }

            //业务员
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                // The deal_man parameter is compared with the oper_id column, not with a deal_man
                // column.
                mySqlBui.AppendFormat(" and oper_id='{0}'", SafeSql(param.deal_man));
            }

            // The end date only takes effect together with a begin date; an endDate sent alone is
            // ignored. Both bounds are inclusive and compared as the text the client sent.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                mySqlBui.AppendFormat(" and [oper_date] >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                    mySqlBui.AppendFormat(" and [oper_date] <= '{0}'", SafeSql(param.endDate));
            }
            // The full SQL text is logged at debug level before it runs, which shows which filters
            // were applied.
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询主单 参数sql： " + UtilityHandler.ToStringEx(mySqlBui));

            dataTable = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(mySqlBui));
            // Null table, null Rows and zero rows are all treated the same way as "nothing found".
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                List<co_t_order_main> dalist = JsonHelp.DataTableChangeList<co_t_order_main>(dataTable);
                result.oResult = JsonHelp.ToString<List<co_t_order_main>>(dalist);
            }
            else
            {
                // An empty result is reported through sErrCode alone; oResult stays unset and
                // bResult is still set to true below, so callers must check sErrCode to tell "no
                // rows" from success.
                errorEr = ErrorCode.ORDER_FORMSHEETNO_ERROR;
                result.sErrCode = ((int)errorEr).ToString();
            }
            // Reached on both the found and not-found paths; only the softid check returns false.
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 要货申请单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectBnDetail(PosOrderParam param)
        {
            // Returns the detail lines of one co_t_order_child document, with quantities converted
            // to the ordered unit and the item number resolved through the unit table.
            Result result = new Result();
            DataTable dataTable = new DataTable();
            result.bResult = false;
            // Same softid rule as the master query; sheetNo is not checked, so a missing value
            // filters on sheet_no = '' and returns no rows.
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder mySqlBui = new StringBuilder();
            // The inner query joins each line to bi_t_item_unit on item number or memo with the
            // same unit_factor, and divides order_qnty by unit_factor. Example: order_qnty 24 with
            // unit_factor 12 gives 2.0000. When the memo is '基本单位' the unit row's item_no is used,
            // otherwise the memo itself. The outer query returns that value as item_no, joins
            // bi_t_item_info for item_subno, and computes org_amt = in_price × converted quantity,
            // for example 3.5 × 2 = 7.0000.
            mySqlBui.Append(" select -4 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.barcode,aa.unit_no,aa.unit_factor,order_qnty,in_price,sub_amount,dh_qty,valid_date,other1,")
                    .Append(" approve_date,discount,c.item_subno,cast(([in_price]*[order_qnty]) as numeric(18,4)) as org_amt,out_qty ")
                    .Append(" from( ")
                    .Append(" select sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,barcode,unit_no,a.unit_factor,discount,out_qty,")
                    .Append(" cast(([order_qnty]/a.[unit_factor]) as numeric(18,4)) as order_qnty,in_price,sub_amount,dh_qty,valid_date,other1,approve_date ")
                    .Append(" FROM co_t_order_child  a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // The only condition is an exact sheet number; the WHERE sits inside the derived table
            // aa.
            mySqlBui.AppendFormat(" WHERE sheet_no='{0}'", SafeSql(param.sheetNo));
            // Left join, so a line whose resolved number has no item row is still returned with a
            // null item_subno.
            mySqlBui.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询明细 参数sql： " + UtilityHandler.ToStringEx(mySqlBui));
            dataTable = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(mySqlBui));
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                List<co_t_order_child> dalist = JsonHelp.DataTableChangeList<co_t_order_child>(dataTable);
                result.oResult = JsonHelp.ToString<List<co_t_order_child>>(dalist);
            }
            else
            {
                // No lines found is reported the same way as in the master query: error code set,
                // bResult true.
                errorEr = ErrorCode.ORDER_FORMSHEETNO_ERROR;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 查询直配单主单
        /// </summary>
        public override Result SelectIcMaster(PosOrderParam param)
        {
            // Lists master rows of documents with trans_no 'ZP' from ic_t_dist_inout_master and
            // serializes them as ic_t_dist_inout_masterResult.
            Result result = new Result();
            DataTable dataTable = new DataTable();
            result.bResult = false;
            // Same softid rule as the other queries.
            if ((param == null || param.softid != -4))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder mySqlBui = new StringBuilder();
            mySqlBui.Append(" SELECT -4 as softid,sheet_no,trans_no,branch_no,d_branch_no,voucher_no,deal_man,oper_id,oper_date, ")
                    .Append(" approve_flag,approve_man,approve_date,other1,order_status,total_amount,valid_date,del_flag ")
                    .Append(" FROM ic_t_dist_inout_master  WHERE trans_no = 'ZP'   ");

            //审核标记（0审核 1未审核）
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // Passing '0' also matches rows whose approve_flag is NULL, because of the ISNULL.
                mySqlBui.AppendFormat("  AND ISNULL(approve_flag,'0')='{0}' ", SafeSql(param.approve_flag));
            }

            //查询门店
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch = param.branchNo;
                // Prefix match on branch_no; unlike SelectBnMaster there is no order_status or
                // supplier filter here.
                mySqlBui.AppendFormat(" and branch_no like '{0}%'", SafeSql(branch));
            }

            //单据号
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                mySqlBui.AppendFormat(" and sheet_no='{0}'", SafeSql(param.sheetNo));
            }

            //业务员
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                // As in the other masters, deal_man is compared with oper_id.
                mySqlBui.AppendFormat(" and oper_id='{0}'", SafeSql(param.deal_man));
            }

            // The end date applies only together with a begin date; both bounds are inclusive.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                mySqlBui.AppendFormat(" and oper_date >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                    mySqlBui.AppendFormat(" and oper_date <= '{0}'", SafeSql(param.endDate));
            }
            Log.WriteDebug(typeof(BizLianSuoGuanLi), " 直配单 参数sql： " + mySqlBui.ToString());
            // Query, row test and not-found handling follow the same pattern as SelectBnMaster.
            dataTable = DbHelperSQL.QueryTable(mySqlBui.ToString());
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                List<ic_t_dist_inout_masterResult> dalist = JsonHelp.DataTableChangeList<ic_t_dist_inout_masterResult>(dataTable);
                result.oResult = JsonHelp.ToString<List<ic_t_dist_inout_masterResult>>(dalist);
            }
            else
            {
                errorEr = ErrorCode.ORDER_FORMSHEETNO_ERROR;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 直配单明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectIcDetail(PosOrderParam param)
        {
            // Returns the detail lines of one ic_t_dist_inout_detail document, shared by
            // SelectIcDetail and SelectMoDetail with different column sets.
            Result result = new Result();
            DataTable dataTable = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder mySqlBui = new StringBuilder();
            // The outer list selects the inner memo as item_no and adds item_subno from
            // bi_t_item_info.
            mySqlBui.Append(" select -4 as softid,aa.sheet_no,sheet_sort,voucher_no,voucher_sheet_sort,aa.barcode,memo as item_no,")
            .Append("aa.unit_no,aa.unit_factor,inout_qty,order_freeqty,c.item_subno,chest_no,sub_amount,aa.in_price,aa.out_price  ")
                    .Append(" from( ")
                    .Append(" SELECT a.sheet_no,sheet_sort,a.voucher_no,a.voucher_sheet_sort,a.item_no,a.barcode,a.sub_amount,a.in_price,a.out_price,")
                    .Append(" case b.memo  when '基本单位' then b.[item_no] else b.memo end as memo,unit_no,a.unit_factor,chest_no,")
                    .Append(" cast((order_freeqty/a.[unit_factor]) as numeric(18,4)) as order_freeqty, cast((inout_qty/a.[unit_factor]) as numeric(18,4) ) as inout_qty ")
                    .Append(" FROM ic_t_dist_inout_detail a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and  a.[unit_factor]=b.unit_factor  ");
            // Filters the detail table by exact sheet number inside the derived table; a missing
            // sheetNo becomes ''.
            mySqlBui.AppendFormat(" WHERE a.sheet_no='{0}' ", SafeSql(param.sheetNo));
            // Left join keeps lines whose resolved item number has no bi_t_item_info row.
            mySqlBui.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "直配单 明细 参数sql： " + mySqlBui.ToString());

            dataTable = DbHelperSQL.QueryTable(mySqlBui.ToString());
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                List<ic_t_dist_inout_detailResult> dalist = JsonHelp.DataTableChangeList<ic_t_dist_inout_detailResult>(dataTable);
                result.oResult = JsonHelp.ToString<List<ic_t_dist_inout_detailResult>>(dalist);
            }
            else
            {
                // No lines found sets the error code, leaves oResult unset and still returns
                // bResult true.
                errorEr = ErrorCode.ORDER_FORMSHEETNO_ERROR;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 配送出库主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectMoMaster(PosOrderParam param)
        {
            // Lists master rows of documents with trans_no 'MO', with a pick-state option and an
            // option to hide sheets already used as a voucher by an 'MI' document.
            Result result = new Result();
            DataTable dataTable = new DataTable();
            result.bResult = false;
            // Same softid rule as the other queries.
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder mySqlBui = new StringBuilder();
            // Columns are qualified with T1 because the NOT EXISTS subquery below reads the same
            // table as T5.
            mySqlBui.Append(" SELECT -4 as softid,T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.sheet_no,T1.oper_id,t1.voucher_no, ")
                    .Append(" t1.deal_man,T1.d_branch_no,T1.total_amount,T1.branch_no,startpick_flag,picksheet_no,T1.approve_man,T1.other1,T1.del_flag ")
                    .Append(" FROM ic_t_dist_inout_master T1   WHERE  T1.trans_no = 'MO' ");


            // startpick_flag "1" takes priority: it forces approve_flag (NULL counted as '0') to
            // be '0' and startpick_flag to be '1', and any approve_flag in the request is ignored.
            // Any other startpick_flag falls through to the plain approve_flag filter.
            if (!string.IsNullOrWhiteSpace(param.startpick_flag) && param.startpick_flag == "1")
            {
                mySqlBui.Append("AND  ISNULL(T1.approve_flag,'0')='0'  and  ISNULL(T1.startpick_flag,'0')='1'  ");
            }
            else if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                mySqlBui.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", SafeSql(param.approve_flag));
            }

            if (string.IsNullOrWhiteSpace(param.is_quote))
            {
                // A blank is_quote hides every MO sheet whose sheet_no appears as voucher_no on a
                // trans_no 'MI' row; any non-blank value shows them all.
                mySqlBui.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_dist_inout_master T5 WHERE T5.trans_no = 'MI' and T1.sheet_no=T5.voucher_no ) ");
            }

            //branch_no门店
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch = param.branchNo;
                mySqlBui.AppendFormat(" and T1.branch_no like '{0}%'", SafeSql(branch));
            }

            //d_branch_no供应商
            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string disBranch = param.d_branchNo;
                // Prefix match on the d_branch_no column, which the parameter carries as
                // d_branchNo.
                mySqlBui.AppendFormat(" AND T1.d_branch_no like '{0}%' ", SafeSql(disBranch));
            }

            //单据号
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                mySqlBui.AppendFormat(" and T1.sheet_no='{0}'", SafeSql(param.sheetNo));
            }

            //业务员
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                mySqlBui.AppendFormat(" and T1.oper_id='{0}'", SafeSql(param.deal_man));
            }

            // The end date applies only together with a begin date, compared on T1.oper_date
            // inclusively.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                mySqlBui.AppendFormat(" and T1.[oper_date] >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                    mySqlBui.AppendFormat(" and T1.[oper_date] <= '{0}'", SafeSql(param.endDate));
            }
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询主单 参数sql： " + mySqlBui.ToString());

            // Results reuse ic_t_dist_inout_masterResult, the same model as SelectIcMaster.
            dataTable = DbHelperSQL.QueryTable(mySqlBui.ToString());
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                List<ic_t_dist_inout_masterResult> dalist = JsonHelp.DataTableChangeList<ic_t_dist_inout_masterResult>(dataTable);
                result.oResult = JsonHelp.ToString<List<ic_t_dist_inout_masterResult>>(dalist);
            }
            else
            {
                errorEr = ErrorCode.ORDER_FORMSHEETNO_ERROR;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 配送出库明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectMoDetail(PosOrderParam param)
        {
            // Returns detail lines of one document from ic_t_dist_inout_detail, including voucher
            // links and an org_amt total per line.
            Result result = new Result();
            DataTable dataTable = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder mySqlBui = new StringBuilder();
            // inout_qty is divided by unit_factor in the inner query, and org_amt multiplies
            // in_price by that converted quantity. Example: inout_qty 30, unit_factor 6, in_price
            // 2 gives inout_qty 5.0000 and org_amt 10.0000. order_freeqty is returned unconverted
            // here, unlike SelectIcDetail.
            mySqlBui.Append(" select -4 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,")
                    .Append(" order_freeqty,voucher_no,voucher_sheet_sort,approve_date,discount,c.item_subno,cast(([in_price]*[inout_qty]) as numeric(18,4)) as org_amt ")
                    .Append(" from( ")
                    .Append(" SELECT sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,barcode,unit_no,a.unit_factor,discount,")
                    .Append(" cast(([inout_qty]/a.[unit_factor]) as numeric(18,4)) as inout_qty,in_price,out_price,sub_amount,valid_date,other1,order_freeqty,voucher_no,voucher_sheet_sort,approve_date  ")
                    .Append(" FROM ic_t_dist_inout_detail a left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // Exact sheet number filter inside the derived table; there is no trans_no condition,
            // so any document type with that sheet number is returned.
            mySqlBui.AppendFormat(" WHERE sheet_no='{0}'", SafeSql(param.sheetNo));
            mySqlBui.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");
            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询明细 参数sql： " + mySqlBui.ToString());

            dataTable = DbHelperSQL.QueryTable(mySqlBui.ToString());
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                List<ic_t_dist_inout_detailResult> dalist = JsonHelp.DataTableChangeList<ic_t_dist_inout_detailResult>(dataTable);
                result.oResult = JsonHelp.ToString<List<ic_t_dist_inout_detailResult>>(dalist);
            }
            else
            {
                // No lines found: error code set, bResult still true.
                errorEr = ErrorCode.ORDER_FORMSHEETNO_ERROR;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 查询商品最高价,没有则查单品进价
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public override Result GetInfoMaxPrice(itemPriceParam itemNo)  
        {
            // Starts in the failed state with errMsg "失败"; only a completed price lookup switches
            // it to success.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            decimal itemUpPrice = 0;
            try
            {
                // The softid check is inside the try, so it returns the same way as the other
                // failures.
                if (itemNo == null || itemNo.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                //查询商品对象
                BizGoods goods = new BizGoods();
                // The item must exist and have an item_subno; otherwise the call fails and names
                // the requested item number.
                bi_t_item_infoResult item = goods.GetInfo(itemNo.item_no);
                if (item == null || item.item_subno == null)
                {
                    result.errMsg = "商品ID:" + itemNo.item_no + " 不存在!";
                    return result;
                }

                // Takes the highest in_prc over jxc_v_indata rows of type 'PI_IN' for the item;
                // when the item has no such rows, the left join gives NULL and ISNULL falls back
                // to the item's item_price. Example: purchase prices 5.2 and 5.8 give 5.8; none
                // gives item_price. The item number comes from the looked-up item, not from the
                // request.
                string maxPrice = string.Format(@"select isnull(max(a.in_prc),b.item_price) as max_price from view_item_info b left join jxc_v_indata a on b.item_no=a.item_no and a.trans_type='PI_IN' where b.item_no='{0}' group by b.item_price ", SafeSql(item.item_no));

                Log.WriteDebug(typeof(BizGoods), "查询商品货号：" + maxPrice);

                // GetSingle returns the one scalar from the grouped query, converted to decimal
                // for oResult.
                itemUpPrice = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(maxPrice));

                result.oResult = itemUpPrice;
                result.bResult = true;
                result.errMsg = "成功";

            }
            catch (Exception Ex)
            {
                // Any exception is only logged; the result keeps bResult false and errMsg "失败".
                Log.WriteLog(typeof(BizLianSuoGuanLi), Ex);
            }
            return result;
        }

        /// <summary>
        /// 配送出库报价上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectMoPrice(List<moHXUpdata> models)
        {
            // Prices MO detail lines: for each model, every detail gets out_price from
            // Pr_GetTransPrice, sub_amount and a master total, and the changed models are returned
            // as JSON.
            Result result = new Result();

            SqlParameter[] parameters = null;

            decimal total_amount = 0;

            string branch_no = string.Empty;//传参 配送出库主表 branch_no门店

            BizGoods goods = new BizGoods();

            bi_t_item_infoResult item;

            DataSet inputDataSet;

            DataTable inputDataTable;//存储过程返回的价格结果

            // The input models are changed in place. A bad softid or unknown item stops the whole
            // call at that point, so earlier models may already have new prices while oResult
            // stays unset.
            foreach (moHXUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                // Resets the total for each master, so totals never carry over between documents.
                total_amount = 0;

                branch_no = model.master.branch_no;

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.total_amount =" + model.master.total_amount);

                foreach (ic_t_dist_inout_detail detail in model.detail)
                {
                    // Every detail must resolve to an item with an item_subno before a price is
                    // requested.
                    item = goods.GetInfo(detail.item_no);

                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "配送出库 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }

                    //参数 :转单类型,部门,供应商,商品号,单位换算率,联营分摊率,辅助参数'/1'
                    parameters = new SqlParameter[7]{ new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30), 
                                                                     new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4), 
                                                                     new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10), 
                                                                     new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13) ,    
                                                                     new SqlParameter("@an_unit_factor", SqlDbType.Decimal, 8),
                                                                     new SqlParameter("@an_discount", SqlDbType.Decimal, 18),  
                                                                     new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100)};
                    // The type "mo" and the "/1" extra argument select how the procedure prices;
                    // the supplier slot is filled from the master's d_branch_no.
                    parameters[0].Value = "mo";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.d_branch_no;
                    parameters[3].Value = item.item_no;
                    parameters[4].Value = detail.unit_factor;
                    parameters[5].Value = detail.discount;
                    parameters[6].Value = "/1";

                    // The procedure result is read as table1 of a DataSet.
                    inputDataSet = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_no " + detail.item_no);

                    // When the procedure returns no table, the detail keeps its previous out_price
                    // and sub_amount and adds nothing to the total.
                    if (inputDataSet != null && inputDataSet.Tables != null && inputDataSet.Tables.Count > 0)
                    {
                        inputDataTable = inputDataSet.Tables[0];
                        // The first column of the first row is the out_price. sub_amount =
                        // out_price × inout_qty; for example 2.50 × 4 = 10.00, and lines of 10.00
                        // and 6.00 make a total of 16.00.
                        detail.out_price = UtilityHandler.ToDecimalEx(inputDataTable.Rows[0][0]);//out_price
                        detail.sub_amount = UtilityHandler.ToDecimalEx(detail.out_price) * UtilityHandler.ToDecimalEx(detail.inout_qty); //sub_amount
                        total_amount = total_amount + UtilityHandler.ToDecimalEx(detail.sub_amount); //total_amount
                    }

                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_no " + detail.item_no + "; detail.out_price =" + detail.out_price);

                }

                // The master total is overwritten with the sum of the lines priced in this call.
                model.master.total_amount = total_amount;

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.total_amount =" + model.master.total_amount);
            }

            // Returns the whole modified list, including prices, line amounts and totals.
            result.oResult = JsonHelp.ToString<List<moHXUpdata>>(models);
            result.errMsg = "上传成功！";
            result.bResult = true;

            return result;
        }

        /// <summary>
        /// 要货申请单报价上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectBnPrice(List<bnHXUpdata> models)
        {
            // Same flow as SelectMoPrice, for order documents: detail in_price from
            // Pr_GetTransPrice, sub_amount from order_qnty, and the master total.
            Result result = new Result();
            SqlParameter[] parameters = null;

            decimal total_amount = 0;

            string branch_no = string.Empty;//传参 要货申请单branch_no门店

            BizGoods goods = new BizGoods();

            bi_t_item_infoResult item;

            DataSet inputDataSet;

            DataTable inputDataTable;//存储过程返回的价格结果

            foreach (bnHXUpdata model in models)
            {

                // A bad softid on any model stops the loop; models already processed keep their
                // changes.
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Resets the total for each master.
                total_amount = 0;

                branch_no = model.master.branch_no;

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.total_amount =" + model.master.total_amount);

                foreach (co_t_order_child detail in model.detail)
                {

                    // Each detail must resolve to an item with an item_subno, or the call stops
                    // with that item number in errMsg.
                    item = goods.GetInfo(detail.item_no);

                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "要货申请单 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }

                    //参数 :转单类型,部门,供应商,商品号,单位换算率,联营分摊率,辅助参数'/1'
                    parameters = new SqlParameter[7]{ new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30), 
                                                                     new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4), 
                                                                     new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10), 
                                                                     new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13) ,    
                                                                     new SqlParameter("@an_unit_factor", SqlDbType.Decimal, 8),
                                                                     new SqlParameter("@an_discount", SqlDbType.Decimal, 18),  
                                                                     new SqlParameter("@ac_otherarg", SqlDbType.VarChar, 100)};
                    // The type "bn" is sent, and the supplier slot is filled from sup_no rather
                    // than d_branch_no.
                    parameters[0].Value = "bn";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.sup_no;
                    parameters[3].Value = item.item_no;
                    parameters[4].Value = detail.unit_factor;
                    parameters[5].Value = detail.discount;
                    parameters[6].Value = "/1";

                    inputDataSet = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    if (inputDataSet != null && inputDataSet.Tables != null && inputDataSet.Tables.Count > 0)
                    {
                        inputDataTable = inputDataSet.Tables[0];
                        // The price is the second column of the first row, not the first as in
                        // SelectMoPrice. decimal.Parse throws if that text is not a number, and
                        // nothing in this method catches it.
                        detail.in_price = decimal.Parse(UtilityHandler.ToStringEx(inputDataTable.Rows[0][1]));//in_price
                        // sub_amount = in_price × order_qnty; for example 1.20 × 10 = 12.00.
                        detail.sub_amount = UtilityHandler.ToDecimalEx(detail.in_price) * UtilityHandler.ToDecimalEx(detail.order_qnty); //sub_amount
                        total_amount = total_amount + UtilityHandler.ToDecimalEx(detail.sub_amount); //total_amount
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_no " + detail.item_no + "; detail.in_price =" + detail.in_price);

                }

                // The master total is replaced with the sum of the lines priced here; lines with
                // no procedure table add nothing.
                model.master.total_amount = total_amount;

                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + model.master.total_amount);
            }
            // Returns the modified models as JSON, with errMsg "查询成功！".
            result.oResult = JsonHelp.ToString<List<bnHXUpdata>>(models);
            result.errMsg = "查询成功！";
            result.bResult = true;

            return result;
        }
    }
}
