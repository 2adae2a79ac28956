/*
 * Saves three kinds of uploaded wholesale document and can approve each one: order sheets go to
 * co_t_order_main and co_t_order_child, sales sheets to sm_t_salesheet and sm_t_salesheet_detail,
 * and customer returns to ic_t_inout_store_master and ic_t_inout_store_detail. Each save method
 * checks every uploaded model and builds parameterised INSERT commands for the header and for each
 * line, all in one shared list. Nothing is written until every model passes, and then the whole
 * list goes to DbHelperSQL.ExecuteSqlTranByUp in a single call. If that call succeeds, any model
 * with is_approve "1" is passed to the matching Approve method. That method checks the sheet's
 * state with row counts, runs string-built UPDATE statements through DbHelperSQL.ExecuteSqlTran
 * and, on success, calls CheckAllOrder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data.SqlClient;
namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// Implements the IPiFaXiaoShouUpload overrides. SsAdd, SoAdd and RiAdd share one save pattern,
    /// and each has a public approval method (ApproveSs, ApproveSo, ApproveRi) that it calls itself
    /// after a successful save. Callers may also call these methods on their own. The remaining
    /// three overrides only throw.
    /// </summary>
    public class BizPiFaXiaoShouUpload: IPiFaXiaoShouUpload
    {
        /// <summary>
        /// One shared instance used by all three save methods for the ChkIsSheetNo call on each
        /// model. The approval methods create a fresh BizQianTaiShangChuan for CheckAllOrder
        /// instead of using this field.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL string literal. For
        /// example, O'B becomes O''B and the SQL text reads 'O''B'. A null input returns null, and
        /// string.Format then renders it as an empty string, so the filter becomes sheet_no=''.
        /// Only the approval methods use this, because they build their SQL by formatting strings.
        /// The save methods bind SqlParameter values instead.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 批发订货保存
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SsAdd(List<ssUpdata> models)
        {
            // bResult stays false on every early return below, so any rejection reports failure
            // with errMsg explaining which model or line failed.
            Result returnResult = new Result();
            StringBuilder strSql = null;
            returnResult.bResult = false;
            SqlParameter[] parameters = null;
            // Collects the header and line INSERT commands for every model. They run only at the
            // end, so a rejection of any later model means no earlier model is written either.
            List<CommandInfo> otranscope = new List<CommandInfo>();
            foreach (ssUpdata model in models)
            {
                // A model with no master, or with any softid other than -31, stops the whole
                // upload before anything is queued for it.
                if (model.master == null || model.master.softid != -31)
                {
                    returnResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return returnResult;
                }
                // The Result returned by ChkIsSheetNo replaces returnResult, and a false bResult
                // is returned to the caller as is. When oper_date has no value, an empty string is
                // passed in place of the formatted date.
                returnResult = this.qtup.ChkIsSheetNo(null, model.master.sheet_no, "co_t_order_main", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!returnResult.bResult)
                {
                    return returnResult;
                }
                // Resets the flag after a passing check, so every later early return for this
                // model still reports failure.
                returnResult.bResult = false;
                // Running sum of the line amounts, compared with the header's sheet_amt once all
                // lines are processed.
                decimal TotalAmt = 0;
                string branchNo = model.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO co_t_order_main (p_sheet_no,");
                strSql.Append("sheet_no,sup_no,order_man,oper_id,valid_date,oper_date,total_amount,paid_amount,trans_no,order_status,");
                strSql.Append("coin_code,branch_no,sale_way,approve_man,num1,num2,num3,discount,approve_flag,memo,send_addr");
                strSql.Append(")VALUES(");
                strSql.Append(" '',@sheet_no,@sup_no,@order_man,@oper_id,@valid_date,@oper_date,@total_amount,");
                // Several header columns are fixed here rather than taken from the upload:
                // p_sheet_no '', paid_amount 0, trans_no 'S', order_status '0', sale_way 'A',
                // approve_man '0', num1 to num3 0 and discount 1.
                strSql.Append("0,'S','0',@coin_code,@branch_no,'A','0',0,0,0,1,@approve_flag,@memo,@send_addr)");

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
					        new SqlParameter("@memo", SqlDbType.VarChar,60),
					        new SqlParameter("@send_addr", System.Data.SqlDbType.VarChar,254)
		                };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.cust_no;
                parameters[2].Value = model.master.deal_man;
                parameters[3].Value = model.master.oper_id;
                // The header's valid_date comes from the first detail line, so model.detail must
                // hold at least one line. An empty list fails here with an index error before any
                // line is checked.
                parameters[4].Value = model.detail[0].valid_date;
                parameters[5].Value = model.master.oper_date;
                parameters[6].Value = model.master.sheet_amt;
                // A blank or whitespace-only coin_code is stored as "RMB".
                parameters[7].Value = string.IsNullOrWhiteSpace(model.master.coin_code) ? "RMB" : model.master.coin_code;
                parameters[8].Value = branchNo;
                // New order sheets are stored unapproved. ApproveSs only proceeds while
                // approve_flag is not '1'.
                parameters[9].Value = "0";
                parameters[10].Value = model.master.m_memo;
                parameters[11].Value = model.master.send_addr;
                otranscope.Add(new CommandInfo(strSql.ToString(), parameters));
                bi_t_item_infoResult item = null;
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[co_t_order_main表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value);
                // Each line is checked and queued in upload order. The first line whose item
                // cannot be found rejects the whole upload.
                foreach (ss_detail detail in model.detail)
                {
                    // A new BizGoods lookup is made per line. The stored item_no and barcode come
                    // from this catalogue record, not from the uploaded line.
                    item = new BizGoods().GetInfo(detail.item_id);
                    // Both a missing record and a record with a null item_subno count as "item
                    // does not exist".
                    if (item == null || item.item_subno == null)
                    {
                        returnResult.errMsg = "批发订货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return returnResult;
                    }
                    // ToDecimalEx converts each line's sub_amt before it is added. For example,
                    // lines of 10.50 and 4.25 give 14.75.
                    TotalAmt += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO co_t_order_child (sheet_no,item_no,unit_no,unit_factor,source_price,in_price,");
                    strSql.Append("order_qnty,sub_amount,real_qty,tax_rate,other1,num1,num2,num3,barcode,sheet_sort,discount,color_no,cm_no");
                    strSql.Append(" )VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    strSql.Append("@order_qnty,@sub_amount,@real_qty,0,@other1,0,0,0,@barcode,@sheet_sort,@discount,@color_no,@cm_no )");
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
					    new SqlParameter("@color_no",SqlDbType.VarChar,6),
                        new SqlParameter("@cm_no",SqlDbType.VarChar,6)};
                    // The line's own sheet_no is written, not the header's, so uploaded lines must
                    // already carry the matching sheet number.
                    parameters[0].Value = detail.sheet_no;
                    parameters[1].Value = item.item_no;
                    parameters[2].Value = detail.unit_no;
                    parameters[3].Value = detail.max_pack;
                    parameters[4].Value = detail.org_prc;
                    parameters[5].Value = detail.real_prc;
                    parameters[6].Value = detail.sub_qty;
                    parameters[7].Value = detail.sub_amt;
                    parameters[8].Value = detail.so_qty;
                    parameters[9].Value = detail.m_memo;
                    parameters[10].Value = item.barcode;
                    // sheet_sort is stored as uploaded and gives the line order within the sheet.
                    parameters[11].Value = detail.sheet_sort;
                    parameters[12].Value = detail.zk_rate;
                    parameters[13].Value = detail.color_no;
                    parameters[14].Value = detail.cm_no;
                    otranscope.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value);
                }

                //验证金额不相等

                if (TotalAmt != model.master.sheet_amt)
                {
                    returnResult.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + TotalAmt + "," + model.master.sheet_amt;
                    return returnResult;
                }
            }
            // The only database write in the save. ToIntEx converts the helper's return value, and
            // anything that is not above zero is reported as an upload failure, with approval
            // skipped for every model.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(otranscope)) > 0)
            {
                returnResult.errMsg = "上传成功！";
                returnResult.bResult = true;
                //验证是否需要审核
                foreach (ssUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // Drops the last two characters of branch_no for approval when it is
                        // longer than two characters. For example, "010203" becomes "0102", while
                        // "01" stays "01". branch_no must not be null here.
                        string branchNo = model.master.branch_no.Length > 2 ? model.master.branch_no.Substring(0, model.master.branch_no.Length - 2) : model.master.branch_no;
                        SaveReturnResult bbb = ApproveSs(branchNo, model.master.sheet_no, model.master.oper_id);
                        if (!bbb.boolReturn)
                        {
                            // Each failure overwrites approveErr, so when several models fail
                            // approval only the last message is kept.
                            returnResult.approveErr = bbb.errmessage;
                        }
                    }
                }
            }
            else
            {
                returnResult.errMsg = "上传失败！";
            }

            return returnResult;
        }

        /// <summary>
        /// 批发订货审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveSs(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure with a generic message. Each check below replaces the message
            // before returning early.
            SaveReturnResult returnResult = new SaveReturnResult();
            returnResult.boolReturn = false;
            returnResult.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核批发订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // First check: the sheet must exist in the header table at all.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", SqlSafe(sheetNo))) <= 0)
                {
                    returnResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return returnResult;
                }
                // Second check: at least one header row with this sheet_no must not yet be
                // approved. A null approve_flag counts as unapproved.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlSafe(sheetNo))) <= 0)
                {
                    returnResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return returnResult;
                }
                // Third check: at least one line must have a positive order_qnty. Lines with zero
                // or null quantity do not count.
                if (DbHelperSQL.GetCount("co_t_order_child", string.Format(" sheet_no ='{0}' And IsNull(order_qnty,0) > 0 ", SqlSafe(sheetNo))) <= 0)
                {
                    returnResult.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return returnResult;
                }
                // Flips the flag, stamps approve_date and oper_date with the server time and
                // stores branchNo in cm_branch. The approve_flag condition keeps an
                // already-approved sheet from being updated again.
                string sql1 = string.Format("update co_t_order_main set approve_flag = '1',approve_date=getdate(), oper_date=getdate(),cm_branch='{0}' where sheet_no = '{1}' and IsNull(approve_flag,'') != '1'", SqlSafe(branchNo), SqlSafe(sheetNo));
                List<string> list = new List<string>() { sql1 };
                // The result of ExecuteSqlTran must be above zero for the approval to count as
                // done.
                bool b = DbHelperSQL.ExecuteSqlTran(list) > 0;

                if (b)
                {
                    // Called only after a successful update, with the sheet number, the operator
                    // and the document-type label for order sheets.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "批发订货单");

                    returnResult.boolReturn = true;
                    returnResult.errmessage = "审核成功!";
                }
                else
                {
                    returnResult.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ex);
                // The exception's message is returned to the caller as the error message.
                returnResult.errmessage = ex.Message;
            }
            return returnResult;
        }

        /// <summary>
        /// 批发销售保存
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SoAdd(List<soUpdata> models)
        {
            Result returnResult = new Result();
            StringBuilder strSql = null;
            returnResult.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> otranscope = new List<CommandInfo>();
            foreach (soUpdata model in models)
            {
                // Same softid rule as the order save: a missing master or any softid other than
                // -31 stops the upload.
                if (model.master == null || model.master.softid != -31)
                {
                    returnResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return returnResult;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // Unlike the other two saves, oper_date is converted without a HasValue check
                // before the date string is passed to ChkIsSheetNo.
                returnResult = this.qtup.ChkIsSheetNo(null, model.master.sheet_no, "sm_t_salesheet", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!returnResult.bResult)
                {
                    return returnResult;
                }
                returnResult.bResult = false;
                decimal TotalAmt = 0;
                string branchNo = model.master.branch_no;
                strSql = new StringBuilder();
                // Fixed values in the sales header: pay_way 'A', discount 1, paid_amount 0,
                // approve_man '0' and num1 to num3 0.
                strSql.Append("INSERT INTO sm_t_salesheet (sheet_no,voucher_no,branch_no,cust_no,");
                strSql.Append("pay_way,real_amount,total_amount,approve_flag,oper_id,sale_man,oper_date,pay_date,");
                strSql.Append("coin_no,discount,paid_amount,approve_man,num1,num2,num3,other1,ystype_no,send_addr) ");
                strSql.Append("VALUES (");
                strSql.Append("@sheet_no,@voucher_no,@branch_no,@cust_no,");
                strSql.Append("'A',@real_amount,@total_amount,@approve_flag,@oper_id,@sale_man,@oper_date,@pay_date,");
                strSql.Append("@coin_no,1,0,'0',0,0,0,@other1,@ystype_no,@send_addr )");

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
                            new SqlParameter("@ystype_no",SqlDbType.VarChar,4),
                            new SqlParameter("@send_addr",SqlDbType.VarChar,254)
		                };
                parameters[0].Value = model.master.sheet_no;
                // The sales sheet's voucher_no holds the uploaded order_sheet number.
                parameters[1].Value = model.master.order_sheet;
                parameters[2].Value = branchNo;
                parameters[3].Value = model.master.cust_no;
                // real_amount gets the uploaded sheet_amt, while total_amount is stored as 0 here.
                // ApproveSo later recomputes both from the lines.
                parameters[4].Value = model.master.sheet_amt;
                parameters[5].Value = 0;
                // New sales sheets are stored with approve_flag "0", which ApproveSo treats as
                // unapproved.
                parameters[6].Value = "0";
                parameters[7].Value = model.master.oper_id;
                parameters[8].Value = model.master.deal_man;
                parameters[9].Value = model.master.oper_date;
                parameters[10].Value = model.master.pay_date;
                // A blank or whitespace-only coin_no is stored as "RMB".
                parameters[11].Value = string.IsNullOrWhiteSpace(model.master.coin_no) ? "RMB" : model.master.coin_no;
                parameters[12].Value = model.master.m_memo;
                parameters[13].Value = model.master.ystype_no;
                parameters[14].Value = model.master.send_addr;
                otranscope.Add(new CommandInfo(strSql.ToString(), parameters));
                bi_t_item_infoResult item = null;
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                // Each sales line is looked up and queued like the order lines. A missing item
                // rejects the whole upload with that sheet and item in the message.
                foreach (so_detail detail in model.detail)
                {
                    item = new BizGoods().GetInfo(detail.item_id);
                    if (item == null || item.item_subno == null)
                    {
                        returnResult.errMsg = "要货申请单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return returnResult;
                    }
                    // Same line-amount sum as the order save, checked exactly against sheet_amt
                    // after the loop.
                    TotalAmt += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO sm_t_salesheet_detail(sheet_no,item_no,unit_no,unit_factor,sale_price,real_price,");
                    strSql.Append("cost_price,sale_qnty,sale_money, sale_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,sale_flag,voucher_no,order_freeqty,oper_date,color_no,cm_no) ");
                    strSql.Append("VALUES(@sheet_no,@item_no,@unit_no,@unit_factor,@sale_price,@real_price,");
                    // sale_tax and num1 to num3 are written as 0, and sale_flag is fixed at '0' in
                    // the next part of the statement.
                    strSql.Append("@cost_price,@sale_qnty,@sale_money,0,@other1,0,0,0,@barcode,@sheet_sort, @ret_qnty,");
                    strSql.Append("@discount,'0',@voucher_no,@order_freeqty,@oper_date,@color_no,@cm_no)");
                    parameters = new SqlParameter[] { 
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
					    new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
					    new SqlParameter("@order_freeqty",SqlDbType.Decimal,14),
					    new SqlParameter("@oper_date",SqlDbType.DateTime),
					    new SqlParameter("@color_no",SqlDbType.VarChar,6),
                        new SqlParameter("@cm_no",SqlDbType.VarChar,6)};
                    parameters[0].Value = detail.sheet_no;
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
                    // ret_qnty takes the uploaded ro_qty for the line.
                    parameters[12].Value = detail.ro_qty;
                    parameters[13].Value = detail.zk_rate;
                    parameters[14].Value = detail.voucher_no;
                    // order_freeqty is stored as uploaded. It is not part of the amount check,
                    // which only sums sub_amt.
                    parameters[15].Value = detail.order_freeqty;
                    // Every detail row gets the header's oper_date, not a date of its own.
                    parameters[16].Value = model.master.oper_date;
                    parameters[17].Value = detail.color_no;
                    parameters[18].Value = detail.cm_no;
                    otranscope.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }

                //验证金额不相等

                if (TotalAmt != model.master.sheet_amt)
                {
                    returnResult.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + TotalAmt + "," + model.master.sheet_amt;
                    return returnResult;
                }
            }
            // As with the order save, this single call is the only write, and a result that is not
            // above zero skips approval for every model.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(otranscope)) > 0)
            {
                returnResult.errMsg = "上传成功！";
                returnResult.bResult = true;
                //验证是否需要审核
                foreach (soUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // Same trimming rule as the order save: branch_no longer than two
                        // characters loses its last two before ApproveSo is called.
                        string branchNo = model.master.branch_no.Length > 2 ? model.master.branch_no.Substring(0, model.master.branch_no.Length - 2) : model.master.branch_no;
                        SaveReturnResult bbb = ApproveSo(branchNo, model.master.sheet_no, model.master.oper_id);
                        if (!bbb.boolReturn)
                        {
                            returnResult.approveErr = bbb.errmessage;
                        }
                    }
                }
            }
            else
            {
                returnResult.errMsg = "上传失败！";
            }

            return returnResult;
        }

        /// <summary>
        /// 批发销售审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveSo(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure, and each early return below replaces the message.
            SaveReturnResult returnResult = new SaveReturnResult();
            returnResult.boolReturn = false;
            returnResult.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核批发销售 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The three counts mirror ApproveSs: the sheet exists, it is not yet approved, and
                // at least one line has a positive sale_qnty.
                if (DbHelperSQL.GetCount("sm_t_salesheet", string.Format(" sheet_no='{0}'", SqlSafe(sheetNo))) <= 0)
                {
                    returnResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return returnResult;
                }
                if (DbHelperSQL.GetCount("sm_t_salesheet", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlSafe(sheetNo))) <= 0)
                {
                    returnResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return returnResult;
                }
                if (DbHelperSQL.GetCount("sm_t_salesheet_detail", string.Format(" sheet_no ='{0}' And IsNull(sale_qnty,0) > 0 ", SqlSafe(sheetNo))) <= 0)
                {
                    returnResult.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return returnResult;
                }
                StringBuilder strSql1 = new StringBuilder();
                // Resets a line's sale_money to real_price times sale_qnty only when the two
                // differ by more than 0.05 and the sheet is unapproved. For example, with
                // real_price 10 and sale_qnty 3, a sale_money of 30.04 is kept and 30.10 becomes
                // 30.
                strSql1.AppendFormat("update b SET b.sale_money=b.real_price*sale_qnty FROM sm_t_salesheet a,sm_t_salesheet_detail b WHERE a.sheet_no=b.sheet_no AND abs(b.sale_money- b.real_price*sale_qnty)> 0.05 AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no='{0}' ", SqlSafe(sheetNo));
                string sql1 = strSql1.ToString();
                //重算实销金额
                StringBuilder strSql2 = new StringBuilder();
                // Recomputes the header from its lines. real_amount becomes the sum of sale_money
                // after the correction above. total_amount becomes the sum of sale_price times
                // sale_qnty, each rounded to 4 places. This replaces the 0 written at upload.
                strSql2.AppendFormat("update a SET a.real_amount=(SELECT sum(b.sale_money) FROM sm_t_salesheet_detail b WHERE b.sheet_no =a.sheet_no),a.total_amount=(SELECT sum(round(b.sale_price*b.sale_qnty,4)) FROM sm_t_salesheet_detail b WHERE b.sheet_no =a.sheet_no) FROM sm_t_salesheet a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no='{0}' ", SqlSafe(sheetNo));
                string sql2 = strSql2.ToString();
                // The flag flip must run last. The two recalculation statements only touch sheets
                // whose approve_flag is not '1', so flipping it first would make them change
                // nothing.
                string sql = string.Format("update sm_t_salesheet set approve_flag= '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlSafe(branchNo), SqlSafe(sheetNo));
                // The three statements go to ExecuteSqlTran together in this order: line
                // correction, header recalculation, then approval.
                List<string> list = new List<string>() { sql1, sql2, sql };
                bool b = DbHelperSQL.ExecuteSqlTran(list) > 0;

                if (b)
                {
                    // Called only after the statements succeed, with the document-type label for
                    // sales sheets.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "批发销售单");

                    returnResult.boolReturn = true;
                    returnResult.errmessage = "审核成功!";
                }
                else
                {
                    returnResult.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ex);
                returnResult.errmessage = ex.Message;
            }
            return returnResult;
        }

        /// <summary>
        /// 客户退货保存
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result RiAdd(List<riUpdata> models)
        {
            Result returnResult = new Result();
            StringBuilder strSql = null;
            returnResult.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> otranscope = new List<CommandInfo>();
            foreach (riUpdata model in models)
            {
                // Same softid rule as the other saves: a missing master or any softid other than
                // -31 stops the upload.
                if (model.master == null || model.master.softid != -31)
                {
                    returnResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return returnResult;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // An empty string stands in for the date when oper_date has no value, as in the
                // order save.
                returnResult = this.qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!returnResult.bResult)
                {
                    return returnResult;
                }
                returnResult.bResult = false;
                decimal TotalAmt = 0;
                string branchNo = model.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ic_t_inout_store_master (");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other2,display_flag,tax_amount,discount,approve_man,num1,num2,num3,other1,send_addr,coin_no  ");
                strSql.Append(")VALUES(");
                // Fixed values in the return header: trans_no 'D', db_no '+', pay_way 'A' and
                // approve_flag '0', so ApproveRi sees the sheet as unapproved. The next part of
                // the statement adds display_flag '1', tax_amount 0, discount 1 and approve_man
                // '0'.
                strSql.Append("@sheet_no,@voucher_no,'D','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other2,'1',0,1,'0',0,0,0,@other1,@send_addr ,@coin_no )");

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
					        new SqlParameter("@other2", SqlDbType.VarChar,60),
					        new SqlParameter("@other1", SqlDbType.VarChar,40),
                            new SqlParameter("@send_addr", System.Data.SqlDbType.VarChar,254),
                            new SqlParameter("@coin_no", System.Data.SqlDbType.VarChar,3)
		                };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.voucher_no;
                parameters[2].Value = branchNo;
                parameters[3].Value = model.master.cust_no;
                // Both inout_amount and total_amount start as the uploaded sheet_amt. ApproveRi
                // later resets both to the sum of the line amounts.
                parameters[4].Value = model.master.sheet_amt;
                parameters[5].Value = model.master.sheet_amt;
                parameters[6].Value = model.master.oper_id;
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.pay_date;
                // The uploaded m_memo fills both other2 and other1. Note that the @other1
                // parameter is declared with a length of 40, shorter than other2's 60.
                parameters[10].Value = model.master.m_memo;
                parameters[11].Value = model.master.m_memo;
                parameters[12].Value = model.master.send_addr;
                // A blank or whitespace-only coin_no is stored as "RMB".
                parameters[13].Value = string.IsNullOrWhiteSpace(model.master.coin_no) ? "RMB" : model.master.coin_no;
                otranscope.Add(new CommandInfo(strSql.ToString(), parameters));
                bi_t_item_infoResult item = null;
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                foreach (ri_detail detail in model.detail)
                {
                    // Each return line must match a catalogue item, as in the other saves. The
                    // catalogue supplies item_no and barcode.
                    item = new BizGoods().GetInfo(detail.item_id);
                    if (item == null || item.item_subno == null)
                    {
                        returnResult.errMsg = "客户退货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return returnResult;
                    }
                    // Summed and then compared exactly with sheet_amt after the loop.
                    TotalAmt += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,tax,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,order_freeqty,color_no,cm_no");
                    strSql.Append(")VALUES (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    // tax is written as 0, is_tax as '0' and num1 to num3 as 0. The next part of
                    // the statement also fixes order_freeqty at 0.
                    strSql.Append("@cost_price,@sale_qnty,@sale_money,0,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    strSql.Append("@discount,@voucher_no,0,@color_no,@cm_no)");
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
					    new SqlParameter("@color_no", SqlDbType.VarChar,6),
                        new SqlParameter("@cm_no",SqlDbType.VarChar,6)};
                    parameters[0].Value = detail.sheet_no;
                    parameters[1].Value = item.item_no;
                    parameters[2].Value = detail.unit_no;
                    parameters[3].Value = detail.max_pack;
                    parameters[4].Value = detail.org_prc;
                    parameters[5].Value = detail.orgi_price;
                    parameters[6].Value = detail.real_prc;
                    parameters[7].Value = detail.cost_prc;
                    // The uploaded sub_qty fills in_qty, which ApproveRi requires to be positive
                    // on at least one line.
                    parameters[8].Value = detail.sub_qty;
                    parameters[9].Value = detail.sub_amt;
                    parameters[10].Value = detail.m_memo;
                    parameters[11].Value = item.barcode;
                    parameters[12].Value = detail.sheet_sort;
                    // ret_qnty also receives sub_qty, so it equals in_qty on every stored return
                    // line.
                    parameters[13].Value = detail.sub_qty;
                    parameters[14].Value = detail.zk_rate;
                    parameters[15].Value = detail.voucher_no;
                    parameters[16].Value = detail.color_no;
                    parameters[17].Value = detail.cm_no;
                    otranscope.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }

                //验证金额不相等

                if (TotalAmt != model.master.sheet_amt)
                {
                    returnResult.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + TotalAmt + "," + model.master.sheet_amt;
                    return returnResult;
                }
            }
            // The single write for all queued return commands. A result that is not above zero
            // reports failure and skips approval.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(otranscope)) > 0)
            {
                returnResult.errMsg = "上传成功！";
                returnResult.bResult = true;
                //验证是否需要审核
                foreach (riUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // Same two-character trimming of branch_no as the other saves before
                        // ApproveRi is called.
                        string branchNo = model.master.branch_no.Length > 2 ? model.master.branch_no.Substring(0, model.master.branch_no.Length - 2) : model.master.branch_no;
                        SaveReturnResult bbb = ApproveRi(branchNo, model.master.sheet_no, model.master.oper_id);
                        if (!bbb.boolReturn)
                        {
                            returnResult.approveErr = bbb.errmessage;
                        }
                    }
                }
            }
            else
            {
                returnResult.errMsg = "上传失败！";
            }

            return returnResult;
        }

        /// <summary>
        /// 客户退货审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveRi(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure, and each early return below sets a specific message.
            SaveReturnResult returnResult = new SaveReturnResult();
            returnResult.boolReturn = false;
            returnResult.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核客户退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The three counts mirror the other approvals, with the line check using in_qty
                // greater than 0.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlSafe(sheetNo))) <= 0)
                {
                    returnResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return returnResult;
                }
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlSafe(sheetNo))) <= 0)
                {
                    returnResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return returnResult;
                }
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0) > 0 ", SqlSafe(sheetNo))) <= 0)
                {
                    returnResult.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return returnResult;
                }
                StringBuilder strSql1 = new StringBuilder();
                // Resets sub_amount to valid_price times in_qty only when they differ by more than
                // 0.05 on an unapproved sheet. For example, valid_price 5 and in_qty 4 keeps a
                // sub_amount of 20.03 but resets 20.10 to 20.
                strSql1.AppendFormat("update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no=b.sheet_no and abs(b.sub_amount-b.valid_price *b.in_qty)> 0.05 AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no ='{0}' ", SqlSafe(sheetNo));
                string sql1 = strSql1.ToString();
                //重算实销金额
                StringBuilder strSql2 = new StringBuilder();
                // Sets both inout_amount and total_amount to the sum of sub_amount, so after
                // approval the two header amounts are equal.
                strSql2.AppendFormat("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no),a.total_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlSafe(sheetNo));
                string sql2 = strSql2.ToString();
                // Runs after the two recalculations, which only apply while approve_flag is not
                // '1'. It also stamps the approval time and cm_branch.
                string sql = string.Format("update ic_t_inout_store_master set approve_flag= '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no= '{1}' and IsNull(approve_flag,'')!= '1'", SqlSafe(branchNo), SqlSafe(sheetNo));
                List<string> list = new List<string>() { sql1, sql2, sql };
                bool b = DbHelperSQL.ExecuteSqlTran(list) > 0;
                if (b)
                {
                    // Called only after a successful update, with the document-type label for
                    // customer returns.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "客户退货单");

                    returnResult.boolReturn = true;
                    returnResult.errmessage = "审核成功!";
                }
                else
                {
                    returnResult.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and its message is returned, and boolReturn stays false.
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ex);
                returnResult.errmessage = ex.Message;
            }
            return returnResult;
        }

        /// <summary>
        /// Always throws NotImplementedException with a message saying this version lacks the
        /// feature. Callers must expect the exception rather than a Result.
        /// </summary>
        public override Result SoQuickSet(QuickSetParam param)
        {
            throw new NotImplementedException("该版本无此功能");
        }

        /// <summary>
        /// Always throws NotImplementedException with the same message, so no pfUpdata models are
        /// ever saved through this class.
        /// </summary>
        public override Result PfAdd(List<pfUpdata> models)
        {
            throw new NotImplementedException("该版本无此功能");
        }

        /// <summary>
        /// Always throws NotImplementedException with the same message, and the models argument is
        /// never read.
        /// </summary>
        public override Result PfCustNotSaleAdd(List<custNotSaleUpdata> models)
        {
            throw new NotImplementedException("该版本无此功能");
        }
    }
}
