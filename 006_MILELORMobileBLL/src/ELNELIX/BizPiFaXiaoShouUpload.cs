/*
 * Turns batches of uploaded wholesale documents (orders, sales, customer returns, pick lists and
 * customer no-sale item lists) into SQL commands, hands each batch to DbHelperSQL in one list, and
 * then optionally approves the new sheets. Each upload method first walks every model and checks
 * softid, the sheet number through ChkIsSheetNo (not done for no-sale lists) and every item
 * through BizGoods.GetInfo. Orders, sales and returns also check that line amounts add up to the
 * header amount. Any failure returns before the list is executed. After a successful write, models
 * with is_approve "1" are approved either by the local ApproveXx checks or, when the
 * pr_sheet_appr_pb procedure exists, by CheckOrderByAll, and approval problems go into approveErr
 * while bResult stays true. SoQuickSet stands apart and runs one settlement procedure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.Utility;
using System.Data.SqlClient;
using System.Data;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;


namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 仓库配送移动版
    /// </summary>
    public class BizPiFaXiaoShouUpload : IPiFaXiaoShouUpload
    {
        /// <summary>
        /// Used here only for UpPic, the signature picture upload after approval; being an instance
        /// field, it is shared by every call made on the same object.
        /// </summary>
        private BizPosOrderInfo lsup = new BizPosOrderInfo();
        /// <summary>
        /// Shared helper for the sheet-number check (ChkIsSheetNo) and both approval routes
        /// (CheckOrderByAll and CheckAllOrder). PfAdd builds its own instance for the sheet check
        /// but still approves through this one.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// 将值转为可安全放入 SQL 字符串字面量的文本
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            // Doubles every single quote so the text can sit between quotes in a SQL literal, e.g.
            // O'Neil becomes O''Neil. The approval checks, SoQuickSet and PfCustNotSaleAdd need it
            // because GetCount and ExecuteSqlTranUnCommit receive plain condition or exec text
            // here rather than SqlParameter objects.
            return Convert.ToString(value).Replace("'", "''");
        }

        #region 批发生成 2015-07-22 v4.2.0.7
        /// <summary>
        /// 批发生成
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Model.Result SsAdd(List<Model.ssUpdata> models)
        {
            // Orders are validated and queued model by model into cmdList. Nothing reaches the
            // database until the single ExecuteSqlTranByUp call after the loop, so any early
            // return below also drops the commands already queued for earlier models in the same
            // batch.
            Model.Result result = new Model.Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();

            // The order_valid_day setting is read once per call, before the loop, so every model
            // in the batch uses the same number of days.
            int intOrderValidDay = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("SELECT sys_var_value FROM sys_t_system Where sys_var_id= 'order_valid_day'"));
            // A setting that converts to 0 falls back to 14 days.
            if (intOrderValidDay == 0)
            {
                // Example: with 14 days, an order whose oper_date is the 1st of a month at 09:30
                // gets a valid_date on the 15th at 09:30.
                intOrderValidDay = 14;
            }

            foreach (Model.ssUpdata model in models)
            {
                // Only a non-null master whose softid equals -5 is accepted. The first model
                // failing this ends the call, and no model of the batch is written.
                if (model.master == null || model.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // 检查单据是否存在
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[co_t_order_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // oper_date is passed as yyyy-MM-dd HH:mm:ss text when present and as an empty
                // string when not. A false result from ChkIsSheetNo is returned to the caller as
                // it is, with its own errMsg.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "co_t_order_main", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }

                // The result object now comes from ChkIsSheetNo and has bResult true. It is reset
                // so that any later early return for this model, such as a missing item or an
                // amount mismatch, still reports failure.
                result.bResult = false;
                Decimal totalAmtDetail = 0;//主单总金额，各行sub_amt之和，用于检查原单与明细是否相等

                //变量申明 2012-07-05 修复各行全条码相同的商品，只显示最后一行的问题
                string branchNo = model.master.branch_no;
                strSql = new StringBuilder();
                // The header insert fixes several columns as literals: p_sheet_no empty,
                // paid_amount 0, trans_no 'S', order_status '0', sale_way 'A', approve_man '0',
                // num1 to num3 0 and discount 1. Only the @ placeholders take values from the
                // upload.
                strSql.Append("INSERT INTO co_t_order_main (p_sheet_no,sheet_no,sup_no,order_man,oper_id,valid_date,");
                strSql.Append("oper_date,total_amount,paid_amount,trans_no,order_status,coin_code,branch_no,sale_way,");
                strSql.Append("approve_man,num1,num2,num3,discount,approve_flag,memo,create_branch,send_addr,send_date");
                strSql.Append(")VALUES(");
                strSql.Append(" '',@sheet_no,@sup_no,@order_man,@oper_id,@valid_date,@oper_date,@total_amount,");
                strSql.Append("0,'S','0',@coin_code,@branch_no,'A','0',0,0,0,1,@approve_flag,@memo,@create_branch,@send_addr,@send_date)");

                // The array positions are matched by index in the assignments below, so inserting
                // a parameter in the middle means renumbering every later index.
                parameters = new SqlParameter[]{
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                    new SqlParameter("@sup_no",SqlDbType.VarChar,8),
                    new SqlParameter("@order_man",SqlDbType.VarChar,4),
                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                    new SqlParameter("@valid_date",SqlDbType.DateTime),
                    new SqlParameter("@oper_date",SqlDbType.DateTime),
                    new SqlParameter("@total_amount",SqlDbType.Decimal,14),
                    new SqlParameter("@coin_code",SqlDbType.VarChar,3),                    
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                    new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                    new SqlParameter("@memo",SqlDbType.VarChar,60),
                    new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                    new SqlParameter("@send_addr",SqlDbType.VarChar,254),
                    new SqlParameter("@send_date",SqlDbType.DateTime)};

                parameters[0].Value = model.master.sheet_no;
                // The customer number is stored in the sup_no column and deal_man in order_man;
                // the column names do not match the upload field names.
                parameters[1].Value = model.master.cust_no;
                parameters[2].Value = model.master.deal_man;
                parameters[3].Value = model.master.oper_id;
                if (model.master.oper_date == null)//修改生产后，请求地址接收到生产日期为Nullable`1[System.DateTime]，导致转换错误
                {
                    // Without an oper_date, valid_date comes from the first detail line. This
                    // needs at least one detail line, or indexing detail[0] throws before any
                    // check runs.
                    parameters[4].Value = model.detail[0].valid_date;
                }
                else
                {
                    parameters[4].Value = Convert.ToDateTime(model.master.oper_date).AddDays(intOrderValidDay);//配货时间未选择指定时间时，配货时间为单据生成时间后 intOrderValidDay 天
                }
                parameters[5].Value = model.master.oper_date;
                parameters[6].Value = model.master.sheet_amt;
                parameters[7].Value = "RMB";
                parameters[8].Value = branchNo;
                // approve_flag is written as "0" for every order. Approval, if asked for, happens
                // only after the whole batch has been written.
                parameters[9].Value = "0";
                parameters[10].Value = model.master.m_memo;
                // create_branch is the first two characters of branch_no: "010203" gives "01",
                // while "5" stays "5". A null branch_no throws on Length.
                parameters[11].Value = branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo;
                parameters[12].Value = model.master.send_addr;
                parameters[13].Value = model.master.send_date;

                // Each CommandInfo must own its array. That is why strSql and parameters are
                // rebuilt for every statement; reusing one array across rows would leave every
                // queued command holding the last row's values when the list finally runs.
                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[co_t_order_main表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());

                //明细 移到此处，不能校验的单据不能上传
                foreach (Model.ss_detail detail in model.detail)
                {
                    //2012-07-04 TASKS17613（超市POS-V4.0.6.2 要求 检查{商品ID}是否合法）商品ID传递给服务端原本应该是商品代码 PsCode ，{目前采用的是商品ID}
                    Model.bi_t_item_infoResult item = new BizGoods().GetInfo(detail.item_id);
                    // The item is looked up by the uploaded item_id. A missing item, or one
                    // without item_no, rejects the whole batch. The item_no and barcode written
                    // below come from this lookup, not from the upload.
                    if (item == null ||
                        item.item_no == null)
                    {
                        result.errMsg = "批发订货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    // Each sub_amt is converted with ToDecimalEx before it is added. The sum is
                    // compared with sheet_amt only after all of this model's lines are queued.
                    totalAmtDetail += UtilityHandler.ToDecimalEx(detail.sub_amt);
                    //变量申明 2012-07-05 修复各行全条码相同的商品，只显示最后一行的问题
                    strSql = new StringBuilder();
                    // The only literal values in the detail insert are num1 to num3, which are 0;
                    // every other column is a parameter.
                    strSql.Append("INSERT INTO co_t_order_child (sheet_no,item_no,unit_no,unit_factor,source_price,in_price,");
                    strSql.Append("order_qnty,sub_amount,real_qty,other1,num1,num2,num3,barcode,sheet_sort,");
                    strSql.Append("discount,real_nprice,sub_namt,valid_date,approve_date,color_no,cm_no,gf_id,tax_amt,tax_rate");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,@order_qnty,");
                    strSql.Append("@sub_amount,@real_qty,@other1,0,0,0,@barcode,@sheet_sort,@discount,");
                    strSql.Append("@real_nprice,@sub_namt,@valid_date,@approve_date,@color_no,@cm_no,@gf_id,@tax_amt,@tax_rate)");

                    parameters = new SqlParameter[]{
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                    new SqlParameter("@item_no",SqlDbType.VarChar,13),
                    new SqlParameter("@unit_no",SqlDbType.VarChar,10),
                    new SqlParameter("@unit_factor",SqlDbType.Decimal,14),
                    new SqlParameter("@source_price",SqlDbType.Decimal,14),
                    new SqlParameter("@in_price",SqlDbType.Decimal,14),
                    new SqlParameter("@order_qnty",SqlDbType.Decimal,14),
                    new SqlParameter("@sub_amount",SqlDbType.Decimal,14),
                    new SqlParameter("@real_qty",SqlDbType.Decimal,14),
                    new SqlParameter("@other1",SqlDbType.VarChar,60),
                    new SqlParameter("@barcode",SqlDbType.VarChar,25),
                    new SqlParameter("@sheet_sort",SqlDbType.Int),
                    new SqlParameter("@discount",SqlDbType.Decimal,14),
                    new SqlParameter("@real_nprice",SqlDbType.Decimal,24),
                    new SqlParameter("@sub_namt",SqlDbType.Decimal,24),
                    new SqlParameter("@valid_date",SqlDbType.DateTime),
                    new SqlParameter("@approve_date",SqlDbType.DateTime),
                    new SqlParameter("@color_no",SqlDbType.VarChar,6),
                    new SqlParameter("@cm_no",SqlDbType.VarChar,6),
                    new SqlParameter("@gf_id",SqlDbType.Decimal,14),
                    new SqlParameter("@tax_amt",SqlDbType.Decimal,24),
                    new SqlParameter("@tax_rate",SqlDbType.Decimal,8)
                    };

                    // sheet_no comes from the detail line, not from the master, so each line has
                    // to carry its header's number itself.
                    parameters[0].Value = detail.sheet_no;
                    parameters[1].Value = item.item_no;
                    parameters[2].Value = detail.unit_no;
                    // Mapping from upload fields to columns: max_pack goes to unit_factor, org_prc
                    // to source_price, real_prc to in_price, sub_qty to order_qnty and so_qty to
                    // real_qty.
                    parameters[3].Value = detail.max_pack;
                    parameters[4].Value = detail.org_prc;
                    parameters[5].Value = detail.real_prc;
                    parameters[6].Value = detail.sub_qty;
                    parameters[7].Value = detail.sub_amt;
                    parameters[8].Value = detail.so_qty;
                    parameters[9].Value = detail.m_memo;
                    parameters[10].Value = item.barcode;     //2012-05-21 sub_barcode无法传条码，所以还是使用关联出来的条码
                    parameters[11].Value = detail.sheet_sort;
                    parameters[12].Value = detail.zk_rate;   //2012-06-01 TASK17079 字段缺失
                    parameters[13].Value = detail.real_nprice;
                    parameters[14].Value = detail.sub_namt;
                    parameters[15].Value = detail.valid_date;//2012-07-17 明细 修复 PRIMARY KEY 不能为 null
                    // Every line takes approve_date from the master, whatever the line itself
                    // carries.
                    parameters[16].Value = model.master.approve_date;
                    parameters[17].Value = detail.color_no;
                    parameters[18].Value = detail.cm_no;
                    // gf_id is written as 0 for every order line.
                    parameters[19].Value = 0;
                    parameters[20].Value = detail.tax_amt;
                    parameters[21].Value = detail.tax_rate;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }

                //检查原单上传金额与明细金额是否相等
                if (totalAmtDetail != model.master.sheet_amt)
                {
                    // The decimal comparison is exact and ignores trailing zeros. Lines of 10.50
                    // and 4.50 sum to 15.00, which equals a sheet_amt of 15, while a sum of 15.01
                    // does not. A mismatch rejects the batch even though this model's commands are
                    // already in cmdList, because that list is never executed.
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + totalAmtDetail + "," + model.master.sheet_amt;
                    return result;
                }

            }
            // The helper's return value is converted with ToIntEx, and only a positive number
            // counts as success. An empty models list queues nothing, so the outcome then rests on
            // what the helper returns for an empty list.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                // From here on bResult stays true whatever approval does. Approval and picture
                // problems are reported only through approveErr, so callers must read both fields.
                result.bResult = true;
                //是否自动审核
                foreach (Model.ssUpdata item in models)
                {
                    // Approval runs per model only after the whole batch has been written, so a
                    // sheet is approved only once its rows exist. Unlike sales, returns and pick
                    // lists, orders skip the GetCheckRecord gate.
                    if (item.is_approve == "1")
                    {
                        Model.SaveReturnResult returnRe = new Model.SaveReturnResult();
                        // Looking for pr_sheet_appr_pb in sysobjects picks the route. Without that
                        // procedure the local ApproveSs checks run; with it, CheckOrderByAll runs.
                        // The lookup is repeated for every model that asks for approval.
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            returnRe = ApproveSs(item.master.branch_no, item.master.sheet_no,
                                        item.master.oper_id, item.master.cm_branch);
                            // On the local route a failure is only recorded, and the loop moves on
                            // to the next model.
                            if (!returnRe.boolReturn)
                            {
                                result.approveErr = returnRe.errmessage;
                            }
                        }
                        else
                        {
                            //2013-12-04 new:通用校验 
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            returnRe = qtup.CheckOrderByAll("SS", item.master.sheet_no,
                                "co_t_order_main", "approve_flag",
                                item.master.oper_id, item.master.cm_branch,
                                item.master.computer_name, "批发订货单", item.master.appr_text);
                            // On the procedure route a failure returns at once. Later models in
                            // the batch are then neither approved nor given their signature
                            // upload, though their rows are already written.
                            if (!returnRe.boolReturn)
                            {
                                result.approveErr = returnRe.errmessage;
                                return result;
                            }
                        }
                        // A signature is uploaded only when it has a non-blank picture. UpPic
                        // receives message and message2 from the approval result, so it must run
                        // after approval. It also runs when a local approval failed, using
                        // whatever that result holds.
                        if (item.signature != null && !string.IsNullOrWhiteSpace(item.signature.picture))
                        {

                            // A failed picture upload is added to approveErr and leaves the upload
                            // result as it is.
                            Model.Result picRes = lsup.UpPic(item.signature, returnRe.message, returnRe.message2);
                            if (picRes != null && !picRes.bResult)
                            {
                                // Example: an approveErr of "A" plus a picture error "B" becomes
                                // "A;B"; with no earlier error it is just "B".
                                result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }

                    }
                }
            }
            else
            {
                // A non-positive count leaves bResult false, as it was set at the start, and no
                // approval is tried.
                result.errMsg = "上传失败！";
            }
            return result;
        }
        #endregion

        #region 批发生成审核 2015-07-22 v4.2.0.7
        /// <summary>
        /// 批发生成审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <param name="cmBranch">审核分公司ID</param>
        /// <returns></returns>
        public Model.SaveReturnResult ApproveSs(string branchNo,
                        string sheetNo, string operId, string cmBranch)
        {
            // The result starts as a failure with a generic message. Each check below replaces the
            // message and returns, and only CheckAllOrder can turn the result into a success.
            Model.SaveReturnResult judgeResult = new Model.SaveReturnResult();
            judgeResult.boolReturn = false;
            judgeResult.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核批发订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The three counts run in order: the sheet exists in co_t_order_main, it is not
                // yet approved, and it has at least one detail line with a positive order_qnty.
                // The sheet number is placed into the condition text after EscapeSqlText.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'",
                    EscapeSqlText(sheetNo))) <= 0)
                {
                    judgeResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return judgeResult;
                }
                // IsNull(approve_flag,'') != '1' treats a NULL flag and any value other than '1'
                // as unapproved, so the count is zero only when the sheet's flag is '1'.
                if (DbHelperSQL.GetCount("co_t_order_main",
                    string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSqlText(sheetNo))) <= 0)
                {
                    judgeResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return judgeResult;
                }
                // Lines whose order_qnty is NULL or 0 are not counted, so a sheet with only zero
                // quantities fails here.
                if (DbHelperSQL.GetCount("co_t_order_child", string.Format(" sheet_no ='{0}' And IsNull(order_qnty,0) > 0 ",
                    EscapeSqlText(sheetNo))) <= 0)
                {
                    judgeResult.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return judgeResult;
                }

                // CheckAllOrder's result replaces judgeResult as a whole, including boolReturn and
                // errmessage. "SS" is the same sheet code that SsAdd passes to CheckOrderByAll.
                judgeResult = qtup.CheckAllOrder("SS", sheetNo, "co_t_order_main",
                        cmBranch, operId, "批发订货单", null);
            }
            catch (Exception ix)
            {
                // Any exception, whether from the counts or from CheckAllOrder, is logged and its
                // message returned. boolReturn stays false because the assignment from
                // CheckAllOrder never completed.
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ix);
                judgeResult.errmessage = ix.Message;
            }
            return judgeResult;
        }
        #endregion

        /// <summary>
        /// 批发销售上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Model.Result SoAdd(List<Model.soUpdata> models)
        {
            // Follows the same validate, queue, execute and approve flow as SsAdd, writing to
            // sm_t_salesheet and sm_t_salesheet_detail. The differences are the pay-date reset,
            // the amount columns and the GetCheckRecord gate before approval.
            Model.Result result = new Model.Result();
            #region
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (Model.soUpdata model in models)
            {
                if (model.master == null || model.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                //检查单据是否存在
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // oper_date is converted here without a HasValue check, and the cast for the pay
                // date below needs it too, so sales uploads are expected to carry oper_date.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "sm_t_salesheet", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)//单据存在
                {
                    return result;
                }

                // Reset after ChkIsSheetNo for the same reason as in SsAdd, so that later early
                // returns report failure.
                result.bResult = false;

                #region 重置付款日期
                string strPayDataRule = string.Empty;
                string strPayDayPart1 = string.Empty;
                string strPayDayPart2 = string.Empty;
                // The customer's payment terms are read for cust_no with the type "C". The rule
                // text and two day values come back through the out parameters, and they are used
                // only when resultTemp.bResult is true.
                Model.Result resultTemp = new BizCaiGouUpload().GetSupCustInfo(model.master.cust_no, "C", out strPayDataRule, out strPayDayPart1, out strPayDayPart2);
                //2012-06-08 修改付款日期，若给的日期不符合客户付款参数，则 pay_date=oper_date+参数规定的最小周期
                if (resultTemp.bResult)
                {
                    // When the terms are found, the uploaded pay_date is replaced on the caller's
                    // model object by SupCustDateRule computed from oper_date. When they are not
                    // found, the uploaded pay_date is written as sent.
                    DateTime dtPayDate = DateTime.Now;
                    dtPayDate = (DateTime)model.master.oper_date;
                    Log.WriteDebug(this.GetType(), "付款日期1：" + model.master.pay_date);
                    // The two day parts come back as text and are converted with ToIntEx before
                    // being handed to the rule along with oper_date.
                    model.master.pay_date = new BizRule().SupCustDateRule(strPayDataRule, UtilityHandler.ToIntEx(strPayDayPart1), UtilityHandler.ToIntEx(strPayDayPart2), dtPayDate);
                    Log.WriteDebug(this.GetType(), "付款日期2：" + model.master.pay_date);
                }
                #endregion

                Decimal totalAmtDetail = 0;//主单总金额，各行sub_amt之和，用于检查原单与明细是否相等
                //变量申明 2012-07-05 修复各行全条码相同的商品，只显示最后一行的问题
                string branchNo = model.master.branch_no;
                strSql = new StringBuilder();
                // Literal header values: pay_way 'A', discount 1, paid_amount 0, approve_man '0'
                // and num1 to num3 0.
                strSql.Append("INSERT INTO sm_t_salesheet(sheet_no,voucher_no,branch_no,cust_no,pay_way,");
                strSql.Append("real_amount,total_amount,approve_flag,oper_id,sale_man, oper_date, pay_date,");
                strSql.Append("coin_no,discount,paid_amount,approve_man,num1,num2,num3,other1,create_branch,jh,local_date,ystype_no,send_addr)");//2014-05-20 add jh
                strSql.Append("VALUES (");
                strSql.Append("@sheet_no,@voucher_no,@branch_no,@cust_no,'A',");
                strSql.Append("@real_amount,@total_amount,@approve_flag,@oper_id,@sale_man,@oper_date,@pay_date,");
                strSql.Append("@coin_no,1,0,'0',0,0,0,@other1,@create_branch,@jh,@local_date,@ystype_no,@send_addr )");

                parameters = new SqlParameter[]{
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                    new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                    new SqlParameter("@cust_no",SqlDbType.VarChar,8),
                    new SqlParameter("@real_amount",SqlDbType.Decimal,9),
                    new SqlParameter("@total_amount",SqlDbType.Decimal,9),
                    new SqlParameter("@approve_flag",SqlDbType.VarChar,1),                    
                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),        
                    new SqlParameter("@sale_man",SqlDbType.VarChar,4),
                    new SqlParameter("@oper_date",SqlDbType.DateTime),
                    new SqlParameter("@pay_date",SqlDbType.DateTime),
                    new SqlParameter("@coin_no",SqlDbType.VarChar,3),
                    new SqlParameter("@other1",SqlDbType.VarChar,60),
                    new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                    new SqlParameter("@jh",SqlDbType.VarChar,40),
                    new SqlParameter("@local_date",SqlDbType.DateTime),                   
                    new SqlParameter("@ystype_no",SqlDbType.VarChar,4),                   
                    new SqlParameter("@send_addr",SqlDbType.VarChar,254)};

                parameters[0].Value = model.master.sheet_no;
                // The uploaded order_sheet becomes the header's voucher_no.
                parameters[1].Value = model.master.order_sheet;
                parameters[2].Value = branchNo;
                parameters[3].Value = model.master.cust_no;
                // sheet_amt is written to real_amount, while total_amount is set to 0 and
                // approve_flag to "0" for every sale.
                parameters[4].Value = model.master.sheet_amt;
                parameters[5].Value = 0;
                parameters[6].Value = "0";
                parameters[7].Value = model.master.oper_id;
                parameters[8].Value = model.master.deal_man;
                parameters[9].Value = model.master.oper_date;
                parameters[10].Value = model.master.pay_date;
                parameters[11].Value = "RMB";
                parameters[12].Value = model.master.m_memo; //2012-07-01 TASK17248
                // The same two-character create_branch rule as in SsAdd, with the same failure on
                // a null branch_no.
                parameters[13].Value = branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo;
                parameters[14].Value = model.master.jh;
                parameters[15].Value = model.master.oper_date;//2015-09-21 本地单据生成时间
                parameters[16].Value = model.master.ystype_no;//2015-11-06 销售类别
                parameters[17].Value = model.master.send_addr;

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());

                //明细
                foreach (Model.so_detail detail in model.detail)
                {
                    //2012-07-04 TASKS17613（超市POS-V4.0.6.2 要求 检查{商品ID}是否合法）商品ID传递给服务端原本应该是商品代码 PsCode ，{目前采用的是商品ID}
                    Model.bi_t_item_infoResult item = new BizGoods().GetInfo(detail.item_id);
                    // This is the same item check as for orders, and a miss rejects every model in
                    // the batch. The item_no and barcode in the line come from the lookup.
                    if (item == null ||
                        item.item_no == null)
                    {
                        result.errMsg = "批发销售单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    totalAmtDetail += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    strSql = new StringBuilder();
                    //ro_qty只有拣货单，退货单用到,生成单号时订单上传服务添加
                    strSql.Append("INSERT INTO sm_t_salesheet_detail (sheet_no,item_no,unit_no,unit_factor,sale_price,real_price,cost_price,sale_qnty,");
                    strSql.Append("sale_money,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,discount,sale_flag,real_nprice,");
                    strSql.Append("sub_namt,voucher_no,valid_date,voucher_sheet_sort,gif_qty,approve_date,color_no,cm_no,gf_id,order_freeqty,tax_amt,sale_tax)");
                    strSql.Append("VALUES(@sheet_no,@item_no,@unit_no,@unit_factor,@sale_price, @real_price,@cost_price,@sale_qnty,");
                    // sale_flag is fixed to '0' and num1 to num3 to 0. All other detail columns
                    // come from parameters.
                    strSql.Append("@sale_money,@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,@discount,'0',@real_nprice,@sub_namt,");
                    strSql.Append("@voucher_no,@valid_date,@voucher_sheet_sort,@gif_qty,@approve_date,@color_no,@cm_no,@gf_id,@order_freeqty,@tax_amt,@sale_tax)");

                    parameters = new SqlParameter[]{
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                    new SqlParameter("@item_no",SqlDbType.VarChar,13),
                    new SqlParameter("@unit_no",SqlDbType.VarChar,10),
                    new SqlParameter("@unit_factor",SqlDbType.Decimal,9),
                    new SqlParameter("@sale_price",SqlDbType.Decimal,9),
                    new SqlParameter("@real_price",SqlDbType.Decimal,9),
                    new SqlParameter("@cost_price",SqlDbType.Decimal,9),
                    new SqlParameter("@sale_qnty",SqlDbType.Decimal,9),
                    new SqlParameter("@sale_money",SqlDbType.Decimal,9),
                    new SqlParameter("@other1",SqlDbType.VarChar,60),
                    new SqlParameter("@barcode",SqlDbType.VarChar,25),
                    new SqlParameter("@sheet_sort",SqlDbType.Int,4),
                    new SqlParameter("@ret_qnty",SqlDbType.Decimal,9),
                    new SqlParameter("@discount",SqlDbType.Decimal,9),
                    new SqlParameter("@real_nprice",SqlDbType.Decimal,13),
                    new SqlParameter("@sub_namt",SqlDbType.Decimal,13),
                    new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                    new SqlParameter("@valid_date",SqlDbType.DateTime),
                    new SqlParameter("@voucher_sheet_sort",SqlDbType.Int,4),
                    new SqlParameter("@gif_qty",SqlDbType.Decimal,9),
                    new SqlParameter("@approve_date",SqlDbType.DateTime),
                    new SqlParameter("@color_no",SqlDbType.VarChar,6),
                    new SqlParameter("@cm_no",SqlDbType.VarChar,6),
                    new SqlParameter("@gf_id",SqlDbType.Decimal,14),
                    new SqlParameter("@order_freeqty",SqlDbType.Decimal,14),
                    new SqlParameter("@tax_amt",SqlDbType.Decimal,24),
                    new SqlParameter("@sale_tax",SqlDbType.Decimal,8)
                    };

                    parameters[0].Value = detail.sheet_no;
                    parameters[1].Value = item.item_no;
                    parameters[2].Value = detail.unit_no;
                    parameters[3].Value = detail.max_pack;
                    parameters[4].Value = detail.org_prc;
                    parameters[5].Value = detail.real_prc;
                    // cost_prc is written to cost_price, a column the order lines do not have.
                    parameters[6].Value = detail.cost_prc;
                    parameters[7].Value = detail.sub_qty;
                    parameters[8].Value = detail.sub_amt;
                    parameters[9].Value = detail.m_memo;
                    parameters[10].Value = item.barcode;        //2012-05-21 sub_barcode无法传条码，所以还是使用关联出来的条码
                    parameters[11].Value = detail.sheet_sort;
                    parameters[12].Value = detail.ro_qty;      //2012-06-02 根据可退货数，退货数会更新主表商品自己的退货数
                    parameters[13].Value = detail.zk_rate;      //2012-06-01 TASK17079 字段缺失
                    parameters[14].Value = detail.real_nprice;
                    parameters[15].Value = detail.sub_namt;
                    // voucher_no and voucher_sort tie the line to a line of an earlier document,
                    // and give_qty is stored as gif_qty.
                    parameters[16].Value = detail.voucher_no;
                    parameters[17].Value = detail.valid_date;   //2012-07-17 明细 修复 PRIMARY KEY 不能为 null
                    parameters[18].Value = detail.voucher_sort;
                    parameters[19].Value = detail.give_qty;
                    // Each line's approve_date is the master's oper_date, not an approval time.
                    parameters[20].Value = model.master.oper_date;
                    parameters[21].Value = detail.color_no;
                    parameters[22].Value = detail.cm_no;
                    // gf_id is written as 0 for every sale line, as for orders.
                    parameters[23].Value = 0;
                    parameters[24].Value = detail.order_freeqty;
                    parameters[25].Value = detail.tax_amt;
                    parameters[26].Value = detail.sale_tax;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                //检查原单上传金额与明细金额是否相等
                if (totalAmtDetail != model.master.sheet_amt)
                {
                    // This is the same exact amount check as in SsAdd. It fires after the lines
                    // are queued, and the queued list is then discarded.
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + totalAmtDetail + "," + model.master.sheet_amt;
                    return result;
                }
            }
            #endregion
            // The list is executed once for all sale models. Only a positive converted count is
            // success, as in SsAdd.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                //是否自动审核
                foreach (Model.soUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // GetCheckRecord is keyed by the first two characters of sheet_no plus the
                        // full number, so sheet_no needs at least two characters or Substring
                        // throws. Only a key of "0" lets approval go ahead. Any other key records
                        // its errMsg and skips this model's approval and signature upload.
                        Model.Result result_a = new BizRule().GetCheckRecord(item.master.sheet_no.Substring(0, 2), item.master.sheet_no);
                        if (result_a.key == "0")
                        {
                            Model.SaveReturnResult returnRe = new Model.SaveReturnResult();
                            // The route is chosen as in SsAdd: ApproveSo on the local route, and
                            // "SO" against sm_t_salesheet on the procedure route.
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                returnRe = ApproveSo(item.master.branch_no, item.master.sheet_no,
                                            item.master.oper_id, item.master.cm_branch);
                                if (!returnRe.boolReturn)
                                {
                                    result.approveErr = returnRe.errmessage;
                                }
                            }
                            else
                            {
                                //2013-12-04 new:通用校验 
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                returnRe = qtup.CheckOrderByAll("SO", item.master.sheet_no,
                                    "sm_t_salesheet", "approve_flag",
                                    item.master.oper_id, item.master.cm_branch,
                                    item.master.computer_name, "批发销售单", item.master.appr_text);
                                if (!returnRe.boolReturn)
                                {
                                    result.approveErr = returnRe.errmessage;
                                    // A failure on the procedure route ends the method, leaving
                                    // later models unapproved. The rows of every model remain
                                    // written.
                                    return result;
                                }
                            }
                            if (item.signature != null && !string.IsNullOrWhiteSpace(item.signature.picture))
                            {
                                // The picture upload again uses the approval result's two message
                                // fields, and its errors are joined to approveErr with ';'. The
                                // upload result stays successful.
                                Model.Result picRes = lsup.UpPic(item.signature, returnRe.message, returnRe.message2);
                                if (picRes != null && !picRes.bResult)
                                {
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                                }
                            }

                        }
                        else
                        {
                            // A refused GetCheckRecord only records its message; the loop goes on
                            // to the next model.
                            result.approveErr = result_a.errMsg;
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

        #region 批发销售单审核 2015-09-22 v4.2.0.7
        /// <summary>
        /// 批发销售单审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <param name="cmBranch">审核分公司ID</param>
        /// <returns></returns>
        public Model.SaveReturnResult ApproveSo(string branchNo,
                        string sheetNo, string operId, string cmBranch)
        {
            // Runs the same three checks as ApproveSs, against sm_t_salesheet and
            // sm_t_salesheet_detail, before handing over to CheckAllOrder with "SO".
            Model.SaveReturnResult judgeResult = new Model.SaveReturnResult();
            judgeResult.boolReturn = false;
            judgeResult.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核批发销售 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (DbHelperSQL.GetCount("sm_t_salesheet", string.Format(" sheet_no='{0}'",
                    EscapeSqlText(sheetNo))) <= 0)
                {
                    judgeResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return judgeResult;
                }
                if (DbHelperSQL.GetCount("sm_t_salesheet",
                    string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSqlText(sheetNo))) <= 0)
                {
                    judgeResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return judgeResult;
                }
                // Lines whose sale_qnty is NULL or 0 do not count toward the detail check.
                if (DbHelperSQL.GetCount("sm_t_salesheet_detail", string.Format(" sheet_no ='{0}' And IsNull(sale_qnty,0) > 0 ",
                    EscapeSqlText(sheetNo))) <= 0)
                {
                    judgeResult.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return judgeResult;
                }

                // Like ApproveSs and ApproveRi, the sale approval passes cmBranch to
                // CheckAllOrder. branchNo is only logged.
                judgeResult = qtup.CheckAllOrder("SO", sheetNo, "sm_t_salesheet",
                        cmBranch, operId, "批发销售单", null);
            }
            catch (Exception ix)
            {
                // Exceptions are logged and their message returned, with boolReturn still false
                // from the start.
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ix);
                judgeResult.errmessage = ix.Message;
            }
            return judgeResult;
        }
        #endregion

        #region 批发退货 2015-09-23 v4.2.0.7
        /// <summary>
        /// 批发退货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Model.Result RiAdd(List<Model.riUpdata> models)
        {
            // Writes customer returns into ic_t_inout_store_master and ic_t_inout_store_detail
            // with the same validate, queue, execute and approve flow. Unlike SoAdd, the uploaded
            // pay_date is kept as sent, and oper_date may be missing for the sheet check.
            Model.Result result = new Model.Result();
            #region
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (Model.riUpdata model in models)
            {
                if (model.master == null || model.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                //检查单据是否存在
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // A missing oper_date passes an empty string to ChkIsSheetNo instead of formatted
                // text.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)//单据存在
                {
                    return result;
                }

                result.bResult = false;
                Decimal totalAmtDetail = 0;//主单总金额，各行sub_amt之和，用于检查原单与明细是否相等
                //变量申明 2012-07-05 修复各行全条码相同的商品，只显示最后一行的问题
                string branchNo = model.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ic_t_inout_store_master(sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,");
                strSql.Append("pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,");
                strSql.Append("display_flag,coin_no,tax_amount,discount,approve_man,num1,num2,num3,create_branch,jh,local_date,send_addr");
                strSql.Append(")VALUES(");
                // Literal header values: trans_no 'D', db_no '+', pay_way 'A', approve_flag '0',
                // display_flag '1', coin_no 'RMB', tax_amount 0, discount 1, approve_man '0' and
                // num1 to num3 0.
                strSql.Append("@sheet_no,@voucher_no,'D','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,");
                strSql.Append("@sale_man,@oper_date,@pay_date,@other1,'1','RMB',0,1,'0',0,0,0,@create_branch,@jh,@local_date,@send_addr )");

                parameters = new SqlParameter[]{
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                    new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                    new SqlParameter("@cust_no",SqlDbType.VarChar,8),
                    new SqlParameter("@real_amount",SqlDbType.Decimal,14),
                    new SqlParameter("@total_amount",SqlDbType.Decimal,14),
                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),        
                    new SqlParameter("@sale_man",SqlDbType.VarChar,4),
                    new SqlParameter("@oper_date",SqlDbType.DateTime),
                    new SqlParameter("@pay_date",SqlDbType.DateTime),
                    new SqlParameter("@other1",SqlDbType.VarChar,60),
                    new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                    new SqlParameter("@jh",SqlDbType.VarChar,40),
                    new SqlParameter("@local_date",SqlDbType.DateTime),                   
                    new SqlParameter("@send_addr",SqlDbType.VarChar,254)};

                parameters[0].Value = model.master.sheet_no;
                // voucher_no comes from master.voucher_no here, whereas sales fill it from
                // order_sheet.
                parameters[1].Value = model.master.voucher_no;
                parameters[2].Value = branchNo;
                parameters[3].Value = model.master.cust_no;
                // sheet_amt fills both inout_amount, through @real_amount, and total_amount, while
                // sales put 0 in total_amount.
                parameters[4].Value = model.master.sheet_amt;
                parameters[5].Value = model.master.sheet_amt;
                parameters[6].Value = model.master.oper_id;
                parameters[7].Value = model.master.deal_man;
                // oper_date goes to both oper_date and local_date, through parameters 8 and 13.
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.pay_date;
                parameters[10].Value = model.master.m_memo; //2012-07-01 TASK17248
                parameters[11].Value = branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo;
                parameters[12].Value = model.master.jh;
                parameters[13].Value = model.master.oper_date;//2015-09-21 本地单据生成时间
                parameters[14].Value = model.master.send_addr;
                

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());

                //明细
                foreach (Model.ri_detail detail in model.detail)
                {
                    //2012-07-04 TASKS17613（超市POS-V4.0.6.2 要求 检查{商品ID}是否合法）商品ID传递给服务端原本应该是商品代码 PsCode ，{目前采用的是商品ID}
                    Model.bi_t_item_infoResult item = new BizGoods().GetInfo(detail.item_id);
                    // This is the same item check as in the other uploads, with error text naming
                    // a customer-return sheet.
                    if (item == null ||
                        item.item_no == null)
                    {
                        result.errMsg = "客户退货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    totalAmtDetail += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    strSql = new StringBuilder();
                    // Parameter names do not all match their columns: @org_prc feeds source_price,
                    // @real_price feeds valid_price, @sale_qnty feeds in_qty and @sale_money feeds
                    // sub_amount. is_tax, spec_flag and order_freeqty are literals.
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,discount,spec_flag,");
                    strSql.Append("real_nprice,sub_namt,voucher_no,voucher_sheet_sort,order_freeqty,approve_date,color_no,cm_no,valid_date,tax,tax_amt");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,@cost_price,");
                    strSql.Append("@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,@discount,'0',");
                    strSql.Append("@real_nprice,@sub_namt,@voucher_no,@voucher_sheet_sort,0,@approve_date,@color_no,@cm_no,@valid_date,@tax,@tax_amt)");

                    parameters = new SqlParameter[]{
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                    new SqlParameter("@item_no",SqlDbType.VarChar,13),
                    new SqlParameter("@unit_no",SqlDbType.VarChar,10),
                    new SqlParameter("@unit_factor",SqlDbType.Decimal,14),
                    new SqlParameter("@org_prc",SqlDbType.Decimal,14),
                    new SqlParameter("@orgi_price",SqlDbType.Decimal,14),
                    new SqlParameter("@real_price",SqlDbType.Decimal,14),
                    new SqlParameter("@cost_price",SqlDbType.Decimal,14),
                    new SqlParameter("@sale_qnty",SqlDbType.Decimal,14),
                    new SqlParameter("@sale_money",SqlDbType.Decimal,14),
                    new SqlParameter("@other1",SqlDbType.VarChar,60),
                    new SqlParameter("@barcode",SqlDbType.VarChar,25),
                    new SqlParameter("@sheet_sort",SqlDbType.Int),
                    new SqlParameter("@ret_qnty",SqlDbType.Decimal,14),
                    new SqlParameter("@discount",SqlDbType.Decimal,14),
                    new SqlParameter("@real_nprice",SqlDbType.Decimal,24),
                    new SqlParameter("@sub_namt",SqlDbType.Decimal,24),
                    new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                    new SqlParameter("@voucher_sheet_sort",SqlDbType.Int),
                    new SqlParameter("@approve_date",SqlDbType.DateTime),
                    new SqlParameter("@color_no",SqlDbType.VarChar,6),
                    new SqlParameter("@cm_no",SqlDbType.VarChar,6),
                    new SqlParameter("@valid_date",SqlDbType.DateTime),
                    new SqlParameter("@tax",SqlDbType.Decimal,8),
                    new SqlParameter("@tax_amt",SqlDbType.Decimal,24)
                    };

                    parameters[0].Value = detail.sheet_no;
                    parameters[1].Value = item.item_no;
                    parameters[2].Value = detail.unit_no;
                    parameters[3].Value = detail.max_pack;
                    parameters[4].Value = detail.org_prc;
                    parameters[5].Value = detail.orgi_price;
                    parameters[6].Value = detail.real_prc;
                    parameters[7].Value = detail.cost_prc;
                    parameters[8].Value = detail.sub_qty;
                    parameters[9].Value = detail.sub_amt;
                    parameters[10].Value = detail.m_memo;
                    parameters[11].Value = item.barcode;        //2012-05-21 sub_barcode无法传条码，所以还是使用关联出来的条码
                    parameters[12].Value = detail.sheet_sort;
                    parameters[13].Value = detail.sub_qty;//退货数量 =销售数量
                    parameters[14].Value = detail.zk_rate;      //2012-06-01 TASK17079 字段缺失
                    parameters[15].Value = detail.real_nprice;
                    parameters[16].Value = detail.sub_namt;
                    parameters[17].Value = detail.voucher_no;
                    parameters[18].Value = detail.voucher_sort;
                    // approve_date again takes the master's oper_date.
                    parameters[19].Value = model.master.oper_date;
                    parameters[20].Value = detail.color_no;
                    parameters[21].Value = detail.cm_no;
                    parameters[22].Value = detail.valid_date;   //2012-07-17 明细 修复 PRIMARY KEY 不能为 null
                    // detail.tax goes to the tax column and detail.tax_amt to tax_amt.
                    parameters[23].Value = detail.tax;
                    parameters[24].Value = detail.tax_amt;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                //检查原单上传金额与明细金额是否相等
                if (totalAmtDetail != model.master.sheet_amt)
                {
                    // This is the same exact amount check as in the other uploads; on a mismatch
                    // nothing in the batch is executed.
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + totalAmtDetail + "," + model.master.sheet_amt;
                    return result;
                }
            }
            #endregion
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                //是否自动审核
                foreach (Model.riUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // This is the same GetCheckRecord gate as in SoAdd, keyed on the first two
                        // characters of sheet_no, so a key other than "0" skips approval.
                        Model.Result result_a = new BizRule().GetCheckRecord(item.master.sheet_no.Substring(0, 2), item.master.sheet_no);
                        if (result_a.key == "0")
                        {
                            Model.SaveReturnResult returnRe = new Model.SaveReturnResult();
                            // ApproveRi runs on the local route, and "RI" against
                            // ic_t_inout_store_master runs on the procedure route.
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                returnRe = ApproveRi(item.master.branch_no, item.master.sheet_no,
                                            item.master.oper_id, item.master.cm_branch);
                                if (!returnRe.boolReturn)
                                {
                                    result.approveErr = returnRe.errmessage;
                                }
                            }
                            else
                            {
                                //2013-12-04 new:通用校验 
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                returnRe = qtup.CheckOrderByAll("RI", item.master.sheet_no,
                                    "ic_t_inout_store_master", "approve_flag",
                                    item.master.oper_id, item.master.cm_branch,
                                    item.master.computer_name, "客户退货单", item.master.appr_text);
                                if (!returnRe.boolReturn)
                                {
                                    result.approveErr = returnRe.errmessage;
                                    // Returning here skips approval and signature upload for the
                                    // remaining return sheets.
                                    return result;
                                }
                            }
                            if (item.signature != null && !string.IsNullOrWhiteSpace(item.signature.picture))
                            {

                                // This signature step matches the sales flow: it runs only for a
                                // non-blank picture and adds any error to approveErr.
                                Model.Result picRes = lsup.UpPic(item.signature, returnRe.message, returnRe.message2);
                                if (picRes != null && !picRes.bResult)
                                {
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                                }
                            }

                        }
                        else
                        {
                            result.approveErr = result_a.errMsg;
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
        #endregion

        #region 批发退货审核 2015-09-23 v4.2.0.7
        /// <summary>
        /// 批发退货审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <param name="cmBranch">审核分公司ID</param>
        /// <returns></returns>
        public Model.SaveReturnResult ApproveRi(string branchNo,
                        string sheetNo, string operId, string cmBranch)
        {
            // Checks that the return sheet exists, is unapproved and has a line with a positive
            // in_qty, then hands over to CheckAllOrder with "RI".
            Model.SaveReturnResult judgeResult = new Model.SaveReturnResult();
            judgeResult.boolReturn = false;
            judgeResult.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核客户退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'",
                    EscapeSqlText(sheetNo))) <= 0)
                {
                    judgeResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return judgeResult;
                }
                if (DbHelperSQL.GetCount("ic_t_inout_store_master",
                    string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSqlText(sheetNo))) <= 0)
                {
                    judgeResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return judgeResult;
                }
                // Lines whose in_qty is NULL or 0 are not counted.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ",
                    EscapeSqlText(sheetNo))) <= 0)
                {
                    judgeResult.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return judgeResult;
                }

                judgeResult = qtup.CheckAllOrder("RI", sheetNo, "ic_t_inout_store_master",
                        cmBranch, operId, "客户退货单", null);
            }
            catch (Exception ix)
            {
                // The exception message becomes errmessage, and boolReturn stays false.
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ix);
                judgeResult.errmessage = ix.Message;
            }
            return judgeResult;
        }
        #endregion

        #region 批发销售快速结算 2015-09-23 v4.2.0.7
        /// <summary>
        /// 批发销售快速结算
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Model.Result SoQuickSet(Model.QuickSetParam param)
        {
            // Settles one wholesale sale by running the pr_sheet_pf_quick_settle procedure. It
            // builds one exec text and does not use cmdList or SqlParameter objects.
            Model.Result result = new Model.Result();
            result.bResult = false;
            // A null param, or a softid other than -5, is rejected before any database call.
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // Without the procedure the call fails with the DBPRProNotFound code, so a database
            // lacking it gets a coded error instead of an exec error.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_pf_quick_settle'") <= 0)
            {
                result.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DBPRProNotFound);//数据库PR不存在
                return result;
            }
            string errMsg = string.Empty;
            List<string> lst = new List<string>();
            // Text values are escaped and quoted, while total_amt and free_money go in unquoted
            // through their default string form. Example: sheet_no SO1, pay_way A, total_amt 100,
            // free_money 0 and the memos x and O'K give exec pr_sheet_pf_quick_settle
            // 'SO1','A',100,0,'x','O''K'.
            lst.Add(string.Concat(new object[]{
                "exec pr_sheet_pf_quick_settle '",EscapeSqlText(param.sheet_no),"','",EscapeSqlText(param.pay_way),
                "',",param.total_amt,",",param.free_money,",'",EscapeSqlText(param.settle_memo),
                "','",EscapeSqlText(param.sk_memo),"'"}));
            Log.WriteDebug("批发销售快速结算:" + lst[0]);
            // ExecuteSqlTranUnCommit takes the one-statement list and reports any error text
            // through errMsg.
            int num = DbHelperSQL.ExecuteSqlTranUnCommit(lst, ref errMsg);
            // Failure is returned only when the count is not positive and errMsg holds text. A
            // non-positive count with a blank errMsg still reaches the success path below.
            if (num <= 0)
            {
                if (!string.IsNullOrWhiteSpace(errMsg))
                {
                    result.errMsg = errMsg;
                    return result;
                }
            }
            // Success sets the Success code and leaves errMsg unset.
            result.bResult = true;
            result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Success);
            return result;
        }
        #endregion

        #region 批发拣货单 2015-09-24 v4.2.0.7
        /// <summary>
        /// 批发拣货单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Model.Result PfAdd(List<Model.pfUpdata> models)
        {
            // Pick lists follow the validate, queue, execute and approve flow with no amount check
            // and no signature upload. Each model may add one pm_t_sheet_branch row.
            Model.Result result = new Model.Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();

            foreach (Model.pfUpdata item in models)
            {
                if (item.master == null || item.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                //检查单据是否存在
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pf_t_pick_out_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                // The sheet check uses a new BizQianTaiShangChuan rather than qtup, but it is
                // called and handled as in the other uploads.
                result = new BizQianTaiShangChuan().ChkIsSheetNo(null, item.master.sheet_no, "pf_t_pick_out_master", item.master.oper_date.HasValue ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)//单据存在
                {
                    return result;
                }

                result.bResult = false;

                string branchNo = item.master.branch_no;
                strSql = new StringBuilder();
                // Literal header values: num1, num2, local_change and old_change are 0, and
                // remote_flag is '0'.
                strSql.Append("INSERT INTO  pf_t_pick_out_master (");
                strSql.Append("sheet_no,pick_type,branch_no,to_sheet,pick_man,pick2_man,oper_id,oper_date,approve_flag,approve_man");
                strSql.Append(",approve_date,memo,num1,num2,local_change,remote_flag,old_change,create_branch,local_date");
                strSql.Append(")VALUES( ");
                strSql.Append("@sheet_no,@pick_type,@branch_no,@to_sheet,@pick_man,@pick2_man,@oper_id,@oper_date");
                strSql.Append(",@approve_flag,@approve_man,@approve_date,@memo,0,0,0,'0',0,@create_branch,@local_date)");

                parameters = new SqlParameter[]{
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                    new SqlParameter("@pick_type",SqlDbType.VarChar,2),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,15),
                    new SqlParameter("@to_sheet",SqlDbType.VarChar,3000),
                    new SqlParameter("@pick_man",SqlDbType.VarChar,12),
                    new SqlParameter("@pick2_man",SqlDbType.VarChar,12),
                    new SqlParameter("@oper_id",SqlDbType.VarChar,12),
                    new SqlParameter("@oper_date",SqlDbType.DateTime),
                    new SqlParameter("@approve_flag",SqlDbType.VarChar,2),
                    new SqlParameter("@approve_man",SqlDbType.VarChar,2),
                    new SqlParameter("@approve_date",SqlDbType.DateTime),
                    new SqlParameter("@memo",SqlDbType.VarChar,255),
                    new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                    new SqlParameter("@local_date",SqlDbType.DateTime)
                    };

                parameters[0].Value = item.master.sheet_no;
                // pick_type is "SZ" for every pick list, the same code used for approval below.
                parameters[1].Value = "SZ";   //单据类型
                parameters[2].Value = branchNo;
                parameters[3].Value = item.master.to_sheet;
                parameters[4].Value = item.master.pick_man;  
                parameters[5].Value = item.master.pick2_man;
                parameters[6].Value = item.master.oper_id;                
                parameters[7].Value = item.master.oper_date;
                // approve_flag, approve_man and approve_date are written as uploaded, not forced
                // to "0" as in the other headers.
                parameters[8].Value = item.master.approve_flag;
                parameters[9].Value = item.master.approve_man;
                parameters[10].Value = item.master.approve_date;
                parameters[11].Value = item.master.memo;
                // create_branch comes straight from the upload rather than from the first two
                // characters of branch_no.
                parameters[12].Value = item.master.create_branch;
                // oper_date is also written to local_date.
                parameters[13].Value = item.master.oper_date;

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pf_t_pick_out_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value);

                //明细
                foreach (Model.pf_t_pick_out_detail detail in item.detail)
                {
                    //2012-07-04 TASKS17613（超市POS-V4.0.6.2 要求 检查{商品ID}是否合法）商品ID传递给服务端原本应该是商品代码 PsCode ，{目前采用的是商品ID}
                    Model.bi_t_item_infoResult itemModel = new BizGoods().GetInfo(detail.item_no);
                    // Pick lines are looked up by detail.item_no and rejected when the item or its
                    // item_subno is missing. item_no and barcode are then taken from the lookup.
                    if (itemModel == null ||
                        itemModel.item_subno == null)
                    {
                        result.errMsg = "批发拣货单单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO pf_t_pick_out_detail (sheet_no,item_no,unit_no,unit_factor,old_qty");
                    strSql.Append(",real_qty,barcode,sheet_sort,cust_no,voucher_no,voucher_sort");
                    strSql.Append(",color_no,cm_no,batch_no,old_gif,real_gif,chest_no,valid_date,factory_date");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@old_qty,@real_qty");
                    strSql.Append(",@barcode,@sheet_sort,@cust_no,@voucher_no,@voucher_sheet_sort");
                    strSql.Append(",@color_no,@cm_no,@batch_no,@old_gif,@real_gif,@chest_no,@valid_date,@factory_date)");

                    parameters = new SqlParameter[]{
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                    new SqlParameter("@item_no",SqlDbType.VarChar,13),
                    new SqlParameter("@unit_no",SqlDbType.VarChar,10),
                    new SqlParameter("@unit_factor",SqlDbType.Decimal,14),
                    new SqlParameter("@old_qty",SqlDbType.Decimal,24),
                    new SqlParameter("@real_qty",SqlDbType.Decimal,24),
                    new SqlParameter("@barcode",SqlDbType.VarChar,30),
                    new SqlParameter("@sheet_sort",SqlDbType.Int),
                    new SqlParameter("@cust_no",SqlDbType.VarChar,15),
                    new SqlParameter("@voucher_no",SqlDbType.VarChar,20),
                    new SqlParameter("@voucher_sheet_sort",SqlDbType.Int),
                    new SqlParameter("@color_no",SqlDbType.VarChar,6),
                    new SqlParameter("@cm_no",SqlDbType.VarChar,6),
                    new SqlParameter("@batch_no",SqlDbType.VarChar,30),
                    new SqlParameter("@old_gif",SqlDbType.Decimal,24),
                    new SqlParameter("@real_gif",SqlDbType.Decimal,24),
                    new SqlParameter("@chest_no",SqlDbType.VarChar,20),
                    new SqlParameter("@valid_date",SqlDbType.DateTime),
                    new SqlParameter("@factory_date",SqlDbType.DateTime)
                    };

                    parameters[0].Value = detail.sheet_no;
                    parameters[1].Value = itemModel.item_no;
                    parameters[2].Value = detail.unit_no;
                    // unit_factor, the old and real quantities, the gift quantities, batch, chest
                    // and both dates are copied from the line unchanged.
                    parameters[3].Value = detail.unit_factor;
                    parameters[4].Value = detail.old_qty;
                    parameters[5].Value = detail.real_qty;
                    parameters[6].Value = itemModel.barcode;
                    parameters[7].Value = detail.sheet_sort;
                    parameters[8].Value = detail.cust_no;
                    parameters[9].Value = detail.voucher_no;
                    parameters[10].Value = detail.voucher_sort;
                    parameters[11].Value = detail.color_no;
                    parameters[12].Value = detail.cm_no;
                    parameters[13].Value = detail.batch_no;
                    parameters[14].Value = detail.old_gif;
                    parameters[15].Value = detail.real_gif;
                    parameters[16].Value = detail.chest_no;
                    parameters[17].Value = detail.valid_date;
                    parameters[18].Value = detail.factory_date;
                    
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pf_t_pick_out_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value);
                }
                // When the master carries a non-blank cust_no, one pm_t_sheet_branch row links the
                // sheet to it, with cust_no stored in branch_no.
                if (!string.IsNullOrWhiteSpace(item.master.cust_no))
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO  pm_t_sheet_branch(sheet_no,branch_no)VALUES(@sheet_no,@branch_no)");
                    parameters = new SqlParameter[]{
                     new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,10)}; 
                    parameters[0].Value = item.master.sheet_no;
                    parameters[1].Value = item.master.cust_no;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pm_t_sheet_branch表]新增 参数：sheet_no： " + parameters[0].Value + ",cust_no " + parameters[1].Value);
                }
            }
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                //是否自动审核
                foreach (Model.pfUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // This is the same GetCheckRecord gate as in SoAdd, with sheet_no needing
                        // at least two characters.
                        Model.Result result_a = new BizRule().GetCheckRecord(item.master.sheet_no.Substring(0, 2), item.master.sheet_no);
                        if (result_a.key == "0")
                        {
                            Model.SaveReturnResult returnRe = new Model.SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The local route passes create_branch as ApprovePf's branch,
                                // which forwards it to CheckAllOrder. The procedure route also
                                // passes create_branch where the others pass cm_branch.
                                returnRe = ApprovePf(item.master.create_branch,
                                            item.master.sheet_no, item.master.oper_id);
                                if (!returnRe.boolReturn)
                                {
                                    result.approveErr = returnRe.errmessage;
                                }
                            }
                            else
                            {
                                //2013-12-04 new:通用校验 
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                returnRe = qtup.CheckOrderByAll("SZ", item.master.sheet_no,
                                    "pf_t_pick_out_master", "approve_flag",
                                    item.master.oper_id, item.master.create_branch,
                                    item.master.computer_name, "批发拣货单", item.master.appr_text);
                                if (!returnRe.boolReturn)
                                {
                                    result.approveErr = returnRe.errmessage;
                                    // A failure on the procedure route ends the method, and the
                                    // remaining pick lists stay unapproved.
                                    return result;
                                }
                            }
                        }
                        else
                        {
                            result.approveErr = result_a.errMsg;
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
        #endregion

        #region 批发拣货单审核 2015-09-24 v4.2.0.7
        /// <summary>
        /// 批发拣货单审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public Model.SaveReturnResult ApprovePf(string branchNo,
                        string sheetNo, string operId)
        {
            // ApprovePf makes only two checks, that the sheet exists and is not yet approved.
            // There is no detail-line count before CheckAllOrder runs with "SZ".
            Model.SaveReturnResult judgeResult = new Model.SaveReturnResult();
            judgeResult.boolReturn = false;
            judgeResult.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核批发拣货单 branchNo：{0}，sheetNo{1}",
                branchNo, sheetNo));
            try
            {
                if (DbHelperSQL.GetCount("pf_t_pick_out_master", string.Format(" sheet_no='{0}'",
                    EscapeSqlText(sheetNo))) <= 0)
                {
                    judgeResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return judgeResult;
                }
                if (DbHelperSQL.GetCount("pf_t_pick_out_master",
                    string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSqlText(sheetNo))) <= 0)
                {
                    judgeResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return judgeResult;
                }

                // branchNo, which PfAdd fills with create_branch, goes to CheckAllOrder in the
                // place the other approvals use cmBranch.
                judgeResult = qtup.CheckAllOrder("SZ", sheetNo, "pf_t_pick_out_master",
                        branchNo, operId, "批发拣货单", null);
            }
            catch (Exception ix)
            {
                // Exceptions are logged and returned as errmessage, with boolReturn false.
                Log.WriteLog(typeof(BizQianTaiShangChuan), ix);
                judgeResult.errmessage = ix.Message;
            }
            return judgeResult;
        }
        #endregion

        /// <summary>
        ///批发指定不给客户销售商品上传 2015-09-22 v4.2.0.7
        /// </summary>
        /// <param name="models">批发指定不给客户销售商品 传入值</param>
        /// <returns>MILELOR.Mobile.Model.Result返回结果，bResult布尔结果</returns>
        public override Model.Result PfCustNotSaleAdd(List<Model.custNotSaleUpdata> models)
        {
            // Upserts customer no-sale items. For each detail line it queues an UPDATE when a row
            // for cust_id and item_no already exists and an INSERT otherwise, then runs all
            // commands together. There is no sheet check and no approval step.
            Model.Result result = new Model.Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (Model.custNotSaleUpdata model in models)
            {
                // softid is read from the model itself rather than from a master, and it must
                // equal -5.
                if (model.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                result.bResult = false;
                foreach (Model.bi_t_cust_not_sale item in model.detail)
                {
                    //2012-07-04 TASKS17613（超市POS-V4.0.6.2 要求 检查{商品ID}是否合法）商品ID传递给服务端原本应该是商品代码 PsCode ，{目前采用的是商品ID}
                    Model.bi_t_item_infoResult modelGoods = new BizGoods().GetInfo(item.item_no);
                    // The goods lookup uses item.item_no and requires item_subno. The rows written
                    // below store the uploaded item_no, not the value from the lookup.
                    if (modelGoods == null ||
                        modelGoods.item_subno == null)
                    {
                        result.errMsg = "批发指定不给客户销售商品ID:" + item.item_no + " 不存在!";
                        return result;
                    }
                    //2015-09-21 根据客户ID+商品编码判断此商品在此客户是否存在，若有则更新无则新增
                    if (DbHelperSQL.GetCount("bi_t_cust_not_sale", string.Format("  cust_id ='{0}' and   item_no='{1}' ",
                           EscapeSqlText(item.cust_id), EscapeSqlText(item.item_no))) > 0)
                    {
                        // The existence count runs against the table as it is now, before any
                        // queued command executes. Two lines with the same cust_id and item_no in
                        // one batch therefore both find no row and both queue an INSERT.
                        strSql = new StringBuilder();
                        // An update changes only oper_date, oper_id, other1 and cust_barcode; all
                        // other columns keep their stored values.
                        strSql.Append("update bi_t_cust_not_sale set ");
                        strSql.Append("oper_date=@oper_date,");
                        strSql.Append("oper_id=@oper_id,");
                        strSql.Append("other1=@other1,");
                        strSql.Append("cust_barcode=@cust_barcode");
                        strSql.Append(" where cust_id=@cust_id and item_no=@item_no ");

                        parameters = new SqlParameter[]{
                    new SqlParameter("@oper_date",SqlDbType.DateTime),
                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                    new SqlParameter("@other1",SqlDbType.VarChar,60),
                    new SqlParameter("@cust_barcode",SqlDbType.VarChar,30),
                    new SqlParameter("@cust_id",SqlDbType.VarChar,8),
                    new SqlParameter("@item_no",SqlDbType.VarChar,13)                       
                    };
                        parameters[0].Value = item.oper_date;
                        parameters[1].Value = item.oper_id;
                        parameters[2].Value = item.other1;
                        parameters[3].Value = item.cust_barcode;
                        parameters[4].Value = item.cust_id;
                        parameters[5].Value = item.item_no;
                        Log.WriteDebug(typeof(BizGoods), "批发指定不给客户销售商品bi_t_cust_not_sale：" + item.cust_id + "," + item.item_no);  
                        cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                    }
                    else
                    {
                        strSql = new StringBuilder();
                        // An insert writes every column from the upload, including local_change,
                        // remote_flag, cm_branch and old_change, with no literal values.
                        strSql.Append("insert into bi_t_cust_not_sale(");
                        strSql.Append("cust_id,item_no,oper_date,oper_id,other1,other2,other3,num1,num2,num3,cust_barcode,local_change,local_date,remote_flag,cm_branch,old_change)");
                        strSql.Append(" values (");
                        strSql.Append("@cust_id,@item_no,@oper_date,@oper_id,@other1,@other2,@other3,@num1,@num2,@num3,@cust_barcode,@local_change,@local_date,@remote_flag,@cm_branch,@old_change)");

                        parameters = new SqlParameter[]{
                    new SqlParameter("@cust_id",SqlDbType.VarChar,8),
                    new SqlParameter("@item_no",SqlDbType.VarChar,13),
                    new SqlParameter("@oper_date",SqlDbType.DateTime),
                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                    new SqlParameter("@other1",SqlDbType.VarChar,60),
                    new SqlParameter("@other2",SqlDbType.VarChar,60),
                    new SqlParameter("@other3",SqlDbType.VarChar,60),
                    new SqlParameter("@num1",SqlDbType.Decimal,9),
                    new SqlParameter("@num2",SqlDbType.Decimal,9),
                    new SqlParameter("@num3",SqlDbType.Decimal,9),
                    new SqlParameter("@cust_barcode",SqlDbType.VarChar,30),
                    new SqlParameter("@local_change",SqlDbType.Decimal,13),
                    new SqlParameter("@local_date",SqlDbType.DateTime),                
                    new SqlParameter("@remote_flag",SqlDbType.VarChar,1),
                    new SqlParameter("@cm_branch",SqlDbType.VarChar,15),
                    new SqlParameter("@old_change",SqlDbType.Decimal,13)
                    };
                        parameters[0].Value = item.cust_id;
                        parameters[1].Value = item.item_no;
                        parameters[2].Value = item.oper_date;
                        parameters[3].Value = item.oper_id;
                        parameters[4].Value = item.other1;
                        parameters[5].Value = item.other2;
                        parameters[6].Value = item.other3;
                        parameters[7].Value = item.num1;
                        parameters[8].Value = item.num2;
                        parameters[9].Value = item.num3;
                        parameters[10].Value = item.cust_barcode;
                        parameters[11].Value = item.local_change;
                        parameters[12].Value = item.local_date;
                        parameters[13].Value = item.remote_flag;
                        parameters[14].Value = item.cm_branch;
                        parameters[15].Value = item.old_change;

                        cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "批发指定不给客户销售商品bi_t_cust_not_sale新增 参数：cust_id " + parameters[0].Value + ",item_id " + parameters[1].Value);  
                    }
                    
                }

            }
            // Only a positive count from the combined execute is success, and no step follows it.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            return result;
        }
    }
}
