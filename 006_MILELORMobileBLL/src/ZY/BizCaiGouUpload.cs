/*
 * Saves purchasing and promotion sheets, uploaded as master-plus-detail lists, into their database
 * tables and can approve them afterwards. Each implemented upload method validates every sheet and
 * line in turn and only queues parameterized INSERT commands, so the first rejection returns
 * before anything is written. The whole queue then goes to DbHelperSQL.ExecuteSqlTranByUp in one
 * call. After a successful write, a sheet flagged for approval goes either to this class's legacy
 * Approve method for its type or to qtup.CheckOrderByAll, depending on whether sysobjects lists
 * pr_sheet_appr_pb. A signature picture may then be sent through lsup.UpPic.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// The upload methods share one result convention. bResult turns true only once the queued
    /// inserts have run and returned a positive count, and errMsg carries the upload message.
    /// approveErr separately collects approval and signature problems, so a caller can see a
    /// successful upload whose approval failed. Apart from the two helper objects below, the class
    /// keeps no state between calls.
    /// </summary>
    public class BizCaiGouUpload : ICaiGouUpload
    {
        /// <summary>
        /// Shared helper used at three points: the sheet-number check before any insert is queued,
        /// the generic approval through CheckOrderByAll, and the CheckAllOrder step that ends each
        /// legacy Approve method.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();
        /// <summary>
        /// Used only to upload a signature picture after approval. It receives the message and
        /// message2 values carried by the approval result.
        /// </summary>
        BizPosOrderInfo lsup = new BizPosOrderInfo();

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal built with
        /// string.Format, as the Approve methods and GetSupCustInfo do; for example A'B becomes
        /// A''B. Null comes back as null, which string.Format renders as nothing, so the filter
        /// becomes sheet_no=''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Saves plan sheets into cg_t_plan_master and cg_t_plan_detail. Detail lines are only
        /// checked to exist as items, no supplier payment-date lookup is made, and no total-amount
        /// comparison is done. After the write, sheets with is_approve "1" are approved directly,
        /// without the GetCheckRecord gate used by several of the later upload methods.
        /// </summary>
        public override Result JhAdd(List<jhHXUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            SqlParameter[] parameters = null;
            result.bResult = false;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            // Validation runs sheet by sheet, and the first failing sheet or line returns straight
            // away. Commands are only queued in this loop, so nothing from earlier sheets in the
            // list has reached the database at that point.
            foreach (jhHXUpdata m in models)
            {
                // A missing master, or a softid other than the single value accepted here, rejects
                // the whole batch with the enterprise-ID message.
                if (m.master == null || m.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // ChkIsSheetNo's Result replaces result, and a failure is returned as it stands
                // with its own message. The date text comes from Convert.ToDateTime, so a null
                // oper_Date arrives as DateTime.MinValue formatted the same way. The other upload
                // methods send an empty string in that case instead.
                result = qtup.ChkIsSheetNo(null, m.master.sheet_no, "cg_t_plan_master", Convert.ToDateTime(m.master.oper_Date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!result.bResult)
                {
                    return result;
                }
                // result now holds the successful object from ChkIsSheetNo, so bResult is cleared
                // again. Without this, a later early return for a missing item would reach the
                // caller marked as successful.
                result.bResult = false;

                //实际总金额
                decimal _sheetAmt = 0;

                #region master
                strSql = new StringBuilder();
                strSql.Append("insert into cg_t_plan_master(");
                strSql.Append("sheet_no,branch_no,deal_man,trans_no,oper_id,oper_Date,approve_flag,approve_man,other1,other3,num1,num2,num3,valid_day,create_branch)");
                strSql.Append(" values (");
                // trans_no is written as the literal 'JH' inside the SQL text rather than as a
                // parameter. That is why the parameter array has one entry fewer than the column
                // list.
                strSql.Append("@sheet_no,@branch_no,@deal_man,'JH',@oper_id,@oper_Date,@approve_flag,@approve_man,@other1,@other3,@num1,@num2,@num3,@valid_day,@create_branch)");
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
					new SqlParameter("@num1", SqlDbType.Decimal,9),
					new SqlParameter("@num2", SqlDbType.Decimal,9),
                    new SqlParameter("@num3", SqlDbType.Decimal,9),
                    new SqlParameter("@valid_day", SqlDbType.Decimal,9),
                    new SqlParameter("@create_branch", SqlDbType.VarChar,6)
                };
                parameters[0].Value = m.master.sheet_no;
                parameters[1].Value = m.master.branch_no;
                parameters[2].Value = m.master.deal_man;
                parameters[3].Value = m.master.oper_id;
                parameters[4].Value = m.master.oper_Date;
                // approve_flag is always stored as "0", whatever the upload carries. A sheet only
                // becomes approved through the approval step after the write.
                parameters[5].Value = "0";
                parameters[6].Value = m.master.approve_man;
                parameters[7].Value = m.master.other1;
                parameters[8].Value = m.master.other3;
                // Nullable numbers fall back to defaults: num1 to num3 to 0 and valid_day to 10. A
                // sheet uploaded without them therefore stores those numbers rather than NULL.
                parameters[9].Value = m.master.num1 == null ? 0 : m.master.num1;
                parameters[10].Value = m.master.num2 == null ? 0 : m.master.num2;
                parameters[11].Value = m.master.num3 == null ? 0 : m.master.num3;
                parameters[12].Value = m.master.valid_day == null ? 10 : m.master.valid_day;
                // create_branch takes the uploaded cm_branch, the same value later passed to
                // CheckOrderByAll on the generic approval route.
                parameters[13].Value = m.master.cm_branch;
                // CommandInfo pairs the SQL text with its own parameter array. A fresh array is
                // built for every command because each queued command keeps its parameters until
                // the whole batch runs.
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[cg_t_plan_master表]新增 SQL语句：" + strSql.ToString());
                #endregion
                #region detail
                // Each line is checked against the item table, but it is written with its own
                // uploaded item_no and barcode. The lookup only decides whether the sheet is
                // accepted.
                foreach (cg_t_plan_detail model in m.detail)
                {
                    bi_t_item_infoResult infoResult = new BizGoods().GetInfo(model.item_no);
                    // A null lookup and a null item_subno both count as an unknown item. Either
                    // rejects the whole upload with a message naming the sheet and the item.
                    if (infoResult == null || infoResult.item_subno == null)
                    {
                        result.errMsg = "采购计划单号[" + m.master.sheet_no + "] 与其关联的商品ID:" + model.item_no + " 不存在!";
                        return result;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into cg_t_plan_detail(");
                    strSql.Append("sheet_no,item_no,plan_qty,other1,unit_factor,barcode,color_no,cm_no,unit_no,sup_no)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@plan_qty,@other1,@unit_factor,@barcode,@color_no,@cm_no,@unit_no,@sup_no)");
                    parameters = new SqlParameter[] {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
					new SqlParameter("@plan_qty", SqlDbType.Decimal,9),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
					new SqlParameter("@barcode", SqlDbType.VarChar,25),
					new SqlParameter("@color_no", SqlDbType.VarChar,6),
					new SqlParameter("@cm_no", SqlDbType.VarChar,6),
					new SqlParameter("@unit_no", SqlDbType.VarChar,10),
                    new SqlParameter("@sup_no", SqlDbType.VarChar,10)
                    };
                    parameters[0].Value = model.sheet_no;
                    parameters[1].Value = model.item_no;
                    parameters[2].Value = model.plan_qty;
                    // Precision 9 and scale 4 send plan_qty as decimal(9,4). That leaves five
                    // digits before the point, so the largest value that fits is 99999.9999.
                    parameters[2].Precision = 9;
                    parameters[2].Scale = 4;
                    parameters[3].Value = model.other1;
                    parameters[4].Value = model.unit_factor;
                    parameters[5].Value = model.barcode;
                    parameters[6].Value = model.color_no;
                    parameters[7].Value = model.cm_no;
                    parameters[8].Value = model.unit_no;
                    parameters[9].Value = model.sup_no;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[cg_t_plan_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + ",plan_qty:" + parameters[2].Value + "," + model.plan_qty + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
            }

            // The whole queued list for all sheets goes to ExecuteSqlTranByUp in one call, and its
            // return is run through ToIntEx. Only a value above zero marks the upload as
            // successful. Approval is attempted only on this branch, once the rows exist.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {

                result.errMsg = "上传成功！";
                result.bResult = true;

                // Approval is per sheet and driven by is_approve, which must be exactly the string
                // "1". Any other value, including null, leaves the saved sheet unapproved.
                foreach (jhHXUpdata m in models)
                {
                    if (m.is_approve == "1")
                    {
                        SaveReturnResult returnResult = new SaveReturnResult();
                        // The route is decided anew for each sheet by counting sysobjects rows
                        // named pr_sheet_appr_pb. None found means the legacy ApproveJH checks;
                        // one or more means the generic CheckOrderByAll.
                        if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            returnResult = ApproveJH(m.master.branch_no, m.master.sheet_no, m.master.oper_id);
                            // A legacy failure is only recorded, and the loop goes on to the next
                            // sheet. approveErr is assigned, not appended, so with several
                            // failures only the last message survives.
                            if (!returnResult.boolReturn)
                            {
                                result.approveErr = returnResult.errmessage;
                            }
                        }
                        else //////////////有生成审核表的版本，使用这个版本的通用审核方式
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            returnResult = qtup.CheckOrderByAll("JH", m.master.sheet_no, "cg_t_plan_master", "approve_flag", m.master.oper_id, m.master.cm_branch, m.master.computer_name, "采购订货单", m.master.appr_text);
                            // On the generic route a failure returns at once. bResult stays true
                            // because the data is already written, but any later sheets in the
                            // list are neither approved nor given a signature.
                            if (!returnResult.boolReturn)
                            {
                                result.approveErr = returnResult.errmessage;
                                return result;
                            }
                            if (m.signature != null && !string.IsNullOrWhiteSpace(m.signature.picture))
                            {
                                // A failed picture upload is added to approveErr and leaves the
                                // result set above as it is. Here it is only tried on the generic
                                // approval path.
                                Result picRes = lsup.UpPic(m.signature, returnResult.message, returnResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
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
        /// Legacy approval for a plan sheet: three count queries must each find rows before
        /// qtup.CheckAllOrder is called with the "JH" type code. The result starts as a failure
        /// with a generic message, so each early return reports boolReturn false with a more
        /// specific message.
        /// </summary>
        public SaveReturnResult ApproveJH(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult results = new SaveReturnResult();
            results.boolReturn = false;
            results.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                //单据存在判断
                if (DbHelperSQL.GetCount("cg_t_plan_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return results;
                }
                // The second check counts the same sheet only while approve_flag is not '1'.
                // IsNull turns a NULL flag into '', so a freshly uploaded "0" or a NULL both pass,
                // and a '1' gives the already-approved message.
                if (DbHelperSQL.GetCount("cg_t_plan_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return results;
                }
                //检查是否存在明细
                if (DbHelperSQL.GetCount("cg_t_plan_detail", string.Format(" sheet_no='{0}' And IsNull(plan_qty,0) > 0 ", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return results;
                }

                // CheckAllOrder's result replaces the default one, so its boolReturn and message
                // are what the caller sees.
                results = qtup.CheckAllOrder("JH", sheetNo, "cg_t_plan_master", branchNo, operId, "采购计划单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                // The error returned to the caller is the exception's message.
                results.errmessage = ex.Message;
            }
            return results;
        }

        /// <summary>
        /// 采购订货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PoAdd(List<poUpdata> models)
        {
            // Saves order sheets into co_t_order_main and co_t_order_child. Beyond the item check
            // it does three things: it recalculates pay_date from the supplier's settlement
            // fields, writes the item's stored item_no and barcode, and rejects a sheet whose line
            // amounts do not add up to the uploaded sheet_amt. Approval follows the write without
            // a GetCheckRecord gate.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            foreach (poUpdata m in models)
            {
                if (m.master == null || m.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // When oper_date has no value, an empty string is passed to ChkIsSheetNo instead
                // of a formatted date.
                result = qtup.ChkIsSheetNo(null, m.master.sheet_no, "co_t_order_main", m.master.oper_date.HasValue ? Convert.ToDateTime(m.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }

                // Cleared for the same reason as in JhAdd: result is still the successful object
                // returned by ChkIsSheetNo.
                result.bResult = false;

                string check_out_flag = string.Empty;
                string check_out_day = string.Empty;
                string check_out_date = string.Empty;

                // Looks the supplier up with flag "S". The out values are used only when the
                // lookup finds a row; otherwise pay_date stays exactly as uploaded.
                Result re = GetSupCustInfo(m.master.sup_no, "S", out check_out_flag, out check_out_day, out check_out_date);
                if (re.bResult)
                {
                    // The payment rule needs a base date. It is the uploaded oper_date or, when
                    // none was sent, the current time.
                    DateTime oper_date = DateTime.Now;
                    if (m.master.oper_date.HasValue)
                    {
                        oper_date = m.master.oper_date.Value;
                    }
                    Log.WriteDebug(GetType(), "付款日期1：" + m.master.pay_date);
                    // The settlement day and date strings go through ToIntEx first. The rule's
                    // result overwrites pay_date on the uploaded model itself, and that value is
                    // what gets bound to @pay_date below.
                    m.master.pay_date = new BizRule().SupCustDateRule(check_out_flag, check_out_day.ToIntEx(), check_out_date.ToIntEx(), oper_date);
                    Log.WriteDebug(GetType(), "付款日期2：" + m.master.pay_date);
                }


                //实际总金额
                decimal _sheetAmt = 0;

                // branchNo feeds both branch_no and create_branch. A null branch_no would throw at
                // the Length test further down.
                string branchNo = m.master.branch_no;

                #region master
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO co_t_order_main(p_sheet_no,sheet_no,sup_no,order_man,oper_id,valid_date,oper_date,");
                strSql.Append("total_amount,paid_amount,trans_no,order_status,coin_code,branch_no,sale_way,");
                strSql.Append("approve_man,num1,num2,num3,discount,send_addr,approve_flag,memo,approveed_id,del_flag,create_branch,pay_date ");
                // Several columns are fixed in the SQL text: p_sheet_no '', paid_amount 0,
                // trans_no 'P', order_status '0', sale_way 'A', approve_man '0', num1 to num3 0,
                // discount 1, send_addr '', approveed_id '0' and del_flag '0'. Only the @-named
                // values come from the upload.
                strSql.Append(")VALUES('',@sheet_no,@sup_no,@order_man,@oper_id,@valid_date,@oper_date,");
                strSql.Append("@total_amount,0,'P','0',@coin_code,@branch_no,'A',");
                strSql.Append("'0',0,0,0,1,'',@approve_flag,@memo,'0','0',@create_branch,@pay_date )");
                parameters = new SqlParameter[] {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@sup_no", SqlDbType.VarChar,8),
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
					new SqlParameter("@pay_date",SqlDbType.DateTime)
                };
                parameters[0].Value = m.master.sheet_no;
                parameters[1].Value = m.master.sup_no;
                // order_man is filled from the upload's deal_man field.
                parameters[2].Value = m.master.deal_man;
                parameters[3].Value = m.master.oper_id;
                // A missing valid_date defaults to fifteen days after the moment of upload, not
                // fifteen days after oper_date.
                parameters[4].Value = m.master.valid_date == null ? DateTime.Now.AddDays(15) : m.master.valid_date;
                parameters[5].Value = m.master.oper_date;
                // total_amount takes the uploaded sheet_amt unchanged. The loop below accepts the
                // sheet only if the line amounts sum to exactly this value.
                parameters[6].Value = m.master.sheet_amt;
                parameters[7].Value = string.IsNullOrWhiteSpace(m.master.coin_code) ? "RMB" : m.master.coin_code;
                parameters[8].Value = branchNo;
                // As in JhAdd, approve_flag starts as "0" regardless of the upload.
                parameters[9].Value = "0";
                parameters[10].Value = m.master.m_memo;
                // create_branch keeps the first two characters of branchNo when it is longer than
                // two. For example, "010203" stores "01", while "01" or "1" is stored unchanged.
                parameters[11].Value = branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo;
                parameters[12].Value = m.master.pay_date;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_main表]新增 参数：sheet_no " + parameters[0].Value + ",sup_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #region detail
                foreach (po_detail model in m.detail)
                {
                    // Lines are checked against the item table. Unlike JhAdd, the stored item_no
                    // and barcode come from the lookup result rather than from the upload.
                    bi_t_item_infoResult infoResult = new BizGoods().GetInfo(model.item_id);
                    if (infoResult == null || infoResult.item_subno == null)
                    {
                        result.errMsg = "采购订货单号[" + m.master.sheet_no + "] 与其关联的商品ID:" + model.item_id + " 不存在!";
                        return result;
                    }

                    //校正最大包装量
                    if (model.max_pack == 1)
                    {
                        // The Length test keeps Substring from throwing on a one-character
                        // item_id.
                        if (model.item_id.Length >= 2 && (model.item_id.Substring(0, 2) == "PK"))
                        {
                            model.max_pack = new BizGoods().GetItemUnit(model.item_id);
                        }
                    }

                    //累加
                    _sheetAmt = _sheetAmt + UtilityHandler.ToDecimalEx(model.sub_amt);

                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO co_t_order_child(sheet_no,item_no,unit_no,unit_factor, source_price,in_price,");
                    strSql.Append("order_qnty,sub_amount,real_qty,other1,num1,num2,num3,barcode,sheet_sort,discount,real_nprice,sub_namt,tax_rate,tax_amt");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@in_price,");
                    strSql.Append("@order_qnty,@sub_amount,0,@other1,0,0,0,@barcode,@sheet_sort,@discount,@real_nprice,@sub_namt,@tax_rate,@tax_amt)");
                    parameters = new SqlParameter[] {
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
				        new SqlParameter("@tax_rate",SqlDbType.Decimal,8),
				        new SqlParameter("@tax_amt",SqlDbType.Decimal,24)
                    };
                    parameters[0].Value = model.sheet_no;
                    // The stored item_no comes from infoResult, so a line is saved under the item
                    // number the lookup returned.
                    parameters[1].Value = infoResult.item_no;
                    parameters[2].Value = model.unit_no;
                    // unit_factor is the possibly corrected max_pack from above, so the correction
                    // must stay before this assignment.
                    parameters[3].Value = model.max_pack;
                    parameters[4].Value = model.org_prc;
                    parameters[5].Value = model.real_prc;
                    parameters[6].Value = model.sub_qty;
                    // Precision 18 and scale 4 send order_qnty as decimal(18,4), which allows
                    // fourteen digits before the point and four after.
                    parameters[6].Precision = 18;
                    parameters[6].Scale = 4;
                    parameters[7].Value = model.sub_amt;
                    parameters[8].Value = model.m_memo;
                    parameters[9].Value = infoResult.barcode;
                    parameters[10].Value = model.sheet_sort;
                    parameters[11].Value = model.zk_rate;
                    parameters[12].Value = model.real_nprice;
                    parameters[13].Value = model.sub_namt;
                    parameters[14].Value = model.tax_rate;
                    parameters[15].Value = model.tax_amt;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[co_t_order_child表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + ",unit_factor=" + model.max_pack + " ；SQL语句：" + strSql.ToString());
                }
                #endregion


                //整个单据的总金额
                if (_sheetAmt != m.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + m.master.sheet_no + "] 金额不相等 " + _sheetAmt + "," + m.master.sheet_amt;
                    return result;
                }
            }


            // Same single-call execution as in JhAdd; approval runs only if it reports more than
            // zero.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {

                result.errMsg = "上传成功！";
                result.bResult = true;

                foreach (poUpdata model in models)
                {
                    if (model.is_approve == "1")
                    {
                        SaveReturnResult returnResult = new SaveReturnResult();
                        // The route is chosen per sheet by the same pr_sheet_appr_pb lookup as in
                        // JhAdd.
                        if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                            // A legacy failure is recorded and the next sheet is still processed.
                            // The signature upload below is then skipped, because boolReturn is
                            // false.
                            returnResult = ApprovePo(model.master.branch_no, model.master.sheet_no, model.master.oper_id);
                            if (!returnResult.boolReturn)
                            {
                                result.approveErr = returnResult.errmessage; ;
                            }
                        }
                        else //////////////有生成审核表的版本，使用这个版本的通用审核方式
                        {
                            Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                            // Generic route with type code "PO". A failure ends the method with
                            // bResult still true and later sheets untouched.
                            returnResult = qtup.CheckOrderByAll("PO", model.master.sheet_no, "co_t_order_main", "approve_flag", model.master.oper_id, model.master.cm_branch, model.master.computer_name, "采购订货单", model.master.appr_text);
                            if (!returnResult.boolReturn)
                            {
                                result.approveErr = returnResult.errmessage;
                                return result;
                            }
                        }
                        // On the PO path, the signature is uploaded after either approval route once
                        // it succeeds, not only after the generic one.
                        if (returnResult.boolReturn && model.signature != null && !string.IsNullOrWhiteSpace(model.signature.picture))
                        {
                            Result picRes = lsup.UpPic(model.signature, returnResult.message, returnResult.message2);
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
        /// Approves a saved purchase order the older way. It fails when the sheet does not exist,
        /// is already approved (approve_flag '1'), or has no line with a positive order quantity.
        /// Only then does it call CheckAllOrder. Exceptions are logged and their message is
        /// returned as the error message.
        /// </summary>
        public SaveReturnResult ApprovePo(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult results = new SaveReturnResult();
            results.boolReturn = false;
            results.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核采购订货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                //单据存在判断
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return results;
                }
                if (DbHelperSQL.GetCount("co_t_order_main", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return results;
                }
                //检查是否存在明细
                if (DbHelperSQL.GetCount("co_t_order_child", string.Format(" sheet_no='{0}' And IsNull(order_qnty,0) > 0 ", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return results;
                }

                // The call targets co_t_order_main with type "PO", and its result becomes the
                // return value.
                results = qtup.CheckAllOrder("PO", sheetNo, "co_t_order_main", branchNo, operId, "采购订货单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                results.errmessage = ex.Message;
            }
            return results;
        }

        /// <summary>
        /// 采购入库
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PiAdd(List<piUpdata> models)
        {
            // Saves receipt sheets into ic_t_inout_store_master and ic_t_inout_store_detail,
            // following PoAdd's pattern: supplier-based pay_date, item lookup with the PK unit
            // correction, and an exact line-amount check against sheet_amt. After the write, each
            // sheet marked for approval must also pass GetCheckRecord before either approval route
            // runs.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            foreach (piUpdata m in models)
            {
                if (m.master == null || m.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // The table name passed is ic_t_inout_store_master, the same one RoAdd passes,
                // since both kinds of sheet are stored there.
                result = qtup.ChkIsSheetNo(null, m.master.sheet_no, "ic_t_inout_store_master", m.master.oper_date.HasValue ? Convert.ToDateTime(m.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;

                string check_out_flag = string.Empty;
                string check_out_day = string.Empty;
                string check_out_date = string.Empty;
                // The supplier lookup and the pay_date recalculation work exactly as in PoAdd.
                Result re = GetSupCustInfo(m.master.sup_no, "S", out check_out_flag, out check_out_day, out check_out_date);
                if (re.bResult)
                {
                    DateTime oper_date = DateTime.Now;
                    if (m.master.oper_date.HasValue)
                    {
                        oper_date = m.master.oper_date.Value;
                    }
                    Log.WriteDebug(GetType(), "付款日期1：" + m.master.pay_date);
                    m.master.pay_date = new BizRule().SupCustDateRule(check_out_flag, check_out_day.ToIntEx(), check_out_date.ToIntEx(), oper_date);
                    Log.WriteDebug(GetType(), "付款日期2：" + m.master.pay_date);
                }

                //实际总金额
                decimal _sheetAmt = 0;

                string branchNo = m.master.branch_no;

                #region master
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ic_t_inout_store_master(");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,");
                strSql.Append("other2,display_flag,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,approveed_id,create_branch,local_date,sale_no,coin_no ");
                strSql.Append(")VALUES(");
                // Fixed values in the SQL: trans_no 'A', db_no '+', pay_way '', approve_flag '0',
                // display_flag '1', tax_amount 0, discount 1, approve_man '0', num1 to num3 0,
                // send_addr '' and approveed_id '0'.
                strSql.Append("@sheet_no,@voucher_no,'A','+',@branch_no,@cust_no,'',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,'',@jh,'0',@create_branch,@local_date,@sale_no,@coin_no)");
                parameters = new SqlParameter[] {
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
                    new SqlParameter("@other1", SqlDbType.VarChar,60),
                    new SqlParameter("@jh", SqlDbType.VarChar,40),
                    new SqlParameter("@create_branch", SqlDbType.VarChar,6),
					new SqlParameter("@local_date", SqlDbType.DateTime),
					new SqlParameter("@sale_no", SqlDbType.VarChar,1),
					new SqlParameter("@coin_no", SqlDbType.VarChar,3)
                };
                parameters[0].Value = m.master.sheet_no;
                parameters[1].Value = m.master.voucher_no;
                parameters[2].Value = branchNo;
                parameters[3].Value = m.master.sup_no;
                // inout_amount and total_amount both receive the uploaded sheet_amt, which the
                // line-sum check further down must confirm.
                parameters[4].Value = m.master.sheet_amt;
                parameters[5].Value = m.master.sheet_amt;
                parameters[6].Value = m.master.oper_id;
                parameters[7].Value = m.master.deal_man;
                parameters[8].Value = m.master.oper_date;
                parameters[9].Value = m.master.pay_date;
                // m_memo is bound to @other1, which the SQL writes into the other2 column.
                parameters[10].Value = m.master.m_memo;
                // jh is always written as an empty string.
                parameters[11].Value = "";
                parameters[12].Value = branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo;
                // local_date repeats oper_date rather than taking the time of upload.
                parameters[13].Value = m.master.oper_date;
                // sale_no falls back to "A" and coin_no to "RMB" when the uploaded value is blank
                // or whitespace.
                parameters[14].Value = string.IsNullOrWhiteSpace(m.master.sale_no) ? "A" : m.master.sale_no;
                parameters[15].Value = string.IsNullOrWhiteSpace(m.master.coin_no) ? "RMB" : m.master.coin_no;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",voucher_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #region detail
                foreach (pi_detail model in m.detail)
                {
                    //取商品主信息
                    bi_t_item_infoResult infoResult = new BizGoods().GetInfo(model.item_id);
                    if (infoResult == null || infoResult.item_subno == null)
                    {
                        result.errMsg = "入库验收单号[" + m.master.sheet_no + "] 与其关联的商品ID:" + model.item_id + " 不存在!";
                        return result;
                    }

                    //校正最大包装量
                    if (model.max_pack == 1)
                    {
                        if (model.item_id.Length >= 2 && (model.item_id.Substring(0, 2) == "PK"))
                        {
                            model.max_pack = new BizGoods().GetItemUnit(model.item_id);
                        }
                    }

                    //累加
                    _sheetAmt = _sheetAmt + UtilityHandler.ToDecimalEx(model.sub_amt);

                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,real_nprice,sub_namt,approve_date,valid_date,birth_date,tax,tax_amt");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,@cost_price,");
                    strSql.Append("@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,@discount,@voucher_no,");
                    strSql.Append("@voucher_sheet_sort,@order_freeqty,@real_nprice,@sub_namt,@approve_date,@valid_date,@birth_date,@tax,@tax_amt)");
                    parameters = new SqlParameter[] {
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
                        new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                        new SqlParameter("@voucher_sheet_sort", SqlDbType.Int),
                        new SqlParameter("@order_freeqty",SqlDbType.Decimal,14),
                        new SqlParameter("@real_nprice",SqlDbType.Decimal,24),
                        new SqlParameter("@sub_namt",SqlDbType.Decimal,24),
                        new SqlParameter("@approve_date", SqlDbType.DateTime),
                        new SqlParameter("@valid_date", SqlDbType.DateTime),
                        new SqlParameter("@birth_date", SqlDbType.DateTime),
                        new SqlParameter("@tax",SqlDbType.Decimal,8),
                        new SqlParameter("@tax_amt",SqlDbType.Decimal,24)
                    };
                    parameters[0].Value = model.sheet_no;
                    // item_no and barcode come from the item lookup, as in PoAdd.
                    parameters[1].Value = infoResult.item_no;
                    parameters[2].Value = model.unit_no;
                    parameters[3].Value = model.max_pack;
                    parameters[4].Value = model.org_prc;
                    parameters[5].Value = model.orgi_price;
                    parameters[6].Value = model.real_prc;
                    parameters[7].Value = model.cost_prc;
                    // The in_qty column receives the line's sub_qty through @sale_qnty, as
                    // decimal(18,4). ApprovePi later requires in_qty above zero, so sub_qty
                    // decides whether the sheet can be approved.
                    parameters[8].Value = model.sub_qty;
                    parameters[8].Precision = 18;
                    parameters[8].Scale = 4;
                    parameters[9].Value = model.sub_amt;
                    parameters[10].Value = model.m_memo;
                    parameters[11].Value = infoResult.barcode;
                    parameters[12].Value = model.sheet_sort;
                    // ret_qnty receives the line's own in_qty field, which is separate from the
                    // sub_qty stored in the in_qty column.
                    parameters[13].Value = model.in_qty;
                    parameters[14].Value = model.zk_rate;
                    parameters[15].Value = model.voucher_no;
                    parameters[16].Value = model.voucher_sort;
                    parameters[17].Value = model.order_freeqty;
                    parameters[18].Value = model.real_nprice;
                    parameters[19].Value = model.sub_namt;

                    // approve_date on each line comes from the master, not from the line.
                    parameters[20].Value = m.master.approve_date;
                    parameters[21].Value = model.valid_date;
                    // birth_date is filled from the line's begin_date.
                    parameters[22].Value = model.begin_date;

                    parameters[23].Value = model.tax;
                    parameters[24].Value = model.tax_amt;

                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion


                //整个单据的总金额
                if (_sheetAmt != m.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + m.master.sheet_no + "] 金额不相等 " + _sheetAmt + "," + m.master.sheet_amt;
                    return result;
                }
            }


            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;

                foreach (piUpdata m in models)
                {
                    if (m.is_approve == "1")
                    {
                        // Approval first asks GetCheckRecord, keyed by the first two characters of
                        // sheet_no and by the full sheet_no. A sheet_no shorter than two
                        // characters makes Substring throw here, after the data is already saved.
                        Result r = new BizRule().GetCheckRecord(m.master.sheet_no.Substring(0, 2), m.master.sheet_no);
                        // Only a key of "0" lets the sheet be approved. Any other key puts
                        // r.errMsg into approveErr and moves on to the next sheet.
                        if (r.key == "0")
                        {
                            SaveReturnResult returnResult = new SaveReturnResult();
                            if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // A legacy failure is recorded and the loop continues, as in
                                // PoAdd.
                                returnResult = ApprovePi(m.master.branch_no, m.master.sheet_no, m.master.oper_id);
                                if (!returnResult.boolReturn)
                                {
                                    result.approveErr = returnResult.errmessage;
                                }
                            }
                            else ////////////有生成审核表的版本，使用这个版本的通用审核方式
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Generic route with type code "PI". A failure ends the method,
                                // leaving later sheets unapproved.
                                returnResult = qtup.CheckOrderByAll("PI", m.master.sheet_no, "ic_t_inout_store_master", "approve_flag", m.master.oper_id, m.master.cm_branch, m.master.computer_name, "采购入库验收单", m.master.appr_text);
                                if (!returnResult.boolReturn)
                                {
                                    result.approveErr = returnResult.errmessage;
                                    return result;
                                }
                            }
                            // The signature is sent only after a successful approval on either
                            // route. It uses the message values from that approval's result.
                            if (returnResult.boolReturn && m.signature != null && !string.IsNullOrWhiteSpace(m.signature.picture))
                            {
                                Result picRes = lsup.UpPic(m.signature, returnResult.message, returnResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            // This message replaces whatever approveErr held, so only the most
                            // recent gate or approval message is kept.
                            result.approveErr = r.errMsg;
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
        /// Legacy approval for a receipt sheet: existence, not-yet-approved and detail checks, then
        /// CheckAllOrder with type "PI". Any exception is logged and its message returned with
        /// boolReturn false.
        /// </summary>
        public SaveReturnResult ApprovePi(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult results = new SaveReturnResult();
            results.boolReturn = false;
            results.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核采购入库验收 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                //单据存在判断
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return results;
                }
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return results;
                }
                //检查是否存在明细
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0) > 0 ", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return results;
                }

                results = qtup.CheckAllOrder("PI", sheetNo, "ic_t_inout_store_master", branchNo, operId, "采购入库验收单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                results.errmessage = ex.Message;
            }
            return results;
        }

        /// <summary>
        /// 采购退货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result RoAdd(List<roUpdata> models)
        {
            // Saves return sheets into the same ic_t_inout_store tables as PiAdd, with trans_no
            // 'F'. There is no supplier lookup, so pay_date is stored as uploaded. The detail rows
            // also carry appoint columns copied from the voucher fields. Approval is gated by
            // GetCheckRecord, and the signature step at the end does not look at the approval
            // outcome.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            foreach (roUpdata m in models)
            {
                if (m.master == null || m.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                result = qtup.ChkIsSheetNo(null, m.master.sheet_no, "ic_t_inout_store_master", m.master.oper_date.HasValue ? Convert.ToDateTime(m.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;

                //实际总金额
                decimal _sheetAmt = 0;

                string branchNo = m.master.branch_no;

                #region master
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ic_t_inout_store_master(");
                strSql.Append("sheet_no,voucher_no,trans_no,db_no,branch_no,supcust_no,pay_way,inout_amount,total_amount,approve_flag,oper_id,deal_man,");
                strSql.Append("oper_date,pay_date,other2,display_flag,tax_amount,discount,approve_man,num1,num2,num3,send_addr,jh,create_branch,sale_no,coin_no ");
                strSql.Append(")VALUES(");
                // The fixed values match PiAdd's except trans_no, which is 'F' here. This insert
                // has no approveed_id or local_date column.
                strSql.Append("@sheet_no,@voucher_no,'F','+',@branch_no,@cust_no,'',@real_amount,@total_amount,'0',@oper_id,@sale_man,");
                strSql.Append("@oper_date,@pay_date,@other1,'1',0,1,'0',0,0,0,'',@jh,@create_branch,@sale_no,@coin_no)");
                parameters = new SqlParameter[] {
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
                    new SqlParameter("@other1", SqlDbType.VarChar,60),
                    new SqlParameter("@jh", SqlDbType.VarChar,40),
                    new SqlParameter("@create_branch", SqlDbType.VarChar,6),
                    new SqlParameter("@sale_no", SqlDbType.VarChar,1),
					new SqlParameter("@coin_no", SqlDbType.VarChar,3)
                };
                parameters[0].Value = m.master.sheet_no;
                parameters[1].Value = m.master.voucher_no;
                parameters[2].Value = branchNo;
                parameters[3].Value = m.master.sup_no;
                parameters[4].Value = m.master.sheet_amt;
                parameters[5].Value = m.master.sheet_amt;
                parameters[6].Value = m.master.oper_id;
                parameters[7].Value = m.master.deal_man;
                parameters[8].Value = m.master.oper_date;
                // pay_date is bound as uploaded; no settlement rule is applied to these sheets.
                parameters[9].Value = m.master.pay_date;
                parameters[10].Value = m.master.m_memo;
                parameters[11].Value = "";
                parameters[12].Value = branchNo.Length > 2 ? branchNo.Substring(0, 2) : branchNo;
                parameters[13].Value = string.IsNullOrWhiteSpace(m.master.sale_no) ? "A" : m.master.sale_no;
                parameters[14].Value = string.IsNullOrWhiteSpace(m.master.coin_no) ? "RMB" : m.master.coin_no;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_master表]新增 参数：sheet_no " + parameters[0].Value + ",voucher_no " + parameters[1].Value + ",branch_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #region detail
                foreach (ro_detail model in m.detail)
                {
                    //取商品主信息
                    bi_t_item_infoResult infoResult = new BizGoods().GetInfo(model.item_id);
                    if (infoResult == null || infoResult.item_subno == null)
                    {
                        result.errMsg = "采购退货单号[" + m.master.sheet_no + "] 与其关联的商品ID:" + model.item_id + " 不存在!";
                        return result;
                    }

                    //校正最大包装量
                    if (model.max_pack == 1)
                    {
                        if (model.item_id.Length >= 2 && (model.item_id.Substring(0, 2) == "PK"))
                        {
                            model.max_pack = new BizGoods().GetItemUnit(model.item_id);
                        }
                    }

                    //累加
                    _sheetAmt = _sheetAmt + UtilityHandler.ToDecimalEx(model.sub_amt);

                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ic_t_inout_store_detail(sheet_no,item_no,unit_no,unit_factor,source_price,orgi_price,valid_price,");
                    strSql.Append("cost_price,in_qty,sub_amount,is_tax,other1,num1,num2,num3,barcode,sheet_sort,ret_qnty,");
                    strSql.Append("discount,voucher_no,voucher_sheet_sort,order_freeqty,appoint_no,appoint_sort,real_nprice,sub_namt");
                    strSql.Append(",approve_date,appoint_qty,appoint_tkey,appoint_pact,valid_date,tax,tax_amt,appoint_type,appoint_dsort)VALUES(");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@org_prc,@orgi_price,@real_price,");
                    strSql.Append("@cost_price,@sale_qnty,@sale_money,'0',@other1,0,0,0,@barcode,@sheet_sort,@ret_qnty,");
                    strSql.Append("@discount,@voucher_no,@voucher_sheet_sort,0,@appoint_no,@appoint_sort,@real_nprice,@sub_namt");
                    strSql.Append(",@approve_date,@appoint_qty,@appoint_tkey,@appoint_pact,@valid_date,@tax,@tax_amt,@appoint_type,@appoint_dsort )");
                    parameters = new SqlParameter[] {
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
                    new SqlParameter("@voucher_no",SqlDbType.VarChar,14),
                    new SqlParameter("@voucher_sheet_sort",SqlDbType.Int),
                    new SqlParameter("@appoint_no",SqlDbType.VarChar,14),
                    new SqlParameter("@appoint_sort",SqlDbType.Int),
                    new SqlParameter("@real_nprice",SqlDbType.Decimal,24),
                    new SqlParameter("@sub_namt",SqlDbType.Decimal,24),
                    new SqlParameter("@approve_date",SqlDbType.DateTime),
                    new SqlParameter("@appoint_qty",SqlDbType.Int),
                    new SqlParameter("@appoint_tkey",SqlDbType.Int),
                    new SqlParameter("@appoint_pact",SqlDbType.VarChar,8),
                    new SqlParameter("@valid_date",SqlDbType.DateTime),
                    new SqlParameter("@tax",SqlDbType.Decimal,8),
                    new SqlParameter("@tax_amt",SqlDbType.Decimal,24),
                    new SqlParameter("@appoint_type",SqlDbType.VarChar,50),
                    new SqlParameter("@appoint_dsort",SqlDbType.Int)
                  };
                    parameters[0].Value = model.sheet_no;
                    parameters[1].Value = infoResult.item_no;
                    parameters[2].Value = model.unit_no;
                    parameters[3].Value = model.max_pack;
                    parameters[4].Value = model.org_prc;
                    parameters[5].Value = model.orgi_price;
                    parameters[6].Value = model.real_prc;
                    parameters[7].Value = model.cost_prc;
                    // sub_qty is written to both in_qty here and ret_qnty a few parameters further
                    // on, without the precision setting PiAdd uses.
                    parameters[8].Value = model.sub_qty;
                    parameters[9].Value = model.sub_amt;
                    parameters[10].Value = model.m_memo;
                    parameters[11].Value = infoResult.barcode;
                    parameters[12].Value = model.sheet_sort;
                    parameters[13].Value = model.sub_qty;
                    parameters[14].Value = model.zk_rate;
                    parameters[15].Value = model.voucher_no;
                    parameters[16].Value = model.voucher_sort;
                    // appoint_no and appoint_sort repeat voucher_no and voucher_sort, and
                    // appoint_dsort further down does the same. One voucher reference therefore
                    // fills all three.
                    parameters[17].Value = model.voucher_no;
                    parameters[18].Value = model.voucher_sort;
                    parameters[19].Value = model.real_nprice;
                    parameters[20].Value = model.sub_namt;

                    // As in PiAdd, each line takes approve_date from the master.
                    parameters[21].Value = m.master.approve_date;
                    parameters[22].Value = model.appoint_qty;
                    parameters[23].Value = model.appoint_tkey;
                    // appoint_pact takes the master's sup_no rather than a value from the line.
                    parameters[24].Value = m.master.sup_no;//appoint_pact
                    parameters[25].Value = model.valid_date;
                    parameters[26].Value = model.tax;
                    parameters[27].Value = model.tax_amt;
                    parameters[28].Value = model.appoint_type;
                    parameters[29].Value = model.voucher_sort;

                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_inout_store_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_id " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion


                //整个单据的总金额
                if (_sheetAmt != m.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + m.master.sheet_no + "] 金额不相等 " + _sheetAmt + "," + m.master.sheet_amt;
                    return result;
                }
            }


            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (roUpdata m in models)
                {
                    if (m.is_approve == "1")
                    {
                        // The same GetCheckRecord gate as in PiAdd, with the same two-character
                        // precondition on sheet_no.
                        Result r = new BizRule().GetCheckRecord(m.master.sheet_no.Substring(0, 2), m.master.sheet_no);
                        if (r.key == "0")
                        {
                            SaveReturnResult returnResult = new SaveReturnResult();
                            if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // A legacy failure is recorded and the loop continues to the next
                                // sheet.
                                returnResult = ApproveRo(m.master.branch_no, m.master.sheet_no, m.master.oper_id);
                                if (!returnResult.boolReturn)
                                {
                                    result.approveErr = returnResult.errmessage;
                                }
                            }
                            else ////////////有生成审核表的版本，使用这个版本的通用审核方式
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Generic route with type code "RO" on ic_t_inout_store_master. A
                                // failure ends the method.
                                returnResult = qtup.CheckOrderByAll("RO", m.master.sheet_no, "ic_t_inout_store_master", "approve_flag", m.master.oper_id, m.master.cm_branch, m.master.computer_name, "采购退货单", m.master.appr_text);
                                if (!returnResult.boolReturn)
                                {
                                    result.approveErr = returnResult.errmessage;
                                    return result;
                                }
                            }
                            // The signature step runs whenever a picture is present, without
                            // testing returnResult.boolReturn. After a failed legacy approval,
                            // UpPic is therefore still called with that result's message values.
                            if (m.signature != null && !string.IsNullOrWhiteSpace(m.signature.picture))
                            {
                                Result picRes = lsup.UpPic(m.signature, returnResult.message, returnResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            result.approveErr = r.errMsg;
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
        /// Legacy approval for a return sheet, using the same three checks as ApprovePi on the same
        /// tables and finishing with CheckAllOrder type "RO".
        /// </summary>
        public SaveReturnResult ApproveRo(string branchNo, string sheetNo, string operId)
        {
            SaveReturnResult results = new SaveReturnResult();
            results.boolReturn = false;
            results.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核采购退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                //单据存在判断
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return results;
                }
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'')!= '1'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return results;
                }
                //检查是否存在明细
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no ='{0}' And IsNull(in_qty,0)> 0 ", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return results;
                }

                results = qtup.CheckAllOrder("RO", sheetNo, "ic_t_inout_store_master", branchNo, operId, "采购退货单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                results.errmessage = ex.Message;
            }
            return results;
        }

        /// <summary>
        /// 供应商
        /// </summary>
        /// <param name="supNo"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public Result GetSupCustInfo(string supNo, string flag, out string check_out_flag, out string check_out_day, out string check_out_date)
        {
            // Reads the settlement fields of one partner row in bi_t_supcust_info; flag selects
            // the partner kind, and PoAdd and PiAdd pass "S". bResult is true when at least one
            // row matches. With no match it stays false and all three outputs are empty strings.
            Result result = new Result();
            result.bResult = false;
            check_out_flag = string.Empty;
            check_out_day = string.Empty;
            check_out_date = string.Empty;

            // supcust_no is trimmed on both sides in SQL, so a stored ' 001 ' matches supNo "001".
            // supNo itself is not trimmed, only quote-doubled by SqlText.
            DataTable dtSC = DbHelperSQL.QueryTable(string.Format("SELECT check_out_flag,check_out_day,check_out_date FROM bi_t_supcust_info WHERE LTrim(RTrim(supcust_no)) ='{0}'  AND supcust_flag = '{1}' ", SqlText(supNo), SqlText(flag)));
            if (dtSC != null && dtSC.Rows != null && dtSC.Rows.Count > 0)
            {
                // If several rows match, each overwrites the outputs, so the last row returned
                // decides. ToStringEx converts each column value to text.
                foreach (DataRow dr in dtSC.Rows)
                {
                    check_out_flag = dr["check_out_flag"].ToStringEx();
                    check_out_day = dr["check_out_day"].ToStringEx();
                    check_out_date = dr["check_out_date"].ToStringEx();

                    result.bResult = true;
                }
            }
            return result;
        }



        /// <summary>
        /// 采购调入
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result TzAdd(List<piUpdata> models)
        {
            // Every call throws NotImplementedException, and no upload is done for this list.
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// 配送验收
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result GspAdd(List<piUpdata> models)
        {
            // Every call throws NotImplementedException, the same as TzAdd.
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// 计划退货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result JaAdd(List<JaUpdata> models)
        {
            // Saves return-plan sheets into th_t_plan_master and th_t_plan_detail with an exact
            // th_amt total check. Unlike JhAdd, approve_flag and valid_day are taken straight from
            // the upload. Approval differs from the other methods: a legacy failure ends the
            // method, and a generic failure reporting "业务不支持" falls back to ApprovePlan.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            foreach (JaUpdata m in models)
            {
                if (m.master == null || m.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Logged before the sheet-number check, so a rejected sheet still leaves its
                // number in the debug log.
                Log.WriteDebug(typeof(BizCaiGouUpload), "[th_t_plan_master表] 企业ID：" + m.master.softid + ",单号：" + m.master.sheet_no);

                result = qtup.ChkIsSheetNo(null, m.master.sheet_no, "th_t_plan_master", m.master.oper_date.HasValue ? Convert.ToDateTime(m.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;

                //实际总金额
                decimal _sheetAmt = 0;

                string branchNo = m.master.branch_no;

                #region master
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO th_t_plan_master (");
                strSql.Append("sheet_no,branch_no,deal_man,oper_id,oper_Date,valid_day,approve_flag,approve_man,other1,other3,num1,num2,num3,create_branch ");
                strSql.Append(")VALUES(");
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
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@other3", SqlDbType.VarChar,60),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6)
                };
                parameters[0].Value = m.master.sheet_no;
                parameters[1].Value = branchNo;
                parameters[2].Value = m.master.deal_man;
                parameters[3].Value = m.master.oper_id;
                parameters[4].Value = m.master.oper_date;
                // valid_day and approve_flag are bound as uploaded, with no default value and no
                // forced "0".
                parameters[5].Value = m.master.valid_day;
                parameters[6].Value = m.master.approve_flag;
                parameters[7].Value = m.master.approve_man;
                parameters[8].Value = m.master.other1;
                parameters[9].Value = m.master.other3;
                // create_branch comes from the upload as is, not cut from branch_no as in PoAdd.
                parameters[10].Value = m.master.create_branch;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[th_t_plan_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #region detail
                foreach (th_t_plan_detail model in m.detail)
                {
                    //取商品主信息
                    bi_t_item_infoResult infoResult = new BizGoods().GetInfo(model.item_no);
                    // The test here is on item_no rather than item_subno, unlike the other upload
                    // methods.
                    if (infoResult == null || infoResult.item_no == null)
                    {
                        result.errMsg = "采购退货计划单号[" + m.master.sheet_no + "] 与其关联的商品ID:" + model.item_no + " 不存在!";
                        return result;
                    }


                    //累加
                    _sheetAmt = _sheetAmt + UtilityHandler.ToDecimalEx(model.th_amt);

                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO th_t_plan_detail (sheet_no,item_no,unit_no,unit_factor,source_price,th_qty,th_prc,th_amt,");
                    strSql.Append(" other1,barcode,sheet_sort,sup_no,color_no,cm_no,batch_no) VALUES (");
                    strSql.Append("@sheet_no,@item_no,@unit_no,@unit_factor,@source_price,@th_qty,@th_prc,@th_amt,");
                    // color_no, cm_no and batch_no are fixed to '0' in the SQL text.
                    strSql.Append("@other1,@barcode,@sheet_sort,@sup_no, '0', '0','0' )");
                    parameters = new SqlParameter[] {
					    new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					    new SqlParameter("@item_no", SqlDbType.VarChar,13),
					    new SqlParameter("@unit_no", SqlDbType.VarChar,10),
					    new SqlParameter("@unit_factor", SqlDbType.Decimal,14),
					    new SqlParameter("@source_price", SqlDbType.Decimal,14),
					    new SqlParameter("@th_qty", SqlDbType.Decimal,14),
					    new SqlParameter("@th_prc", SqlDbType.Decimal,14),
					    new SqlParameter("@th_amt", SqlDbType.Decimal,14),
					    new SqlParameter("@other1", SqlDbType.VarChar,60),
                        new SqlParameter("@barcode", SqlDbType.VarChar,25),
					    new SqlParameter("@sheet_sort", SqlDbType.Int),
					    new SqlParameter("@sup_no", SqlDbType.VarChar,10),
                    };
                    parameters[0].Value = model.sheet_no;
                    // item_no and barcode come from the item lookup, as in PoAdd.
                    parameters[1].Value = infoResult.item_no;
                    parameters[2].Value = model.unit_no;
                    parameters[3].Value = model.unit_factor;
                    parameters[4].Value = model.source_price;
                    parameters[5].Value = model.th_qty;
                    parameters[6].Value = model.th_prc; ;
                    parameters[7].Value = model.th_amt;
                    // The other1 column receives the line's other3 field.
                    parameters[8].Value = model.other3;
                    parameters[9].Value = infoResult.barcode;
                    parameters[10].Value = model.sheet_sort;
                    parameters[11].Value = model.sup_no;

                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[th_t_plan_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

                //检查整个金额是否吻合
                if (_sheetAmt != m.master.sheet_amt)
                {
                    result.errMsg = "上传单号[" + m.master.sheet_no + "] 金额不相等 " + _sheetAmt + "," + m.master.sheet_amt;
                    return result;
                }
            }


            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {

                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (JaUpdata m in models)
                {
                    if (m.is_approve == "1")
                    {
                        // The GetCheckRecord gate works as in PiAdd.
                        Result r = new BizRule().GetCheckRecord(m.master.sheet_no.Substring(0, 2), m.master.sheet_no);
                        if (r.key == "0")
                        {
                            SaveReturnResult returnResult = new SaveReturnResult();
                            if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The legacy call also passes cm_branch, and a failure ends the
                                // method instead of moving on to the next sheet.
                                returnResult = ApprovePlan(m.master.branch_no, m.master.sheet_no, m.master.oper_id, m.master.cm_branch);
                                if (!returnResult.boolReturn)
                                {
                                    result.approveErr = returnResult.errmessage;
                                    return result;
                                }
                            }
                            else ////////////有生成审核表的版本，使用这个版本的通用审核方式
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                returnResult = qtup.CheckOrderByAll("JA", m.master.sheet_no, "th_t_plan_master", "approve_flag", m.master.oper_id, m.master.cm_branch, m.master.computer_name, "采购退货计划单", m.master.appr_text);
                                if (!returnResult.boolReturn)
                                {
                                    // A generic failure whose errmessage is exactly "业务不支持" is
                                    // retried through ApprovePlan; any other message ends the
                                    // method. If the retry succeeds, returnResult is ApprovePlan's
                                    // result, and the signature below uses its message values.
                                    if (returnResult.errmessage == "业务不支持")
                                    {
                                        Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式2");
                                        returnResult = ApprovePlan(m.master.branch_no, m.master.sheet_no, m.master.oper_id, m.master.cm_branch);
                                        if (!returnResult.boolReturn)
                                        {
                                            result.approveErr = returnResult.errmessage;
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        result.approveErr = returnResult.errmessage;
                                        return result;
                                    }
                                }
                            }
                            // Every failing approval path above returns, so the signature step is
                            // reached only after a successful approval.
                            if (m.signature != null && !string.IsNullOrWhiteSpace(m.signature.picture))
                            {
                                Result picRes = lsup.UpPic(m.signature, returnResult.message, returnResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            result.approveErr = r.errMsg;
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
        /// Legacy approval for return-plan sheets. branchNo appears only in the log line; the final
        /// CheckAllOrder call receives cmBranch instead.
        /// </summary>
        public SaveReturnResult ApprovePlan(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            SaveReturnResult results = new SaveReturnResult();
            results.boolReturn = false;
            results.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核采购退货 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                //单据存在判断
                if (DbHelperSQL.GetCount("th_t_plan_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return results;
                }
                if (DbHelperSQL.GetCount("th_t_plan_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return results;
                }
                //检查是否存在明细
                if (DbHelperSQL.GetCount("th_t_plan_detail", string.Format(" sheet_no ='{0}' And IsNull(th_qty,0) > 0 ", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return results;
                }

                // Type "JA" on th_t_plan_master, with cmBranch in the branch position.
                results = qtup.CheckAllOrder("JA", sheetNo, "th_t_plan_master", cmBranch, operId, "采购退货计划单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                results.errmessage = ex.Message;
            }
            return results;
        }

        /// <summary>
        /// Saves promotion sheets into pm_t_dmspec_master and pm_t_dmspec_detail. There is no
        /// amount total and no item-existence check. Instead, each line is rejected when
        /// SelectDMResult finds an existing promotion for the same item and branch within the
        /// line's period. Approval is gated by GetCheckRecord and uses type code "DZ".
        /// </summary>
        public override Result DMQZZAdd(List<DMQZZUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            foreach (DMQZZUpdata m in models)
            {
                if (m.master == null || m.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouUpload), "[pm_t_dmspec_master表] 企业ID：" + m.master.softid + ",单号：" + m.master.sheet_no);

                // The same sheet-number check as the other methods, against pm_t_dmspec_master.
                result = qtup.ChkIsSheetNo(null, m.master.sheet_no, "pm_t_dmspec_master", m.master.oper_date.HasValue ? Convert.ToDateTime(m.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;

                #region master
                strSql = new StringBuilder();
                strSql.Append("insert into pm_t_dmspec_master(");
                strSql.Append("sheet_no,peridos_no,dm_memo,start_date,end_Date,oper_date,oper_id,approve_flag,memo,other1,create_branch,org_flag,stop_flag)");
                strSql.Append(" values (");
                strSql.Append("@sheet_no,@peridos_no,@dm_memo,@start_date,@end_Date,@oper_date,@oper_id,@approve_flag,@memo,@other1,@create_branch,@org_flag,@stop_flag)");
                parameters = new SqlParameter[] {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@peridos_no", SqlDbType.VarChar,4),
					new SqlParameter("@dm_memo", SqlDbType.VarChar,100),
					new SqlParameter("@start_date", SqlDbType.DateTime),
					new SqlParameter("@end_Date", SqlDbType.DateTime),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@memo", SqlDbType.VarChar,255),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
					new SqlParameter("@org_flag", SqlDbType.Char,1),
                    new SqlParameter("@stop_flag", SqlDbType.VarChar,1)
                };
                parameters[0].Value = m.master.sheet_no;
                parameters[1].Value = m.master.peridos_no;
                parameters[2].Value = m.master.dm_memo;
                parameters[3].Value = m.master.start_date;
                parameters[4].Value = m.master.end_date;
                parameters[5].Value = m.master.oper_date;
                parameters[6].Value = m.master.oper_id;
                // approve_flag, memo, org_flag and stop_flag are all bound as uploaded; no field
                // of this master gets a default.
                parameters[7].Value = m.master.approve_flag;
                parameters[8].Value = m.master.memo;
                parameters[9].Value = m.master.other1;
                parameters[10].Value = m.master.create_branch;
                parameters[11].Value = m.master.org_flag;
                parameters[12].Value = m.master.stop_flag;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[pm_t_dmspec_master表]新增 参数：sheet_no " + parameters[0].Value + ",peridos_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region detail
                foreach (pm_t_dmspec_detail model in m.detail)
                {
                    //查询是否存在同一营业部的同一品同价
                    List<dm_resultResult> dmModels = new BizCaiGouGuanLi().SelectDMResult(model.item_no, model.branch_no, model.start_date.ToString("yyyy-MM-dd HH:mm:ss.000"), model.end_date.ToString("yyyy-MM-dd HH:mm:ss.999"));
                    // Any match rejects the whole batch. The message names the branch and sheet of
                    // the first match.
                    if (dmModels != null && dmModels.Count > 0)
                    {
                        // The item lookup here only supplies a readable name. When it fails or the
                        // name is blank, the message shows the item_no instead.
                        bi_t_item_infoResult itemModel = new BizGoods().GetInfo(model.item_no);
                        dm_resultResult dmModel = dmModels[0];
                        string item_name = model.item_no;
                        if (itemModel != null && !string.IsNullOrWhiteSpace(itemModel.item_name))
                        {
                            item_name = itemModel.item_name;
                        }
                        result.errMsg = "同一个商品，同一个机构，同一时间段，不允许有多个DM促销仓库[" + dmModel.branch_no + "] 商品[" + item_name + "]已存在[" + dmModel.sheet_no + "]中!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_dmspec_detail(");
                    strSql.Append("sheet_no,sheet_sort,item_no,old_price,new_price,start_date,end_date,old_saleprice,new_saleprice,pos_startdate,pos_enddate,branch_no,supcust_no,dm_specflag,other1,stop_flag)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@sheet_sort,@item_no,@old_price,@new_price,@start_date,@end_date,@old_saleprice,@new_saleprice,@pos_startdate,@pos_enddate,@branch_no,@supcust_no,@dm_specflag,@other1,@stop_flag)");
                    parameters = new SqlParameter[] {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
					new SqlParameter("@old_price", SqlDbType.Decimal,9),
					new SqlParameter("@new_price", SqlDbType.Decimal,9),
					new SqlParameter("@start_date", SqlDbType.DateTime),
					new SqlParameter("@end_date", SqlDbType.DateTime),
					new SqlParameter("@old_saleprice", SqlDbType.Decimal,9),
					new SqlParameter("@new_saleprice", SqlDbType.Decimal,9),
					new SqlParameter("@pos_startdate", SqlDbType.DateTime),
					new SqlParameter("@pos_enddate", SqlDbType.DateTime),
					new SqlParameter("@branch_no",SqlDbType.VarChar,1000),
					new SqlParameter("@supcust_no", SqlDbType.VarChar,8),
					new SqlParameter("@dm_specflag",SqlDbType.VarChar,1),
					new SqlParameter("@other1",SqlDbType.VarChar,60),
                    new SqlParameter("@stop_flag", SqlDbType.VarChar,1)
                };
                    parameters[0].Value = model.sheet_no;
                    parameters[1].Value = model.sheet_sort;
                    parameters[2].Value = model.item_no;
                    parameters[3].Value = model.old_price;
                    parameters[4].Value = model.new_price;
                    parameters[5].Value = model.start_date;
                    parameters[6].Value = model.end_date;
                    parameters[7].Value = model.old_saleprice;
                    parameters[8].Value = model.new_saleprice;
                    parameters[9].Value = model.pos_startdate;
                    parameters[10].Value = model.pos_enddate;
                    // branch_no is declared as VarChar 1000, far wider than the branch parameters
                    // elsewhere in this class.
                    parameters[11].Value = model.branch_no;
                    parameters[12].Value = model.supcust_no;
                    parameters[13].Value = model.dm_specflag;
                    parameters[14].Value = model.other1;
                    parameters[15].Value = model.stop_flag;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[pm_t_dmspec_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
            }


            // Same single-call execution as the other upload methods.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {

                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (DMQZZUpdata m in models)
                {
                    if (m.is_approve == "1")
                    {
                        Result r = new BizRule().GetCheckRecord(m.master.sheet_no.Substring(0, 2), m.master.sheet_no);
                        if (r.key == "0")
                        {
                            SaveReturnResult returnResult = new SaveReturnResult();
                            if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The legacy route gets an empty branch argument and the master's
                                // create_branch as cmBranch, which ApproveDMQZZ passes on to
                                // CheckAllOrder.
                                returnResult = ApproveDMQZZ("", m.master.sheet_no, m.master.oper_id, m.master.create_branch);
                                if (!returnResult.boolReturn)
                                {
                                    result.approveErr = returnResult.errmessage;
                                }
                            }
                            else ////////////有生成审核表的版本，使用这个版本的通用审核方式
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // The generic route is given create_branch where the purchase
                                // methods pass cm_branch.
                                returnResult = qtup.CheckOrderByAll("DZ", m.master.sheet_no, "pm_t_dmspec_master", "approve_flag", m.master.oper_id, m.master.create_branch, m.master.computer_name, "DM期制作单", m.master.appr_text);
                                if (!returnResult.boolReturn)
                                {
                                    result.approveErr = returnResult.errmessage;
                                    return result;
                                }
                            }
                            if (m.signature != null && !string.IsNullOrWhiteSpace(m.signature.picture))
                            {
                                Result picRes = lsup.UpPic(m.signature, returnResult.message, returnResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            result.approveErr = r.errMsg;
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
        /// Legacy approval for promotion sheets: existence, not-yet-approved and detail checks,
        /// then CheckAllOrder with "DZ" and cmBranch.
        /// </summary>
        public SaveReturnResult ApproveDMQZZ(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            SaveReturnResult results = new SaveReturnResult();
            results.boolReturn = false;
            results.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核DM期制作单 sheetNo{0}", sheetNo));
            try
            {
                //单据存在判断
                if (DbHelperSQL.GetCount("pm_t_dmspec_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return results;
                }
                if (DbHelperSQL.GetCount("pm_t_dmspec_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return results;
                }
                //检查是否存在明细
                if (DbHelperSQL.GetCount("pm_t_dmspec_detail", string.Format(" sheet_no ='{0}' ", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return results;
                }

                results = qtup.CheckAllOrder("DZ", sheetNo, "pm_t_dmspec_master", cmBranch, operId, "DM期制作单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                results.errmessage = ex.Message;
            }
            return results;
        }

        /// <summary>
        /// Saves price-difference sheets into ic_t_supspec_master and ic_t_supspec_detail and links
        /// each sheet to every listed branch through pm_t_sheet_branch. Both create_branch and
        /// branch_no must be present. Approval is gated by GetCheckRecord and uses type code "GP".
        /// </summary>
        public override Result TJBCAdd(List<TJBCUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            foreach (TJBCUpdata m in models)
            {
                if (m.master == null || m.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // A blank or whitespace create_branch rejects the batch, since it is stored as
                // both branch_no and create_branch of the master.
                if (string.IsNullOrWhiteSpace(m.master.create_branch))
                {
                    result.errMsg = "创建机构不能为空，请上传创建机构!";
                    return result;
                }

                // branch_no must be present because it is split into the per-branch rows at the
                // end of this sheet.
                if (string.IsNullOrWhiteSpace(m.master.branch_no))
                {
                    result.errMsg = "机构不能为空，请上传机构!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_master表] 企业ID：" + m.master.softid + ",单号：" + m.master.sheet_no);

                result = qtup.ChkIsSheetNo(null, m.master.sheet_no, "ic_t_supspec_master", m.master.oper_date.HasValue ? Convert.ToDateTime(m.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;
                #region master
                strSql = new StringBuilder();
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
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@approve_man", SqlDbType.VarChar,4),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@other2", SqlDbType.VarChar,60),
					new SqlParameter("@other3", SqlDbType.VarChar,60),
					new SqlParameter("@num1", SqlDbType.Decimal,9),
					new SqlParameter("@num2", SqlDbType.Decimal,9),
					new SqlParameter("@num3", SqlDbType.Decimal,9),
					new SqlParameter("@sale_no", SqlDbType.VarChar,1),
					new SqlParameter("@spec_type", SqlDbType.VarChar,1),
					new SqlParameter("@sour_type", SqlDbType.VarChar,1),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6)
                };
                parameters[0].Value = m.master.sheet_no;
                // The master's branch_no column takes create_branch. The uploaded branch_no list
                // is used only for pm_t_sheet_branch.
                parameters[1].Value = m.master.create_branch;
                parameters[2].Value = m.master.sup_no;
                parameters[3].Value = m.master.start_date;
                parameters[4].Value = m.master.end_date;
                parameters[5].Value = m.master.start_time;
                parameters[6].Value = m.master.end_time;
                parameters[7].Value = m.master.oper_id;
                parameters[8].Value = m.master.oper_date;
                parameters[9].Value = m.master.approve_flag;
                parameters[10].Value = m.master.approve_man;
                parameters[11].Value = m.master.other1;
                parameters[12].Value = m.master.other2;
                parameters[13].Value = m.master.other3;
                parameters[14].Value = m.master.num1;
                parameters[15].Value = m.master.num2;
                parameters[16].Value = m.master.num3;
                parameters[17].Value = m.master.sale_no;
                parameters[18].Value = m.master.spec_type;
                parameters[19].Value = m.master.sour_type;
                parameters[20].Value = m.master.create_branch;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_master表]新增 参数：sheet_no " + parameters[0].Value + ",peridos_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region detail
                foreach (ic_t_supspec_detail model in m.detail)
                {
                    //取商品主信息
                    bi_t_item_infoResult infoResult = new BizGoods().GetInfo(model.item_no);
                    // The item lookup only validates; item_no and barcode are written as uploaded.
                    if (infoResult == null || infoResult.item_subno == null)
                    {
                        result.errMsg = "购销特价补差单[" + m.master.sheet_no + "] 与其关联的商品ID:" + model.item_no + " 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_supspec_detail(");
                    strSql.Append("sheet_no,item_no,spec_prc,spec_qty,other1,other2,other3,num1,num2,num3,barcode,in_sheet,salespec_price,sour_prc,unit_no,unit_factor,spec_price,price)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@spec_prc,@spec_qty,@other1,@other2,@other3,@num1,@num2,@num3,@barcode,@in_sheet,@salespec_price,@sour_prc,@unit_no,@unit_factor,@spec_price,@price)");
                    parameters = new SqlParameter[] {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
					new SqlParameter("@spec_prc", SqlDbType.Decimal,9),
					new SqlParameter("@spec_qty", SqlDbType.Decimal,9),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@other2", SqlDbType.VarChar,60),
					new SqlParameter("@other3", SqlDbType.VarChar,60),
					new SqlParameter("@num1", SqlDbType.Decimal,9),
					new SqlParameter("@num2", SqlDbType.Decimal,9),
					new SqlParameter("@num3", SqlDbType.Decimal,9),
					new SqlParameter("@barcode", SqlDbType.VarChar,25),
					new SqlParameter("@in_sheet", SqlDbType.VarChar,14),
					new SqlParameter("@salespec_price", SqlDbType.Decimal,9),
					new SqlParameter("@sour_prc", SqlDbType.Decimal,9),
					new SqlParameter("@unit_no", SqlDbType.VarChar,10),
					new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
                    new SqlParameter("@spec_price", SqlDbType.Decimal,9),
                    new SqlParameter("@price", SqlDbType.Decimal,9)

                };
                    parameters[0].Value = model.sheet_no;
                    parameters[1].Value = model.item_no;
                    parameters[2].Value = model.spec_prc;
                    parameters[3].Value = model.spec_qty;
                    parameters[4].Value = model.other1;
                    parameters[5].Value = model.other2;
                    parameters[6].Value = model.other3;
                    parameters[7].Value = model.num1;
                    parameters[8].Value = model.num2;
                    parameters[9].Value = model.num3;
                    parameters[10].Value = model.barcode;
                    parameters[11].Value = model.in_sheet;
                    parameters[12].Value = model.salespec_price;
                    parameters[13].Value = model.sour_prc;
                    parameters[14].Value = model.unit_no;
                    parameters[15].Value = model.unit_factor;
                    parameters[16].Value = model.spec_price;
                    parameters[17].Value = model.price;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

                #region sheetbranch
                // branch_no is a comma-separated list, and each piece becomes one
                // pm_t_sheet_branch row: "0101,0102" queues two rows. Split keeps empty pieces and
                // does not trim, so "0101," also queues a row with an empty branch_no, and " 0102"
                // keeps its leading space.
                string[] branchNoList = m.master.branch_no.Split(',');
                foreach (string branchNo in branchNoList)
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_sheet_branch(");
                    strSql.Append("sheet_no,branch_no");
                    strSql.Append(" )values (");
                    strSql.Append("@sheet_no,@branch_no)");
                    parameters = new SqlParameter[] {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@branch_no", SqlDbType.VarChar,10)
                };
                    parameters[0].Value = m.master.sheet_no;
                    parameters[1].Value = branchNo;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[pm_t_sheet_branch表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
            }


            // Same single-call execution as the other upload methods.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {

                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (TJBCUpdata m in models)
                {
                    if (m.is_approve == "1")
                    {
                        Result r = new BizRule().GetCheckRecord(m.master.sheet_no.Substring(0, 2), m.master.sheet_no);
                        if (r.key == "0")
                        {
                            SaveReturnResult returnResult = new SaveReturnResult();
                            if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // The legacy route passes both the branch list and create_branch;
                                // ApproveGXTJBC hands cmBranch to CheckAllOrder.
                                returnResult = ApproveGXTJBC(m.master.branch_no, m.master.sheet_no, m.master.oper_id, m.master.create_branch);
                                if (!returnResult.boolReturn)
                                {
                                    result.approveErr = returnResult.errmessage;
                                }
                            }
                            else ////////////有生成审核表的版本，使用这个版本的通用审核方式
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Generic route with type code "GP" and create_branch. A failure
                                // ends the method.
                                returnResult = qtup.CheckOrderByAll("GP", m.master.sheet_no, "ic_t_supspec_master", "approve_flag", m.master.oper_id, m.master.create_branch, m.master.computer_name, "购销特价补差单", m.master.appr_text);
                                if (!returnResult.boolReturn)
                                {
                                    result.approveErr = returnResult.errmessage;
                                    return result;
                                }
                            }
                            if (m.signature != null && !string.IsNullOrWhiteSpace(m.signature.picture))
                            {
                                Result picRes = lsup.UpPic(m.signature, returnResult.message, returnResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            result.approveErr = r.errMsg;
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
        /// Legacy approval for "GP" sheets: existence, not-yet-approved and any-detail checks on
        /// the ic_t_supspec tables, then CheckAllOrder with cmBranch.
        /// </summary>
        public SaveReturnResult ApproveGXTJBC(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            SaveReturnResult results = new SaveReturnResult();
            results.boolReturn = false;
            results.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核购销特价补差单 sheetNo{0}", sheetNo));
            try
            {
                //单据存在判断
                if (DbHelperSQL.GetCount("ic_t_supspec_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return results;
                }
                if (DbHelperSQL.GetCount("ic_t_supspec_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return results;
                }
                //检查是否存在明细
                if (DbHelperSQL.GetCount("ic_t_supspec_detail", string.Format(" sheet_no ='{0}' ", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return results;
                }

                results = qtup.CheckAllOrder("GP", sheetNo, "ic_t_supspec_master", cmBranch, operId, "购销特价补差单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                results.errmessage = ex.Message;
            }
            return results;
        }

        /// <summary>
        /// Mirrors TJBCAdd: the same ic_t_supspec tables, the same validation and branch splitting.
        /// It differs in a narrower detail insert and in type code "LP" for approval.
        /// </summary>
        public override Result LYBCAdd(List<TJBCUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            foreach (TJBCUpdata m in models)
            {
                if (m.master == null || m.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                if (string.IsNullOrWhiteSpace(m.master.create_branch))
                {
                    result.errMsg = "创建机构不能为空，请上传创建机构!";
                    return result;
                }

                if (string.IsNullOrWhiteSpace(m.master.branch_no))
                {
                    result.errMsg = "机构不能为空，请上传机构!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_master表] 企业ID：" + m.master.softid + ",单号：" + m.master.sheet_no);

                result = qtup.ChkIsSheetNo(null, m.master.sheet_no, "ic_t_supspec_master", m.master.oper_date.HasValue ? Convert.ToDateTime(m.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }

                result.bResult = false;
                #region master
                strSql = new StringBuilder();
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
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
					new SqlParameter("@approve_man", SqlDbType.VarChar,4),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@other2", SqlDbType.VarChar,60),
					new SqlParameter("@other3", SqlDbType.VarChar,60),
					new SqlParameter("@num1", SqlDbType.Decimal,9),
					new SqlParameter("@num2", SqlDbType.Decimal,9),
					new SqlParameter("@num3", SqlDbType.Decimal,9),
					new SqlParameter("@sale_no", SqlDbType.VarChar,1),
					new SqlParameter("@spec_type", SqlDbType.VarChar,1),
					new SqlParameter("@sour_type", SqlDbType.VarChar,1),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6)
                };
                parameters[0].Value = m.master.sheet_no;
                parameters[1].Value = m.master.create_branch;
                parameters[2].Value = m.master.sup_no;
                parameters[3].Value = m.master.start_date;
                parameters[4].Value = m.master.end_date;
                parameters[5].Value = m.master.start_time;
                parameters[6].Value = m.master.end_time;
                parameters[7].Value = m.master.oper_id;
                parameters[8].Value = m.master.oper_date;
                parameters[9].Value = m.master.approve_flag;
                parameters[10].Value = m.master.approve_man;
                parameters[11].Value = m.master.other1;
                parameters[12].Value = m.master.other2;
                parameters[13].Value = m.master.other3;
                parameters[14].Value = m.master.num1;
                parameters[15].Value = m.master.num2;
                parameters[16].Value = m.master.num3;
                parameters[17].Value = m.master.sale_no;
                parameters[18].Value = m.master.spec_type;
                parameters[19].Value = m.master.sour_type;
                parameters[20].Value = m.master.create_branch;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_master表]新增 参数：sheet_no " + parameters[0].Value + ",peridos_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region detail
                foreach (ic_t_supspec_detail model in m.detail)
                {
                    //取商品主信息
                    bi_t_item_infoResult infoResult = new BizGoods().GetInfo(model.item_no);
                    if (infoResult == null || infoResult.item_subno == null)
                    {
                        result.errMsg = "购销特价补差单[" + m.master.sheet_no + "] 与其关联的商品ID:" + model.item_no + " 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into ic_t_supspec_detail(");
                    // Fewer columns than TJBCAdd: spec_qty, sour_prc and price are not written for
                    // these sheets.
                    strSql.Append("sheet_no,item_no,spec_prc,other1,other2,other3,num1,num2,num3,barcode,in_sheet,salespec_price,unit_no,unit_factor,spec_price)");
                    strSql.Append(" values (");
                    strSql.Append("@sheet_no,@item_no,@spec_prc,@other1,@other2,@other3,@num1,@num2,@num3,@barcode,@in_sheet,@salespec_price,@unit_no,@unit_factor,@spec_price)");
                    parameters = new SqlParameter[] {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
					new SqlParameter("@spec_prc", SqlDbType.Decimal,9),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@other2", SqlDbType.VarChar,60),
					new SqlParameter("@other3", SqlDbType.VarChar,60),
					new SqlParameter("@num1", SqlDbType.Decimal,9),
					new SqlParameter("@num2", SqlDbType.Decimal,9),
					new SqlParameter("@num3", SqlDbType.Decimal,9),
					new SqlParameter("@barcode", SqlDbType.VarChar,25),
					new SqlParameter("@in_sheet", SqlDbType.VarChar,14),
					new SqlParameter("@salespec_price", SqlDbType.Decimal,9),
					new SqlParameter("@unit_no", SqlDbType.VarChar,10),
					new SqlParameter("@unit_factor", SqlDbType.Decimal,9),
                    new SqlParameter("@spec_price", SqlDbType.Decimal,9)

                };
                    parameters[0].Value = model.sheet_no;
                    parameters[1].Value = model.item_no;
                    parameters[2].Value = model.spec_prc;
                    parameters[3].Value = model.other1;
                    parameters[4].Value = model.other2;
                    parameters[5].Value = model.other3;
                    parameters[6].Value = model.num1;
                    parameters[7].Value = model.num2;
                    parameters[8].Value = model.num3;
                    parameters[9].Value = model.barcode;
                    parameters[10].Value = model.in_sheet;
                    parameters[11].Value = model.salespec_price;
                    parameters[12].Value = model.unit_no;
                    parameters[13].Value = model.unit_factor;
                    parameters[14].Value = model.spec_price;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ic_t_supspec_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[2].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

                #region sheetbranch
                // Same splitting as in TJBCAdd, so the same rules for empty and untrimmed pieces
                // apply.
                string[] branchNoList = m.master.branch_no.Split(',');
                foreach (string branchNo in branchNoList)
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pm_t_sheet_branch(");
                    strSql.Append("sheet_no,branch_no");
                    strSql.Append(" )values (");
                    strSql.Append("@sheet_no,@branch_no)");
                    parameters = new SqlParameter[] {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,14),
					new SqlParameter("@branch_no", SqlDbType.VarChar,10)
                };
                    parameters[0].Value = m.master.sheet_no;
                    parameters[1].Value = branchNo;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[pm_t_sheet_branch表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
            }


            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {

                result.errMsg = "上传成功！";
                result.bResult = true;
                foreach (TJBCUpdata m in models)
                {
                    if (m.is_approve == "1")
                    {
                        Result r = new BizRule().GetCheckRecord(m.master.sheet_no.Substring(0, 2), m.master.sheet_no);
                        if (r.key == "0")
                        {
                            SaveReturnResult returnResult = new SaveReturnResult();
                            if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") > 0))
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                                // A legacy failure is recorded and the loop continues to the next
                                // sheet.
                                returnResult = ApproveLYBC(m.master.branch_no, m.master.sheet_no, m.master.oper_id, m.master.create_branch);
                                if (!returnResult.boolReturn)
                                {
                                    result.approveErr = returnResult.errmessage;
                                }
                            }
                            else ////////////有生成审核表的版本，使用这个版本的通用审核方式
                            {
                                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                                // Generic route with type code "LP" on the shared
                                // ic_t_supspec_master table. A failure ends the method.
                                returnResult = qtup.CheckOrderByAll("LP", m.master.sheet_no, "ic_t_supspec_master", "approve_flag", m.master.oper_id, m.master.create_branch, m.master.computer_name, "联营特价补差单", m.master.appr_text);
                                if (!returnResult.boolReturn)
                                {
                                    result.approveErr = returnResult.errmessage;
                                    return result;
                                }
                            }
                            if (m.signature != null && !string.IsNullOrWhiteSpace(m.signature.picture))
                            {
                                Result picRes = lsup.UpPic(m.signature, returnResult.message, returnResult.message2);
                                if (picRes != null && !picRes.bResult)
                                    result.approveErr = string.IsNullOrEmpty(result.approveErr) ? picRes.errMsg : result.approveErr + ";" + picRes.errMsg;
                            }
                        }
                        else
                        {
                            result.approveErr = r.errMsg;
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
        /// Legacy approval using the same three checks as ApproveGXTJBC on the same tables,
        /// finishing with CheckAllOrder type "LP".
        /// </summary>
        public SaveReturnResult ApproveLYBC(string branchNo, string sheetNo, string operId, string cmBranch)
        {
            SaveReturnResult results = new SaveReturnResult();
            results.boolReturn = false;
            results.errmessage = "单据审核失败！";

            Log.WriteDebug(string.Format("审核购销特价补差单 sheetNo{0}", sheetNo));
            try
            {
                //单据存在判断
                if (DbHelperSQL.GetCount("ic_t_supspec_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return results;
                }
                if (DbHelperSQL.GetCount("ic_t_supspec_master", string.Format(" sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return results;
                }
                //检查是否存在明细
                if (DbHelperSQL.GetCount("ic_t_supspec_detail", string.Format(" sheet_no ='{0}' ", SqlText(sheetNo))) <= 0)
                {
                    results.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return results;
                }

                // Type "LP" with cmBranch in the branch position; its result becomes the return
                // value.
                results = qtup.CheckAllOrder("LP", sheetNo, "ic_t_supspec_master", cmBranch, operId, "联营特价补差单");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGouUpload), ex);
                results.errmessage = ex.Message;
            }
            return results;
        }
    }
}
