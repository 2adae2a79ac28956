/*
 * Serves mobile requests over the store database. It covers point-of-sale price lookup, approved
 * pick-sheet queries and their detail lines, pick-sheet lock rows, partner price lookup, sheet
 * approval and reverse approval with an optional signature image, pick-start flags, and a
 * pre-approval check. Most entries first reject a request whose softid does not match a fixed
 * value, then build SQL text with request strings passed through SqlText, run it through
 * DbHelperSQL, and map the rows into model objects serialized to JSON in Result.oResult. Approval
 * paths test sysobjects for a stored procedure and choose the processing routine accordingly. The
 * errorEr field is overwritten by each call and copied straight into Result.sErrCode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// 前台销售主体业务逻辑
    /// </summary>
    public class BizPosOrderInfo : IPosOrderInfo
    {
        /// <summary>
        /// Scratch slot for the ErrorCode a method has just chosen. Each method assigns it and
        /// immediately copies its integer value into Result.sErrCode. Because it is an instance
        /// field, it only reflects the most recent call on this object and carries no per-request
        /// meaning.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// Shared approval helper used by ApproveLs and ApprovePf for their CheckOrderByAll path.
        /// ApproveSheetAll creates its own BizQianTaiShangChuan instance instead of using this one.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// Converts a value to text for embedding inside a single-quoted SQL literal. Null becomes
        /// an empty string, and each single quote is doubled, so O'Neil becomes O''Neil and the
        /// quote stays part of the literal. The query builders below pass request strings through
        /// this before AppendFormat, while numeric values such as softid are formatted directly.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        #region 前台销售

        /// <summary>
        /// Fills the selling price, special-price type and integral flag for one item at one branch
        /// into the incoming model, then returns that model as JSON. It first calls pr_getspec_2018
        /// with four arguments, including a fixed sale quantity of 1. If that call returns no table
        /// and reports an error in doErr, or if it throws, the same procedure is called again with
        /// only branch, item and VIP number. The three-argument result uses different column
        /// positions and also supplies a VIP price. The method reports success even when no price
        /// row came back, leaving the model's price fields as they arrived.
        /// </summary>
        public override Result SelectSale(biUpdata model)
        {
            Result result = new Result();
            SqlParameter[] parameters = null;
            #region 检查接口是否对接 【多（企业）商品配置操作接口-企业ID不能为空】

            // Only softid -8 passes. Any other value returns at once with bResult still false and
            // the error text set.
            if (model.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            #region 检查条码是否合法性
            string branchNo = model.branchNo;

            // The item must exist with a non-null item_subno, or the call stops with an error
            // naming the item id. itemInfo is only used for this check and the log line below. The
            // procedure calls are given model.item_id rather than itemInfo.item_no.
            bi_t_item_infoResult itemInfo = new BizGoods().GetInfo(model.item_id);
            if (itemInfo == null || itemInfo.item_subno == null)
            {
                result.errMsg = "前台销售 与其关联的商品ID:" + model.item_id + " 不存在!";
                return result;
            }
            #endregion

            #region 调用过程:查询                

            Log.WriteDebug(this.GetType(), "4 参数 itemInfo.item_id " + itemInfo.item_no);

            // Four-argument form of the procedure: branch, item, sale quantity and VIP number.
            // @sale_qty is set to 1 below, so the returned price is for a single unit.
            parameters = new SqlParameter[]{
                new SqlParameter("@branchJg", SqlDbType.VarChar,20),
                new SqlParameter("@item_no", SqlDbType.VarChar,20),
                new SqlParameter("@sale_qty",SqlDbType.Decimal,24), 
                new SqlParameter("@vip_no", SqlDbType.VarChar,20) 
            };

            parameters[0].Value = branchNo;
            parameters[1].Value = model.item_id;
            parameters[2].Value = 1;
            parameters[3].Value = model.vipno;
            string doErr = string.Empty;
            try
            {
                Log.WriteDebug(this.GetType(), "前台取价：exec pr_getspec_2018 '" + branchNo + "','" + model.item_id + "',1,'" + model.vipno + "'");
                // The out doErr value is kept so the else branch can tell "no result with an
                // error" apart from "no result at all". Only the first case triggers the
                // three-argument retry.
                DataSet dset = DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1", out doErr);
                // In the four-argument result, only the first row of the first table is read.
                // Column 5 supplies the sale price, column 3 the special-price type and column 6
                // the integral flag; vip_prc is not touched on this path.
                if (dset != null && dset.Tables != null && dset.Tables.Count > 0)
                {
                    DataTable dtbl = dset.Tables[0];
                    model.sale_prc = UtilityHandler.ToDecimalEx(dtbl.Rows[0][5]);
                    model.spec_type = UtilityHandler.ToStringEx(dtbl.Rows[0][3]);
                    model.is_integral = UtilityHandler.ToStringEx(dtbl.Rows[0][6]);
                    Log.WriteDebug(this.GetType(), "4 ： " + JsonHelp.ToString(model));
                }
                else
                {
                    // When no table came back and doErr is blank, nothing is retried and the model
                    // keeps its incoming price values.
                    if (!string.IsNullOrWhiteSpace(doErr))
                    {
                        // Three-argument form of the same procedure, without @sale_qty. Its result
                        // places the sale price in column 3, the VIP price in column 8, the
                        // special-price type in column 2 and the integral flag in column 6.
                        parameters = new SqlParameter[]{
                        new SqlParameter("@branchJg", SqlDbType.VarChar,20),
                        new SqlParameter("@item_no", SqlDbType.VarChar,20),
                        new SqlParameter("@vip_no", SqlDbType.VarChar,20)
                        };

                        parameters[0].Value = branchNo;
                        parameters[1].Value = model.item_id;
                        parameters[2].Value = model.vipno;

                        // This string only feeds the debug log. The procedure is actually run
                        // through the parameter array below.
                        string doErr_2 = "exec pr_getspec_2018 '" + branchNo + "','" + model.item_id + "','" + model.vipno + "'";

                        Log.WriteDebug(this.GetType(), doErr_2);
                        // This overload has no out error argument. An exception thrown here is
                        // raised inside the try block, so the catch below runs the three-argument
                        // call once more.
                        DataSet dset2 = DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1");
                        if (dset2 != null && dset2.Tables != null && dset2.Tables.Count > 0)
                        {
                            //完成
                            if (dset2.Tables.Count > 1)
                            {
                                foreach (DataTable dtbl in dset2.Tables)
                                {
                                    string tabName = UtilityHandler.ToStringEx(dtbl.Rows[0][0]);
                                    if (tabName != "会员信息")
                                    {
                                        model.sale_prc = UtilityHandler.ToDecimalEx(dtbl.Rows[0][3]);
                                        model.vip_prc = UtilityHandler.ToDecimalEx(dtbl.Rows[0][8]);
                                        model.spec_type = UtilityHandler.ToStringEx(dtbl.Rows[0][2]);
                                        model.is_integral = UtilityHandler.ToStringEx(dtbl.Rows[0][6]);
                                    }
                                }
                            }
                            else
                            {
                                // With a single table, its first row is used directly, without
                                // checking the marker cell.
                                DataTable dtbl = dset2.Tables[0];
                                model.sale_prc = UtilityHandler.ToDecimalEx(dtbl.Rows[0][3]);
                                model.vip_prc = UtilityHandler.ToDecimalEx(dtbl.Rows[0][8]);
                                model.spec_type = UtilityHandler.ToStringEx(dtbl.Rows[0][2]);
                                model.is_integral = UtilityHandler.ToStringEx(dtbl.Rows[0][6]);
                            }
                        }
                        Log.WriteDebug(this.GetType(), "5 ： " + JsonHelp.ToString(model));
                    }
                }
            }
            catch (Exception exa)
            {
                // The catch is reached by any exception from the four-argument call or from
                // reading its rows, and it always makes the three-argument call. Unlike the else
                // branch above, this copy skips tables that have no rows. An exception from this
                // second call is not caught here and leaves the method.
                Log.WriteLog(this.GetType(), exa);

                parameters = new SqlParameter[]{
                        new SqlParameter("@branchJg", SqlDbType.VarChar,20),
                        new SqlParameter("@item_no", SqlDbType.VarChar,20),
                        new SqlParameter("@vip_no", SqlDbType.VarChar,20)
                        };

                parameters[0].Value = branchNo;
                parameters[1].Value = model.item_id;
                parameters[2].Value = model.vipno;

                string doErr_2 = "exec pr_getspec_2018 '" + branchNo + "','" + model.item_id + "','" + model.vipno + "'";

                Log.WriteDebug(this.GetType(), doErr_2);
                DataSet dset = DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1");
                if (dset != null && dset.Tables != null && dset.Tables.Count > 0)
                {
                    //完成
                    if (dset.Tables.Count > 1)
                    {
                        foreach (DataTable dtbl in dset.Tables)
                        {
                            // Empty tables are skipped, so Rows[0] is read only when a row exists.
                            if (dtbl.Rows.Count == 0) continue;
                            string tabName = UtilityHandler.ToStringEx(dtbl.Rows[0][0]);
                            if (tabName != "会员信息")
                            {
                                model.sale_prc = UtilityHandler.ToDecimalEx(dtbl.Rows[0][3]);
                                model.vip_prc = UtilityHandler.ToDecimalEx(dtbl.Rows[0][8]);
                                model.spec_type = UtilityHandler.ToStringEx(dtbl.Rows[0][2]);
                                model.is_integral = UtilityHandler.ToStringEx(dtbl.Rows[0][6]);
                            }
                        }
                    }
                    else if (dset.Tables[0].Rows.Count > 0)
                    {
                        DataTable dtbl = dset.Tables[0];
                        model.sale_prc = UtilityHandler.ToDecimalEx(dtbl.Rows[0][3]);
                        model.vip_prc = UtilityHandler.ToDecimalEx(dtbl.Rows[0][8]);
                        model.spec_type = UtilityHandler.ToStringEx(dtbl.Rows[0][2]);
                        model.is_integral = UtilityHandler.ToStringEx(dtbl.Rows[0][6]);
                    }

                }
                Log.WriteDebug(this.GetType(), "5 ： " + JsonHelp.ToString(model));
            }
            // The whole model is serialized as the result, carrying whatever prices were filled
            // in. Every path that reaches this line sets bResult to true.
            result.oResult = JsonHelp.ToString(model);
            result.errMsg = "查询成功！";
            result.bResult = true;
            #endregion
            return result;
        }

        #endregion

        #region 拣货单(配送)查询
        /// <summary>
        ///  拣货单(配送)查询 主表
        /// </summary>
        public override Result SelectLsLhMaster(PosOrderParam param)
        {
            // Returns approved chain-distribution pick sheets whose pick_type is 'BZ' and whose
            // approve_flag is '1' (a null flag counts as '0'). Optional branch, sheet and date
            // filters narrow the rows, which are then mapped by DataRowToLsLhModel. With a valid
            // softid, bResult always ends true. An empty result is signalled only by sErrCode
            // holding ErrorCode.没有结果, with no oResult.
            Result result = new Result();
            DataTable dtbl = new DataTable();
            result.bResult = false;
          
            // A null param or any softid other than -8 is rejected before any SQL is built.
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT sheet_no,pick_type,branch_no,to_sheet,pick_man,pick2_man,oper_id,oper_date");
            builder.Append(",approve_flag,approve_man,approve_date,memo,other1,create_branch,ps_transtype   ");
            builder.Append("  FROM ls_t_pick_out_master  T1 ");  
            builder.Append(" WHERE T1.pick_type = 'BZ' AND ISNULL(T1.approve_flag,'0')='1' ");
          
            // The branch filter is a prefix match: branchNo '01' matches branch_no '01', '0101'
            // and '01A'.
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                builder.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                builder.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
            }

            // endDate is added only when beginDate is present, so an endDate sent alone is
            // ignored. Both are inserted as quoted literals exactly as the caller formatted them.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                builder.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    builder.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                }
            }
            Log.WriteDebug(this.GetType(), " 拣货单(配送)主表 参数sql： " + builder.ToString());
            // The empty table created above is replaced by the query result here.
            dtbl = DbHelperSQL.QueryTable(builder.ToString());
            if (dtbl != null && dtbl.Rows != null && dtbl.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(this.DataRowToLsLhModel(dtbl));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.没有结果;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            // bResult is true whether or not rows were found. Callers distinguish "no rows"
            // through sErrCode.
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 对结果集进行解析 主表
        /// </summary>
        /// <param name="dts">结果集</param>
        /// <returns>对象实体类</returns>
        public List<ls_t_pick_out_masterResult> DataRowToLsLhModel(DataTable dts)
        {
            // Builds one ls_t_pick_out_masterResult per row and stamps softid -8 on each. Columns
            // are read by name, so the SELECT above must keep every name used here.
            List<ls_t_pick_out_masterResult> ls_t_pick_out_masterS = new List<ls_t_pick_out_masterResult>();

            ls_t_pick_out_masterResult ls_t_pick_out_masteR = null;
            foreach (DataRow dr in dts.Rows)
            {
                ls_t_pick_out_masteR = new ls_t_pick_out_masterResult();
                ls_t_pick_out_masteR.softid = -8;
                ls_t_pick_out_masteR.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                ls_t_pick_out_masteR.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                ls_t_pick_out_masteR.to_sheet = UtilityHandler.ToStringEx(dr["to_sheet"]);
                ls_t_pick_out_masteR.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                ls_t_pick_out_masteR.other1 = UtilityHandler.ToStringEx(dr["other1"]);

                // A date is parsed only when its text form is non-empty, so a DBNull date leaves
                // the model's default value. The string form of the column is parsed back with
                // DateTime.Parse.
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    ls_t_pick_out_masteR.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }

                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                {
                    ls_t_pick_out_masteR.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                }
          
                ls_t_pick_out_masteR.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);
                ls_t_pick_out_masteR.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                ls_t_pick_out_masteR.pick_man = UtilityHandler.ToStringEx(dr["pick_man"]);
                ls_t_pick_out_masteR.memo = UtilityHandler.ToStringEx(dr["memo"]);

                ls_t_pick_out_masteR.pick2_man = UtilityHandler.ToStringEx(dr["pick2_man"]);
                ls_t_pick_out_masteR.ps_transtype = UtilityHandler.ToStringEx(dr["ps_transtype"]);

                // remote_flag is read only when the table has that column. The master query above
                // does not select it, so this mapper can also be used on tables that do carry it.
                if (dts.Columns.Contains("remote_flag"))
                    ls_t_pick_out_masteR.remote_flag = UtilityHandler.ToStringEx(dr["remote_flag"]);
                ls_t_pick_out_masterS.Add(ls_t_pick_out_masteR);
            }
            return ls_t_pick_out_masterS;
        }




        /// <summary>
        ///  拣货单(配送)查询 明细
        /// </summary>
        public override Result SelectLsLhDetail(PosOrderParam param)
        {
            // Returns the lines of one chain-distribution pick sheet, identified by param.sheetNo.
            // The inner query divides real_qty and old_qty by the line's unit_factor to express
            // them in the picked unit; for example, 24 base units with unit_factor 12 become
            // 2.0000. The outer query then joins bi_t_item_info to obtain item_subno.
            Result result = new Result();
            DataTable dtbl = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder builder = new StringBuilder();
            builder.Append(" select aa.sheet_no,sheet_sort,voucher_no,voucher_sort,voucher_type,aa.item_no,aa.barcode,");
            // In the outer SELECT, memo is the chosen item number prefixed with 'S'. The join at
            // the end uses the inner, unprefixed memo.
            builder.Append(" ('S'+memo) as memo,aa.unit_no,aa.unit_factor,old_qty,real_qty,c.item_subno,chest_no ");
            builder.Append(" from (");
            builder.Append(" SELECT a.sheet_no,sheet_sort,a.voucher_no,a.voucher_sort,a.voucher_type,a.item_no,a.barcode,");
            // When the matched unit row's memo is '基本单位', that unit row's own item_no is used.
            // Otherwise the unit row's memo text is taken as the item number.
            builder.Append(" case b.memo when '基本单位' then b.item_no else b.memo end as memo,unit_no,a.unit_factor,chest_no,");
            builder.Append(" cast((real_qty/a.[unit_factor]) as numeric(18,4)) as real_qty,cast((old_qty/a.[unit_factor]) as numeric(18,4)) as old_qty  ");
            // A unit row matches when its item_no or its memo equals the line's item_no, and only
            // if its unit_factor is the same. A line with no matching unit row gets NULL for memo,
            // and therefore no item_subno either.
            builder.Append(" FROM ls_t_pick_out_detail a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and  a.[unit_factor]=b.unit_factor  ");
            builder.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));
            // The outer join resolves item_subno through the unprefixed memo chosen in the inner
            // query.
            builder.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(this.GetType(), "拣货单(配送) 明细 参数sql： " + builder.ToString());
            dtbl = DbHelperSQL.QueryTable(builder.ToString());
            if (dtbl != null && dtbl.Rows != null && dtbl.Rows.Count > 0)
            {
                // ToLsLhDetalModel reads the aliased columns produced by this query, including the
                // outer prefixed memo.
                result.oResult = JsonHelp.ToString(this.ToLsLhDetalModel(dtbl));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.没有结果;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
        }



        /// <summary>
        /// 对结果集进行解析 明细
        /// </summary>
        /// <param name="dts">结果集</param>
        /// <returns>对象实体类</returns>
        public List<ls_t_pick_out_detailResult> ToLsLhDetalModel(DataTable dts)
        {
            // item_no is filled from the 'S'-prefixed memo column, not from the raw item_no
            // column. Quantities arrive already divided by unit_factor, so no scaling is done
            // here.
            List<ls_t_pick_out_detailResult> ls_t_pick_out_detailS = new List<ls_t_pick_out_detailResult>();
            ls_t_pick_out_detailResult ls_t_pick_out_detaiL = null;
            foreach (DataRow dr in dts.Rows)
            {
                ls_t_pick_out_detaiL = new ls_t_pick_out_detailResult();
                ls_t_pick_out_detaiL.softid = -8;
                ls_t_pick_out_detaiL.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                // ToIntEx and ToDecimalEx convert the sort numbers and quantities; the string
                // fields go through ToStringEx.
                ls_t_pick_out_detaiL.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                ls_t_pick_out_detaiL.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                ls_t_pick_out_detaiL.voucher_sort = UtilityHandler.ToIntEx(dr["voucher_sort"]);
                ls_t_pick_out_detaiL.voucher_type = UtilityHandler.ToStringEx(dr["voucher_type"]);
                ls_t_pick_out_detaiL.item_no = UtilityHandler.ToStringEx(dr["memo"]);
                ls_t_pick_out_detaiL.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                ls_t_pick_out_detaiL.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                ls_t_pick_out_detaiL.unit_factor = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                ls_t_pick_out_detaiL.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                ls_t_pick_out_detaiL.old_qty= UtilityHandler.ToDecimalEx(dr["old_qty"]);
                ls_t_pick_out_detaiL.real_qty = UtilityHandler.ToDecimalEx(dr["real_qty"]);
                ls_t_pick_out_detaiL.chest_no = UtilityHandler.ToStringEx(dr["chest_no"]);
                ls_t_pick_out_detailS.Add(ls_t_pick_out_detaiL);
            }
            return ls_t_pick_out_detailS;
        }


        #endregion

        #region 拣货单(批发)查询
        /// <summary>
        /// 拣货单(批发)查询 主表
        /// </summary>
        public override Result SelectPfLhMaster(PosOrderParam param)
        {
            // Wholesale counterpart of SelectLsLhMaster. It reads pf_t_pick_out_master with
            // pick_type 'SZ' and approve_flag '1', applies the same optional branch prefix, sheet
            // and date filters, and uses the same rule that endDate needs beginDate.
            Result result = new Result();
            DataTable dtbl = new DataTable();
            result.bResult = false;
           
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT sheet_no,pick_type,branch_no,to_sheet,pick_man,pick2_man,oper_id,oper_date");
            builder.Append(",approve_flag,approve_man,approve_date,memo,other1 ,create_branch   ");
            builder.Append("  FROM pf_t_pick_out_master  T1 ");
            // The pick type 'SZ' together with approve_flag '1' limits the result to approved
            // wholesale pick sheets.
            builder.Append(" WHERE T1.pick_type = 'SZ' AND  ISNULL(T1.approve_flag,'0')='1'   ");
         
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                builder.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                builder.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
            }

            if (!string.IsNullOrEmpty(param.beginDate))
            {
                builder.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    builder.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                }
            }
            Log.WriteDebug(this.GetType(), " 拣货单(批发)主表 参数sql： " + builder.ToString());
            dtbl = DbHelperSQL.QueryTable(builder.ToString());
            if (dtbl != null && dtbl.Rows != null && dtbl.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(this.DataRowToPfLhModel(dtbl));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.没有结果;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 对结果集进行解析 批发 主表
        /// </summary>
        /// <param name="dts">结果集</param>
        /// <returns>对象实体类</returns>
        public List<pf_t_pick_out_masterResult> DataRowToPfLhModel(DataTable dts)
        {
            // Maps wholesale master rows the same way as the chain mapper, except that it fills
            // pick_type and has no ps_transtype, since that column is not selected for wholesale.
            List<pf_t_pick_out_masterResult> List = new List<pf_t_pick_out_masterResult>();

            pf_t_pick_out_masterResult modeL = null;
            foreach (DataRow dr in dts.Rows)
            {
                modeL = new pf_t_pick_out_masterResult();
                modeL.softid = -8;
                modeL.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                modeL.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                modeL.to_sheet = UtilityHandler.ToStringEx(dr["to_sheet"]);
                modeL.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                modeL.approve_man = UtilityHandler.ToStringEx(dr["approve_man"]);
                modeL.other1 = UtilityHandler.ToStringEx(dr["other1"]);

                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    modeL.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }

                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                {
                    modeL.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                }

                modeL.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);

                modeL.pick_man = UtilityHandler.ToStringEx(dr["pick_man"]);
                modeL.memo = UtilityHandler.ToStringEx(dr["memo"]);

                modeL.pick_type = UtilityHandler.ToStringEx(dr["pick_type"]);
                modeL.pick2_man = UtilityHandler.ToStringEx(dr["pick2_man"]);

                if (dts.Columns.Contains("remote_flag"))
                    modeL.remote_flag = UtilityHandler.ToStringEx(dr["remote_flag"]);
                List.Add(modeL);

            }

            return List;
        }





        /// <summary>
        ///  拣货单(批发)查询 明细
        /// </summary>
        public override Result SelectPfLhDetail(PosOrderParam param)
        {
            // Returns the lines of one wholesale pick sheet. As in the chain version, quantities
            // are divided by unit_factor, and this query also scales the gift quantities real_gif
            // and old_gif the same way. It adds each line's cust_no and uses the same unit and
            // item joins for item_no and item_subno.
            Result result = new Result();
            DataTable dtbl = new DataTable();
            result.bResult = false;
          
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder builder = new StringBuilder();
            builder.Append(" select aa.sheet_no,sheet_sort,voucher_no,voucher_sort,cust_no,aa.item_no,aa.barcode,");
            builder.Append("('S'+memo) as memo,aa.unit_no,aa.unit_factor,old_qty,real_qty,old_gif,real_gif,c.item_subno,chest_no ");
            builder.Append(" from( ");
            builder.Append(" SELECT a.sheet_no,sheet_sort,a.voucher_no,a.voucher_sort,a.cust_no,a.item_no,a.barcode,");
            builder.Append(" case b.memo when '基本单位' then b.[item_no] else b.memo end as memo,[unit_no],a.[unit_factor],");
            // Each cast keeps four decimal places, so a quantity of 1 with unit_factor 3 becomes
            // 0.3333.
            builder.Append(" cast((real_qty/a.[unit_factor]) as numeric(18,4)) as real_qty,cast((real_gif/a.[unit_factor]) as numeric(18,4)) as real_gif,");
            builder.Append(" cast((old_gif/a.[unit_factor]) as numeric(18,4)) as old_gif,cast((old_qty/a.[unit_factor]) as numeric(18,4)) as old_qty,chest_no ");
            builder.Append(" FROM pf_t_pick_out_detail a  left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            builder.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));
            // The outer join on the inner memo supplies item_subno for lines whose unit row
            // matched.
            builder.Append(" )aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(this.GetType(), "拣货单(配送) 明细 参数sql： " + builder.ToString());
            dtbl = DbHelperSQL.QueryTable(builder.ToString());
            if (dtbl != null && dtbl.Rows != null && dtbl.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(this.ToPfLhDetalModel(dtbl));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.没有结果;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// 对结果集进行解析 批发 明细
        /// </summary>
        /// <param name="dts">结果集</param>
        /// <returns>对象实体类</returns>
        public List<pf_t_pick_out_detailResult> ToPfLhDetalModel(DataTable dts)
        {
            List<pf_t_pick_out_detailResult> List = new List<pf_t_pick_out_detailResult>();
            pf_t_pick_out_detailResult listChildModel = null;
            foreach (DataRow dr in dts.Rows)
            {
                listChildModel = new pf_t_pick_out_detailResult();
                listChildModel.softid = -8;
                listChildModel.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                listChildModel.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                listChildModel.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                listChildModel.voucher_sort = UtilityHandler.ToIntEx(dr["voucher_sort"]);
                // ToString on a DBNull memo gives an empty string, the same outcome ToStringEx
                // gives elsewhere.
                listChildModel.item_no = dr["memo"].ToString();
                listChildModel.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                listChildModel.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                listChildModel.cust_no = UtilityHandler.ToStringEx(dr["cust_no"]);
                listChildModel.unit_factor = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                listChildModel.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                listChildModel.old_qty = UtilityHandler.ToDecimalEx(dr["old_qty"]);
                // Gift quantities are mapped alongside the regular ones, already expressed in the
                // picked unit.
                listChildModel.old_gif = UtilityHandler.ToDecimalEx(dr["old_gif"]);
                listChildModel.real_qty = UtilityHandler.ToDecimalEx(dr["real_qty"]);
                listChildModel.real_gif = UtilityHandler.ToDecimalEx(dr["real_gif"]);
                listChildModel.chest_no = UtilityHandler.ToStringEx(dr["chest_no"]);
                List.Add(listChildModel);
            }
            return List;
        }
        #endregion
        #region 拣货单锁定

        /// <summary>
        /// 查询拣货单锁定表
        /// </summary>
        public override Result SelectOrderLock(PosOrderLockParam param)
        {
            // Reads the lock row for one sheet at one branch under the request's softid. If
            // several rows match, each overwrites the same model object, so the last row returned
            // is the one serialized. softid is quoted in this WHERE clause and unquoted in the
            // update and delete below.
            Result result = new Result();
            DataTable dtbl = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT softid,sheet_no,branch_no,oper_id,oper_name,deal_id,deal_name,oper_date,devices_id ");
            builder.Append(" FROM yd_pos_jh_order_lock ");
            // The lock is keyed by softid, sheet_no and branch_no. Update and delete use the same
            // three columns.
            builder.AppendFormat(" WHERE  softid='{0}' and sheet_no='{1}' and branch_no='{2}' ",param.softid, SqlText(param.sheet_no), SqlText(param.branch_no));
            Log.WriteDebug(this.GetType(), "查询拣货单据锁定 参数sql： " + builder.ToString());
            yd_pos_jh_order_lock model = new yd_pos_jh_order_lock();
            dtbl = DbHelperSQL.QueryTable(builder.ToString());
            if (dtbl != null && dtbl.Rows != null && dtbl.Rows.Count > 0)
            {
                foreach (DataRow dr in dtbl.Rows)
                {
                    model.softid = UtilityHandler.ToIntEx(dr["softid"]);
                    model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                    model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                    model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                    model.oper_name = UtilityHandler.ToStringEx(dr["oper_name"]);
                    model.deal_id = UtilityHandler.ToStringEx(dr["deal_id"]);
                    model.deal_name = UtilityHandler.ToStringEx(dr["deal_name"]);
                    // oper_date is carried as the text the driver returns, not as a DateTime.
                    model.oper_date = UtilityHandler.ToStringEx(dr["oper_date"]);
                    model.devices_id = UtilityHandler.ToStringEx(dr["devices_id"]);
                } 
                result.oResult = JsonHelp.ToString(model);
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.没有结果;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            
            result.bResult = true;

            return result;
        }

        /// <summary>
        /// 新增拣货单锁定表
        /// </summary>
        public override Result InsertOrderLock(PosOrderLockParam param)
        {
            // Inserts one lock row recording the operator, handler, date and device that hold a
            // sheet. Every value comes from the caller, including oper_date as text. bResult is
            // true whether or not the insert succeeded, so callers must read sErrCode (成功 or 修改失败)
            // to know the outcome.
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into yd_pos_jh_order_lock(softid,sheet_no,branch_no,oper_id,oper_name,deal_id,deal_name,oper_date,devices_id) ");
            strSql.Append(" values  ");
            // softid is written unquoted, while every other value is quoted and passed through
            // SqlText.
            strSql.AppendFormat("({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}') ", param.softid, SqlText(param.sheet_no), SqlText(param.branch_no), SqlText(param.oper_id), SqlText(param.oper_name), SqlText(param.deal_id), SqlText(param.deal_name), SqlText(param.oper_date), SqlText(param.devices_id));

            List<string> strList = new List<string>();
            strList.Add(strSql.ToString());

            Log.WriteDebug(this.GetType(), "新增拣货单据锁定 参数sql： " + strSql.ToString());
            
            yd_pos_jh_order_lock model = new yd_pos_jh_order_lock();
           // ExecuteSqlTran receives a one-statement list. A return above zero is taken as
           // success.
           int upInt = DbHelperSQL.ExecuteSqlTran(strList);

           if (upInt > 0)
           {
               errorEr = ErrorCode.成功;
               result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
           }
           else
           {
               errorEr = ErrorCode.修改失败;
               result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
           }    
            result.bResult = true;

            return result;
        }

        /// <summary>
        /// 修改拣货单锁定表
        /// </summary>
        public override Result UpdateOrderLock(PosOrderLockParam param)
        {
            // Overwrites the operator, handler, date and device on the lock row keyed by softid,
            // sheet_no and branch_no. The outcome follows ExecuteSqlTran's return: above zero
            // gives 成功, anything else gives 修改失败. bResult is true in both cases.
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("update yd_pos_jh_order_lock set  oper_id='{0}',oper_name='{1}',deal_id='{2}',", SqlText(param.oper_id), SqlText(param.oper_name), SqlText(param.deal_id));
            strSql.AppendFormat(" deal_name='{0}',oper_date='{1}',devices_id='{2}' ", SqlText(param.deal_name), SqlText(param.oper_date), SqlText(param.devices_id));
            // The key columns in this WHERE clause match those used by SelectOrderLock and
            // DeleteOrderLock.
            strSql.AppendFormat(" where softid={0} and sheet_no='{1}' and branch_no='{2}' ", param.softid, SqlText(param.sheet_no), SqlText(param.branch_no));

            List<string> strList = new List<string>();
            strList.Add(strSql.ToString());

            Log.WriteDebug(this.GetType(), "修改拣货单据锁定 参数sql： " + strSql.ToString());

            yd_pos_jh_order_lock model = new yd_pos_jh_order_lock();
            int upInt = DbHelperSQL.ExecuteSqlTran(strList);

            if (upInt > 0)
            {
                errorEr = ErrorCode.成功;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            else
            {
                errorEr = ErrorCode.修改失败;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;

            return result;
        }


        /// <summary>
        /// 删除拣货单锁定表
        /// </summary>
        public override Result DeleteOrderLock(PosOrderLockParam param)
        {
            // Removes the lock row for one sheet at one branch, using the same three-column key.
            // The result codes follow the same rule as insert and update.
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

         
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from yd_pos_jh_order_lock  where  ");
            strSql.AppendFormat("softid={0} and sheet_no='{1}' and branch_no='{2}' ", param.softid, SqlText(param.sheet_no), SqlText(param.branch_no));
            List<string> strList = new List<string>();
            strList.Add(strSql.ToString());

            Log.WriteDebug(this.GetType(), "删除拣货单据锁定 参数sql： " + strSql.ToString());

            // The return value of the single-statement transaction decides between 成功 and 修改失败.
            int upInt = DbHelperSQL.ExecuteSqlTran(strList);

            if (upInt > 0)
            {
                errorEr = ErrorCode.成功;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            else
            {
                errorEr = ErrorCode.修改失败;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;

            return result;
        }
        #endregion

        #region 批发商品库存、价格、档案信息查询

        public override Result SelectCustPrice(biCustUpdataParam param)
        {
            // Returns price rows for one partner, optionally limited to a list of items.
            // query_type picks the source table: "1" reads customer prices, "2" supplier item
            // prices, and any other value, including null, branch item prices. Each query aliases
            // its partner column to cust_id and its price column to price, so DataRowToCustPrice
            // maps all three sources the same way.
            Result result = new Result();
            DataTable dtbl = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string shuju = string.Empty;

            // Builds an SQL IN list from the items. For example, ["A1","B'2"] becomes
            // ('A1','B''2'). A null or empty list leaves shuju empty, no item filter is added, and
            // every item of the partner is returned.
            if (param.itemList != null && param.itemList.Count > 0)
            {
                foreach (string v in param.itemList)
                {
                    shuju += "'" + SqlText(v) + "',";
                }
                shuju = "(" + shuju.TrimEnd(',') + ")";
            }          
            StringBuilder builder = new StringBuilder();
            if (param.query_type == "1")
            {
                // For customers, new_price is returned as the price.
                builder.Append(" select cust_id,item_no,bottom_price,top_price,last_price,new_price as price from bi_t_cust_price ");
                builder.AppendFormat(" where cust_id='{0}'", SqlText(param.cust_no));
                if (!string.IsNullOrWhiteSpace(shuju))
                    builder.AppendFormat(" and  item_no in{0}", shuju);
                Log.WriteDebug(this.GetType(), " 查询客户价格表 参数sql： " + builder.ToString());
            }
            else if (param.query_type == "2")
            {
                // For suppliers, sup_id is aliased to cust_id so the mapper can read it.
                builder.Append(" select sup_id as cust_id,item_no,top_price,bottom_price,last_price,price from bi_t_sup_item ");
                builder.AppendFormat(" where sup_id='{0}'", SqlText(param.cust_no));
                if (!string.IsNullOrWhiteSpace(shuju))
                    builder.AppendFormat(" and  item_no in{0}", shuju);
                Log.WriteDebug(this.GetType(), " 查询采购 参数sql： " + builder.ToString());
            }
            else
            {
                // For branches, branch_no becomes cust_id and yd_price becomes price.
                builder.Append("select branch_no as cust_id,item_no,top_price,bottom_price,last_price,yd_price as price  from bi_t_branch_item ");
                builder.AppendFormat(" where branch_no='{0}'", SqlText(param.cust_no));
                if (!string.IsNullOrWhiteSpace(shuju))
                    builder.AppendFormat(" and  item_no in{0}", shuju);
                Log.WriteDebug(this.GetType(), " 查询连锁配送 参数sql： " + builder.ToString());
            }


            // All three query variants share this execution and the same empty-result handling.
            dtbl = DbHelperSQL.QueryTable(builder.ToString());
            if (dtbl != null && dtbl.Rows != null && dtbl.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(this.DataRowToCustPrice(dtbl));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.没有结果;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;

            return result;
        
        }
        /// <summary>
        /// 对结果集进行解析 客户商品价格 
        /// </summary>
        /// <param name="dts">结果集</param>
        /// <returns>对象实体类</returns>
        public List<biCustPrice> DataRowToCustPrice(DataTable dts)
        {
            // Maps each price row by the aliased column names set in SelectCustPrice. cust_id goes
            // to cust_no and item_no goes to item_id.
            List<biCustPrice> List = new List<biCustPrice>();

            biCustPrice listChildModel = null;
            foreach (DataRow dr in dts.Rows)
            {
                listChildModel = new biCustPrice();
                listChildModel.cust_no = UtilityHandler.ToStringEx(dr["cust_id"]);
                listChildModel.item_id = UtilityHandler.ToStringEx(dr["item_no"]);
                listChildModel.bottom_price = UtilityHandler.ToDecimalEx(dr["bottom_price"]);
                listChildModel.top_price = UtilityHandler.ToDecimalEx(dr["top_price"]);
                listChildModel.last_price = UtilityHandler.ToDecimalEx(dr["last_price"]);
                listChildModel.price = UtilityHandler.ToDecimalEx(dr["price"]);
                List.Add(listChildModel);

            }

            return List;
        }
        #endregion

        #region 审核方法 ZD
        public override Result ApproveSheet(ApproveParam param)
        {
            // Dispatches on param.type, trimmed and compared case-insensitively: "ls" approves a
            // chain-distribution pick sheet and "pf" a wholesale one. Any other type returns the
            // initial result, with bResult false and no message. This entry performs no softid
            // check. A null param or type throws inside the try and is reported as a data-access
            // exception. The result is logged before it is returned.
            Result result = new Result();
            result.bResult = false;
            try
            {
                switch (param.type.ToLower().Trim())
                {
                    case "ls":
                        result = this.ApproveLs(param.sheet_no, param.approve_man, param.oper_id,param.branch_no,param.computer_name,param.appr_text);
                        break;
                    case "pf":
                        result = this.ApprovePf(param.sheet_no, param.approve_man, param.oper_id, param.branch_no, param.computer_name, param.appr_text);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either approval path land here, with ErrorCode.数据访问层异常 and a
                // fixed message.
                Log.WriteLog(this.GetType(), ex);
                errorEr = ErrorCode.数据访问层异常;
                result.errMsg = "数据访问层异常";
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }

            Log.WriteDebug(this.GetType(), "单据审核返回：" + JsonHelp.ToString(result));
            return result;
        }

        /// <summary>
        /// 审核
        /// </summary>
        public Result ApproveLs(string sheetNo, string approveMan, string oper_id,string branch,string computer_name,string appr_text)
        {
            // Approves a chain-distribution pick sheet. If sysobjects has no pr_sheet_appr_pb,
            // BizLianSuoUpload.ApproveLs is used with branch, sheet and operator. Otherwise
            // qtup.CheckOrderByAll runs with type 'BZ' against ls_t_pick_out_master.approve_flag.
            // On failure, the routine's message goes to approveErr and 只读单据 goes to sErrCode,
            // while errMsg keeps the generic failure text.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "单据审核失败！";
            SaveReturnResult returnResult = new SaveReturnResult();
            // The presence of pr_sheet_appr_pb in sysobjects decides which approval routine runs.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                {
                    Log.WriteDebug(this.GetType(), "使用当前的审核方式1");
                    returnResult = new BizLianSuoUpload().ApproveLs(branch, sheetNo, oper_id);
                    if (!returnResult.boolReturn)
                    {
                        result.approveErr = returnResult.errmessage;
                        errorEr = ErrorCode.只读单据;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        return result;
                    }
                }
                else
                {
                    Log.WriteDebug(this.GetType(), "使用新的审核方式2");
                    // The sheet label passed here is the chain-distribution pick sheet name, along
                    // with the computer name and approval text.
                    returnResult = qtup.CheckOrderByAll("BZ", sheetNo, "ls_t_pick_out_master", "approve_flag", oper_id, branch, computer_name,"配送拣货单",appr_text);
                    if (!returnResult.boolReturn)
                    {
                        result.approveErr = returnResult.errmessage;
                        errorEr = ErrorCode.只读单据;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        return result;
                    }
                }
                result.bResult = true;
                result.errMsg = "审核成功！";
            
            return result;
        }

        /// <summary>
        /// Wholesale counterpart of ApproveLs. It uses BizPiFaXiaoShouUpload.ApprovePf when
        /// pr_sheet_appr_pb is absent. Otherwise it calls CheckOrderByAll with type 'SZ' on
        /// pf_t_pick_out_master.approve_flag. Failure reporting is the same as in ApproveLs.
        /// </summary>
        public Result ApprovePf(string sheetNo, string approveMan, string oper_id,string branch,string computer_name,string appr_text)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "单据审核失败！";
            SaveReturnResult returnResult = new SaveReturnResult();
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                {
                Log.WriteDebug(this.GetType(), "使用当前的审核方式1");
                returnResult = new BizPiFaXiaoShouUpload().ApprovePf(branch, sheetNo, oper_id);
                if (!returnResult.boolReturn)
                {
                    result.approveErr = returnResult.errmessage;
                    errorEr = ErrorCode.只读单据;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    return result;
                }
            }
            else
            {
                Log.WriteDebug(this.GetType(), "使用新的审核方式2");
                returnResult = qtup.CheckOrderByAll("SZ", sheetNo, "pf_t_pick_out_master", "approve_flag", oper_id, branch, computer_name, "批发拣货单",appr_text);
                if (!returnResult.boolReturn)
                {
                    result.approveErr = returnResult.errmessage;
                    errorEr = ErrorCode.只读单据;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    return result;
                }
            }

            result.bResult = true;
            result.errMsg = "审核成功！";

            return result;
        }



        #endregion

        #region 兼容旧版前台销售接口

        /// <summary>
        /// 查询 前台销售汇总-按商品销售汇总 昨天，3天，7天，30天
        /// </summary>
        public override Result SelQianTaiSaleSumReport_Item(QianTaiSelParam param)
        {
            // Produces four sale totals from pos_t_daysum_item by running the same query four
            // times with different lower date bounds. The windows are today only, and from
            // midnight 3, 7 and 30 days before today. Each window runs through today at
            // 23:59:59.900. The four results are returned together in one model.
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            
            StringBuilder builder = new StringBuilder();
            // The inner query groups by the two-character branch prefix, sale date and item.
            // page_count therefore counts those groups, and sale_qty and sale_amt add up over
            // them. ISNULL makes an empty window return 0 totals.
            builder.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt from (  ");
            builder.Append("select ROW_NUMBER() Over(order by a.sale_date,a.item_no ) as rowNum,");
            builder.Append("sum(a.sale_qty) as sale_qty,sum(a.sale_amt) as sale_amt ");
            // builder ends with WHERE, so the date condition must be placed directly after it, and
            // builder1's 'and' clauses and GROUP BY must follow.
            builder.Append(" FROM pos_t_daysum_item a  where ");

            StringBuilder builder1 = new StringBuilder();

            // For a branch code longer than two characters, that exact branch or '*' is matched;
            // for example, '0103' gives in ('0103','*'). For a shorter code, branch_type "1"
            // compares the two-character prefix with the code or '*'. Any other branch_type takes
            // the prefix list from fn_branch_area.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                if (param.branch_no.Length > 2)
                {
                    builder1.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else if (param.branch_type == "1")
                { 
                    //门店
                    builder1.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    //大区
                    builder1.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                }
            }

            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // sech_key is treated as a single item number, so only exact matches are summed.
                builder1.AppendFormat(" and a.item_no in('{0}')", SqlText(param.sech_key));
            }
            // The GROUP BY and the closing alias complete the derived table that the outer count
            // and sums read.
            builder1.Append(" GROUP by left(a.branch_no,2), a.sale_date, a.item_no )aa");

            QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult> model = new QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult>();

            // The caller's beginDate and endDate are overwritten. endDate stays at today's end for
            // all four windows.
            param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            StringBuilder modelWhere = new StringBuilder();
            modelWhere.AppendFormat("  (a.sale_date >= '{0}') ", param.beginDate);
            modelWhere.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);

            // Query text is assembled as builder + date condition + builder1 for each window.
            DataTable dtbl = DbHelperSQL.QueryTable(builder + modelWhere.ToString() + builder1);
            if (dtbl != null && dtbl.Rows != null && dtbl.Rows.Count > 0)
            {
                List<QianTaiPayDailyReportResult> models = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dtbl);
                // The outer aggregate yields one row, taken as this window's totals. A window
                // whose query returns nothing leaves its slot unset.
                model.qianTaiSel1 = models[0];
            }
            
            // The start is midnight three days before today, so this window spans today plus the
            // three previous calendar days.
            param.beginDate = System.DateTime.Now.AddDays(-3).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            modelWhere = new StringBuilder();
            modelWhere.AppendFormat("   (a.sale_date >= '{0}') ", param.beginDate);
            modelWhere.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);

            Log.WriteDebug(this.GetType(), "前台销售汇总-按商品销售汇总3天:" + builder + modelWhere.ToString() + builder1);

            DataTable dtbl2 = DbHelperSQL.QueryTable(builder + modelWhere.ToString() + builder1);
            if (dtbl2 != null && dtbl2.Rows != null && dtbl2.Rows.Count > 0)
            {
                List<QianTaiPayDailyReportResult> models = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dtbl2);
                model.qianTaiSel3 = models[0];
            }

            // This fills the 7-day slot. The start is midnight seven days ago, following the
            // other windows.
            param.beginDate = System.DateTime.Now.AddDays(-7).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            modelWhere = new StringBuilder();
            modelWhere.AppendFormat(" (a.sale_date >= '{0}') ", param.beginDate);
            modelWhere.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);

            DataTable dtbl3 = DbHelperSQL.QueryTable(builder + modelWhere.ToString() + builder1);
            if (dtbl3 != null && dtbl3.Rows != null && dtbl3.Rows.Count > 0)
            {
                List<QianTaiPayDailyReportResult> models = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dtbl3);
                model.qianTaiSel7 = models[0];
            }

            // The start is midnight thirty days back, so the window spans thirty-one calendar
            // days, counting today.
            param.beginDate = System.DateTime.Now.AddDays(-30).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            modelWhere = new StringBuilder();
            modelWhere.AppendFormat("  (a.sale_date >= '{0}') ", param.beginDate);
            modelWhere.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);

            DataTable dtbl4 = DbHelperSQL.QueryTable(builder + modelWhere.ToString() + builder1);
            if (dtbl4 != null && dtbl4.Rows != null && dtbl4.Rows.Count > 0)
            {
                List<QianTaiPayDailyReportResult> models = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dtbl4);
                model.qianTaiSel30 = models[0];
            }

            // Once softid passes, the method reports success. Windows without sales show up as
            // zero totals.
            result.oResult = JsonHelp.ToString(model);
            result.errMsg = "成功";
            result.bResult = true;
            return result;
        }



        /// <summary>
        /// 审核
        /// </summary>
        public override Result ApproveSheetAll(ApproveParam param)
        {
            // Approves or reverse-approves a sheet of the type named in param.type, upper-cased
            // and trimmed. The type is mapped to the master table and sheet label that the
            // approval procedures expect, and an unknown type returns with a message.
            // approve_style "1" reverse-approves through ReCheckOrderByAll. Any other style
            // approves through CheckOrderByAll and, if a signature picture was sent, stores it
            // through UpPic.
            Result result = new Result();
            result.bResult = false;
            try
            {
                
                // The softid check sits inside the try, so an exception from the later steps is
                // still logged and reported.
                if (param == null || param.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                string tableName = string.Empty;
                string danJu = string.Empty;
                // Several types share a master table; for example, BN, BT, PO and SS all use
                // co_t_order_main. The label danJu is what tells the procedure which kind of sheet
                // it is handling.
                switch (param.type.ToUpper().Trim())
                {
                    case "BN": //要货申请
                        tableName = "co_t_order_main";
                        danJu = "要货申请";
                        break;
                    case "BT": //门店退仓申请单
                        tableName = "co_t_order_main";
                        danJu = "退仓申请单";
                        break;
                    case "TQ": //门店退仓入库
                        tableName = "ic_t_dist_inout_master";
                        danJu = "退仓单";
                        break;
                    case "PO": //采购订货
                        tableName = "co_t_order_main";
                        danJu = "采购订货";
                        break;
                    case "SS": //批发订货
                        tableName = "co_t_order_main"; 
                        danJu = "批发订货";
                        break;
                    case "SO": //批发销售
                        tableName = "sm_t_salesheet";
                        danJu = "批发销售";
                        break;
                    case "ZP": //直配单
                        tableName = "ic_t_dist_inout_master";
                        danJu = "直配单";
                        break;
                    case "MI": //配送入库
                        tableName = "ic_t_dist_inout_master";
                        danJu = "配送入库";
                        break;
                    case "MO": //连锁配送出库
                        tableName = "ic_t_dist_inout_master";
                        danJu = "连锁配送出库";
                        break;
                    case "PI": //采购入库验收
                        tableName = "ic_t_inout_store_master";
                        danJu = "采购入库验收";
                        break;
                    case "RO": //采购退货
                        tableName = "ic_t_inout_store_master";
                        danJu = "采购退货";
                        break;
                    case "RI": //批发退货
                        tableName = "ic_t_inout_store_master";
                        danJu = "批发退货";
                        break;
                    case "FH": //连锁发货通知
                        tableName = "tz_t_master";
                        danJu = "连锁发货通知";
                        break;  
                    case "FK":     //付款单
                        tableName = "rp_t_recpay_neet_master";
                        danJu = "付款单";
                        break;
                    case "KZ":   //现金支出单
                        tableName = "bank_t_cash_master";
                        danJu = "现金支出单";
                        break;
                    case "SR":   //现金收入单
                        tableName = "bank_t_cash_master";
                        danJu = "现金收入单";
                        break; 
                    case "BK":   //银行转账单
                        tableName = "bank_t_cash_master";
                        danJu = "银行转账单";
                        break;
                    case "JH":
                    case "JT":   //采购计划单
                        tableName = "cg_t_plan_master";
                        danJu = "采购计划单";
                        break;
                    case "OO": //其他出入库单
                        tableName = "ic_t_inout_store_master";
                        danJu = "其他出入库单";
                        break;
                    case "IG": //平价调拨单
                        tableName = "ic_t_inout_store_master";
                        danJu = "平价调拨单";
                        break;
                    case "IO": //异价调拨单
                        tableName = "ic_t_inout_store_master";
                        danJu = "异价调拨单";
                        break;
                    default:
                        break;
                }
                // Types not listed above leave tableName empty, and the call stops with a message
                // before any procedure runs.
                if (string.IsNullOrWhiteSpace(tableName))
                {
                    result.errMsg = "当前 软件版本 不存在该返审核处理过程，需要在软件后台处理";
                    return result;
                }

                SaveReturnResult returnResult;
                if (param.approve_style == "1")
                {
                    // Reverse approval requires pr_sheet_reappr_pb to exist. Without it, the call
                    // returns with a message asking for an upgrade.
                    if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_reappr_pb'") <= 0)
                    {
                        result.errMsg = "当前连锁专卖(后台管理)软件版本太低，不存在该返审核处理过程，需要进行升级之后才可使用";
                        return result;
                    }
                    // The upper-cased, trimmed type, the sheet number, the master table, the flag
                    // column approve_flag, and approve_man as the operator are passed to the
                    // procedure wrapper.
                    returnResult = new BizQianTaiShangChuan().ReCheckOrderByAll(param.type.ToUpper().Trim(), param.sheet_no, tableName, "approve_flag", param.approve_man, param.branch_no, param.computer_name, danJu, param.appr_text);
                    if (!returnResult.boolReturn)
                    {
                        result.errMsg = returnResult.errmessage;
                        return result;
                    }
                    result.bResult = true;
                    errorEr = ErrorCode.成功;
                    result.errMsg = "返审核成功";
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
                else
                {
                    // Forward approval requires pr_sheet_appr_pb to exist.
                    if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                    {
                        result.errMsg = "当前连锁专卖(后台管理)软件版本太低，不存在该审核处理过程，需要进行升级之后才可使用";
                        return result;
                    }
                    returnResult = new BizQianTaiShangChuan().CheckOrderByAll(param.type.ToUpper().Trim(), param.sheet_no, tableName, "approve_flag", param.approve_man, param.branch_no, param.computer_name, danJu, param.appr_text);
                    if (!returnResult.boolReturn)
                    {
                        result.errMsg = returnResult.errmessage;
                        return result;
                    }
                    // With a signature, UpPic's result replaces the approval result entirely, so
                    // bResult then reflects the image save. The approval has already been applied
                    // by this point. message and message2 from the approval result select the
                    // image file's name suffix.
                    if (param.signature != null && !string.IsNullOrWhiteSpace(param.signature.picture))
                    {
                        result = UpPic(param.signature, returnResult.message, returnResult.message2);
                    }
                    else
                    {
                        result.bResult = true;
                        errorEr = ErrorCode.成功;
                        result.errMsg = "审核成功";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errorEr = ErrorCode.数据访问层异常;
                result.errMsg = "数据访问层异常";
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }

            Log.WriteDebug(this.GetType(), "单据审核返回：" + JsonHelp.ToString(result));
            return result;
        }


        /// <summary>
        /// Saves a base64 signature picture to Temp/pic under the application base directory and
        /// records it in sys_t_image. The file is named image_id + "_" + a suffix derived from
        /// apprvoe and approveFirst, which ApproveSheetAll takes from the approval result's message
        /// and message2. Any exception, including invalid base64 or a rejected file name, becomes a
        /// failed result with 电子签章失败.
        /// </summary>
        public Result UpPic(sys_t_imageResult item,string apprvoe,string approveFirst)
        {
            Result result = new Result();
            try
            {
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片apprvoe:"+apprvoe+",approveFirst:"+approveFirst);
                // With no earlier level (approveFirst "0" or blank), apprvoe "1" becomes "A", any
                // other numeric value goes through GetIntToString, and non-numeric text is kept.
                // With an earlier level, apprvoe "1" becomes GetIntToString(approveFirst + 1) when
                // approveFirst is numeric. For example, approveFirst "2" gives
                // GetIntToString("3"). Otherwise, apprvoe "1" becomes
                // GetLetterString(approveFirst).
                if (approveFirst == "0" || string.IsNullOrWhiteSpace(approveFirst))
                {
                    if (apprvoe == "1")
                    {
                       apprvoe = "A";
                    }
                    else
                    {
                       if (apprvoe.IsNumberString())
                       {
                           apprvoe = UtilityHandler.GetIntToString(apprvoe);
                       }
                    }
                }
                else
                {
                    if (apprvoe == "1")
                    {
                        if (approveFirst.IsNumberString())
                        {
                            apprvoe = UtilityHandler.GetIntToString(UtilityHandler.ToStringEx(UtilityHandler.ToIntEx(approveFirst) + 1));
                        }
                        else
                        {
                            apprvoe = UtilityHandler.GetLetterString(approveFirst);
                        }
                    }
                    else
                    {
                        // A numeric apprvoe other than "1" is converted the same way in both
                        // branches. A non-numeric value passes through unchanged.
                        if (apprvoe.IsNumberString())
                        {
                            apprvoe = UtilityHandler.GetIntToString(apprvoe);
                        }
                    }
                }

                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片apprvoe2:" + apprvoe);

                List<CommandInfo> cmdList = new List<CommandInfo>();
                byte[] picture = new byte[0];
                string md5Value = string.Empty;
                // A '+' that arrived URL-encoded as %2B is restored before decoding, since '+' is
                // part of the base64 alphabet.
                string text = item.picture.Replace("%2B", "+");
                picture = Convert.FromBase64String(text);
                //获取文件路径及文件名称，保存文件
                string pic_path = "Temp//pic//";
                string path = AppDomain.CurrentDomain.BaseDirectory;
                // The picture directory is created when absent, so the first upload does not fail
                // on a missing folder.
                if (!System.IO.Directory.Exists(path + pic_path))
                {
                    System.IO.Directory.CreateDirectory(path + pic_path);
                }

                // Because pic_name includes the approval suffix, different approval steps for the
                // same image_id produce different files and rows.
                item.pic_name = item.image_id + "_"+apprvoe+".png";
                string filename = path + pic_path + item.pic_name;
                // The resolved file path must stay under the picture directory. An image_id whose
                // path parts would lead outside it throws, and the catch reports the failure.
                string picDir = System.IO.Path.GetFullPath(path + pic_path);
                if (!System.IO.Path.GetFullPath(filename).StartsWith(picDir, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("图片名称不合法");
                }
                // Any existing file with the same name is removed before the new bytes are
                // written.
                if (System.IO.File.Exists(filename))
                {
                    FileHandler.FileDel(filename);
                }
                // The decoded bytes are copied to the file. The MD5 of the written file is then
                // stored as pic_md5.
                System.IO.MemoryStream objMemoryStream = new System.IO.MemoryStream(picture);
                System.IO.FileStream objFileStream = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                objMemoryStream.WriteTo(objFileStream);
                objMemoryStream.Close();
                objFileStream.Close();
                //保存完成 
                md5Value = FileHandler.GetFileMD5(filename);
                //是否存在
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                strSql.AppendFormat(" where pic_name='{0}' and model_id='{1}' and image_id='{2}' ", SqlText(item.pic_name), SqlText(item.model_id), SqlText(item.image_id));
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql:" + strSql.ToString());
                // A row is matched on pic_name, model_id and image_id together. Repeating the same
                // approval step updates that row, and a new step inserts another one.
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                     strSql = new StringBuilder();
                    strSql.Append("update sys_t_image set ");
                    strSql.Append("picture=@picture,other=@other, ");
                    strSql.Append("pic_md5=@pic_md5,local_date=@local_date ");
                    strSql.Append(" where model_id=@model_id and image_id=@image_id and pic_name=@pic_name ");
                    SqlParameter[] parameters = {
					new SqlParameter("@picture", SqlDbType.Image),
					new SqlParameter("@other",SqlDbType.VarChar,255),
					new SqlParameter("@pic_md5", SqlDbType.VarChar,50),
					new SqlParameter("@local_date",SqlDbType.DateTime),
					new SqlParameter("@model_id",SqlDbType.VarChar,2),
					new SqlParameter("@image_id",SqlDbType.VarChar,50),
                    new SqlParameter("@pic_name", SqlDbType.VarChar,60)};
                    parameters[0].Value = picture;
                    // other stores the full server path of the saved file. local_date is the
                    // current time as text.
                    parameters[1].Value = filename;
                    parameters[2].Value = md5Value;
                    parameters[3].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    parameters[4].Value = item.model_id;
                    parameters[5].Value = item.image_id;
                    parameters[6].Value = item.pic_name;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + strSql.ToString());
                }
                else
                {
                    //获取最大的flow_id
                     strSql = new StringBuilder();
                    strSql.Append("select  max(flow_id)  from sys_t_image");
                    strSql.AppendFormat(" where  model_id='{0}' and image_id='{1}' ", SqlText(item.model_id), SqlText(item.image_id));
                    Log.WriteDebug(typeof(BizGoodsUpload), "获取图片strSql1:" + strSql.ToString());
                    // A new row gets a flow_id one above the current maximum for this model and
                    // image; for example, existing flow_ids 1 and 2 give 3.
                    int num = DbHelperSQL.GetSingle(strSql.ToString()).ToIntEx()+1;
                    strSql = new StringBuilder();
                    strSql.Append("insert into sys_t_image(");
                    strSql.Append("model_id,image_id,picture,other,flow_id,pic_name,pic_md5,local_change,local_date)");
                    strSql.Append(" values (");
                    strSql.Append("@model_id,@image_id,@picture,@other,@flow_id,@pic_name,@pic_md5,@local_change,@local_date)");
                    SqlParameter[] parameters = {
					new SqlParameter("@model_id", SqlDbType.VarChar,2),
					new SqlParameter("@image_id",SqlDbType.VarChar,50),
					new SqlParameter("@picture", SqlDbType.Image),
					new SqlParameter("@other",SqlDbType.VarChar,255),
					new SqlParameter("@flow_id", SqlDbType.Decimal,9),
                    new SqlParameter("@pic_name", SqlDbType.VarChar,60),
					new SqlParameter("@pic_md5", SqlDbType.VarChar,50),
					new SqlParameter("@local_change",SqlDbType.Decimal,13),
					new SqlParameter("@local_date",SqlDbType.DateTime)};
                    parameters[0].Value = item.model_id;
                    parameters[1].Value = item.image_id;
                    parameters[2].Value = picture;
                    parameters[3].Value = filename;
                    parameters[4].Value = num; 
                    parameters[5].Value = item.pic_name;
                    parameters[6].Value = md5Value;
                    // local_change is set to 1 on insert. The update path leaves it as it was.
                    parameters[7].Value = 1;
                    parameters[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql3:" + strSql.ToString());
                }
                // Each branch above adds exactly one command, so the else branch is not reached.
                if (cmdList.Count > 0)
                {
                    // A return that is not above zero yields bResult false with a message saying
                    // the upload succeeded but the signature step failed.
                    if (DbHelperSQL.ExecuteSqlTranByUp(cmdList).ToIntEx() > 0)
                    {
                        result.errMsg = "上传成功！";
                        result.bResult = true;
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "上传成功！电子签章失败!";
                    }
                }
                else
                {
                    result.bResult = true;
                    result.errMsg = "上传成功！！";
                }
               
            }
            catch (Exception EX)
            {
                // Exceptions keep the "upload succeeded" prefix, followed by the signature failure
                // and the exception message.
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.电子签章失败);
                result.errMsg = "上传成功！电子签章失败，"+EX.Message;
            }
            return result;

        }
        /// <summary>
        /// 查询电子签章
        /// </summary>
        public override Result SelSignature(ApproveParam param)
        {
            // Lists the signature images for one sheet, using param.type as model_id and
            // param.sheet_no as image_id. DataRowToPic returns each picture as base64. When
            // nothing matches, bResult is true and sErrCode holds 没有结果. Exceptions yield bResult
            // false with 电子签章失败.
            Result result = new Result();
            try
            {

                if (param == null || param.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                //图片获取
                StringBuilder strSqlPic = new StringBuilder();
                strSqlPic.Append("select picture,flow_id,pic_name from sys_t_image");
                // The same model_id and image_id pair that UpPic writes is used here, so every
                // approval step's image for the sheet is returned.
                strSqlPic.AppendFormat(" where  model_id='{0}' and image_id='{1}' ", SqlText(param.type), SqlText(param.sheet_no));
                Log.WriteDebug(typeof(BizGoodsUpload), "查询图片strSql:" + strSqlPic.ToString());
                DataTable dtbl = DbHelperSQL.QueryTable(strSqlPic.ToString());
                if (dtbl != null && dtbl.Rows != null && dtbl.Rows.Count > 0)
                {
                    List<sys_t_imageResult> modelPic = DataRowToPic(dtbl);
                    result.oResult = JsonHelp.ToString(modelPic);
                    result.errMsg = "查询成功！";
                }
                else
                {
                    errorEr = ErrorCode.没有结果;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.电子签章失败);
                result.errMsg = "查询 电子签章失败，" + ex.Message;
            }
            return result;
        
        }

        /// <summary>
        /// 对结果集进行解析 图片
        /// </summary>
        /// <param name="dts">结果集</param>
        /// <returns>对象实体类</returns>
        public List<sys_t_imageResult> DataRowToPic(DataTable dts)
        {
            // Builds one sys_t_imageResult per row with flow_id and pic_name as text.
            List<sys_t_imageResult> pichat = new List<sys_t_imageResult>();
            sys_t_imageResult pifaxiaoshouhuizong = null;

            foreach (DataRow dt in dts.Rows)
            {
                pifaxiaoshouhuizong = new sys_t_imageResult();
                pifaxiaoshouhuizong.flow_id = UtilityHandler.ToStringEx(dt["flow_id"]);
                pifaxiaoshouhuizong.pic_name = UtilityHandler.ToStringEx(dt["pic_name"]);
                try
                {
                    // A null or DBNull picture leaves picture unset. A value that cannot be cast
                    // to a byte array is logged, and the row is still added without a picture.
                    if (!object.Equals(dt["picture"], null) && !object.Equals(dt["picture"], System.DBNull.Value))
                    {
                        pifaxiaoshouhuizong.picture = Convert.ToBase64String((byte[])dt["picture"]);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                    Log.WriteLog(this.GetType(), "查询图片:" + ex.Message);
                }

                pichat.Add(pifaxiaoshouhuizong);

            }

            return pichat;
        }



        #endregion



        #region 拣货方法 ZD
        /// <summary>
        /// Sets the pick-start state on a distribution sheet. After the softid check, "mo" goes to
        /// PickLs and "zp" to PickZP, compared case-insensitively and trimmed. Any other type
        /// returns the initial result with bResult false and no message. Exceptions, including a
        /// null type, are reported as data-access errors.
        /// </summary>
        public override Result PickSheet(PickParam param)
        {
            Result result = new Result();
            result.bResult = false;
            try
            {
                if (param == null || param.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                switch (param.type.ToLower().Trim())
                {
                    case "mo":
                        result = this.PickLs(param.sheet_no, param.deal_man, param.oper_id, param.startpick_flag);
                        break;
                    case "zp":
                        result = this.PickZP(param.sheet_no, param.deal_man, param.oper_id, param.startpick_flag);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errorEr = ErrorCode.数据访问层异常;
                result.errMsg = "数据访问层异常";
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }

            Log.WriteDebug(this.GetType(), "单据审核返回：" + JsonHelp.ToString(result));
            return result;
        }

        /// <summary>
        /// 开始拣货 配送
        /// </summary>
        public Result PickLs(string sheetNo, string dealMan, string operId, string startpickFlag)
        {
            // Writes startpick_flag on the ic_t_dist_inout_master row for sheetNo. deal_man and
            // oper_id are written only when non-blank, so blank values keep the stored ones. The
            // sheet must already exist, or the call returns an error naming it. Success is judged
            // by the out error string, not by the count in flag. A non-empty error is returned
            // with 只读单据.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "单据练货失败！";
            // The WHERE text for GetCount is built with the sheet number passed through SqlText.
            string strSql = " sheet_no='" + SqlText(sheetNo) + "'";
            if (DbHelperSQL.GetCount("ic_t_dist_inout_master",strSql) <= 0)
            {
                result.errMsg = "要拣货的单据[" + sheetNo + "]不存在!";
                return result;
            }

            List<string> lst = new List<string>();
            StringBuilder builder = new StringBuilder();
            // The SET list always starts with startpick_flag. The optional columns are appended
            // with leading commas so the statement stays valid in every combination.
            builder.AppendFormat("update ic_t_dist_inout_master set startpick_flag = '{0}'   ", SqlText(startpickFlag));
            if (!string.IsNullOrWhiteSpace(dealMan))
                builder.AppendFormat(" ,deal_man = '{0}'  ", SqlText(dealMan));
            if (!string.IsNullOrWhiteSpace(operId))
                builder.AppendFormat(" ,oper_id = '{0}'   ", SqlText(operId));
            builder.AppendFormat("  where sheet_no='{0}' ", SqlText(sheetNo));
            Log.WriteDebug(typeof(BizQianTaiShangChuan), "练货修改:" + builder);
            lst.Add(builder.ToString());

            string error = string.Empty;

            // The out error argument is checked instead of the returned count.
            int flag = DbHelperSQL.ExecuteSqlTran(lst,out error);
            if (!string.IsNullOrWhiteSpace(error))
            {
                result.errMsg = error;
                errorEr = ErrorCode.只读单据;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                return result;
            }

            result.bResult = true;
            result.errMsg = "完成！";
            return result;
        }

        /// <summary>
        /// 开始拣货 直配
        /// </summary>
        public Result PickZP(string sheetNo, string dealMan, string operId, string startpickFlag)
        {
            // Performs the same update as PickLs on the same table, for direct-delivery sheets. It
            // has the same existence check, the same optional deal_man and oper_id, and the same
            // error-string test.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "单据练货失败！";
            string strSql = " sheet_no='" + SqlText(sheetNo) + "'";
            if (DbHelperSQL.GetCount("ic_t_dist_inout_master", strSql) <= 0)
            {
                result.errMsg = "要拣货的单据[" + sheetNo + "]不存在!";
                return result;
            }

            List<string> lst = new List<string>();
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("update ic_t_dist_inout_master set startpick_flag = '{0}'   ", SqlText(startpickFlag));
            if (!string.IsNullOrWhiteSpace(dealMan))
                builder.AppendFormat(" ,deal_man = '{0}'  ", SqlText(dealMan));
            if (!string.IsNullOrWhiteSpace(operId))
                builder.AppendFormat(" ,oper_id = '{0}'   ", SqlText(operId));
            builder.AppendFormat("  where sheet_no='{0}' ", SqlText(sheetNo));
            Log.WriteDebug(typeof(BizQianTaiShangChuan), "练货修改:" + builder);
            lst.Add(builder.ToString());

            string error = string.Empty;

            int flag = DbHelperSQL.ExecuteSqlTran(lst, out error);
            if (!string.IsNullOrWhiteSpace(error))
            {
                result.errMsg = error;
                errorEr = ErrorCode.只读单据;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                return result;
            }

            result.bResult = true;
            result.errMsg = "完成！";
            return result;
        }
        #endregion

        #region 单据审核检查

        /// <summary>
        /// 单据审核检查
        /// </summary>
        public override Result ExecSheetAll(ApproveParam param)
        {
            // Runs a pre-approval check. This entry accepts only softid -7. param.type,
            // upper-cased and trimmed, is mapped to a master table and a model type code. These
            // are passed, with the sheet number, to ChkApproveSheetNo on the ZY BizPosOrderInfo,
            // whose result is returned unchanged. An unknown type returns with a message.
            Result result = new Result();
            result.bResult = false;
            try
            {
                if (param == null || param.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                string tableName = string.Empty;
                string tableName2 = string.Empty;
                string tableName3 = string.Empty;
                string danJu = string.Empty;
                string modelType = string.Empty;
                switch (param.type.ToUpper().Trim())
                {
                    case "BN":
                        tableName = "co_t_order_main";
                        tableName2 = "co_t_order_child";
                        danJu = "要货申请";
                        modelType = "N";
                        break;
                    case "ZP":
                        tableName = "ic_t_dist_inout_master";
                        tableName2 = "ic_t_dist_inout_detail";
                        danJu = "直配单";
                        modelType = "ZP";
                        break;
                    case "MI":
                        tableName = "ic_t_dist_inout_master";
                        tableName2 = "ic_t_dist_inout_detail";
                        danJu = "配送入库";
                        modelType = "MI";
                        break;
                    case "MO":
                        tableName = "ic_t_dist_inout_master";
                        tableName2 = "ic_t_dist_inout_detail";
                        danJu = "连锁配送出库";
                        modelType = "MO";
                        break;
                    case "FH":
                        tableName = "tz_t_master";
                        tableName2 = "tz_t_detail";
                        danJu = "连锁发货通知";
                        modelType = "FH";
                        break;
                    case "BT":
                        tableName = "co_t_order_main";
                        tableName2 = "co_t_order_child";
                        danJu = "退仓申请单";
                        modelType = string.Empty;
                        break;
                    case "TQ":
                        tableName = "ic_t_dist_inout_master";
                        tableName2 = "ic_t_dist_inout_detail";
                        danJu = "退仓单";
                        modelType = "TQ";
                        break;
                    case "JH":
                    case "JT":
                        tableName = "cg_t_plan_master";
                        tableName2 = "cg_t_plan_detail";
                        danJu = "采购计划单";
                        // JH and JT pass the upper-cased type itself as modelType.
                        modelType = param.type.ToUpper();
                        break;
                    case "PO":
                        tableName = "co_t_order_main";
                        tableName2 = "co_t_order_child";
                        danJu = "采购订货";
                        modelType = "P";
                        break;
                    case "PI":
                        tableName = "ic_t_inout_store_master";
                        tableName2 = "ic_t_inout_store_detail";
                        danJu = "采购入库验收";
                        modelType = "A";
                        break;
                    case "RO":
                        tableName = "ic_t_inout_store_master";
                        tableName2 = "ic_t_inout_store_detail";
                        danJu = "采购退货";
                        modelType = "F";
                        break;
                    case "JA":
                        tableName = "th_t_plan_master";
                        tableName2 = "th_t_plan_detail";
                        danJu = "采购退货计划单";
                        modelType = "";
                        break;
                    case "DZ":
                        tableName = "pm_t_dmspec_master";
                        tableName2 = "pm_t_dmspec_detail";
                        danJu = "DM期制作单";
                        modelType = "";
                        break;
                    case "GP":
                        tableName = "ic_t_supspec_master";
                        tableName2 = "ic_t_supspec_detail";
                        tableName3 = "pm_t_sheet_branch";
                        danJu = "购销特价补差单";
                        modelType = "";
                        break;
                    case "LP":
                        tableName = "ic_t_supspec_master";
                        tableName2 = "ic_t_supspec_detail";
                        tableName3 = "pm_t_sheet_branch";
                        danJu = "购销特价补差单";
                        modelType = "";
                        break;
                    case "SS":
                        tableName = "co_t_order_main";
                        tableName2 = "co_t_order_child";
                        tableName3 = "sys_t_print_job";
                        danJu = "批发订货";
                        modelType = "S";
                        break;
                    case "SO":
                        tableName = "sm_t_salesheet";
                        tableName2 = "sm_t_salesheet_detail";
                        tableName3 = "sys_t_print_job";
                        danJu = "批发销售";
                        // SO assigns no modelType, so the empty initial value is passed on.
                        break;
                    case "RI":
                        tableName = "ic_t_inout_store_master";
                        tableName2 = "ic_t_inout_store_detail";
                        tableName3 = "sys_t_print_job";
                        danJu = "批发退货";
                        modelType = "D";
                        break;
                    case "PC":
                        tableName = "ic_t_check_init";
                        tableName2 = "ic_t_check_finish";
                        danJu = "快速盘点单";
                        modelType = string.Empty;
                        break;
                    case "TI":
                        tableName = "pm_t_flow_main";
                        tableName2 = "pm_t_price_flow_detial";
                        danJu = "商品品态调整单";
                        modelType = string.Empty;
                        break;
                    case "OO":
                        tableName = "ic_t_inout_store_master";
                        tableName2 = "ic_t_inout_store_detail";
                        danJu = "其他出入库单";
                        modelType = string.Empty;
                        break;
                    case "IG":
                        tableName = "ic_t_inout_store_master";
                        tableName2 = "ic_t_inout_store_detail";
                        danJu = "平价调拨单";
                        modelType = "G2";
                        break;
                    case "IO":
                        tableName = "ic_t_inout_store_master";
                        tableName2 = "ic_t_inout_store_detail";
                        danJu = "异价调拨单";
                        modelType = "G";
                        break;
                    case "PM":
                        tableName = "pm_t_flow_main";
                        tableName2 = "pm_t_price_flow_detial";
                        tableName3 = "pm_t_sheet_branch";
                        danJu = "综合调价单";
                        modelType = string.Empty;
                        break;
                }
                // A type not listed above leaves tableName empty, and the call stops before any
                // check runs.
                if (string.IsNullOrWhiteSpace(tableName))
                {
                    result.errMsg = "当前 软件版本 不存在该审核处理过程，需要在软件后台处理";
                    return result;
                }

                // Every path inside the try returns, so the debug log below runs only after the
                // catch has handled an exception.
                result = new MILELOR.Mobile.BLL.ZY.BizPosOrderInfo().ChkApproveSheetNo(modelType, param.sheet_no, tableName);
                return result;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errorEr = ErrorCode.数据访问层异常;
                result.errMsg = "数据访问层异常";
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }

            Log.WriteDebug(this.GetType(), "单据审核返回：" + JsonHelp.ToString(result));
            return result;
        }

        #endregion
    }
}
