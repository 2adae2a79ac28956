/*
 * Turns wholesale documents uploaded from a mobile client into database rows and can approve them
 * afterwards. It handles order sheets, sales sheets, customer return sheets and pick sheets. Each
 * Add method first checks every model: the company id, the sheet number through the shared
 * BizQianTaiShangChuan instance, each detail item, and for three of the four a match between
 * master and detail amounts. Each model's INSERT commands are queued in one list, and the list is
 * executed in a single DbHelperSQL call only after all checks pass, so any rejected model stops
 * the whole upload. After a successful write, models flagged for approval go either to this
 * class's matching Approve method or to CheckOrderByAll, depending on whether the stored procedure
 * pr_sheet_appr_pb exists. SoQuickSet is a separate path that runs a quick-settlement stored
 * procedure for one sales sheet.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// Overrides the upload entry points of IPiFaXiaoShouUpload. The four Add methods share one
    /// shape: validate and queue commands per model, execute the queue once, then approve. Code
    /// changed in one flow has matching code in the others that may need the same change.
    /// </summary>
    public class BizPiFaXiaoShouUpload : IPiFaXiaoShouUpload
    {
        /// <summary>
        /// 批发订货单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SsAdd(List<ssUpdata> models)
        {
            // The object is replaced by ChkIsSheetNo's result for every model, so these initial
            // values only matter until the first sheet-number check. With an empty models list the
            // loop is skipped, and the outcome rests on what ExecuteSqlTranByUp returns for an
            // empty command list.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;

            // Commands for every model collect here, and none runs before the ExecuteSqlTranByUp
            // call after the loop. An early return for the third model therefore also discards the
            // queued commands of the first two.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            // The validity period for order sheets comes from the system variable order_valid_day.
            // Any value that converts to 0 falls back to 14 days, so a sheet operated on day D
            // gets valid_date D+14.
            int order_valid_day = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("SELECT sys_var_value FROM sys_t_system Where sys_var_id= 'order_valid_day'"));
            if (order_valid_day == 0) order_valid_day = 14;

            foreach (ssUpdata update in models)
            {
                // Every model needs a master whose softid equals -8. Anything else rejects the
                // entire upload, including models that already passed.
                if (update.master == null || update.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                //序列号检查
                result = qtup.ChkIsSheetNo(null, update.master.sheet_no, "co_t_order_main", (update.master.oper_date.HasValue ? (Convert.ToDateTime(update.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss")) : ""));
                // ChkIsSheetNo receives the sheet number, the target header table and the
                // operation time formatted as yyyy-MM-dd HH:mm:ss, or an empty string when
                // oper_date is null. A false bResult is handed straight back with whatever message
                // it carries.
                if (!(result.bResult)) return result;

                // Reset after the sheet-number check so that each later early return reports
                // failure instead of the success flag ChkIsSheetNo left behind.
                result.bResult = false;
                // Running total of this model's detail sub_amt values. It is compared with
                // master.sheet_amt once all of the model's details are queued.
                decimal sheet_amt = 0;
                // branch_no is read once and feeds both the branch column and, through its first
                // two characters, create_branch. A null branch_no throws at the Length check
                // further down.
                string branchNo = update.master.branch_no;
                #region
                // Header row for co_t_order_main. Several columns are fixed in the SQL text: empty
                // p_sheet_no, paid_amount 0, trans_no 'S', order_status '0', sale_way 'A',
                // approve_man '0', zeros for num1 to num3 and discount 1. The remaining columns
                // are bound from the master.
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO co_t_order_main(p_sheet_no,sheet_no,sup_no,order_man,oper_id,");
                strSql.Append("valid_date,oper_date,total_amount,paid_amount,trans_no,order_status,coin_code,branch_no,");
                strSql.Append("sale_way,approve_man,num1,num2,num3,discount,approve_flag,memo,create_branch,send_addr");
                strSql.Append(")VALUES(");
                strSql.Append("'',@sheet_no,@sup_no,@order_man,@oper_id,@valid_date,@oper_date,@total_amount,");
                strSql.Append("0,'S','0',@coin_code,@branch_no,'A','0',0,0,0,1,@approve_flag,@memo,@create_branch,@send_addr)");
                // The order of this array must match the index assignments below. Inserting a
                // parameter in the middle shifts every later parameters[i].
                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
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
                    new SqlParameter("@send_addr",SqlDbType.VarChar,254)};
                parameters[0].Value = update.master.sheet_no;
                // The uploaded customer number is stored in sup_no, and deal_man in order_man.
                parameters[1].Value = update.master.cust_no;
                parameters[2].Value = update.master.deal_man;
                parameters[3].Value = update.master.oper_id;
                // valid_date is oper_date plus order_valid_day when oper_date is present.
                // Otherwise it is taken from the first detail line's valid_date, which needs at
                // least one detail.
                parameters[4].Value = (update.master.oper_date.HasValue ? (Convert.ToDateTime(update.master.oper_date).AddDays(order_valid_day)) : (DateTime?)update.detail[0].valid_date);
                parameters[5].Value = update.master.oper_date;
                parameters[6].Value = update.master.sheet_amt;
                // A null, empty or whitespace coin_code is stored as RMB.
                parameters[7].Value = string.IsNullOrWhiteSpace(update.master.coin_code) ? "RMB" : update.master.coin_code;
                parameters[8].Value = branchNo;
                // The header is written with approve_flag "0". Approval, if asked for, happens
                // only after the whole batch has been stored.
                parameters[9].Value = "0";
                parameters[10].Value = update.master.m_memo;
                // create_branch keeps the first two characters of branch_no: "010203" gives "01".
                // A branch_no of two characters or fewer is stored unchanged.
                parameters[11].Value = (branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo);
                parameters[12].Value = update.master.send_addr;
                // The SQL text and this array are queued together. parameters is assigned a new
                // array for every following command, so the array queued here is not touched again
                // by this method.
                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(this.GetType(), "[co_t_order_main表]新增 参数：" +
                    "softid " + parameters[0].Value + "," + "sheet_no " + parameters[1].Value + "," + "branch_no " + parameters[2].Value + " ；" +
                    "SQL语句：" + strSql.ToString());
                #endregion

                // Each detail line becomes one co_t_order_child insert. A line whose item cannot
                // be resolved aborts the whole upload.
                foreach (ss_detail order_child in update.detail)
                {
                    // The item is looked up by the uploaded item_id, and the stored item_no and
                    // barcode come from this lookup rather than from the upload. A null result or
                    // a null item_subno both count as not found.
                    bi_t_item_infoResult dseo = new BizGoods().GetInfo(order_child.item_id);
                    if (dseo == null || dseo.item_subno == null)
                    {
                        result.errMsg = "批发订货单号[" + update.master.sheet_no + "] 与其关联的商品ID:" + order_child.item_id + " 不存在!";
                        return result;
                    }

                    // ToDecimalEx converts sub_amt for the running total only; the raw sub_amt
                    // value is what gets bound to sub_amount below.
                    sheet_amt = sheet_amt + UtilityHandler.ToDecimalEx(order_child.sub_amt);

                    #region
                    // Detail row with real_qty and num1 to num3 written as 0. max_pack fills
                    // unit_factor, org_prc fills source_price, real_prc fills in_price and zk_rate
                    // fills discount.
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO co_t_order_child (sheet_no,item_no,unit_no,unit_factor,source_price,in_price,");
                    strSql.Append("order_qnty,sub_amount,real_qty,other1,num1,num2,num3,barcode,");
                    strSql.Append("sheet_sort,discount,real_nprice,sub_namt,valid_date,approve_date,tax_amt,tax_rate");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    strSql.Append("@order_qnty,@sub_amount,0,@other1,0,0,0,@barcode,@sheet_sort,");
                    strSql.Append("@discount,@real_nprice,@sub_namt,@valid_date,@approve_date,@tax_amt,@tax_rate)");

                    parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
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
					new SqlParameter("@sub_namt",SqlDbType.Decimal,24),
					new SqlParameter("@valid_date",SqlDbType.DateTime),
					new SqlParameter("@approve_date",SqlDbType.DateTime),
					new SqlParameter("@tax_amt",SqlDbType.Decimal,24),
					new SqlParameter("@tax_rate",SqlDbType.Decimal,8)};
                    parameters[0].Value = order_child.sheet_no;
                    parameters[1].Value = dseo.item_no;
                    parameters[2].Value = order_child.unit_no;
                    parameters[3].Value = order_child.max_pack;
                    parameters[4].Value = order_child.org_prc;
                    parameters[5].Value = order_child.real_prc;
                    parameters[6].Value = order_child.sub_qty;
                    parameters[7].Value = order_child.sub_amt;
                    parameters[8].Value = order_child.m_memo;
                    parameters[9].Value = dseo.barcode;
                    parameters[10].Value = order_child.sheet_sort;
                    parameters[11].Value = order_child.zk_rate;
                    parameters[12].Value = order_child.real_nprice;
                    parameters[13].Value = order_child.sub_namt;
                    parameters[14].Value = order_child.valid_date;
                    // The approval date for every line of the sheet is taken from the master, not
                    // from the line.
                    parameters[15].Value = update.master.approve_date;
                    parameters[16].Value = order_child.tax_amt;
                    parameters[17].Value = order_child.tax_rate;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(this.GetType(), "[co_t_order_child表]新增 参数：" +
                        "sheet_no " + parameters[0].Value + "," + "item_id " + parameters[1].Value + " ；" +
                        "SQL语句：" + strSql.ToString());
                    #endregion
                }
                //检查结算金额是否与detail相符
                if (sheet_amt != update.master.sheet_amt)
                {
                    // The decimal comparison is exact but ignores trailing zeros. Lines of 10.50
                    // and 4.50 sum to 15.00, which equals a master sheet_amt of 15, while a master
                    // of 15.01 fails and rejects the whole batch.
                    result.errMsg = "上传单号[" + update.master.sheet_no + "] 金额不相等 " + sheet_amt + "," + update.master.sheet_amt;
                    return result;
                }

                #region

                //打印作业
                if (update.print_flag == "0")
                {
                    // A print job is queued only when print_flag is "0". The row gets the database
                    // server's getdate() as oper_date and print_flag "0", and it goes into the
                    // same batch as the sheet rows.
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO sys_t_print_job([sheet_no],[oper_date],[print_flag]) ");
                    strSql.Append("VALUES(@sheet_no,getdate(),@print_flag)");

                    parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,16),
                    new SqlParameter("@print_flag",SqlDbType.VarChar,1)};
                    parameters[0].Value = update.master.sheet_no;
                    parameters[1].Value = "0";
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(this.GetType(), "[sys_t_print_job表]新增 参数：sheet_no " + update.master.sheet_no);
                }
                #endregion
            }

            // All queued commands of all models go through one ExecuteSqlTranByUp call. Its return
            // value is converted with ToIntEx, and anything above zero counts as a successful
            // upload.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                // From here on bResult stays true. Approval and picture problems are reported only
                // through approveErr, because the sheets are already stored.
                result.bResult = true;

                //如果上传以后，马上审核以后，就记录审核单
                //标准表
                foreach (ssUpdata a in models)
                {
                    // Only models flagged is_approve "1" are approved, in upload order. Approval
                    // for sales, return and pick sheets also passes through GetCheckRecord, but
                    // order sheets skip that check.
                    if (a.is_approve == "1")
                    {
                        SaveReturnResult that = new SaveReturnResult();
                        // The approval path depends on whether pr_sheet_appr_pb exists in
                        // sysobjects. Without it, ApproveSs runs, and a failure is recorded while
                        // the loop continues. With it, CheckOrderByAll runs, and a failure returns
                        // at once, leaving later models unapproved.
                        if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            that = ApproveSs(a.master.branch_no, a.master.sheet_no, a.master.oper_id);
                            if (!that.boolReturn)
                            {
                                // A later model's approval error overwrites this one, so
                                // approveErr ends up holding the last failure on this path.
                                result.approveErr = that.errmessage;
                            }
                        }
                        else
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // The arguments are the sheet prefix, sheet number, header table, the
                            // column to update, operator, the current branch cm_branch, computer
                            // name, the document type name and the approval text.
                            that = qtup.CheckOrderByAll("SS",//单据前缀
                                                     a.master.sheet_no,//单号
                                                    "co_t_order_main",//单据头表
                                                    "approve_flag",//update字段
                                                    a.master.oper_id,
                                                   a.master.cm_branch,//当前branch_no
                                                   a.master.computer_name,
                                                   "批发订货单",
                                                   a.master.appr_text);
                            ///增加提示  审核不成功时，返回原因
                            if (!that.boolReturn)
                            {
                                result.approveErr = that.errmessage;
                                return result;
                            }
                        }
                        //如果有图片信息的时候上传图片信息
                        if (a.signature != null && !string.IsNullOrWhiteSpace(a.signature.picture))
                        {
                            // The signature picture is uploaded together with message and message2
                            // from the approval result. On the ApproveSs path this also runs after
                            // a failed approval, because that path does not return.
                            Result picRes = lsup.UpPic(a.signature, that.message, that.message2);
                            if (picRes != null && !picRes.bResult)
                            {
                                // Picture errors are appended after a semicolon: an approval error
                                // "A" followed by picture error "B" gives "A;B". With no earlier
                                // error, the picture error stands alone.
                                result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached when the batch call gives zero or less. No approval is attempted, and
                // bResult stays false.
                result.errMsg = "上传失败！";
            }

            return result;
        }

        /// <summary>
        /// Shared helper for sheet-number checks and for both approval styles. One is created per
        /// instance of this class.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();
        /// <summary>
        /// Used only to upload signature pictures after approval.
        /// </summary>
        BizPosOrderInfo lsup = new BizPosOrderInfo();

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted T-SQL literal: a'b
        /// becomes a''b. Null is returned as null, which string.Format and string concatenation
        /// then render as nothing, so a null sheet number produces sheet_no=''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 审核批发订货单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveSs(string branchNo, string sheetNo, string operId)
        {
            // Starts as a generic failure. Each early check replaces only the message, and
            // reaching the final call replaces the whole object with CheckAllOrder's result.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核批发订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            // The three checks run in order: the sheet exists, it is not yet approved, and it has
            // detail rows with positive quantity. The first check that fails returns with its own
            // message.
            try
            {
                //1检查门店或总部订货单是否存在
                if (!(DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) > 0))
                {
                    // The filter is built by string.Format around the quote-doubled sheet number,
                    // so a sheet number containing ' still matches its own row.
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return result;
                }

                //2检查是否已审核过
                if (!(DbHelperSQL.GetCount("co_t_order_main",
                      string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) > 0))
                {
                    // An approve_flag of '1' means already approved. A null flag becomes ''
                    // through IsNull and so counts as not yet approved.
                    result.errmessage = "单据[" + sheetNo + "]已审核过!"; return result;
                }
                //判断明细单数

                if (!(DbHelperSQL.GetCount("co_t_order_child", string.Format(" sheet_no='{0}' And IsNull(order_qnty,0) > 0 ", SqlText(sheetNo))) > 0))
                {
                    // Needs at least one co_t_order_child row with order_qnty above zero. Rows
                    // with a null quantity count as 0 and do not satisfy the check.
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!"; return result;
                }
                //调用
                result = qtup.CheckAllOrder("SS", sheetNo, "co_t_order_main", branchNo, operId, "批发订货单");
            }
            catch (System.Exception ex)
            {
                // Any exception from the checks or from CheckAllOrder is logged under this class's
                // type. Because CheckAllOrder is the last statement, boolReturn is still false
                // here, and only the message is replaced.
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// 批发销售上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SoAdd(List<soUpdata> models)
        {
            // Same batching scheme as SsAdd, writing sm_t_salesheet and sm_t_salesheet_detail. It
            // differs in that pay_date may be recalculated from the customer's terms, and approval
            // first consults GetCheckRecord.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;

            // No insert runs until after the loop, so a rejected model discards the commands of
            // every model before it.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (soUpdata update in models)
            {
                // The same company-id rule as the other uploads: a missing master or a softid
                // other than -8 rejects everything.
                if (update.master == null || update.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                //序列号检查
                result = qtup.ChkIsSheetNo(null, update.master.sheet_no, "sm_t_salesheet", (Convert.ToDateTime(update.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss")));
                // The operation time is formatted directly for the sheet-number check against
                // sm_t_salesheet. A failed check is returned unchanged.
                if (!(result.bResult)) return result;

                // Cleared so the item and amount failures below report bResult false.
                result.bResult = false;

                //如果客户帐期不为空时
                string cust_proper = string.Empty;
                // These three strings receive the customer's payment-term settings from the lookup
                // below.
                string zq_check = string.Empty;
                string zq_day = string.Empty;
                // Looks up customer cust_no with type "C". The out values come back as strings and
                // are converted with ToIntEx before use.
                Result rss = new BizCaiGouUpload().GetSupCustInfo(update.master.cust_no, "C", out cust_proper, out zq_check, out zq_day);
                // pay_date from the upload is overwritten only when this lookup succeeds.
                // Otherwise the uploaded pay_date is inserted as sent.
                if (rss.bResult)
                {
                    DateTime dtNow = DateTime.Now;
                    if (update.master.oper_date != null)
                    {
                        // The sheet's oper_date is the base date for the payment-date rule.
                        dtNow = update.master.oper_date;
                    }
                    Log.WriteDebug(this.GetType(), "付款日期1：" + update.master.pay_date);
                    // SupCustDateRule builds the payment date from cust_proper, zq_check and
                    // zq_day relative to dtNow. The value is logged before and after the change.
                    update.master.pay_date = new BizRule().SupCustDateRule(cust_proper, UtilityHandler.ToIntEx(zq_check), UtilityHandler.ToIntEx(zq_day), dtNow);//对帐期做修改，转化为周期性时间
                    Log.WriteDebug(this.GetType(), "付款日期2：" + update.master.pay_date);
                }
                // Running total of detail sub_amt, compared with master.sheet_amt after the detail
                // loop.
                decimal sheet_amt = 0;

                string branchNo = update.master.branch_no;

                #region
                // Sales header. Fixed in SQL are pay_way 'A', discount 1, paid_amount 0,
                // approve_man '0' and zeros for num1 to num3. The bindings put sheet_amt into
                // real_amount, 0 into total_amount and "0" into approve_flag.
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO sm_t_salesheet(sheet_no,voucher_no,branch_no,cust_no,pay_way,");
                strSql.Append("real_amount,total_amount,approve_flag,oper_id,sale_man,oper_date,pay_date,");
                strSql.Append("coin_no,discount,paid_amount,approve_man,num1,num2,num3,other1,create_branch,jh,local_date,ystype_no,send_addr) ");
                strSql.Append("VALUES(");
                strSql.Append("@sheet_no,@voucher_no,@branch_no,@cust_no,'A',");
                strSql.Append("@real_amount,@total_amount,@approve_flag,@oper_id,@sale_man,@oper_date,@pay_date,");
                strSql.Append("@coin_no,1,0,'0',0,0,0,@other1,@create_branch,@jh,@local_date,@ystype_no,@send_addr)");

                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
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
                parameters[0].Value = update.master.sheet_no;
                // The upload's order_sheet is stored as voucher_no.
                parameters[1].Value = update.master.order_sheet;
                parameters[2].Value = branchNo;
                parameters[3].Value = update.master.cust_no;
                parameters[4].Value = update.master.sheet_amt;
                parameters[5].Value = 0;
                parameters[6].Value = "0";
                parameters[7].Value = update.master.oper_id;
                // deal_man is stored as sale_man.
                parameters[8].Value = update.master.deal_man;
                parameters[9].Value = update.master.oper_date;
                parameters[10].Value = update.master.pay_date;
                // A blank coin_no is stored as RMB, as in the other uploads.
                parameters[11].Value = string.IsNullOrWhiteSpace(update.master.coin_no) ? "RMB" : update.master.coin_no;
                parameters[12].Value = update.master.m_memo;
                // create_branch is the first two characters of branch_no, or the whole value when
                // it is two characters or shorter.
                parameters[13].Value = (branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo);
                parameters[14].Value = update.master.jh;
                // local_date repeats oper_date.
                parameters[15].Value = update.master.oper_date;
                parameters[16].Value = update.master.ystype_no;
                parameters[17].Value = update.master.send_addr;

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(this.GetType(), "[sm_t_salesheet表]新增 参数：" +
                    "softid " + parameters[0].Value + "," + "sheet_no " + parameters[1].Value + "," + "branch_no " + parameters[2].Value + " ；" +
                    "SQL语句：" + strSql.ToString());
                #endregion

                // One sm_t_salesheet_detail insert per line. An unknown item aborts the whole
                // upload.
                foreach (so_detail so_childs in update.detail)
                {
                    // item_no and barcode are taken from the stored item found by item_id. A null
                    // result or null item_subno means not found.
                    bi_t_item_infoResult dseo = new BizGoods().GetInfo(so_childs.item_id);
                    if (dseo == null || dseo.item_subno == null)
                    {
                        result.errMsg = "批发销售单号[" + update.master.sheet_no + "] 与其关联的商品ID:" + so_childs.item_id + " 不存在!";
                        return result;
                    }
                    // Only the converted sub_amt is summed; the raw value is bound to sale_money.
                    sheet_amt = sheet_amt + UtilityHandler.ToDecimalEx(so_childs.sub_amt);

                    #region
                    // Detail row with sale_flag '0' and zeros for num1 to num3. ro_qty fills
                    // ret_qnty, give_qty fills gif_qty, voucher_sort fills voucher_sheet_sort, and
                    // the master's oper_date fills approve_date.
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO sm_t_salesheet_detail (sheet_no,item_no,unit_no,unit_factor,sale_price,real_price,cost_price,");
                    strSql.Append("sale_qnty,sale_money,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,discount,sale_flag,");
                    strSql.Append("real_nprice,sub_namt,voucher_no,valid_date,voucher_sheet_sort,gif_qty,order_freeqty,approve_date,tax_amt,sale_tax) ");
                    strSql.Append("VALUES(@sheet_no,@item_no,@unit_no,@unit_factor,@sale_price,@real_price,@cost_price,");
                    strSql.Append("@sale_qnty,@sale_money,@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,@discount,'0',");
                    strSql.Append("@real_nprice,@sub_namt,@voucher_no,@valid_date,@voucher_sheet_sort,@gif_qty,@order_freeqty,@approve_date,@tax_amt,@sale_tax)");

                    parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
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
					new SqlParameter("@order_freeqty",SqlDbType.Decimal,14),
					new SqlParameter("@approve_date",SqlDbType.DateTime),
					new SqlParameter("@tax_amt",SqlDbType.Decimal,24),
					new SqlParameter("@sale_tax",SqlDbType.Decimal,8)};

                    parameters[0].Value = so_childs.sheet_no;
                    parameters[1].Value = dseo.item_no;
                    parameters[2].Value = so_childs.unit_no;
                    parameters[3].Value = so_childs.max_pack;
                    parameters[4].Value = so_childs.org_prc;
                    parameters[5].Value = so_childs.real_prc;
                    parameters[6].Value = so_childs.cost_prc;
                    parameters[7].Value = so_childs.sub_qty;
                    parameters[8].Value = so_childs.sub_amt;
                    parameters[9].Value = so_childs.m_memo;
                    parameters[10].Value = dseo.barcode;
                    parameters[11].Value = so_childs.sheet_sort;
                    parameters[12].Value = so_childs.ro_qty;
                    parameters[13].Value = so_childs.zk_rate;
                    parameters[14].Value = so_childs.real_nprice;
                    parameters[15].Value = so_childs.sub_namt;
                    parameters[16].Value = so_childs.voucher_no;
                    parameters[17].Value = so_childs.valid_date;
                    parameters[18].Value = so_childs.voucher_sort;
                    parameters[19].Value = so_childs.give_qty;
                    parameters[20].Value = so_childs.order_freeqty;
                    parameters[21].Value = update.master.oper_date;
                    parameters[22].Value = so_childs.tax_amt;
                    parameters[23].Value = so_childs.sale_tax;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(this.GetType(), "[sm_t_salesheet_detail表]新增 参数：" +
                        "sheet_no " + parameters[0].Value + "," + "item_id " + parameters[1].Value + " ；" +
                        "SQL语句：" + strSql.ToString());
                    #endregion
                }

                //检查结算金额是否与detail相符
                if (sheet_amt != update.master.sheet_amt)
                {
                    // Exact decimal comparison: lines of 20.00 and 5 sum to 25.00 and match a
                    // master of 25, while any other master amount rejects the whole batch.
                    result.errMsg = "上传单号[" + update.master.sheet_no + "] 金额不相等 " + sheet_amt + "," + update.master.sheet_amt;
                    return result;
                }

                #region

                //打印作业
                if (update.print_flag == "0")
                {
                    // Print job queued only for print_flag "0", stamped with the server's
                    // getdate().
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO sys_t_print_job([sheet_no],[oper_date],[print_flag]) ");
                    strSql.Append("VALUES(@sheet_no,getdate(),@print_flag)");

                    parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,16),
                    new SqlParameter("@print_flag",SqlDbType.VarChar,1)};
                    parameters[0].Value = update.master.sheet_no;
                    parameters[1].Value = "0";
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(this.GetType(), "[sys_t_print_job表]新增 参数：sheet_no " + update.master.sheet_no);
                }
                #endregion
            }

            // One call executes everything queued. A converted result above zero means success,
            // and only then is approval considered.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                foreach (soUpdata a in models)
                {
                    if (a.is_approve == "1")
                    {
                        //检查新的审核状态
                        Result result2 = new BizRule().GetCheckRecord(a.master.sheet_no.Substring(0, 2), a.master.sheet_no);
                        // GetCheckRecord is keyed by the first two characters of sheet_no; for
                        // "SO0001" that is "SO". A sheet_no shorter than two characters makes
                        // Substring throw. Only key "0" lets approval go ahead.
                        if (result2.key == "0")
                        {
                            SaveReturnResult that = new SaveReturnResult();
                            // Without pr_sheet_appr_pb, ApproveSo runs and a failure is only
                            // recorded. With it, CheckOrderByAll runs and a failure returns
                            // immediately, so later models are neither approved nor given
                            // pictures.
                            if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                that = ApproveSo(a.master.branch_no, a.master.sheet_no, a.master.oper_id);
                                if (!that.boolReturn)
                                {
                                    result.approveErr = that.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Same argument order as the order-sheet call, with prefix "SO"
                                // and header table sm_t_salesheet.
                                that = qtup.CheckOrderByAll("SO",//单据前缀
                                                         a.master.sheet_no,
                                                        "sm_t_salesheet",//单据头表
                                                        "approve_flag",//update字段
                                                        a.master.oper_id,
                                                       a.master.cm_branch,//当前branch_no
                                                       a.master.computer_name,
                                                       "批发销售单",
                                                       a.master.appr_text);
                                ///增加提示  审核不成功时，返回原因
                                if (!that.boolReturn)
                                {
                                    result.approveErr = that.errmessage;
                                    return result;
                                }
                            }
                            //如果有图片信息的时候上传图片信息
                            if (a.signature != null && !string.IsNullOrWhiteSpace(a.signature.picture))
                            {
                                // The picture upload uses message and message2 from whichever
                                // approval ran. It also runs after a failed ApproveSo.
                                Result picRes = lsup.UpPic(a.signature, that.message, that.message2);
                                if (picRes != null && !picRes.bResult)
                                {
                                    // A picture error is joined to any earlier approveErr with a
                                    // semicolon.
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                                }
                            }
                        }
                        else
                        {
                            // A key other than "0" skips both approval and picture upload for this
                            // model, and GetCheckRecord's message becomes approveErr.
                            result.approveErr = result2.errMsg;
                        }
                    }
                }
            }
            else
            {
                // Failure of the batch call. No approval is attempted.
                result.errMsg = "上传失败！";
            }

            return result;
        }

        /// <summary>
        /// 审核批发销售单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveSo(string branchNo, string sheetNo, string operId)
        {
            // Default failure result. It is replaced by the early checks' messages or by
            // CheckAllOrder's result.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核批发销售 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                //1检查门店或总部是否存在
                if (!(DbHelperSQL.GetCount("sm_t_salesheet", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) > 0))
                {
                    // Counting rows with the quote-doubled sheet number tells whether the sales
                    // sheet exists.
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return result;
                }

                //2检查是否已审核过
                if (!(DbHelperSQL.GetCount("sm_t_salesheet",
                      string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) > 0))
                {
                    // approve_flag '1' means already approved. Null is treated as '' and so counts
                    // as not approved.
                    result.errmessage = "单据[" + sheetNo + "]已审核过!"; return result;
                }
                //判断明细单数
                if (!(DbHelperSQL.GetCount("sm_t_salesheet_detail",
                    string.Format(" sheet_no ='{0}' And IsNull(sale_qnty,0) > 0 ", SqlText(sheetNo))) > 0))
                {
                    // Needs at least one detail row with sale_qnty above zero. A null quantity
                    // counts as 0.
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!"; return result;
                }

                //调用
                result = qtup.CheckAllOrder("SO", sheetNo, "sm_t_salesheet", branchNo, operId, "批发销售单");
            }
            catch (Exception ex)
            {
                // The exception is logged and its message returned, with boolReturn still false.
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 批发退货上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result RiAdd(List<riUpdata> models)
        {
            // Same batching scheme as the other uploads, writing ic_t_inout_store_master and
            // ic_t_inout_store_detail for customer returns.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;

            // All queued commands stay unexecuted until the single call after the loop.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (riUpdata update in models)
            {
                // Company-id rule: a null master or a softid other than -8 rejects the entire
                // upload.
                if (update.master == null || update.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Logs the company id and sheet number before any checks run for this model.
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_master表] 企业ID：" + update.master.softid + ",单号：" + update.master.sheet_no);

                //序列号检查
                result = qtup.ChkIsSheetNo(null, update.master.sheet_no, "ic_t_inout_store_master", (update.master.oper_date.HasValue ? (Convert.ToDateTime(update.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss")) : ""));
                // The sheet-number check uses an empty time string when oper_date is null. A
                // failed check is returned unchanged.
                if (!(result.bResult)) return result;

                // Cleared so the later early returns report failure.
                result.bResult = false;
                decimal sheet_amt = 0;

                string branchNo = update.master.branch_no;

                #region
                // Return header. Fixed in SQL are trans_no 'D', db_no '+', pay_way 'A',
                // approve_flag '0', display_flag '1', tax_amount 0, discount 1, approve_man '0'
                // and zeros for num1 to num3.
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ic_t_inout_store_master(sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,");
                strSql.Append("pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,");
                strSql.Append("display_flag,tax_amount,discount,approve_man,num1,num2,num3,create_branch,jh,local_date,send_addr,coin_no");
                strSql.Append(")VALUES(@sheet_no,@voucher_no,");
                strSql.Append("'D','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,@create_branch,@jh,@local_date,@send_addr,@coin_no)");

                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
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
                    new SqlParameter("@send_addr",SqlDbType.VarChar,254),
					new SqlParameter("@coin_no",SqlDbType.VarChar,3)};
                // Parameter indexes follow the array above; @cust_no fills supcust_no and
                // @sale_man fills deal_man.
                parameters[0].Value = update.master.sheet_no;
                parameters[1].Value = update.master.voucher_no;
                parameters[2].Value = branchNo;
                parameters[3].Value = update.master.cust_no;
                // inout_amount and total_amount both receive the master's sheet_amt.
                parameters[4].Value = update.master.sheet_amt;
                parameters[5].Value = update.master.sheet_amt;
                parameters[6].Value = update.master.oper_id;
                parameters[7].Value = update.master.deal_man;
                parameters[8].Value = update.master.oper_date;
                parameters[9].Value = update.master.pay_date;
                // m_memo is bound to @other1, which the SQL writes into other2.
                parameters[10].Value = update.master.m_memo;
                // create_branch is the first two characters of branch_no, or the whole value when
                // it is two characters or shorter.
                parameters[11].Value = (branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo);
                parameters[12].Value = update.master.jh;
                parameters[13].Value = update.master.oper_date;
                parameters[14].Value = update.master.send_addr;
                // A blank coin_no becomes RMB.
                parameters[15].Value = string.IsNullOrWhiteSpace(update.master.coin_no) ? "RMB" : update.master.coin_no;

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(this.GetType(), "[ic_t_inout_store_master表]新增 参数：" +
                    "softid " + parameters[0].Value + "," + "sheet_no " + parameters[1].Value + "," + "branch_no " + parameters[2].Value + " ；" +
                    "SQL语句：" + strSql.ToString());
                #endregion

                // One ic_t_inout_store_detail insert per return line. An unknown item aborts the
                // whole upload.
                foreach (ri_detail re_childs in update.detail)
                {
                    // The stored item_no and barcode replace the uploaded item_id. A null result
                    // or a null item_subno counts as not found.
                    bi_t_item_infoResult dseo = new BizGoods().GetInfo(re_childs.item_id);
                    if (dseo == null || dseo.item_subno == null)
                    {
                        result.errMsg = "客户退货单号[" + update.master.sheet_no + "] 与其关联的商品ID:" + re_childs.item_id + " 不存在!";
                        return result;
                    }

                    // The converted sub_amt feeds the running total checked against
                    // master.sheet_amt.
                    sheet_amt = sheet_amt + UtilityHandler.ToDecimalEx(re_childs.sub_amt);

                    #region
                    // Return detail with is_tax '0', spec_flag '0', order_freeqty 0 and zeros for
                    // num1 to num3. org_prc fills source_price, real_prc fills valid_price,
                    // sub_qty fills in_qty and sub_amt fills sub_amount.
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,spec_flag,real_nprice,sub_namt,voucher_no,voucher_sheet_sort,order_freeqty,approve_date,valid_date,tax,tax_amt");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    strSql.Append("@cost_price,@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    strSql.Append("@discount,'0',@real_nprice,@sub_namt,@voucher_no,@voucher_sheet_sort,0,@approve_date,@valid_date,@tax,@tax_amt)");

                    parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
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
					new SqlParameter("@valid_date",SqlDbType.DateTime),
					new SqlParameter("@tax",SqlDbType.Decimal,8),
					new SqlParameter("@tax_amt",SqlDbType.Decimal,24)};
                    parameters[0].Value = re_childs.sheet_no;
                    parameters[1].Value = dseo.item_no;
                    parameters[2].Value = re_childs.unit_no;
                    parameters[3].Value = re_childs.max_pack;
                    parameters[4].Value = re_childs.org_prc;
                    parameters[5].Value = re_childs.orgi_price;
                    parameters[6].Value = re_childs.real_prc;
                    parameters[7].Value = re_childs.cost_prc;
                    parameters[8].Value = re_childs.sub_qty;
                    parameters[9].Value = re_childs.sub_amt;
                    parameters[10].Value = re_childs.m_memo;
                    parameters[11].Value = dseo.barcode;
                    parameters[12].Value = re_childs.sheet_sort;
                    // ret_qnty is filled from sub_qty, the same value written to in_qty.
                    parameters[13].Value = re_childs.sub_qty;
                    parameters[14].Value = re_childs.zk_rate;
                    parameters[15].Value = re_childs.real_nprice;
                    parameters[16].Value = re_childs.sub_namt;
                    parameters[17].Value = re_childs.voucher_no;
                    parameters[18].Value = re_childs.voucher_sort;
                    // approve_date for each line is the master's oper_date.
                    parameters[19].Value = update.master.oper_date;
                    parameters[20].Value = re_childs.valid_date;
                    parameters[21].Value = re_childs.tax;
                    parameters[22].Value = re_childs.tax_amt;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(this.GetType(), "[ic_t_inout_store_detail表]新增 参数：" +
                        "sheet_no " + parameters[0].Value + "," + "item_id " + parameters[1].Value + " ；" +
                        "SQL语句：" + strSql.ToString());
                    #endregion
                }
                //检查结算金额是否与detail相符
                if (sheet_amt != update.master.sheet_amt)
                {
                    // Exact decimal match between summed lines and master.sheet_amt. A mismatch
                    // rejects the whole batch.
                    result.errMsg = "上传单号[" + update.master.sheet_no + "] 金额不相等 " + sheet_amt + "," + update.master.sheet_amt;
                    return result;
                }
                #region

                //打印作业
                if (update.print_flag == "0")
                {
                    // Print job queued only when print_flag is "0", in the same batch as the
                    // return rows.
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO sys_t_print_job([sheet_no],[oper_date],[print_flag]) ");
                    strSql.Append("VALUES(@sheet_no,getdate(),@print_flag)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,16),
                    new SqlParameter("@print_flag",SqlDbType.VarChar,1)};
                    parameters[0].Value = update.master.sheet_no;
                    parameters[1].Value = "0";
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(this.GetType(), "[sys_t_print_job表]新增 参数：sheet_no " + update.master.sheet_no);
                }
                #endregion
            }

            // One call executes everything queued. Only a converted result above zero leads on to
            // approval.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (riUpdata a in models)
                {

                    if (a.is_approve == "1")
                    {
                        //检查新的审核状态
                        Result result2 = new BizRule().GetCheckRecord(a.master.sheet_no.Substring(0, 2), a.master.sheet_no);
                        // Approval needs GetCheckRecord key "0" for the sheet's two-character
                        // prefix. Any other key stores its errMsg in approveErr and skips this
                        // model.
                        if (result2.key == "0")
                        {
                            SaveReturnResult that = new SaveReturnResult();
                            // Without pr_sheet_appr_pb, ApproveRi runs and a failure is recorded
                            // while the loop continues. With it, CheckOrderByAll runs and a
                            // failure returns immediately.
                            if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                that = ApproveRi(a.master.branch_no, a.master.sheet_no, a.master.oper_id);
                                if (!that.boolReturn)
                                {
                                    result.approveErr = that.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Prefix "RI" with header table ic_t_inout_store_master, in the
                                // same argument order as the other document types.
                                that = qtup.CheckOrderByAll("RI",//单据前缀
                                                         a.master.sheet_no,//单号
                                                        "ic_t_inout_store_master",//单据头表
                                                        "approve_flag",//update字段
                                                        a.master.oper_id,
                                                       a.master.cm_branch,//当前branch_no
                                                       a.master.computer_name,
                                                       "批发客户退货单",
                                                       a.master.appr_text);
                                ///增加提示  审核不成功时，返回原因
                                if (!that.boolReturn)
                                {
                                    result.approveErr = that.errmessage;
                                    return result;
                                }
                            }
                            //如果有图片信息的时候上传图片信息
                            if (a.signature != null && !string.IsNullOrWhiteSpace(a.signature.picture))
                            {
                                // The signature picture is uploaded with message and message2 from
                                // the approval result, even after a failed ApproveRi.
                                Result picRes = lsup.UpPic(a.signature, that.message, that.message2);
                                if (picRes != null && !picRes.bResult)
                                {
                                    // Joined to an existing approveErr with a semicolon, or stored
                                    // alone when approveErr is empty.
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                                }
                            }
                        }
                        else
                        {
                            result.approveErr = result2.errMsg;
                        }
                    }
                }

            }
            else
            {
                // Batch call failed. Nothing is approved.
                result.errMsg = "上传失败！";
            }

            return result;
        }

        /// <summary>
        /// 审核批发退货单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveRi(string branchNo, string sheetNo, string operId)
        {
            // Default failure result, replaced by a specific message or by CheckAllOrder's result.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核客户退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                //1检查门店或总部是否存在
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) > 0))
                {
                    // Counts header rows with the quote-doubled sheet number.
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return result;
                }

                //2检查是否已审核过
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master",
                      string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) > 0))
                {
                    // Not yet approved means approve_flag is not '1', with null treated as ''.
                    result.errmessage = "单据[" + sheetNo + "]已审核过!"; return result;
                }
                //判断明细单数

                if (!(DbHelperSQL.GetCount("ic_t_inout_store_detail",
                    string.Format(" sheet_no='{0}' And IsNull(in_qty,0) > 0 ", SqlText(sheetNo))) > 0))
                {
                    // Needs at least one detail row with in_qty above zero. A null quantity counts
                    // as 0.
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!"; return result;
                }

                //调用
                result = qtup.CheckAllOrder("RI", sheetNo, "ic_t_inout_store_master", branchNo, operId, "批发客户退货单");
            }
            catch (Exception ex)
            {
                // Exception logged under this class's type. Its message replaces the default text,
                // and boolReturn stays false.
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 批发销售快结上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SoQuickSet(QuickSetParam param)
        {
            // Single-sheet settlement. Nothing is queued, and the stored procedure does the work.
            Result res = new Result();
            res.bResult = false;

            // A null param or a softid other than -8 is rejected before any database access.
            if (param == null || param.softid != -8)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            // The procedure pr_sheet_pf_quick_settle must exist in sysobjects. Otherwise the call
            // fails with sErrCode "1020" through ToStringEx.
            if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_pf_quick_settle'") > 0))
            {
                res.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                res.sErrCode = UtilityHandler.ToStringEx(1020);
                return res;
            }

            string skm = string.Empty;
            // The EXEC text is built by concatenation. String arguments are quote-doubled and
            // wrapped in quotes, while total_amt and free_money go in unquoted through their
            // ToString form. With sheet_no SO1, pay_way A, total 100, free 0 and null memos, it
            // reads exec pr_sheet_pf_quick_settle 'SO1','A',100,0,'',''.
            string strSql = "exec pr_sheet_pf_quick_settle '" + SqlText(param.sheet_no) + "','" + SqlText(param.pay_way) + "'," + param.total_amt + "," 
                + param.free_money + ",'" + SqlText(param.settle_memo) + "','" + SqlText(param.sk_memo) + "'";
            Log.WriteDebug("批发销售快速结算:" + strSql);
            // ExecuteSqlTranUnCommit returns a row count and fills skm by reference with a
            // message.
            int rows = DbHelperSQL.ExecuteSqlTranUnCommit(new List<string>() { strSql }, ref skm);
            // Failure is reported only when the count is not positive and skm holds text. A
            // non-positive count with a blank skm falls through to success.
            if (!(rows > 0))
            {
                if (!string.IsNullOrWhiteSpace(skm))
                {
                    res.errMsg = skm;
                    return res;
                }
            }

            res.bResult = true;
            // Success carries sErrCode "1000".
            res.sErrCode = UtilityHandler.ToStringEx(1000);
            return res;
        }


        /// <summary>
        /// //批发拣货单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PfAdd(List<pfUpdata> models)
        {
            // Pick-sheet upload. Unlike the other Add methods, it has no amount check and no
            // signature upload.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;

            // Commands for all models stay queued until the single call after the loop.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (pfUpdata update in models)
            {
                // Company-id rule: a null master or a softid other than -8 rejects the whole
                // upload.
                if (update.master == null || update.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                //序列号检查
                result = new BizQianTaiShangChuan().ChkIsSheetNo(null, update.master.sheet_no, "pf_t_pick_out_master", (update.master.oper_date.HasValue ? (Convert.ToDateTime(update.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss")) : ""));
                // The sheet-number check goes through a fresh BizQianTaiShangChuan rather than
                // qtup, against pf_t_pick_out_master. A failure is returned unchanged.
                if (!(result.bResult)) return result;

                // Cleared so later early returns report failure.
                result.bResult = false;

                // Here branch_no is used only for the branch_no column; create_branch comes
                // straight from the master.
                string branchNo = update.master.branch_no;

                #region
                // Pick header with zeros in num1, num2, local_change and old_change and '0' in
                // remote_flag.
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO  pf_t_pick_out_master(");
                strSql.Append("sheet_no,pick_type,branch_no,to_sheet,pick_man,pick2_man,oper_id,oper_date,approve_flag,approve_man");
                strSql.Append(",approve_date,memo,num1,num2,local_change,remote_flag,old_change,create_branch,local_date");
                strSql.Append(")VALUES(");
                strSql.Append("@sheet_no,@pick_type,@branch_no,@to_sheet,@pick_man,@pick2_man,@oper_id,@oper_date");
                strSql.Append(",@approve_flag,@approve_man,@approve_date,@memo,0,0,0,'0',0,@create_branch,@local_date)");

                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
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
                    new SqlParameter("@local_date",SqlDbType.DateTime)};
                parameters[0].Value = update.master.sheet_no;
                // pick_type is the fixed value "SZ", the same prefix later passed to approval.
                parameters[1].Value = "SZ";
                parameters[2].Value = branchNo;
                parameters[3].Value = update.master.to_sheet;
                parameters[4].Value = update.master.pick_man;
                parameters[5].Value = update.master.pick2_man;
                parameters[6].Value = update.master.oper_id;
                parameters[7].Value = update.master.oper_date;
                // Unlike the other uploads, approve_flag, approve_man and approve_date are taken
                // from the upload as sent.
                parameters[8].Value = update.master.approve_flag;
                parameters[9].Value = update.master.approve_man;
                parameters[10].Value = update.master.approve_date;
                parameters[11].Value = update.master.memo;
                parameters[12].Value = update.master.create_branch;
                // local_date repeats oper_date.
                parameters[13].Value = update.master.oper_date;

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pf_t_pick_out_master表]新增 参数：" +
                    "sheet_no " + parameters[0].Value + "," + "branch_no " + parameters[2].Value);
                #endregion

                // One pf_t_pick_out_detail insert per line. No amount total is kept for pick
                // sheets.
                foreach (pf_t_pick_out_detail posorders in update.detail)
                {
                    // The lookup uses the line's item_no field. The stored item_no and barcode are
                    // what get inserted, and a null result or null item_subno aborts the upload.
                    bi_t_item_infoResult dseo = new BizGoods().GetInfo(posorders.item_no);
                    if (dseo == null || dseo.item_subno == null)
                    {
                        result.errMsg = "批发拣货单单号[" + update.master.sheet_no + "] 与其关联的商品ID:" + posorders.item_no + " 不存在!";
                        return result;
                    }

                    #region
                    // Detail row bound entirely from the line apart from item_no and barcode.
                    // voucher_sort fills voucher_sheet_sort.
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO pf_t_pick_out_detail(sheet_no,item_no,unit_no,unit_factor,old_qty");
                    strSql.Append(",real_qty,barcode,sheet_sort,cust_no,voucher_no,voucher_sort");
                    strSql.Append(",color_no,cm_no,batch_no,old_gif,real_gif,chest_no,valid_date,factory_date,mx_memo");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@old_qty,@real_qty");
                    strSql.Append(",@barcode,@sheet_sort,@cust_no,@voucher_no,@voucher_sheet_sort");
                    strSql.Append(",@color_no,@cm_no,@batch_no,@old_gif,@real_gif,@chest_no,@valid_date,@factory_date,@mx_memo)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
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
					new SqlParameter("@factory_date",SqlDbType.DateTime),
					new SqlParameter("@mx_memo",SqlDbType.VarChar,20)};

                    parameters[0].Value = posorders.sheet_no;
                    parameters[1].Value = dseo.item_no;
                    parameters[2].Value = posorders.unit_no;
                    parameters[3].Value = posorders.unit_factor;
                    parameters[4].Value = posorders.old_qty;
                    parameters[5].Value = posorders.real_qty;
                    parameters[6].Value = dseo.barcode;
                    parameters[7].Value = posorders.sheet_sort;
                    parameters[8].Value = posorders.cust_no;
                    parameters[9].Value = posorders.voucher_no;
                    parameters[10].Value = posorders.voucher_sort;
                    parameters[11].Value = posorders.color_no;
                    parameters[12].Value = posorders.cm_no;
                    parameters[13].Value = posorders.batch_no;
                    parameters[14].Value = posorders.old_gif;
                    parameters[15].Value = posorders.real_gif;
                    parameters[16].Value = posorders.chest_no;
                    parameters[17].Value = posorders.valid_date;
                    parameters[18].Value = posorders.factory_date;
                    parameters[19].Value = posorders.mx_memo;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pf_t_pick_out_detail表]新增 参数：" +
                        "sheet_no " + parameters[0].Value + "," + "item_id " + parameters[1].Value +
                        ",  real_qty " + posorders.real_qty);
                    #endregion
                }
                #region
                // When cust_no is not blank, a pm_t_sheet_branch row links the sheet number to
                // cust_no, which is written into the branch_no column.
                if (!String.IsNullOrWhiteSpace(update.master.cust_no))
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO  pm_t_sheet_branch(sheet_no,branch_no)VALUES(@sheet_no,@branch_no)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@branch_no",SqlDbType.VarChar,10)};
                    parameters[0].Value = update.master.sheet_no;
                    parameters[1].Value = update.master.cust_no;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pm_t_sheet_branch表]新增 参数：sheet_no： " +
                        parameters[0].Value + ",cust_no " + parameters[1].Value);
                }
                #endregion
            }

            // One call executes every queued command. Success, a converted result above zero, is
            // required before any approval.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                //如果上传以后，马上审核以后，就记录审核单
                //标准表
                foreach (pfUpdata a in models)
                {
                    if (a.is_approve == "1")
                    {
                        //检查新的审核状态
                        Result result2 = new BizRule().GetCheckRecord(a.master.sheet_no.Substring(0, 2), a.master.sheet_no);
                        // Approval needs GetCheckRecord key "0" for the first two characters of
                        // sheet_no. Otherwise its errMsg becomes approveErr.
                        if (result2.key == "0")
                        {
                            SaveReturnResult that = new SaveReturnResult();
                            // Without pr_sheet_appr_pb, ApprovePf runs and a failure is recorded.
                            // With it, CheckOrderByAll runs and a failure returns immediately,
                            // leaving later models unapproved.
                            if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // Both approval paths for pick sheets pass create_branch as the
                                // branch, where the other document types use branch_no or
                                // cm_branch.
                                that = ApprovePf(a.master.create_branch, a.master.sheet_no, a.master.oper_id);
                                if (!that.boolReturn)
                                {
                                    result.approveErr = that.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Prefix "SZ" and header table pf_t_pick_out_master, in the same
                                // argument order as the other document types.
                                that = qtup.CheckOrderByAll("SZ",//单据前缀
                                                       a.master.sheet_no,//单号
                                                      "pf_t_pick_out_master",//单据头表
                                                      "approve_flag",//update字段
                                                      a.master.oper_id,
                                                     a.master.create_branch,//当前branch_no
                                                     a.master.computer_name,
                                                     "批发拣货单",
                                                     a.master.appr_text);
                                ///增加提示  审核不成功时，返回原因
                                if (!that.boolReturn)
                                {
                                    result.approveErr = that.errmessage;
                                    return result;
                                }
                            }
                        }
                        else
                        {
                            // A key other than "0" skips approval for this model.
                            result.approveErr = result2.errMsg;
                        }
                    }
                }

            }
            else
            {
                // Batch call failed. Nothing is approved.
                result.errMsg = "上传失败！";
            }

            return result;
        }

        /// <summary>
        /// 审核批发拣货单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePf(string branchNo, string sheetNo, string operId)
        {
            // Default failure result, replaced by a specific message or by CheckAllOrder's result.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核批发拣货单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                //1检查门店或总部是否存在
                if (!(DbHelperSQL.GetCount("pf_t_pick_out_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) > 0))
                {
                    // Counts header rows with the quote-doubled sheet number.
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return result;
                }

                //2检查是否已审核过
                if (!(DbHelperSQL.GetCount("pf_t_pick_out_master",
                      string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) > 0))
                {
                    // Not yet approved means approve_flag is not '1', with null treated as ''.
                    result.errmessage = "单据[" + sheetNo + "]已审核过!"; return result;
                }

                // Unlike the other Approve methods, no detail-row check is made. An existing,
                // unapproved pick sheet goes straight to CheckAllOrder with prefix "SZ".
                result = qtup.CheckAllOrder("SZ", sheetNo, "pf_t_pick_out_master", branchNo, operId, "批发拣货单");
            }
            catch (Exception ex)
            {
                // Logged under BizQianTaiShangChuan's type. The message replaces the default text,
                // and boolReturn stays false.
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }


        public override Result PfCustNotSaleAdd(List<custNotSaleUpdata> models)
        {
            throw new NotImplementedException("该版本无此功能");
        }
    }
}
