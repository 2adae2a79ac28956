/*
 * Takes batches of documents uploaded from chain-store terminals and writes them to the
 * back-office master and detail tables, with one Add method and one matching Approve method per
 * document kind. Each Add method checks every upload in turn, resolves its items through BizGoods
 * and queues parameterized inserts in one CommandInfo list. Only after the whole batch has passed
 * are the inserts sent to DbHelperSQL.ExecuteSqlTranByUp in a single call. When that call reports
 * a positive count, sheets flagged is_approve "1" are approved through the matching Approve method
 * or, for most kinds, through qtup.CheckOrderByAll when a database object named pr_sheet_appr_pb
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using System.Security.Policy;


namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// 连锁终端上传类
    /// </summary>
    public class BizLianSuoUpload : ILianSuoUpload
    {
        /// <summary>
        /// Shared helper used by almost every method here. Its ChkIsSheetNo screens incoming sheet
        /// numbers before any insert is queued, and its CheckAllOrder and CheckOrderByAll do the
        /// final approval after the Approve methods or the Add methods have made their own checks.
        /// One instance is created with this object and reused across calls.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so that a sheet number can sit inside the quoted literals
            // of the where-clauses the Approve methods pass to DbHelperSQL.GetCount. For example
            // O'K becomes O''K, which SQL reads back as O'K. A null input returns null instead of
            // throwing, and string.Format then inserts nothing between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 要货申请上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result BnAdd(List<bnUpdata> models)
        {
            // This object is what the caller gets back, but it is replaced by the object
            // ChkIsSheetNo returns for each sheet. As a result, the object that reaches the caller
            // is the one from the last sheet checked, with bResult and errMsg overwritten further
            // down.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            // Collects every insert for every sheet in the batch. Nothing is executed until the
            // loop has finished, so an error on any sheet returns before any queued insert of the
            // batch runs, including inserts for sheets that passed earlier.
            List<CommandInfo> list = new List<CommandInfo>();
            foreach (bnUpdata model in models)
            {
                // Every upload must carry a master whose softid equals -8. A missing master or any
                // other value rejects the whole batch with the enterprise-ID message, even when
                // earlier sheets were valid.
                if (model.master == null || model.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Sends the sheet number, the target master table name and the operation time to
                // the shared check. The time is formatted as yyyy-MM-dd HH:mm:ss, or sent as an
                // empty string when oper_date has no value.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "co_t_order_main", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                // A failed check is handed back unchanged, so the caller sees the check's own
                // errMsg and no insert of the batch is executed.
                if (result.bResult == false)
                {
                    return result;
                }
                // The check set bResult to true. It is cleared again so that every later early
                // return in this loop, such as a missing item or an amount mismatch, reports
                // failure.
                result.bResult = false;
                // Running total of this sheet's detail sub_amt values. It is reset for each sheet
                // and compared with the master sheet_amt once the detail loop ends.
                decimal checkAmt = 0;
                DateTime validDate = DateTime.Now;
                // Validity is fourteen days after oper_date, or fourteen days from now when no
                // oper_date was uploaded. For example, an order made at 09:30 on one day is valid
                // until 09:30 fourteen days later.
                if (model.master.oper_date.HasValue)
                {
                    validDate = Convert.ToDateTime(model.master.oper_date).AddDays(14);
                }
                else
                {
                    validDate = validDate.AddDays(14);
                }
                string branchNo = model.master.branch_no;
                string dbranchNo = model.master.d_branch_no;
                strSql = new StringBuilder();
                strSql.Append("insert into co_t_order_main(");
                strSql.Append("sheet_no,branch_no,sup_no,trans_no,total_amount,oper_id,order_man,oper_date,approve_man,approve_date,approve_flag,order_status,memo,sale_way,cycle,local_change,cm_branch,discount,create_branch,valid_date,coin_code)");
                strSql.Append("values(");
                // Values fixed in the statement itself are trans_no 'N', approve_man '0', sale_way
                // 'A', and cycle and local_change 0. The supplier column sup_no is filled from the
                // uploaded d_branch_no.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'N',@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@approve_flag,@order_flag,@m_memo,'A',0,0,@cm_branch,@discount,@create_branch,@valid_date,@coin_code)");

                parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@sheet_amt", SqlDbType.Decimal,14),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@deal_man",SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
					        new SqlParameter("@approve_date", SqlDbType.DateTime),
					        new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
					        new SqlParameter("@order_flag", SqlDbType.VarChar,1),
					        new SqlParameter("@m_memo",SqlDbType.VarChar,60),
					        new SqlParameter("@cm_branch", SqlDbType.VarChar,15),
					        new SqlParameter("@discount",SqlDbType.Decimal,8),
					        new SqlParameter("@create_branch", SqlDbType.VarChar,15),
						    new SqlParameter("@valid_date",SqlDbType.DateTime),
							new SqlParameter("@coin_code",SqlDbType.VarChar,3)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branchNo;
                parameters[2].Value = dbranchNo;
                parameters[3].Value = model.master.sheet_amt;
                parameters[4].Value = model.master.oper_id;
                parameters[5].Value = model.master.deal_man;
                parameters[6].Value = model.master.oper_date;
                // approve_date is set to the server's current time when the statement is built,
                // while approve_flag is stored as "0". The sheet therefore enters the table
                // unapproved, and approval happens only in the step after execution.
                parameters[7].Value = DateTimeEx.GetNowLongDate;
                parameters[8].Value = "0";
                // order_status takes only the second character of order_flag, so "ab" gives "b".
                // order_flag must be at least two characters long. Otherwise Substring throws, and
                // this method does not catch the exception.
                parameters[9].Value = model.master.order_flag.Substring(1, 1);
                parameters[10].Value = model.master.m_memo;
                parameters[11].Value = null;
                // The master discount is copied from the first detail line's zk_rate. The upload
                // therefore needs at least one detail line, or indexing detail[0] throws before
                // any insert runs.
                parameters[12].Value = model.detail[0].zk_rate;
                // create_branch is branch_no without its last two characters, so "ABCDEF" gives
                // "ABCD". branch_no must therefore be at least two characters long.
                parameters[13].Value = branchNo.Substring(0, branchNo.Length - 2);
                parameters[14].Value = validDate;
                // A blank, whitespace-only or null coin_code is stored as "RMB". Any other value
                // is kept exactly as uploaded.
                parameters[15].Value = string.IsNullOrWhiteSpace(model.master.coin_code) ? "RMB" : model.master.coin_code;
                // A new SqlParameter array is built for each statement. Reassigning the parameters
                // variable later therefore never alters a command that is already queued.
                list.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_main表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                foreach (bn_detail subModel in model.detail)
                {
                    // Each detail line's item_id is looked up through BizGoods.GetInfo. The
                    // item_no and barcode written to the child row come from this lookup, not from
                    // the uploaded line.
                    bi_t_item_infoResult item = new BizGoods().GetInfo(subModel.item_id);
                    // A missing item, or an item whose item_subno is null, aborts the whole batch.
                    // The message names both the sheet and the item.
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "要货申请单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + subModel.item_id + " 不存在!";
                        return result;
                    }
                    // ToDecimalEx converts the line amount before it is added to the total. For
                    // example, lines of 12.50 and 7.50 give a checkAmt of 20.00.
                    checkAmt = checkAmt + UtilityHandler.ToDecimalEx(subModel.sub_amt);
                    strSql = new StringBuilder();
                    strSql.Append("insert into co_t_order_child(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,order_qnty,out_qty,in_price,sub_amount,valid_date,other1,approve_date,discount)");
                    strSql.Append("values(");
                    // The parameter names differ from the columns they fill: @item_id fills
                    // item_no, @input_bar fills barcode, @curr_pack fills unit_factor, @sub_qty
                    // fills order_qnty, @mo_qty fills out_qty, @real_prc fills in_price and
                    // @m_memo fills other1.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@mo_qty,@real_prc,@sub_amt,@valid_date,@m_memo,@approve_date,@discount)");
                    parameters = new SqlParameter[]{
								        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
								        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
								        new SqlParameter("@item_id", SqlDbType.VarChar,13),
								        new SqlParameter("@input_bar", SqlDbType.VarChar,25),
								        new SqlParameter("@unit_no", SqlDbType.VarChar,30),
								        new SqlParameter("@curr_pack", SqlDbType.Decimal,14),
								        new SqlParameter("@sub_qty", SqlDbType.Decimal,14),
								        new SqlParameter("@mo_qty", SqlDbType.Decimal,14),
								        new SqlParameter("@real_prc", SqlDbType.Decimal,14),
								        new SqlParameter("@sub_amt", SqlDbType.Decimal,14),
								        new SqlParameter("@valid_date", SqlDbType.DateTime),
								        new SqlParameter("@m_memo", SqlDbType.VarChar,60),
								        new SqlParameter("@approve_date", SqlDbType.DateTime),
								        new SqlParameter("@discount", SqlDbType.Decimal,8)};
                    parameters[0].Value = subModel.sheet_no;
                    parameters[1].Value = subModel.sheet_sort;
                    parameters[2].Value = item.item_no;
                    parameters[3].Value = item.barcode;
                    parameters[4].Value = subModel.unit_no;
                    // unit_factor is taken from the line's max_pack value.
                    parameters[5].Value = subModel.max_pack;
                    parameters[6].Value = subModel.sub_qty;
                    // out_qty always starts at 0 for a newly uploaded requisition line.
                    parameters[7].Value = 0;
                    parameters[8].Value = subModel.real_prc;
                    parameters[9].Value = subModel.sub_amt;
                    parameters[10].Value = subModel.valid_date;
                    parameters[11].Value = subModel.m_memo;
                    // Each child row's approve_date is filled with the master's oper_date, not
                    // with the current time used on the master row.
                    parameters[12].Value = model.master.oper_date;
                    parameters[13].Value = subModel.zk_rate;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_child表]新增 参数：sheet_no " + subModel.sheet_no + ",sheet_sort " + subModel.sheet_sort + ",item_id " + item.item_no + " ；SQL语句：" + strSql.ToString());

                }
                // The comparison is an exact decimal one. A sheet_amt of 20.00 against lines
                // summing to 19.99 fails, and the batch is abandoned before any insert is
                // executed.
                if (checkAmt != model.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + checkAmt + "," + model.master.sheet_amt;
                    return result;
                }

                //媒体表不处理
            }
            // All queued inserts of the batch go to the executor in one call. The upload counts as
            // successful only when the returned value converts through ToIntEx to a number above
            // zero.
            if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
            {
                // errMsg carries the success text as well, so callers read the outcome from
                // bResult rather than from whether errMsg is empty.
                result.errMsg = "上传成功！";
                result.bResult = true;
                // Approval runs only after the inserts have succeeded, and it walks the models in
                // upload order. A sheet whose is_approve is anything other than exactly "1" stays
                // unapproved.
                foreach (bnUpdata upModel in models)
                {
                    if (upModel.is_approve == "1")
                    {

                        SaveReturnResult approResult = new SaveReturnResult();
                        // Counts sysobjects entries named pr_sheet_appr_pb. When there are none,
                        // this class's own ApproveBn is used; otherwise qtup.CheckOrderByAll is
                        // used. The lookup is repeated for every sheet that asks for approval.
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // On this path a failure is only recorded and the loop moves on to the
                            // next sheet. A later failure overwrites approveErr, so only the last
                            // message survives.
                            approResult = this.ApproveBn(upModel.master.branch_no, upModel.master.sheet_no, upModel.master.oper_id);
                            if (approResult.boolReturn == false)
                            {
                                result.approveErr = approResult.errmessage;
                            }
                        }
                        else
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // Passes the type code BN, the master table, the approve_flag column,
                            // the operator, cm_branch, computer_name, the document label and
                            // appr_text.
                            approResult = qtup.CheckOrderByAll("BN", upModel.master.sheet_no, "co_t_order_main", "approve_flag", upModel.master.oper_id, upModel.master.cm_branch, upModel.master.computer_name, "要货申请单", upModel.master.appr_text);
                            // On this path a failure returns at once, so later sheets in the batch
                            // are not approved. All inserted rows remain and bResult stays true.
                            if (approResult.boolReturn == false)
                            {
                                result.approveErr = approResult.errmessage;
                                return result;
                            }
                        }
                        //逐一插入图片
                        if (upModel.signature != null && !string.IsNullOrWhiteSpace(upModel.signature.picture))
                        {
                            // UpPic receives the message and message2 values carried by the
                            // approval result.
                            Result picRes = new BizPosOrderInfo().UpPic(upModel.signature, approResult.message, approResult.message2);
                            if (picRes != null && !picRes.bResult)
                                result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                        }
                    }
                }
            }
            else
            {
                // When execution does not report a positive count, bResult stays false and no
                // sheet is approved.
                result.errMsg = "上传失败！";
            }
            return result;
        }

        /// <summary>
        /// 审核 要货申请 单据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveBn(string branchNo, string sheetNo, string operId)
        {
            // The result starts as a failure with a generic message. Each guard below replaces
            // that message with its own reason, and only CheckAllOrder can return success.
            SaveReturnResult Result = new SaveReturnResult() { boolReturn = false, errmessage = "单据审核失败！" };
            Log.WriteDebug(string.Format("审核要货申请单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The first guard requires the sheet to exist in co_t_order_main. EscapeSql keeps
                // a quote in the sheet number from ending the literal early.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return Result; }
                // The second guard requires at least one row for the sheet whose approve_flag is
                // not '1'. A null flag becomes '' through IsNull and so counts as unapproved.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "单据[" + sheetNo + "]已审核过!"; return Result; }
                // The third guard requires at least one child line with order_qnty above zero. A
                // null quantity counts as 0, so a sheet whose lines are all zero or null is
                // reported as having no detail.
                if (DbHelperSQL.GetCount("co_t_order_child", string.Format("sheet_no='{0}' And IsNull(order_qnty,0) > 0 ", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "单据[" + sheetNo + "]明细不存在!"; return Result; }
                //审核单据
                Result = qtup.CheckAllOrder("BN", sheetNo, "co_t_order_main", branchNo, operId, "要货申请单");
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), e);
                Result.errmessage = e.Message;
            }
            return Result;
        }


        /// <summary>
        /// 直配上传数据处理
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result IcAdd(List<icUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();

            foreach (icUpdata model in models)
            {
                // Same enterprise rule as the other uploads: a missing master, or a softid other
                // than -8, rejects the whole batch before anything is executed.
                if (model.master == null || model.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Direct-delivery sheet numbers are checked against ic_t_dist_inout_master, the
                // master table also used by the MI, MO and TQ uploads.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_dist_inout_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (result.bResult == false)
                {
                    return result;
                }
                result.bResult = false;
                // For this kind the total adds up the detail sub_amount values and is compared
                // with the master total_amount, not with sheet_amt.
                decimal checkAmt = 0;

                string branchNo = model.master.branch_no;
                string dbranchNo = model.master.d_branch_no;
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,tax_amount,oper_id,deal_man,oper_date,approve_flag,");
                strSql.Append("order_status,other1,num1,num2,num3,dhsheet_no,discount,total_amount,startpick_flag,create_branch,approve_date");
                strSql.Append(")values(");
                // Values fixed in the statement are trans_no 'ZP', tax_amount 0, num1 to num3 0
                // and an empty dhsheet_no.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'ZP',@voucher_no,0,@oper_id,@deal_man,@oper_date,@approve_flag,");
                strSql.Append("@order_flag,@m_memo,0,0,0,'',@discount,@total_amount,@startpick_flag,@create_branch,@approve_date)");

                parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@deal_man",SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
						    new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					        new SqlParameter("@order_flag", SqlDbType.VarChar,1),
					        new SqlParameter("@m_memo", SqlDbType.VarChar,60),
						    new SqlParameter("@discount", SqlDbType.Decimal,8),
						    new SqlParameter("@total_amount", SqlDbType.Decimal,8),
						    new SqlParameter("@startpick_flag", SqlDbType.VarChar,1),
						    new SqlParameter("@create_branch", SqlDbType.VarChar,6),
						    new SqlParameter("@approve_date",SqlDbType.DateTime)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branchNo;
                parameters[2].Value = dbranchNo;
                parameters[3].Value = model.master.voucher_no;
                parameters[4].Value = model.master.oper_id;
                parameters[5].Value = model.master.deal_man;
                parameters[6].Value = model.master.oper_date;
                // approve_flag and startpick_flag are both stored as "0", so the sheet starts
                // unapproved and not started for picking.
                parameters[7].Value = "0";
                // order_status is copied as uploaded, with no character extraction as in BnAdd.
                parameters[8].Value = model.master.order_status;
                parameters[9].Value = model.master.other1;
                parameters[10].Value = model.master.discount;
                parameters[11].Value = model.master.total_amount;
                parameters[12].Value = "0";
                // Unlike BnAdd, create_branch here is the full branch_no and is not shortened.
                parameters[13].Value = branchNo;
                // approve_date on the master row is filled with oper_date instead of the current
                // time.
                parameters[14].Value = model.master.oper_date;
                list.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                foreach (ic_t_dist_inout_detail subModel in model.detail)
                {
                    // The item key for this kind is read from the line's item_no. The stored
                    // item_no and barcode still come from the lookup result.
                    bi_t_item_infoResult item = new BizGoods().GetInfo(subModel.item_no);
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "直配单单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + subModel.item_no + " 不存在!";
                        return result;
                    }
                    checkAmt = checkAmt + UtilityHandler.ToDecimalEx(subModel.sub_amount);
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,order_freeqty,real_qty,in_price,sub_amount,tax,valid_date,");
                    strSql.Append("other1,discount,cost_price,num1,num2,num3,voucher_no,chest_no,voucher_sheet_sort,out_price,approve_date)");
                    strSql.Append("values(");
                    // Detail values fixed in the statement are real_qty 0, tax 0, valid_date null,
                    // cost_price 0 and num1 to num3 0. The rest come from the upload or from the
                    // item lookup.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@unit_factor,@inout_qty,@order_freeqty,0,@in_price,@sub_amt,0,null,");
                    strSql.Append("@m_memo,@discount,0,0,0,0,@voucher_no,@chest_no,@voucher_sheet_sort,@out_price,@approve_date)");
                    parameters = new SqlParameter[]{
								        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
								        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
								        new SqlParameter("@item_id", SqlDbType.VarChar,13),
								        new SqlParameter("@input_bar", SqlDbType.VarChar,25),
								        new SqlParameter("@unit_no", SqlDbType.VarChar,30),
								        new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
								        new SqlParameter("@inout_qty", SqlDbType.Decimal,14),
								        new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
								        new SqlParameter("@in_price", SqlDbType.Decimal,14),
								        new SqlParameter("@sub_amt", SqlDbType.Decimal,14),
								        new SqlParameter("@m_memo", SqlDbType.VarChar,60),
								        new SqlParameter("@discount", SqlDbType.Decimal,8),
								        new SqlParameter("@voucher_no", SqlDbType.VarChar,60),
								        new SqlParameter("@chest_no", SqlDbType.VarChar,60),
								        new SqlParameter("@voucher_sheet_sort", SqlDbType.Int,11),
								        new SqlParameter("@out_price", SqlDbType.Decimal,8),
						                new SqlParameter("@approve_date", SqlDbType.DateTime)};
                    parameters[0].Value = subModel.sheet_no;
                    parameters[1].Value = subModel.sheet_sort;
                    parameters[2].Value = item.item_no;
                    parameters[3].Value = item.barcode;
                    parameters[4].Value = subModel.unit_no;
                    parameters[5].Value = subModel.unit_factor;
                    parameters[6].Value = subModel.inout_qty;
                    parameters[7].Value = subModel.order_freeqty;
                    parameters[8].Value = subModel.in_price;
                    parameters[9].Value = subModel.sub_amount;
                    parameters[10].Value = subModel.other1;
                    parameters[11].Value = subModel.discount;
                    parameters[12].Value = subModel.voucher_no;
                    parameters[13].Value = subModel.chest_no;
                    parameters[14].Value = subModel.voucher_sheet_sort;
                    parameters[15].Value = subModel.out_price;
                    // Each detail row's approve_date is filled with the master's oper_date.
                    parameters[16].Value = model.master.oper_date;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                // Exact comparison with total_amount. A mismatch discards the whole queued batch
                // and names both figures in the message.
                if (checkAmt != model.master.total_amount)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + checkAmt + "," + model.master.total_amount;
                    return result;
                }
                //媒体表意义不大，暂不上传
            }
            if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (icUpdata upModel in models)
                {
                    if (upModel.is_approve == "1")
                    {
                        // Before approving, BizRule.GetCheckRecord receives the first two
                        // characters of the sheet number and the full number. Only a key of "0"
                        // lets approval proceed. sheet_no must be at least two characters long or
                        // Substring throws.
                        Result chres = new BizRule().GetCheckRecord(upModel.master.sheet_no.Substring(0, 2), upModel.master.sheet_no);
                        if (chres.key == "0")
                        {
                            SaveReturnResult approResult = new SaveReturnResult();
                            // Same switch as in BnAdd: the legacy ApproveIc is used when no
                            // pr_sheet_appr_pb object is found, and the lookup is repeated per
                            // sheet.
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // A legacy failure is recorded in approveErr and the loop
                                // continues with the next flagged sheet.
                                approResult = this.ApproveIc(upModel.master.branch_no, upModel.master.sheet_no, upModel.master.oper_id);
                                if (approResult.boolReturn == false)
                                {
                                    result.approveErr = approResult.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Uses type code ZP and cm_branch. A failure ends the method with
                                // bResult still true and skips any remaining sheets.
                                approResult = qtup.CheckOrderByAll("ZP", upModel.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", upModel.master.oper_id, upModel.master.cm_branch, upModel.master.computer_name, "直配单", upModel.master.appr_text);
                                if (approResult.boolReturn == false)
                                {
                                    result.approveErr = approResult.errmessage;
                                    return result;
                                }
                            }
                            //逐一插入图片
                            if (upModel.signature != null && !string.IsNullOrWhiteSpace(upModel.signature.picture))
                            {
                                Result picRes = new BizPosOrderInfo().UpPic(upModel.signature, approResult.message, approResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // When the rule check returns a key other than "0", its errMsg is
                            // reported and the sheet is left unapproved.
                            result.approveErr = chres.errMsg;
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
        /// 审核直配单据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveIc(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult Result = new SaveReturnResult() { boolReturn = false, errmessage = "单据审核失败！" };
            Log.WriteDebug(string.Format("审核直配单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The first guard requires the sheet to exist in the shared distribution master
                // table.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return Result; }
                // Joins master to detail, so it passes only when the sheet has at least one detail
                // row and a flag that is null or '0'. A sheet with no detail rows, or any flag
                // other than '0', also gets the already-approved message.
                if (DbHelperSQL.GetCount(" ic_t_dist_inout_master a,ic_t_dist_inout_detail b ", string.Format(" a.sheet_no = b.sheet_no AND isnull(a.approve_flag,'0')='0' AND b.sheet_no ='{0}' ", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "单据[" + sheetNo + "]已审核过!"; return Result; }
                //审核单据
                Result = qtup.CheckAllOrder("ZP", sheetNo, "ic_t_dist_inout_master", branchNo, operId, "直配单");
            }
            catch (Exception e)
            {
                // Any exception is logged and its text returned, with boolReturn left false.
                Log.WriteLog(typeof(BizLianSuoUpload), e);
                Result.errmessage = e.Message;
            }
            return Result;
        }

        /// <summary>
        /// 配送入库数据上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result MiAdd(List<miUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            result.bResult = false;
            List<CommandInfo> list = new List<CommandInfo>();
            // Unlike BnAdd, a null or empty list is rejected up front with its own message, so the
            // executor is never called with no commands.
            if (models == null || models.Count <= 0)
            {
                result.errMsg = "配送入库上传数据为0";
                return result;
            }
            foreach (miUpdata model in models)
            {
                // A missing master, or a softid other than -8, rejects the whole batch.
                if (model.master == null || model.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Receiving sheets share ic_t_dist_inout_master with the ZP, MO and TQ uploads, so
                // the sheet number is checked against that table.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_dist_inout_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (result.bResult == false)
                {
                    return result;
                }
                result.bResult = false;
                decimal checkAmt = 0;

                string branchNo = model.master.branch_no;
                string dbranchNo = model.master.d_branch_no;
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,total_amount,oper_id,deal_man,oper_date,approve_man,approve_date,valid_date,approve_flag,order_status,other1,other3,local_change,discount,create_branch,local_date)");
                strSql.Append("values(");
                // Values fixed in the statement are trans_no 'MI', approve_man '0', order_status
                // '0', a fixed label in other3 and local_change 0. voucher_no is filled from
                // mo_sheet and valid_date from pay_date.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'MI',@mo_sheet,@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@pay_date,@approve_flag,'0',@m_memo,'商业安卓前台',0,@discount,@create_branch,@local_date)");

                parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,18),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@mo_sheet", SqlDbType.VarChar,18),
					        new SqlParameter("@sheet_amt", SqlDbType.Decimal,14),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@deal_man",SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
                            new SqlParameter("@approve_date", SqlDbType.DateTime),
					        new SqlParameter("@pay_date", SqlDbType.DateTime),
					        new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
						    new SqlParameter("@m_memo", SqlDbType.VarChar,60),
						    new SqlParameter("@discount", SqlDbType.Decimal,8),
						    new SqlParameter("@create_branch", SqlDbType.VarChar,6),
						    new SqlParameter("@local_date", SqlDbType.DateTime)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branchNo;
                parameters[2].Value = dbranchNo;
                parameters[3].Value = model.master.mo_sheet;
                parameters[4].Value = model.master.sheet_amt;
                parameters[5].Value = model.master.oper_id;
                parameters[6].Value = model.master.deal_man;
                parameters[7].Value = model.master.oper_date;
                // approve_date is set to the current server time when the statement is built,
                // while approve_flag is stored as "0".
                parameters[8].Value = DateTimeEx.GetNowLongDate;
                parameters[9].Value = model.master.pay_date;
                parameters[10].Value = "0";
                parameters[11].Value = model.master.m_memo;
                // The master discount is the first detail line's zk_rate, so at least one detail
                // line is required.
                parameters[12].Value = model.detail[0].zk_rate;
                // create_branch drops the last two characters of d_branch_no, not of branch_no as
                // in BnAdd and MoAdd. For example, "ABCDEF" gives "ABCD".
                parameters[13].Value = dbranchNo.Substring(0, dbranchNo.Length - 2);
                // local_date is filled with oper_date.
                parameters[14].Value = model.master.oper_date;
                list.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                foreach (mi_detail subModel in model.detail)
                {
                    // Lines are resolved by item_id, and an unknown item or one without item_subno
                    // aborts the whole batch.
                    bi_t_item_infoResult item = new BizGoods().GetInfo(subModel.item_id);
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "配送入库单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + subModel.item_id + " 不存在!";
                        return result;
                    }
                    checkAmt = checkAmt + UtilityHandler.ToDecimalEx(subModel.sub_amt);
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,real_qty,in_price,out_price,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,approve_date,discount,tax_amt,sub_namt,real_nprice,num3)");
                    strSql.Append("values(");
                    // @sub_amt and @real_prc each appear twice, so sub_namt equals sub_amount and
                    // real_nprice equals out_price. tax_amt is fixed at 0. SQL Server accepts the
                    // same named parameter more than once in one statement.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@mo_qty,@org_prc,@real_prc,@sub_amt,@valid_date,@m_memo,@voucher_no,@voucher_sort,@approve_date,@discount,0,@sub_amt,@real_prc,@num3)");
                    parameters = new SqlParameter[]{
								        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
								        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
								        new SqlParameter("@item_id", SqlDbType.VarChar,13),
								        new SqlParameter("@input_bar", SqlDbType.VarChar,25),
								        new SqlParameter("@unit_no", SqlDbType.VarChar,30),
								        new SqlParameter("@curr_pack", SqlDbType.Decimal,14),
								        new SqlParameter("@sub_qty", SqlDbType.Decimal,14),
								        new SqlParameter("@mo_qty", SqlDbType.Decimal,14),
                                        new SqlParameter("@org_prc", SqlDbType.Decimal,14),
								        new SqlParameter("@real_prc", SqlDbType.Decimal,14),
								        new SqlParameter("@sub_amt", SqlDbType.Decimal,14),
								        new SqlParameter("@valid_date", SqlDbType.DateTime),
								        new SqlParameter("@m_memo", SqlDbType.VarChar,60),
								        new SqlParameter("@voucher_no", SqlDbType.VarChar,20),
								        new SqlParameter("@voucher_sort", SqlDbType.Int,11),
						                new SqlParameter("@approve_date", SqlDbType.DateTime),
						                new SqlParameter("@discount", SqlDbType.Decimal,8),
						                new SqlParameter("@num3", SqlDbType.Decimal,14)};
                    parameters[0].Value = subModel.sheet_no;
                    parameters[1].Value = subModel.sheet_sort;
                    parameters[2].Value = item.item_no;
                    parameters[3].Value = item.barcode;
                    parameters[4].Value = subModel.unit_no;
                    parameters[5].Value = subModel.max_pack;
                    parameters[6].Value = subModel.sub_qty;
                    // real_qty is written as 0 for every uploaded receiving line.
                    parameters[7].Value = 0;
                    // in_price takes the line's org_prc and out_price takes real_prc, so the two
                    // price columns may differ.
                    parameters[8].Value = subModel.org_prc;
                    parameters[9].Value = subModel.real_prc;
                    parameters[10].Value = subModel.sub_amt;
                    parameters[11].Value = subModel.valid_date;
                    parameters[12].Value = subModel.m_memo;
                    parameters[13].Value = subModel.voucher_no;
                    parameters[14].Value = subModel.voucher_sort;
                    parameters[15].Value = model.master.oper_date;
                    parameters[16].Value = subModel.zk_rate;
                    // num3 repeats the line's sub_qty, which is also written to inout_qty.
                    parameters[17].Value = subModel.sub_qty;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                // The total of the lines' sub_amt must equal the master sheet_amt exactly, or the
                // batch is abandoned.
                if (checkAmt != model.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + checkAmt + "," + model.master.sheet_amt;
                    return result;
                }
                //媒体表不处理
            }
            if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (miUpdata upModel in models)
                {
                    if (upModel.is_approve == "1")
                    {
                        // The rule check is keyed on the first two characters of the sheet number.
                        // Only a key of "0" leads to approval.
                        Result chres = new BizRule().GetCheckRecord(upModel.master.sheet_no.Substring(0, 2), upModel.master.sheet_no);
                        if (chres.key == "0")
                        {
                            SaveReturnResult approResult = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // A legacy failure is stored and the loop goes on, so a later
                                // failure overwrites this message.
                                approResult = this.ApproveMi(upModel.master.branch_no, upModel.master.sheet_no, upModel.master.oper_id);
                                if (approResult.boolReturn == false)
                                {
                                    result.approveErr = approResult.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Uses type code MI and passes branch_no where the other kinds
                                // pass cm_branch. A failure returns immediately with bResult still
                                // true.
                                approResult = qtup.CheckOrderByAll("MI", upModel.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", upModel.master.oper_id, upModel.master.branch_no, upModel.master.computer_name, "配送入库单", upModel.master.appr_text);
                                if (approResult.boolReturn == false)
                                {
                                    result.approveErr = approResult.errmessage;
                                    return result;
                                }
                            }
                            //逐一插入图片
                            if (upModel.signature != null && !string.IsNullOrWhiteSpace(upModel.signature.picture))
                            {
                                Result picRes = new BizPosOrderInfo().UpPic(upModel.signature, approResult.message, approResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // The rule-check error is reported and this sheet stays unapproved.
                            result.approveErr = chres.errMsg;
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
        /// 配送入库审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveMi(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult Result = new SaveReturnResult() { boolReturn = false, errmessage = "单据审核失败！" };
            Log.WriteDebug(string.Format("配送入库审核 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The first guard requires the sheet to exist in the distribution master table.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return Result; }
                // The second guard requires a row whose flag is not '1', with null treated as ''.
                // Unlike ApproveBn, no detail-quantity guard follows.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "单据[" + sheetNo + "]已审核过!"; return Result; }

                //审核单据
                Result = qtup.CheckAllOrder("MI", sheetNo, "ic_t_dist_inout_master", branchNo, operId, "配送入库单");
            }
            catch (Exception e)
            {
                // Exceptions are logged and their message returned, with boolReturn still false.
                Log.WriteLog(typeof(BizLianSuoUpload), e);
                Result.errmessage = e.Message;
            }
            return Result;
        }

        /// <summary>
        /// 配送出库数据上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result MoAdd(List<moUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();
            foreach (moUpdata model in models)
            {
                // A missing master, or a softid other than -8, rejects the batch before any insert
                // is executed.
                if (model.master == null || model.master.softid != -8)
                {
		            result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Shipping sheets are also checked against ic_t_dist_inout_master.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_dist_inout_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (result.bResult == false)
                {
                    return result;
                }
                result.bResult = false;
                decimal checkAmt = 0;

                string branchNo = model.master.branch_no;
                string dbranchNo = model.master.d_branch_no;
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,order_status,total_amount,oper_id,deal_man,oper_date,approve_man,approve_date,valid_date,approve_flag,other1,other3,local_change,discount,create_branch,local_date)");
                strSql.Append("values(");
                // Values fixed in the statement are trans_no 'MO', approve_man '0', a fixed label
                // in other3 and local_change 0. voucher_no is filled from bn_sheet, order_status
                // from mi_flag and valid_date from pay_date.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'MO',@bn_sheet,@mi_flag,@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@pay_date,@approve_flag,@m_memo,'商业安卓前台',0,@discount,@create_branch,@local_date)");

                parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@bn_sheet", SqlDbType.VarChar,20),
					        new SqlParameter("@mi_flag", SqlDbType.VarChar,2),
					        new SqlParameter("@sheet_amt", SqlDbType.Decimal,24),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@deal_man",SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
                            new SqlParameter("@approve_date", SqlDbType.DateTime),
					        new SqlParameter("@pay_date", SqlDbType.DateTime),
						    new SqlParameter("@approve_flag", SqlDbType.VarChar,2),
						    new SqlParameter("@m_memo", SqlDbType.VarChar,200),
						    new SqlParameter("@discount", SqlDbType.Decimal,8),
						    new SqlParameter("@create_branch", SqlDbType.VarChar,6),
						    new SqlParameter("@local_date", SqlDbType.DateTime)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branchNo;
                parameters[2].Value = dbranchNo;
                parameters[3].Value = model.master.bn_sheet;
                // order_status takes the second character of mi_flag, so "ab" gives "b". mi_flag
                // must be at least two characters long.
                parameters[4].Value = model.master.mi_flag.Substring(1, 1);
                parameters[5].Value = model.master.sheet_amt;
                parameters[6].Value = model.master.oper_id;
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.oper_date;
                // approve_date is set to the current server time, while approve_flag is stored as
                // "0".
                parameters[9].Value = DateTimeEx.GetNowLongDate;
                parameters[10].Value = model.master.pay_date;
                parameters[11].Value = "0";
                parameters[12].Value = model.master.m_memo;
                // The discount comes from the first detail line, so at least one line is required.
                parameters[13].Value = model.detail[0].zk_rate;
                // create_branch is branch_no without its last two characters, as in BnAdd.
                parameters[14].Value = branchNo.Substring(0, branchNo.Length - 2);
                parameters[15].Value = model.master.oper_date;
                list.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                foreach (mo_detail subModel in model.detail)
                {
                    bi_t_item_infoResult item = new BizGoods().GetInfo(subModel.item_id);
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "配送入库单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + subModel.item_id + " 不存在!";
                        return result;
                    }
                    checkAmt = checkAmt + UtilityHandler.ToDecimalEx(subModel.sub_amt);
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,real_qty,order_freeqty,voucher_no,voucher_sheet_sort,approve_date,tax_amt,sub_namt,real_nprice,discount)");
                    strSql.Append("values(");
                    // real_qty and tax_amt are fixed at 0. order_freeqty takes mi_qty, and
                    // @sub_amt and @real_prc are reused so that sub_namt equals sub_amount and
                    // real_nprice equals out_price.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@org_prc,@real_prc,@sub_amt,@valid_date,@m_memo,0,@mi_qty,@voucher_no,@voucher_sort,@approve_date,0,@sub_amt,@real_prc,@discount)");
                    parameters = new SqlParameter[]{
								        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
								        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
								        new SqlParameter("@item_id", SqlDbType.VarChar,13),
								        new SqlParameter("@input_bar", SqlDbType.VarChar,25),
								        new SqlParameter("@unit_no", SqlDbType.VarChar,10),
								        new SqlParameter("@curr_pack", SqlDbType.Decimal,14),
								        new SqlParameter("@sub_qty", SqlDbType.Decimal,14),
                                        new SqlParameter("@org_prc", SqlDbType.Decimal,14),
								        new SqlParameter("@real_prc", SqlDbType.Decimal,14),
								        new SqlParameter("@sub_amt", SqlDbType.Decimal,14),
								        new SqlParameter("@valid_date", SqlDbType.DateTime),
								        new SqlParameter("@m_memo", SqlDbType.VarChar,60),
								        new SqlParameter("@mi_qty", SqlDbType.Decimal,14),
								        new SqlParameter("@voucher_no", SqlDbType.VarChar,20),
								        new SqlParameter("@voucher_sort", SqlDbType.Int,11),
						                new SqlParameter("@approve_date", SqlDbType.DateTime),
                                        new SqlParameter("@discount", SqlDbType.Decimal,8)};
                    parameters[0].Value = subModel.sheet_no;
                    parameters[1].Value = subModel.sheet_sort;
                    parameters[2].Value = item.item_no;
                    parameters[3].Value = item.barcode;
                    parameters[4].Value = subModel.unit_no;
                    parameters[5].Value = subModel.max_pack;
                    parameters[6].Value = subModel.sub_qty;
                    // in_price takes org_prc and out_price takes real_prc.
                    parameters[7].Value = subModel.org_prc;
                    parameters[8].Value = subModel.real_prc;
                    parameters[9].Value = subModel.sub_amt;
                    parameters[10].Value = subModel.valid_date;
                    parameters[11].Value = subModel.m_memo;
                    parameters[12].Value = subModel.mi_qty;
                    parameters[13].Value = subModel.voucher_no;
                    parameters[14].Value = subModel.voucher_sort;
                    parameters[15].Value = model.master.oper_date;
                    parameters[16].Value = subModel.zk_rate;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                // Exact comparison of the lines' total with sheet_amt. A mismatch discards every
                // queued insert of the batch.
                if (checkAmt != model.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + checkAmt + "," + model.master.sheet_amt;
                    return result;
                }
                //媒体表不处理
            }
            if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (moUpdata upModel in models)
                {
                    if (upModel.is_approve == "1")
                    {
                        // Approval proceeds only when the rule check for the two-character prefix
                        // returns key "0".
                        Result chres = new BizRule().GetCheckRecord(upModel.master.sheet_no.Substring(0, 2), upModel.master.sheet_no);
                        if (chres.key == "0")
                        {
                            SaveReturnResult approResult = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // A legacy failure is recorded and the loop continues.
                                approResult = this.ApproveMo(upModel.master.branch_no, upModel.master.sheet_no, upModel.master.oper_id);
                                if (approResult.boolReturn == false)
                                {
                                    result.approveErr = approResult.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Uses type code MO with cm_branch. A failure stops the approval
                                // loop at once.
                                approResult = qtup.CheckOrderByAll("MO", upModel.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", upModel.master.oper_id, upModel.master.cm_branch, upModel.master.computer_name, "配送出库单", upModel.master.appr_text);
                                if (approResult.boolReturn == false)
                                {
                                    result.approveErr = approResult.errmessage;
                                    return result;
                                }
                            }
                            //逐一插入图片
                            if (upModel.signature != null && !string.IsNullOrWhiteSpace(upModel.signature.picture))
                            {
                                Result picRes = new BizPosOrderInfo().UpPic(upModel.signature, approResult.message, approResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // The rule-check message is reported for this sheet.
                            result.approveErr = chres.errMsg;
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
        /// 配送出库 审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveMo(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult Result = new SaveReturnResult() { boolReturn = false, errmessage = "单据审核失败！" };
            Log.WriteDebug(string.Format("审核配送出库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The first guard requires the sheet to exist.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return Result; }
                // The second guard requires a row whose flag is not '1'. As with ApproveMi, detail
                // lines are not checked.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "单据[" + sheetNo + "]已审核过!"; return Result; }

                //审核单据
                Result = qtup.CheckAllOrder("MO", sheetNo, "ic_t_dist_inout_master", branchNo, operId, "配送出库单");
            }
            catch (Exception e)
            {
                // Exceptions are logged and returned as the error message.
                Log.WriteLog(typeof(BizLianSuoUpload), e);
                Result.errmessage = e.Message;
            }
            return Result;
        }

        /// <summary>
        /// 发货通知上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result FHAdd(List<fhUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();
            foreach (fhUpdata model in models)
            {
                // A missing master, or a softid other than -8, rejects the whole batch.
                if (model.master == null || model.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Ship-notice sheet numbers are checked against tz_t_master.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "tz_t_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (result.bResult == false)
                {
                    return result;
                }
                result.bResult = false;
                decimal checkAmt = 0;
                DateTime validDate = DateTime.Now;
                if (model.master.oper_date.HasValue)
                {
                    validDate = Convert.ToDateTime(model.master.oper_date).AddDays(14);
                }
                else
                {
                    validDate = validDate.AddDays(14);
                }
                string branchNo = model.master.branch_no;
                string dbranchNo = model.master.d_branch_no;
                strSql = new StringBuilder();
                strSql.Append("insert into tz_t_master(");
                strSql.Append("sheet_no,branch_no,sup_no,trans_no,oper_id,deal_man,oper_date,approve_man,");
                strSql.Append("approve_flag,other1,num1,num2,num3,create_branch,voucher_no)");
                strSql.Append("values(");
                // Values fixed in the statement are trans_no 'FH', approve_man '0' and num1 to
                // num3 0. The sup_no column receives the uploaded d_branch_no.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'FH',@oper_id,@deal_man,@oper_date,'0',");
                strSql.Append("@approve_flag,@m_memo,0,0,0,@create_branch,@voucher_no)");

                parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date",SqlDbType.DateTime),
					        new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					        new SqlParameter("@m_memo", SqlDbType.VarChar,60),
						    new SqlParameter("@create_branch", SqlDbType.VarChar,15),
						    new SqlParameter("@voucher_no",SqlDbType.VarChar,20)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branchNo;
                parameters[2].Value = dbranchNo;
                parameters[3].Value = model.master.oper_id;
                parameters[4].Value = model.master.deal_man;
                parameters[5].Value = model.master.oper_date;
                // approve_flag is stored as "0". No approve_date is written for this kind.
                parameters[6].Value = "0";
                parameters[7].Value = model.master.m_memo;
                // create_branch is copied from the upload's cm_branch.
                parameters[8].Value = model.master.cm_branch;
                parameters[9].Value = model.master.voucher_no;
                list.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizLianSuoUpload), "[tz_t_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                foreach (fh_detail subModel in model.detail)
                {
                    bi_t_item_infoResult item = new BizGoods().GetInfo(subModel.item_id);
                    // This check tests item_no for null, where the other uploads test item_subno.
                    if (item == null || item.item_no == null)
                    {
                        result.errMsg = "发货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + subModel.item_id + " 不存在!";
                        return result;
                    }
                    checkAmt = checkAmt + UtilityHandler.ToDecimalEx(subModel.sub_amt);
                    strSql = new StringBuilder();
                    strSql.Append("insert into tz_t_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,org_qty,org_time,");
                    strSql.Append("real_qty,real_time,ok_qty,in_price,sub_amount,other1,num1,num2,num3,");
                    strSql.Append("real_nprice,sub_namt,tax,tax_amt,voucher_no)");
                    strSql.Append("values(");
                    // Values fixed in the statement are num1 to num3, tax and tax_amt, all 0. The
                    // other values come from the upload or the item lookup.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@org_qty,@org_time,");
                    strSql.Append("@real_qty,@real_time,@ok_qty,@real_prc,@sub_amt,@m_memo,0,0,0,");
                    strSql.Append("@real_nprice,@sub_namt,0,0,@voucher_no)");
                    parameters = new SqlParameter[]{
								        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
								        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
								        new SqlParameter("@item_id", SqlDbType.VarChar,13),
								        new SqlParameter("@input_bar", SqlDbType.VarChar,25),
								        new SqlParameter("@unit_no", SqlDbType.VarChar,30),
								        new SqlParameter("@curr_pack", SqlDbType.Decimal,14),
								        new SqlParameter("@org_qty", SqlDbType.Decimal,14),
								        new SqlParameter("@org_time", SqlDbType.DateTime),
								        new SqlParameter("@real_qty", SqlDbType.Decimal,14),
								        new SqlParameter("@real_time", SqlDbType.DateTime),
								        new SqlParameter("@ok_qty", SqlDbType.Decimal,14),
								        new SqlParameter("@real_prc", SqlDbType.Decimal,14),
								        new SqlParameter("@sub_amt", SqlDbType.Decimal,14),
								        new SqlParameter("@m_memo", SqlDbType.VarChar,60),
								        new SqlParameter("@real_nprice", SqlDbType.Decimal,14),
								        new SqlParameter("@sub_namt", SqlDbType.Decimal,14),
								        new SqlParameter("@voucher_no", SqlDbType.VarChar,20)
            };
                    parameters[0].Value = subModel.sheet_no;
                    parameters[1].Value = subModel.sheet_sort;
                    parameters[2].Value = item.item_no;
                    parameters[3].Value = item.barcode;
                    parameters[4].Value = subModel.unit_no;
                    parameters[5].Value = subModel.curr_pack;
                    parameters[6].Value = subModel.org_qty;
                    parameters[7].Value = subModel.org_time;
                    parameters[8].Value = subModel.real_qty;
                    parameters[9].Value = subModel.real_time;
                    parameters[10].Value = subModel.ok_qty;
                    // @real_prc is filled from in_price, and @real_nprice and @sub_namt repeat
                    // in_price and sub_amt. Both price columns and both amount columns therefore
                    // match on insert.
                    parameters[11].Value = subModel.in_price;
                    parameters[12].Value = subModel.sub_amt;
                    parameters[13].Value = subModel.m_memo;
                    parameters[14].Value = subModel.in_price;
                    parameters[15].Value = subModel.sub_amt;
                    parameters[16].Value = subModel.voucher_no;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[tz_t_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                // The lines' sub_amt total must match sheet_amt exactly, or nothing in the batch
                // is executed.
                if (checkAmt != model.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + checkAmt + "," + model.master.sheet_amt;
                    return result;
                }
                //媒体表不处理
            }
            if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (fhUpdata upModel in models)
                {
                    // Approval here has no rule check, no stored-procedure switch and no signature
                    // step. Each flagged sheet goes straight to ApproveFH, and a failure
                    // overwrites approveErr while the loop continues.
                    if (upModel.is_approve == "1")
                    {
                        SaveReturnResult approResult = this.ApproveFH(upModel.master.branch_no, upModel.master.sheet_no, upModel.master.oper_id);
                        if (approResult.boolReturn == false)
                        {
                            result.approveErr = approResult.errmessage;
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
        /// Approves a ship-notice sheet. The sheet must exist in tz_t_master, have a row whose
        /// approve_flag is not '1', and have at least one tz_t_detail line with real_qty above
        /// zero; qtup.CheckAllOrder then runs with type code FH. Exceptions are logged and their
        /// message returned with boolReturn false.
        /// </summary>
        public SaveReturnResult ApproveFH(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult Result = new SaveReturnResult() { boolReturn = false, errmessage = "单据审核失败！" };
            Log.WriteDebug(string.Format("审核发货通知 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (DbHelperSQL.GetCount("tz_t_master", string.Format("sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return Result; }
                if (DbHelperSQL.GetCount("tz_t_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "单据[" + sheetNo + "]已审核过!"; return Result; }
                // The quantity guard checks real_qty, where ApproveBn checks order_qnty. A null
                // real_qty counts as 0.
                if (DbHelperSQL.GetCount("tz_t_detail", string.Format("sheet_no='{0}' And isNull(real_qty,0) > 0 ", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "单据[" + sheetNo + "]明细不存在!"; return Result; }

                Result = qtup.CheckAllOrder("FH", sheetNo, "tz_t_master", branchNo, operId, "发货通知单");
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), e);
                Result.errmessage = e.Message;
            }
            return Result;
        }

        /// <summary>
        /// 条码标签打印申请上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TmAdd(List<tmHXUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();
            // A null or empty list is rejected with its own message before any processing.
            if (models == null || models.Count <= 0)
            {
                result.errMsg = "条码标签打印申请上传数据为0";
                return result;
            }
            else
            {
                foreach (tmHXUpdata model in models)
                {
                    // A missing master, or a softid other than -8, rejects the whole batch.
                    if (model.master == null || model.master.softid != -8)
                    {
                        result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                        return result;
                    }
                    // Barcode-print sheet numbers are checked against ic_t_barcode_print_master.
                    result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_barcode_print_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                    if (result.bResult == false)
                    {
                        return result;
                    }

                    result.bResult = false;
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_barcode_print_master(");
                    strSql.Append(" sheet_no,branch_no,d_branch_no,print_price,total_amount,oper_id,oper_date,");
                    strSql.Append("deal_man,other1, num1, num2, num3, create_branch)");
                    strSql.Append("values(");
                    // No approve_flag is written for this kind, and num1 to num3 are fixed at 0.
                    // ApproveTm later treats the missing flag as unapproved.
                    strSql.Append("@sheet_no,@branch_no,@d_branch_no,@print_price,@total_amount,@oper_id,@oper_date,");
                    strSql.Append("@deal_man,@other1,0,0,0,@create_branch )");

                    parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,18),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@print_price", SqlDbType.Decimal,14),
					        new SqlParameter("@total_amount", SqlDbType.Decimal,14),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
					        new SqlParameter("@deal_man", SqlDbType.VarChar,4),
						    new SqlParameter("@other1", SqlDbType.VarChar,60),
						    new SqlParameter("@create_branch", SqlDbType.VarChar,6)};
                    parameters[0].Value = model.master.sheet_no;
                    parameters[1].Value = model.master.branch_no;
                    parameters[2].Value = model.master.d_branch_no;
                    parameters[3].Value = model.master.print_price;
                    parameters[4].Value = model.master.total_amount;
                    parameters[5].Value = model.master.oper_id;
                    parameters[6].Value = model.master.oper_date;
                    parameters[7].Value = model.master.deal_man;
                    parameters[8].Value = model.master.other1;
                    // Unlike the kinds that derive create_branch, this one takes it straight from
                    // the upload.
                    parameters[9].Value = model.master.create_branch;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_barcode_print_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                    // No amount total is kept for this kind. Each line only needs an item that
                    // resolves with a non-null item_subno.
                    foreach (ic_t_branch_print_detail subModel in model.detail)
                    {
                        bi_t_item_infoResult item = new BizGoods().GetInfo(subModel.item_no);
                        if (item == null || item.item_subno == null)
                        {
                            result.errMsg = "条码标签打印申请单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + subModel.item_no + " 不存在!";
                            return result;
                        }
                        strSql = new StringBuilder();
                        strSql.Append("insert into ic_t_branch_print_detail(");
                        strSql.Append(" sheet_no, item_no, barcode, print_qty, memo)");
                        strSql.Append("values(");
                        // Only sheet_no, item_no, barcode, print_qty and memo are written; there
                        // is no line sort column.
                        strSql.Append("@sheet_no,@item_no,@barcode,@print_qty,@memo)");
                        parameters = new SqlParameter[]{
								        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
								        new SqlParameter("@item_no", SqlDbType.VarChar,13),
								        new SqlParameter("@barcode", SqlDbType.VarChar,25),
								        new SqlParameter("@print_qty", SqlDbType.Decimal,14),
								        new SqlParameter("@memo", SqlDbType.VarChar,60)};
                        parameters[0].Value = subModel.sheet_no;
                        parameters[1].Value = item.item_no;
                        parameters[2].Value = item.barcode;
                        parameters[3].Value = subModel.print_qty;
                        parameters[4].Value = subModel.memo;
                        list.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_branch_print_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                    }
                    //媒体表不处理
                }
                // All queued inserts run in one call, and success needs a positive converted
                // count.
                if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                    foreach (tmHXUpdata upModel in models)
                    {
                        // Approval goes straight to ApproveTm, with no rule check,
                        // stored-procedure switch or signature. A failure overwrites approveErr
                        // and the loop continues.
                        if (upModel.is_approve == "1")
                        {
                            SaveReturnResult approResult = this.ApproveTm(upModel.master.branch_no, upModel.master.sheet_no, upModel.master.oper_id);
                            if (approResult.boolReturn == false)
                            {
                                result.approveErr = approResult.errmessage;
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

        /// <summary>
        /// 条码标签打印申请单审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveTm(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult Result = new SaveReturnResult() { boolReturn = false, errmessage = "单据审核失败！" };
            Log.WriteDebug(string.Format("配送入库审核 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The first guard requires the sheet to exist in ic_t_barcode_print_master.
                if (DbHelperSQL.GetCount("ic_t_barcode_print_master", string.Format("sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return Result; }
                // A master row inserted by TmAdd has no approve_flag value. IsNull turns it into
                // '', so the row passes this guard.
                if (DbHelperSQL.GetCount("ic_t_barcode_print_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "单据[" + sheetNo + "]已审核过!"; return Result; }

                // Approval with type code TM. No detail lines are checked beforehand.
                Result = qtup.CheckAllOrder("TM", sheetNo, "ic_t_barcode_print_master", branchNo, operId, "条码标签打印申请单");
            }
            catch (Exception e)
            {
                // Exceptions are logged and their message returned with boolReturn false.
                Log.WriteLog(typeof(BizLianSuoUpload), e);
                Result.errmessage = e.Message;
            }
            return Result;
        }

        /// <summary>
        /// 配送拣货单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result LsAdd(List<lsUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();
            foreach (lsUpdata model in models)
            {
                // A missing master, or a softid other than -8, rejects the whole batch.
                if (model.master == null || model.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The sheet-number check here uses a freshly created BizQianTaiShangChuan instead
                // of the shared qtup. The target table is ls_t_pick_out_master.
                result = new BizQianTaiShangChuan().ChkIsSheetNo(null, model.master.sheet_no, "ls_t_pick_out_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (result.bResult == false)
                {
                    return result;
                }
                result.bResult = false;
                string branchNo = model.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO  ls_t_pick_out_master (");
                strSql.Append("sheet_no,pick_type,branch_no,to_sheet,ps_transtype,pick_man,pick2_man,oper_id,oper_date,approve_flag,approve_man");
                strSql.Append(",approve_date,memo,num1,num2,local_change,remote_flag,old_change,create_branch,local_date");
                strSql.Append(")VALUES(");
                strSql.Append("@sheet_no,@pick_type,@branch_no,@to_sheet,@ps_transtype,@pick_man,@pick2_man,@oper_id,@oper_date");
                // Values fixed in the statement are num1, num2, local_change and old_change 0, and
                // remote_flag '0'.
                strSql.Append(",@approve_flag,@approve_man,@approve_date,@memo,0,0,0,'0',0,@create_branch,@local_date)");
                parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					        new SqlParameter("@pick_type", SqlDbType.VarChar,2),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,15),
					        new SqlParameter("@to_sheet", SqlDbType.VarChar,3000),
					        new SqlParameter("@ps_transtype", SqlDbType.VarChar,30),
					        new SqlParameter("@pick_man", SqlDbType.VarChar,12),
					        new SqlParameter("@pick2_man", SqlDbType.VarChar,12),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,12),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
					        new SqlParameter("@approve_flag", SqlDbType.VarChar,2),
					        new SqlParameter("@approve_man", SqlDbType.VarChar,2),
					        new SqlParameter("@approve_date", SqlDbType.DateTime),
					        new SqlParameter("@memo", SqlDbType.VarChar,255),
					        new SqlParameter("@create_branch", SqlDbType.VarChar,6),
						    new SqlParameter("@local_date", SqlDbType.DateTime)};
                parameters[0].Value = model.master.sheet_no;
                // pick_type is always "BZ" and ps_transtype is always "MO", whatever the upload
                // carries.
                parameters[1].Value = "BZ";
                parameters[2].Value = branchNo;
                parameters[3].Value = model.master.to_sheet;
                parameters[4].Value = "MO";
                parameters[5].Value = model.master.pick_man;
                parameters[6].Value = model.master.pick2_man;
                parameters[7].Value = model.master.oper_id;
                parameters[8].Value = model.master.oper_date;
                // approve_flag, approve_man and approve_date are written as uploaded. The other
                // kinds force approve_flag to "0".
                parameters[9].Value = model.master.approve_flag;
                parameters[10].Value = model.master.approve_man;
                parameters[11].Value = model.master.approve_date;
                parameters[12].Value = model.master.memo;
                parameters[13].Value = model.master.create_branch;
                // local_date is filled with oper_date.
                parameters[14].Value = model.master.oper_date;
                list.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[ls_t_pick_out_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[2].Value);
                // Pick lines have no amount total. Each line only needs an item that resolves
                // through BizGoods.
                foreach (ls_t_pick_out_detail subModel in model.detail)
                {
                    bi_t_item_infoResult item = new BizGoods().GetInfo(subModel.item_no);
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "配送拣货单单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + subModel.item_no + " 不存在!";
                        return result;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ls_t_pick_out_detail (sheet_no,item_no,unit_no,unit_factor,old_qty");
                    strSql.Append(",real_qty,barcode,sheet_sort,voucher_type,voucher_no,voucher_sort");
                    strSql.Append(",tobranch_no,color_no,cm_no,batch_no,chest_no,valid_date,factory_date");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@old_qty,@real_qty");
                    strSql.Append(",@barcode,@sheet_sort,@voucher_type,@voucher_no,@voucher_sheet_sort");
                    strSql.Append(",@tobranch_no,@color_no,@cm_no,@batch_no,@chest_no,@valid_date,@factory_date)");
                    parameters = new SqlParameter[]{
								        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
								        new SqlParameter("@item_no", SqlDbType.VarChar,13),
								        new SqlParameter("@unit_no", SqlDbType.VarChar,10),
								        new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
								        new SqlParameter("@old_qty", SqlDbType.Decimal,24),
								        new SqlParameter("@real_qty", SqlDbType.Decimal,24),
								        new SqlParameter("@barcode", SqlDbType.VarChar,30),
								        new SqlParameter("@sheet_sort", SqlDbType.Int),
								        new SqlParameter("@voucher_type", SqlDbType.VarChar,30),
								        new SqlParameter("@voucher_no", SqlDbType.VarChar,20),
								        new SqlParameter("@voucher_sheet_sort", SqlDbType.Int),
								        new SqlParameter("@tobranch_no", SqlDbType.VarChar,15),
								        new SqlParameter("@color_no", SqlDbType.VarChar,6),
								        new SqlParameter("@cm_no", SqlDbType.VarChar,6),
								        new SqlParameter("@batch_no", SqlDbType.VarChar,30),
								        new SqlParameter("@chest_no", SqlDbType.VarChar,20),
								        new SqlParameter("@valid_date", SqlDbType.DateTime),
						                new SqlParameter("@factory_date", SqlDbType.DateTime)};
                    // The stored item_no and barcode come from the lookup. The remaining columns,
                    // including old and real quantities and the batch and chest numbers, are
                    // copied from the line.
                    parameters[0].Value = subModel.sheet_no;
                    parameters[1].Value = item.item_no;
                    parameters[2].Value = subModel.unit_no;
                    parameters[3].Value = subModel.unit_factor;
                    parameters[4].Value = subModel.old_qty;
                    parameters[5].Value = subModel.real_qty;
                    parameters[6].Value = item.barcode;
                    parameters[7].Value = subModel.sheet_sort;
                    parameters[8].Value = subModel.voucher_type;
                    parameters[9].Value = subModel.voucher_no;
                    parameters[10].Value = subModel.voucher_sort;
                    parameters[11].Value = subModel.tobranch_no;
                    parameters[12].Value = subModel.color_no;
                    parameters[13].Value = subModel.cm_no;
                    parameters[14].Value = subModel.batch_no;
                    parameters[15].Value = subModel.chest_no;
                    parameters[16].Value = subModel.valid_date;
                    parameters[17].Value = subModel.factory_date;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[ls_t_pick_out_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + ",  real_qty " + subModel.real_qty);
                }
                // When a receiving branch is named, one more insert links the sheet number to that
                // branch in pm_t_sheet_branch. It is queued in the same list, so it runs together
                // with the sheet's other inserts.
                if (!string.IsNullOrWhiteSpace(model.master.tobranch_no))//更新收货部门登记表    
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO  pm_t_sheet_branch(sheet_no,branch_no)VALUES(@sheet_no,@branch_no)");
                    parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,10)};
                    parameters[0].Value = model.master.sheet_no;
                    parameters[1].Value = model.master.tobranch_no;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pm_t_sheet_branch表]新增 参数：sheet_no： " + parameters[0].Value + ",tobranch_no " + parameters[1].Value);
                }
            }
            // The whole batch, including any branch-link rows, goes to the executor in one call.
            if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (lsUpdata upModel in models)
                {
                    if (upModel.is_approve == "1")
                    {
                        //判断单据审核是否有参数验证
                        Result chres = new BizRule().GetCheckRecord(upModel.master.sheet_no.Substring(0, 2), upModel.master.sheet_no);
                        // Only a key of "0" allows approval. Any other key leaves the sheet
                        // unapproved and reports the rule's errMsg.
                        if (chres.key == "0")
                        {
                            SaveReturnResult approResult = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // Both approval paths for pick sheets use create_branch where
                                // other kinds use branch_no or cm_branch.
                                approResult = this.ApproveLs(upModel.master.create_branch, upModel.master.sheet_no, upModel.master.oper_id);
                                if (approResult.boolReturn == false)
                                {
                                    result.approveErr = approResult.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Uses type code BZ. A failure ends the method with bResult true,
                                // and no signature step follows for this kind.
                                approResult = qtup.CheckOrderByAll("BZ", upModel.master.sheet_no, "ls_t_pick_out_master", "approve_flag", upModel.master.oper_id, upModel.master.create_branch, upModel.master.computer_name, "配送拣货单", upModel.master.appr_text);
                                if (approResult.boolReturn == false)
                                {
                                    result.approveErr = approResult.errmessage;
                                    return result;
                                }
                            }
                        }
                        else
                        {
                            // The rule-check message is reported for this sheet.
                            result.approveErr = chres.errMsg;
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
        /// 配送拣货单审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveLs(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult Result = new SaveReturnResult() { boolReturn = false, errmessage = "单据审核失败！" };
            Log.WriteDebug(string.Format("审核配送拣货单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The first guard requires the sheet to exist in ls_t_pick_out_master.
                if (DbHelperSQL.GetCount("ls_t_pick_out_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return Result; }
                // A row whose flag is not '1' must exist. An uploaded approve_flag of '1'
                // therefore makes this guard report the sheet as already approved.
                if (DbHelperSQL.GetCount("ls_t_pick_out_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "单据[" + sheetNo + "]已审核过!"; return Result; }
                //审核单据
                Result = qtup.CheckAllOrder("BZ", sheetNo, "ls_t_pick_out_master", branchNo, operId, "配送拣货单");
            }
            catch (Exception e)
            {
                // Exceptions are logged and returned as the error message.
                Log.WriteLog(typeof(BizQianTaiShangChuan), e);
                Result.errmessage = e.Message;
            }
            return Result;
        }

        /// <summary>
        /// 退仓单上传接口
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TQAdd(List<icUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();

            foreach (icUpdata model in models)
            {

                // A missing master, or a softid other than -8, rejects the whole batch.
                if (model.master == null || model.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Warehouse-return sheets are checked against ic_t_dist_inout_master, like the ZP,
                // MI and MO uploads.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_dist_inout_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (result.bResult == false)
                {
                    return result;
                }
                result.bResult = false;
                decimal checkAmt = 0;

                string branchNo = model.master.branch_no;
                string dbranchNo = model.master.d_branch_no;
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,oper_id,deal_man,oper_date,approve_flag,");
                strSql.Append("order_status,other1,num1,num2,num3,dhsheet_no,discount,total_amount,create_branch,approve_date,tax_amount");
                strSql.Append(")values(");
                // Values fixed in the statement are trans_no 'TQ', num1 to num3 0 and an empty
                // dhsheet_no. Unlike IcAdd, tax_amount comes from the upload.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'TQ',@voucher_no,@oper_id,@deal_man,@oper_date,@approve_flag,");
                strSql.Append("@order_status,@other1,0,0,0,'',@discount,@total_amount,@create_branch,@approve_date,@tax_amount)");

                parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@deal_man",SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
						    new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					        new SqlParameter("@order_status", SqlDbType.VarChar,1),
					        new SqlParameter("@other1", SqlDbType.VarChar,255),
						    new SqlParameter("@discount", SqlDbType.Decimal,8),
						    new SqlParameter("@total_amount", SqlDbType.Decimal,14),
						    new SqlParameter("@create_branch", SqlDbType.VarChar,6),
						    new SqlParameter("@approve_date",SqlDbType.DateTime),
                            new SqlParameter("@tax_amount", SqlDbType.Decimal,8)
                };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branchNo;
                parameters[2].Value = dbranchNo;
                parameters[3].Value = model.master.voucher_no;
                parameters[4].Value = model.master.oper_id;
                parameters[5].Value = model.master.deal_man;
                parameters[6].Value = model.master.oper_date;
                // approve_flag is stored as "0", so the sheet enters unapproved.
                parameters[7].Value = "0";
                parameters[8].Value = model.master.order_status;
                parameters[9].Value = model.master.other1;
                parameters[10].Value = model.master.discount;
                parameters[11].Value = model.master.total_amount;
                // create_branch is copied from cm_branch, not from branch_no as in IcAdd.
                parameters[12].Value = model.master.cm_branch;
                // approve_date on the master row is filled with oper_date.
                parameters[13].Value = model.master.oper_date;
                parameters[14].Value = model.master.tax_amount;
                list.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                foreach (ic_t_dist_inout_detail subModel in model.detail)
                {
                    bi_t_item_infoResult item = new BizGoods().GetInfo(subModel.item_no);
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "退仓单单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + subModel.item_no + " 不存在!";
                        return result;
                    }
                    checkAmt = checkAmt + UtilityHandler.ToDecimalEx(subModel.sub_amount);
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,order_freeqty,real_qty,in_price,sub_amount,tax,valid_date,");
                    strSql.Append("other1,discount,cost_price,num1,num2,num3,voucher_no,chest_no,voucher_sheet_sort,out_price,tax_amt ,sub_namt ,real_nprice ,approve_date)");
                    strSql.Append("values(");
                    // valid_date is null, and cost_price and num1 to num3 are 0. Unlike IcAdd,
                    // real_qty, tax, tax_amt, sub_namt and real_nprice are all taken from the
                    // upload.
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@inout_qty,@order_freeqty,@real_qty,@in_price,@sub_amt,@tax,null,");
                    strSql.Append("@other1,@discount,0,0,0,0,@voucher_no,@chest_no,@voucher_sheet_sort,@out_price,@tax_amt , @sub_namt , @real_nprice ,@approve_date)");
                    parameters = new SqlParameter[]{
								        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
								        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
								        new SqlParameter("@item_no", SqlDbType.VarChar,13),
								        new SqlParameter("@barcode", SqlDbType.VarChar,25),
								        new SqlParameter("@unit_no", SqlDbType.VarChar,10),
								        new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
								        new SqlParameter("@inout_qty", SqlDbType.Decimal,14),
								        new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
								        new SqlParameter("@real_qty", SqlDbType.Decimal,14),
								        new SqlParameter("@in_price", SqlDbType.Decimal,14),
								        new SqlParameter("@sub_amt", SqlDbType.Decimal,14),
								        new SqlParameter("@tax", SqlDbType.Decimal,8),
								        new SqlParameter("@other1", SqlDbType.VarChar,60),
								        new SqlParameter("@discount", SqlDbType.Decimal,8),
								        new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
								        new SqlParameter("@chest_no", SqlDbType.VarChar,20),
								        new SqlParameter("@voucher_sheet_sort", SqlDbType.Int,11),
								        new SqlParameter("@out_price", SqlDbType.Decimal,14),
						                new SqlParameter("@tax_amt", SqlDbType.Decimal,14),
                                        new SqlParameter("@sub_namt", SqlDbType.Decimal,14),
                                        new SqlParameter("@real_nprice", SqlDbType.Decimal,14),
                                        new SqlParameter("@approve_date", SqlDbType.DateTime)
                };
                    parameters[0].Value = subModel.sheet_no;
                    parameters[1].Value = subModel.sheet_sort;
                    parameters[2].Value = item.item_no;
                    parameters[3].Value = item.barcode;
                    parameters[4].Value = subModel.unit_no;
                    parameters[5].Value = subModel.unit_factor;
                    parameters[6].Value = subModel.inout_qty;
                    parameters[7].Value = subModel.order_freeqty;
                    parameters[8].Value = subModel.real_qty;
                    parameters[9].Value = subModel.in_price;
                    parameters[10].Value = subModel.sub_amount;
                    parameters[11].Value = subModel.tax;
                    parameters[12].Value = subModel.other1;
                    parameters[13].Value = subModel.discount;
                    parameters[14].Value = subModel.voucher_no;
                    parameters[15].Value = subModel.chest_no;
                    parameters[16].Value = subModel.voucher_sheet_sort;
                    parameters[17].Value = subModel.out_price;
                    parameters[18].Value = subModel.tax_amt;
                    parameters[19].Value = subModel.sub_namt;
                    parameters[20].Value = subModel.real_nprice;
                    // Each detail row's approve_date is the master's oper_date.
                    parameters[21].Value = model.master.oper_date;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                // The lines' sub_amount total must equal total_amount exactly, or the batch is
                // abandoned.
                if (checkAmt != model.master.total_amount)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + checkAmt + "," + model.master.total_amount;
                    return result;
                }
                //媒体表意义不大，暂不上传
            }
            if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (icUpdata upModel in models)
                {
                    if (upModel.is_approve == "1")
                    {
                        // Approval proceeds only when the rule check keyed on the two-character
                        // prefix returns "0".
                        Result chres = new BizRule().GetCheckRecord(upModel.master.sheet_no.Substring(0, 2), upModel.master.sheet_no);
                        if (chres.key == "0")
                        {
                            SaveReturnResult approResult = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // A legacy failure is stored and the loop continues.
                                approResult = this.ApproveTQ(upModel.master.branch_no, upModel.master.sheet_no, upModel.master.oper_id);
                                if (approResult.boolReturn == false)
                                {
                                    result.approveErr = approResult.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Uses type code TQ with cm_branch. A failure returns at once,
                                // skipping any remaining sheets.
                                approResult = qtup.CheckOrderByAll("TQ", upModel.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", upModel.master.oper_id, upModel.master.cm_branch, upModel.master.computer_name, "退仓单", upModel.master.appr_text);
                                if (approResult.boolReturn == false)
                                {
                                    result.approveErr = approResult.errmessage;
                                    return result;
                                }
                            }
                            //逐一插入图片
                            if (upModel.signature != null && !string.IsNullOrWhiteSpace(upModel.signature.picture))
                            {
                                Result picRes = new BizPosOrderInfo().UpPic(upModel.signature, approResult.message, approResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // The rule-check message is reported for this sheet.
                            result.approveErr = chres.errMsg;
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
        /// 退仓单审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveTQ(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult Result = new SaveReturnResult() { boolReturn = false, errmessage = "单据审核失败！" };
            Log.WriteDebug(string.Format("审核退仓单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The first guard requires the sheet to exist.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return Result; }
                // The join requires at least one detail row and a null or '0' flag. A sheet
                // without detail rows also gets the already-approved message.
                if (DbHelperSQL.GetCount(" ic_t_dist_inout_master a,ic_t_dist_inout_detail b ", string.Format(" a.sheet_no = b.sheet_no AND isnull(a.approve_flag,'0')='0' AND b.sheet_no ='{0}' ", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "单据[" + sheetNo + "]已审核过!"; return Result; }
                //审核单据
                Result = qtup.CheckAllOrder("TQ", sheetNo, "ic_t_dist_inout_master", branchNo, operId, "退仓单");
            }
            catch (Exception e)
            {
                // Exceptions are logged and their message returned with boolReturn false.
                Log.WriteLog(typeof(BizLianSuoUpload), e);
                Result.errmessage = e.Message;
            }
            return Result;
        }

        /// <summary>
        /// 上传退厂单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result BTAdd(List<btUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();
            foreach (btUpdata model in models)
            {
                // A missing master, or a softid other than -8, rejects the whole batch.
                if (model.master == null || model.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // oper_date is always converted and formatted here, without the empty-string
                // fallback the other uploads use. The sheet number is checked against
                // co_t_order_main, the table shared with BnAdd.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "co_t_order_main", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (result.bResult == false)
                {
                    return result;
                }
                result.bResult = false;
                decimal checkAmt = 0;
                string branchNo = model.master.branch_no;
                // The supplier column is filled from the master's sup_no, not from d_branch_no.
                string dbranchNo = model.master.sup_no;
                strSql = new StringBuilder();
                strSql.Append("insert into co_t_order_main(");
                strSql.Append("sheet_no,p_sheet_no,sup_no,branch_no,order_man,oper_id,valid_date,oper_date,trans_no,approve_flag,order_status,");
                strSql.Append("coin_code,sale_way,memo,discount,total_amount,other2,approve_man,num1,num2,num3,co_sheetno,create_branch");
                strSql.Append(")values(");
                // Values fixed in the statement are trans_no 'BT', an empty p_sheet_no and num1 to
                // num3 0.
                strSql.Append("@sheet_no,'',@sup_no,@branch_no,@order_man,@oper_id,@valid_date,@oper_date,'BT',@approve_flag,@order_status,");
                strSql.Append("@coin_code,@sale_way,@memo,@discount,@total_amount,@other2,@approve_man,0,0,0,@co_sheetno,@create_branch)");

                parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					        new SqlParameter("@sup_no", SqlDbType.VarChar,8),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@order_man", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@valid_date",SqlDbType.DateTime),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
						    new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					        new SqlParameter("@order_status", SqlDbType.VarChar,14),
					        new SqlParameter("@coin_code", SqlDbType.VarChar,3),
					        new SqlParameter("@sale_way", SqlDbType.VarChar,2),
					        new SqlParameter("@memo", SqlDbType.VarChar,255),
						    new SqlParameter("@discount", SqlDbType.Decimal,8),
						    new SqlParameter("@total_amount", SqlDbType.Decimal,8),
						    new SqlParameter("@other2", SqlDbType.VarChar,255),
						    new SqlParameter("@approve_man", SqlDbType.VarChar,4),
						    new SqlParameter("@co_sheetno", SqlDbType.VarChar,14),
						    new SqlParameter("@create_branch", SqlDbType.VarChar,6)
             };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = dbranchNo;
                parameters[2].Value = branchNo;
                parameters[3].Value = model.master.order_man;
                parameters[4].Value = model.master.oper_id;
                // valid_date, coin_code, sale_way, approve_man and create_branch are copied as
                // uploaded, with no defaults applied. approve_flag alone is forced to "0".
                parameters[5].Value = model.master.valid_date;
                parameters[6].Value = model.master.oper_date;
                parameters[7].Value = "0";
                parameters[8].Value = model.master.order_status;
                parameters[9].Value = model.master.coin_code;
                parameters[10].Value = model.master.sale_way;
                parameters[11].Value = model.master.memo;
                parameters[12].Value = model.master.discount;
                parameters[13].Value = model.master.total_amount;
                parameters[14].Value = model.master.other2;
                parameters[15].Value = model.master.approve_man;
                parameters[16].Value = model.master.co_sheetno;
                parameters[17].Value = model.master.create_branch;
                list.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_main表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                foreach (co_t_order_child subModel in model.detail)
                {
                    // Lines are resolved by item_no. An unknown item, or one without item_subno,
                    // aborts the batch.
                    bi_t_item_infoResult item = new BizGoods().GetInfo(subModel.item_no);
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "退仓申请单单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + subModel.item_no + " 不存在!";
                        return result;
                    }
                    checkAmt = checkAmt + UtilityHandler.ToDecimalEx(subModel.sub_amount);
                    strSql = new StringBuilder();
                    strSql.Append("insert into co_t_order_child(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,source_price,in_price,discount,order_qnty,sub_amount,other1,");
                    strSql.Append(" tax_rate,tax_amt,sub_namt,real_nprice)");
                    strSql.Append("values(");
                    // Every child column except item_no and barcode comes straight from the
                    // uploaded line, including the tax and net-amount fields. No valid_date or
                    // approve_date is written.
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@source_price,@in_price,@discount,@order_qnty,@sub_amount,@other1,");
                    strSql.Append("@tax_rate,@tax_amt,@sub_namt,@real_nprice)");

                    parameters = new SqlParameter[]{
								        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
								        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
								        new SqlParameter("@item_no", SqlDbType.VarChar,13),
								        new SqlParameter("@barcode", SqlDbType.VarChar,25),
								        new SqlParameter("@unit_no", SqlDbType.VarChar,10),
								        new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
								        new SqlParameter("@source_price", SqlDbType.Decimal,14),
								        new SqlParameter("@in_price", SqlDbType.Decimal,14),
								        new SqlParameter("@discount", SqlDbType.Decimal,8),
								        new SqlParameter("@order_qnty", SqlDbType.Decimal,14),
								        new SqlParameter("@sub_amount", SqlDbType.Decimal,14),
								        new SqlParameter("@other1", SqlDbType.VarChar,60),
                                        new SqlParameter("@tax_rate", SqlDbType.Decimal,8),
                                        new SqlParameter("@tax_amt", SqlDbType.Decimal,24),
                                        new SqlParameter("@sub_namt", SqlDbType.Decimal,24),
                                        new SqlParameter("@real_nprice", SqlDbType.Decimal,24)
                };
                    parameters[0].Value = subModel.sheet_no;
                    parameters[1].Value = subModel.sheet_sort;
                    parameters[2].Value = item.item_no;
                    parameters[3].Value = item.barcode;
                    parameters[4].Value = subModel.unit_no;
                    parameters[5].Value = subModel.unit_factor;
                    parameters[6].Value = subModel.source_price;
                    parameters[7].Value = subModel.in_price;
                    parameters[8].Value = subModel.discount;
                    parameters[9].Value = subModel.order_qnty;
                    parameters[10].Value = subModel.sub_amount;
                    parameters[11].Value = subModel.other1;
                    parameters[12].Value = subModel.tax_rate;
                    parameters[13].Value = subModel.tax_amt;
                    parameters[14].Value = subModel.sub_namt;
                    parameters[15].Value = subModel.real_nprice;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                // The lines' sub_amount total must equal total_amount exactly, or no insert of the
                // batch runs.
                if (checkAmt != model.master.total_amount)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + checkAmt + "," + model.master.total_amount;
                    return result;
                }
            }
            if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (btUpdata upModel in models)
                {
                    if (upModel.is_approve == "1")
                    {
                        // The rule check uses the first two characters of the sheet number. Only
                        // key "0" leads on to approval.
                        Result chres = new BizRule().GetCheckRecord(upModel.master.sheet_no.Substring(0, 2), upModel.master.sheet_no);
                        if (chres.key == "0")
                        {
                            SaveReturnResult approResult = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // A legacy failure is recorded and the loop moves on.
                                approResult = this.ApproveBT(upModel.master.branch_no, upModel.master.sheet_no, upModel.master.oper_id);
                                if (approResult.boolReturn == false)
                                {
                                    result.approveErr = approResult.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Uses type code BT with cm_branch. A failure returns immediately
                                // with bResult still true.
                                approResult = qtup.CheckOrderByAll("BT", upModel.master.sheet_no, "co_t_order_main", "approve_flag", upModel.master.oper_id, upModel.master.cm_branch, upModel.master.computer_name, "退仓申请单", upModel.master.appr_text);
                                if (approResult.boolReturn == false)
                                {
                                    result.approveErr = approResult.errmessage;
                                    return result;
                                }
                            }
                            //逐一插入图片
                            if (upModel.signature != null && !string.IsNullOrWhiteSpace(upModel.signature.picture))
                            {
                                Result picRes = new BizPosOrderInfo().UpPic(upModel.signature, approResult.message, approResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // The rule-check message is reported and this sheet stays unapproved.
                            result.approveErr = chres.errMsg;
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
        /// 审核退厂单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveBT(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult Result = new SaveReturnResult() { boolReturn = false, errmessage = "单据审核失败！" };
            Log.WriteDebug(string.Format("审核退仓申请单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The first guard requires the sheet to exist in co_t_order_main.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return Result; }
                // The join with co_t_order_child requires at least one child row and a null or '0'
                // flag. Any other flag, or no child rows, gives the already-approved message.
                if (DbHelperSQL.GetCount(" co_t_order_main a,co_t_order_child b ", string.Format(" a.sheet_no = b.sheet_no AND isnull(a.approve_flag,'0')='0' AND b.sheet_no ='{0}' ", EscapeSql(sheetNo))) <= 0)
                { Result.errmessage = "单据[" + sheetNo + "]已审核过!"; return Result; }

                //审核单据
                Result = qtup.CheckAllOrder("BT", sheetNo, "co_t_order_main", branchNo, operId, "退仓申请单");
            }
            catch (Exception e)
            {
                // Exceptions are logged and their message returned, with boolReturn left false.
                Log.WriteLog(typeof(BizLianSuoUpload), e);
                Result.errmessage = e.Message;
            }
            return Result;
        }
    }
}
