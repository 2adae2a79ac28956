/*
 * Turns batches of uploaded business documents into SQL inserts and, when asked, approves them.
 * Each Add override handles one document kind and builds parameterized inserts for a master row
 * and its detail rows. Every model in the batch is validated first: softid, sheet number via
 * ChkIsSheetNo, product existence, and line totals against the header amount. The commands are
 * gathered in one list and passed to DbHelperSQL.ExecuteSqlTranByUp in a single call only after
 * the whole batch passes. Approval then runs for models whose is_approve is "1", through a
 * matching Approve method that checks the stored sheet and hands it to CheckAllOrder on the shared
 * qtup helper.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// The Add overrides here share one order of work: reject on the first bad model, append
    /// commands while validating, execute once, then approve. A rejection in any model returns
    /// before execution, so commands already built for earlier models in the same batch are dropped
    /// and nothing from that batch reaches the database.
    /// </summary>
    public class BizLianSuoUpload :ILianSuoUpload
    {
        /// <summary>
        /// One helper per instance, shared by every method: each Add method calls its ChkIsSheetNo
        /// before building inserts, and each Approve method ends by returning its CheckAllOrder
        /// result in place of its own.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        #region 要货申请单
        /// <summary>商业上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result BnAdd(List<Mobile.Model.bnUpdata> models)
        {
            // r starts as a fresh failure result, but inside the loop it is replaced by whatever
            // ChkIsSheetNo returns, so later error messages and the final outcome are written onto
            // that returned object.
            Result r = new Result();
            StringBuilder strSql = null;
            // With an empty models list the loop is skipped and execution is attempted with an
            // empty command list; the outcome then depends only on what ExecuteSqlTranByUp returns
            // for it.
            r.bResult = false;
            SqlParameter[] paremeter = null;
            // Holds every insert for the whole batch, master rows and child rows interleaved in
            // upload order; it is executed only once, after the loop finishes with no rejection.
            List<CommandInfo> sqllist = new List<CommandInfo>();
            DateTime getDateTime;
            // Reset for each model and summed from that model's detail sub_amt values so the
            // header amount can be checked against its lines.
            decimal totalAmt = 0;
            string branchNo;
            string dbranchNo;
            bi_t_item_infoResult gResult;
            SaveReturnResult sResult;
            foreach (bnUpdata model in models)
            {
                #region 单号判断
                // Only a softid of exactly -2 passes; a null master or any other softid stops the
                // whole batch with the enterprise-ID message, before any product lookups for this
                // model.
                if (model.master == null || model.master.softid != -2)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                // The sheet number is checked against co_t_order_main, with oper_date passed as
                // "yyyy-MM-dd HH:mm:ss" text, or an empty string when oper_date has no value. A
                // failing result is returned to the caller unchanged.
                r = qtup.ChkIsSheetNo(null, model.master.sheet_no, "co_t_order_main", ((model.master.oper_date.HasValue) ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                if (r.bResult == false)
                {
                    return r;
                }
                // The sheet check left bResult true on this path; it is forced back to false so
                // any early return later in this model still reports failure.
                r.bResult = false;
                #endregion
                //单据失效期
                getDateTime = DateTime.Now;
                // valid_date is 14 days after oper_date, or 14 days after the current time when
                // oper_date is null; an oper_date at 09:30 gives a valid_date 14 days later, still
                // at 09:30.
                if (model.master.oper_date.HasValue)
                {
                    getDateTime = Convert.ToDateTime(model.master.oper_date).AddDays(14);
                }
                else
                {
                    getDateTime = getDateTime.AddDays(14);
                }
                totalAmt = 0;
                // Copied only to fill the master parameters; the approval step later reads
                // master.branch_no again instead of these variables.
                branchNo = model.master.branch_no;
                dbranchNo = model.master.d_branch_no;
                //插入主表 co_t_order_main
                strSql = new StringBuilder();
   
                        // The uploaded d_branch_no is stored in sup_no, while trans_no 'N',
                        // approve_man '0', sale_way 'A', cycle 0 and local_change 0 are literals
                        // in the SQL text rather than parameters.
                        strSql.Append("insert into co_t_order_main(");
                        strSql.Append("sheet_no,branch_no,sup_no,trans_no,total_amount,oper_id,order_man,oper_date,approve_man,approve_date,approve_flag,order_status,memo,sale_way,cycle,local_change,discount,valid_date,coin_code)");
                        strSql.Append("values(");
                        strSql.Append("@sheet_no,@branch_no,@d_branch_no,'N',@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@approve_flag,@order_flag,@m_memo,'A',0,0,@discount,@valid_date,@coin_code)");
                        paremeter = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@sheet_amt", SqlDbType.Decimal,14),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
                            new SqlParameter("@approve_date",SqlDbType.DateTime),
                            new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                            new SqlParameter("@order_flag",SqlDbType.VarChar,1),
                            new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@valid_date",SqlDbType.DateTime),
                            new SqlParameter("@coin_code",SqlDbType.VarChar,3)};
                        // Parameter values are set by position, so the index order must match the
                        // array declared above; inserting a new parameter means shifting every
                        // later index.
                        paremeter[0].Value = model.master.sheet_no;
                        paremeter[1].Value = branchNo;
                        paremeter[2].Value = dbranchNo;
                        paremeter[3].Value = model.master.sheet_amt;
                        paremeter[4].Value = model.master.oper_id;
                        paremeter[5].Value = model.master.deal_man;
                        paremeter[6].Value = model.master.oper_date;
                        // approve_date is stamped with DateTimeEx.GetNowLongDate at upload time,
                        // even though approve_flag is stored as "0".
                        paremeter[7].Value = DateTimeEx.GetNowLongDate;//审核日期
                        paremeter[8].Value = "0";//审核标志
                        // Only the second character of order_flag is stored, so order_flag must be
                        // at least two characters long: "X1" stores "1", while a null or
                        // one-character value throws out of this method before any SQL runs.
                        paremeter[9].Value = model.master.order_flag.Substring(1, 1);//要货类型 
                        paremeter[10].Value = model.master.m_memo;//对方备注 
                        // The whole-sheet discount is taken from the first detail line, so a model
                        // with an empty detail list throws here; zk_rate on the other lines
                        // reaches only their own child rows.
                        paremeter[11].Value = model.detail[0].zk_rate;//整单折扣
                        paremeter[12].Value = getDateTime;//有效日期
                        // A null, empty or whitespace-only coin_code is stored as RMB; any other
                        // value is stored as uploaded.
                        paremeter[13].Value = string.IsNullOrWhiteSpace(model.master.coin_code) ? "RMB" : model.master.coin_code;//币种
                        // The command keeps a reference to this parameter array, which is why a
                        // new array is built for every row rather than reusing one.
                        sqllist.Add(new CommandInfo(strSql.ToString(), paremeter));
                        // Only sheet_no, branch_no and the SQL text are logged; the remaining
                        // parameter values do not appear in the debug log.
                        Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_main表]新增 参数：sheet_no " + paremeter[0].Value + ",branch_no " + paremeter[1].Value + " ；SQL语句：" + strSql.ToString());
                        #region 主表操作
                        // The master insert was queued before the lines are checked, so a bad line
                        // below still discards it through the early return.
                        foreach (bn_detail model1 in model.detail)
                        {
                            //判断商品是否存在
                            gResult = new BizGoods().GetInfo(model1.item_id);
                            if (gResult == null || gResult.item_subno == null)
                            {
                                r.errMsg = "要货申请单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + model1.item_id + " 不存在!";
                                return r;
                            }
                            // ToDecimalEx converts each line's sub_amt before summing; lines of
                            // 10.50 and 4.25 give a total of 14.75.
                            totalAmt = totalAmt + UtilityHandler.ToDecimalEx(model1.sub_amt);
                            #region 插入明细
                            strSql = new StringBuilder();
                            strSql.Append("insert into co_t_order_child(");
                            strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,order_qnty,out_qty,in_price,sub_amount,valid_date,other1,approve_date,discount)");
                            strSql.Append("values(");
                            strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@mo_qty,@real_prc,@sub_amt,@valid_date,@m_memo,@approve_date,@discount)");
                            paremeter = new SqlParameter[]{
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
                            new SqlParameter("@valid_date", SqlDbType.DateTime),
                            new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                            new SqlParameter("@approve_date",SqlDbType.DateTime),
                            new SqlParameter("@discount",SqlDbType.Decimal,8)};
                            // Child rows use the line's own sheet_no rather than the master's;
                            // nothing here checks that the two are equal.
                            paremeter[0].Value = model1.sheet_no;
                            paremeter[1].Value = model1.sheet_sort;
                            // item_no and barcode come from the product record found by item_id,
                            // not from the upload, so the stored codes follow that record.
                            paremeter[2].Value = gResult.item_no;
                            paremeter[3].Value = gResult.barcode;
                            paremeter[4].Value = model1.unit_no;
                            // unit_factor is filled from the line's max_pack value.
                            paremeter[5].Value = model1.max_pack;
                            paremeter[6].Value = model1.sub_qty;
                            // out_qty (the @mo_qty parameter) is always stored as 0 for a newly
                            // uploaded line.
                            paremeter[7].Value = 0;
                            paremeter[8].Value = model1.real_prc;
                            paremeter[9].Value = model1.sub_amt;
                            paremeter[10].Value = model1.valid_date;
                            paremeter[11].Value = model1.m_memo;
                            // Each child row's approve_date is the master oper_date, not the
                            // current time that the master row receives.
                            paremeter[12].Value = model.master.oper_date;
                            paremeter[13].Value = model1.zk_rate;
                            sqllist.Add(new CommandInfo(strSql.ToString(), paremeter));
                            Log.WriteDebug(typeof(BizLianSuoUpload), "[co_t_order_child表]新增 参数：sheet_no " + paremeter[0].Value + ",sheet_sort " + paremeter[1].Value + ",item_id " + paremeter[2].Value + " ；SQL语句：" + strSql.ToString());
                            #endregion
                        }
                        #endregion
                        //金额判断
                        if (totalAmt != model.master.sheet_amt)
                        {
                            // The line total is compared exactly with sheet_amt, so lines
                            // totalling 14.75 against a sheet_amt of 14.7 are rejected. This
                            // model's commands are already in sqllist, but the return discards
                            // them with the rest of the batch.
                            r.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + totalAmt + "," + model.master.sheet_amt;
                            return r;
                        }
            }
            //执行SQL
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {
                // Success is judged by ExecuteSqlTranByUp's result, converted by ToIntEx, being
                // greater than zero. bResult becomes true before any approval runs, and approval
                // outcomes never change it back.
                r.errMsg = "上传成功！";
                r.bResult = true;
                // Approval walks the same models in order and calls ApproveBn only where
                // is_approve is exactly "1"; any other value, including null, skips it.
                foreach (bnUpdata model in models)
                {
                    //是否执行审核
                    if (model.is_approve =="1")
                    {
                        //调用审核
                        sResult = ApproveBn(model.master.branch_no, model.master.sheet_no, model.master.oper_id);

                        if (sResult.boolReturn == false)
                        {
                            // Each failing approval overwrites approveErr, so with several failing
                            // sheets only the last message reaches the caller.
                            r.approveErr = sResult.errmessage;
                        }
                    }
                }
            }
            else
            {
                // A result of zero or less leaves bResult false, and no approval is attempted for
                // any model.
                r.errMsg = "上传失败！";
            }
            // r may be the object returned by ChkIsSheetNo for the last model, now carrying the
            // upload outcome and any approval error.
            return r;
        }
        /// <summary>
        /// 传要货申请单审核方法
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveBn(string branchNo, string sheetNo, string operId)
        {
            // branchNo is only written to the log; the sheet is identified by sheetNo alone in
            // every query.
            SaveReturnResult r = new SaveReturnResult();
            r.bResult = false;
            r.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核要货申请单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            // sheetNo is placed into the where text through string.Format, so single quotes are
            // doubled first: O'1 becomes O''1. A null sheetNo becomes an empty string. The raw
            // sheetNo is still used in messages and passed to CheckAllOrder.
            string safeSheetNo = (sheetNo ?? "").Replace("'", "''");
            try
            {
                //判断单据是否存在
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}'", safeSheetNo)) <= 0)
                {
                    // Checking plain existence first keeps an unknown sheet apart from an approved
                    // one, since the later counts would also be zero for a missing sheet.
                    r.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return r;
                }
                // Counts the sheet only while approve_flag is not '1', with null treated as ''; a
                // zero count therefore means the flag is already '1'.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo)) <= 0)
                {
                    r.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return r;
                }
                //检查取消数量
                if (DbHelperSQL.GetCount("co_t_order_child", string.Format("sheet_no ='{0}' And IsNull(order_qnty,0) > 0 ", safeSheetNo)) <= 0)
                {
                    // Only detail rows with order_qnty above zero count, so a sheet whose lines
                    // all have zero or null quantity is refused as having no details.
                    r.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return r;
                }
                // The final result, success or failure, is whatever CheckAllOrder returns for type
                // "BN" on co_t_order_main; the checks above only decide whether it is called.
                r= qtup.CheckAllOrder("BN", sheetNo, "co_t_order_main", operId, "要货申请单");
               

            }
            catch (Exception ex)
            {
                // Any exception in the checks or in CheckAllOrder is logged, and the returned
                // errmessage becomes the full ex.ToString() text, stack trace included.
                MILELOR.Utility.Log.WriteLog(typeof(BizLianSuoUpload), ex);
                r.errmessage = (ex.ToString());
            }
            return r;
        }
        #endregion
        #region 直配单
        public override Result IcAdd(List<Mobile.Model.icUpdata> models)
        {
            // Follows the same validate, collect, execute and approve flow as BnAdd, but writes
            // ic_t_dist_inout_master and ic_t_dist_inout_detail rows with trans_no 'ZP'.
            Result r = new Result();
            StringBuilder strSql = null;
            r.bResult = false;
            SqlParameter[] paremeter = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            decimal totalAmt = 0;
            //branchNo
            string branchNo;
            //dbranchNo
            string dbranchNo;
            bi_t_item_infoResult gResult;
            SaveReturnResult sResult;
            foreach (icUpdata model in models)
            {
                #region 单号判断
                // Only softid -2 passes here as well; a null master stops the batch before its
                // sheet number is checked.
                if (model.master == null || model.master.softid != -2)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                // IcAdd, MiAdd and MoAdd all check sheet numbers against the same
                // ic_t_dist_inout_master table.
                r = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_dist_inout_master", ((model.master.oper_date.HasValue) ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                if (r.bResult == false)
                {
                    return r;
                }
                r.bResult = false;
                #endregion
                totalAmt = 0;
                branchNo = model.master.branch_no;
                dbranchNo = model.master.d_branch_no;
                //插入主表 ic_t_dist_inout_master
                strSql = new StringBuilder();
                // tax_amount and num1 to num3 are literal zeros, and dhsheet_no is an empty
                // string; only the remaining columns come from parameters.
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,tax_amount,oper_id,deal_man,");
                strSql.Append("oper_date,approve_flag,order_status,other1,num1,num2,num3,dhsheet_no,discount,total_amount");
                strSql.Append(")values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'ZP',@voucher_no,0,@oper_id,@deal_man,");
                strSql.Append("@oper_date,@approve_flag,@order_flag,@m_memo,0,0,0,'',@discount,@total_amount)");
                // sheet_no and voucher_no are declared as VarChar of size 14 here, while the
                // detail rows declare sheet_no with size 20.
                paremeter = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@voucher_no", SqlDbType.VarChar,14),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
                            new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                            new SqlParameter("@order_flag",SqlDbType.VarChar,1),
                            new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@total_amount",SqlDbType.Decimal,8)};
                paremeter[0].Value = model.master.sheet_no;
                paremeter[1].Value = branchNo;
                paremeter[2].Value = dbranchNo;
                paremeter[3].Value = model.master.voucher_no;
                paremeter[4].Value = model.master.oper_id;
                paremeter[5].Value = model.master.deal_man;
                paremeter[6].Value = model.master.oper_date;
                paremeter[7].Value = "0";
                // order_status is copied as uploaded, without the second-character extraction that
                // BnAdd applies to order_flag.
                paremeter[8].Value = model.master.order_status;
                paremeter[9].Value = model.master.other1;
                // discount and total_amount come from the master, so no detail line is read for
                // the header. An empty detail list is therefore not an error, and it passes the
                // amount check only when total_amount is zero.
                paremeter[10].Value = model.master.discount;
                paremeter[11].Value = model.master.total_amount;
                sqllist.Add(new CommandInfo(strSql.ToString(), paremeter));
                Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + paremeter[0].Value + ",branch_no " + paremeter[1].Value + " ；SQL语句：" + strSql.ToString());
                #region 主表操作   
                foreach (ic_t_dist_inout_detail model1 in model.detail)
                {
                    //判断商品是否存在
                    gResult = new BizGoods().GetInfo(model1.item_no);
                    if (gResult == null || gResult.item_subno == null)
                    {
                        r.errMsg = "直配单单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + model1.item_no + " 不存在!";
                        return r;
                    }

                    // Sums the line's sub_amount field; the header comparison below uses
                    // total_amount.
                    totalAmt = totalAmt + UtilityHandler.ToDecimalEx(model1.sub_amount);
                    #region 插入明细
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_dist_inout_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,order_freeqty,real_qty,in_price,sub_amount,tax,valid_date,");
                    strSql.Append("other1,discount,cost_price,num1,num2,num3,voucher_no,chest_no,voucher_sheet_sort,out_price)");
                    strSql.Append("values(");
                    // real_qty, tax, cost_price and num1 to num3 are literal zeros, and valid_date
                    // is always NULL for these rows.
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@unit_factor,@inout_qty,@order_freeqty,0,@in_price,@sub_amt,0,null,");
                    strSql.Append("@m_memo,@discount,0,0,0,0,@voucher_no,@chest_no,@voucher_sheet_sort,@out_price)");
                    paremeter = new SqlParameter[]{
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
                            new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,60),
                            new SqlParameter("@chest_no",SqlDbType.VarChar,60),
                            new SqlParameter("@voucher_sheet_sort",SqlDbType.Int,11),
                            new SqlParameter("@out_price", SqlDbType.Decimal,8)};
                    // As in BnAdd, each child row takes its own sheet_no, and item_no and barcode
                    // come from the product record.
                    paremeter[0].Value = model1.sheet_no;
                    paremeter[1].Value = model1.sheet_sort;
                    paremeter[2].Value = gResult.item_no;
                    paremeter[3].Value = gResult.barcode;
                    paremeter[4].Value = model1.unit_no;
                    paremeter[5].Value = model1.unit_factor;
                    paremeter[6].Value = model1.inout_qty;
                    paremeter[7].Value = model1.order_freeqty;
                    // in_price and out_price are both taken from the uploaded line, and
                    // order_freeqty and unit_factor are copied as uploaded.
                    paremeter[8].Value = model1.in_price;
                    paremeter[9].Value = model1.sub_amount;
                    paremeter[10].Value = model1.other1;
                    paremeter[11].Value = model1.discount;
                    paremeter[12].Value = model1.voucher_no;
                    paremeter[13].Value = model1.chest_no;
                    paremeter[14].Value = model1.voucher_sheet_sort;
                    paremeter[15].Value = model1.out_price;
                    sqllist.Add(new CommandInfo(strSql.ToString(), paremeter));
                    Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + paremeter[0].Value + ",sheet_sort " + paremeter[1].Value + ",item_id " + paremeter[2].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }
                #endregion
                //金额判断
                if (totalAmt != model.master.total_amount)
                {
                    // Compared exactly with master.total_amount, which is also the value stored in
                    // the header's total_amount column.
                    r.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + totalAmt + "," + model.master.total_amount;
                    return r;
                }
            }
            //执行SQL
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {
                // On a positive execution result bResult becomes true, and approval below goes
                // through ApproveIc for models whose is_approve is "1".
                r.errMsg = "上传成功！";
                r.bResult = true;
                foreach (icUpdata model in models)
                {
                    //是否执行审核
                    if (model.is_approve == "1")
                    {
                        //调用审核
                        sResult = ApproveIc(model.master.branch_no, model.master.sheet_no, model.master.oper_id);

                        if (sResult.boolReturn == false)
                        {
                            // Only the last failing approval message is kept, as each failure
                            // overwrites approveErr.
                            r.approveErr = sResult.errmessage;
                        }
                    }
                }
            }
            else
            {
                // No approval is attempted when execution reports zero or less.
                r.errMsg = "上传失败！";
            }
            return r;
        }
        /// <summary>
        /// 传直配单审核方法
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveIc(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult r = new SaveReturnResult();
            r.bResult = false;
            r.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核直配单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            // Single quotes are doubled because the sheet number is formatted into raw where text;
            // null becomes an empty string.
            string safeSheetNo = (sheetNo ?? "").Replace("'", "''");
            try
            {
                //判断单据是否存在
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}'", safeSheetNo)) <= 0)
                {
                    // A missing sheet is reported before the approval-state check, which would
                    // also be zero in that case.
                    r.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return r;
                }
                // Joins master and detail, counting rows whose approve_flag is null or '0'. A zero
                // count means either a different flag value or no detail rows, and both take this
                // branch. A flag of '2' counts as approved here, while ApproveMi and ApproveMo
                // treat only '1' as approved.
                if (DbHelperSQL.GetCount(" ic_t_dist_inout_master a,ic_t_dist_inout_detail b ", string.Format(" isnull(a.approve_flag,'0')='0' AND a.sheet_no = b.sheet_no AND b.sheet_no ='{0}' ", safeSheetNo)) <= 0)
                {
                    r.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return r;
                }
                // The result returned is CheckAllOrder's for type "ZP" on ic_t_dist_inout_master;
                // there is no separate quantity check before it.
                r = qtup.CheckAllOrder("ZP", sheetNo, "ic_t_dist_inout_master", operId, "直配单");
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the full exception text replaces errmessage.
                MILELOR.Utility.Log.WriteLog(typeof(BizLianSuoUpload), ex);
                r.errmessage = (ex.ToString());
            }
            return r;
        }
        #endregion
        #region 配送入库单
        public override Result MiAdd(List<Mobile.Model.miUpdata> models)
        {
            // Same flow as the other Add methods, writing distribution-table rows with trans_no
            // 'MI'.
            Result r = new Result();
            StringBuilder strSql = null;
            SqlParameter[] paremeter = null;
            r.bResult = false;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            decimal totalAmt = 0;
            //branchNo
            string branchNo;
            //dbranchNo
            string dbranchNo;
            bi_t_item_infoResult gResult;
            SaveReturnResult sResult;

            foreach (miUpdata model in models)
            {
                #region 单号判断
                // softid must be exactly -2 and the master non-null before anything else about the
                // model is used.
                if (model.master == null || model.master.softid != -2)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                // The sheet number is checked in ic_t_dist_inout_master, the same table IcAdd and
                // MoAdd check.
                r = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_dist_inout_master", ((model.master.oper_date.HasValue) ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                if (r.bResult == false)
                {
                    return r;
                }
                r.bResult = false;
                #endregion
                totalAmt = 0;
                branchNo = model.master.branch_no;
                dbranchNo = model.master.d_branch_no;
                //插入主表 ic_t_dist_inout_master
                strSql = new StringBuilder();
                // trans_no 'MI', approve_man '0', order_status '0', local_change 0 and a fixed
                // other3 text are SQL literals. voucher_no comes from mo_sheet and valid_date from
                // pay_date.
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,total_amount,oper_id,deal_man,oper_date,approve_man,approve_date,valid_date,approve_flag,order_status,other1,other3,local_change,discount)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'MI',@mo_sheet,@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@pay_date,@approve_flag,'0',@m_memo,'商业安卓前台',0,@discount)");
                paremeter = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,18),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@mo_sheet", SqlDbType.VarChar,18),
					        new SqlParameter("@sheet_amt", SqlDbType.Decimal,14),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
                            new SqlParameter("@approve_date",SqlDbType.DateTime),
                            new SqlParameter("@pay_date",SqlDbType.DateTime),
                            new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                            new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                            new SqlParameter("@discount",SqlDbType.Decimal,8)};
                        paremeter[0].Value = model.master.sheet_no;
                        paremeter[1].Value = branchNo;
                        paremeter[2].Value = dbranchNo;
                        paremeter[3].Value = model.master.mo_sheet;
                        paremeter[4].Value = model.master.sheet_amt;
                        paremeter[5].Value = model.master.oper_id;
                        paremeter[6].Value = model.master.deal_man;
                        paremeter[7].Value = model.master.oper_date;
                        // approve_date is the upload time from DateTimeEx.GetNowLongDate, while
                        // approve_flag is stored as "0".
                        paremeter[8].Value = DateTimeEx.GetNowLongDate;//审核日期
                        paremeter[9].Value = model.master.pay_date;
                        paremeter[10].Value = "0";
                        paremeter[11].Value = model.master.m_memo;
                        // The header discount comes from detail[0].zk_rate, so an empty detail
                        // list throws here rather than being rejected with a message.
                        paremeter[12].Value = model.detail[0].zk_rate;
                        sqllist.Add(new CommandInfo(strSql.ToString(), paremeter));
                        Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + paremeter[0].Value + ",branch_no " + paremeter[1].Value + " ；SQL语句：" + strSql.ToString());
                        #region 主表操作
                        foreach (mi_detail model1 in model.detail)
                        {
                            //判断商品是否存在
                            gResult = new BizGoods().GetInfo(model1.item_id);
                            // Product existence is judged by item_subno on the record returned for
                            // the line's item_id.
                            if (gResult == null || gResult.item_subno == null)
                            {
                                r.errMsg = "配送入库单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + model1.item_id + " 不存在!";
                                return r;
                            }

                            // Sums each line's sub_amt for comparison with the header's sheet_amt.
                            totalAmt = totalAmt + UtilityHandler.ToDecimalEx(model1.sub_amt);
                            #region 插入明细
                            strSql = new StringBuilder();
                            strSql.Append("insert into ic_t_dist_inout_detail(");
                            strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,real_qty,in_price,out_price,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,approve_date,discount,tax_amt,sub_namt,real_nprice)");
                            strSql.Append("values(");
                            // @sub_amt and @real_prc each fill two columns: sub_amount and
                            // sub_namt both get the line amount, and out_price and real_nprice
                            // both get the real price. SQL Server allows one named parameter to be
                            // referenced more than once. tax_amt is a literal zero.
                            strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@mo_qty,@org_prc,@real_prc,@sub_amt,@valid_date,@m_memo,@voucher_no,@voucher_sort,@approve_date,@discount,0,@sub_amt,@real_prc)");
                            paremeter = new SqlParameter[]{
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
                            new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,20),
                            new SqlParameter("@voucher_sort",SqlDbType.Int,11),
                            new SqlParameter("@approve_date",SqlDbType.DateTime),                          
                            new SqlParameter("@discount",SqlDbType.Decimal,8)};
                            paremeter[0].Value = model1.sheet_no;
                            paremeter[1].Value = model1.sheet_sort;
                            paremeter[2].Value = gResult.item_no;
                            paremeter[3].Value = gResult.barcode;
                            paremeter[4].Value = model1.unit_no;
                            paremeter[5].Value = model1.max_pack;
                            paremeter[6].Value = model1.sub_qty;
                            // real_qty (the @mo_qty parameter) starts at 0 for every uploaded
                            // line.
                            paremeter[7].Value = 0;
                            // in_price is filled from org_prc and out_price from real_prc.
                            paremeter[8].Value = model1.org_prc;
                            paremeter[9].Value = model1.real_prc;
                            paremeter[10].Value = model1.sub_amt;
                            paremeter[11].Value = model1.valid_date;
                            paremeter[12].Value = model1.m_memo;
                            // voucher_no and voucher_sort are copied as uploaded; nothing in this
                            // method checks them against another sheet.
                            paremeter[13].Value = model1.voucher_no;
                            paremeter[14].Value = model1.voucher_sort;
                            // Each detail row's approve_date is the master oper_date.
                            paremeter[15].Value = model.master.oper_date;
                            paremeter[16].Value = model1.zk_rate;
                            sqllist.Add(new CommandInfo(strSql.ToString(), paremeter));
                            Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + paremeter[0].Value + ",sheet_sort " + paremeter[1].Value + ",item_id " + paremeter[2].Value + " ；SQL语句：" + strSql.ToString());
                            #endregion
                        }
                        #endregion
                        //金额判断
                        if (totalAmt != model.master.sheet_amt)
                        {
                            // The exact comparison rejects the whole batch on any difference, and
                            // this model's queued commands are discarded with it.
                            r.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + totalAmt + "," + model.master.sheet_amt;
                            return r;
                        }
            }
            //执行SQL
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {
                // Approval through ApproveMi runs only after execution reports a positive result,
                // and only for models whose is_approve is "1".
                r.errMsg = "上传成功！";
                r.bResult = true;
                foreach (miUpdata model in models)
                {
                    //是否执行审核
                    if (model.is_approve == "1")
                    {
                        //调用审核
                        sResult = ApproveMi(model.master.branch_no, model.master.sheet_no, model.master.oper_id);

                        if (sResult.boolReturn == false)
                        {
                            r.approveErr = sResult.errmessage;
                        }
                    }
                }
            }
            else
            {
                // Execution reporting zero or less leaves bResult false and skips approval.
                r.errMsg = "上传失败！";
            }
            return r;
        }
        /// <summary>
        /// 传配送入库单审核方法
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveMi(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult r = new SaveReturnResult();
            r.bResult = false;
            r.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("配送入库审核 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            // Quotes are doubled because sheetNo is formatted into raw where text; null becomes an
            // empty string.
            string safeSheetNo = (sheetNo ?? "").Replace("'", "''");
            try
            {
                //判断单据是否存在
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}'", safeSheetNo)) <= 0)
                {
                    r.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return r;
                }
                // Only a flag of '1' counts as approved, and null or any other value lets the
                // sheet through. Unlike ApproveBn, there is no detail-quantity check before
                // CheckAllOrder.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo)) <= 0)
                {
                    r.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return r;
                }
                // The returned result is CheckAllOrder's for type "MI" on ic_t_dist_inout_master.
                r = qtup.CheckAllOrder("MI", sheetNo, "ic_t_dist_inout_master", operId,"配送入库单");
                
            }
            catch (Exception ex)
            {
                // Exceptions are logged and their full text becomes the returned errmessage.
                MILELOR.Utility.Log.WriteLog(typeof(BizLianSuoUpload), ex);
                r.errmessage = (ex.ToString());
            }
            return r;
        }
        #endregion
        #region 配送出库单
        /// <summary>
        /// 配送出库单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result MoAdd(List<Mobile.Model.moUpdata> models)
        {
            // Same flow as MiAdd, writing distribution-table rows with trans_no 'MO'. It differs
            // in that execution is skipped when no commands were collected.
            Result r = new Result();
            StringBuilder strSql = null;
            r.bResult = false;
            SqlParameter[] paremeter = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            decimal totalAmt = 0;
            //branchNo
            string branchNo;
            //dbranchNo
            string dbranchNo;
            bi_t_item_infoResult gResult;
            SaveReturnResult sResult;

            foreach (moUpdata model in models)
            {
                #region 单号判断
                // softid must be exactly -2 and the master non-null.
                if (model.master == null || model.master.softid != -2)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                // Sheet numbers are checked against ic_t_dist_inout_master, the table shared with
                // IcAdd and MiAdd.
                r = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_dist_inout_master", ((model.master.oper_date.HasValue) ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                if (r.bResult == false)
                {
                    return r;
                }
                r.bResult = false;
                #endregion
                totalAmt = 0;
                branchNo = model.master.branch_no;
                dbranchNo = model.master.d_branch_no;
                //插入主表 ic_t_dist_inout_master
                strSql = new StringBuilder();
                // voucher_no comes from bn_sheet and order_status from mi_flag. trans_no 'MO',
                // approve_man '0', local_change 0 and a fixed other3 text are literals in the SQL.
                strSql.Append("insert into ic_t_dist_inout_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,order_status,total_amount,oper_id,deal_man,oper_date,approve_man,approve_date,valid_date,approve_flag,other1,other3,local_change,discount)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'MO',@bn_sheet,@mi_flag,@sheet_amt,@oper_id,@deal_man,@oper_date,'0',@approve_date,@pay_date,@approve_flag,@m_memo,'商业安卓前台',0,@discount)");
                // approve_flag is declared with size 2 and m_memo with size 200 here, wider than
                // the matching parameters in MiAdd.
                paremeter = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@bn_sheet", SqlDbType.VarChar,20),
					        new SqlParameter("@mi_flag", SqlDbType.VarChar,2),
					        new SqlParameter("@sheet_amt", SqlDbType.Decimal,24),
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
                            new SqlParameter("@approve_date",SqlDbType.DateTime),
                            new SqlParameter("@pay_date",SqlDbType.DateTime),
                            new SqlParameter("@approve_flag",SqlDbType.VarChar,2),
                            new SqlParameter("@m_memo",SqlDbType.VarChar,200),
                            new SqlParameter("@discount",SqlDbType.Decimal,8)};
                        paremeter[0].Value = model.master.sheet_no;
                        paremeter[1].Value = branchNo;
                        paremeter[2].Value = dbranchNo;
                        paremeter[3].Value = model.master.bn_sheet;
                        // mi_flag must be at least two characters; only its second character is
                        // stored as order_status, and a null or shorter value throws.
                        paremeter[4].Value = model.master.mi_flag.Substring(1, 1);
                        paremeter[5].Value = model.master.sheet_amt;
                        paremeter[6].Value = model.master.oper_id;
                        paremeter[7].Value = model.master.deal_man;
                        paremeter[8].Value = model.master.oper_date;
                        paremeter[9].Value = DateTimeEx.GetNowLongDate;//审核日期
                        paremeter[10].Value = model.master.pay_date;
                        paremeter[11].Value = "0";
                        paremeter[12].Value = model.master.m_memo;
                        // The header discount comes from detail[0].zk_rate, so an empty detail
                        // list throws here.
                        paremeter[13].Value = model.detail[0].zk_rate;

                        sqllist.Add(new CommandInfo(strSql.ToString(), paremeter));
                        Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + paremeter[0].Value + ",branch_no " + paremeter[1].Value + " ；SQL语句：" + strSql.ToString());
                        #region 主表操作                      
                        // A failed product lookup for any line rejects the batch; the returned
                        // message text uses the in-bound wording.
                        foreach (mo_detail model1 in model.detail)
                        {
                            //判断商品是否存在
                            gResult = new BizGoods().GetInfo(model1.item_id);
                            if (gResult == null || gResult.item_subno == null)
                            {
                                r.errMsg = "配送入库单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + model1.item_id + " 不存在!";
                                return r;
                            }

                            // Each line's sub_amt is added to the running total checked against
                            // sheet_amt below.
                            totalAmt = totalAmt + UtilityHandler.ToDecimalEx(model1.sub_amt);
                            #region 插入明细
                            strSql = new StringBuilder();
                            strSql.Append("insert into ic_t_dist_inout_detail(");
                            strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,other1,real_qty,order_freeqty,voucher_no,voucher_sheet_sort,approve_date,tax_amt,sub_namt,real_nprice,discount)");
                            strSql.Append("values(");
                            // order_freeqty gets the line's mi_qty, real_qty is a literal 0, and
                            // tax_amt is 0. As in MiAdd, @sub_amt and @real_prc each fill two
                            // columns.
                            strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@sub_qty,@org_prc,@real_prc,@sub_amt,@valid_date,@m_memo,0,@mi_qty,@voucher_no,@voucher_sort,@approve_date,0,@sub_amt,@real_prc,@discount)");
                            paremeter = new SqlParameter[]{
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
                            new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                            new SqlParameter("@mi_qty",SqlDbType.Decimal,14),
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,20),
                            new SqlParameter("@voucher_sort",SqlDbType.Int,11),
                            new SqlParameter("@approve_date",SqlDbType.DateTime),                           
                            new SqlParameter("@discount",SqlDbType.Decimal,8)};
                            paremeter[0].Value = model1.sheet_no;
                            paremeter[1].Value = model1.sheet_sort;
                            paremeter[2].Value = gResult.item_no;
                            paremeter[3].Value = gResult.barcode;
                            paremeter[4].Value = model1.unit_no;
                            paremeter[5].Value = model1.max_pack;
                            paremeter[6].Value = model1.sub_qty;
                            // in_price is filled from org_prc and out_price from real_prc.
                            paremeter[7].Value = model1.org_prc;
                            paremeter[8].Value = model1.real_prc;
                            paremeter[9].Value = model1.sub_amt;
                            paremeter[10].Value = model1.valid_date;
                            paremeter[11].Value = model1.m_memo;
                            paremeter[12].Value = model1.mi_qty;
                            paremeter[13].Value = model1.voucher_no;
                            paremeter[14].Value = model1.voucher_sort;
                            paremeter[15].Value = model.master.oper_date;
                            paremeter[16].Value = model1.zk_rate;
                            sqllist.Add(new CommandInfo(strSql.ToString(), paremeter));
                            Log.WriteDebug(typeof(BizLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + paremeter[0].Value + ",sheet_sort " + paremeter[1].Value + ",item_id " + paremeter[2].Value + " ；SQL语句：" + strSql.ToString());
                            #endregion
                        }
                        #endregion
                        //金额判断
                        if (totalAmt != model.master.sheet_amt)
                        {
                            // An exact mismatch between the line total and sheet_amt rejects the
                            // whole batch before anything is executed.
                            r.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + totalAmt + "," + model.master.sheet_amt;
                            return r;
                        }
            }
            //执行SQL

            if (sqllist != null && sqllist.Count > 0)
            {
                // A positive ExecuteSqlTranByUp result marks success, and approval then goes
                // through ApproveMo for models whose is_approve is "1".
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
                {
                    r.errMsg = "上传成功！";
                    r.bResult = true;
                    foreach (moUpdata model in models)
                    {
                        //是否执行审核
                        if (model.is_approve == "1")
                        {
                            //调用审核
                            sResult = ApproveMo(model.master.branch_no, model.master.sheet_no, model.master.oper_id);

                            if (sResult.boolReturn == false)
                            {
                                // Each failing approval overwrites approveErr, so only the last
                                // failure is reported.
                                r.approveErr = sResult.errmessage;
                            }
                        }

                    }

                }
                else
                {
                    // Execution reporting zero or less leaves bResult false and skips approval.
                    r.errMsg = "上传失败！";
                }
            }
            else
            {
                // Reached only when models is empty, because every model that gets past validation
                // adds at least its master insert. In that case success is reported without
                // calling the database.
                r.errMsg = "上传成功！";
                r.bResult = true;
            }
            return r;
        }
        /// <summary>
        /// 配送出库单审核方法
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveMo(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult r = new SaveReturnResult();
            r.bResult = false;
            r.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核配送出库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            // Quotes are doubled before sheetNo is formatted into the where text; null becomes an
            // empty string.
            string safeSheetNo = (sheetNo ?? "").Replace("'", "''");
            try
            {
                //判断单据是否存在
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", safeSheetNo)) <= 0)
                {
                    r.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return r;
                }
                // A zero count means approve_flag is already '1'; null and any other value are
                // treated as not yet approved.
                if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo)) <= 0)
                {
                    r.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return r;
                }
                // The returned result is CheckAllOrder's for type "MO" on ic_t_dist_inout_master,
                // with no detail-quantity check before it.
                r = qtup.CheckAllOrder("MO", sheetNo, "ic_t_dist_inout_master", operId,"配送出库单");    
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the full exception text is returned in errmessage.
                MILELOR.Utility.Log.WriteLog(typeof(BizLianSuoUpload), ex);
                r.errmessage = (ex.ToString());
            }
            return r;
        }
        #endregion

        #region 发货单
        //商业的发货单
        public override Result FHAdd(List<Mobile.Model.fhUpdata> models)
        {
            // Same overall flow as the other Add methods, but for tz_t_master and tz_t_detail with
            // trans_no 'FH', and a different softid rule.
            Result r = new Result();
            StringBuilder strSql = null;
            r.bResult = false;
            SqlParameter[] paremeter = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            decimal totalAmt = 0;
            //getDateTime
            DateTime getDateTime;
            //branchNo
            string branchNo;
            //dbranchNo
            string dbranchNo;
            bi_t_item_infoResult gResult;
            SaveReturnResult sResult;
            foreach (fhUpdata model in models)
            {
                #region 判断企业ID
                // Delivery sheets require softid -5, unlike the -2 that the other uploads accept.
                if (model.master == null || model.master.softid != -5)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                #endregion
                #region 检验单据
                // Logged before the sheet check, so rejected sheet numbers still appear in the
                // debug log.
                Log.WriteDebug(typeof(BizLianSuoUpload), "[tz_t_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // The sheet number is checked against tz_t_master, using the same oper_date text
                // rule as the other uploads.
                r = qtup.ChkIsSheetNo(null, model.master.sheet_no, "tz_t_master", ((model.master.oper_date.HasValue) ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                if (r.bResult == false)
                {
                    return r;
                }
                r.bResult = false;
                #endregion
                totalAmt = 0;
                getDateTime = DateTime.Now;
                if (model.master.oper_date.HasValue)
                {
                    getDateTime = Convert.ToDateTime(model.master.oper_date).AddDays(14);
                }
                else
                {
                    getDateTime = getDateTime.AddDays(14);
                }
                branchNo = model.master.branch_no;
                dbranchNo = model.master.d_branch_no;
                //插入主表 tz_t_master
                strSql = new StringBuilder();
                // The uploaded d_branch_no goes into sup_no. trans_no 'FH', approve_man '0' and
                // num1 to num3 are literals. No amount column is written on the header, although
                // sheet_amt is still used for the amount check.
                strSql.Append("insert into tz_t_master(");
                strSql.Append("sheet_no,branch_no,sup_no,trans_no,oper_id,deal_man,oper_date,approve_man,");
                strSql.Append("approve_flag,other1,num1,num2,num3,create_branch,voucher_no)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,'FH',@oper_id,@deal_man,@oper_date,'0',");
                strSql.Append("@approve_flag,@m_memo,0,0,0,@create_branch,@voucher_no)");
                paremeter = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					        new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),					        
					        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					        new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
                            new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                            new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                            new SqlParameter("@create_branch",SqlDbType.VarChar,15),
                            new SqlParameter("@send_date",SqlDbType.DateTime),
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,20)};                           
                paremeter[0].Value = model.master.sheet_no;
                paremeter[1].Value = branchNo;
                paremeter[2].Value = dbranchNo;
                paremeter[3].Value = model.master.oper_id;
                paremeter[4].Value = model.master.deal_man;
                paremeter[5].Value = model.master.oper_date;
                paremeter[6].Value = "0";
                paremeter[7].Value = model.master.m_memo;
                // create_branch is filled from the master's cm_branch.
                paremeter[8].Value = model.master.cm_branch;
                paremeter[9].Value = getDateTime;
                paremeter[10].Value = model.master.voucher_no;
                sqllist.Add(new CommandInfo(strSql.ToString(), paremeter));
                Log.WriteDebug(typeof(BizLianSuoUpload), "[tz_t_master表]新增 参数：sheet_no " + paremeter[0].Value + ",branch_no " + paremeter[1].Value + " ；SQL语句：" + strSql.ToString());
                #region 主表操作
                foreach (fh_detail model1 in model.detail)
                {                    
                    //判断商品存在
                    gResult = new BizGoods().GetInfo(model1.item_id);
                    // Here a product is accepted when item_no is set on the record found by
                    // item_id; item_subno is not checked.
                    if (gResult == null || gResult.item_no == null)
                    {
                        r.errMsg = "发货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + model1.item_id + " 不存在!";
                        return r;
                    }

                    // Sums each line's sub_amt for comparison with master.sheet_amt.
                    totalAmt = totalAmt + UtilityHandler.ToDecimalEx(model1.sub_amt);
                    #region 插入明细
                    strSql = new StringBuilder();
                    strSql.Append("insert into tz_t_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,org_qty,org_time,");
                    strSql.Append("real_qty,real_time,ok_qty,in_price,sub_amount,other1,num1,num2,num3,");
                    strSql.Append("real_nprice,sub_namt,tax,tax_amt,voucher_no)");
                    strSql.Append("values(");
                    strSql.Append("@sheet_no,@sheet_sort,@item_id,@input_bar,@unit_no,@curr_pack,@org_qty,@org_time,");
                    strSql.Append("@real_qty,@real_time,@ok_qty,@real_prc,@sub_amt,@m_memo,0,0,0,");
                    strSql.Append("@real_nprice,@sub_namt,0,0,@voucher_no)");
                    paremeter = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					        new SqlParameter("@sheet_sort", SqlDbType.Int,11),
					        new SqlParameter("@item_id", SqlDbType.VarChar,13),
					        new SqlParameter("@input_bar", SqlDbType.VarChar,30),
					        new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					        new SqlParameter("@curr_pack", SqlDbType.Decimal,14),
					        new SqlParameter("@org_qty", SqlDbType.Decimal,14),
                            new SqlParameter("@org_time", SqlDbType.DateTime),
                            new SqlParameter("@real_qty", SqlDbType.Decimal,14),
                            new SqlParameter("@real_time", SqlDbType.DateTime),
                            new SqlParameter("@ok_qty", SqlDbType.Decimal,14),
                            new SqlParameter("@real_prc", SqlDbType.Decimal,14),
                            new SqlParameter("@sub_amt", SqlDbType.Decimal,14),
                            new SqlParameter("@m_memo",SqlDbType.VarChar,60),
                            new SqlParameter("@real_nprice", SqlDbType.Decimal,14),
                            new SqlParameter("@sub_namt", SqlDbType.Decimal,14),
                            new SqlParameter("@voucher_no", SqlDbType.VarChar,20)};                          
                            // As elsewhere, each child row uses its own sheet_no, and item_no and
                            // barcode come from the product record.
                            paremeter[0].Value = model1.sheet_no;
                            paremeter[1].Value = model1.sheet_sort;
                            paremeter[2].Value = gResult.item_no;
                            paremeter[3].Value = gResult.barcode;
                            paremeter[4].Value = model1.unit_no;
                            // unit_factor is filled from curr_pack here, not from max_pack as in
                            // the other uploads.
                            paremeter[5].Value = model1.curr_pack;
                            paremeter[6].Value = model1.org_qty;
                            // org_time and real_time are copied as uploaded, together with
                            // org_qty, real_qty and ok_qty.
                            paremeter[7].Value = model1.org_time;
                            paremeter[8].Value = model1.real_qty;
                            paremeter[9].Value = model1.real_time;
                            paremeter[10].Value = model1.ok_qty;
                            // The parameter named @real_prc holds the line's in_price. in_price
                            // and sub_amt are also reused for real_nprice and sub_namt, so both
                            // price pairs start equal, and tax and tax_amt are literal zeros.
                            paremeter[11].Value = model1.in_price;
                            paremeter[12].Value = model1.sub_amt;
                            paremeter[13].Value = model1.m_memo;
                            paremeter[14].Value = model1.in_price;
                            paremeter[15].Value = model1.sub_amt;
                            paremeter[16].Value = model1.voucher_no;
                            sqllist.Add(new CommandInfo(strSql.ToString(), paremeter));
                            Log.WriteDebug(typeof(BizLianSuoUpload), "[tz_t_detail表]新增 参数：sheet_no " + paremeter[0].Value + ",sheet_sort " + paremeter[1].Value + ",item_id " + paremeter[2].Value + " ；SQL语句：" + strSql.ToString());
                            #endregion
                }
                #endregion
                //金额判断
                if (totalAmt != model.master.sheet_amt)
                {
                    // An exact mismatch between the line total and sheet_amt rejects the batch
                    // before execution.
                    r.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + totalAmt + "," + model.master.sheet_amt;
                    return r;
                }
            }
            //执行SQL
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {
                // A positive execution result marks success, and approval through ApproveFH
                // follows for models whose is_approve is "1".
                r.errMsg = "上传成功！";
                r.bResult = true;
                foreach (fhUpdata model in models)
                {
                    //是否执行审核
                    if (model.is_approve == "1")
                    {
                        //调用审核
                        sResult = ApproveFH(model.master.branch_no, model.master.sheet_no, model.master.oper_id);

                        if (sResult.boolReturn == false)
                        {
                            // Only the last failing approval message survives, as each failure
                            // overwrites approveErr.
                            r.approveErr = sResult.errmessage;
                        }
                    }
                }
            }
            else
            {
                // Execution reporting zero or less leaves bResult false and skips approval.
                r.errMsg = "上传失败！";
            }
            return r;
        }
        /// <summary>
        /// 传发货单审核方法
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveFH(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult r = new SaveReturnResult();
            // FHAdd reads boolReturn from the returned result, which starts false here.
            r.boolReturn = false;
            r.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核发货通知 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            // Quotes are doubled because sheetNo is formatted into raw where text; null becomes an
            // empty string.
            string safeSheetNo = (sheetNo ?? "").Replace("'", "''");
            try
            {
                //判断单据是否存在
                if (DbHelperSQL.GetCount("tz_t_master", string.Format("sheet_no='{0}'", safeSheetNo)) <= 0)
                {
                    // Existence is checked first, since the approval-state and detail counts would
                    // also be zero for a missing sheet.
                    r.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return r;
                }
                // A zero count means approve_flag is already '1'; null and other values are
                // treated as not yet approved.
                if (DbHelperSQL.GetCount("tz_t_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo)) <= 0)
                {
                    r.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return r;
                }
                //检查取消数量
                if (DbHelperSQL.GetCount("tz_t_detail", string.Format("sheet_no='{0}' And isNull(real_qty,0) > 0 ", safeSheetNo)) <= 0)
                {
                    // Only detail rows with real_qty above zero count, so a sheet whose lines all
                    // have zero or null real_qty is refused.
                    r.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return r;
                }
                // The returned result is CheckAllOrder's for type "FH" on tz_t_master.
                r = qtup.CheckAllOrder("FH", sheetNo, "tz_t_master", operId,"发货通知单");

            }
            catch (Exception ex)
            {
                // Exceptions are logged and the full exception text becomes errmessage.
                MILELOR.Utility.Log.WriteLog(typeof(BizLianSuoUpload), ex);
                r.errmessage = (ex.ToString());
            }
            return r;
        }
        #endregion
        #region Unuse
        /// <summary>
        /// Each override in this region throws NotImplementedException on every call, so these
        /// document kinds cannot be uploaded through this class.
        /// </summary>
        public override Result TmAdd(List<Mobile.Model.tmHXUpdata> models)
        {
            throw new NotImplementedException("该版本无此功能");
        }

        public override Result LsAdd(List<Mobile.Model.lsUpdata> models)
        {
            throw new NotImplementedException("该版本无此功能");
        }

        /// <summary>
        /// Takes the same icUpdata models as IcAdd but does nothing with them except throw.
        /// </summary>
        public override Result TQAdd(List<Mobile.Model.icUpdata> models)
        {
            throw new NotImplementedException("该版本无此功能");
        }

        public override Result BTAdd(List<Mobile.Model.btUpdata> models)
        {
            throw new NotImplementedException("该版本无此功能");
        }
        #endregion
    }
}
