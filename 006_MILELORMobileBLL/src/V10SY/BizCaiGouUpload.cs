/*
 * Takes batches of purchasing documents uploaded from the mobile side and writes them into the
 * back-office tables. The four kinds are purchase plans, purchase orders, purchase receipts and
 * purchase returns, and each can be approved right after upload. Each Add method walks its batch
 * and validates every document: the enterprise ID, that the sheet number is new, that every goods
 * item exists and, except for plans, that the line amounts add up to the header amount. For each
 * valid document it appends parameterized INSERT commands to one list, and the first failure
 * returns before anything runs. Only when ExecuteSqlTranByUp reports success does a second pass
 * call the matching Approve method for documents flagged is_approve "1". Each Approve method
 * re-reads the sheet by number, checks it exists, is unapproved and has positive-quantity lines,
 * then hands the real approval to the shared qtup helper's CheckAllOrder with a document type
 * code.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data.SqlClient;
using System.Linq;

namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// 采购业务 钱台上传类
    /// </summary>
    public class BizCaiGouUpload : ICaiGouUpload
    {
        /// <summary>
        /// Shared helper used by every document type, both to check for duplicate sheet numbers
        /// before building inserts and to perform the final approval in CheckAllOrder. One instance
        /// is created per BizCaiGouUpload object.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        # region 采购计划

        /// <summary>
        /// Uploads purchase plans: one cg_t_plan_master row plus one cg_t_plan_detail row per line
        /// for each model. Unlike the other Add methods it does not compare line amounts with a
        /// header total. Any validation failure returns at once with bResult false, and because the
        /// commands are only collected here, nothing in the batch is written.
        /// </summary>
        public override Result JhAdd(List<jhHXUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            result.bResult = false;
            #region 构建SQL
            // Commands for every document in the batch accumulate in this single list and are
            // executed together after the loop. An early return therefore discards everything
            // built so far instead of leaving half a batch in the tables.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (jhHXUpdata item in models)
            {
                // The master must be present and softid must be exactly -2; any other value,
                // including 0, is rejected. This runs before any other use of item.master, so a
                // null master never causes a dereference further down.
                if (item.master == null || item.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                //判断单号是否存在
                result = qtup.ChkIsSheetNo(null, item.master.sheet_no, "cg_t_plan_master",
                     Convert.ToDateTime(item.master.oper_Date).ToString("yyyy-MM-dd HH:mm:ss"));
                // The helper's result replaces the whole result object. When this check passes,
                // the flag is reset so a later early return reports failure.
                if (!result.bResult)
                {
                    // The helper's own result is returned unchanged, so its errMsg (for example a
                    // duplicate sheet number) reaches the caller as-is.
                    return result;
                }

                result.bResult = false;

                #region cg_t_plan_master 采购计划单主表
                {
                    // Each statement gets a fresh StringBuilder and, below, a fresh parameter
                    // array, because every CommandInfo keeps its own SQL text and parameters.
                    // Reusing the old array would make earlier commands see later values.
                    strSql = new StringBuilder();
                    strSql.Append("insert into cg_t_plan_master(");
                    strSql.Append("sheet_no,branch_no,deal_man,trans_no,oper_id,oper_Date,approve_flag,approve_man,other1,other3,num1,num2,num3,valid_day,cm_branch)");
                    strSql.Append(" values (");
                    // trans_no is written as the literal 'JH' rather than a parameter. That is the
                    // same code ApproveJH later passes to CheckAllOrder for this document type.
                    strSql.Append("@sheet_no,@branch_no,@deal_man,'JH',@oper_id,@oper_Date,@approve_flag,@approve_man,@other1,@other3,@num1,@num2,@num3,@valid_day,@cm_branch)");
                    parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,16),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_Date", SqlDbType.DateTime),
					        new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					        new SqlParameter("@approve_man", SqlDbType.VarChar,4),
					        new SqlParameter("@other1", SqlDbType.VarChar,60),
					        new SqlParameter("@other3", SqlDbType.VarChar,60),
					        new SqlParameter("@num1", SqlDbType.Decimal,9),
					        new SqlParameter("@num2", SqlDbType.Decimal,9),
					        new SqlParameter("@num3", SqlDbType.Decimal,9),
					        new SqlParameter("@valid_day", SqlDbType.Decimal,9),
					        new SqlParameter("@cm_branch", SqlDbType.VarChar,6)
                    };

                    // Values are assigned by position, so index n must match the nth SqlParameter
                    // declared above. Inserting or reordering a parameter means renumbering every
                    // assignment after it.
                    parameters[0].Value = item.master.sheet_no;
                    parameters[1].Value = item.master.branch_no;
                    parameters[2].Value = item.master.deal_man;
                    parameters[3].Value = item.master.oper_id;
                    parameters[4].Value = item.master.oper_Date;
                    // approve_flag is always stored as "0" whatever the client sent, so every
                    // uploaded plan starts unapproved. ApproveJH relies on this when it looks for
                    // rows whose flag is not '1'.
                    parameters[5].Value = "0";
                    parameters[6].Value = item.master.approve_man;
                    parameters[7].Value = item.master.other1;
                    parameters[8].Value = item.master.other3;
                    // A missing num1/num2/num3 is stored as 0. The cast to decimal? gives both
                    // branches of the conditional the same nullable type so the expression
                    // compiles.
                    parameters[9].Value = item.master.num1 == null ? (decimal?)0 : item.master.num1;
                    parameters[10].Value = item.master.num2 == null ? (decimal?)0 : item.master.num2;
                    parameters[11].Value = item.master.num3 == null ? (decimal?)0 : item.master.num3;
                    // valid_day falls back to 10 when the client omits it; a supplied value,
                    // including 0, is kept as sent.
                    parameters[12].Value = item.master.valid_day == null ? (decimal?)10 : item.master.valid_day;
                    parameters[13].Value = item.master.cm_branch;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));



                    // Only the SQL text is logged here, not the parameter values, so the debug log
                    // cannot show which sheet this insert belonged to.
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[cg_t_plan_master表]新增 SQL语句：" + strSql.ToString());
                }
                #endregion

                // item.detail must not be null; foreach over a null list throws a
                // NullReferenceException, which this method does not catch.
                foreach (cg_t_plan_detail dItem in item.detail)
                {
                    //商品
                    bi_t_item_infoResult goods = new BizGoods().GetInfo(dItem.item_no);
                    // Each line's item_no is looked up through a new BizGoods instance. A missing
                    // record, or one with a null item_subno, aborts the whole batch with a message
                    // naming both the sheet and the item.
                    if (goods == null || goods.item_subno == null)
                    {
                        result.errMsg = "采购计划单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + dItem.item_no + " 不存在!";
                        return result;
                    }

                    #region  cg_t_plan_detail 采购计划单明细表
                    {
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

                        // The detail row's own sheet_no is written, not item.master.sheet_no, so a
                        // line carrying a different sheet number than its header would be stored
                        // under that other number.
                        parameters[0].Value = dItem.sheet_no;
                        parameters[1].Value = dItem.item_no;
                        parameters[2].Value = dItem.plan_qty;
                        // Precision 14 and scale 4 let plan_qty carry fractional quantities; for
                        // example 2.5 is sent as 2.5000 instead of depending on inferred
                        // precision.
                        parameters[2].Precision = 14;
                        parameters[2].Scale = 4;
                        parameters[3].Value = dItem.other1;
                        parameters[4].Value = dItem.unit_factor;
                        parameters[5].Value = dItem.barcode;
                        parameters[6].Value = dItem.color_no;
                        parameters[7].Value = dItem.cm_no;
                        parameters[8].Value = dItem.unit_no;

                        cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizCaiGouUpload), "[cg_t_plan_detail表]新增 参数：sheet_no " + parameters[0].Value +
                            ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                    }
                    #endregion
                }
            }

            #endregion
            // The whole command list is executed in one call, and its return value is converted
            // with ToIntEx. Anything not greater than zero, including a non-numeric result, counts
            // as failure, and then no approval is attempted.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                #region 直接审核
                // Approval runs as a separate pass only after the inserts succeed, because
                // ApproveJH reads the sheet back from the database by sheet_no. Called earlier, it
                // would report the sheet as missing.
                foreach (jhHXUpdata item in models)
                {
                    // is_approve is compared with the string "1". Null, "0" or any other value
                    // simply leaves the plan unapproved.
                    if (item.is_approve == "1")
                    {
                        // The debug message is logged under the BizPosOrderInfo type, not this
                        // class, so it appears under that category in the log.
                        Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                        SaveReturnResult saveResult = ApproveJH(item.master.branch_no, item.master.sheet_no, item.master.oper_id);
                        if (!saveResult.boolReturn)
                        {
                            // A failed approval does not undo the upload, and bResult stays true.
                            // Each failure overwrites approveErr, so with several failures only
                            // the last sheet's message is returned.
                            result.approveErr = saveResult.errmessage;
                        }
                    }
                }
                #endregion
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            return result;
        }

        /// <summary>
        /// 采购计划审核 审核采购订货
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveJH(string branchNo, string sheetNo, string operId)
        {
            // The result starts as a generic failure, so every early return below reports
            // boolReturn false unless CheckAllOrder later replaces the whole object.
            SaveReturnResult saveResult = new SaveReturnResult();
            saveResult.boolReturn = false;
            saveResult.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // GetCount takes a raw condition string, so the sheet number is embedded via
                // SqlValue, which doubles single quotes. For example AB'C becomes 'AB''C' inside
                // the condition.
                if (DbHelperSQL.GetCount("cg_t_plan_master", string.Format(" sheet_no='{0}'", SqlValue(sheetNo))) <= 0)
                {
                    saveResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return saveResult;
                }

                // The sheet is already known to exist, so if no unapproved row is found it must
                // already be approved. IsNull makes a NULL approve_flag count as unapproved.
                if (DbHelperSQL.GetCount("cg_t_plan_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'",
                    SqlValue(sheetNo))) <= 0)
                {
                    saveResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return saveResult;
                }

                // At least one detail line with plan_qty greater than zero is required. Lines with
                // zero or NULL quantity do not count, so a sheet made only of such lines is
                // reported as having no details.
                if (DbHelperSQL.GetCount("cg_t_plan_detail", string.Format(" sheet_no='{0}' And IsNull(plan_qty,0) > 0 ", SqlValue(sheetNo))) <= 0)
                {
                    saveResult.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return saveResult;
                }

                // The helper's SaveReturnResult replaces the prepared one entirely, so its
                // boolReturn and errmessage become this method's answer.
                saveResult = qtup.CheckAllOrder("JH", sheetNo, "cg_t_plan_master", operId, "采购计划单");

            }
            catch (Exception ex)
            {
                // Any exception is logged, and its message is returned as the message instead of
                // being thrown to the caller.
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                saveResult.errmessage = ex.Message;
            }
            return saveResult;
        }
        #endregion


        #region 采购订货
        /// <summary>
        /// 采购订货 co_t_order_main  钱台没有校验过软件
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PoAdd(List<poUpdata> models)
        {
            // Uploads purchase orders into co_t_order_main and co_t_order_child. It follows the
            // same collect-then-execute pattern as JhAdd, and also requires each order's line
            // amounts to add up to its header amount.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            #region 构建SQL
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (poUpdata item in models)
            {
                if (item.master == null || item.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表] 企业ID：" + item.master.softid +
                    ",单号：" + item.master.sheet_no);

                //判断单号是否存在
                result = qtup.ChkIsSheetNo(null, item.master.sheet_no, "co_t_order_main",
                     item.master.oper_date != null ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                // When oper_date is null, an empty string is passed as the date argument to the
                // duplicate check instead of a formatted timestamp.
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;

                // The running line total is reset for each document, so amounts from different
                // sheets in one batch are never mixed.
                decimal iTotalAmount = 0;

                string branchNo = item.master.branch_no;
                #region co_t_order_main 采购订货单主表
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO co_t_order_main(p_sheet_no,sheet_no,sup_no,order_man,oper_id,");
                    strSql.Append("valid_date,oper_date,total_amount,paid_amount,trans_no,order_status,coin_code,");
                    strSql.Append("branch_no,sale_way,approve_man,num1,num2,num3,discount,send_addr,approve_flag,memo,approveed_id,del_flag");
                    // Several columns are fixed literals rather than client input: p_sheet_no is
                    // empty, paid_amount 0, trans_no 'P', order_status '0', sale_way 'A',
                    // approve_man '0', num1 to num3 0, discount 1, send_addr empty, and
                    // approveed_id and del_flag '0'.
                    strSql.Append(")VALUES('',@sheet_no,@sup_no,@order_man,@oper_id,");
                    strSql.Append("@valid_date ,@oper_date,@total_amount,0,'P','0',@coin_code,");
                    strSql.Append("@branch_no,'A','0',0,0,0,1,'',@approve_flag,@memo,'0','0')");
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
					new SqlParameter("@memo", SqlDbType.VarChar,60)
                    };
                    parameters[0].Value = item.master.sheet_no;
                    parameters[1].Value = item.master.sup_no;
                    // The client's deal_man value is stored in the order_man column.
                    parameters[2].Value = item.master.deal_man;
                    parameters[3].Value = item.master.oper_id;
                    // A missing valid_date defaults to the server's current local time plus 15
                    // days; an order uploaded on the 1st at 10:00 would be valid until the 16th at
                    // 10:00.
                    parameters[4].Value = item.master.valid_date == null ? (DateTime?)DateTime.Now.AddDays(15) : item.master.valid_date;
                    parameters[5].Value = item.master.oper_date;
                    // total_amount is the client's declared sheet_amt. It is compared with the sum
                    // of the line amounts after the detail loop, before any command runs.
                    parameters[6].Value = item.master.sheet_amt;
                    // A null, empty or whitespace-only coin_code is stored as "RMB".
                    parameters[7].Value = string.IsNullOrWhiteSpace(item.master.coin_code) ? "RMB" : item.master.coin_code;
                    parameters[8].Value = branchNo;
                    parameters[9].Value = "0"; //未审核
                    parameters[10].Value = item.master.m_memo;

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表]新增 参数：softid " + parameters[0].Value +
                        ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

                foreach (po_detail dItem in item.detail)
                {
                    //商品
                    bi_t_item_infoResult goods = new BizGoods().GetInfo(dItem.item_id);
                    // As with plans, a line whose goods record is missing or has no item_subno
                    // aborts the whole batch. The lookup key here is item_id.
                    if (goods == null || goods.item_subno == null)
                    {
                        result.errMsg = "采购订货单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + dItem.item_id + " 不存在!";
                        return result;
                    }
                    // Each line's sub_amt is added to the running total before its insert is
                    // built. For example, lines of 10.50 and 4.50 give 15.00, which must equal
                    // sheet_amt exactly. Decimal comparison ignores trailing zeros, so 15.0 equals
                    // 15.00.
                    iTotalAmount += UtilityHandler.ToDecimalEx(dItem.sub_amt);
                    #region  co_t_order_child 采购订货单明细表
                    {
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO co_t_order_child(sheet_no,item_no,unit_no,unit_factor,source_price,in_price,");
                        strSql.Append("order_qnty,sub_amount,real_qty,other1,num1,num2,num3,barcode,sheet_sort,discount,real_nprice,sub_namt,tax_rate,tax_amt");
                        strSql.Append(")VALUES(");
                        strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                        strSql.Append("@order_qnty,@sub_amount,0,@other1,0,0,0,@barcode,@sheet_sort,@discount,@real_nprice,@sub_namt,@tax_rate,@tax_amt)");
                        parameters = new SqlParameter[]{	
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
					new SqlParameter("@tax_rate", SqlDbType.Decimal,8),						
					new SqlParameter("@tax_amt", SqlDbType.Decimal,24)
                                };
                        parameters[0].Value = dItem.sheet_no;
                        // item_no and barcode are taken from the goods record found by the lookup,
                        // not from the client. The client's item_id serves only as the lookup key.
                        parameters[1].Value = goods.item_no;
                        parameters[2].Value = dItem.unit_no;
                        // The line's max_pack is stored as the unit_factor.
                        parameters[3].Value = dItem.max_pack;
                        parameters[4].Value = dItem.org_prc;
                        parameters[5].Value = dItem.real_prc;
                        parameters[6].Value = dItem.sub_qty;
                        // Precision 18 and scale 4 keep up to four decimal places of the ordered
                        // quantity.
                        parameters[6].Precision = 18;
                        parameters[6].Scale = 4;
                        parameters[7].Value = dItem.sub_amt;
                        parameters[8].Value = dItem.m_memo;
                        parameters[9].Value = goods.barcode;
                        parameters[10].Value = dItem.sheet_sort;
                        // The client's zk_rate becomes the line discount.
                        parameters[11].Value = dItem.zk_rate;
                        parameters[12].Value = dItem.real_nprice;
                        parameters[13].Value = dItem.sub_namt;
                        parameters[14].Value = dItem.tax_rate;
                        parameters[15].Value = dItem.tax_amt;

                        cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value +
                            ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                    }
                    #endregion
                }
                //判断金额
                if (iTotalAmount != item.master.sheet_amt)
                {
                    // A total mismatch aborts the whole batch, even if earlier documents were
                    // valid and already had their commands queued. The message shows the computed
                    // sum first and the declared amount second.
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + iTotalAmount + "," + item.master.sheet_amt;
                    return result;
                }
            }

            #endregion
            // Execution and the approval pass work exactly as in JhAdd. The orders are committed
            // first, and each order flagged is_approve "1" is then approved through ApprovePo.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                foreach (poUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        SaveReturnResult saveResult = ApprovePo(item.master.branch_no, item.master.sheet_no, item.master.oper_id);
                        if (!saveResult.boolReturn)
                        {
                            result.approveErr = saveResult.errmessage;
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
        /// 采购订货审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePo(string branchNo, string sheetNo, string operId)
        {

            // Starts as a generic failure; the checks below mirror ApproveJH but run against the
            // order tables.
            SaveReturnResult saveResult = new SaveReturnResult();
            saveResult.boolReturn = false;
            saveResult.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // The sheet number is escaped with SqlValue because it is placed directly into the
                // GetCount condition text.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", SqlValue(sheetNo))) <= 0)
                {
                    saveResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return saveResult;
                }

                // No unapproved row for an existing sheet means the order has already been
                // approved; a NULL flag counts as unapproved.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'",
                    SqlValue(sheetNo))) <= 0)
                {
                    saveResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return saveResult;
                }

                // At least one order line with order_qnty greater than zero must exist; zero or
                // NULL quantities are ignored.
                if (DbHelperSQL.GetCount("co_t_order_child", string.Format(" sheet_no ='{0}' And IsNull(order_qnty,0) > 0 ",
                    SqlValue(sheetNo))) <= 0)
                {
                    saveResult.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return saveResult;
                }

                // "PO" is the type code for purchase orders. The helper's result replaces the
                // prepared one completely.
                saveResult = qtup.CheckAllOrder("PO", sheetNo, "co_t_order_main", operId, "采购订货单");

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                saveResult.errmessage = ex.Message;
            }
            return saveResult;
        }
        #endregion

        #region 采购入库验收
        /// <summary>
        /// Uploads purchase receipts into ic_t_inout_store_master and ic_t_inout_store_detail with
        /// trans_no 'A' and db_no '+'. Validation is the same as in PoAdd, including the check that
        /// line amounts add up to the header amount.
        /// </summary>
        public override Result PiAdd(List<piUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            #region 构建SQL
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (piUpdata item in models)
            {
                if (item.master == null || item.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表] 企业ID：" + item.master.softid +
                    ",单号：" + item.master.sheet_no);

                //判断单号是否存在
                result = qtup.ChkIsSheetNo(null, item.master.sheet_no, "ic_t_inout_store_master",
                    item.master.oper_date != null ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                // If the sheet number already exists in ic_t_inout_store_master, the batch stops
                // here. Returns share this table, so a receipt cannot reuse a return's number
                // either.
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;

                decimal iTotalAmount = 0;

                string branchNo = item.master.branch_no;
                #region ic_t_inout_store_master 采购入库验收单主表
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_master(");
                    strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                    strSql.Append("oper_date,pay_date,other2,display_flag,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,approveed_id,sale_no,coin_no ");
                    strSql.Append(")VALUES(");
                    // Besides trans_no 'A' and db_no '+', the header fixes pay_way as empty,
                    // approve_flag '0', display_flag '1', tax_amount 0, discount 1, approve_man
                    // '0' and approveed_id '0'.
                    strSql.Append("@sheet_no,@voucher_no,'A','+',@branch_no,@cust_no,'',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                    strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,'',@jh,'0',@sale_no,@coin_no)");
                    parameters = new SqlParameter[]{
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
					new SqlParameter("@jh", SqlDbType.VarChar,40),
					new SqlParameter("@sale_no", SqlDbType.VarChar,1),
					new SqlParameter("@coin_no", SqlDbType.VarChar,3)
                    };
                    parameters[0].Value = item.master.sheet_no;
                    parameters[1].Value = item.master.voucher_no;
                    parameters[2].Value = branchNo;
                    // The supplier number goes into the supcust_no column through the @cust_no
                    // parameter.
                    parameters[3].Value = item.master.sup_no;
                    // inout_amount and total_amount both receive the same sheet_amt, which is
                    // later checked against the detail sum.
                    parameters[4].Value = item.master.sheet_amt;
                    parameters[5].Value = item.master.sheet_amt;
                    parameters[6].Value = item.master.oper_id;
                    parameters[7].Value = item.master.deal_man;
                    parameters[8].Value = item.master.oper_date;
                    parameters[9].Value = item.master.pay_date;
                    parameters[10].Value = item.master.m_memo;
                    // jh is always written as an empty string.
                    parameters[11].Value = "";
                    // A blank sale_no becomes "A" and a blank coin_no becomes "RMB".
                    parameters[12].Value = string.IsNullOrWhiteSpace(item.master.sale_no) ? "A" : item.master.sale_no; //销售方式
                    parameters[13].Value = string.IsNullOrWhiteSpace(item.master.coin_no) ? "RMB" : item.master.coin_no;//币种

                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value +
                        ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

                foreach (pi_detail dItem in item.detail)
                {
                    //商品
                    bi_t_item_infoResult goods = new BizGoods().GetInfo(dItem.item_id);
                    if (goods == null || goods.item_subno == null)
                    {
                        result.errMsg = "入库验收单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + dItem.item_id + " 不存在!";
                        return result;
                    }
                    // The line amount is added to the running total before the insert is built. If
                    // the lookup above fails, the method returns before this line, so a missing
                    // item never affects the total.
                    iTotalAmount += UtilityHandler.ToDecimalEx(dItem.sub_amt);
                    #region  ic_t_inout_store_detail 采购入库验收明细表
                    {
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                        strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                        strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,real_nprice,sub_namt,spec_flag,approve_date,valid_date,tax,tax_amt");
                        strSql.Append(")VALUES(");
                        // Parameter names differ from their columns: @org_prc fills source_price,
                        // @real_price fills valid_price, @sale_qnty fills in_qty and @sale_money
                        // fills sub_amount.
                        strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                        strSql.Append("@cost_price,@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                        strSql.Append("@discount,@voucher_no,@voucher_sheet_sort,@order_freeqty,@real_nprice,@sub_namt,'0',@approve_date,@valid_date,@tax,@tax_amt)");
                        parameters = new SqlParameter[]{	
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
					new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
					new SqlParameter("@voucher_sheet_sort", SqlDbType.Int),
					new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
					new SqlParameter("@real_nprice", SqlDbType.Decimal,24),						
					new SqlParameter("@sub_namt", SqlDbType.Decimal,24),						
					new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@valid_date", SqlDbType.DateTime),
					new SqlParameter("@tax", SqlDbType.Decimal,8),						
					new SqlParameter("@tax_amt", SqlDbType.Decimal,24)
                                };
                        parameters[0].Value = dItem.sheet_no;
                        // As in orders, item_no and barcode come from the goods record rather than
                        // from the client's line.
                        parameters[1].Value = goods.item_no;
                        parameters[2].Value = dItem.unit_no;
                        parameters[3].Value = dItem.max_pack;
                        parameters[4].Value = dItem.org_prc;
                        parameters[5].Value = dItem.orgi_price;
                        parameters[6].Value = dItem.real_prc;
                        parameters[7].Value = dItem.cost_prc;
                        parameters[8].Value = dItem.sub_qty;
                        // Precision 18 and scale 4 keep up to four decimal places of the received
                        // quantity sent as in_qty.
                        parameters[8].Precision = 18;
                        parameters[8].Scale = 4;
                        parameters[9].Value = dItem.sub_amt;
                        parameters[10].Value = dItem.m_memo;
                        parameters[11].Value = goods.barcode;
                        parameters[12].Value = dItem.sheet_sort;
                        // The in_qty column gets the line's sub_qty, while the client's own in_qty
                        // value is stored in ret_qnty.
                        parameters[13].Value = dItem.in_qty;
                        parameters[14].Value = dItem.zk_rate;
                        parameters[15].Value = dItem.voucher_no;
                        // The line's voucher_sort is stored as voucher_sheet_sort, next to the
                        // voucher_no of the source document.
                        parameters[16].Value = dItem.voucher_sort;
                        parameters[17].Value = dItem.order_freeqty;
                        parameters[18].Value = dItem.real_nprice;
                        parameters[19].Value = dItem.sub_namt;
                        // approve_date on each line is set to the header's oper_date, not to the
                        // time of approval.
                        parameters[20].Value = item.master.oper_date;
                        parameters[21].Value = dItem.valid_date;
                        parameters[22].Value = dItem.tax;
                        parameters[23].Value = dItem.tax_amt;


                        cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value +
                            ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                    }
                    #endregion
                }
                //判断金额
                if (iTotalAmount != item.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + iTotalAmount + "," + item.master.sheet_amt;
                    return result;
                }
            }

            #endregion
            // The receipts are committed in one call, and only then does the approval pass call
            // ApprovePi for documents flagged is_approve "1".
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                foreach (piUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        SaveReturnResult saveResult = ApprovePi(item.master.branch_no, item.master.sheet_no, item.master.oper_id);
                        if (!saveResult.boolReturn)
                        {
                            result.approveErr = saveResult.errmessage;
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
        /// 采购验收审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePi(string branchNo, string sheetNo, string operId)
        {
            // The starting failure state and the checks below follow ApproveJH, applied to the
            // in/out store tables.
            SaveReturnResult saveResult = new SaveReturnResult();
            saveResult.boolReturn = false;
            saveResult.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核采购入库验收 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // The sheet is looked up by number alone, so a return sharing this table with the
                // same number would also satisfy this existence check.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlValue(sheetNo))) <= 0)
                {
                    saveResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return saveResult;
                }

                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'",
                    SqlValue(sheetNo))) <= 0)
                {
                    saveResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return saveResult;
                }

                // Needs at least one detail line with in_qty greater than zero; NULL quantities
                // are treated as zero.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty, 0) > 0 ",
                    SqlValue(sheetNo))) <= 0)
                {
                    saveResult.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return saveResult;
                }

                // "PI" selects purchase-receipt approval in the shared helper, whose result
                // becomes the return value.
                saveResult = qtup.CheckAllOrder("PI", sheetNo, "ic_t_inout_store_master", operId, "采购入库验收单");

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                saveResult.errmessage = ex.Message;
            }
            return saveResult;
        }
        #endregion



        #region 采购退货 
        /// <summary>
        /// 采购退货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result RoAdd(List<roUpdata> models)
        {
            // Uploads purchase returns into the same in/out store tables as receipts, marked by
            // trans_no 'F'. The validation and the amount check match PiAdd.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            #region 构建SQL
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (roUpdata item in models)
            {
                if (item.master == null || item.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表] 企业ID：" + item.master.softid +
                    ",单号：" + item.master.sheet_no);

                //判断单号是否存在
                result = qtup.ChkIsSheetNo(null, item.master.sheet_no, "ic_t_inout_store_master",
                    item.master.oper_date != null ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                // The duplicate check uses ic_t_inout_store_master, the same table as receipts, so
                // return and receipt numbers share one namespace.
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;

                decimal iTotalAmount = 0;

                string branchNo = item.master.branch_no;
                #region ic_t_inout_store_master 采购退货单主表
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_master (");
                    strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                    strSql.Append("oper_date,pay_date,other2,display_flag,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,sale_no,coin_no ");
                    strSql.Append(")VALUES(");
                    // The header differs from PiAdd in its trans_no 'F'; db_no is still '+'. This
                    // insert does not list an approveed_id column.
                    strSql.Append("@sheet_no,@voucher_no,'F','+',@branch_no,@cust_no,'',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                    strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,'',@jh,@sale_no,@coin_no )");
                    parameters = new SqlParameter[]{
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
					new SqlParameter("@jh", SqlDbType.VarChar,40),
					new SqlParameter("@sale_no", SqlDbType.VarChar,1),
					new SqlParameter("@coin_no", SqlDbType.VarChar,3)};
                    parameters[0].Value = item.master.sheet_no;
                    parameters[1].Value = item.master.voucher_no;
                    parameters[2].Value = branchNo;
                    parameters[3].Value = item.master.sup_no;
                    parameters[4].Value = item.master.sheet_amt;
                    parameters[5].Value = item.master.sheet_amt;
                    parameters[6].Value = item.master.oper_id;
                    parameters[7].Value = item.master.deal_man;
                    parameters[8].Value = item.master.oper_date;
                    parameters[9].Value = item.master.pay_date;
                    parameters[10].Value = item.master.m_memo;
                    parameters[11].Value = "";
                    // As in receipts, a blank sale_no defaults to "A" and a blank coin_no to
                    // "RMB".
                    parameters[12].Value = string.IsNullOrWhiteSpace(item.master.sale_no) ? "A" : item.master.sale_no; //销售方式
                    parameters[13].Value = string.IsNullOrWhiteSpace(item.master.coin_no) ? "RMB" : item.master.coin_no;//币种
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value +
                        ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

                foreach (ro_detail dItem in item.detail)
                {
                    //商品
                    bi_t_item_infoResult goods = new BizGoods().GetInfo(dItem.item_id);
                    if (goods == null || goods.item_subno == null)
                    {
                        result.errMsg = "采购退货单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + dItem.item_id + " 不存在!";
                        return result;
                    }
                    // The return amount is summed exactly as for receipts, and the total must
                    // equal sheet_amt for the batch to proceed.
                    iTotalAmount += UtilityHandler.ToDecimalEx(dItem.sub_amt);
                    #region ic_t_inout_store_detail 采购退货单明细表
                    {
                        strSql = new StringBuilder();
                        // Besides the columns used for receipts, return lines fill the appoint_*
                        // columns. order_freeqty is fixed at 0 and appoint_type at 'A' in the SQL
                        // text, and no valid_date column is written.
                        strSql.Append("INSERT INTO ic_t_inout_store_detail (sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                        strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                        strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,appoint_no,real_nprice,sub_namt,appoint_sort,");
                        strSql.Append("appoint_qty,appoint_type,appoint_pact,approve_date,tax,tax_amt) VALUES (");
                        strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price, ");
                        strSql.Append("@cost_price,@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty, ");
                        strSql.Append("@discount,@voucher_no,@voucher_sheet_sort,0,@appoint_no,@real_nprice,@sub_namt,@appoint_sort,@appoint_qty,'A',@appoint_pact,@approve_date,@tax,@tax_amt)");
                        parameters = new SqlParameter[]{	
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
					new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
					new SqlParameter("@voucher_sheet_sort", SqlDbType.Int),
					new SqlParameter("@appoint_no", SqlDbType.VarChar,14),
                    new SqlParameter("@real_nprice", SqlDbType.Decimal,24),						
					new SqlParameter("@sub_namt", SqlDbType.Decimal,24),						
                    new SqlParameter("@appoint_sort", SqlDbType.Int),
					new SqlParameter("@appoint_qty", SqlDbType.Int),
					new SqlParameter("@appoint_tkey", SqlDbType.Int),
					new SqlParameter("@appoint_pact", SqlDbType.VarChar,8),
                    new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@tax", SqlDbType.Decimal,8),						
					new SqlParameter("@tax_amt", SqlDbType.Decimal,24)};
                        parameters[0].Value = dItem.sheet_no;
                        parameters[1].Value = goods.item_no;
                        parameters[2].Value = dItem.unit_no;
                        parameters[3].Value = dItem.max_pack;
                        parameters[4].Value = dItem.org_prc;
                        parameters[5].Value = dItem.orgi_price;
                        parameters[6].Value = dItem.real_prc;
                        parameters[7].Value = dItem.cost_prc;
                        // The same sub_qty is stored three times: as in_qty, as ret_qnty and as
                        // appoint_qty.
                        parameters[8].Value = dItem.sub_qty;
                        parameters[9].Value = dItem.sub_amt;
                        parameters[10].Value = dItem.m_memo;
                        parameters[11].Value = goods.barcode;
                        parameters[12].Value = dItem.sheet_sort;
                        parameters[13].Value = dItem.sub_qty;
                        parameters[14].Value = dItem.zk_rate;
                        parameters[15].Value = dItem.voucher_no;
                        parameters[16].Value = dItem.voucher_sort;
                        // appoint_no repeats the line's voucher_no, and appoint_sort repeats its
                        // sheet_sort.
                        parameters[17].Value = dItem.voucher_no;
                        parameters[18].Value = dItem.real_nprice;
                        parameters[19].Value = dItem.sub_namt;
                        parameters[20].Value = dItem.sheet_sort;
                        parameters[21].Value = dItem.sub_qty;
                        parameters[22].Value = 3;
                        // The appoint_pact column receives the header's supplier number.
                        parameters[23].Value = item.master.sup_no;
                        // Here approve_date comes from the header's pay_date, whereas PiAdd uses
                        // oper_date.
                        parameters[24].Value = item.master.pay_date;
                        parameters[25].Value = dItem.tax;
                        parameters[26].Value = dItem.tax_amt;


                        cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value +
                            ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                    }
                    #endregion
                }
                //判断金额
                if (iTotalAmount != item.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + iTotalAmount + "," + item.master.sheet_amt;
                    return result;
                }
            }

            #endregion
            // Commit and approval work as in the other Add methods, with ApproveRo approving the
            // returns flagged is_approve "1".
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                foreach (roUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        SaveReturnResult saveResult = ApproveRo(item.master.branch_no, item.master.sheet_no, item.master.oper_id);
                        if (!saveResult.boolReturn)
                        {
                            result.approveErr = saveResult.errmessage;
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
        /// 采购退货审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveRo(string branchNo, string sheetNo, string operId)
        {
            // Starts as a generic failure message before the same existence, unapproved and detail
            // checks used for receipts.
            SaveReturnResult saveResult = new SaveReturnResult();
            saveResult.bResult = false;
            saveResult.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核采购退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // The sheet number is quote-escaped with SqlValue before it goes into the
                // condition text.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlValue(sheetNo))) <= 0)
                {
                    saveResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return saveResult;
                }

                // An existing sheet with no unapproved row counts as already approved.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'",
                    SqlValue(sheetNo))) <= 0)
                {
                    saveResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return saveResult;
                }

                // Return lines are counted by in_qty, the column RoAdd fills from sub_qty, so a
                // return with only zero quantities cannot be approved.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ",
                    SqlValue(sheetNo))) <= 0)
                {
                    saveResult.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return saveResult;
                }

                // "RO" is the return type code passed to the shared helper; the helper's result is
                // returned as-is.
                saveResult = qtup.CheckAllOrder("RO", sheetNo, "ic_t_inout_store_master", operId, "采购退货单");

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                saveResult.errmessage = ex.Message;
            }
            return saveResult;
        }
        #endregion

        /// <summary>
        /// 厂家直送验收
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TzAdd(List<piUpdata> models)
        {
            // This and the other document types below are not handled by this implementation: each
            // throws NotSupportedException, and no Result is ever returned.
            throw new NotSupportedException("不存在此接口");
        }
        /// <summary>
        /// DC验收
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result GspAdd(List<piUpdata> models)
        {
            throw new NotSupportedException("不存在此接口");
        }
        /// <summary>
        /// 采购验收/加盟验收
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result JaAdd(List<JaUpdata> models)
        {
            throw new NotSupportedException("不存在此接口");
        }
        /// <summary>
        /// 电脑子直送验收
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result DMQZZAdd(List<DMQZZUpdata> models)
        {
            throw new NotSupportedException("不存在此接口");
        }
        /// <summary>
        /// ſ图报损
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TJBCAdd(List<TJBCUpdata> models)
        {
            throw new NotSupportedException("不存在此接口");
        }
        /// <summary>
        /// 熟食报损
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result LYBCAdd(List<TJBCUpdata> models)
        {
            throw new NotSupportedException("不存在此接口");
        }

        /// <summary>
        /// SQL字符串值转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(string value)
        {
            // A null input stays null; otherwise each single quote is doubled so the value can sit
            // inside a quoted SQL literal, for example AB'C becomes AB''C. Only the Approve
            // methods need this, because they build GetCount conditions with string.Format, while
            // the inserts pass values through SqlParameter.
            return value == null ? null : value.Replace("'", "''");
        }
    }
   
}
