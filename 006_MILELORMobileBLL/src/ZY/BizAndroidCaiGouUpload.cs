/*
 * Takes purchasing documents uploaded from handheld clients (purchase plans, purchase orders,
 * receiving sheets and purchase returns, going by the messages they use) and stores each as one
 * master row plus detail rows. Each Add method checks every sheet in turn and only queues
 * parameterised INSERT commands in a local list while it checks. The checks are softid, the sheet
 * number check in the shared qtup helper, a goods lookup per line and, for all but plans, an exact
 * match of line amounts against the master total. The list goes to DbHelperSQL.ExecuteSqlTranByUp
 * in one call only after the whole batch passes, so a check failure on any sheet writes none of
 * them. Sheets whose is_approve is "1" are then approved, either through this class's matching
 * Approve method or through qtup.CheckOrderByAll when a database object named pr_sheet_appr_pb
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Linq;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// The Add methods are declared with override, so IAndroidCaiGouUpload must be a base class
    /// with virtual or abstract members. Each call builds its own command list and result, so calls
    /// share no state apart from the qtup helper.
    /// </summary>
    public class BizAndroidCaiGouUpload : IAndroidCaiGouUpload
    {
        /// <summary>
        /// One helper instance serves every method here. It runs the sheet number check before
        /// queuing a master, the three-argument-style approval CheckAllOrder in the Approve
        /// methods, and CheckOrderByAll when the pr_sheet_appr_pb object exists.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        #region IAndroidCaiGouUpload 成员

        /// <summary>
        /// Queues a cg_t_plan_master insert and one cg_t_plan_detail insert per line for every
        /// uploaded plan, runs them together, then approves sheets marked for approval. Unlike the
        /// other Add methods it compares no line total with a master total, and it stores the
        /// client's item_no and barcode as sent.
        /// </summary>
        public override Result JhAdd(List<jhHXUpdata> models)
        {
            // result starts as a failure. Every early return below hands back this object with
            // errMsg set and bResult false, or the object returned by ChkIsSheetNo.
            Result result = new Result();
            StringBuilder sb = null;
            SqlParameter[] parameter = null;
            result.bResult = false;

            // The list collects commands for all sheets in the batch. Because nothing runs until
            // the loop ends, a return inside the loop also discards the commands already queued
            // for earlier sheets.
            List<CommandInfo> lstString = new List<CommandInfo>();     //带参数

            decimal dTotal;
            foreach (jhHXUpdata item in models)
            {
                // A missing master, or a softid other than -7, rejects the whole upload before any
                // command runs. The master null test comes first, so the softid read never happens
                // on a null master.
                if (item.master == null || item.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The helper's Result replaces the local one. oper_Date is converted to DateTime
                // and sent as a "yyyy-MM-dd HH:mm:ss" string together with the sheet number and
                // the table name cg_t_plan_master.
                result = this.qtup.ChkIsSheetNo(null, item.master.sheet_no, "cg_t_plan_master", Convert.ToDateTime(item.master.oper_Date).ToString("yyyy-MM-dd HH:mm:ss"));
                // When the sheet number check fails, its own Result, with its message, goes back
                // to the caller unchanged.
                if (!result.bResult) return result;
                // The check left bResult true. It is set back to false so that only a successful
                // batch execution below can report success.
                result.bResult = false;
                dTotal = 0;
                sb = new StringBuilder();
                sb.Append("insert into cg_t_plan_master(");
                sb.Append("sheet_no,branch_no,deal_man,trans_no,oper_id,oper_Date,approve_flag,approve_man,other1,other3,num1,num2,num3,valid_day,create_branch)");
                sb.Append(" values (");
                // trans_no is fixed to the literal 'JH' in the SQL text and has no parameter. The
                // parameter array below therefore lists only the fourteen placeholders in their
                // order of use.
                sb.Append("@sheet_no,@branch_no,@deal_man,'JH',@oper_id,@oper_Date,@approve_flag,@approve_man,@other1,@other3,@num1,@num2,@num3,@valid_day,@create_branch)");
                // The array is indexed by position in the assignments that follow. Adding or
                // removing an entry shifts every later index, so entries and assignments must be
                // changed together.
                parameter = new SqlParameter[]{
						            new SqlParameter("@sheet_no", SqlDbType.VarChar,16),//1
                        new SqlParameter("@branch_no", SqlDbType.VarChar,6),//1
						            new SqlParameter("@deal_man", SqlDbType.VarChar,4),//4
						            new SqlParameter("@oper_id", SqlDbType.VarChar,4),//5
                        new SqlParameter("@oper_Date",SqlDbType.DateTime),//老单uploadTime
                        new SqlParameter("@approve_flag", SqlDbType.VarChar,1),//审核标志
                        new SqlParameter("@approve_man", SqlDbType.VarChar,4),//审核人
                        new SqlParameter("@other1", SqlDbType.VarChar,60),
                        new SqlParameter("@other3", SqlDbType.VarChar,60),
                        new SqlParameter("@num1",SqlDbType.Decimal,9),//七天内，单据总金额和 
                        new SqlParameter("@num2",SqlDbType.Decimal,9),//七天内 结存
                        new SqlParameter("@num3",SqlDbType.Decimal,9),//老单审核率
                        new SqlParameter("@valid_day",SqlDbType.Decimal,9),//对比日期天数
                        new SqlParameter("@create_branch", SqlDbType.VarChar,6)
                                        };
                parameter[0].Value = item.master.sheet_no;
                parameter[1].Value = item.master.branch_no;
                parameter[2].Value = item.master.deal_man;
                parameter[3].Value = item.master.oper_id;
                parameter[4].Value = item.master.oper_Date;
                // Every plan is stored as unapproved ("0") whatever the client sent. Approval, if
                // requested, happens only after the insert batch has run.
                parameter[5].Value = "0";
                parameter[6].Value = item.master.approve_man;
                parameter[7].Value = item.master.other1;
                parameter[8].Value = item.master.other3;
                // Missing numeric fields are stored as 0 rather than NULL. A null num1 sends 0,
                // and a num1 of 12.5 is sent unchanged.
                parameter[9].Value = item.master.num1 == null ? 0 : item.master.num1;
                parameter[10].Value = item.master.num2 == null ? 0 : item.master.num2;
                parameter[11].Value = item.master.num3 == null ? 0 : item.master.num3;
                // A missing valid_day defaults to 10. A client value of 7 is stored as 7.
                parameter[12].Value = item.master.valid_day == null ? 10 : item.master.valid_day;
                parameter[13].Value = item.master.create_branch;
                // Only the command text and parameters are queued here. The debug log line records
                // the SQL text, not the parameter values.
                lstString.Add(new CommandInfo(sb.ToString(), parameter));
                Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[cg_t_plan_master表]新增 SQL语句：" + sb.ToString());

                // The detail list must not be null: foreach over a null list throws
                // NullReferenceException, which nothing in this method catches.
                foreach (cg_t_plan_detail p in item.detail)
                {
                    // A new BizGoods is created and queried once per detail line. A sheet with n
                    // lines costs n lookups before any write happens.
                    bi_t_item_infoResult goods = new BizGoods().GetInfo(p.item_no);
                    // The line is rejected when the item is unknown or its item_subno is null. The
                    // message names the plan sheet number and the item number the client sent.
                    if (goods == null || goods.item_subno == null)
                    {
                        result.errMsg = "采购计划单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + p.item_no + " 不存在!";
                        return result;
                    }
                    sb = new StringBuilder();
                    sb.Append("insert into cg_t_plan_detail(");
                    sb.Append("sheet_no,item_no,plan_qty,other1,unit_factor,barcode,color_no,cm_no,unit_no)");
                    sb.Append(" values (");
                    sb.Append("@sheet_no,@item_no,@plan_qty,@other1,@unit_factor,@barcode,@color_no,@cm_no,@unit_no)");
                    parameter = new SqlParameter[]{
						            new SqlParameter("@sheet_no", SqlDbType.VarChar,14), 
						            new SqlParameter("@item_no", SqlDbType.VarChar,13), 
						            new SqlParameter("@plan_qty", SqlDbType.Decimal,9), 
                        new SqlParameter("@other1", SqlDbType.VarChar,60),
                        new SqlParameter("@unit_factor", SqlDbType.Decimal,9), 
                        new SqlParameter("@barcode", SqlDbType.VarChar,25), 
                        new SqlParameter("@color_no", SqlDbType.VarChar,6), 
                        new SqlParameter("@cm_no", SqlDbType.VarChar,6),
                        new SqlParameter("@unit_no", SqlDbType.VarChar,10)};
                    // The plan detail takes sheet_no from the line itself rather than from the
                    // master, so the client must send matching sheet numbers in both.
                    parameter[0].Value = p.sheet_no;
                    // Here the client's item_no and barcode are stored as sent. The other Add
                    // methods store goods.item_no and goods.barcode from the lookup instead.
                    parameter[1].Value = p.item_no;
                    parameter[2].Value = p.plan_qty;
                    // Precision 14 with Scale 4 allows at most ten digits before the decimal point
                    // and four after it for plan_qty.
                    parameter[2].Precision = 14;
                    parameter[2].Scale = 4;
                    parameter[3].Value = p.other1;
                    parameter[4].Value = p.unit_factor;
                    parameter[5].Value = p.barcode;
                    parameter[6].Value = p.color_no;
                    parameter[7].Value = p.cm_no;
                    parameter[8].Value = p.unit_no;
                    lstString.Add(new CommandInfo(sb.ToString(), parameter));
                    Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[cg_t_plan_detail表]新增 参数：sheet_no " + parameter[0].Value + ",item_id " + parameter[1].Value + " ；SQL语句：" + sb.ToString());
                }
            }
            // The whole batch runs in one call. Its return value is converted with ToIntEx, and
            // only a value above zero counts as success; zero or less leaves bResult false.
            if ((UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstString))) > 0)
            {
                // bResult becomes true before any approval runs. Approval failures are reported
                // only through approveErr and never turn the upload itself back into a failure.
                result.errMsg = "上传成功！";
                result.bResult = true;

                // Approval walks the original models in upload order. Only is_approve exactly
                // equal to "1" triggers it; any other value, including null, skips the sheet.
                foreach (jhHXUpdata t in models)
                {
                    if (t.is_approve == "1")
                    {
                        //审核
                        SaveReturnResult sp_result = new SaveReturnResult();
                        // The sysobjects catalog is queried once per sheet to approve. When no
                        // object named pr_sheet_appr_pb exists, approval uses ApproveJH in this
                        // class; otherwise it uses qtup.CheckOrderByAll.
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // On failure the loop goes on to the next sheet. Each failure
                            // overwrites approveErr, so with several failures only the last
                            // message remains.
                            sp_result = this.ApproveJH(t.master.branch_no, t.master.sheet_no, t.master.oper_id);
                            if (!sp_result.boolReturn)
                            {
                                result.approveErr = sp_result.errmessage;
                            }
                        }
                        else
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // CheckOrderByAll receives the type code "JH", the sheet, its table,
                            // the flag column name, the operator, cm_branch, computer_name, a
                            // document title and appr_text from the upload.
                            sp_result = this.qtup.CheckOrderByAll("JH",
                                t.master.sheet_no,
                                "cg_t_plan_master",
                                "approve_flag",
                                t.master.oper_id, t.master.cm_branch, t.master.computer_name, "采购订货单", t.master.appr_text);
                            // In this branch the first failed approval returns at once. Later
                            // sheets stay unapproved, while bResult stays true because the inserts
                            // already succeeded.
                            if (!sp_result.boolReturn)
                            {
                                result.approveErr = sp_result.errmessage;
                                return result;
                            }
                        }
                    }
                }
            }
            else
            {
                // Execution did not report a positive count. errMsg is set and bResult is still
                // false from the reset after the sheet number check.
                result.errMsg = "上传失败！";
            }
            return result;
        }

        /// <summary>
        /// 单据审核
        /// </summary>
        public SaveReturnResult ApproveJH(string branchNo, string sheetNo, string operId)
        {
            // The result starts as failed with a generic message. Each check below either returns
            // with a specific message or is replaced by the helper's result.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            // The log call takes only a format string with no type argument, unlike the other log
            // calls in this class.
            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {

                // The sheet number is passed through SqlLiteral and placed inside a quoted literal
                // in the WHERE text. A count of zero means the plan row is absent.
                if (!(DbHelperSQL.GetCount("cg_t_plan_master", string.Format(" sheet_no='{0}'", SqlLiteral(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                // The count is zero only when every matching row has approve_flag '1'. IsNull
                // turns a NULL flag into '', so a NULL flag counts as not yet approved and passes
                // this check.
                if (!(DbHelperSQL.GetCount("cg_t_plan_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlLiteral(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                // At least one detail row with plan_qty above zero is required. A sheet whose
                // lines all have zero or NULL quantity is treated as having no detail.
                if (!(DbHelperSQL.GetCount("cg_t_plan_detail", string.Format(" sheet_no='{0}' And IsNull(plan_qty,0) > 0 ", SqlLiteral(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                #region 更新审核字段
                // The checks run in a fixed order: existence, then approval state, then detail, so
                // each case gets its own message. The helper's result then replaces the default
                // entirely.
                result = this.qtup.CheckAllOrder("JH", sheetNo, "cg_t_plan_master", branchNo, operId, "采购计划单");
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, including one from the helper, is logged and its message
                // returned. boolReturn stays false because result still holds the default object.
                Log.WriteLog(typeof(BizAndroidCaiGouUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Queues a co_t_order_main insert and one co_t_order_child insert per line for each
        /// uploaded order. The line amounts must add up exactly to the master total before the
        /// batch runs; approval follows as in JhAdd.
        /// </summary>
        public override Result PoAdd(List<poHXUpdata> models)
        {
            Result result = new Result();
            StringBuilder sb = null;
            SqlParameter[] parameter = null;
            result.bResult = false;

            List<CommandInfo> lstString = new List<CommandInfo>();     //带参数

            decimal dTotal;
            foreach (poHXUpdata item in models)
            {
                // The same softid and null master check as in JhAdd. A failure here drops every
                // command queued so far for this batch.
                if (item.master == null || item.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The sheet number is checked against co_t_order_main, with oper_date formatted as
                // in JhAdd.
                result = this.qtup.ChkIsSheetNo(null, item.master.sheet_no, "co_t_order_main", Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult) return result;
                result.bResult = false;
                // The running total restarts at zero for each sheet, so line amounts are never
                // carried from one sheet into the next.
                dTotal = 0;
                sb = new StringBuilder();
                sb.Append("INSERT INTO co_t_order_main(");
                sb.Append("p_sheet_no,sheet_no,sup_no,order_man,oper_id,valid_date,oper_date,");
                sb.Append("total_amount,paid_amount,trans_no,order_status,coin_code,branch_no,sale_way,approve_man,");
                sb.Append("num1,num2,num3,discount,send_addr,approve_flag,memo,approveed_id,del_flag,create_branch ");
                sb.Append(")VALUES(");
                // p_sheet_no is written as an empty string literal, not a parameter.
                sb.Append("'',@sheet_no,@sup_no,@order_man,@oper_id,@valid_date,@oper_date,");
                // paid_amount is fixed to 0, trans_no to 'P', order_status to '0', sale_way to 'A'
                // and approve_man to '0' in the SQL text.
                sb.Append("@total_amount,0,'P','0',@coin_code,@branch_no,'A','0',");
                // num1 to num3 are fixed to 0, discount to 1, send_addr to '' and approveed_id and
                // del_flag to '0'. Only approve_flag, memo and create_branch come from parameters
                // here.
                sb.Append("0,0,0,1,'',@approve_flag,@memo,'0','0',@create_branch )");
                // Thirteen parameters in placeholder order. Their indexes are used directly in the
                // assignments below.
                parameter = new SqlParameter[]{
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
                parameter[0].Value = item.master.sheet_no;
                parameter[1].Value = item.master.sup_no;
                parameter[2].Value = item.master.order_man;
                parameter[3].Value = item.master.oper_id;
                parameter[4].Value = item.master.valid_date == null ? item.master.valid_date : item.master.valid_date;
                parameter[5].Value = item.master.oper_date;
                parameter[6].Value = item.master.total_amount;
                parameter[7].Value = item.master.coin_code;
                parameter[8].Value = item.master.branch_no;
                // The stored flag is always "0", so the order starts unapproved even when the
                // client asks for approval.
                parameter[9].Value = "0"; //approve_flag
                parameter[10].Value = item.master.memo;
                parameter[11].Value = item.master.create_branch;
                lstString.Add(new CommandInfo(sb.ToString(), parameter));
                Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[co_t_order_main表]新增 SQL语句：" + sb.ToString());

                foreach (co_t_order_child cc in item.detail)
                {
                    // Every line is looked up in the goods table. A null result or null item_subno
                    // rejects the upload with the order sheet number and the client's item number.
                    bi_t_item_infoResult goods = new BizGoods().GetInfo(cc.item_no);
                    if (goods == null || goods.item_subno == null)
                    {
                        result.errMsg = "采购订货单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + cc.item_no + " 不存在!";
                        return result;
                    }
                    // ToDecimalEx converts each line's sub_amount, and the sum is compared with
                    // the master total once the loop ends. For lines of 10.50 and 4.50, dTotal is
                    // 15.00.
                    dTotal += UtilityHandler.ToDecimalEx(cc.sub_amount);
                    sb = new StringBuilder();
                    sb.Append("INSERT INTO co_t_order_child(sheet_no,item_no,unit_no,unit_factor, source_price,in_price,");
                    sb.Append("order_qnty,sub_amount,real_qty,tax_rate,other1,num1,num2,num3,barcode,sheet_sort,discount,real_nprice,sub_namt");
                    sb.Append(")VALUES(");
                    sb.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    sb.Append("@order_qnty,@sub_amount,0,0,@other1,0,0,0,@barcode,@sheet_sort,@discount,@real_nprice,@sub_namt)");
                    parameter = new SqlParameter[]{
						            new SqlParameter("@sheet_no", SqlDbType.VarChar,14), //1
						            new SqlParameter("@item_no", SqlDbType.VarChar,13), //2
						            new SqlParameter("@unit_no", SqlDbType.VarChar,10), //3
                        new SqlParameter("@unit_factor", SqlDbType.Decimal,14),//6
                        new SqlParameter("@source_price", SqlDbType.Decimal,14), //5
                        new SqlParameter("@in_price", SqlDbType.Decimal,14), //9
                        new SqlParameter("@order_qnty", SqlDbType.Decimal,14), //4
                        new SqlParameter("@sub_amount", SqlDbType.Decimal,14), //7
                        new SqlParameter("@other1", SqlDbType.VarChar,60), //18
                        new SqlParameter("@barcode", SqlDbType.VarChar,25), //16
                        new SqlParameter("@sheet_sort", SqlDbType.Int),//订货-重要
                        new SqlParameter("@discount", SqlDbType.Decimal,14),//折扣
                        new SqlParameter("@real_nprice", SqlDbType.Decimal,24),//本币
                        new SqlParameter("@sub_namt", SqlDbType.Decimal,24)//本币
                        };
                    parameter[0].Value = cc.sheet_no;
                    // item_no and barcode come from the goods record found above, not from the
                    // client line, so the stored values match that goods record.
                    parameter[1].Value = goods.item_no;
                    parameter[2].Value = cc.unit_no;
                    parameter[3].Value = cc.unit_factor;
                    parameter[4].Value = cc.source_price;
                    parameter[5].Value = cc.in_price;
                    parameter[6].Value = cc.order_qnty;
                    parameter[7].Value = cc.sub_amount;
                    parameter[8].Value = cc.other1;
                    parameter[9].Value = goods.barcode;
                    // sheet_sort is sent as an Int. The client's value is stored as is, with no
                    // numbering done here.
                    parameter[10].Value = cc.sheet_sort;
                    parameter[11].Value = cc.discount;
                    parameter[12].Value = cc.real_nprice;
                    parameter[13].Value = cc.sub_namt;
                    lstString.Add(new CommandInfo(sb.ToString(), parameter));
                    Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameter[0].Value + ",item_id " + parameter[1].Value + " ；SQL语句：" + sb.ToString());
                }
                if (dTotal != item.master.total_amount)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + dTotal + "," + item.master.total_amount;
                    return result;
                }
            }
            // All order sheets run in one ExecuteSqlTranByUp call. Success again means a converted
            // return above zero.
            if ((UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstString))) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                foreach (poHXUpdata t in models)
                {
                    if (t.is_approve == "1")
                    {
                        //审核
                        SaveReturnResult sp_result = new SaveReturnResult();
                        // The same per-sheet probe of sysobjects chooses between ApprovePo and the
                        // helper's CheckOrderByAll.
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // A failed ApprovePo keeps the loop going, and each later failure
                            // replaces approveErr.
                            sp_result = this.ApprovePo(t.master.branch_no, t.master.sheet_no, t.master.oper_id);
                            if (!sp_result.boolReturn)
                            {
                                result.approveErr = sp_result.errmessage;
                            }
                        }
                        else
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // Type code "PO" with table co_t_order_main. The remaining arguments
                            // come from the uploaded master, as in JhAdd.
                            sp_result = this.qtup.CheckOrderByAll("PO",
                                t.master.sheet_no,
                                "co_t_order_main",
                                "approve_flag",
                                t.master.oper_id, t.master.cm_branch, t.master.computer_name, "采购订货单", t.master.appr_text);
                            // The first failure in this branch stops the loop and returns with
                            // bResult still true.
                            if (!sp_result.boolReturn)
                            {
                                result.approveErr = sp_result.errmessage;
                                return result;
                            }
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
        /// 采购订货单审核
        /// </summary>
        public SaveReturnResult ApprovePo(string branchNo, string sheetNo, string operId)
        {
            // Same layout as ApproveJH, applied to co_t_order_main and co_t_order_child with
            // order_qnty as the quantity column.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // Existence check on the order master, using the quoted and doubled sheet number.
                if (!(DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", SqlLiteral(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // Passes while any row for the sheet has a flag that is NULL or other than '1'.
                if (!(DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlLiteral(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // Requires at least one order line with order_qnty above zero. Lines with NULL
                // quantity count as zero.
                if (!(DbHelperSQL.GetCount("co_t_order_child", string.Format(" sheet_no='{0}' And IsNull(order_qnty,0) > 0 ", SqlLiteral(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                #region 更新审核字段
                // Type code "PO" and the order title are passed to CheckAllOrder. Its result is
                // returned as is.
                result = this.qtup.CheckAllOrder("PO", sheetNo, "co_t_order_main", branchNo, operId, "采购订货单");
                #endregion
            }
            catch (Exception ex)
            {
                // Logged exceptions leave boolReturn false and return the exception message.
                Log.WriteLog(typeof(BizAndroidCaiGouUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Queues an ic_t_inout_store_master insert and one ic_t_inout_store_detail insert per line
        /// for each uploaded receiving sheet. The line amount total must match the master before
        /// anything runs.
        /// </summary>
        public override Result PiAdd(List<piHXUpdata> models)
        {
            Result result = new Result();
            StringBuilder sb = null;
            result.bResult = false;
            SqlParameter[] parameter = null;
            List<CommandInfo> lstString = new List<CommandInfo>();     //带参数

            decimal dTotal;
            foreach (piHXUpdata item in models)
            {
                // The same softid and master check as the other Add methods.
                if (item.master == null || item.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // The sheet number is checked against ic_t_inout_store_master, the table RoAdd
                // also writes to.
                result = this.qtup.ChkIsSheetNo(null, item.master.sheet_no, "ic_t_inout_store_master", Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult) return result;
                result.bResult = false;
                dTotal = 0;
                sb = new StringBuilder();
                sb.Append("INSERT INTO ic_t_inout_store_master(");
                sb.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,");
                sb.Append("other2,display_flag,coin_no,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,approveed_id,create_branch,local_date,sale_no ");
                sb.Append(")VALUES(");
                // trans_no is fixed to 'A' and db_no to '+' in the SQL text. pay_way is '' and
                // approve_flag '0'.
                sb.Append("@sheet_no,@voucher_no,'A','+',@branch_no,@supcust_no,'',@inout_amount,@total_amount,'0',@oper_id,@deal_man,");
                // display_flag is '1', tax_amount 0, discount 1, approve_man '0', num1 to num3 0,
                // send_addr '' and approveed_id '0'. other2 takes the @other1 parameter.
                sb.Append("@oper_date,@pay_date,@other1,'1',@coin_no,0,1,'0',0,0,0,'',@jh,'0',@create_branch,@local_date,@sale_no)");

                // Sixteen parameters. Indexes 13 to 15 are bound to create_branch, local_date and
                // sale_no, in that order.
                parameter = new SqlParameter[]{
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
                        new SqlParameter("@local_date", SqlDbType.DateTime),
                        new SqlParameter("@sale_no", SqlDbType.VarChar,1)};
                parameter[0].Value = item.master.sheet_no;
                parameter[1].Value = item.master.voucher_no;
                parameter[2].Value = item.master.branch_no;
                parameter[3].Value = item.master.supcust_no;
                parameter[4].Value = item.master.inout_amount;
                parameter[5].Value = item.master.total_amount;
                parameter[6].Value = item.master.oper_id;
                parameter[7].Value = item.master.deal_man;
                parameter[8].Value = item.master.oper_date;
                parameter[9].Value = item.master.pay_date;
                parameter[10].Value = item.master.other1;
                parameter[11].Value = item.master.coin_no;
                parameter[12].Value = item.master.jh;
                // create_branch is filled from the master's branch_jg field, not from a
                // create_branch field.
                parameter[13].Value = item.master.branch_jg;
                // local_date receives the same oper_date value as oper_date itself.
                parameter[14].Value = item.master.oper_date;
                parameter[15].Value = item.master.sale_no;
                lstString.Add(new CommandInfo(sb.ToString(), parameter));
                Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameter[0].Value + ",voucher_no " + parameter[1].Value + ",branch_no " + parameter[2].Value + " ；SQL语句：" + sb.ToString());

                foreach (ic_t_inout_store_detail cc in item.detail)
                {
                    bi_t_item_infoResult goods = new BizGoods().GetInfo(cc.item_no);
                    if (goods == null || goods.item_subno == null)
                    {
                        // The message names the receiving sheet and the client's item number.
                        // Nothing from the batch has been written at this point.
                        result.errMsg = "入库验收单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + cc.item_no + " 不存在!";
                        return result;
                    }
                    // Line sub_amount values are summed with ToDecimalEx, exactly as in PoAdd.
                    dTotal += UtilityHandler.ToDecimalEx(cc.sub_amount);
                    sb = new StringBuilder();
                    // The detail insert sets tax to 0, is_tax to '0' and num1 to num3 to 0 as
                    // literals. Everything else is bound from the parameters below.
                    sb.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    sb.Append("cost_price,in_qty,sub_amount,tax,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    sb.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,real_nprice,sub_namt,approve_date,valid_date");
                    sb.Append(")VALUES(");
                    sb.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@orgi_price,@valid_price,");
                    sb.Append("@cost_price,@in_qty,@sub_amount,0,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,@discount,@voucher_no,");
                    sb.Append("@voucher_sheet_sort,@order_freeqty,@real_nprice,@sub_namt,@approve_date,@valid_date)");
                    parameter = new SqlParameter[]{
						            new SqlParameter("@sheet_no", SqlDbType.VarChar,14), //1
						            new SqlParameter("@item_no", SqlDbType.VarChar,13), //2
						            new SqlParameter("@unit_no", SqlDbType.VarChar,10), //3
                        new SqlParameter("@unit_factor", SqlDbType.Decimal,14),//6
                        new SqlParameter("@source_price", SqlDbType.Decimal,14), //5
                        new SqlParameter("@orgi_price", SqlDbType.Decimal,14), //10
                        new SqlParameter("@valid_price", SqlDbType.Decimal,14), //11
						            new SqlParameter("@cost_price", SqlDbType.Decimal,14), //9
						            new SqlParameter("@in_qty", SqlDbType.Decimal,14), //4
                        new SqlParameter("@sub_amount", SqlDbType.Decimal,14), //7
						            new SqlParameter("@other1", SqlDbType.VarChar,60), //18
                        new SqlParameter("@barcode", SqlDbType.VarChar,25), //16
						            new SqlParameter("@sheet_sort", SqlDbType.Int), //17
                        new SqlParameter("@ret_qnty", SqlDbType.Decimal,14), //4
                        new SqlParameter("@discount", SqlDbType.Decimal,14),
                        new SqlParameter("@voucher_no", SqlDbType.VarChar,14),//29
                        new SqlParameter("@voucher_sheet_sort", SqlDbType.Int),//28
                        new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
                        new SqlParameter("@real_nprice", SqlDbType.Decimal,24),//本币
                        new SqlParameter("@sub_namt", SqlDbType.Decimal,24),//本币
                        new SqlParameter("@approve_date",SqlDbType.DateTime),//接收手持端的审核日期，在保存审核的时候写入ic_t_inout_store_detail
                        new SqlParameter("@valid_date", SqlDbType.DateTime) 
                    };

                    // Twenty-two parameters are assigned by index, in the same order as the array
                    // above.
                    parameter[0].Value = cc.sheet_no;
                    // item_no and barcode come from the goods lookup rather than from the client
                    // line.
                    parameter[1].Value = goods.item_no;
                    parameter[2].Value = cc.unit_no;
                    parameter[3].Value = cc.unit_factor;
                    parameter[4].Value = cc.source_price;
                    parameter[5].Value = cc.orgi_price;
                    parameter[6].Value = cc.valid_price;
                    parameter[7].Value = cc.cost_price;
                    parameter[8].Value = cc.in_qty;
                    parameter[9].Value = cc.sub_amount;
                    parameter[10].Value = cc.other1;
                    parameter[11].Value = goods.barcode;
                    parameter[12].Value = cc.sheet_sort;
                    parameter[13].Value = cc.ret_qnty;
                    parameter[14].Value = cc.discount;
                    parameter[15].Value = cc.voucher_no;
                    parameter[16].Value = cc.voucher_sheet_sort;
                    parameter[17].Value = cc.order_freeqty;
                    parameter[18].Value = cc.real_nprice;
                    parameter[19].Value = cc.sub_namt;
                    // approve_date on every detail line is taken from the master, so all lines of
                    // one sheet get the same value.
                    parameter[20].Value = item.master.approve_date;
                    parameter[21].Value = cc.valid_date;
                    lstString.Add(new CommandInfo(sb.ToString(), parameter));
                    Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameter[0].Value + ",item_id " + parameter[1].Value + " ；SQL语句：" + sb.ToString());
                }
                if (dTotal != item.master.total_amount)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + dTotal + "," + item.master.total_amount;
                    return result;
                }
            }
            // All receiving sheets run in one call. A converted return above zero means success.
            if ((UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstString))) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                foreach (piHXUpdata t in models)
                {
                    if (t.is_approve == "1")
                    {
                        //审核
                        SaveReturnResult sp_result = new SaveReturnResult();
                        // The same per-sheet probe of sysobjects chooses between ApprovePi and
                        // CheckOrderByAll.
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // A failed ApprovePi records its message and the loop continues.
                            sp_result = this.ApprovePi(t.master.branch_no, t.master.sheet_no, t.master.oper_id);
                            if (!sp_result.boolReturn)
                            {
                                result.approveErr = sp_result.errmessage;
                            }
                        }
                        else
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // Type code "PI" with table ic_t_inout_store_master and the receiving
                            // title.
                            sp_result = this.qtup.CheckOrderByAll("PI",
                                t.master.sheet_no,
                                "ic_t_inout_store_master",
                                "approve_flag",
                                t.master.oper_id, t.master.cm_branch, t.master.computer_name, "采购入库验收单", t.master.appr_text);
                            // The first failure in this branch returns at once, leaving later
                            // sheets unapproved.
                            if (!sp_result.boolReturn)
                            {
                                result.approveErr = sp_result.errmessage;
                                return result;
                            }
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
        /// 单据验收
        /// </summary>
        public SaveReturnResult ApprovePi(string branchNo, string sheetNo, string operId)
        {
            // Same layout as the other Approve methods, applied to the inout store tables with
            // in_qty as the quantity column.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购入库验收 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // The lookup matches on sheet_no only, so it finds any row in
                // ic_t_inout_store_master with that number whatever its trans_no.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlLiteral(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // The sheet counts as unapproved while any matching row has a flag that is NULL or
                // other than '1'.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlLiteral(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // At least one detail row with in_qty above zero is required.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0) > 0 ", SqlLiteral(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                #region 更新审核字段
                // Type code "PI" and the receiving title go to CheckAllOrder, whose result
                // replaces the default.
                result = this.qtup.CheckAllOrder("PI", sheetNo, "ic_t_inout_store_master", branchNo, operId, "采购入库验收单");
                #endregion
            }
            catch (Exception ex)
            {
                // The exception is logged and its message returned, with boolReturn false.
                Log.WriteLog(typeof(BizAndroidCaiGouUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// Queues purchase return sheets into the same inout store tables as PiAdd, with trans_no
        /// 'F'. Each detail line also carries appoint fields filled from the line's voucher data.
        /// </summary>
        public override Result RoAdd(List<roHXUpdata> models)
        {
            Result result = new Result();
            StringBuilder sb = null;
            result.bResult = false;
            SqlParameter[] parameter = null;
            List<CommandInfo> lstString = new List<CommandInfo>();     //带参数

            decimal dTotal;
            foreach (roHXUpdata item in models)
            {
                // The same softid and master check as the other Add methods.
                if (item.master == null || item.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The sheet number is checked against ic_t_inout_store_master, the table PiAdd
                // also uses.
                result = this.qtup.ChkIsSheetNo(null, item.master.sheet_no, "ic_t_inout_store_master", Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult) return result;
                result.bResult = false;
                dTotal = 0;
                sb = new StringBuilder();
                sb.Append("INSERT INTO ic_t_inout_store_master(");
                sb.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                sb.Append("oper_date,pay_date,other2,display_flag,coin_no,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,create_branch,sale_no ");
                sb.Append(")VALUES(");
                // trans_no is 'F' here and db_no '+'. Unlike PiAdd, the master insert has no
                // approveed_id or local_date column.
                sb.Append("@sheet_no,@voucher_no,'F','+',@branch_no,@supcust_no,'',@inout_amount,@total_amount,'0',@oper_id,@deal_man,");
                // The same literal defaults as PiAdd for display_flag, tax_amount, discount,
                // approve_man, num1 to num3 and send_addr.
                sb.Append("@oper_date,@pay_date,@other1,'1',@coin_no,0,1,'0',0,0,0,'',@jh,@create_branch,@sale_no)");
                // Fifteen parameters. Index 13 is create_branch and index 14 is sale_no.
                parameter = new SqlParameter[]{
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
                        new SqlParameter("@sale_no", SqlDbType.VarChar,1)
                        };
                parameter[0].Value = item.master.sheet_no;
                parameter[1].Value = item.master.voucher_no;
                parameter[2].Value = item.master.branch_no;
                parameter[3].Value = item.master.supcust_no;
                parameter[4].Value = item.master.inout_amount;
                parameter[5].Value = item.master.total_amount;
                parameter[6].Value = item.master.oper_id;
                parameter[7].Value = item.master.deal_man;
                parameter[8].Value = item.master.oper_date;
                parameter[9].Value = item.master.pay_date;
                parameter[10].Value = item.master.other1;
                parameter[11].Value = item.master.coin_no;
                parameter[12].Value = item.master.jh;
                // create_branch again takes the master's branch_jg value.
                parameter[13].Value = item.master.branch_jg;
                parameter[14].Value = item.master.sale_no;
                lstString.Add(new CommandInfo(sb.ToString(), parameter));
                Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameter[0].Value + ",voucher_no " + parameter[1].Value + ",branch_no " + parameter[2].Value + " ；SQL语句：" + sb.ToString());

                foreach (ic_t_inout_store_detail cc in item.detail)
                {
                    bi_t_item_infoResult goods = new BizGoods().GetInfo(cc.item_no);
                    if (goods == null || goods.item_subno == null)
                    {
                        // The message names the return sheet and the client's item number.
                        result.errMsg = "采购退货单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + cc.item_no + " 不存在!";
                        return result;
                    }
                    // The line amount sum is built as in PoAdd and PiAdd and compared after the
                    // loop.
                    dTotal += UtilityHandler.ToDecimalEx(cc.sub_amount);
                    sb = new StringBuilder();
                    sb.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    sb.Append("cost_price,in_qty,sub_amount,tax,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    // order_freeqty has no parameter in this insert: the VALUES list below fixes
                    // it to 0.
                    sb.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,appoint_no,appoint_sort,real_nprice,sub_namt");
                    sb.Append(",approve_date,appoint_qty,appoint_tkey,appoint_pact,appoint_type,appoint_dsort)VALUES(");
                    sb.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@orgi_price,@valid_price,");
                    sb.Append("@cost_price,@in_qty,@sub_amount,0,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    // The 0 in this VALUES list is order_freeqty. appoint_no and appoint_sort
                    // follow it.
                    sb.Append("@discount,@voucher_no,@voucher_sheet_sort,0,@appoint_no,@appoint_sort,@real_nprice,@sub_namt");
                    sb.Append(",@approve_date,@appoint_qty,@appoint_tkey,@appoint_pact,@appoint_type,@appoint_dsort )");
                    // Twenty-eight parameters. Index 25 is @valid_date, which sits between
                    // @appoint_pact and @appoint_type, so the indexes after 24 do not follow the
                    // column order of the insert.
                    parameter = new SqlParameter[]{
						            new SqlParameter("@sheet_no", SqlDbType.VarChar,14), //1
						            new SqlParameter("@item_no", SqlDbType.VarChar,13), //2
						            new SqlParameter("@unit_no", SqlDbType.VarChar,10), //3
                        new SqlParameter("@unit_factor", SqlDbType.Decimal,14),//6
                        new SqlParameter("@source_price", SqlDbType.Decimal,14), //5
                        new SqlParameter("@orgi_price", SqlDbType.Decimal,14), //10
                        new SqlParameter("@valid_price", SqlDbType.Decimal,14), //11
						            new SqlParameter("@cost_price", SqlDbType.Decimal,14), //9
						            new SqlParameter("@in_qty", SqlDbType.Decimal,14), //4
                        new SqlParameter("@sub_amount", SqlDbType.Decimal,14), //7
						            new SqlParameter("@other1", SqlDbType.VarChar,60), //18
                        new SqlParameter("@barcode", SqlDbType.VarChar,25), //16
						            new SqlParameter("@sheet_sort", SqlDbType.Int), //17
                        new SqlParameter("@ret_qnty", SqlDbType.Decimal,14), //4
                        new SqlParameter("@discount", SqlDbType.Decimal,14),
                        new SqlParameter("@voucher_no", SqlDbType.VarChar,14),//29
                        new SqlParameter("@voucher_sheet_sort", SqlDbType.Int),//28
                        new SqlParameter("@appoint_no", SqlDbType.VarChar,14),
                        new SqlParameter("@appoint_sort", SqlDbType.Int),
                        new SqlParameter("@real_nprice", SqlDbType.Decimal,24),//本币
                        new SqlParameter("@sub_namt", SqlDbType.Decimal,24),//本币
                        new SqlParameter("@approve_date",SqlDbType.DateTime),//接收手持端的审核日期，在保存审核的时候写入ic_t_inout_store_detail
                        new SqlParameter("@appoint_qty",SqlDbType.Decimal,24),
                        new SqlParameter("@appoint_tkey",SqlDbType.Int),
                        new SqlParameter("@appoint_pact",SqlDbType.VarChar,8),
                        new SqlParameter("@valid_date", SqlDbType.DateTime),
                        new SqlParameter("@appoint_type", SqlDbType.VarChar,50),
                        new SqlParameter("@appoint_dsort", SqlDbType.Int)
                    };
                    parameter[0].Value = cc.sheet_no;
                    // item_no and barcode come from the goods lookup, as in PoAdd and PiAdd.
                    parameter[1].Value = goods.item_no;
                    parameter[2].Value = cc.unit_no;
                    parameter[3].Value = cc.unit_factor;
                    parameter[4].Value = cc.source_price;
                    parameter[5].Value = cc.orgi_price;
                    parameter[6].Value = cc.valid_price;
                    parameter[7].Value = cc.cost_price;
                    parameter[8].Value = cc.in_qty;
                    parameter[9].Value = cc.sub_amount;
                    parameter[10].Value = cc.other1;
                    parameter[11].Value = goods.barcode;
                    parameter[12].Value = cc.sheet_sort;
                    parameter[13].Value = cc.ret_qnty;
                    parameter[14].Value = cc.discount;
                    parameter[15].Value = cc.voucher_no;
                    parameter[16].Value = cc.voucher_sheet_sort;
                    // appoint_no is filled from the line's voucher_no, and appoint_sort at index
                    // 18 from voucher_sheet_sort.
                    parameter[17].Value = cc.voucher_no;
                    parameter[18].Value = cc.voucher_sheet_sort;
                    parameter[19].Value = cc.real_nprice;
                    parameter[20].Value = cc.sub_namt;
                    // approve_date is taken from the master for every line.
                    parameter[21].Value = item.master.approve_date;
                    parameter[22].Value = cc.appoint_qty;
                    parameter[23].Value = cc.appoint_tkey;
                    // appoint_pact takes the master's supcust_no. A line of sheet R with supplier
                    // S gets appoint_pact S.
                    parameter[24].Value = item.master.supcust_no;
                    // valid_date is bound by index 25, then appoint_type at 26.
                    parameter[25].Value = cc.valid_date;
                    parameter[26].Value = cc.appoint_type;
                    // appoint_dsort also takes voucher_sheet_sort, so appoint_sort, appoint_dsort
                    // and voucher_sheet_sort carry the same value.
                    parameter[27].Value = cc.voucher_sheet_sort;
                    lstString.Add(new CommandInfo(sb.ToString(), parameter));
                    Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameter[0].Value + ",item_id " + parameter[1].Value + " ；SQL语句：" + sb.ToString());
                }
                // An exact line sum mismatch rejects the whole batch before execution, as in the
                // other Add methods.
                if (dTotal != item.master.total_amount)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + dTotal + "," + item.master.total_amount;
                    return result;
                }
            }
            // All return sheets run in one call. A converted return above zero means success.
            if ((UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstString))) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                foreach (roHXUpdata t in models)
                {
                    if (t.is_approve == "1")
                    {
                        //审核
                        SaveReturnResult sp_result = new SaveReturnResult();
                        // The same per-sheet probe of sysobjects chooses between ApproveRo and
                        // CheckOrderByAll.
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // A failed ApproveRo records its message in approveErr and the loop
                            // continues.
                            sp_result = this.ApproveRo(t.master.branch_no, t.master.sheet_no, t.master.oper_id);
                            if (!sp_result.boolReturn)
                            {
                                result.approveErr = sp_result.errmessage;
                            }
                        }
                        else
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // Type code "RO" with table ic_t_inout_store_master and the return
                            // title.
                            sp_result = this.qtup.CheckOrderByAll("RO",
                                t.master.sheet_no,
                                "ic_t_inout_store_master",
                                "approve_flag",
                                t.master.oper_id, t.master.cm_branch, t.master.computer_name, "采购退货单", t.master.appr_text);
                            // The first failure in this branch returns with bResult still true.
                            if (!sp_result.boolReturn)
                            {
                                result.approveErr = sp_result.errmessage;
                                return result;
                            }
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
        /// 采购退货单审核
        /// </summary>
        public SaveReturnResult ApproveRo(string branchNo, string sheetNo, string operId)
        {
            // Same three checks as ApprovePi on the inout store tables, followed by CheckAllOrder
            // with type "RO".
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // The lookup matches on sheet_no only, like ApprovePi, so it finds a row of either
                // trans_no.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlLiteral(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // Passes while any matching row is unapproved, with NULL flags treated as ''.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'')!= '1'", SqlLiteral(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // At least one detail row with in_qty above zero is required.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0)> 0 ", SqlLiteral(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                #region 更新审核字段
                // The helper's result replaces the default, using type "RO" and the return title.
                result = this.qtup.CheckAllOrder("RO", sheetNo, "ic_t_inout_store_master", branchNo, operId, "采购退货单");
                #endregion
            }
            catch (Exception ex)
            {
                // The exception is logged and its message returned, with boolReturn false.
                Log.WriteLog(typeof(BizAndroidCaiGouUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in the WHERE text built
        /// with string.Format; "AB'C" becomes "AB''C". A null input returns null, which
        /// string.Format renders as an empty string, giving sheet_no=''.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
