/*
 * Takes batches of uploaded sheets, each a master record with detail lines, stores them in SQL
 * Server tables, and then optionally approves them. Each Add method walks its list and queues
 * parameterized INSERT commands into one CommandInfo list. The whole batch is rejected at the
 * first bad master, unknown item or amount mismatch, and nothing is written until every sheet has
 * passed; the list then goes to DbHelperSQL.ExecuteSqlTranByUp in a single call. After a positive
 * result, sheets whose is_approve is "1" are approved, either by the matching Approve method here
 * or by qtup.CheckOrderByAll; most sheet kinds choose by whether a database object named
 * pr_sheet_appr_pb exists. Each Approve method runs count queries with SqlText-escaped filters
 * before handing over to qtup.CheckAllOrder, and the qtup field is the state all of them share.
 */
using System;
using System.Data;
using System.Collections.Generic;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Text;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// Implements the ILianSuoUpload upload methods as overrides. Each returns a Result whose
    /// bResult becomes true only after its queued commands were executed with a positive outcome.
    /// Problems found while approving afterwards are reported in approveErr and leave bResult true,
    /// so callers must read both fields to know whether a sheet was saved and whether it was
    /// approved.
    /// </summary>
    public class BizLianSuoUpload : ILianSuoUpload
    {
        /// <summary>
        /// Used by every upload and approval method here for sheet-number checks (ChkIsSheetNo) and
        /// for both approval routes (CheckAllOrder and CheckOrderByAll). It is created once per
        /// BizLianSuoUpload instance. LsAdd alone builds a fresh BizQianTaiShangChuan for its
        /// sheet-number check but still uses this field for approval.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        #region 要货申请

        /// <summary>
        /// 要货申请
        /// </summary>
        /// <param name="models">要货集合</param>
        /// <returns></returns>
        public override Result BnAdd(List<bnUpdata> models)
        {
            #region 参数
            // Starts as a failure. Inside the loop it is replaced by each ChkIsSheetNo result, and
            // it is set to success only once the queued commands have run.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] sqlParams = null;
            // Collects the master and detail INSERT commands of every sheet in upload order.
            // Because execution waits until after the loop, one rejected sheet anywhere in the
            // list stops the whole batch before any row is written, including the rows of sheets
            // that passed earlier.
            List<CommandInfo> listStr = new List<CommandInfo>();
            //主表
            string branchNo, dBranchNo;

            // Reset to zero for each sheet and compared with master.sheet_amt once that sheet's
            // details are queued.
            decimal amtDetail;  //明细总金额
            bi_t_item_infoResult info;
            #endregion
            // Holds the valid_date written to co_t_order_main: the upload's oper_date plus
            // fourteen days, or the current time plus fourteen days when oper_date has no value.
            DateTime validDate;
            foreach (bnUpdata item in models)
            {
                #region 主表数据
                // The master must be present and carry softid -5 exactly. Any other value,
                // including an unset one, rejects the whole batch with nothing written, even when
                // earlier sheets in the list were fine.
                if (item.master == null || item.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Delegates the duplicate or validity check of the sheet number against
                // co_t_order_main to qtup. oper_date is passed formatted as yyyy-MM-dd HH:mm:ss,
                // or as an empty string when it has no value. The returned Result replaces the
                // local one, so its errMsg is what the caller sees on rejection.
                result = qtup.ChkIsSheetNo (null,item.master.sheet_no, "co_t_order_main", item.master.oper_date.HasValue? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"):"");
                if (result.bResult == false)
                {
                    return result;
                }
                // ChkIsSheetNo left bResult true when it passed. Resetting it makes every early
                // return below (unknown item, amount mismatch) a failure; success is only set
                // after execution.
                result.bResult = false;
                amtDetail = 0;
                validDate = DateTime.Now;
                // AddDays moves only the date and keeps the time of day. Example: an oper_date at
                // 09:30 gives a valid_date at 09:30 fourteen days later.
                if (item.master.oper_date.HasValue)
                {
                    validDate = Convert.ToDateTime (item.master.oper_date).AddDays(14);
                }
                else
                {
                    validDate = validDate.AddDays(14);
                }
                
                // branchNo feeds the branch_no column and, trimmed, create_branch. The uploaded
                // d_branch_no goes into the sup_no column.
                branchNo = item.master.branch_no;
                dBranchNo = item.master.d_branch_no;

                strSql = new StringBuilder();
                strSql.Append("insert into co_t_order_main(");
                strSql.Append("p_sheet_no,sheet_no,branch_no,sup_no,trans_no,total_amount,oper_id,order_man,oper_date,approve_man,approve_date,");
                strSql.Append("approve_flag,order_status,memo,sale_way,cycle,local_change,discount,create_branch,valid_date,send_date,coin_code)");
                strSql.Append("values(");
                // Several columns are fixed in the SQL text rather than bound: p_sheet_no is an
                // empty string, trans_no 'N', approve_man '0', sale_way 'A', and cycle and
                // local_change 0.
                strSql.Append("'',@sheet_no,@branch_no,@d_branch_no,'N',@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@approve_flag,");
                strSql.Append("@order_flag,@m_memo,'A',0,0,@discount,@create_branch,@valid_date,@send_date,@coin_code)");
                // Values are assigned below by array index, not by name. Adding, removing or
                // reordering a parameter here needs the same change in the index assignments, or
                // values land in the wrong columns.
                sqlParams = new[]{
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@sheet_amt",SqlDbType.Decimal,14),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                        new SqlParameter("@deal_man", SqlDbType.VarChar,4),
                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@approve_date",SqlDbType.DateTime),
                        new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@order_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                        new SqlParameter("@discount",SqlDbType.Decimal,8),
                        new SqlParameter("@create_branch",SqlDbType.VarChar,15),
                        new SqlParameter ("@valid_date",SqlDbType.DateTime),
                        new SqlParameter ("@send_date",SqlDbType.DateTime),
                        new SqlParameter ("@coin_code",SqlDbType.VarChar,3)};
                sqlParams[0].Value = item.master.sheet_no;
                sqlParams[1].Value = branchNo;
                sqlParams[2].Value = dBranchNo;
                sqlParams[3].Value = item.master.sheet_amt;
                sqlParams[4].Value = item.master.oper_id;
                sqlParams[5].Value = item.master.deal_man;
                sqlParams[6].Value = item.master.oper_date;
                // approve_date on the master is stamped at upload with the current time from
                // DateTimeEx.GetNowLongDate, not with oper_date.
                sqlParams[7].Value = MILELOR.Utility.DateTimeEx.GetNowLongDate;
                // Inserted as unapproved. ApproveBn's check for an approve_flag other than '1'
                // relies on this.
                sqlParams[8].Value = "0";
                // Keeps only the second character of order_flag, so a value "ab" is stored as "b".
                // order_flag must be non-null and at least two characters long; otherwise
                // Substring throws and the exception leaves BnAdd uncaught.
                sqlParams[9].Value = item.master.order_flag.Substring(1, 1);
                sqlParams[10].Value = item.master.m_memo;
                // The master discount is copied from the first detail line's zk_rate. Every sheet
                // therefore needs at least one detail line: an empty detail list throws here
                // instead of producing an error message.
                sqlParams[11].Value = item.detail [0].zk_rate;
                // create_branch drops the last two characters of branch_no, so "000101" becomes
                // "0001". A branch_no shorter than two characters throws.
                sqlParams[12].Value = branchNo.Substring(0, branchNo.Length - 2);
                sqlParams[13].Value = validDate;
                sqlParams[14].Value = item.master.send_date;
                // A null, empty or all-whitespace coin_code is stored as "RMB"; any other value is
                // stored as uploaded.
                sqlParams[15].Value = string.IsNullOrWhiteSpace(item.master.coin_code)? "RMB":item.master.coin_code;
                // Only queued here. The master row runs together with the rest of the batch after
                // the loop, immediately followed in the list by its own detail rows.
                listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "[co_t_order_main表]新增 参数：sheet_no " + sqlParams[0].Value + ",branch_no " + sqlParams[1].Value + " ；SQL语句：" + strSql.ToString());

                #endregion
                #region 明细表数据
                foreach (bn_detail dstail in item.detail)
                {
                    // A new BizGoods looks the item up by the uploaded item_id. A missing record,
                    // or one without item_no, rejects the whole batch and names the sheet and item
                    // in errMsg.
                    info = new BizGoods().GetInfo(dstail.item_id);
                    if (info == null || info.item_no == null)
                    {
                        result.errMsg = "要货申请单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + dstail.item_id + " 不存在!";
                        return result;
                    }
                    // ToDecimalEx converts sub_amt to a decimal for the running sheet total
                    // checked after the detail loop.
                    amtDetail += UtilityHandler.ToDecimalEx(dstail.sub_amt);

                    strSql = new StringBuilder();
                    strSql.Append("insert into co_t_order_child(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,order_qnty,out_qty,in_price,sub_amount,");
                    strSql.Append("valid_date,other1,approve_date,discount,real_nprice,sub_namt,color_no,cm_no)");
                    strSql.Append("values(");
                    // Uploaded fields are renamed on the way in: max_pack goes to unit_factor,
                    // sub_qty to order_qnty, real_prc to both in_price and real_nprice, and
                    // sub_amt to both sub_amount and sub_namt. out_qty is bound to 0, and m_memo
                    // lands in other1.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@mo_qty,@real_prc,@sub_amt,");
                    strSql.Append("@valid_date,@m_memo,@approve_date,@discount,@real_nprice,@sub_namt,@color_no,@cm_no)");
                    sqlParams = new[]{
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                            new SqlParameter("@sheet_sort",SqlDbType.Int,11),
                            new SqlParameter("@item_id",SqlDbType.VarChar,13), 
                            new SqlParameter("@input_bar",SqlDbType.VarChar,30), 
                            new SqlParameter("@unit_no",SqlDbType.VarChar,30), 
                            new SqlParameter("@curr_pack",SqlDbType.Decimal,14), 
                            new SqlParameter("@sub_qty",SqlDbType.Decimal,14), 
                            new SqlParameter("@mo_qty",SqlDbType.Decimal,14), 
                            new SqlParameter("@real_prc",SqlDbType.Decimal,14), 
                            new SqlParameter("@sub_amt",SqlDbType.Decimal,14), 
                            new SqlParameter("@valid_date",SqlDbType.DateTime), 
                            new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                            new SqlParameter("@approve_date",SqlDbType.DateTime),
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@real_nprice",SqlDbType.Decimal,14),
                            new SqlParameter("@sub_namt",SqlDbType.Decimal,14),
                            new SqlParameter("@color_no",SqlDbType.VarChar,6),
                            new SqlParameter("@cm_no",SqlDbType.VarChar,6)};
                    // sheet_no is taken from the detail itself, not from the master. Each detail
                    // must carry its master's number for ApproveBn's detail count to find it.
                    sqlParams[0].Value = dstail.sheet_no;
                    sqlParams[1].Value = dstail.sheet_sort;
                    // item_no and barcode come from the goods record found above, not from the
                    // upload, so the stored codes are the catalogue's.
                    sqlParams[2].Value = info.item_no;
                    sqlParams[3].Value = info.barcode;
                    sqlParams[4].Value = dstail.unit_no;
                    sqlParams[5].Value = dstail.max_pack;
                    sqlParams[6].Value = dstail.sub_qty;
                    sqlParams[7].Value = 0;
                    sqlParams[8].Value = dstail.real_prc;
                    sqlParams[9].Value = dstail.sub_amt;
                    sqlParams[10].Value = dstail.valid_date;
                    sqlParams[11].Value = dstail.m_memo;
                    // The detail row's approve_date is the master's oper_date, unlike the master
                    // row, which gets the current time.
                    sqlParams[12].Value = item.master.oper_date;
                    sqlParams[13].Value = dstail.zk_rate;
                    sqlParams[14].Value = dstail.real_prc;
                    sqlParams[15].Value = dstail.sub_amt;
                    sqlParams[16].Value = dstail.color_no;
                    sqlParams[17].Value = dstail.cm_no;
                    listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    MILELOR.Utility.Log.WriteDebug(this.GetType(), "[co_t_order_child表]新增 参数：sheet_no " + sqlParams[0].Value + ",sheet_sort " + sqlParams[1].Value + ",item_id " + sqlParams[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
                #region 判断金额是否相等
                // Exact decimal equality between the summed detail amounts and sheet_amt, with no
                // tolerance. Details of 10.50 and 4.50 sum to 15.00, which equals a sheet_amt of
                // 15 because decimal comparison ignores trailing zeros. A total of 14.99 would
                // fail the whole batch.
                if (amtDetail != item.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + amtDetail + "," + item.master.sheet_amt;
                    return result;
                }
                #endregion

            }
            // Runs every queued command in one call. Success means the value converted by ToIntEx
            // is greater than zero; anything else reports an upload failure and no sheet is
            // approved.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listStr)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // Approval runs only after the rows are stored. An approval failure therefore
                // leaves the sheets saved and bResult true, with the message carried in
                // approveErr.
                foreach (bnUpdata item in models)
                {
                    // Only an exact "1" triggers approval; any other value leaves the saved sheet
                    // unapproved.
                    if (item.is_approve == "1")
                    {
                        SaveReturnResult returnMode = new SaveReturnResult();
                        // Picks the approval route per sheet by counting sysobjects rows named
                        // pr_sheet_appr_pb. None means ApproveBn in this class; one or more means
                        // qtup.CheckOrderByAll.
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // On this route a failure overwrites approveErr and the loop moves on.
                            // With several failing sheets, only the last message remains.
                            returnMode = this.ApproveBn(item.master.branch_no, item.master.sheet_no, item.master.oper_id, item.master.cm_branch);
                            if (!returnMode.boolReturn)
                            {
                                result.approveErr = returnMode.errmessage;
                            }
                        }
                        else
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // The CheckOrderByAll route passes sheet type "BN", the master table
                            // and its flag column, the operator, cm_branch, computer_name, a
                            // display name and appr_text.
                            returnMode = qtup.CheckOrderByAll("BN", item.master.sheet_no, "co_t_order_main", "approve_flag", item.master.oper_id, item.master.cm_branch, item.master.computer_name, "要货申请单", item.master.appr_text);
                            if (!returnMode.boolReturn)
                            {
                                result.approveErr = returnMode.errmessage;
                                // A failure on this route returns at once. Later sheets in models
                                // stay saved but are not approved, and bResult is still true.
                                return result;
                            }
                        }
                        // The signature picture is sent whenever one is present, including after a
                        // failed ApproveBn. UpPic receives message and message2 from whichever
                        // approval result was just produced.
                        if (item.signature != null && !string.IsNullOrWhiteSpace(item.signature.picture)) {

                            // A failed picture upload is added to approveErr and leaves the upload result

                            // as it is.
                            Result picRes = new BizPosOrderInfo().UpPic(item.signature, returnMode.message, returnMode.message2);
                            if (picRes != null && !picRes.bResult)
                                result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                        }
                    }
                }

            }
            else
            {
                // Reached when the executed batch does not report a positive count. No approval is
                // attempted for any sheet.
                result.errMsg = "上传失败！";
            }
            return result;
        }

        /// <summary>
        /// 审核要货申请单
        /// </summary>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheetNo">单据号码</param>
        /// <param name="operId">操作人</param>
        /// <param name="cmBranch">创建机构</param>
        /// <returns></returns>
        public SaveReturnResult ApproveBn(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // Defaults to a generic failure so that every early return below reports boolReturn
            // false.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核要货申请单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                #region 数据验证
                // Each check is a separate count query whose filter is built with string.Format.
                // sheetNo therefore goes through SqlText first to double any single quote inside
                // the literal.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                // IsNull treats a null approve_flag as unapproved; only a stored '1' counts as
                // already approved.
                if(DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                // Requires at least one detail line with a positive order_qnty. Lines with null or
                // zero quantity do not count, so a sheet holding only such lines is reported as
                // having no details.
                if (DbHelperSQL.GetCount("co_t_order_child", string.Format("sheet_no ='{0}' And IsNull(order_qnty,0) > 0 ", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                #endregion
                // Once the checks pass, CheckAllOrder performs the approval with sheet type "BN",
                // and its result replaces the default failure. branchNo is used only in the log
                // line above.
                result = qtup.CheckAllOrder("BN", sheetNo, "co_t_order_main", cmBranch, operId, "要货申请单", null);
            }
            catch (Exception ex)
            {
                // Exceptions from the count queries or from CheckAllOrder are written to the log
                // here instead of reaching BnAdd.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                // The caller receives the exception's message as the
                // approval error.
                result.errmessage = ex.Message;
            }
            return result;
        }

        #endregion



        #region 发货通知

        /// <summary>
        /// 发货通知
        /// </summary>
        /// <param name="models">发货通知集合</param>
        /// <returns></returns>
        public override Result FHAdd(List<fhUpdata> models)
        {
            #region 参数
            // Follows the BnAdd pattern for tz_t_master and tz_t_detail. Approval here always goes
            // through ApproveFH, with no sysobjects or BizRule check and no signature picture.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] sqlParams = null;
            List<CommandInfo> listStr = new List<CommandInfo>();
            //主表
            string branchNo, dBranchNo;

            decimal amtDetail;  //明细总金额
            bi_t_item_infoResult info;
            #endregion
            DateTime validDate;
            foreach (fhUpdata item in models)
            {
                #region 主表数据
                // Same softid -5 gate as BnAdd. It is checked before the sheet is logged or its
                // number is looked up.
                if (item.master == null || item.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Logs softid and sheet_no before the sheet-number check, so a sheet rejected by
                // ChkIsSheetNo still appears in the debug log.
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "[tz_t_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                // The sheet number is checked against tz_t_master. A missing oper_date is sent as
                // an empty string.
                result = qtup.ChkIsSheetNo (null,item.master.sheet_no, "tz_t_master", item.master.oper_date.HasValue? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"):"");

                if (result.bResult == false)
                {
                    return result;
                }
                result.bResult = false;
                amtDetail = 0;
                validDate = DateTime.Now;
                if (item.master.oper_date.HasValue)
                {
                    validDate = Convert.ToDateTime(item.master.oper_date).AddDays(14);
                }
                else
                {
                    validDate = validDate.AddDays(14);
                }
                branchNo = item.master.branch_no;
                dBranchNo = item.master.d_branch_no;

                strSql = new StringBuilder();
                strSql.Append("insert into tz_t_master(");
                strSql.Append("sheet_no,branch_no,sup_no,trans_no,oper_id,deal_man,oper_date,approve_man,");
                strSql.Append("approve_flag,other1,num1,num2,num3,create_branch,voucher_no)");
                strSql.Append("values(");
                // trans_no is fixed to 'FH' and approve_man to '0' in the SQL text, and num1 to
                // num3 start at 0.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'FH',@oper_id,@deal_man,@oper_date,'0',");
                strSql.Append("@approve_flag,@m_memo,0,0,0,@create_branch,@voucher_no)");
                sqlParams = new[]{
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                        new SqlParameter("@deal_man",SqlDbType.VarChar,4),
                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                        new SqlParameter("@create_branch",SqlDbType.VarChar,15),
                        new SqlParameter("@send_date",SqlDbType.DateTime),
                        new SqlParameter("@voucher_no",SqlDbType.VarChar,20)};
                sqlParams[0].Value = item.master.sheet_no;
                sqlParams[1].Value = branchNo;
                sqlParams[2].Value = dBranchNo;
                sqlParams[3].Value = item.master.oper_id;
                sqlParams[4].Value = item.master.deal_man;
                sqlParams[5].Value = item.master.oper_date;
                // approve_flag is forced to "0" regardless of what was uploaded, so ApproveFH can
                // later accept the sheet.
                sqlParams[6].Value = "0";
                sqlParams[7].Value = item.master.m_memo;
                // create_branch is the upload's cm_branch as it stands, not a trimmed branch_no as
                // in BnAdd.
                sqlParams[8].Value = item.master.cm_branch;
                sqlParams[9].Value = validDate;
                sqlParams[10].Value = item.master.voucher_no;
                listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "[tz_t_master表]新增 参数：sheet_no " + sqlParams[0].Value + ",branch_no " + sqlParams[1].Value + " ；SQL语句：" + strSql.ToString());

                #endregion
                #region 明细表数据
                foreach (fh_detail dstail in item.detail)
                {
                    // Items are looked up by item_id and must have an item_no, as in BnAdd.
                    info = new BizGoods().GetInfo(dstail.item_id);
                    if (info == null || info.item_no == null)
                    {
                        result.errMsg = "发货单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + dstail.item_id + " 不存在!";
                        return result;
                    }
                    amtDetail += UtilityHandler.ToDecimalEx(dstail.sub_amt);

                    strSql = new StringBuilder();
                    strSql.Append("insert into tz_t_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,org_qty,org_time,");
                    strSql.Append("real_qty,real_time,ok_qty,in_price,sub_amount,other1,num1,num2,num3,");
                    strSql.Append("real_nprice,sub_namt,color_no,cm_no,tax,tax_amt,voucher_no)");
                    strSql.Append("values(");
                    // org_qty, org_time, real_qty, real_time and ok_qty pass through unchanged.
                    // in_price fills both in_price and real_nprice, sub_amt fills both sub_amount
                    // and sub_namt, and tax and tax_amt are fixed at 0.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@org_qty,@org_time,");
                    strSql.Append("@real_qty,@real_time,@ok_qty,@real_prc,@sub_amt,@m_memo,0,0,0,");
                    strSql.Append("@real_nprice,@sub_namt,@color_no,@cm_no,0,0,@voucher_no)");
                    sqlParams = new[]{
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                            new SqlParameter("@sheet_sort",SqlDbType.Int,11),
                            new SqlParameter("@item_id",SqlDbType.VarChar,13), 
                            new SqlParameter("@input_bar",SqlDbType.VarChar,30), 
                            new SqlParameter("@unit_no",SqlDbType.VarChar,30), 
                            new SqlParameter("@curr_pack",SqlDbType.Decimal,14), 
                            new SqlParameter("@org_qty",SqlDbType.Decimal,14), 
                            new SqlParameter("@org_time",SqlDbType.DateTime), 
                            new SqlParameter("@real_qty",SqlDbType.Decimal,14), 
                            new SqlParameter("@real_time",SqlDbType.DateTime), 
                            new SqlParameter("@ok_qty",SqlDbType.Decimal,14), 
                            new SqlParameter("@real_prc",SqlDbType.Decimal,14), 
                            new SqlParameter("@sub_amt",SqlDbType.Decimal,14), 
                            new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                            new SqlParameter("@real_nprice",SqlDbType.Decimal,14),
                            new SqlParameter("@sub_namt",SqlDbType.Decimal,14),
                            new SqlParameter("@color_no",SqlDbType.VarChar,6),
                            new SqlParameter("@cm_no",SqlDbType.VarChar,6),
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,20)};
                    // ApproveFH looks for detail rows under the master's sheet number, so each
                    // detail's own sheet_no must match it.
                    sqlParams[0].Value = dstail.sheet_no;
                    sqlParams[1].Value = dstail.sheet_sort;
                    sqlParams[2].Value = info.item_no;
                    sqlParams[3].Value = info.barcode;
                    sqlParams[4].Value = dstail.unit_no;
                    sqlParams[5].Value = dstail.curr_pack;
                    sqlParams[6].Value = dstail.org_qty;
                    sqlParams[7].Value = dstail.org_time;
                    sqlParams[8].Value = dstail.real_qty;
                    sqlParams[9].Value = dstail.real_time;
                    sqlParams[10].Value = dstail.ok_qty;
                    sqlParams[11].Value = dstail.in_price;
                    sqlParams[12].Value = dstail.sub_amt;
                    sqlParams[13].Value = dstail.m_memo;
                    sqlParams[14].Value = dstail.in_price;
                    sqlParams[15].Value = dstail.sub_amt;
                    sqlParams[16].Value = dstail.color_no;
                    sqlParams[17].Value = dstail.cm_no;
                    sqlParams[18].Value = dstail.voucher_no;
                    listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    MILELOR.Utility.Log.WriteDebug(this.GetType(), "[tz_t_detail表]新增 参数：sheet_no " + sqlParams[0].Value + ",sheet_sort " + sqlParams[1].Value + ",item_id " + sqlParams[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
                #region 判断金额是否相等
                // Same exact comparison as BnAdd, against sheet_amt.
                if (amtDetail != item.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + amtDetail + "," + item.master.sheet_amt;
                    return result;
                }
                #endregion

            }
            // One call for the whole batch. Approval below is attempted only after a positive
            // result.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listStr)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (fhUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // Calls ApproveFH directly with cm_branch. A failure overwrites
                        // approveErr, so only the last failing sheet's message survives, and the
                        // loop continues with the next sheet.
                        SaveReturnResult returnMode = this.ApproveFH(item.master.branch_no, item.master.sheet_no, item.master.oper_id, item.master.cm_branch);

                        if (!returnMode.boolReturn)
                        {
                            result.approveErr = returnMode.errmessage;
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
        /// 审核发货通知
        /// </summary>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheetNo">单据号码</param>
        /// <param name="operId">操作人</param>
        /// <param name="cmBranch">创建机构</param>
        /// <returns></returns>
        public SaveReturnResult ApproveFH(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // Starts as a failure so that each check below can simply return.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核发货通知 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                #region 数据验证
                // The checks stop at the first failure: the sheet must exist in tz_t_master, its
                // approve_flag must not be '1', and it needs a detail line with a positive
                // real_qty.
                if (DbHelperSQL.GetCount("tz_t_master", string.Format("sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                if (DbHelperSQL.GetCount("tz_t_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                // Counts real_qty rather than org_qty. A sheet whose lines all have a zero or null
                // real_qty is reported as having no details.
                if(DbHelperSQL.GetCount("tz_t_detail", string.Format("sheet_no='{0}' And isNull(real_qty,0) > 0 ", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                #endregion

                // Approval itself is CheckAllOrder with sheet type "FH"; branchNo appears only in
                // the log line.
                result = qtup.CheckAllOrder("FH", sheetNo, "tz_t_master", cmBranch, operId, "发货通知", null);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }

        #endregion

        #region 直配单

        /// <summary>
        /// 直配单
        /// </summary>
        /// <param name="models">直配单集合</param>
        /// <returns></returns>
        public override Result IcAdd(List<icUpdata> models)
        {
            #region 参数
            // Same queue-then-execute flow into ic_t_dist_inout_master and ic_t_dist_inout_detail.
            // Unlike BnAdd, it sets no valid date, takes discount and total_amount straight from
            // the master, and consults BizRule before approving.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] sqlParams = null;
            List<CommandInfo> listStr = new List<CommandInfo>();
            //主表
            string branchNo, dBranchNo;

            decimal amtDetail;  //明细总金额
            bi_t_item_infoResult info;
            #endregion
            foreach (icUpdata item in models)
            {
                #region 主表数据
                if (item.master == null || item.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The sheet number is checked against ic_t_dist_inout_master, the table also used
                // by MiAdd, MoAdd and TQAdd.
                result = qtup.ChkIsSheetNo (null,item.master.sheet_no, "ic_t_dist_inout_master", item.master.oper_date.HasValue? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"):"");
                if (result.bResult == false)
                {
                    return result;
                }
                result.bResult = false;
                amtDetail = 0;
                branchNo = item.master.branch_no;
                dBranchNo = item.master.d_branch_no;

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,tax_amount,oper_id,deal_man,oper_date,approve_flag,");
                strSql.Append("order_status,other1,num1,num2,num3,dhsheet_no,discount,total_amount,startpick_flag,create_branch");
                strSql.Append(")values(");
                // trans_no is fixed to 'ZP', tax_amount to 0, num1 to num3 to 0 and dhsheet_no to
                // an empty string in the SQL text.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'ZP',@voucher_no,0,@oper_id,@deal_man,@oper_date,");
                strSql.Append("@approve_flag,@order_flag,@m_memo,0,0,0,'',@discount,@total_amount,@startpick_flag,@create_branch)");
                sqlParams = new[]{
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                        new SqlParameter("@deal_man",SqlDbType.VarChar,4),
                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@order_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                        new SqlParameter("@discount",SqlDbType.Decimal,8),
                        new SqlParameter("@total_amount",SqlDbType.Decimal,8),
                        new SqlParameter("@startpick_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@create_branch",SqlDbType.VarChar,6)};
                sqlParams[0].Value = item.master.sheet_no;
                sqlParams[1].Value = branchNo;
                sqlParams[2].Value = dBranchNo;
                sqlParams[3].Value = item.master.voucher_no;
                sqlParams[4].Value = item.master.oper_id;
                sqlParams[5].Value = item.master.deal_man;
                sqlParams[6].Value = item.master.oper_date;
                sqlParams[7].Value = "0";
                // The order_status column is fed through @order_flag, which holds
                // master.order_status.
                sqlParams[8].Value = item.master.order_status;
                sqlParams[9].Value = item.master.other1;
                sqlParams[10].Value = item.master.discount;
                sqlParams[11].Value = item.master.total_amount;
                // startpick_flag is stored as "0", and create_branch is the full branch_no, not
                // trimmed.
                sqlParams[12].Value = "0";
                sqlParams[13].Value = branchNo;
                listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + sqlParams[0].Value + ",branch_no " + sqlParams[1].Value + " ；SQL语句：" + strSql.ToString());

                #endregion
                #region 明细表数据
                foreach (ic_t_dist_inout_detail dstail in item.detail)
                {
                    // Looked up by item_no. On this path the goods record must have item_subno
                    // set, rather than item_no as in BnAdd.
                    info = new BizGoods().GetInfo(dstail.item_no);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "直配单单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + dstail.item_no + " 不存在!";
                        return result;
                    }
                    // Sums sub_amount; the total is compared with master.total_amount, not with a
                    // sheet_amt.
                    amtDetail += UtilityHandler.ToDecimalEx(dstail.sub_amount);

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,order_freeqty,real_qty,in_price,sub_amount,tax,");
                    strSql.Append("other1,discount,cost_price,num1,num2,num3,voucher_no,chest_no,voucher_sheet_sort,out_price,real_nprice,sub_namt,color_no,cm_no,valid_date,birth_date)");
                    strSql.Append("values(");
                    // real_qty, tax, cost_price and num1 to num3 are literal zeros in the SQL
                    // text, so they are not bound from the upload.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@unit_factor,@inout_qty,@order_freeqty,0,@in_price,@sub_amt,0,");
                    strSql.Append("@m_memo,@discount,0,0,0,0,@voucher_no,@chest_no,@voucher_sheet_sort,@out_price,@real_nprice,@sub_namt,@color_no,@cm_no,@valid_date,@birth_date)");
                    sqlParams = new[]{
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                            new SqlParameter("@sheet_sort",SqlDbType.Int,11),
                            new SqlParameter("@item_id",SqlDbType.VarChar,13), 
                            new SqlParameter("@input_bar",SqlDbType.VarChar,30), 
                            new SqlParameter("@unit_no",SqlDbType.VarChar,30), 
                            new SqlParameter("@unit_factor",SqlDbType.Decimal,14), 
                            new SqlParameter("@inout_qty",SqlDbType.Decimal,14), 
                            new SqlParameter("@order_freeqty",SqlDbType.Decimal,14), 
                            new SqlParameter("@in_price",SqlDbType.Decimal,14), 
                            new SqlParameter("@sub_amt",SqlDbType.Decimal,14), 
                            new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,60),
                            new SqlParameter("@chest_no",SqlDbType.VarChar,60),
                            new SqlParameter("@voucher_sheet_sort",SqlDbType.Int,11),
                            new SqlParameter("@out_price",SqlDbType.Decimal,14),
                            new SqlParameter("@real_nprice",SqlDbType.Decimal,24),
                            new SqlParameter("@sub_namt",SqlDbType.Decimal,24),
                            new SqlParameter("@color_no",SqlDbType.VarChar,6),
                            new SqlParameter("@cm_no",SqlDbType.VarChar,6),
                            new SqlParameter("@valid_date",SqlDbType.DateTime),
                            new SqlParameter("@birth_date",SqlDbType.DateTime)};
                    sqlParams[0].Value = dstail.sheet_no;
                    sqlParams[1].Value = dstail.sheet_sort;
                    sqlParams[2].Value = info.item_no;
                    sqlParams[3].Value = info.barcode;
                    sqlParams[4].Value = dstail.unit_no;
                    sqlParams[5].Value = dstail.unit_factor;
                    sqlParams[6].Value = dstail.inout_qty;
                    sqlParams[7].Value = dstail.order_freeqty;
                    sqlParams[8].Value = dstail.in_price;
                    sqlParams[9].Value = dstail.sub_amount;
                    sqlParams[10].Value = dstail.other1;
                    sqlParams[11].Value = dstail.discount;
                    sqlParams[12].Value = dstail.voucher_no;
                    sqlParams[13].Value = dstail.chest_no;
                    sqlParams[14].Value = dstail.voucher_sheet_sort;
                    // out_price fills both out_price and real_nprice, and sub_amount also fills
                    // sub_namt, so the net columns mirror the gross ones.
                    sqlParams[15].Value = dstail.out_price;
                    sqlParams[16].Value = dstail.out_price;
                    sqlParams[17].Value = dstail.sub_amount;
                    sqlParams[18].Value = dstail.color_no;
                    sqlParams[19].Value = dstail.cm_no;
                    sqlParams[20].Value = dstail.valid_date;
                    sqlParams[21].Value = dstail.birth_date;
                    listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    MILELOR.Utility.Log.WriteDebug(this.GetType(), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + sqlParams[0].Value + ",sheet_sort " + sqlParams[1].Value + ",item_id " + sqlParams[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
                #region 判断金额是否相等
                // Exact decimal comparison with master.total_amount. Any difference rejects the
                // whole batch before anything is written.
                if (amtDetail != item.master.total_amount)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + amtDetail + "," + item.master.total_amount;
                    return result;
                }
                #endregion

            }
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listStr)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                Result rule;
                foreach (icUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // Asks BizRule for a check record using the first two characters of
                        // sheet_no and the full number; for a number beginning "AB" the first
                        // argument is "AB". A sheet_no shorter than two characters throws here,
                        // after the batch is already stored.
                        rule = new BizRule().GetCheckRecord(item.master.sheet_no.Substring(0, 2), item.master.sheet_no);
                        // Only key "0" allows approval. Any other key copies rule.errMsg into
                        // approveErr and skips this sheet.
                        if (rule.key == "0")
                        {
                            SaveReturnResult returnMode = new SaveReturnResult();
                            // Same route choice as BnAdd: ApproveIc when no pr_sheet_appr_pb
                            // object exists, CheckOrderByAll otherwise.
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                             {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                 returnMode = this.ApproveIc(item.master.branch_no, item.master.sheet_no, item.master.oper_id, item.master.cm_branch);
                                if (!returnMode.boolReturn)
                                {
                                    result.approveErr = returnMode.errmessage;
                                }
                             }
                             else
                             {
                                 Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                 // The sheet type is "ZP", matching the trans_no written into the
                                 // master row.
                                 returnMode = qtup.CheckOrderByAll("ZP", item.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", item.master.oper_id, item.master.cm_branch,item.master.computer_name, "直配单", item.master.appr_text);
                                 if (!returnMode.boolReturn)
                                 {
                                     result.approveErr = returnMode.errmessage;
                                     // Returns with bResult true: this sheet and all later ones
                                     // are saved, and the later ones are left unapproved.
                                     return result;
                                 }
                             }
                            // The picture is uploaded only inside the rule.key "0" branch, using
                            // message and message2 from the approval result.
                            if (item.signature != null && !string.IsNullOrWhiteSpace(item.signature.picture))
                            {

                                Result picRes = new BizPosOrderInfo().UpPic(item.signature, returnMode.message, returnMode.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            result.approveErr = rule.errMsg;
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
        /// 审核直配单
        /// </summary>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheetNo">单据号码</param>
        /// <param name="operId">操作人</param>
        /// <param name="cmBranch">创建机构</param>
        /// <returns></returns>
        public SaveReturnResult ApproveIc(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // Starts as a failure so that each check below can simply return.
            SaveReturnResult result = new SaveReturnResult();

            result.boolReturn = false;
            result.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核直配单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {

                #region 验证
                // The first count only tests that the master exists.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // The two tables are joined on sheet_no. A positive count needs this sheet's
                // master row to have a null or '0' flag and at least one detail row for
                // this sheet.
                if (DbHelperSQL.GetCount(" ic_t_dist_inout_master a,ic_t_dist_inout_detail b ", string.Format(" isnull(a.approve_flag,'0')='0' AND a.sheet_no = b.sheet_no AND b.sheet_no ='{0}' ", SqlText(sheetNo))) <= 0)
                {
                    // A zero count also occurs for an unapproved sheet that has no detail rows, so
                    // both cases report the already-approved message.
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                #endregion
                // Approval is delegated to CheckAllOrder with sheet type "ZP"; branchNo appears
                // only in the log.
                result = qtup.CheckAllOrder("ZP", sheetNo, "ic_t_dist_inout_master", cmBranch, operId, "直配单", null);

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }


        #endregion

        #region 配送入库单

        /// <summary>
        /// 配送入库单
        /// </summary>
        /// <param name="models">配送入库单集合</param>
        /// <returns></returns>
        public override Result MiAdd(List<miUpdata> models)
        {
            #region 参数
            // Stores sheets with trans_no 'MI' in ic_t_dist_inout_master and
            // ic_t_dist_inout_detail. The flow matches IcAdd, but the amount is checked against
            // sheet_amt and create_branch comes from d_branch_no.
            Result result = new Result();
            StringBuilder strSql = null;
            SqlParameter[] sqlParams = null;
            result.bResult = false;
            List<CommandInfo> listStr = new List<CommandInfo>();
            //主表
            string branchNo, dBranchNo;

            decimal amtDetail;  //明细总金额
            bi_t_item_infoResult info;
            #endregion
            foreach (miUpdata item in models)
            {
                #region 主表数据
                if (item.master == null || item.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The sheet number is checked against ic_t_dist_inout_master.
                result = qtup.ChkIsSheetNo (null,item.master.sheet_no, "ic_t_dist_inout_master", item.master.oper_date.HasValue? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"):"");
                if (result.bResult == false)
                {
                    return result;
                }
                result.bResult = false;
                amtDetail = 0;
                branchNo = item.master.branch_no;
                dBranchNo = item.master.d_branch_no;

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,total_amount,oper_id,deal_man,oper_date,approve_man,approve_date,[valid_date],approve_flag,order_status,other1,other3,discount,create_branch,local_date)");
                strSql.Append("values(");
                // Fixed in the SQL text are trans_no 'MI', approve_man '0', order_status '0' and a
                // constant other3 text. The valid_date column is fed from @pay_date.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'MI',@mo_sheet,@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@pay_date,@approve_flag,'0',@m_memo,'安卓前台',@discount,@create_branch,@local_date)");
                sqlParams = new[]{
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,18),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@mo_sheet",SqlDbType.VarChar,18),
                        new SqlParameter("@sheet_amt",SqlDbType.Decimal,14),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                        new SqlParameter("@deal_man",SqlDbType.VarChar,4),
                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@approve_date",SqlDbType.DateTime),
                        new SqlParameter("@pay_date",SqlDbType.DateTime),
                        new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                        new SqlParameter("@discount",SqlDbType.Decimal,8),
                        new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                        new SqlParameter("@local_date",SqlDbType.DateTime)};
                sqlParams[0].Value = item.master.sheet_no;
                sqlParams[1].Value = branchNo;
                sqlParams[2].Value = dBranchNo;
                // voucher_no on the master takes the uploaded mo_sheet.
                sqlParams[3].Value = item.master.mo_sheet;
                sqlParams[4].Value = item.master.sheet_amt;
                sqlParams[5].Value = item.master.oper_id;
                sqlParams[6].Value = item.master.deal_man;
                sqlParams[7].Value = item.master.oper_date;
                // approve_date is the current time at upload, as in BnAdd.
                sqlParams[8].Value = MILELOR.Utility.DateTimeEx.GetNowLongDate;
                sqlParams[9].Value = item.master.pay_date;
                sqlParams[10].Value = "0";
                sqlParams[11].Value = item.master.m_memo;
                // Discount comes from the first detail line, so an empty detail list throws here.
                sqlParams[12].Value = item.detail[0].zk_rate;
                // create_branch is d_branch_no without its last two characters, not branch_no as
                // in BnAdd and MoAdd. For example, "000201" becomes "0002".
                sqlParams[13].Value = dBranchNo.Substring(0, dBranchNo.Length - 2);
                // local_date repeats oper_date.
                sqlParams[14].Value = item.master.oper_date;
                listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + sqlParams[0].Value + ",branch_no " + sqlParams[1].Value + " ；SQL语句：" + strSql.ToString());

                #endregion
                #region 明细表数据
                foreach (mi_detail dstail in item.detail)
                {
                    // Items are looked up by item_id and must have item_no.
                    info = new BizGoods().GetInfo(dstail.item_id);
                    if (info == null || info.item_no == null)
                    {
                        result.errMsg = "配送入库单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + dstail.item_id + " 不存在!";
                        return result;
                    }
                    amtDetail += UtilityHandler.ToDecimalEx(dstail.sub_amt);

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,real_qty,in_price,out_price,sub_amount,valid_date,other1,");
                    strSql.Append("voucher_no,voucher_sheet_sort,approve_date,discount,tax_amt,sub_namt,real_nprice,num3,color_no,cm_no)");
                    strSql.Append("values(");
                    // Mapping: max_pack goes to unit_factor, sub_qty to inout_qty, org_prc to
                    // in_price, real_prc to both out_price and real_nprice, and sub_amt to
                    // sub_amount and sub_namt. The @mo_qty parameter feeds real_qty with 0, while
                    // the detail's mo_qty goes to num3. tax_amt is a literal 0.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@mo_qty,@org_prc,@real_prc,@sub_amt,@valid_date,@m_memo,");
                    strSql.Append("@voucher_no,@voucher_sort,@approve_date,@discount,0,@sub_amt,@real_prc,@num3,@color_no,@cm_no)");
                    sqlParams = new[]{
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                            new SqlParameter("@sheet_sort",SqlDbType.Int,11),
                            new SqlParameter("@item_id",SqlDbType.VarChar,13),
                            new SqlParameter("@input_bar",SqlDbType.VarChar,26),
                            new SqlParameter("@unit_no",SqlDbType.VarChar,30), 
                            new SqlParameter("@curr_pack",SqlDbType.Decimal,14), 
                            new SqlParameter("@sub_qty",SqlDbType.Decimal,14), 
                            new SqlParameter("@mo_qty",SqlDbType.Decimal,14),                              
                            new SqlParameter("@org_prc",SqlDbType.Decimal,14), 
                            new SqlParameter("@real_prc",SqlDbType.Decimal,14),
                            new SqlParameter("@sub_amt",SqlDbType.Decimal,14),
                            new SqlParameter("@valid_date",SqlDbType.DateTime), 
                            new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,20),
                            new SqlParameter("@voucher_sort",SqlDbType.Int,11),
                            new SqlParameter("@approve_date",SqlDbType.DateTime),
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@num3",SqlDbType.Decimal,14),
                            new SqlParameter("@color_no",SqlDbType.VarChar,6),
                            new SqlParameter("@cm_no",SqlDbType.VarChar,6)
                        };
                    sqlParams[0].Value = dstail.sheet_no;
                    sqlParams[1].Value = dstail.sheet_sort;
                    sqlParams[2].Value = info.item_no;
                    sqlParams[3].Value = info.barcode;
                    sqlParams[4].Value = dstail.unit_no;
                    sqlParams[5].Value = dstail.max_pack;
                    sqlParams[6].Value = dstail.sub_qty;
                    sqlParams[7].Value = 0;
                    sqlParams[8].Value = dstail.org_prc;
                    sqlParams[9].Value = dstail.real_prc;
                    sqlParams[10].Value = dstail.sub_amt;
                    sqlParams[11].Value = dstail.valid_date;
                    sqlParams[12].Value = dstail.m_memo;
                    sqlParams[13].Value = dstail.voucher_no;
                    sqlParams[14].Value = dstail.voucher_sort;
                    // Detail approve_date is the master's oper_date.
                    sqlParams[15].Value = item.master.oper_date;
                    sqlParams[16].Value = dstail.zk_rate;
                    sqlParams[17].Value = dstail.mo_qty;
                    sqlParams[18].Value = dstail.color_no;
                    sqlParams[19].Value = dstail.cm_no;

                    listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    MILELOR.Utility.Log.WriteDebug(this.GetType(), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + sqlParams[0].Value + ",sheet_sort " + sqlParams[1].Value + ",item_id " + sqlParams[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
                #region 判断金额是否相等
                // Exact comparison of the detail total with sheet_amt.
                if (amtDetail != item.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + amtDetail + "," + item.master.sheet_amt;
                    return result;
                }
                #endregion

            }
            // Approval is attempted only after this call reports a positive count.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listStr)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                Result rule;
                foreach (miUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        
                        // The same BizRule gate as IcAdd, keyed by the first two characters of
                        // sheet_no.
                        rule = new BizRule().GetCheckRecord(item.master.sheet_no.Substring(0, 2), item.master.sheet_no);
                        if (rule.key == "0")
                        {
                            SaveReturnResult returnMode = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                             {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                 // ApproveMi route; a failure overwrites approveErr and the loop
                                 // continues.
                                 returnMode = this.ApproveMi(item.master.branch_no, item.master.sheet_no, item.master.oper_id, item.master.cm_branch);
                                if (!returnMode.boolReturn)
                                {
                                    result.approveErr = returnMode.errmessage;
                                }
                             }
                             else
                             {
                                 Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                 // Sheet type "MI". A failure returns immediately with the batch
                                 // still saved.
                                 returnMode = qtup.CheckOrderByAll("MI", item.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", item.master.oper_id, item.master.cm_branch,item.master.computer_name, "配送入库单", item.master.appr_text);
                                 if (!returnMode.boolReturn)
                                 {
                                     result.approveErr = returnMode.errmessage;
                                     return result;
                                 }
                             }
                            if (item.signature != null && !string.IsNullOrWhiteSpace(item.signature.picture))
                            {

                                Result picRes = new BizPosOrderInfo().UpPic(item.signature, returnMode.message, returnMode.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        { 
                            result.approveErr=  rule.errMsg;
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
        /// 审核配送入库单
        /// </summary>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheetNo">单据号码</param>
        /// <param name="operId">操作人</param>
        /// <param name="cmBranch">创建机构</param>
        /// <returns></returns>
        public SaveReturnResult ApproveMi(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            SaveReturnResult result = new SaveReturnResult();

            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("配送入库审核 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                #region 数据验证
                // Only existence and approval state are checked. Unlike ApproveBn, ApproveFH and
                // ApproveIc, detail rows are not counted before CheckAllOrder runs.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                #endregion
                // Approval is done by CheckAllOrder with sheet type "MI"; its result replaces the
                // default failure.
                result = qtup.CheckAllOrder("MI", sheetNo, "ic_t_dist_inout_master", cmBranch, operId, "配送入库单", null);

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }

        #endregion

        #region 配送出库单

        /// <summary>
        /// 配送出库单
        /// </summary>
        /// <param name="models">配送出库单集合</param>
        /// <returns></returns>
        public override Result MoAdd(List<moUpdata> models)
        {
            #region 参数
            // Stores sheets with trans_no 'MO' in ic_t_dist_inout_master and
            // ic_t_dist_inout_detail. voucher_no is the uploaded bn_sheet and order_status is the
            // second character of mi_flag.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] sqlParams = null;
            List<CommandInfo> listStr = new List<CommandInfo>();
            //主表
            string branchNo, dBranchNo;

            decimal amtDetail;  //明细总金额
            bi_t_item_infoResult info;
            #endregion
            foreach (moUpdata item in models)
            {
                #region 主表数据
                if (item.master == null || item.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The sheet number is checked against the same ic_t_dist_inout_master table as
                // IcAdd and MiAdd.
                result = qtup.ChkIsSheetNo (null,item.master.sheet_no, "ic_t_dist_inout_master", item.master.oper_date.HasValue? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"):"");
                if (result.bResult == false)
                {
                    return result;
                }
                result.bResult = false;
                amtDetail = 0;
                branchNo = item.master.branch_no;
                dBranchNo = item.master.d_branch_no;

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,order_status,total_amount,oper_id,deal_man,oper_date,approve_man,approve_date,valid_date,approve_flag,other1,other3,discount,create_branch,startpick_flag,local_date)");
                strSql.Append("values(");
                // Fixed in the SQL text are trans_no 'MO', approve_man '0', a constant other3 text
                // and startpick_flag '0'. order_status is bound through @mi_flag.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'MO',@bn_sheet,@mi_flag,@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@pay_date,@approve_flag,@m_memo,'商业安卓前台',@discount,@create_branch,'0',@local_date)");
                sqlParams = new[]{
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@bn_sheet",SqlDbType.VarChar,20),
                        new SqlParameter("@mi_flag",SqlDbType.VarChar,2),
                        new SqlParameter("@sheet_amt",SqlDbType.Decimal,24),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                        new SqlParameter("@deal_man",SqlDbType.VarChar,4),
                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@approve_date",SqlDbType.DateTime),
                        new SqlParameter("@pay_date",SqlDbType.DateTime),
                        new SqlParameter("@approve_flag",SqlDbType.VarChar,2),
                        new SqlParameter("@m_memo",SqlDbType.VarChar,200),
                        new SqlParameter("@discount",SqlDbType.Decimal,8),
                        new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                        new SqlParameter("@local_date",SqlDbType.DateTime)};
                sqlParams[0].Value = item.master.sheet_no;
                sqlParams[1].Value = branchNo;
                sqlParams[2].Value = dBranchNo;
                sqlParams[3].Value = item.master.bn_sheet;
                // Keeps only the second character of mi_flag, so "ab" is stored as "b". mi_flag
                // must hold at least two characters, or Substring throws.
                sqlParams[4].Value = item.master.mi_flag.Substring(1, 1);
                sqlParams[5].Value = item.master.sheet_amt;
                sqlParams[6].Value = item.master.oper_id;
                sqlParams[7].Value = item.master.deal_man;
                sqlParams[8].Value = item.master.oper_date;
                // approve_date is the current time at upload.
                sqlParams[9].Value = MILELOR.Utility.DateTimeEx.GetNowLongDate;
                // valid_date is the uploaded pay_date.
                sqlParams[10].Value = item.master.pay_date;
                sqlParams[11].Value = "0";
                sqlParams[12].Value = item.master.m_memo;
                // Discount again comes from the first detail's zk_rate, so an empty detail list
                // throws.
                sqlParams[13].Value = item.detail[0].zk_rate;
                // create_branch trims two characters from branch_no, as in BnAdd.
                sqlParams[14].Value = branchNo.Substring(0, branchNo.Length - 2);
                sqlParams[15].Value = item.master.oper_date;
                listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + sqlParams[0].Value + ",branch_no " + sqlParams[1].Value + " ；SQL语句：" + strSql.ToString());

                #endregion
                #region 明细表数据
                foreach (mo_detail dstail in item.detail)
                {
                    // Items are looked up by item_id and must have item_no.
                    info = new BizGoods().GetInfo(dstail.item_id);
                    if (info == null || info.item_no == null)
                    {
                        result.errMsg = "配送入库单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + dstail.item_id + " 不存在!";
                        return result;
                    }
                    amtDetail += UtilityHandler.ToDecimalEx(dstail.sub_amt);

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,");
                    strSql.Append("real_qty,order_freeqty,voucher_no,voucher_sheet_sort,approve_date,tax_amt,sub_namt,real_nprice,discount,color_no,cm_no)");
                    strSql.Append("values(");
                    // real_qty and tax_amt are literal zeros. The detail's mi_qty fills
                    // order_freeqty, org_prc fills in_price, and real_prc fills both out_price and
                    // real_nprice.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@org_prc,@real_prc,@sub_amt,@valid_date,@m_memo,");
                    strSql.Append("0,@mi_qty,@voucher_no,@voucher_sort,@approve_date,0,@sub_amt,@real_prc,@discount,@color_no,@cm_no)");
                    sqlParams = new[]{
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                            new SqlParameter("@sheet_sort",SqlDbType.Int,11),
                            new SqlParameter("@item_id",SqlDbType.VarChar,13),
                            new SqlParameter("@input_bar",SqlDbType.VarChar,25),
                            new SqlParameter("@unit_no",SqlDbType.VarChar,10), 
                            new SqlParameter("@curr_pack",SqlDbType.Decimal,14), 
                            new SqlParameter("@sub_qty",SqlDbType.Decimal,14), 
                            new SqlParameter("@org_prc",SqlDbType.Decimal,14), 
                            new SqlParameter("@real_prc",SqlDbType.Decimal,14),
                            new SqlParameter("@sub_amt",SqlDbType.Decimal,14),
                            new SqlParameter("@valid_date",SqlDbType.DateTime), 
                            new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                            new SqlParameter("@mi_qty",SqlDbType.Decimal,14),
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,20),
                            new SqlParameter("@voucher_sort",SqlDbType.Int,11),
                            new SqlParameter("@approve_date",SqlDbType.DateTime),
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@color_no",SqlDbType.VarChar,6),
                            new SqlParameter("@cm_no",SqlDbType.VarChar,6)
                        };
                    sqlParams[0].Value = dstail.sheet_no;
                    sqlParams[1].Value = dstail.sheet_sort;
                    sqlParams[2].Value = info.item_no;
                    sqlParams[3].Value = info.barcode;
                    sqlParams[4].Value = dstail.unit_no;
                    sqlParams[5].Value = dstail.max_pack;
                    sqlParams[6].Value = dstail.sub_qty;
                    sqlParams[7].Value = dstail.org_prc;
                    sqlParams[8].Value = dstail.real_prc;
                    sqlParams[9].Value = dstail.sub_amt;
                    sqlParams[10].Value = dstail.valid_date;
                    sqlParams[11].Value = dstail.m_memo;
                    sqlParams[12].Value = dstail.mi_qty;
                    sqlParams[13].Value = dstail.voucher_no;
                    sqlParams[14].Value = dstail.voucher_sort;
                    sqlParams[15].Value = item.master.oper_date;
                    sqlParams[16].Value = dstail.zk_rate;
                    sqlParams[17].Value = dstail.color_no;
                    sqlParams[18].Value = dstail.cm_no;

                    listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    MILELOR.Utility.Log.WriteDebug(this.GetType(), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + sqlParams[0].Value + ",sheet_sort " + sqlParams[1].Value + ",item_id " + sqlParams[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
                #region 判断金额是否相等
                // Exact comparison of the detail total with sheet_amt.
                if (amtDetail != item.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + amtDetail + "," + item.master.sheet_amt;
                    return result;
                }
                #endregion

            }
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listStr)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                Result rule;
                foreach (moUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // Same BizRule gate as IcAdd; a sheet_no shorter than two characters
                        // throws here.
                        rule = new BizRule().GetCheckRecord(item.master.sheet_no.Substring(0, 2), item.master.sheet_no);
                        if (rule.key == "0")
                        {
                            SaveReturnResult returnMode = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                             {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                 // ApproveMo route; a failure overwrites approveErr and the loop
                                 // continues.
                                 returnMode = this.ApproveMo(item.master.branch_no, item.master.sheet_no, item.master.oper_id, item.master.cm_branch);
                                if (!returnMode.boolReturn)
                                {
                                    result.approveErr = returnMode.errmessage;
                                }
                             }
                             else
                             {
                                 Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                 // Sheet type "MO". A failure returns immediately, leaving later
                                 // sheets saved but unapproved.
                                 returnMode = qtup.CheckOrderByAll("MO", item.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", item.master.oper_id, item.master.cm_branch,item.master.computer_name, "配送出库单", item.master.appr_text);
                                 if (!returnMode.boolReturn)
                                 {
                                     result.approveErr = returnMode.errmessage;
                                     return result;
                                 }
                             }
                            if (item.signature != null && !string.IsNullOrWhiteSpace(item.signature.picture))
                            {

                                Result picRes = new BizPosOrderInfo().UpPic(item.signature, returnMode.message, returnMode.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            result.approveErr = rule.errMsg;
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
        /// 审核配送出库单
        /// </summary>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheetNo">单据号码</param>
        /// <param name="operId">操作人</param>
        /// <param name="cmBranch">创建机构</param>
        /// <returns></returns>
        public SaveReturnResult ApproveMo(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            SaveReturnResult result = new SaveReturnResult();

            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核配送出库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                #region 数据验证
                // Existence check for the master row.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                // Only a stored '1' counts as approved; detail rows are not checked.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                #endregion

                // Approval is done by CheckAllOrder with sheet type "MO".
                result = qtup.CheckAllOrder("MO", sheetNo, "ic_t_dist_inout_master", cmBranch, operId, "配送出库单", null);

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }

        #endregion


        #region 条码标签打印申请
        /// <summary>
        /// 条码标签打印申请
        /// </summary>
        /// <param name="models">条码标签打印申请集合</param>
        /// <returns></returns>
        public override Result TmAdd(List<tmHXUpdata> models)
        {
            #region 参数
            // Stores sheets in ic_t_barcode_print_master and ic_t_branch_print_detail. It rejects
            // an empty list up front, sums no amounts, and always approves through ApproveTm.
            Result result = new Result();
            StringBuilder strSql = null;
            SqlParameter[] sqlParams = null;
            result.bResult = false;
            List<CommandInfo> listStr = new List<CommandInfo>();
            #endregion
            // The only Add method that rejects a null or empty models list before doing anything
            // else.
            if (models == null || models.Count <= 0)
            {
                result.errMsg = "条码标签打印申请上传数据为0";
                return result;
            }
            foreach (tmHXUpdata item in models)
            {
                #region 主表数据
                if (item.master == null || item.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The sheet number is checked against ic_t_barcode_print_master.
                result = qtup.ChkIsSheetNo (null,item.master.sheet_no, "ic_t_barcode_print_master", item.master.oper_date.HasValue? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"):"");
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
                // num1 to num3 are literal zeros. create_branch is taken as uploaded, with no
                // trimming.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,@print_price,@total_amount,@oper_id,@oper_date,");
                strSql.Append("@deal_man,@other1,0,0,0,@create_branch )");
                sqlParams = new[]{
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,18),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@print_price",SqlDbType.Decimal,14),
                        new SqlParameter("@total_amount",SqlDbType.Decimal,14),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@deal_man",SqlDbType.VarChar,4),
                        new SqlParameter("@other1",SqlDbType.VarChar,60),
                        new SqlParameter("@create_branch",SqlDbType.VarChar,6)};
                sqlParams[0].Value = item.master.sheet_no;
                sqlParams[1].Value = item.master.branch_no;
                sqlParams[2].Value = item.master.d_branch_no;
                // print_price and total_amount are stored as uploaded; no total is recomputed from
                // the detail lines.
                sqlParams[3].Value = item.master.print_price;
                sqlParams[4].Value = item.master.total_amount;
                sqlParams[5].Value = item.master.oper_id;
                sqlParams[6].Value = item.master.oper_date;
                sqlParams[7].Value = item.master.deal_man;
                sqlParams[8].Value = item.master.other1;
                sqlParams[9].Value = item.master.create_branch;
                listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "[ic_t_barcode_print_master表]新增 参数：sheet_no " + sqlParams[0].Value + ",branch_no " + sqlParams[1].Value + " ；SQL语句：" + strSql.ToString());

                #endregion
                #region 明细表数据
                foreach (ic_t_branch_print_detail dstail in item.detail)
                {
                    // The goods lookup only proves that the item exists (item_subno must be set).
                    // The row below stores the uploaded item_no and barcode, not values from the
                    // lookup.
                    bi_t_item_infoResult info = new BizGoods().GetInfo(dstail.item_no);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "条码标签打印申请单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + dstail.item_no + " 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_branch_print_detail(");
                    strSql.Append(" sheet_no, item_no, barcode, print_qty, memo, color_no, cm_no)");
                    strSql.Append("values(");
                    // Detail rows carry no sort number, price or amount; print_qty and memo pass
                    // through.
                    strSql.Append("@sheet_no,@item_no,@barcode,@print_qty,@memo, @color_no, @cm_no)");
                    sqlParams = new[]{
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                            new SqlParameter("@item_no",SqlDbType.VarChar,13),
                            new SqlParameter("@barcode",SqlDbType.VarChar,25),
                            new SqlParameter("@print_qty",SqlDbType.Decimal,14),
                            new SqlParameter("@memo",SqlDbType.VarChar,60),
                            new SqlParameter("@color_no",SqlDbType.VarChar,6),
                            new SqlParameter("@cm_no",SqlDbType.VarChar,6)
                        };
                    sqlParams[0].Value = dstail.sheet_no;
                    sqlParams[1].Value = dstail.item_no;
                    sqlParams[2].Value = dstail.barcode;
                    sqlParams[3].Value = dstail.print_qty;
                    sqlParams[4].Value = dstail.memo;
                    sqlParams[5].Value = dstail.color_no;
                    sqlParams[6].Value = dstail.cm_no;

                    listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    MILELOR.Utility.Log.WriteDebug(this.GetType(), "[ic_t_branch_print_detail表]新增 参数：sheet_no " + sqlParams[0].Value + ",item_no " + sqlParams[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

            }
            // Approval is attempted only after this call reports a positive count.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listStr)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (tmHXUpdata upmaster in models)
                {
                    // Reads is_approve through a cast to upPosData; only "1" leads to ApproveTm.
                    if (((upPosData)upmaster).is_approve == "1")
                    {
                        // Always ApproveTm, passing the master's create_branch, with no BizRule or
                        // sysobjects check. A failure overwrites approveErr and the loop
                        // continues.
                        SaveReturnResult returnMode = this.ApproveTm(upmaster.master.branch_no, upmaster.master.sheet_no, upmaster.master.oper_id, upmaster.master.create_branch);

                        if (!returnMode.boolReturn)
                        {
                            result.approveErr = returnMode.errmessage;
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
        /// 审核条码标签打印申请
        /// </summary>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheetNo">单据号码</param>
        /// <param name="operId">操作人</param>
        /// <param name="createBranch">创建机构</param>
        /// <returns></returns>
        public SaveReturnResult ApproveTm(string branchNo, string sheetNo, string operId, string createBranch)
        {
            SaveReturnResult result = new SaveReturnResult();

            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("配送入库审核 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                #region 数据验证
                // Existence check against ic_t_barcode_print_master.
                if (DbHelperSQL.GetCount("ic_t_barcode_print_master", string.Format("sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                // Only a stored '1' counts as already approved; detail rows are not counted.
                if (DbHelperSQL.GetCount("ic_t_barcode_print_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                #endregion

                // Approval is done by CheckAllOrder with sheet type "TM", using createBranch as
                // the branch argument.
                result = qtup.CheckAllOrder("TM", sheetNo, "ic_t_barcode_print_master", createBranch, operId, "条码标签打印单", null);

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }
        #endregion

        #region 配送拣货单

        /// <summary>
        /// 配送拣货单
        /// </summary>
        /// <param name="models">配送拣货单集合</param>
        /// <returns></returns>
        public override Result LsAdd(List<lsUpdata> models)
        {
            #region 参数
            // Stores sheets in ls_t_pick_out_master and ls_t_pick_out_detail, plus
            // pm_t_sheet_branch when tobranch_no is set. It sums no amounts, stores approval
            // fields as uploaded and uploads no signature picture.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] sqlParams = null;
            List<CommandInfo> listStr = new List<CommandInfo>();
            //主表
            string branchNo;
            #endregion
            foreach (lsUpdata item in models)
            {
                #region 主表数据
                if (item.master == null || item.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Logged under the BizQianTaiShangChuan type rather than this class.
                MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiShangChuan), "[ls_t_pick_out_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                // Uses a new BizQianTaiShangChuan for this check rather than the shared qtup.
                result = new BizQianTaiShangChuan().ChkIsSheetNo (null,item.master.sheet_no, "ls_t_pick_out_master", item.master.oper_date.HasValue? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"):"");
                if (result.bResult == false)
                {
                    return result;
                }
                result.bResult = false;
                branchNo = item.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO  ls_t_pick_out_master(");
                strSql.Append("sheet_no,pick_type,branch_no,to_sheet,ps_transtype,pick_man,pick2_man,oper_id,oper_date,approve_flag,");
                strSql.Append("approve_man,approve_date,memo,num1,num2,local_change,remote_flag,old_change,create_branch,local_date");
                strSql.Append(")VALUES(");
                strSql.Append("@sheet_no,@pick_type,@branch_no,@to_sheet,@ps_transtype,@pick_man,@pick2_man,@oper_id,@oper_date,");
                // num1, num2, local_change and old_change are literal zeros and remote_flag is '0'
                // in the SQL text.
                strSql.Append("@approve_flag,@approve_man,@approve_date,@memo,0,0,0,'0',0,@create_branch,@local_date)");
                sqlParams = new[]{
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                        new SqlParameter("@pick_type",SqlDbType.VarChar,2),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,15),
                        new SqlParameter("@to_sheet",SqlDbType.VarChar,3000),
                        new SqlParameter("@ps_transtype",SqlDbType.VarChar,30),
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
                sqlParams[0].Value = item.master.sheet_no;
                // pick_type is always "BZ", the same code used later as the approval sheet type.
                sqlParams[1].Value = "BZ";
                sqlParams[2].Value = branchNo;
                sqlParams[3].Value = item.master.to_sheet;
                // ps_transtype is always "MO", whatever was uploaded.
                sqlParams[4].Value = "MO";
                sqlParams[5].Value = item.master.pick_man;
                sqlParams[6].Value = item.master.pick2_man;
                sqlParams[7].Value = item.master.oper_id;
                sqlParams[8].Value = item.master.oper_date;
                // approve_flag, approve_man and approve_date are stored as uploaded, not forced to
                // unapproved. A sheet arriving with flag '1' is later refused by ApproveLs as
                // already approved.
                sqlParams[9].Value = item.master.approve_flag;
                sqlParams[10].Value = item.master.approve_man;
                sqlParams[11].Value = item.master.approve_date;
                sqlParams[12].Value = item.master.memo;
                sqlParams[13].Value = item.master.create_branch;
                // local_date repeats oper_date.
                sqlParams[14].Value = item.master.oper_date;
                listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                // The log labels sheet_no, pick_type and branch_no by their parameter positions.
                MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiShangChuan), "[ls_t_pick_out_master表]新增 参数：softid " + sqlParams[0].Value + ",sheet_no " + sqlParams[1].Value + ",branch_no " + sqlParams[2].Value);

                #endregion
                #region 明细表数据
                foreach (ls_t_pick_out_detail dstail in item.detail)
                {
                    // The goods record must have item_subno; item_no and barcode below are then
                    // taken from it.
                    bi_t_item_infoResult info = new BizGoods().GetInfo(dstail.item_no);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "配送拣货单单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + dstail.item_no + " 不存在!";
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
                    // The detail sheet_no parameter is declared with size 14, against 20 for the
                    // master.
                    sqlParams = new[]{
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                            new SqlParameter("@item_no",SqlDbType.VarChar,13), 
                            new SqlParameter("@unit_no",SqlDbType.VarChar,10), 
                            new SqlParameter("@unit_factor",SqlDbType.Decimal,14), 
                            new SqlParameter("@old_qty",SqlDbType.Decimal,24), 
                            new SqlParameter("@real_qty",SqlDbType.Decimal,24), 
                            new SqlParameter("@barcode",SqlDbType.VarChar,30),
                            new SqlParameter("@sheet_sort",SqlDbType.Int),
                            new SqlParameter("@voucher_type",SqlDbType.VarChar,30), 
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,20),
                            new SqlParameter("@voucher_sheet_sort",SqlDbType.Int), 
                            new SqlParameter("@tobranch_no",SqlDbType.VarChar,15),
                            new SqlParameter("@color_no",SqlDbType.VarChar,6), 
                            new SqlParameter("@cm_no",SqlDbType.VarChar,6),
                            new SqlParameter("@batch_no",SqlDbType.VarChar,30),
                            new SqlParameter("@chest_no",SqlDbType.VarChar,20),
                            new SqlParameter("@valid_date",SqlDbType.DateTime), 
                            new SqlParameter("@factory_date",SqlDbType.DateTime)};
                    sqlParams[0].Value = dstail.sheet_no;
                    sqlParams[1].Value = info.item_no;
                    sqlParams[2].Value = dstail.unit_no;
                    sqlParams[3].Value = dstail.unit_factor;
                    sqlParams[4].Value = dstail.old_qty;
                    sqlParams[5].Value = dstail.real_qty;
                    sqlParams[6].Value = info.barcode;
                    sqlParams[7].Value = dstail.sheet_sort;
                    sqlParams[8].Value = dstail.voucher_type;
                    sqlParams[9].Value = dstail.voucher_no;
                    // The upload's voucher_sort goes into the voucher_sheet_sort column.
                    sqlParams[10].Value = dstail.voucher_sort;
                    sqlParams[11].Value = dstail.tobranch_no;
                    sqlParams[12].Value = dstail.color_no;
                    sqlParams[13].Value = dstail.cm_no;
                    sqlParams[14].Value = dstail.batch_no;
                    sqlParams[15].Value = dstail.chest_no;
                    sqlParams[16].Value = dstail.valid_date;
                    sqlParams[17].Value = dstail.factory_date;
                    listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiShangChuan), "[ls_t_pick_out_detail表]新增 参数：sheet_no " + sqlParams[0].Value + ",item_id " + sqlParams[1].Value);
                }
                #endregion
                #region 插入tobranch_no到多门店单据机构表
                // Adds one pm_t_sheet_branch row linking the sheet to tobranch_no when that field
                // is not blank. It is queued with the sheet's other commands and runs in the same
                // batch call.
                if (!string.IsNullOrWhiteSpace(item.master.tobranch_no))
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO  pm_t_sheet_branch(sheet_no,branch_no)VALUES(@sheet_no,@branch_no)");
                    sqlParams = new[]{
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                            new SqlParameter("@branch_no",SqlDbType.VarChar,10)
                        };
                    sqlParams[0].Value = item.master.sheet_no;
                    sqlParams[1].Value = item.master.tobranch_no;
                    listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pm_t_sheet_branch表]新增 参数：sheet_no： " + sqlParams[0].Value + ",tobranch_no " + sqlParams[1].Value);
                }
                #endregion

            }
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listStr)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                Result rule;
                foreach (lsUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // Same BizRule gate as IcAdd, keyed by the first two characters of
                        // sheet_no.
                        rule = new BizRule().GetCheckRecord(item.master.sheet_no.Substring(0, 2), item.master.sheet_no);
                        if (rule.key == "0")
                        {
                            SaveReturnResult returnMode = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                             {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                 // ApproveLs receives create_branch as its branch argument and
                                 // passes it on to CheckAllOrder.
                                 returnMode = this.ApproveLs(item.master.create_branch , item.master.sheet_no, item.master.oper_id);
                                if (!returnMode.boolReturn)
                                 {
                                    result.approveErr = returnMode.errmessage;
                                 }
                             }
                             else
                             {
                                 Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                 // Sheet type "BZ", with create_branch as the branch. A failure
                                 // returns at once, and no picture is sent on either route.
                                 returnMode = qtup.CheckOrderByAll("BZ", item.master.sheet_no, "ls_t_pick_out_master", "approve_flag", item.master.oper_id, item.master.create_branch,item.master.computer_name, "配送拣货单", item.master.appr_text);
                                 if (!returnMode.boolReturn)
                                 {
                                     result.approveErr = returnMode.errmessage;
                                     return result;
                                 }
                             }
                        }
                        else
                        {
                            result.approveErr = rule.errMsg;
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
        /// 审核配送拣货单
        /// </summary>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheetNo">单据号码</param>
        /// <param name="operId">操作人</param>
        /// <returns></returns>
        public SaveReturnResult ApproveLs(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核配送拣货单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                #region 数据验证
                // Existence check against ls_t_pick_out_master.
                if (DbHelperSQL.GetCount("ls_t_pick_out_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                // Only a stored '1' counts as approved; detail rows are not counted.
                if (DbHelperSQL.GetCount("ls_t_pick_out_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                #endregion
                // Here branchNo is the creating branch handed to CheckAllOrder, not only a log
                // value.
                result = qtup.CheckAllOrder("BZ", sheetNo, "ls_t_pick_out_master", branchNo, operId, "配送拣货单", null);

            }
            catch (Exception ex)
            {
                // Exceptions are logged under the BizQianTaiShangChuan type.
                MILELOR.Utility.Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }

        #endregion

        #region 退仓单

        /// <summary>
        /// 退仓单
        /// </summary>
        /// <param name="models">退仓单集合</param>
        /// <returns></returns>
        public override Result TQAdd(List<icUpdata> models)
        {
            #region 参数
            // Takes the same icUpdata shape as IcAdd but stores trans_no 'TQ'. The tax columns and
            // net amounts come from the upload instead of being mirrored or zeroed.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] sqlParams = null;
            List<CommandInfo> listStr = new List<CommandInfo>();
            //主表
            string branchNo, dBranchNo;

            decimal amtDetail;  //明细总金额
            bi_t_item_infoResult info;
            #endregion
            foreach (icUpdata item in models)
            {
                #region 主表数据
                if (item.master == null || item.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The sheet number is checked against ic_t_dist_inout_master.
                result = qtup.ChkIsSheetNo (null,item.master.sheet_no, "ic_t_dist_inout_master", item.master.oper_date.HasValue? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"):"");
                if (result.bResult == false)
                {
                    return result;
                }
                result.bResult = false;
                amtDetail = 0;
                branchNo = item.master.branch_no;
                dBranchNo = item.master.d_branch_no;

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,oper_id,deal_man,oper_date,approve_flag,");
                strSql.Append("order_status,other1,num1,num2,num3,dhsheet_no,discount,total_amount,create_branch,approve_date,tax_amount");
                strSql.Append(")values(");
                // Fixed in the SQL text are trans_no 'TQ', num1 to num3 as 0 and dhsheet_no as an
                // empty string.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'TQ',@voucher_no,@oper_id,@deal_man,@oper_date,@approve_flag,");
                strSql.Append("@order_status,@other1,0,0,0,'',@discount,@total_amount,@create_branch,@approve_date,@tax_amount)");
                sqlParams = new[]{
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                        new SqlParameter("@deal_man",SqlDbType.VarChar,4),
                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@order_status",SqlDbType.VarChar,1),
                        new SqlParameter("@other1",SqlDbType.VarChar,255),
                        new SqlParameter("@discount",SqlDbType.Decimal,8),
                        new SqlParameter("@total_amount",SqlDbType.Decimal,14),
                        new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                        new SqlParameter("@approve_date",SqlDbType.DateTime),
                        new SqlParameter("@tax_amount",SqlDbType.Decimal,8)
                    };
                sqlParams[0].Value = item.master.sheet_no;
                sqlParams[1].Value = branchNo;
                sqlParams[2].Value = dBranchNo;
                sqlParams[3].Value = item.master.voucher_no;
                sqlParams[4].Value = item.master.oper_id;
                sqlParams[5].Value = item.master.deal_man;
                sqlParams[6].Value = item.master.oper_date;
                // approve_flag is forced to "0" so ApproveTQ's join check can match.
                sqlParams[7].Value = "0";
                sqlParams[8].Value = item.master.order_status;
                sqlParams[9].Value = item.master.other1;
                sqlParams[10].Value = item.master.discount;
                sqlParams[11].Value = item.master.total_amount;
                // create_branch is cm_branch as uploaded.
                sqlParams[12].Value = item.master.cm_branch;
                // approve_date on the master is oper_date, not the current time.
                sqlParams[13].Value = item.master.oper_date;
                sqlParams[14].Value = item.master.tax_amount;
                listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + sqlParams[0].Value + ",branch_no " + sqlParams[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #region 明细表数据
                foreach (ic_t_dist_inout_detail dstail in item.detail)
                {
                    // The goods record must have item_subno; item_no and barcode are then taken
                    // from it.
                    info = new BizGoods().GetInfo(dstail.item_no);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "退仓单单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + dstail.item_no + " 不存在!";
                        return result;
                    }
                    amtDetail += UtilityHandler.ToDecimalEx(dstail.sub_amount);

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,order_freeqty,real_qty,in_price,sub_amount,tax,valid_date,other1,");
                    strSql.Append("discount,cost_price,num1,num2,num3,voucher_no,chest_no,voucher_sheet_sort,out_price,tax_amt ,sub_namt ,real_nprice ,approve_date,color_no,cm_no)");
                    strSql.Append("values(");
                    // valid_date is a literal null, and cost_price and num1 to num3 are literal
                    // zeros. tax, tax_amt, sub_namt and real_nprice are bound from the upload as
                    // they stand.
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@inout_qty,@order_freeqty,@real_qty,@in_price,@sub_amt,@tax,null,");
                    strSql.Append("@other1,@discount,0,0,0,0,@voucher_no,@chest_no,@voucher_sheet_sort,@out_price,@tax_amt , @sub_namt , @real_nprice ,@approve_date,@color_no,@cm_no)");
                    sqlParams = new[]{
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                            new SqlParameter("@sheet_sort",SqlDbType.Int,11),
                            new SqlParameter("@item_no",SqlDbType.VarChar,13),
                            new SqlParameter("@barcode",SqlDbType.VarChar,25), 
                            new SqlParameter("@unit_no",SqlDbType.VarChar,10), 
                            new SqlParameter("@unit_factor",SqlDbType.Decimal,14), 
                            new SqlParameter("@inout_qty",SqlDbType.Decimal,14), 
                            new SqlParameter("@order_freeqty",SqlDbType.Decimal,14), 
                            new SqlParameter("@real_qty",SqlDbType.Decimal,14), 
                            new SqlParameter("@in_price",SqlDbType.Decimal,14), 
                            new SqlParameter("@sub_amt",SqlDbType.Decimal,14), 
                            new SqlParameter("@tax",SqlDbType.Decimal,8),
                            new SqlParameter("@other1",SqlDbType.VarChar,60),
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                            new SqlParameter("@chest_no",SqlDbType.VarChar,20),
                            new SqlParameter("@voucher_sheet_sort",SqlDbType.Int,11),
                            new SqlParameter("@out_price",SqlDbType.Decimal,14),
                            new SqlParameter("@tax_amt",SqlDbType.Decimal,14),
                            new SqlParameter("@sub_namt",SqlDbType.Decimal,14),
                            new SqlParameter("@real_nprice",SqlDbType.Decimal,14),
                            new SqlParameter("@approve_date",SqlDbType.DateTime),
                            new SqlParameter("@color_no",SqlDbType.VarChar,6),
                            new SqlParameter("@cm_no",SqlDbType.VarChar,6)
                        };
                    sqlParams[0].Value = dstail.sheet_no;
                    sqlParams[1].Value = dstail.sheet_sort;
                    sqlParams[2].Value = info.item_no;
                    sqlParams[3].Value = info.barcode;
                    sqlParams[4].Value = dstail.unit_no;
                    sqlParams[5].Value = dstail.unit_factor;
                    sqlParams[6].Value = dstail.inout_qty;
                    sqlParams[7].Value = dstail.order_freeqty;
                    sqlParams[8].Value = dstail.real_qty;
                    sqlParams[9].Value = dstail.in_price;
                    sqlParams[10].Value = dstail.sub_amount;
                    sqlParams[11].Value = dstail.tax;
                    sqlParams[12].Value = dstail.other1;
                    sqlParams[13].Value = dstail.discount;
                    sqlParams[14].Value = dstail.voucher_no;
                    sqlParams[15].Value = dstail.chest_no;
                    sqlParams[16].Value = dstail.voucher_sheet_sort;
                    sqlParams[17].Value = dstail.out_price;
                    sqlParams[18].Value = dstail.tax_amt;
                    sqlParams[19].Value = dstail.sub_namt;
                    sqlParams[20].Value = dstail.real_nprice;
                    // Detail approve_date is the master's oper_date.
                    sqlParams[21].Value = item.master.oper_date;
                    sqlParams[22].Value = dstail.color_no;
                    sqlParams[23].Value = dstail.cm_no;

                    listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    MILELOR.Utility.Log.WriteDebug(this.GetType(), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + sqlParams[0].Value + ",sheet_sort " + sqlParams[1].Value + ",item_id " + sqlParams[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
                #region 判断金额是否相等
                // Exact decimal comparison of the summed sub_amount with total_amount.
                if (amtDetail != item.master.total_amount)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + amtDetail + "," + item.master.total_amount;
                    return result;
                }
                #endregion

            }
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listStr)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                Result rule;
                foreach (icUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // Same BizRule gate as IcAdd.
                        rule = new BizRule().GetCheckRecord(item.master.sheet_no.Substring(0, 2), item.master.sheet_no);
                        if (rule.key == "0")
                        {
                            SaveReturnResult returnMode = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                             {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                 // The ApproveTQ route passes branch_no, whereas the
                                 // CheckOrderByAll route below passes cm_branch.
                                 returnMode = this.ApproveTQ(item.master.branch_no, item.master.sheet_no, item.master.oper_id);
                                if (!returnMode.boolReturn)
                                {
                                    result.approveErr = returnMode.errmessage;
                                }
                             }
                             else
                             {
                                 Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                 // Sheet type "TQ". A failure returns at once, leaving later
                                 // sheets unapproved.
                                 returnMode = qtup.CheckOrderByAll("TQ", item.master.sheet_no, "ic_t_dist_inout_master", "approve_flag", item.master.oper_id, item.master.cm_branch,item.master.computer_name, "退仓单", item.master.appr_text);
                                 if (!returnMode.boolReturn)
                                 {
                                     result.approveErr = returnMode.errmessage;
                                     return result;
                                 }
                             }
                            if (item.signature != null && !string.IsNullOrWhiteSpace(item.signature.picture))
                            {

                                Result picRes = new BizPosOrderInfo().UpPic(item.signature, returnMode.message, returnMode.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            result.approveErr = rule.errMsg;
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
        /// 审核退仓单
        /// </summary>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheetNo">单据号码</param>
        /// <param name="operId">操作人</param>
        /// <returns></returns>
        public SaveReturnResult ApproveTQ(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult result = new SaveReturnResult();

            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核退仓单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                #region 验证
                // Existence check for the master row.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // Needs an unapproved master (null or '0' flag) joined to at least one detail row.
                // An unapproved sheet without details also gets the already-approved message.
                if (DbHelperSQL.GetCount(" ic_t_dist_inout_master a,ic_t_dist_inout_detail b ", string.Format(" isnull(a.approve_flag,'0')='0' AND a.sheet_no = b.sheet_no AND b.sheet_no ='{0}' ", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                #endregion
                // branchNo is passed to CheckAllOrder as the branch argument.
                result = qtup.CheckAllOrder("TQ", sheetNo, "ic_t_dist_inout_master", branchNo, operId, "退仓单", null);

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }


        #endregion


        #region 退货申请
        /// <summary>
        /// 退货申请
        /// </summary>
        /// <param name="models">退货申请集合</param>
        /// <returns></returns>
        public override Result BTAdd(List<btUpdata> models)
        {
            #region 参数
            // Stores sheets with trans_no 'BT' in co_t_order_main and co_t_order_child, the tables
            // BnAdd uses. Most fields pass through unchanged, and the supplier code comes from
            // sup_no.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] sqlParams = null;
            List<CommandInfo> listStr = new List<CommandInfo>();
            //主表
            string branchNo, dBranchNo;

            decimal amtDetail;  //明细总金额
            bi_t_item_infoResult info;
            #endregion
            foreach (btUpdata item in models)
            {
                #region 主表数据
                if (item.master == null || item.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // oper_date is passed through Convert.ToDateTime without the HasValue test and
                // empty-string fallback used by the other uploads.
                result = qtup.ChkIsSheetNo (null,item.master.sheet_no, "co_t_order_main", Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (result.bResult == false)
                {
                    return result;
                }
                result.bResult = false;
                amtDetail = 0;
                branchNo = item.master.branch_no;
                // dBranchNo here holds sup_no and is written to the sup_no column.
                dBranchNo = item.master.sup_no;

                strSql = new StringBuilder();
                strSql.Append("insert into co_t_order_main(");
                strSql.Append("sheet_no,p_sheet_no,sup_no,branch_no,order_man,oper_id,valid_date,oper_date,trans_no,approve_flag,order_status,");
                strSql.Append("coin_code,sale_way,memo,discount,total_amount,other2,approve_man,num1,num2,num3,co_sheetno,create_branch");
                strSql.Append(")values(");
                // p_sheet_no is an empty string, trans_no is 'BT' and num1 to num3 are 0 in the
                // SQL text.
                strSql.Append("@sheet_no,'',@sup_no,@branch_no,@order_man,@oper_id,@valid_date,@oper_date,'BT',@approve_flag,@order_status,");
                strSql.Append("@coin_code,@sale_way,@memo,@discount,@total_amount,@other2,@approve_man,0,0,0,@co_sheetno,@create_branch)");
                sqlParams = new[]{
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                        new SqlParameter("@sup_no",SqlDbType.VarChar,8),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@order_man",SqlDbType.VarChar,4),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                        new SqlParameter("@valid_date",SqlDbType.DateTime),
                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@order_status",SqlDbType.VarChar,14),
                        new SqlParameter("@coin_code",SqlDbType.VarChar,3),
                        new SqlParameter("@sale_way",SqlDbType.VarChar,2),
                        new SqlParameter("@memo",SqlDbType.VarChar,255),
                        new SqlParameter("@discount",SqlDbType.Decimal,8),
                        new SqlParameter("@total_amount",SqlDbType.Decimal,8),
                        new SqlParameter("@other2",SqlDbType.VarChar,255),
                        new SqlParameter("@approve_man",SqlDbType.VarChar,4),
                        new SqlParameter("@co_sheetno",SqlDbType.VarChar,14),
                        new SqlParameter("@create_branch",SqlDbType.VarChar,6)
                    };
                sqlParams[0].Value = item.master.sheet_no;
                sqlParams[1].Value = dBranchNo;
                sqlParams[2].Value = branchNo;
                sqlParams[3].Value = item.master.order_man;
                sqlParams[4].Value = item.master.oper_id;
                // valid_date is the uploaded value, not derived from oper_date as in BnAdd.
                sqlParams[5].Value = item.master.valid_date;
                sqlParams[6].Value = item.master.oper_date;
                // approve_flag is forced to "0", while approve_man is bound from the upload.
                sqlParams[7].Value = "0";
                sqlParams[8].Value = item.master.order_status;
                // coin_code is stored as uploaded, with no "RMB" default as in BnAdd.
                sqlParams[9].Value = item.master.coin_code;
                sqlParams[10].Value = item.master.sale_way;
                sqlParams[11].Value = item.master.memo;
                sqlParams[12].Value = item.master.discount;
                sqlParams[13].Value = item.master.total_amount;
                sqlParams[14].Value = item.master.other2;
                sqlParams[15].Value = item.master.approve_man;
                sqlParams[16].Value = item.master.co_sheetno;
                // create_branch is taken as uploaded.
                sqlParams[17].Value = item.master.create_branch;
                listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                MILELOR.Utility.Log.WriteDebug(this.GetType(), "[co_t_order_main表]新增 参数：sheet_no " + sqlParams[0].Value + ",branch_no " + sqlParams[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #region 明细表数据
                foreach (co_t_order_child dstail in item.detail)
                {
                    // The goods record must have item_subno; item_no and barcode are then taken
                    // from it.
                    info = new BizGoods().GetInfo(dstail.item_no);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "退仓申请单单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + dstail.item_no + " 不存在!";
                        return result;
                    }

                    amtDetail += UtilityHandler.ToDecimalEx(dstail.sub_amount);

                    strSql = new StringBuilder();
                    strSql.Append("insert into co_t_order_child(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,source_price,in_price,discount,order_qnty,sub_amount,other1,");
                    strSql.Append(" tax_rate,tax_amt,sub_namt,real_nprice,color_no,cm_no)");
                    strSql.Append("values(");
                    // Every detail value, including tax_rate, tax_amt, sub_namt and real_nprice,
                    // is bound from the upload with no mirrored or literal columns.
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@source_price,@in_price,@discount,@order_qnty,@sub_amount,@other1,");
                    strSql.Append("@tax_rate,@tax_amt,@sub_namt,@real_nprice,@color_no,@cm_no)");
                    sqlParams = new[]{
                            new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                            new SqlParameter("@sheet_sort",SqlDbType.Int,11),
                            new SqlParameter("@item_no",SqlDbType.VarChar,13),
                            new SqlParameter("@barcode",SqlDbType.VarChar,25),
                            new SqlParameter("@unit_no",SqlDbType.VarChar,10),
                            new SqlParameter("@unit_factor",SqlDbType.Decimal,14),
                            new SqlParameter("@source_price",SqlDbType.Decimal,14),
                            new SqlParameter("@in_price",SqlDbType.Decimal,14),
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@order_qnty",SqlDbType.Decimal,14),
                            new SqlParameter("@sub_amount",SqlDbType.Decimal,14),
                            new SqlParameter("@other1",SqlDbType.VarChar,60),
                            new SqlParameter("@tax_rate",SqlDbType.Decimal,8),
                            new SqlParameter("@tax_amt",SqlDbType.Decimal,24),
                            new SqlParameter("@sub_namt",SqlDbType.Decimal,24),
                            new SqlParameter("@real_nprice",SqlDbType.Decimal,24),
                            new SqlParameter("@color_no",SqlDbType.VarChar,6),
                            new SqlParameter("@cm_no",SqlDbType.VarChar,6)
                        };
                    sqlParams[0].Value = dstail.sheet_no;
                    sqlParams[1].Value = dstail.sheet_sort;
                    sqlParams[2].Value = info.item_no;
                    sqlParams[3].Value = info.barcode;
                    sqlParams[4].Value = dstail.unit_no;
                    sqlParams[5].Value = dstail.unit_factor;
                    sqlParams[6].Value = dstail.source_price;
                    sqlParams[7].Value = dstail.in_price;
                    sqlParams[8].Value = dstail.discount;
                    sqlParams[9].Value = dstail.order_qnty;
                    sqlParams[10].Value = dstail.sub_amount;
                    sqlParams[11].Value = dstail.other1;
                    sqlParams[12].Value = dstail.tax_rate;
                    sqlParams[13].Value = dstail.tax_amt;
                    sqlParams[14].Value = dstail.sub_namt;
                    sqlParams[15].Value = dstail.real_nprice;
                    sqlParams[16].Value = dstail.color_no;
                    sqlParams[17].Value = dstail.cm_no;

                    listStr.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    MILELOR.Utility.Log.WriteDebug(this.GetType(), "[co_t_order_child表]新增 参数：sheet_no " + sqlParams[0].Value + ",sheet_sort " + sqlParams[1].Value + ",item_id " + sqlParams[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
                #region 判断金额是否相等
                // Exact decimal comparison of the summed sub_amount with total_amount.
                if (amtDetail != item.master.total_amount)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + amtDetail + "," + item.master.total_amount;
                    return result;
                }
                #endregion

            }
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listStr)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                Result rule;
                foreach (btUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // Same BizRule gate as IcAdd.
                        rule = new BizRule().GetCheckRecord(item.master.sheet_no.Substring(0, 2), item.master.sheet_no);
                        if (rule.key == "0")
                        {
                            SaveReturnResult returnMode = new SaveReturnResult();
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // ApproveBT receives branch_no; the CheckOrderByAll route below
                                // uses cm_branch.
                                returnMode = this.ApproveBT(item.master.branch_no, item.master.sheet_no, item.master.oper_id);
                                if (!returnMode.boolReturn)
                                {
                                    result.approveErr = returnMode.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Sheet type "BT". A failure returns at once, leaving later sheets
                                // unapproved.
                                returnMode = qtup.CheckOrderByAll("BT", item.master.sheet_no, "co_t_order_main", "approve_flag", item.master.oper_id, item.master.cm_branch, item.master.computer_name, "退仓申请单", item.master.appr_text);
                                if (!returnMode.boolReturn)
                                {
                                    result.approveErr = returnMode.errmessage;
                                    return result;
                                }
                            }
                            if (item.signature != null && !string.IsNullOrWhiteSpace(item.signature.picture))
                            {

                                Result picRes = new BizPosOrderInfo().UpPic(item.signature, returnMode.message, returnMode.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            result.approveErr = rule.errMsg;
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
        /// 审核退仓申请单
        /// </summary>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheetNo">单据号码</param>
        /// <param name="operId">操作人</param>
        /// <returns></returns>
        public SaveReturnResult ApproveBT(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult result = new SaveReturnResult();

            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核退仓申请单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                #region 验证
                // Existence check for the master row in co_t_order_main.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // Joins master and child on sheet_no. The count is positive only for an unapproved
                // master (null or '0' flag) that has child rows.
                if (DbHelperSQL.GetCount(" co_t_order_main a,co_t_order_child b ", string.Format(" isnull(a.approve_flag,'0')='0' AND a.sheet_no = b.sheet_no AND b.sheet_no ='{0}' ", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                #endregion
                // branchNo is passed to CheckAllOrder as the branch argument, with sheet type
                // "BT".
                result = qtup.CheckAllOrder("BT", sheetNo, "co_t_order_main", branchNo, operId, "退仓申请单", null);

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }


        #endregion

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        /// <param name="value">文本</param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value fits inside the '...' literals that the
            // Approve methods build with string.Format, so "a'b" becomes "a''b". A null input
            // returns null, which string.Format renders as empty text, giving sheet_no=''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
