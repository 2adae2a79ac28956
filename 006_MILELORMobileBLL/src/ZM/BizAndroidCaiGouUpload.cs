/*
 * Takes batches of purchasing documents uploaded from a mobile client and writes them as header
 * and detail rows. It handles four kinds: purchase plans, purchase orders, goods-receipt sheets
 * and purchase returns. Each Add method first validates every document in the list and queues one
 * parameterized INSERT per header and per detail line. If any document fails a check, the method
 * returns at once and nothing is written. Otherwise the whole queue runs in one ExecuteSqlTranByUp
 * call. Only after a successful write does it run approval for documents flagged with is_approve
 * "1", through the shared qtup helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.BLL.ZY;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data.SqlClient;
namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Implements the upload contract for four purchasing document types. All four Add methods
    /// follow the same shape: check the document, queue its SQL, run the batch once, then approve.
    /// They differ in target tables, literal column values and extra checks.
    /// </summary>
    public class BizAndroidCaiGouUpload : IAndroidCaiGouUpload
    {
        /// <summary>
        /// Shared helper used for two jobs: the duplicate sheet-number check before queuing, and
        /// the approval calls after the batch is written. Every Add method and ApproveJH go through
        /// this one instance.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// Uploads purchase-plan documents into cg_t_plan_master and cg_t_plan_detail. Unlike the
        /// other Add methods, it has no amount-total check. It also picks between two approval
        /// routines by checking whether a database procedure exists. The returned Result has
        /// bResult true only when the batch write succeeds. An approval failure after that is
        /// reported in approveErr, not by clearing bResult.
        /// </summary>
        public override Model.Result JhAdd(List<jhHXUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;

            result.bResult = false;

            // Commands from every document in the list collect here. They run only after the loop
            // finishes, so an early return anywhere in the loop drops the whole batch, including
            // documents that had already passed.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (jhHXUpdata model in models)
            {
                // Each plan header must be present and carry softid -7. A null master, or any
                // other value, rejects the whole upload with this message. Note that the other
                // three Add methods expect -4 instead.
                if (model.master == null || model.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The Result returned by ChkIsSheetNo replaces the local result. On failure, its
                // errMsg goes straight back to the caller. Convert.ToDateTime throws if oper_Date
                // cannot be parsed as a date, and that exception leaves this method uncaught.
                result = this.qtup.ChkIsSheetNo(null, model.master.sheet_no, "cg_t_plan_master", Convert.ToDateTime(model.master.oper_Date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                // Resets the flag that ChkIsSheetNo set to true. Without this, a later early
                // return, such as an unknown item, would report success.
                result.bResult = false;
                strSql = new StringBuilder();
                strSql.Append("insert into cg_t_plan_master(");
                strSql.Append("sheet_no,branch_no,deal_man,trans_no,oper_id,oper_Date,approve_flag,approve_man,other1,other3,num1,num2,num3,valid_day,create_branch)");
                strSql.Append(" values (");
                // trans_no is written as the literal 'JT'. Every plan header gets this value
                // regardless of what the client sends.
                strSql.Append("@sheet_no,@branch_no,@deal_man,'JT',@oper_id,@oper_Date,@approve_flag,@approve_man,@other1,@other3,@num1,@num2,@num3,@valid_day,@create_branch)");
                parameters = new SqlParameter[]{
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,16),
                            new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                            new SqlParameter("@deal_man",SqlDbType.VarChar,4),
                            new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                            new SqlParameter("@oper_Date",SqlDbType.DateTime),
                            new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                            new SqlParameter("@approve_man",SqlDbType.VarChar,4),
                            new SqlParameter("@other1",SqlDbType.VarChar,60),
                            new SqlParameter("@other3",SqlDbType.VarChar,60),
                            new SqlParameter("@num1",SqlDbType.Decimal,9),
                            new SqlParameter("@num2",SqlDbType.Decimal,9),
                            new SqlParameter("@num3",SqlDbType.Decimal,9),
                            new SqlParameter("@valid_day",SqlDbType.Decimal,9),
                            new SqlParameter("@create_branch",SqlDbType.VarChar,6)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.deal_man;
                parameters[3].Value = model.master.oper_id;
                parameters[4].Value = model.master.oper_Date;
                // Each uploaded plan is stored unapproved ("0"), whatever flag the client sent.
                // Approval, if requested, happens only in the later is_approve loop.
                parameters[5].Value = "0";
                parameters[6].Value = model.master.approve_man;
                parameters[7].Value = model.master.other1;
                parameters[8].Value = model.master.other3;
                // Null num1, num2 and num3 are stored as 0 rather than NULL.
                parameters[9].Value = ((model.master.num1 == null) ? 0 : model.master.num1);
                parameters[10].Value = ((model.master.num2 == null) ? 0 : model.master.num2);
                parameters[11].Value = ((model.master.num3 == null) ? 0 : model.master.num3);
                // A missing valid_day defaults to 10. A supplied value, including 0, is kept as
                // is.
                parameters[12].Value = ((model.master.valid_day == null) ? 10 : model.master.valid_day);
                parameters[13].Value = model.master.create_branch;
                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[cg_t_plan_master表]新增 SQL语句：" + strSql.ToString());

                // Each detail line must refer to an existing item. Its own sheet_no is sent as
                // given, with no check that it matches the master's sheet number.
                foreach (cg_t_plan_detail model_Child in model.detail)
                {
                    // A fresh BizGoods lookup runs for every detail line. If no item is found, or
                    // the item has a null item_subno, the upload is rejected and the error names
                    // the sheet and the item.
                    bi_t_item_infoResult itemModel = new BizGoods().GetInfo(model_Child.item_no);
                    if (itemModel == null || itemModel.item_subno == null)
                    {
                        result.errMsg = "采购计划单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + model_Child.item_no + " 不存在!";
                        return result;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into cg_t_plan_detail(");
                    strSql.Append("sheet_no,item_no,plan_qty,other1,unit_factor,barcode,color_no,cm_no,unit_no)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@plan_qty,@other1,@unit_factor,@barcode,@color_no,@cm_no,@unit_no)");
                    parameters = new SqlParameter[]{
                            new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                            new SqlParameter("@item_no", SqlDbType.VarChar,13),
                            new SqlParameter("@plan_qty", SqlDbType.Decimal,9),
                            new SqlParameter("@other1", SqlDbType.VarChar,60),
                            new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
                            new SqlParameter("@barcode", SqlDbType.VarChar,25),
                            new SqlParameter("@color_no", SqlDbType.VarChar,6),
                            new SqlParameter("@cm_no", SqlDbType.VarChar,6),
                            new SqlParameter("@unit_no", SqlDbType.VarChar,10)
                                                         
                                                     };

                    parameters[0].Value = model_Child.sheet_no;
                    parameters[1].Value = model_Child.item_no;
                    parameters[2].Value = model_Child.plan_qty;
                    // plan_qty is sent with precision 14 and scale 4. That allows up to 10 integer
                    // digits and 4 decimal places. For example, 1234.5 travels as 1234.5000.
                    parameters[2].Precision = 14;
                    parameters[2].Scale = 4;
                    parameters[3].Value = model_Child.other1;
                    parameters[4].Value = model_Child.unit_factor;
                    parameters[5].Value = model_Child.barcode;
                    parameters[6].Value = model_Child.color_no;
                    parameters[7].Value = model_Child.cm_no;
                    parameters[8].Value = model_Child.unit_no;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[cg_t_plan_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
            }


            // The whole queue runs in one call. The upload counts as successful only when the
            // returned value converts to a positive integer. Zero, or a value that does not
            // convert to a positive integer, gives "上传失败！" and skips approval entirely.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // Approval runs after the rows are stored, and only for documents whose is_approve
                // is exactly the string "1". Any other value, including null, leaves the plan
                // unapproved.
                foreach (jhHXUpdata dWater in models)
                {
                    if (dWater.is_approve == "1")
                    {
                        SaveReturnResult jobModel = new SaveReturnResult();
                        // Looks in the SQL Server sysobjects catalog for an object named
                        // pr_sheet_appr_pb. If none exists, the local ApproveJH checks are used;
                        // otherwise the generic CheckOrderByAll routine is used. The lookup runs
                        // once per flagged document.
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            jobModel = ApproveJH(dWater.master.branch_no, dWater.master.sheet_no, dWater.master.oper_id);
                            // In this branch a failed approval only records its message. The loop
                            // goes on to the next flagged document, so approveErr ends up holding
                            // the last failure message.
                            if (!jobModel.boolReturn)
                            {
                                result.approveErr = jobModel.errmessage;
                            }
                        }
                        else
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            jobModel = qtup.CheckOrderByAll("JH", dWater.master.sheet_no, "cg_t_plan_master", "approve_flag", dWater.master.oper_id, dWater.master.cm_branch, dWater.master.computer_name, "采购订货单", (dWater.master.appr_text));
                            // In this branch the first failed approval returns immediately. Later
                            // flagged documents stay unapproved, while bResult stays true and
                            // errMsg still says the upload succeeded.
                            if (!jobModel.boolReturn)
                            {
                                result.approveErr = jobModel.errmessage;
                                return result;
                            }
                        }
                    }
                }
            }
            else
            {
                // Only the write itself failed here. Every validation had already passed, and no
                // approval was tried.
                result.errMsg = "上传失败！";
            }
            return result;
        }

        /// <summary>
        /// Approves one stored purchase plan after three pre-checks. The sheet must exist, it must
        /// not already have approve_flag '1', and it must have at least one detail with a positive
        /// plan_qty. If all three pass, the result of CheckAllOrder replaces the default failure
        /// result. branchNo is used only for logging and for passing to CheckAllOrder.
        /// </summary>
        public SaveReturnResult ApproveJH(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult model = new SaveReturnResult();
            model.boolReturn = false;
            model.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // Doubles each single quote so the sheet number can be placed inside the quoted
                // literals of the filter strings below. A null sheet number becomes an empty
                // string instead of throwing.
                string safeSheetNo = (sheetNo ?? string.Empty).Replace("'", "''");
                // First check: the sheet must exist in the plan master table. If the count is
                // zero, the caller gets a "does not exist" message.
                if (DbHelperSQL.GetCount("cg_t_plan_master", string.Format(" sheet_no='{0}'", safeSheetNo)) <= 0)
                {
                    model.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return model;
                }
                // Counts matching rows whose approve_flag is not '1', treating NULL as unapproved.
                // A count of zero means the only matching sheet is already approved.
                if (DbHelperSQL.GetCount("cg_t_plan_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo)) <= 0)
                {
                    model.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return model;
                }
                // Details with a NULL or non-positive plan_qty do not count. A plan whose lines
                // all have quantity 0 is rejected as having no details.
                if (DbHelperSQL.GetCount("cg_t_plan_detail", string.Format(" sheet_no='{0}' And IsNull(plan_qty,0) > 0 ", safeSheetNo)) <= 0)
                {
                    model.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return model;
                }
                // The CheckAllOrder result is returned as is. Its boolReturn and errmessage
                // replace the defaults set at the top of the method.
                model = qtup.CheckAllOrder("JH", sheetNo, "cg_t_plan_master", branchNo, operId, "采购计划单");
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizAndroidCaiGouUpload), e);
                // The exception's message is sent back to the caller
                // as the message.
                model.errmessage = e.Message;
            }
            return model;
        }

        /// <summary>
        /// Uploads purchase orders into co_t_order_main and co_t_order_child. On top of the
        /// plan-upload checks, it requires the detail sub_amount values to add up exactly to the
        /// header's total_amount. Approval always goes through CheckOrderByAll with sheet type
        /// "PO".
        /// </summary>
        public override Model.Result PoAdd(List<poHXUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;

            result.bResult = false;

            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (poHXUpdata model in models)
            {
                // Purchase orders, receipts and returns all require softid -4.
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                result = this.qtup.ChkIsSheetNo(null, model.master.sheet_no, "co_t_order_main", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;
                decimal _sumAmount = 0;//统计这张单据里面的 总计金额  根据每个明细的小记金额进行相加的
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO co_t_order_main(");
                strSql.Append("p_sheet_no,sheet_no,sup_no,order_man,oper_id,valid_date,oper_date,");
                strSql.Append("total_amount,paid_amount,trans_no,order_status,coin_code,branch_no,sale_way,approve_man,");
                strSql.Append("num1,num2,num3,discount,send_addr,approve_flag,memo,approveed_id,del_flag,create_branch ");
                strSql.Append(")VALUES(");
                // Several columns are fixed in the SQL rather than passed as parameters.
                // p_sheet_no is empty, paid_amount is 0, trans_no is 'P', order_status is '0',
                // sale_way is 'A', approve_man is '0', and discount is 1.
                strSql.Append("'',@sheet_no,@sup_no,@order_man,@oper_id,@valid_date,@oper_date,");
                strSql.Append("@total_amount,0,'P','0',@coin_code,@branch_no,'A','0',");
                strSql.Append("0,0,0,1,'',@approve_flag,@memo,'0','0',@create_branch )");
                parameters = new SqlParameter[]{
                            new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                        new SqlParameter("@sup_no", SqlDbType.VarChar,8),
                        new SqlParameter("@order_man", SqlDbType.VarChar,4),
                        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                        new SqlParameter("@valid_date", SqlDbType.DateTime),
                        new SqlParameter("@oper_date", SqlDbType.DateTime),
                        new SqlParameter("@total_amount", SqlDbType.Decimal,14),
                        new SqlParameter("@coin_code", SqlDbType.VarChar,3),
                        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                        new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
                        new SqlParameter("@memo", SqlDbType.VarChar,60),
                                           new SqlParameter("@create_branch", SqlDbType.VarChar,6)
                                                     };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.sup_no;
                parameters[2].Value = model.master.order_man;
                parameters[3].Value = model.master.oper_id;
                parameters[4].Value = model.master.valid_date;
                parameters[5].Value = model.master.oper_date;
                parameters[6].Value = model.master.total_amount;
                parameters[7].Value = model.master.coin_code;
                parameters[8].Value = model.master.branch_no;
                // approve_flag is forced to "0", so every order is stored unapproved until the
                // approval loop runs.
                parameters[9].Value = "0";
                parameters[10].Value = model.master.memo;
                parameters[11].Value = model.master.create_branch;
                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[co_t_order_main表]新增 SQL语句：" + strSql.ToString());


                // The detail loop both queues the child inserts and builds the running total that
                // is checked after the loop.
                foreach (co_t_order_child model_Child in model.detail)
                {
                    bi_t_item_infoResult itemModel = new BizGoods().GetInfo(model_Child.item_no);
                    if (itemModel == null || itemModel.item_subno == null)
                    {
                        result.errMsg = "采购订货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + model_Child.item_no + " 不存在!";
                        return result;
                    }
                    // ToDecimalEx turns each sub_amount into a decimal before adding it. For
                    // example, lines of 10.50 and 4.50 give a running total of 15.00.
                    _sumAmount += UtilityHandler.ToDecimalEx(model_Child.sub_amount);
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO co_t_order_child(sheet_no,item_no,unit_no,unit_factor, source_price,in_price,");
                    strSql.Append("order_qnty,sub_amount,real_qty,tax_rate,other1,num1,num2,num3,barcode,sheet_sort,discount,real_nprice,sub_namt");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    strSql.Append("@order_qnty,@sub_amount,0,0,@other1,0,0,0,@barcode,@sheet_sort,@discount,@real_nprice,@sub_namt)");
                    parameters = new SqlParameter[]{
                        	new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
				new SqlParameter("@item_no",SqlDbType.VarChar,13),
				new SqlParameter("@unit_no",SqlDbType.VarChar,10),
				new SqlParameter("@unit_factor",SqlDbType.Decimal,14),
				new SqlParameter("@source_price",SqlDbType.Decimal,14),
				new SqlParameter("@in_price",SqlDbType.Decimal,14),
				new SqlParameter("@order_qnty",SqlDbType.Decimal,14),
				new SqlParameter("@sub_amount",SqlDbType.Decimal,14),
				new SqlParameter("@other1",SqlDbType.VarChar,60),
				new SqlParameter("@barcode",SqlDbType.VarChar,25),
				new SqlParameter("@sheet_sort",SqlDbType.Int),
				new SqlParameter("@discount",SqlDbType.Decimal,14),
				new SqlParameter("@real_nprice",SqlDbType.Decimal,24),
				new SqlParameter("@sub_namt",SqlDbType.Decimal,24)
                                                         
                                                     };

                    parameters[0].Value = model_Child.sheet_no;
                    // Unlike the plan upload, item_no and barcode are taken from the goods lookup,
                    // not from the uploaded line. The row therefore stores the catalogue's values.
                    parameters[1].Value = itemModel.item_no;
                    parameters[2].Value = model_Child.unit_no;
                    parameters[3].Value = model_Child.unit_factor;
                    parameters[4].Value = model_Child.source_price;
                    parameters[5].Value = model_Child.in_price;
                    parameters[6].Value = model_Child.order_qnty;
                    parameters[7].Value = model_Child.sub_amount;
                    parameters[8].Value = model_Child.other1;
                    parameters[9].Value = itemModel.barcode;
                    parameters[10].Value = model_Child.sheet_sort;
                    parameters[11].Value = model_Child.discount;
                    parameters[12].Value = model_Child.real_nprice;
                    parameters[13].Value = model_Child.sub_namt;




                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                // The comparison is exact decimal equality, so 15.00 equals a header total of 15.
                // A header total of 15.01 fails, and the message shows both numbers. An empty
                // detail list passes only when total_amount is 0. A mismatch returns before
                // execution, which throws away every queued command in the batch.
                if (_sumAmount != model.master.total_amount)

                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + _sumAmount + "," + model.master.total_amount + "";
                    return result;
                }
            }


            // As in the plan upload, success means the single batch call returned a positive
            // count. Approval is attempted only after that.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // Each flagged order is approved with CheckOrderByAll. The first failure stops the
                // loop and is returned in approveErr, with bResult still true.
                foreach (poHXUpdata dWater in models)
                {
                    if (dWater.is_approve == "1")
                    {
                        Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                        SaveReturnResult jobModel = qtup.CheckOrderByAll("PO", dWater.master.sheet_no, "co_t_order_main", "approve_flag", dWater.master.oper_id, dWater.master.cm_branch, dWater.master.computer_name, "采购订货单", (dWater.master.appr_text ));
                        if (!jobModel.boolReturn)
                        {
                            result.approveErr = jobModel.errmessage;
                            return result;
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
        /// Uploads goods-receipt sheets into ic_t_inout_store_master and ic_t_inout_store_detail.
        /// It uses the same pattern and the same total_amount check as the order upload. Approval
        /// uses sheet type "PI".
        /// </summary>
        public override Model.Result PiAdd(List<piHXUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (piHXUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                result = this.qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;
                decimal _sumAmount = 0;//统计这张单据里面的 总计金额  根据每个明细的小记金额进行相加的
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ic_t_inout_store_master(");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,");
                strSql.Append("other2,display_flag,coin_no,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,approveed_id,create_branch,local_date,sale_no ");
                strSql.Append(")VALUES(");
                // Fixed values for a receipt: trans_no 'A', db_no '+', pay_way empty, approve_flag
                // '0', display_flag '1', tax_amount 0, discount 1, approve_man '0', approveed_id
                // '0'. The uploaded other1 is stored in the other2 column.
                strSql.Append("@sheet_no,@voucher_no,'A','+',@branch_no,@supcust_no,'',@inout_amount,@total_amount,'0',@oper_id,@deal_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',@coin_no,0,1,'0',0,0,0,'',@jh,'0',@create_branch,@local_date,@sale_no)");
                parameters = new SqlParameter[]{
                        	new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
				new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
				new SqlParameter("@branch_no",SqlDbType.VarChar,6),
				new SqlParameter("@supcust_no",SqlDbType.VarChar,8),
				new SqlParameter("@inout_amount",SqlDbType.Decimal,14),
				new SqlParameter("@total_amount",SqlDbType.Decimal,14),
				new SqlParameter("@oper_id",SqlDbType.VarChar,4),
				new SqlParameter("@deal_man",SqlDbType.VarChar,4),
				new SqlParameter("@oper_date",SqlDbType.DateTime),
				new SqlParameter("@pay_date",SqlDbType.DateTime),
				new SqlParameter("@other1",SqlDbType.VarChar,60),
				new SqlParameter("@coin_no",SqlDbType.VarChar,3),
				new SqlParameter("@jh",SqlDbType.VarChar,40),
				new SqlParameter("@create_branch",SqlDbType.VarChar,6),
				new SqlParameter("@local_date",SqlDbType.DateTime),
				new SqlParameter("@sale_no",SqlDbType.VarChar,1)
                                                     };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.voucher_no;
                parameters[2].Value = model.master.branch_no;
                parameters[3].Value = model.master.supcust_no;
                parameters[4].Value = model.master.inout_amount;
                parameters[5].Value = model.master.total_amount;
                parameters[6].Value = model.master.oper_id;
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.pay_date;
                parameters[10].Value = model.master.other1;
                parameters[11].Value = model.master.coin_no;
                parameters[12].Value = model.master.jh;
                // create_branch is filled from the master's branch_jg, not from a create_branch
                // field.
                parameters[13].Value = model.master.branch_jg;
                // local_date receives the same value as oper_date.
                parameters[14].Value = model.master.oper_date;
                parameters[15].Value = model.master.sale_no;
                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",voucher_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());


                foreach (ic_t_inout_store_detail model_Child in model.detail)
                {

                    // Same item check as the other uploads: an unknown item, or one without
                    // item_subno, rejects the whole batch.
                    bi_t_item_infoResult itemModel = new BizGoods().GetInfo(model_Child.item_no);
                    if (itemModel == null || itemModel.item_subno == null)
                    {
                        result.errMsg = "入库验收单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + model_Child.item_no + " 不存在!";
                        return result;
                    }
                    _sumAmount += UtilityHandler.ToDecimalEx(model_Child.sub_amount);
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,tax,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,real_nprice,sub_namt,approve_date,valid_date");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@orgi_price,@valid_price,");
                    strSql.Append("@cost_price,@in_qty,@sub_amount,0,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,@discount,@voucher_no,");
                    strSql.Append("@voucher_sheet_sort,@order_freeqty,@real_nprice,@sub_namt,@approve_date,@valid_date)");

                    parameters = new SqlParameter[]{
                        	new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
				new SqlParameter("@item_no",SqlDbType.VarChar,13),
				new SqlParameter("@unit_no",SqlDbType.VarChar,10),
				new SqlParameter("@unit_factor",SqlDbType.Decimal,14),
				new SqlParameter("@source_price",SqlDbType.Decimal,14),
				new SqlParameter("@orgi_price",SqlDbType.Decimal,14),
				new SqlParameter("@valid_price",SqlDbType.Decimal,14),
				new SqlParameter("@cost_price",SqlDbType.Decimal,14),
				new SqlParameter("@in_qty",SqlDbType.Decimal,14),
				new SqlParameter("@sub_amount",SqlDbType.Decimal,14),
				new SqlParameter("@other1",SqlDbType.VarChar,60),
				new SqlParameter("@barcode",SqlDbType.VarChar,25),
				new SqlParameter("@sheet_sort",SqlDbType.Int),
				new SqlParameter("@ret_qnty",SqlDbType.Decimal,14),
				new SqlParameter("@discount",SqlDbType.Decimal,14),
				new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
				new SqlParameter("@voucher_sheet_sort",SqlDbType.Int),
				new SqlParameter("@order_freeqty",SqlDbType.Decimal,14),
				new SqlParameter("@real_nprice",SqlDbType.Decimal,24),
				new SqlParameter("@sub_namt",SqlDbType.Decimal,24),
				new SqlParameter("@approve_date",SqlDbType.DateTime),
                                                          new SqlParameter("@valid_date",SqlDbType.DateTime)
                                                     };

                    parameters[0].Value = model_Child.sheet_no;
                    parameters[1].Value = itemModel.item_no;
                    parameters[2].Value = model_Child.unit_no;
                    parameters[3].Value = model_Child.unit_factor;
                    parameters[4].Value = model_Child.source_price;
                    parameters[5].Value = model_Child.orgi_price;
                    parameters[6].Value = model_Child.valid_price;
                    parameters[7].Value = model_Child.cost_price;
                    parameters[8].Value = model_Child.in_qty;
                    parameters[9].Value = model_Child.sub_amount;
                    parameters[10].Value = model_Child.other1;
                    parameters[11].Value = itemModel.barcode;
                    parameters[12].Value = model_Child.sheet_sort;
                    parameters[13].Value = model_Child.ret_qnty;
                    parameters[14].Value = model_Child.discount;
                    parameters[15].Value = model_Child.voucher_no;
                    parameters[16].Value = model_Child.voucher_sheet_sort;
                    parameters[17].Value = model_Child.order_freeqty;
                    parameters[18].Value = model_Child.real_nprice;
                    parameters[19].Value = model_Child.sub_namt;
                    // Every detail row takes approve_date from the master. All lines of one sheet
                    // therefore share one value.
                    parameters[20].Value = model.master.approve_date;
                    parameters[21].Value = model_Child.valid_date;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                // Same exact check of the detail sum against total_amount. For example, three
                // lines of 2.00 must match a header total of 6.
                if (_sumAmount != model.master.total_amount)

                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + _sumAmount + "," + model.master.total_amount + "";
                    return result;
                }
            }

            // A single batch call writes all receipts. A non-positive result reports "上传失败！" and
            // no receipt is approved.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (piHXUpdata dWater in models)
                {
                    if (dWater.is_approve == "1")
                    {
                        Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                        // Receipts are approved through CheckOrderByAll with type "PI" against
                        // ic_t_inout_store_master. The first failure returns in approveErr.
                        SaveReturnResult jobModel = qtup.CheckOrderByAll("PI", dWater.master.sheet_no, "ic_t_inout_store_master", "approve_flag", dWater.master.oper_id, dWater.master.cm_branch, dWater.master.computer_name, "采购入库验收单", (dWater.master.appr_text ));
                        if (!jobModel.boolReturn)
                        {
                            result.approveErr = jobModel.errmessage;
                            return result;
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
        /// Uploads purchase returns into the same in/out store tables used for receipts. It marks
        /// them with trans_no 'F' and fills extra appoint_* columns on each detail. The
        /// total_amount check and the approval flow are the same as for receipts, with sheet type
        /// "RO".
        /// </summary>
        public override Model.Result RoAdd(List<roHXUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (roHXUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Returns share ic_t_inout_store_master with receipts, so the sheet-number check
                // runs against that same table.
                result = this.qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;
                decimal _sumAmount = 0;//统计这张单据里面的 总计金额  根据每个明细的小记金额进行相加的
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ic_t_inout_store_master(");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other2,display_flag,coin_no,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,create_branch,sale_no ");
                strSql.Append(")VALUES(");
                // trans_no 'F' separates returns from receipts ('A') in the shared table. The
                // other fixed values match the receipt insert, except that local_date is not set.
                strSql.Append("@sheet_no,@voucher_no,'F','+',@branch_no,@supcust_no,'',@inout_amount,@total_amount,'0',@oper_id,@deal_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',@coin_no,0,1,'0',0,0,0,'',@jh,@create_branch,@sale_no)");
                parameters = new SqlParameter[]{
                            new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
				new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
				new SqlParameter("@branch_no", SqlDbType.VarChar,6),
				new SqlParameter("@supcust_no", SqlDbType.VarChar,8),
				new SqlParameter("@inout_amount", SqlDbType.Decimal,14),
				new SqlParameter("@total_amount", SqlDbType.Decimal,14),
				new SqlParameter("@oper_id", SqlDbType.VarChar,4),
				new SqlParameter("@deal_man", SqlDbType.VarChar,4),
				new SqlParameter("@oper_date", SqlDbType.DateTime),
				new SqlParameter("@pay_date", SqlDbType.DateTime),
				new SqlParameter("@other1", SqlDbType.VarChar,60),
				new SqlParameter("@coin_no", SqlDbType.VarChar,3),
				new SqlParameter("@jh", SqlDbType.VarChar,40),
				new SqlParameter("@create_branch", SqlDbType.VarChar,6),
                                                    new SqlParameter("@sale_no",SqlDbType.VarChar, 1)
                                                     };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.voucher_no;
                parameters[2].Value = model.master.branch_no;
                parameters[3].Value = model.master.supcust_no;
                parameters[4].Value = model.master.inout_amount;
                parameters[5].Value = model.master.total_amount;
                parameters[6].Value = model.master.oper_id;
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.pay_date;
                parameters[10].Value = model.master.other1;
                parameters[11].Value = model.master.coin_no;
                parameters[12].Value = model.master.jh;
                parameters[13].Value = model.master.branch_jg;
                // Unlike the receipt upload, no local_date value is sent. sale_no is the last
                // parameter here.
                parameters[14].Value = model.master.sale_no;
                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",voucher_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());


                foreach (ic_t_inout_store_detail model_Child in model.detail)
                {
                    bi_t_item_infoResult itemModel = new BizGoods().GetInfo(model_Child.item_no);
                    if (itemModel == null || itemModel.item_subno == null)
                    {
                        result.errMsg = "采购退货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + model_Child.item_no + " 不存在!";
                        return result;
                    }
                    _sumAmount += UtilityHandler.ToDecimalEx(model_Child.sub_amount);
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,tax,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,appoint_no,appoint_sort,real_nprice,sub_namt");
                    strSql.Append(",approve_date,appoint_qty,appoint_type,appoint_pact,appoint_tkey,appoint_dsort)VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@orgi_price,@valid_price,");
                    strSql.Append("@cost_price,@in_qty,@sub_amount,0,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    // order_freeqty is always stored as 0 for returns. The receipt upload takes it
                    // from the line instead.
                    strSql.Append("@discount,@voucher_no,@voucher_sheet_sort,0,@appoint_no,@appoint_sort,@real_nprice,@sub_namt");
                    strSql.Append(",@approve_date,@appoint_qty,@appoint_type,@appoint_pact,@appoint_tkey,@appoint_dsort )");

                    // SqlClient binds these parameters by name, so the array order does not have
                    // to follow the column order. The numbered Value assignments below must follow
                    // this array order, though: for example, index 23 is appoint_tkey and index 24
                    // is appoint_pact.
                    parameters = new SqlParameter[]{
                        	new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
				new SqlParameter("@item_no",SqlDbType.VarChar,13),
				new SqlParameter("@unit_no",SqlDbType.VarChar,10),
				new SqlParameter("@unit_factor",SqlDbType.Decimal,14),
				new SqlParameter("@source_price",SqlDbType.Decimal,14),
				new SqlParameter("@orgi_price",SqlDbType.Decimal,14),
				new SqlParameter("@valid_price",SqlDbType.Decimal,14),
				new SqlParameter("@cost_price",SqlDbType.Decimal,14),
				new SqlParameter("@in_qty",SqlDbType.Decimal,14),
				new SqlParameter("@sub_amount",SqlDbType.Decimal,14),
				new SqlParameter("@other1",SqlDbType.VarChar,60),
				new SqlParameter("@barcode",SqlDbType.VarChar,25),
				new SqlParameter("@sheet_sort",SqlDbType.Int),
				new SqlParameter("@ret_qnty",SqlDbType.Decimal,14),
				new SqlParameter("@discount",SqlDbType.Decimal,14),
				new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
				new SqlParameter("@voucher_sheet_sort",SqlDbType.Int),
				new SqlParameter("@appoint_no",SqlDbType.VarChar,14),
				new SqlParameter("@appoint_sort",SqlDbType.Int),
				new SqlParameter("@real_nprice",SqlDbType.Decimal,24),
				new SqlParameter("@sub_namt",SqlDbType.Decimal,24),
				new SqlParameter("@approve_date",SqlDbType.DateTime),
				new SqlParameter("@appoint_qty",SqlDbType.Decimal,24),
				new SqlParameter("@appoint_tkey",SqlDbType.Int),
				new SqlParameter("@appoint_pact",SqlDbType.VarChar,8),
				new SqlParameter("@valid_date",SqlDbType.DateTime),
                                                          new SqlParameter("@appoint_type",SqlDbType.VarChar,50),
                                                     new SqlParameter("@appoint_dsort",SqlDbType.Int)
                                                     };

                    parameters[0].Value = model_Child.sheet_no;
                    parameters[1].Value = itemModel.item_no;
                    parameters[2].Value = model_Child.unit_no;
                    parameters[3].Value = model_Child.unit_factor;
                    parameters[4].Value = model_Child.source_price;
                    parameters[5].Value = model_Child.orgi_price;
                    parameters[6].Value = model_Child.valid_price;
                    parameters[7].Value = model_Child.cost_price;
                    parameters[8].Value = model_Child.in_qty;
                    parameters[9].Value = model_Child.sub_amount;
                    parameters[10].Value = model_Child.other1;
                    parameters[11].Value = itemModel.barcode;
                    parameters[12].Value = model_Child.sheet_sort;
                    parameters[13].Value = model_Child.ret_qnty;
                    parameters[14].Value = model_Child.discount;
                    parameters[15].Value = model_Child.voucher_no;
                    parameters[16].Value = model_Child.voucher_sheet_sort;
                    // appoint_no and appoint_sort get the line's voucher_no and
                    // voucher_sheet_sort. These repeat the values already sent for the voucher
                    // columns.
                    parameters[17].Value = model_Child.voucher_no;
                    parameters[18].Value = model_Child.voucher_sheet_sort;
                    parameters[19].Value = model_Child.real_nprice;
                    parameters[20].Value = model_Child.sub_namt;
                    parameters[21].Value = model.master.approve_date;
                    parameters[22].Value = model_Child.appoint_qty;
                    parameters[23].Value = model_Child.appoint_tkey;
                    // appoint_pact gets the master's supcust_no, so every line of a return carries
                    // the header's supplier number.
                    parameters[24].Value = model.master.supcust_no;
                    parameters[25].Value = model_Child.valid_date;
                    parameters[26].Value = model_Child.appoint_type;
                    // appoint_dsort also gets voucher_sheet_sort, the same value used for
                    // voucher_sheet_sort and appoint_sort.
                    parameters[27].Value = model_Child.voucher_sheet_sort;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                }
                // The detail sum must equal total_amount exactly. A mismatch rejects the whole
                // batch before anything is written.
                if (_sumAmount != model.master.total_amount)

                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + _sumAmount + "," + model.master.total_amount + "";

                    return result;
                }
            }

            // The return rows are written only here, in one batch call whose result must convert
            // to a positive integer.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (roHXUpdata dWater in models)
                {
                    if (dWater.is_approve == "1")
                    {
                        SaveReturnResult jobModel = new SaveReturnResult();
                        Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                        // Returns are approved through CheckOrderByAll with type "RO". The first
                        // failure stops the loop and is reported in approveErr, while the upload
                        // itself still counts as successful.
                        jobModel = qtup.CheckOrderByAll("RO", dWater.master.sheet_no, "ic_t_inout_store_master", "approve_flag", dWater.master.oper_id, dWater.master.cm_branch, dWater.master.computer_name, "采购退货单", (dWater.master.appr_text ));
                        if (!jobModel.boolReturn)
                        {
                            result.approveErr = jobModel.errmessage;
                            return result;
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
    }
}
