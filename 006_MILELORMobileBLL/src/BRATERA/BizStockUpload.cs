/*
 * Uploads three kinds of stock sheets from mobile clients into SQL Server tables: comprehensive
 * price adjustment sheets, stock transfer sheets and other in/out sheets. It also prices other
 * in/out lines through a stored procedure. Each upload method checks every sheet's header and
 * sheet number first, then queues parameterized INSERTs for the header and each detail line. The
 * whole queue goes to one DbHelperSQL.ExecuteSqlTranByUp call, and only a positive result lets the
 * matching Approve method run for sheets whose is_approve is "1". The Approve methods check that
 * the sheet exists, is unapproved and has details before they run a stored procedure or a list of
 * UPDATE statements, and they return their outcome in a SaveReturnResult instead of throwing.
 */
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// Overrides the IStockUpload entry points. Three of them (PjdbAdd, CostChangesAdd,
    /// QuickInventoryAdd) have no implementation and throw NotImplementedException instead of
    /// returning a Result.
    /// </summary>
    public class BizStockUpload : IStockUpload
    {
        /// <summary>
        /// Shared helper whose ChkIsSheetNo is called once per uploaded header before any INSERT is
        /// queued. Its returned Result replaces the calling method's own result object.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// 综合调价单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PmAdd(List<pmUpdata> models)
        {
            // The result starts with bResult false, so every early return below reports failure
            // without setting it again.
            Result result = new Result();

            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            // Collects the header and detail commands of every sheet in the batch. Nothing reaches
            // the database until the loop has finished, so any early return in the loop leaves the
            // whole batch unwritten.
            List<CommandInfo> lstParams = new List<CommandInfo>();

            // A null or empty list is rejected here before any database call.
            if (models == null || models.Count <= 0)
            {
                result.errMsg = "综合调价单 上传数据为0";
                return result;
            }

            foreach (pmUpdata p in models)
            {
                // Every sheet must carry a master whose softid is exactly -3. The first sheet that
                // fails this check aborts the whole batch, including sheets that were already
                // checked.
                if (p.master == null || p.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表] 企业ID：" + p.master.softid + ",单号：" + p.master.sheet_no);
                // The sheet number check receives oper_date reformatted as "yyyy-MM-dd HH:mm:ss".
                // A false bResult is returned to the caller as is, together with the check's own
                // message.
                result = qtup.ChkIsSheetNo(null, p.master.sheet_no, "pm_t_flow_main", Convert.ToDateTime(p.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                // The check left bResult true on this shared object. It is reset so that a later
                // early return or a failed batch write does not report success.
                result.bResult = false;

                string branchNo = p.master.branch_no;

                strSql = new StringBuilder();
                // num1, num2 and num3 are written as literal zeros, and approve_flag is bound to
                // "0" below. The sheet is therefore always stored unapproved, and approval is a
                // separate step that runs after the batch write.
                strSql.Append("INSERT INTO pm_t_flow_main(sheet_no,price_type,oper_date,oper_id,approve_flag,memo,deal_man,branch_no,approve_man,num1,num2,num3");
                strSql.Append(")VALUES(@sheet_no,@price_type,@oper_date,@oper_id,@approve_flag,@memo,@deal_man,@branch_no,@approve_man,0,0,0)");
                // Values are assigned to these parameters by index below. A column added here must
                // also get a matching index in the assignments, and its position in this array
                // decides that index.
                parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                            new SqlParameter("@price_type", SqlDbType.VarChar,1),
                            new SqlParameter("@oper_date", SqlDbType.DateTime),
                            new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                            new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
                            new SqlParameter("@memo", SqlDbType.VarChar,60),
                            new SqlParameter("@deal_man", SqlDbType.VarChar,4),
                            new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                            new SqlParameter("@approve_man", SqlDbType.VarChar,4)
                            };

                parameters[0].Value = p.master.sheet_no;
                parameters[1].Value = p.master.price_type;
                parameters[2].Value = p.master.oper_date;
                parameters[3].Value = p.master.oper_id;
                parameters[4].Value = "0";
                parameters[5].Value = p.master.memo;
                parameters[6].Value = p.master.deal_man;
                parameters[7].Value = branchNo;
                // A blank or whitespace-only approve_man is stored as "0" rather than as an empty
                // string or null.
                parameters[8].Value = string.IsNullOrWhiteSpace(p.master.approve_man) ? "0" : p.master.approve_man;

                // A fresh parameter array is built for each command, so the queued commands never
                // share SqlParameter objects.
                lstParams.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[pm_t_flow_main表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + branchNo + " ；SQL语句：" + strSql.ToString());

                // Detail rows take sheet_no and branch_no from the line itself, not from the
                // master. A null detail list throws NullReferenceException here.
                foreach (pm_t_price_flow_detial d in p.detail)
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO pm_t_price_flow_detial(sheet_no,item_no,price_type,old_price,new_price,old_price2,new_price2,other1,num1,num2,num3,");
                    strSql.Append("old_price3,new_price3,old_price4,new_price4,old_price5,new_price5,old_price6,new_price6,old_price7,new_price7,");
                    strSql.Append("old_price8,new_price8,old_price9,new_price9,old_priceA,new_priceA,stock_qty,branch_no,zk_prc,limit_type,base_num,object_type");
                    strSql.Append(")VALUES(");
                    // num1 to num3 and the trailing zk_prc, limit_type, base_num and object_type
                    // columns are filled with literal zeros, so they have no parameters.
                    strSql.Append("@sheet_no,@item_no,@price_type,@old_price,@new_price,@old_price2,@new_price2,@other1,0,0,0,");
                    strSql.Append("@old_price3,@new_price3,@old_price4,@new_price4,@old_price5,@new_price5,@old_price6,@new_price6,@old_price7,@new_price7,");
                    strSql.Append("@old_price8,@new_price8,@old_price9,@new_price9,@old_priceA,@new_priceA,@stock_qty,@branch_no,0,0,0,0)");

                    // The array holds 26 parameters in column order, indexed 0 to 25 below. The
                    // literal-zero columns are skipped, which is why stock_qty is at index 24 and
                    // branch_no at index 25.
                    parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                            new SqlParameter("@item_no", SqlDbType.VarChar,13),
                            new SqlParameter("@price_type", SqlDbType.VarChar,1),
                            new SqlParameter("@old_price", SqlDbType.Decimal,9),
							new SqlParameter("@new_price", SqlDbType.Decimal,9),
                            new SqlParameter("@old_price2",SqlDbType.Decimal,9),
                            new SqlParameter("@new_price2",SqlDbType.Decimal,9),
                            new SqlParameter("@other1",SqlDbType.VarChar,60),

                            new SqlParameter("@old_price3", SqlDbType.Decimal,9),
							new SqlParameter("@new_price3",SqlDbType.Decimal,9),
                            new SqlParameter("@old_price4",SqlDbType.Decimal,9),
                            new SqlParameter("@new_price4",SqlDbType.Decimal,9),
                            new SqlParameter("@old_price5",SqlDbType.Decimal,9),

                            new SqlParameter("@new_price5",SqlDbType.Decimal,9),
					        new SqlParameter("@old_price6",SqlDbType.Decimal,9),
                            new SqlParameter("@new_price6", SqlDbType.Decimal,9),
							new SqlParameter("@old_price7",SqlDbType.Decimal,9),
                            new SqlParameter("@new_price7",SqlDbType.Decimal,9),

                            new SqlParameter("@old_price8",SqlDbType.Decimal,9),
                            new SqlParameter("@new_price8",SqlDbType.Decimal,9),
					        new SqlParameter("@old_price9",SqlDbType.Decimal,9),
                            new SqlParameter("@new_price9", SqlDbType.Decimal,9),
							new SqlParameter("@old_priceA",SqlDbType.Decimal,9),
                            new SqlParameter("@new_priceA",SqlDbType.Decimal,9),

                            new SqlParameter("@stock_qty",SqlDbType.Decimal,9),
                            new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                             };

                    parameters[0].Value = d.sheet_no;

                    //商品ID-----
                    parameters[1].Value = d.item_no;

                    parameters[2].Value = d.price_type;
                    parameters[3].Value = d.old_price;
                    parameters[4].Value = d.new_price;
                    parameters[5].Value = d.old_price2;
                    parameters[6].Value = d.new_price2;
                    parameters[7].Value = d.other1;

                    parameters[8].Value = d.old_price3;
                    parameters[9].Value = d.new_price3;
                    parameters[10].Value = d.old_price4;
                    parameters[11].Value = d.new_price4;
                    parameters[12].Value = d.old_price5;

                    parameters[13].Value = d.new_price5;
                    parameters[14].Value = d.old_price6;
                    parameters[15].Value = d.new_price6;
                    parameters[16].Value = d.old_price7;
                    parameters[17].Value = d.new_price7;

                    parameters[18].Value = d.old_price8;
                    parameters[19].Value = d.new_price8;
                    parameters[20].Value = d.old_price9;
                    parameters[21].Value = d.new_price9;
                    parameters[22].Value = d.old_priceA;
                    parameters[23].Value = d.new_priceA;
                    parameters[24].Value = d.stock_qty;
                    parameters[25].Value = d.branch_no;
                    lstParams.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[pm_t_price_flow_detial表]新增 参数：sheet_no " + d.sheet_no + ",item_id " + d.item_no + " ；SQL语句：" + strSql.ToString()); ;
                }
            }

            // ToIntEx turns the batch call's return value into an int. Only a positive value
            // counts as success, and any other value leaves bResult false and approves nothing.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstParams)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                // Approval runs only after the whole batch has been written. It uses each master's
                // branch_no unchanged, unlike the stock sheet methods, which shorten it.
                foreach (pmUpdata p in models)
                {
                    if (p.is_approve == "1")
                    {
                        // A failed approval does not undo the upload or clear bResult. Only the
                        // errmessage of the last failing sheet remains in approveErr, because each
                        // failure overwrites the previous one.
                        SaveReturnResult saveResult = ApprovePm(p.master.branch_no, p.master.sheet_no);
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
        /// 综合调价单-审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePm(string branchNo, string sheetNo)
        {
            // The defaults describe failure. Each guard below sets message2 and errmessage to the
            // same text and returns early.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.message = "单据审核失败！";
            result.errmessage = "";

            Log.WriteDebug(string.Format("ApprovePm branchNo：{0}，sheetNo{1}", branchNo, sheetNo));


            try
            {
                int count = 0;
                // Doubles single quotes because the sheet number is placed inside quoted literals
                // in the GetCount filters. The unescaped value is kept for messages and for the
                // procedure parameter.
                string safeSheetNo = SqlEscape(sheetNo);

                //2判断单据是否在单位表中
                count = DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}'", safeSheetNo));
                if (count <= 0)
                {
                    result.message2 = "要审核的单据[" + sheetNo + "]不存在!";
                    result.errmessage = result.message2;
                    return result;
                }

                //3判断单据是否已经被审核过
                count = DbHelperSQL.GetCount("pm_t_flow_main", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo));
                if (count <= 0)
                {
                    result.message2 = "单据[" + sheetNo + "]已审核过!";
                    result.errmessage = result.message2;
                    return result;
                }

                //4判断单据是否有明细

                count = DbHelperSQL.GetCount("pm_t_price_flow_detial", string.Format(" sheet_no='{0}' ", safeSheetNo));
                if (count <= 0)
                {
                    result.message2 = "单据[" + sheetNo + "]明细不存在!";
                    result.errmessage = result.message2;
                    return result;
                }

                SqlParameter[] parameters = null;
                parameters = new SqlParameter[]
                {
                new SqlParameter("@as_sheet_no", SqlDbType.VarChar,20)
                };
                // The procedure gets the raw sheet number as a typed parameter, so it is not
                // escaped.
                parameters[0].Value = sheetNo;

                string errMsg = string.Empty;
                // RunProcedure reports errors through the ref string rather than by throwing.
                DbHelperSQL.RunProcedure("pr_tz_priceall", parameters, ref errMsg);
                Log.WriteDebug("审核综合调价单 exec pr_tz_priceall " + sheetNo);

                // Success is decided only by errMsg staying blank after the call. Any non-blank
                // text becomes both message and errmessage.
                if (!string.IsNullOrWhiteSpace(errMsg))
                {
                    result.message = errMsg;
                    result.errmessage = errMsg;
                    return result;
                }

                result.boolReturn = true;
                result.message = "审核成功!";

            }
            catch (Exception ex)
            {

                // Any exception, from the counts or from the procedure, is logged and turned into
                // errmessage. boolReturn stays false.
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 库存调拨单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result KcdbAdd(List<kcUpdata> param)
        {
            // There is no null or empty check here, unlike PmAdd. A null list throws at the
            // foreach, and an empty list sends an empty command list to ExecuteSqlTranByUp.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> lstParams = new List<CommandInfo>();

            foreach (kcUpdata p in param)
            {
                if (p.master == null || p.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + p.master.softid + ",单号：" + p.master.sheet_no);
                result = qtup.ChkIsSheetNo(null, p.master.sheet_no, "ic_t_inout_store_master", Convert.ToDateTime(p.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;
                

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,trans_no,db_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,");
                strSql.Append("oper_id,display_flag,other1,cm_branch,deal_man,approve_man,sale_no,approveed_id,invoice_flag,voucher_no,supcust_no,ystype_no)");
                strSql.Append("values(");
                // trans_no and db_no are fixed literals in the SQL text. Below, approve_flag is
                // bound to "0", display_flag to "1", sale_no to "A" and invoice_flag to "0",
                // whatever the client sent.
                strSql.Append("@sheet_no,'G','+',@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,");
                strSql.Append("@oper_id,@display_flag,@other1,@cm_branch,@deal_man,@approve_man,@sale_no,@approveed_id,@invoice_flag,@voucher_no,@supcust_no,@ystype_no)");
                // The array holds 21 parameters, indexed 0 to 20 below in the same order as the
                // VALUES list.
                parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                            new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                            new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
                            new SqlParameter("@total_amount", SqlDbType.Decimal,9),
							new SqlParameter("@inout_amount", SqlDbType.Decimal,9),
                            new SqlParameter("@coin_no",SqlDbType.VarChar,3),
                            new SqlParameter("@pay_date",SqlDbType.DateTime),
                            new SqlParameter("@approve_flag",SqlDbType.VarChar,1),

                            new SqlParameter("@oper_date", SqlDbType.DateTime),
							new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                            new SqlParameter("@display_flag",SqlDbType.VarChar,1),
                            new SqlParameter("@other1",SqlDbType.VarChar,60),
                            new SqlParameter("@cm_branch",SqlDbType.VarChar,2),
                            new SqlParameter("@deal_man",SqlDbType.VarChar,4),

					        new SqlParameter("@approve_man", SqlDbType.VarChar,4),
                            new SqlParameter("@sale_no", SqlDbType.VarChar,1),
							new SqlParameter("@approveed_id",SqlDbType.VarChar,4),
                            new SqlParameter("@invoice_flag",SqlDbType.Char,1),
                            new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                            new SqlParameter("@supcust_no",SqlDbType.VarChar,8),
                            new SqlParameter("@ystype_no",SqlDbType.VarChar,4)
                             };

                parameters[0].Value = p.master.sheet_no;
                parameters[1].Value = p.master.branch_no;
                parameters[2].Value = p.master.d_branch_no;
                parameters[3].Value = p.master.total_amount;
                parameters[4].Value = p.master.inout_amount;
                parameters[5].Value = p.master.coin_no;
                parameters[6].Value = p.master.pay_date;
                parameters[7].Value = "0";

                parameters[8].Value = p.master.oper_date;
                parameters[9].Value = p.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = p.master.other1;
                parameters[12].Value = p.master.cm_branch;
                parameters[13].Value = p.master.deal_man;

                parameters[14].Value = p.master.approve_man;
                parameters[15].Value = "A";
                parameters[16].Value = p.master.approveed_id;
                parameters[17].Value = "0";
                parameters[18].Value = p.master.voucher_no;
                parameters[19].Value = p.master.supcust_no;
                parameters[20].Value = p.master.ystype_no;


                lstParams.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + ",d_branch_no:" + parameters[2].Value + ",branch_jg " + parameters[12].Value + " ；SQL语句：" + strSql.ToString()); ;

                // A null detail list throws NullReferenceException at this foreach.
                foreach (ic_t_inout_store_detail d in p.detail)
                {
                    // Each line's item is looked up before its INSERT is queued. A missing item,
                    // or one with a null item_subno, aborts the whole batch, and nothing is
                    // written because the queue has not run yet.
                    BizGoods bllG = new BizGoods();
                    bi_t_item_infoResult model = bllG.GetInfo(d.item_no);
                    if (model == null || model.item_subno == null)
                    {
                        result.errMsg = "库存调拨单号[" + p.master.sheet_no + "] 与其关联的商品ID:" + d.item_no + " 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_date,other1,barcode,sheet_sort)");

                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_date,@other1,@barcode,@sheet_sort)");
                    parameters = new SqlParameter[]{
                            new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                            new SqlParameter("@item_no", SqlDbType.VarChar,13),
                            new SqlParameter("@unit_no", SqlDbType.VarChar,10),
                            new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
							new SqlParameter("@in_qty", SqlDbType.Decimal,9),
                            new SqlParameter("@orgi_price",SqlDbType.Decimal,9),
                            new SqlParameter("@valid_date",SqlDbType.DateTime),
                            new SqlParameter("@other1",SqlDbType.VarChar,60),

                            new SqlParameter("@barcode", SqlDbType.VarChar,25),
						    new SqlParameter("@sheet_sort", SqlDbType.Int,4)
                             };

                    parameters[0].Value = d.sheet_no;
                    // item_no and barcode come from the looked-up item record, not from the
                    // uploaded line. sheet_no still comes from the line.
                    parameters[1].Value = model.item_no;
                    parameters[2].Value = d.unit_no;
                    parameters[3].Value = d.unit_factor;
                    parameters[4].Value = d.in_qty;
                    parameters[5].Value = d.orgi_price;
                    parameters[6].Value = d.valid_date;
                    parameters[7].Value = d.other1;
                    parameters[8].Value = model.barcode;

                    parameters[9].Value = d.sheet_sort;

                    lstParams.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }

            }


            // Same rule as PmAdd: only a positive converted result counts as a successful upload
            // and allows approval.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstParams)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                foreach (kcUpdata p in param)
                {
                    if (p.is_approve == "1")
                    {
                        // Drops the last two characters when branch_no is longer than two. For
                        // example, "010203" becomes "0102", while "01" passes unchanged. The
                        // shortened value is stored as cm_branch during approval.
                        string branchNo = p.master.branch_no.Length > 2 ? p.master.branch_no.Substring(0, p.master.branch_no.Length - 2) : p.master.branch_no;
                        SaveReturnResult saveResult = ApproveIo(branchNo, p.master.sheet_no, p.master.oper_id);
                        // A failed approval is reported in approveErr. The last failing sheet's
                        // text wins, and bResult stays true.
                        if (!saveResult.boolReturn)
                            result.approveErr = saveResult.errmessage;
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
        /// 库存调拨单-审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveIo(string branchNo, string sheetNo, string operId)
        {
            // errmessage carries the outcome text for both failure and success, and message is
            // left as the class sets it.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核库存调拨单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            

            try
            {
                int count = 0;
                string safeSheetNo = SqlEscape(sheetNo);


                //2判断单据是否在单位表中
                count = DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", safeSheetNo));
                if (count <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                //3判断单据是否已经被审核过
                count = DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo));
                if (count <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                //4判断单据是否有明细

                count = DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", safeSheetNo));
                if (count <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                StringBuilder sbSql = new StringBuilder();
                // Recomputes inout_amount and total_amount as the sum of in_qty / unit_factor *
                // valid_price. For example, lines (24, 12, 5.00) and (6, 1, 2.00) give 10 + 12 =
                // 22. The row is updated only while the header is still unapproved.
                sbSql.AppendFormat(@"update a SET a.inout_amount =(Select sum (b.in_qty/b.unit_factor *b.valid_price ) From ic_t_inout_store_detail b Where b.sheet_no =a.sheet_no And b.sheet_no='{0}'),a.total_amount=(SELECT sum(b.in_qty/b.unit_factor*b.valid_price) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no  And b.sheet_no ='{0}') FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no='{0}' ", safeSheetNo);

                string sql1 = sbSql.ToString();
                // Marks the header approved and sets approve_date and oper_date to the server
                // time. approve_man takes operId and cm_branch takes the branch number. This
                // statement must run after sql1, because sql1 skips headers already flagged '1'.
                string sql2 = string.Format("update ic_t_inout_store_master set approve_flag= '1',approve_date=getdate(),oper_date=getdate(),approve_man = '{0}',cm_branch='{1}' where sheet_no='{2}' and IsNull(approve_flag,'')!= '1'", SqlEscape(operId), SqlEscape(branchNo), safeSheetNo);

                List<string> sqlList = new List<string>() { sql1, sql2 };
                // Both statements go to one ExecuteSqlTran call, and only a positive return counts
                // as success.
                bool isSuccess = DbHelperSQL.ExecuteSqlTran(sqlList) > 0;

                if (isSuccess)
                {
                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    result.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the counts or the updates are logged and returned as errmessage,
                // with boolReturn left false.
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Always throws, so callers get an exception rather than a Result.
        /// </summary>
        public override Result PjdbAdd(List<kcUpdata> param)
        {
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// 其他出入库单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QtcrkAdd(List<kcUpdata> param)
        {
            // Follows the same flow as KcdbAdd: header and sheet number checks, an item lookup per
            // line, one batch write, then optional approval. Null list handling is the same as in
            // KcdbAdd.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> lstParams = new List<CommandInfo>();

            foreach (kcUpdata p in param)
            {
                if (p.master == null || p.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表] 企业ID：" + p.master.softid + ",单号：" + p.master.sheet_no);
                result = qtup.ChkIsSheetNo(null, p.master.sheet_no, "ic_t_inout_store_master", Convert.ToDateTime(p.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;

                strSql = new StringBuilder();
                strSql.Append("insert into ic_t_inout_store_master(");
                strSql.Append("sheet_no,branch_no,d_branch_no,total_amount,inout_amount,coin_no,pay_date,approve_flag,oper_date,oper_id,display_flag,");
                strSql.Append("other1,cm_branch,deal_man,approve_man,sale_no,tax_amount,invoice_flag,num1,num2,num3,trans_no,db_no,supcust_no,old_no)");
                strSql.Append("values(");
                strSql.Append("@sheet_no,@branch_no,@d_branch_no,@total_amount,@inout_amount,@coin_no,@pay_date,@approve_flag,@oper_date,@oper_id,@display_flag,");
                // num1 to num3 are literal zeros. Below, approve_flag is bound to "0",
                // display_flag to "1", sale_no to "A", tax_amount to 0 and invoice_flag to "0".
                strSql.Append("@other1,@cm_branch,@deal_man,@approve_man,@sale_no,@tax_amount,@invoice_flag,0,0,0,@trans_no,@db_no,@supcust_no,@old_no)");
                // The array holds 22 parameters, indexed 0 to 21 below.
                parameters = new SqlParameter[]{
					        new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                            new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                            new SqlParameter("@d_branch_no", SqlDbType.VarChar,6),
                            new SqlParameter("@total_amount", SqlDbType.Decimal,9),
							new SqlParameter("@inout_amount", SqlDbType.Decimal,9),
                            new SqlParameter("@coin_no",SqlDbType.VarChar,3),
                            new SqlParameter("@pay_date",SqlDbType.DateTime),
                            new SqlParameter("@approve_flag",SqlDbType.VarChar,1),

                            new SqlParameter("@oper_date", SqlDbType.DateTime),
							new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                            new SqlParameter("@display_flag",SqlDbType.VarChar,1),
                            new SqlParameter("@other1",SqlDbType.VarChar,60),
                            new SqlParameter("@cm_branch",SqlDbType.VarChar,2),
                            new SqlParameter("@deal_man",SqlDbType.VarChar,4),

					        new SqlParameter("@approve_man", SqlDbType.VarChar,4),
                            new SqlParameter("@sale_no", SqlDbType.VarChar,1),
					        new SqlParameter("@tax_amount", SqlDbType.VarChar,4),
							new SqlParameter("@invoice_flag",SqlDbType.Char,1),

                            new SqlParameter("@trans_no",SqlDbType.VarChar,2),
                            new SqlParameter("@db_no",SqlDbType.VarChar,1),
                            new SqlParameter("@supcust_no",SqlDbType.Char,8),
                            new SqlParameter("@old_no",SqlDbType.VarChar,25)
                             };

                parameters[0].Value = p.master.sheet_no;
                parameters[1].Value = p.master.branch_no;
                parameters[2].Value = p.master.d_branch_no;
                parameters[3].Value = p.master.total_amount;
                parameters[4].Value = p.master.inout_amount;
                parameters[5].Value = p.master.coin_no;
                parameters[6].Value = p.master.pay_date;
                parameters[7].Value = "0";

                parameters[8].Value = p.master.oper_date;
                parameters[9].Value = p.master.oper_id;
                parameters[10].Value = "1";
                parameters[11].Value = p.master.other1;
                parameters[12].Value = p.master.cm_branch;
                parameters[13].Value = p.master.deal_man;

                parameters[14].Value = p.master.approve_man;
                parameters[15].Value = "A";
                parameters[16].Value = 0;
                parameters[17].Value = "0";
                parameters[18].Value = p.master.trans_no;
                // Only a db_no of "2" is stored as "+". Any other value, including null, is stored
                // as "-".
                parameters[19].Value = p.master.db_no == "2" ? "+" : "-";
                parameters[20].Value = p.master.supcust_no;
                parameters[21].Value = p.master.old_no;

                lstParams.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString()); ;

                // A missing item, or one with a null item_subno, aborts the whole batch before
                // anything is written.
                foreach (ic_t_inout_store_detail d in p.detail)
                {
                    BizGoods bllG = new BizGoods();
                    bi_t_item_infoResult model = bllG.GetInfo(d.item_no);
                    if (model == null || model.item_subno == null)
                    {
                        result.errMsg = "其他出入库单号[" + p.master.sheet_no + "] 与其关联的商品ID:" + d.item_no + " 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_inout_store_detail(");
                    strSql.Append("sheet_no,item_no,unit_no,unit_factor,in_qty,orgi_price,valid_date,other1,barcode,sheet_sort,");
                    strSql.Append("valid_price,sub_amount,tax,is_tax,num1,num2,num3,ret_qnty,discount,source_price,order_freeqty)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@in_qty,@orgi_price,@valid_date,@other1,@barcode,@sheet_sort,");
                    // tax, is_tax, num1 to num3 and ret_qnty are literal zeros, and discount is a
                    // literal 1. The remaining values are bound by index below.
                    strSql.Append("@valid_price,@sub_amount,0,'0',0,0,0,0,1,@source_price,@order_freeqty)");
                    parameters = new SqlParameter[]{
                            new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                            new SqlParameter("@item_no", SqlDbType.VarChar,13),
                            new SqlParameter("@unit_no", SqlDbType.VarChar,10),
                            new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
							new SqlParameter("@in_qty", SqlDbType.Decimal,9),
                            new SqlParameter("@orgi_price",SqlDbType.Decimal,9),
                            new SqlParameter("@valid_date",SqlDbType.DateTime),
                            new SqlParameter("@other1",SqlDbType.VarChar,60),

                            new SqlParameter("@barcode", SqlDbType.VarChar,25),
						    new SqlParameter("@sheet_sort", SqlDbType.Int,4),

                            new SqlParameter("@valid_price",SqlDbType.Decimal,14),
                            new SqlParameter("@sub_amount",SqlDbType.Decimal,14),
                            new SqlParameter("@source_price",SqlDbType.Decimal,14),
                            new SqlParameter("@order_freeqty",SqlDbType.Decimal,14)
                             };

                    parameters[0].Value = d.sheet_no;
                    parameters[1].Value = model.item_no;
                    parameters[2].Value = d.unit_no;
                    parameters[3].Value = d.unit_factor;
                    parameters[4].Value = d.in_qty;
                    parameters[5].Value = d.orgi_price;
                    parameters[6].Value = d.valid_date;
                    parameters[7].Value = d.other1;
                    parameters[8].Value = model.barcode;

                    parameters[9].Value = d.sheet_sort;
                    // valid_price and sub_amount are stored as uploaded. Approval later corrects
                    // sub_amount when it strays from valid_price * in_qty.
                    parameters[10].Value = d.valid_price;
                    parameters[11].Value = d.sub_amount;
                    parameters[12].Value = d.source_price;
                    parameters[13].Value = d.order_freeqty;

                    lstParams.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizStockUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }

            }

            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(lstParams)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                foreach (kcUpdata p in param)
                {
                    if (p.is_approve == "1")
                    {
                        // The branch number is shortened the same way as in KcdbAdd before
                        // approval.
                        string branchNo = p.master.branch_no.Length > 2 ? p.master.branch_no.Substring(0, p.master.branch_no.Length - 2) : p.master.branch_no;
                        SaveReturnResult saveResult = ApproveQtcrk(branchNo, p.master.sheet_no, p.master.oper_id);
                        // Here a failed approval overwrites the success text in errMsg, while
                        // bResult stays true.
                        if (!saveResult.boolReturn)
                            result.errMsg = saveResult.errmessage;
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
        /// Approves an other in/out sheet using the same three guards as ApproveIo. It then runs
        /// three UPDATEs in one ExecuteSqlTran call, and only a positive return counts as success.
        /// </summary>
        public SaveReturnResult ApproveQtcrk(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核其他出入库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));


            try
            {
                int count = 0;
                string safeSheetNo = SqlEscape(sheetNo);


                //2判断单据是否在单位表中
                count = DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", safeSheetNo));
                if (count <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                //3判断单据是否已经被审核过
                count = DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", safeSheetNo));
                if (count <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }

                //4判断单据是否有明细

                count = DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0) > 0 ", safeSheetNo));
                if (count <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                StringBuilder sbSql = new StringBuilder();
                // Resets a line's sub_amount to valid_price * in_qty only when the stored value
                // differs by more than 0.05. For example, with price 3.33 and qty 3 the target is
                // 9.99: a stored 10.00 (off by 0.01) is kept, but 10.10 (off by 0.11) becomes
                // 9.99.
                sbSql.AppendFormat(@"update  b SET b.sub_amount= (b.valid_price*b.in_qty) FROM ic_t_inout_store_master a ,ic_t_inout_store_detail b WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount - b.valid_price *b.in_qty) > 0.05 AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", safeSheetNo);

                string sql1 = sbSql.ToString();

                StringBuilder sbSql1 = new StringBuilder();
                // Totals the detail sub_amount values into inout_amount and total_amount. It runs
                // after sql1 so that the totals include the corrected line amounts.
                sbSql1.AppendFormat(@"update a SET a.inout_amount=( SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no),a.total_amount =( SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag, '') <> '1' AND a.sheet_no='{0}' ", safeSheetNo);
                string sql2 = sbSql1.ToString();

                // The approval flag is set last, because sql1 and sql2 both skip sheets whose
                // approve_flag is already '1'.
                string sql3 = string.Format("update ic_t_inout_store_master set approve_flag= '1',oper_date=getdate(),approve_man = '{0}',cm_branch='{1}' where sheet_no='{2}' and IsNull(approve_flag,'')<> '1'", SqlEscape(operId), SqlEscape(branchNo), safeSheetNo);

                List<string> sqlList = new List<string>() { sql1, sql2, sql3 };
                bool isSuccess = DbHelperSQL.ExecuteSqlTran(sqlList) > 0;

                if (isSuccess)
                {
                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    result.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and returned as errmessage, with boolReturn left false.
                Log.WriteLog(typeof(BizStockUpload), ex);
                result.errmessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Prices the detail lines of each sheet through Pr_GetTransPrice and writes no rows. It
        /// updates the passed models in place and returns them as JSON in oResult, with sErrCode
        /// "1000". It does no sheet number check. Only a bad softid or a missing item ends it early
        /// with bResult false.
        /// </summary>
        public override Result SelectOOprice(List<kcUpdata> models)
        {
            Result result = new Result();
            SqlParameter[] parameters = null;
            foreach (kcUpdata p in models)
            {
                if (p.master == null || p.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2其他出入库单价格查询 企业ID：" + p.master.softid + ",单号：" + p.master.sheet_no);
                // The running total is reset for each sheet. It is built only from lines that the
                // procedure priced.
                decimal Total = 0;


                string branchNo = p.master.branch_no;
                foreach (ic_t_inout_store_detail d in p.detail)
                {
                    BizGoods bllG = new BizGoods();
                    bi_t_item_infoResult model = bllG.GetInfo(d.item_no);
                    if (model == null || model.item_subno == null)
                    {
                        result.errMsg = "采购订货单 与其关联的商品ID:" + d.item_no + " 不存在!";
                        return result;
                    }
                    // The array holds seven procedure parameters. The transaction type "OO" and
                    // the other-argument "/1" are fixed values passed as they are.
                    parameters = new SqlParameter[]
                    {
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),//调用的类型(根据单据形态)
					    new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),//门店编号
					    new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),//供货单位编码
					    new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),//商品编码
					    new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),//单位包装系数
					    new SqlParameter("@an_discount", SqlDbType.Decimal,18),//数量
					    new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)//其他参数
                    };
                    parameters[0].Value = "OO";
                    parameters[1].Value = branchNo;
                    parameters[2].Value = p.master.supcust_no;
                    parameters[3].Value = model.item_no;
                    parameters[4].Value = d.unit_factor;
                    // The line's discount value is sent as the an_discount argument.
                    parameters[5].Value = d.discount;
                    parameters[6].Value = "/1";

                    // This RunProcedure overload returns a DataSet whose result table is named
                    // "table1".
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + d.item_no + "; detail.real_prc =" + d.valid_price);
                    // When the procedure returns no table or no row, the line keeps its uploaded
                    // price and adds nothing to the total.
                    if (ds!=null && ds.Tables != null && ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0 )
                    {
                        DataTable dt = ds.Tables[0];
                        // The price is taken from column index 1 of the first returned row, and
                        // sub_amount becomes price × in_qty. For example, a price of 2.50 with
                        // in_qty 4 gives 10.00, which is added to Total.
                        d.valid_price = UtilityHandler.ToDecimalEx(dt.Rows[0][1]);
                        d.sub_amount = UtilityHandler.ToDecimalEx(d.valid_price) * UtilityHandler.ToDecimalEx(d.in_qty);
                        Total += UtilityHandler.ToDecimalEx(d.sub_amount);
                    }
                   
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + d.item_no + " ； detail.orgi_price =" + d.orgi_price + "; detail.valid_price =" + d.valid_price);
                }
                
               
                // inout_amount is replaced by the total of the priced lines, which is 0 if no line
                // was priced. total_amount is left as uploaded.
                p.master.inout_amount = Total;
            }

            // The models are serialized after the in-place price updates, so the JSON carries the
            // new valid_price, sub_amount and inout_amount values.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.sErrCode = 1000.ToString();
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Always throws NotImplementedException.
        /// </summary>
        public override Result CostChangesAdd(List<tcUpdata> param)
        {
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// Always throws NotImplementedException.
        /// </summary>
        public override Result QuickInventoryAdd(List<QuickInventoryUpdata> models)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// Doubles every single quote so that the value can sit inside a quoted SQL literal. For
        /// example, "AB'C" becomes "AB''C". Null is returned unchanged.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
