/*
 * Turns batches of uploaded purchase documents (orders, receiving acceptances and returns) into
 * SQL Server rows, and can approve them afterwards. Each upload method checks every document's
 * master: softid must equal -3 and the sheet number must pass ChkIsSheetNo. It then looks up each
 * detail item through BizGoods, sums the detail amounts against the master total, and queues
 * parameterized inserts in one shared list. That list goes to DbHelperSQL.ExecuteSqlTranByUp only
 * after every document has passed. When that call returns more than zero, each document whose
 * is_approve is "1" goes to the matching Approve method, which re-checks the sheet and runs
 * string-built updates through DbHelperSQL.ExecuteSqlTran. Any failed check returns at once, so
 * the queued commands are never sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using System.Data;
using System.Data.SqlClient;

using MILELOR.DBUtility;
using MILELOR.Mobile.Model;

using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// Implements the three upload operations of IAndroidCaiGouUpload as overrides. In this class
    /// the public approval methods are called only from those upload methods, after a successful
    /// batch.
    /// </summary>
    public class BizAndroidCaiGouUpload: IAndroidCaiGouUpload
    {
        /// <summary>
        /// The three upload methods share this instance for the sheet-number check. The approval
        /// methods create a new BizQianTaiShangChuan for CheckAllOrder instead.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// Prepares a value for a quoted SQL literal by doubling each single quote, so "O'Neil"
        /// becomes "O''Neil" and the quote stays part of the value. Null becomes an empty string.
        /// Every string the approval methods format into SQL passes through here, while the upload
        /// methods bind their values as SqlParameter instead.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// 采购订货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result PoAdd(List<MILELOR.Mobile.Model.poHXUpdata> models)
        {
            // Each ChkIsSheetNo call replaces result, which is then reused for the rest of the
            // batch. Its errMsg, bResult and approveErr therefore reflect whichever step ran last.
            MILELOR.Mobile.Model.Result result = new Model.Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            // Collects commands for every document in the batch. Nothing reaches the database
            // until the loop over all documents has finished without returning.
            List<CommandInfo> sqllist = new List<CommandInfo>();
            // Running sum of the current document's detail sub_amount values. It is set back to
            // zero for each document before that document's details are added.
            decimal total_amount = 0;
            result.bResult = false;
            foreach (poHXUpdata model in models)
            {
                // A document with no master, or with softid other than -3, stops the whole batch
                // even if earlier documents passed. Their queued commands are dropped with the
                // list when the method returns.
                if (model.master == null || model.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // ChkIsSheetNo checks this sheet number and the oper_date, formatted as yyyy-MM-dd
                // HH:mm:ss, against co_t_order_main. Convert.ToDateTime throws if oper_date cannot
                // be converted, and nothing in PoAdd catches that.
                string sheetNoMaster_01 = model.master.sheet_no;
                // The outcome of ChkIsSheetNo replaces result. If it fails, its own message goes
                // back to the caller. If it passes, bResult is reset to false further down only by
                // the reset below, so it is set true again only after the commit.
                result = qtup.ChkIsSheetNo(null, sheetNoMaster_01, "co_t_order_main", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (result.bResult == false)
                {
                    return result;
                }
                total_amount = 0;
                result.bResult = false;

                #region "采购订货"
                strSql = new StringBuilder();
                // Several columns are fixed as literals rather than parameters: p_sheet_no is
                // empty, paid_amount 0, trans_no 'P', order_status '0', sale_way 'A', invoice_flag
                // '0', num1 to num3 0, discount 1 and approveed_id '0'.
                strSql.Append("INSERT INTO co_t_order_main(p_sheet_no,sheet_no,sup_no,order_man,oper_id,");
                strSql.Append("valid_date,oper_date,total_amount,paid_amount,trans_no,order_status,coin_code,");
                strSql.Append("branch_no,sale_way,invoice_flag,num1,num2,num3,discount,approveed_id,approve_flag,memo,ystype_no ");
                strSql.Append(")VALUES('',@sheet_no,@sup_no,@order_man,@oper_id,");
                strSql.Append("@valid_date,@oper_date,@total_amount,0,'P','0',@coin_code,");
                strSql.Append("@branch_no,'A','0',0,0,0,1,'0',@approve_flag,@memo,@ystype_no )");
                parameters = new SqlParameter[]{					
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
					new SqlParameter("@ystype_no",SqlDbType.VarChar,4)};

                // Values are assigned by array position, so the indexes must follow the order of
                // the SqlParameter declarations above. Adding a column means adding both the
                // declaration and its indexed assignment.
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.sup_no;
                parameters[2].Value = model.master.order_man;
                parameters[3].Value = model.master.oper_id;
                parameters[4].Value = model.master.valid_date;
                parameters[5].Value = model.master.oper_date;
                parameters[6].Value = model.master.total_amount;
                parameters[7].Value = model.master.coin_code;
                parameters[8].Value = model.master.branch_no;
                // approve_flag is always inserted as "0", whatever the upload contains; only
                // ApprovePo sets it to "1".
                parameters[9].Value = "0";
                parameters[10].Value = model.master.memo;
                parameters[11].Value = model.master.ystype_no;
                // A new StringBuilder and parameter array are built for each command, so every
                // CommandInfo in the list holds its own SQL text and parameters.
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[co_t_order_main表]新增 参数：sheet_no " + parameters[0].Value + ",sup_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region "采购订货明细"
                MILELOR.Mobile.Model.bi_t_item_infoResult modelItemInfo;
                // model.detail must not be null, because foreach over a null list throws. An empty
                // detail list queues only the master insert and leaves total_amount at 0, which
                // then has to match the master total.
                foreach (MILELOR.Mobile.Model.co_t_order_child temp in model.detail)
                {
                    // Each detail's item_no is looked up. A missing item, or one whose item_subno
                    // is null, rejects the whole batch with the sheet number and item number in
                    // errMsg.
                    modelItemInfo = new BizGoods().GetInfo(temp.item_no);
                    if (modelItemInfo == null || modelItemInfo.item_subno == null)
                    {
                        result.errMsg = "采购订货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + temp.item_no + " 不存在!";
                        return result;
                    }
                    // ToDecimalEx converts sub_amount only for the sum; the insert below binds
                    // sub_amount as uploaded.
                    total_amount += temp.sub_amount.ToDecimalEx();
                    //存在 继续
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO co_t_order_child(sheet_no,item_no,unit_no,unit_factor,source_price,in_price,");
                    strSql.Append("order_qnty,sub_amount,real_qty,tax_rate,other1,num1,num2,num3,barcode,sheet_sort,discount");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    strSql.Append("@order_qnty,@sub_amount,0,0,@other1,0,0,0,@barcode,@sheet_sort,@discount)");
                    parameters = new SqlParameter[]{						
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
                                        new SqlParameter("@discount",SqlDbType.Decimal,14)};
                    // The detail's own sheet_no is inserted, not the master's. Uploaded details
                    // must carry their master's sheet number to be linked to it.
                    parameters[0].Value = temp.sheet_no;
                    // item_no and barcode come from the record GetInfo returned, not from the
                    // uploaded detail.
                    parameters[1].Value = modelItemInfo.item_no;
                    parameters[2].Value = temp.unit_no;
                    parameters[3].Value = temp.unit_factor;
                    parameters[4].Value = temp.source_price;
                    parameters[5].Value = temp.in_price;
                    parameters[6].Value = temp.order_qnty;
                    parameters[7].Value = temp.sub_amount;
                    parameters[8].Value = temp.other1;
                    parameters[9].Value = modelItemInfo.barcode;
                    parameters[10].Value = temp.sheet_sort;
                    parameters[11].Value = temp.discount;

                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

                #region "金额验证"
                // The decimal comparison is exact, with no tolerance. Details of 10.50 and 4.50
                // sum to 15.00 and pass against a master total of 15.00, but a master total of
                // 15.01 rejects the whole batch.
                if (total_amount != model.master.total_amount)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + total_amount + "," + model.master.total_amount;
                    return result;
                }
                #endregion
            }

            // One call sends every queued command of every document. Success is judged only by its
            // return value, converted by ToIntEx, being greater than zero.
            if (DbHelperSQL.ExecuteSqlTranByUp(sqllist).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                // Approval runs document by document only after the batch call succeeded. A failed
                // approval therefore leaves the uploaded rows in place.
                foreach (MILELOR.Mobile.Model.poHXUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // For orders the master's create_branch is passed as the branch, and
                        // ApprovePo writes it into cm_branch.
                        MILELOR.Mobile.Model.SaveReturnResult resutlt = ApprovePo(item.master.create_branch, item.master.sheet_no, item.master.oper_id);
                        if (resutlt.boolReturn == false)
                        {
                            // Each failing approval overwrites approveErr, so with several
                            // failures only the last message remains. bResult stays true and
                            // errMsg keeps the success text.
                            result.approveErr = resutlt.errmessage;
                        }
                    }
                }
            }
            else
            {
                // When the batch call does not return above zero, no approval is attempted and
                // bResult remains false.
                result.errMsg = "上传失败！";
            }
            return result;
        }

        //审核采购订货
        public MILELOR.Mobile.Model.SaveReturnResult ApprovePo(string branchNo, string sheetNo, string operId)
        {
            // Starts as a failure so that every early return carries boolReturn false together
            // with its own message.
            MILELOR.Mobile.Model.SaveReturnResult result = new MILELOR.Mobile.Model.SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {

                // Three counts run in order. The sheet must exist in co_t_order_main, must not yet
                // have approve_flag '1' (a null flag counts as not approved), and must have at
                // least one co_t_order_child row with order_qnty above zero. The first count that
                // fails decides the message.
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // Detail rows with a null or zero order_qnty are not counted, so an order whose
                // lines all have zero quantity is reported as having no details.
                if (DbHelperSQL.GetCount("co_t_order_child", string.Format(" sheet_no ='{0}' And IsNull(order_qnty,0) > 0 ", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                //审核
                string strApprove = string.Format("update co_t_order_main set approve_flag = '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no = '{1}' and IsNull(approve_flag,'') != '1'", SqlText(branchNo), SqlText(sheetNo));

                // Only the approval fields are changed, with approve_date and oper_date stamped by
                // the database's getdate(). Unlike the receiving and return approvals, no amounts
                // are recomputed.
                List<String> sqlList = new List<string> { strApprove };

                // The update repeats the not-yet-approved condition from the counts, so a sheet
                // already flagged '1' is left unchanged even if it was approved between the check
                // and the update.
                bool boolReturn = DbHelperSQL.ExecuteSqlTran(sqlList) > 0;

                if (boolReturn)
                {
                    // CheckAllOrder runs only after a reported success, with the sheet number, the
                    // operator and the order's document-type label. If it throws, the catch below
                    // runs while boolReturn is still false, so the caller sees a failure.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "采购订货单");
                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    result.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizAndroidCaiGouUpload), e);
                // The exception's message is returned to the caller as the error message.
                result.errmessage = e.Message;
            }
            return result;
        }


        /// <summary>
        /// 采购入库验收
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result PiAdd(List<MILELOR.Mobile.Model.piHXUpdata> models)
        {
            // Same batch pattern as PoAdd, but writes to ic_t_inout_store_master and
            // ic_t_inout_store_detail and approves through ApprovePi.
            MILELOR.Mobile.Model.Result result = new Model.Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            decimal total_amount = 0;
            foreach (piHXUpdata model in models)
            {
                if (model.master == null || model.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                string sheetNoMaster_01 = model.master.sheet_no;
                // Receiving sheets are checked against ic_t_inout_store_master, the same table
                // RoAdd checks, since both document types are inserted there.
                result = qtup.ChkIsSheetNo(null, sheetNoMaster_01, "ic_t_inout_store_master", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (result.bResult == false)
                {
                    return result;
                }
                total_amount = 0;
                result.bResult = false;
                #region "采购入库验收"
                strSql = new StringBuilder();
                // Literal values mark the row: trans_no 'A', db_no '+', an empty pay_way,
                // approve_flag '0', display_flag '1', tax_amount 0, discount 1, approve_man '0',
                // num1 to num3 0, an empty send_addr, sale_no 'A' and invoice_flag '0'.
                strSql.Append("INSERT INTO ic_t_inout_store_master(");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,");
                strSql.Append("other1,display_flag,coin_no,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,sale_no,invoice_flag ");
                strSql.Append(")VALUES(");
                strSql.Append("@sheet_no,@voucher_no,'A','+',@branch_no,@supcust_no,'',@inout_amount,@total_amount,'0',@oper_id,@deal_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',@coin_no,0,1,'0',0,0,0,'',@jh,'A','0')");
                parameters = new SqlParameter[]{					
					new SqlParameter("@sheet_no",SqlDbType.VarChar,14),	
					new SqlParameter("@voucher_no",SqlDbType.VarChar,14),	
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@supcust_no",SqlDbType.VarChar,8),
					new SqlParameter("@inout_amount",SqlDbType.Decimal,14),
					new SqlParameter("@total_amount",SqlDbType.Decimal,14),
					new SqlParameter("@oper_id",SqlDbType.VarChar,4),
					new SqlParameter("@deal_man",SqlDbType.VarChar,4),
					new SqlParameter("@oper_date",SqlDbType.DateTime),
					new SqlParameter("@pay_date",SqlDbType.DateTime),
					new SqlParameter("@other1",SqlDbType.VarChar,60),
					new SqlParameter("@coin_no",SqlDbType.VarChar,3),
                    new SqlParameter("@jh",SqlDbType.VarChar,40)};

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.voucher_no;
                parameters[2].Value = model.master.branch_no;
                parameters[3].Value = model.master.supcust_no;
                // inout_amount and total_amount both come from the upload. Only total_amount is
                // compared with the detail sum, and ApprovePi later overwrites both from the
                // details.
                parameters[4].Value = model.master.inout_amount;
                parameters[5].Value = model.master.total_amount;
                parameters[6].Value = model.master.oper_id;
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.pay_date;
                parameters[10].Value = model.master.other1;
                parameters[11].Value = model.master.coin_no;
                parameters[12].Value = model.master.jh;

                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value
                    + ",voucher_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                #endregion



                #region "采购入库验收明细"
                MILELOR.Mobile.Model.bi_t_item_infoResult modelItemInfo;
                // Each acceptance detail goes through the same item lookup and summing as an order
                // line. The batch stops at the first unknown item.
                foreach (MILELOR.Mobile.Model.ic_t_inout_store_detail temp in model.detail)
                {
                    modelItemInfo = new BizGoods().GetInfo(temp.item_no);
                    if (modelItemInfo == null || modelItemInfo.item_subno == null)
                    {
                        result.errMsg = "入库验收单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + temp.item_no + " 不存在!";
                        return result;
                    }
                    total_amount += temp.sub_amount.ToDecimalEx();
                    //存在 继续
                    strSql = new StringBuilder();

                    #region "insert info"

                    // tax and is_tax are fixed at 0 and '0', and num1 to num3 at 0. Every other
                    // column, including the voucher links and dates, comes from the detail or the
                    // item record.
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,tax,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,order_qty,vip_price,valid_date,begin_date");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@orgi_price,@valid_price,");
                    strSql.Append("@cost_price,@in_qty,@sub_amount,0,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,@discount,");
                    strSql.Append("@voucher_no,@voucher_sheet_sort,@order_freeqty,@order_qty,@vip_price,@valid_date,@begin_date)");
                    parameters = new SqlParameter[]{						
                                        new SqlParameter("@sheet_no",SqlDbType.VarChar,14),							
                                        new SqlParameter("@item_no",SqlDbType.VarChar,13),		                        
                                        new SqlParameter("@unit_no",SqlDbType.VarChar,10),					
                                        new SqlParameter("@unit_factor",SqlDbType.Decimal,14),
                                        new SqlParameter("@source_price",SqlDbType.Decimal,14),
                                        new SqlParameter("@orgi_price",SqlDbType.Decimal,14),
                                        new SqlParameter("@valid_price",SqlDbType.Decimal,14),
                                        new SqlParameter("@cost_price",SqlDbType.Decimal,14),					
                                        new SqlParameter("@in_qty",SqlDbType.Decimal,14),
                                        new SqlParameter("@sub_amount",SqlDbType.Decimal,14),
                                        new SqlParameter("@other1",SqlDbType.VarChar,60),	
                                        new SqlParameter("@barcode",SqlDbType.VarChar,25),
                                        new SqlParameter("@sheet_sort",SqlDbType.Int),	
                                        new SqlParameter("@ret_qnty",SqlDbType.Decimal,14),	
                                        new SqlParameter("@discount",SqlDbType.Decimal,14),	
                                        new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                                        new SqlParameter("@voucher_sheet_sort",SqlDbType.Int),
                                        new SqlParameter("@order_freeqty",SqlDbType.Decimal,14),
                                        new SqlParameter("@order_qty",SqlDbType.Decimal,14),
                                        new SqlParameter("@vip_price",SqlDbType.Decimal,18),	
                                        new SqlParameter("@valid_date",SqlDbType.DateTime),	
                                        new SqlParameter("@begin_date",SqlDbType.DateTime)};
                    parameters[0].Value = temp.sheet_no;
                    parameters[1].Value = modelItemInfo.item_no;
                    parameters[2].Value = temp.unit_no;
                    parameters[3].Value = temp.unit_factor;
                    parameters[4].Value = temp.source_price;
                    parameters[5].Value = temp.orgi_price;
                    parameters[6].Value = temp.valid_price;
                    parameters[7].Value = temp.cost_price;
                    parameters[8].Value = temp.in_qty;
                    parameters[9].Value = temp.sub_amount;
                    parameters[10].Value = temp.other1;
                    parameters[11].Value = modelItemInfo.barcode;
                    parameters[12].Value = temp.sheet_sort;
                    parameters[13].Value = temp.ret_qnty;
                    parameters[14].Value = temp.discount;
                    parameters[15].Value = temp.voucher_no;
                    parameters[16].Value = temp.voucher_sheet_sort;
                    parameters[17].Value = temp.order_freeqty;
                    parameters[18].Value = temp.order_qty;
                    // vip_price is taken from the looked-up item, not from the uploaded detail.
                    parameters[19].Value = modelItemInfo.vip_price;
                    parameters[20].Value = temp.valid_date;
                    parameters[21].Value = temp.begin_date;
                    #endregion

                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
                #region "金额验证"
                // Same exact decimal check as for orders. The sum uses sub_amount as uploaded,
                // before ApprovePi corrects lines that differ from valid_price times in_qty.
                if (total_amount != model.master.total_amount)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + total_amount + "," + model.master.total_amount;
                    return result;
                }
                #endregion
            }

            // As in PoAdd, the master and detail inserts of all documents go out in one call.
            if (DbHelperSQL.ExecuteSqlTranByUp(sqllist).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                // As in PoAdd, approveErr keeps only the last failure message, and bResult stays
                // true.
                foreach (MILELOR.Mobile.Model.piHXUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // Receiving sheets pass the master's branch_jg, not create_branch, as the
                        // branch written into cm_branch on approval.
                        MILELOR.Mobile.Model.SaveReturnResult resutlt = ApprovePi(item.master.branch_jg, item.master.sheet_no, item.master.oper_id);
                        if (resutlt.boolReturn == false)
                        {
                            result.approveErr = resutlt.errmessage;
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

        //审核采购入库验收单
        public MILELOR.Mobile.Model.SaveReturnResult ApprovePi(string branchNo, string sheetNo, string operId)
        {
            // Checks the sheet much as ApprovePo does for orders, but in ic_t_inout_store_master.
            // It also requires a detail with in_qty above zero and recomputes amounts before
            // setting the approval flag.
            MILELOR.Mobile.Model.SaveReturnResult result = new MILELOR.Mobile.Model.SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购入库验收 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {

                // The existence, not-yet-approved and positive-quantity checks run in this order,
                // and each returns its own message.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // Only detail rows with in_qty above zero count; a null in_qty counts as zero.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                StringBuilder strAmount = new StringBuilder();

                // A detail's sub_amount is corrected only when it is more than 0.05 away from
                // valid_price times in_qty. With valid_price 2.50 and in_qty 4 the expected value
                // is 10.00, so a stored 10.03 is kept and a stored 10.20 becomes 10.00.
                strAmount.AppendFormat("update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount-b.valid_price*b.in_qty)> 0.05 AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlText(sheetNo));
                string UpdateDetailTotalSql = strAmount.ToString();

                StringBuilder str = new StringBuilder();
                // Sets both inout_amount and total_amount of the master to the sum of all its
                // detail sub_amount values, with no filter on quantity. For example, lines of
                // 10.00 and 5.03 give 15.03 for both columns.
                str.AppendFormat("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no=a.sheet_no ),a.total_amount=( SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'')<> '1' AND a.sheet_no ='{0}' ", SqlText(sheetNo));
                string UpdateTotalSql = str.ToString();

                //审核
                string strApprove = string.Format("update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),oper_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlText(branchNo), SqlText(sheetNo));

                // The order matters. Details are corrected before the master sums are taken, so
                // the sums use the corrected values. Both amount updates also require approve_flag
                // not yet '1', so they must run before the approve update sets it; in reverse
                // order they would match no row.
                List<String> sqlList = new List<string> { UpdateDetailTotalSql, UpdateTotalSql, strApprove };

                // All three statements go in one ExecuteSqlTran call, and success is read as a
                // return value greater than zero.
                bool boolReturn = DbHelperSQL.ExecuteSqlTran(sqlList) > 0;

                if (boolReturn)
                {
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "采购入库验收单");
                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    result.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizAndroidCaiGouUpload), e);
                // As in ApprovePo, e.Message is returned as errmessage. boolReturn stays false
                // even when CheckAllOrder is the call that threw.
                result.errmessage = e.Message;
            }
            return result;
        }

        /// <summary>
        /// 采购退货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override MILELOR.Mobile.Model.Result RoAdd(List<MILELOR.Mobile.Model.roHXUpdata> models)
        {
            // Mirrors PiAdd for purchase returns. Rows go to the same ic_t_inout_store master and
            // detail tables, and approval goes through ApproveRo.
            MILELOR.Mobile.Model.Result result = new Model.Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            decimal total_amount = 0;
            foreach (roHXUpdata model in models)
            {
                if (model.master == null || model.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                string sheetNoMaster_01 = model.master.sheet_no;
                result = qtup.ChkIsSheetNo(null, sheetNoMaster_01, "ic_t_inout_store_master", Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (result.bResult == false)
                {
                    return result;
                }
                total_amount = 0;
                result.bResult = false;
                #region "采购退货"
                strSql = new StringBuilder();
                // Return rows differ from acceptances in their literals: trans_no 'F', pay_way
                // 'A', and approveed_id '0' in the last column where acceptances write
                // invoice_flag. db_no is '+' here as well.
                strSql.Append("INSERT INTO ic_t_inout_store_master(");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other2,display_flag,coin_no,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,sale_no,approveed_id ");
                strSql.Append(")VALUES(");
                strSql.Append("@sheet_no,@voucher_no,'F','+',@branch_no,@supcust_no,'A',@inout_amount,@total_amount,'0',@oper_id,@deal_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',@coin_no,0,1,'0',0,0,0,'',@jh,'A','0')");
                parameters = new SqlParameter[]{					
					new SqlParameter("@sheet_no",SqlDbType.VarChar,14),	
					new SqlParameter("@voucher_no",SqlDbType.VarChar,14),	
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@supcust_no",SqlDbType.VarChar,8),
					new SqlParameter("@inout_amount",SqlDbType.Decimal,14),
					new SqlParameter("@total_amount",SqlDbType.Decimal,14),
					new SqlParameter("@oper_id",SqlDbType.VarChar,4),
					new SqlParameter("@deal_man",SqlDbType.VarChar,4),
					new SqlParameter("@oper_date",SqlDbType.DateTime),
					new SqlParameter("@pay_date",SqlDbType.DateTime),
					new SqlParameter("@other1",SqlDbType.VarChar,60),
					new SqlParameter("@coin_no",SqlDbType.VarChar,3),
                    new SqlParameter("@jh",SqlDbType.VarChar,40)};

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.voucher_no;
                parameters[2].Value = model.master.branch_no;
                parameters[3].Value = model.master.supcust_no;
                parameters[4].Value = model.master.inout_amount;
                parameters[5].Value = model.master.total_amount;
                parameters[6].Value = model.master.oper_id;
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.pay_date;
                // master.other1 is bound to @other1, which this insert writes into the other2
                // column.
                parameters[10].Value = model.master.other1;
                parameters[11].Value = model.master.coin_no;
                parameters[12].Value = model.master.jh;

                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value
                    + ",voucher_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region "采购退货明细"
                MILELOR.Mobile.Model.bi_t_item_infoResult modelItemInfo;
                foreach (MILELOR.Mobile.Model.ic_t_inout_store_detail temp in model.detail)
                {
                    modelItemInfo = new BizGoods().GetInfo(temp.item_no);
                    if (modelItemInfo == null || modelItemInfo.item_subno == null)
                    {
                        result.errMsg = "采购退货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + temp.item_no + " 不存在!";
                        return result;
                    }
                    total_amount += temp.sub_amount.ToDecimalEx();
                    //存在 继续
                    strSql = new StringBuilder();

                    #region "insert info"

                    // Unlike the acceptance detail insert, this one omits order_qty, vip_price and
                    // begin_date, and writes order_freeqty as a literal 0 instead of the uploaded
                    // value.
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,tax,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,valid_date");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@orgi_price,@valid_price,");
                    strSql.Append("@cost_price,@in_qty,@sub_amount,0,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    strSql.Append("@discount,@voucher_no,@voucher_sheet_sort,0 ,@valid_date)");
                    parameters = new SqlParameter[]{						
                                        new SqlParameter("@sheet_no",SqlDbType.VarChar,14),							
                                        new SqlParameter("@item_no",SqlDbType.VarChar,13),		                        
                                        new SqlParameter("@unit_no",SqlDbType.VarChar,10),					
                                        new SqlParameter("@unit_factor",SqlDbType.Decimal,14),
                                        new SqlParameter("@source_price",SqlDbType.Decimal,14),
                                        new SqlParameter("@orgi_price",SqlDbType.Decimal,14),
                                        new SqlParameter("@valid_price",SqlDbType.Decimal,14),
                                        new SqlParameter("@cost_price",SqlDbType.Decimal,14),					
                                        new SqlParameter("@in_qty",SqlDbType.Decimal,14),
                                        new SqlParameter("@sub_amount",SqlDbType.Decimal,14),
                                        new SqlParameter("@other1",SqlDbType.VarChar,60),	
                                        new SqlParameter("@barcode",SqlDbType.VarChar,25),
                                        new SqlParameter("@sheet_sort",SqlDbType.Int),	
                                        new SqlParameter("@ret_qnty",SqlDbType.Decimal,14),	
                                        new SqlParameter("@discount",SqlDbType.Decimal,14),	
                                        new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                                        new SqlParameter("@voucher_sheet_sort",SqlDbType.Int),
                                        new SqlParameter("@valid_date",SqlDbType.DateTime)};

                    parameters[0].Value = temp.sheet_no;
                    parameters[1].Value = modelItemInfo.item_no;
                    parameters[2].Value = temp.unit_no;
                    parameters[3].Value = temp.unit_factor;
                    parameters[4].Value = temp.source_price;
                    parameters[5].Value = temp.orgi_price;
                    parameters[6].Value = temp.valid_price;
                    parameters[7].Value = temp.cost_price;
                    parameters[8].Value = temp.in_qty;
                    parameters[9].Value = temp.sub_amount;
                    parameters[10].Value = temp.other1;
                    parameters[11].Value = modelItemInfo.barcode;
                    parameters[12].Value = temp.sheet_sort;
                    parameters[13].Value = temp.ret_qnty;
                    parameters[14].Value = temp.discount;
                    parameters[15].Value = temp.voucher_no;
                    parameters[16].Value = temp.voucher_sheet_sort;
                    parameters[17].Value = temp.valid_date;
                    #endregion

                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
                #region "金额验证"
                // Same exact amount check as the other uploads, against total_amount only.
                if (total_amount != model.master.total_amount)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + total_amount + "," + model.master.total_amount;
                    return result;
                }
                #endregion
            }

            if (DbHelperSQL.ExecuteSqlTranByUp(sqllist).ToIntEx() > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                foreach (MILELOR.Mobile.Model.roHXUpdata item in models)
                {
                    if (item.is_approve == "1")
                    {
                        // Like receiving sheets, returns pass branch_jg as the approval branch.
                        MILELOR.Mobile.Model.SaveReturnResult resutlt = ApproveRo(item.master.branch_jg, item.master.sheet_no, item.master.oper_id);
                        if (resutlt.boolReturn == false)
                        {
                            result.approveErr = resutlt.errmessage;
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

        //审核采购退货单
        public MILELOR.Mobile.Model.SaveReturnResult ApproveRo(string branchNo, string sheetNo, string operId)
        {
            // Runs the same checks and the same three-step amount correction as ApprovePi, against
            // the same tables. Only the log text and the document-type label passed to
            // CheckAllOrder differ.
            MILELOR.Mobile.Model.SaveReturnResult result = new MILELOR.Mobile.Model.SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {

                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'')!= '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                // A return whose lines all have a null or zero in_qty is reported as having no
                // details.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                StringBuilder strAmount = new StringBuilder();

                // The 0.05 tolerance works as in ApprovePi: only lines further than that from
                // valid_price times in_qty are rewritten.
                strAmount.AppendFormat("update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount-b.valid_price*b.in_qty)>0.05 AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no='{0}' ", SqlText(sheetNo));
                string UpdateDetailTotalSql = strAmount.ToString();

                StringBuilder str = new StringBuilder();
                str.AppendFormat("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no=a.sheet_no),a.total_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no='{0}' ", SqlText(sheetNo));
                string UpdateTotalSql = str.ToString();

                //审核
                string strApprove = string.Format("update ic_t_inout_store_master set approve_flag= '1',approve_date=getdate(),oper_date =getdate() ,cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlText(branchNo), SqlText(sheetNo));

                // The same ordering constraint as in ApprovePi applies. The two amount updates
                // must come before the approve update, because all three require approve_flag not
                // yet '1'.
                List<String> sqlList = new List<string> { UpdateDetailTotalSql, UpdateTotalSql, strApprove };

                bool boolReturn = DbHelperSQL.ExecuteSqlTran(sqlList) > 0;

                if (boolReturn)
                {
                    // Reached only after ExecuteSqlTran reported success, with the returns label
                    // as the document type.
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, "采购退货单");
                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    result.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizAndroidCaiGouUpload), e);
                result.errmessage = e.Message;
            }
            return result;
        }

    }
}
