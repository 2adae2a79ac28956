using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.BLL.ZY;
using System.Collections.Generic;
using MILELOR.DBUtility;
namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 采购单据接口
    /// </summary>
    public class BizCaiGouUpload : ICaiGouUpload
    {
        // 前台上传的类
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();
        //销售上传类
        BizPosOrderInfo lsup = new BizPosOrderInfo();

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlSafe(string value)
        {
            // Doubles every single quote so the value can sit between single quotes in the
            // hand-built WHERE clauses passed to GetCount and QueryTable; for example ab'c becomes
            // ab''c. A null input comes back as null, and string.Format then writes it as nothing
            // between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 采购计划上传 
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result JhAdd(List<jhHXUpdata> models)
        {
            // The result starts as a failure. Every early return below leaves bResult false and
            // carries errMsg, so the caller sees success only when the final batch write reports
            // more than zero.
            Result result = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            result.bResult = false;

            // Commands for all models pile up in this one list and run only after every model has
            // passed its checks. A rejection of any model, even the last one, therefore stores
            // nothing from the whole call, including models already accepted earlier in the loop.
            List<CommandInfo> li = new List<CommandInfo>();
            foreach (var model in models)
            {
                // Each master must be present and carry softid -4; anything else stops the whole
                // upload with the enterprise-id message. For example, if the second model of three
                // has softid 0, failure is returned and the first model is not written either.
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // The sheet-number check is handed to qtup.ChkIsSheetNo with the plan master table
                // and the operation date as 24-hour year-month-day hour:minute:second text. The
                // local result object is replaced by the one that call returns.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "cg_t_plan_master", Convert.ToDateTime(model.master.oper_Date).ToString("yyyy-MM-dd HH:mm:ss"));
                // A failing check's Result is returned as it came back, keeping whatever message
                // ChkIsSheetNo put in it.
                if (!result.bResult)
                {
                    return result;
                }
                // bResult is reset because the object now comes from ChkIsSheetNo with bResult
                // true. Without this reset, a later catalogue failure in this model would be
                // returned with its error message but still flagged as success.
                result.bResult = false;

                #region 单头

                decimal dcTotAmt = 0;

                strSql = new StringBuilder();

                #region sql
                // trans_no is fixed to JT in the SQL text, and approve_flag is set to 0 below, so
                // a plan inserted here is stored unapproved. Approval happens only in the step
                // after the batch write.
                strSql.Append("insert into cg_t_plan_master(");
                strSql.Append("sheet_no,branch_no,deal_man,trans_no,oper_id,oper_Date,approve_flag,approve_man,other1,other3,num1,num2,num3,valid_day,create_branch)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@branch_no,@deal_man,'JT',@oper_id,@oper_Date,@approve_flag,@approve_man,@other1,@other3,@num1,@num2,@num3,@valid_day,@create_branch)");
                #endregion

                parameters = new SqlParameter[] {
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,16),
					    new SqlParameter("@branch_no", SqlDbType.VarChar,6),					  
					    new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					    new SqlParameter("@oper_Date", SqlDbType.DateTime),
					    new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					    new SqlParameter("@approve_man", SqlDbType.VarChar,4),					 
					    new SqlParameter("@other1", SqlDbType.VarChar,60),
					    new SqlParameter("@other3", SqlDbType.VarChar,60),
                        new SqlParameter("@num1",SqlDbType.Decimal,9),
                        new SqlParameter("@num2",SqlDbType.Decimal,9),
                        new SqlParameter("@num3",SqlDbType.Decimal,9),
                        new SqlParameter("@valid_day",SqlDbType.Decimal,9),
                        new SqlParameter("@create_branch",SqlDbType.VarChar,6)
                    };
                // The values are filled by position and must match the order of the array above.
                // Adding a parameter in the middle means renumbering every index after it, or
                // values land in the wrong columns.
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.branch_no;
                parameters[2].Value = model.master.deal_man;
                parameters[3].Value = model.master.oper_id;
                parameters[4].Value = model.master.oper_Date;
                parameters[5].Value = "0";
                parameters[6].Value = model.master.approve_man;
                parameters[7].Value = model.master.other1;
                parameters[8].Value = model.master.other3;
                // A missing num1, num2 or num3 is stored as 0 and a missing valid_day as 10, so
                // these header columns are never sent as null from this method.
                parameters[9].Value = model.master.num1 == null ? 0 : model.master.num1;
                parameters[10].Value = model.master.num2 == null ? 0 : model.master.num2;
                parameters[11].Value = model.master.num3 == null ? 0 : model.master.num3;
                parameters[12].Value = model.master.valid_day == null ? 10 : model.master.valid_day;
                // create_branch takes the uploaded cm_branch, while the branch_no column takes
                // branch_no; nothing here requires the two to agree.
                parameters[13].Value = model.master.cm_branch;

                // Only the command is queued here; nothing runs until ExecuteSqlTranByUp after all
                // models have been checked.
                li.Add(new CommandInfo(strSql.ToString(), parameters));

                // Only the SQL text goes to the debug log here; the header parameter values are
                // not logged.
                Log.WriteDebug(typeof(BizCaiGouUpload), "[cg_t_plan_master表]新增 SQL语句：" + strSql.ToString());

                #endregion
                #region 明细
                // Each detail line is looked up in the goods catalogue through a new BizGoods
                // instance. A missing record, or one with no item_subno, aborts the whole upload.
                // The item_no written to the plan line is still the uploaded value, not the
                // catalogue's.
                foreach (var de in model.detail)
                {
                    bi_t_item_infoResult info = new BizGoods().GetInfo(de.item_no);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "采购计划单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + de.item_no + " 不存在!";
                        return result;
                    }

                    #region SQL
                    // Detail rows take sheet_no from each line rather than from the master, so the
                    // client has to send matching numbers; nothing here compares them.
                    strSql = new StringBuilder();
                    strSql.Append("insert into cg_t_plan_detail(");
                    strSql.Append("sheet_no,item_no,plan_qty,other1,unit_factor,barcode,color_no,cm_no,unit_no,sup_no,price)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@plan_qty,@other1,@unit_factor,@barcode,@color_no,@cm_no,@unit_no,@sup_no,@price)");

                    parameters = new SqlParameter[]{
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					    new SqlParameter("@item_no", SqlDbType.VarChar,13),
					    new SqlParameter("@plan_qty", SqlDbType.Decimal,9),					    
					    new SqlParameter("@other1", SqlDbType.VarChar,60),
					    new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
					    new SqlParameter("@barcode", SqlDbType.VarChar,25),
                        new SqlParameter("@color_no", SqlDbType.VarChar,6),
                        new SqlParameter("@cm_no", SqlDbType.VarChar,6),
                        new SqlParameter("@unit_no",SqlDbType.VarChar,10),
                        new SqlParameter("@sup_no",SqlDbType.VarChar,10),
                        new SqlParameter("@price",SqlDbType.Decimal,14)
                    };

                    parameters[0].Value = de.sheet_no;
                    parameters[1].Value = de.item_no;
                    // Precision 9 and scale 4 declare the plan quantity as decimal(9,4), so up to
                    // four decimal places of a fractional quantity are kept when the command runs.
                    parameters[2].Value = de.plan_qty; parameters[2].Precision = 9; parameters[2].Scale = 4;
                    parameters[3].Value = de.other1;
                    parameters[4].Value = de.unit_factor;
                    parameters[5].Value = de.barcode;
                    parameters[6].Value = de.color_no;
                    parameters[7].Value = de.cm_no;
                    parameters[8].Value = de.unit_no;
                    parameters[9].Value = de.sup_no;
                    parameters[10].Value = de.price;

                    li.Add(new CommandInfo(strSql.ToString(), parameters));
                    #endregion

                    // The debug line records the quantity twice, as the parameter value and as the
                    // raw model value, which shows whether the declared scale changed it.
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[cg_t_plan_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + ",plan_qty:" + parameters[2].Value + "," + de.plan_qty + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
            }

            // The whole queued list goes to DbHelperSQL.ExecuteSqlTranByUp in one call. Its return
            // is converted with UtilityHandler.ToIntEx, and any value above zero counts as success
            // for every model in the call.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(li)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // 只有上传状态为1已经收货的状态下才会审核  否则不做操作 2016-3-5 16:46:24
                foreach (var model in models)
                {
                    // Approval is tried only for models whose is_approve is exactly the string 1,
                    // and only after the insert succeeded, so the sheets being approved already
                    // exist in the database.
                    if (model.is_approve == "1")
                    {
                        // retResult is replaced by whichever approval call runs below; its
                        // boolReturn decides the error handling, and its message and message2 feed
                        // the signature upload.
                        SaveReturnResult retResult = new SaveReturnResult();
                        // 增加判断当前的审核方式是哪一种，如果是2那么就使用新的审核方式
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            // A zero count of pr_sheet_appr_pb in sysobjects selects the first
                            // approval path, which runs ApproveJH here. Its failure only sets
                            // approveErr and the loop moves on to the next model, so approveErr
                            // ends up holding the most recent failure message.
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            retResult = ApproveJH(model.master.branch_no, model.master.sheet_no, model.master.oper_id); if (retResult.boolReturn == false)
                            {
                                result.approveErr = retResult.errmessage;
                            }
                        }
                        else
                        {
                            // When the pr_sheet_appr_pb object exists, qtup.CheckOrderByAll
                            // approves the JT sheet against cg_t_plan_master. A failure returns at
                            // once with bResult still true and approveErr set, so the models after
                            // it in the list are not approved.
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            retResult = qtup.CheckOrderByAll("JT", model.master.sheet_no, "cg_t_plan_master", "approve_flag", model.master.oper_id, model.master.cm_branch, model.master.computer_name, "采购订货单", model.master.appr_text);
                            if (retResult.boolReturn == false)
                            {
                                result.approveErr = retResult.errmessage;
                                return result;
                            }
                            // 如果有返回的签名
                            if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                // A failed picture upload is added to approveErr and leaves the
                                // upload result as it is.
                                Result picRes = lsup.UpPic(model.signature, retResult.message, retResult.message2);
                                // For plans, a picture is sent only on this second path and only
                                // when it is non-blank. A null Result from UpPic is ignored, and a
                                // failed one has its errMsg appended to any earlier approveErr
                                // after a semicolon, so messages A and B give A;B.
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }

                        }


                    }
                }
            }
            else
            {
                // Reached when the batch write returns zero or less; no approval is tried and
                // bResult stays false.
                result.errMsg = "上传失败！";
            }

            return result;
        }
        /// <summary>
        /// 采购计划单审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveJH(string branchNo, string sheetNo, string operId)
        {
            // The result starts as a generic approval failure, so each early return below only has
            // to replace errmessage.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {

                #region 检测

                // Three lookups run in order with quotes in the sheet number doubled: the plan
                // header must exist, it must not be approved yet, and it must have at least one
                // line with plan_qty above zero. The first lookup that fails decides the message.
                if (!(DbHelperSQL.GetCount("cg_t_plan_master", string.Format(" sheet_no='{0}'", SqlSafe(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }


                // IsNull(approve_flag,'') makes a null flag count as not approved; only a stored 1
                // blocks approval.
                if (!(DbHelperSQL.GetCount("cg_t_plan_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlSafe(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                // A null plan_qty counts as 0, so a plan whose lines all hold zero or null
                // quantities is reported as having no details.
                if (!(DbHelperSQL.GetCount("cg_t_plan_detail", string.Format(" sheet_no='{0}' And IsNull(plan_qty,0) > 0 ", SqlSafe(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                #endregion

                // Only when all three checks pass is the result replaced by qtup.CheckAllOrder for
                // a JT sheet, with branchNo passed as the branch. Whatever that helper returns,
                // success or failure, becomes this method's result.
                result = qtup.CheckAllOrder("JT", sheetNo, "cg_t_plan_master", branchNo, operId, "采购计划单");
            }
            catch (Exception ex)
            {
                // Any exception is logged, and its message is
                // returned as errmessage with boolReturn still false.
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 采购订货上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PoAdd(List<poUpdata> models)
        {
            // Follows the same shape as JhAdd: check each model, queue header and line inserts,
            // write once, then approve. The differences are the supplier payment date, the amount
            // total check and the approval calls.
            Result result = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            result.bResult = false;

            List<CommandInfo> li = new List<CommandInfo>();
            foreach (var model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // A missing oper_date is passed to ChkIsSheetNo as an empty string here instead of
                // being converted.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "co_t_order_main", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;
                // These hold the supplier settlement fields that GetSupCustInfo fills. They start
                // empty, and when no supplier record exists they are not used.
                string check_out_flag = string.Empty, check_out_day = string.Empty, check_out_date = string.Empty;

                #region 取供应商结算方式

                // Flag S limits the lookup to supplier records. When a record is found, pay_date
                // is recomputed by BizRule.SupCustDateRule from the settlement flag and the day
                // and date fields (converted with ToIntEx). The count starts from oper_date, or
                // from the current server time when oper_date is absent. Otherwise the uploaded
                // pay_date is kept.
                Result reSup = GetSupCustInfo(model.master.sup_no, "S", out check_out_flag, out check_out_day, out check_out_date);
                if (reSup.bResult)
                {
                    DateTime now = DateTime.Now;
                    if (model.master.oper_date.HasValue)
                    {
                        now = model.master.oper_date.Value;
                    }
                    Log.WriteDebug(this.GetType(), "付款日期1：" + model.master.pay_date);
                    // The new value overwrites the model's pay_date before the header parameters
                    // read it for @pay_date, so this block must stay ahead of the INSERT
                    // construction.
                    model.master.pay_date = new BizRule().SupCustDateRule( check_out_flag, UtilityHandler.ToIntEx(check_out_day), UtilityHandler.ToIntEx(check_out_date), now);

                    Log.WriteDebug(this.GetType(), "付款日期2：" + model.master.pay_date);
                }
                #endregion

                #region 单头

                decimal dcTotAmt = 0;
                // branchNo is read once and used for both the branch_no column and the derived
                // create_branch.
                string branchNo = model.master.branch_no;
                strSql = new StringBuilder();

                #region sql
                strSql.Append("INSERT INTO co_t_order_main(p_sheet_no,sheet_no,sup_no,order_man,oper_id,valid_date,");
                strSql.Append("oper_date,total_amount,paid_amount,trans_no,order_status,coin_code,branch_no,sale_way,approve_man,");
                strSql.Append("num1,num2,num3,discount,send_addr,approve_flag,memo,approveed_id,del_flag,create_branch,pay_date )");

                // Several columns are fixed in the SQL text: p_sheet_no is empty, paid_amount 0,
                // trans_no P, order_status 0, sale_way A, approve_man 0, num1 to num3 0, discount
                // 1, send_addr empty, and approveed_id and del_flag 0. Only the @ parameters come
                // from the upload.
                strSql.Append("VALUES('',@sheet_no,@sup_no,@order_man,@oper_id,@valid_date,");
                strSql.Append("@oper_date,@total_amount,0,'P','0',@coin_code,@branch_no,'A','0',");
                strSql.Append("0,0,0,1,'',@approve_flag,@memo,'0','0',@create_branch,@pay_date )");


                parameters = new SqlParameter[] {
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                        new SqlParameter("@sup_no",SqlDbType.VarChar,8),
					    new SqlParameter("@order_man", SqlDbType.VarChar,4),
					    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					    new SqlParameter("@valid_date", SqlDbType.DateTime),
					    new SqlParameter("@oper_date", SqlDbType.DateTime),
					    new SqlParameter("@total_amount", SqlDbType.Decimal,14),
                        new SqlParameter("@coin_code", SqlDbType.VarChar,3),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@memo",SqlDbType.VarChar,60),
                        new SqlParameter("@create_branch",SqlDbType.VarChar,6),
                        new SqlParameter("@pay_date",SqlDbType.DateTime )
                    };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.sup_no;
                parameters[2].Value = model.master.deal_man;
                parameters[3].Value = model.master.oper_id;
                // Without an uploaded valid_date, the order stays valid until 15 days after the
                // server's current time, not 15 days after oper_date.
                parameters[4].Value = model.master.valid_date == null ? DateTime.Now.AddDays(15) : model.master.valid_date;
                parameters[5].Value = model.master.oper_date;
                parameters[6].Value = model.master.sheet_amt;
                // A blank coin_code defaults to RMB. approve_flag below is forced to 0, and the
                // uploaded deal_man is stored as order_man.
                parameters[7].Value = string.IsNullOrWhiteSpace(model.master.coin_code) ? "RMB" : model.master.coin_code;
                parameters[8].Value = branchNo;
                parameters[9].Value = "0";
                parameters[10].Value = model.master.m_memo;
                // create_branch keeps the first two characters of branch_no; for example 010203
                // gives 01, and a branch number of two characters or fewer is used whole.
                // branch_no must not be null here, because its Length is read directly.
                parameters[11].Value = branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo;
                parameters[12].Value = model.master.pay_date;

                li.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #endregion
                #region 明细
                foreach (var de in model.detail)
                {
                    // The lookup uses the uploaded item_id. The stored item_no and barcode come
                    // from the catalogue record, so any barcode the client holds is not used.
                    bi_t_item_infoResult info = new BizGoods().GetInfo(de.item_id);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "采购订货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + de.item_id + " 不存在!";
                        return result;
                    }
                    // When max_pack is 1 and the item id starts with PK, max_pack is replaced by
                    // BizGoods.GetItemUnit; any other value is kept. The value goes into
                    // unit_factor, so for such items the catalogue unit replaces the uploaded 1.
                    if (de.max_pack == 1)
                    {
                        if (de.item_id.Length >= 2 && de.item_id.Substring(0, 2) == "PK")
                        {
                            de.max_pack = new BizGoods().GetItemUnit(de.item_id);
                        }
                    }
                    #region 求总金额
                    // Each sub_amt is converted with ToDecimalEx before it is added. The same
                    // sub_amt is stored as the line's sub_amount, so the total that gets checked
                    // matches the amounts actually written.
                    dcTotAmt = dcTotAmt + UtilityHandler.ToDecimalEx(de.sub_amt);
                    #endregion

                    #region SQL
                    strSql = new StringBuilder();
                    // real_qty and num1 to num3 go in as 0 from the SQL text. org_prc is stored as
                    // source_price, real_prc as in_price, and zk_rate as discount.
                    strSql.Append("INSERT INTO co_t_order_child(sheet_no,item_no,unit_no,unit_factor, source_price,in_price,");
                    strSql.Append("order_qnty,sub_amount,real_qty,other1,num1,num2,num3,barcode,sheet_sort,discount,real_nprice,sub_namt,tax_rate,tax_amt");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    strSql.Append("@order_qnty,@sub_amount,0,@other1,0,0,0,@barcode,@sheet_sort,@discount,@real_nprice,@sub_namt,@tax_rate,@tax_amt)");


                    parameters = new SqlParameter[]{
					    new SqlParameter("@sheet_no", 	SqlDbType.VarChar,14),//单号
					    new SqlParameter("@item_no",SqlDbType.VarChar,13),//商品
					    new SqlParameter("@unit_no",SqlDbType.VarChar,10),					    
					    new SqlParameter("@unit_factor",SqlDbType.Decimal,14),
					    new SqlParameter("@source_price",  SqlDbType.Decimal,14),
					    new SqlParameter("@in_price",	 SqlDbType.Decimal,14),
					    new SqlParameter("@order_qnty",	SqlDbType.Decimal,14),
					    new SqlParameter("@sub_amount",	 SqlDbType.Decimal,14),
					    new SqlParameter("@other1",	 SqlDbType.VarChar,60),//备注
					    new SqlParameter("@barcode",	SqlDbType.VarChar,25),
					    new SqlParameter("@sheet_sort",  SqlDbType.Int),
					    new SqlParameter("@discount",  SqlDbType.Decimal,14),
                        new SqlParameter("@real_nprice",  SqlDbType.Decimal,24),
                        new SqlParameter("@sub_namt",  SqlDbType.Decimal,24),
                        new SqlParameter("@tax_rate",  SqlDbType.Decimal,8),
                        new SqlParameter("@tax_amt",   SqlDbType.Decimal,24)

                    };
                    parameters[0].Value = de.sheet_no;
                    parameters[1].Value = info.item_no;
                    parameters[2].Value = de.unit_no;
                    parameters[3].Value = de.max_pack;/* sql中为整数型精度问题,修改为使用最大包装数量字段max_pack */
                    parameters[4].Value = de.org_prc;
                    parameters[5].Value = de.real_prc;
                    // Precision 18 and scale 4 are set on order_qnty only, so up to four decimal
                    // places of a fractional quantity are kept.
                    parameters[6].Value = de.sub_qty; parameters[6].Precision = 18; parameters[6].Scale = 4;
                    parameters[7].Value = de.sub_amt;
                    parameters[8].Value = de.m_memo;
                    parameters[9].Value = info.barcode;
                    parameters[10].Value = de.sheet_sort;
                    parameters[11].Value = de.zk_rate;
                    parameters[12].Value = de.real_nprice;
                    parameters[13].Value = de.sub_namt;
                    parameters[14].Value = de.tax_rate;
                    parameters[15].Value = de.tax_amt;

                    li.Add(new CommandInfo(strSql.ToString(), parameters));
                    #endregion

                    Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

                // The header amount must equal the line total exactly. Decimal comparison ignores
                // trailing zeros, so lines of 10.50 and 4.50 match a sheet_amt of 15, but a total
                // of 15.01 against 15 rejects the whole upload. The queued commands are then never
                // executed.
                if (dcTotAmt != model.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + dcTotAmt + "," + model.master.sheet_amt;
                    return result;
                }
            }

            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(li)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // 只有上传状态为1已经收货的状态下才会审核  否则不做操作 2016-3-5 16:46:24
                foreach (var model in models)
                {
                    if (model.is_approve == "1")
                    {
                        SaveReturnResult retResult = new SaveReturnResult();
                        // 增加判断当前的审核方式是哪一种，如果是2那么就使用新的审核方式
                        if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // The first approval path calls CheckAllOrderL with the PO type, the
                            // order main and child tables, and a filter that counts only lines
                            // with order_qnty above zero. cm_branch is passed as the branch, and
                            // no extra argument is given.
                            retResult = qtup.CheckAllOrderL("PO", model.master.sheet_no, "co_t_order_main", "co_t_order_child", "And IsNull(order_qnty,0) > 0 ", model.master.cm_branch, model.master.oper_id, "采购订货单", null);
                            if (retResult.boolReturn == false)
                            {
                                result.approveErr = retResult.errmessage;
                            }
                        }
                        else
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // On the second path a failure returns at once and skips approval and
                            // signatures for the remaining models, while on the first path the
                            // loop goes on.
                            retResult = qtup.CheckOrderByAll("PO", model.master.sheet_no, "co_t_order_main", "approve_flag", model.master.oper_id, model.master.cm_branch, model.master.computer_name, "采购订货单", model.master.appr_text);
                            if (retResult.boolReturn == false)
                            {
                                result.approveErr = retResult.errmessage;
                                return result;
                            }

                        }
                        // 如果有返回的签名
                        if (retResult.boolReturn && model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                        {
                            // For orders, the signature is sent after either approval path but
                            // only when retResult.boolReturn is true, so a failed approval never
                            // stores a picture here.
                            Result picRes = lsup.UpPic(model.signature, retResult.message, retResult.message2);
                            if (picRes != null && !picRes.bResult)
                                result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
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
        /// 采购入库增加 PIAdd
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PiAdd(List<piUpdata> models)
        {
            // Receiving sheets follow PoAdd, including the supplier pay-date rule and the amount
            // check. They write to the shared in/out store tables and add a check-record test
            // before approval.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> li = new List<CommandInfo>();
            foreach (var model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // The sheet-number check names ic_t_inout_store_master, the same table RoAdd uses,
                // so receiving and return numbers are checked against one table.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                result.bResult = false;
                string check_out_flag = string.Empty, check_out_day = string.Empty, check_out_date = string.Empty;

                #region 取供应商结算方式

                Result reSup = GetSupCustInfo(model.master.sup_no, "S", out check_out_flag, out check_out_day, out check_out_date);
                if (reSup.bResult)
                {
                    DateTime now = DateTime.Now;
                    if (model.master.oper_date.HasValue)
                    {
                        now = model.master.oper_date.Value;
                    }
                    Log.WriteDebug(this.GetType(), "付款日期1：" + model.master.pay_date);
                    model.master.pay_date = new BizRule().SupCustDateRule(check_out_flag, UtilityHandler.ToIntEx(check_out_day), UtilityHandler.ToIntEx(check_out_date), now);

                    Log.WriteDebug(this.GetType(), "付款日期2：" + model.master.pay_date);
                }
                #endregion
                #region 单头

                decimal dcTotAmt = 0;
                string branchNo = model.master.branch_no;
                strSql = new StringBuilder();

                #region sql
                strSql.Append("INSERT INTO ic_t_inout_store_master(");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,");
                strSql.Append("other2,display_flag,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,approveed_id,create_branch,local_date,sale_no,coin_no )");


                strSql.Append("VALUES(");
                // In the SQL text trans_no is A and db_no is +, pay_way is empty, display_flag 1,
                // tax_amount 0, discount 1, approve_flag 0 and approve_man 0. jh is sent as an
                // empty string below.
                strSql.Append("@sheet_no,@voucher_no,'A','+',@branch_no,@cust_no,'',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,'',@jh,'0',@create_branch,@local_date,@sale_no,@coin_no )");


                parameters = new SqlParameter[] { new SqlParameter("@sheet_no", SqlDbType.VarChar, 14),
					    new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
					    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					    new SqlParameter("@cust_no", SqlDbType.VarChar,8),
					    new SqlParameter("@real_amount", SqlDbType.Decimal,14),
					    new SqlParameter("@total_amount", SqlDbType.Decimal,14),
					    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					    new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					    new SqlParameter("@oper_date", SqlDbType.DateTime),
                        new SqlParameter("@pay_date",SqlDbType.DateTime ),
					    new SqlParameter("@other1", SqlDbType.VarChar,60),
					    new SqlParameter("@jh", SqlDbType.VarChar,40),
					    new SqlParameter("@create_branch", SqlDbType.VarChar,6),
					    new SqlParameter("@local_date", SqlDbType.DateTime),
                        new SqlParameter("@sale_no",SqlDbType.VarChar,1),
                        new SqlParameter("@coin_no",SqlDbType.VarChar,3)
                 };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.voucher_no;
                parameters[2].Value = branchNo;
                parameters[3].Value = model.master.sup_no;
                // inout_amount (through @real_amount) and total_amount both receive sheet_amt, so
                // the two header amounts are equal for every receipt inserted here.
                parameters[4].Value = model.master.sheet_amt;
                parameters[5].Value = model.master.sheet_amt;
                parameters[6].Value = model.master.oper_id;
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.pay_date;
                // The master's m_memo goes through @other1 into the other2 column.
                parameters[10].Value = model.master.m_memo;
                parameters[11].Value = "";
                parameters[12].Value = branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo;
                // local_date repeats the uploaded oper_date instead of taking the server time.
                parameters[13].Value = model.master.oper_date;
                // A blank sale_no defaults to A and a blank coin_no to RMB.
                parameters[14].Value = string.IsNullOrWhiteSpace(model.master.sale_no) ? "A" : model.master.sale_no;
                parameters[15].Value = string.IsNullOrWhiteSpace(model.master.coin_no) ? "RMB" : model.master.coin_no;

                li.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #endregion
                #region 明细
                foreach (var de in model.detail)
                {
                    // As in PoAdd, a line is rejected when its item is missing from the catalogue,
                    // and the stored item_no and barcode come from the catalogue record.
                    bi_t_item_infoResult info = new BizGoods().GetInfo(de.item_id);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "入库验收单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + de.item_id + " 不存在!";
                        return result;
                    }
                    // The same PK rule applies: a max_pack of 1 on a PK item is replaced by the
                    // catalogue unit before it is stored as unit_factor.
                    if (de.max_pack == 1)
                    {
                        if (de.item_id.Length >= 2 && de.item_id.Substring(0, 2) == "PK")
                        {
                            de.max_pack = new BizGoods().GetItemUnit(de.item_id);
                        }
                    }
                    #region 求总金额
                    // sub_amt is summed here and also stored as sub_amount, so the later check
                    // compares the header with the stored line amounts.
                    dcTotAmt = dcTotAmt + UtilityHandler.ToDecimalEx(de.sub_amt);
                    #endregion

                    #region SQL
                    strSql = new StringBuilder();
                    // Column and parameter names differ here: org_prc goes to source_price,
                    // real_price to valid_price, sale_qnty to in_qty, sale_money to sub_amount,
                    // and zk_rate to discount. is_tax and num1 to num3 are fixed in the SQL text.
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,real_nprice,sub_namt,approve_date,valid_date,birth_date,tax,tax_amt");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,@cost_price,");
                    strSql.Append("@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,@discount,@voucher_no,");
                    strSql.Append("@voucher_sheet_sort,@order_freeqty,@real_nprice,@sub_namt,@approve_date,@valid_date,@birth_date,@tax,@tax_amt)");


                    parameters = new SqlParameter[]{
					    new SqlParameter("@sheet_no", 	SqlDbType.VarChar,14),//单号
					    new SqlParameter("@item_no",     SqlDbType.VarChar,13),//商品 
					    new SqlParameter("@unit_no",     SqlDbType.VarChar,10),					    
					    new SqlParameter("@unit_factor", SqlDbType.Decimal,14), 
					    new SqlParameter("@org_prc",SqlDbType.Decimal,14),
					    new SqlParameter("@orgi_price",	 SqlDbType.Decimal,14),
					    new SqlParameter("@real_price",	SqlDbType.Decimal,14),
					    new SqlParameter("@cost_price",	 SqlDbType.Decimal,14),					  
					    new SqlParameter("@sale_qnty",	 SqlDbType.Decimal,14),
					    new SqlParameter("@sale_money",	 SqlDbType.Decimal,14),
					    new SqlParameter("@other1",	 SqlDbType.VarChar,60),//备注
					    new SqlParameter("@barcode",	SqlDbType.VarChar,25),
					    new SqlParameter("@sheet_sort",  SqlDbType.Int),//序号
					    new SqlParameter("@ret_qnty",	 SqlDbType.Decimal,14),
					    new SqlParameter("@discount",	SqlDbType.Decimal,14),//discount折扣
					    new SqlParameter("@voucher_no",	SqlDbType.VarChar,14),
					    new SqlParameter("@voucher_sheet_sort",  SqlDbType.Int),
					    new SqlParameter("@order_freeqty",  SqlDbType.Decimal,14),
                        new SqlParameter("@real_nprice",  SqlDbType.Decimal,24),
                        new SqlParameter("@sub_namt",  SqlDbType.Decimal,24),
                        new SqlParameter("@approve_date",SqlDbType.DateTime),
                        new SqlParameter("@valid_date",SqlDbType.DateTime),
                        new SqlParameter("@birth_date",SqlDbType.DateTime),
                        new SqlParameter("@tax",   SqlDbType.Decimal,8),
                        new SqlParameter("@tax_amt",   SqlDbType.Decimal,24)
                    };
                    parameters[0].Value = de.sheet_no;
                    parameters[1].Value = info.item_no;
                    parameters[2].Value = de.unit_no;
                    parameters[3].Value = de.max_pack;
                    parameters[4].Value = de.org_prc;
                    parameters[5].Value = de.orgi_price;
                    parameters[6].Value = de.real_prc;
                    parameters[7].Value = de.cost_prc;
                    // The in_qty column receives sub_qty with precision 14 and scale 4. The
                    // ret_qnty column two parameters later receives the uploaded in_qty property,
                    // so the two columns come from different fields.
                    parameters[8].Value = de.sub_qty; parameters[8].Precision = 14; parameters[8].Scale = 4;
                    parameters[9].Value = de.sub_amt;
                    parameters[10].Value = de.m_memo;
                    parameters[11].Value = info.barcode;
                    parameters[12].Value = de.sheet_sort;
                    parameters[13].Value = de.in_qty;
                    parameters[14].Value = de.zk_rate;
                    parameters[15].Value = de.voucher_no;
                    parameters[16].Value = de.voucher_sort;
                    parameters[17].Value = de.order_freeqty;
                    parameters[18].Value = de.real_nprice;
                    parameters[19].Value = de.sub_namt;
                    // approve_date on every line comes from the master. birth_date takes the
                    // line's begin_date.
                    parameters[20].Value = model.master.approve_date;
                    parameters[21].Value = de.valid_date;
                    parameters[22].Value = de.begin_date;
                    parameters[23].Value = de.tax;
                    parameters[24].Value = de.tax_amt;

                    #endregion

                    li.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

                // As in PoAdd, an exact mismatch between the line total and sheet_amt rejects
                // every model in the call before anything is written.
                if (dcTotAmt != model.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + dcTotAmt + "," + model.master.sheet_amt;
                    return result;
                }
            }

            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(li)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // 只有上传状态为1已经收货的状态下才会审核  否则不做操作  2016-4-1 19:10:51
                foreach (var model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // Before approval, BizRule.GetCheckRecord is given the first two
                        // characters of sheet_no as the sheet type. Only a key of 0 lets approval
                        // go on; otherwise its errMsg becomes approveErr. sheet_no must have at
                        // least two characters, or Substring throws.
                        Result checkResult = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);
                        if (checkResult.key == "0")
                        {
                            SaveReturnResult retResult = new SaveReturnResult();
                            // 增加判断当前的审核方式是哪一种，如果是2那么就使用新的审核方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The first path approves PI sheets with CheckAllOrderL, counting
                                // only lines whose in_qty is above zero.
                                retResult = qtup.CheckAllOrderL("PI", model.master.sheet_no, "ic_t_inout_store_master", "ic_t_inout_store_detail", "And IsNull(in_qty,0) > 0 ", model.master.cm_branch, model.master.oper_id, "采购入库验收单", null);
                                if (retResult.boolReturn == false)
                                {
                                    result.approveErr = retResult.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // The second path approves PI sheets through CheckOrderByAll on
                                // ic_t_inout_store_master. A failure returns at once, and the
                                // models after it are not approved.
                                retResult = qtup.CheckOrderByAll("PI", model.master.sheet_no, "ic_t_inout_store_master", "approve_flag", model.master.oper_id, model.master.cm_branch, model.master.computer_name, "采购入库验收单", model.master.appr_text);
                                if (retResult.boolReturn == false)
                                {
                                    result.approveErr = retResult.errmessage;
                                    return result;
                                }
                            }
                            // 如果有返回的签名
                            if (retResult.boolReturn && model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                // Receipts store a signature only after a successful approval;
                                // UpPic gets the message and message2 that the approval returned.
                                Result picRes = lsup.UpPic(model.signature, retResult.message, retResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // A non-zero check-record key skips approval for this model only, and
                            // the loop goes on with the next one.
                            result.approveErr = checkResult.errMsg;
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
        /// 采购退货增加 ROAdd
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result RoAdd(List<roUpdata> models)
        {
            // Purchase returns reuse the in/out store tables with trans_no F. There is no supplier
            // pay-date lookup, so pay_date is stored as uploaded.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;

            SqlParameter[] parameters = null;
            List<CommandInfo> li = new List<CommandInfo>();
            foreach (var model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_inout_store_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;
                #region 单头

                decimal dcTotAmt = 0;
                string branchNo = model.master.branch_no;
                strSql = new StringBuilder();

                #region sql
                strSql.Append("INSERT INTO ic_t_inout_store_master(");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other2,display_flag,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,create_branch,sale_no,coin_no )");
                strSql.Append("VALUES(");
                // db_no is + here too, approve_flag is fixed to 0, and unlike PiAdd no local_date
                // or approveed_id column is written.
                strSql.Append("@sheet_no,@voucher_no,'F','+',@branch_no,@cust_no,'',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,'',@jh,@create_branch,@sale_no,@coin_no)");

                parameters = new SqlParameter[] {
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					    new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
					    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					    new SqlParameter("@cust_no", SqlDbType.VarChar,8),
					    new SqlParameter("@real_amount", SqlDbType.Decimal,14),
					    new SqlParameter("@total_amount", SqlDbType.Decimal,14),
					    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					    new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					    new SqlParameter("@oper_date", SqlDbType.DateTime),
                        new SqlParameter("@pay_date",SqlDbType.DateTime ),
					    new SqlParameter("@other1", SqlDbType.VarChar,60),
					    new SqlParameter("@jh", SqlDbType.VarChar,40),
					    new SqlParameter("@create_branch", SqlDbType.VarChar,6),
					    new SqlParameter("@sale_no",SqlDbType.VarChar,1),
					    new SqlParameter("@coin_no",SqlDbType.VarChar,3)
                 };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.voucher_no;
                parameters[2].Value = branchNo;
                parameters[3].Value = model.master.sup_no;
                parameters[4].Value = model.master.sheet_amt;
                parameters[5].Value = model.master.sheet_amt;
                parameters[6].Value = model.master.oper_id;
                parameters[7].Value = model.master.deal_man;
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.pay_date;
                // As for receipts, m_memo is stored in other2 and jh is empty.
                parameters[10].Value = model.master.m_memo;
                parameters[11].Value = "";
                // create_branch is the first two characters of branch_no, or the whole value when
                // it has two characters or fewer.
                parameters[12].Value = branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo;
                parameters[13].Value = string.IsNullOrWhiteSpace(model.master.sale_no) ? "A" : model.master.sale_no;
                parameters[14].Value = string.IsNullOrWhiteSpace(model.master.coin_no) ? "RMB" : model.master.coin_no;


                li.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：softid " + parameters[0].Value + ",sheet_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #endregion
                #region 明细
                foreach (var de in model.detail)
                {
                    bi_t_item_infoResult info = new BizGoods().GetInfo(de.item_id);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "采购退货单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + de.item_id + " 不存在!";
                        return result;
                    }
                    if (de.max_pack == 1)
                    {
                        if (de.item_id.Length >= 2 && de.item_id.Substring(0, 2) == "PK")
                        {
                            de.max_pack = new BizGoods().GetItemUnit(de.item_id);
                        }
                    }
                    #region 求总金额
                    dcTotAmt = dcTotAmt + UtilityHandler.ToDecimalEx(de.sub_amt);
                    #endregion

                    #region SQL
                    strSql = new StringBuilder();
                    // Return lines point back to their source document: appoint_no and
                    // appoint_sort repeat voucher_no and voucher_sort, appoint_dsort also takes
                    // voucher_sort, and order_freeqty is fixed to 0 in the SQL text.
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,appoint_no,appoint_sort,real_nprice,sub_namt");
                    strSql.Append(",approve_date,appoint_qty,appoint_tkey,appoint_pact,valid_date,tax,tax_amt,appoint_type,appoint_dsort)VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    strSql.Append("@cost_price,@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    strSql.Append("@discount,@voucher_no,@voucher_sheet_sort,0,@appoint_no,@appoint_sort,@real_nprice,@sub_namt");
                    strSql.Append(",@approve_date,@appoint_qty,@appoint_tkey,@appoint_pact,@valid_date,@tax,@tax_amt,@appoint_type,@appoint_dsort )");


                    parameters = new SqlParameter[]{
					    new SqlParameter("@sheet_no", 	SqlDbType.VarChar,14),//单号
					    new SqlParameter("@item_no",     SqlDbType.VarChar,13),//商品 
					    new SqlParameter("@unit_no",     SqlDbType.VarChar,10),					    
					    new SqlParameter("@unit_factor", SqlDbType.Decimal,14),//转换系数
					    new SqlParameter("@org_prc",SqlDbType.Decimal,14),
					    new SqlParameter("@orgi_price",	 SqlDbType.Decimal,14),
					    new SqlParameter("@real_price",	SqlDbType.Decimal,14),
					    new SqlParameter("@cost_price",	 SqlDbType.Decimal,14),					    
					    new SqlParameter("@sale_qnty",	 SqlDbType.Decimal,14),
					    new SqlParameter("@sale_money",	 SqlDbType.Decimal,14),
					    new SqlParameter("@other1",	 SqlDbType.VarChar,60),//备注
					    new SqlParameter("@barcode",	SqlDbType.VarChar,25),//条码
					    new SqlParameter("@sheet_sort",  SqlDbType.Int),//序号
					    new SqlParameter("@ret_qnty",	 SqlDbType.Decimal,14),
					    new SqlParameter("@discount",	SqlDbType.Decimal,14),//discount折扣
					    new SqlParameter("@voucher_no",	SqlDbType.VarChar,14),
					    new SqlParameter("@voucher_sheet_sort",  SqlDbType.Int),
					    new SqlParameter("@appoint_no",  SqlDbType.VarChar,14),//采购订单号
 					    new SqlParameter("@appoint_sort",SqlDbType.Int),                                            
 					    new SqlParameter("@real_nprice",  SqlDbType.Decimal,24),
                        new SqlParameter("@sub_namt",  SqlDbType.Decimal,24),
                        new SqlParameter("@approve_date",SqlDbType.DateTime),
                        new SqlParameter("@appoint_qty",SqlDbType.Int),
                        new SqlParameter("@appoint_tkey",SqlDbType.Int),
                        new SqlParameter("@appoint_pact",SqlDbType.VarChar,8),
                        new SqlParameter("@valid_date",SqlDbType.DateTime),
                        new SqlParameter("@tax",   SqlDbType.Decimal,8),
                        new SqlParameter("@tax_amt",   SqlDbType.Decimal,24),
                        new SqlParameter("@appoint_type",SqlDbType.VarChar,50),
                        new SqlParameter("@appoint_dsort",SqlDbType.Int)
                    };
                    parameters[0].Value = de.sheet_no;
                    parameters[1].Value = info.item_no;
                    parameters[2].Value = de.unit_no;
                    parameters[3].Value = de.max_pack;
                    parameters[4].Value = de.org_prc;
                    parameters[5].Value = de.orgi_price;
                    parameters[6].Value = de.real_prc;
                    parameters[7].Value = de.cost_prc;
                    // sub_qty fills both in_qty and, further down, ret_qnty, and no Precision or
                    // Scale is set on it here.
                    parameters[8].Value = de.sub_qty;
                    parameters[9].Value = de.sub_amt;
                    parameters[10].Value = de.m_memo;
                    parameters[11].Value = info.barcode;
                    parameters[12].Value = de.sheet_sort;
                    parameters[13].Value = de.sub_qty;
                    parameters[14].Value = de.zk_rate;
                    parameters[15].Value = de.voucher_no;
                    parameters[16].Value = de.voucher_sort;
                    parameters[17].Value = de.voucher_no;
                    parameters[18].Value = de.voucher_sort;
                    parameters[19].Value = de.real_nprice;
                    parameters[20].Value = de.sub_namt;
                    parameters[21].Value = model.master.approve_date;
                    parameters[22].Value = de.appoint_qty;
                    parameters[23].Value = de.appoint_tkey;
                    // appoint_pact takes the master's sup_no, so every line of one return carries
                    // the same supplier.
                    parameters[24].Value = model.master.sup_no;
                    parameters[25].Value = de.valid_date;
                    parameters[26].Value = de.tax;
                    parameters[27].Value = de.tax_amt;
                    parameters[28].Value = de.appoint_type;
                    parameters[29].Value = de.voucher_sort;
                    #endregion

                    li.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

                // The line total must equal sheet_amt exactly, or nothing from the call is
                // written.
                if (dcTotAmt != model.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + dcTotAmt + "," + model.master.sheet_amt;
                    return result;
                }
            }

            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(li)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // 只有上传状态为1已经收货的状态下才会审核  否则不做操作  2016-4-1 19:10:51
                foreach (var model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // The check-record test takes the first two characters of sheet_no, so
                        // sheet_no needs at least two characters.
                        Result checkResult = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);
                        if (checkResult.key == "0")
                        {
                            SaveReturnResult retResult = new SaveReturnResult();
                            // 增加判断当前的审核方式是哪一种，如果是2那么就使用新的审核方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The first path approves RO sheets counting only lines with
                                // in_qty above zero, the column the return quantity was written
                                // to.
                                retResult = qtup.CheckAllOrderL("RO", model.master.sheet_no, "ic_t_inout_store_master", "ic_t_inout_store_detail", "And IsNull(in_qty,0)> 0 ", model.master.cm_branch, model.master.oper_id, "采购退货单", null);
                                if (retResult.boolReturn == false)
                                {
                                    result.approveErr = retResult.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                retResult = qtup.CheckOrderByAll("RO", model.master.sheet_no, "ic_t_inout_store_master", "approve_flag", model.master.oper_id, model.master.cm_branch, model.master.computer_name, "采购退货单", model.master.appr_text);
                                if (retResult.boolReturn == false)
                                {
                                    result.approveErr = retResult.errmessage;
                                    return result;
                                }

                            }
                            // 如果有返回的签名
                            if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                // The signature is sent whenever a picture is present, with no
                                // boolReturn test. After a failed first-path approval, UpPic still
                                // runs with the message fields of that failed call.
                                Result picRes = lsup.UpPic(model.signature, retResult.message, retResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // A non-zero check-record key reports its errMsg and skips only this
                            // model's approval.
                            result.approveErr = checkResult.errMsg;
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
        /// 取供应商结算方式
        /// </summary>
        /// <param name="supNo"></param>
        /// <param name="check_out_flag"></param>
        /// <param name="check_out_day"></param>
        /// <param name="check_out_date"></param>
        /// <returns></returns>
        public Result GetSupCustInfo(string supNo, string flag, out string check_out_flag, out string check_out_day, out string check_out_date)
        {
            // bResult becomes true only when at least one bi_t_supcust_info row matches.
            Result re = new Result();
            re.bResult = false;
            check_out_flag = string.Empty;
            check_out_day = string.Empty;
            check_out_date = string.Empty;
            // supcust_no is trimmed on both sides in the SQL before the comparison, so stored
            // values with padding still match. supNo and flag have their quotes doubled before
            // being placed in the text.
            DataTable dt = DbHelperSQL.QueryTable(string.Format("SELECT check_out_flag,check_out_day,check_out_date FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = '{1}' ", SqlSafe(supNo), SqlSafe(flag)));
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // When several rows match, each one overwrites the out values, so the last row
                // returned decides them. Each column is converted with ToStringEx.
                foreach (DataRow dr in dt.Rows)
                {
                    check_out_flag = UtilityHandler.ToStringEx(dr["check_out_flag"]);
                    check_out_day = UtilityHandler.ToStringEx(dr["check_out_day"]);
                    check_out_date = UtilityHandler.ToStringEx(dr["check_out_date"]);
                    re.bResult = true;
                }
            }
            return re;
        }

        /// <summary>
        /// Not supported by this class: any call throws NotImplementedException before anything is
        /// built or written.
        /// </summary>
        public override Result TzAdd(List<piUpdata> models)
        {
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// Also unsupported here; every call throws NotImplementedException.
        /// </summary>
        public override Result GspAdd(List<piUpdata> models)
        {
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// 采购退货计划单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result JaAdd(List<JaUpdata> models)
        {
            // Purchase return plans are checked and written like the other sheets, with an amount
            // total over th_amt but no supplier pay-date lookup.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;

            SqlParameter[] parameters = null;
            List<CommandInfo> li = new List<CommandInfo>();
            foreach (var model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouUpload), "[th_t_plan_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // The sheet number is checked against th_t_plan_master, with an empty string when
                // oper_date is missing.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "th_t_plan_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;

                #region 单头

                decimal dcTotAmt = 0;
                string branchNo = model.master.branch_no;
                strSql = new StringBuilder();
                #region sql
                // Unlike the purchase plan header, approve_flag and valid_day come from the upload
                // rather than being forced or defaulted. num1 to num3 are fixed to 0 in the SQL
                // text.
                strSql.Append("INSERT INTO th_t_plan_master (");
                strSql.Append("sheet_no,branch_no,deal_man,oper_id,oper_Date,valid_day,approve_flag,approve_man,other1,other3,num1,num2,num3,create_branch )");
                strSql.Append("VALUES(");
                strSql.Append("@sheet_no,@branch_no,@deal_man,@oper_id,@oper_date,");
                strSql.Append("@valid_day,@approve_flag,@approve_man,@other1,@other3,0,0,0,@create_branch )");

                parameters = new SqlParameter[] {
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,16),
					    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					    new SqlParameter("@deal_man", SqlDbType.VarChar,4),
					    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					    new SqlParameter("@oper_date", SqlDbType.DateTime),
					    new SqlParameter("@valid_day", SqlDbType.Decimal,14),
					    new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
                        new SqlParameter("@approve_man", SqlDbType.VarChar,4),
                        new SqlParameter("@other1",SqlDbType.VarChar,60),
                        new SqlParameter("@other3",SqlDbType.VarChar,60),
                        new SqlParameter("@create_branch",SqlDbType.VarChar,6)
                    };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branchNo;
                parameters[2].Value = model.master.deal_man;
                parameters[3].Value = model.master.oper_id;
                parameters[4].Value = model.master.oper_date;
                parameters[5].Value = model.master.valid_day;
                // If the client sends approve_flag 1, the first approval path later reports the
                // sheet as already approved, because ApprovePlan only accepts a flag other than 1.
                parameters[6].Value = model.master.approve_flag;
                parameters[7].Value = model.master.approve_man;
                parameters[8].Value = model.master.other1;
                parameters[9].Value = model.master.other3;
                // create_branch is taken as uploaded, not derived from branch_no.
                parameters[10].Value = model.master.create_branch;


                li.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[th_t_plan_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #endregion
                #region 明细
                foreach (var de in model.detail)
                {
                    // Here a catalogue record is accepted when it has an item_no, not an
                    // item_subno as in the other methods. The stored item_no and barcode come from
                    // the record.
                    bi_t_item_infoResult info = new BizGoods().GetInfo(de.item_no);
                    if (info == null || info.item_no == null)
                    {
                        result.errMsg = "采购退货计划单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + de.item_no + " 不存在!";
                        return result;
                    }

                    #region 求总金额
                    // The total is built from th_amt, the same amount stored on each line.
                    dcTotAmt = dcTotAmt + UtilityHandler.ToDecimalEx(de.th_amt);
                    #endregion

                    #region SQL
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO th_t_plan_detail (sheet_no,item_no,unit_no,unit_factor, source_price,th_qty, th_prc, th_amt,  ");
                    // color_no, cm_no and batch_no are written as the literal 0 in the SQL text,
                    // whatever the line carries.
                    strSql.Append(" other1,barcode,sheet_sort, sup_no, color_no, cm_no,batch_no) VALUES (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@th_qty,@th_prc,@th_amt,");
                    strSql.Append("@other1,@barcode,@sheet_sort,@sup_no, '0', '0','0' )");


                    parameters = new SqlParameter[]{
					    new SqlParameter("@sheet_no", 	SqlDbType.VarChar,14),//单号
					    new SqlParameter("@item_no",     SqlDbType.VarChar,13),//商品 
					    new SqlParameter("@unit_no",     SqlDbType.VarChar,10),					    
					    new SqlParameter("@unit_factor", SqlDbType.Decimal,14), 
					    new SqlParameter("@source_price",  SqlDbType.Decimal,14),
					    new SqlParameter("@th_qty",	 SqlDbType.Decimal,14),
					    new SqlParameter("@th_prc",	 SqlDbType.Decimal,14),
					    new SqlParameter("@th_amt",	 SqlDbType.Decimal,14),
					    new SqlParameter("@other1",	 SqlDbType.VarChar,60),//备注
					    new SqlParameter("@barcode",	SqlDbType.VarChar,25),
					    new SqlParameter("@sheet_sort",  SqlDbType.Int),
                        new SqlParameter("@sup_no",  SqlDbType.VarChar,10),
                        new SqlParameter("@color_no",  SqlDbType.VarChar,6),
                        new SqlParameter("@cm_no",  SqlDbType.VarChar,6),
                        new SqlParameter("@batch_no",  SqlDbType.VarChar,30)
                    };
                    parameters[0].Value = de.sheet_no;
                    parameters[1].Value = info.item_no;
                    parameters[2].Value = de.unit_no;
                    parameters[3].Value = de.unit_factor;
                    parameters[4].Value = de.source_price;
                    parameters[5].Value = de.th_qty;
                    parameters[6].Value = de.th_prc;
                    parameters[7].Value = de.th_amt;
                    // The line's other3 is stored in the other1 column.
                    parameters[8].Value = de.other3;
                    parameters[9].Value = info.barcode;
                    parameters[10].Value = de.sheet_sort;
                    parameters[11].Value = de.sup_no;
                    parameters[12].Value = de.color_no;
                    parameters[13].Value = de.cm_no;
                    parameters[14].Value = "0";
                    #endregion

                    li.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[th_t_plan_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

                // The line total must equal sheet_amt exactly, or the whole upload is rejected
                // unwritten.
                if (dcTotAmt != model.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + model.master.sheet_no + "] 金额不相等 " + dcTotAmt + "," + model.master.sheet_amt;
                    return result;
                }
            }

            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(li)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // 只有上传状态为1已经收货的状态下才会审核  否则不做操作 2016-3-5 16:46:24
                foreach (var model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // Only a check-record key of 0, looked up by the two-character sheet
                        // prefix, allows approval.
                        Result checkResult = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);
                        if (checkResult.key == "0")
                        {
                            SaveReturnResult retResult = new SaveReturnResult();
                            // 增加判断当前的审核方式是哪一种，如果是2那么就使用新的审核方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The first path uses ApprovePlan, and cm_branch becomes the
                                // branch given to CheckAllOrder.
                                retResult = ApprovePlan(model.master.branch_no, model.master.sheet_no, model.master.oper_id, model.master.cm_branch); if (retResult.boolReturn == false)
                                {
                                    result.approveErr = retResult.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // The second path approves JA sheets on th_t_plan_master. A
                                // failure returns at once and skips the models after it.
                                retResult = qtup.CheckOrderByAll("JA", model.master.sheet_no, "th_t_plan_master", "approve_flag", model.master.oper_id, model.master.cm_branch, model.master.computer_name, "采购退货计划单", model.master.appr_text);
                                if (retResult.boolReturn == false)
                                {
                                    result.approveErr = retResult.errmessage;
                                    return result;
                                }
                            }
                            // 如果有返回的签名
                            if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                // The picture upload has no boolReturn test, so it also runs after
                                // a failed first-path approval.
                                Result picRes = lsup.UpPic(model.signature, retResult.message, retResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // The check-record message replaces approveErr, and the loop
                            // continues.
                            result.approveErr = checkResult.errMsg;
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
        /// 采购退货计划单审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePlan(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // Runs the same three checks as ApproveJH but on the return plan tables, where a line
            // counts only when th_qty is above zero.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核采购退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {

                #region 检测

                if (!(DbHelperSQL.GetCount("th_t_plan_master", string.Format(" sheet_no='{0}'", SqlSafe(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }


                if (!(DbHelperSQL.GetCount("th_t_plan_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlSafe(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                // A null th_qty counts as 0, so a plan with only zero or null quantities is
                // reported as having no details.
                if (!(DbHelperSQL.GetCount("th_t_plan_detail", string.Format(" sheet_no ='{0}' And IsNull(th_qty,0) > 0 ", SqlSafe(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                #endregion

                // cmBranch, not branchNo, is passed to CheckAllOrder; branchNo only appears in the
                // debug log.
                result = qtup.CheckAllOrder("JA", sheetNo, "th_t_plan_master", cmBranch, operId, "采购退货计划单" );
            }
            catch (Exception ex)
            {
                // Exceptions from the checks or from CheckAllOrder are logged and turned into
                // errmessage, with boolReturn still false.
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 调价宝存新增
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result DMQZZAdd(List<DMQZZUpdata> models)
        {
            // Not supported here; every call throws NotImplementedException.
            throw new NotImplementedException("不存在此接口");
        }

        public override Result TJBCAdd(List<TJBCUpdata> models)
        {
            // Handles purchase-and-sale special-price compensation sheets. The header and lines go
            // to ic_t_supspec_master and ic_t_supspec_detail, each listed branch gets a
            // pm_t_sheet_branch row, and there is no amount check.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;

            List<CommandInfo> li = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            foreach (var model in models)
            {
               

                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }



                // create_branch and branch_no must both be non-blank. They are checked before the
                // sheet number, so a missing branch fails without calling ChkIsSheetNo.
                if (string.IsNullOrWhiteSpace(model.master.create_branch))
                {
                    result.errMsg = "创建机构不能为空，请上传创建机构!";
                    return result;
                }


                if (string.IsNullOrWhiteSpace(model.master.branch_no))
                {
                    result.errMsg = "机构不能为空，请上传机构!";
                    return result;
                }



                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // The sheet number is checked against ic_t_supspec_master, the table shared with
                // joint-operation compensation sheets.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_supspec_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;

                #region 单头

                strSql = new StringBuilder();

                #region sql
                // Every header column, approve_flag included, comes from the upload; nothing is
                // defaulted in this statement.
                strSql.Append("insert into ic_t_supspec_master(");
                strSql.Append("sheet_no,branch_no,sup_no,start_date,end_date,start_time,end_time,oper_id,oper_date,approve_flag,approve_man,other1,other2,other3,num1,num2,num3,sale_no,spec_type,sour_type,create_branch)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@branch_no,@sup_no,@start_date,@end_date,@start_time,@end_time,@oper_id,@oper_date,@approve_flag,@approve_man,@other1,@other2,@other3,@num1,@num2,@num3,@sale_no,@spec_type,@sour_type,@create_branch)");


                parameters = new SqlParameter[] {
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					    new SqlParameter("@sup_no", SqlDbType.VarChar,8),
					    new SqlParameter("@start_date", SqlDbType.DateTime),
					    new SqlParameter("@end_date", SqlDbType.DateTime),
					    new SqlParameter("@start_time", SqlDbType.VarChar,10),
					    new SqlParameter("@end_time", SqlDbType.VarChar,10),
					    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					    new SqlParameter("@oper_date", SqlDbType.DateTime),
                        new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@approve_man",SqlDbType.VarChar,4),
                        new SqlParameter("@other1",SqlDbType.VarChar,60),
                        new SqlParameter("@other2",SqlDbType.VarChar,60),
                        new SqlParameter("@other3",SqlDbType.VarChar,60),
                        new SqlParameter("@num1",SqlDbType.Decimal,9),
                        new SqlParameter("@num2",SqlDbType.Decimal,9),
                        new SqlParameter("@num3",SqlDbType.Decimal,9),
                        new SqlParameter("@sale_no",SqlDbType.VarChar,1),
                        new SqlParameter("@spec_type",SqlDbType.VarChar,1),
                        new SqlParameter("@sour_type",SqlDbType.VarChar,1),
                        new SqlParameter("@create_branch",SqlDbType.VarChar,6)
                    };
                parameters[0].Value = model.master.sheet_no;
                // The header's branch_no column receives create_branch, because the uploaded
                // branch_no is a comma-separated list stored separately in pm_t_sheet_branch.
                parameters[1].Value = model.master.create_branch;
                parameters[2].Value = model.master.sup_no;
                parameters[3].Value = model.master.start_date;
                parameters[4].Value = model.master.end_date;
                parameters[5].Value = model.master.start_time;
                parameters[6].Value = model.master.end_time;
                parameters[7].Value = model.master.oper_id;
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.approve_flag;
                parameters[10].Value = model.master.approve_man;
                parameters[11].Value = model.master.other1;
                parameters[12].Value = model.master.other2;
                parameters[13].Value = model.master.other3;
                parameters[14].Value = model.master.num1;
                parameters[15].Value = model.master.num2;
                parameters[16].Value = model.master.num3;
                parameters[17].Value = model.master.sale_no;
                parameters[18].Value = model.master.spec_type;
                parameters[19].Value = model.master.sour_type;
                parameters[20].Value = model.master.create_branch;
                li.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_master表]新增 参数：sheet_no " + parameters[0].Value + ",peridos_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #endregion
                #region 明细
                foreach (var de in model.detail)
                {
                    // The catalogue is consulted only to confirm the item exists. item_no and
                    // barcode on the stored line are the uploaded values.
                    bi_t_item_infoResult info = new BizGoods().GetInfo(de.item_no);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "购销特价补差单[" + model.master.sheet_no + "] 与其关联的商品ID:" + de.item_no + " 不存在!";
                        return result;
                    }


                    #region SQL
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_supspec_detail(");
                    // Prices and quantities are stored exactly as uploaded. spec_qty, sour_prc and
                    // price are written here but not in the joint-operation variant.
                    strSql.Append("sheet_no,item_no,spec_prc,spec_qty,other1,other2,other3,num1,num2,num3,barcode,in_sheet,salespec_price,sour_prc,unit_no,unit_factor,spec_price,price)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@spec_prc,@spec_qty,@other1,@other2,@other3,@num1,@num2,@num3,@barcode,@in_sheet,@salespec_price,@sour_prc,@unit_no,@unit_factor,@spec_price,@price)");


                    parameters = new SqlParameter[]{
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					    new SqlParameter("@item_no", SqlDbType.VarChar,13),
					    new SqlParameter("@spec_prc", SqlDbType.Decimal,9),
                        new SqlParameter("@spec_qty", SqlDbType.Decimal,9),
					    new SqlParameter("@other1", SqlDbType.VarChar,60),
					    new SqlParameter("@other2", SqlDbType.VarChar,60),
					    new SqlParameter("@other3", SqlDbType.VarChar,60),
					    new SqlParameter("@num1",SqlDbType.Decimal,9),
                        new SqlParameter("@num2",SqlDbType.Decimal,9),
                        new SqlParameter("@num3",SqlDbType.Decimal,9),
					    new SqlParameter("@barcode", SqlDbType.VarChar,25),
					    new SqlParameter("@in_sheet", SqlDbType.VarChar,14),
					    new SqlParameter("@salespec_price", SqlDbType.Decimal,9),
                        new SqlParameter("@sour_prc", SqlDbType.Decimal,9),
                        new SqlParameter("@unit_no", SqlDbType.VarChar,10),
                        new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
                        new SqlParameter("@spec_price", SqlDbType.Decimal,9),
                        new SqlParameter("@price", SqlDbType.Decimal,9)
                    };
                    parameters[0].Value = de.sheet_no;
                    parameters[1].Value = de.item_no;
                    parameters[2].Value = de.spec_prc;
                    parameters[3].Value = de.spec_qty;
                    parameters[4].Value = de.other1;
                    parameters[5].Value = de.other2;
                    parameters[6].Value = de.other3;
                    parameters[7].Value = de.num1;
                    parameters[8].Value = de.num2;
                    parameters[9].Value = de.num3;
                    parameters[10].Value = de.barcode;
                    parameters[11].Value = de.in_sheet;
                    parameters[12].Value = de.salespec_price;
                    parameters[13].Value = de.sour_prc;
                    parameters[14].Value = de.unit_no;
                    parameters[15].Value = de.unit_factor;
                    parameters[16].Value = de.spec_price;
                    parameters[17].Value = de.price;

                    #endregion

                    li.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
                #region 门店
                // Splitting on commas gives one pm_t_sheet_branch row per entry, so 0101,0102
                // gives two rows for the same sheet_no. Entries are not trimmed, and an empty
                // entry, such as one from a trailing comma, becomes a row with an empty branch.
                string[] ss = model.master.branch_no.Split(',');
                foreach (string s in ss)
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_sheet_branch(");
                    strSql.Append("sheet_no,branch_no");
                    strSql.Append(" )values (");
                    strSql.Append("@sheet_no,@branch_no)");


                    parameters = new SqlParameter[]{
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                        new SqlParameter("@branch_no", SqlDbType.VarChar,10)
                    };
                    parameters[0].Value = model.master.sheet_no;
                    parameters[1].Value = s;
                    li.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[pm_t_sheet_branch表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

            }

            // Header, line and branch rows for every model run in this single call; any result
            // above zero counts as success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(li)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // 只有上传状态为1已经收货的状态下才会审核  否则不做操作 2016-3-5 16:46:24
                foreach (var model in models)
                {
                    if (model.is_approve == "1")
                    {
                        // Approval first needs a check-record key of 0 for the two-character sheet
                        // prefix.
                        Result checkResult = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);
                        if (checkResult.key == "0")
                        {
                            SaveReturnResult retResult = new SaveReturnResult();
                            // 增加判断当前的审核方式是哪一种，如果是2那么就使用新的审核方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The first path uses ApproveGXTJBC, passing create_branch as
                                // cmBranch.
                                retResult = ApproveGXTJBC(model.master.branch_no, model.master.sheet_no, model.master.oper_id, model.master.create_branch); if (retResult.boolReturn == false)
                                {
                                    result.approveErr = retResult.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // The second path approves GP sheets with create_branch as the
                                // branch. A failure returns at once and skips the remaining
                                // models.
                                retResult = qtup.CheckOrderByAll("GP", model.master.sheet_no, "ic_t_supspec_master", "approve_flag", model.master.oper_id, model.master.create_branch, model.master.computer_name, "购销特价补差单", model.master.appr_text);
                                if (retResult.boolReturn == false)
                                {
                                    result.approveErr = retResult.errmessage;
                                    return result;
                                }
                            }
                            // 如果有返回的签名
                            if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                // A present picture is uploaded without a boolReturn test, and its
                                // failure is appended to approveErr.
                                Result picRes = lsup.UpPic(model.signature, retResult.message, retResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            result.approveErr = checkResult.errMsg;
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
        /// 购销特价补差审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveGXTJBC(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // Checks that the header exists and is not yet approved, then requires at least one
            // line before calling CheckAllOrder with type GP.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核购销特价补差单 sheetNo{0}", sheetNo));
            try
            {

                #region 检测

                if (!(DbHelperSQL.GetCount("ic_t_supspec_master", string.Format(" sheet_no='{0}'", SqlSafe(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }


                if (!(DbHelperSQL.GetCount("ic_t_supspec_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlSafe(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                // Any line counts here, since compensation lines are not filtered by quantity.
                if (!(DbHelperSQL.GetCount("ic_t_supspec_detail", string.Format(" sheet_no ='{0}' ", SqlSafe(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                #endregion

                // Only cmBranch is passed on as the branch; branchNo takes no part in the checks.
                result = qtup.CheckAllOrder("GP", sheetNo, "ic_t_supspec_master", cmBranch, operId, "购销特价补差单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 联营特价补差
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result LYBCAdd(List<TJBCUpdata> models)
        {
            // Joint-operation compensation sheets use the same tables and flow as TJBCAdd. The
            // differences are a shorter list of line columns and the LP sheet type in approval.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;

            List<CommandInfo> li = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            foreach (var model in models)
            {


                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }



                // The same branch checks as TJBCAdd run before the sheet-number check.
                if (string.IsNullOrWhiteSpace(model.master.create_branch))
                {
                    result.errMsg = "创建机构不能为空，请上传创建机构!";
                    return result;
                }


                if (string.IsNullOrWhiteSpace(model.master.branch_no))
                {
                    result.errMsg = "机构不能为空，请上传机构!";
                    return result;
                }



                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ic_t_supspec_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;

                #region 单头

                strSql = new StringBuilder();

                #region sql
                strSql.Append("insert into ic_t_supspec_master(");
                strSql.Append("sheet_no,branch_no,sup_no,start_date,end_date,start_time,end_time,oper_id,oper_date,approve_flag,approve_man,other1,other2,other3,num1,num2,num3,sale_no,spec_type,sour_type,create_branch)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@branch_no,@sup_no,@start_date,@end_date,@start_time,@end_time,@oper_id,@oper_date,@approve_flag,@approve_man,@other1,@other2,@other3,@num1,@num2,@num3,@sale_no,@spec_type,@sour_type,@create_branch)");


                parameters = new SqlParameter[] {
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					    new SqlParameter("@sup_no", SqlDbType.VarChar,8),
					    new SqlParameter("@start_date", SqlDbType.DateTime),
					    new SqlParameter("@end_date", SqlDbType.DateTime),
					    new SqlParameter("@start_time", SqlDbType.VarChar,10),
					    new SqlParameter("@end_time", SqlDbType.VarChar,10),
					    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					    new SqlParameter("@oper_date", SqlDbType.DateTime),
                        new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@approve_man",SqlDbType.VarChar,4),
                        new SqlParameter("@other1",SqlDbType.VarChar,60),
                        new SqlParameter("@other2",SqlDbType.VarChar,60),
                        new SqlParameter("@other3",SqlDbType.VarChar,60),
                        new SqlParameter("@num1",SqlDbType.Decimal,9),
                        new SqlParameter("@num2",SqlDbType.Decimal,9),
                        new SqlParameter("@num3",SqlDbType.Decimal,9),
                        new SqlParameter("@sale_no",SqlDbType.VarChar,1),
                        new SqlParameter("@spec_type",SqlDbType.VarChar,1),
                        new SqlParameter("@sour_type",SqlDbType.VarChar,1),
                        new SqlParameter("@create_branch",SqlDbType.VarChar,6)
                    };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = model.master.create_branch;
                parameters[2].Value = model.master.sup_no;
                parameters[3].Value = model.master.start_date;
                parameters[4].Value = model.master.end_date;
                parameters[5].Value = model.master.start_time;
                parameters[6].Value = model.master.end_time;
                parameters[7].Value = model.master.oper_id;
                parameters[8].Value = model.master.oper_date;
                parameters[9].Value = model.master.approve_flag;
                parameters[10].Value = model.master.approve_man;
                parameters[11].Value = model.master.other1;
                parameters[12].Value = model.master.other2;
                parameters[13].Value = model.master.other3;
                parameters[14].Value = model.master.num1;
                parameters[15].Value = model.master.num2;
                parameters[16].Value = model.master.num3;
                parameters[17].Value = model.master.sale_no;
                parameters[18].Value = model.master.spec_type;
                parameters[19].Value = model.master.sour_type;
                parameters[20].Value = model.master.create_branch;
                li.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_master表]新增 参数：sheet_no " + parameters[0].Value + ",peridos_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #endregion
                #region 明细
                foreach (var de in model.detail)
                {
                    bi_t_item_infoResult info = new BizGoods().GetInfo(de.item_no);
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "购销特价补差单[" + model.master.sheet_no + "] 与其关联的商品ID:" + de.item_no + " 不存在!";
                        return result;
                    }


                    #region SQL
                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_supspec_detail(");
                    // spec_qty, sour_prc and price are not written for these lines.
                    strSql.Append("sheet_no,item_no,spec_prc,other1,other2,other3,num1,num2,num3,barcode,in_sheet,salespec_price,unit_no,unit_factor,spec_price)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@spec_prc,@other1,@other2,@other3,@num1,@num2,@num3,@barcode,@in_sheet,@salespec_price,@unit_no,@unit_factor,@spec_price)");


                    parameters = new SqlParameter[]{
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					    new SqlParameter("@item_no", SqlDbType.VarChar,13),
					    new SqlParameter("@spec_prc", SqlDbType.Decimal,9),
					    new SqlParameter("@other1", SqlDbType.VarChar,60),
					    new SqlParameter("@other2", SqlDbType.VarChar,60),
					    new SqlParameter("@other3", SqlDbType.VarChar,60),
					    new SqlParameter("@num1",SqlDbType.Decimal,9),
                        new SqlParameter("@num2",SqlDbType.Decimal,9),
                        new SqlParameter("@num3",SqlDbType.Decimal,9),
					    new SqlParameter("@barcode", SqlDbType.VarChar,25),
					    new SqlParameter("@in_sheet", SqlDbType.VarChar,14),
					    new SqlParameter("@salespec_price", SqlDbType.Decimal,9),
                        new SqlParameter("@unit_no", SqlDbType.VarChar,10),
                        new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
                        new SqlParameter("@spec_price", SqlDbType.Decimal,9)
                    };
                    parameters[0].Value = de.sheet_no;
                    parameters[1].Value = de.item_no;
                    parameters[2].Value = de.spec_prc;
                    parameters[3].Value = de.other1;
                    parameters[4].Value = de.other2;
                    parameters[5].Value = de.other3;
                    parameters[6].Value = de.num1;
                    parameters[7].Value = de.num2;
                    parameters[8].Value = de.num3;
                    parameters[9].Value = de.barcode;
                    parameters[10].Value = de.in_sheet;
                    parameters[11].Value = de.salespec_price;
                    parameters[12].Value = de.unit_no;
                    parameters[13].Value = de.unit_factor;
                    parameters[14].Value = de.spec_price;

                    #endregion

                    li.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
                #region 门店
                // Each comma-separated entry becomes a pm_t_sheet_branch row, untrimmed, with
                // empty entries kept.
                string[] ss = model.master.branch_no.Split(',');
                foreach (string s in ss)
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_sheet_branch(");
                    strSql.Append("sheet_no,branch_no");
                    strSql.Append(" )values (");
                    strSql.Append("@sheet_no,@branch_no)");


                    parameters = new SqlParameter[]{
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
                        new SqlParameter("@branch_no", SqlDbType.VarChar,10)
                    };
                    parameters[0].Value = model.master.sheet_no;
                    parameters[1].Value = s;
                    li.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[pm_t_sheet_branch表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

            }

            // The write succeeds only if the single batch call returns more than zero.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(li)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                // 只有上传状态为1已经收货的状态下才会审核  否则不做操作 2016-3-5 16:46:24
                foreach (var model in models)
                {
                    if (model.is_approve == "1")
                    {
                        Result checkResult = new BizRule().GetCheckRecord(model.master.sheet_no.Substring(0, 2), model.master.sheet_no);
                        if (checkResult.key == "0")
                        {
                            SaveReturnResult retResult = new SaveReturnResult();
                            // 增加判断当前的审核方式是哪一种，如果是2那么就使用新的审核方式
                            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The first path uses ApproveLYBC, with create_branch as cmBranch.
                                retResult = ApproveLYBC(model.master.branch_no, model.master.sheet_no, model.master.oper_id, model.master.create_branch); if (retResult.boolReturn == false)
                                {
                                    result.approveErr = retResult.errmessage;
                                }
                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // The second path approves LP sheets on ic_t_supspec_master. A
                                // failure returns immediately and skips the models after it.
                                retResult = qtup.CheckOrderByAll("LP", model.master.sheet_no, "ic_t_supspec_master", "approve_flag", model.master.oper_id, model.master.create_branch, model.master.computer_name, "联营特价补差单", model.master.appr_text);
                                if (retResult.boolReturn == false)
                                {
                                    result.approveErr = retResult.errmessage;
                                    return result;
                                }
                            }
                            // 如果有返回的签名
                            if (model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                            {
                                // The signature upload runs whenever a picture is present, and its
                                // failure is appended to approveErr.
                                Result picRes = lsup.UpPic(model.signature, retResult.message, retResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            result.approveErr = checkResult.errMsg;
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
        /// 联营特价补差审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaveReturnResult ApproveLYBC(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            // Runs the same lookups as ApproveGXTJBC on the shared supspec tables; only the LP
            // type passed to CheckAllOrder differs.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核购销特价补差单 sheetNo{0}", sheetNo));
            try
            {

                #region 检测

                if (!(DbHelperSQL.GetCount("ic_t_supspec_master", string.Format(" sheet_no='{0}'", SqlSafe(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }


                if (!(DbHelperSQL.GetCount("ic_t_supspec_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlSafe(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                // Any line row satisfies this check, whatever its quantity.
                if (!(DbHelperSQL.GetCount("ic_t_supspec_detail", string.Format(" sheet_no ='{0}' ", SqlSafe(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                #endregion

                // cmBranch is passed as the branch for the LP sheet.
                result = qtup.CheckAllOrder("LP", sheetNo, "ic_t_supspec_master", cmBranch, operId, "联营特价补差单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                // An exception's message replaces the generic failure text, and boolReturn stays
                // false.
                result.errmessage = ex.Message;
            }
            return result;
        }
    }
}
