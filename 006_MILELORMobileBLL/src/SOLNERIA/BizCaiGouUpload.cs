/*
 * Takes uploaded purchase documents (orders, receipts and returns), writes each one as a master
 * row plus detail rows, and can approve them afterwards. Each upload method first checks every
 * model: its softid, its sheet number through the shared qtup helper, that each detail's item
 * exists, and that the detail amounts add up to the master total. It queues parameterised INSERT
 * commands for the whole batch in one list, and the database is touched only after every model
 * passes, through a single ExecuteSqlTranByUp call. After that call succeeds, each model marked
 * is_approve "1" goes to the matching Approve method. The Approve methods run count queries to
 * check the sheet, then run UPDATE statements built from strings escaped by SqlEscape in one
 * ExecuteSqlTran call, and then call CheckAllOrder. The remaining overrides throw
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Utility;
using MILELOR.DBUtility;

using System.Data;
using System.Data.SqlClient;
namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// 采购进、退、调、盘、赠
    /// </summary>
    public class BizCaiGouUpload : ICaiGouUpload
    {
        /// <summary>
        /// One shared instance, used by all three upload methods for ChkIsSheetNo; the approval
        /// methods create a new BizQianTaiShangChuan for CheckAllOrder instead of using this field.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();
        /// <summary>
        /// 采购订货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Model.Result PoAdd(List<Model.poUpdata> models)
        {
            // Every INSERT for the whole batch is queued before anything runs, so any early return
            // in the loop below leaves the database unchanged, even for models that had already
            // passed their checks.
            Model.Result result = new Model.Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parms = null;
            // Holds the master and detail commands of all models in upload order; they run
            // together only once, after the loop.
            List<CommandInfo> ListCmd = new List<CommandInfo>();
            foreach (var model in models)
            {
                // softid must be exactly -31. A null master or any other value ends the whole
                // batch with this message.
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result;
                }
                MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // The Result returned by ChkIsSheetNo replaces the local one, so on failure its
                // errMsg goes straight back to the caller. oper_date is passed formatted as
                // "yyyy-MM-dd HH:mm:ss", or as an empty string when it has no value.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "co_t_order_main", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                // A passing ChkIsSheetNo leaves bResult true, so it is reset here; the later early
                // returns (missing item, amount mismatch) must report failure.
                result.bResult = false;
                // Sum of this model's detail sub_amt values; it starts again at zero for each
                // model.
                decimal real_amt = 0;
                string branchno = model.master.branch_no;
                strSql = new StringBuilder();
                // Some columns are fixed in the SQL text rather than parameterised: p_sheet_no is
                // empty, paid_amount is 0, trans_no is 'P', order_status is '0', sale_way is 'A',
                // num1 to num3 are 0 and discount is 1.
                strSql.Append("INSERT INTO co_t_order_main(p_sheet_no,sheet_no,sup_no,order_man,oper_id,valid_date,");
                strSql.Append("oper_date,total_amount,paid_amount,trans_no,order_status,coin_code,branch_no,");
                strSql.Append("sale_way,num1,num2,num3,discount,approve_flag,memo,ystype_no,dh_date");
                strSql.Append(")VALUES('',@sheet_no,@sup_no,@order_man,@oper_id,@valid_date,");
                strSql.Append("@oper_date,@total_amount,0,'P','0',@coin_code,@branch_no,");
                strSql.Append("'A',0,0,0,1,@approve_flag,@memo,@ystype_no,@dh_date)");
                // Values are assigned by array index below, so adding or reordering a parameter
                // here means shifting every index that follows it.
                parms = new SqlParameter[]{
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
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
                        new SqlParameter("@ystype_no",SqlDbType.VarChar,4),
                        new SqlParameter("@dh_date",SqlDbType.DateTime)};
                parms[0].Value = model.master.sheet_no;
                parms[1].Value = model.master.sup_no;
                // The uploaded deal_man is stored in the order_man column.
                parms[2].Value = model.master.deal_man;
                parms[3].Value = model.master.oper_id;
                // When no valid_date is uploaded, the order stays valid for 15 days from the
                // server's current time; an upload at time T gets T plus 15 days.
                parms[4].Value = model.master.valid_date == null ? DateTime.Now.AddDays(15) : model.master.valid_date;
                parms[5].Value = model.master.oper_date;
                parms[6].Value = model.master.sheet_amt;
                // A null, empty or whitespace coin_code falls back to "RMB".
                parms[7].Value = string.IsNullOrWhiteSpace(model.master.coin_code) ? "RMB" : model.master.coin_code;
                parms[8].Value = branchno;
                // Uploaded orders are always inserted with approve_flag "0"; only ApprovePo,
                // called after the commit, sets it to "1".
                parms[9].Value = "0";
                parms[10].Value = model.master.m_memo;
                parms[11].Value = model.master.ystype_no;
                parms[12].Value = model.master.dh_date;

                // CommandInfo keeps the parms array it receives, and parms is given a new array
                // for each detail, so each queued command keeps its own values.
                ListCmd.Add(new CommandInfo(strSql.ToString(), parms));
                MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表]新增 参数：softid " + parms[0].Value + ",sheet_no " + parms[1].Value + ",branch_no " + parms[2].Value + " ；SQL语句：" + strSql.ToString());

                // For each detail, item_no and barcode come from the item lookup by item_id, not
                // from the uploaded detail.
                foreach (var detail in model.detail)
                {
                    Model.bi_t_item_infoResult item = new BizGoods().GetInfo(detail.item_id);
                    // An item that is not found, or that has a null item_subno, ends the whole
                    // batch with an error naming the sheet and the item_id.
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "采购订货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!"; return result;
                    }

                    // Example: details with sub_amt 10.00 and 5.50 add up to a real_amt of 15.50,
                    // which is compared with the master total after the loop.
                    real_amt += UtilityHandler.ToDecimalEx(detail.sub_amt); //金额加总。对比上传的总金额
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO co_t_order_child(sheet_no,item_no,unit_no,unit_factor,source_price,in_price,");
                    strSql.Append("order_qnty,sub_amount,real_qty,other1,num1,num2,num3,barcode,sheet_sort,discount,color_no,cm_no,tax_rate");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    strSql.Append("@order_qnty,@sub_amount,0,@other1,0,0,0,@barcode,@sheet_sort,@discount,@color_no,@cm_no,@tax_rate)");
                    parms = new SqlParameter[]{
                                new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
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
                                new SqlParameter("@color_no",SqlDbType.VarChar,6),
                                new SqlParameter("@cm_no",SqlDbType.VarChar,6),
                                new SqlParameter("@tax_rate",SqlDbType.Decimal,8)};
                    // The child row takes its sheet_no from the detail itself, not from the
                    // master, so the two must match for the rows to link.
                    parms[0].Value = detail.sheet_no;
                    parms[1].Value = item.item_no;
                    parms[2].Value = detail.unit_no;
                    // max_pack goes into unit_factor, and on the next lines org_prc goes into
                    // source_price and real_prc into in_price.
                    parms[3].Value = detail.max_pack;
                    parms[4].Value = detail.org_prc;
                    parms[5].Value = detail.real_prc;
                    parms[6].Value = detail.sub_qty;
                    parms[7].Value = detail.sub_amt;
                    parms[8].Value = detail.m_memo;
                    parms[9].Value = item.barcode;
                    parms[10].Value = detail.sheet_sort;
                    // zk_rate is stored in the discount column.
                    parms[11].Value = detail.zk_rate;
                    parms[12].Value = detail.color_no;
                    parms[13].Value = detail.cm_no;
                    parms[14].Value = detail.tax_rate;

                    ListCmd.Add(new CommandInfo(strSql.ToString(), parms));
                    MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parms[0].Value + ",item_id " + parms[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                // Exact decimal comparison. A master total of 15.5 matches details adding up to
                // 15.50, but 15.49 against 15.5 rejects the whole batch and nothing is written.
                if (real_amt != model.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + real_amt + "," + model.master.sheet_amt; return result;
                }
            }
            // A single call runs every queued command; a return value that converts to an int
            // greater than zero counts as success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(ListCmd)) > 0)
            {
                result.errMsg = "上传成功！"; result.bResult = true;
                // Approvals start only after the commit. Each runs in its own transaction, so a
                // failed approval does not undo the upload and bResult stays true.
                foreach (var model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // cm_branch gets branch_no without its last two characters: "000101"
                        // becomes "0001", while a value of two characters or fewer, such as "01",
                        // is passed unchanged.
                        string branch_no = model.master.branch_no.Length > 2 ? model.master.branch_no.Substring(0, model.master.branch_no.Length - 2) : model.master.branch_no;
                        Model.SaveReturnResult _rel = ApprovePo(branch_no, model.master.sheet_no, model.master.oper_id);
                        if (!_rel.boolReturn)
                        {
                            // Only the last failing approval message is kept; a later failure
                            // overwrites an earlier one.
                            result.approveErr = _rel.errmessage;
                        }
                    }
                }
            }
            else
            {
                // Reached when the batch execution returns zero or less.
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
        public Model.SaveReturnResult ApprovePo(string branchNo, string sheetNo, string operId)
        {
            // The result starts as a failure, so every early return and the catch block report
            // failure unless success is set explicitly.
            Model.SaveReturnResult rel = new Model.SaveReturnResult() { boolReturn = false, errmessage = "单据审核失败！" };
            MILELOR.Utility.Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The escaped values are put directly into SQL text inside single quotes below;
                // the raw values are used only in messages and in CheckAllOrder.
                string safeSheetNo = SqlEscape(sheetNo);
                string safeBranchNo = SqlEscape(branchNo);
                // The first of three checks, run in order: the master row exists.
                if (!(DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", safeSheetNo)) > 0))
                {
                    rel.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return rel;
                }
                // The second check counts master rows still unapproved; a null approve_flag counts
                // as unapproved through IsNull.
                if (!(DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo)) > 0))
                {
                    rel.errmessage = "单据[" + sheetNo + "]已审核过!"; return rel;
                }

                // The third check needs at least one child row with order_qnty above zero.
                // Children with quantities 0 and 3 pass; rows that are all zero or null fail.
                if (!(DbHelperSQL.GetCount("co_t_order_child", string.Format(" sheet_no ='{0}' And IsNull(order_qnty,0) > 0 ", safeSheetNo)) > 0))
                {
                    rel.errmessage = "单据[" + sheetNo + "]明细不存在!"; return rel;
                }

                // The WHERE clause repeats the unapproved condition, so a row approved after the
                // checks above is not updated a second time. oper_date is overwritten with the
                // server time, and cm_branch gets the trimmed branch number.
                string powNoUps = string.Format("update co_t_order_main set approve_flag = '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no = '{1}' and IsNull(approve_flag,'') != '1'", safeBranchNo, safeSheetNo);

                List<string> ListSql = new List<string>() { powNoUps };

                // Success is decided only by ExecuteSqlTran returning more than zero.
                bool b = DbHelperSQL.ExecuteSqlTran(ListSql) > 0 ? true : false;
                if (b)
                {
                    // CheckAllOrder runs only after a successful update and outside that
                    // transaction, with the label for the sheet type.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "采购订货单");
                    rel.boolReturn = true; rel.errmessage = "审核成功!";
                }
                else
                {
                    rel.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                // An exception from any check, the update or CheckAllOrder is logged here, and
                // boolReturn stays false.
                MILELOR.Utility.Log.WriteLog(typeof(BizCaiGouUpload), ex);
                // The exception's message becomes the message returned
                // to the caller.
                rel.errmessage = ex.Message;
            }
            return rel;
        }
        /// <summary>
        /// 采购入库
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Model.Result PiAdd(List<Model.piUpdata> models)
        {
            // Same flow as PoAdd, writing to ic_t_inout_store_master and ic_t_inout_store_detail:
            // nothing is written until every model passes.
            Model.Result result = new Model.Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parms = null;
            List<CommandInfo> ListCmd = new List<CommandInfo>();
            foreach (var model in models)
            {
                // The same softid rule as the other uploads: the master must be present and softid
                // must be exactly -31.
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result;
                }
                MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // The sheet number is checked against ic_t_inout_store_master, the table that
                // RoAdd also writes to.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                // Reset after a passing ChkIsSheetNo, so the later early returns report failure.
                result.bResult = false;
                decimal real_amt = 0;
                string branchno = model.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ic_t_inout_store_master (");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other1,display_flag,tax_amount,discount,approve_man,num1,num2,num3,sale_no,coin_no ");
                strSql.Append(")VALUES(");
                // Fixed values in the SQL: trans_no 'A', db_no '+', pay_way 'A', approve_flag '0',
                // display_flag '1', tax_amount 0, discount 1 and approve_man '0'.
                strSql.Append("@sheet_no,@voucher_no,'A','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,@sale_no,@coin_no)");
                parms = new SqlParameter[]{
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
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
                        new SqlParameter("@sale_no",SqlDbType.VarChar,1),
                        new SqlParameter("@coin_no",SqlDbType.VarChar,3)};
                parms[0].Value = model.master.sheet_no;
                parms[1].Value = model.master.voucher_no;
                parms[2].Value = branchno;
                // The uploaded sup_no goes into supcust_no through @cust_no, and deal_man goes
                // into deal_man through @sale_man.
                parms[3].Value = model.master.sup_no;
                // The uploaded sheet_amt fills both inout_amount and total_amount; ApprovePi later
                // recalculates both from the details.
                parms[4].Value = model.master.sheet_amt;
                parms[5].Value = model.master.sheet_amt;
                parms[6].Value = model.master.oper_id;
                parms[7].Value = model.master.deal_man;
                parms[8].Value = model.master.oper_date;
                parms[9].Value = model.master.pay_date;
                parms[10].Value = model.master.m_memo;
                // A blank sale_no becomes "A" and a blank coin_no becomes "RMB".
                parms[11].Value = string.IsNullOrWhiteSpace(model.master.sale_no) ? "A" : model.master.sale_no;
                parms[12].Value = string.IsNullOrWhiteSpace(model.master.coin_no) ? "RMB" : model.master.coin_no;
                ListCmd.Add(new CommandInfo(strSql.ToString(), parms));
                MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parms[0].Value + ",sheet_no " + parms[1].Value + ",branch_no " + parms[2].Value + " ；SQL语句：" + strSql.ToString());

                // As in PoAdd, item_no and barcode come from the item lookup, and a missing item
                // ends the whole batch.
                foreach (var detail in model.detail)
                {
                    Model.bi_t_item_infoResult item = new BizGoods().GetInfo(detail.item_id);
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "入库验收单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!"; return result;
                    }

                    // Summed here and compared exactly with master.sheet_amt after the loop.
                    real_amt += UtilityHandler.ToDecimalEx(detail.sub_amt); //金额加总。对比上传的总金额
                    strSql = new StringBuilder();
                    // Column mapping: org_prc goes into source_price, orgi_price into orgi_price,
                    // real_prc into valid_price, cost_prc into cost_price, sub_qty into in_qty and
                    // zk_rate into discount.
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,order_freeqty,valid_date,color_no,cm_no,tax");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    strSql.Append("@cost_price,@in_qty,@sub_amount,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    strSql.Append("@discount,@voucher_no,@order_freeqty,@valid_date,@color_no,@cm_no,@tax )");
                    parms = new SqlParameter[]{
                                new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
                                new SqlParameter("@item_no",SqlDbType.VarChar,13),
                                new SqlParameter("@unit_no",SqlDbType.VarChar,10),
                                new SqlParameter("@unit_factor",SqlDbType.Decimal,14),
                                new SqlParameter("@org_prc",SqlDbType.Decimal,14),
                                new SqlParameter("@orgi_price",SqlDbType.Decimal,14),
                                new SqlParameter("@real_price",SqlDbType.Decimal,14),
                                new SqlParameter("@cost_price",SqlDbType.Decimal,14),
                                new SqlParameter("@in_qty",SqlDbType.Decimal,14),
                                new SqlParameter("@sub_amount",SqlDbType.Decimal,14),
                                new SqlParameter("@other1",SqlDbType.VarChar,60),
                                new SqlParameter("@barcode",SqlDbType.VarChar,25),
                                new SqlParameter("@sheet_sort",SqlDbType.Int),
                                new SqlParameter("@ret_qnty",SqlDbType.Decimal,14),
                                new SqlParameter("@discount",SqlDbType.Decimal,14),
                                new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                                new SqlParameter("@order_freeqty",SqlDbType.Decimal,14),
                                new SqlParameter("@valid_date",SqlDbType.DateTime),
                                new SqlParameter("@color_no",SqlDbType.VarChar,6),
                                new SqlParameter("@cm_no",SqlDbType.VarChar,6),
                                new SqlParameter("@tax",SqlDbType.Decimal,8)};
                    parms[0].Value = detail.sheet_no;
                    parms[1].Value = item.item_no;
                    parms[2].Value = detail.unit_no;
                    parms[3].Value = detail.max_pack;
                    parms[4].Value = detail.org_prc;
                    parms[5].Value = detail.orgi_price;
                    parms[6].Value = detail.real_prc;
                    parms[7].Value = detail.cost_prc;
                    parms[8].Value = detail.sub_qty;
                    parms[9].Value = detail.sub_amt;
                    parms[10].Value = detail.m_memo;
                    parms[11].Value = item.barcode;
                    parms[12].Value = detail.sheet_sort;
                    // The detail's own in_qty is stored in ret_qnty, while in_qty itself takes
                    // sub_qty at index 8.
                    parms[13].Value = detail.in_qty;
                    parms[14].Value = detail.zk_rate;
                    parms[15].Value = detail.voucher_no;
                    parms[16].Value = detail.order_freeqty;
                    // Index 16 fills order_freeqty and index 17 fills the detail's valid_date.
                    parms[17].Value = detail.valid_date;
                    parms[18].Value = detail.color_no;
                    parms[19].Value = detail.cm_no;
                    parms[20].Value = detail.tax;

                    ListCmd.Add(new CommandInfo(strSql.ToString(), parms));
                    MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parms[0].Value + ",item_id " + parms[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                // Any difference between the summed details and the master total rejects the whole
                // batch before anything runs.
                if (real_amt != model.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + real_amt + "," + model.master.sheet_amt; return result;
                }
            }
            // All queued commands run in one call; only a result above zero leads to approvals.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(ListCmd)) > 0)
            {
                result.errMsg = "上传成功！"; result.bResult = true;
                foreach (var model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // The same two-character trim as PoAdd before cm_branch is passed to
                        // ApprovePi.
                        string branch_no = model.master.branch_no.Length > 2 ? model.master.branch_no.Substring(0, model.master.branch_no.Length - 2) : model.master.branch_no;
                        Model.SaveReturnResult _rel = ApprovePi(branch_no, model.master.sheet_no, model.master.oper_id);
                        if (!_rel.boolReturn)
                        {
                            result.approveErr = _rel.errmessage;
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
        ///采购入库（验收）审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public Model.SaveReturnResult ApprovePi(string branchNo, string sheetNo, string operId)
        {
            // The same structure as ApprovePo, except that the amounts are corrected before the
            // approval flag is set.
            Model.SaveReturnResult rel = new Model.SaveReturnResult() { boolReturn = false, errmessage = "单据审核失败！" };
            MILELOR.Utility.Log.WriteDebug(string.Format("审核采购入库验收 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                string safeSheetNo = SqlEscape(sheetNo);
                string safeBranchNo = SqlEscape(branchNo);
                // The checks run in order: the master row exists, it is not yet approved, and at
                // least one detail has in_qty above zero.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", safeSheetNo)) <= 0)
                {
                    rel.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return rel;
                }
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo)) <= 0)
                {
                    rel.errmessage = "单据[" + sheetNo + "]已审核过!"; return rel;
                }

                // Details with a null or zero in_qty do not count, so a sheet whose details are
                // all zero cannot be approved.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", safeSheetNo)) <= 0)
                {
                    rel.errmessage = "单据[" + sheetNo + "]明细不存在!"; return rel;
                }

                StringBuilder sb = new StringBuilder();
                // Recalculates a detail's sub_amount only when it differs from valid_price *
                // in_qty by more than 0.05. Example: price 3.20 and quantity 10 give 32.00; a
                // stored 31.90 (off by 0.10) is replaced, while 31.97 (off by 0.03) is kept.
                sb.AppendFormat("update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount-b.valid_price*b.in_qty)> 0.05 AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", safeSheetNo);
                string powNoBalance = sb.ToString();
                StringBuilder sb2 = new StringBuilder();
                // Sets both master totals to the sum of the detail sub_amount values after that
                // correction. With details of 32.00 and 15.50, both inout_amount and total_amount
                // become 47.50.
                sb2.AppendFormat("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no=a.sheet_no ),a.total_amount=( SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'')<> '1' AND a.sheet_no ='{0}' ", safeSheetNo);
                string powNoUpBalance = sb2.ToString();
                // Sets the flag last, because the two balance updates only touch rows whose
                // approve_flag is not '1'; running this first would stop them.
                string powNoUps = string.Format("update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", safeBranchNo, safeSheetNo);

                // Order matters: fix the details, then sum them into the master, then approve, all
                // in one ExecuteSqlTran call.
                List<string> ListSql = new List<string>() { powNoBalance, powNoUpBalance, powNoUps };

                // If the statements update no rows in total, the approval is reported as failed.
                bool b = DbHelperSQL.ExecuteSqlTran(ListSql) > 0 ? true : false;
                if (b)
                {
                    // Called only after a successful update, and labelled as a purchase receipt
                    // sheet.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "采购入库验收单");
                    rel.boolReturn = true; rel.errmessage = "审核成功!";
                }
                else
                {
                    rel.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizCaiGouUpload), ex);
                // The caller receives the raw exception message in errmessage, with boolReturn
                // still false.
                rel.errmessage = ex.Message;
            }
            return rel;
        }
        /// <summary>
        /// 采购退货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Model.Result RoAdd(List<Model.roUpdata> models)
        {
            // Same flow as PiAdd and the same two tables; return rows differ from receipt rows
            // through trans_no and some column mappings.
            Model.Result result = new Model.Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parms = null;
            List<CommandInfo> ListCmd = new List<CommandInfo>();
            foreach (var model in models)
            {
                // The same softid rule: the master must be present and softid must be exactly -31.
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!"; return result;
                }
                // The sheet number is checked against ic_t_inout_store_master, which receipts and
                // returns share.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;
                decimal real_amt = 0;
                string branchno = model.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ic_t_inout_store_master (");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other1,display_flag,tax_amount,discount,approve_man,num1,num2,num3,sale_no,coin_no");
                strSql.Append(")VALUES(");
                // trans_no is 'F' here instead of PiAdd's 'A'; db_no is still '+'.
                strSql.Append("@sheet_no,@voucher_no,'F','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,@sale_no,@coin_no)");
                parms = new SqlParameter[]{
                        new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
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
                        new SqlParameter("@sale_no",SqlDbType.VarChar,1),
                        new SqlParameter("@coin_no",SqlDbType.VarChar,3)};
                parms[0].Value = model.master.sheet_no;
                parms[1].Value = model.master.voucher_no;
                parms[2].Value = branchno;
                // sup_no goes into supcust_no and deal_man into deal_man, as in PiAdd.
                parms[3].Value = model.master.sup_no;
                parms[4].Value = model.master.sheet_amt;
                parms[5].Value = model.master.sheet_amt;
                parms[6].Value = model.master.oper_id;
                parms[7].Value = model.master.deal_man;
                parms[8].Value = model.master.oper_date;
                parms[9].Value = model.master.pay_date;
                parms[10].Value = model.master.m_memo;
                // The same defaults as PiAdd: "A" for sale_no and "RMB" for coin_no.
                parms[11].Value = string.IsNullOrWhiteSpace(model.master.sale_no) ? "A" : model.master.sale_no;
                parms[12].Value = string.IsNullOrWhiteSpace(model.master.coin_no) ? "RMB" : model.master.coin_no;
                ListCmd.Add(new CommandInfo(strSql.ToString(), parms));
                MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parms[0].Value + ",sheet_no " + parms[1].Value + ",branch_no " + parms[2].Value + " ；SQL语句：" + strSql.ToString());

                foreach (var detail in model.detail)
                {
                    // The item lookup and the error on a missing item are the same as in the other
                    // uploads.
                    Model.bi_t_item_infoResult item = new BizGoods().GetInfo(detail.item_id);
                    if (item == null || item.item_subno == null)
                    {
                        result.errMsg = "采购退货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!"; return result;
                    }

                    // Summed and compared exactly with master.sheet_amt once all details are
                    // queued.
                    real_amt += UtilityHandler.ToDecimalEx(detail.sub_amt); //金额加总。对比上传的总金额
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,order_freeqty,valid_date,color_no,cm_no,tax");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    // The return quantity sub_qty is stored in in_qty as a positive value.
                    // ApproveRo needs in_qty above zero, so a negative return quantity blocks
                    // approval.
                    strSql.Append("@cost_price,@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    // order_freeqty is fixed at 0 for returns, so that parameter is left out of
                    // the array below.
                    strSql.Append("@discount,@voucher_no,0,@valid_date,@color_no,@cm_no,@tax)");
                    parms = new SqlParameter[]{
                                new SqlParameter("@sheet_no",SqlDbType.VarChar,14),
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
                                new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                                new SqlParameter("@valid_date",SqlDbType.DateTime),
                                new SqlParameter("@color_no",SqlDbType.VarChar,6),
                                new SqlParameter("@cm_no",SqlDbType.VarChar,6),
                                new SqlParameter("@tax",SqlDbType.Decimal,8)};
                    parms[0].Value = detail.sheet_no;
                    parms[1].Value = item.item_no;
                    parms[2].Value = detail.unit_no;
                    parms[3].Value = detail.max_pack;
                    parms[4].Value = detail.org_prc;
                    parms[5].Value = detail.orgi_price;
                    parms[6].Value = detail.real_prc;
                    parms[7].Value = detail.cost_prc;
                    parms[8].Value = detail.sub_qty;
                    parms[9].Value = detail.sub_amt;
                    parms[10].Value = detail.m_memo;
                    parms[11].Value = item.barcode;
                    parms[12].Value = detail.sheet_sort;
                    // sub_qty is written again into ret_qnty, so in_qty and ret_qnty hold the same
                    // value for returns.
                    parms[13].Value = detail.sub_qty;
                    parms[14].Value = detail.zk_rate;
                    parms[15].Value = detail.voucher_no;
                    // Index 16 is valid_date here because this array has no order_freeqty
                    // parameter; the indexes differ from PiAdd's from this point on.
                    parms[16].Value = detail.valid_date;
                    parms[17].Value = detail.color_no;
                    parms[18].Value = detail.cm_no;
                    parms[19].Value = detail.tax;

                    ListCmd.Add(new CommandInfo(strSql.ToString(), parms));
                    MILELOR.Utility.Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parms[0].Value + ",item_id " + parms[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                // A mismatch against the master total rejects the whole batch before anything
                // runs.
                if (real_amt != model.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + real_amt + "," + model.master.sheet_amt; return result;
                }
            }
            // All queued master and detail commands run in one call; approvals follow only on
            // success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(ListCmd)) > 0)
            {
                result.errMsg = "上传成功！"; result.bResult = true;
                foreach (var model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // The same branch trim as the other uploads, then an approval per flagged
                        // model.
                        string branch_no = model.master.branch_no.Length > 2 ? model.master.branch_no.Substring(0, model.master.branch_no.Length - 2) : model.master.branch_no;
                        Model.SaveReturnResult _rel = ApproveRo(branch_no, model.master.sheet_no, model.master.oper_id);
                        if (!_rel.boolReturn)
                        {
                            // Only the last failing approval message is kept.
                            result.approveErr = _rel.errmessage;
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
        public Model.SaveReturnResult ApproveRo(string branchNo, string sheetNo, string operId)
        {
            // Runs the same checks and the same three statements on the same tables as ApprovePi;
            // only the log text and the CheckAllOrder label differ.
            Model.SaveReturnResult rel = new Model.SaveReturnResult() { boolReturn = false, errmessage = "单据审核失败！" };
            MILELOR.Utility.Log.WriteDebug(string.Format("审核采购退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                string safeSheetNo = SqlEscape(sheetNo);
                string safeBranchNo = SqlEscape(branchNo);
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", safeSheetNo)) <= 0)
                {
                    rel.errmessage = "要审核的单据[" + sheetNo + "]不存在!"; return rel;
                }
                // IsNull makes a null approve_flag count as unapproved.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'')!= '1'", safeSheetNo)) <= 0)
                {
                    rel.errmessage = "单据[" + sheetNo + "]已审核过!"; return rel;
                }

                // Needs at least one detail with in_qty above zero.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", safeSheetNo)) <= 0)
                {
                    rel.errmessage = "单据[" + sheetNo + "]明细不存在!"; return rel;
                }

                StringBuilder sb = new StringBuilder();
                // The same 0.05 tolerance as ApprovePi: a difference of 0.10 is corrected and a
                // difference of 0.03 is kept.
                sb.AppendFormat("update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount-b.valid_price*b.in_qty)>0.05 AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no='{0}' ", safeSheetNo);
                string powNoBalance = sb.ToString();
                StringBuilder sb2 = new StringBuilder();
                // Master totals are recalculated from the corrected detail amounts before the flag
                // is set.
                sb2.AppendFormat("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no=a.sheet_no),a.total_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no='{0}' ", safeSheetNo);
                string powNoUpBalance = sb2.ToString();
                // Runs last, because the two balance updates only act on unapproved rows.
                string powNoUps = string.Format("update ic_t_inout_store_master set approve_flag= '1',approve_date=getdate(),oper_date =getdate() ,cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", safeBranchNo, safeSheetNo);

                List<string> ListSql = new List<string>() { powNoBalance, powNoUpBalance, powNoUps };

                bool b = DbHelperSQL.ExecuteSqlTran(ListSql) > 0 ? true : false;
                if (b)
                {
                    // Runs only after the updates succeed, labelled as a purchase return sheet.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "采购退货单");
                    rel.boolReturn = true; rel.errmessage = "审核成功!";
                }
                else
                {
                    rel.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizCaiGouUpload), ex);
                // The exception's message goes back to the caller in errmessage, and boolReturn
                // stays false.
                rel.errmessage = ex.Message;
            }
            return rel;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal: A'1 becomes
        /// A''1. Null is returned unchanged.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// This override and the ones below throw NotImplementedException on every call, so callers
        /// get an exception rather than a Result.
        /// </summary>
        public override Model.Result JhAdd(List<Model.jhHXUpdata> models)
        {
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// Throws on every call, with the same message.
        /// </summary>
        public override Model.Result TzAdd(List<Model.piUpdata> models)
        {
            throw new NotImplementedException("不存在此接口");
        }


        /// <summary>
        /// Throws on every call.
        /// </summary>
        public override Model.Result GspAdd(List<Model.piUpdata> models)
        {
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// Throws on every call.
        /// </summary>
        public override Model.Result JaAdd(List<Model.JaUpdata> models)
        {
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// Throws on every call.
        /// </summary>
        public override Model.Result DMQZZAdd(List<Model.DMQZZUpdata> models)
        {
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// Throws on every call.
        /// </summary>
        public override Model.Result TJBCAdd(List<Model.TJBCUpdata> models)
        {
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// Throws on every call, like TJBCAdd, which takes the same list type.
        /// </summary>
        public override Model.Result LYBCAdd(List<Model.TJBCUpdata> models)
        {
            throw new NotImplementedException("不存在此接口");
        }
    }
}
