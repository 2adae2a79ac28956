/*
 * Stores three kinds of uploaded sheets in SQL Server tables and can approve them afterwards:
 * price-adjustment sheets, stock transfer sheets and other in/out sheets. A fourth method prices
 * lines in memory and returns them. Each upload method checks every master and asks the shared
 * qtup helper to vet the sheet number. It then builds one parameterized INSERT per master and per
 * detail row into a single command list, and executes that list in one call after the loop, so a
 * rejection found mid-batch stores nothing. Once that call reports a positive count, sheets
 * flagged is_approve "1" go to the matching Approve method, which re-checks the sheet, updates
 * amounts and flags, and then calls CheckAllOrder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// The upload methods return a Result whose bResult stays false until the batch executes with a
    /// positive count; errMsg holds either the rejection reason or the final upload message.
    /// </summary>
    public class BizStockUpload : IStockUpload
    {
        /// <summary>
        /// One helper instance, shared by PmAdd, KcdbAdd and QtcrkAdd, whose ChkIsSheetNo is
        /// consulted once per master before any command is queued for that sheet.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// 厂家综合调价单 上传
        /// </summary>
        public override Result PmAdd(List<pmUpdata> models)
        {
            // result is replaced by the ChkIsSheetNo outcome for each master, so the object
            // returned at the end is the one from the last sheet's check, with bResult reset and
            // the upload message written into it.
            Result result = new Result();
            StringBuilder sql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            // Collects every INSERT for every sheet in the batch; the database is not touched
            // until this list is executed after the loop, so any early return below leaves nothing
            // stored by this call.
            List<CommandInfo> sqllist = new List<CommandInfo>();
            // A null or empty list is rejected here, before any per-sheet check runs.
            if (models == null || models.Count <= 0)
            {
                result.errMsg = "综合调价单 上传数据为0";
                return result;
            }

            foreach (pmUpdata model in models)
            {
                // A missing master, or one whose softid is anything other than -31, rejects the
                // whole batch, including sheets that already passed earlier in the loop.
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // oper_date is converted and formatted as "yyyy-MM-dd HH:mm:ss" and handed to the
                // check with the target table name; a value Convert.ToDateTime cannot convert
                // throws here, and this method has no catch.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "pm_t_flow_main", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                // When the check fails, its Result is returned unchanged, so the caller sees that
                // check's own message.
                if (!result.bResult)
                {
                    return result;
                }

                // The passing check left bResult true; resetting it makes any later early return
                // in this batch, such as the next sheet's softid rejection, report failure.
                result.bResult = false;
                string branch_no = model.master.branch_no;

                sql = new StringBuilder();
                // num1, num2 and num3 are written as literal zeros in the SQL text rather than
                // through parameters.
                sql.Append("INSERT INTO pm_t_flow_main(sheet_no,price_type,oper_date,oper_id,approve_flag,memo,deal_man,branch_no,approve_man,num1,num2,num3");
                sql.Append(")VALUES(@sheet_no,@price_type,@oper_date,@oper_id,@approve_flag,@memo,@deal_man,@branch_no,@approve_man,0,0,0)");

                // The declared sizes cap string lengths: SqlParameter truncates longer
                // variable-length input, so a sheet_no over 14 characters is stored cut to 14.
                parameters = new SqlParameter[]{ 
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@price_type", SqlDbType.VarChar,1),
						new SqlParameter("@oper_date", SqlDbType.DateTime),
						new SqlParameter("@oper_id", SqlDbType.VarChar,4),
						new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
						new SqlParameter("@memo",SqlDbType.VarChar,60),
						new SqlParameter("@deal_man",SqlDbType.VarChar,4),
						new SqlParameter("@branch_no",SqlDbType.VarChar,6),
						new SqlParameter("@approve_man",SqlDbType.VarChar,4)};

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.price_type;
                parameters[2].Value = model.master.oper_date;
                parameters[3].Value = model.master.oper_id;
                // New price sheets are always inserted with approve_flag "0", which is what
                // ApprovePm requires before it will approve them.
                parameters[4].Value = "0";
                parameters[5].Value = model.master.memo;
                parameters[6].Value = model.master.deal_man;
                parameters[7].Value = branch_no;
                // A null, empty or whitespace-only approve_man is stored as "0"; any other value
                // passes through as given.
                parameters[8].Value = String.IsNullOrWhiteSpace(model.master.approve_man) ? "0" : model.master.approve_man;

                // A fresh parameter array is built for every command, so each queued CommandInfo
                // keeps its own values even though the variable is reused.
                sqllist.Add(new CommandInfo(sql.ToString(), parameters));

                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + branch_no + " ；SQL语句：" + sql.ToString());

                // Detail rows take sheet_no and branch_no from each detail object, not from the
                // master, so nothing here forces them to match the master's values; a null detail
                // list throws when enumerated.
                foreach (pm_t_price_flow_detial detial in model.detail)
                {
                    sql = new StringBuilder();
                    sql.Append("INSERT INTO pm_t_price_flow_detial(sheet_no,item_no,price_type,old_price,new_price,old_price2,new_price2,other1,num1,num2,num3,");
                    sql.Append("old_price3,new_price3,old_price4,new_price4,old_price5,new_price5,old_price6,new_price6,old_price7,new_price7,");
                    sql.Append("old_price8,new_price8,old_price9,new_price9,old_priceA,new_priceA,stock_qty,branch_no,zk_prc,limit_type,base_num,object_type");
                    sql.Append(")VALUES(");
                    sql.Append("@sheet_no,@item_no,@price_type,@old_price,@new_price,@old_price2,@new_price2,@other1,0,0,0,");
                    sql.Append("@old_price3,@new_price3,@old_price4,@new_price4,@old_price5,@new_price5,@old_price6,@new_price6,@old_price7,@new_price7,");
                    // zk_prc, limit_type, base_num and object_type are literal zeros, like num1 to
                    // num3 on the line above.
                    sql.Append("@old_price8,@new_price8,@old_price9,@new_price9,@old_priceA,@new_priceA,@stock_qty,@branch_no,0,0,0,0)");

                    // The Value assignments below address these slots by index, so a new column
                    // needs its SqlParameter and its assignment added at the same position in both
                    // lists.
                    parameters = new SqlParameter[] {
						new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
						new SqlParameter("@item_no",SqlDbType.VarChar,13),
						new SqlParameter("@price_type",SqlDbType.VarChar,1),
						new SqlParameter("@old_price",SqlDbType.Decimal,9),
						new SqlParameter("@new_price",SqlDbType.Decimal,9),
                        new SqlParameter("@old_price2",SqlDbType.Decimal,9),
						new SqlParameter("@new_price2",SqlDbType.Decimal,9),
						new SqlParameter("@other1",SqlDbType.VarChar,60),
                        new SqlParameter("@old_price3",SqlDbType.Decimal,9),
						new SqlParameter("@new_price3",SqlDbType.Decimal,9),
						new SqlParameter("@old_price4",SqlDbType.Decimal,9),
						new SqlParameter("@new_price4",SqlDbType.Decimal,9),
						new SqlParameter("@old_price5",SqlDbType.Decimal,9),
						new SqlParameter("@new_price5",SqlDbType.Decimal,9),
						new SqlParameter("@old_price6",SqlDbType.Decimal,9),
						new SqlParameter("@new_price6",SqlDbType.Decimal,9),
                        new SqlParameter("@old_price7",SqlDbType.Decimal,9),
						new SqlParameter("@new_price7",SqlDbType.Decimal,9),
						new SqlParameter("@old_price8",SqlDbType.Decimal,9),
						new SqlParameter("@new_price8",SqlDbType.Decimal,9),
						new SqlParameter("@old_price9",SqlDbType.Decimal,9),
						new SqlParameter("@new_price9",SqlDbType.Decimal,9),
                        new SqlParameter("@old_priceA",SqlDbType.Decimal,9),
						new SqlParameter("@new_priceA",SqlDbType.Decimal,9),
						new SqlParameter("@stock_qty",SqlDbType.Decimal,9),
						new SqlParameter("@branch_no",SqlDbType.VarChar,6)};

                    parameters[0].Value = detial.sheet_no;
                    parameters[1].Value = detial.item_no;
                    parameters[2].Value = detial.price_type;
                    parameters[3].Value = detial.old_price;
                    parameters[4].Value = detial.new_price;
                    parameters[5].Value = detial.old_price2;
                    parameters[6].Value = detial.new_price2;
                    parameters[7].Value = detial.other1;
                    parameters[8].Value = detial.old_price3;
                    parameters[9].Value = detial.new_price3;
                    parameters[10].Value = detial.old_price4;
                    parameters[11].Value = detial.new_price4;
                    parameters[12].Value = detial.old_price5;
                    parameters[13].Value = detial.new_price5;
                    parameters[14].Value = detial.old_price6;
                    parameters[15].Value = detial.new_price6;
                    parameters[16].Value = detial.old_price7;
                    parameters[17].Value = detial.new_price7;
                    parameters[18].Value = detial.old_price8;
                    parameters[19].Value = detial.new_price8;
                    parameters[20].Value = detial.old_price9;
                    parameters[21].Value = detial.new_price9;
                    parameters[22].Value = detial.old_priceA;
                    parameters[23].Value = detial.new_priceA;
                    parameters[24].Value = detial.stock_qty;
                    parameters[25].Value = detial.branch_no;
                    sqllist.Add(new CommandInfo(sql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_price_flow_detial表]新增 参数：sheet_no " + detial.sheet_no + ",item_id " + detial.item_no + " ；SQL语句：" + sql.ToString());
                }
            }
            // Executes every queued command for all sheets in one call; a positive converted
            // return is the only success test, and any other value leaves bResult false with the
            // failure message.
            int num = DbHelperSQL.ExecuteSqlTranByUp(sqllist).ToIntEx();
            if (num > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                //单据审核
                foreach (pmUpdata model in models)
                {
                    // Approval runs only after the whole batch was stored, and only for sheets
                    // whose is_approve is exactly "1".
                    if (model.is_approve == "1")
                    {
                        // The master's branch_no is passed as given, unlike the inventory uploads,
                        // which trim it first.
                        SaveReturnResult srr = ApprovePm(model.master.branch_no, model.master.sheet_no, model.master.oper_id);
                        if (!srr.boolReturn)
                        {
                            // Each failing sheet overwrites approveErr, so only the last failure
                            // message remains; bResult stays true because the upload itself
                            // succeeded.
                            result.approveErr = srr.errmessage;
                        }
                    }
                }
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            return result;
        }
        /// <summary>
        /// 审核调价单
        /// </summary>
        public SaveReturnResult ApprovePm(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure. The guard checks below return early with the reason in
            // message2 and errmessage.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.message = "单据审核失败！";
            result.errmessage = "";
            Log.WriteDebug(string.Format("ApprovePm branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            // Each guard below puts sheetNo inside quotes in the WHERE text after EscapeSql; an
            // exception from any lookup lands in the catch, and its text becomes errmessage.
            try
            {
                // 检查是否存在该单据
                if (DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    result.message2 = "要审核的单据[" + sheetNo + "]不存在!";
                    result.errmessage = result.message2;
                    return result;
                }

                // 判断该单据是否已经审核
                if (DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                {
                    // Reached when no row with this sheet_no has an approve_flag other than "1";
                    // IsNull turns a null flag into empty text, so a null flag counts as
                    // unapproved.
                    result.message2 = "单据[" + sheetNo + "]已审核过!";
                    result.errmessage = result.message2;
                    return result;
                }
                // 检查是否存在明细
                if (DbHelperSQL.GetCount("pm_t_price_flow_detial", string.Format(" sheet_no='{0}' ", EscapeSql(sheetNo))) <= 0)
                {
                    // A sheet with no detail rows is refused; unlike the inventory approvals,
                    // quantities are not looked at here.
                    result.message2 = "单据[" + sheetNo + "]明细不存在!";
                    result.errmessage = result.message2;
                    return result;
                }

                //执行调价存储过程
                SqlParameter[] pars = null;

                // The procedure receives only the sheet number, as @as_sheet_no declared with size
                // 20.
                pars = new SqlParameter[]{
                    new SqlParameter("@as_sheet_no", SqlDbType.VarChar,20)};
                pars[0].Value = sheetNo;

                string message = string.Empty;

                int ssss = DbHelperSQL.RunProcedure("pr_tz_priceall", pars, ref message);
                Log.WriteDebug("审核综合调价单 exec pr_tz_priceall " + sheetNo);
                // Failure is judged by the text returned through the ref argument: any non-blank
                // message ends the approval with that text in both message and errmessage.
                if (!string.IsNullOrWhiteSpace(message))
                {
                    result.message = message;
                    result.errmessage = message;
                    return result;
                }

                //更新总单和明细单的审核状态
                BizQianTaiShangChuan bizQtsc = new BizQianTaiShangChuan();
                // Reached only when the procedure returned no message; the sheet is reported
                // approved right after this call.
                bizQtsc.CheckAllOrder(sheetNo, operId, "综合调价单");

                result.boolReturn = true;
                result.message = "审核成功!";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                // message keeps the failure text set at the start, while errmessage takes the
                // exception text.
                result.errmessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 库存调拨单 上传
        /// </summary>
        public override Result KcdbAdd(List<kcUpdata> param)
        {
            // No empty-list guard here: a null list throws when enumerated, and an empty list
            // reaches the execute call with no commands queued.
            Result result = new Result();
            StringBuilder sql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();

            foreach (kcUpdata model in param)
            {
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // Both transfer and other in/out sheets are checked against
                // ic_t_inout_store_master, the master table they share.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }

                // Reset for the same reason as in PmAdd: later early returns in this batch must
                // report failure.
                result.bResult = false;
                sql = new StringBuilder();
                sql.Append("insert into ic_t_inout_store_master(");
                sql.Append("sheet_no,trans_no,db_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,");
                sql.Append("oper_id,display_flag,other1,cm_branch,deal_man,approve_man,sale_no,voucher_no,supcust_no,ystype_no)");
                sql.Append("values(");
                // trans_no and db_no are fixed literals 'G' and '+' in the SQL text for every
                // transfer sheet rather than values from the model.
                sql.Append("@sheet_no,'G','+',@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,");
                sql.Append("@oper_id,@display_flag,@other1,@cm_branch,@deal_man,@approve_man,@sale_no,@voucher_no,@supcust_no,@ystype_no)");

                parameters = new SqlParameter[]{
						new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
						new SqlParameter("@branch_no",SqlDbType.VarChar,6),
						new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
						new SqlParameter("@total_amount", SqlDbType.Decimal,9),
						new SqlParameter("@inout_amount",SqlDbType.Decimal,9),
						new SqlParameter("@coin_no",SqlDbType.VarChar,3),
						new SqlParameter("@pay_date",SqlDbType.DateTime),
						new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
						new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
						new SqlParameter("@display_flag",SqlDbType.VarChar,1),
						new SqlParameter("@other1",SqlDbType.VarChar,60),
						new SqlParameter("@cm_branch",SqlDbType.VarChar,2),
						new SqlParameter("@deal_man",SqlDbType.VarChar,4),
						new SqlParameter("@approve_man",SqlDbType.VarChar,4),
						new SqlParameter("@sale_no",SqlDbType.VarChar, 1),
						new SqlParameter("@voucher_no",SqlDbType.VarChar, 14),
						new SqlParameter("@supcust_no",SqlDbType.VarChar, 8),
						new SqlParameter("@ystype_no",SqlDbType.VarChar, 4)};

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.d_branch_no;
                parameters[3].Value = model.master.total_amount;
                parameters[4].Value = model.master.inout_amount;
                parameters[5].Value = model.master.coin_no;
                parameters[6].Value = model.master.pay_date;
                // Transfer sheets are always stored unapproved; approval happens only through
                // ApproveIo after the insert commits.
                parameters[7].Value = "0";
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.oper_id;
                // display_flag is always "1", and sale_no (slot 15) is always "A" for uploaded
                // transfer sheets.
                parameters[10].Value = "1";
                parameters[11].Value = model.master.other1;
                // cm_branch is stored as uploaded; ApproveIo later overwrites it with the trimmed
                // branch number.
                parameters[12].Value = model.master.cm_branch ;
                parameters[13].Value = model.master.deal_man;
                parameters[14].Value = model.master.approve_man;
                parameters[15].Value = "A";
                parameters[16].Value = model.master.voucher_no;
                parameters[17].Value = model.master.supcust_no;
                parameters[18].Value = model.master.ystype_no;

                sqllist.Add(new CommandInfo(sql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + ",d_branch_no:" + parameters[2].Value + ",branch_jg " + parameters[12].Value + " ；SQL语句：" + sql.ToString());
                foreach (ic_t_inout_store_detail detail in model.detail)
                {
                    //根据商品ID查商品编码
                    bi_t_item_infoResult bitii = new BizGoods().GetInfo(detail.item_no);
                    // A lookup that returns nothing, or returns an item whose item_subno is null,
                    // aborts the whole batch before any command has run.
                    if (bitii == null || bitii.item_subno == null)
                    {
                        result.errMsg = "库存调拨单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }

                    sql = new StringBuilder();
                    sql.Append("insert into ic_t_inout_store_detail(");
                    sql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_date,other1,barcode,sheet_sort,color_no,cm_no,inoutap_qty)");
                    sql.Append(" values (");
                    // inoutap_qty is written as a literal 0.
                    sql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_date,@other1,@barcode,@sheet_sort,@color_no,@cm_no,0)");

                    parameters = new SqlParameter[]{
						new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
						new SqlParameter("@item_no",SqlDbType.VarChar,13),
						new SqlParameter("@unit_no",SqlDbType.VarChar,10),
						new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
						new SqlParameter("@in_qty",SqlDbType.Decimal,9),
						new SqlParameter("@orgi_price",SqlDbType.Decimal,9),
						new SqlParameter("@valid_date",SqlDbType.DateTime),
						new SqlParameter("@other1",SqlDbType.VarChar,60),
						new SqlParameter("@barcode",SqlDbType.VarChar,25),
						new SqlParameter("@sheet_sort", SqlDbType.Int,4),
                        new SqlParameter("@color_no",SqlDbType.VarChar, 6),
                        new SqlParameter("@cm_no",SqlDbType.VarChar, 6) };

                    parameters[0].Value = detail.sheet_no;
                    // The stored item_no and barcode come from the looked-up item record; the
                    // uploaded item_no served only as the lookup key.
                    parameters[1].Value = bitii.item_no;
                    parameters[2].Value = detail.unit_no;
                    parameters[3].Value = detail.unit_factor;
                    parameters[4].Value = detail.in_qty;
                    parameters[5].Value = detail.orgi_price;
                    parameters[6].Value = detail.valid_date;
                    parameters[7].Value = detail.other1;
                    parameters[8].Value = bitii.barcode;
                    parameters[9].Value = detail.sheet_sort;
                    parameters[10].Value = detail.color_no;
                    parameters[11].Value = detail.cm_no;
                    sqllist.Add(new CommandInfo(sql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + sql.ToString());
                }
            }

            // Same single execution and positive-count test as in PmAdd.
            int num = DbHelperSQL.ExecuteSqlTranByUp(sqllist).ToIntEx();
            if (num > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                //单据审核
                foreach (kcUpdata model in param)
                {
                    if (model.is_approve == "1")
                    {
                        // Drops the last two characters when branch_no is longer than two:
                        // "000101" becomes "0001", while "01" stays "01"; a null branch_no throws.
                        // The result is written into cm_branch by ApproveIo.
                        string BranchNo = (model.master.branch_no.Length > 2) ? model.master.branch_no.Substring(0, model.master.branch_no.Length - 2) : model.master.branch_no;
                        SaveReturnResult srr = ApproveIo(BranchNo, model.master.sheet_no, model.master.oper_id);
                        // As in PmAdd, each failure overwrites approveErr, and bResult stays true.
                        if (!srr.boolReturn) result.approveErr = srr.errmessage;
                    }
                }
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            return result;
        }
        /// <summary>
        /// 审核库存调拨单
        /// </summary>
        public SaveReturnResult ApproveIo(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            // errmessage starts as failure text and is the only field that carries the reason;
            // this method has no message2 as ApprovePm does.
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核库存调拨单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // 检查是否存在该单据
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // 判断该单据是否已经审核
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                // 检查是否存在明细
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", EscapeSql(sheetNo))) <= 0)
                {
                    // Only detail rows with in_qty above zero count, so a sheet whose lines all
                    // have zero or null quantity is refused.
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                //更新单据明金额
                StringBuilder sbSql = new StringBuilder();
                // Both master amounts get the same value, the sum of in_qty / unit_factor *
                // valid_price over the sheet's detail rows. For one row with in_qty 24,
                // unit_factor 12 and valid_price 5 that is 24 / 12 * 5 = 10. The master is touched
                // only while it is still unapproved.
                sbSql.AppendFormat(
                    "update a SET a.inout_amount" +
                    " =(Select sum (b.in_qty/b.unit_factor *b.valid_price ) From ic_t_inout_store_detail b Where b.sheet_no =a.sheet_no And b.sheet_no='{0}')" +
                    ",a.total_amount=(SELECT sum(b.in_qty/b.unit_factor*b.valid_price) FROM ic_t_inout_store_detail b" +
                    " WHERE b.sheet_no =a.sheet_no" +
                    " AND b.sheet_no ='{0}')" +
                    " FROM ic_t_inout_store_master a" +
                    " WHERE isnull(a.approve_flag,'') <> '1'" +
                    " AND a.sheet_no='{0}' ",
                    EscapeSql(sheetNo));

                string sql1 = sbSql.ToString();

                // Sets the flag, stamps approve_date and oper_date with the server clock, and
                // writes operId into approve_man and the passed branch into cm_branch.
                string sql2 = string.Format("update ic_t_inout_store_master set approve_flag= '1',approve_date=getdate(),oper_date=getdate(),approve_man = '{0}',cm_branch='{1}' where sheet_no='{2}' and IsNull(approve_flag,'')!= '1'", EscapeSql(operId), EscapeSql(branchNo), EscapeSql(sheetNo));

                List<string> list = new List<string>();
                // Order matters: both statements require approve_flag to differ from "1", so the
                // amount update must run before the flag update, or it would match no row.
                list.Add(sql1);
                list.Add(sql2);

                // A positive return from the executor counts as success; CheckAllOrder runs only
                // in that case.
                bool b = (DbHelperSQL.ExecuteSqlTran(list) > 0);
                if (b)
                {
                    //更新总单和明细单的审核状态
                    BizQianTaiShangChuan bizQtsc = new BizQianTaiShangChuan();
                    bizQtsc.CheckAllOrder(sheetNo, operId, "库存调拨单");

                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    result.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                // Any exception replaces the failure text with its own message, and boolReturn
                // stays false.
                result.errmessage = ex.Message;
            }
            return result;
        }
        public override Result QtcrkAdd(List<kcUpdata> param)
        {
            // As in KcdbAdd, there is no empty-list guard; a null list throws when enumerated.
            Result result = new Result();
            StringBuilder sql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            foreach (kcUpdata model in param)
            {
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;
                sql = new StringBuilder();
                sql.Append("insert into ic_t_inout_store_master(");
                sql.Append("sheet_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,oper_id,display_flag,");
                sql.Append("other1,cm_branch,deal_man,approve_man,sale_no,tax_amount,num1,num2,num3,trans_no,db_no,supcust_no,old_no)");
                sql.Append("values(");
                sql.Append("@sheet_no,@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,@oper_id,@display_flag,");
                // num1 to num3 are literal zeros in the SQL text.
                sql.Append("@other1,@cm_branch,@deal_man,@approve_man,@sale_no,@tax_amount,0,0,0,@trans_no,@db_no,@supcust_no,@old_no)");

                parameters = new SqlParameter[]{
						new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
						new SqlParameter("@branch_no",SqlDbType.VarChar,6),
						new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
						new SqlParameter("@total_amount", SqlDbType.Decimal,9),
						new SqlParameter("@inout_amount",SqlDbType.Decimal,9),
						new SqlParameter("@coin_no",SqlDbType.VarChar,3),
						new SqlParameter("@pay_date",SqlDbType.DateTime),
						new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
						new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
						new SqlParameter("@display_flag",SqlDbType.VarChar,1),
						new SqlParameter("@other1",SqlDbType.VarChar,60),
						new SqlParameter("@cm_branch",SqlDbType.VarChar,2),
						new SqlParameter("@deal_man",SqlDbType.VarChar,4),
						new SqlParameter("@approve_man",SqlDbType.VarChar,4),
						new SqlParameter("@sale_no",SqlDbType.VarChar, 1),
						new SqlParameter("@tax_amount",SqlDbType.VarChar, 4),
						new SqlParameter("@trans_no",SqlDbType.VarChar, 2),
                        new SqlParameter("@db_no",SqlDbType.VarChar, 1),
						new SqlParameter("@supcust_no",SqlDbType.Char,8),
                        new SqlParameter("@old_no",SqlDbType.VarChar,25)};

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.d_branch_no;
                parameters[3].Value = model.master.total_amount;
                parameters[4].Value = model.master.inout_amount;
                parameters[5].Value = model.master.coin_no;
                parameters[6].Value = model.master.pay_date;
                parameters[7].Value = "0";
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = model.master.other1;
                parameters[12].Value = model.master.cm_branch;
                parameters[13].Value = model.master.deal_man;
                parameters[14].Value = model.master.approve_man;
                parameters[15].Value = "A";
                // tax_amount is always 0, sent through a VarChar parameter.
                parameters[16].Value = 0;
                // trans_no comes from the model here, unlike transfer sheets, whose trans_no is
                // fixed in the SQL.
                parameters[17].Value = model.master.trans_no;
                // db_no is translated: "2" becomes "+", and any other value, including null,
                // becomes "-".
                parameters[18].Value = model.master.db_no == "2" ? "+" : "-";
                parameters[19].Value = model.master.supcust_no;
                parameters[20].Value = model.master.old_no;

                sqllist.Add(new CommandInfo(sql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + sql.ToString());
                foreach (ic_t_inout_store_detail detail in model.detail)
                {
                    //根据商品ID查商品编码
                    bi_t_item_infoResult bitii = new BizGoods().GetInfo(detail.item_no);
                    if (bitii == null || bitii.item_subno == null)
                    {
                        result.errMsg = "其他出入库单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }

                    sql = new StringBuilder();
                    sql.Append("insert into ic_t_inout_store_detail(");
                    sql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_date,other1,barcode,sheet_sort,");
                    sql.Append("valid_price,sub_amount,tax,is_tax,num1,num2,num3,ret_qnty,discount,source_price,order_freeqty,color_no,cm_no)");
                    sql.Append(" values (");
                    sql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_date,@other1,@barcode,@sheet_sort,");
                    // tax 0, is_tax '0', num1 to num3 0, ret_qnty 0 and discount 1 are literals;
                    // valid_price and sub_amount are stored as uploaded and corrected during
                    // approval.
                    sql.Append("@valid_price,@sub_amount,0,'0',0,0,0,0,1,@source_price,@order_freeqty,@color_no,@cm_no)");

                    parameters = new SqlParameter[]{
						new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
						new SqlParameter("@item_no",SqlDbType.VarChar,13),
						new SqlParameter("@unit_no",SqlDbType.VarChar,10),
						new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
						new SqlParameter("@in_qty",SqlDbType.Decimal,9),
						new SqlParameter("@orgi_price",SqlDbType.Decimal,9),
						new SqlParameter("@valid_date",SqlDbType.DateTime),
						new SqlParameter("@other1",SqlDbType.VarChar,60),
						new SqlParameter("@barcode",SqlDbType.VarChar,25),
						new SqlParameter("@sheet_sort", SqlDbType.Int,4),
                        new SqlParameter("@valid_price",SqlDbType.Decimal,14),
						new SqlParameter("@sub_amount",SqlDbType.Decimal,14),
						new SqlParameter("@source_price",SqlDbType.Decimal,14),
						new SqlParameter("@order_freeqty",SqlDbType.Decimal,14),
                        new SqlParameter("@color_no",SqlDbType.VarChar, 6),
                        new SqlParameter("@cm_no",SqlDbType.VarChar, 6)};

                    parameters[0].Value = detail.sheet_no;
                    parameters[1].Value = bitii.item_no;
                    parameters[2].Value = detail.unit_no;
                    parameters[3].Value = detail.unit_factor;
                    parameters[4].Value = detail.in_qty;
                    parameters[5].Value = detail.orgi_price;
                    parameters[6].Value = detail.valid_date;
                    parameters[7].Value = detail.other1;
                    parameters[8].Value = bitii.barcode;
                    parameters[9].Value = detail.sheet_sort;
                    parameters[10].Value = detail.valid_price;
                    parameters[11].Value = detail.sub_amount;
                    parameters[12].Value = detail.source_price;
                    parameters[13].Value = detail.order_freeqty;
                    parameters[14].Value = detail.color_no;
                    parameters[15].Value = detail.cm_no;
                    sqllist.Add(new CommandInfo(sql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + sql.ToString());
                }
            }

            int num = DbHelperSQL.ExecuteSqlTranByUp(sqllist).ToIntEx();
            if (num > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                //单据审核
                foreach (kcUpdata model in param)
                {
                    if (model.is_approve == "1")
                    {
                        // Same trimming as in KcdbAdd: "000101" becomes "0001" before being passed
                        // as the branch.
                        string BranchNo = (model.master.branch_no.Length > 2) ? model.master.branch_no.Substring(0, model.master.branch_no.Length - 2) : model.master.branch_no;
                        SaveReturnResult srr = ApproveQtcrk(BranchNo, model.master.sheet_no, model.master.oper_id);
                        // Here an approval failure is written into errMsg, replacing the success
                        // text while bResult stays true; each failing sheet overwrites the
                        // previous message.
                        if (!srr.boolReturn) result.errMsg = srr.errmessage;
                    }
                }
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            return result;
        }
        /// <summary>
        /// 审核其他出入库单
        /// </summary>
        public SaveReturnResult ApproveQtcrk(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核其他出入库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // 检查是否存在该单据
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // 判断该单据是否已经审核
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                // 检查是否存在明细
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", EscapeSql(sheetNo))) <= 0)
                {
                    // As in ApproveIo, only detail rows with a positive in_qty satisfy this check.
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                //更新单据名细金额
                StringBuilder sbSql1 = new StringBuilder();
                // Recomputes sub_amount as valid_price * in_qty only where the stored value is off
                // by more than 0.05. With valid_price 2.5 and in_qty 3 the target is 7.5, so a
                // stored 7.52 is kept and 7.6 is replaced. A null sub_amount makes the comparison
                // unknown, so that row is left as is.
                sbSql1.AppendFormat(
                    "update  b" +
                    " SET b.sub_amount= (b.valid_price*b.in_qty)" +
                    " FROM ic_t_inout_store_master a ,ic_t_inout_store_detail b" +
                    " WHERE a.sheet_no =b.sheet_no" +
                    " and abs(b.sub_amount - b.valid_price *b.in_qty) > 0.05" +
                    " AND isnull(a.approve_flag,'') <> '1'" +
                    " AND a.sheet_no ='{0}' ",
                    EscapeSql(sheetNo));

                string sql1 = sbSql1.ToString();

                //更新单据明金额
                StringBuilder sbSql2 = new StringBuilder();
                // Both master amounts become the sum of sub_amount over every detail row of the
                // sheet, zero-quantity rows included.
                sbSql2.AppendFormat(
                    "update a SET a.inout_amount=( SELECT" +
                    " sum(b.sub_amount)" +
                    " FROM ic_t_inout_store_detail b" +
                    " WHERE b.sheet_no =a.sheet_no)" +
                    ",a.total_amount =( SELECT" +
                    " sum(b.sub_amount)" +
                    " FROM ic_t_inout_store_detail b" +
                    " WHERE b.sheet_no =a.sheet_no)" +
                    " FROM ic_t_inout_store_master a" +
                    " WHERE isnull(a.approve_flag, '') <> '1'" +
                    " AND a.sheet_no='{0}' ",
                    EscapeSql(sheetNo));

                string sql2 = sbSql2.ToString();

                // Unlike ApproveIo, approve_date is not set here; oper_date takes the server time.
                string sql3 = string.Format("update ic_t_inout_store_master set approve_flag= '1',oper_date=getdate(),approve_man = '{0}',cm_branch='{1}' where sheet_no='{2}' and IsNull(approve_flag,'')<> '1'", EscapeSql(operId), EscapeSql(branchNo), EscapeSql(sheetNo));

                List<string> list = new List<string>();
                // The statements run in this order because sql2 must total the amounts sql1
                // corrected, and both stop matching once sql3 has set the flag to "1".
                list.Add(sql1);
                list.Add(sql2);
                list.Add(sql3);
                bool b = (DbHelperSQL.ExecuteSqlTran(list) > 0);
                if (b)
                {
                    //更新总单和明细单的审核状态
                    BizQianTaiShangChuan bizQtsc = new BizQianTaiShangChuan();
                    bizQtsc.CheckAllOrder(sheetNo, operId, "其他出入库单");

                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    // A zero or negative return from the executor leaves boolReturn false and
                    // skips CheckAllOrder.
                    result.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }
        public override Result PjdbAdd(List<kcUpdata> param)
        {
            throw new NotImplementedException("不存在此接口");
        }
        /// <summary>
        /// 其他出入库单 订货价查询利润率
        /// </summary>
        public override Result SelectOOprice(List<kcUpdata> models)
        {
            // Prices the lines in memory and returns the models as JSON; nothing in this method
            // writes rows itself.
            Result result = new Result();
            SqlParameter[] parameters = null;

            foreach (kcUpdata model in models)
            {
                // Same softid rule as the upload methods; a rejected master ends the call without
                // filling oResult.
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2其他出入库单价格查询 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);


                // Holds the total of repriced lines for this sheet; it starts at zero for each
                // model.
                decimal pjs = 0;
                string branch_no = model.master.branch_no;
                foreach (ic_t_inout_store_detail detail in model.detail)
                {
                    //根据商品ID查商品编码
                    bi_t_item_infoResult bitii = new BizGoods().GetInfo(detail.item_no);
                    // A missing item returns at once with only errMsg set, and models earlier in
                    // the list may already carry changed prices.
                    if (bitii == null || bitii.item_subno == null)
                    {
                        result.errMsg = "采购订货单 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }

                    // The transaction code and the other-argument are fixed literals; the branch
                    // comes from the master and the item number from the looked-up record.
                    parameters = new SqlParameter[]{
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                        new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),
                        new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
                        new SqlParameter("@an_discount",SqlDbType.Decimal,18),
                        new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100)};

                    parameters[0].Value = "OO";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.supcust_no;
                    parameters[3].Value = bitii.item_no;
                    parameters[4].Value = detail.unit_factor;
                    parameters[5].Value = detail.discount;
                    parameters[6].Value = "/1";

                    // The procedure's rows come back in a DataSet whose table is named "table1".
                    DataSet tableName = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + detail.item_no + "; detail.real_prc =" + detail.valid_price);
                    // A line is repriced only when the procedure returns at least one row;
                    // otherwise the detail keeps its uploaded valid_price and sub_amount and adds
                    // nothing to pjs.
                    if (tableName != null && tableName.Tables != null && tableName.Tables.Count > 0 && tableName.Tables[0].Rows.Count > 0)
                    {
                        DataTable dtp = tableName.Tables[0];

                        // Reads the second column of the first row as the price.
                        detail.valid_price = dtp.Rows[0][1].ToDecimalEx();

                        // For example, price 3 with in_qty 2 gives sub_amount 6; a second line at
                        // 4 × 5 adds 20, so the sheet total becomes 26.
                        detail.sub_amount = detail.valid_price.ToDecimalEx() * (detail.in_qty.ToDecimalEx());

                        pjs += detail.sub_amount.ToDecimalEx();
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_no + " ； detail.orgi_price =" + detail.orgi_price + "; detail.valid_price =" + detail.valid_price);
                }
                // inout_amount is overwritten with the total of the repriced lines only;
                // total_amount keeps its uploaded value.
                model.master.inout_amount = pjs;
            }
            // The whole list, with its changed details and totals, is serialized into oResult;
            // sErrCode is "1000" on this path.
            result.oResult = JsonHelp.ToString<List<kcUpdata>>(models);
            result.errMsg = "上传成功！";
            result.sErrCode = 1000.ToString();
            result.bResult = true;
            return result;
        }
        public override Result CostChangesAdd(List<tcUpdata> param)
        {
            throw new NotImplementedException("不存在此接口");
        }
        public override Result QuickInventoryAdd(List<QuickInventoryUpdata> models)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal: ab'c
        /// becomes ab''c. Null stays null, which String.Format then renders as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
