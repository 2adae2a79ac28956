/*
 * Takes lists of documents uploaded by mobile clients and writes each one as a master row plus
 * detail rows in SQL Server. The document types are replenishment requests, direct-delivery
 * sheets, distribution receipts and shipments, shipping notices, barcode label print requests,
 * picking sheets, warehouse returns and return requests. Each XxAdd method checks every sheet and
 * queues parameterized INSERT commands for it. The checks cover the client id, the sheet number
 * (through ChkIsSheetNo), whether each item exists and, in most methods, whether the detail
 * amounts add up to the master total. A failed check returns before anything is executed. The
 * queued commands for all sheets then run in one ExecuteSqlTranByUp call, and only after that
 * succeeds are sheets flagged is_approve "1" approved through a matching ApproveXx method or the
 * CheckOrderByAll stored-procedure route. The shared qtup helper serves both the sheet checks and
 * both approval routes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;


namespace MILELOR.Mobile.BLL.ZY{
    /// <summary>
    /// The overrides share one two-phase pattern: build CommandInfo inserts for every uploaded
    /// sheet, then execute them together and approve afterwards. The public ApproveXx methods are
    /// also usable on their own, given a branch, a sheet number and an operator. The only instance
    /// state is the qtup helper, so separate calls share nothing else.
    /// </summary>
    public class BizLianSuoUpload : ILianSuoUpload
    {

        /// <summary>
        /// 上传要货申请单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result BnAdd(List<bnUpdata> models)
        {
            // Starts as a failure. Inside the loop, result is replaced by the object ChkIsSheetNo
            // returns, so the instance finally returned is the one from the last sheet's check,
            // with bResult and errMsg overwritten on the later success or failure path.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;

            SqlParameter[] parameters = null;

            // Collects the master and detail inserts of every sheet in the list. Nothing reaches
            // the database until the loop ends, so an early return for any sheet leaves all sheets
            // unwritten, including earlier valid ones.
            List<CommandInfo> cmdList = new List<CommandInfo>();


            // The caller must pass a non-null list. There is no count check here, unlike in MiAdd
            // and TmAdd, so an empty list skips the loop and hands an empty command list to
            // ExecuteSqlTranByUp.
            foreach (bnUpdata iM in models)
            {
                #region 检查是否是安卓上传
                // Only sheets whose master carries softid -7 are accepted. A missing master or any
                // other value stops the whole upload with the client-id message. Every upload
                // method here applies the same -7 rule except FHAdd, which expects -5.
                if (iM.master == null || iM.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #endregion

                // ChkIsSheetNo receives the sheet number, the target table, and oper_date
                // formatted as yyyy-MM-dd HH:mm:ss, or an empty string when no date was sent. A
                // time of 2:05 pm becomes 14:05:00 in that format. The returned Result decides
                // whether this sheet may be inserted.
                result = qtup.ChkIsSheetNo(null, iM.master.sheet_no, "co_t_order_main", iM.master.oper_date.HasValue ? Convert.ToDateTime(iM.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }

                // Continuing past the check means bResult was true. It is reset here so that every
                // later early return in this iteration (missing item, amount mismatch) reports
                // failure.
                result.bResult = false;

                // Running total of the detail rows' sub_amt for this sheet only. It restarts at
                // zero for each sheet and is compared with the master's sheet_amt after the detail
                // loop.
                decimal master_amt = new decimal(0);
                DateTime validDay = DateTime.Now;

                // valid_date is oper_date plus 14 days, or the current server time plus 14 days
                // when no date came. For an oper_date on the 3rd at 09:00 it becomes the 17th at
                // 09:00, and month ends roll over as DateTime.AddDays does.
                if (iM.master.oper_date.HasValue)
                {
                    validDay = Convert.ToDateTime(iM.master.oper_date).AddDays(14);
                }
                else
                {
                    validDay = validDay.AddDays(14);
                }

                // branch_no is written to the branch_no column. d_branch_no goes into the sup_no
                // column of co_t_order_main through the @d_branch_no parameter.
                string searchBranch = iM.master.branch_no;
                string deliverBranch = iM.master.d_branch_no;

                #region 要货申请上传
                // The SQL text fixes trans_no 'N', approve_man '0', sale_way 'A', and cycle and
                // local_change 0. Every other column value travels as a parameter, in the order of
                // the array below.
                strSql = new StringBuilder();
                strSql.Append("insert into co_t_order_main(");
                strSql.Append("sheet_no,branch_no,sup_no,trans_no,total_amount,oper_id,order_man,oper_date,approve_man,approve_date,approve_flag,order_status,memo,sale_way,cycle,local_change,cm_branch,discount,create_branch,valid_date,send_date,coin_code)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'N',@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@approve_flag,@order_flag,@m_memo,'A',0,0,@cm_branch,@discount,@create_branch,@valid_date,@send_date,@coin_code)");

                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@sheet_amt", SqlDbType.Decimal,14),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@order_flag", SqlDbType.VarChar,1),
					new SqlParameter("@m_memo", SqlDbType.VarChar,60),
					new SqlParameter("@cm_branch", SqlDbType.VarChar,15),
					new SqlParameter("@discount", SqlDbType.Decimal,8),
                    new SqlParameter("@create_branch", SqlDbType.VarChar,15),
                    new SqlParameter("@valid_date", SqlDbType.DateTime),
                    new SqlParameter("@send_date", SqlDbType.DateTime),
                    new SqlParameter("@coin_code", SqlDbType.VarChar,3)};

                parameters[0].Value = iM.master.sheet_no;
                parameters[1].Value = searchBranch;
                parameters[2].Value = deliverBranch;
                parameters[3].Value = iM.master.sheet_amt;
                parameters[4].Value = iM.master.oper_id;
                parameters[5].Value = iM.master.deal_man;
                parameters[6].Value = iM.master.oper_date;
                // approve_date takes the server time from DateTimeEx.GetNowLongDate, not a client
                // value, while approve_flag is still written as '0'.
                parameters[7].Value = DateTimeEx.GetNowLongDate;
                parameters[8].Value = "0";  //审核标记为0
                // order_status is the second character of order_flag, so order_flag must be at
                // least two characters long. "01" stores "1", while a one-character or null value
                // throws out of the method before any command has run.
                parameters[9].Value = iM.master.order_flag.Substring(1, 1);  //自动联动标记
                parameters[10].Value = iM.master.m_memo;
                parameters[11].Value = null;
                // The header discount is copied from the first detail row's zk_rate, so the detail
                // collection must hold at least one row. An empty one makes this index throw
                // before anything is written.
                parameters[12].Value = iM.detail[0].zk_rate;
                // create_branch is branch_no without its last two characters, so "000102" becomes
                // "0001". A branch_no shorter than two characters, or null, makes this line throw.
                parameters[13].Value = searchBranch.Substring(0, searchBranch.Length - 2);
                parameters[14].Value = validDay;
                parameters[15].Value = iM.master.send_date;
                // A null, empty or whitespace coin_code falls back to "RMB". Any other value is
                // stored as sent.
                parameters[16].Value = string.IsNullOrWhiteSpace(iM.master.coin_code) ? "RMB" : iM.master.coin_code;

                // A new parameter array is created for each command. Each CommandInfo therefore
                // keeps its own set, even though the parameters variable is reassigned for the
                // detail rows.
                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_main表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #region 要货申请明细
                // Each detail row is resolved through BizGoods.GetInfo by its item_id. The stored
                // item_no and barcode come from that lookup, not from the uploaded row.
                foreach (bn_detail detailRow in iM.detail)
                {
                    bi_t_item_infoResult itemResult = new BizGoods().GetInfo(detailRow.item_id);
                    // A missing item, or one whose item_subno is null, ends the whole upload with
                    // the sheet number and item id in the message. This runs before the amount is
                    // added, so a rejected row is never counted.
                    if (itemResult == null || itemResult.item_subno == null)
                    {
                        result.errMsg = "要货申请单号[" + iM.master.sheet_no + "] 与其关联的商品ID:" + detailRow.item_id + " 不存在!";
                        return result;
                    }

                    // sub_amt is converted with ToDecimalEx before it is added. For two rows of
                    // 10.50 and 4.50 the running total becomes 15.00.
                    master_amt += UtilityHandler.ToDecimalEx(detailRow.sub_amt);

                    strSql = new StringBuilder();
                    strSql.Append("insert into co_t_order_child(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,order_qnty,out_qty,in_price,sub_amount,valid_date,other1,approve_date,discount)");
                    strSql.Append("values(");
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

                    parameters[0].Value = detailRow.sheet_no;
                    parameters[1].Value = detailRow.sheet_sort;
                    parameters[2].Value = itemResult.item_no;
                    parameters[3].Value = itemResult.barcode;
                    parameters[4].Value = detailRow.unit_no;
                    parameters[5].Value = detailRow.max_pack;
                    parameters[6].Value = detailRow.sub_qty;
                    // out_qty (through @mo_qty) always starts at 0 for a newly uploaded request.
                    // The client sends no value for it.
                    parameters[7].Value = 0;
                    parameters[8].Value = detailRow.real_prc;
                    parameters[9].Value = detailRow.sub_amt;
                    parameters[10].Value = detailRow.valid_date;
                    parameters[11].Value = detailRow.m_memo;
                    // Each detail row's approve_date repeats the master's oper_date. The master
                    // row instead takes the server time.
                    parameters[12].Value = iM.master.oper_date;
                    parameters[13].Value = detailRow.zk_rate;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_child表]新增 参数：sheet_no " + detailRow.sheet_no + ",sheet_sort " + detailRow.sheet_sort + ",item_id " + itemResult.item_no + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }

                // Decimal equality ignores trailing zeros, so 15.00 matches a sheet_amt of 15.
                // Against 15.01, however, the upload stops with both figures in the message. This
                // check runs after the sheet's rows are queued but before any execution, so no
                // sheet is written.
                if (master_amt != iM.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + iM.master.sheet_no + "] 金额不相等 " + master_amt + "," + iM.master.sheet_amt;
                    return result;
                }
            }

            #region 事务处理
            // Every queued insert of every sheet goes to ExecuteSqlTranByUp in a single call. Its
            // return value, converted by ToIntEx, counts as success only when it is above zero.
            // Otherwise no approval is attempted.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                #region 处理是否需要审核
                // Approval runs per sheet and only after all inserts succeeded, because the
                // approval routines look the sheets up in the database by number.
                foreach (bnUpdata iM in models)
                {
                    // Only an is_approve of exactly "1" triggers approval. Any other value,
                    // including null, leaves the sheet unapproved and adds no message.
                    if (iM.is_approve == "1")
                    {
                        SaveReturnResult saveReturn = new SaveReturnResult();

                        //存在新审核存储过程时使用新审核方式，否则使用当前方式
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            // Reached when sysobjects has no entry named pr_sheet_appr_pb. That
                            // count is queried again for every sheet that asks for approval.
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");

                            // ApproveBn checks existence, approval state and detail quantities
                            // before calling CheckAllOrder. A failure only sets approveErr; the
                            // loop continues and bResult stays true.
                            saveReturn = this.ApproveBn(iM.master.branch_no, iM.master.sheet_no, iM.master.oper_id);
                            if (!saveReturn.boolReturn)
                            {
                                result.approveErr = saveReturn.errmessage;
                            }
                        }
                        else
                        {
                            // The stored-procedure route goes through CheckOrderByAll with the
                            // type code BN and the master's cm_branch, computer_name and
                            // appr_text.
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");

                            saveReturn = qtup.CheckOrderByAll("BN", iM.master.sheet_no, "co_t_order_main", "approve_flag", iM.master.oper_id, iM.master.cm_branch, iM.master.computer_name, "要货申请单", iM.master.appr_text);
                            if (!saveReturn.boolReturn)
                            {
                                result.approveErr = saveReturn.errmessage;
                                // A failure here returns at once with bResult still true. The
                                // inserts stay committed, and later sheets in the list get neither
                                // approval nor a signature upload.
                                return result;
                            }
                        }

                        //上传签名图片
                        if (iM.signature != null && !string.IsNullOrWhiteSpace(iM.signature.picture))
                        {
                            // A failed picture upload is added to approveErr and leaves the upload result
                            // as it is.
                            Result picRes = new BizPosOrderInfo().UpPic(iM.signature, saveReturn.message, saveReturn.message2);
                            // UpPic gets saveReturn.message and message2 from whichever approval
                            // route ran. Several picture errors are joined with ';', so an
                            // existing "A" plus a new "B" gives "A;B". A null picRes is ignored.
                            if (picRes != null && !picRes.bResult)
                                result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                        }
                    }
                }
                #endregion
            }
            else
            {
                // Only errMsg changes on this path. bResult is still false from the reset after
                // the last ChkIsSheetNo.
                result.errMsg = "上传失败！";
            }
            #endregion

            // On success errMsg holds the success text, and approval or picture problems appear
            // only in approveErr, so callers must read both fields.
            return result;
        }

        /// <summary>
        /// 要货申请单审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveBn(string branchNo, string sheetNo, string operId)
        {
            // Defaults to failure with a generic message. Each gate below replaces errmessage
            // before returning, and a sheet that passes every gate gets the whole object returned
            // by CheckAllOrder.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核要货申请单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // SqlText doubles single quotes before the number is placed in the filter, so AB'1
                // becomes AB''1. A null sheetNo stays null, and string.Format writes it as an
                // empty string, giving sheet_no=''.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // Passes when the flag is null or any value other than '1', so flags of '0' and
                // '2' both count as unapproved here.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // Requires at least one detail row with order_qnty above zero. Rows with a null or
                // zero quantity do not count toward this check.
                if (DbHelperSQL.GetCount("co_t_order_child", string.Format("sheet_no='{0}' And IsNull(order_qnty,0) > 0 ", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                // CheckAllOrder receives the type code BN, the master table, the branch, the
                // operator and the display name. Its result replaces the default object,
                // boolReturn included.
                result = qtup.CheckAllOrder("BN", sheetNo, "co_t_order_main", branchNo, operId, "要货申请单");

            }
            catch (Exception ex)
            {
                // When GetCount or CheckAllOrder throws, result still holds the default object, so
                // boolReturn is false when the message is returned.
                Log.WriteLog(typeof(BizLianSuoUpload), ex);

                // The exception's message is returned to the caller as
                // the error message.
                result.errmessage = ex.Message;
            }

            return result;
        }




        /// <summary>
        /// 上传直配单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result IcAdd(List<icUpdata> models)
        {
            // Follows the same flow as BnAdd for direct-delivery sheets, writing
            // ic_t_dist_inout_master and ic_t_dist_inout_detail with trans_no 'ZP' and checking
            // the details against total_amount.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;

            SqlParameter[] parameters = null;

            List<CommandInfo> cmdList = new List<CommandInfo>();



            // Rows are validated and queued one sheet at a time. Any failure inside the loop
            // discards everything queued so far, because execution happens only after the loop.
            foreach (icUpdata iM in models)
            {
                #region 检查是否是安卓上传
                if (iM.master == null || iM.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #endregion


                // The sheet number is checked against ic_t_dist_inout_master, the same table that
                // MiAdd, MoAdd and TQAdd write to.
                result = qtup.ChkIsSheetNo(null, iM.master.sheet_no, "ic_t_dist_inout_master", iM.master.oper_date.HasValue ? Convert.ToDateTime(iM.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;

                // Holds the sum of the detail sub_amount values, compared with the master's
                // total_amount rather than a sheet_amt field.
                decimal master_amt = new decimal(0);


                string searchBranch = iM.master.branch_no;
                string deliverBranch = iM.master.d_branch_no;
                #region 直配单主表
                // tax_amount, num1, num2 and num3 are fixed at 0 and dhsheet_no at an empty string
                // in the SQL text itself.
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,tax_amount,oper_id,deal_man,oper_date,approve_flag,");
                strSql.Append("order_status,other1,num1,num2,num3,dhsheet_no,discount,total_amount,startpick_flag,create_branch,approve_date");
                strSql.Append(")values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'ZP',@voucher_no,0,@oper_id,@deal_man,@oper_date,@approve_flag,");
                strSql.Append("@order_flag,@m_memo,0,0,0,'',@discount,@total_amount,@startpick_flag,@create_branch,@approve_date)");
                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
                    new SqlParameter("@order_flag", SqlDbType.VarChar,1),
					new SqlParameter("@m_memo", SqlDbType.VarChar,60),
					new SqlParameter("@discount", SqlDbType.Decimal,8),
					new SqlParameter("@total_amount", SqlDbType.Decimal,8),
					new SqlParameter("@startpick_flag", SqlDbType.VarChar,1),
					new SqlParameter("@create_branch", SqlDbType.VarChar, 6),
					new SqlParameter("@approve_date", SqlDbType.DateTime)};
                parameters[0].Value = iM.master.sheet_no;
                parameters[1].Value = searchBranch;
                parameters[2].Value = deliverBranch;
                parameters[3].Value = iM.master.voucher_no;
                parameters[4].Value = iM.master.oper_id;
                parameters[5].Value = iM.master.deal_man;
                parameters[6].Value = iM.master.oper_date;
                parameters[7].Value = "0";  //审核标记为0
                // Unlike BnAdd, which keeps a single character of order_flag, order_status is
                // passed through as sent.
                parameters[8].Value = iM.master.order_status;  //自动联动标记
                parameters[9].Value = iM.master.other1;
                parameters[10].Value = iM.master.discount;
                parameters[11].Value = iM.master.total_amount;
                // startpick_flag is always "0" for an uploaded direct-delivery sheet.
                parameters[12].Value = "0";
                // create_branch keeps the full branch_no here, while BnAdd and MoAdd drop its last
                // two characters.
                parameters[13].Value = searchBranch;
                // The master's approve_date receives oper_date, and each detail row below does the
                // same.
                parameters[14].Value = iM.master.oper_date;
                #endregion

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());


                #region 直配单明细
                foreach (ic_t_dist_inout_detail detailRow in iM.detail)
                {
                    // The uploaded item_no is the lookup key. The stored item_no and barcode still
                    // come from the lookup result.
                    bi_t_item_infoResult itemResult = new BizGoods().GetInfo(detailRow.item_no);
                    if (itemResult == null || itemResult.item_subno == null)
                    {
                        result.errMsg = "直配单单号[" + iM.master.sheet_no + "] 与其关联的商品ID:" + detailRow.item_no + " 不存在!";
                        return result;
                    }

                    // Sums sub_amount through ToDecimalEx. Rows of 3.20 and 6.80 give 10.00, which
                    // must equal total_amount.
                    master_amt += UtilityHandler.ToDecimalEx(detailRow.sub_amount);


                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,order_freeqty,real_qty,in_price,sub_amount,tax,");
                    strSql.Append("other1,discount,cost_price,num1,num2,num3,voucher_no,chest_no,voucher_sheet_sort,out_price,approve_date,valid_date,birth_date)");
                    strSql.Append("values(");
                    // real_qty and tax are written as literal 0, and cost_price and num1 to num3
                    // likewise in the next line, so the client cannot set them.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@unit_factor,@inout_qty,@order_freeqty,0,@in_price,@sub_amt,0,");
                    strSql.Append("@m_memo,@discount,0,0,0,0,@voucher_no,@chest_no,@voucher_sheet_sort,@out_price,@approve_date,@valid_date,@birth_date)");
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
					new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@valid_date", SqlDbType.DateTime),
					new SqlParameter("@birth_date", SqlDbType.DateTime)};

                    parameters[0].Value = detailRow.sheet_no;
                    parameters[1].Value = detailRow.sheet_sort;
                    parameters[2].Value = itemResult.item_no;
                    parameters[3].Value = itemResult.barcode;
                    parameters[4].Value = detailRow.unit_no;
                    parameters[5].Value = detailRow.unit_factor;
                    parameters[6].Value = detailRow.inout_qty;
                    parameters[7].Value = detailRow.order_freeqty;
                    parameters[8].Value = detailRow.in_price;
                    parameters[9].Value = detailRow.sub_amount;
                    parameters[10].Value = detailRow.other1;
                    parameters[11].Value = detailRow.discount;
                    parameters[12].Value = detailRow.voucher_no;
                    parameters[13].Value = detailRow.chest_no;
                    parameters[14].Value = detailRow.voucher_sheet_sort;
                    parameters[15].Value = detailRow.out_price;
                    // Each detail row's approve_date repeats the master's oper_date.
                    parameters[16].Value = iM.master.oper_date;
                    parameters[17].Value = detailRow.valid_date;
                    parameters[18].Value = detailRow.birth_date;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }

                // A mismatch ends the upload before execution, with the summed value first and the
                // master's total_amount second in the message.
                if (master_amt != iM.master.total_amount)
                {
                    result.errMsg = "上传单号[" + iM.master.sheet_no + "] 金额不相等 " + master_amt + "," + iM.master.total_amount;
                    return result;
                }
            }

            #region 事务处理
            // The single ExecuteSqlTranByUp call covers every direct-delivery sheet in the list
            // together.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                #region 是否需要审核
                foreach (icUpdata iM in models)
                {
                    if (iM.is_approve == "1")
                    {
                        // GetCheckRecord gets the first two characters of the sheet number as a
                        // type code, for example "ZP" from ZP followed by digits. A sheet number
                        // shorter than two characters makes Substring throw after the inserts are
                        // already committed.
                        Result rst = new BizRule().GetCheckRecord(iM.master.sheet_no.Substring(0, 2), iM.master.sheet_no);

                        // Only key "0" lets approval go ahead. Any other key puts GetCheckRecord's
                        // errMsg into approveErr, and the loop moves on to the next sheet.
                        if (rst.key == "0")
                        {
                            SaveReturnResult saveReturn = new SaveReturnResult();

                            //存在新审核存储过程时使用新审核方式，否则使用当前方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");

                                // The branch-based route through ApproveIc, which needs an
                                // unapproved master that has at least one detail row before
                                // CheckAllOrder runs.
                                saveReturn = this.ApproveIc(iM.master.branch_no, iM.master.sheet_no, iM.master.oper_id);
                                if (!saveReturn.boolReturn)
                                {
                                    result.approveErr = saveReturn.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");

                                // CheckOrderByAll gets the type code ZP, the master table and the
                                // approve_flag column name along with the master's cm_branch.
                                saveReturn = qtup.CheckOrderByAll("ZP", iM.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", iM.master.oper_id, iM.master.cm_branch, iM.master.computer_name, "直配单", iM.master.appr_text);
                                if (!saveReturn.boolReturn)
                                {
                                    result.approveErr = saveReturn.errmessage;
                                    // Leaves with bResult true and the inserts committed.
                                    // Remaining sheets in the list are skipped.
                                    return result;
                                }
                            }

                            //上传签名图片
                            if (iM.signature != null && !string.IsNullOrWhiteSpace(iM.signature.picture))
                            {
                                // A failed picture upload is added to approveErr and leaves the upload result
                                // as it is.
                                Result picRes = new BizPosOrderInfo().UpPic(iM.signature, saveReturn.message, saveReturn.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // A nonzero key means no approval is attempted for this sheet. The
                            // reason from GetCheckRecord is reported instead.
                            result.approveErr = rst.errMsg;
                        }
                    }
                }
                #endregion
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            #endregion

            return result;
        }

        /// <summary>
        /// 直配单单据审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveIc(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure with a generic message, replaced by the gate messages or by
            // CheckAllOrder's result.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核直配单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The sheet number is quote-escaped by SqlText before it is placed in the filter
                // string.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // Passes only when the master's flag is null or '0' and at least one detail row
                // shares the sheet number. A flag of '2' fails here, unlike the != '1' form used
                // in ApproveBn.
                if (DbHelperSQL.GetCount(" ic_t_dist_inout_master a,ic_t_dist_inout_detail b ", string.Format(" isnull(a.approve_flag,'0')='0' AND a.sheet_no = b.sheet_no AND b.sheet_no ='{0}' ", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // Runs the approval with the type code ZP once both gates have passed.
                result = qtup.CheckAllOrder("ZP", sheetNo, "ic_t_dist_inout_master", branchNo, operId, "直配单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), ex);

                // The exception's message becomes errmessage, and boolReturn stays false from the
                // default.
                result.errmessage = ex.Message;
            }

            return result;
        }


        /// <summary>
        /// 配送入库上传存储
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result MiAdd(List<miUpdata> models)
        {
            // Follows the same flow as BnAdd for distribution receipts, inserting with trans_no
            // 'MI' into the shared ic_t_dist_inout tables.
            Result result = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            result.bResult = false;

            List<CommandInfo> cmdList = new List<CommandInfo>();

            // Unlike BnAdd, a null or empty list is rejected before any work with a message of its
            // own.
            if (models == null || models.Count <= 0)
            {
                result.errMsg = "配送入库上传数据为0";
                return result;
            }

            #region 循环入库
            foreach (miUpdata iM in models)
            {
                #region 检查是否是安卓上传
                if (iM.master == null || iM.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #endregion

                // The sheet number must pass ChkIsSheetNo against ic_t_dist_inout_master before
                // anything is queued.
                result = qtup.ChkIsSheetNo(null, iM.master.sheet_no, "ic_t_dist_inout_master", iM.master.oper_date.HasValue ? Convert.ToDateTime(iM.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;

                decimal master_amt = new decimal(0);


                string searchBranch = iM.master.branch_no;
                string deliverBranch = iM.master.d_branch_no;

                #region 安卓D10W入库/中心入库上传数据处理
                // The SQL text fixes approve_man '0', order_status '0', other3 as a fixed text and
                // local_change 0.
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,total_amount,oper_id,deal_man,oper_date,approve_man,approve_date,valid_date,approve_flag,order_status,other1,other3,local_change,discount,create_branch,local_date)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'MI',@mo_sheet,@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@pay_date,@approve_flag,'0',@m_memo,'商业安卓前台',0,@discount,@create_branch,@local_date)");

                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,18),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@mo_sheet", SqlDbType.VarChar,18),
					new SqlParameter("@sheet_amt", SqlDbType.Decimal,14),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@pay_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@m_memo", SqlDbType.VarChar,60),
					new SqlParameter("@discount", SqlDbType.Decimal,8),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
					new SqlParameter("@local_date", SqlDbType.DateTime)};

                parameters[0].Value = iM.master.sheet_no;
                parameters[1].Value = searchBranch;
                parameters[2].Value = deliverBranch;
                parameters[3].Value = iM.master.mo_sheet;
                parameters[4].Value = iM.master.sheet_amt;
                parameters[5].Value = iM.master.oper_id;
                parameters[6].Value = iM.master.deal_man;
                parameters[7].Value = iM.master.oper_date;
                // approve_date takes the server time, as in BnAdd and MoAdd.
                parameters[8].Value = DateTimeEx.GetNowLongDate;
                // valid_date is filled from the master's pay_date rather than computed from
                // oper_date.
                parameters[9].Value = iM.master.pay_date;
                parameters[10].Value = "0";  //审核标记为0
                parameters[11].Value = iM.master.m_memo;
                // The header discount comes from the first detail row, so at least one detail row
                // is required.
                parameters[12].Value = iM.detail[0].zk_rate;
                // create_branch is taken from d_branch_no, not branch_no, minus its last two
                // characters: "000205" gives "0002". A value shorter than two characters throws.
                parameters[13].Value = deliverBranch.Substring(0, deliverBranch.Length - 2);
                // local_date repeats oper_date.
                parameters[14].Value = iM.master.oper_date;
                #endregion

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                #region 记得写好日志
                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region 新版安卓入库明细处理PA12B//修改PA12B入库配送
                // Each receipt row is resolved through BizGoods.GetInfo by item_id, and a missing
                // item ends the upload.
                foreach (mi_detail tmpmi_Detail in iM.detail)
                {
                    bi_t_item_infoResult itemResult = new BizGoods().GetInfo(tmpmi_Detail.item_id);
                    if (itemResult == null || itemResult.item_subno == null)
                    {
                        result.errMsg = "配送入库单号[" + iM.master.sheet_no + "] 与其关联的商品ID:" + tmpmi_Detail.item_id + " 不存在!";
                        return result;
                    }

                    // Sums sub_amt for the later comparison with sheet_amt.
                    master_amt += UtilityHandler.ToDecimalEx(tmpmi_Detail.sub_amt);

                    #region 配送入库明细上传
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,real_qty,in_price,out_price,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,approve_date,discount,tax_amt,sub_namt,real_nprice,num3)");
                    strSql.Append("values(");
                    // sub_namt repeats @sub_amt, real_nprice repeats @real_prc and tax_amt is 0,
                    // so the net columns equal the gross ones for these rows.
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

                    parameters[0].Value = tmpmi_Detail.sheet_no;
                    parameters[1].Value = tmpmi_Detail.sheet_sort;
                    parameters[2].Value = itemResult.item_no;
                    parameters[3].Value = itemResult.barcode;
                    parameters[4].Value = tmpmi_Detail.unit_no;
                    parameters[5].Value = tmpmi_Detail.max_pack;
                    parameters[6].Value = tmpmi_Detail.sub_qty;
                    // real_qty (through @mo_qty) starts at 0.
                    parameters[7].Value = 0;
                    parameters[8].Value = tmpmi_Detail.org_prc;
                    parameters[9].Value = tmpmi_Detail.real_prc;
                    parameters[10].Value = tmpmi_Detail.sub_amt;
                    parameters[11].Value = tmpmi_Detail.valid_date;
                    parameters[12].Value = tmpmi_Detail.m_memo;
                    parameters[13].Value = tmpmi_Detail.voucher_no;
                    parameters[14].Value = tmpmi_Detail.voucher_sort;
                    parameters[15].Value = iM.master.oper_date;
                    parameters[16].Value = tmpmi_Detail.zk_rate;
                    // num3 receives the same value as inout_qty, the row's sub_qty.
                    parameters[17].Value = tmpmi_Detail.sub_qty;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }
                #endregion 新版安卓入库明细处理PA12B

                // Rows of 8.00 and 2.00 must meet a sheet_amt of 10. Anything else aborts before
                // execution.
                if (master_amt != iM.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + iM.master.sheet_no + "] 金额不相等 " + master_amt + "," + iM.master.sheet_amt;
                    return result;
                }
            }
            #endregion

            #region 事务处理
            // All receipt sheets are executed together, and approval starts only on a positive
            // result.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                #region 是否需要审核
                foreach (miUpdata iM in models)
                {
                    if (iM.is_approve == "1")
                    {
                        // The type code for GetCheckRecord is the first two characters of the
                        // sheet number.
                        Result rst = new BizRule().GetCheckRecord(iM.master.sheet_no.Substring(0, 2), iM.master.sheet_no);

                        if (rst.key == "0")
                        {
                            SaveReturnResult saveReturn = new SaveReturnResult();

                            //存在新审核存储过程时使用新审核方式，否则使用当前方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");

                                // ApproveMi checks existence and the != '1' flag gate but no
                                // detail rows before calling CheckAllOrder.
                                saveReturn = this.ApproveMi(iM.master.branch_no, iM.master.sheet_no, iM.master.oper_id);
                                if (!saveReturn.boolReturn)
                                {
                                    result.approveErr = saveReturn.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");

                                // This upload passes the master's branch_no to CheckOrderByAll,
                                // where the other uploads pass cm_branch.
                                saveReturn = qtup.CheckOrderByAll("MI", iM.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", iM.master.oper_id, iM.master.branch_no, iM.master.computer_name, "配送入库单", iM.master.appr_text);
                                if (!saveReturn.boolReturn)
                                {
                                    result.approveErr = saveReturn.errmessage;
                                    // Returns immediately with bResult true, leaving later sheets
                                    // unapproved.
                                    return result;
                                }
                            }

                            //上传签名图片
                            if (iM.signature != null && !string.IsNullOrWhiteSpace(iM.signature.picture))
                            {
                                Result picRes = new BizPosOrderInfo().UpPic(iM.signature, saveReturn.message, saveReturn.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // GetCheckRecord's message is reported when its key is not "0".
                            result.approveErr = rst.errMsg;
                        }
                    }
                }
                #endregion
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            #endregion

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
            // Same shape as ApproveBn, with two gates and no detail-row requirement.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("配送入库审核 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The first gate requires the sheet to exist in ic_t_dist_inout_master.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // Any flag other than '1', null included, counts as not yet approved.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // Approval uses the type code MI.
                result = qtup.CheckAllOrder("MI", sheetNo, "ic_t_dist_inout_master", branchNo, operId, "配送入库单");

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), ex);

                result.errmessage = ex.Message;
            }

            return result;
        }


        /// <summary>
        /// 配送出库
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result MoAdd(List<moUpdata> models)
        {
            // Follows the same flow as BnAdd for distribution shipments, with trans_no 'MO' and
            // bn_sheet written as voucher_no.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;

            SqlParameter[] parameters = null;

            List<CommandInfo> cmdList = new List<CommandInfo>();

            foreach (moUpdata iM in models)
            {
                #region 企业标识
                if (iM.master == null || iM.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #endregion


                // The sheet number is checked against ic_t_dist_inout_master, which also holds ZP,
                // MI and TQ sheets.
                result = qtup.ChkIsSheetNo(null, iM.master.sheet_no, "ic_t_dist_inout_master", iM.master.oper_date.HasValue ? Convert.ToDateTime(iM.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;

                decimal master_amt = new decimal(0);

                string searchBranch = iM.master.branch_no;
                string deliverBranch = iM.master.d_branch_no;
                #region 配送出库上传主表
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,order_status,total_amount,oper_id,deal_man,oper_date,approve_man,approve_date,valid_date,approve_flag,other1,other3,local_change,discount,create_branch,local_date)");
                strSql.Append("values(");
                // approve_man is fixed at '0', other3 at a fixed text and local_change at 0 in the
                // SQL text.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'MO',@bn_sheet,@mi_flag,@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@pay_date,@approve_flag,@m_memo,'商业安卓前台',0,@discount,@create_branch,@local_date)");

                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@bn_sheet", SqlDbType.VarChar,20),
					new SqlParameter("@mi_flag", SqlDbType.VarChar,2),
					new SqlParameter("@sheet_amt", SqlDbType.Decimal,24),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@pay_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,2),
					new SqlParameter("@m_memo", SqlDbType.VarChar,200),
					new SqlParameter("@discount", SqlDbType.Decimal,8),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
					new SqlParameter("@local_date", SqlDbType.DateTime)};

                parameters[0].Value = iM.master.sheet_no;
                parameters[1].Value = searchBranch;
                parameters[2].Value = deliverBranch;
                parameters[3].Value = iM.master.bn_sheet;
                // order_status is the second character of mi_flag, so "01" stores "1". mi_flag
                // must hold at least two characters, or this line throws.
                parameters[4].Value = iM.master.mi_flag.Substring(1, 1);
                parameters[5].Value = iM.master.sheet_amt;
                parameters[6].Value = iM.master.oper_id;
                parameters[7].Value = iM.master.deal_man;
                parameters[8].Value = iM.master.oper_date;
                parameters[9].Value = DateTimeEx.GetNowLongDate;
                // valid_date comes from pay_date, as in MiAdd.
                parameters[10].Value = iM.master.pay_date;
                parameters[11].Value = "0";  //审核标记为0
                parameters[12].Value = iM.master.m_memo;
                // Needs at least one detail row for the header discount.
                parameters[13].Value = iM.detail[0].zk_rate;
                // create_branch is branch_no minus its last two characters, so "000301" becomes
                // "0003".
                parameters[14].Value = searchBranch.Substring(0, searchBranch.Length - 2);
                parameters[15].Value = iM.master.oper_date;

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #region 配送出库上传明细
                foreach (mo_detail detailRow in iM.detail)
                {
                    // The uploaded item_id is resolved, and its stored item_no and barcode replace
                    // the client's values.
                    bi_t_item_infoResult itemResult = new BizGoods().GetInfo(detailRow.item_id);
                    if (itemResult == null || itemResult.item_subno == null)
                    {
                        result.errMsg = "配送入库单号[" + iM.master.sheet_no + "] 与其关联的商品ID:" + detailRow.item_id + " 不存在!";
                        return result;
                    }

                    master_amt += UtilityHandler.ToDecimalEx(detailRow.sub_amt);

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,real_qty,order_freeqty,voucher_no,voucher_sheet_sort,approve_date,tax_amt,sub_namt,real_nprice,discount)");
                    strSql.Append("values(");
                    // real_qty is fixed at 0 and order_freeqty receives @mi_qty. tax_amt is 0,
                    // while sub_namt and real_nprice repeat the gross amount and price.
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
                    parameters[0].Value = detailRow.sheet_no;
                    parameters[1].Value = detailRow.sheet_sort;
                    parameters[2].Value = itemResult.item_no;
                    parameters[3].Value = itemResult.barcode;
                    parameters[4].Value = detailRow.unit_no;
                    parameters[5].Value = detailRow.max_pack;
                    parameters[6].Value = detailRow.sub_qty;
                    parameters[7].Value = detailRow.org_prc;
                    parameters[8].Value = detailRow.real_prc;
                    parameters[9].Value = detailRow.sub_amt;
                    parameters[10].Value = detailRow.valid_date;
                    parameters[11].Value = detailRow.m_memo;
                    // mi_qty from the row fills order_freeqty.
                    parameters[12].Value = detailRow.mi_qty;
                    parameters[13].Value = detailRow.voucher_no;
                    parameters[14].Value = detailRow.voucher_sort;
                    parameters[15].Value = iM.master.oper_date;
                    parameters[16].Value = detailRow.zk_rate;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }

                // The sum of the rows' sub_amt must equal sheet_amt exactly, as a decimal.
                if (master_amt != iM.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + iM.master.sheet_no + "] 金额不相等 " + master_amt + "," + iM.master.sheet_amt;
                    return result;
                }
            }

            #region 事务处理
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                #region 是否需要审核
                foreach (moUpdata iM in models)
                {
                    if (iM.is_approve == "1")
                    {
                        // The first two characters of the sheet number select the rule record.
                        Result rst = new BizRule().GetCheckRecord(iM.master.sheet_no.Substring(0, 2), iM.master.sheet_no);

                        if (rst.key == "0")
                        {
                            SaveReturnResult saveReturn = new SaveReturnResult();

                            //存在新审核存储过程时使用新审核方式，否则使用当前方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");

                                // Old route through ApproveMo. A failure is recorded in approveErr
                                // and the loop continues.
                                saveReturn = this.ApproveMo(iM.master.branch_no, iM.master.sheet_no, iM.master.oper_id);
                                if (!saveReturn.boolReturn)
                                {
                                    result.approveErr = saveReturn.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");

                                // The stored-procedure route uses the type code MO with cm_branch.
                                saveReturn = qtup.CheckOrderByAll("MO", iM.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", iM.master.oper_id, iM.master.cm_branch, iM.master.computer_name, "配送出库单", iM.master.appr_text);
                                if (!saveReturn.boolReturn)
                                {
                                    result.approveErr = saveReturn.errmessage;
                                    // Stops the approval loop with bResult true.
                                    return result;
                                }
                            }

                            //上传签名图片
                            if (iM.signature != null && !string.IsNullOrWhiteSpace(iM.signature.picture))
                            {
                                Result picRes = new BizPosOrderInfo().UpPic(iM.signature, saveReturn.message, saveReturn.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // The sheet is left unapproved with the rule's message.
                            result.approveErr = rst.errMsg;
                        }
                    }
                }
                #endregion
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            #endregion

            return result;
        }

        /// <summary>
        /// 配送出库审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveMo(string branchNo, string sheetNo, string operId)
        {
            // Mirrors ApproveMi, with the type code MO.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核配送出库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // Existence check in ic_t_dist_inout_master.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // Fails only when the stored flag is '1'.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // CheckAllOrder's result replaces the default object.
                result = qtup.CheckAllOrder("MO", sheetNo, "ic_t_dist_inout_master", branchNo, operId, "配送出库单");

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), ex);

                result.errmessage = ex.Message;
            }

            return result;
        }


        /// <summary>
        /// 发货通知
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result FHAdd(List<fhUpdata> models)
        {
            // Writes shipping notices to tz_t_master and tz_t_detail with trans_no 'FH'. Approval
            // always goes through ApproveFH, with no rule record, stored-procedure route or
            // signature upload.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;

            SqlParameter[] parameters = null;

            List<CommandInfo> cmdList = new List<CommandInfo>();

            foreach (fhUpdata iM in models)
            {
                #region 检查是否是安卓上传
                // Shipping notices require softid -5, where the other uploads require -7.
                if (iM.master == null || iM.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #endregion

                // The sheet number is checked against tz_t_master.
                result = qtup.ChkIsSheetNo(null, iM.master.sheet_no, "tz_t_master", iM.master.oper_date.HasValue ? Convert.ToDateTime(iM.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;

                decimal master_amt = new decimal(0);

                DateTime validDay = DateTime.Now;

                if (iM.master.oper_date.HasValue)
                {
                    validDay = Convert.ToDateTime(iM.master.oper_date).AddDays(14);
                }
                else
                {
                    validDay = validDay.AddDays(14);
                }

                string searchBranch = iM.master.branch_no;
                string deliverBranch = iM.master.d_branch_no;

                #region 发货单主表
                strSql = new StringBuilder();
                strSql.Append("insert into tz_t_master(");
                strSql.Append("sheet_no,branch_no,sup_no,trans_no,oper_id,deal_man,oper_date,approve_man,");
                strSql.Append("approve_flag,other1,num1,num2,num3,create_branch,voucher_no)");
                strSql.Append("values(");
                // sup_no receives d_branch_no, trans_no is 'FH' and approve_man is '0'. num1 to
                // num3 are fixed at 0 in the next line.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'FH',@oper_id,@deal_man,@oper_date,'0',");
                strSql.Append("@approve_flag,@m_memo,0,0,0,@create_branch,@voucher_no)");

                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
                    new SqlParameter("@m_memo", SqlDbType.VarChar,60),
                    new SqlParameter("@create_branch", SqlDbType.VarChar,15),
                    new SqlParameter("@voucher_no", SqlDbType.VarChar,20)
                    };

                parameters[0].Value = iM.master.sheet_no;
                parameters[1].Value = searchBranch;
                parameters[2].Value = deliverBranch;
                parameters[3].Value = iM.master.oper_id;
                parameters[4].Value = iM.master.deal_man;
                parameters[5].Value = iM.master.oper_date;
                parameters[6].Value = "0";  //审核标记为0
                parameters[7].Value = iM.master.m_memo;
                // create_branch is the master's cm_branch, unchanged.
                parameters[8].Value = iM.master.cm_branch;
                parameters[9].Value = iM.master.voucher_no;
                #endregion

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizLianSuoUpload), "[tz_t_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());


                #region 发货通知上传明细处理
                foreach (fh_detail detail in iM.detail)
                {
                    bi_t_item_infoResult itemResult = new BizGoods().GetInfo(detail.item_id);
                    // Here an item counts as missing when item_no is null, where the other uploads
                    // test item_subno.
                    if (itemResult == null || itemResult.item_no == null)
                    {
                        result.errMsg = "发货单号[" + iM.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }

                    // Sums sub_amt for the comparison with sheet_amt below.
                    master_amt += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    strSql = new StringBuilder();
                    strSql.Append("insert into tz_t_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,org_qty,org_time,");
                    strSql.Append("real_qty,real_time,ok_qty,in_price,sub_amount,other1,num1,num2,num3,");
                    strSql.Append("real_nprice,sub_namt,tax,tax_amt,voucher_no)");
                    strSql.Append("values(");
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

                    parameters[0].Value = detail.sheet_no;
                    parameters[1].Value = detail.sheet_sort;
                    parameters[2].Value = itemResult.item_no;
                    parameters[3].Value = itemResult.barcode;
                    parameters[4].Value = detail.unit_no;
                    parameters[5].Value = detail.curr_pack;
                    parameters[6].Value = detail.org_qty;
                    parameters[7].Value = detail.org_time;
                    parameters[8].Value = detail.real_qty;
                    parameters[9].Value = detail.real_time;
                    parameters[10].Value = detail.ok_qty;
                    // The in_price column is filled through @real_prc from the row's in_price.
                    parameters[11].Value = detail.in_price;
                    parameters[12].Value = detail.sub_amt;
                    parameters[13].Value = detail.m_memo;
                    // real_nprice and sub_namt repeat in_price and sub_amt, with tax and tax_amt
                    // fixed at 0 in the SQL.
                    parameters[14].Value = detail.in_price;
                    parameters[15].Value = detail.sub_amt;
                    parameters[16].Value = detail.voucher_no;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizLianSuoUpload), "[tz_t_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }

                // The summed rows must equal sheet_amt, or nothing is written.
                if (master_amt != iM.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + iM.master.sheet_no + "] 金额不相等 " + master_amt + "," + iM.master.sheet_amt;
                    return result;
                }
            }

            #region 事务处理
            // All shipping notices are inserted in one call before any approval.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                #region 处理是否需要审核
                foreach (fhUpdata iM in models)
                {
                    // Only is_approve "1" leads to ApproveFH. There is no GetCheckRecord or
                    // pr_sheet_appr_pb check for this type.
                    if (iM.is_approve == "1")
                    {
                        // A failing approval sets approveErr and moves on to the next notice.
                        SaveReturnResult saveReturn = this.ApproveFH(iM.master.branch_no, iM.master.sheet_no, iM.master.oper_id);
                        if (!saveReturn.boolReturn)
                        {
                            result.approveErr = saveReturn.errmessage;
                        }
                    }
                }
                #endregion
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            #endregion

            return result;
        }

        /// <summary>
        /// 发货通知单据审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveFH(string branchNo, string sheetNo, string operId)
        {
            // Defaults to failure, as do the other ApproveXx methods.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核发货通知 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The notice must exist in tz_t_master.
                if (DbHelperSQL.GetCount("tz_t_master", string.Format("sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // Any flag except '1' passes.
                if (DbHelperSQL.GetCount("tz_t_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // At least one detail row must have real_qty above zero. Rows with null or zero
                // quantities do not count.
                if (DbHelperSQL.GetCount("tz_t_detail", string.Format("sheet_no='{0}' And isNull(real_qty,0) > 0 ", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                // Approval uses the type code FH against tz_t_master.
                result = qtup.CheckAllOrder("FH", sheetNo, "tz_t_master", branchNo, operId, "发货通知单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), ex);

                result.errmessage = ex.Message;
            }

            return result;
        }


        /// <summary>
        /// 条码标签打印申请
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TmAdd(List<tmHXUpdata> models)
        {
            // Writes barcode label print requests. No amount total is compared; print_price and
            // total_amount are stored as sent.
            Result result = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            result.bResult = false;

            List<CommandInfo> cmdList = new List<CommandInfo>();

            // A null or empty list is rejected up front.
            if (models == null || models.Count <= 0)
            {
                result.errMsg = "条码标签打印申请上传数据为0";
                return result;
            }

            #region 循环入库
            foreach (tmHXUpdata iM in models)
            {
                #region 检查是否是安卓上传
                // The -7 client id is required, as for most uploads.
                if (iM.master == null || iM.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #endregion


                // The sheet number is checked against ic_t_barcode_print_master.
                result = qtup.ChkIsSheetNo(null, iM.master.sheet_no, "ic_t_barcode_print_master", iM.master.oper_date.HasValue ? Convert.ToDateTime(iM.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;

                #region 条码标签申请主表
                // num1 to num3 are fixed at 0. No trans_no or approval columns are written.
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_barcode_print_master(");
                strSql.Append(" sheet_no,branch_no,d_branch_no,print_price,total_amount,oper_id,oper_date,");
                strSql.Append("deal_man,other1, num1, num2, num3, create_branch)");

                strSql.Append("values(");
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
					new SqlParameter("@create_branch", SqlDbType.VarChar, 6)};

                parameters[0].Value = iM.master.sheet_no;
                parameters[1].Value = iM.master.branch_no;
                parameters[2].Value = iM.master.d_branch_no;
                parameters[3].Value = iM.master.print_price;
                parameters[4].Value = iM.master.total_amount;
                parameters[5].Value = iM.master.oper_id;
                parameters[6].Value = iM.master.oper_date;
                parameters[7].Value = iM.master.deal_man;
                parameters[8].Value = iM.master.other1;
                // create_branch is taken from the master as sent.
                parameters[9].Value = iM.master.create_branch;

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                #region 记得写好日志
                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_barcode_print_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #endregion
                #region  条码标签申请明细
                foreach (ic_t_branch_print_detail detailRow in iM.detail)
                {
                    // The lookup only validates. The detail row stores the uploaded item_no and
                    // barcode, not the lookup's values.
                    bi_t_item_infoResult itemResult = new BizGoods().GetInfo(detailRow.item_no);
                    if (itemResult == null || itemResult.item_subno == null)
                    {
                        result.errMsg = "条码标签打印申请单号[" + iM.master.sheet_no + "] 与其关联的商品ID:" + detailRow.item_no + " 不存在!";
                        return result;
                    }

                    #region 条码标签申请上传
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_branch_print_detail(");
                    // The detail insert carries no sheet_sort, only the sheet number, item,
                    // barcode, quantity and memo.
                    strSql.Append(" sheet_no, item_no, barcode, print_qty, memo)");

                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@item_no,@barcode,@print_qty,@memo)");

                    parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
					new SqlParameter("@barcode", SqlDbType.VarChar,25),
					new SqlParameter("@print_qty", SqlDbType.Decimal,14),
					new SqlParameter("@memo", SqlDbType.VarChar,60)};

                    // Values are copied straight from the uploaded row.
                    parameters[0].Value = detailRow.sheet_no;
                    parameters[1].Value = detailRow.item_no;
                    parameters[2].Value = detailRow.barcode;
                    parameters[3].Value = detailRow.print_qty;
                    parameters[4].Value = detailRow.memo;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                    #region 记得写好日志
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_branch_print_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                    #endregion
                }
                #endregion
            }
            #endregion

            #region 事务处理
            // Print requests of all sheets are executed together.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                #region 处理是否需要审核
                foreach (tmHXUpdata iM in models)
                {
                    // Approval runs only for is_approve "1".
                    if (iM.is_approve == "1")
                    {
                        // Always uses ApproveTm, with no rule record or stored-procedure check.
                        SaveReturnResult saveReturn = this.ApproveTm(iM.master.branch_no, iM.master.sheet_no, iM.master.oper_id);
                        if (!saveReturn.boolReturn)
                        {
                            result.approveErr = saveReturn.errmessage;
                        }
                    }
                }
                #endregion
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            #endregion

            return result;
        }

        /// <summary>
        /// 条码标签打印申请审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveTm(string branchNo, string sheetNo, string operId)
        {
            // Defaults to failure, and CheckAllOrder's object replaces it on success of the gates.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("配送入库审核 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (DbHelperSQL.GetCount("ic_t_barcode_print_master", string.Format("sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // Fails only for a stored flag of '1'.
                if (DbHelperSQL.GetCount("ic_t_barcode_print_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // The type code TM is used with ic_t_barcode_print_master.
                result = qtup.CheckAllOrder("TM", sheetNo, "ic_t_barcode_print_master", branchNo, operId, "条码标签打印申请单");

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), ex);

                result.errmessage = ex.Message;
            }

            return result;
        }


        /// <summary>
        /// 配送拣货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result LsAdd(List<lsUpdata> models)
        {
            // Writes picking sheets to ls_t_pick_out_master and ls_t_pick_out_detail. There is no
            // amount total, and optionally a pm_t_sheet_branch link row is added.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;

            SqlParameter[] parameters = null;

            List<CommandInfo> cmdList = new List<CommandInfo>();

            foreach (lsUpdata iM in models)
            {

                #region 检查是否是安卓上传
                if (iM.master == null || iM.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #endregion
                // This check uses a new BizQianTaiShangChuan instance instead of the shared qtup.
                result = new BizQianTaiShangChuan().ChkIsSheetNo(null, iM.master.sheet_no, "ls_t_pick_out_master", iM.master.oper_date.HasValue ? Convert.ToDateTime(iM.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;
                // Only branch_no is used here. There is no delivering branch for picking sheets.
                string searchBranch = iM.master.branch_no;

                #region 配送拣货单主表
                strSql = new StringBuilder();
                //主表新增
                strSql.Append("INSERT INTO  ls_t_pick_out_master (");
                // num1 and num2 are 0, local_change and old_change 0, and remote_flag '0' in the
                // SQL text.
                strSql.Append("sheet_no,pick_type,branch_no,to_sheet,ps_transtype,pick_man,pick2_man,oper_id,oper_date,approve_flag,approve_man");
                strSql.Append(",approve_date,memo,num1,num2,local_change,remote_flag,old_change,create_branch,local_date");
                strSql.Append(")VALUES(");
                strSql.Append("@sheet_no,@pick_type,@branch_no,@to_sheet,@ps_transtype,@pick_man,@pick2_man,@oper_id,@oper_date");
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

                parameters[0].Value = iM.master.sheet_no;
                // pick_type is always "BZ", the same code later used for approval.
                parameters[1].Value = "BZ";
                parameters[2].Value = searchBranch;
                parameters[3].Value = iM.master.to_sheet;
                // ps_transtype is always "MO".
                parameters[4].Value = "MO";
                parameters[5].Value = iM.master.pick_man;
                parameters[6].Value = iM.master.pick2_man;
                parameters[7].Value = iM.master.oper_id;
                parameters[8].Value = iM.master.oper_date;
                // approve_flag, approve_man and approve_date are taken from the client here, where
                // the other uploads write '0'.
                parameters[9].Value = iM.master.approve_flag;
                parameters[10].Value = iM.master.approve_man;
                parameters[11].Value = iM.master.approve_date;
                parameters[12].Value = iM.master.memo;
                parameters[13].Value = iM.master.create_branch;
                // local_date repeats oper_date.
                parameters[14].Value = iM.master.oper_date;

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[ls_t_pick_out_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[2].Value);
                #endregion
                #region 配送拣货单明细
                //遍历
                foreach (ls_t_pick_out_detail detailRow in iM.detail)
                {
                    // Each row's item_no must resolve through BizGoods.GetInfo with a non-null
                    // item_subno.
                    bi_t_item_infoResult itemResult = new BizGoods().GetInfo(detailRow.item_no);
                    if (itemResult == null || itemResult.item_subno == null)
                    {
                        result.errMsg = "配送拣货单单号[" + iM.master.sheet_no + "] 与其关联的商品ID:" + detailRow.item_no + " 不存在!";

                        return result;
                    }

                    //明细新增
                    strSql = new StringBuilder();
                    // The detail insert has no amount columns. Quantities are stored as old_qty
                    // and real_qty.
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

                    // Copies sheet_no from the row, with item_no and barcode from the lookup.
                    parameters[0].Value = detailRow.sheet_no;
                    // The row's item_no is replaced by the looked-up item_no.
                    parameters[1].Value = itemResult.item_no;
                    parameters[2].Value = detailRow.unit_no;
                    parameters[3].Value = detailRow.unit_factor;
                    parameters[4].Value = detailRow.old_qty;
                    parameters[5].Value = detailRow.real_qty;
                    parameters[6].Value = itemResult.barcode;
                    parameters[7].Value = detailRow.sheet_sort;
                    parameters[8].Value = detailRow.voucher_type;
                    parameters[9].Value = detailRow.voucher_no;
                    parameters[10].Value = detailRow.voucher_sort;
                    parameters[11].Value = detailRow.tobranch_no;
                    parameters[12].Value = detailRow.color_no;
                    parameters[13].Value = detailRow.cm_no;
                    parameters[14].Value = detailRow.batch_no;
                    parameters[15].Value = detailRow.chest_no;
                    parameters[16].Value = detailRow.valid_date;
                    parameters[17].Value = detailRow.factory_date;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[ls_t_pick_out_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + ",  real_qty " + detailRow.real_qty);

                }
                #endregion
                // A non-blank tobranch_no adds one pm_t_sheet_branch row that links the sheet to
                // that branch. The row joins the same command list as the inserts.
                if (!string.IsNullOrWhiteSpace(iM.master.tobranch_no))
                {
                    #region pm_t_sheet_branch表新增
                    //pm_t_sheet_branch表新增
                    strSql = new StringBuilder();
                    // The link row is queued after the detail rows of this sheet.
                    strSql.Append("INSERT INTO  pm_t_sheet_branch(sheet_no,branch_no)VALUES(@sheet_no,@branch_no)");

                    parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@branch_no", SqlDbType.VarChar,10)};

                    parameters[0].Value = iM.master.sheet_no;
                    parameters[1].Value = iM.master.tobranch_no;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pm_t_sheet_branch表]新增 参数：sheet_no： " + parameters[0].Value + ",tobranch_no " + parameters[1].Value);
                    #endregion
                }
            }

            #region 事务处理
            // Inserts of all picking sheets and their link rows run together.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                #region 是否需要审核
                foreach (lsUpdata iM in models)
                {
                    if (iM.is_approve == "1")
                    {
                        // The type code comes from the first two characters of the sheet number.
                        Result rst = new BizRule().GetCheckRecord(iM.master.sheet_no.Substring(0, 2), iM.master.sheet_no);

                        if (rst.key == "0")
                        {
                            SaveReturnResult saveReturn = new SaveReturnResult();

                            //存在新审核存储过程时使用新审核方式，否则使用当前方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");

                                // The old route passes create_branch, not branch_no, as the
                                // branch.
                                saveReturn = this.ApproveLs(iM.master.create_branch, iM.master.sheet_no, iM.master.oper_id);
                                if (!saveReturn.boolReturn)
                                {
                                    result.approveErr = saveReturn.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");

                                // CheckOrderByAll also uses create_branch and the type code BZ.
                                saveReturn = qtup.CheckOrderByAll("BZ", iM.master.sheet_no, "ls_t_pick_out_master", "approve_flag", iM.master.oper_id, iM.master.create_branch, iM.master.computer_name, "配送拣货单", iM.master.appr_text);
                                if (!saveReturn.boolReturn)
                                {
                                    result.approveErr = saveReturn.errmessage;
                                    // Returns at once with bResult true. Picking sheets have no
                                    // signature upload.
                                    return result;
                                }
                            }
                        }
                        else
                        {
                            // Rule messages go to approveErr.
                            result.approveErr = rst.errMsg;
                        }
                    }
                }
                #endregion
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            #endregion


            return result;
        }

        /// <summary>
        /// 配送拣货单据审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveLs(string branchNo, string sheetNo, string operId)
        {
            // Same two gates as ApproveMi, against ls_t_pick_out_master.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核配送拣货单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The sheet number is quote-escaped before the existence check.
                if (DbHelperSQL.GetCount("ls_t_pick_out_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // Any flag other than '1' passes.
                if (DbHelperSQL.GetCount("ls_t_pick_out_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // Approval uses the type code BZ.
                result = qtup.CheckAllOrder("BZ", sheetNo, "ls_t_pick_out_master", branchNo, operId, "配送拣货单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);

                result.errmessage = ex.Message;
            }


            return result;
        }


        /// <summary>
        /// 上传退仓单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TQAdd(List<icUpdata> models)
        {
            // Writes warehouse returns with trans_no 'TQ' into the ic_t_dist_inout tables, using
            // the same icUpdata model as IcAdd.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;

            SqlParameter[] parameters = null;

            List<CommandInfo> cmdList = new List<CommandInfo>();

            foreach (icUpdata iM in models)
            {
                #region 检查是否是安卓上传
                if (iM.master == null || iM.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #endregion
                // Checked against ic_t_dist_inout_master.
                result = qtup.ChkIsSheetNo(null, iM.master.sheet_no, "ic_t_dist_inout_master", iM.master.oper_date.HasValue ? Convert.ToDateTime(iM.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;

                decimal master_amt = new decimal(0);

                string searchBranch = iM.master.branch_no;
                string deliverBranch = iM.master.d_branch_no;
                #region 退仓单主表
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,oper_id,deal_man,oper_date,approve_flag,");
                strSql.Append("order_status,other1,num1,num2,num3,dhsheet_no,discount,total_amount,create_branch,approve_date,tax_amount");
                strSql.Append(")values(");
                // dhsheet_no is an empty string and num1 to num3 are 0. tax_amount is passed in as
                // a parameter.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'TQ',@voucher_no,@oper_id,@deal_man,@oper_date,@approve_flag,");
                strSql.Append("@order_status,@other1,0,0,0,'',@discount,@total_amount,@create_branch,@approve_date,@tax_amount)");

                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@order_status", SqlDbType.VarChar,1),
					new SqlParameter("@other1", SqlDbType.VarChar,255),
					new SqlParameter("@discount", SqlDbType.Decimal,8),
					new SqlParameter("@total_amount", SqlDbType.Decimal,14),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
					new SqlParameter("@approve_date", SqlDbType.DateTime),
                    new SqlParameter("@tax_amount", SqlDbType.Decimal,8)};
                parameters[0].Value = iM.master.sheet_no;
                parameters[1].Value = searchBranch;
                parameters[2].Value = deliverBranch;
                parameters[3].Value = iM.master.voucher_no;
                parameters[4].Value = iM.master.oper_id;
                parameters[5].Value = iM.master.deal_man;
                parameters[6].Value = iM.master.oper_date;
                parameters[7].Value = "0";  //审核标记为0
                parameters[8].Value = iM.master.order_status;   //自动联动标记
                parameters[9].Value = iM.master.other1;
                parameters[10].Value = iM.master.discount;
                parameters[11].Value = iM.master.total_amount;
                // create_branch is the master's cm_branch.
                parameters[12].Value = iM.master.cm_branch;
                // approve_date repeats oper_date.
                parameters[13].Value = iM.master.oper_date;
                // tax_amount comes from the master.
                parameters[14].Value = iM.master.tax_amount;
                #endregion

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());


                #region 退仓单明细
                foreach (ic_t_dist_inout_detail detailRow in iM.detail)
                {
                    bi_t_item_infoResult itemResult = new BizGoods().GetInfo(detailRow.item_no);
                    if (itemResult == null || itemResult.item_subno == null)
                    {
                        result.errMsg = "退仓单单号[" + iM.master.sheet_no + "] 与其关联的商品ID:" + detailRow.item_no + " 不存在!";
                        return result;
                    }

                    master_amt += UtilityHandler.ToDecimalEx(detailRow.sub_amount);


                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,order_freeqty,real_qty,in_price,sub_amount,tax,valid_date,");
                    strSql.Append("other1,discount,cost_price,num1,num2,num3,voucher_no,chest_no,voucher_sheet_sort,out_price,tax_amt ,sub_namt ,real_nprice ,approve_date)");
                    strSql.Append("values(");
                    // The valid_date column is always null for return rows.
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
                    new SqlParameter("@approve_date", SqlDbType.DateTime)};

                    parameters[0].Value = detailRow.sheet_no;
                    parameters[1].Value = detailRow.sheet_sort;
                    parameters[2].Value = itemResult.item_no;
                    parameters[3].Value = itemResult.barcode;
                    parameters[4].Value = detailRow.unit_no;
                    parameters[5].Value = detailRow.unit_factor;
                    parameters[6].Value = detailRow.inout_qty;
                    parameters[7].Value = detailRow.order_freeqty;
                    parameters[8].Value = detailRow.real_qty;
                    parameters[9].Value = detailRow.in_price;
                    parameters[10].Value = detailRow.sub_amount;
                    parameters[11].Value = detailRow.tax;
                    parameters[12].Value = detailRow.other1;
                    parameters[13].Value = detailRow.discount;
                    parameters[14].Value = detailRow.voucher_no;
                    parameters[15].Value = detailRow.chest_no;
                    parameters[16].Value = detailRow.voucher_sheet_sort;
                    parameters[17].Value = detailRow.out_price;
                    parameters[18].Value = detailRow.tax_amt;
                    parameters[19].Value = detailRow.sub_namt;
                    parameters[20].Value = detailRow.real_nprice;
                    // Each row's approve_date repeats the master's oper_date.
                    parameters[21].Value = iM.master.oper_date;


                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }

                // sub_amount values must add up to total_amount.
                if (master_amt != iM.master.total_amount)
                {
                    result.errMsg = "上传单号[" + iM.master.sheet_no + "] 金额不相等 " + master_amt + "," + iM.master.total_amount;
                    return result;
                }
            }

            #region 事务处理
            // All return sheets are executed together.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                #region 是否需要审核
                foreach (icUpdata iM in models)
                {
                    if (iM.is_approve == "1")
                    {
                        // The type code for the rule check is the first two characters of the
                        // sheet number.
                        Result rst = new BizRule().GetCheckRecord(iM.master.sheet_no.Substring(0, 2), iM.master.sheet_no);

                        if (rst.key == "0")
                        {
                            SaveReturnResult saveReturn = new SaveReturnResult();

                            //存在新审核存储过程时使用新审核方式，否则使用当前方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");

                                // Old route through ApproveTQ, which needs an unapproved master
                                // with detail rows.
                                saveReturn = this.ApproveTQ(iM.master.branch_no, iM.master.sheet_no, iM.master.oper_id);
                                if (!saveReturn.boolReturn)
                                {
                                    result.approveErr = saveReturn.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");

                                // Stored-procedure route with the type code TQ and cm_branch.
                                saveReturn = qtup.CheckOrderByAll("TQ", iM.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", iM.master.oper_id, iM.master.cm_branch, iM.master.computer_name, "退仓单", iM.master.appr_text);
                                if (!saveReturn.boolReturn)
                                {
                                    result.approveErr = saveReturn.errmessage;
                                    return result;
                                }
                            }

                            //上传签名图片
                            if (iM.signature != null && !string.IsNullOrWhiteSpace(iM.signature.picture))
                            {
                                Result picRes = new BizPosOrderInfo().UpPic(iM.signature, saveReturn.message, saveReturn.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // The rule's message is reported when its key is not "0".
                            result.approveErr = rst.errMsg;
                        }
                    }
                }
                #endregion
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            #endregion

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
            // Uses the same join gate as ApproveIc.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核退仓单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // Passes only when the flag is null or '0' and at least one detail row shares the
                // sheet number.
                if (DbHelperSQL.GetCount(" ic_t_dist_inout_master a,ic_t_dist_inout_detail b ", string.Format(" isnull(a.approve_flag,'0')='0' AND a.sheet_no = b.sheet_no AND b.sheet_no ='{0}' ", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // CheckAllOrder runs with the type code TQ.
                result = qtup.CheckAllOrder("TQ", sheetNo, "ic_t_dist_inout_master", branchNo, operId, "申请单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), ex);

                result.errmessage = ex.Message;
            }


            return result;
        }

        /// <summary>
        /// 上传退仓申请单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result BTAdd(List<btUpdata> models)
        {
            // Writes return requests to co_t_order_main and co_t_order_child with trans_no 'BT',
            // checking sub_amount against total_amount.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;

            SqlParameter[] parameters = null;

            List<CommandInfo> cmdList = new List<CommandInfo>();

            foreach (btUpdata iM in models)
            {
                #region 检查是否是安卓上传
                if (iM.master == null || iM.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                #endregion
                // oper_date is converted and formatted here without the HasValue branch the other
                // uploads use.
                result = qtup.ChkIsSheetNo(null, iM.master.sheet_no, "co_t_order_main", Convert.ToDateTime(iM.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;

                decimal master_amt = new decimal(0);

                string searchBranch = iM.master.branch_no;
                // The master's sup_no is read into deliverBranch and written to the sup_no column.
                string deliverBranch = iM.master.sup_no;
                #region 退仓申请上传
                //冗余处理 
                strSql = new StringBuilder();
                strSql.Append("insert into co_t_order_main(");
                strSql.Append("sheet_no,p_sheet_no,sup_no,branch_no,order_man,oper_id,valid_date,oper_date,trans_no,approve_flag,order_status,");
                strSql.Append("coin_code,sale_way,memo,discount,total_amount,other2,approve_man,num1,num2,num3,co_sheetno,create_branch");
                strSql.Append(")values(");
                // p_sheet_no is an empty string and trans_no 'BT'. num1 to num3 are 0 in the next
                // line.
                strSql.Append("@sheet_no,'',@sup_no,@branch_no,@order_man,@oper_id,@valid_date,@oper_date,'BT',@approve_flag,@order_status,");
                strSql.Append("@coin_code,@sale_way,@memo,@discount,@total_amount,@other2,@approve_man,0,0,0,@co_sheetno,@create_branch)");

                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@sup_no", SqlDbType.VarChar,8),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@order_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@valid_date", SqlDbType.DateTime),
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
					new SqlParameter("@create_branch", SqlDbType.VarChar, 6)};

                parameters[0].Value = iM.master.sheet_no;
                // Parameter order here follows the column list: sup_no comes second and branch_no
                // third.
                parameters[1].Value = deliverBranch;
                parameters[2].Value = searchBranch;
                parameters[3].Value = iM.master.order_man;
                parameters[4].Value = iM.master.oper_id;
                parameters[5].Value = iM.master.valid_date;
                parameters[6].Value = iM.master.oper_date;
                parameters[7].Value = "0";  //审核标记为0
                parameters[8].Value = iM.master.order_status;   //自动联动标记
                parameters[9].Value = iM.master.coin_code;
                parameters[10].Value = iM.master.sale_way;
                parameters[11].Value = iM.master.memo;
                parameters[12].Value = iM.master.discount;
                parameters[13].Value = iM.master.total_amount;
                parameters[14].Value = iM.master.other2;
                parameters[15].Value = iM.master.approve_man;
                parameters[16].Value = iM.master.co_sheetno;
                // create_branch is taken from the master as sent.
                parameters[17].Value = iM.master.create_branch;
                #endregion 

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_main表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                #region 退仓申请单明细处理
                // Rows are validated by item_no, and the stored item_no and barcode come from the
                // lookup.
                foreach (co_t_order_child detailRow in iM.detail)
                {
                    bi_t_item_infoResult itemResult = new BizGoods().GetInfo(detailRow.item_no);
                    if (itemResult == null || itemResult.item_subno == null)
                    {
                        result.errMsg = "退仓申请单单号[" + iM.master.sheet_no + "] 与其关联的商品ID:" + detailRow.item_no + " 不存在!";
                        return result;
                    }

                    // Sums sub_amount for the comparison with total_amount.
                    master_amt += UtilityHandler.ToDecimalEx(detailRow.sub_amount);

                    strSql = new StringBuilder();
                    strSql.Append("insert into co_t_order_child(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,source_price,in_price,discount,order_qnty,sub_amount,other1,");
                    strSql.Append(" tax_rate,tax_amt,sub_namt,real_nprice)");
                    strSql.Append("values(");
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
                    new SqlParameter("@real_nprice", SqlDbType.Decimal,24)};
                    parameters[0].Value = detailRow.sheet_no;
                    parameters[1].Value = detailRow.sheet_sort;
                    parameters[2].Value = itemResult.item_no;
                    parameters[3].Value = itemResult.barcode;
                    parameters[4].Value = detailRow.unit_no;
                    parameters[5].Value = detailRow.unit_factor;
                    parameters[6].Value = detailRow.source_price;
                    parameters[7].Value = detailRow.in_price;
                    parameters[8].Value = detailRow.discount;
                    parameters[9].Value = detailRow.order_qnty;
                    parameters[10].Value = detailRow.sub_amount;
                    parameters[11].Value = detailRow.other1;
                    parameters[12].Value = detailRow.tax_rate;
                    parameters[13].Value = detailRow.tax_amt;
                    parameters[14].Value = detailRow.sub_namt;
                    parameters[15].Value = detailRow.real_nprice;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }

                // A mismatch aborts the upload before execution.
                if (master_amt != iM.master.total_amount)
                {
                    result.errMsg = "上传单号[" + iM.master.sheet_no + "] 金额不相等 " + master_amt + "," + iM.master.total_amount;
                    return result;
                }
            }
            #region 事务处理

            // All return requests are inserted together.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                #region 是否需要审核
                foreach (btUpdata iM in models)
                {
                    if (iM.is_approve == "1")
                    {
                        // The first two characters of the sheet number give the type code.
                        Result rst = new BizRule().GetCheckRecord(iM.master.sheet_no.Substring(0, 2), iM.master.sheet_no);

                        if (rst.key == "0")
                        {
                            SaveReturnResult saveReturn = new SaveReturnResult();

                            //存在新审核存储过程时使用新审核方式，否则使用当前方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");

                                // Old route through ApproveBT.
                                saveReturn = this.ApproveBT(iM.master.branch_no, iM.master.sheet_no, iM.master.oper_id);
                                if (!saveReturn.boolReturn)
                                {
                                    result.approveErr = saveReturn.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");

                                // Stored-procedure route with the type code BT against
                                // co_t_order_main.
                                saveReturn = qtup.CheckOrderByAll("BT", iM.master.sheet_no, "co_t_order_main", "approve_flag", iM.master.oper_id, iM.master.cm_branch, iM.master.computer_name, "退仓申请单", iM.master.appr_text);
                                if (!saveReturn.boolReturn)
                                {
                                    result.approveErr = saveReturn.errmessage;
                                    return result;
                                }
                            }

                            //上传签名图片
                            if (iM.signature != null && !string.IsNullOrWhiteSpace(iM.signature.picture))
                            {
                                Result picRes = new BizPosOrderInfo().UpPic(iM.signature, saveReturn.message, saveReturn.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // Rule messages go to approveErr.
                            result.approveErr = rst.errMsg;
                        }

                    }
                }
                #endregion
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            #endregion

            return result;
        }

        /// <summary>
        /// 退仓申请单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveBT(string branchNo, string sheetNo, string operId)
        {
            // Mirrors ApproveIc against co_t_order_main and co_t_order_child.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核退仓申请单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // Passes only when the flag is null or '0' and a co_t_order_child row exists for
                // the sheet.
                if (DbHelperSQL.GetCount(" co_t_order_main a,co_t_order_child b ", string.Format(" isnull(a.approve_flag,'0')='0' AND a.sheet_no = b.sheet_no AND b.sheet_no ='{0}' ", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // Approval uses the type code BT.
                result = qtup.CheckAllOrder("BT", sheetNo, "co_t_order_main", branchNo, operId, "退仓申请单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), ex);

                result.errmessage = ex.Message;
            }


            return result;
        }

        #region 其它处理函数
        /// <summary>
        /// One helper per BizLianSuoUpload instance, shared by every method for sheet-number checks
        /// and both approval routes. Field initialization runs before any method, so it is ready on
        /// first use.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside quotes in a filter string: O'1
            // becomes O''1. Null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

    }
}
