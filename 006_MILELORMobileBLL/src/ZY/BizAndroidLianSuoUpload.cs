/*
 * Takes batches of uploaded documents of five kinds and writes each one as a master row plus
 * detail rows. The kinds use trans codes 'N', 'FH', 'ZP', 'MO' and 'MI'. Each upload method checks
 * its documents in order: a fixed softid, a sheet number check through qtup.ChkIsSheetNo, and one
 * product lookup per line. In four of the five methods it also checks that the line amounts add up
 * to the master total. All insert commands go into one list, and the first failure returns before
 * anything is executed. When DbHelperSQL.ExecuteSqlTranByUp reports a value above zero, each
 * document flagged is_approve "1" goes to the matching Approve method. That method runs count
 * queries on the stored sheet and then calls qtup.CheckAllOrder with a transaction code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using System.Data;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 连锁上传业务处理类
    /// </summary>
    public class BizAndroidLianSuoUpload : IAndroidLianSuoUpload
    {
        /// <summary>
        /// One helper instance serves the whole class. Every upload method uses it for the sheet
        /// number check, and every Approve method uses it for the final CheckAllOrder call.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// 转义拼接到SQL条件中的字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlLiteral(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted literal in the raw
            // count conditions built by the Approve methods. For example, A'1 becomes A''1. A null
            // input returns null, which string.Format renders as empty text, so the condition
            // becomes sheet_no=''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 要货申请数据上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result BnAdd(List<bnHXUpdata> models)
        {
            // The whole batch is built before the database is touched. Master and detail inserts
            // for every document are queued in list. Any validation failure returns early, the
            // list is discarded, and this method executes nothing for the batch.
            Result modelResult = new Result();
            StringBuilder strSql = null;
            // bResult stays false on every early return. Only a positive result from the final
            // execute call sets it to true.
            modelResult.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();

            foreach (bnHXUpdata argModel in models)
            {
                // Each document needs a master whose softid is exactly -7. A null master or any
                // other value stops the whole batch at this document. The null test comes first,
                // so softid is never read from a null master.
                if (argModel.master == null || argModel.master.softid != -7)
                {
                    modelResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return modelResult;
                }
                // oper_date is converted and formatted as yyyy-MM-dd HH:mm:ss (a 3:05 pm time
                // gives 15:05:00) and checked against co_t_order_main. This call replaces
                // modelResult. When its bResult is false, the helper's Result goes back to the
                // caller unchanged, with whatever message it set.
                modelResult = qtup.ChkIsSheetNo(null, argModel.master.sheet_no, "co_t_order_main", Convert.ToDateTime(argModel.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!modelResult.bResult)
                {
                    return modelResult;
                }
                // Reset because modelResult now holds the helper's passing result. Without this, a
                // later early return for an unknown product or a total mismatch would report
                // bResult true.
                modelResult.bResult = false;
                // Running sum of this document's line sub_amount values. It restarts at zero for
                // every document, so totals never carry over between sheets.
                decimal summoney = 0;
                DateTime validDate = DateTime.Now;
                if (argModel.master.valid_date == null)
                {
                    // Without a supplied valid date, it is set to 14 days after the operation date, so an
                    // oper_date of 1 March gives 15 March. Convert.ToDateTime needs a parsable
                    // oper_date here; a value it cannot parse throws out of the method.
                    validDate = Convert.ToDateTime(argModel.master.oper_date).AddDays(14);
                }
                else
                {
                    // A supplied valid_date is used as given. Convert.ToDateTime throws if the
                    // value cannot be read as a date, and the exception leaves the method.
                    validDate = Convert.ToDateTime(argModel.master.valid_date);
                }
                // The SQL text fixes several columns as literals: trans_no 'N', approve_man '0',
                // sale_way 'A', and 0 for cycle and local_change. Every other column is bound from
                // the parameter array below.
                strSql = new StringBuilder();
                strSql.Append("insert into co_t_order_main(");
                strSql.Append("sheet_no,branch_no,sup_no,trans_no,total_amount,oper_id,order_man,oper_date,");
                strSql.Append("approve_man,approve_date,approve_flag,order_status,memo,coin_code,");
                strSql.Append("sale_way,cycle,local_change,discount,create_branch,valid_date)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@sup_no,'N',@total_amount,@oper_id,@order_man,@oper_date,");
                strSql.Append("'0',@approve_date,@approve_flag,@order_status,@memo,@coin_code,");
                strSql.Append("'A',0,0,@discount,@create_branch,@valid_date)");
                // The SQL binds parameters by name, but the values are assigned below by array
                // index. Adding or moving an entry here shifts every later index, and the
                // assignments must change with it.
                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@sup_no", SqlDbType.VarChar,6),
					new SqlParameter("@total_amount", SqlDbType.Decimal,14),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@order_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_date", SqlDbType.DateTime),
                    new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@order_status", SqlDbType.VarChar,1),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
					new SqlParameter("@coin_code", SqlDbType.VarChar,3),
					new SqlParameter("@discount", SqlDbType.Decimal,8),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
                    new SqlParameter("@valid_date", SqlDbType.DateTime)
                    };
                parameters[0].Value = argModel.master.sheet_no;
                parameters[1].Value = argModel.master.branch_no;
                parameters[2].Value = argModel.master.sup_no;
                parameters[3].Value = argModel.master.total_amount;
                parameters[4].Value = argModel.master.oper_id;
                parameters[5].Value = argModel.master.order_man;
                parameters[6].Value = argModel.master.oper_date;
                parameters[7].Value = argModel.master.approve_date;
                // approve_flag is always stored as '0', whatever the upload says. ApproveBn's
                // open-sheet check excludes only '1', so a freshly uploaded sheet passes it.
                parameters[8].Value = "0";
                parameters[9].Value = argModel.master.order_status;
                parameters[10].Value = argModel.master.memo;
                parameters[11].Value = argModel.master.coin_code;
                parameters[12].Value = argModel.master.discount;
                parameters[13].Value = argModel.master.create_branch;
                // The stored valid date is the value worked out above, either the supplied
                // valid_date or oper_date plus 14 days.
                parameters[14].Value = validDate;
                // Each CommandInfo pairs the SQL text with its own newly built parameter array. No
                // SqlParameter object is shared between two queued commands.
                list.Add(new CommandInfo(strSql.ToString(), parameters));
                // The debug log records the sheet number and the SQL text with its placeholders,
                // not the bound values.
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[要货申请表]新增 sheet_no:" + argModel.master.sheet_no + " ,SQL语句：" + strSql.ToString());

                // The lines are walked after the master insert is queued. A failure here leaves
                // that master command in list, and the early return then drops the list together
                // with everything queued for earlier documents.
                foreach (co_t_order_child item in argModel.detail)
                {
                    // A new BizGoods is created and queried for every line, so a document with 20
                    // lines makes 20 product lookups before anything is written.
                    MILELOR.Mobile.Model.bi_t_item_infoResult itemInfo = new BizGoods().GetInfo(item.item_no);
                    // A line is rejected when the lookup returns null or the product record has a
                    // null item_subno. The first unknown product ends the whole batch, and the
                    // message names the sheet and the uploaded item number.
                    if (itemInfo == null || itemInfo.item_subno == null)
                    {
                        modelResult.errMsg = "要货申请单号[" + argModel.master.sheet_no + "] 与其关联的商品ID:" + item.item_no + " 不存在!";
                        return modelResult;
                    }
                    // Added as soon as the line passes the product check, so the sum covers every
                    // line that becomes an insert. For example, lines of 10.50 and 4.50 give
                    // 15.00.
                    summoney += UtilityHandler.ToDecimalEx(item.sub_amount);
                    strSql = new StringBuilder();
                    strSql.Append("insert into co_t_order_child(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,order_qnty,out_qty,");
                    strSql.Append("in_price,sub_amount,valid_date,other1,approve_date,discount)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@order_qnty,@out_qty,");
                    strSql.Append("@in_price,@sub_amount,@valid_date,@other1,@approve_date,@discount)");
                    parameters = new SqlParameter[]{
					                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					                new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					                new SqlParameter("@item_no", SqlDbType.VarChar,13),
					                new SqlParameter("@barcode", SqlDbType.VarChar,25),
					                new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					                new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					                new SqlParameter("@order_qnty", SqlDbType.Decimal,14),
					                new SqlParameter("@out_qty", SqlDbType.Decimal,14),
					                new SqlParameter("@in_price", SqlDbType.Decimal,14),
					                new SqlParameter("@sub_amount", SqlDbType.Decimal,14),
					                new SqlParameter("@valid_date", SqlDbType.DateTime),
					                new SqlParameter("@other1", SqlDbType.VarChar,60),
					                new SqlParameter("@approve_date", SqlDbType.DateTime),
					                new SqlParameter("@discount", SqlDbType.Decimal,8)};
                    // sheet_no comes from the line itself, not from the master. A detail row is
                    // linked to its master only when the client sends the same number on both.
                    parameters[0].Value = item.sheet_no;
                    parameters[1].Value = item.sheet_sort;
                    // item_no and barcode are taken from the product record returned by GetInfo,
                    // not from the uploaded line. The stored values are whatever the lookup found
                    // for item.item_no.
                    parameters[2].Value = itemInfo.item_no;
                    parameters[3].Value = itemInfo.barcode;
                    parameters[4].Value = item.unit_no;
                    parameters[5].Value = item.unit_factor;
                    parameters[6].Value = item.order_qnty;
                    parameters[7].Value = item.out_qty;
                    parameters[8].Value = item.in_price;
                    parameters[9].Value = item.sub_amount;
                    parameters[10].Value = item.valid_date;
                    parameters[11].Value = item.other1;
                    // Every detail row copies the master's approve_date rather than any date on
                    // the line.
                    parameters[12].Value = argModel.master.approve_date;
                    parameters[13].Value = item.discount;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[co_t_order_child表]新增 参数：sheet_no " + item.sheet_no + ",sheet_sort " + item.sheet_sort + ",item_no " + itemInfo.item_no + " ；SQL语句：" + strSql.ToString());
                }

                // Exact decimal comparison once all lines are summed. Lines of 10.50 and 4.50 pass
                // against a total of 15.00 or 15, because decimal equality ignores trailing zeros,
                // but fail against 15.01. Both figures appear in the error message.
                if (summoney != argModel.master.total_amount)
                {
                    modelResult.errMsg = "上传单号[" + argModel.master.sheet_no + "] 金额不相等 " + summoney + "," + argModel.master.total_amount;
                    return modelResult;
                }
            }
            // Every queued command for every document goes to DbHelperSQL.ExecuteSqlTranByUp in a
            // single call. Its return value is converted with ToIntEx, and any value above zero
            // counts as success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(list)) > 0)
            {
                modelResult.errMsg = "上传成功！";
                modelResult.bResult = true;
                // Approval starts only after the whole batch was written. It runs one document at
                // a time, in upload order.
                foreach (bnHXUpdata argModel in models)
                {
                    // Only the exact string "1" triggers approval. Any other value, including
                    // null, leaves the uploaded sheet unapproved.
                    if (argModel.is_approve == "1")
                    {
                        MILELOR.Mobile.Model.SaveReturnResult result = ApproveBn(argModel.master.branch_no, argModel.master.sheet_no, argModel.master.oper_id);
                        if (!result.boolReturn)
                        {
                            // A failed approval changes neither bResult nor errMsg, so the upload
                            // is still reported as successful. approveErr is overwritten by each
                            // failing document, so after several failures it holds only the last
                            // message.
                            modelResult.approveErr = result.errmessage;
                        }
                    }
                }
            }
            else
            {
                // Reached when the execute call returns zero or less. No approval is attempted in
                // that case.
                modelResult.errMsg = "上传失败！";
            }
            return modelResult;
        }

        /// <summary>
        /// 要货申请单审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public MILELOR.Mobile.Model.SaveReturnResult ApproveBn(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure with a generic message. Each check below replaces only
            // errmessage and returns, so boolReturn becomes true only if the object returned by
            // CheckAllOrder says so.
            MILELOR.Mobile.Model.SaveReturnResult resultModel = new MILELOR.Mobile.Model.SaveReturnResult();
            resultModel.boolReturn = false;
            resultModel.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核要货申请单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // First check: at least one co_t_order_main row has this sheet number. GetCount
                // takes a table name and a raw condition string, which is why the sheet number
                // passes through SqlLiteral.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}'", SqlLiteral(sheetNo))) <= 0)
                {
                    resultModel.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return resultModel;
                }
                // Second check: the sheet is still open. IsNull turns a null approve_flag into an
                // empty string, so null, '0' or any value other than '1' counts as not yet
                // approved.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlLiteral(sheetNo))) <= 0)
                {
                    resultModel.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return resultModel;
                }
                // Third check: at least one detail line has order_qnty above zero, with null read
                // as 0. A sheet whose lines all have zero or null quantity gets the no-detail
                // message.
                if (DbHelperSQL.GetCount("co_t_order_child", string.Format("sheet_no='{0}' And IsNull(order_qnty,0) > 0 ", SqlLiteral(sheetNo))) <= 0)
                {
                    resultModel.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return resultModel;
                }
                // The final step goes to the shared helper with code "BN", the master table name
                // and the display label, and its result becomes the return value. The code passed
                // here is "BN", while BnAdd writes trans_no 'N'.
                resultModel = qtup.CheckAllOrder("BN", sheetNo, "co_t_order_main", branchNo, operId, "要货申请单");
            }
            catch (Exception ex)
            {
                // Any exception from the count queries or the helper is logged and its message
                // returned. The CheckAllOrder result is assigned only after the call returns, so a
                // throw inside it leaves boolReturn false.
                Log.WriteLog(typeof(BizAndroidLianSuoUpload), ex);
                resultModel.errmessage = ex.Message;
            }

            return resultModel;
        }

        /// <summary>
        /// 发货单数据上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result FHAdd(List<fhHXUpdata> models)
        {
            // Follows the same collect-then-execute pattern as BnAdd, writing tz_t_master and
            // tz_t_detail rows. Nothing reaches the database until every document has been queued.
            Result modelResult = new Result();
            StringBuilder strSql = null;
            modelResult.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();

            foreach (fhHXUpdata argModel in models)
            {
                // These masters must carry softid -5. The other four upload methods require -7, so
                // the wrong document kind sent to this method is rejected here.
                if (argModel.master == null || argModel.master.softid != -5)
                {
                    modelResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return modelResult;
                }
                // oper_date is nullable here. With a value it is formatted as yyyy-MM-dd HH:mm:ss;
                // without one, an empty string goes to the sheet number check against tz_t_master.
                modelResult = qtup.ChkIsSheetNo(null, argModel.master.sheet_no, "tz_t_master", argModel.master.oper_date.HasValue ? Convert.ToDateTime(argModel.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!modelResult.bResult)
                {
                    return modelResult;
                }
                // Reset for the same reason as in BnAdd. The helper's passing result must not
                // reach the caller through a later early return for an unknown product.
                modelResult.bResult = false;
                decimal summoney = 0;
                DateTime validDate = DateTime.Now;
                if (argModel.master.oper_date != null)
                {
                    validDate = Convert.ToDateTime(argModel.master.oper_date).AddDays(14);
                }
                else
                {
                    validDate = validDate.AddDays(14);
                }
                string branch = argModel.master.branch_no;
                string supno = argModel.master.sup_no;
                // The SQL text fixes trans_no as 'FH', approve_man as '0', and num1 to num3 as 0.
                // Every other master column comes from the parameters below.
                strSql = new StringBuilder();
                strSql.Append("insert into tz_t_master(");
                strSql.Append("sheet_no,branch_no,sup_no,trans_no,oper_id,deal_man,oper_date,approve_man,");
                strSql.Append("approve_flag,other1,num1,num2,num3,create_branch,voucher_no)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@sup_no,'FH',@oper_id,@deal_man,@oper_date,'0',");
                strSql.Append("@approve_flag,@other1,0,0,0,@create_branch,@voucher_no)");
                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@sup_no", SqlDbType.VarChar,6),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
                    new SqlParameter("@voucher_no", SqlDbType.VarChar,20)
                    };
                parameters[0].Value = argModel.master.sheet_no;
                parameters[1].Value = branch;
                parameters[2].Value = supno;
                parameters[3].Value = argModel.master.oper_id;
                parameters[4].Value = argModel.master.deal_man;
                parameters[5].Value = argModel.master.oper_date;
                // Always stored as '0'. ApproveFH's open-sheet check excludes only '1', so a
                // freshly uploaded sheet is accepted there.
                parameters[6].Value = "0";
                parameters[7].Value = argModel.master.other1;
                parameters[8].Value = argModel.master.create_branch;
                parameters[9].Value = argModel.master.voucher_no;
                list.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[tz_t_master表]新增 参数：sheet_no " + parameters[0].Value +  " ；SQL语句：" + strSql.ToString());
                foreach (tz_t_detail item in argModel.detail)
                {
                    MILELOR.Mobile.Model.bi_t_item_infoResult itemInfo = new BizGoods().GetInfo(item.item_no);
                    // The other four uploads reject a product whose item_subno is null. This check
                    // tests item_no instead, so a record with an item_no but a null item_subno is
                    // accepted here.
                    if (itemInfo == null || itemInfo.item_no == null)
                    {
                        modelResult.errMsg = "发货单号[" + argModel.master.sheet_no + "] 与其关联的商品ID:" + item.item_no + " 不存在!";
                        return modelResult;
                    }
                    summoney += UtilityHandler.ToDecimalEx(item.sub_amount);

                    // In the detail insert, num1 to num3, tax and tax_amt are 0 literals. The
                    // quantities, times, prices and amounts all come from the uploaded line.
                    strSql = new StringBuilder();
                    strSql.Append("insert into tz_t_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,org_qty,org_time,");
                    strSql.Append("real_qty,real_time,ok_qty,in_price,sub_amount,other1,num1,num2,num3,");
                    strSql.Append("real_nprice,sub_namt,tax,tax_amt,voucher_no)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@org_qty,@org_time,");
                    strSql.Append("@real_qty,@real_time,@ok_qty,@in_price,@sub_amount,@other1,0,0,0,");
                    strSql.Append("@real_nprice,@sub_namt,0,0,@voucher_no)");
                    parameters = new SqlParameter[]{
					                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					                new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					                new SqlParameter("@item_no", SqlDbType.VarChar,13),
					                new SqlParameter("@barcode", SqlDbType.VarChar,25),
					                new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					                new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					                new SqlParameter("@org_qty", SqlDbType.Decimal,14),
					                new SqlParameter("@org_time", SqlDbType.DateTime),
					                new SqlParameter("@real_qty", SqlDbType.Decimal,14),
					                new SqlParameter("@real_time", SqlDbType.DateTime),
					                new SqlParameter("@ok_qty", SqlDbType.Decimal,14),
					                new SqlParameter("@in_price", SqlDbType.Decimal,14),
					                new SqlParameter("@sub_amount", SqlDbType.Decimal,14),
					                new SqlParameter("@other1", SqlDbType.VarChar,60),
					                new SqlParameter("@real_nprice", SqlDbType.Decimal,14),
					                new SqlParameter("@sub_namt", SqlDbType.Decimal,14),
                                    new SqlParameter("@voucher_no", SqlDbType.VarChar,20)};
                    // sheet_no and voucher_no come from each line, while item_no and barcode come
                    // from the product record found by the lookup.
                    parameters[0].Value = item.sheet_no;
                    parameters[1].Value = item.sheet_sort;
                    parameters[2].Value = itemInfo.item_no;
                    parameters[3].Value = itemInfo.barcode;
                    parameters[4].Value = item.unit_no;
                    parameters[5].Value = item.unit_factor;
                    parameters[6].Value = item.org_qty;
                    parameters[7].Value = item.org_time;
                    parameters[8].Value = item.real_qty;
                    parameters[9].Value = item.real_time;
                    parameters[10].Value = item.ok_qty;
                    parameters[11].Value = item.in_price;
                    parameters[12].Value = item.sub_amount;
                    parameters[13].Value = item.other1;
                    parameters[14].Value = item.real_nprice;
                    parameters[15].Value = item.sub_namt;
                    parameters[16].Value = item.voucher_no;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[tz_t_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
            }
            // All queued master and detail commands go out in one call. The approval loop below
            // runs only when the converted result is above zero.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(list)) > 0)
            {
                modelResult.errMsg = "上传成功！";
                modelResult.bResult = true;
                foreach (fhHXUpdata argModel in models)
                {
                    if (argModel.is_approve == "1")
                    {
                        // The master's branch_no, sheet_no and oper_id identify the sheet for
                        // ApproveFH.
                        MILELOR.Mobile.Model.SaveReturnResult result = ApproveFH(argModel.master.branch_no, argModel.master.sheet_no, argModel.master.oper_id);
                        if (!result.boolReturn)
                        {
                            // A failed approval is recorded only in approveErr, and later failures
                            // overwrite earlier ones. The upload itself still reports success.
                            modelResult.approveErr = result.errmessage;
                        }
                    }
                }

            }
            else
            {
                modelResult.errMsg = "上传失败！";
            }
            return modelResult;
        }
        /// <summary>
        ///  审核发货通知单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public MILELOR.Mobile.Model.SaveReturnResult ApproveFH(string branchNo, string sheetNo, string operId)
        {
            // The same default-failure pattern as ApproveBn. boolReturn changes only through the
            // object returned by CheckAllOrder.
            MILELOR.Mobile.Model.SaveReturnResult resultModel = new MILELOR.Mobile.Model.SaveReturnResult();
            resultModel.boolReturn = false;
            resultModel.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核发货通知 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // GetCount receives a raw condition string, so the sheet number is quoted through
                // SqlLiteral.
                if (DbHelperSQL.GetCount("tz_t_master", string.Format("sheet_no='{0}'", SqlLiteral(sheetNo))) <= 0)
                {
                    resultModel.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return resultModel;
                }
                // A null approve_flag is read as empty, so only a stored '1' makes the sheet count
                // as already approved.
                if (DbHelperSQL.GetCount("tz_t_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlLiteral(sheetNo))) <= 0)
                {
                    resultModel.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return resultModel;
                }
                // The sheet needs at least one detail line with real_qty above zero, with null
                // read as 0. Requisitions test the order quantity instead.
                if (DbHelperSQL.GetCount("tz_t_detail", string.Format("sheet_no='{0}' And isNull(real_qty,0) > 0 ", SqlLiteral(sheetNo))) <= 0)
                {
                    resultModel.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return resultModel;
                }
                // The helper receives code "FH", the same value FHAdd writes into trans_no, along
                // with the master table tz_t_master.
                resultModel = qtup.CheckAllOrder("FH", sheetNo, "tz_t_master", branchNo, operId, "发货通知单");
            }
            catch (Exception ex)
            {
                // The exception is logged with this class as the source, and its message replaces
                // the generic failure text. boolReturn stays false.
                Log.WriteLog(typeof(BizAndroidLianSuoUpload), ex);
                resultModel.errmessage = ex.Message;
            }

            return resultModel;
        }

        /// <summary>
        /// 直配单数据上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result IcAdd(List<icHXUpdata> models)
        {
            // Same collect-then-execute pattern, writing ic_t_dist_inout_master and
            // ic_t_dist_inout_detail rows with trans_no 'ZP'.
            Result modelResult = new Result();
            StringBuilder strSql = null;
            modelResult.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();

            foreach (icHXUpdata argModel in models)
            {
                // softid must be exactly -7, and a null master is rejected before softid is read.
                if (argModel.master == null || argModel.master.softid != -7)
                {
                    modelResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return modelResult;
                }
                // The sheet number is checked against ic_t_dist_inout_master, which MoAdd and
                // MiAdd also use. An oper_date without a value is passed as an empty string.
                modelResult = qtup.ChkIsSheetNo(null, argModel.master.sheet_no, "ic_t_dist_inout_master", argModel.master.oper_date.HasValue ? Convert.ToDateTime(argModel.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!modelResult.bResult)
                {
                    return modelResult;
                }
                // Reset so the helper's passing result never reaches the caller through a later
                // early return.
                modelResult.bResult = false;
                decimal summoney = 0;

                string branch = argModel.master.branch_no;
                string dBranch = argModel.master.d_branch_no;
                // The SQL text fixes trans_no as 'ZP', tax_amount and num1 to num3 as 0, and
                // dhsheet_no as an empty string.
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,tax_amount,oper_id,deal_man,oper_date,approve_flag,");
                strSql.Append("order_status,other1,num1,num2,num3,dhsheet_no,discount,total_amount,startpick_flag,create_branch,approve_date");
                strSql.Append(")values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'ZP',@voucher_no,0,@oper_id,@deal_man,@oper_date,@approve_flag,");
                strSql.Append("@order_status,@other1,0,0,0,'',@discount,@total_amount,@startpick_flag,@create_branch,@approve_date)");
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
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@discount", SqlDbType.Decimal,8),
					new SqlParameter("@total_amount", SqlDbType.Decimal,8),
					new SqlParameter("@startpick_flag", SqlDbType.VarChar,1),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
                    new SqlParameter("@approve_date", SqlDbType.DateTime)};
                parameters[0].Value = argModel.master.sheet_no;
                parameters[1].Value = branch;
                parameters[2].Value = dBranch;
                parameters[3].Value = argModel.master.voucher_no;
                parameters[4].Value = argModel.master.oper_id;
                parameters[5].Value = argModel.master.deal_man;
                parameters[6].Value = argModel.master.oper_date;
                // approve_flag is stored as '0', which ApproveIc's join check requires: it counts
                // only rows whose flag, with null read as '0', is exactly '0'.
                parameters[7].Value = "0";
                parameters[8].Value = argModel.master.order_status;
                parameters[9].Value = argModel.master.other1;
                parameters[10].Value = argModel.master.discount;
                parameters[11].Value = argModel.master.total_amount;
                // startpick_flag is always stored as "0", whatever the upload holds.
                parameters[12].Value = "0";
                parameters[13].Value = argModel.master.create_branch;
                // The master's approve_date takes the same value as oper_date.
                parameters[14].Value = argModel.master.oper_date;
                list.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                foreach (ic_t_dist_inout_detail item in argModel.detail)
                {
                    // One product lookup per line. The line is rejected when nothing is found or
                    // item_subno is null.
                    MILELOR.Mobile.Model.bi_t_item_infoResult itemInfo = new BizGoods().GetInfo(item.item_no);
                    if (itemInfo == null || itemInfo.item_subno == null)
                    {
                        modelResult.errMsg = "直配单单号[" + argModel.master.sheet_no + "] 与其关联的商品ID:" + item.item_no + " 不存在!";
                        return modelResult;
                    }
                    // Running total of line sub_amount values, compared with the master total
                    // after the loop.
                    summoney += UtilityHandler.ToDecimalEx(item.sub_amount);

                    // The detail insert writes real_qty, tax, cost_price and num1 to num3 as 0
                    // literals. Quantities, prices, voucher and chest fields come from the line.
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,order_freeqty,real_qty,in_price,sub_amount,tax,");
                    strSql.Append("other1,discount,cost_price,num1,num2,num3,voucher_no,chest_no,voucher_sheet_sort,out_price,approve_date)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@inout_qty,@order_freeqty,0,@in_price,@sub_amount,0,");
                    strSql.Append("@other1,@discount,0,0,0,0,@voucher_no,@chest_no,@voucher_sheet_sort,@out_price,@approve_date)");
                    parameters = new SqlParameter[]{
					                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					                new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					                new SqlParameter("@item_no", SqlDbType.VarChar,13),
					                new SqlParameter("@barcode", SqlDbType.VarChar,25),
					                new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					                new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					                new SqlParameter("@inout_qty", SqlDbType.Decimal,14),
					                new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),

					                new SqlParameter("@in_price", SqlDbType.Decimal,14),
					                new SqlParameter("@sub_amount", SqlDbType.Decimal,14),

					                new SqlParameter("@other1", SqlDbType.VarChar,60),
					                new SqlParameter("@discount", SqlDbType.Decimal,8),

					                new SqlParameter("@voucher_no", SqlDbType.VarChar,60),
					                new SqlParameter("@chest_no", SqlDbType.VarChar,60),
					                new SqlParameter("@voucher_sheet_sort", SqlDbType.Int,11),
					                new SqlParameter("@out_price", SqlDbType.Decimal,8),
					                new SqlParameter("@approve_date", SqlDbType.DateTime)};
                    parameters[0].Value = item.sheet_no;
                    parameters[1].Value = item.sheet_sort;
                    // item_no and barcode come from the product record, not the uploaded line.
                    parameters[2].Value = itemInfo.item_no;
                    parameters[3].Value = itemInfo.barcode;
                    parameters[4].Value = item.unit_no;
                    parameters[5].Value = item.unit_factor;
                    parameters[6].Value = item.inout_qty;
                    parameters[7].Value = item.order_freeqty;
                    parameters[8].Value = item.in_price;
                    parameters[9].Value = item.sub_amount;
                    parameters[10].Value = item.other1;
                    parameters[11].Value = item.discount;

                    parameters[12].Value = item.voucher_no;
                    parameters[13].Value = item.chest_no;
                    parameters[14].Value = item.voucher_sheet_sort;
                    parameters[15].Value = item.out_price;
                    // Each detail row's approve_date is the master's oper_date, the same value
                    // given to the master's approve_date.
                    parameters[16].Value = argModel.master.oper_date;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                // Exact decimal comparison with this master's total_amount. Lines of 3.20 and 6.80
                // match a total of 10, but not 10.01.
                if (summoney != argModel.master.total_amount)
                {
                    modelResult.errMsg = "上传单号[" + argModel.master.sheet_no + "] 金额不相等 " + summoney + "," + argModel.master.total_amount;
                    return modelResult;
                }
            }
            // A single call runs every queued command. Any value above zero after ToIntEx counts
            // as success and unlocks approval.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(list)) > 0)
            {
                modelResult.errMsg = "上传成功！";
                modelResult.bResult = true;
                foreach (icHXUpdata argModel in models)
                {
                    if (argModel.is_approve == "1")
                    {
                        // ApproveIc receives the master's branch, sheet number and operator for
                        // each document flagged "1".
                        MILELOR.Mobile.Model.SaveReturnResult result = ApproveIc(argModel.master.branch_no, argModel.master.sheet_no, argModel.master.oper_id);
                        if (!result.boolReturn)
                        {
                            // Only the last failing approval message survives in approveErr.
                            // bResult stays true.
                            modelResult.approveErr = result.errmessage;
                        }
                    }
                }
            }
            else
            {
                modelResult.errMsg = "上传失败！";
            }
            return modelResult;
        }

        /// <summary>
        ///  审核直配单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public MILELOR.Mobile.Model.SaveReturnResult ApproveIc(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure. Only the result of CheckAllOrder can set boolReturn to true.
            MILELOR.Mobile.Model.SaveReturnResult resultModel = new MILELOR.Mobile.Model.SaveReturnResult();
            resultModel.boolReturn = false;
            resultModel.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核直配单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // Existence check on the master table. The leading space in the condition does not
                // change the query.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", SqlLiteral(sheetNo))) <= 0)
                {
                    resultModel.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return resultModel;
                }
                // Joins master and detail. The count is above zero only when the sheet has at
                // least one detail row and its approve_flag, with null read as '0', is exactly
                // '0'. A sheet with no detail rows, or with any flag other than '0', therefore
                // gets the already-approved message.
                if (DbHelperSQL.GetCount(" ic_t_dist_inout_master a,ic_t_dist_inout_detail b ", string.Format(" isnull(a.approve_flag,'0')='0' AND a.sheet_no = b.sheet_no AND b.sheet_no ='{0}' ", SqlLiteral(sheetNo))) <= 0)
                {
                    resultModel.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return resultModel;
                }
                // The helper receives code "ZP", matching the trans_no IcAdd writes, and the
                // shared table ic_t_dist_inout_master.
                resultModel = qtup.CheckAllOrder("ZP", sheetNo, "ic_t_dist_inout_master", branchNo, operId, "直配单");
            }
            catch (Exception ex)
            {
                // The exception message replaces the generic text, and boolReturn stays false.
                Log.WriteLog(typeof(BizAndroidLianSuoUpload), ex);
                resultModel.errmessage = ex.Message;
            }

            return resultModel;
        }



        /// <summary>
        /// 配送出库单数据上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result MoAdd(List<moHXUpdata> models)
        {
            // Same collect-then-execute pattern, writing rows with trans_no 'MO' into the shared
            // ic_t_dist_inout tables.
            Result modelResult = new Result();
            StringBuilder strSql = null;
            modelResult.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();

            foreach (moHXUpdata argModel in models)
            {
                // softid must be exactly -7. A null master or another value stops the batch at
                // this document.
                if (argModel.master == null || argModel.master.softid != -7)
                {
                    modelResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return modelResult;
                }
                // The check goes against ic_t_dist_inout_master, shared with IcAdd and MiAdd. The
                // kinds are told apart there only by trans_no.
                modelResult = qtup.ChkIsSheetNo(null, argModel.master.sheet_no, "ic_t_dist_inout_master", argModel.master.oper_date.HasValue ? Convert.ToDateTime(argModel.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!modelResult.bResult)
                {
                    return modelResult;
                }
                // Reset so the helper's passing result cannot be returned by a later early exit.
                modelResult.bResult = false;
                decimal summoney = 0;


                // The SQL text fixes trans_no as 'MO', approve_man as '0' and local_change as 0.
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,order_status,total_amount,oper_id,deal_man,oper_date,");
                strSql.Append("approve_man,approve_date,valid_date,approve_flag,other1,local_change,discount,create_branch,local_date)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'MO',@voucher_no,@order_status,@total_amount,@oper_id,@deal_man,@oper_date,");
                strSql.Append("'0',@approve_date,@valid_date,@approve_flag,@other1,0,@discount,@create_branch,@local_date)");
                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@voucher_no", SqlDbType.VarChar,20),
					new SqlParameter("@order_status", SqlDbType.VarChar,2),
					new SqlParameter("@total_amount", SqlDbType.Decimal,24),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
                    new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@valid_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,2),
					new SqlParameter("@other1", SqlDbType.VarChar,250),
					new SqlParameter("@discount", SqlDbType.Decimal,8),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
                    new SqlParameter("@local_date", SqlDbType.DateTime)};
                parameters[0].Value = argModel.master.sheet_no;
                parameters[1].Value = argModel.master.branch_no;
                parameters[2].Value = argModel.master.d_branch_no;
                parameters[3].Value = argModel.master.voucher_no;
                parameters[4].Value = argModel.master.order_status;
                parameters[5].Value = argModel.master.total_amount;
                parameters[6].Value = argModel.master.oper_id;
                parameters[7].Value = argModel.master.deal_man;
                parameters[8].Value = argModel.master.oper_date;
                // approve_date is the server's current time from DateTimeEx.GetNowLongDate, not a
                // value from the upload. IcAdd and MiAdd use oper_date here instead.
                parameters[9].Value = DateTimeEx.GetNowLongDate;
                parameters[10].Value = argModel.master.valid_date;
                // approve_flag is stored as '0', which ApproveMo's open-sheet check accepts, since
                // that check excludes only '1'.
                parameters[11].Value = "0";
                parameters[12].Value = argModel.master.other1;
                parameters[13].Value = argModel.master.discount;
                parameters[14].Value = argModel.master.create_branch;
                // local_date repeats oper_date.
                parameters[15].Value = argModel.master.oper_date;
                list.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                foreach (ic_t_dist_inout_detail item in argModel.detail)
                {
                    // A product lookup runs for every line. A null result or null item_subno ends
                    // the batch with a message naming the sheet and item.
                    MILELOR.Mobile.Model.bi_t_item_infoResult itemInfo = new BizGoods().GetInfo(item.item_no);
                    if (itemInfo == null || itemInfo.item_subno == null)
                    {
                        modelResult.errMsg = "配送出库单号[" + argModel.master.sheet_no + "] 与其关联的商品ID:" + item.item_no + " 不存在!";
                        return modelResult;
                    }
                    summoney += UtilityHandler.ToDecimalEx(item.sub_amount);

                    // The detail insert writes real_qty and tax_amt as 0 literals. The other
                    // columns come from the line or the product record.
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,");
                    strSql.Append("other1,real_qty,order_freeqty,voucher_no,voucher_sheet_sort,approve_date,tax_amt,discount,sub_namt,real_nprice)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@inout_qty,@in_price,@out_price,@sub_amount,@valid_date,");
                    strSql.Append("@other1,0,@order_freeqty,@voucher_no,@voucher_sheet_sort,@approve_date,0,@discount,@sub_namt,@real_nprice)");
                    parameters = new SqlParameter[]{
					                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					                new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					                new SqlParameter("@item_no", SqlDbType.VarChar,13),
					                new SqlParameter("@barcode", SqlDbType.VarChar,25),
					                new SqlParameter("@unit_no", SqlDbType.VarChar,10),
					                new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					                new SqlParameter("@inout_qty", SqlDbType.Decimal,14),
					                new SqlParameter("@in_price", SqlDbType.Decimal,14),
					                new SqlParameter("@out_price", SqlDbType.Decimal,14),
					                new SqlParameter("@sub_amount", SqlDbType.Decimal,14),
					                new SqlParameter("@valid_date", SqlDbType.DateTime),
					                new SqlParameter("@other1", SqlDbType.VarChar,60),
					                new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
					                new SqlParameter("@voucher_no", SqlDbType.VarChar,20),
					                new SqlParameter("@voucher_sheet_sort", SqlDbType.Int,11),
					                new SqlParameter("@approve_date", SqlDbType.DateTime),
					                new SqlParameter("@discount", SqlDbType.Decimal,8),
					                new SqlParameter("@sub_namt", SqlDbType.Decimal,14),
					                new SqlParameter("@real_nprice", SqlDbType.Decimal,14)};
                    parameters[0].Value = item.sheet_no;
                    parameters[1].Value = item.sheet_sort;
                    // item_no and barcode come from the product record returned by GetInfo.
                    parameters[2].Value = itemInfo.item_no;
                    parameters[3].Value = itemInfo.barcode;
                    parameters[4].Value = item.unit_no;
                    parameters[5].Value = item.unit_factor;
                    parameters[6].Value = item.inout_qty;
                    parameters[7].Value = item.in_price;
                    parameters[8].Value = item.out_price;
                    parameters[9].Value = item.sub_amount;
                    parameters[10].Value = item.valid_date;
                    parameters[11].Value = item.other1;
                    parameters[12].Value = item.order_freeqty;
                    parameters[13].Value = item.voucher_no;
                    parameters[14].Value = item.voucher_sheet_sort;
                    // Each detail row's approve_date is the master's oper_date, not the current
                    // time used for the master's approve_date.
                    parameters[15].Value = argModel.master.oper_date;
                    parameters[16].Value = item.discount;
                    parameters[17].Value = item.sub_namt;
                    parameters[18].Value = item.real_nprice;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                // Exact decimal comparison of the summed line amounts with total_amount. A
                // difference of 0.01 rejects the whole batch.
                if (summoney != argModel.master.total_amount)
                {
                    modelResult.errMsg = "上传单号[" + argModel.master.sheet_no + "] 金额不相等 " + summoney + "," + argModel.master.total_amount;
                    return modelResult;
                }
            }
            // All queued commands run in one call, and only a converted result above zero leads to
            // approval.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(list)) > 0)
            {
                modelResult.errMsg = "上传成功！";
                modelResult.bResult = true;
                foreach (moHXUpdata argModel in models)
                {
                    if (argModel.is_approve == "1")
                    {
                        // Each document flagged "1" is approved through ApproveMo with its
                        // master's branch, sheet number and operator.
                        MILELOR.Mobile.Model.SaveReturnResult result = ApproveMo(argModel.master.branch_no, argModel.master.sheet_no, argModel.master.oper_id);
                        if (!result.boolReturn)
                        {
                            modelResult.approveErr = result.errmessage;
                        }
                    }
                }
            }
            else
            {
                modelResult.errMsg = "上传失败！";
            }
            return modelResult;
        }
        /// <summary>
        /// 审核配送出库单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public MILELOR.Mobile.Model.SaveReturnResult ApproveMo(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure with a generic message. Only CheckAllOrder's returned object can
            // report success.
            MILELOR.Mobile.Model.SaveReturnResult resultModel = new MILELOR.Mobile.Model.SaveReturnResult();
            resultModel.boolReturn = false;
            resultModel.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核配送出库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // Existence check on the shared master table. The sheet number is quoted through
                // SqlLiteral for the raw condition.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}'", SqlLiteral(sheetNo))) <= 0)
                {
                    resultModel.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return resultModel;
                }
                // Only a stored '1' counts as already approved; null is read as empty and passes.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlLiteral(sheetNo))) <= 0)
                {
                    resultModel.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return resultModel;
                }
                // Only the existence and open-flag checks run before the helper is called with
                // code "MO". No detail-quantity count is taken here, unlike ApproveBn and
                // ApproveFH.
                resultModel = qtup.CheckAllOrder("MO", sheetNo, "ic_t_dist_inout_master", branchNo, operId, "配送出库单");
            }
            catch (Exception ex)
            {
                // The exception is logged, its message is returned, and boolReturn stays false.
                Log.WriteLog(typeof(BizAndroidLianSuoUpload), ex);
                resultModel.errmessage = ex.Message;
            }

            return resultModel;
        }

        /// <summary>
        /// 配送入库单数据上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result MiAdd(List<miHXUpdata> models)
        {
            // Same collect-then-execute pattern, writing rows with trans_no 'MI' into the shared
            // ic_t_dist_inout tables.
            Result modelResult = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            modelResult.bResult = false;
            List<CommandInfo> list = new List<CommandInfo>();
            // A null or empty list is rejected before the loop with its own message. In the other
            // upload methods a null list throws at the foreach, and an empty one reaches the
            // execute call with no commands.
            if (models == null || models.Count <= 0)
            {
                modelResult.errMsg = "配送入库上传数据为0";
                return modelResult;
            }

            foreach (miHXUpdata argModel in models)
            {
                // softid must be exactly -7, tested only after the null master check.
                if (argModel.master == null || argModel.master.softid != -7)
                {
                    modelResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return modelResult;
                }
                //判断单号是否已存在
                modelResult = qtup.ChkIsSheetNo(null, argModel.master.sheet_no, "ic_t_dist_inout_master", argModel.master.oper_date.HasValue ? Convert.ToDateTime(argModel.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!modelResult.bResult)
                {
                    return modelResult;
                }
                // Reset so the helper's passing result does not reach the caller through a later
                // early return.
                modelResult.bResult = false;
                decimal summoney = 0;

                // The SQL text fixes trans_no as 'MI', approve_man as '0', order_status as '0' and
                // local_change as 0. This method ignores the uploaded order_status, which MoAdd
                // stores.
                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,total_amount,oper_id,deal_man,oper_date,approve_man,");
                strSql.Append("approve_date,valid_date,approve_flag,order_status,other1,local_change,discount,create_branch,local_date)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'MI',@voucher_no,@total_amount,@oper_id,@deal_man,@oper_date,'0',");
                strSql.Append("@approve_date,@valid_date,@approve_flag,'0',@other1,0,@discount,@create_branch,@local_date)");
                parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,18),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@voucher_no", SqlDbType.VarChar,18),
					new SqlParameter("@total_amount", SqlDbType.Decimal,14),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
                    new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@valid_date", SqlDbType.DateTime),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@discount", SqlDbType.Decimal,8),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
                    new SqlParameter("@local_date", SqlDbType.DateTime )};
                parameters[0].Value = argModel.master.sheet_no;
                parameters[1].Value = argModel.master.branch_no;
                parameters[2].Value = argModel.master.d_branch_no;
                parameters[3].Value = argModel.master.voucher_no;
                parameters[4].Value = argModel.master.total_amount;
                parameters[5].Value = argModel.master.oper_id;
                parameters[6].Value = argModel.master.deal_man;
                parameters[7].Value = argModel.master.oper_date;
                // approve_date takes oper_date, as does local_date below.
                parameters[8].Value = argModel.master.oper_date;
                parameters[9].Value = argModel.master.valid_date;
                // approve_flag is stored as '0', so ApproveMi's check, which excludes only '1',
                // accepts the new sheet.
                parameters[10].Value = "0";
                parameters[11].Value = argModel.master.other1;
                parameters[12].Value = argModel.master.discount;
                parameters[13].Value = argModel.master.create_branch;
                parameters[14].Value = argModel.master.oper_date;
                list.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                foreach (ic_t_dist_inout_detail item in argModel.detail)
                {
                    // One product lookup per line. The first null result or null item_subno ends
                    // the batch.
                    MILELOR.Mobile.Model.bi_t_item_infoResult itemInfo = new BizGoods().GetInfo(item.item_no);
                    if (itemInfo == null || itemInfo.item_subno == null)
                    {
                        modelResult.errMsg = "配送入库单号[" + argModel.master.sheet_no + "] 与其关联的商品ID:" + item.item_no + " 不存在!";
                        return modelResult;
                    }
                    summoney += UtilityHandler.ToDecimalEx(item.sub_amount);

                    // The detail insert writes tax_amt as 0. Unlike IcAdd and MoAdd, real_qty here
                    // is bound from the uploaded line.
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,real_qty,in_price,out_price,sub_amount,");
                    strSql.Append("valid_date,other1,voucher_no,voucher_sheet_sort,approve_date,discount,tax_amt,num3,sub_namt,real_nprice)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@inout_qty,@real_qty,@in_price,@out_price,@sub_amount,");
                    // The placeholder for the voucher_sheet_sort column is named @voucher_sort.
                    // Binding is by name, so the SQL text and the parameter array must keep the
                    // same name.
                    strSql.Append("@valid_date,@other1,@voucher_no,@voucher_sort,@approve_date,@discount,0,@num3,@sub_namt,@real_nprice)");
                    parameters = new SqlParameter[]{
					                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					                new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					                new SqlParameter("@item_no", SqlDbType.VarChar,13),
					                new SqlParameter("@barcode", SqlDbType.VarChar,25),
					                new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					                new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					                new SqlParameter("@inout_qty", SqlDbType.Decimal,14),
					                new SqlParameter("@real_qty", SqlDbType.Decimal,14),
					                new SqlParameter("@in_price", SqlDbType.Decimal,14),
					                new SqlParameter("@out_price", SqlDbType.Decimal,14),
					                new SqlParameter("@sub_amount", SqlDbType.Decimal,14),
					                new SqlParameter("@valid_date", SqlDbType.DateTime),
					                new SqlParameter("@other1", SqlDbType.VarChar,60),
					                new SqlParameter("@voucher_no", SqlDbType.VarChar,20),
					                new SqlParameter("@voucher_sort", SqlDbType.Int,11),
					                new SqlParameter("@approve_date", SqlDbType.DateTime),
					                new SqlParameter("@discount", SqlDbType.Decimal,8),
					                new SqlParameter("@num3", SqlDbType.Decimal,14),
					                new SqlParameter("@sub_namt", SqlDbType.Decimal,14),
					                new SqlParameter("@real_nprice", SqlDbType.Decimal,14)};
                    parameters[0].Value = item.sheet_no;
                    parameters[1].Value = item.sheet_sort;
                    parameters[2].Value = itemInfo.item_no;
                    parameters[3].Value = itemInfo.barcode;
                    parameters[4].Value = item.unit_no;
                    parameters[5].Value = item.unit_factor;
                    parameters[6].Value = item.inout_qty;
                    parameters[7].Value = item.real_qty;
                    parameters[8].Value = item.in_price;
                    parameters[9].Value = item.out_price;
                    parameters[10].Value = item.sub_amount;
                    parameters[11].Value = item.valid_date;
                    parameters[12].Value = item.other1;
                    parameters[13].Value = item.voucher_no;
                    parameters[14].Value = item.voucher_sheet_sort;
                    // Each detail row's approve_date is the master's oper_date.
                    parameters[15].Value = argModel.master.oper_date;
                    parameters[16].Value = item.discount;
                    // num3 receives the line's inout_qty, the same value bound to inout_qty above.
                    parameters[17].Value = item.inout_qty;
                    parameters[18].Value = item.sub_namt;
                    parameters[19].Value = item.real_nprice;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                // Exact decimal comparison with total_amount. Lines of 2.50 and 2.50 match a total
                // of 5 but not 5.10.
                if (summoney != argModel.master.total_amount)
                {
                    modelResult.errMsg = "上传单号[" + argModel.master.sheet_no + "] 金额不相等 " + summoney + "," + argModel.master.total_amount;
                    return modelResult;
                }
            }
            // All queued commands go out together, and only a converted result above zero leads to
            // approval.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(list)) > 0)
            {
                modelResult.errMsg = "上传成功！";
                modelResult.bResult = true;
                foreach (miHXUpdata argModel in models)
                {
                    if (argModel.is_approve == "1")
                    {
                        // Each document flagged "1" goes to ApproveMi with its master's branch,
                        // sheet number and operator. A failure is recorded only in approveErr.
                        MILELOR.Mobile.Model.SaveReturnResult result = ApproveMi(argModel.master.branch_no, argModel.master.sheet_no, argModel.master.oper_id);
                        if (!result.boolReturn)
                        {
                            modelResult.approveErr = result.errmessage;
                        }
                    }
                }
            }
            else
            {
                modelResult.errMsg = "上传失败！";
            }
            return modelResult;
        }
        /// <summary>
        /// 审核配送入库单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public MILELOR.Mobile.Model.SaveReturnResult ApproveMi(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure with a generic message. boolReturn becomes true only through
            // CheckAllOrder's returned object.
            MILELOR.Mobile.Model.SaveReturnResult resultModel = new MILELOR.Mobile.Model.SaveReturnResult();
            resultModel.boolReturn = false;
            resultModel.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("配送入库审核 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // Existence check on the shared master table, with the sheet number quoted through
                // SqlLiteral.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}'", SqlLiteral(sheetNo))) <= 0)
                {
                    resultModel.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return resultModel;
                }
                // A null approve_flag is read as empty, so only '1' blocks approval.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlLiteral(sheetNo))) <= 0)
                {
                    resultModel.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return resultModel;
                }
                // As in ApproveMo, there is no detail count. The helper is called directly with
                // code "MI" and the shared master table.
                resultModel = qtup.CheckAllOrder("MI", sheetNo, "ic_t_dist_inout_master", branchNo, operId, "配送入库单");
            }
            catch (Exception ex)
            {
                // The exception is logged, its message is returned, and boolReturn stays false.
                Log.WriteLog(typeof(BizAndroidLianSuoUpload), ex);
                resultModel.errmessage = ex.Message;
            }

            return resultModel;
        }
    }
}
