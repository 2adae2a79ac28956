/*
 * Takes batches of documents uploaded from the Android client and turns each one into
 * parameterized INSERT commands for a header table and its detail table, with one method for each
 * of five document kinds. Every method follows the same path: check the document's softid and
 * sheet number, look up the goods record for each detail row, build the header and row inserts,
 * and collect them all in one command list. The whole list is then sent to
 * DbHelperSQL.ExecuteSqlTranByUp in a single call. Any rejection returns before that call, so no
 * document in the batch is written. Only after the write succeeds are documents with is_approve
 * "1" passed to CheckAllOrderL on the shared BizQianTaiShangChuan instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 安卓连锁单据上传业务处理器
    /// </summary>
    public class BizAndroidLianSuoUpload : IAndroidLianSuoUpload
    {
        /// <summary>
        /// This one instance serves every upload method of this object. Its ChkIsSheetNo runs
        /// before a document's commands are built, and its CheckAllOrderL runs after the batch has
        /// been written.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// 要货申请
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result BnAdd(List<bnHXUpdata> models)
        {
            // All requisition documents are validated and turned into commands before anything is
            // executed. Any rejected document ends the call with bResult false, and nothing
            // reaches the database. The returned Result reports the overall outcome in errMsg, and
            // the message from a failed approval in approveErr.
            Result result = new Result();
            StringBuilder sb = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            // Holds the header insert followed by its detail inserts for every document, in upload
            // order. Nothing in it runs until the single execute after the loop.
            List<CommandInfo> sqlList = new List<CommandInfo>();
            // Set back to zero for each document and increased by each detail row's sub_amount.
            // After the rows are built, the sum is compared with the header's total_amount.
            decimal tempTotalAmount;
            DateTime tempOperDate;
            bi_t_item_infoResult tempItemInfoResult;
            SaveReturnResult tempCheckResult;
            // Documents are handled one at a time. The first one that fails a check stops the loop
            // and discards every command collected so far, including those for earlier documents
            // that passed.
            foreach (bnHXUpdata item in models)
            {
                // The batch is rejected when a document has no header or its softid is anything
                // other than -4. FHAdd requires -5 instead.
                if (item.master == null || item.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The check gets the header's sheet_no, the target header table and oper_date
                // formatted as yyyy-MM-dd HH:mm:ss. Its returned Result replaces the local one, so
                // on a failed check the checker's own bResult and errMsg go back to the caller as
                // they are.
                result = qtup.ChkIsSheetNo(null, item.master.sheet_no, "co_t_order_main", Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                // Set back to false because a passed sheet-number check is not yet a successful
                // upload. The flag only becomes true after the database write.
                result.bResult = false;
                // The sum starts from zero for each document, so one document's rows never count
                // toward another document's total.
                tempTotalAmount = new decimal(0);
                tempOperDate = DateTime.Now;
                // The header's valid_date is always fourteen days after oper_date, with the time
                // of day kept. An oper_date of 09:30 on a given day gives a valid_date of 09:30
                // two weeks later.
                tempOperDate = Convert.ToDateTime(item.master.oper_date).AddDays(14);
                sb = new StringBuilder();
                // trans_no 'N', approve_man '0', sale_way 'A', cycle 0 and local_change 0 are
                // fixed in the SQL text. The client cannot set them.
                sb.Append("insert into co_t_order_main(");
                sb.Append("sheet_no,branch_no,sup_no,trans_no,total_amount,oper_id,order_man,oper_date,");
                sb.Append("approve_man,approve_date,approve_flag,order_status,memo,coin_code,");
                sb.Append("sale_way,cycle,local_change,discount,create_branch,valid_date,cm_branch)");
                sb.Append("values(");
                sb.Append("@sheet_no,@branch_no,@sup_no,'N',@total_amount,@oper_id,@order_man,@oper_date,");
                sb.Append("'0',@approve_date,@approve_flag,@order_status,@memo,@coin_code,");
                sb.Append("'A',0,0,@discount,@create_branch,@valid_date,@cm_branch)");
                // Values below are assigned by index. Adding or removing a column means changing
                // the SQL text, this array and the index assignments together, in the same order.
                // Otherwise values land in the wrong columns.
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
							new SqlParameter("@valid_date", SqlDbType.DateTime),
                            new SqlParameter("@cm_branch",SqlDbType.VarChar,2)};
                // Header fields are taken from the uploaded master as they are. The only
                // exceptions are approve_flag, which is forced to "0", and valid_date, which is
                // derived from oper_date.
                parameters[0].Value = item.master.sheet_no;
                parameters[1].Value = item.master.branch_no;
                parameters[2].Value = item.master.sup_no;
                parameters[3].Value = item.master.total_amount;
                parameters[4].Value = item.master.oper_id;
                parameters[5].Value = item.master.order_man;
                parameters[6].Value = item.master.oper_date;
                parameters[7].Value = item.master.approve_date;
                // approve_flag is always stored as "0", whatever the client sent. An approved
                // state can only come from the CheckAllOrderL step after the write.
                parameters[8].Value = "0";
                parameters[9].Value = item.master.order_status;
                parameters[10].Value = item.master.memo;
                parameters[11].Value = item.master.coin_code;
                parameters[12].Value = item.master.discount;
                parameters[13].Value = item.master.create_branch;
                parameters[14].Value = tempOperDate;
                parameters[15].Value = item.master.cm_branch;
                // Each command gets its own new parameter array. Reusing the parameters variable
                // for the next insert therefore leaves this command's values intact.
                sqlList.Add(new CommandInfo(sb.ToString(), parameters));
                // Only the SQL text and sheet_no are written to the debug log, not the other
                // parameter values.
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[要货申请表]新增 sheet_no:" + item.master.sheet_no + " ,SQL语句：" + sb.ToString());
                // Each detail row adds one insert after the header insert of the same document, so
                // within the list a header always comes before its rows.
                foreach (co_t_order_child tempChild in item.detail)
                {
                    // A new BizGoods is created for every row and queried with the uploaded
                    // item_no. The insert then stores the item_no and barcode from that record,
                    // not the values the client sent.
                    tempItemInfoResult = new BizGoods().GetInfo(tempChild.item_no);
                    // A row whose goods record is missing, or has a null item_subno, aborts the
                    // whole batch. The message names the sheet and the uploaded item id.
                    if (tempItemInfoResult == null || null == tempItemInfoResult.item_subno)
                    {
                        result.errMsg = "要货申请单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + tempChild.item_no + " 不存在!";
                        return result;
                    }
                    // The row's sub_amount is converted with ToDecimalEx before it is added. The
                    // running sum is what the header total must match exactly.
                    tempTotalAmount += tempChild.sub_amount.ToDecimalEx();
                    sb = new StringBuilder();
                    sb.Append("insert into co_t_order_child(");
                    sb.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,order_qnty,out_qty,");
                    sb.Append("in_price,sub_amount,valid_date,other1,approve_date,discount)");
                    sb.Append("values(");
                    sb.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@order_qnty,@out_qty,");
                    sb.Append("@in_price,@sub_amount,@valid_date,@other1,@approve_date,@discount)");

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
                            new SqlParameter("@approve_date",SqlDbType.DateTime),
                            new SqlParameter("@discount",SqlDbType.Decimal,8)};
                    // The row's sheet_no comes from the uploaded row itself. The header's sheet_no
                    // is not copied onto the rows.
                    parameters[0].Value = tempChild.sheet_no;
                    parameters[1].Value = tempChild.sheet_sort;
                    // Both values come from the looked-up goods record rather than the uploaded
                    // row.
                    parameters[2].Value = tempItemInfoResult.item_no;
                    parameters[3].Value = tempItemInfoResult.barcode;
                    parameters[4].Value = tempChild.unit_no;
                    parameters[5].Value = tempChild.unit_factor;
                    parameters[6].Value = tempChild.order_qnty;
                    parameters[7].Value = tempChild.out_qty;
                    parameters[8].Value = tempChild.in_price;
                    parameters[9].Value = tempChild.sub_amount;
                    parameters[10].Value = tempChild.valid_date;
                    parameters[11].Value = tempChild.other1;
                    // Every row gets the header's approve_date instead of a value of its own.
                    parameters[12].Value = item.master.approve_date;
                    parameters[13].Value = tempChild.discount;
                    sqlList.Add(new CommandInfo(sb.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[co_t_order_child表]新增 参数：sheet_no " + tempChild.sheet_no + ",sheet_sort " + tempChild.sheet_sort + ",item_no " + tempItemInfoResult.item_no + " ；SQL语句：" + sb.ToString());

                }
                // The check is an exact decimal comparison, made after all rows are built. Rows of
                // 10.50 and 4.50 sum to 15.00, which equals a header total of 15, because decimal
                // equality ignores trailing zeros. A header total of 15.01 returns the mismatch
                // message showing 15.00 and 15.01. The commands already added for the batch are
                // dropped when the method returns.
                if (tempTotalAmount != item.master.total_amount)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + tempTotalAmount + "," + item.master.total_amount;
                    return result;
                }
            }
            // The whole list is sent in one call, and its return value is converted with ToIntEx.
            // Only a value above zero counts as success and unlocks the approval step.
            if ((DbHelperSQL.ExecuteSqlTranByUp(sqlList)).ToIntEx() > 0)
            {
                // The success message is set before approval runs. A later approval failure leaves
                // errMsg and bResult as they are and only fills approveErr.
                result.errMsg = "上传成功！";
                result.bResult = true;
                // Approval runs after the write, in upload order. It never undoes the upload, even
                // when it fails for some documents.
                foreach (bnHXUpdata item in models)
                {
                    // Only the exact string "1" triggers approval. CheckAllOrderL gets the code
                    // BN, the header and detail tables, a filter keeping rows with order_qnty
                    // above zero, the header's cm_branch and oper_id, and the document's display
                    // name.
                    if (item.is_approve == "1")
                    {
                        //审核
                        tempCheckResult = qtup.CheckAllOrderL("BN", item.master.sheet_no, "co_t_order_main", "co_t_order_child", "And IsNull(order_qnty,0) > 0", item.master.cm_branch, item.master.oper_id, "要货申请单", null);
                        // Each failure overwrites approveErr. When several documents fail
                        // approval, only the last failing document's message is returned.
                        if (!tempCheckResult.boolReturn)
                        {
                            result.approveErr = tempCheckResult.errmessage;
                        }
                    }
                }
            }
            else
            {
                // Reached when the batch call returns zero or less. bResult stays false and no
                // approval is attempted.
                result.errMsg = "上传失败！";
            }
            return result;
        }

        /// <summary>
        /// 发货上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result FHAdd(List<fhHXUpdata> models)
        {
            // Shipping documents follow the same path as BnAdd, but the rows go into tz_t_master
            // and tz_t_detail. The softid must be -5, and the goods check tests the record's
            // item_no instead of item_subno.
            Result result = new Result();
            StringBuilder sb = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            decimal tempTotalAmount;
            DateTime _tempTime;
            string branch_no;
            string sup_no;
            bi_t_item_infoResult tempItemInfoResult;
            SaveReturnResult tempCheckResult;
            foreach (fhHXUpdata item in models)
            {
                // Here the required softid is -5, unlike the -4 used by the other four upload
                // methods.
                if (item.master == null || item.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // When oper_date is null, an empty string is passed as the date argument and
                // Convert.ToDateTime is not called.
                result = qtup.ChkIsSheetNo(null, item.master.sheet_no, "tz_t_master", (item.master.oper_date != null ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                if (!result.bResult)
                {
                    return result;
                }
                // Set back to false so that a passed sheet-number check alone never reads as a
                // successful upload.
                result.bResult = false;
                tempTotalAmount = new decimal(0);
                _tempTime = DateTime.Now;
                if (item.master.oper_date != null)
                    _tempTime = Convert.ToDateTime(item.master.oper_date).AddDays(14);
                else
                    _tempTime = _tempTime.AddDays(14);

                // Both codes are copied from the header unchanged and used only as header
                // parameters.
                branch_no = item.master.branch_no;
                sup_no = item.master.sup_no;
                //头表
                sb = new StringBuilder();
                // trans_no 'FH', approve_man '0' and num1 to num3 as zero are fixed in the SQL
                // text.
                sb.Append("insert into tz_t_master(");
                sb.Append("sheet_no,branch_no,sup_no,trans_no,oper_id,deal_man,oper_date,approve_man,");
                sb.Append("approve_flag,other1,num1,num2,num3,cm_branch,voucher_no)");
                sb.Append("values(");
                sb.Append("@sheet_no,@branch_no,@sup_no,'FH',@oper_id,@deal_man,@oper_date,'0',");
                sb.Append("@approve_flag,@other1,0,0,0,@cm_branch,@voucher_no)");

                // This array's order must stay aligned with the index assignments below and with
                // the column list above.
                parameters = new SqlParameter[]{
							new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
							new SqlParameter("@branch_no", SqlDbType.VarChar,6),
							new SqlParameter("@sup_no", SqlDbType.VarChar,6),
							new SqlParameter("@oper_id", SqlDbType.VarChar,4),
							new SqlParameter("@deal_man", SqlDbType.VarChar,4),
							new SqlParameter("@oper_date", SqlDbType.DateTime),
							new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
							new SqlParameter("@other1", SqlDbType.VarChar,60),
                            new SqlParameter("@cm_branch",SqlDbType.VarChar,2),
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,20)
                            };
                parameters[0].Value = item.master.sheet_no;
                parameters[1].Value = branch_no;
                parameters[2].Value = sup_no;
                parameters[3].Value = item.master.oper_id;
                parameters[4].Value = item.master.deal_man;
                parameters[5].Value = item.master.oper_date;
                // approve_flag is always "0" at insert time. Approval is left to the step after
                // the write.
                parameters[6].Value = "0";
                parameters[7].Value = item.master.other1;
                // The cm_branch column is filled from the header's create_branch. The same
                // create_branch is later passed to approval.
                parameters[8].Value = item.master.create_branch;
                parameters[9].Value = item.master.voucher_no;
                sqlList.Add(new CommandInfo(sb.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[tz_t_master表]新增 参数：sheet_no " + parameters[0].Value + " ；SQL语句：" + sb.ToString());
                //详表
                foreach (tz_t_detail tempChild in item.detail)
                {
                    // Each row's goods record is looked up through a new BizGoods. Here a record
                    // counts as missing when it is null or its item_no is null.
                    tempItemInfoResult = new BizGoods().GetInfo(tempChild.item_no);
                    if (tempItemInfoResult == null || null == tempItemInfoResult.item_no)
                    {
                        // A missing goods record aborts the whole batch before anything is
                        // written.
                        result.errMsg = "发货单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + tempChild.item_no + " 不存在!";
                        return result;
                    }
                    tempTotalAmount += tempChild.sub_amount.ToDecimalEx();
                    sb = new StringBuilder();
                    sb.Append("insert into tz_t_detail(");
                    sb.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,org_qty,org_time,");
                    sb.Append("real_qty,real_time,ok_qty,in_price,sub_amount,other1,num1,num2,num3,");
                    sb.Append("real_nprice,sub_namt,tax,tax_amt,voucher_no)");
                    sb.Append("values(");
                    sb.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@org_qty,@org_time,");
                    sb.Append("@real_qty,@real_time,@ok_qty,@in_price,@sub_amount,@other1,0,0,0,");
                    sb.Append("@real_nprice,@sub_namt,0,0,@voucher_no)");

                    // num1 to num3, tax and tax_amt are fixed at zero in the SQL text. Every other
                    // column comes from the row or the goods record.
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
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,20)};
                    // The row's sheet_no, quantities, times and voucher_no all come from the
                    // uploaded row. The item_no and barcode come from the goods record.
                    parameters[0].Value = tempChild.sheet_no;
                    parameters[1].Value = tempChild.sheet_sort;
                    parameters[2].Value = tempItemInfoResult.item_no;
                    parameters[3].Value = tempItemInfoResult.barcode;
                    parameters[4].Value = tempChild.unit_no;
                    parameters[5].Value = tempChild.unit_factor;
                    parameters[6].Value = tempChild.org_qty;
                    parameters[7].Value = tempChild.org_time;
                    parameters[8].Value = tempChild.real_qty;
                    parameters[9].Value = tempChild.real_time;
                    parameters[10].Value = tempChild.ok_qty;
                    parameters[11].Value = tempChild.in_price;
                    parameters[12].Value = tempChild.sub_amount;
                    parameters[13].Value = tempChild.other1;
                    parameters[14].Value = tempChild.real_nprice;
                    parameters[15].Value = tempChild.sub_namt;
                    parameters[16].Value = tempChild.voucher_no;
                    sqlList.Add(new CommandInfo(sb.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[tz_t_detail表]新增 参数：sheet_no " + parameters[0].Value + ",sheet_sort " + parameters[1].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + sb.ToString());

                }
            }
            // Success means the single batch call returned more than zero. Approval only runs in
            // that case.
            if ((DbHelperSQL.ExecuteSqlTranByUp(sqlList)).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (fhHXUpdata item in models)
                {
                    // Only is_approve "1" triggers approval. Here CheckAllOrderL gets the code FH,
                    // tz_t_master and tz_t_detail, a filter keeping rows with real_qty above zero,
                    // and the header's create_branch and oper_id.
                    if (item.is_approve == "1")
                    {
                        //审核
                        tempCheckResult = qtup.CheckAllOrderL("FH", item.master.sheet_no, "tz_t_master", "tz_t_detail", "And isNull(real_qty,0) > 0", item.master.create_branch, item.master.oper_id, "发货通知单", null);
                        // A failed approval overwrites approveErr, so only the last failure's
                        // message is kept. The upload itself stays successful.
                        if (!tempCheckResult.boolReturn)
                        {
                            result.approveErr = tempCheckResult.errmessage;
                        }
                    }
                }
            }
            else
            {
                // Reached when the batch call returns zero or less. Nothing is approved.
                result.errMsg = "上传失败！";
            }
            return result;
        }

        /// <summary>
        /// 直配单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result IcAdd(List<icHXUpdata> models)
        {
            // Direct-distribution documents follow the same path as BnAdd, writing to
            // ic_t_dist_inout_master and ic_t_dist_inout_detail with trans_no ZP. The softid must
            // be -4, and the header total must equal the sum of the row amounts.
            Result result = new Result();
            StringBuilder sb = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            decimal tempTotalAmount;
            string branch_no;
            string d_branch_no;
            bi_t_item_infoResult tempItemInfoResult;
            SaveReturnResult tempCheckResult;
            foreach (icHXUpdata item in models)
            {
                // Any document without a header, or with a softid other than -4, rejects the
                // batch.
                if (item.master == null || item.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The duplicate check targets ic_t_dist_inout_master, the same table MoAdd and
                // MiAdd check. A null oper_date is passed as an empty string.
                result = qtup.ChkIsSheetNo(null, item.master.sheet_no, "ic_t_dist_inout_master", (item.master.oper_date != null ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                if (!result.bResult)
                {
                    return result;
                }
                // The flag set by the sheet-number check is cleared. Only the database write can
                // mark the upload successful.
                result.bResult = false;
                tempTotalAmount = new decimal(0);
                branch_no = item.master.branch_no;
                d_branch_no = item.master.d_branch_no;

                //头表
                sb = new StringBuilder();
                // tax_amount 0, num1 to num3 as 0 and an empty dhsheet_no are fixed in the SQL
                // text. trans_no is ZP.
                sb.Append("insert into ic_t_dist_inout_master(");
                sb.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,tax_amount,oper_id,deal_man,oper_date,approve_flag,");
                sb.Append("order_status,other1,num1,num2,num3,dhsheet_no,discount,total_amount,startpick_flag,create_branch,approve_date");
                sb.Append(")values(");
                sb.Append("@sheet_no,@branch_no,@d_branch_no,'ZP',@voucher_no,0,@oper_id,@deal_man,@oper_date,@approve_flag,");
                sb.Append("@order_status,@other1,0,0,0,'',@discount,@total_amount,@startpick_flag,@create_branch,@approve_date)");

                // Declared sizes cap how much of each string value is sent. In this header array,
                // sheet_no and voucher_no are declared with 14 characters.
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
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@total_amount",SqlDbType.Decimal,8),
                            new SqlParameter("@startpick_flag",SqlDbType.VarChar,1),
                            new SqlParameter("@create_branch",SqlDbType.VarChar,2),
                            new SqlParameter("@approve_date",SqlDbType.DateTime)  };
                parameters[0].Value = item.master.sheet_no;
                parameters[1].Value = branch_no;
                parameters[2].Value = d_branch_no;
                parameters[3].Value = item.master.voucher_no;
                parameters[4].Value = item.master.oper_id;
                parameters[5].Value = item.master.deal_man;
                parameters[6].Value = item.master.oper_date;
                // approve_flag is forced to "0" and startpick_flag to "0", whatever the client
                // uploaded.
                parameters[7].Value = "0";
                parameters[8].Value = item.master.order_status;
                parameters[9].Value = item.master.other1;
                parameters[10].Value = item.master.discount;
                parameters[11].Value = item.master.total_amount;
                parameters[12].Value = "0";
                parameters[13].Value = item.master.create_branch;
                // approve_date is filled with the header's oper_date, not with an approval time.
                parameters[14].Value = item.master.oper_date;
                sqlList.Add(new CommandInfo(sb.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + sb.ToString());

                //详表
                foreach (ic_t_dist_inout_detail tempChild in item.detail)
                {
                    // Each row's goods record must exist and have a non-null item_subno. Otherwise
                    // the whole batch stops.
                    tempItemInfoResult = new BizGoods().GetInfo(tempChild.item_no);
                    if (tempItemInfoResult == null || null == tempItemInfoResult.item_subno)
                    {
                        result.errMsg = "直配单单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + tempChild.item_no + " 不存在!";
                        return result;
                    }
                    // The row amount is added to the running sum that is compared with the header
                    // total after the loop.
                    tempTotalAmount += tempChild.sub_amount.ToDecimalEx();
                    sb = new StringBuilder();
                    sb.Append("insert into ic_t_dist_inout_detail(");
                    sb.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,order_freeqty,real_qty,in_price,sub_amount,tax,");
                    sb.Append("other1,discount,cost_price,num1,num2,num3,voucher_no,chest_no,voucher_sheet_sort,out_price,approve_date)");
                    sb.Append("values(");
                    // real_qty, tax, cost_price and num1 to num3 are written as zero literals. The
                    // quantities that are stored come from inout_qty and order_freeqty.
                    sb.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@inout_qty,@order_freeqty,0,@in_price,@sub_amount,0,");
                    sb.Append("@other1,@discount,0,0,0,0,@voucher_no,@chest_no,@voucher_sheet_sort,@out_price,@approve_date)");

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
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,60),
                            new SqlParameter("@chest_no",SqlDbType.VarChar,60),
                            new SqlParameter("@voucher_sheet_sort",SqlDbType.Int,11),
                            new SqlParameter("@out_price",SqlDbType.Decimal,8),
                            new SqlParameter("@approve_date",SqlDbType.DateTime)
                            };
                    parameters[0].Value = tempChild.sheet_no;
                    parameters[1].Value = tempChild.sheet_sort;
                    // item_no and barcode come from the looked-up goods record rather than from
                    // the uploaded row.
                    parameters[2].Value = tempItemInfoResult.item_no;
                    parameters[3].Value = tempItemInfoResult.barcode;
                    parameters[4].Value = tempChild.unit_no;
                    parameters[5].Value = tempChild.unit_factor;
                    parameters[6].Value = tempChild.inout_qty;
                    parameters[7].Value = tempChild.order_freeqty;
                    parameters[8].Value = tempChild.in_price;
                    parameters[9].Value = tempChild.sub_amount;
                    parameters[10].Value = tempChild.other1;
                    parameters[11].Value = tempChild.discount;
                    parameters[12].Value = tempChild.voucher_no;
                    parameters[13].Value = tempChild.chest_no;
                    parameters[14].Value = tempChild.voucher_sheet_sort;
                    parameters[15].Value = tempChild.out_price;
                    // Every row's approve_date is the header's oper_date.
                    parameters[16].Value = item.master.oper_date;
                    sqlList.Add(new CommandInfo(sb.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + sb.ToString());

                }
                // Decimal equality is used, so 20 and 20.00 match while 20 and 20.01 do not. A
                // mismatch returns the message with both values, and no commands run.
                if (tempTotalAmount != item.master.total_amount)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + tempTotalAmount + "," + item.master.total_amount;
                    return result;
                }
            }
            // All commands for all documents are sent in one call. A converted result above zero
            // counts as success.
            if ((DbHelperSQL.ExecuteSqlTranByUp(sqlList)).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (icHXUpdata item in models)
                {
                    // Only is_approve "1" triggers approval. CheckAllOrderL gets the code ZP, both
                    // distribution tables, an empty filter, and the header's create_branch and
                    // oper_id.
                    if (item.is_approve == "1")
                    {
                        //审核
                        tempCheckResult = qtup.CheckAllOrderL("ZP", item.master.sheet_no, "ic_t_dist_inout_master", "ic_t_dist_inout_detail", "", item.master.create_branch, item.master.oper_id, "直配单单", null);
                        // The latest approval failure overwrites approveErr. The upload result
                        // itself stays successful.
                        if (!tempCheckResult.boolReturn)
                        {
                            result.approveErr = tempCheckResult.errmessage;
                        }
                    }
                }
            }
            else
            {
                // Reached when the batch call returns zero or less. bResult stays false and no
                // approval runs.
                result.errMsg = "上传失败！";
            }
            return result;
        }

        /// <summary>
        /// 配送出库
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result MoAdd(List<moHXUpdata> models)
        {
            // Distribution-out documents follow the same path, writing ic_t_dist_inout_master and
            // ic_t_dist_inout_detail rows with trans_no MO. The softid must be -4, and the header
            // total must equal the sum of the row amounts.
            Result result = new Result();
            StringBuilder sb = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            decimal tempTotalAmount;
            bi_t_item_infoResult tempItemInfoResult;
            SaveReturnResult tempCheckResult;
            foreach (moHXUpdata item in models)
            {
                // A document with no header or a softid other than -4 stops the batch before any
                // write.
                if (item.master == null || item.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The sheet number is checked against ic_t_dist_inout_master. A null oper_date is
                // passed as an empty string.
                result = qtup.ChkIsSheetNo(null, item.master.sheet_no, "ic_t_dist_inout_master", (item.master.oper_date != null ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                if (!result.bResult)
                {
                    return result;
                }
                // Cleared so that only a positive result from the batch call can set success.
                result.bResult = false;
                tempTotalAmount = new decimal(0);
                //头表
                sb = new StringBuilder();
                // approve_man '0' and local_change 0 are fixed in the SQL text. trans_no is MO.
                sb.Append("insert into ic_t_dist_inout_master(");
                sb.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,order_status,total_amount,oper_id,deal_man,oper_date,");
                sb.Append("approve_man,approve_date,valid_date,approve_flag,other1,local_change,discount,create_branch,local_date)");
                sb.Append("values(");
                sb.Append("@sheet_no,@branch_no,@d_branch_no,'MO',@voucher_no,@order_status,@total_amount,@oper_id,@deal_man,@oper_date,");
                sb.Append("'0',@approve_date,@valid_date,@approve_flag,@other1,0,@discount,@create_branch,@local_date)");
                // The header's values are assigned by position. This array, the column list and
                // the index assignments must change together.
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
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                            new SqlParameter("@local_date",SqlDbType.DateTime)};
                parameters[0].Value = item.master.sheet_no;
                parameters[1].Value = item.master.branch_no;
                parameters[2].Value = item.master.d_branch_no;
                parameters[3].Value = item.master.voucher_no;
                parameters[4].Value = item.master.order_status;
                parameters[5].Value = item.master.total_amount;
                parameters[6].Value = item.master.oper_id;
                parameters[7].Value = item.master.deal_man;
                parameters[8].Value = item.master.oper_date;
                // approve_date is the current time from DateTimeEx.GetNowLongDate, taken when this
                // command is built. It is not the uploaded oper_date.
                parameters[9].Value = DateTimeEx.GetNowLongDate;
                parameters[10].Value = item.master.valid_date;
                // approve_flag is always stored as "0". Approval, if requested, happens after the
                // write.
                parameters[11].Value = "0";
                parameters[12].Value = item.master.other1;
                parameters[13].Value = item.master.discount;
                parameters[14].Value = item.master.create_branch;
                // local_date is filled with the header's oper_date.
                parameters[15].Value = item.master.oper_date;
                sqlList.Add(new CommandInfo(sb.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + sb.ToString());

                //详表
                foreach (ic_t_dist_inout_detail tempChild in item.detail)
                {
                    // A new BizGoods lookup runs per row. A null record or null item_subno rejects
                    // the batch.
                    tempItemInfoResult = new BizGoods().GetInfo(tempChild.item_no);
                    if (tempItemInfoResult == null || null == tempItemInfoResult.item_subno)
                    {
                        result.errMsg = "配送出库单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + tempChild.item_no + " 不存在!";
                        return result;
                    }
                    // The converted row amount adds to the sum that must equal the header total.
                    tempTotalAmount += tempChild.sub_amount.ToDecimalEx();
                    sb = new StringBuilder();
                    sb.Append("insert into ic_t_dist_inout_detail(");
                    sb.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,in_price,out_price,sub_amount,valid_date,");
                    sb.Append("other1,real_qty,order_freeqty,voucher_no,voucher_sheet_sort,approve_date,tax_amt,discount,sub_namt,real_nprice)");
                    sb.Append("values(");
                    // real_qty and tax_amt are written as zero literals. Every other detail value
                    // comes from the row, the goods record or the header.
                    sb.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@inout_qty,@in_price,@out_price,@sub_amount,@valid_date,");
                    sb.Append("@other1,0,@order_freeqty,@voucher_no,@voucher_sheet_sort,@approve_date,0,@discount,@sub_namt,@real_nprice)");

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
                            new SqlParameter("@voucher_sheet_sort",SqlDbType.Int,11),
                            new SqlParameter("@approve_date",SqlDbType.DateTime),
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@sub_namt",SqlDbType.Decimal,14),
                            new SqlParameter("@real_nprice",SqlDbType.Decimal,14)};
                    parameters[0].Value = tempChild.sheet_no;
                    parameters[1].Value = tempChild.sheet_sort;
                    // item_no and barcode come from the goods record rather than from the uploaded
                    // row.
                    parameters[2].Value = tempItemInfoResult.item_no;
                    parameters[3].Value = tempItemInfoResult.barcode;
                    parameters[4].Value = tempChild.unit_no;
                    parameters[5].Value = tempChild.unit_factor;
                    parameters[6].Value = tempChild.inout_qty;
                    parameters[7].Value = tempChild.in_price;
                    parameters[8].Value = tempChild.out_price;
                    parameters[9].Value = tempChild.sub_amount;
                    parameters[10].Value = tempChild.valid_date;
                    parameters[11].Value = tempChild.other1;
                    parameters[12].Value = tempChild.order_freeqty;
                    parameters[13].Value = tempChild.voucher_no;
                    parameters[14].Value = tempChild.voucher_sheet_sort;
                    // Each row's approve_date is the header's oper_date, not the header's
                    // approve_date.
                    parameters[15].Value = item.master.oper_date;
                    parameters[16].Value = tempChild.discount;
                    parameters[17].Value = tempChild.sub_namt;
                    parameters[18].Value = tempChild.real_nprice;
                    sqlList.Add(new CommandInfo(sb.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + sb.ToString());

                }
                // The check requires an exact decimal match between the summed row amounts and the
                // header's total_amount. Otherwise the batch is abandoned.
                if (tempTotalAmount != item.master.total_amount)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + tempTotalAmount + "," + item.master.total_amount;
                    return result;
                }
            }
            // One call runs every collected command. A converted return value above zero is
            // treated as success.
            if ((DbHelperSQL.ExecuteSqlTranByUp(sqlList)).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (moHXUpdata item in models)
                {
                    // Only is_approve "1" triggers approval. CheckAllOrderL gets the code MO, the
                    // header table, null for the detail table, an empty filter, and the header's
                    // create_branch and oper_id.
                    if (item.is_approve == "1")
                    {
                        //审核
                        tempCheckResult = qtup.CheckAllOrderL("MO", item.master.sheet_no, "ic_t_dist_inout_master", null, "", item.master.create_branch, item.master.oper_id, "配送出库单", null);
                        // Each failure replaces approveErr, so only the last message survives.
                        // bResult stays true.
                        if (!tempCheckResult.boolReturn)
                        {
                            result.approveErr = tempCheckResult.errmessage;
                        }
                    }
                }
            }
            else
            {
                // Reached when the batch call returns zero or less. No approval runs.
                result.errMsg = "上传失败！";
            }
            return result;
        }

        /// <summary>
        /// 配送入库
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result MiAdd(List<miHXUpdata> models)
        {
            // Distribution-in documents follow the same path with trans_no MI. This is the only
            // method here that first rejects a null or empty list. The softid must be -4, and the
            // header total must equal the sum of the row amounts.
            Result result = new Result();
            StringBuilder sb = null;
            SqlParameter[] parameters = null;
            result.bResult = false;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            // A null or empty list returns at once with bResult false and a message. No sheet
            // checks or database calls run.
            if (models == null || models.Count <= 0)
            {
                result.errMsg = "配送入库上传数据为0";
                return result;
            }
            decimal tempTotalAmount;
            bi_t_item_infoResult tempItemInfoResult;
            SaveReturnResult tempCheckResult;
            foreach (miHXUpdata item in models)
            {
                // Each document needs a header with softid -4. Otherwise the whole batch is
                // rejected.
                if (item.master == null || item.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Checked against ic_t_dist_inout_master. A null oper_date is passed as an empty
                // string.
                result = qtup.ChkIsSheetNo(null, item.master.sheet_no, "ic_t_dist_inout_master", (item.master.oper_date != null ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                if (!result.bResult)
                {
                    return result;
                }
                // Cleared after the check, so success can only come from the database write.
                result.bResult = false;
                tempTotalAmount = new decimal(0);
                //头表
                sb = new StringBuilder();
                // approve_man '0', order_status '0', local_change 0 and tax_amt 0 are fixed in the
                // SQL text. order_status is not taken from the upload.
                sb.Append("insert into ic_t_dist_inout_master(");
                sb.Append("sheet_no,branch_no,d_branch_no,trans_no,voucher_no,total_amount,oper_id,deal_man,oper_date,approve_man,");
                sb.Append("approve_date,valid_date,approve_flag,order_status,other1,local_change,discount,create_branch,local_date)");
                sb.Append("values(");
                sb.Append("@sheet_no,@branch_no,@d_branch_no,'MI',@voucher_no,@total_amount,@oper_id,@deal_man,@oper_date,'0',");
                sb.Append("@approve_date,@valid_date,@approve_flag,'0',@other1,0,@discount,@create_branch,@local_date)");

                // Positions in this array match the index assignments below. Both must stay in
                // step with the column list.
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
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                            new SqlParameter("@local_date",SqlDbType.DateTime)};
                parameters[0].Value = item.master.sheet_no;
                parameters[1].Value = item.master.branch_no;
                parameters[2].Value = item.master.d_branch_no;
                parameters[3].Value = item.master.voucher_no;
                parameters[4].Value = item.master.total_amount;
                parameters[5].Value = item.master.oper_id;
                parameters[6].Value = item.master.deal_man;
                parameters[7].Value = item.master.oper_date;
                // approve_date and local_date are both filled from the header's oper_date.
                parameters[8].Value = item.master.oper_date;
                parameters[9].Value = item.master.valid_date;
                // approve_flag is forced to "0". Approval is the separate step after the write.
                parameters[10].Value = "0";
                parameters[11].Value = item.master.other1;
                parameters[12].Value = item.master.discount;
                parameters[13].Value = item.master.create_branch;
                parameters[14].Value = item.master.oper_date;
                sqlList.Add(new CommandInfo(sb.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + sb.ToString());
                foreach (ic_t_dist_inout_detail tempChild in item.detail)
                {
                    // A null goods record or null item_subno for any row aborts the batch before
                    // anything runs.
                    tempItemInfoResult = new BizGoods().GetInfo(tempChild.item_no);
                    if (tempItemInfoResult == null || null == tempItemInfoResult.item_subno)
                    {
                        result.errMsg = "配送入库单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + tempChild.item_no + " 不存在!";
                        return result;
                    }
                    // The converted row amount is added to the running total checked after the
                    // loop.
                    tempTotalAmount += tempChild.sub_amount.ToDecimalEx();
                    sb = new StringBuilder();
                    sb.Append("insert into ic_t_dist_inout_detail(");
                    sb.Append("sheet_no,sheet_sort,item_no,barcode,unit_no,unit_factor,inout_qty,real_qty,in_price,out_price,sub_amount,");
                    sb.Append("valid_date,other1,voucher_no,voucher_sheet_sort,approve_date,discount,tax_amt,num3,sub_namt,real_nprice)");
                    sb.Append("values(");
                    sb.Append("@sheet_no,@sheet_sort,@item_no,@barcode,@unit_no,@unit_factor,@inout_qty,@real_qty,@in_price,@out_price,@sub_amount,");
                    // The SQL names the parameter @voucher_sort. It is bound to the
                    // voucher_sheet_sort column and receives the row's voucher_sheet_sort value.
                    sb.Append("@valid_date,@other1,@voucher_no,@voucher_sort,@approve_date,@discount,0,@num3,@sub_namt,@real_nprice)");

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
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,20),
                            new SqlParameter("@voucher_sort",SqlDbType.Int,11),
                            new SqlParameter("@approve_date",SqlDbType.DateTime),
                            new SqlParameter("@discount",SqlDbType.Decimal,8),
                            new SqlParameter("@num3",SqlDbType.Decimal,14),
                            new SqlParameter("@sub_namt",SqlDbType.Decimal,14),
                            new SqlParameter("@real_nprice",SqlDbType.Decimal,14)};
                    parameters[0].Value = tempChild.sheet_no;
                    parameters[1].Value = tempChild.sheet_sort;
                    // The stored item_no and barcode come from the goods record. The other row
                    // values come from the uploaded row, and approve_date comes from the header's
                    // oper_date.
                    parameters[2].Value = tempItemInfoResult.item_no;
                    parameters[3].Value = tempItemInfoResult.barcode;
                    parameters[4].Value = tempChild.unit_no;
                    parameters[5].Value = tempChild.unit_factor;
                    parameters[6].Value = tempChild.inout_qty;
                    parameters[7].Value = tempChild.real_qty;
                    parameters[8].Value = tempChild.in_price;
                    parameters[9].Value = tempChild.out_price;
                    parameters[10].Value = tempChild.sub_amount;
                    parameters[11].Value = tempChild.valid_date;
                    parameters[12].Value = tempChild.other1;
                    parameters[13].Value = tempChild.voucher_no;
                    parameters[14].Value = tempChild.voucher_sheet_sort;
                    parameters[15].Value = item.master.oper_date;
                    parameters[16].Value = tempChild.discount;
                    // num3 is taken from the uploaded row in this method. The other methods that
                    // write ic_t_dist_inout_detail do not set it.
                    parameters[17].Value = tempChild.num3;
                    parameters[18].Value = tempChild.sub_namt;
                    parameters[19].Value = tempChild.real_nprice;
                    sqlList.Add(new CommandInfo(sb.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidLianSuoUpload), "[ic_t_dist_inout_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + sb.ToString());

                }
                // The summed row amounts must equal the header total exactly under decimal
                // equality. A mismatch returns both numbers in errMsg.
                if (tempTotalAmount != item.master.total_amount)
                {
                    result.errMsg = "上传单号[" + item.master.sheet_no + "] 金额不相等 " + tempTotalAmount + "," + item.master.total_amount;
                    return result;
                }
            }
            // All commands from every document go out in one call. Only a converted return value
            // above zero counts as success.
            if ((DbHelperSQL.ExecuteSqlTranByUp(sqlList)).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (miHXUpdata item in models)
                {
                    // Only is_approve "1" triggers approval. CheckAllOrderL gets the code MI, the
                    // header table, an empty string for the detail table and filter, and the
                    // header's create_branch and oper_id.
                    if (item.is_approve == "1")
                    {
                        //审核
                        tempCheckResult = qtup.CheckAllOrderL("MI", item.master.sheet_no, "ic_t_dist_inout_master", "", "", item.master.create_branch, item.master.oper_id, "配送入库单", null);
                        // Approval failures overwrite approveErr one after another. The upload's
                        // own success flag is left unchanged.
                        if (!tempCheckResult.boolReturn)
                        {
                            result.approveErr = tempCheckResult.errmessage;
                        }
                    }
                }
            }
            else
            {
                // Reached when the batch call returns zero or less. bResult stays false and
                // nothing is approved.
                result.errMsg = "上传失败！";
            }
            return result;
        }
    }
}
