/*
 * Turns batches of uploaded documents, each a master record with detail lines, into parameterized
 * SQL inserts and writes every batch with a single DbHelperSQL.ExecuteSqlTranByUp call. Each
 * method walks its models in order. For each one it checks the master's softid, asks
 * qtup.ChkIsSheetNo about the sheet number, queues one master insert, then resolves every detail
 * line's item through BizGoods and queues one detail insert per line. Commands only accumulate in
 * a local list, so a validation failure returns before anything is written through that list.
 * After a successful write, models whose is_approve is "1" go one by one to the matching
 * BizLianSuoUpload approve method, and failures land in approveErr without changing bResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// Overrides the upload members of IAndroidLianSuoUpload. Its only field is qtup, so each call
    /// builds its own command list and its own Result.
    /// </summary>
    public class BizAndroidLianSuoUpload : IAndroidLianSuoUpload
    {
        /// <summary>
        /// Sheet-number checker shared by all five upload methods. The Result its ChkIsSheetNo
        /// returns replaces the method's own Result for the rest of the call.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        #region 要货
        /// <summary>
        /// Handles order uploads into co_t_order_main and co_t_order_child. A batch is written only
        /// if every model has a master with softid -3, passes ChkIsSheetNo with prefix "N",
        /// resolves every detail item, and has detail sub_amount values that add up exactly to
        /// master.total_amount.
        /// </summary>
        public override Result BnAdd(List<Mobile.Model.bnHXUpdata> models)
        {
            // Replaced by the Result that ChkIsSheetNo returns for the first model. This initial
            // object stays in use only when models is empty.
            var result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            // Holds the commands for all models of the call. Nothing is written through it until
            // the single execute after the loop, so any early return leaves these inserts unsent.
            List<CommandInfo> lii = new List<CommandInfo>();
            decimal totalamount = 0;
            DateTime validdate;

            foreach (var model in models)
            {
                #region 判断
                // The null test runs first so that softid is never read from a null master. A
                // rejection here discards the whole batch, including models already queued.
                if ((model.master == null) || (model.master.softid != -3))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Passes the "N" prefix, the sheet number, the table to search and oper_date
                // formatted as "yyyy-MM-dd HH:mm:ss". On rejection the checker's own Result, with
                // its message, goes straight back to the caller.
                result = qtup.ChkIsSheetNo("N", model.master.sheet_no, "co_t_order_main", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                // The checker's Result object is reused from here on, so bResult is reset to
                // false. Every later early return and a failed write then report failure without
                // further resets.
                result.bResult = false;
                #endregion
                // Resets totalamount for each model, so it only ever sums the current order's
                // lines.
                totalamount = 0;
                validdate = DateTime.Now;
                // A supplied valid date is kept; without one it is oper_date plus fourteen days. For
                // example, an oper_date at 09:30 gives 09:30 fourteen days later. The DateTime.Now
                // assignment above is always overwritten.
                if (model.master.valid_date != null)
                {
                    validdate = Convert.ToDateTime(model.master.valid_date);
                }
                else
                {
                    validdate = Convert.ToDateTime(model.master.oper_date).AddDays(14);
                }

                // The master insert hard-codes trans_no 'N', approve_man '0', sale_way 'A', cycle
                // 0 and max_change 0. Only the @ names are bound from the array below.
                strSql = new StringBuilder();
                strSql.Append("insert into co_t_order_main(");
                strSql.Append("sheet_no,branch_no,sup_no,trans_no,total_amount,oper_id,order_man,oper_date,");
                strSql.Append("approve_man,approve_date,approve_flag,order_status,memo,coin_code,");
                strSql.Append("sale_way,cycle,max_change,discount,valid_date)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@sup_no,'N',@total_amount,@oper_id,@order_man,@oper_date,");
                strSql.Append("'0',@approve_date,@approve_flag,@order_status,@memo,@coin_code,");
                strSql.Append("'A',0,0,@discount,@valid_date)");
                // Values are filled in by array index below, so adding or moving a column means
                // changing the SQL text, this array and the index assignments together.
                parameters = new SqlParameter[] {
					       new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                           new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					       new SqlParameter("@sup_no", SqlDbType.VarChar,6),
					       new SqlParameter("@total_amount", SqlDbType.Decimal,14),
					       new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                           new SqlParameter("@order_man",SqlDbType.VarChar,4),
					       new SqlParameter("@oper_date", SqlDbType.DateTime),
                           new SqlParameter("@approve_date",SqlDbType.DateTime),
                           new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                           new SqlParameter("@order_status",SqlDbType.VarChar,1),
                           new SqlParameter("@memo",SqlDbType.VarChar,60),
                           new SqlParameter("@coin_code",SqlDbType.VarChar,3),
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                      new SqlParameter("@valid_date",SqlDbType.DateTime)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.sup_no;
                // Written exactly as uploaded. The check after the detail loop requires it to
                // equal the sum of the lines before anything is executed.
                parameters[3].Value = model.master.total_amount;
                parameters[4].Value = model.master.oper_id;
                parameters[5].Value = model.master.order_man;
                parameters[6].Value = model.master.oper_date;
                parameters[7].Value = model.master.approve_date;
                // approve_flag is bound to "0" whatever the model carries. Approval, when
                // requested, happens only after the write, through ApproveBn.
                parameters[8].Value = "0";
                parameters[9].Value = model.master.order_status;
                parameters[10].Value = model.master.memo;
                parameters[11].Value = model.master.coin_code;
                parameters[12].Value = model.master.discount;
                // Binds the validdate computed above, not master.valid_date, so an order without a
                // valid date still gets one.
                parameters[13].Value = validdate;
                // Each CommandInfo keeps this SQL text and its own parameter array. A fresh array
                // is created for every statement, so queued commands never share parameters.
                lii.Add(new CommandInfo(strSql.ToString(), parameters));
                // Logs only the sheet number and the SQL text, not the other bound values.
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[要货申请表]新增 sheet_no:" + model.master.sheet_no + " ,SQL语句：" + strSql.ToString());

                // This placeholder instance is overwritten on the first iteration. From then on
                // tm_one holds the lookup for the current line.
                var tm_one = new bi_t_item_infoResult();
                // With an empty detail list no child rows are queued and totalamount stays 0. The
                // order then passes the amount check only if master.total_amount is 0.
                foreach (var en in model.detail)
                {
                    // A new BizGoods is created per line and looked up by the uploaded item_no.
                    // The record it returns supplies the item_no and barcode written below.
                    tm_one = new BizGoods().GetInfo(en.item_no);
                    // A missing record, or one whose item_subno is null, aborts the whole batch.
                    // The message names both the sheet and the item.
                    if (tm_one == null || tm_one.item_subno == null)
                    {
                        result.errMsg = "要货申请单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + en.item_no + " 不存在!";
                        return result;
                    }
                    // ToDecimalEx converts each line's sub_amount before summing. For example,
                    // lines of 12.50 and 7.50 give a totalamount of 20.00.
                    totalamount += UtilityHandler.ToDecimalEx(en.sub_amount);
                    strSql = new StringBuilder();
                    strSql.Append("insert into co_t_order_child(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,order_qnty,out_qty,");
                    strSql.Append("in_price,sub_amount,other1,discount)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@order_qnty,@out_qty,");
                    strSql.Append("@in_price,@sub_amount,@other1,@discount)");
                    parameters = new SqlParameter[] {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
                    new SqlParameter("@barcode",SqlDbType.VarChar,25),
					new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					new SqlParameter("@order_qnty", SqlDbType.Decimal,14),
					new SqlParameter("@out_qty", SqlDbType.Decimal,14),
					new SqlParameter("@in_price", SqlDbType.Decimal,14),
					new SqlParameter("@sub_amount", SqlDbType.Decimal,14),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
                      new SqlParameter("@discount",SqlDbType.Decimal,8)};
                    // The child row takes sheet_no from the line itself, not from the master.
                    parameters[0].Value = en.sheet_no;
                    parameters[1].Value = en.sheet_sort;
                    // item_no and barcode come from the looked-up goods record, not from the
                    // upload.
                    parameters[2].Value = tm_one.item_no;
                    parameters[3].Value = tm_one.barcode;
                    parameters[4].Value = en.unit_no;
                    parameters[5].Value = en.unit_factor;
                    parameters[6].Value = en.order_qnty;
                    parameters[7].Value = en.out_qty;
                    parameters[8].Value = en.in_price;
                    parameters[9].Value = en.sub_amount;
                    parameters[10].Value = en.other1;
                    parameters[11].Value = en.discount;
                    lii.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[co_t_order_child表]新增 参数：sheet_no " + en.sheet_no + ",sheet_sort " + en.sheet_sort + ",item_no " + tm_one.item_no + " ；SQL语句：" + strSql.ToString());
                }
                // The decimal comparison is exact. Lines totalling 20.00 pass against a master
                // total of 20.00 but fail against 20.01, and the message shows the computed sum
                // first and the uploaded total second.
                if (totalamount != model.master.total_amount)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + totalamount + "," + model.master.total_amount;
                    return result;
                }
            }

            // All masters and details for every model go out in one ExecuteSqlTranByUp call. Its
            // return is converted with ToIntEx, and any value above zero counts as success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lii)) > 0)
            {
                // The success flag and message are set before approvals run, so a later approval
                // failure leaves bResult true.
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (var m in models)
                {
                    // A model that is not an upPosData makes this cast throw InvalidCastException.
                    // Only an is_approve of exactly "1" triggers approval.
                    if (((upPosData)m).is_approve == "1")
                    {
                        // A branch number longer than two characters loses its last two before
                        // going to ApproveBn, so "ABCD" becomes "AB". A value of two characters or
                        // fewer, such as "AB", is passed unchanged.
                        string branchno = m.master.branch_no.Length > 2 ? m.master.branch_no.Substring(0, m.master.branch_no.Length - 2) : m.master.branch_no;
                        var res = new BizLianSuoUpload().ApproveBn(branchno, m.master.sheet_no, m.master.oper_id);
                        // Each failure overwrites approveErr, so when several approvals fail only
                        // the last model's message remains.
                        if (!res.boolReturn)
                        {
                            result.approveErr = res.errmessage;
                        }
                    }
                }
            }
            else
            {
                // bResult is still false from the reset inside the loop, so only the message needs
                // setting.
                result.errMsg = "上传失败！";
            }
            return result;
        }
        #endregion

        #region 发货
        /// <summary>
        /// Handles delivery uploads into tz_t_master and tz_t_detail. Unlike the other four
        /// methods, it requires softid -5, uses the "FH" prefix and checks each looked-up goods
        /// record for a null item_no.
        /// </summary>
        public override Result FHAdd(List<Mobile.Model.fhHXUpdata> models)
        {
            var result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> lii = new List<CommandInfo>();
            decimal totalamount = 0;
            DateTime validdate;
            string branchno, supno;

            foreach (var model in models)
            {
                #region 判断
                // Only this method expects -5. The other four require -3.
                if ((model.master == null) || (model.master.softid != -5))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // When oper_date is null, an empty string goes to ChkIsSheetNo in place of the
                // formatted date.
                result = qtup.ChkIsSheetNo("FH", model.master.sheet_no, "tz_t_master", model.master.oper_date != null ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                // The checker's Result is reused, so the flag is reset to make later early returns
                // and a failed write report failure.
                result.bResult = false;
                #endregion

                totalamount = 0;
                validdate = DateTime.Now;
                if (model.master.oper_date != null)
                {
                    validdate = Convert.ToDateTime(model.master.oper_date).AddDays(14);
                }
                else
                {
                    validdate = validdate.AddDays(14);
                }

                // Branch and supplier numbers are bound unchanged. Nothing is trimmed here, and
                // ApproveFH also receives the full branch_no.
                branchno = model.master.branch_no;
                supno = model.master.sup_no;

                strSql = new StringBuilder();
                // The insert fixes trans_no 'FH', approve_man '0' and num1 to num3 as 0.
                strSql.Append("insert into tz_t_master(");
                strSql.Append("sheet_no,branch_no,sup_no,trans_no,oper_id,deal_man,oper_date,approve_man,");
                strSql.Append("approve_flag,other1,num1,num2,num3,cm_branch,voucher_no)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@sup_no,'FH',@oper_id,@deal_man,@oper_date,'0',");
                strSql.Append("@approve_flag,@other1,0,0,0,@cm_branch,@voucher_no)");
                parameters = new SqlParameter[] {
					      new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
					      new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                          new SqlParameter("@sup_no",SqlDbType.VarChar,6),
					      new SqlParameter("@oper_id",SqlDbType.VarChar,4),
					      new SqlParameter("@deal_man",SqlDbType.VarChar,4),
					      new SqlParameter("@oper_date",SqlDbType.DateTime),
                          new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
					      new SqlParameter("@other1",SqlDbType.VarChar,60),
                          new SqlParameter("@cm_branch",SqlDbType.VarChar,2),
                          new SqlParameter("@voucher_no",SqlDbType.VarChar,20)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branchno;
                parameters[2].Value = supno;
                parameters[3].Value = model.master.oper_id;
                parameters[4].Value = model.master.deal_man;
                parameters[5].Value = model.master.oper_date;
                // approve_flag is always bound to "0", independent of the model.
                parameters[6].Value = "0";
                parameters[7].Value = model.master.other1;
                // cm_branch takes the master's create_branch value.
                parameters[8].Value = model.master.create_branch;
                parameters[9].Value = model.master.voucher_no;
                lii.Add(new CommandInfo(strSql.ToString(), parameters));
                // Reads the sheet number back from parameters[0] for the log entry.
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[tz_t_master表]新增 参数：sheet_no " + parameters[0].Value + " ；SQL语句：" + strSql.ToString());

                var tm_one = new bi_t_item_infoResult();
                foreach (var en in model.detail)
                {
                    // Each detail line is resolved through a fresh BizGoods lookup on the uploaded
                    // item_no.
                    tm_one = new BizGoods().GetInfo(en.item_no);
                    // A lookup that fails, or a record without item_no, aborts the whole batch
                    // before anything is executed.
                    if (tm_one == null || tm_one.item_no == null)
                    {
                        result.errMsg = "发货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + en.item_no + " 不存在!";
                        return result;
                    }
                    totalamount += UtilityHandler.ToDecimalEx(en.sub_amount);
                    strSql = new StringBuilder();
                    // num1 to num3 are fixed at 0. The quantities, their times and ok_qty come
                    // straight from the line.
                    strSql.Append("insert into tz_t_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,org_qty,org_time,");
                    strSql.Append("real_qty,real_time,ok_qty,other1,num1,num2,num3,voucher_no)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@org_qty,@org_time,");
                    strSql.Append("@real_qty,@real_time,@ok_qty,@other1,0,0,0,@voucher_no)");
                    parameters = new SqlParameter[] {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
                    new SqlParameter("@barcode",SqlDbType.VarChar,25),
					new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					new SqlParameter("@org_qty", SqlDbType.Decimal,14),
					new SqlParameter("@org_time", SqlDbType.DateTime),
					new SqlParameter("@real_qty", SqlDbType.Decimal,14),
					new SqlParameter("@real_time", SqlDbType.DateTime),
					new SqlParameter("@ok_qty", SqlDbType.Decimal,14),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@voucher_no", SqlDbType.VarChar,20)};
                    parameters[0].Value = en.sheet_no;
                    parameters[1].Value = en.sheet_sort;
                    // item_no and barcode are taken from the goods record, not from the upload.
                    parameters[2].Value = tm_one.item_no;
                    parameters[3].Value = tm_one.barcode;
                    parameters[4].Value = en.unit_no;
                    parameters[5].Value = en.unit_factor;
                    parameters[6].Value = en.org_qty;
                    parameters[7].Value = en.org_time;
                    parameters[8].Value = en.real_qty;
                    parameters[9].Value = en.real_time;
                    parameters[10].Value = en.ok_qty;
                    parameters[11].Value = en.other1;
                    // Each line carries its own voucher_no, bound independently of the master's.
                    parameters[12].Value = en.voucher_no;
                    lii.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[tz_t_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
            }

            // The entire batch goes out in one call, and a ToIntEx result above zero counts as
            // success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lii)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (var m in models)
                {
                    // Only models whose is_approve is exactly "1" are approved, in upload order,
                    // after the write.
                    if (((upPosData)m).is_approve == "1")
                    {
                        // ApproveFH receives the full branch_no, whereas BnAdd, MoAdd and MiAdd
                        // trim two characters.
                        var res = new BizLianSuoUpload().ApproveFH(m.master.branch_no, m.master.sheet_no, m.master.oper_id);
                        if (!res.boolReturn)
                        {
                            // Only the last failing approval's message survives in approveErr, and
                            // bResult stays true.
                            result.approveErr = res.errmessage;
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
        #endregion

        #region 直配
        /// <summary>
        /// Handles direct-distribution uploads into ic_t_dist_inout_master and
        /// ic_t_dist_inout_detail under trans_no 'ZP'. It requires softid -3, resolved items and
        /// detail sub_amount values that match master.total_amount exactly.
        /// </summary>
        public override Result IcAdd(List<Mobile.Model.icHXUpdata> models)
        {
            var result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> lii = new List<CommandInfo>();
            decimal totalamount = 0;
            string branchno, dbranchno;

            foreach (var model in models)
            {
                #region 判断
                if ((model.master == null) || (model.master.softid != -3))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Uses the "ZP" prefix against ic_t_dist_inout_master, the same table MoAdd and
                // MiAdd pass with their own prefixes. A null oper_date is sent as an empty string.
                result = qtup.ChkIsSheetNo("ZP", model.master.sheet_no, "ic_t_dist_inout_master", model.master.oper_date != null ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                // The flag is reset because result now refers to the checker's object.
                result.bResult = false;
                #endregion

                totalamount = 0;
                // Both branch numbers are bound as uploaded. ApproveIc later also receives the
                // untrimmed branch_no.
                branchno = model.master.branch_no;
                dbranchno = model.master.d_branch_no;

                strSql = new StringBuilder();
                // The SQL text fixes tax_amount 0, num1 to num3 as 0 and dhsheet_no as an empty
                // string.
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,tax_amount,oper_id,deal_man,oper_date,approve_flag,");
                strSql.Append("order_status,other1,num1,num2,num3,dhsheet_no,discount,total_amount");
                strSql.Append(")values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'ZP',@voucher_no,0,@oper_id,@deal_man,@oper_date,@approve_flag,");
                strSql.Append("@order_status,@other1,0,0,0,'',@discount,@total_amount)");
                parameters = new SqlParameter[] {
					      new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
					      new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					      new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                          new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
					      new SqlParameter("@oper_id",SqlDbType.VarChar,4),
					      new SqlParameter("@deal_man",SqlDbType.VarChar,4),
					      new SqlParameter("@oper_date",SqlDbType.DateTime),
                          new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                          new SqlParameter("@order_status",SqlDbType.VarChar,1),
					      new SqlParameter("@other1",SqlDbType.VarChar,60),
                          new SqlParameter("@discount",SqlDbType.Decimal,8),
                      new SqlParameter("@total_amount",SqlDbType.Decimal,8)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branchno;
                parameters[2].Value = dbranchno;
                parameters[3].Value = model.master.voucher_no;
                parameters[4].Value = model.master.oper_id;
                parameters[5].Value = model.master.deal_man;
                parameters[6].Value = model.master.oper_date;
                // approve_flag is bound to "0" regardless of the model.
                parameters[7].Value = "0";
                parameters[8].Value = model.master.order_status;
                parameters[9].Value = model.master.other1;
                parameters[10].Value = model.master.discount;
                // Written as uploaded. The comparison after the detail loop rejects the batch
                // unless the line sums equal it exactly.
                parameters[11].Value = model.master.total_amount;
                lii.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                var tm_one = new bi_t_item_infoResult();
                foreach (var en in model.detail)
                {
                    tm_one = new BizGoods().GetInfo(en.item_no);
                    if (tm_one == null || tm_one.item_subno == null)
                    {
                        result.errMsg = "直配单单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + en.item_no + " 不存在!";
                        return result;
                    }
                    totalamount += UtilityHandler.ToDecimalEx(en.sub_amount);
                    strSql = new StringBuilder();
                    // real_qty, tax, cost_price and num1 to num3 are fixed at 0. The other detail
                    // columns come from the line or the goods record.
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,order_freeqty,real_qty,in_price,sub_amount,tax,");
                    strSql.Append("other1,discount,cost_price,num1,num2,num3,voucher_no,chest_no,voucher_sheet_sort,out_price)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@inout_qty,@order_freeqty,0,@in_price,@sub_amount,0,");
                    strSql.Append("@other1,@discount,0,0,0,0,@voucher_no,@chest_no,@voucher_sheet_sort,@out_price)");
                    parameters = new SqlParameter[] {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
                    new SqlParameter("@barcode",SqlDbType.VarChar,25),
					new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					new SqlParameter("@inout_qty", SqlDbType.Decimal,14),
                    new SqlParameter("@order_freeqty",SqlDbType.Decimal,14),
					new SqlParameter("@in_price", SqlDbType.Decimal,14),
					new SqlParameter("@sub_amount", SqlDbType.Decimal,14),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
                    new SqlParameter("@discount",SqlDbType.Decimal,8),
                    new SqlParameter("@voucher_no",SqlDbType.VarChar,60),
                    new SqlParameter("@chest_no",SqlDbType.VarChar,60),
                    new SqlParameter("@voucher_sheet_sort",SqlDbType.Int,11),
                    new SqlParameter("@out_price",SqlDbType.Decimal,8)};
                    parameters[0].Value = en.sheet_no;
                    parameters[1].Value = en.sheet_sort;
                    // The stored item_no and barcode are the looked-up record's values.
                    parameters[2].Value = tm_one.item_no;
                    parameters[3].Value = tm_one.barcode;
                    parameters[4].Value = en.unit_no;
                    parameters[5].Value = en.unit_factor;
                    parameters[6].Value = en.inout_qty;
                    parameters[7].Value = en.order_freeqty;
                    parameters[8].Value = en.in_price;
                    parameters[9].Value = en.sub_amount;
                    parameters[10].Value = en.other1;
                    parameters[11].Value = en.discount;
                    // voucher_no, chest_no and voucher_sheet_sort come from each line as uploaded.
                    parameters[12].Value = en.voucher_no;
                    parameters[13].Value = en.chest_no;
                    parameters[14].Value = en.voucher_sheet_sort;
                    parameters[15].Value = en.out_price;
                    lii.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                // For example, lines of 3.00 and 4.25 give 7.25, and any other master total aborts
                // the batch before the write.
                if (totalamount != model.master.total_amount)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + totalamount + "," + model.master.total_amount;
                    return result;
                }
            }

            // One call writes every queued master and detail of the batch, and a ToIntEx result
            // above zero counts as success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lii)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (var m in models)
                {
                    if (((upPosData)m).is_approve == "1")
                    {
                        // ApproveIc gets the untrimmed branch_no. A failure is recorded only in
                        // approveErr.
                        var res = new BizLianSuoUpload().ApproveIc(m.master.branch_no, m.master.sheet_no, m.master.oper_id);
                        if (!res.boolReturn)
                        {
                            result.approveErr = res.errmessage;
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
        #endregion

        #region 配送出库
        /// <summary>
        /// Handles distribution-out uploads under trans_no 'MO'. The master's approve_date comes
        /// from DateTimeEx.GetNowLongDate, valid_date is bound as uploaded with no fallback, and
        /// each detail line's approve_date comes from the master's oper_date.
        /// </summary>
        public override Result MoAdd(List<Mobile.Model.moHXUpdata> models)
        {
            var result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> lii = new List<CommandInfo>();
            decimal totalamount = 0;

            foreach (var model in models)
            {
                #region 判断
                if ((model.master == null) || (model.master.softid != -3))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Uses the "MO" prefix with ic_t_dist_inout_master. A null oper_date is passed as
                // an empty string.
                result = qtup.ChkIsSheetNo("MO", model.master.sheet_no, "ic_t_dist_inout_master", model.master.oper_date != null ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                // Resets the flag on the reused checker Result so that later returns report
                // failure.
                result.bResult = false;
                #endregion

                // The per-model sum restarts at 0 and only covers this document's lines.
                totalamount = 0;

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,order_status,total_amount,oper_id,deal_man,oper_date,");
                strSql.Append("approve_man,approve_date,valid_date,approve_flag,other1,other3,max_change,discount)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'MO',@voucher_no,@order_status,@total_amount,@oper_id,@deal_man,@oper_date,");
                // The SQL text fixes approve_man '0', max_change 0 and a constant other3 label.
                strSql.Append("'0',@approve_date,@valid_date,@approve_flag,@other1,'商业安卓前台',0,@discount)");
                parameters = new SqlParameter[] {
					      new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
					      new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					      new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                          new SqlParameter("@voucher_no",SqlDbType.VarChar,20),
                      new SqlParameter("@order_status",SqlDbType.VarChar,2),
                      new SqlParameter("@total_amount",SqlDbType.Decimal,24),
					      new SqlParameter("@oper_id",SqlDbType.VarChar,4),
					      new SqlParameter("@deal_man",SqlDbType.VarChar,4),
					      new SqlParameter("@oper_date",SqlDbType.DateTime),
                          new SqlParameter("@approve_date",SqlDbType.DateTime),
                          new SqlParameter("@valid_date",SqlDbType.DateTime),
                          new SqlParameter("@approve_flag",SqlDbType.VarChar,2),
					      new SqlParameter("@other1",SqlDbType.VarChar,250),
                          new SqlParameter("@discount",SqlDbType.Decimal,8)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.d_branch_no;
                parameters[3].Value = model.master.voucher_no;
                parameters[4].Value = model.master.order_status;
                parameters[5].Value = model.master.total_amount;
                parameters[6].Value = model.master.oper_id;
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.oper_date;
                // approve_date comes from DateTimeEx.GetNowLongDate when the command is built, not
                // from the upload.
                parameters[9].Value = DateTimeEx.GetNowLongDate;
                // Unlike BnAdd, no fallback is computed here. Whatever valid_date the upload
                // carries is bound as is.
                parameters[10].Value = model.master.valid_date;
                parameters[11].Value = "0";
                parameters[12].Value = model.master.other1;
                parameters[13].Value = model.master.discount;
                lii.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                var tm_one = new bi_t_item_infoResult();
                foreach (var en in model.detail)
                {
                    tm_one = new BizGoods().GetInfo(en.item_no);
                    if (tm_one == null || tm_one.item_subno == null)
                    {
                        result.errMsg = "配送出库单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + en.item_no + " 不存在!";
                        return result;
                    }
                    totalamount += UtilityHandler.ToDecimalEx(en.sub_amount);
                    strSql = new StringBuilder();
                    // real_qty and tax_amt are fixed at 0 in the detail insert.
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,");
                    strSql.Append("other1,real_qty,order_freeqty,voucher_no,voucher_sheet_sort,approve_date,tax_amt,discount)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@inout_qty,@in_price,@out_price,@sub_amount,@valid_date,");
                    strSql.Append("@other1,0,@order_freeqty,@voucher_no,@voucher_sheet_sort,@approve_date,0,@discount)");
                    parameters = new SqlParameter[] {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
                    new SqlParameter("@barcode",SqlDbType.VarChar,25),
					new SqlParameter("@unit_no", SqlDbType.VarChar,10),
					new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					new SqlParameter("@inout_qty", SqlDbType.Decimal,14),
					new SqlParameter("@in_price", SqlDbType.Decimal,14),
                    new SqlParameter("@out_price",SqlDbType.Decimal,14),
					new SqlParameter("@sub_amount", SqlDbType.Decimal,14),
					new SqlParameter("@valid_date", SqlDbType.DateTime),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@order_freeqty", SqlDbType.Decimal,14),
					new SqlParameter("@voucher_no", SqlDbType.VarChar,20),
					new SqlParameter("@voucher_sheet_sort", SqlDbType.Int,11),
					new SqlParameter("@approve_date", SqlDbType.DateTime),
					new SqlParameter("@discount", SqlDbType.Decimal,8)};
                    parameters[0].Value = en.sheet_no;
                    parameters[1].Value = en.sheet_sort;
                    // item_no and barcode come from the goods lookup for this line.
                    parameters[2].Value = tm_one.item_no;
                    parameters[3].Value = tm_one.barcode;
                    parameters[4].Value = en.unit_no;
                    parameters[5].Value = en.unit_factor;
                    parameters[6].Value = en.inout_qty;
                    parameters[7].Value = en.in_price;
                    parameters[8].Value = en.out_price;
                    parameters[9].Value = en.sub_amount;
                    parameters[10].Value = en.valid_date;
                    parameters[11].Value = en.other1;
                    parameters[12].Value = en.order_freeqty;
                    parameters[13].Value = en.voucher_no;
                    parameters[14].Value = en.voucher_sheet_sort;
                    // Every line of one document gets the master's oper_date as its approve_date.
                    parameters[15].Value = model.master.oper_date;
                    parameters[16].Value = en.discount;
                    lii.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                // The exact decimal match between the line sums and the master total must hold
                // before the batch is written.
                if (totalamount != model.master.total_amount)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + totalamount + "," + model.master.total_amount;
                    return result;
                }
            }

            // A single call writes the whole batch, and a ToIntEx result above zero means success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lii)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (var m in models)
                {
                    if (((upPosData)m).is_approve == "1")
                    {
                        // The last two characters are dropped when branch_no is longer than two,
                        // for example "ABCD" to "AB", before ApproveMo is called.
                        string branchno = m.master.branch_no.Length > 2 ? m.master.branch_no.Substring(0, m.master.branch_no.Length - 2) : m.master.branch_no;
                        var res = new BizLianSuoUpload().ApproveMo(branchno, m.master.sheet_no, m.master.oper_id);
                        if (!res.boolReturn)
                        {
                            // Later failures overwrite earlier ones, so approveErr holds only the
                            // last message.
                            result.approveErr = res.errmessage;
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
        #endregion

        #region 配送入库
        /// <summary>
        /// Handles distribution-in uploads under trans_no 'MI'. It alone rejects a null or empty
        /// list up front, and it binds the master's approve_date to the uploaded oper_date.
        /// </summary>
        public override Result MiAdd(List<Mobile.Model.miHXUpdata> models)
        {
            var result = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            result.bResult = false;
            List<CommandInfo> lii = new List<CommandInfo>();
            // Returns before ChkIsSheetNo or any database call. This also keeps the foreach from
            // running over a null list, which would throw NullReferenceException.
            if (models == null || models.Count <= 0)
            {
                result.errMsg = "配送入库上传数据为0";
                return result;
            }
            decimal totalamount = 0;

            foreach (var model in models)
            {
                #region 判断
                if ((model.master == null) || (model.master.softid != -3))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Uses the "MI" prefix with ic_t_dist_inout_master. A null oper_date is sent as an
                // empty string.
                result = qtup.ChkIsSheetNo("MI", model.master.sheet_no, "ic_t_dist_inout_master", model.master.oper_date != null ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                // The checker's Result is reused, so its flag goes back to false before the
                // inserts are queued.
                result.bResult = false;
                #endregion

                totalamount = 0;

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,total_amount,oper_id,deal_man,oper_date,approve_man,");
                strSql.Append("approve_date,valid_date,approve_flag,order_status,other1,other3,max_change,discount)");
                strSql.Append("values(");
                // order_status is fixed at '0' in the SQL text rather than bound. approve_man '0',
                // max_change 0 and the other3 label are constants too.
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'MI',@voucher_no,@total_amount,@oper_id,@deal_man,@oper_date,'0',");
                strSql.Append("@approve_date,@valid_date,@approve_flag,'0',@other1,'商业安卓前台',0,@discount)");
                parameters = new SqlParameter[] {
					      new SqlParameter("@sheet_no",SqlDbType.VarChar,18),
					      new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					      new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                          new SqlParameter("@voucher_no",SqlDbType.VarChar,18),
                      new SqlParameter("@total_amount",SqlDbType.Decimal,14),
					      new SqlParameter("@oper_id",SqlDbType.VarChar,4),
					      new SqlParameter("@deal_man",SqlDbType.VarChar,4),
					      new SqlParameter("@oper_date",SqlDbType.DateTime),
                          new SqlParameter("@approve_date",SqlDbType.DateTime),
                          new SqlParameter("@valid_date",SqlDbType.DateTime),
                          new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
					      new SqlParameter("@other1",SqlDbType.VarChar,60),
                          new SqlParameter("@discount",SqlDbType.Decimal,8)};
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.d_branch_no;
                parameters[3].Value = model.master.voucher_no;
                parameters[4].Value = model.master.total_amount;
                parameters[5].Value = model.master.oper_id;
                parameters[6].Value = model.master.deal_man;
                parameters[7].Value = model.master.oper_date;
                // approve_date is bound to the same oper_date value as the oper_date column.
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.valid_date;
                parameters[10].Value = "0";
                parameters[11].Value = model.master.other1;
                parameters[12].Value = model.master.discount;
                lii.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                var tm_one = new bi_t_item_infoResult();
                foreach (var en in model.detail)
                {
                    tm_one = new BizGoods().GetInfo(en.item_no);
                    if (tm_one == null || tm_one.item_subno == null)
                    {
                        result.errMsg = "配送入库单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + en.item_no + " 不存在!";
                        return result;
                    }
                    totalamount += UtilityHandler.ToDecimalEx(en.sub_amount);
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,real_qty,in_price,out_price,sub_amount,");
                    strSql.Append("valid_date,other1,voucher_no,voucher_sheet_sort,discount,tax_amt,num3)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@inout_qty,@real_qty,@in_price,@out_price,@sub_amount,");
                    // The @voucher_sort placeholder feeds the voucher_sheet_sort column and is
                    // filled from en.voucher_sheet_sort.
                    strSql.Append("@valid_date,@other1,@voucher_no,@voucher_sort,@discount,0,@num3)");
                    parameters = new SqlParameter[] {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
                    new SqlParameter("@barcode",SqlDbType.VarChar,25),
					new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					new SqlParameter("@inout_qty", SqlDbType.Decimal,14),
                    new SqlParameter("@real_qty", SqlDbType.Decimal,14),
					new SqlParameter("@in_price", SqlDbType.Decimal,14),
					new SqlParameter("@out_price",SqlDbType.Decimal,14),
					new SqlParameter("@sub_amount", SqlDbType.Decimal,14),
					new SqlParameter("@valid_date", SqlDbType.DateTime),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@voucher_no", SqlDbType.VarChar,20),
                    new SqlParameter("@voucher_sort",SqlDbType.Int,11),
                    new SqlParameter("@discount",SqlDbType.Decimal,8),
                    new SqlParameter("@num3",SqlDbType.Decimal,14)};

                    parameters[0].Value = en.sheet_no;
                    parameters[1].Value = en.sheet_sort;
                    // The goods record, not the upload, supplies the stored item_no and barcode.
                    parameters[2].Value = tm_one.item_no;
                    parameters[3].Value = tm_one.barcode;
                    parameters[4].Value = en.unit_no;
                    parameters[5].Value = en.unit_factor;
                    parameters[6].Value = en.inout_qty;
                    parameters[7].Value = en.real_qty;
                    parameters[8].Value = en.in_price;
                    parameters[9].Value = en.out_price;
                    parameters[10].Value = en.sub_amount;
                    parameters[11].Value = en.valid_date;
                    parameters[12].Value = en.other1;
                    parameters[13].Value = en.voucher_no;
                    parameters[14].Value = en.voucher_sheet_sort;
                    parameters[15].Value = en.discount;
                    // num3 is taken from the line here. tax_amt stays fixed at 0.
                    parameters[16].Value = en.num3;
                    lii.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                // For example, lines of 5.00 and 5.00 require a master total of exactly 10.00.
                // Otherwise the batch is rejected before anything is written.
                if (totalamount != model.master.total_amount)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + totalamount + "," + model.master.total_amount;
                    return result;
                }
            }

            // All queued commands for every model are executed in one call, and a ToIntEx result
            // above zero counts as success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lii)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (var m in models)
                {
                    if (((upPosData)m).is_approve == "1")
                    {
                        // A branch number longer than two characters loses its last two before
                        // ApproveMi, matching BnAdd and MoAdd.
                        string branchno = m.master.branch_no.Length > 2 ? m.master.branch_no.Substring(0, m.master.branch_no.Length - 2) : m.master.branch_no;
                        var res = new BizLianSuoUpload().ApproveMi(branchno, m.master.sheet_no, m.master.oper_id);
                        if (!res.boolReturn)
                        {
                            // Only the most recent approval failure is kept, and the upload still
                            // reports success.
                            result.approveErr = res.errmessage;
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
        #endregion
    }
}
