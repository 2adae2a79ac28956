/*
 * Validates uploaded purchase-side sheets, turns each one into parameterised INSERT commands for a
 * master row and its detail rows, and optionally approves them once they are stored. Each Add
 * method collects the commands for every sheet in its list and sends them to
 * DbHelperSQL.ExecuteSqlTranByUp in one call after the loop, so any validation failure returns
 * before anything is written. TJBCAdd and LYBCAdd also add one pm_t_sheet_branch row per
 * comma-separated branch. After a positive row count, sheets flagged is_approve "1" are approved:
 * through qtup.CheckOrderByAll when sysobjects holds an entry named pr_sheet_appr_pb, otherwise
 * through the matching Approve method here, which checks existence, approval state and detail rows
 * before calling qtup.CheckAllOrder. A signature picture is then handed to lsup.UpPic, and its
 * failures go to approveErr, while errMsg and bResult describe only the upload; GetSupCustInfo
 * supplies the settlement fields PoAdd and PiAdd use to compute pay_date.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.Collections.Generic;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 采购类单据上传
    /// </summary>
    public class BizCaiGouUpload : ICaiGouUpload
    {
        /// <summary>
        /// Helper used for sheet-number checks (ChkIsSheetNo) and for both approval routes
        /// (CheckOrderByAll and CheckAllOrder); one instance is created per BizCaiGouUpload and
        /// serves every call made on that object.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// Used only for UpPic, which receives a signature picture after approval together with the
        /// message and message2 values taken from that approval result.
        /// </summary>
        BizPosOrderInfo lsup = new BizPosOrderInfo();

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' literal in the SQL
            // built with string.Format by the Approve methods and GetSupCustInfo; for example a'b
            // becomes a''b. A null input comes back as null, not as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 采购计划单  JH 单号

        /// <summary>
        /// 采购计划单
        /// </summary>
        public override Result JhAdd(List<jhHXUpdata> models)
        {
            // res is the one object handed back to the caller: errMsg and bResult report the
            // upload, approveErr collects approval and picture failures. Inside the loop it is
            // replaced by the ChkIsSheetNo result for each sheet, so every field set afterwards
            // lands on that returned object.
            Result res = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            res.bResult = false;

            // Commands for all sheets in models accumulate here and run together after the loop;
            // any early return inside the loop leaves the list unexecuted, so no row from this
            // call reaches the database.
            List<CommandInfo> listCmdInfo = new List<CommandInfo>();

            foreach (jhHXUpdata model in models)
            {
                #region 校验企业性

                // A missing master or a softid other than -5 rejects the whole batch, including
                // sheets that passed earlier, because none of their commands has run yet.
                if (model.master == null || model.master.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }

                //校验采购计划单单据是否存在
                res = qtup.ChkIsSheetNo(null, model.master.sheet_no, "cg_t_plan_master",
                    Convert.ToDateTime(model.master.oper_Date).ToString("yyyy-MM-dd HH:mm:ss"));

                // ChkIsSheetNo receives the sheet number, the target master table and oper_Date
                // formatted as yyyy-MM-dd HH:mm:ss; a false result is passed back unchanged with
                // its own errMsg.
                if (!res.bResult)
                {
                    return res;
                }

                #endregion

                #region 上传采购计划中主数据

                // Resets the flag that the successful ChkIsSheetNo just set to true; without this,
                // the early return for an unknown item further down would hand back a result still
                // reporting success.
                res.bResult = false;
                decimal sheetAmt = 0;
                strSql = new StringBuilder();
                // trans_no is the literal 'JT' inside the SQL text rather than a parameter, and
                // approve_flag is bound to "0" below whatever the upload holds, so every plan
                // sheet is stored unapproved and only the later approval step can change that.
                strSql.Append("insert into cg_t_plan_master(");
                strSql.Append("sheet_no,branch_no,deal_man,trans_no,oper_id,oper_Date,approve_flag,approve_man,other1,other3,num1,num2,num3,valid_day,create_branch)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@branch_no,@deal_man,'JT',@oper_id,@oper_Date,@approve_flag,@approve_man,@other1,@other3,@num1,@num2,@num3,@valid_day,@create_branch)");


                // Parameters are matched to the placeholders by name; the array index only has to
                // agree with the Value assignments that follow, not with the column order in the
                // SQL.
                parameters = new SqlParameter[14];
                parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 16);
                parameters[1] = new SqlParameter("@branch_no", SqlDbType.VarChar, 6);
                parameters[2] = new SqlParameter("@deal_man", SqlDbType.VarChar, 4);
                parameters[3] = new SqlParameter("@oper_id", SqlDbType.VarChar, 4);
                parameters[4] = new SqlParameter("@oper_Date", SqlDbType.DateTime);
                parameters[5] = new SqlParameter("@approve_flag", SqlDbType.VarChar, 1);
                parameters[6] = new SqlParameter("@approve_man", SqlDbType.VarChar, 4);
                parameters[7] = new SqlParameter("@other1", SqlDbType.VarChar, 60);
                parameters[8] = new SqlParameter("@other3", SqlDbType.VarChar, 60);
                parameters[9] = new SqlParameter("@num1", SqlDbType.Decimal, 9);
                parameters[10] = new SqlParameter("@num2", SqlDbType.Decimal, 9);
                parameters[11] = new SqlParameter("@num3", SqlDbType.Decimal, 9);
                parameters[12] = new SqlParameter("@valid_day", SqlDbType.Decimal, 9);
                parameters[13] = new SqlParameter("@create_branch", SqlDbType.VarChar, 6);

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.deal_man;
                parameters[3].Value = model.master.oper_id;
                parameters[4].Value = model.master.oper_Date;
                parameters[5].Value = "0";
                parameters[6].Value = model.master.approve_man;
                parameters[7].Value = model.master.other1;
                parameters[8].Value = model.master.other3;
                // A null num1, num2 or num3 is written as 0 and a null valid_day as 10, so these
                // columns never get a database NULL from this insert; a supplied value, including
                // 0, is passed through as it is.
                parameters[9].Value = model.master.num1 == null ? 0 : model.master.num1;
                parameters[10].Value = model.master.num2 == null ? 0 : model.master.num2;
                parameters[11].Value = model.master.num3 == null ? 0 : model.master.num3;
                parameters[12].Value = model.master.valid_day == null ? 10 : model.master.valid_day;
                // create_branch is filled from cm_branch, the same field the CheckOrderByAll route
                // receives for this sheet after the upload.
                parameters[13].Value = model.master.cm_branch;

                // Only queued here; the statement runs in the single batch call after every sheet
                // has been validated.
                listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizCaiGouUpload), "[cg_t_plan_master表]新增 SQL语句：" + strSql.ToString());

                #endregion

                #region 采购计划详情

                // Each detail line is checked against the goods master before its insert is
                // queued; the first unknown item ends the call with a message naming the sheet and
                // the item, and nothing queued so far runs.
                foreach (cg_t_plan_detail details in model.detail)
                {
                    #region 校验 商品master主表中否存在

                    // A new BizGoods is created for each line, so the lookup happens once per
                    // detail even when the same item appears on several lines.
                    var goodInfo = new BizGoods().GetInfo(details.item_no);

                    // An item counts as known only when GetInfo returns a record whose item_subno
                    // is set; a record with a null item_subno is reported as missing just like no
                    // record at all.
                    if (goodInfo == null || goodInfo.item_subno == null)
                    {
                        res.errMsg = "采购计划单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + details.item_no + " 不存在!";
                        return res;
                    }
                    #endregion

                    strSql = new StringBuilder();
                    strSql.Append("insert into cg_t_plan_detail(");
                    strSql.Append("sheet_no,item_no,plan_qty,other1,unit_factor,barcode,color_no,cm_no,unit_no,sup_no,price)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@plan_qty,@other1,@unit_factor,@barcode,@color_no,@cm_no,@unit_no,@sup_no,@price)");

                    parameters = new SqlParameter[11];
                    parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 14);
                    parameters[1] = new SqlParameter("@item_no", SqlDbType.VarChar, 13);
                    parameters[2] = new SqlParameter("@plan_qty", SqlDbType.Decimal, 9);
                    parameters[3] = new SqlParameter("@other1", SqlDbType.VarChar, 60);
                    parameters[4] = new SqlParameter("@unit_factor", SqlDbType.Decimal, 9);
                    parameters[5] = new SqlParameter("@barcode", SqlDbType.VarChar, 25);
                    parameters[6] = new SqlParameter("@color_no", SqlDbType.VarChar, 6);
                    parameters[7] = new SqlParameter("@cm_no", SqlDbType.VarChar, 6);
                    parameters[8] = new SqlParameter("@unit_no", SqlDbType.VarChar, 10);
                    parameters[9] = new SqlParameter("@sup_no", SqlDbType.VarChar, 10);
                    parameters[10] = new SqlParameter("@price", SqlDbType.Decimal, 14);

                    // The detail row keeps the uploaded sheet_no and item_no as sent; the goods
                    // record serves only for the existence check above.
                    parameters[0].Value = details.sheet_no;
                    parameters[1].Value = details.item_no;
                    parameters[2].Value = details.plan_qty;
                    // Precision 14 and scale 4 fix how plan_qty is sent: up to 14 digits with four
                    // after the point, so a quantity of 2.5 goes to the server as 2.5000.
                    parameters[2].Precision = 14;
                    parameters[2].Scale = 4;
                    parameters[3].Value = details.other1;
                    parameters[4].Value = details.unit_factor;
                    parameters[5].Value = details.barcode;
                    parameters[6].Value = details.color_no;
                    parameters[7].Value = details.cm_no;
                    parameters[8].Value = details.unit_no;
                    parameters[9].Value = details.sup_no;
                    parameters[10].Value = details.price;

                    listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizCaiGouUpload), "[cg_t_plan_detail表]新增 参数：sheet_no " + parameters[0].Value +
                                                      ",item_id " + parameters[1].Value + " ；SQL语句：" +
                                                      strSql.ToString());
                }
                #endregion
            }

            // Every queued statement from every sheet goes through this one call; its return value
            // is read through ToIntEx and anything above zero counts as a successful upload.
            var rows = DbHelperSQL.ExecuteSqlTranByUp(listCmdInfo);

            if (UtilityHandler.ToIntEx((rows)) > 0)
            {
                // From here on errMsg and bResult describe the successful upload and are not
                // touched again; approval and picture failures only set approveErr.
                res.errMsg = "上传成功！";
                res.bResult = true;

                #region 订单自动审核

                // Approval runs after the insert, one sheet at a time in the order of models, and
                // only for sheets whose is_approve is exactly the string "1"; any other value,
                // null included, leaves the sheet unapproved.
                foreach (var po in models)
                {
                    if (po.is_approve == "1")
                    {
                        SaveReturnResult ret = new SaveReturnResult();
                        // The route is chosen per sheet by counting sysobjects rows named
                        // pr_sheet_appr_pb: one or more selects CheckOrderByAll, none selects
                        // ApproveJH.
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0)
                        {
                            #region 新的逻辑

                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // Passes the code "JT", the master table and its approve_flag column,
                            // the operator, cm_branch, computer_name, a document title and
                            // appr_text.
                            ret = qtup.CheckOrderByAll("JT", po.master.sheet_no, "cg_t_plan_master",
                                                       "approve_flag", po.master.oper_id,
                                                       po.master.cm_branch, po.master.computer_name, "采购订货单", po.master.appr_text);
                            // A failure on this route returns at once with approveErr set; sheets
                            // later in models are then left unapproved, although their rows were
                            // already inserted by the batch.
                            if (!ret.boolReturn)
                            {
                                res.approveErr = ret.errmessage;
                                return res;
                            }
                            // A failed picture upload is added to approveErr and leaves res as it
                            // is. Its arguments come from the approval result.
                            if (po.signature != null && !string.IsNullOrWhiteSpace(po.signature.picture))
                            {
                                // UpPic gets the signature plus message and message2 from the
                                // approval result, so it must run after CheckOrderByAll has
                                // produced them.
                                Result picRes = lsup.UpPic(po.signature, ret.message, ret.message2);
                                if (picRes != null && !picRes.bResult)
                                    res.approveErr = string.IsNullOrEmpty(res.approveErr) ? picRes.errMsg : res.approveErr + ";" + picRes.errMsg;
                            }
                            #endregion
                        }
                        else
                        {
                            #region 老的方式

                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // ApproveJH receives branch_no, sheet_no and oper_id; a failure only
                            // sets approveErr and the loop continues, so a later failing sheet
                            // overwrites the message left by an earlier one.
                            ret = ApproveJH(po.master.branch_no, po.master.sheet_no, po.master.oper_id);
                            if (!ret.boolReturn)
                            {
                                res.approveErr = ret.errmessage;
                            }
                            #endregion
                        }
                    }
                }
                #endregion
            }
            else
            {
                // A result of zero or below ends with bResult still false and no approval
                // attempted for any sheet.
                res.errMsg = "上传失败！";
            }
            return res;
        }

        /// <summary>
        /// 采购计划单(JH)审核
        /// </summary>
        /// <param name="branchNo">门店是机构码</param>
        /// <param name="sheetNo">单号</param>
        /// <param name="operId">业务员</param>
        /// <returns></returns>
        public SaveReturnResult ApproveJH(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure with a generic message, so every early return and every caught
            // exception yields boolReturn false unless CheckAllOrder supplies its own result.
            SaveReturnResult ret = new SaveReturnResult { boolReturn = false, errmessage = "单据审核失败！" };

            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                #region 校验采购订货单是否存在
                // Three counts run in a fixed order and the first one that finds nothing decides
                // the message: the sheet must exist, must not be approved yet, and must have a
                // usable detail line.
                if (DbHelperSQL.GetCount("cg_t_plan_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return ret;
                }
                #endregion

                #region 校验采购订货单是否已经存在
                // Counts rows whose approve_flag, with NULL read as an empty string, differs from
                // '1'; a NULL flag therefore counts as unapproved, and zero such rows means the
                // sheet is already approved.
                if (DbHelperSQL.GetCount("cg_t_plan_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return ret;
                }
                #endregion

                #region 校验采购订货单单明细是否存在
                // A sheet whose detail lines all have a zero, negative or NULL plan_qty is treated
                // as having no details and is not approved.
                if (DbHelperSQL.GetCount("cg_t_plan_detail", string.Format(" sheet_no='{0}' And IsNull(plan_qty,0) > 0 ", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return ret;
                }
                #endregion

                // Only after all three checks pass does the actual approval go to CheckAllOrder
                // with code "JT" and this method's branchNo; its result replaces ret completely.
                ret = qtup.CheckAllOrder("JT", sheetNo, "cg_t_plan_master", branchNo,
                    operId, "采购计划单");
            }
            catch (Exception exp)
            {
                // An exception from any count or from CheckAllOrder is logged and its message
                // returned; since the assignment from CheckAllOrder never completed, boolReturn
                // stays false.
                Log.WriteLog(typeof(BizCaiGouUpload), exp);
                ret.errmessage = exp.Message;
            }

            return ret;
        }

        #endregion

        #region 采购订货单  PO 单号

        /// <summary>
        /// 采购订货单
        /// </summary>
        public override Result PoAdd(List<poUpdata> models)
        {
            // Same flow as JhAdd, but it also derives pay_date from supplier settlement data and
            // requires the detail amounts to add up exactly to the master amount before anything
            // is queued for execution.
            Result res = new Result();
            StringBuilder strSql = null;
            res.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> listCmdInfo = new List<CommandInfo>();

            foreach (poUpdata model in models)
            {
                #region 校验企业性

                // The same rule as in the other Add methods: a null master or a softid other than
                // -5 stops the whole list before any command runs.
                if (model.master == null || model.master.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }

                #endregion

                #region 启用自动校验单号

                // Logged before the sheet-number check, so sheets that are rejected there still
                // show up in the debug log.
                Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                //校验采购订货单单据是否存在
                res = qtup.ChkIsSheetNo(null, model.master.sheet_no, "co_t_order_main",
                        model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");

                // When oper_date has no value, an empty string is passed to ChkIsSheetNo in place
                // of a formatted date.
                if (!res.bResult)
                {
                    return res;
                }

                #endregion

                #region 计算付款时间

                // Clears the success flag left by ChkIsSheetNo so that the later error returns
                // report failure.
                res.bResult = false;
                string check_out_flag = string.Empty, check_out_day = string.Empty, check_out_date = string.Empty;
                // Supplier lookup with flag "S"; when no matching row exists bResult is false and
                // pay_date keeps whatever value was uploaded.
                Result ret = GetSupCustInfo(model.master.sup_no, "S", out check_out_flag, out check_out_day, out check_out_date);
                if (ret.bResult)
                {
                    // With no oper_date the rule starts from the current server time instead.
                    DateTime createTime = DateTime.Now;
                    if (model.master.oper_date != null)
                    {
                        createTime = (DateTime)model.master.oper_date;
                    }
                    Log.WriteDebug(GetType(), "付款日期1：" + model.master.pay_date);
                    // SupCustDateRule gets check_out_flag as read and the day and date strings
                    // converted through ToIntEx; its result overwrites the uploaded pay_date
                    // before the master parameters read it further down.
                    model.master.pay_date = new BizRule().SupCustDateRule(check_out_flag, UtilityHandler.ToIntEx(check_out_day),
                        UtilityHandler.ToIntEx(check_out_date), createTime);

                    Log.WriteDebug(GetType(), "付款日期2：" + model.master.pay_date);
                }
                #endregion

                #region 采购订货主数据

                // Running total of the detail sub_amt values, compared with sheet_amt once all
                // detail lines have been queued.
                decimal decTotalAmount = 0;

                var branchNo = model.master.branch_no;
                strSql = new StringBuilder();
                // Many master columns are literals in the SQL text: empty p_sheet_no, paid_amount
                // 0, trans_no 'P', order_status '0', sale_way 'A', approve_man '0', num1 to num3
                // as 0, discount 1, empty send_addr, approveed_id '0' and del_flag '0'.
                strSql.Append("INSERT INTO co_t_order_main (p_sheet_no,sheet_no,sup_no,order_man,oper_id,valid_date,oper_date,");
                strSql.Append("total_amount,paid_amount,trans_no,order_status,coin_code,branch_no,sale_way,approve_man,");
                strSql.Append("num1,num2,num3,discount,send_addr,approve_flag,memo,approveed_id,del_flag,create_branch,pay_date");
                strSql.Append(")VALUES('',@sheet_no,@sup_no,@order_man,@oper_id,@valid_date,@oper_date,");
                strSql.Append("@total_amount,0,'P','0',@coin_code,@branch_no,'A','0',");
                strSql.Append("0,0,0,1,'',@approve_flag,@memo,'0','0',@create_branch,@pay_date)");

                parameters = new SqlParameter[13];
                parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 14);
                parameters[1] = new SqlParameter("@sup_no", SqlDbType.VarChar, 8);
                parameters[2] = new SqlParameter("@order_man", SqlDbType.VarChar, 4);
                parameters[3] = new SqlParameter("@oper_id", SqlDbType.VarChar, 4);
                parameters[4] = new SqlParameter("@valid_date", SqlDbType.DateTime);
                parameters[5] = new SqlParameter("@oper_date", SqlDbType.DateTime);
                parameters[6] = new SqlParameter("@total_amount", SqlDbType.Decimal, 14);
                parameters[7] = new SqlParameter("@coin_code", SqlDbType.VarChar, 3);
                parameters[8] = new SqlParameter("@branch_no", SqlDbType.VarChar, 6);
                parameters[9] = new SqlParameter("@approve_flag", SqlDbType.VarChar, 1);
                parameters[10] = new SqlParameter("@memo", SqlDbType.VarChar, 60);
                parameters[11] = new SqlParameter("@create_branch", SqlDbType.VarChar, 6);
                parameters[12] = new SqlParameter("@pay_date", SqlDbType.DateTime);

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.sup_no;
                parameters[2].Value = model.master.deal_man;
                parameters[3].Value = model.master.oper_id;
                // A missing valid_date becomes 15 days after the current time; an order uploaded
                // at 10:00 on the 1st of a month gets a valid_date of 10:00 on the 16th.
                parameters[4].Value = model.master.valid_date == null
                                          ? DateTime.Now.AddDays(15)
                                          : model.master.valid_date;
                parameters[5].Value = model.master.oper_date;
                parameters[6].Value = model.master.sheet_amt;
                // A null, empty or whitespace-only coin_code falls back to "RMB".
                parameters[7].Value = string.IsNullOrWhiteSpace(model.master.coin_code) ? "RMB" : model.master.coin_code;
                parameters[8].Value = branchNo;
                // approve_flag is bound to "0" whatever was uploaded; only the approval step after
                // the batch can change it.
                parameters[9].Value = "0";
                parameters[10].Value = model.master.m_memo;
                // create_branch is the first two characters of branch_no, or the whole value when
                // it has two characters or fewer: "010203" gives "01" and "5" stays "5". branch_no
                // must not be null here, or reading Length throws.
                parameters[11].Value = branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo;
                parameters[12].Value = model.master.pay_date;

                listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表]新增 参数：softid " + parameters[0].Value + ",sheet_no " +
                                                  parameters[1].Value + ",branch_no " + parameters[2].Value +
                                                  " ；SQL语句：" + strSql.ToString());

                #endregion

                #region 采购订货详情

                // Each detail line is validated, possibly adjusted, added to the total and queued
                // in that order; the first unknown item ends the call.
                foreach (po_detail details in model.detail)
                {
                    #region 校验 商品master主表中否存在

                    var goodInfo = new BizGoods().GetInfo(details.item_id);

                    // An item counts as known when GetInfo returns a record with item_no set; the
                    // stored item_no and barcode are then taken from that record rather than from
                    // the upload.
                    if (goodInfo == null || goodInfo.item_no == null)
                    {
                        res.errMsg = "采购订货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + details.item_id + " 不存在!";
                        return res;
                    }
                    #endregion

                    #region 单位系数处理

                    // Unit factor rule: only a max_pack of exactly 1 on an item_id that begins
                    // with "PK" is replaced by GetItemUnit; a factor of 2, a null factor or any
                    // other prefix is kept as uploaded.
                    if (details.max_pack != null && details.max_pack == 1)
                    {
                        if (details.item_id.Length >= 2 && details.item_id.Substring(0, 2) == "PK")
                        {
                            details.max_pack = new BizGoods().GetItemUnit(details.item_id);
                        }
                    }
                    #endregion

                    //明细汇总金额
                    decTotalAmount += UtilityHandler.ToDecimalEx(details.sub_amt);
                    // The line's sub_amt has just been added to the total through ToDecimalEx,
                    // before its insert is built, so every queued line counts towards the
                    // comparison with sheet_amt.
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO co_t_order_child (sheet_no,item_no,unit_no,unit_factor,source_price,in_price,order_qnty,sub_amount,");
                    strSql.Append("real_qty,other1,num1,num2,num3,barcode,sheet_sort,discount,real_nprice,sub_namt,color_no,cm_no,tax_rate,tax_amt");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,@order_qnty,@sub_amount,");
                    // real_qty and num1 to num3 are literal zeros in the detail SQL; the other
                    // columns come from the parameters below.
                    strSql.Append("0,@other1,0,0,0,@barcode,@sheet_sort,@discount,@real_nprice,@sub_namt,@color_no,@cm_no,@tax_rate,@tax_amt )");

                    parameters = new SqlParameter[18];
                    parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 14);
                    parameters[1] = new SqlParameter("@item_no", SqlDbType.VarChar, 13);
                    parameters[2] = new SqlParameter("@unit_no", SqlDbType.VarChar, 10);
                    parameters[3] = new SqlParameter("@unit_factor", SqlDbType.Decimal, 14);
                    parameters[4] = new SqlParameter("@source_price", SqlDbType.Decimal, 14);
                    parameters[5] = new SqlParameter("@in_price", SqlDbType.Decimal, 14);
                    parameters[6] = new SqlParameter("@order_qnty", SqlDbType.Decimal, 14);
                    parameters[7] = new SqlParameter("@sub_amount", SqlDbType.Decimal, 14);
                    parameters[8] = new SqlParameter("@other1", SqlDbType.VarChar, 60);
                    parameters[9] = new SqlParameter("@barcode", SqlDbType.VarChar, 25);
                    parameters[10] = new SqlParameter("@sheet_sort", SqlDbType.Int);
                    parameters[11] = new SqlParameter("@discount", SqlDbType.Decimal, 14);
                    parameters[12] = new SqlParameter("@real_nprice", SqlDbType.Decimal, 24);
                    parameters[13] = new SqlParameter("@sub_namt", SqlDbType.Decimal, 24);
                    parameters[14] = new SqlParameter("@color_no", SqlDbType.VarChar, 6);
                    parameters[15] = new SqlParameter("@cm_no", SqlDbType.VarChar, 6);
                    parameters[16] = new SqlParameter("@tax_rate", SqlDbType.Decimal, 8);
                    parameters[17] = new SqlParameter("@tax_amt", SqlDbType.Decimal, 24);

                    parameters[0].Value = details.sheet_no;
                    // item_no and barcode come from the goods record found above, not from the
                    // uploaded detail.
                    parameters[1].Value = goodInfo.item_no;
                    parameters[2].Value = details.unit_no;
                    // unit_factor receives max_pack after the PK adjustment, so a "PK" line
                    // uploaded with 1 stores the factor GetItemUnit returned.
                    parameters[3].Value = details.max_pack;
                    parameters[4].Value = details.org_prc;
                    parameters[5].Value = details.real_prc;
                    parameters[6].Value = details.sub_qty;
                    // order_qnty is sent with precision 18 and scale 4, allowing four decimal
                    // places in the ordered quantity.
                    parameters[6].Precision = 18;
                    parameters[6].Scale = 4;
                    parameters[7].Value = details.sub_amt;
                    parameters[8].Value = details.m_memo;
                    parameters[9].Value = goodInfo.barcode;
                    parameters[10].Value = details.sheet_sort;
                    // The discount column is fed from the line's zk_rate.
                    parameters[11].Value = details.zk_rate;
                    parameters[12].Value = details.real_nprice;
                    parameters[13].Value = details.sub_namt;
                    parameters[14].Value = details.color_no;
                    parameters[15].Value = details.cm_no;
                    parameters[16].Value = details.tax_rate;
                    parameters[17].Value = details.tax_amt;

                    listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value +
                                                      ",item_id " + parameters[1].Value + " ；SQL语句：" +
                                                      strSql.ToString());
                }
                #endregion

                // decimal arithmetic makes the check exact: lines of 10.10 and 4.90 give 15.00,
                // which matches a sheet_amt of 15.00, while any difference, even 0.01, rejects the
                // whole batch with both totals in the message.
                if (decTotalAmount != model.master.sheet_amt)
                {
                    res.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + decTotalAmount +
                                      "," + model.master.sheet_amt;
                    return res;
                }
            }



            // Runs only after every sheet has passed the existence, item and amount checks.
            var rows = DbHelperSQL.ExecuteSqlTranByUp(listCmdInfo);

            if (UtilityHandler.ToIntEx((rows)) > 0)
            {
                res.errMsg = "上传成功！";
                res.bResult = true;

                #region 订单自动审核

                // Approval loop as in JhAdd: per sheet, only for is_approve "1", route chosen by
                // the presence of pr_sheet_appr_pb in sysobjects.
                foreach (var po in models)
                {
                    if (po.is_approve == "1")
                    {
                        SaveReturnResult ret = new SaveReturnResult();
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0)
                        {
                            #region 新的逻辑

                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // Code "PO" with co_t_order_main and its approve_flag column;
                            // cm_branch is the branch argument.
                            ret = qtup.CheckOrderByAll("PO", po.master.sheet_no, "co_t_order_main",
                                                       "approve_flag", po.master.oper_id,
                                                       po.master.cm_branch, po.master.computer_name, "采购订货单", po.master.appr_text);
                            // On failure the method returns at once, so the picture upload and the
                            // sheets after this one are skipped.
                            if (!ret.boolReturn)
                            {
                                res.approveErr = ret.errmessage;
                                return res;
                            }
                            #endregion
                        }
                        else
                        {
                            #region 老的方式

                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // ApprovePo also receives cm_branch, which it hands on to
                            // CheckAllOrder.
                            ret = ApprovePo(po.master.branch_no, po.master.sheet_no, po.master.oper_id, po.master.cm_branch);
                            if (!ret.boolReturn)
                            {
                                res.approveErr = ret.errmessage;
                            }
                            #endregion
                        }

                        #region 上传签名图片成功后, 修改COS中对应的小票签名的名称

                        // The picture is uploaded only after a successful approval from either
                        // route; when the older route fails, the upload is skipped and the loop
                        // moves on.
                        if (ret.boolReturn && po.signature != null && !string.IsNullOrWhiteSpace(po.signature.picture))
                        {
                            // A failed picture upload is added to approveErr and leaves res as it is.
                            Result picRes = lsup.UpPic(po.signature, ret.message, ret.message2);
                            if (picRes != null && !picRes.bResult)
                                res.approveErr = string.IsNullOrEmpty(res.approveErr) ? picRes.errMsg : res.approveErr + ";" + picRes.errMsg;
                        }
                        #endregion

                    }
                }
                #endregion
            }
            else
            {
                // A result of zero or below leaves bResult false and skips approval entirely.
                res.errMsg = "上传失败！";
            }
            return res;
        }

        /// <summary>
        /// 采购订货单(PO)审核
        /// </summary>
        /// <param name="branchNo">门店是机构码</param>
        /// <param name="sheetNo">单号</param>
        /// <param name="operId">业务员</param>
        /// <param name="cmBranch">创建机构</param>
        /// <returns></returns>
        public SaveReturnResult ApprovePo(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // Starts as a failure, so early returns and exceptions yield boolReturn false with a
            // message.
            SaveReturnResult ret = new SaveReturnResult { boolReturn = false, errmessage = "单据审核失败！" };

            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                #region 校验采购订货单是否存在
                // The same three checks as for the plan sheet, in the same order: exists, not yet
                // approved, has a detail with a positive quantity.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return ret;
                }
                #endregion

                #region 校验采购订货单是否已经存在
                // approve_flag NULL is read as an empty string and so counts as unapproved; only
                // '1' blocks a second approval.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return ret;
                }
                #endregion

                #region 校验采购订货单单明细是否存在
                // Details count only when order_qnty is above zero; a sheet whose lines all have a
                // zero or NULL quantity is reported as having no details.
                if (DbHelperSQL.GetCount("co_t_order_child", string.Format(" sheet_no ='{0}' And IsNull(order_qnty,0) > 0 ", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return ret;
                }
                #endregion

                // CheckAllOrder gets code "PO" and cmBranch; branchNo is used only in the debug
                // message above.
                ret = qtup.CheckAllOrder("PO", sheetNo, "co_t_order_main", cmBranch,
                                 operId, "采购订货单");
            }
            catch (Exception exp)
            {
                // The exception is logged and its message returned; ret keeps boolReturn false
                // because the CheckAllOrder assignment did not complete.
                Log.WriteLog(typeof(BizCaiGouUpload), exp);
                ret.errmessage = exp.Message;
            }

            return ret;
        }

        #endregion

        #region 采购验收单  PI 单号

        /// <summary>
        /// 采购入库单
        /// </summary>
        public override Result PiAdd(List<piUpdata> models)
        {
            // Like PoAdd, with a payment-date step and an amount check, but the rows go to
            // ic_t_inout_store_master and ic_t_inout_store_detail, and auto-approval first asks
            // GetCheckRecord whether the sheet may still be approved.
            Result res = new Result();
            StringBuilder strSql = null;
            res.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> listCmdInfo = new List<CommandInfo>();

            foreach (piUpdata model in models)
            {
                #region 校验企业性

                // Null master or a softid other than -5 rejects the whole list before anything
                // runs.
                if (model.master == null || model.master.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }

                #endregion

                #region 启用自动校验单号

                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                //校验销售单据是否存在
                res = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master",
                        model.master.oper_date == null ? "" : Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));

                // An empty string is passed as the date when oper_date is null; a false result
                // from ChkIsSheetNo returns unchanged.
                if (!res.bResult)
                {
                    return res;
                }

                #endregion

                #region 计算付款时间

                // Clears the success flag carried over from ChkIsSheetNo before the checks that
                // can still fail.
                res.bResult = false;
                string check_out_flag = string.Empty, check_out_day = string.Empty, check_out_date = string.Empty;
                // Same supplier lookup as PoAdd with flag "S"; without a match the uploaded
                // pay_date is kept.
                Result ret = GetSupCustInfo(model.master.sup_no, "S", out check_out_flag, out check_out_day, out check_out_date);
                if (ret.bResult)
                {
                    DateTime createTime = DateTime.Now;
                    if (model.master.oper_date != null)
                    {
                        createTime = (DateTime)model.master.oper_date;
                    }
                    Log.WriteDebug(GetType(), "付款日期1：" + model.master.pay_date);
                    // The computed date replaces pay_date, which the master insert below then
                    // reads.
                    model.master.pay_date = new BizRule().SupCustDateRule(check_out_flag, UtilityHandler.ToIntEx(check_out_day),
                        UtilityHandler.ToIntEx(check_out_date), createTime);

                    Log.WriteDebug(GetType(), "付款日期2：" + model.master.pay_date);
                }
                #endregion

                #region 采购入库单主数据

                // Total of detail sub_amt, checked against sheet_amt after the detail lines.
                decimal decTotalAmount = 0;

                var branchNo = model.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ic_t_inout_store_master (");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other1,display_flag,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,approveed_id,create_branch,local_date,sale_no,coin_no ");
                strSql.Append(")VALUES(");
                // Literal master values in the SQL: trans_no 'A', db_no '+', empty pay_way,
                // approve_flag '0', display_flag '1', tax_amount 0, discount 1, approve_man '0',
                // num1 to num3 as 0, empty send_addr and approveed_id '0'.
                strSql.Append("@sheet_no,@voucher_no,'A','+',@branch_no,@cust_no,'',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,'',@jh,'0',@create_branch,@local_date,@sale_no,@coin_no )");

                parameters = new SqlParameter[16];
                parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 14);
                parameters[1] = new SqlParameter("@voucher_no", SqlDbType.VarChar, 14);
                parameters[2] = new SqlParameter("@branch_no", SqlDbType.VarChar, 6);
                parameters[3] = new SqlParameter("@cust_no", SqlDbType.VarChar, 8);
                parameters[4] = new SqlParameter("@real_amount", SqlDbType.Decimal, 14);
                parameters[5] = new SqlParameter("@total_amount", SqlDbType.Decimal, 14);
                parameters[6] = new SqlParameter("@oper_id", SqlDbType.VarChar, 4);
                parameters[7] = new SqlParameter("@sale_man", SqlDbType.VarChar, 4);
                parameters[8] = new SqlParameter("@oper_date", SqlDbType.DateTime);
                parameters[9] = new SqlParameter("@pay_date", SqlDbType.DateTime);
                parameters[10] = new SqlParameter("@other1", SqlDbType.VarChar, 60);
                parameters[11] = new SqlParameter("@jh", SqlDbType.VarChar, 40);
                parameters[12] = new SqlParameter("@create_branch", SqlDbType.VarChar, 6);
                parameters[13] = new SqlParameter("@local_date", SqlDbType.DateTime);
                parameters[14] = new SqlParameter("@sale_no", SqlDbType.VarChar, 1);
                parameters[15] = new SqlParameter("@coin_no", SqlDbType.VarChar, 3);

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.voucher_no;
                parameters[2].Value = branchNo;
                parameters[3].Value = model.master.sup_no;
                // inout_amount and total_amount both receive sheet_amt, the same value the detail
                // total must equal.
                parameters[4].Value = model.master.sheet_amt;
                parameters[5].Value = model.master.sheet_amt;
                parameters[6].Value = model.master.oper_id;
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.pay_date;
                parameters[10].Value = model.master.m_memo;
                // jh is always written as an empty string.
                parameters[11].Value = "";
                // First two characters of branch_no, or all of it when two or shorter; branch_no
                // must not be null.
                parameters[12].Value =  branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo;
                // local_date gets the same oper_date as the oper_date column.
                parameters[13].Value = model.master.oper_date;
                // Blank sale_no defaults to "A" and blank coin_no to "RMB".
                parameters[14].Value = string.IsNullOrWhiteSpace(model.master.sale_no) ? "A" : model.master.sale_no;
                parameters[15].Value = string.IsNullOrWhiteSpace(model.master.coin_no) ? "RMB" : model.master.coin_no;

                listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " +
                                                  parameters[1].Value + ",branch_no " + parameters[2].Value +
                                                  " ；SQL语句：" + strSql.ToString());

                #endregion

                #region 采购入库单详情

                foreach (pi_detail details in model.detail)
                {
                    #region 校验 商品master主表中否存在

                    var goodInfo = new BizGoods().GetInfo(details.item_id);

                    // Known only when the goods record has item_no; its item_no and barcode are
                    // what the detail row stores.
                    if (goodInfo == null || goodInfo.item_no == null)
                    {
                        res.errMsg = "入库验收单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + details.item_id + " 不存在!";
                        return res;
                    }
                    #endregion

                    #region 单位系数处理

                    // Only a max_pack of exactly 1 on an item_id beginning with "PK" is replaced
                    // by GetItemUnit; every other value is kept.
                    if (details.max_pack != null && details.max_pack == 1)
                    {
                        if (details.item_id.Length >= 2 && details.item_id.Substring(0, 2) == "PK")
                        {
                            details.max_pack = new BizGoods().GetItemUnit(details.item_id);
                        }
                    }
                    #endregion

                    //明细汇总金额
                    decTotalAmount += UtilityHandler.ToDecimalEx(details.sub_amt);
                    // sub_amt has already been added to the running total before this insert is
                    // built.
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,discount,");
                    strSql.Append("voucher_no,voucher_sheet_sort,order_freeqty,real_nprice,sub_namt,approve_date,color_no,cm_no,valid_date,birth_date,tax,tax_amt");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    strSql.Append("@cost_price,@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,@discount,");
                    strSql.Append("@voucher_no,@voucher_sheet_sort,@order_freeqty,@real_nprice,@sub_namt,@approve_date,@color_no,@cm_no,@valid_date,@birth_date,@tax,@tax_amt)");

                    parameters = new SqlParameter[27];
                    parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 14);
                    parameters[1] = new SqlParameter("@item_no", SqlDbType.VarChar, 13);
                    parameters[2] = new SqlParameter("@unit_no", SqlDbType.VarChar, 10);
                    parameters[3] = new SqlParameter("@unit_factor", SqlDbType.Decimal, 14);
                    parameters[4] = new SqlParameter("@org_prc", SqlDbType.Decimal, 14);
                    parameters[5] = new SqlParameter("@orgi_price", SqlDbType.Decimal, 14);
                    parameters[6] = new SqlParameter("@real_price", SqlDbType.Decimal, 14);
                    parameters[7] = new SqlParameter("@cost_price", SqlDbType.Decimal, 14);
                    parameters[8] = new SqlParameter("@sale_qnty", SqlDbType.Decimal, 14);
                    parameters[9] = new SqlParameter("@sale_money", SqlDbType.Decimal, 14);
                    parameters[10] = new SqlParameter("@other1", SqlDbType.VarChar, 60);
                    parameters[11] = new SqlParameter("@barcode", SqlDbType.VarChar, 25);
                    parameters[12] = new SqlParameter("@sheet_sort", SqlDbType.Int);
                    parameters[13] = new SqlParameter("@ret_qnty", SqlDbType.Decimal, 14);
                    parameters[14] = new SqlParameter("@discount", SqlDbType.Decimal, 14);
                    parameters[15] = new SqlParameter("@voucher_no", SqlDbType.VarChar, 14);
                    parameters[16] = new SqlParameter("@voucher_sheet_sort", SqlDbType.Int);
                    parameters[17] = new SqlParameter("@order_freeqty", SqlDbType.Decimal, 14);
                    parameters[18] = new SqlParameter("@real_nprice", SqlDbType.Decimal, 24);
                    parameters[19] = new SqlParameter("@sub_namt", SqlDbType.Decimal, 24);
                    parameters[20] = new SqlParameter("@approve_date", SqlDbType.DateTime);
                    parameters[21] = new SqlParameter("@color_no", SqlDbType.VarChar, 6);
                    parameters[22] = new SqlParameter("@cm_no", SqlDbType.VarChar, 6);
                    parameters[23] = new SqlParameter("@valid_date", SqlDbType.DateTime);
                    parameters[24] = new SqlParameter("@birth_date", SqlDbType.DateTime);
                    parameters[25] = new SqlParameter("@tax", SqlDbType.Decimal, 8);
                    parameters[26] = new SqlParameter("@tax_amt", SqlDbType.Decimal, 24);

                    parameters[0].Value = details.sheet_no;
                    parameters[1].Value = goodInfo.item_no;
                    parameters[2].Value = details.unit_no;
                    parameters[3].Value = details.max_pack;
                    parameters[4].Value = details.org_prc;
                    parameters[5].Value = details.orgi_price;
                    parameters[6].Value = details.real_prc;
                    parameters[7].Value = details.cost_prc;
                    // The in_qty column, bound through @sale_qnty, takes sub_qty with precision 18
                    // and scale 4; the ret_qnty column takes the detail's in_qty field instead.
                    parameters[8].Value = details.sub_qty;
                    parameters[8].Precision = 18;
                    parameters[8].Scale = 4;
                    parameters[9].Value = details.sub_amt;
                    parameters[10].Value = details.m_memo;
                    parameters[11].Value = goodInfo.barcode;
                    parameters[12].Value = details.sheet_sort;
                    parameters[13].Value = details.in_qty;
                    parameters[14].Value = details.zk_rate;
                    parameters[15].Value = details.voucher_no;
                    // voucher_sheet_sort is fed from voucher_sort.
                    parameters[16].Value = details.voucher_sort;
                    parameters[17].Value = details.order_freeqty;
                    parameters[18].Value = details.real_nprice;
                    parameters[19].Value = details.sub_namt;
                    // approve_date comes from the master's approve_date, so every line of a sheet
                    // gets the same value.
                    parameters[20].Value = model.master.approve_date;
                    parameters[21].Value = details.color_no;
                    parameters[22].Value = details.cm_no;

                    parameters[23].Value = details.valid_date;
                    // birth_date is fed from the detail's begin_date.
                    parameters[24].Value = details.begin_date;
                    parameters[25].Value = details.tax;
                    parameters[26].Value = details.tax_amt;

                    listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value +
                                                      ",item_id " + parameters[1].Value + " ；SQL语句：" +
                                                      strSql.ToString());
                }
                #endregion

                // Exact decimal comparison; a mismatch returns both totals and nothing from the
                // batch runs.
                if (decTotalAmount != model.master.sheet_amt)
                {
                    res.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + decTotalAmount +
                                      "," + model.master.sheet_amt;
                    return res;
                }
            }

            // Single execution for all sheets that passed validation.
            var rows = DbHelperSQL.ExecuteSqlTranByUp(listCmdInfo);

            if (UtilityHandler.ToIntEx((rows)) > 0)
            {
                res.errMsg = "上传成功！";
                res.bResult = true;

                #region 订单自动审核
                foreach (var po in models)
                {

                    if (po.is_approve == "1")
                    {
                        ///查询此单是否已经审核,如果已经审核通过,则不再次审核
                        Result ret = new BizRule().GetCheckRecord(po.master.sheet_no.Substring(0, 2), po.master.sheet_no);

                        // GetCheckRecord is called with the first two characters of sheet_no and
                        // the whole sheet_no, so sheet_no needs at least two characters or
                        // Substring throws. Approval goes ahead only when key is "0"; any other
                        // key puts its errMsg into approveErr and skips both approval and picture
                        // upload for this sheet.
                        if (ret.key == "0")
                        {
                            SaveReturnResult apiRe = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0)
                            {
                                #region 新的逻辑

                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Code "PI" with ic_t_inout_store_master and its approve_flag
                                // column; cm_branch is the branch argument.
                                apiRe = qtup.CheckOrderByAll("PI", po.master.sheet_no, "ic_t_inout_store_master",
                                                        "approve_flag", po.master.oper_id,
                                                        po.master.cm_branch, po.master.computer_name, "采购入库验收单", po.master.appr_text);
                                // A failure returns immediately, leaving sheets later in the list
                                // unapproved.
                                if (!apiRe.boolReturn)
                                {
                                    res.approveErr = apiRe.errmessage;
                                    return res;
                                }
                                #endregion
                            }
                            else
                            {
                                #region 老的方式

                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // ApprovePi gets branch_no, sheet_no, oper_id and cm_branch; a
                                // failure sets approveErr and the loop continues.
                                apiRe = ApprovePi(po.master.branch_no, po.master.sheet_no, po.master.oper_id,
                                                po.master.cm_branch);
                                if (!apiRe.boolReturn)
                                {
                                    res.approveErr = apiRe.errmessage;
                                }
                                #endregion
                            }

                            #region 上传签名图片成功后, 修改COS中对应的小票签名的名称

                            // Only after a successful approval; a failed UpPic is appended after a
                            // semicolon to any approveErr already present, or becomes it when
                            // empty.
                            if (apiRe.boolReturn && po.signature != null && !string.IsNullOrWhiteSpace(po.signature.picture))
                            {
                                Result picRes = lsup.UpPic(po.signature, apiRe.message, apiRe.message2);
                                if (picRes != null && !picRes.bResult)
                                    res.approveErr = string.IsNullOrEmpty(res.approveErr) ? picRes.errMsg : res.approveErr + ";" + picRes.errMsg;
                            }
                            #endregion
                        }
                        else
                        {
                            res.approveErr = ret.errMsg;
                        }
                    }
                }
                #endregion
            }
            else
            {
                // Zero or fewer affected rows: bResult stays false and approval is not attempted.
                res.errMsg = "上传失败！";
            }
            return res;
        }

        /// <summary>
        /// 采购入库单(PI)审核
        /// </summary>
        /// <param name="branchNo">门店是机构码</param>
        /// <param name="sheetNo">门单号</param>
        /// <param name="operId">业务员</param>
        /// <param name="cmBranch">创建机构</param>
        /// <returns></returns>
        public SaveReturnResult ApprovePi(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // Begins as a failure so that every early return or exception yields boolReturn false.
            SaveReturnResult ret = new SaveReturnResult { boolReturn = false, errmessage = "单据审核失败！" };

            Log.WriteDebug(string.Format("审核采购入库验收 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                #region 校验采购入库单是否存在
                // The checks run in order: the sheet exists, is not approved, and has a detail
                // with positive quantity.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return ret;
                }
                #endregion

                #region 校验采购入库单是否已经存在
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return ret;
                }
                #endregion

                #region 校验采购入库单单明细是否存在
                // Details count only with in_qty above zero, the column PiAdd fills from sub_qty.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty, 0) > 0 ", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return ret;
                }
                #endregion

                // Code "PI" with cmBranch; branchNo appears only in the debug message.
                ret = qtup.CheckAllOrder("PI", sheetNo, "ic_t_inout_store_master", cmBranch,
                                 operId, "采购入库验收单");
            }
            catch (Exception exp)
            {
                // Logged, and the exception message becomes errmessage while boolReturn stays
                // false.
                Log.WriteLog(typeof(BizCaiGouUpload), exp);
                ret.errmessage = exp.Message;
            }

            return ret;
        }

        #endregion

        #region 采购退货单  RO 单号

        /// <summary>
        /// 采购退货单
        /// </summary>
        public override Result RoAdd(List<roUpdata> models)
        {
            // Same shape as PiAdd on the same two tables, but trans_no is 'F' and there is no
            // payment-date step, so pay_date is written exactly as uploaded.
            Result res = new Result();
            StringBuilder strSql = null;
            res.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> listCmdInfo = new List<CommandInfo>();

            foreach (roUpdata model in models)
            {
                #region 校验企业性

                // Null master or a softid other than -5 rejects the whole list.
                if (model.master == null || model.master.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }

                #endregion

                #region 启用自动校验单号

                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                //校验销售单据是否存在
                res = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master",
                        model.master.oper_date == null ? "" : Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));

                // A false ChkIsSheetNo result is returned as it is; for a null oper_date an empty
                // date string was passed.
                if (!res.bResult)
                {
                    return res;
                }

                #endregion

                #region 采购退货单主数据

                // Clears the success flag from ChkIsSheetNo so that later failures report false.
                res.bResult = false;

                decimal decTotalAmount = 0;

                var branchNo = model.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ic_t_inout_store_master (");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                // Compared with the PiAdd insert, this master has no local_date or approveed_id
                // columns.
                strSql.Append("oper_date,pay_date,other1,display_flag,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,create_branch,sale_no,coin_no ");
                strSql.Append(")VALUES(");
                // Literal values: trans_no 'F', db_no '+', empty pay_way, approve_flag '0',
                // display_flag '1', tax_amount 0, discount 1, approve_man '0', num1 to num3 as 0
                // and empty send_addr.
                strSql.Append("@sheet_no,@voucher_no,'F','+',@branch_no,@cust_no,'',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,'',@jh,@create_branch,@sale_no,@coin_no )");

                parameters = new SqlParameter[15];
                parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 14);
                parameters[1] = new SqlParameter("@voucher_no", SqlDbType.VarChar, 14);
                parameters[2] = new SqlParameter("@branch_no", SqlDbType.VarChar, 6);
                parameters[3] = new SqlParameter("@cust_no", SqlDbType.VarChar, 8);
                parameters[4] = new SqlParameter("@real_amount", SqlDbType.Decimal, 14);
                parameters[5] = new SqlParameter("@total_amount", SqlDbType.Decimal, 14);
                parameters[6] = new SqlParameter("@oper_id", SqlDbType.VarChar, 4);
                parameters[7] = new SqlParameter("@sale_man", SqlDbType.VarChar, 4);
                parameters[8] = new SqlParameter("@oper_date", SqlDbType.DateTime);
                parameters[9] = new SqlParameter("@pay_date", SqlDbType.DateTime);
                parameters[10] = new SqlParameter("@other1", SqlDbType.VarChar, 60);
                parameters[11] = new SqlParameter("@jh", SqlDbType.VarChar, 40);
                parameters[12] = new SqlParameter("@create_branch", SqlDbType.VarChar, 6);
                parameters[13] = new SqlParameter("@sale_no", SqlDbType.VarChar, 1);
                parameters[14] = new SqlParameter("@coin_no", SqlDbType.VarChar, 3);

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.voucher_no;
                parameters[2].Value = branchNo;
                parameters[3].Value = model.master.sup_no;
                // inout_amount and total_amount both take sheet_amt.
                parameters[4].Value = model.master.sheet_amt;
                parameters[5].Value = model.master.sheet_amt;
                parameters[6].Value = model.master.oper_id;
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.pay_date;
                parameters[10].Value = model.master.m_memo;
                parameters[11].Value = "";
                // First two characters of branch_no, or all of it when it has two or fewer;
                // branch_no must not be null.
                parameters[12].Value = branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo;
                // sale_no defaults to "A" and coin_no to "RMB" when blank.
                parameters[13].Value = string.IsNullOrWhiteSpace(model.master.sale_no) ? "A" : model.master.sale_no;
                parameters[14].Value = string.IsNullOrWhiteSpace(model.master.coin_no) ? "RMB" : model.master.coin_no;

                listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " +
                                                  parameters[1].Value + ",branch_no " + parameters[2].Value +
                                                  " ；SQL语句：" + strSql.ToString());

                #endregion

                #region 采购退货单详情

                foreach (ro_detail details in model.detail)
                {
                    #region 校验 商品master主表中否存在

                    var goodInfo = new BizGoods().GetInfo(details.item_id);

                    // Known only when the goods record has item_no; that record's item_no and
                    // barcode are stored on the detail line.
                    if (goodInfo == null || goodInfo.item_no == null)
                    {
                        res.errMsg = "采购退货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + details.item_id + " 不存在!";
                        return res;
                    }
                    #endregion

                    #region 单位系数处理

                    // The PK rule: a max_pack of exactly 1 on an item_id that starts with "PK" is
                    // replaced by GetItemUnit.
                    if (details.max_pack != null && details.max_pack == 1)
                    {
                        if (details.item_id.Length >= 2 && details.item_id.Substring(0, 2) == "PK")
                        {
                            details.max_pack = new BizGoods().GetItemUnit(details.item_id);
                        }
                    }
                    #endregion

                    //明细汇总金额
                    decTotalAmount += UtilityHandler.ToDecimalEx(details.sub_amt);
                    // sub_amt is already in the running total at this point.
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_detail (sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,appoint_no,appoint_sort,real_nprice,sub_namt");
                    // This detail insert adds the appoint_* columns, which are filled from
                    // voucher, supplier and uploaded appoint fields.
                    strSql.Append(",approve_date,appoint_qty,appoint_tkey,appoint_pact,appoint_dsort,color_no,cm_no,valid_date,tax,tax_amt,appoint_type) VALUES (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    strSql.Append("@cost_price,@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    // order_freeqty is a literal 0 here, unlike PiAdd, which binds it from the
                    // upload.
                    strSql.Append("@discount,@voucher_no,@voucher_sheet_sort,0,@appoint_no,@appoint_sort,@real_nprice,@sub_namt");
                    strSql.Append(",@approve_date,@appoint_qty,@appoint_tkey,@appoint_pact,@appoint_dsort,@color_no,@cm_no,@valid_date,@tax,@tax_amt,@appoint_type )");

                    parameters = new SqlParameter[32];
                    parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 14);
                    parameters[1] = new SqlParameter("@item_no", SqlDbType.VarChar, 13);
                    parameters[2] = new SqlParameter("@unit_no", SqlDbType.VarChar, 10);
                    parameters[3] = new SqlParameter("@unit_factor", SqlDbType.Decimal, 14);
                    parameters[4] = new SqlParameter("@org_prc", SqlDbType.Decimal, 14);
                    parameters[5] = new SqlParameter("@orgi_price", SqlDbType.Decimal, 14);
                    parameters[6] = new SqlParameter("@real_price", SqlDbType.Decimal, 14);
                    parameters[7] = new SqlParameter("@cost_price", SqlDbType.Decimal, 14);
                    parameters[8] = new SqlParameter("@sale_qnty", SqlDbType.Decimal, 14);
                    parameters[9] = new SqlParameter("@sale_money", SqlDbType.Decimal, 14);
                    parameters[10] = new SqlParameter("@other1", SqlDbType.VarChar, 60);
                    parameters[11] = new SqlParameter("@barcode", SqlDbType.VarChar, 25);
                    parameters[12] = new SqlParameter("@sheet_sort", SqlDbType.Int);
                    parameters[13] = new SqlParameter("@ret_qnty", SqlDbType.Decimal, 14);
                    parameters[14] = new SqlParameter("@discount", SqlDbType.Decimal, 14);
                    parameters[15] = new SqlParameter("@voucher_no", SqlDbType.VarChar, 14);
                    parameters[16] = new SqlParameter("@voucher_sheet_sort", SqlDbType.Int);
                    parameters[17] = new SqlParameter("@appoint_no", SqlDbType.VarChar, 14);
                    parameters[18] = new SqlParameter("@appoint_sort", SqlDbType.Int);
                    parameters[19] = new SqlParameter("@real_nprice", SqlDbType.Decimal, 24);
                    parameters[20] = new SqlParameter("@sub_namt", SqlDbType.Decimal, 24);
                    parameters[21] = new SqlParameter("@approve_date", SqlDbType.DateTime);
                    parameters[22] = new SqlParameter("@appoint_qty", SqlDbType.Int);
                    parameters[23] = new SqlParameter("@appoint_tkey", SqlDbType.Int);
                    parameters[24] = new SqlParameter("@appoint_pact", SqlDbType.VarChar, 8);
                    parameters[25] = new SqlParameter("@appoint_dsort", SqlDbType.Int);
                    parameters[26] = new SqlParameter("@color_no", SqlDbType.VarChar, 6);
                    parameters[27] = new SqlParameter("@cm_no", SqlDbType.VarChar, 6);
                    parameters[28] = new SqlParameter("@valid_date", SqlDbType.DateTime);
                    parameters[29] = new SqlParameter("@tax", SqlDbType.Decimal, 8);
                    parameters[30] = new SqlParameter("@tax_amt", SqlDbType.Decimal, 24);
                    parameters[31] = new SqlParameter("@appoint_type", SqlDbType.VarChar, 50);



                    parameters[0].Value = details.sheet_no;
                    parameters[1].Value = goodInfo.item_no;
                    parameters[2].Value = details.unit_no;
                    parameters[3].Value = details.max_pack;
                    parameters[4].Value = details.org_prc;
                    parameters[5].Value = details.orgi_price;
                    parameters[6].Value = details.real_prc;
                    parameters[7].Value = details.cost_prc;
                    // Both in_qty and ret_qnty receive sub_qty; no precision or scale is set on
                    // this quantity parameter.
                    parameters[8].Value = details.sub_qty;
                    parameters[9].Value = details.sub_amt;
                    parameters[10].Value = details.m_memo;
                    parameters[11].Value = goodInfo.barcode;
                    parameters[12].Value = details.sheet_sort;
                    parameters[13].Value = details.sub_qty;
                    parameters[14].Value = details.zk_rate;
                    parameters[15].Value = details.voucher_no;
                    parameters[16].Value = details.voucher_sort;
                    // appoint_no and appoint_sort repeat voucher_no and voucher_sort, and
                    // appoint_dsort also takes voucher_sort.
                    parameters[17].Value = details.voucher_no;
                    parameters[18].Value = details.voucher_sort;
                    parameters[19].Value = details.real_nprice;
                    parameters[20].Value = details.sub_namt;
                    // approve_date takes the master's oper_date.
                    parameters[21].Value = model.master.oper_date;
                    parameters[22].Value = details.appoint_qty;
                    parameters[23].Value = details.appoint_tkey;
                    // appoint_pact takes the master's sup_no, so every line of a sheet carries the
                    // same supplier.
                    parameters[24].Value = model.master.sup_no;
                    parameters[25].Value = details.voucher_sort;
                    parameters[26].Value = details.color_no;
                    parameters[27].Value = details.cm_no;
                    parameters[28].Value = details.valid_date;
                    parameters[29].Value = details.tax;
                    parameters[30].Value = details.tax_amt;
                    parameters[31].Value = details.appoint_type;

                    listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value +
                                                      ",item_id " + parameters[1].Value + " ；SQL语句：" +
                                                      strSql.ToString());
                }
                #endregion

                // Exact decimal comparison of the summed sub_amt with sheet_amt; any difference
                // ends the call before execution.
                if (decTotalAmount != model.master.sheet_amt)
                {
                    res.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + decTotalAmount +
                                      "," + model.master.sheet_amt;
                    return res;
                }
            }

            // Single execution for all queued commands.
            var rows = DbHelperSQL.ExecuteSqlTranByUp(listCmdInfo);

            if (UtilityHandler.ToIntEx((rows)) > 0)
            {
                res.errMsg = "上传成功！";
                res.bResult = true;

                #region 订单自动审核

                foreach (var po in models)
                {
                    if (po.is_approve == "1")
                    {
                        ///查询此单是否已经审核,如果已经审核通过,则不再次审核
                        Result ret = new BizRule().GetCheckRecord(po.master.sheet_no.Substring(0, 2), po.master.sheet_no);

                        // sheet_no must have at least two characters for the Substring above; only
                        // key "0" lets approval go ahead, otherwise approveErr takes errMsg.
                        if (ret.key == "0")
                        {
                            SaveReturnResult apiRe = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0)
                            {
                                #region 新的逻辑

                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Code "RO" with ic_t_inout_store_master and cm_branch.
                                apiRe = qtup.CheckOrderByAll("RO", po.master.sheet_no, "ic_t_inout_store_master",
                                                        "approve_flag", po.master.oper_id,
                                                        po.master.cm_branch, po.master.computer_name, "采购退货单", po.master.appr_text);
                                // A failure returns immediately and skips the remaining sheets.
                                if (!apiRe.boolReturn)
                                {
                                    res.approveErr = apiRe.errmessage;
                                    return res;
                                }
                                #endregion
                            }
                            else
                            {
                                #region 老的方式

                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // ApproveRo gets cm_branch for CheckAllOrder; a failure sets
                                // approveErr and the loop continues.
                                apiRe = ApproveRo(po.master.branch_no, po.master.sheet_no, po.master.oper_id,
                                                po.master.cm_branch);
                                if (!apiRe.boolReturn)
                                {
                                    res.approveErr = apiRe.errmessage;
                                }
                                #endregion
                            }

                            #region 上传签名图片成功后, 修改COS中对应的小票签名的名称

                            // Picture upload only after successful approval; a failed upload is
                            // joined to approveErr with a semicolon.
                            if (apiRe.boolReturn && po.signature != null && !string.IsNullOrWhiteSpace(po.signature.picture))
                            {
                                Result picRes = lsup.UpPic(po.signature, apiRe.message, apiRe.message2);
                                if (picRes != null && !picRes.bResult)
                                    res.approveErr = string.IsNullOrEmpty(res.approveErr) ? picRes.errMsg : res.approveErr + ";" + picRes.errMsg;
                            }
                            #endregion
                        }
                        else
                        {
                            res.approveErr = ret.errMsg;
                        }
                    }
                }
                #endregion

            }
            else
            {
                // No rows affected: bResult stays false and nothing is approved.
                res.errMsg = "上传失败！";
            }
            return res;
        }

        /// <summary>
        /// 采购退货单(RO)审核
        /// </summary>
        /// <param name="branchNo">门店是机构码</param>
        /// <param name="sheetNo">门单号</param>
        /// <param name="operId">业务员</param>
        /// <param name="cmBranch">创建机构</param>
        /// <returns></returns>
        public SaveReturnResult ApproveRo(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // Begins as a failure; early returns and exceptions keep boolReturn false.
            SaveReturnResult ret = new SaveReturnResult { boolReturn = false, errmessage = "单据审核失败！" };

            Log.WriteDebug(string.Format("审核采购退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                #region 校验采购退货单是否存在
                // Existence, then approval state, then detail lines, in that order.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return ret;
                }
                #endregion

                #region 校验采购退货单是否已经存在
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return ret;
                }
                #endregion

                #region 校验采购退货单单明细是否存在
                // Details need in_qty above zero, the column RoAdd fills from sub_qty.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return ret;
                }
                #endregion

                // Code "RO" with cmBranch; branchNo only appears in the log.
                ret = qtup.CheckAllOrder("RO", sheetNo, "ic_t_inout_store_master", cmBranch,
                                 operId, "采购退货单");
            }
            catch (Exception exp)
            {
                // Logged; errmessage becomes the exception message and boolReturn stays false.
                Log.WriteLog(typeof(BizCaiGouUpload), exp);
                ret.errmessage = exp.Message;
            }

            return ret;
        }


        #endregion

        #region 用于计算付款时间

        /// <summary>
        /// Reads check_out_flag, check_out_day and check_out_date from bi_t_supcust_info for one
        /// partner number and kind flag; PoAdd and PiAdd call it with "S" and use the values only
        /// when bResult is true.
        /// </summary>
        public Result GetSupCustInfo(string supNo, string flag, out string check_out_flag, out string check_out_day, out string check_out_date)
        {
            Result res = new Result();
            res.bResult = false;

            // The out values are set to empty first so that they are defined even when the query
            // finds nothing.
            check_out_flag = string.Empty;
            check_out_day = string.Empty;
            check_out_date = string.Empty;
            // supcust_no is trimmed on both sides inside the SQL, so a stored " S001 " matches
            // supNo "S001"; supNo itself is not trimmed. Both values pass through EscapeSql.
            var infoTable =
                   DbHelperSQL.QueryTable(
                       string.Format(
                           "SELECT check_out_flag,check_out_day,check_out_date FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = '{1}' ",
                           EscapeSql(supNo), EscapeSql(flag)));
            // A null table, null Rows or zero rows leave bResult false and all three outputs
            // empty.
            if (infoTable != null && infoTable.Rows != null && infoTable.Rows.Count > 0)
            {
                // With several matching rows each one overwrites the outputs, so the last row read
                // wins; bResult turns true as soon as any row is seen.
                foreach (DataRow dr in infoTable.Rows)
                {
                    // Each column goes through ToStringEx; callers convert day and date back to
                    // integers with ToIntEx.
                    check_out_flag = UtilityHandler.ToStringEx(dr["check_out_flag"]);
                    check_out_day = UtilityHandler.ToStringEx(dr["check_out_day"]);
                    check_out_date = UtilityHandler.ToStringEx(dr["check_out_date"]);
                    res.bResult = true;
                }
            }
            return res;
        }

        #endregion

        #region 采购退货计划 JA 单号

        /// <summary>
        /// 采购退货计划单
        /// </summary>
        public override Result JaAdd(List<JaUpdata> models)
        {
            // Return-plan upload into th_t_plan_master and th_t_plan_detail: no payment-date step,
            // and the total is checked against th_amt instead of sub_amt.
            Result res = new Result();
            StringBuilder strSql = null;
            res.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> listCmdInfo = new List<CommandInfo>();

            foreach (JaUpdata model in models)
            {
                #region 校验企业性

                // Null master or a softid other than -5 rejects the whole list before anything
                // runs.
                if (model.master == null || model.master.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }

                // Logged before the sheet-number check, so rejected sheets still appear in the
                // log.
                Log.WriteDebug(typeof(BizCaiGouUpload), "[th_t_plan_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                //校验采退货计划单单据是否存在
                res = qtup.ChkIsSheetNo(null, model.master.sheet_no, "th_t_plan_master",
                    model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");

                // A false ChkIsSheetNo result returns unchanged; for a missing oper_date an empty
                // date string was passed.
                if (!res.bResult)
                {
                    return res;
                }
                #endregion

                #region 上传退货计划中主数据

                // Clears the success flag left by ChkIsSheetNo.
                res.bResult = false;

                decimal decTotalAmount = 0;

                var branchNo = model.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO th_t_plan_master (");
                // num1 to num3 are literal zeros; valid_day and approve_flag come from the upload
                // with no default, unlike JhAdd, which forces approve_flag "0" and defaults
                // valid_day to 10.
                strSql.Append("sheet_no,branch_no,deal_man,oper_id,oper_Date,valid_day,approve_flag,approve_man,other1,other3,num1,num2,num3,create_branch ");
                strSql.Append(")VALUES(");
                strSql.Append("@sheet_no,@branch_no,@deal_man,@oper_id,@oper_date,");
                strSql.Append("@valid_day,@approve_flag,@approve_man,@other1,@other3,0,0,0,@create_branch )");

                parameters = new SqlParameter[11];
                parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 16);
                parameters[1] = new SqlParameter("@branch_no", SqlDbType.VarChar, 6);
                parameters[2] = new SqlParameter("@deal_man", SqlDbType.VarChar, 4);
                parameters[3] = new SqlParameter("@oper_id", SqlDbType.VarChar, 4);
                parameters[4] = new SqlParameter("@oper_date", SqlDbType.DateTime);
                parameters[5] = new SqlParameter("@valid_day", SqlDbType.Decimal, 14);
                parameters[6] = new SqlParameter("@approve_flag", SqlDbType.VarChar, 1);
                parameters[7] = new SqlParameter("@approve_man", SqlDbType.VarChar, 4);
                parameters[8] = new SqlParameter("@other1", SqlDbType.VarChar, 60);
                parameters[9] = new SqlParameter("@other3", SqlDbType.VarChar, 60);
                parameters[10] = new SqlParameter("@create_branch", SqlDbType.VarChar, 6);

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branchNo;
                parameters[2].Value = model.master.deal_man;
                parameters[3].Value = model.master.oper_id;
                parameters[4].Value = model.master.oper_date;
                parameters[5].Value = model.master.valid_day;
                parameters[6].Value = model.master.approve_flag;
                parameters[7].Value = model.master.approve_man;
                parameters[8].Value = model.master.other1;
                parameters[9].Value = model.master.other3;
                // create_branch is read directly from the upload, not cut from branch_no as in the
                // order and store-sheet methods.
                parameters[10].Value = model.master.create_branch;

                listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizCaiGouUpload), "[th_t_plan_master表]新增 参数：sheet_no " + parameters[0].Value +
                                                  ",branch_no " + parameters[1].Value + " ；SQL语句：" +
                                                  strSql.ToString());

                #endregion

                #region 退货计划详情

                foreach (th_t_plan_detail details in model.detail)
                {
                    #region 校验 商品master主表中否存在

                    var goodInfo = new BizGoods().GetInfo(details.item_no);

                    // Known only when the goods record has item_no; that item_no and barcode are
                    // stored on the detail line.
                    if (goodInfo == null || goodInfo.item_no == null)
                    {
                        res.errMsg = "采购退货计划单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + details.item_no + " 不存在!";
                        return res;
                    }
                    #endregion

                    //明细汇总金额
                    decTotalAmount += UtilityHandler.ToDecimalEx(details.th_amt);
                    // th_amt has already been added to the running total before this insert is
                    // built.
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO th_t_plan_detail (sheet_no,item_no,unit_no,unit_factor, source_price,th_qty, th_prc, th_amt,  ");
                    strSql.Append(" other1,barcode,sheet_sort, sup_no, color_no, cm_no,batch_no) VALUES (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@th_qty,@th_prc,@th_amt,");
                    strSql.Append("@other1,@barcode,@sheet_sort,@sup_no,@color_no,@cm_no,@batch_no )");

                    parameters = new SqlParameter[15];
                    parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 14);
                    parameters[1] = new SqlParameter("@item_no", SqlDbType.VarChar, 13);
                    parameters[2] = new SqlParameter("@unit_no", SqlDbType.VarChar, 10);
                    parameters[3] = new SqlParameter("@unit_factor", SqlDbType.Decimal, 14);
                    parameters[4] = new SqlParameter("@source_price", SqlDbType.Decimal, 14);
                    parameters[5] = new SqlParameter("@th_qty", SqlDbType.Decimal, 14);
                    parameters[6] = new SqlParameter("@th_prc", SqlDbType.Decimal, 14);
                    parameters[7] = new SqlParameter("@th_amt", SqlDbType.Decimal, 14);
                    parameters[8] = new SqlParameter("@other1", SqlDbType.VarChar, 60);
                    parameters[9] = new SqlParameter("@barcode", SqlDbType.VarChar, 25);
                    parameters[10] = new SqlParameter("@sheet_sort", SqlDbType.Int);
                    parameters[11] = new SqlParameter("@sup_no", SqlDbType.VarChar, 10);
                    parameters[12] = new SqlParameter("@color_no", SqlDbType.VarChar, 6);
                    parameters[13] = new SqlParameter("@cm_no", SqlDbType.VarChar, 6);
                    parameters[14] = new SqlParameter("@batch_no", SqlDbType.VarChar, 30);

                    parameters[0].Value = details.sheet_no;
                    parameters[1].Value = goodInfo.item_no;
                    parameters[2].Value = details.unit_no;
                    parameters[3].Value = details.unit_factor;
                    parameters[4].Value = details.source_price;
                    parameters[5].Value = details.th_qty;
                    parameters[6].Value = details.th_prc;
                    parameters[7].Value = details.th_amt;
                    // The other1 column is fed from the detail's other3 field.
                    parameters[8].Value = details.other3;
                    parameters[9].Value = goodInfo.barcode;
                    parameters[10].Value = details.sheet_sort;
                    parameters[11].Value = details.sup_no;
                    parameters[12].Value = details.color_no;
                    parameters[13].Value = details.cm_no;
                    // batch_no is always written as "0".
                    parameters[14].Value = "0";


                    listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizCaiGouUpload), "[th_t_plan_detail表]新增 参数：sheet_no " + parameters[0].Value +
                                                      ",item_no " + parameters[1].Value + " ；SQL语句：" +
                                                      strSql.ToString());
                }
                #endregion

                // Exact decimal comparison of the summed th_amt with sheet_amt; a mismatch ends
                // the call before execution.
                if (decTotalAmount != model.master.sheet_amt)
                {
                    res.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + decTotalAmount +
                                      "," + model.master.sheet_amt;
                    return res;
                }
            }

            // Runs only when every sheet passed.
            var rows = DbHelperSQL.ExecuteSqlTranByUp(listCmdInfo);

            if (UtilityHandler.ToIntEx((rows)) > 0)
            {
                res.errMsg = "上传成功！";
                res.bResult = true;

                #region 订单自动审核

                foreach (var po in models)
                {
                    if (po.is_approve == "1")
                    {
                        ///查询此单是否已经审核,如果已经审核通过,则不再次审核
                        Result ret = new BizRule().GetCheckRecord(po.master.sheet_no.Substring(0, 2), po.master.sheet_no);

                        // Needs a sheet_no of two or more characters for the Substring above; only
                        // key "0" lets approval proceed.
                        if (ret.key == "0")
                        {
                            SaveReturnResult apiRe = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0)
                            {
                                #region 新的逻辑

                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Code "JA" with th_t_plan_master and cm_branch.
                                apiRe = qtup.CheckOrderByAll("JA", po.master.sheet_no, "th_t_plan_master",
                                                        "approve_flag", po.master.oper_id,
                                                        po.master.cm_branch, po.master.computer_name, "采购退货计划单", po.master.appr_text);
                                // A failure returns immediately, leaving the remaining sheets
                                // unapproved.
                                if (!apiRe.boolReturn)
                                {
                                    res.approveErr = apiRe.errmessage;
                                    return res;
                                }
                                #endregion
                            }
                            else
                            {
                                #region 老的方式

                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // ApprovePlan receives cm_branch; a failure sets approveErr and
                                // the loop continues.
                                apiRe = ApprovePlan(po.master.branch_no, po.master.sheet_no, po.master.oper_id,
                                                po.master.cm_branch);
                                if (!apiRe.boolReturn)
                                {
                                    res.approveErr = apiRe.errmessage;
                                }
                                #endregion
                            }

                            #region 上传签名图片成功后, 修改COS中对应的小票签名的名称

                            // Picture upload only after successful approval; failures are appended
                            // to approveErr.
                            if (apiRe.boolReturn && po.signature != null && !string.IsNullOrWhiteSpace(po.signature.picture))
                            {
                                Result picRes = lsup.UpPic(po.signature, apiRe.message, apiRe.message2);
                                if (picRes != null && !picRes.bResult)
                                    res.approveErr = string.IsNullOrEmpty(res.approveErr) ? picRes.errMsg : res.approveErr + ";" + picRes.errMsg;
                            }
                            #endregion
                        }
                        else
                        {
                            res.approveErr = ret.errMsg;
                        }
                    }
                }
                #endregion
            }
            else
            {
                // No rows affected: bResult stays false.
                res.errMsg = "上传失败！";
            }
            return res;
        }

        /// <summary>
        /// 采购退货计划单(JA)审核
        /// </summary>
        /// <param name="branchNo">门店是机构码</param>
        /// <param name="sheetNo">门单号</param>
        /// <param name="operId">业务员</param>
        /// <param name="cmBranch">创建机构</param>
        /// <returns></returns>
        public SaveReturnResult ApprovePlan(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // Begins as a failure, so early returns and exceptions keep boolReturn false.
            SaveReturnResult ret = new SaveReturnResult { boolReturn = false, errmessage = "单据审核失败！" };

            Log.WriteDebug(string.Format("审核采购退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                #region 校验采购退货计划单单是否存在
                // Existence, approval state and detail lines are checked in that order before
                // CheckAllOrder runs.
                if (DbHelperSQL.GetCount("th_t_plan_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return ret;
                }
                #endregion

                #region 校验采购退货计划单是否已经存在
                // A NULL approve_flag counts as unapproved; only '1' stops the approval.
                if (DbHelperSQL.GetCount("th_t_plan_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return ret;
                }
                #endregion

                #region 校验采购退货计划单单明细是否存在
                // The older-route check counts th_t_plan_detail rows by th_qty > 0, the quantity
                // column the JA insert sets.
                if (DbHelperSQL.GetCount("th_t_plan_detail", string.Format(" sheet_no ='{0}' And IsNull(th_qty,0) > 0 ", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return ret;
                }
                #endregion

                // Code "JA" with cmBranch; branchNo is only logged.
                ret = qtup.CheckAllOrder("JA", sheetNo, "th_t_plan_master", cmBranch,
                                 operId, "采购退货计划单");
            }
            catch (Exception exp)
            {
                // Logged, and the exception message returned with boolReturn still false.
                Log.WriteLog(typeof(BizCaiGouUpload), exp);
                ret.errmessage = exp.Message;
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// 特价补差单新增
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TJBCAdd(List<TJBCUpdata> models)
        {
            // Adds sheets to ic_t_supspec_master and ic_t_supspec_detail plus one
            // pm_t_sheet_branch row per listed branch; there is no amount check and no
            // payment-date step, and approval uses code "GP".
            Result res = new Result();
            StringBuilder strSql = null;
            res.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> listCmdInfo = new List<CommandInfo>();

            foreach (TJBCUpdata model in models)
            {
                #region 校验企业性

                // Beyond the softid rule, create_branch and branch_no must both be non-blank;
                // branch_no must be, because it is split into branch rows further down.
                if (model.master == null || model.master.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                if (string.IsNullOrWhiteSpace(model.master.create_branch))
                {
                    res.errMsg = "创建机构不能为空，请上传创建机构!";
                    return res;
                }
                if (string.IsNullOrWhiteSpace(model.master.branch_no))
                {
                    res.errMsg = "机构不能为空，请上传机构!";
                    return res;
                }

                #endregion

                #region 启用自动校验单号

                // Logged before the sheet-number check.
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                //校验单据是否存在
                res = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_supspec_master",
                        model.master.oper_date == null ? "" : Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));

                // A false ChkIsSheetNo result returns unchanged; an empty date string is used when
                // oper_date is null.
                if (!res.bResult)
                {
                    return res;
                }

                #endregion

                #region 主数据

                // Clears the success flag from ChkIsSheetNo.
                res.bResult = false;

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_supspec_master(");
                strSql.Append("sheet_no,branch_no,sup_no,start_date,end_date,start_time,end_time,oper_id,oper_date,approve_flag,approve_man,other1,other2,other3,num1,num2,num3,sale_no,spec_type,sour_type,create_branch)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@branch_no,@sup_no,@start_date,@end_date,@start_time,@end_time,@oper_id,@oper_date,@approve_flag,@approve_man,@other1,@other2,@other3,@num1,@num2,@num3,@sale_no,@spec_type,@sour_type,@create_branch)");


                parameters = new SqlParameter[21];
                parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 14);
                parameters[1] = new SqlParameter("@branch_no", SqlDbType.VarChar, 6);
                parameters[2] = new SqlParameter("@sup_no", SqlDbType.VarChar, 8);
                parameters[3] = new SqlParameter("@start_date", SqlDbType.DateTime);
                parameters[4] = new SqlParameter("@end_date", SqlDbType.DateTime);
                parameters[5] = new SqlParameter("@start_time", SqlDbType.VarChar, 10);
                parameters[6] = new SqlParameter("@end_time", SqlDbType.VarChar, 10);
                parameters[7] = new SqlParameter("@oper_id", SqlDbType.VarChar, 4);
                parameters[8] = new SqlParameter("@oper_date", SqlDbType.DateTime);
                parameters[9] = new SqlParameter("@approve_flag", SqlDbType.VarChar, 1);
                parameters[10] = new SqlParameter("@approve_man", SqlDbType.VarChar, 4);
                parameters[11] = new SqlParameter("@other1", SqlDbType.VarChar, 60);
                parameters[12] = new SqlParameter("@other2", SqlDbType.VarChar, 60);
                parameters[13] = new SqlParameter("@other3", SqlDbType.VarChar, 60);
                parameters[14] = new SqlParameter("@num1", SqlDbType.Decimal, 9);
                parameters[15] = new SqlParameter("@num2", SqlDbType.Decimal, 9);
                parameters[16] = new SqlParameter("@num3", SqlDbType.Decimal, 9);
                parameters[17] = new SqlParameter("@sale_no", SqlDbType.VarChar, 1);
                parameters[18] = new SqlParameter("@spec_type", SqlDbType.VarChar, 1);
                parameters[19] = new SqlParameter("@sour_type", SqlDbType.VarChar, 1);
                parameters[20] = new SqlParameter("@create_branch", SqlDbType.VarChar, 6);

                parameters[0].Value = model.master.sheet_no;
                // The master's branch_no column takes create_branch, not the uploaded branch_no;
                // the uploaded list goes only into pm_t_sheet_branch.
                parameters[1].Value = model.master.create_branch;
                parameters[2].Value = model.master.sup_no;
                parameters[3].Value = model.master.start_date;
                parameters[4].Value = model.master.end_date;
                parameters[5].Value = model.master.start_time;
                parameters[6].Value = model.master.end_time;
                parameters[7].Value = model.master.oper_id;
                parameters[8].Value = model.master.oper_date;
                // approve_flag and num1 to num3 are written as uploaded, with no defaults.
                parameters[9].Value = model.master.approve_flag;
                parameters[10].Value = model.master.approve_man;
                parameters[11].Value = model.master.other1;
                parameters[12].Value = model.master.other2;
                parameters[13].Value = model.master.other3;
                parameters[14].Value = model.master.num1;
                parameters[15].Value = model.master.num2;
                parameters[16].Value = model.master.num3;
                parameters[17].Value = model.master.sale_no;
                parameters[18].Value = model.master.spec_type;
                parameters[19].Value = model.master.sour_type;
                parameters[20].Value =  model.master.create_branch;

                listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_master表]新增 参数：sheet_no " + parameters[0].Value +
                                                  ",peridos_no " + parameters[1].Value + " ；SQL语句：" +
                                                  strSql.ToString());
                #endregion

                #region 详情

                foreach (ic_t_supspec_detail details in model.detail)
                {
                    var goodInfo = new BizGoods().GetInfo(details.item_no);

                    // An item counts as known only when its goods record has item_subno; the
                    // detail then stores the uploaded item_no and barcode, not the record's.
                    if (goodInfo == null || goodInfo.item_subno == null)
                    {
                        res.errMsg = "购销特价补差单[" + model.master.sheet_no + "] 与其关联的商品ID:" + details.item_no + " 不存在!";
                        return res;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_supspec_detail(");
                    strSql.Append("sheet_no,item_no,spec_prc,spec_qty,other1,other2,other3,num1,num2,num3,barcode,in_sheet,salespec_price,sour_prc,unit_no,unit_factor,spec_price,price)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@spec_prc,@spec_qty,@other1,@other2,@other3,@num1,@num2,@num3,@barcode,@in_sheet,@salespec_price,@sour_prc,@unit_no,@unit_factor,@spec_price,@price)");

                    // Eighteen detail parameters, including spec_qty, sour_prc and price, which
                    // the LYBCAdd detail insert leaves out.
                    parameters = new SqlParameter[18];
                    parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 14);
                    parameters[1] = new SqlParameter("@item_no", SqlDbType.VarChar, 13);
                    parameters[2] = new SqlParameter("@spec_prc", SqlDbType.Decimal, 9);
                    parameters[3] = new SqlParameter("@spec_qty", SqlDbType.Decimal, 9);
                    parameters[4] = new SqlParameter("@other1", SqlDbType.VarChar, 60);
                    parameters[5] = new SqlParameter("@other2", SqlDbType.VarChar, 60);
                    parameters[6] = new SqlParameter("@other3", SqlDbType.VarChar, 60);
                    parameters[7] = new SqlParameter("@num1", SqlDbType.Decimal, 9);
                    parameters[8] = new SqlParameter("@num2", SqlDbType.Decimal, 9);
                    parameters[9] = new SqlParameter("@num3", SqlDbType.Decimal, 9);
                    parameters[10] = new SqlParameter("@barcode", SqlDbType.VarChar, 25);
                    parameters[11] = new SqlParameter("@in_sheet", SqlDbType.VarChar, 14);
                    parameters[12] = new SqlParameter("@salespec_price", SqlDbType.Decimal, 9);
                    parameters[13] = new SqlParameter("@sour_prc", SqlDbType.Decimal, 9);
                    parameters[14] = new SqlParameter("@unit_no", SqlDbType.VarChar, 10);
                    parameters[15] = new SqlParameter("@unit_factor", SqlDbType.Decimal, 9);
                    parameters[16] = new SqlParameter("@spec_price", SqlDbType.Decimal, 9);
                    parameters[17] = new SqlParameter("@price", SqlDbType.Decimal, 9);

                    parameters[0].Value = details.sheet_no;
                    parameters[1].Value = details.item_no;
                    parameters[2].Value = details.spec_prc;
                    parameters[3].Value = details.spec_qty;
                    parameters[4].Value = details.other1;
                    parameters[5].Value = details.other2;
                    parameters[6].Value = details.other3;
                    parameters[7].Value = details.num1;
                    parameters[8].Value = details.num2;
                    parameters[9].Value = details.num3;
                    parameters[10].Value = details.barcode;
                    parameters[11].Value = details.in_sheet;
                    parameters[12].Value = details.salespec_price;
                    parameters[13].Value = details.sour_prc;
                    parameters[14].Value = details.unit_no;
                    parameters[15].Value = details.unit_factor;
                    parameters[16].Value = details.spec_price;
                    parameters[17].Value = details.price;


                    listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_detail表]新增 参数：sheet_no " + parameters[0].Value +
                                                      ",item_no " + parameters[2].Value + " ；SQL语句：" +
                                                      strSql.ToString());
                }
                #endregion

                // branch_no is split on commas with no trimming: "01,02,03" gives three rows, "01,
                // 02" stores " 02" with a leading space, and a trailing comma adds a row with an
                // empty branch_no.
                var branchs = model.master.branch_no.Split(',');

                foreach (string branch in branchs)
                {
                    #region  门店数据
                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_sheet_branch(");
                    strSql.Append("sheet_no,branch_no");
                    strSql.Append(" )values (");
                    strSql.Append("@sheet_no,@branch_no)");

                    parameters = new SqlParameter[2];
                    parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 14);
                    // The link row's branch parameter allows 10 characters, more than the 6 used
                    // for branch columns elsewhere in this method.
                    parameters[1] = new SqlParameter("@branch_no", SqlDbType.VarChar, 10);

                    parameters[0].Value = model.master.sheet_no;
                    parameters[1].Value = branch;


                    listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizCaiGouUpload), "[pm_t_sheet_branch表]新增 参数：sheet_no " + parameters[0].Value +
                                                      ",branch_no " + parameters[1].Value + " ；SQL语句：" +
                                                      strSql.ToString());
                    #endregion
                }
            }


            // Master, detail and branch rows for every sheet run in this single call.
            var rows = DbHelperSQL.ExecuteSqlTranByUp(listCmdInfo);

            if (UtilityHandler.ToIntEx((rows)) > 0)
            {
                res.errMsg = "上传成功！";
                res.bResult = true;

                #region 订单自动审核

                foreach (var po in models)
                {
                    if (po.is_approve == "1")
                    {
                        ///查询此单是否已经审核,如果已经审核通过,则不再次审核
                        Result ret = new BizRule().GetCheckRecord(po.master.sheet_no.Substring(0, 2), po.master.sheet_no);

                        // Needs at least two characters in sheet_no for the Substring above; only
                        // key "0" lets approval go ahead, otherwise approveErr takes errMsg.
                        if (ret.key == "0")
                        {
                            SaveReturnResult apiRe = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0)
                            {
                                #region 新的逻辑

                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Code "GP"; the branch argument is create_branch, since this
                                // model is checked for that field rather than cm_branch.
                                apiRe = qtup.CheckOrderByAll("GP", po.master.sheet_no, "ic_t_supspec_master",
                                                        "approve_flag", po.master.oper_id,
                                                        po.master.create_branch, po.master.computer_name, "购销特价补差单", po.master.appr_text);
                                // A failure returns immediately and skips the remaining sheets.
                                if (!apiRe.boolReturn)
                                {
                                    res.approveErr = apiRe.errmessage;
                                    return res;
                                }
                                #endregion
                            }
                            else
                            {
                                #region 老的方式

                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // ApproveGXTJBC gets create_branch as its branch for
                                // CheckAllOrder; a failure sets approveErr and the loop continues.
                                apiRe = ApproveGXTJBC(po.master.branch_no, po.master.sheet_no, po.master.oper_id,
                                                po.master.create_branch);
                                if (!apiRe.boolReturn)
                                {
                                    res.approveErr = apiRe.errmessage;
                                }
                                #endregion
                            }

                            #region 上传签名图片成功后, 修改COS中对应的小票签名的名称

                            // Picture upload only after successful approval; a failed upload is
                            // joined to approveErr with a semicolon.
                            if (apiRe.boolReturn && po.signature != null && !string.IsNullOrWhiteSpace(po.signature.picture))
                            {
                                Result picRes = lsup.UpPic(po.signature, apiRe.message, apiRe.message2);
                                if (picRes != null && !picRes.bResult)
                                    res.approveErr = string.IsNullOrEmpty(res.approveErr) ? picRes.errMsg : res.approveErr + ";" + picRes.errMsg;
                            }
                            #endregion
                        }
                        else
                        {
                            res.approveErr = ret.errMsg;
                        }
                    }
                }
                #endregion

            }
            else
            {
                // No rows affected: bResult stays false.
                res.errMsg = "上传失败！";
            }
            return res;
        }

        /// <summary>
        /// 购销特价补差单审核
        /// </summary>
        /// <param name="branchNo">门店是机构码</param>
        /// <param name="sheetNo">门单号</param>
        /// <param name="operId">业务员</param>
        /// <param name="cmBranch">创建机构</param>
        /// <returns></returns>
        public SaveReturnResult ApproveGXTJBC(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // Begins as a failure so that early returns and exceptions keep boolReturn false.
            SaveReturnResult ret = new SaveReturnResult { boolReturn = false, errmessage = "单据审核失败！" };

            Log.WriteDebug(string.Format("审核购销特价补差单 sheetNo{0}", sheetNo));
            try
            {
                #region 校验单据是否存在
                // The sheet must exist in ic_t_supspec_master before the other checks.
                if (DbHelperSQL.GetCount("ic_t_supspec_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return ret;
                }
                #endregion

                #region 校验单据是否已经存在
                // NULL approve_flag counts as unapproved; only '1' blocks approval.
                if (DbHelperSQL.GetCount("ic_t_supspec_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return ret;
                }
                #endregion

                #region 校验单明细是否存在
                // Any detail row is enough here; there is no quantity condition as in the order
                // and store-sheet checks.
                if (DbHelperSQL.GetCount("ic_t_supspec_detail", string.Format(" sheet_no ='{0}' ", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return ret;
                }
                #endregion

                // Code "GP" with cmBranch; branchNo is unused apart from the method's parameter
                // list.
                ret = qtup.CheckAllOrder("GP", sheetNo, "ic_t_supspec_master", cmBranch,
                                 operId, "购销特价补差单");
            }
            catch (Exception exp)
            {
                // Logged, and errmessage becomes the exception message with boolReturn still
                // false.
                Log.WriteLog(typeof(BizCaiGouUpload), exp);
                ret.errmessage = exp.Message;
            }

            return ret;
        }

        /// <summary>
        /// 联营特价补差单新增
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result LYBCAdd(List<TJBCUpdata> models)
        {
            // Same flow as TJBCAdd on the same tables and the same TJBCUpdata model, but the
            // detail insert omits spec_qty, sour_prc and price, and approval uses code "LP".
            Result res = new Result();
            StringBuilder strSql = null;
            res.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> listCmdInfo = new List<CommandInfo>();

            foreach (TJBCUpdata model in models)
            {
                #region 校验企业性

                // Null master or a softid other than -5 rejects the whole list.
                if (model.master == null || model.master.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }

                // create_branch and branch_no must both be non-blank; branch_no is split into
                // branch rows further down.
                if (string.IsNullOrWhiteSpace(model.master.create_branch))
                {
                    res.errMsg = "创建机构不能为空，请上传创建机构!";
                    return res;
                }
                if (string.IsNullOrWhiteSpace(model.master.branch_no))
                {
                    res.errMsg = "机构不能为空，请上传机构!";
                    return res;
                }
                #endregion

                #region 启用自动校验单号

                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                //校验单据是否存在
                res = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_supspec_master",
                        model.master.oper_date == null ? "" : Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));

                // A false ChkIsSheetNo result returns unchanged.
                if (!res.bResult)
                {
                    return res;
                }

                #endregion

                #region 主数据

                // Clears the success flag from ChkIsSheetNo before the item checks.
                res.bResult = false;

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_supspec_master(");
                strSql.Append("sheet_no,branch_no,sup_no,start_date,end_date,start_time,end_time,oper_id,oper_date,approve_flag,approve_man,other1,other2,other3,num1,num2,num3,sale_no,spec_type,sour_type,create_branch)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@branch_no,@sup_no,@start_date,@end_date,@start_time,@end_time,@oper_id,@oper_date,@approve_flag,@approve_man,@other1,@other2,@other3,@num1,@num2,@num3,@sale_no,@spec_type,@sour_type,@create_branch)");


                parameters = new SqlParameter[21];
                parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 14);
                parameters[1] = new SqlParameter("@branch_no", SqlDbType.VarChar, 6);
                parameters[2] = new SqlParameter("@sup_no", SqlDbType.VarChar, 8);
                parameters[3] = new SqlParameter("@start_date", SqlDbType.DateTime);
                parameters[4] = new SqlParameter("@end_date", SqlDbType.DateTime);
                parameters[5] = new SqlParameter("@start_time", SqlDbType.VarChar, 10);
                parameters[6] = new SqlParameter("@end_time", SqlDbType.VarChar, 10);
                parameters[7] = new SqlParameter("@oper_id", SqlDbType.VarChar, 4);
                parameters[8] = new SqlParameter("@oper_date", SqlDbType.DateTime);
                parameters[9] = new SqlParameter("@approve_flag", SqlDbType.VarChar, 1);
                parameters[10] = new SqlParameter("@approve_man", SqlDbType.VarChar, 4);
                parameters[11] = new SqlParameter("@other1", SqlDbType.VarChar, 60);
                parameters[12] = new SqlParameter("@other2", SqlDbType.VarChar, 60);
                parameters[13] = new SqlParameter("@other3", SqlDbType.VarChar, 60);
                parameters[14] = new SqlParameter("@num1", SqlDbType.Decimal, 9);
                parameters[15] = new SqlParameter("@num2", SqlDbType.Decimal, 9);
                parameters[16] = new SqlParameter("@num3", SqlDbType.Decimal, 9);
                parameters[17] = new SqlParameter("@sale_no", SqlDbType.VarChar, 1);
                parameters[18] = new SqlParameter("@spec_type", SqlDbType.VarChar, 1);
                parameters[19] = new SqlParameter("@sour_type", SqlDbType.VarChar, 1);
                parameters[20] = new SqlParameter("@create_branch", SqlDbType.VarChar, 6);

                parameters[0].Value = model.master.sheet_no;
                // As in TJBCAdd, the master's branch_no column receives create_branch.
                parameters[1].Value = model.master.create_branch;
                parameters[2].Value = model.master.sup_no;
                parameters[3].Value = model.master.start_date;
                parameters[4].Value = model.master.end_date;
                parameters[5].Value = model.master.start_time;
                parameters[6].Value = model.master.end_time;
                parameters[7].Value = model.master.oper_id;
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.approve_flag;
                parameters[10].Value = model.master.approve_man;
                parameters[11].Value = model.master.other1;
                parameters[12].Value = model.master.other2;
                parameters[13].Value = model.master.other3;
                parameters[14].Value = model.master.num1;
                parameters[15].Value = model.master.num2;
                parameters[16].Value = model.master.num3;
                parameters[17].Value = model.master.sale_no;
                parameters[18].Value = model.master.spec_type;
                parameters[19].Value = model.master.sour_type;
                parameters[20].Value = model.master.create_branch;

                listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_master表]新增 参数：sheet_no " + parameters[0].Value +
                                                  ",peridos_no " + parameters[1].Value + " ；SQL语句：" +
                                                  strSql.ToString());
                #endregion

                #region 详情

                foreach (ic_t_supspec_detail details in model.detail)
                {
                    var goodInfo = new BizGoods().GetInfo(details.item_no);

                    // Known only when the goods record has item_subno; the uploaded item_no and
                    // barcode are what the detail stores.
                    if (goodInfo == null || goodInfo.item_subno == null)
                    {
                        res.errMsg = "购销特价补差单[" + model.master.sheet_no + "] 与其关联的商品ID:" + details.item_no + " 不存在!";
                        return res;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_supspec_detail(");
                    // Fifteen columns; spec_qty, sour_prc and price are not written by this
                    // insert.
                    strSql.Append("sheet_no,item_no,spec_prc,other1,other2,other3,num1,num2,num3,barcode,in_sheet,salespec_price,unit_no,unit_factor,spec_price)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@spec_prc,@other1,@other2,@other3,@num1,@num2,@num3,@barcode,@in_sheet,@salespec_price,@unit_no,@unit_factor,@spec_price)");

                    parameters = new SqlParameter[15];
                    parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 14);
                    parameters[1] = new SqlParameter("@item_no", SqlDbType.VarChar, 13);
                    parameters[2] = new SqlParameter("@spec_prc", SqlDbType.Decimal, 9);
                    parameters[3] = new SqlParameter("@other1", SqlDbType.VarChar, 60);
                    parameters[4] = new SqlParameter("@other2", SqlDbType.VarChar, 60);
                    parameters[5] = new SqlParameter("@other3", SqlDbType.VarChar, 60);
                    parameters[6] = new SqlParameter("@num1", SqlDbType.Decimal, 9);
                    parameters[7] = new SqlParameter("@num2", SqlDbType.Decimal, 9);
                    parameters[8] = new SqlParameter("@num3", SqlDbType.Decimal, 9);
                    parameters[9] = new SqlParameter("@barcode", SqlDbType.VarChar, 25);
                    parameters[10] = new SqlParameter("@in_sheet", SqlDbType.VarChar, 14);
                    parameters[11] = new SqlParameter("@salespec_price", SqlDbType.Decimal, 9);
                    parameters[12] = new SqlParameter("@unit_no", SqlDbType.VarChar, 10);
                    parameters[13] = new SqlParameter("@unit_factor", SqlDbType.Decimal, 9);
                    parameters[14] = new SqlParameter("@spec_price", SqlDbType.Decimal, 9);

                    parameters[0].Value = details.sheet_no;
                    parameters[1].Value = details.item_no;
                    parameters[2].Value = details.spec_prc;
                    parameters[3].Value = details.other1;
                    parameters[4].Value = details.other2;
                    parameters[5].Value = details.other3;
                    parameters[6].Value = details.num1;
                    parameters[7].Value = details.num2;
                    parameters[8].Value = details.num3;
                    parameters[9].Value = details.barcode;
                    parameters[10].Value = details.in_sheet;
                    parameters[11].Value = details.salespec_price;
                    parameters[12].Value = details.unit_no;
                    parameters[13].Value = details.unit_factor;
                    parameters[14].Value = details.spec_price;

                    listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_detail表]新增 参数：sheet_no " + parameters[0].Value +
                                                      ",item_no " + parameters[2].Value + " ；SQL语句：" +
                                                      strSql.ToString());
                }
                #endregion

                // Comma split without trimming: each piece, including an empty one after a
                // trailing comma, becomes its own pm_t_sheet_branch row.
                var branchs = model.master.branch_no.Split(',');

                foreach (string branch in branchs)
                {
                    #region  门店数据
                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_sheet_branch(");
                    strSql.Append("sheet_no,branch_no");
                    strSql.Append(" )values (");
                    strSql.Append("@sheet_no,@branch_no)");

                    parameters = new SqlParameter[2];
                    parameters[0] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 14);
                    parameters[1] = new SqlParameter("@branch_no", SqlDbType.VarChar, 10);

                    parameters[0].Value = model.master.sheet_no;
                    parameters[1].Value = branch;


                    listCmdInfo.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizCaiGouUpload), "[pm_t_sheet_branch表]新增 参数：sheet_no " + parameters[0].Value +
                                                      ",branch_no " + parameters[1].Value + " ；SQL语句：" +
                                                      strSql.ToString());
                    #endregion
                }
            }


            // All master, detail and branch rows run in this one call.
            var rows = DbHelperSQL.ExecuteSqlTranByUp(listCmdInfo);

            if (UtilityHandler.ToIntEx((rows)) > 0)
            {
                res.errMsg = "上传成功！";
                res.bResult = true;

                #region 订单自动审核

                foreach (var po in models)
                {
                    if (po.is_approve == "1")
                    {
                        ///查询此单是否已经审核,如果已经审核通过,则不再次审核
                        Result ret = new BizRule().GetCheckRecord(po.master.sheet_no.Substring(0, 2), po.master.sheet_no);

                        // sheet_no needs at least two characters for the Substring above; only key
                        // "0" lets approval proceed.
                        if (ret.key == "0")
                        {
                            SaveReturnResult apiRe = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0)
                            {
                                #region 新的逻辑

                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Code "LP" with ic_t_supspec_master and create_branch as the
                                // branch argument.
                                apiRe = qtup.CheckOrderByAll("LP", po.master.sheet_no, "ic_t_supspec_master",
                                                        "approve_flag", po.master.oper_id,
                                                        po.master.create_branch, po.master.computer_name, "联营特价补差单", po.master.appr_text);
                                // A failure returns immediately, leaving later sheets unapproved.
                                if (!apiRe.boolReturn)
                                {
                                    res.approveErr = apiRe.errmessage;
                                    return res;
                                }
                                #endregion
                            }
                            else
                            {
                                #region 老的方式

                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // ApproveLYBC gets create_branch; a failure sets approveErr and
                                // the loop moves on.
                                apiRe = ApproveLYBC(po.master.branch_no, po.master.sheet_no, po.master.oper_id,
                                                po.master.create_branch);
                                if (!apiRe.boolReturn)
                                {
                                    res.approveErr = apiRe.errmessage;
                                }
                                #endregion
                            }

                            #region 上传签名图片成功后, 修改COS中对应的小票签名的名称

                            // Picture upload only after successful approval; a failed upload is
                            // appended to approveErr.
                            if (apiRe.boolReturn && po.signature != null && !string.IsNullOrWhiteSpace(po.signature.picture))
                            {
                                Result picRes = lsup.UpPic(po.signature, apiRe.message, apiRe.message2);
                                if (picRes != null && !picRes.bResult)
                                    res.approveErr = string.IsNullOrEmpty(res.approveErr) ? picRes.errMsg : res.approveErr + ";" + picRes.errMsg;
                            }
                            #endregion
                        }
                        else
                        {
                            res.approveErr = ret.errMsg;
                        }
                    }
                }
                #endregion

            }
            else
            {
                // No rows affected: bResult stays false and no approval runs.
                res.errMsg = "上传失败！";
            }
            return res;
        }

        /// <summary>
        /// 联营特价补差单审核
        /// </summary>
        /// <param name="branchNo">门店是机构码</param>
        /// <param name="sheetNo">门单号</param>
        /// <param name="operId">业务员</param>
        /// <param name="cmBranch">创建机构</param>
        /// <returns></returns>
        public SaveReturnResult ApproveLYBC(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // Begins as a failure, so early returns and exceptions give boolReturn false.
            SaveReturnResult ret = new SaveReturnResult { boolReturn = false, errmessage = "单据审核失败！" };

            Log.WriteDebug(string.Format("审核购销特价补差单 sheetNo{0}", sheetNo));
            try
            {
                #region 校验单据是否存在
                // Existence first, then approval state, then at least one detail row.
                if (DbHelperSQL.GetCount("ic_t_supspec_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return ret;
                }
                #endregion

                #region 校验单据是否已经存在
                if (DbHelperSQL.GetCount("ic_t_supspec_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return ret;
                }
                #endregion

                #region 校验单明细是否存在
                // Any detail row satisfies this check, with no quantity condition.
                if (DbHelperSQL.GetCount("ic_t_supspec_detail", string.Format(" sheet_no ='{0}' ", EscapeSql(sheetNo))) <= 0)
                {
                    ret.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return ret;
                }
                #endregion

                // Code "LP" with cmBranch; branchNo appears in no query here.
                ret = qtup.CheckAllOrder("LP", sheetNo, "ic_t_supspec_master", cmBranch,
                                 operId, "联营特价补差单");
            }
            catch (Exception exp)
            {
                // Logged; the exception message is returned and boolReturn stays false.
                Log.WriteLog(typeof(BizCaiGouUpload), exp);
                ret.errmessage = exp.Message;
            }

            return ret;
        }
    }
}
