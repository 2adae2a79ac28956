/*
 * Answers mobile queries over requisition headers and lines (co_t_order_main, co_t_order_child)
 * and over ZP and MO sheets (ic_t_dist_inout_master, ic_t_dist_inout_detail), and prices sheet
 * lines that callers upload. Each Select*Master method first requires softid to equal -3. It then
 * appends optional filters to one SQL string, passing caller text through Quote, runs the string
 * with DbHelperSQL.QueryTable, and turns the rows into a JSON list in oResult. The matching
 * Select*Detail method then fetches the lines of a single sheet_no. GetInfoMaxPrice and the two
 * *Price methods first confirm each item through BizGoods.GetInfo and then read prices from the
 * database. The only state shared between calls is the errorEr field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// Overrides the members of IAndroidLianSuoGuanLi. Each call builds its own SQL text and
    /// Result, so calls depend on one another only through errorEr.
    /// </summary>
    public class BizAndroidLianSuoGuanLi : IAndroidLianSuoGuanLi
    {
        /// <summary>
        /// Holds the code reported for an empty query. Every method assigns it just before turning
        /// it into sErrCode, so its value carries no meaning from one call to the next.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and AppendFormat then writes it as nothing.
        /// </summary>
        private static string Quote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        
        /// <summary>
        /// Lists requisition headers whose trans_no is 'N', narrowed by whichever filters param
        /// carries, and returns them as a JSON list of co_t_order_main.
        /// </summary>
        public override Result SelectBnMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string strSql;

            // A null param or any softid other than -3 stops here with bResult still false, so
            // callers can tell a rejected request from an empty result.
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            strSql = string.Empty;
            StringBuilder strBuild = new StringBuilder();

            // softid is selected as the literal -3, so every returned row carries the same company
            // id the request had to supply.
            strBuild.Append(" SELECT -3 as softid,sheet_no,oper_id,order_man,valid_date,oper_date,total_amount,");
            strBuild.Append(" approve_date,approve_flag,branch_no,order_status,sup_no,memo ");
            strBuild.Append(" FROM co_t_order_main  WHERE trans_no = 'N'  ");
            //过账条件
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // ISNULL maps a missing approve_flag to '0', so filtering on '0' also returns rows
                // whose flag was never set.
                strBuild.AppendFormat("  AND ISNULL(approve_flag,'0')='{0}' ", Quote(param.approve_flag));
            }

            // With a blank is_quote, only orders with order_status '0' are listed; any non-blank
            // is_quote drops that restriction and returns orders of every status.
            if (string.IsNullOrWhiteSpace(param.is_quote))
            {
                strBuild.Append("   AND order_status= '0' ");
            }

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string shopcode = param.branchNo;
                // LIKE with a trailing % is a prefix match: branchNo '01' matches branch_no '01',
                // '0101' and '0199'.
                strBuild.AppendFormat(" and branch_no like '{0}%'", Quote(shopcode));
            }

            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string scanBranchNo = param.d_branchNo;
                // d_branchNo filters the sup_no column with the same prefix rule.
                strBuild.AppendFormat(" AND sup_no like '{0}%' ", Quote(scanBranchNo));
            }

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strBuild.AppendFormat(" and sheet_no='{0}'", Quote(param.sheetNo));
            }

            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strBuild.AppendFormat(" and oper_id='{0}'", Quote(param.oper_id));
            }

            // endDate is read only inside this block, so an end date sent without a begin date
            // adds no date filter at all. Both bounds are inclusive and are passed as the caller's
            // text.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strBuild.AppendFormat(" and [oper_date] >= '{0}'", Quote(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strBuild.AppendFormat(" and [oper_date] <= '{0}'", Quote(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询主单 参数sql： " + strBuild.ToStringEx());
            // The text that was just logged is exactly the text that runs, so the debug log
            // reproduces the query.
            dt = DbHelperSQL.QueryTable(strBuild.ToStringEx());
            // An empty table still ends with bResult true: oResult stays unset and sErrCode
            // carries the ErrorCode.unknow number, which is how callers see that no rows matched.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<co_t_order_main> ltom = JsonHelp.DataTableChangeList<co_t_order_main>(dt);
                result.oResult = JsonHelp.ToString<List<co_t_order_main>>(ltom);
            }
            else
            {
                errorEr = ErrorCode.unknow;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;

        }

        /// <summary>
        /// Returns the lines of one requisition sheet. The sheetNo filter is always applied, so a
        /// call never spans more than one sheet_no.
        /// </summary>
        public override Result SelectBnDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string strSql;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            strSql = string.Empty;

            StringBuilder strBuild = new StringBuilder();


            strBuild.Append(" select -3 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.barcode,aa.unit_no,aa.unit_factor,order_qnty,in_price,sub_amount,dh_qty,");
            // org_amt multiplies in_price by the already divided order_qnty, so in_price 3.5 with
            // 2.0000 units gives 7.0000.
            strBuild.Append(" other1,discount,c.item_subno,cast(([in_price]*[order_qnty]) as numeric(18,4)) as org_amt,out_qty ");
            strBuild.Append(" from( ");
            // The inner query joins each line to bi_t_item_unit on the item number (or the unit
            // row's memo) plus unit_factor. When memo is '基本单位', the unit row's item_no is used,
            // otherwise memo itself; the outer select exposes that value as item_no.
            strBuild.Append(" select sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,barcode,unit_no,a.unit_factor,");
            // order_qnty is divided by unit_factor and cast to four decimals: 24 with factor 12
            // gives 2.0000, and 10 with factor 3 gives 3.3333.
            strBuild.Append(" discount,out_qty,cast(([order_qnty]/a.[unit_factor]) as numeric(18,4)) as order_qnty,in_price,sub_amount,dh_qty,other1 ");
            strBuild.Append(" FROM co_t_order_child  a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            strBuild.AppendFormat(" WHERE sheet_no='{0}'", Quote(param.sheetNo));
            // The outer join on the resolved item number supplies item_subno; a line with no
            // matching item row still appears, with item_subno null.
            strBuild.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "要货申请 查询明细 参数sql： " + strBuild.ToStringEx());
            dt = DbHelperSQL.QueryTable(strBuild.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<co_t_order_child> ltoc = JsonHelp.DataTableChangeList<co_t_order_child>(dt);
                result.oResult = JsonHelp.ToString<List<co_t_order_child>>(ltoc);
            }
            else
            {
                errorEr = ErrorCode.unknow;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Lists headers with trans_no 'ZP', using the same approve, branch, sheet, operator and
        /// date filters as SelectBnMaster but with no is_quote or d_branchNo filter.
        /// </summary>
        public override Result SelectIcMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string strSql;

            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            strSql = string.Empty;
            StringBuilder strBuild = new StringBuilder();

            strBuild.Append(" SELECT -3 as softid,sheet_no,trans_no,branch_no,d_branch_no,voucher_no,deal_man,oper_id,oper_date, ");
            strBuild.Append(" approve_flag,approve_man,approve_date,other1,order_status,total_amount,valid_date ");
            strBuild.Append(" FROM ic_t_dist_inout_master  WHERE trans_no = 'ZP'   ");//直配

            //过账条件
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                strBuild.AppendFormat("  AND ISNULL(approve_flag,'0')='{0}' ", Quote(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string shopcode = param.branchNo;
                strBuild.AppendFormat(" and branch_no like '{0}%'", Quote(shopcode));
            }

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strBuild.AppendFormat(" and sheet_no='{0}'", Quote(param.sheetNo));
            }


            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strBuild.AppendFormat(" and oper_id='{0}'", Quote(param.oper_id));
            }

            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strBuild.AppendFormat(" and oper_date >= '{0}'", Quote(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strBuild.AppendFormat(" and oper_date <= '{0}'", Quote(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizLianSuoGuanLi), " 直配单 参数sql： " + strBuild.ToString());
            dt = DbHelperSQL.QueryTable(strBuild.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<ic_t_dist_inout_masterResult> ltom = JsonHelp.DataTableChangeList<ic_t_dist_inout_masterResult>(dt);
                result.oResult = JsonHelp.ToString<List<ic_t_dist_inout_masterResult>>(ltom);



            }
            else
            {
                errorEr = ErrorCode.unknow;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;

        }

        /// <summary>
        /// Returns the lines of one ZP sheet, dividing order_freeqty and inout_qty by unit_factor
        /// in the same way as SelectBnDetail.
        /// </summary>
        public override Result SelectIcDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string strSql;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            strSql = string.Empty;

            StringBuilder strBuild = new StringBuilder();

            strBuild.Append(" select -3 as softid,aa.sheet_no,sheet_sort,voucher_no,voucher_sheet_sort,aa.barcode,memo as item_no,");
            strBuild.Append("aa.unit_no,aa.unit_factor,inout_qty,order_freeqty,c.item_subno,chest_no,sub_amount,aa.in_price,aa.out_price  ");
            strBuild.Append(" from( ");
            strBuild.Append(" SELECT a.sheet_no,sheet_sort,a.voucher_no,a.voucher_sheet_sort,a.item_no,a.barcode,a.sub_amount,a.in_price,a.out_price,");
            // Here the CASE reads b.memo, so a line with no matching bi_t_item_unit row gets a
            // null item_no and, through the outer join, a null item_subno.
            strBuild.Append(" case b.memo  when '基本单位' then b.[item_no] else b.memo end as memo,unit_no,a.unit_factor,chest_no,");
            strBuild.Append(" cast((order_freeqty/a.[unit_factor]) as numeric(18,4)) as order_freeqty, cast((inout_qty/a.[unit_factor]) as numeric(18,4) ) as inout_qty ");
            strBuild.Append(" FROM ic_t_dist_inout_detail a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and  a.[unit_factor]=b.unit_factor  ");
            strBuild.AppendFormat(" WHERE a.sheet_no='{0}' ", Quote(param.sheetNo));
            strBuild.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo");

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "直配单 明细 参数sql： " + strBuild.ToString());
            dt = DbHelperSQL.QueryTable(strBuild.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<ic_t_dist_inout_detailResult> ltom = JsonHelp.DataTableChangeList<ic_t_dist_inout_detailResult>(dt);
                result.oResult = JsonHelp.ToString<List<ic_t_dist_inout_detailResult>>(ltom);
            }
            else
            {
                errorEr = ErrorCode.unknow;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Lists MO headers. The table is aliased T1 so that the NOT EXISTS subquery below can
        /// refer back to the outer row.
        /// </summary>
        public override Result SelectMoMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string strSql;

            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            strSql = string.Empty;
            StringBuilder strBuild = new StringBuilder();
             
            strBuild.Append(" SELECT -3 as softid,T1.approve_date,T1.valid_date,T1.approve_flag,T1.oper_date,T1.sheet_no,T1.oper_id,t1.voucher_no, ");
            strBuild.Append(" t1.deal_man,T1.d_branch_no,T1.total_amount,T1.branch_no,T1.approve_man,T1.other1 ");
            strBuild.Append(" FROM ic_t_dist_inout_master T1   WHERE  T1.trans_no = 'MO' ");

            //过账条件
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                strBuild.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", Quote(param.approve_flag));
            }

            if (string.IsNullOrWhiteSpace(param.is_quote))
            {
                // With a blank is_quote, an MO sheet is hidden once any MI sheet names it in
                // voucher_no; e.g. MO sheet X stays listed until an MI row with voucher_no X
                // exists.
                strBuild.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_dist_inout_master T5 WHERE T5.trans_no = 'MI' and T1.sheet_no=T5.voucher_no ) ");
            }

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string shopcode = param.branchNo;
                strBuild.AppendFormat(" and T1.branch_no like '{0}%'", Quote(shopcode));
            }

            if (!string.IsNullOrWhiteSpace(param.d_branchNo))
            {
                string scanBranchNo = param.d_branchNo;
                // Here d_branchNo filters d_branch_no rather than sup_no as in SelectBnMaster.
                strBuild.AppendFormat(" AND T1.d_branch_no like '{0}%' ", Quote(scanBranchNo));
            }

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strBuild.AppendFormat(" and T1.sheet_no='{0}'", Quote(param.sheetNo));
            }

            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strBuild.AppendFormat(" and T1.oper_id='{0}'", Quote(param.oper_id));
            }

            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strBuild.AppendFormat(" and T1.[oper_date] >= '{0}'", Quote(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strBuild.AppendFormat(" and T1.[oper_date] <= '{0}'", Quote(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询主单 参数sql： " + strBuild.ToString());
            dt = DbHelperSQL.QueryTable(strBuild.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<ic_t_dist_inout_masterResult> ltom = JsonHelp.DataTableChangeList<ic_t_dist_inout_masterResult>(dt);
                result.oResult = JsonHelp.ToString<List<ic_t_dist_inout_masterResult>>(ltom);
            }
            else
            {
                errorEr = ErrorCode.unknow;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;

        }

        /// <summary>
        /// Returns the lines of one MO sheet. org_amt is in_price times the unit-converted
        /// inout_qty: in_price 2 with inout_qty 36 at factor 12 gives 3.0000 units and 6.0000.
        /// </summary>
        public override Result SelectMoDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string strSql;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            strSql = string.Empty;

            StringBuilder strBuild = new StringBuilder();

            strBuild.Append(" select -3 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.barcode,aa.unit_no,aa.unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
            strBuild.Append(" order_freeqty,voucher_no,voucher_sheet_sort,discount,c.item_subno,cast(([in_price]*[inout_qty]) as numeric(18,4)) as org_amt ");
            strBuild.Append(" from( ");
            strBuild.Append(" SELECT sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,barcode,unit_no,a.unit_factor,discount,");
            strBuild.Append(" cast(([inout_qty]/a.[unit_factor]) as numeric(18,4)) as inout_qty,in_price,out_price,sub_amount,valid_date,other1,order_freeqty,voucher_no,voucher_sheet_sort  ");
            strBuild.Append(" FROM ic_t_dist_inout_detail a left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            strBuild.AppendFormat(" WHERE sheet_no='{0}'", Quote(param.sheetNo));
            strBuild.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo ");

            Log.WriteDebug(typeof(BizLianSuoGuanLi), "配送出库查询明细 参数sql： " + strBuild.ToString());
            dt = DbHelperSQL.QueryTable(strBuild.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<ic_t_dist_inout_detailResult> ltom = JsonHelp.DataTableChangeList<ic_t_dist_inout_detailResult>(dt);
                result.oResult = JsonHelp.ToString<List<ic_t_dist_inout_detailResult>>(ltom);
            }
            else
            {
                errorEr = ErrorCode.unknow;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Puts one decimal in oResult: the highest in_prc among the item's ic_t_fifo_in batches
        /// with In_TRANS 'A', or the item's item_price when no such batch exists.
        /// </summary>
        public override Result GetInfoMaxPrice(itemPriceParam itemNo)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";

            decimal sumRow = 0;
            try
            {
                // The softid check sits inside the try, so a rejection returns its own message in
                // place of the default '失败'.
                if (itemNo == null || itemNo.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // The item is looked up first, so an unknown item_no returns an error message
                // without running the price query.
                bi_t_item_infoResult item = new BizGoods().GetInfo(itemNo.item_no);

                if (item == null || item.item_subno == null)
                {
                    result.errMsg = "商品ID:" + itemNo.item_no + " 不存在!";
                    return result;
                }
                // The left join keeps the item row when no batch exists; max then yields null and
                // isnull falls back to b.item_price. Batches at 5.20 and 6.10 give 6.10; with no
                // batch and item_price 4.00 the result is 4.00. The query uses item.item_no from
                // the lookup, not the raw input.
                string strSql = string.Format("select isnull(max(a.in_prc),b.item_price) as max_price from view_item_info b left join ic_t_fifo_in a on b.item_no=a.item_no and a.In_TRANS='A' where b.item_no='{0}' group by b.item_price ", Quote(item.item_no));

                Log.WriteDebug(typeof(BizGoods), "查询商品最高价直配单批次最高价：" + strSql);
                sumRow = DbHelperSQL.GetSingle(strSql).ToDecimalEx();

                result.oResult = sumRow;
                result.bResult = true;
                result.errMsg = "成功";
            }
            catch (Exception err)
            {
                // Any exception is logged and swallowed, so the caller receives bResult false with
                // errMsg '失败'.
                Log.WriteLog(typeof(BizLianSuoGuanLi), err);
            }
            return result;
        }

        /// <summary>
        /// Prices every line of each uploaded MO sheet through Pr_GetTransPrice and writes
        /// out_price and sub_amount into the line. It then sets the sheet's total_amount to the sum
        /// of those amounts and returns the modified models as JSON.
        /// </summary>
        public override Result SelectMoPrice(List<moHXUpdata> models)
        {
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal dOrderAmt;
            string branchno = null;
            bi_t_item_infoResult item;

            foreach (moHXUpdata model in models)
            {
                // Validation happens per model inside the loop. A bad softid on a later sheet
                // therefore returns an error after earlier sheets were already repriced in memory,
                // and those changes are not returned.
                if (model.master == null || model.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "2 [sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                // The total restarts at zero for each sheet; the incoming total_amount is only
                // logged and never added to.
                dOrderAmt = 0;
                branchno = model.master.branch_no;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.total_amount =" + model.master.total_amount);

                foreach (ic_t_dist_inout_detail detail in model.detail)
                {
                    // A missing item aborts the whole call, and the current sheet keeps the prices
                    // already written to its earlier lines.
                    item = new BizGoods().GetInfo(detail.item_no);
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "配送出库 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }

                    #region 查价

                    parameters = new SqlParameter[]
                    {
                                            new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                                            new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                                            new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10),
                                            new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                                            new SqlParameter("@an_unit_factor", SqlDbType.Decimal, 8),
                                            new SqlParameter("@an_discount",  SqlDbType.Decimal, 18), //折扣
                                            new SqlParameter("@ac_otherarg",  SqlDbType.VarChar, 100)//其他参数

                    };

                    // The procedure receives the type code 'mo', the sheet's branch_no, its
                    // d_branch_no as the counterpart branch, the looked-up item_no, the line's
                    // unit_factor and discount, and the fixed other argument '/1'.
                    parameters[0].Value = "mo";
                    parameters[1].Value = branchno;
                    parameters[2].Value = model.master.d_branch_no;
                    parameters[3].Value = item.item_no;
                    parameters[4].Value = detail.unit_factor;
                    parameters[5].Value = detail.discount;
                    parameters[6].Value = "/1";

                    // The procedure runs once per detail line, each time with a freshly built
                    // parameter array, so no parameter object is reused between calls.
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "4 参数 item_no " + detail.item_no);
                    // If the procedure returns no table, the line keeps its incoming out_price and
                    // sub_amount and adds nothing to the sheet total.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // The first column of the first row is taken as out_price. Then sub_amount
                        // = out_price × inout_qty, e.g. 3.50 × 4 = 14.00; two lines of 14.00 and
                        // 6.00 set total_amount to 20.00.
                        detail.out_price = dt.Rows[0][0].ToDecimalEx();
                        detail.sub_amount = detail.out_price.ToDecimalEx() * detail.inout_qty.ToDecimalEx();
                        dOrderAmt += detail.sub_amount.ToDecimalEx();
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_no " + detail.item_no + "; detail.out_price =" + detail.out_price);

                    #endregion
                }
                model.master.total_amount = dOrderAmt;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.total_amount =" + model.master.total_amount);
            }
            // oResult holds the caller's own models, now carrying the repriced lines and totals.
            // bResult is true even when some lines received no price.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Follows the same steps as SelectMoPrice for requisition sheets, but uses the type code
        /// 'bn', sup_no as the counterpart, and in_price with order_qnty in place of out_price with
        /// inout_qty.
        /// </summary>
        public override Result SelectBnPrice(List<bnHXUpdata> models)
        {
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal dOrderAmt;
            string branchno = null;
            bi_t_item_infoResult item;

            foreach (bnHXUpdata model in models)
            {
                if (model.master == null || model.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                dOrderAmt = 0;
                branchno = model.master.branch_no;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "3 参数  model.master.total_amount =" + model.master.total_amount);

                foreach (co_t_order_child detail in model.detail)
                {
                    item = new BizGoods().GetInfo(detail.item_no);
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "要货申请单 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }

                    #region 查价

                    parameters = new SqlParameter[]
                    {
                                            new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30),
                                            new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4),
                                            new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10),
                                            new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13),
                                            new SqlParameter("@an_unit_factor", SqlDbType.Decimal, 8),
                                            new SqlParameter("@an_discount",  SqlDbType.Decimal, 18), //折扣
                                            new SqlParameter("@ac_otherarg",  SqlDbType.VarChar, 100)//其他参数

                    };

                    parameters[0].Value = "bn";
                    parameters[1].Value = branchno;
                    parameters[2].Value = model.master.sup_no;
                    parameters[3].Value = item.item_no;
                    parameters[4].Value = detail.unit_factor;
                    parameters[5].Value = detail.discount;
                    parameters[6].Value = "/1";

                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // Requisition uses the second result column, read the same way as the
                        // distribution-out price.
                        detail.in_price = dt.Rows[0][1].ToDecimalEx();
                        // sub_amount = in_price × order_qnty, e.g. 2.40 × 5 = 12.00, which is then
                        // added to the sheet total.
                        detail.sub_amount = detail.in_price.ToDecimalEx() * detail.order_qnty.ToDecimalEx();
                        dOrderAmt += detail.sub_amount.ToDecimalEx();
                    }
                    Log.WriteDebug(typeof(BizLianSuoGuanLi), "5 参数 item_no " + detail.item_no + "; detail.in_price =" + detail.in_price);

                    #endregion
                }
                // total_amount is replaced by the recomputed sum, so a sheet with no priced lines
                // ends with 0.
                model.master.total_amount = dOrderAmt;
                Log.WriteDebug(typeof(BizLianSuoGuanLi), "6 参数  model.master.sheet_amt =" + model.master.total_amount);
            }

            // Only the success text differs from SelectMoPrice ('查询成功！' here); oResult has the
            // same shape, the serialized input models.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }
    }
}
