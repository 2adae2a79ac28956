/*
 * Uploads three kinds of wholesale documents: orders into co_t_order_main and co_t_order_child,
 * sales into sm_t_salesheet and sm_t_salesheet_detail, and customer returns into
 * ic_t_inout_store_master and ic_t_inout_store_detail. It can then approve the ones flagged for
 * approval. SsAdd, SoAdd and RiAdd follow the same path. They check each document, queue one
 * parameterized INSERT for the header and one per detail line into a shared CommandInfo list, and
 * only after every document passes send the whole list in a single ExecuteSqlTranByUp call. After
 * a successful write, each document whose is_approve is "1" goes to the matching ApproveSs,
 * ApproveSo or ApproveRi method. That method rechecks the stored rows and then delegates to the
 * shared qtup helper's CheckAllOrder.
 */
using System;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// SsAdd, SoAdd, RiAdd, SoQuickSet, PfAdd and PfCustNotSaleAdd are declared with override, so
    /// IPiFaXiaoShouUpload is a base class here and these methods replace its abstract or virtual
    /// members.
    /// </summary>
    public class BizPiFaXiaoShouUpload : IPiFaXiaoShouUpload
    {
        /// <summary>
        /// One helper instance is shared by every call on this object; the upload methods use it
        /// for ChkIsSheetNo and the approve methods use it for CheckAllOrder.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        #region 批发订货
        /// <summary>
        /// 批发订货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SsAdd(List<ssUpdata> models)
        {
            // Builds the whole batch in memory before writing anything. Every rejection below
            // returns before ExecuteSqlTranByUp, so if any one document in models fails, none of
            // the documents in the batch is written.
            Result result = new Result();
            StringBuilder str = null;
            // The result starts as a failure, so each early return only needs to set errMsg.
            result.bResult = false;
            SqlParameter[] paras = null;
            // This one command list collects the header and detail INSERTs of all documents in
            // models, in upload order, and is executed only once, after the loop.
            List<CommandInfo> sqlList = new List<CommandInfo>();
            bi_t_item_infoResult m;
            decimal itemAmt;
            string branchNo;
            // An empty models list skips the loop, and the resulting empty command list is still
            // passed to ExecuteSqlTranByUp.
            foreach (ssUpdata model in models)
            {
                // Only a softid of exactly -2 is accepted; a missing master or any other value
                // stops the whole batch at this document.
                if (model.master == null || model.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Debug logging only; the logged values do not affect the outcome.
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[co_t_order_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // The sheet number, table name and operation date formatted as yyyy-MM-dd HH:mm:ss
                // are passed to the helper. A null oper_date is sent as an empty string instead of
                // being converted. The helper's Result replaces the local one, so on failure its
                // own errMsg is what the caller sees.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "co_t_order_main", model.master.oper_date == null ? "" : Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                // ChkIsSheetNo may have returned success, so bResult is reset to false here;
                // otherwise a later early return in this iteration would report success.
                result.bResult = false;
                // The running total of detail sub_amt values is restarted for each document, so
                // one document's lines never count toward another's sheet_amt.
                itemAmt = 0;
                branchNo = model.master.branch_no;

                str = new StringBuilder();
                // The sheet is always inserted with paid_amount 0, trans_no 'S', order_status '0',
                // sale_way 'A', approve_man '0', num1 to num3 at 0 and discount 1. Only the @
                // placeholders come from the upload.
                str.Append("INSERT INTO co_t_order_main(p_sheet_no,");
                str.Append("sheet_no,sup_no,order_man,oper_id,valid_date,oper_date,total_amount,paid_amount,trans_no,order_status,");
                str.Append("coin_code,branch_no,sale_way,approve_man,num1,num2,num3,discount,approve_flag,memo,send_addr");
                str.Append(")VALUES(");
                // p_sheet_no is written as an empty string literal, not taken from the upload.
                str.Append(" '',@sheet_no,@sup_no,@order_man,@oper_id,@valid_date,@oper_date,@total_amount,0,'S','0',");
                str.Append("@coin_code,@branch_no,'A','0',0,0,0,1,@approve_flag,@memo,@send_addr)");

                // The order of this array fixes the meaning of the indexes used below: paras[0] is
                // @sheet_no through paras[11], which is @send_addr.
                paras = new SqlParameter[]{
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
                    new SqlParameter("@send_addr",SqlDbType.VarChar,254)
                  };

                // @sup_no receives master.cust_no and @order_man receives master.deal_man.
                paras[0].Value = model.master.sheet_no;
                paras[1].Value = model.master.cust_no;
                paras[2].Value = model.master.deal_man;
                paras[3].Value = model.master.oper_id;

                // The header validity date is taken from the first detail line, so a document with
                // no detail lines is rejected with a message here.
                if (model.detail == null || !model.detail.Any())
                {
                    result.errMsg = "批发订货单号[" + model.master.sheet_no + "]明细不存在!";
                    return result;
                }
                // paras[4] reads detail[0], which is why the empty-detail check must come before
                // this line.
                paras[4].Value = model.detail[0].valid_date;
                paras[5].Value = model.master.oper_date;
                paras[6].Value = model.master.sheet_amt;
                // A null, empty or whitespace coin_code is stored as "RMB".
                paras[7].Value = String.IsNullOrWhiteSpace(model.master.coin_code) ? "RMB" : model.master.coin_code;

                paras[8].Value = branchNo;
                // approve_flag is always stored as "0", so a freshly uploaded order always passes
                // ApproveSs's not-yet-approved check.
                paras[9].Value = "0";
                paras[10].Value = model.master.m_memo;
                paras[11].Value = model.master.send_addr;

                // A new array was created for this command, so the later reassignment of paras for
                // detail lines does not change the parameters of the queued header command.
                sqlList.Add(new CommandInfo(str.ToString(), paras));

                // The three values written here are paras[0] to paras[2], which hold @sheet_no,
                // @sup_no and @order_man.
                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[co_t_order_main表]新增 参数：softid " + paras[0].Value + ",sheet_no " + paras[1].Value + ",branch_no " + paras[2].Value + " ；SQL语句：" + str.ToString());

                /*明细数据*/
                foreach (ss_detail detail in model.detail)
                {
                    // Every detail line costs one goods lookup by item_id; item_no and barcode for
                    // the INSERT come from this lookup, not from the uploaded line.
                    m = new MILELOR.Mobile.BLL.BizGoods().GetInfo(detail.item_id);
                    // A missing goods record or one with a null item_subno rejects the whole
                    // batch, naming the document and the item_id.
                    if (m == null || m.item_subno== null)
                    {
                        result.errMsg = "批发订货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }

                    // The line amount goes through ToDecimalEx before it is added; sub_amt is also
                    // stored unchanged as @sub_amount below.
                    itemAmt += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    // Each detail row is inserted with real_qty 0 and num1 to num3 at 0; the other
                    // columns come from the line, the goods record or the master.
                    str = new StringBuilder();
                    str.Append("INSERT INTO co_t_order_child (sheet_no,item_no,unit_no,unit_factor,source_price,in_price,");
                    str.Append("order_qnty,sub_amount,real_qty,other1,num1,num2,num3,barcode,");
                    str.Append("sheet_sort,discount,real_nprice,sub_namt,valid_date,approve_date,tax_amt,tax_rate");
                    str.Append(")VALUES(");
                    str.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    str.Append("@order_qnty,@sub_amount,0,@other1,0,0,0,@barcode,@sheet_sort,");
                    str.Append("@discount,@real_nprice,@sub_namt,@valid_date,@approve_date,@tax_amt,@tax_rate)");

                    // A new array per line keeps each queued CommandInfo bound to its own values;
                    // reusing one array would make every queued line carry the last line's values.
                    paras = new SqlParameter[]{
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
                              new SqlParameter("@real_nprice",SqlDbType.Decimal,24),
                              new SqlParameter("@sub_namt",SqlDbType.Decimal,24),
                              new SqlParameter("@valid_date",SqlDbType.DateTime),
                              new SqlParameter("@approve_date",SqlDbType.DateTime),
                              new SqlParameter("@tax_amt",SqlDbType.Decimal,24),
                              new SqlParameter("@tax_rate",SqlDbType.Decimal,8),
                  };
                    // The detail row's sheet_no comes from the detail object itself, and nothing
                    // here compares it with master.sheet_no.
                    paras[0].Value = detail.sheet_no;
                    paras[1].Value = m.item_no;
                    paras[2].Value = detail.unit_no;
                    // unit_factor is taken from the line's max_pack.
                    paras[3].Value = detail.max_pack;
                    paras[4].Value = detail.org_prc;
                    paras[5].Value = detail.real_prc;
                    paras[6].Value = detail.sub_qty;
                    paras[7].Value = detail.sub_amt;
                    paras[8].Value = detail.m_memo;
                    paras[9].Value = m.barcode;
                    paras[10].Value = detail.sheet_sort;
                    // The discount column receives zk_rate.
                    paras[11].Value = detail.zk_rate;
                    paras[12].Value = detail.real_nprice;
                    paras[13].Value = detail.sub_namt;
                    paras[14].Value = detail.valid_date;
                    // approve_date on every order line is the master's approve_date; the sale and
                    // return uploads use master.oper_date for this column instead.
                    paras[15].Value = model.master.approve_date;
                    paras[16].Value = detail.tax_amt;
                    paras[17].Value = detail.tax_rate;
                    sqlList.Add(new CommandInfo(str.ToString(), paras));

                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[co_t_order_child表]新增 参数：sheet_no " + paras[0].Value + ",item_id " + paras[1].Value + " ；SQL语句：" + str.ToString());
                }

                //检查单据金额与明细合计金额是否相等
                if (itemAmt != model.master.sheet_amt)
                {
                    // The comparison is exact. For example, lines of 10.50 and 4.50 sum to 15.00
                    // and match a sheet_amt of 15.00, while a sheet_amt of 15.01 rejects the
                    // batch. The rejection happens after this document's INSERTs were queued, but
                    // the list is discarded because execution is never reached.
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + itemAmt + "," + model.master.sheet_amt;
                    return result;
                }
            }

            // All queued commands for all documents go in one call, and only a converted return
            // value greater than zero counts as success. Any other value, including the result of
            // an empty list, is reported as an upload failure.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlList)) > 0)
            {
                // errMsg keeps this success text even when a later approval fails; approval
                // problems are reported only through approveErr.
                result.errMsg = "上传成功！";
                result.bResult = true;

                // Approval runs only after the write has succeeded, so the approve method finds
                // the rows just inserted.
                foreach (ssUpdata model in models)
                {
                    // Only the exact string "1" triggers approval; any other value leaves the
                    // document unapproved.
                    if (model.is_approve == "1")
                    {
                        SaveReturnResult ar = ApproveSs(model.master.branch_no, model.master.sheet_no, model.master.oper_id);
                        if (ar.boolReturn == false)
                        {
                            // Each failing approval overwrites approveErr, so with several
                            // failures only the last message remains, and an approval failure
                            // never undoes the upload.
                            result.approveErr = ar.errmessage;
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

        #region 审核批发订货单
        /// <summary>
        /// 审核批发订货单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveSs(string branchNo, string sheetNo, string operId)
        {
            // Starts from a failure with a generic message; each check below only replaces
            // errmessage before returning.
            SaveReturnResult result = new SaveReturnResult();
            ((Result)result).bResult = false;
            // This default message is what the caller sees if CheckAllOrder is not reached and no
            // specific check message was set.
            result.errmessage = "单据审核失败！";
            // branchNo is used only in this log line; none of the queries below filter on it.
            MILELOR.Utility.Log.WriteDebug(String.Format("审核批发订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            // The sheet number is spliced into the WHERE text below, so each single quote is
            // doubled first; a null sheetNo becomes an empty string. For example, A'1 becomes
            // A''1.
            string safeSheetNo = (sheetNo ?? "").Replace("'", "''");
            try
            {
                // The first check only confirms that a header with this sheet_no exists.
                if (DbHelperSQL.GetCount("co_t_order_main", String.Format(" sheet_no='{0}'", safeSheetNo)) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // approve_flag is compared through IsNull, so a header whose flag is NULL counts
                // as not yet approved, as does the "0" written by SsAdd. Only '1' blocks a repeat
                // approval.
                if (DbHelperSQL.GetCount("co_t_order_main", String.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo)) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // At least one detail line with an order_qnty above zero is required; NULL
                // quantities count as 0, so a sheet whose lines are all zero or NULL is reported
                // as having no details.
                if (DbHelperSQL.GetCount("co_t_order_child", String.Format(" sheet_no ='{0}' And IsNull(order_qnty,0) > 0 ", safeSheetNo)) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                // Only after all three checks pass is the outcome handed to CheckAllOrder with
                // type code "SS", and its returned object replaces the local result entirely.
                result = qtup.CheckAllOrder("SS", sheetNo, "co_t_order_main", operId, "批发订货单");
            }
            catch (Exception ex)
            {
                // If the exception is thrown before CheckAllOrder returns, the result still
                // carries the failure state set at the top.
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ex);
                // Any exception is logged and its message returned as the error message.
                result.errmessage = ex.Message;
            }
            // Callers read boolReturn and errmessage from this object.
            return result;
        }
        #endregion

        #region 批发销售
        /// <summary>
        /// 批发销售
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SoAdd(List<soUpdata> models)
        {
            // Follows the same batch-then-execute flow as SsAdd, with sales headers and detail
            // lines; any rejection returns before anything is written.
            Result result = new Result();
            StringBuilder str = null;
            result.bResult = false;
            SqlParameter[] paras = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            bi_t_item_infoResult m;
            decimal itemAmt;
            string branchNo;
            foreach (soUpdata model in models)
            {
                // The same softid rule applies: anything other than -2, or a null master, stops
                // the whole batch.
                if (model.master == null || model.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // oper_date is converted here without the null test used in SsAdd and RiAdd, and
                // the formatted value is passed with the sheet number and table name to the
                // helper.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "sm_t_salesheet", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                // Reset to false for the same reason as in SsAdd: so a later rejection in this
                // document is not reported as success.
                result.bResult = false;
                itemAmt = 0;
                branchNo = model.master.branch_no;

                str = new StringBuilder();
                // pay_way is fixed at 'A', and discount 1, paid_amount 0, approve_man '0' and num1
                // to num3 at 0 are literals; the rest are parameters.
                str.Append("INSERT INTO sm_t_salesheet (sheet_no,voucher_no,branch_no,cust_no,pay_way,");
                str.Append("real_amount,total_amount,approve_flag,oper_id,sale_man,oper_date,pay_date,");
                str.Append("coin_no,discount,paid_amount,approve_man,num1,num2,num3,other1,jh,ystype_no,send_addr  ) ");
                str.Append("VALUES(");
                str.Append("@sheet_no,@voucher_no,@branch_no,@cust_no,'A',");
                str.Append("@real_amount,@total_amount,@approve_flag,@oper_id,@sale_man,@oper_date,@pay_date,");
                str.Append("@coin_no,1,0,'0',0,0,0,@other1,@jh,@ystype_no,@send_addr  )");

                paras = new SqlParameter[]{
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
                    new SqlParameter("@jh",SqlDbType.VarChar,40),
                    new SqlParameter("@ystype_no",SqlDbType.VarChar,4),
                    new SqlParameter("@send_addr",SqlDbType.VarChar,254)
                  };

                // voucher_no receives the master's order_sheet.
                paras[0].Value = model.master.sheet_no;
                paras[1].Value = model.master.order_sheet;
                paras[2].Value = branchNo;
                paras[3].Value = model.master.cust_no;
                // sheet_amt goes into real_amount, while total_amount at paras[5] is always 0 for
                // sales.
                paras[4].Value = model.master.sheet_amt;
                paras[5].Value = 0;
                // approve_flag is stored as "0", which ApproveSo treats as not yet approved.
                paras[6].Value = "0";
                paras[7].Value = model.master.oper_id;

                // The sale_man column receives deal_man.
                paras[8].Value = model.master.deal_man;
                paras[9].Value = model.master.oper_date;
                paras[10].Value = model.master.pay_date;
                // A null, empty or whitespace coin_no is stored as "RMB".
                paras[11].Value = String.IsNullOrWhiteSpace(model.master.coin_no) ? "RMB" : model.master.coin_no;

                paras[12].Value = model.master.m_memo;
                paras[13].Value = model.master.jh;
                paras[14].Value = model.master.ystype_no;
                paras[15].Value = model.master.send_addr;

                sqlList.Add(new CommandInfo(str.ToString(), paras));

                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet表]新增 参数：softid " + paras[0].Value + ",sheet_no " + paras[1].Value + ",branch_no " + paras[2].Value + " ；SQL语句：" + str.ToString());

                /*明细数据*/
                foreach (so_detail detail in model.detail)
                {
                    m = new MILELOR.Mobile.BLL.BizGoods().GetInfo(detail.item_id);
                    // A missing goods record or a null item_subno rejects the whole batch with the
                    // document number and item_id.
                    if (m == null || m.item_subno == null)
                    {
                        result.errMsg = "批发销售单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }

                    // This total is compared exactly with sheet_amt after the loop; for example,
                    // lines of 3.00 and 7.00 must meet a sheet_amt of 10.00.
                    itemAmt += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    str = new StringBuilder();
                    // sale_flag is always '0' and num1 to num3 are 0; every other column is a
                    // parameter.
                    str.Append("INSERT INTO sm_t_salesheet_detail (sheet_no,item_no,unit_no,unit_factor,sale_price,real_price,cost_price,");
                    str.Append("sale_qnty,sale_money,other1,num1,num2,num3, barcode,sheet_sort,ret_qnty,discount,sale_flag,");
                    str.Append("real_nprice,sub_namt,voucher_no,valid_date,voucher_sheet_sort,gif_qty,order_freeqty,approve_date,tax_amt,sale_tax ) ");
                    str.Append("VALUES(@sheet_no,@item_no,@unit_no,@unit_factor,@sale_price,@real_price,@cost_price,");
                    str.Append("@sale_qnty,@sale_money,@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,@discount,'0',");
                    str.Append("@real_nprice,@sub_namt,@voucher_no,@valid_date,@voucher_sheet_sort,@gif_qty,@order_freeqty,@approve_date,@tax_amt,@sale_tax)");

                    // Each line gets a fresh parameter array, so queued commands keep their own
                    // values.
                    paras = new SqlParameter[]{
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
                              new SqlParameter("@real_nprice",SqlDbType.Decimal,13),
                              new SqlParameter("@sub_namt",SqlDbType.Decimal,13),
                              new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                              new SqlParameter("@valid_date",SqlDbType.DateTime),
                              new SqlParameter("@voucher_sheet_sort",SqlDbType.Int,4),
                              new SqlParameter("@gif_qty",SqlDbType.Decimal,9),
                              new SqlParameter("@order_freeqty",SqlDbType.Decimal,14),
                              new SqlParameter("@approve_date",SqlDbType.DateTime),
                              new SqlParameter("@tax_amt",SqlDbType.Decimal,24),
                              new SqlParameter("@sale_tax",SqlDbType.Decimal,8),
                  };
                    paras[0].Value = detail.sheet_no;
                    paras[1].Value = m.item_no;
                    paras[2].Value = detail.unit_no;
                    // unit_factor is taken from max_pack, as in the other uploads.
                    paras[3].Value = detail.max_pack;
                    paras[4].Value = detail.org_prc;
                    paras[5].Value = detail.real_prc;
                    paras[6].Value = detail.cost_prc;
                    paras[7].Value = detail.sub_qty;
                    paras[8].Value = detail.sub_amt;
                    paras[9].Value = detail.m_memo;
                    paras[10].Value = m.barcode;
                    paras[11].Value = detail.sheet_sort;
                    // ret_qnty receives the line's ro_qty.
                    paras[12].Value = detail.ro_qty;

                    paras[13].Value = detail.zk_rate;
                    paras[14].Value = detail.real_nprice;
                    paras[15].Value = detail.sub_namt;
                    paras[16].Value = detail.voucher_no;
                    paras[17].Value = detail.valid_date;
                    // The line's voucher_sort fills voucher_sheet_sort, and give_qty fills
                    // gif_qty.
                    paras[18].Value = detail.voucher_sort;
                    paras[19].Value = detail.give_qty;
                    paras[20].Value = detail.order_freeqty;
                    // approve_date on each sale line is the master's oper_date, not an approval
                    // date.
                    paras[21].Value = model.master.oper_date;
                    paras[22].Value = detail.tax_amt;
                    // A null sale_tax is stored as 0.
                    paras[23].Value = detail.sale_tax == null ? 0 : detail.sale_tax;
                    sqlList.Add(new CommandInfo(str.ToString(), paras));

                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sm_t_salesheet_detail表]新增 参数：sheet_no " + paras[0].Value + ",item_id " + paras[1].Value + " ；SQL语句：" + str.ToString());
                }

                //检查单据金额与明细合计金额是否相等
                if (itemAmt != model.master.sheet_amt)
                {
                    // Same exact amount rule as SsAdd; the queued commands are dropped because
                    // execution is never reached.
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + itemAmt + "," + model.master.sheet_amt;
                    return result;
                }
            }

            // One execution for all sales in the batch; success requires a converted return value
            // above zero.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                foreach (soUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // Approval happens per document after the write, only when is_approve is
                        // exactly "1".
                        SaveReturnResult ar = ApproveSo(model.master.branch_no, model.master.sheet_no, model.master.oper_id);
                        if (ar.boolReturn == false)
                        {
                            // Only the last failing approval's message survives in approveErr; the
                            // successful upload stands either way.
                            result.approveErr = ar.errmessage;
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

        #region 审核批发销售单
        /// <summary>
        /// 审核批发销售单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveSo(string branchNo, string sheetNo, string operId)
        {
            // Same check sequence as ApproveSs, against the sales tables.
            SaveReturnResult result = new SaveReturnResult();
            ((Result)result).bResult = false;
            result.errmessage = "单据审核失败！";
            MILELOR.Utility.Log.WriteDebug(String.Format("审核批发销售 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            // Single quotes are doubled because the sheet number is interpolated into the WHERE
            // strings below.
            string safeSheetNo = (sheetNo ?? "").Replace("'", "''");
            try
            {
                // Fails when no sales header with this sheet_no exists.
                if (DbHelperSQL.GetCount("sm_t_salesheet", String.Format(" sheet_no='{0}'", safeSheetNo)) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // A NULL approve_flag counts as unapproved; only '1' stops a second approval.
                if (DbHelperSQL.GetCount("sm_t_salesheet", String.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo)) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // Requires at least one detail line with a positive sale_qnty, the column SoAdd
                // fills from sub_qty.
                if (DbHelperSQL.GetCount("sm_t_salesheet_detail", String.Format(" sheet_no ='{0}' And IsNull(sale_qnty,0) > 0 ", safeSheetNo)) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                // CheckAllOrder receives type code "SO" and its result replaces the local one.
                result = qtup.CheckAllOrder("SO", sheetNo, "sm_t_salesheet", operId, "批发销售单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ex);
                // The exception message replaces the generic text; bResult keeps its initial false
                // unless CheckAllOrder had already returned.
                result.errmessage = ex.Message;
            }
            return result;
        }
        #endregion

        #region 客户退货

        /// <summary>
        /// 客户退货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result RiAdd(List<riUpdata> models)
        {
            // Follows the same batch-then-execute flow for customer returns, written into the
            // inout store tables.
            Result result = new Result();
            StringBuilder str = null;
            result.bResult = false;
            SqlParameter[] paras = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            bi_t_item_infoResult m;
            decimal itemAmt;
            string branchNo;
            foreach (riUpdata model in models)
            {
                // Same softid gate: only -2 is accepted.
                if (model.master == null || model.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // A null oper_date is passed to the helper as an empty string, as in SsAdd.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master", model.master.oper_date == null ? "" : Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                // Reset so that a later rejection in this document is reported as a failure.
                result.bResult = false;
                itemAmt = 0;
                branchNo = model.master.branch_no;

                /*单据数据*/
                str = new StringBuilder();
                str.Append("INSERT INTO ic_t_inout_store_master (");
                str.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                str.Append("oper_date,pay_date,other2,display_flag,tax_amount,discount,approve_man,num1,num2,num3,jh,send_addr,coin_no");
                str.Append(")VALUES(");
                // trans_no 'D', db_no '+', pay_way 'A', approve_flag '0' and display_flag '1' are
                // literals, as are tax_amount 0, discount 1, approve_man '0' and num1 to num3 at
                // 0.
                str.Append("@sheet_no,@voucher_no,'D','+',@branch_no,@cust_no,'A',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                str.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,@jh ,@send_addr ,@coin_no)");

                paras = new SqlParameter[]{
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
                    new SqlParameter("@jh",SqlDbType.VarChar,40),
                    new SqlParameter("@send_addr",SqlDbType.VarChar,254),
                    new SqlParameter("@coin_no",SqlDbType.VarChar,3)
                  };

                paras[0].Value = model.master.sheet_no;
                paras[1].Value = model.master.voucher_no;
                paras[2].Value = branchNo;
                paras[3].Value = model.master.cust_no;
                // sheet_amt fills both inout_amount and total_amount, through @real_amount and
                // @total_amount.
                paras[4].Value = model.master.sheet_amt;
                paras[5].Value = model.master.sheet_amt;
                paras[6].Value = model.master.oper_id;
                // The deal_man column receives deal_man through the @sale_man placeholder.
                paras[7].Value = model.master.deal_man;
                paras[8].Value = model.master.oper_date;
                paras[9].Value = model.master.pay_date;
                paras[10].Value = model.master.m_memo;
                paras[11].Value = model.master.jh;
                paras[12].Value = model.master.send_addr;
                // A null, empty or whitespace coin_no is stored as "RMB".
                paras[13].Value = String.IsNullOrWhiteSpace(model.master.coin_no) ? "RMB" : model.master.coin_no;
                sqlList.Add(new CommandInfo(str.ToString(), paras));

                Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + paras[0].Value + ",sheet_no " + paras[1].Value + ",branch_no " + paras[2].Value + " ；SQL语句：" + str.ToString());

                // Each line is resolved through the goods lookup and totalled the same way as in
                // the other uploads.
                foreach (ri_detail detail in model.detail)
                {
                    m = new MILELOR.Mobile.BLL.BizGoods().GetInfo(detail.item_id);
                    // An unknown item or a null item_subno rejects the whole batch.
                    if (m == null || m.item_subno == null)
                    {
                        result.errMsg = "客户退货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }

                    // The total is compared exactly with sheet_amt after the lines are queued.
                    itemAmt += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    str = new StringBuilder();
                    // is_tax and spec_flag are fixed at '0', order_freeqty at 0 and num1 to num3
                    // at 0.
                    str.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    str.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    str.Append("discount,spec_flag,real_nprice,sub_namt,voucher_no,voucher_sheet_sort,order_freeqty,approve_date,tax,tax_amt");
                    str.Append(")VALUES(");
                    str.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    str.Append("@cost_price,@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    str.Append("@discount,'0',@real_nprice,@sub_namt,@voucher_no,@voucher_sheet_sort,0,@approve_date,@tax,@tax_amt)");

                    // A fresh array per line keeps each queued command's values separate.
                    paras = new SqlParameter[]{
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
                              new SqlParameter("@real_nprice",SqlDbType.Decimal,24),
                              new SqlParameter("@sub_namt",SqlDbType.Decimal,24),
                              new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                              new SqlParameter("@voucher_sheet_sort",SqlDbType.Int),
                              new SqlParameter("@approve_date",SqlDbType.DateTime),
                              new SqlParameter("@tax",SqlDbType.Decimal,8),
                              new SqlParameter("@tax_amt",SqlDbType.Decimal,24)
                  };
                    paras[0].Value = detail.sheet_no;
                    paras[1].Value = m.item_no;
                    paras[2].Value = detail.unit_no;
                    // unit_factor is taken from max_pack.
                    paras[3].Value = detail.max_pack;
                    paras[4].Value = detail.org_prc;
                    paras[5].Value = detail.orgi_price;
                    // valid_price receives real_prc through the @real_price placeholder.
                    paras[6].Value = detail.real_prc;
                    paras[7].Value = detail.cost_prc;
                    // sub_qty fills in_qty, which ApproveRi later requires to be positive.
                    paras[8].Value = detail.sub_qty;
                    paras[9].Value = detail.sub_amt;
                    paras[10].Value = detail.m_memo;

                    paras[11].Value = m.barcode;
                    paras[12].Value = detail.sheet_sort;
                    // ret_qnty is filled with the same sub_qty as in_qty.
                    paras[13].Value = detail.sub_qty;
                    paras[14].Value = detail.zk_rate;
                    paras[15].Value = detail.real_nprice;
                    paras[16].Value = detail.sub_namt;
                    paras[17].Value = detail.voucher_no;
                    paras[18].Value = detail.voucher_sort;
                    // approve_date on return lines is the master's oper_date.
                    paras[19].Value = model.master.oper_date;
                    paras[20].Value = detail.tax;
                    paras[21].Value = detail.tax_amt;
                    sqlList.Add(new CommandInfo(str.ToString(), paras));

                    Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + paras[0].Value + ",item_id " + paras[1].Value + " ；SQL语句：" + str.ToString());
                }

                //检查单据金额与明细合计金额是否相等
                if (itemAmt != model.master.sheet_amt)
                {
                    // Exact amount comparison; a mismatch discards the whole queued batch.
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + itemAmt + "," + model.master.sheet_amt;
                    return result;
                }
            }

            // One execution covers every return in models; a converted return value of zero or
            // less is reported as failure.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlList)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                foreach (riUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // Approval runs per document after a successful write, only for is_approve
                        // "1".
                        SaveReturnResult ar = ApproveRi(model.master.branch_no, model.master.sheet_no, model.master.oper_id);
                        if (ar.boolReturn == false)
                        {
                            // Later failures overwrite earlier messages in approveErr, and the
                            // upload result stays successful.
                            result.approveErr = ar.errmessage;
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

        #region 审核客户退货单
        /// <summary>
        /// 审核客户退货单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveRi(string branchNo, string sheetNo, string operId)
        {
            // Same check sequence as the other approve methods, against the inout store tables.
            SaveReturnResult result = new SaveReturnResult();
            ((Result)result).bResult = false;
            result.errmessage = "单据审核失败！";
            MILELOR.Utility.Log.WriteDebug(String.Format("审核客户退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            // Quotes are doubled because the value is placed inside quoted SQL text below.
            string safeSheetNo = (sheetNo ?? "").Replace("'", "''");
            try
            {
                // Fails if no return header with this sheet_no exists.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", String.Format(" sheet_no='{0}'", safeSheetNo)) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // NULL or any value other than '1' in approve_flag counts as not yet approved.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", String.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo)) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // At least one detail line with a positive in_qty is needed; NULL counts as 0.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", String.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", safeSheetNo)) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                // CheckAllOrder receives type code "RI" and its result becomes the return value.
                result = qtup.CheckAllOrder("RI", sheetNo, "ic_t_inout_store_master", operId, "客户退货单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPiFaXiaoShouUpload), ex);
                // The exception text becomes errmessage, and the object returned is still the
                // failing one created at the top unless CheckAllOrder had returned.
                result.errmessage = ex.Message;
            }
            return result;
        }
        #endregion


        #region 批发销售一键赋值   不封装
        /// <summary>
        /// 批发销售一键赋值   不封装
        /// </summary>
        /// <returns></returns>
        public override Result SoQuickSet(QuickSetParam param)
        {
            // Always throws, so a caller of SoQuickSet gets a NotImplementedException instead of a
            // Result.
            throw new NotImplementedException("该版本无此功能");
        }
        #endregion

        #region 批发订货
        /// <summary>
        /// 批发订货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PfAdd(List<pfUpdata> models)
        {
            // Always throws; PfAdd never returns a Result here.
            throw new NotImplementedException("该版本无此功能");
        }
        #endregion

        #region 厂商客户关系上传
        /// <summary>
        /// 厂商客户关系上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PfCustNotSaleAdd(List<custNotSaleUpdata> models)
        {
            // Always throws; PfCustNotSaleAdd has no working path here.
            throw new NotImplementedException("该版本无此功能");
        }
        #endregion
    }
}
