/*
 * Turns batches of uploaded wholesale documents (orders, sales slips, customer returns and pick
 * lists) and customer-item no-sale entries into database rows, and can settle a sales sheet
 * through a stored procedure. Each Add method walks its batch and abandons the whole batch on the
 * first bad document. Otherwise it queues parameterized INSERT or UPDATE commands into one
 * CommandInfo list and hands that list to DbHelperSQL.ExecuteSqlTranByUp in a single call. Only
 * after that call reports a positive count do the order, sales, return and pick-list methods
 * approve documents flagged is_approve "1". For each document they choose between this class's
 * ApproveXx check chain and qtup.CheckOrderByAll, depending on whether stored procedure
 * pr_sheet_appr_pb exists. The shared fields qtup and lsup provide the sheet-number check,
 * approval and signature upload, and EscapeSql doubles quotes in values spliced into string-built
 * filters and commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 批发小票上传
    /// </summary>
    public class BizPiFaXiaoShouUpload : IPiFaXiaoShouUpload
    {


        #region 批发订货
        /// <summary>
        /// 批发订货单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SsAdd(List<ssUpdata> models)
        {
            // The Result created here is soon replaced by the one ChkIsSheetNo returns for the
            // first document. From then on that object, with bResult cleared again, carries every
            // later error message and the final outcome back to the caller.
            Result result = new Result();
            StringBuilder strMaster = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            // Commands from every document in the batch collect in this list and nothing reaches
            // the database until all documents have passed their checks. An early return therefore
            // discards whatever was already queued, including the rows of documents that were
            // valid.
            List<CommandInfo> infos = new List<CommandInfo>();
            //计算订货有效日期 根据系统参数
            //订货有效日期 为当前订货时间多少天
            int iValidDateOffset = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("SELECT sys_var_value FROM sys_t_system Where sys_var_id= 'order_valid_day'"));
            // A converted value of zero falls back to 14 days. With the setting at 0, an order
            // whose oper_date has a value gets a valid_date exactly 14 days after that oper_date.
            if (iValidDateOffset == 0)
            {
                iValidDateOffset = 14;
            }
            // Documents are checked and queued strictly in list order, so which error the caller
            // sees depends on which bad document comes first in the batch.
            foreach (ssUpdata info in models)
            {
                // Every document needs a master whose softid equals -7. The first one that does
                // not ends the call with bResult false, and documents before it are not written
                // either.
                if (info.master == null || info.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // ChkIsSheetNo is asked about this sheet number in co_t_order_main, with oper_date
                // formatted as yyyy-MM-dd HH:mm:ss, or an empty string when oper_date has no
                // value. Its Result becomes the method's result, so on failure its errMsg is what
                // the caller receives.
                result = qtup.ChkIsSheetNo(null, info.master.sheet_no, "co_t_order_main", (info.master.oper_date.HasValue ? Convert.ToDateTime(info.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                if (!result.bResult)
                {
                    return result;
                }
                #region 插入订货_master
                // ChkIsSheetNo leaves bResult true on success, so it is cleared here. Without
                // this, the unknown-item and total-mismatch returns below would come back marked
                // as successful.
                result.bResult = false;
                // Running sum of each line's sub_amt, compared with the master's sheet_amt after
                // all lines of this document are queued.
                decimal dTotalMoney = new decimal(0);
                string sBranch = info.master.branch_no;

                strMaster = new StringBuilder();
                // Several columns get literal values in the VALUES list instead of parameters.
                // These are an empty p_sheet_no, paid_amount 0, trans_no 'S', order_status '0',
                // sale_way 'A', approve_man '0', num1 to num3 set to 0, and discount 1.
                strMaster.Append("INSERT INTO co_t_order_main(p_sheet_no,sheet_no,sup_no,order_man,oper_id,");
                strMaster.Append("valid_date,oper_date,total_amount,paid_amount,trans_no,order_status,coin_code,branch_no,");
                strMaster.Append("sale_way,approve_man,num1,num2,num3,discount,approve_flag,memo,create_branch,send_addr,send_date");
                strMaster.Append(")VALUES(");
                strMaster.Append("'',@sheet_no,@sup_no,@order_man,@oper_id,@valid_date,@oper_date,@total_amount,");
                strMaster.Append("0,'S','0',@coin_code,@branch_no,'A','0',0,0,0,1,@approve_flag,@memo,@create_branch,@send_addr,@send_date)");

                // Values are assigned to this array by index below, so entry order must match
                // those assignments. Inserting or removing a parameter here shifts every later
                // index.
                parameters = new SqlParameter[]
			{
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
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
					new SqlParameter("@send_addr", SqlDbType.VarChar,254),
					new SqlParameter("@send_date", SqlDbType.DateTime)
                    };
                parameters[0].Value = info.master.sheet_no;
                // The sup_no column receives the uploaded cust_no, and order_man receives
                // deal_man.
                parameters[1].Value = info.master.cust_no;
                parameters[2].Value = info.master.deal_man;
                parameters[3].Value = info.master.oper_id;
                // When oper_date has a value, valid_date is oper_date plus the offset, for example
                // 14 days later when the setting is 0 or 14. Without it, the first detail line's
                // valid_date is used for the whole order.
                parameters[4].Value = (info.master.oper_date.HasValue ? Convert.ToDateTime(info.master.oper_date).AddDays(iValidDateOffset) : info.detail[0].valid_date);
                parameters[5].Value = info.master.oper_date;
                parameters[6].Value = info.master.sheet_amt;
                // A blank or whitespace-only coin_code is stored as RMB.
                parameters[7].Value = (string.IsNullOrWhiteSpace(info.master.coin_code) ? "RMB" : info.master.coin_code);
                parameters[8].Value = sBranch;
                // approve_flag is written as "0" whatever the upload says. Approval, if requested,
                // runs only after the whole batch has been written.
                parameters[9].Value = "0";
                parameters[10].Value = info.master.m_memo;
                // create_branch is the first two characters of branch_no, so "012345" gives "01".
                // A branch_no of two characters or fewer is stored unchanged.
                parameters[11].Value = (sBranch.Length > 2 ? sBranch.Substring(0, 2) : sBranch);
                parameters[12].Value = info.master.send_addr;
                parameters[13].Value = info.master.send_date;
                // The command is only queued here and runs with the rest of the batch at the end.
                infos.Add(new CommandInfo(strMaster.ToString(), parameters));

                Log.WriteDebug(this.GetType(), "[co_t_order_main表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strMaster.ToString());
                #endregion
                #region 订货详单

                // Each detail line is checked against the goods data by item_id before its INSERT
                // is queued. Lines are processed in their uploaded order.
                foreach (ss_detail detail in info.detail)
                {
                    MILELOR.Mobile.Model.bi_t_item_infoResult item = new BizGoods().GetInfo(detail.item_id);
                    // An item counts as missing when GetInfo returns null or returns a record
                    // whose item_subno is null. The whole batch is then abandoned with bResult
                    // false.
                    if (null == item || null == item.item_subno)
                    {
                        result.errMsg = "批发订货单号[" + (info.master.sheet_no) + "] 与其关联的商品ID:" + (detail.item_id) + " 不存在!";
                        return result;
                    }

                    // sub_amt goes through ToDecimalEx before it is summed, while the unconverted
                    // sub_amt is what gets bound to the sub_amount column below.
                    dTotalMoney += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    strMaster = new StringBuilder();
                    // real_qty and num1 to num3 are written as literal zeros. Every other column
                    // comes from the parameters filled below.
                    strMaster.Append("INSERT INTO co_t_order_child (sheet_no,item_no,unit_no,unit_factor,source_price,in_price,");
                    strMaster.Append("order_qnty,sub_amount,real_qty,other1,num1,num2,num3,barcode,");
                    strMaster.Append("sheet_sort,discount,real_nprice,sub_namt,valid_date,approve_date,tax_amt,tax_rate");
                    strMaster.Append(")VALUES(");
                    strMaster.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    strMaster.Append("@order_qnty,@sub_amount,0,@other1,0,0,0,@barcode,@sheet_sort,");
                    strMaster.Append("@discount,@real_nprice,@sub_namt,@valid_date,@approve_date,@tax_amt,@tax_rate)");
                    parameters = new SqlParameter[]
				{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@item_no", SqlDbType.VarChar,13),
						new SqlParameter("@unit_no", SqlDbType.VarChar,10),
						new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
						new SqlParameter("@source_price", SqlDbType.Decimal,14),
						new SqlParameter("@in_price", SqlDbType.Decimal,14),
						new SqlParameter("@order_qnty", SqlDbType.Decimal,14),
						new SqlParameter("@sub_amount", SqlDbType.Decimal,14),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@barcode", SqlDbType.VarChar,25),
						new SqlParameter("@sheet_sort", SqlDbType.Int),
						new SqlParameter("@discount", SqlDbType.Decimal,14),
						new SqlParameter("@real_nprice", SqlDbType.Decimal,24),
						new SqlParameter("@sub_namt", SqlDbType.Decimal,24),
						new SqlParameter("@valid_date", SqlDbType.DateTime),
						new SqlParameter("@approve_date", SqlDbType.DateTime),
						new SqlParameter("@tax_amt", SqlDbType.Decimal,24),
						new SqlParameter("@tax_rate", SqlDbType.Decimal,8)
                    };
                    // Each line's sheet_no is bound from the line itself rather than copied from
                    // the master.
                    parameters[0].Value = detail.sheet_no;
                    // item_no and barcode come from the goods record found by item_id, not from
                    // the uploaded line.
                    parameters[1].Value = item.item_no;
                    parameters[2].Value = detail.unit_no;
                    // unit_factor is filled from max_pack, and discount further down from zk_rate.
                    parameters[3].Value = detail.max_pack;
                    parameters[4].Value = detail.org_prc;
                    parameters[5].Value = detail.real_prc;
                    parameters[6].Value = detail.sub_qty;
                    parameters[7].Value = detail.sub_amt;
                    parameters[8].Value = detail.m_memo;
                    parameters[9].Value = item.barcode;
                    parameters[10].Value = detail.sheet_sort;
                    parameters[11].Value = detail.zk_rate;
                    parameters[12].Value = detail.real_nprice;
                    parameters[13].Value = detail.sub_namt;
                    parameters[14].Value = detail.valid_date;
                    // Every line's approve_date is the master's approve_date.
                    parameters[15].Value = info.master.approve_date;
                    parameters[16].Value = detail.tax_amt;
                    parameters[17].Value = detail.tax_rate;
                    infos.Add(new CommandInfo(strMaster.ToString(), parameters));

                    Log.WriteDebug(this.GetType(), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strMaster.ToString());

                }
                #endregion
                #region 批发订货 总价、单价校验
                // Decimal comparison ignores trailing zeros but is otherwise exact. Lines of 10.00
                // and 5.50 match a sheet_amt of 15.5, while a sheet_amt of 15.51 fails and
                // abandons the entire batch.
                if (dTotalMoney != info.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + info.master.sheet_no + "] 金额不相等 " + dTotalMoney + "," + info.master.sheet_amt;
                    return result;
                }
                #endregion
                #region 添加打印任务表
                // A print job is queued only when print_flag is "0". The job row's own print_flag
                // is always "0", and its oper_date is the database server's getdate().
                if (info.print_flag == "0")
                {
                    strMaster = new StringBuilder();
                    strMaster.Append("INSERT INTO sys_t_print_job([sheet_no],[oper_date],[print_flag]) ");
                    strMaster.Append("VALUES(@sheet_no,getdate(),@print_flag)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,16),
					new SqlParameter("@print_flag", SqlDbType.VarChar,1)};
                    parameters[0].Value = info.master.sheet_no;
                    parameters[1].Value = "0";
                    infos.Add(new CommandInfo(strMaster.ToString(), parameters));
                    Log.WriteDebug(this.GetType(), "[sys_t_print_job表]新增 参数：sheet_no " + info.master.sheet_no);
                }
                #endregion
            }
            // Only a positive count from ExecuteSqlTranByUp, after ToIntEx conversion, marks the
            // upload as successful and starts approval. Any other outcome leaves every document
            // unapproved.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(infos)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                //单据审核
                foreach (ssUpdata info in models)
                {
                    if (info.is_approve == "1")
                    {
                        // On the old path this is replaced by ApproveSs's result, on the new path
                        // by CheckOrderByAll's. Its message fields feed the signature upload
                        // below.
                        SaveReturnResult srr = new SaveReturnResult();
                        //旧的审核方式
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // On this path a failure only records its message in approveErr,
                            // replacing any message from an earlier document, and the loop moves
                            // on. bResult stays true because the rows are already written.
                            srr = ApproveSs(info.master.branch_no, info.master.sheet_no, info.master.oper_id);
                            if (!srr.boolReturn)
                            {
                                result.approveErr = srr.errmessage;
                            }
                        }
                        else
                        {
                            //新的审核方式
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // On this path a failed approval returns at once. Later documents in
                            // the batch are then neither approved nor get a signature upload, and
                            // bResult still stays true.
                            srr = qtup.CheckOrderByAll("SS", info.master.sheet_no, "co_t_order_main", "approve_flag", info.master.oper_id, info.master.cm_branch, info.master.computer_name, "批发订货单", info.master.appr_text);
                            if (!srr.boolReturn)
                            {
                                result.approveErr = srr.errmessage;
                                return result;
                            }
                        }

                        // The signature upload receives srr.message and srr.message2 from
                        // whichever approval call ran. On the old path it is attempted even when
                        // that approval failed.
                        if (null != info.signature && !string.IsNullOrWhiteSpace(info.signature.picture))
                        {
                            // A failed picture upload is added to approveErr and leaves the upload
                            // result as it is.
                            Result picRes = lsup.UpPic(info.signature, srr.message, srr.message2);
                            if (picRes != null && !picRes.bResult)
                            {
                                // Picture errors are appended after a semicolon, so an approval
                                // error A followed by a picture error B gives "A;B". A null picRes
                                // adds nothing.
                                result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                    }
                }
            }
            else
            {
                // bResult is still false here, so the caller gets the failure message and no
                // approval is attempted.
                result.errMsg = "上传失败！";
            }
            return result;
        }
        /// <summary>
        /// Instance shared by all calls on this object. It is used only for signature picture
        /// uploads after approval in the order, sales and return methods.
        /// </summary>
        BizPosOrderInfo lsup = new BizPosOrderInfo();
        /// <summary>
        /// Instance shared by all calls on this object. It provides the sheet-number check in
        /// SsAdd, SoAdd and RiAdd and both approval routes, CheckAllOrder and CheckOrderByAll.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();
        /// <summary>
        /// 批发订货单审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveSs(string branchNo, string sheetNo, string operId)
        {
            // The result starts as a failure with a generic message. It is replaced by
            // CheckAllOrder's result only when all three checks below pass.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核批发订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // Each check counts rows through GetCount with a filter built by string
                // formatting. EscapeSql doubles quotes in sheetNo, so a value such as a'b becomes
                // a''b inside the quoted literal.
                if (!(DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                // A NULL approve_flag counts as '' and therefore as not yet approved. Only a
                // stored value of '1' stops the approval here.
                if (!(DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // The sheet needs at least one detail line with a positive order_qnty. Lines whose
                // quantity is NULL or zero do not count toward this check.
                if (!(DbHelperSQL.GetCount("co_t_order_child", string.Format(" sheet_no='{0}' And IsNull(order_qnty,0) > 0 ", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                // CheckAllOrder receives the sheet type "SS", the master table, branch, operator
                // and a description. Its SaveReturnResult is returned as it comes back.
                result = qtup.CheckAllOrder("SS", sheetNo, "co_t_order_main", branchNo, operId, "批发订货单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                // A failure is reported as the exception's message and never rethrown, so callers
                // see it only through errmessage.
                result.errmessage = ex.Message;
            }
            return result;
        }

        #endregion

        #region 批发销售小票

        /// <summary>
        /// 批发销售小票
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SoAdd(List<soUpdata> models)
        {
            // Same batch pattern as SsAdd: validate each sales slip, queue its master, detail and
            // print-job inserts, write everything once, then approve.
            Result result = new Result();
            StringBuilder strMaster = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> infos = new List<CommandInfo>();
            foreach (soUpdata info in models)
            {
                // The same softid rule as for orders applies. The first invalid slip abandons the
                // whole batch.
                if (info.master == null || info.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Unlike the order upload, oper_date is converted directly here. Because it is
                // read into a DateTime further down, there is no empty-string fallback.
                result = qtup.ChkIsSheetNo(null, info.master.sheet_no, "sm_t_salesheet", Convert.ToDateTime(info.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                // Cleared because ChkIsSheetNo left bResult true on success.
                result.bResult = false;
                string nCurPayDate = string.Empty, nCurPayOffset = string.Empty, nNextPayDate = string.Empty;
                // Payment terms for customer cust_no of kind "C" come back through three out
                // strings.
                Result supCustResult = new BizCaiGouUpload().GetSupCustInfo(info.master.cust_no, "C", out nCurPayDate, out nCurPayOffset, out nNextPayDate);
                // Only when that lookup succeeds is the uploaded pay_date overwritten with the
                // date SupCustDateRule computes from the terms and oper_date. A failed lookup
                // keeps the uploaded pay_date and is not reported to the caller.
                if (supCustResult.bResult)
                {
                    //判断付款日期
                    DateTime now = info.master.oper_date;
                    Log.WriteDebug(this.GetType(), "付款日期1：" + info.master.pay_date);
                    // The offset and next-payment strings are converted with ToIntEx before being
                    // passed to the rule, so that converted value is what the rule sees.
                    info.master.pay_date = new BizRule().SupCustDateRule(nCurPayDate, UtilityHandler.ToIntEx(nCurPayOffset), UtilityHandler.ToIntEx(nNextPayDate), now);
                    Log.WriteDebug(this.GetType(), "付款日期2：" + info.master.pay_date);
                }
                #region 批发销售 master
                // Running sum of the lines' sub_amt, checked against sheet_amt once all lines are
                // queued.
                decimal total = new decimal(0);

                string sBranch = info.master.branch_no;

                strMaster = new StringBuilder();
                strMaster.Append("INSERT INTO sm_t_salesheet(sheet_no,voucher_no,branch_no,cust_no,pay_way,");
                strMaster.Append("real_amount,total_amount,approve_flag,oper_id,sale_man,oper_date,pay_date,");
                strMaster.Append("coin_no,discount,paid_amount,approve_man,num1,num2,num3,other1,create_branch,jh,local_date,ystype_no,send_addr) ");
                strMaster.Append("VALUES(");
                // Literal values written for every slip: pay_way 'A', discount 1, paid_amount 0,
                // approve_man '0', and num1 to num3 set to 0.
                strMaster.Append("@sheet_no,@voucher_no,@branch_no,@cust_no,'A',");
                strMaster.Append("@real_amount,@total_amount,@approve_flag,@oper_id,@sale_man,@oper_date,@pay_date,");
                strMaster.Append("@coin_no,1,0,'0',0,0,0,@other1,@create_branch,@jh,@local_date,@ystype_no,@send_addr)");
                // As in the other methods, values are assigned by index, so entry order here must
                // match the assignments below.
                parameters = new SqlParameter[]
			{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@cust_no", SqlDbType.VarChar,8),
					new SqlParameter("@real_amount", SqlDbType.Decimal,9),
					new SqlParameter("@total_amount", SqlDbType.Decimal,9),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@pay_date", SqlDbType.DateTime),
					new SqlParameter("@coin_no", SqlDbType.VarChar,3),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
					new SqlParameter("@jh", SqlDbType.VarChar,40),
					new SqlParameter("@local_date", SqlDbType.DateTime),
					new SqlParameter("@ystype_no", SqlDbType.VarChar,4),
					new SqlParameter("@send_addr", SqlDbType.VarChar,254)
			};
                parameters[0].Value = info.master.sheet_no;
                // voucher_no is filled from the uploaded order_sheet.
                parameters[1].Value = info.master.order_sheet;
                parameters[2].Value = sBranch;
                parameters[3].Value = info.master.cust_no;
                // real_amount holds the sheet total, while total_amount is bound to 0 and
                // approve_flag to "0".
                parameters[4].Value = info.master.sheet_amt;
                parameters[5].Value = 0;
                parameters[6].Value = "0";
                parameters[7].Value = info.master.oper_id;
                parameters[8].Value = info.master.deal_man;
                parameters[9].Value = info.master.oper_date;
                parameters[10].Value = info.master.pay_date;
                parameters[11].Value = (string.IsNullOrWhiteSpace(info.master.coin_no) ? "RMB" : info.master.coin_no);
                parameters[12].Value = info.master.m_memo;
                // create_branch takes the first two characters of branch_no, the same rule as the
                // order upload.
                parameters[13].Value = (sBranch.Length > 2 ? sBranch.Substring(0, 2) : sBranch);
                parameters[14].Value = info.master.jh;
                // local_date repeats oper_date.
                parameters[15].Value = info.master.oper_date;
                parameters[16].Value = info.master.ystype_no;
                parameters[17].Value = info.master.send_addr;
                infos.Add(new CommandInfo(strMaster.ToString(), parameters));

                Log.WriteDebug(this.GetType(), "[sm_t_salesheet表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strMaster.ToString());
                #endregion

                #region 批发销售明细
                // Each line must reference an item_id known to GetInfo, or the whole batch is
                // abandoned before anything is written.
                foreach (so_detail detail in info.detail)
                {
                    MILELOR.Mobile.Model.bi_t_item_infoResult item = new BizGoods().GetInfo(detail.item_id);
                    if (null == item || null == item.item_subno)
                    {
                        result.errMsg = "批发销售单号[" + (info.master.sheet_no) + "] 与其关联的商品ID:" + (detail.item_id) + " 不存在!";
                        return result;
                    }

                    // Converted with ToDecimalEx and summed; the unconverted sub_amt is bound to
                    // sale_money.
                    total += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    strMaster = new StringBuilder();
                    strMaster.Append("INSERT INTO sm_t_salesheet_detail (sheet_no,item_no,unit_no,unit_factor,sale_price,real_price,cost_price,");
                    strMaster.Append("sale_qnty,sale_money,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,discount,sale_flag,");
                    strMaster.Append("real_nprice,sub_namt,voucher_no,valid_date,voucher_sheet_sort,gif_qty,order_freeqty,approve_date,tax_amt,sale_tax) ");
                    strMaster.Append("VALUES(@sheet_no,@item_no,@unit_no,@unit_factor,@sale_price,@real_price,@cost_price,");
                    // num1 to num3 are literal zeros and sale_flag is always '0'.
                    strMaster.Append("@sale_qnty,@sale_money,@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,@discount,'0',");
                    strMaster.Append("@real_nprice,@sub_namt,@voucher_no,@valid_date,@voucher_sheet_sort,@gif_qty,@order_freeqty,@approve_date,@tax_amt,@sale_tax)");
                    parameters = new SqlParameter[]
				{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@item_no", SqlDbType.VarChar,13),
						new SqlParameter("@unit_no", SqlDbType.VarChar,10),
						new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
						new SqlParameter("@sale_price", SqlDbType.Decimal,9),
						new SqlParameter("@real_price", SqlDbType.Decimal,9),
						new SqlParameter("@cost_price", SqlDbType.Decimal,9),
						new SqlParameter("@sale_qnty", SqlDbType.Decimal,9),
						new SqlParameter("@sale_money", SqlDbType.Decimal,9),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@barcode", SqlDbType.VarChar,25),
						new SqlParameter("@sheet_sort", SqlDbType.Int,4),
						new SqlParameter("@ret_qnty", SqlDbType.Decimal,9),
						new SqlParameter("@discount", SqlDbType.Decimal,9),
						new SqlParameter("@real_nprice", SqlDbType.Decimal,13),
						new SqlParameter("@sub_namt", SqlDbType.Decimal,13),
						new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
						new SqlParameter("@valid_date", SqlDbType.DateTime),
						new SqlParameter("@voucher_sheet_sort", SqlDbType.Int,4),
						new SqlParameter("@gif_qty", SqlDbType.Decimal,9),
						new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
						new SqlParameter("@approve_date", SqlDbType.DateTime),
						new SqlParameter("@tax_amt", SqlDbType.Decimal,24),
						new SqlParameter("@sale_tax", SqlDbType.Decimal,8)
			};
                    parameters[0].Value = detail.sheet_no;
                    // item_no and barcode come from the goods record, not from the upload.
                    parameters[1].Value = item.item_no;
                    parameters[2].Value = detail.unit_no;
                    parameters[3].Value = detail.max_pack;
                    parameters[4].Value = detail.org_prc;
                    parameters[5].Value = detail.real_prc;
                    parameters[6].Value = detail.cost_prc;
                    parameters[7].Value = detail.sub_qty;
                    parameters[8].Value = detail.sub_amt;
                    parameters[9].Value = detail.m_memo;
                    parameters[10].Value = item.barcode;
                    parameters[11].Value = detail.sheet_sort;
                    // ret_qnty is filled from the uploaded ro_qty, and further down gif_qty from
                    // give_qty and voucher_sheet_sort from voucher_sort.
                    parameters[12].Value = detail.ro_qty;
                    parameters[13].Value = detail.zk_rate;
                    parameters[14].Value = detail.real_nprice;
                    parameters[15].Value = detail.sub_namt;
                    parameters[16].Value = detail.voucher_no;
                    parameters[17].Value = detail.valid_date;
                    parameters[18].Value = detail.voucher_sort;
                    parameters[19].Value = detail.give_qty;
                    parameters[20].Value = detail.order_freeqty;
                    // Each line's approve_date is the master's oper_date, not an uploaded approval
                    // date.
                    parameters[21].Value = info.master.oper_date;
                    parameters[22].Value = detail.tax_amt;
                    parameters[23].Value = detail.sale_tax;
                    infos.Add(new CommandInfo(strMaster.ToString(), parameters));

                    Log.WriteDebug(this.GetType(), "[sm_t_salesheet_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strMaster.ToString());
                }
                #endregion
                #region 批发销售 总价、单价校验
                // Same exact decimal comparison as the order upload. A mismatch in any slip
                // abandons the entire batch.
                if (total != info.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + info.master.sheet_no + "] 金额不相等 " + total + "," + info.master.sheet_amt;
                    return result;
                }
                #endregion
                #region 添加打印任务表
                // Print job queued only for print_flag "0", exactly as for orders.
                if (info.print_flag == "0")
                {
                    strMaster = new StringBuilder();
                    strMaster.Append("INSERT INTO sys_t_print_job([sheet_no],[oper_date],[print_flag]) ");
                    strMaster.Append("VALUES(@sheet_no,getdate(),@print_flag)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,16),
					new SqlParameter("@print_flag", SqlDbType.VarChar,1)};
                    parameters[0].Value = info.master.sheet_no;
                    parameters[1].Value = "0";
                    infos.Add(new CommandInfo(strMaster.ToString(), parameters));
                    Log.WriteDebug(this.GetType(), "[sys_t_print_job表]新增 参数：sheet_no " + info.master.sheet_no);
                }
                #endregion
            }
            // Approval starts only after a positive count from the single batch write.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(infos)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                //单据审核
                foreach (soUpdata info in models)
                {
                    if (info.is_approve == "1")
                    {
                        // GetCheckRecord receives the first two characters of the sheet number
                        // together with the full number. For a number beginning SO that prefix is
                        // "SO". Approval goes ahead only when the returned key is "0"; otherwise
                        // its errMsg replaces approveErr.
                        Result checkRecord = new BizRule().GetCheckRecord(info.master.sheet_no.Substring(0, 2), info.master.sheet_no);
                        if (checkRecord.key == "0")
                        {
                            SaveReturnResult srr = new SaveReturnResult();
                            //旧的审核方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // Old path: a failure is recorded in approveErr, replacing any
                                // earlier message, and the loop continues.
                                srr = ApproveSo(info.master.branch_no, info.master.sheet_no, info.master.oper_id);
                                if (!srr.boolReturn)
                                {
                                    result.approveErr = srr.errmessage;
                                }
                            }
                            else
                            {
                                //新的审核方式
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // New path: a failure returns at once, leaving later slips
                                // unapproved while bResult stays true.
                                srr = qtup.CheckOrderByAll("SO", info.master.sheet_no, "sm_t_salesheet", "approve_flag", info.master.oper_id, info.master.cm_branch, info.master.computer_name, "批发销售单", info.master.appr_text);
                                if (!srr.boolReturn)
                                {
                                    result.approveErr = srr.errmessage;
                                    return result;
                                }
                            }
                            if (null != info.signature && !string.IsNullOrWhiteSpace(info.signature.picture))
                            {
                                // The signature upload follows the same rules as for orders, and
                                // its error is appended after a semicolon.
                                Result picRes = lsup.UpPic(info.signature, srr.message, srr.message2);
                                if (picRes != null && !picRes.bResult)
                                {
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                                }
                            }
                        }
                        else
                        {
                            // A non-"0" key skips approval and the signature upload for this slip,
                            // and this assignment discards any earlier approval message.
                            result.approveErr = checkRecord.errMsg;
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
        /// 批发销售单审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveSo(string branchNo, string sheetNo, string operId)
        {
            // Same check chain as ApproveSs, run against the sales tables.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug( string.Format("审核批发销售 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (!(DbHelperSQL.GetCount("sm_t_salesheet", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                if (!(DbHelperSQL.GetCount("sm_t_salesheet", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // Requires at least one detail line with a positive sale_qnty; NULL counts as 0.
                if (!(DbHelperSQL.GetCount("sm_t_salesheet_detail", string.Format(" sheet_no ='{0}' And IsNull(sale_qnty,0) > 0 ", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                // Final approval is delegated to CheckAllOrder with type "SO".
                result = qtup.CheckAllOrder("SO", sheetNo, "sm_t_salesheet", branchNo, operId, "批发销售单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                // Errors are logged and reported only through errmessage, never rethrown.
                result.errmessage = ex.Message;
            }
            return result;
        }

        #endregion

        #region 批发客户退货小票

        /// <summary>
        ///  批发客户退货小票
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result RiAdd(List<riUpdata> models)
        {
            // Same batch pattern for customer returns, writing to the in/out store master and
            // detail tables.
            Result result = new Result();
            StringBuilder strMaster = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> infos = new List<CommandInfo>();
            foreach (riUpdata info in models)
            {
                if (info.master == null || info.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(this.GetType(), "[ic_t_inout_store_master表] 企业ID：" + info.master.softid + ",单号：" + info.master.sheet_no);
                // ChkIsSheetNo checks ic_t_inout_store_master, passing an empty string when
                // oper_date has no value.
                result = qtup.ChkIsSheetNo(null, info.master.sheet_no, "ic_t_inout_store_master", (info.master.oper_date.HasValue ? Convert.ToDateTime(info.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                if (!result.bResult)
                {
                    return result;
                }
                #region 批发客户退货 master
                // Cleared because ChkIsSheetNo left bResult true on success.
                result.bResult = false;
                decimal total = new decimal(0);
                string sBranch = info.master.branch_no;

                strMaster = new StringBuilder();
                // Literal values written for every return: trans_no 'D', db_no '+', pay_way 'A',
                // approve_flag '0', display_flag '1', tax_amount 0, discount 1, approve_man '0',
                // and num1 to num3 set to 0. The @other1 parameter fills the other2 column.
                strMaster.Append("INSERT INTO ic_t_inout_store_master(sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,");
                strMaster.Append("pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,");
                strMaster.Append("display_flag,tax_amount,discount,approve_man,num1,num2,num3,create_branch,jh,local_date,send_addr,coin_no");
                strMaster.Append(")VALUES(@sheet_no,@voucher_no,");
                strMaster.Append("'D','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strMaster.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,@create_branch,@jh,@local_date,@send_addr,@coin_no )");
                parameters = new SqlParameter[]
			{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@cust_no", SqlDbType.VarChar,8),
					new SqlParameter("@real_amount", SqlDbType.Decimal,14),
					new SqlParameter("@total_amount", SqlDbType.Decimal,14),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@pay_date", SqlDbType.DateTime),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
					new SqlParameter("@jh", SqlDbType.VarChar,40),
					new SqlParameter("@local_date", SqlDbType.DateTime),
					new SqlParameter("@send_addr", SqlDbType.VarChar,254),
					new SqlParameter("@coin_no", SqlDbType.VarChar,3)
			};
                parameters[0].Value = info.master.sheet_no;
                parameters[1].Value = info.master.voucher_no;
                parameters[2].Value = sBranch;
                parameters[3].Value = info.master.cust_no;
                // Both real_amount and total_amount receive sheet_amt.
                parameters[4].Value = info.master.sheet_amt;
                parameters[5].Value = info.master.sheet_amt;
                parameters[6].Value = info.master.oper_id;
                parameters[7].Value = info.master.deal_man;
                parameters[8].Value = info.master.oper_date;
                parameters[9].Value = info.master.pay_date;
                parameters[10].Value = info.master.m_memo;
                parameters[11].Value = (sBranch.Length > 2 ? sBranch.Substring(0, 2) : sBranch);
                parameters[12].Value = info.master.jh;
                parameters[13].Value = info.master.oper_date;
                parameters[14].Value = info.master.send_addr;
                // A blank coin_no is stored as RMB.
                parameters[15].Value = (string.IsNullOrWhiteSpace(info.master.coin_no) ? "RMB" : info.master.coin_no);
                infos.Add(new CommandInfo(strMaster.ToString(), parameters));

                Log.WriteDebug(this.GetType(), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strMaster.ToString());
                #endregion

                #region 批发客户退货明细
                foreach (ri_detail detail in info.detail)
                {
                    MILELOR.Mobile.Model.bi_t_item_infoResult item = new BizGoods().GetInfo(detail.item_id);
                    if (null == item || null == item.item_subno)
                    {
                        result.errMsg = "客户退货单号[" + (info.master.sheet_no) + "] 与其关联的商品ID:" + (detail.item_id) + " 不存在!";
                        return result;
                    }

                    total += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    strMaster = new StringBuilder();
                    // Parameter names do not follow the column names: @org_prc fills source_price,
                    // @real_price fills valid_price, @sale_qnty fills in_qty, and @sale_money
                    // fills sub_amount. is_tax, spec_flag and order_freeqty are literals.
                    strMaster.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strMaster.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strMaster.Append("discount,spec_flag,real_nprice,sub_namt,voucher_no,voucher_sheet_sort,order_freeqty,approve_date,valid_date,tax,tax_amt");
                    strMaster.Append(")VALUES(");
                    strMaster.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    strMaster.Append("@cost_price,@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    strMaster.Append("@discount,'0',@real_nprice,@sub_namt,@voucher_no,@voucher_sheet_sort,0,@approve_date,@valid_date,@tax,@tax_amt)");
                    parameters = new SqlParameter[]
				{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@item_no", SqlDbType.VarChar,13),
						new SqlParameter("@unit_no", SqlDbType.VarChar,10),
						new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
						new SqlParameter("@org_prc", SqlDbType.Decimal,14),
						new SqlParameter("@orgi_price", SqlDbType.Decimal,14),
						new SqlParameter("@real_price", SqlDbType.Decimal,14),
						new SqlParameter("@cost_price", SqlDbType.Decimal,14),
						new SqlParameter("@sale_qnty", SqlDbType.Decimal,14),
						new SqlParameter("@sale_money", SqlDbType.Decimal,14),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@barcode", SqlDbType.VarChar,25),
						new SqlParameter("@sheet_sort", SqlDbType.Int),
						new SqlParameter("@ret_qnty", SqlDbType.Decimal,14),
						new SqlParameter("@discount", SqlDbType.Decimal,14),
						new SqlParameter("@real_nprice", SqlDbType.Decimal,24),
						new SqlParameter("@sub_namt", SqlDbType.Decimal,24),
						new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
						new SqlParameter("@voucher_sheet_sort", SqlDbType.Int),
						new SqlParameter("@approve_date", SqlDbType.DateTime),
						new SqlParameter("@valid_date", SqlDbType.DateTime),
						new SqlParameter("@tax", SqlDbType.Decimal,8),
						new SqlParameter("@tax_amt", SqlDbType.Decimal,24)
			};
                    parameters[0].Value = detail.sheet_no;
                    // item_no and barcode come from the goods record found by item_id.
                    parameters[1].Value = item.item_no;
                    parameters[2].Value = detail.unit_no;
                    parameters[3].Value = detail.max_pack;
                    parameters[4].Value = detail.org_prc;
                    parameters[5].Value = detail.orgi_price;
                    parameters[6].Value = detail.real_prc;
                    parameters[7].Value = detail.cost_prc;
                    parameters[8].Value = detail.sub_qty;
                    // in_qty and, further down, ret_qnty are both set from the same sub_qty.
                    parameters[9].Value = detail.sub_amt;
                    parameters[10].Value = detail.m_memo;
                    parameters[11].Value = item.barcode;
                    parameters[12].Value = detail.sheet_sort;
                    parameters[13].Value = detail.sub_qty;
                    parameters[14].Value = detail.zk_rate;
                    parameters[15].Value = detail.real_nprice;
                    parameters[16].Value = detail.sub_namt;
                    parameters[17].Value = detail.voucher_no;
                    parameters[18].Value = detail.voucher_sort;
                    // approve_date for each line is the master's oper_date.
                    parameters[19].Value = info.master.oper_date;
                    parameters[20].Value = detail.valid_date;
                    parameters[21].Value = detail.tax;
                    parameters[22].Value = detail.tax_amt;
                    infos.Add(new CommandInfo(strMaster.ToString(), parameters));

                    Log.WriteDebug(this.GetType(), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strMaster.ToString());
                }
                #endregion
                #region 批发客户退货 总价、单价 校验
                // The total must equal sheet_amt exactly, or the entire batch is abandoned.
                if (total != info.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + info.master.sheet_no + "] 金额不相等 " + total + "," + info.master.sheet_amt;
                    return result;
                }
                #endregion
                #region 添加打印任务表
                if (info.print_flag == "0")
                {
                    strMaster = new StringBuilder();
                    strMaster.Append("INSERT INTO sys_t_print_job([sheet_no],[oper_date],[print_flag]) ");
                    strMaster.Append("VALUES(@sheet_no,getdate(),@print_flag)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,16),
					new SqlParameter("@print_flag", SqlDbType.VarChar,1)};
                    parameters[0].Value = info.master.sheet_no;
                    parameters[1].Value = "0";
                    infos.Add(new CommandInfo(strMaster.ToString(), parameters));
                    Log.WriteDebug(this.GetType(), "[sys_t_print_job表]新增 参数：sheet_no " + info.master.sheet_no);
                }
                #endregion
            }
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(infos)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (riUpdata info in models)
                {
                    //单据审核
                    if (info.is_approve == "1")
                    {
                        // The GetCheckRecord gate works as in SoAdd, using the return's
                        // sheet-number prefix.
                        Result checkRecord = new BizRule().GetCheckRecord(info.master.sheet_no.Substring(0, 2), info.master.sheet_no);
                        if (checkRecord.key == "0")
                        {
                            SaveReturnResult srr = new SaveReturnResult();
                            //旧的审核方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // Old path: a failure is recorded and the loop continues with the
                                // next return.
                                srr = ApproveRi(info.master.branch_no, info.master.sheet_no, info.master.oper_id);
                                if (!srr.boolReturn)
                                {
                                    result.approveErr = srr.errmessage;
                                }
                            }
                            else
                            {
                                //新的审核方式
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // New path: the first failure ends the call with bResult still
                                // true.
                                srr = qtup.CheckOrderByAll("RI", info.master.sheet_no, "ic_t_inout_store_master", "approve_flag", info.master.oper_id, info.master.cm_branch, info.master.computer_name, "批发客户退货单", info.master.appr_text);
                                if (!srr.boolReturn)
                                {
                                    result.approveErr = srr.errmessage;
                                    return result;
                                }
                            }
                            if (null != info.signature && !string.IsNullOrWhiteSpace(info.signature.picture))
                            {
                                Result picRes = lsup.UpPic(info.signature, srr.message, srr.message2);
                                if (picRes != null && !picRes.bResult)
                                {
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                                }
                            }
                        }
                        else
                        {
                            // A non-"0" key skips approval for this return and replaces any
                            // earlier approveErr.
                            result.approveErr = checkRecord.errMsg;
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
        /// 批发客户退货单审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveRi(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug( string.Format("审核客户退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // Requires at least one detail line with a positive in_qty.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0) > 0 ", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                // Final approval is delegated to CheckAllOrder with type "RI".
                result = qtup.CheckAllOrder("RI", sheetNo, "ic_t_inout_store_master", branchNo, operId, "批发客户退货单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }
        #endregion

        #region 批发销售快速结算

        /// <summary>
        /// 批发销售快速结算
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SoQuickSet(QuickSetParam param)
        {
            Result result = new Result();
            result.bResult = false;
            // A null param or a softid other than -7 is rejected before any database access.
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Settlement needs stored procedure pr_sheet_pf_quick_settle. When sysobjects has no
            // such name, error code 1020 is returned.
            if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_pf_quick_settle'") > 0))
            {
                result.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                result.sErrCode = "1020";
                return result;
            }
            string strMsg = string.Empty;
            // The procedure call is built as one string. The four text arguments pass through
            // EscapeSql and are quoted, while total_amt and free_money are appended in their
            // default text form.
            string sql = "exec pr_sheet_pf_quick_settle '" + EscapeSql(param.sheet_no) + "','" + EscapeSql(param.pay_way) + "'," + param.total_amt + "," + param.free_money + ",'" + EscapeSql(param.settle_memo) + "','" + EscapeSql(param.sk_memo) + "'";
            Log.WriteDebug("批发销售快速结算:" + sql);
            // A positive return from ExecuteSqlTranUnCommit counts as success and sets code 1000.
            // The ref strMsg receives any message the call produces.
            if (DbHelperSQL.ExecuteSqlTranUnCommit(new List<string>() { sql }, ref strMsg)>0)
            {
                result.bResult = true;
                result.sErrCode = "1000";
            }
            else
            {
                // On failure, strMsg becomes errMsg when it has text. Otherwise the result comes
                // back with bResult false, no message and no code.
                if (!string.IsNullOrWhiteSpace(strMsg))
                {
                    result.errMsg = strMsg;
                    return result;
                }
            }

            return result;
        }
        #endregion

        #region 新增批发拣货单


        /// <summary>
        /// 批发拣货单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PfAdd(List<pfUpdata> models)
        {
            // Same batch pattern for pick lists: a master row, one row per line and an optional
            // sheet-branch link, with no total check.
            Result result = new Result();
            StringBuilder strMaster = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> infos = new List<CommandInfo>();
            foreach (pfUpdata info in models)
            {
                if (info.master == null || info.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // A new BizQianTaiShangChuan performs this sheet-number check instead of the
                // shared qtup.
                result = new BizQianTaiShangChuan().ChkIsSheetNo(null, info.master.sheet_no, "pf_t_pick_out_master", (info.master.oper_date.HasValue ? Convert.ToDateTime(info.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                if (!result.bResult)
                {
                    return result;
                }

                // Cleared because ChkIsSheetNo left bResult true on success.
                result.bResult = false;
                string sBranch = info.master.branch_no;
                #region 添加批发拣货主表 pf_t_pick_out_master

                strMaster = new StringBuilder();
                strMaster.Append("INSERT INTO  pf_t_pick_out_master(");
                strMaster.Append("sheet_no,pick_type,branch_no,to_sheet,pick_man,pick2_man,oper_id,oper_date,approve_flag,approve_man");
                strMaster.Append(",approve_date,memo,num1,num2,local_change,remote_flag,old_change,create_branch,local_date");
                strMaster.Append(")VALUES(");
                strMaster.Append("@sheet_no,@pick_type,@branch_no,@to_sheet,@pick_man,@pick2_man,@oper_id,@oper_date");
                strMaster.Append(",@approve_flag,@approve_man,@approve_date,@memo,0,0,0,'0',0,@create_branch,@local_date)");
                parameters = new SqlParameter[]
			{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@pick_type", SqlDbType.VarChar,2),
					new SqlParameter("@branch_no", SqlDbType.VarChar,15),
					new SqlParameter("@to_sheet", SqlDbType.VarChar,3000),
					new SqlParameter("@pick_man", SqlDbType.VarChar,12),
					new SqlParameter("@pick2_man", SqlDbType.VarChar,12),
					new SqlParameter("@oper_id", SqlDbType.VarChar,12),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,2),
					new SqlParameter("@approve_man", SqlDbType.VarChar,2),
					new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@memo", SqlDbType.VarChar,255),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
					new SqlParameter("@local_date", SqlDbType.DateTime)
			};
                parameters[0].Value = info.master.sheet_no;
                // pick_type is always "SZ", the same type code used when this sheet is approved.
                parameters[1].Value = "SZ";
                parameters[2].Value = sBranch;
                parameters[3].Value = info.master.to_sheet;
                parameters[4].Value = info.master.pick_man;
                parameters[5].Value = info.master.pick2_man;
                parameters[6].Value = info.master.oper_id;
                parameters[7].Value = info.master.oper_date;
                // Unlike the other sheets, approve_flag, approve_man and approve_date are stored
                // exactly as uploaded.
                parameters[8].Value = info.master.approve_flag;
                parameters[9].Value = info.master.approve_man;
                parameters[10].Value = info.master.approve_date;
                parameters[11].Value = info.master.memo;
                // create_branch is taken from the upload rather than derived from branch_no, and
                // approval later receives it as the branch.
                parameters[12].Value = info.master.create_branch;
                // local_date repeats oper_date.
                parameters[13].Value = info.master.oper_date;
                infos.Add(new CommandInfo(strMaster.ToString(), parameters));

                Log.WriteDebug(this.GetType(), "[pf_t_pick_out_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[2].Value);

                #endregion
                #region 添加批发拣货详单表

                foreach (pf_t_pick_out_detail detail in info.detail)
                {
                    // Lines are looked up by item_no, and an unknown item abandons the batch.
                    MILELOR.Mobile.Model.bi_t_item_infoResult item = new BizGoods().GetInfo(detail.item_no);
                    if (null == item || null == item.item_subno)
                    {
                        result.errMsg = "批发拣货单单号[" + (info.master.sheet_no) + "] 与其关联的商品ID:" + (detail.item_no) + " 不存在!";
                        return result;
                    }
                    strMaster = new StringBuilder();
                    strMaster.Append("INSERT INTO pf_t_pick_out_detail(sheet_no,item_no,unit_no,unit_factor,old_qty");
                    strMaster.Append(",real_qty,barcode,sheet_sort,cust_no,voucher_no,voucher_sort");
                    strMaster.Append(",color_no,cm_no,batch_no,old_gif,real_gif,chest_no,valid_date,factory_date");
                    strMaster.Append(")VALUES(");
                    strMaster.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@old_qty,@real_qty");
                    strMaster.Append(",@barcode,@sheet_sort,@cust_no,@voucher_no,@voucher_sheet_sort");
                    strMaster.Append(",@color_no,@cm_no,@batch_no,@old_gif,@real_gif,@chest_no,@valid_date,@factory_date)");
                    parameters = new SqlParameter[]
				{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@item_no", SqlDbType.VarChar,13),
						new SqlParameter("@unit_no", SqlDbType.VarChar,10),
						new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
						new SqlParameter("@old_qty", SqlDbType.Decimal,24),
						new SqlParameter("@real_qty", SqlDbType.Decimal,24),
						new SqlParameter("@barcode", SqlDbType.VarChar,30),
						new SqlParameter("@sheet_sort", SqlDbType.Int),
						new SqlParameter("@cust_no", SqlDbType.VarChar,15),
						new SqlParameter("@voucher_no", SqlDbType.VarChar,20),
						new SqlParameter("@voucher_sheet_sort", SqlDbType.Int),
						new SqlParameter("@color_no", SqlDbType.VarChar,6),
						new SqlParameter("@cm_no", SqlDbType.VarChar,6),
						new SqlParameter("@batch_no", SqlDbType.VarChar,30),
						new SqlParameter("@old_gif", SqlDbType.Decimal,24),
						new SqlParameter("@real_gif", SqlDbType.Decimal,24),
						new SqlParameter("@chest_no", SqlDbType.VarChar,20),
						new SqlParameter("@valid_date", SqlDbType.DateTime),
						new SqlParameter("@factory_date", SqlDbType.DateTime)
			};
                    parameters[0].Value = detail.sheet_no;
                    // item_no and barcode come from the goods record; every other value is taken
                    // from the line as uploaded.
                    parameters[1].Value = item.item_no;
                    parameters[2].Value = detail.unit_no;
                    parameters[3].Value = detail.unit_factor;
                    parameters[4].Value = detail.old_qty;
                    parameters[5].Value = detail.real_qty;
                    parameters[6].Value = item.barcode;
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
                    infos.Add(new CommandInfo(strMaster.ToString(), parameters));

                    Log.WriteDebug(this.GetType(), "[pf_t_pick_out_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + ",  real_qty " + detail.real_qty);
                }

                #endregion
                #region pm_t_sheet_branch
                // A pm_t_sheet_branch row pairing the sheet with cust_no, stored in its branch_no
                // column, is queued only when cust_no is not blank.
                if (!string.IsNullOrWhiteSpace(info.master.cust_no))
                {
                    strMaster = new StringBuilder();
                    strMaster.Append("INSERT INTO  pm_t_sheet_branch(sheet_no,branch_no)VALUES(@sheet_no,@branch_no)");
                    parameters = new SqlParameter[]
				{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
						new SqlParameter("@branch_no", SqlDbType.VarChar,10)
				};
                    parameters[0].Value = info.master.sheet_no;
                    parameters[1].Value = info.master.cust_no;
                    infos.Add(new CommandInfo(strMaster.ToString(), parameters));

                    Log.WriteDebug(this.GetType(), "[pm_t_sheet_branch表]新增 参数：sheet_no： " + parameters[0].Value + ",cust_no " + parameters[1].Value);
                }
                #endregion
            }
            // Approval starts only after a positive count from the batch write.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(infos)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (pfUpdata info in models)
                {
                    //单据审核
                    if (info.is_approve == "1")
                    {
                        // The same GetCheckRecord gate as the sales and return uploads.
                        Result checkRecord = new BizRule().GetCheckRecord(info.master.sheet_no.Substring(0, 2), info.master.sheet_no);
                        if (checkRecord.key == "0")
                        {
                            SaveReturnResult srr = new SaveReturnResult();
                            //旧的审核方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(this.GetType(), "使用当前的审核方式1");
                                // ApprovePf is given create_branch as its branch argument.
                                srr = ApprovePf(info.master.create_branch, info.master.sheet_no, info.master.oper_id);
                                if (!srr.boolReturn)
                                {
                                    result.approveErr = srr.errmessage;
                                }
                            }
                            else
                            {
                                //新的审核方式
                                Log.WriteDebug(this.GetType(), "使用新的审核方式2");
                                // CheckOrderByAll gets create_branch where the other sheets pass
                                // cm_branch. Pick lists have no signature upload on either path.
                                srr = qtup.CheckOrderByAll("SZ", info.master.sheet_no, "pf_t_pick_out_master", "approve_flag", info.master.oper_id, info.master.create_branch, info.master.computer_name, "批发拣货单", info.master.appr_text);
                                if (!srr.boolReturn)
                                {
                                    result.approveErr = srr.errmessage;
                                    return result;
                                }
                            }
                        }
                        else
                        {
                            // A non-"0" key skips approval and replaces any earlier approveErr.
                            result.approveErr = checkRecord.errMsg;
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
        /// 批发拣货单审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePf(string branchNo, string sheetNo, string operId)
        {
            // Checks only that the sheet exists and is not yet approved. Unlike the other approve
            // methods, no detail-line check comes before CheckAllOrder.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核批发拣货单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (!(DbHelperSQL.GetCount("pf_t_pick_out_master", string.Format(" sheet_no='{0}'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                if (!(DbHelperSQL.GetCount("pf_t_pick_out_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", EscapeSql(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // Final approval is delegated to CheckAllOrder with type "SZ".
                result = qtup.CheckAllOrder("SZ", sheetNo, "pf_t_pick_out_master", branchNo, operId, "批发拣货单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }

        #endregion

        #region 批发不配送门店

        /// <summary>
        ///批发不配送门店
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PfCustNotSaleAdd(List<custNotSaleUpdata> models)
        {
            // Queues an UPDATE or an INSERT into bi_t_cust_not_sale for each customer-item line
            // and writes them all together at the end. There is no approval step.
            Result result = new Result();
            StringBuilder strMaster = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> infos = new List<CommandInfo>();
            foreach (MILELOR.Mobile.Model.custNotSaleUpdata item in models)
            {
                // softid is read directly from each entry, since there is no master object here.
                if (item.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                result.bResult = false;
                foreach (MILELOR.Mobile.Model.bi_t_cust_not_sale detail in item.detail)
                {

                    // Every item_no must exist in the goods data, or the whole batch is abandoned.
                    MILELOR.Mobile.Model.bi_t_item_infoResult bll = new BizGoods().GetInfo(detail.item_no);
                    if (null == bll || null == bll.item_subno)
                    {
                        result.errMsg = "批发指定不给客户销售商品ID:" + (detail.item_no) + " 不存在!";
                        return result;
                    }
                    // The existence check queries the table immediately, before any queued command
                    // runs. Two lines in one upload with the same cust_id and item_no that are not
                    // yet stored will therefore both queue an INSERT.
                    if (DbHelperSQL.GetCount("bi_t_cust_not_sale", string.Format("  cust_id ='{0}' and   item_no='{1}' ", EscapeSql(detail.cust_id), EscapeSql(detail.item_no))) > 0)//如果有数据，则修改数据
                    {
                        strMaster = new StringBuilder();
                        // Only oper_date, oper_id, other1 and cust_barcode change on an existing
                        // row; its other columns keep their stored values.
                        strMaster.Append("update bi_t_cust_not_sale set ");
                        strMaster.Append("oper_date=@oper_date,");
                        strMaster.Append("oper_id=@oper_id,");
                        strMaster.Append("other1=@other1,");
                        strMaster.Append("cust_barcode=@cust_barcode");
                        strMaster.Append(" where cust_id=@cust_id and item_no=@item_no ");
                        parameters = new SqlParameter[]
				{
						new SqlParameter("@oper_date", SqlDbType.DateTime),
						new SqlParameter("@oper_id", SqlDbType.VarChar,4),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@cust_barcode", SqlDbType.VarChar,30),
						new SqlParameter("@cust_id", SqlDbType.VarChar,8),
						new SqlParameter("@item_no", SqlDbType.VarChar,13)
				};
                        parameters[0].Value = detail.oper_date;
                        parameters[1].Value = detail.oper_id;
                        parameters[2].Value = detail.other1;
                        parameters[3].Value = detail.cust_barcode;
                        parameters[4].Value = detail.cust_id;
                        parameters[5].Value = detail.item_no;
                        Log.WriteDebug(typeof(BizGoods), "批发指定不给客户销售商品bi_t_cust_not_sale：" + detail.cust_id + "," + detail.item_no);
                        infos.Add(new CommandInfo(strMaster.ToString(), parameters));
                    }
                    else//不存在则插入数据
                    {
                        strMaster = new StringBuilder();
                        strMaster.Append("insert into bi_t_cust_not_sale(");
                        strMaster.Append("cust_id,item_no,oper_date,oper_id,other1,other2,other3,num1,num2,num3,cust_barcode,local_change,local_date,remote_flag,cm_branch,old_change)");
                        strMaster.Append(" values (");
                        strMaster.Append("@cust_id,@item_no,@oper_date,@oper_id,@other1,@other2,@other3,@num1,@num2,@num3,@cust_barcode,@local_change,@local_date,@remote_flag,@cm_branch,@old_change)");
                        parameters = new SqlParameter[]
				{
						new SqlParameter("@cust_id", SqlDbType.VarChar,8),
						new SqlParameter("@item_no", SqlDbType.VarChar,13),
						new SqlParameter("@oper_date", SqlDbType.DateTime),
						new SqlParameter("@oper_id", SqlDbType.VarChar,4),
						new SqlParameter("@other1", SqlDbType.VarChar,60),
						new SqlParameter("@other2", SqlDbType.VarChar,60),
						new SqlParameter("@other3", SqlDbType.VarChar,60),
						new SqlParameter("@num1", SqlDbType.Decimal,9),
						new SqlParameter("@num2", SqlDbType.Decimal,9),
						new SqlParameter("@num3", SqlDbType.Decimal,9),
						new SqlParameter("@cust_barcode", SqlDbType.VarChar,30),
						new SqlParameter("@local_change", SqlDbType.Decimal,13),
						new SqlParameter("@local_date", SqlDbType.DateTime),
						new SqlParameter("@remote_flag", SqlDbType.VarChar,1),
						new SqlParameter("@cm_branch", SqlDbType.VarChar,15),
						new SqlParameter("@old_change", SqlDbType.Decimal,13)
				};
                        // The insert copies every column value from the uploaded line as sent,
                        // including local_change, remote_flag and old_change.
                        parameters[0].Value = detail.cust_id;
                        parameters[1].Value = detail.item_no;
                        parameters[2].Value = detail.oper_date;
                        parameters[3].Value = detail.oper_id;
                        parameters[4].Value = detail.other1;
                        parameters[5].Value = detail.other2;
                        parameters[6].Value = detail.other3;
                        parameters[7].Value = detail.num1;
                        parameters[8].Value = detail.num2;
                        parameters[9].Value = detail.num3;
                        parameters[10].Value = detail.cust_barcode;
                        parameters[11].Value = detail.local_change;
                        parameters[12].Value = detail.local_date;
                        parameters[13].Value = detail.remote_flag;
                        parameters[14].Value = detail.cm_branch;
                        parameters[15].Value = detail.old_change;
                        infos.Add(new CommandInfo(strMaster.ToString(), parameters));

                        Log.WriteDebug(this.GetType(), "批发指定不给客户销售商品bi_t_cust_not_sale新增 参数：cust_id " + parameters[0].Value + ",item_id " + parameters[1].Value);
                    }
                }
            }
            // Success depends only on a positive count from the batch write.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(infos)) > 0)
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
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, for
            // example a'b becomes a''b. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
