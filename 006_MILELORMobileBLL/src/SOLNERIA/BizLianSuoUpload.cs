/*
 * Turns uploaded store documents into rows of the back-office tables and can approve them. BnAdd
 * writes replenishment orders to co_t_order_main and co_t_order_child, while IcAdd, MiAdd and
 * MoAdd write sheets to ic_t_dist_inout_master and ic_t_dist_inout_detail with trans_no 'ZP', 'MI'
 * or 'MO'. Each of these four upload methods first checks every model: the company id, the sheet
 * number through the shared qtup helper, each item's lookup and the amount total. It queues all
 * INSERT commands in one list and sends them in a single ExecuteSqlTranByUp call, but only after
 * every model has passed. When that call reports success, each model flagged is_approve "1" goes
 * to the matching Approve method, which rechecks the sheet with count queries, marks it approved
 * with string-built UPDATE statements run through ExecuteSqlTran, and then calls CheckAllOrder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Data;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// V6FZ商业档口上传-联锁档口
    /// </summary>
    public class BizLianSuoUpload : ILianSuoUpload
    {
        /// <summary>
        /// Shared helper whose ChkIsSheetNo answer each upload method takes over as its own result.
        /// The Approve methods create a fresh BizQianTaiShangChuan for CheckAllOrder instead.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal built by
        /// string.Format, e.g. ab'c becomes ab''c. Null stays null, and string.Format then renders
        /// it as an empty string.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 商业批发订货单（补货明细）
        /// </summary>
        /// <param name="models">模型集合</param>
        /// <returns>Result</returns>
        public override Result BnAdd(List<bnUpdata> models)
        {
            Result result = new Result();
            StringBuilder sbStrSql = null;
            // Every early return below leaves bResult false; it turns true only after the batch
            // write succeeds.
            result.bResult = false;
            SqlParameter[] parameters = null;
            // Holds the header and child inserts of all models in upload order, so one write call
            // covers the whole batch.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            // Models are validated and queued one after another; a failure in a later model also
            // discards the commands already queued for earlier ones.
            foreach (bnUpdata model in models)
            {
                #region 上传单号验证

                // Only a master whose softid equals -31 is accepted; a null master also ends the
                // whole batch here.
                if (model.master == null || model.master.softid != -31)//企业序号
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Result is replaced by the helper's answer for this sheet number and table. A
                // null oper_date passes an empty date string; otherwise the date is formatted down
                // to seconds.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "co_t_order_main",
                                            model.master.oper_date == null ? "" : Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                // When the helper rejects the sheet, its own message is returned unchanged.
                if (result.bResult == false)
                    return result;

                #endregion
                // Reset because the helper set bResult to true, and the early returns below must
                // still report failure.
                result.bResult = false;

                #region 默认单头信息

                // Validity runs 14 days past oper_date, or 14 days past the current time when
                // oper_date is null. For example, an order made at 09:30 on some day is valid
                // until 09:30 fourteen days later.
                DateTime valid = DateTime.Now;//有效期
                if (model.master.oper_date != null)
                {
                    valid = Convert.ToDateTime(model.master.oper_date).AddDays(14);
                }
                else
                {
                    valid = valid.AddDays(14);
                }
                // Running total of the detail amounts, compared with the header's sheet_amt once
                // the detail loop ends.
                decimal tmpMonTal = 0;
                string branch_no = model.master.branch_no;
                string d_branch_no = model.master.d_branch_no;

                #endregion
                sbStrSql = new StringBuilder();
                sbStrSql.Append("insert into co_t_order_main(");
                sbStrSql.Append("sheet_no,branch_no,sup_no,trans_no,total_amount,oper_id,order_man,oper_date,approve_man,approve_date,approve_flag,order_status,memo,sale_way,discount,valid_date,coin_code)");
                sbStrSql.Append("values(");
                // Literal values fill trans_no with 'N', approve_man with '0' and sale_way with
                // 'A'. The sup_no column receives the destination branch, and order_man receives
                // deal_man.
                sbStrSql.Append("@sheet_no,@branch_no,@d_branch_no,'N',@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@approve_flag,@order_flag,@m_memo,'A',@discount,@valid_date,@coin_code)");
                parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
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
						new SqlParameter("@discount", SqlDbType.Decimal,8),
						new SqlParameter("@valid_date", SqlDbType.DateTime),
                        new SqlParameter("@coin_code", SqlDbType.VarChar,3)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branch_no;
                parameters[2].Value = d_branch_no;
                parameters[3].Value = model.master.sheet_amt;
                parameters[4].Value = model.master.oper_id;
                parameters[5].Value = model.master.deal_man;
                parameters[6].Value = model.master.oper_date;
                // approve_date gets the upload time from DateTimeEx; ApproveBn later overwrites it
                // with the database time.
                parameters[7].Value = DateTimeEx.GetNowLongDate;
                // approve_flag always starts as "0", which lets the not-approved checks in
                // ApproveBn match this row.
                parameters[8].Value = "0";
                // order_status gets only the second character of order_flag, e.g. "A1" gives "1".
                // A null value, or one shorter than two characters, throws before anything is
                // written.
                parameters[9].Value = model.master.order_flag.Substring(1, 1);
                parameters[10].Value = model.master.m_memo;
                // An empty detail list throws here, because index 0 is read before the detail loop
                // runs.
                parameters[11].Value = model.detail[0].zk_rate;//单据上传的折扣为明细中的第一条的折扣
                parameters[12].Value = valid;
                parameters[13].Value = string.IsNullOrWhiteSpace(model.master.coin_code) ? "RMB" : model.master.coin_code;

                // The command is only queued here; nothing reaches the database until every model
                // has been validated.
                cmdList.Add(new CommandInfo(sbStrSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_main表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + sbStrSql);

                #region 单身信息

                // Each detail row is checked against the item master before its insert is queued.
                foreach (bn_detail dt in model.detail)
                {
                    // A new BizGoods is created per row, and the lookup uses the uploaded item_id.
                    bi_t_item_infoResult goodsInfo = new BizGoods().GetInfo(dt.item_id);
                    // A missing item, or one with a null item_subno, ends the whole batch; the
                    // message names this sheet and the item id.
                    if (goodsInfo == null || goodsInfo.item_subno == null)
                    {
                        result.errMsg = "要货申请单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + dt.item_id + " 不存在!";
                        return result;
                    }
                    // ToDecimalEx converts sub_amt only for the running total; the raw sub_amt is
                    // what gets stored in sub_amount.
                    tmpMonTal += UtilityHandler.ToDecimalEx(dt.sub_amt);
                    sbStrSql = new StringBuilder();
                    sbStrSql.Append("insert into co_t_order_child(");
                    sbStrSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,order_qnty,out_qty,in_price,sub_amount,other1,discount,color_no,cm_no)");
                    sbStrSql.Append("values(");
                    // out_qty is fixed at 0 through @mo_qty, unit_factor takes the detail's
                    // max_pack, and other1 holds the line memo.
                    sbStrSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@mo_qty,@real_prc,@sub_amt,@m_memo,@discount,@color_no,@cm_no)");
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
						new SqlParameter("@sheet_sort", SqlDbType.Int,11),
						new SqlParameter("@item_id", SqlDbType.VarChar,13),
						new SqlParameter("@input_bar", SqlDbType.VarChar,30),
						new SqlParameter("@unit_no", SqlDbType.VarChar,30),
						new SqlParameter("@curr_pack", SqlDbType.Decimal,14),
						new SqlParameter("@sub_qty", SqlDbType.Decimal,14),
						new SqlParameter("@mo_qty", SqlDbType.Decimal,14),
						new SqlParameter("@real_prc", SqlDbType.Decimal,14),
						new SqlParameter("@sub_amt", SqlDbType.Decimal,14),
						new SqlParameter("@m_memo", SqlDbType.VarChar,60),
						new SqlParameter("@discount", SqlDbType.Decimal,8),
                        new SqlParameter("@color_no", SqlDbType.VarChar,6),
                        new SqlParameter("@cm_no", SqlDbType.VarChar,6)};

                    // Each child row uses the detail's own sheet_no rather than the header's.
                    // ApproveBn counts child rows by the header's number, so rows carrying a
                    // different number are not found there.
                    parameters[0].Value = dt.sheet_no;
                    parameters[1].Value = dt.sheet_sort;
                    parameters[2].Value = goodsInfo.item_no;//使用云端上的商品ID
                    parameters[3].Value = goodsInfo.barcode;//使用云端上的条码
                    parameters[4].Value = dt.unit_no;
                    parameters[5].Value = dt.max_pack;
                    parameters[6].Value = dt.sub_qty;
                    // Always 0 at upload; this is the value written to out_qty.
                    parameters[7].Value = 0;
                    parameters[8].Value = dt.real_prc;
                    parameters[9].Value = dt.sub_amt;
                    parameters[10].Value = dt.m_memo;
                    parameters[11].Value = dt.zk_rate;
                    parameters[12].Value = dt.color_no;
                    parameters[13].Value = dt.cm_no;

                    cmdList.Add(new CommandInfo(sbStrSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + sbStrSql);
                }
                #endregion
                //码单金额检查
                if (tmpMonTal != model.master.sheet_amt)
                {
                    // The comparison is exact: details of 10.50 and 4.50 sum to 15.00 and pass
                    // against a header of 15.00. Against a header of 15.01 they fail, and the
                    // whole batch is rejected with both totals in the message.
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + tmpMonTal + "," + model.master.sheet_amt;
                    return result;
                }
            }
            // All queued commands of all models go in one call. Its return is converted with
            // ToIntEx, and only a value above zero counts as success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // Approval runs per model after the write, in upload order. Each failure
                // overwrites approveErr, so only the last failing sheet's message remains.
                foreach (bnUpdata model in models)
                {
                    // is_approve must be exactly the string "1"; any other value, including null,
                    // leaves the sheet unapproved.
                    if (model.is_approve == "1")
                    {
                        // The last two characters of branch_no are dropped before approval, e.g.
                        // "000101" becomes "0001". A value of two characters or fewer is passed
                        // unchanged.
                        string branch = model.master.branch_no.Length > 2 ? model.master.branch_no.Substring(0, model.master.branch_no.Length - 2) : model.master.branch_no;
                        // ApproveBn writes this trimmed branch into cm_branch.
                        SaveReturnResult returnResult = ApproveBn(branch, model.master.sheet_no, model.master.oper_id);
                        if (!returnResult.boolReturn)
                        {
                            result.approveErr = returnResult.errmessage;
                        }
                    }
                }
            }
            else { result.errMsg = "上传失败！"; }
            return result;
        }

        /// <summary>
        /// 审核要货申请单,审核销售数量回写
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveBn(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult SaveReturnResult = new SaveReturnResult();
            SaveReturnResult.boolReturn = false;
            // Default message, kept only if no later step replaces it.
            SaveReturnResult.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核要货申请单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));

            try
            {
                // First check: the header must exist at all.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}'", SqlEscape(sheetNo))) <= 0)
                {
                    SaveReturnResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return SaveReturnResult;
                }
                // Second check: at least one header with approve_flag other than '1' must exist.
                // IsNull makes a NULL flag count as not approved.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlEscape(sheetNo))) <= 0)
                {
                    SaveReturnResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return SaveReturnResult;
                }
                // Third check: at least one child row must have a positive order_qnty. IsNull
                // makes a NULL quantity count as zero, so such rows do not qualify.
                if (DbHelperSQL.GetCount("co_t_order_child", string.Format("sheet_no ='{0}' And IsNull(order_qnty,0) > 0 ", SqlEscape(sheetNo))) <= 0)
                {
                    SaveReturnResult.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return SaveReturnResult;
                }
                // The WHERE repeats the not-approved condition, so a sheet approved between the
                // checks and this update is not stamped again. approve_date and oper_date both
                // take the database time, and cm_branch takes branchNo.
                string update_sql = string.Format("update co_t_order_main set approve_flag= '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlEscape(branchNo), SqlEscape(sheetNo));
                List<string> cmds = new List<string> { update_sql };
                // Success means ExecuteSqlTran returned more than zero. A result of zero, e.g.
                // when the guard matched no row, leads to "审核失败!".
                bool isStockUp = DbHelperSQL.ExecuteSqlTran(cmds) > 0 ? true : false;
                if (isStockUp)
                {
                    // Runs only after the flag update succeeded. It receives the sheet, the
                    // operator and the document type label, and its return value is not examined.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "要货申请单");
                    SaveReturnResult.boolReturn = true;
                    SaveReturnResult.errmessage = "审核成功!";
                }
                else
                {
                    SaveReturnResult.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                // The exception is logged under this class's type before its message replaces the
                // default text.
                Log.WriteLog(typeof(BizLianSuoUpload), e);
                // On any exception the caller receives the exception's message as the message, and
                // boolReturn stays false.
                SaveReturnResult.errmessage = e.Message;
            }
            return SaveReturnResult;
        }

        /// <summary>
        /// 新增直配单(直配单)
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result IcAdd(List<icUpdata> models)
        {
            Result result = new Result();
            StringBuilder sbStrSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();

            foreach (icUpdata model in models)
            {
                #region 上传单号验证

                // Same company check as the other upload methods: a null master, or any softid
                // other than -31, ends the batch.
                if (model.master == null || model.master.softid != -31)//企业序号
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The sheet number is checked against ic_t_dist_inout_master, the table the header
                // goes into.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_dist_inout_master",
                                    model.master.oper_date == null ? "" : Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));


                if (result.bResult == false)
                    return result;
                #endregion

                // Cleared again after the helper's success, so the detail and amount failures
                // below report false.
                result.bResult = false;

                #region 默认单头信息
                decimal tmpMonTal = 0;
                string branch_no = model.master.branch_no;
                string d_branch_no = model.master.d_branch_no;
                #endregion

                sbStrSql = new StringBuilder();
                sbStrSql.Append("insert into ic_t_dist_inout_master(");
                sbStrSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,tax_amount,oper_id,deal_man,");
                sbStrSql.Append("oper_date,approve_flag,order_status,other1,num1,num2,num3,total_amount");
                sbStrSql.Append(")values(");
                // Fixed values: trans_no 'ZP', tax_amount 0, and num1 to num3 set to 0.
                sbStrSql.Append("@sheet_no,@branch_no,@d_branch_no,'ZP',@voucher_no,0,@oper_id,@deal_man,");
                sbStrSql.Append("@oper_date,@approve_flag,@order_flag,@m_memo,0,0,0,@total_amount)");
                parameters = new SqlParameter[]
					{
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
                        new SqlParameter("@total_amount", SqlDbType.Decimal,8)
                    };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branch_no;
                parameters[2].Value = d_branch_no;
                parameters[3].Value = model.master.voucher_no;
                parameters[4].Value = model.master.oper_id;
                parameters[5].Value = model.master.deal_man;
                parameters[6].Value = model.master.oper_date;
                // approve_flag is always written as "0", which leaves approval to ApproveIc.
                parameters[7].Value = "0";
                // Unlike BnAdd, order_status is taken whole from the model, and other1 holds the
                // header's other1.
                parameters[8].Value = model.master.order_status;
                parameters[9].Value = model.master.other1;
                // total_amount is stored as uploaded; ApproveIc later replaces it with the rounded
                // sum of the details.
                parameters[10].Value = model.master.total_amount;
                cmdList.Add(new CommandInfo(sbStrSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + sbStrSql);

                #region 单身信息

                foreach (ic_t_dist_inout_detail dt in model.detail)
                {
                    // The lookup uses item_no here, where the other upload methods use item_id.
                    bi_t_item_infoResult goodsInfo = new BizGoods().GetInfo(dt.item_no);
                    if (goodsInfo == null || goodsInfo.item_subno == null)
                    {
                        result.errMsg = "直配单单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + dt.item_no + " 不存在!";
                        return result;
                    }
                    // ToDecimalEx of sub_amount feeds the total that is checked against
                    // total_amount.
                    tmpMonTal += UtilityHandler.ToDecimalEx(dt.sub_amount);
                    sbStrSql = new StringBuilder();
                    sbStrSql.Append("insert into ic_t_dist_inout_detail(");
                    sbStrSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,order_freeqty,real_qty,in_price,sub_amount,tax,valid_date,");
                    sbStrSql.Append("other1,discount,cost_price,num1,num2,num3,voucher_no,chest_no,out_price,inoutap_qty,old_outprice,color_no,cm_no)");
                    sbStrSql.Append("values(");
                    // real_qty, tax, cost_price, inoutap_qty, old_outprice and num1 to num3 are
                    // written as 0, and valid_date as NULL.
                    sbStrSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@unit_factor,@inout_qty,@order_freeqty,0,@in_price,@sub_amt,0,null,");
                    sbStrSql.Append("@m_memo,@discount,0,0,0,0,@voucher_no,@chest_no,@out_price,0,0,@color_no,@cm_no)");
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
						new SqlParameter("@sheet_sort", SqlDbType.Int,11),
						new SqlParameter("@item_id", SqlDbType.VarChar,13),
						new SqlParameter("@input_bar", SqlDbType.VarChar,30),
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
						new SqlParameter("@out_price", SqlDbType.Decimal,8),
                        new SqlParameter("@color_no", SqlDbType.VarChar,6),
                        new SqlParameter("@cm_no", SqlDbType.VarChar,6)
                    };
                    parameters[0].Value = dt.sheet_no;
                    parameters[1].Value = dt.sheet_sort;
                    parameters[2].Value = goodsInfo.item_no;//使用云端上的商品ID
                    parameters[3].Value = goodsInfo.barcode;//使用云端上的条码
                    parameters[4].Value = dt.unit_no;
                    parameters[5].Value = dt.unit_factor;
                    parameters[6].Value = dt.inout_qty;
                    parameters[7].Value = dt.order_freeqty;
                    parameters[8].Value = dt.in_price;
                    parameters[9].Value = dt.sub_amount;
                    parameters[10].Value = dt.other1;
                    parameters[11].Value = dt.discount;
                    parameters[12].Value = dt.voucher_no;
                    parameters[13].Value = dt.chest_no;
                    parameters[14].Value = dt.out_price;
                    parameters[15].Value = dt.color_no;
                    parameters[16].Value = dt.cm_no;
                    // Queued like the header; nothing runs before the batch check at the end.
                    cmdList.Add(new CommandInfo(sbStrSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + sbStrSql);

                }
                #endregion
                //码单金额检查
                if (tmpMonTal != model.master.total_amount)
                {
                    // Exact comparison against total_amount: details of 3 and 4 pass against a
                    // header of 7 but fail against 7.5.
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + tmpMonTal + "," + model.master.total_amount;
                    return result;
                }
            }


            // One write call for every queued command of every model.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (icUpdata model in models)
                {
                    // Only the exact string "1" triggers approval for this sheet.
                    if (model.is_approve == "1")
                    {
                        // branch_no goes in full, because ApproveIc trims it itself.
                        SaveReturnResult returnResult = ApproveIc(model.master.branch_no, model.master.sheet_no, model.master.oper_id);
                        if (!returnResult.boolReturn)
                        {
                            // Overwritten by each failing sheet, so only the last message is kept.
                            result.approveErr = returnResult.errmessage;
                        }
                    }
                }
            }
            else { result.errMsg = "上传失败！"; }
            return result;
        }

        /// <summary>
        /// 审核直配单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveIc(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult SaveReturnResult = new SaveReturnResult();
            SaveReturnResult.boolReturn = false;
            SaveReturnResult.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核直配单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // First check: the header must exist.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", SqlEscape(sheetNo))) <= 0)
                {
                    SaveReturnResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return SaveReturnResult;
                }
                // The second check joins header and details. It needs at least one detail row and
                // a header whose approve_flag is NULL or '0'. Any other flag value, not only '1',
                // is reported as already approved, and so is a header with no details.
                if (DbHelperSQL.GetCount(" ic_t_dist_inout_master a,ic_t_dist_inout_detail b "
                    , string.Format(" a.sheet_no = b.sheet_no AND isnull(a.approve_flag,'0')='0' AND b.sheet_no ='{0}' ", SqlEscape(sheetNo))) <= 0)
                {
                    SaveReturnResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return SaveReturnResult;
                }
                //更新主单汇总额
                StringBuilder stbupdate = new StringBuilder();
                // Sets total_amount to the sum of the details, each rounded to two places: 1.005
                // and 2.004 give 1.01 + 2.00 = 3.01. The update matches only while the header is
                // not yet approved.
                stbupdate.AppendFormat(@"update a SET a.total_amount =(SELECT sum(round(b.sub_amount,2)) FROM ic_t_dist_inout_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_dist_inout_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlEscape(sheetNo));
                string upTotalAmountSql = stbupdate.ToString();

                // Example: "000101" becomes "0001". A null branchNo throws here and is handled by
                // the catch below.
                branchNo = branchNo.Length > 2 ? branchNo.Substring(0, branchNo.Length - 2) : branchNo;
                string update_sql = string.Format("update ic_t_dist_inout_master set approve_flag = '1',approve_date=getdate(),oper_date =getdate(),cm_branch='{0}' where sheet_no = '{1}' and IsNull(approve_flag,'') != '1'", SqlEscape(branchNo), SqlEscape(sheetNo));
                // Order matters: the total update comes first because its WHERE needs approve_flag
                // other than '1'. Running the flag update first would leave the total update
                // matching nothing.
                List<string> cmds = new List<string> { upTotalAmountSql, update_sql };
                // Success only requires ExecuteSqlTran to return a count above zero for the two
                // statements.
                bool isStockUp = DbHelperSQL.ExecuteSqlTran(cmds) > 0 ? true : false;
                if (isStockUp)
                {
                    // Runs only after a successful update, with the label "直配单"; its return value
                    // is ignored.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "直配单");
                    SaveReturnResult.boolReturn = true;
                    SaveReturnResult.errmessage = "审核成功!";
                }
                else
                {
                    SaveReturnResult.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), e);
                // Any exception ends approval with boolReturn false and the exception's own
                // message.
                SaveReturnResult.errmessage = e.Message;
            }
            return SaveReturnResult;
        }

        /// <summary>
        /// 新增配送入库单(配送配货,移动进货)
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result MiAdd(List<miUpdata> models)
        {
            Result result = new Result();
            StringBuilder sbStrSql = null;
            SqlParameter[] parameters = null;
            result.bResult = false;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            foreach (miUpdata model in models)
            {
                #region 上传单号验证

                // Same softid -31 requirement as the other upload methods.
                if (model.master == null || model.master.softid != -31)//企业序号
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The sheet number is checked against the distribution header table.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_dist_inout_master",
                                           model.master.oper_date == null ? "" : Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (result.bResult == false)
                    return result;
                #endregion
                // Reset after the helper's success so the later early returns report failure.
                result.bResult = false;

                #region 默认单头信息

                decimal tmpMonTal = 0;
                string branch_no = model.master.branch_no;
                string d_branch_no = model.master.d_branch_no;

                #endregion

                sbStrSql = new StringBuilder();
                sbStrSql.Append("insert into ic_t_dist_inout_master(");
                sbStrSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,total_amount,oper_id,deal_man,oper_date,approve_man,approve_date,valid_date,approve_flag,order_status,other1,other3)");
                sbStrSql.Append(" values(");
                // Fixed values: trans_no 'MI', approve_man '0', order_status '0' and other3
                // '商业安卓前台'. voucher_no takes mo_sheet, and valid_date takes pay_date.
                sbStrSql.Append("@sheet_no,@branch_no,@d_branch_no,'MI',@mo_sheet,@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@pay_date,@approve_flag,'0',@m_memo,'商业安卓前台')");
                parameters = new SqlParameter[]
					{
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
						new SqlParameter("@m_memo", SqlDbType.VarChar,60)
                    };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branch_no;
                parameters[2].Value = d_branch_no;
                parameters[3].Value = model.master.mo_sheet;
                parameters[4].Value = model.master.sheet_amt;
                parameters[5].Value = model.master.oper_id;
                parameters[6].Value = model.master.deal_man;
                parameters[7].Value = model.master.oper_date;
                // Upload time goes into approve_date; ApproveMi overwrites it with the database
                // time.
                parameters[8].Value = DateTimeEx.GetNowLongDate;
                parameters[9].Value = model.master.pay_date;
                // approve_flag starts as "0", so ApproveMi's not-approved check can match this
                // row.
                parameters[10].Value = "0";
                parameters[11].Value = model.master.m_memo;
                cmdList.Add(new CommandInfo(sbStrSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + sbStrSql);

                #region 单身信息

                foreach (mi_detail dt in model.detail)
                {
                    bi_t_item_infoResult goodsInfo = new BizGoods().GetInfo(dt.item_id);
                    if (goodsInfo == null || goodsInfo.item_subno == null)
                    {
                        result.errMsg = "配送入库单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + dt.item_id + " 不存在!";
                        return result;
                    }
                    tmpMonTal += UtilityHandler.ToDecimalEx(dt.sub_amt);
                    sbStrSql = new StringBuilder();
                    sbStrSql.Append("insert into ic_t_dist_inout_detail(");
                    sbStrSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,real_qty,in_price,out_price,sub_amount,valid_date,other1,voucher_no,chest_no,discount,");
                    sbStrSql.Append("color_no,cm_no,inoutap_qty)");
                    sbStrSql.Append(" values(");
                    // in_price takes org_prc and out_price takes real_prc, while @mo_qty fills
                    // real_qty.
                    sbStrSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@mo_qty,@org_prc,@real_prc,@sub_amt,@valid_date,@m_memo,@voucher_no,@chest_no,@discount,");
                    sbStrSql.Append("@color_no,@cm_no,@inoutap_qty)");
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
						new SqlParameter("@sheet_sort", SqlDbType.Int,11),
						new SqlParameter("@item_id", SqlDbType.VarChar,13),
						new SqlParameter("@input_bar", SqlDbType.VarChar,26),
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
						new SqlParameter("@chest_no", SqlDbType.VarChar,20),
						new SqlParameter("@discount", SqlDbType.Decimal,8),
                        new SqlParameter("@color_no", SqlDbType.VarChar,6),
                        new SqlParameter("@cm_no", SqlDbType.VarChar,6),
                        new SqlParameter("@inoutap_qty", SqlDbType.Decimal,14)
                    };

                    parameters[0].Value = dt.sheet_no;
                    parameters[1].Value = dt.sheet_sort;
                    parameters[2].Value = goodsInfo.item_no;//使用云端上的商品ID
                    parameters[3].Value = goodsInfo.barcode;//使用云端上的条码
                    parameters[4].Value = dt.unit_no;
                    parameters[5].Value = dt.max_pack;
                    parameters[6].Value = dt.sub_qty;
                    // Always 0; this is the real_qty value at upload.
                    parameters[7].Value = 0;
                    parameters[8].Value = dt.org_prc;
                    parameters[9].Value = dt.real_prc;
                    parameters[10].Value = dt.sub_amt;
                    parameters[11].Value = dt.valid_date;
                    parameters[12].Value = dt.m_memo;
                    parameters[13].Value = dt.voucher_no;
                    parameters[14].Value = dt.chest_no;
                    parameters[15].Value = dt.zk_rate;
                    parameters[16].Value = dt.color_no;
                    parameters[17].Value = dt.cm_no;
                    parameters[18].Value = dt.inoutap_qty;//箱数
                    cmdList.Add(new CommandInfo(sbStrSql.ToString(), parameters));
                    // This log reads the values from the detail and goods objects rather than from
                    // the parameter array; they are the same values that were bound.
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + dt.sheet_no + ",sheet_sort " + dt.sheet_sort + ",item_id " + goodsInfo.item_no + " ；SQL语句：" + sbStrSql);
                }
                #endregion

                //码单金额检查
                if (tmpMonTal != model.master.sheet_amt)
                {
                    // Exact comparison of the detail sum with sheet_amt; any difference rejects
                    // the batch.
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + tmpMonTal + "," + model.master.sheet_amt;
                    return result;
                }
            }
            // cmdList is never null here. Every validated model queues at least its header, so
            // Count is zero only when models is empty.
            if (cmdList != null && cmdList.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                    foreach (miUpdata model in models)
                    {
                        // Only the exact string "1" triggers approval.
                        if (model.is_approve == "1")
                        {
                            // Trims the last two characters as in BnAdd, e.g. "000101" becomes
                            // "0001". ApproveMi stores the value as given.
                            string branch = model.master.branch_no.Length > 2 ? model.master.branch_no.Substring(0, model.master.branch_no.Length - 2) : model.master.branch_no;
                            SaveReturnResult returnResult = ApproveMi(branch, model.master.sheet_no, model.master.oper_id);
                            if (!returnResult.boolReturn)
                            {
                                result.approveErr = returnResult.errmessage;
                            }
                        }
                    }
                }
                else { result.errMsg = "上传失败！"; }
            }
            else
            {
                // Empty upload: success is reported and no approval runs.
                result.errMsg = "上传成功！";
                result.bResult = true;
            }
            return result;
        }

        /// <summary>
        /// 审核配送入库单，审核配送数量回写
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveMi(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult SaveReturnResult = new SaveReturnResult();
            SaveReturnResult.boolReturn = false;
            SaveReturnResult.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("配送入库审核 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // First check: the header must exist.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", SqlEscape(sheetNo))) <= 0)
                {
                    SaveReturnResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return SaveReturnResult;
                }
                // Second check: at least one header row that is not yet approved, with NULL
                // counted as not approved.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlEscape(sheetNo))) <= 0)
                {
                    SaveReturnResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return SaveReturnResult;
                }

                //更新主单汇总额
                StringBuilder stbupdate = new StringBuilder();
                // The total is the sum of the details, each rounded to two places. With no detail
                // rows, SUM yields NULL and total_amount becomes NULL.
                stbupdate.AppendFormat(@"update a SET a.total_amount =( SELECT sum(round(b.sub_amount,2)) FROM ic_t_dist_inout_detail b WHERE b.sheet_no =a.sheet_no ) FROM ic_t_dist_inout_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlEscape(sheetNo));
                string upTotalAmountSql = stbupdate.ToString();
                // branchNo arrives already trimmed by MiAdd and is stored as given.
                string update_sql = string.Format("update ic_t_dist_inout_master set approve_flag = '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no = '{1}' and IsNull(approve_flag,'') != '1'", SqlEscape(branchNo), SqlEscape(sheetNo));
                // The total update stays first because the flag update would stop it from
                // matching.
                List<string> cmds = new List<string> { upTotalAmountSql , update_sql };
                bool isStockUp = DbHelperSQL.ExecuteSqlTran(cmds) > 0 ? true : false;
                if (isStockUp)
                {
                    // Runs only after a successful update, with the label "配送入库单".
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "配送入库单");
                    SaveReturnResult.boolReturn = true;
                    SaveReturnResult.errmessage = "审核成功!";
                }
                else
                {
                    SaveReturnResult.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), e);
                // On any exception the caller receives the exception's message, and boolReturn
                // stays false.
                SaveReturnResult.errmessage = e.Message;
            }
            return SaveReturnResult;
        }

        /// <summary>
        /// 新增配送出库单(配送移动出库)
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result MoAdd(List<moUpdata> models)
        {
            Result result = new Result();
            StringBuilder sbStrSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();

            foreach (moUpdata model in models)
            {
                #region 上传单号验证

                // Same softid -31 requirement as the other upload methods.
                if (model.master == null || model.master.softid != -31)//企业序号
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The sheet number is checked against the distribution header table.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_dist_inout_master",
                                           model.master.oper_date == null ? "" : Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));


                if (result.bResult == false)
                    return result;
                #endregion
                result.bResult = false;

                #region 默认单头信息
                decimal tmpMonTal = 0;
                string branch_no = model.master.branch_no;
                string d_branch_no = model.master.d_branch_no;

                #endregion

                sbStrSql = new StringBuilder();
                sbStrSql.Append("insert into ic_t_dist_inout_master(");
                sbStrSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,order_status,total_amount,oper_id,deal_man,oper_date,approve_man,approve_date,[valid_date],approve_flag,other1,other3)");
                sbStrSql.Append("values(");
                // Fixed values: approve_man '0' and other3 '商业安卓前台'. valid_date takes pay_date.
                sbStrSql.Append("@sheet_no,@branch_no,@d_branch_no,'MO',@bn_sheet,@mi_flag,@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@pay_date,@approve_flag,@m_memo,'商业安卓前台')");
                parameters = new SqlParameter[]
					{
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
                        new SqlParameter("@m_memo", SqlDbType.VarChar,200)
                    };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branch_no;
                parameters[2].Value = d_branch_no;
                parameters[3].Value = model.master.bn_sheet;
                // Only the second character is used, e.g. "A1" gives "1". A null mi_flag, or one
                // shorter than two characters, throws before any write.
                parameters[4].Value = model.master.mi_flag.Substring(1, 1);
                parameters[5].Value = model.master.sheet_amt;
                parameters[6].Value = model.master.oper_id;
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.oper_date;
                // Upload time goes into approve_date; ApproveMo overwrites it with the database
                // time.
                parameters[9].Value = DateTimeEx.GetNowLongDate;
                parameters[10].Value = model.master.pay_date;
                // approve_flag starts as "0", so ApproveMo's checks can match this row.
                parameters[11].Value = "0";
                parameters[12].Value = model.master.m_memo;
                cmdList.Add(new CommandInfo(sbStrSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + sbStrSql);


                #region 单身信息

                foreach (mo_detail dt in model.detail)
                {
                    // Same item lookup by item_id as BnAdd and MiAdd; a miss ends the batch.
                    bi_t_item_infoResult goodsInfo = new BizGoods().GetInfo(dt.item_id);
                    if (goodsInfo == null || goodsInfo.item_subno == null)
                    {
                        result.errMsg = "配送入库单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + dt.item_id + " 不存在!";
                        return result;
                    }
                    // ToDecimalEx of sub_amt feeds the total compared with sheet_amt.
                    tmpMonTal += UtilityHandler.ToDecimalEx(dt.sub_amt);
                    sbStrSql = new StringBuilder();
                    sbStrSql.Append("insert into ic_t_dist_inout_detail(");
                    sbStrSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,real_qty,");
                    sbStrSql.Append("order_freeqty,voucher_no,inoutap_qty,discount,color_no,cm_no, chest_no)");
                    sbStrSql.Append("values(");
                    // real_qty is fixed at 0, and order_freeqty receives mi_qty.
                    sbStrSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@org_prc,@real_prc,@sub_amt,@valid_date,@m_memo,0,");
                    sbStrSql.Append("@mi_qty,@voucher_no,@inoutap_qty,@discount,@color_no,@cm_no, @chest_no)");
                    parameters = new SqlParameter[]
					{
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
                        new SqlParameter("@inoutap_qty", SqlDbType.Int,11),
                        new SqlParameter("@discount",SqlDbType.Decimal,8),
                        new SqlParameter("@color_no", SqlDbType.VarChar,6),
                        new SqlParameter("@cm_no", SqlDbType.VarChar,6),
                        new SqlParameter("@chest_no",SqlDbType.VarChar,20)
                    };
                    parameters[0].Value = dt.sheet_no;
                    parameters[1].Value = dt.sheet_sort;
                    parameters[2].Value = goodsInfo.item_no;//使用云端上的商品ID
                    parameters[3].Value = goodsInfo.barcode;//使用云端上的条码
                    parameters[4].Value = dt.unit_no;
                    parameters[5].Value = dt.max_pack;
                    parameters[6].Value = dt.sub_qty;
                    parameters[7].Value = dt.org_prc;
                    parameters[8].Value = dt.real_prc;
                    parameters[9].Value = dt.sub_amt;
                    parameters[10].Value = dt.valid_date;
                    parameters[11].Value = dt.m_memo;
                    parameters[12].Value = dt.mi_qty;
                    parameters[13].Value = dt.voucher_no;
                    parameters[14].Value = dt.inoutap_qty;
                    parameters[15].Value = dt.zk_rate;
                    parameters[16].Value = dt.color_no;
                    parameters[17].Value = dt.cm_no;
                    parameters[18].Value = dt.chest_no;
                    cmdList.Add(new CommandInfo(sbStrSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_id " + parameters[2].Value + " ；SQL语句：" + sbStrSql);

                }
                #endregion
                //码单金额检查
                if (tmpMonTal != model.master.sheet_amt)
                {
                    // Exact comparison: a single cent of difference between the detail sum and
                    // sheet_amt rejects the batch.
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + tmpMonTal + "," + model.master.sheet_amt;
                    return result;
                }
            }

            // One write call for all queued commands.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (moUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // Trims the last two characters, e.g. "000101" becomes "0001"; short
                        // values pass unchanged.
                        string branch = model.master.branch_no.Length > 2 ? model.master.branch_no.Substring(0, model.master.branch_no.Length - 2) : model.master.branch_no;
                        SaveReturnResult returnResult = ApproveMo(branch, model.master.sheet_no, model.master.oper_id);
                        if (!returnResult.boolReturn)
                        {
                            result.approveErr = returnResult.errmessage;
                        }
                    }
                }
            }
            else { result.errMsg = "上传失败！"; }
            return result;
        }

        /// <summary>
        /// 审核配送出库单，审核配送数量回写
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveMo(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult SaveReturnResult = new SaveReturnResult();
            SaveReturnResult.boolReturn = false;
            SaveReturnResult.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核配送出库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // First check: the header must exist.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", SqlEscape(sheetNo))) <= 0)
                {
                    SaveReturnResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return SaveReturnResult;
                }
                // Second check: at least one header not yet approved, with NULL counted as not
                // approved.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlEscape(sheetNo))) <= 0)
                {
                    SaveReturnResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return SaveReturnResult;
                }

                //更新主单汇总额
                StringBuilder stbupdate = new StringBuilder();
                    // The sum of details is rounded per row to two places. It matches only while
                    // approve_flag is not '1', which is why it precedes the flag update in the
                    // list.
                    stbupdate.AppendFormat(@"update a SET a.total_amount=(SELECT sum(round(b.sub_amount,2)) FROM ic_t_dist_inout_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_dist_inout_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no='{0}' ", SqlEscape(sheetNo));
                string upTotalAmountSql = stbupdate.ToString();
                // cm_branch receives branchNo as given, already trimmed by MoAdd.
                string update_sql = string.Format("update ic_t_dist_inout_master set approve_flag = '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no = '{1}' and IsNull(approve_flag,'') != '1'", SqlEscape(branchNo), SqlEscape(sheetNo));
                List<string> cmds = new List<string> { upTotalAmountSql , update_sql };
                bool isStockUp = DbHelperSQL.ExecuteSqlTran(cmds) > 0 ? true : false;
                if (isStockUp)
                {
                    // Runs only after a successful update, with the label "配送出库单".
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "配送出库单");
                    SaveReturnResult.boolReturn = true;
                    SaveReturnResult.errmessage = "审核成功!";
                }
                else
                {
                    SaveReturnResult.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), e);
                SaveReturnResult.errmessage = e.Message;
            }
            return SaveReturnResult;
        }

        /// <summary>
        /// 新增发货通知单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result FHAdd(List<fhUpdata> models)
        {
            return new Result() { bResult = false, errMsg = "上传失败！" };//商业新增发货通知单走快速批发接口
        }

        /// <summary>
        /// 审核发货通知单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveFH(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult SaveReturnResult = new SaveReturnResult();
            SaveReturnResult.boolReturn = false;
            SaveReturnResult.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核发货通知 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (DbHelperSQL.GetCount("tz_t_master", string.Format("sheet_no='{0}'", SqlEscape(sheetNo))) <= 0)
                {
                    SaveReturnResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return SaveReturnResult;
                }
                if (DbHelperSQL.GetCount("tz_t_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlEscape(sheetNo))) <= 0)
                {
                    SaveReturnResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return SaveReturnResult;
                }
                // Third check: at least one tz_t_detail row must have a positive real_qty; NULL
                // counts as zero.
                if (DbHelperSQL.GetCount("tz_t_detail", string.Format("sheet_no='{0}' And isNull(real_qty,0) > 0 ", SqlEscape(sheetNo))) <= 0)
                {
                    SaveReturnResult.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return SaveReturnResult;
                }
                // oper_date keeps its own date (style 102 gives yyyy.mm.dd) and takes the current
                // time of day (style 114 gives hh:mi:ss:mmm). For example, an oper_date at 08:00
                // approved at 15:20 becomes 15:20 on the same date. approve_man is set to the
                // literal '1001', and branchNo is stored without trimming.
                string update_sql = string.Format("update tz_t_master set approve_flag= '1',oper_date =convert(datetime, convert(varchar,oper_date, 102) + ' ' + convert(varchar, getdate(),114)),cm_branch='{0}', approve_man = '1001' where sheet_no='{1}' and IsNull(approve_flag,'')<> '1'", SqlEscape(branchNo), SqlEscape(sheetNo));
                List<string> cmds = new List<string> { update_sql };
                bool isStockUp = DbHelperSQL.ExecuteSqlTran(cmds) > 0 ? true : false;
                if (isStockUp)
                {
                    // Runs only after a successful update, with the label "发货通知单".
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "发货通知单");
                    SaveReturnResult.boolReturn = true;
                    SaveReturnResult.errmessage = "审核成功!";
                }
                else
                {
                    SaveReturnResult.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), e);
                SaveReturnResult.errmessage = e.Message;
            }
            return SaveReturnResult;
        }
        /// <summary>
        /// 上传调撥单信息
        /// </summary>
        /// <param name="models">模型集合</param>
        /// <returns>Result</returns>
        public override Result TmAdd(List<tmHXUpdata> models)
        {
            throw new NotImplementedException("该版本无此功能");
        }

        /// <summary>
        /// 上传零售单
        /// </summary>
        /// <param name="models">模型集合</param>
        /// <returns>Result</returns>
        public override Result LsAdd(List<lsUpdata> models)
        {
            throw new NotImplementedException("该版本无此功能");
        }
        /// <summary>
        /// 上传退厂单
        /// </summary>
        /// <param name="models">模型集合</param>
        /// <returns>Result</returns>
        public override Result TQAdd(List<icUpdata> models)
        {
            throw new NotImplementedException("该版本无此功能");
        }
        /// <summary>
        /// 上传配送退货单
        /// </summary>
        /// <param name="models">模型集合</param>
        /// <returns>Result</returns>
        public override Result BTAdd(List<btUpdata> models)
        {
            throw new NotImplementedException("该版本无此功能");
        }
    }
}
