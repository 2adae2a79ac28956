/*
 * Approves, reverse-approves and batch-approves document sheets, and stores sales, shift and
 * stock-count uploads from front-end clients in SQL Server through DbHelperSQL. The approval
 * methods read the sheet's approval column, run a stored procedure or a batch of update
 * statements, and then insert a row into sys_t_operator_log in a separate call. The upload methods
 * turn client models into lists of parameterised CommandInfo commands, mostly through
 * BuildCommand's positional @p0..@pN names, and run each list as one transaction. The
 * duplicate-number checks return 0 or -1 for an unknown number, 2 for a number already stored with
 * the same oper_date, and 1 for one stored with a different date. The errorEr field is shared
 * instance state that several methods overwrite before turning it into an error-code string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Linq;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// The only state is errorEr, so each call builds its own SQL and parameter lists. Helper
    /// business objects such as BizGoods and BizAndroidShouYing are created fresh at each point of
    /// use rather than held in fields.
    /// </summary>
    public class BizQianTaiShangChuan : IQianTaiShangChuan
    {

        /// <summary>
        /// Overwritten by SaleAdd, DealAdd and NewPdAdd just before its int value is copied into
        /// sErrCode. It is never reset, so it keeps the last code set, and calls that overlap on
        /// one instance share it.
        /// </summary>
        ErrorCode errorEr;

        #region 单据审核
        /// <summary>
        /// 单据审核
        /// </summary>
        /// <param name="sheetId"></param>
        /// <param name="sheetNo"></param>
        /// <param name="dataTableName"></param>
        /// <param name="approveFlag"></param>
        /// <param name="operId"></param>
        /// <param name="branch"></param>
        /// <param name="computerName"></param>
        /// <returns></returns>
        public SaveReturnResult CheckOrderByAll(string sheetId, string sheetNo, string dataTableName, string approveFlag, string operId, string branch, string computerName, string typeName, string apprText = null)
        {
            // Single-sheet approval: read the sheet's current approval value, call
            // pr_sheet_appr_pb, and write the operator log only when the procedure reports
            // success. boolReturn starts false, so an early return or an exception reports
            // failure.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;

            try
            {
                // approveFlag and dataTableName are formatted straight into the SQL text and only
                // the sheet number is a parameter, so callers must pass real column and table
                // names. For example, "approve_flag" and "ic_t_inout_store_master" give "select
                // approve_flag from ic_t_inout_store_master where sheet_no=@sheet_no".
                string sql = string.Format("select {0} from {1} where sheet_no=@sheet_no ", approveFlag, dataTableName);
                // GetSingle yields one scalar value, and ToStringEx turns it into the string kept
                // in message2. A null sheetNo is sent as an empty string, so the parameter always
                // carries a value.
                result.message2 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(sql, new SqlParameter[] { new SqlParameter("@sheet_no", sheetNo ?? string.Empty) }));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message2：" + result.message2);

                SqlParameter[] parameters2 = null;
                string errMsg = string.Empty;

                // The same column is read again before the procedure runs. message2 therefore
                // returns the value as it was just before approval, not after it.
                string sql2 = string.Format("select {0} from {1} where sheet_no=@sheet_no ", approveFlag, dataTableName);
                result.message2 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(sql2, new SqlParameter[] { new SqlParameter("@sheet_no", sheetNo ?? string.Empty) }));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message1：" + result.message);

                bool isTran = false;

                // These parameter names must match pr_sheet_appr_pb's signature. client_name and
                // client_id are sent as empty strings, and apprText is bound to @title.
                SqlParameter[] parameters = {
                      new SqlParameter("@sheet_id",sheetId),
                       new SqlParameter("@sheet_no",sheetNo),
                        new SqlParameter("@oper_id",operId),
                         new SqlParameter("@branch",branch),
                         new SqlParameter("@title",apprText),
                         new SqlParameter("@computer_name",computerName),
                         new SqlParameter("@client_name", ""),
                         new SqlParameter("@client_id", "")
                };
                // RunProcedure reports an int and fills errMsg through ref. Only a value above
                // zero counts as approved, so 0 or a negative value takes the failure branch and
                // returns errMsg to the caller.
                isTran = DbHelperSQL.RunProcedure("pr_sheet_appr_pb", parameters, ref errMsg)>0;

                if (isTran)
                {
                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    result.errmessage = errMsg;
                    // Returning here skips the operator log, so sys_t_operator_log only gets rows
                    // for approvals the procedure accepted.
                    return result;
                }

                //添加操作日志
                string computer_name2 = string.Empty;
                // The log's computer name comes from the host running this code, not from the
                // computerName argument. If the lookup throws, the failure is logged and an empty
                // name is used, so the log insert still runs.
                List<CommandInfo> iSqlList2 = new List<CommandInfo>();
                try
                {
                    computer_name2 = Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    computer_name2 = "";
                    Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                }
                StringBuilder sb2 = new StringBuilder();
                sb2.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,branch_no,module_name) ");
                sb2.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@branch_no,@module_name) ");
                // The declared sizes set the lengths sent for each column: 4 for oper_id, 20 for
                // the computer name, 60 for memo and module name, and 6 for branch. The
                // description column is text.
                parameters2 = new SqlParameter[] {
						new SqlParameter("@oper_id",SqlDbType.VarChar,4),
						new SqlParameter("@computer_name",SqlDbType.VarChar,20),
						new SqlParameter("@description",SqlDbType.Text),
                        new SqlParameter("@memo", SqlDbType.VarChar,  60),
                        new SqlParameter("@branch_no", SqlDbType.VarChar, 6),
                        new SqlParameter("@module_name", SqlDbType.VarChar, 60)};
                parameters2[0].Value = operId;
                parameters2[1].Value = computer_name2;
                // Stored description is "approved sheet [number] successfully", with the sheet
                // number placed inside the brackets.
                parameters2[2].Value = "审核单据[" + sheetNo + "]成功！";
                parameters2[3].Value = "审核";
                parameters2[4].Value = branch;
                parameters2[5].Value = typeName;
                iSqlList2.Add(new CommandInfo(sb2.ToString(), parameters2));

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[sys_t_operator_log表]新增 参数 " + typeName);
                // The int result of the log transaction is converted and thrown away, so a log
                // insert that reports failure does not change the success result set above. An
                // exception thrown here still reaches the catch below.
                UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(iSqlList2));

            }
            catch (Exception ex)
            {
                // Any exception lands here, including one from the logging step after the
                // procedure already approved the sheet. In that case the caller sees false and the
                // exception message even though the sheet was approved.
                result.boolReturn = false;
                result.errmessage = ex.Message;
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核异常 sheetNo：" + sheetNo);
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
            }
            return result;
        }
        #endregion

        #region 反审核
        /// <summary>
        /// 反审核
        /// </summary>
        /// <param name="sheetId"></param>
        /// <param name="sheetNo"></param>
        /// <param name="dataTableName"></param>
        /// <param name="approveFlag"></param>
        /// <param name="operId"></param>
        /// <param name="branch"></param>
        /// <param name="computerName"></param>
        /// <returns></returns>
        public SaveReturnResult ReCheckOrderByAll(string sheetId, string sheetNo, string dataTableName, string approveFlag, string operId, string branch, string computerName, string typeName, string apprText = null)
        {
            // Reverse approval follows the same shape as CheckOrderByAll, with three differences:
            // the prior flag is kept in message rather than message2, pr_sheet_reappr_pb is
            // called, and the log memo says reverse approval.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            try
            {
                #region 检测单据是否已经审核
                // The same string.Format rule applies: approveFlag and dataTableName must be real
                // column and table names, and only sheet_no is parameterised.
                string sql = string.Format("select {0} from {1} where sheet_no=@sheet_no ", approveFlag, dataTableName);
                result.message = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(sql, new SqlParameter[] { new SqlParameter("@sheet_no", sheetNo ?? string.Empty) }));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message2：" + result.message);

                SqlParameter[] parameters2 = null;
                // The reverse procedure has a different signature from the approval one. sheetId
                // goes to @sheet_code, declared two characters wide; branch goes to @login_branch;
                // apprText goes to @appr_text, up to 500 characters. The parameter order here must
                // follow the assignments below by index.
                SqlParameter[] parameters = {
					new SqlParameter("@sheet_code", SqlDbType.VarChar,2),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),				
					new SqlParameter("@oper_id", SqlDbType.VarChar,10),
                    new SqlParameter("@login_branch", SqlDbType.VarChar,6),
				    new SqlParameter("@appr_text", SqlDbType.VarChar,500),
                    new SqlParameter("@computer_name", SqlDbType.VarChar,50)};

                parameters[0].Value = sheetId;
                parameters[1].Value = sheetNo;
                parameters[2].Value = operId;
                parameters[3].Value = branch;
                parameters[4].Value = apprText;
                parameters[5].Value = computerName;

                string errMsg = string.Empty;
                //反审核
                Log.WriteDebug("exec pr_sheet_reappr_pb '" + sheetId + "','" + sheetNo + "','" + operId + "','" + branch + "','" + apprText + "','" + computerName + "'");
                int ret = DbHelperSQL.RunProcedure("pr_sheet_reappr_pb", parameters,ref errMsg);
                // Failure is reported only when the return value is not positive and errMsg holds
                // text. For example, ret 0 with an empty errMsg falls through and is reported as
                // success.
                if (ret <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(errMsg))
                    {
                        result.errmessage = errMsg;
                        return result;
                    }
                }
                #endregion
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message1：" + result.message);

                // The success message is the same text as for approval; only the log description
                // and memo below say reverse approval.
                result.boolReturn = true;
                result.errmessage = "审核成功!";
                //添加操作日志
                string computer_name2 = string.Empty;
                List<CommandInfo> iSqlList2 = new List<CommandInfo>();
                try
                {
                    computer_name2 = Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    computer_name2 = "";
                    Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                }
                StringBuilder sb2 = new StringBuilder();
                sb2.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,branch_no,module_name) ");
                sb2.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@branch_no,@module_name) ");
                parameters2 = new SqlParameter[] {
						new SqlParameter("@oper_id",SqlDbType.VarChar,4),
						new SqlParameter("@computer_name",SqlDbType.VarChar,20),
						new SqlParameter("@description",SqlDbType.Text),
                        new SqlParameter("@memo", SqlDbType.VarChar,  60),
                        new SqlParameter("@branch_no", SqlDbType.VarChar, 6),
                        new SqlParameter("@module_name", SqlDbType.VarChar, 60)};
                parameters2[0].Value = operId;
                parameters2[1].Value = computer_name2;
                // The log description reads "reverse-approved sheet [number] successfully", which
                // lets these rows be told apart from approval rows.
                parameters2[2].Value = "反审核单据[" + sheetNo + "]成功！";
                parameters2[3].Value = "反审核";
                parameters2[4].Value = branch;
                parameters2[5].Value = typeName;
                iSqlList2.Add(new CommandInfo(sb2.ToString(), parameters2));

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[sys_t_operator_log表]新增 参数 " + typeName);
                // As in CheckOrderByAll, the log transaction's result is ignored, but an exception
                // from it turns the already-set success into failure in the catch.
                UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(iSqlList2));
            }
            catch (Exception ex)
            {
                result.boolReturn = false;
                result.errmessage = ex.Message;
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核异常 sheetNo：" + sheetNo);
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
            }
            return result;
        }
        #endregion

        #region 批量审核
        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="sheetId"></param>
        /// <returns></returns>
        public SaveReturnResult CheckAllOrder(string sheetId, string sheetNo, string dataTableName, string branchNo, string operId, string typeName, string branch = null)
        {
            // Batch approval steps: read approve_flag into message2; validate with
            // pr_sheet_appr_check; for IO and IG, check outgoing stock; map sheetId to a procedure
            // sheet type; run the amount fixes, flag update and pr_sheet_appr together in one
            // transaction; re-read the flag; write the operator log.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            try
            {
                #region
                // Unlike the two methods above, the column is fixed as approve_flag here, and only
                // the table name comes from the caller.
                string sql = string.Format("select approve_flag from {0} where sheet_no=@sheet_no ", dataTableName);
                result.message2 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(sql, new SqlParameter[] { new SqlParameter("@sheet_no", sheetNo ?? string.Empty) }));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message：" + result.message2);

                SqlParameter[] parameters2 = null;
                SqlParameter[] parameters = {
					new SqlParameter("@sheet_id", SqlDbType.VarChar,10),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
                     };
                parameters[0].Value = sheetId;
                parameters[1].Value = sheetNo;
                string errMsg = string.Empty;
                Log.WriteDebug("exec pr_sheet_appr_check '" + sheetId + "','" + sheetNo + "'");
                // The procedure's return value is not checked. Only a non-blank errMsg stops the
                // approval, and its text becomes the caller's error.
                int ret = DbHelperSQL.RunProcedure("pr_sheet_appr_check", parameters, ref errMsg);
                if (!string.IsNullOrWhiteSpace(errMsg))
                {
                    result.errmessage = errMsg;
                    return result;
                }

                string errMsg2 = string.Empty;
                // Single quotes are doubled so the sheet number can be embedded inside quoted
                // literals in the concatenated statements below. For example, A'1 becomes A''1.
                string sheetNoSql = (sheetNo ?? string.Empty).Replace("'", "''");
                //检查出库库存
                if (sheetId == "IO" || sheetId == "IG")
                {
                    // Only IO and IG sheets get the stock check. The optional branch argument is
                    // quoted the same way, with null treated as empty, and any message in errMsg2
                    // aborts before anything is updated.
                    List<string> stockSqlList = new List<string>();
                    StringBuilder strStock = new StringBuilder();
                    strStock.Append("exec pr_sheet_check_stock '" + sheetId + "','" + sheetNoSql + "','" + (branch ?? string.Empty).Replace("'", "''") + "','out'");
                    stockSqlList.Add(strStock.ToString());
                    ret = DbHelperSQL.ExecuteSqlTran(stockSqlList, ref errMsg2);
                    if (!string.IsNullOrWhiteSpace(errMsg2))
                    {
                        result.errmessage = errMsg2;
                        return result;
                    }
                }

                // The mapping from sheet codes to the type passed to pr_sheet_appr is fixed. For
                // example, SO becomes I, IG becomes G2, and RT becomes CHGTAX. Unlisted codes pass
                // through unchanged, so a code of ZP stays ZP.
                string sheet_type = "A";
                switch (sheetId)
                {
                    case "PI":
                        sheet_type = "A";
                        break;
                    case "SO":
                        sheet_type = "I";
                        break;
                    case "GI":
                        sheet_type = "E";
                        break;
                    case "RI":
                        sheet_type = "D";
                        break;
                    case "RO":
                        sheet_type = "F";
                        break;
                    case "OO":
                        string transSql = "select trans_no from ic_t_inout_store_master where sheet_no = @sheet_no ";
                        // For OO sheets, the type is whatever trans_no is stored on the sheet's
                        // ic_t_inout_store_master row, so the later ZP branch can also be reached
                        // this way.
                        sheet_type = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(transSql, new SqlParameter[] { new SqlParameter("@sheet_no", sheetNo ?? string.Empty) }));
                        break;
                    case "IO":
                        sheet_type = "G";
                        break;
                    case "IG":
                        sheet_type = "G2";
                        break;
                    case "CS":
                        sheet_type = "M";
                        break;
                    case "SC":
                        sheet_type = "W";
                        break;
                    case "PC":
                        sheet_type = "P";
                        break;
                    case "RT":
                        sheet_type = "CHGTAX";
                        break;
                    default:
                        sheet_type = sheetId;
                        break;
                }

                List<string> sbSqlList = new List<string>();
                //修正金额
                if (sheetId == "OO")
                {
                    // For OO sheets only, detail lines whose sub_amount is more than 0.05 away
                    // from valid_price times in_qty are recomputed, and the master totals are then
                    // re-summed. Example: price 2.5 and qty 3 with sub_amount 7.4 differ by 0.1,
                    // so sub_amount becomes 7.5; a sub_amount of 7.48 differs by 0.02 and is kept.
                    // The detail statement goes first so the master sums use the corrected values.
                    StringBuilder strDetail = new StringBuilder();
                    strDetail.AppendFormat("update  b SET b.sub_amount= (b.valid_price*b.in_qty) FROM ic_t_inout_store_master a ,ic_t_inout_store_detail b WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount - b.valid_price *b.in_qty) > 0.05 AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", sheetNoSql);
                    sbSqlList.Add(strDetail.ToString());
                    StringBuilder strMaster = new StringBuilder();
                    strMaster.AppendFormat("update a SET a.inout_amount=( SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no),a.total_amount =( SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag, '') <> '1' AND a.sheet_no='{0}' ", sheetNoSql);
                    sbSqlList.Add(strMaster.ToString());
                }

                StringBuilder cmd = new StringBuilder();
                // TM sheets get approve_flag 1 and every other sheet gets 3, with approve_date
                // from the server clock and a fixed approve_man literal.
                if (sheetId == "TM")
                {
                    cmd.AppendFormat("update {0} set approve_flag='1',approve_date=getdate(),approve_man='1001' where sheet_no='{1}' ", dataTableName, sheetNoSql);
                }
                else
                    cmd.AppendFormat("update {0} set approve_flag='3',approve_date=getdate(),approve_man='1001' where sheet_no='{1}' ", dataTableName, sheetNoSql);
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核修改主表:" + cmd);
                sbSqlList.Add(cmd.ToString());

                // Only for the ZP type, each detail row's approve_date is copied from its master
                // row's oper_date.
                if (sheet_type == "ZP")
                {
                    cmd = new StringBuilder();
                    cmd.AppendFormat("update ic_t_dist_inout_detail set approve_date = b.oper_date from ic_t_dist_inout_detail a,ic_t_dist_inout_master b where a.sheet_no = b.sheet_no and a.sheet_no='{0}' ", sheetNoSql);
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核修改明细:" + UtilityHandler.ToStringEx(cmd));
                    sbSqlList.Add(cmd.ToString());
                }

                //审核
                Log.WriteDebug("exec pr_sheet_appr '" + sheet_type + "','" + sheetNo + "',2,'" + dataTableName + "'");
                StringBuilder strsqlzsheet2 = new StringBuilder();
                // The procedure call is appended last, so it runs after the amount fixes and the
                // flag update inside the same transaction.
                strsqlzsheet2.Append("exec pr_sheet_appr '" + (sheet_type ?? string.Empty).Replace("'", "''") + "','" + sheetNoSql + "',2,'00'");
                sbSqlList.Add(strsqlzsheet2.ToString());

                errMsg2 = string.Empty;
                int ret2 = DbHelperSQL.ExecuteSqlTran(sbSqlList, ref errMsg2);
                Log.WriteDebug(typeof(BizPosOrderInfo), "返回 dtSet: " + ret2+"errMsg:"+errMsg2);
                // Like ReCheckOrderByAll, a non-positive count with an empty errMsg2 still
                // continues to success. When an error is reported, the caller gets a generic
                // failure text, and errMsg2 appears only in the debug log above.
                if (!(ret2 > 0))
                {
                    if (!string.IsNullOrWhiteSpace(errMsg2))
                    {
                        result.errmessage = "审核失败!";
                        return result;
                    }
                }

                //查询返回字段
                string strSql3 = string.Format("select approve_flag from {0} where sheet_no=@sheet_no ", dataTableName);
                // The flag is read after the transaction, so message2 now holds the post-approval
                // value rather than the value read at the start.
                result.message2 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(strSql3, new SqlParameter[] { new SqlParameter("@sheet_no", sheetNo ?? string.Empty) }));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message2：" + result.message2);

                //添加操作日志
                string computer_name2 = string.Empty;
                List<CommandInfo> iSqlList2 = new List<CommandInfo>();
                try
                {
                    computer_name2 = Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    computer_name2 = "";
                    Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                }
                StringBuilder sb2 = new StringBuilder();
                sb2.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,branch_no,module_name) ");
                sb2.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@branch_no,@module_name) ");
                parameters2 = new SqlParameter[] {
						new SqlParameter("@oper_id",SqlDbType.VarChar,4),
						new SqlParameter("@computer_name",SqlDbType.VarChar,20),
						new SqlParameter("@description",SqlDbType.Text),
                        new SqlParameter("@memo", SqlDbType.VarChar,  60),
                        new SqlParameter("@branch_no", SqlDbType.VarChar, 6),
                        new SqlParameter("@module_name", SqlDbType.VarChar, 60)};
                parameters2[0].Value = operId;
                parameters2[1].Value = computer_name2;
                parameters2[2].Value = "审核单据[" + sheetNo + "]成功！";
                parameters2[3].Value = "审核";
                // The log row's branch comes from branchNo, while the optional branch argument was
                // used only for the stock check.
                parameters2[4].Value = branchNo;
                parameters2[5].Value = typeName;
                iSqlList2.Add(new CommandInfo(sb2.ToString(), parameters2));

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[sys_t_operator_log表]新增 参数 " + typeName);
                UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(iSqlList2));
                // Success is set only after the log insert, so an exception while logging leaves
                // boolReturn false.
                result.boolReturn = true;
                result.errmessage = "审核成功!";
                #endregion
            }
            catch (Exception ex)
            {
                result.boolReturn = false;
                result.errmessage =ex.Message;
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核异常 sheetNo：" + sheetNo);
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
            }
            return result;
        }
        #endregion


        /// <summary>
        /// Each upload item is checked for a duplicate sheet number first. Duplicates are collected
        /// in repeatSheetNoS and skipped, while each other item adds inserts for master, detail,
        /// combination detail, payment, return-link and third-party rows, plus member points and
        /// spending procedures. All collected commands from every item run in one transaction at
        /// the end, and the member flow amount is returned in oResult.
        /// </summary>
        public override Result SaleAdd(List<saleUpdata> models)
        {

            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            // sheetNo is reused for each item, and every detail, payment and points command of
            // that item uses it as flow_no.
            string sheetNo = string.Empty;//单号
            List<CommandInfo> comdSqls = new List<CommandInfo>();
            StringBuilder sb = new StringBuilder();
            // vip_no, sheet_no_hc and sell_way are overwritten by each member item. The lookup
            // after the transaction therefore uses the last member item's values, and with several
            // member items only that one's amount is returned.
            string vip_no = string.Empty;
            string sheet_no_hc = string.Empty;
            string sell_way = string.Empty;
            List<repeatSheetNo> repeatSheetNoS = new List<repeatSheetNo>();
            repeatSheetNo repeatSheetNo = null;
            foreach (saleUpdata item in models)
            {
                sheetNo = item.master.sheet_no;
                // The duplicate check delegates to BizAndroidShouYing.ChkSheetNo against
                // pos_t_saleflow. It uses the absolute quantity and amount of the first detail
                // line, so each item needs at least one detail, and the first line's date,
                // formatted "yyyy-MM-dd HH:mm:ss" or sent empty.
                int b = new BizAndroidShouYing().ChkSheetNo(sheetNo, Math.Abs(UtilityHandler.ToDecimalEx(item.detail[0].sub_qty)), Math.Abs(UtilityHandler.ToDecimalEx(item.detail[0].real_amt)), item.detail[0].oper_date != null ? Convert.ToDateTime(item.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", "pos_t_saleflow");
                if (b > 0)
                {
                    repeatSheetNo = new repeatSheetNo();
                    if (b == 1)
                    {
                        errorEr = ErrorCode.CHKSHEETNO_MODIFY;
                        repeatSheetNo.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatSheetNo.sheet_no = sheetNo;
                        repeatSheetNoS.Add(repeatSheetNo);
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sheetNo);
                    }
                    else
                    {
                        errorEr = ErrorCode.CHKSHEETNO_WORK;
                        repeatSheetNo.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatSheetNo.sheet_no = sheetNo;
                        repeatSheetNoS.Add(repeatSheetNo);
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sheetNo);
                    }
                }
                else
                {
                    sb = null;
                    // The master row is inserted only when master has a sheet number, an order
                    // source and an approval flag. Otherwise the item's detail and payment rows
                    // are still queued without a master row.
                    if (item.master != null && !String.IsNullOrWhiteSpace(item.master.sheet_no) && !String.IsNullOrWhiteSpace(item.master.order_from) && !String.IsNullOrWhiteSpace(item.master.approve_flag))
                    {
                        sb = new StringBuilder();
                        sb.Append("insert into pos_t_saleflow_master(");
                        sb.Append("flow_no,oper_date,branch_no,oper_id,order_from,deal_no,");
                        sb.Append("approve_flag,vip_no,work_group,jh,sell_way,sale_amount,");
                        sb.Append("old_sale_amount,sale_ft_lq,sale_ft_fl,sale_ft_dx,pay_amount,");
                        sb.Append("free_amount,memo,voucher_no,upload_date)");
                        sb.Append(" values (");
                        sb.Append("@p0,@p1,@p2,@p3,@p4,@p5,");
                        sb.Append("@p6,@p7,@p8,@p9,@p10,@p11,");
                        sb.Append("@p12,@p13,@p14,@p15,@p16,");
                        sb.Append("@p17,@p18,@p19,getdate())");
                        Log.WriteDebug(typeof(BizAndroidShouYing), "销售单头表 =" + UtilityHandler.ToStringEx(sb));
                        // BuildCommand binds the values by position, so this argument order must
                        // match @p0..@p19. For example, jh_no feeds jh, real_amt feeds
                        // sale_amount, pay_amt feeds pay_amount, pos_memo feeds memo and org_sheet
                        // feeds voucher_no. upload_date comes from the server clock.
                        comdSqls.Add(BuildCommand(sb.ToString(),
                            item.master.sheet_no, item.master.oper_date != null ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", item.master.branch_no, item.master.oper_id, item.master.order_from, item.master.deal_no,
                            item.master.approve_flag, item.master.vip_no, item.master.work_group, item.master.jh_no, item.master.sell_way, item.master.real_amt,
                            item.master.old_sale_amount, item.master.sale_ft_lq, item.master.sale_ft_fl, item.master.sale_ft_dx, item.master.pay_amt,
                            item.master.free_amount, item.master.pos_memo, item.master.org_sheet));
                    }
                    foreach (pos_detail model in item.detail)
                    {
                        // Each detail's item_id must resolve through BizGoods.GetInfo. If one does
                        // not, the method returns at once and none of the queued commands run,
                        // including those from earlier items.
                        bi_t_item_infoResult itemResult = new BizGoods().GetInfo(model.item_id);
                        if (itemResult == null || itemResult.item_no == null)
                        {
                            result.errMsg = "销售流水明细单号[" + model.sheet_no + "] 与其关联的商品ID:" + model.item_id + " 不存在!";
                            return result;
                        }

                        // approve_flag, remote_flag and batch_no are written as the literal '0',
                        // and num1 to num5 as 0; the remaining 27 columns take @p0..@p26 in order.
                        sb = new StringBuilder();
                        sb.Append("insert into pos_t_saleflow(");
                        sb.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                        sb.Append("sale_qnty,sale_money,cost_price,");
                        sb.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                        sb.Append("other1,item_subno,special_type,jh,");
                        sb.Append("work_group,vip_no,deal_no,oper_date,");
                        sb.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,");
                        sb.Append("cm_branch,spec_sheet,pub_flag3)");
                        sb.Append("values (");
                        sb.Append("@p0,@p1,@p2,@p3,@p4,@p5,");
                        sb.Append("@p6,@p7,@p8,");
                        sb.Append("@p9,@p10,@p11,@p12,'0',");
                        sb.Append("@p13,@p14,@p15,@p16,");
                        sb.Append("@p17,@p18,@p19,@p20,");
                        sb.Append("'0','0',@p21,@p22,@p23,0,0,0,0,0,");
                        sb.Append("@p24,@p25,@p26)");
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "销售流水明细 =" + UtilityHandler.ToStringEx(sb));
                        // Quantity, amount and cost are stored as absolute values, so -2 is stored
                        // as 2. A detail branch or vip_no falls back to the master's. Non-integral
                        // goods get a marker text in other1. work_group defaults to A, cl_flag to
                        // 0 and pub_flag3 to 1. cm_branch drops the last two characters of the
                        // master branch, so 000101 becomes 0001, which needs a branch at least two
                        // long.
                        comdSqls.Add(BuildCommand(sb.ToString(),
                            model.sheet_sort, sheetNo, string.IsNullOrWhiteSpace(model.branch_no) ? item.master.branch_no : model.branch_no, itemResult.item_no, model.org_prc, model.real_prc,
                            Math.Abs(UtilityHandler.ToDecimalEx(model.sub_qty)), Math.Abs(UtilityHandler.ToDecimalEx(model.real_amt)), Math.Abs(UtilityHandler.ToDecimalEx(model.cost_prc)),
                            model.sell_way, item.master.oper_id, model.sale_man, model.counter_code,
                            model.is_integral == "1" ? "" : "商品不积分", itemResult.item_subno, model.spec_type, item.master.jh_no,
                            string.IsNullOrWhiteSpace(item.master.work_group) ? "A" : item.master.work_group, string.IsNullOrWhiteSpace(model.vip_no) ? item.master.vip_no : model.vip_no, item.master.deal_no,
                            item.master.oper_date != null ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "",
                            model.color_no, model.cm_no, string.IsNullOrWhiteSpace(model.cl_flag) ? "0" : model.cl_flag,
                            item.master.branch_no.Substring(0, item.master.branch_no.Length - 2), model.spec_sheet, string.IsNullOrWhiteSpace(model.pub_flag3) ? "1" : model.pub_flag3));
                    }

                    // Optional combination lines follow the same layout with extra columns:
                    // max_change 1, sale_notax and cost_notax 0, an empty old_flowno, and zero
                    // change fields. special_type defaults to 00, and unlike the other inserts
                    // this oper_date is converted without a null check.
                    if (item.detail_org != null && item.detail_org.Count > 0)
                    {
                        foreach (pos_t_saleflow_orgParam model in item.detail_org)
                        {
                            Log.WriteDebug(typeof(BizAndroidShouYing), "2 pos_t_saleflow_org.branch_no=" + model.branch_no);
                            sb = new StringBuilder();
                            sb.Append("insert into pos_t_saleflow_org(");
                            sb.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                            sb.Append("sale_qnty,sale_money,cost_price,");
                            sb.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                            sb.Append("other1,item_subno,special_type,jh,");
                            sb.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                            sb.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                            sb.Append("cm_branch,memo4,spec_sheet,pub_flag3)");
                            sb.Append("values (");
                            sb.Append("@p0,@p1,@p2,@p3,@p4,@p5,");
                            sb.Append("@p6,@p7,@p8,");
                            sb.Append("@p9,@p10,@p11,@p12,'0',");
                            sb.Append("@p13,@p14,@p15,@p16,");
                            sb.Append("@p17,1,@p18,0,0,@p19,'',@p20,");
                            sb.Append("'0','0',@p21,@p22,@p23,0,0,0,0,0,0,0,");
                            sb.Append("@p24,@p25,@p26,@p27)");
                            Log.WriteDebug(typeof(BizAndroidShouYing), "组合销售流水明细 =" + model.cl_flag + "," + UtilityHandler.ToStringEx(sb));
                            comdSqls.Add(BuildCommand(sb.ToString(),
                                model.flow_id, sheetNo, string.IsNullOrWhiteSpace(model.branch_no) ? item.master.branch_no : model.branch_no, model.item_no, model.source_price, model.sale_price,
                                Math.Abs(UtilityHandler.ToDecimalEx(model.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(model.sale_money)), model.cost_price,
                                model.sell_way, model.oper_id, model.sale_man, model.counter_no,
                                model.other1, model.item_subno, string.IsNullOrWhiteSpace(model.special_type) ? "00" : model.special_type, model.jh,
                                model.work_group, model.vip_no, model.deal_no, Convert.ToDateTime(model.oper_date).ToString("yyyy-MM-dd HH:mm:ss"),
                                model.color_no, model.cm_no, string.IsNullOrWhiteSpace(model.cl_flag) ? "0" : model.cl_flag,
                                item.master.branch_no.Substring(0, item.master.branch_no.Length - 2), UtilityHandler.ToStringEx(model.memo4), model.spec_sheet, string.IsNullOrWhiteSpace(model.pub_flag3) ? "1" : model.pub_flag3));
                        }
                    }
                    // Each payment's pay_way goes through GetPayWay. pay_type 01 becomes A, 02
                    // becomes B and anything else becomes D. coin_no defaults to RMB and coin_rate
                    // to 1. The vip_no and cm_branch rules match the detail lines.
                    foreach (pos_pay model in item.pay)
                    {
                        sb = new StringBuilder();
                        sb.Append("insert into pos_t_payflow(");
                        sb.Append("flow_id,flow_no,sale_amount,branch_no,");
                        sb.Append("pay_way,sell_way,");
                        sb.Append("card_no,vip_no,");
                        sb.Append("coin_no,coin_rate,");
                        sb.Append("pay_amount,");
                        sb.Append("oper_date,oper_id,memo,jh,approve_flag,work_group,");
                        sb.Append("old_amount,deal_no,");
                        sb.Append("local_change,remote_flag,cm_branch,old_change,give_pay)");
                        sb.Append("values(");

                        sb.Append("@p0,@p1,@p2,@p3,");
                        sb.Append("@p4,");
                        sb.Append("@p5,");//付款类型
                        sb.Append("@p6,@p7,");
                        sb.Append("@p8,@p9,");
                        sb.Append("@p10,");
                        sb.Append("@p11,@p12,");
                        sb.Append("@p13,@p14,'0',@p15,");
                        sb.Append("@p16,@p17,");
                        sb.Append("0,'0',@p18,0,@p19)");

                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "支付信息=" + UtilityHandler.ToStringEx(sb));
                        comdSqls.Add(BuildCommand(UtilityHandler.ToStringEx(sb),
                            model.sheet_sort, sheetNo, model.sale_amount, item.master.branch_no,
                            GetPayWay(model.pay_way),
                            model.pay_type == "01" ? "A" : (model.pay_type == "02" ? "B" : "D"),
                            model.card_no, string.IsNullOrWhiteSpace(model.vip_no) ? item.master.vip_no : model.vip_no,
                            string.IsNullOrWhiteSpace(model.coin_no) ? "RMB" : model.coin_no, model.coin_rate ?? 1,
                            model.pay_amt,
                            item.master.oper_date != null ? Convert.ToDateTime(item.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", item.master.oper_id,
                            item.master.pos_memo, item.master.jh_no, string.IsNullOrWhiteSpace(item.master.work_group) ? "A" : item.master.work_group,
                            model.old_amount, item.master.deal_no,
                            item.master.branch_no.Substring(0, item.master.branch_no.Length - 2), UtilityHandler.ToDecimalEx(model.give_pay)));


                        #region 添加积分抵扣


                        // For member sales, a payment whose raw pay_way is m or M also queues
                        // pr_vippos_IntegralAddDec with give_pay negated. For example, give_pay 50
                        // sends -50, and the memo text includes -50.
                        if (item.is_vip == "1")
                        {
                            if (model.pay_way.ToLower() == "m")
                            {
                                sb = new StringBuilder();
                                sb.Append("exec pr_vippos_IntegralAddDec @p0,@p1,@p2,@p3,@p4,0,@p5");
                                Log.WriteDebug(GetType(), "积分抵扣:" + sb.ToString());
                                comdSqls.Add(BuildCommand(sb.ToString(), item.master.branch_no, item.master.oper_id, sheetNo, item.master.vip_no, 0 - model.give_pay, "积分抵现增减积分：" + (0 - model.give_pay)));
                            }
                        }
                        #endregion
                    }

                    #region 零售退货支付方式

                    // Each optional return-link row maps a returned flow_no to its ret_flowno,
                    // with the operator and an optional formatted date.
                    if (item.retflow != null && item.retflow.Count > 0)
                    {
                        foreach (pos_t_retflowParam model in item.retflow)
                        {
                            sb = new StringBuilder();
                            sb.Append("insert into pos_t_retflow(");
                            sb.Append("flow_no,oper_date,oper_id,ret_flowno)");
                            sb.Append("values(");
                            sb.Append("@p0,");
                            sb.Append("@p1,");
                            sb.Append("@p2,@p3)");

                            Log.WriteDebug(typeof(BizQianTaiShangChuan), "按单退货、退货单对应关系表=" + UtilityHandler.ToStringEx(sb));
                            comdSqls.Add(BuildCommand(UtilityHandler.ToStringEx(sb),
                                model.flow_no,
                                model.oper_date != null ? Convert.ToDateTime(model.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "",
                                model.oper_id, model.ret_flowno));
                        }
                    }
                    #endregion

                    #region 第三方支付
                    // Third-party payment rows turn blank or whitespace-only other1..other5 into
                    // empty strings, and pay_from is written as the literal '1'.
                    if (item.bwpay != null && item.bwpay.Count > 0)
                    {
                        foreach (pos_t_bwpayflowParam model in item.bwpay)
                        {
                            string other1 = string.IsNullOrWhiteSpace(model.other1) ? "" : model.other1;
                            string other2 = string.IsNullOrWhiteSpace(model.other2) ? "" : model.other2;
                            string other3 = string.IsNullOrWhiteSpace(model.other3) ? "" : model.other3;
                            string other4 = string.IsNullOrWhiteSpace(model.other4) ? "" : model.other4;
                            string other5 = string.IsNullOrWhiteSpace(model.other5) ? "" : model.other5;

                            sb = new StringBuilder();
                            sb.Append("insert into pos_t_bwpayflow(");
                            sb.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                            sb.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)values(");

                            sb.Append("@p0,@p1,@p2,@p3,");

                            sb.Append("@p4,@p5,");

                            sb.Append("@p6,@p7,@p8,@p9,@p10,");

                            sb.Append("@p11,@p12,@p13,@p14,");

                            sb.Append("@p15,'1')");

                            Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方支付1=" + UtilityHandler.ToStringEx(sb));
                            comdSqls.Add(BuildCommand(UtilityHandler.ToStringEx(sb),
                                model.flow_no, model.order_no, model.sell_way, model.pay_type,
                                model.pay_way, model.pay_amount,
                                other1, other2, other3, other4, other5,
                                model.oper_type, model.jh, model.oper_id, model.branch_jg,
                                model.oper_date != null ? Convert.ToDateTime(model.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""));
                        }
                    }
                    #endregion

                    #region 添加积分
                    // A member item with no vipSale or a blank vip_no aborts the whole upload
                    // before anything runs. Otherwise pr_pos_vip_integral is queued with that
                    // item's sheet, card and sell_way.
                    if (item.is_vip == "1")
                    {
                        if (item.vipSale == null || string.IsNullOrWhiteSpace(item.vipSale.vip_no))
                        {
                            result.errMsg = "会员为空或不合法，请上传会员号!";
                            return result;
                        }
                        sheet_no_hc = item.vipSale.sheet_no;
                        vip_no = item.vipSale.vip_no;
                        sell_way = item.vipSale.sell_way;
                        sb = new StringBuilder();
                        sb.Append("exec pr_pos_vip_integral @p0,@p1,@p2");
                        comdSqls.Add(BuildCommand(sb.ToString(), item.vipSale.sheet_no, item.vipSale.vip_no, item.vipSale.sell_way));
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "上传积分=" + sb.ToString());

                        //添加会员交费记录
                        if (item.is_nopay != "1")
                        {
                            // Member spending rows are added only when is_nopay is not 1 and
                            // is_vippay is 1, and they then require a non-empty vipSaleList. When
                            // vipSale.sell_way is B, each entry calls pr_vippos_retsheet with
                            // sheet_amt passed twice; otherwise it calls pr_vippos_SaleSpare with
                            // the sale date.
                            if (item.is_vippay == "1")
                            {
                                if (item.vipSaleList == null || item.vipSaleList.Count <= 0)
                                {
                                    result.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                    return result;
                                }
                                foreach (VipSaleParam model in item.vipSaleList)
                                {
                                    if (item.vipSale.sell_way == "B")
                                    {
                                        sb = new StringBuilder();
                                        sb.Append("exec pr_vippos_retsheet @p0,@p1,@p2,");
                                        sb.Append("@p3,@p4,@p5,0,@p6");
                                        comdSqls.Add(BuildCommand(sb.ToString(), model.branch_no, model.user, model.sheet_no, model.vip_no, model.sheet_amt, model.sheet_amt, "移动端付款；" + model.memo));
                                    }
                                    else
                                    {
                                        sb = new StringBuilder();
                                        sb.Append("exec pr_vippos_SaleSpare @p0,@p1,@p2,");
                                        sb.Append("@p3,@p4,@p5,@p6");
                                        comdSqls.Add(BuildCommand(sb.ToString(), model.branch_no, model.user, model.sheet_no, model.vip_no, model.sheet_amt, "移动端付款；" + model.memo, model.sale_date));
                                    }
                                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传会员消费金额=" + sb.ToString());
                                }
                            }
                        }
                    }
                    #endregion

                }



            }
            // If every item was a duplicate, or models was empty, nothing runs. result then keeps
            // its initial failure or the last duplicate's message.
            if (comdSqls.Count > 0)
            {
                // One transaction covers all non-duplicate items, so an error in any queued
                // statement leaves every item unstored.
                int ret = DbHelperSQL.ExecuteSqlTran(comdSqls);
                if (ret > 0)
                {
                    sb = new StringBuilder();
                    // The returned amount is read from pos_t_vip_flow for the last member card and
                    // sheet: oper_type IB for sell_way B and IA otherwise. Without a member item,
                    // both parameters are empty strings.
                    if (sell_way == "B")
                    {
                        sb.Append("select oper_money from pos_t_vip_flow where card_id = @card_id and sheet_no = @sheet_no and oper_type = 'IB'");
                    }
                    else {
                        sb.Append("select oper_money from pos_t_vip_flow where card_id = @card_id and sheet_no = @sheet_no and oper_type = 'IA'");
                    }
                    SqlParameter[] vipParameters = {
                        new SqlParameter("@card_id", vip_no ?? string.Empty),
                        new SqlParameter("@sheet_no", sheet_no_hc ?? string.Empty)};
                    
                    decimal vip_amt = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(sb.ToString(), vipParameters));
                    result.oResult = vip_amt;
                    result.bResult = true;
                    result.errMsg = "成功";
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "失败";
                }
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "上传返回=" + JsonHelp.ToString(result));
            }
            // Duplicates are serialised to JSON in result.key whether or not the other items were
            // stored.
            if (repeatSheetNoS != null && repeatSheetNoS.Count > 0)
            {
                result.key = JsonHelp.ToString(repeatSheetNoS);
            }
            return result;
        }

        private static CommandInfo BuildCommand(string sql, params object[] values)
        {
            SqlParameter[] parameters = new SqlParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                parameters[i] = new SqlParameter("@p" + i, values[i] ?? string.Empty);
            }
            return new CommandInfo(sql, parameters);
        }

        /// <summary>
        /// Counts pos_t_saleflow rows whose flow_no or old_flowno matches. It returns -1 when there
        /// are none, 2 when a matching row's oper_date string equals the given string, and 1
        /// otherwise.
        /// </summary>
        private int ChkSheetNo(string sheetno, string oper_date)
        {
            StringBuilder strSql;
            SqlParameter[] parameters = {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
            parameters[0].Value = sheetno;

            #region 检测单号是否已经存在,存在就提示单据已存在
            strSql = new StringBuilder();
            strSql.Append("select count(*) from (");
            strSql.Append("select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where flow_no=@sheet_no ");
            strSql.Append(" UNION ALL");
            strSql.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where IsNULL(old_flowno,'')=@sheet_no ");
            strSql.Append(")aa");
            // A positive count only means the number is taken; the date query below decides
            // between 1 and 2.
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parameters)) > 0)
            {
                #region through oper_date

                strSql = new StringBuilder();
                strSql.Append("select * from(");
                strSql.Append(" select oper_date from pos_t_saleflow where flow_no=@sheet_no and  oper_date=@oper_date ");
                strSql.Append(" UNION ALL");
                strSql.Append(" select oper_date from pos_t_saleflow where IsNULL(old_flowno,'')=@sheet_no and  oper_date=@oper_date ");
                strSql.Append(" )aa");
                // The date query gets its own parameter array rather than reusing the one from the
                // count query.
                SqlParameter[] dateParameters = {
                    new SqlParameter("@sheet_no", sheetno ?? string.Empty),
                    new SqlParameter("@oper_date", oper_date ?? string.Empty)};
                var dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql), dateParameters);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    string cmd_oper_date;
                    foreach (DataRow row in dt.Rows)
                    {
                        cmd_oper_date = UtilityHandler.ToStringEx(row["oper_date"]);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), cmd_oper_date + " ; " + oper_date);
                        // The date comparison is a plain string comparison of ToStringEx of the
                        // stored value against the caller's text, so the two formats must match
                        // for a 2 to be returned.
                        if (oper_date == cmd_oper_date)
                        {
                            return 2;
                        }
                    }
                }

                #endregion
                // Reaching here means the number exists but no row matched the date, so the caller
                // is told to change the number.
                return 1;
            }
            else
            {
                return -1;
            }

            #endregion

        }

        /// <summary>
        /// Inserts a pos_t_deal_now row for each shift in one transaction, with approve_flag 0. It
        /// then runs pr_pos_deal for each shift as separate calls and, if all succeed, sets
        /// approve_flag to 1 in a final batch. The two failure stages report different error codes.
        /// </summary>
        public override Result DealAdd(dealUpdata models)
        {
            StringBuilder strSql = null;
            Result result = new Result();
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> comdSqls = new List<CommandInfo>();
            string deal_no = string.Empty;
            string br = string.Empty;
            // cnt counts the shifts and decides between the per-shift procedure loop and the
            // single call.
            int cnt = 0;
            pos_deal deal;
            foreach (pos_deal model in models.deals)
            {
                deal = model;
                br = deal.branch_no;
                deal_no = deal.deal_no;
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_deal_now(");
                strSql.Append("deal_no,branch_no,jh,work_group,oper_id,start_time,end_time,coin_amt,coin_rate,approve_flag,coin_no,up_flag)");
                strSql.Append("values(");
                // work_group A, coin_rate 1, coin RMB, approve_flag 0 and up_flag 0 are literals.
                // @pay_amt is filled from work_amt.
                strSql.Append("@deal_no,@branch_no,@jh_no,'A',@oper_id,@start_date,@end_date,@pay_amt,1,'0','RMB','0')");
                parameters = new SqlParameter[] {
					new SqlParameter("@deal_no", SqlDbType.VarChar,20),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,6),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@start_date", SqlDbType.DateTime),
					new SqlParameter("@end_date", SqlDbType.DateTime),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,14)};
                parameters[0].Value = deal_no;
                parameters[1].Value = br;
                parameters[2].Value = deal.jh_no;
                parameters[3].Value = deal.oper_id;
                parameters[4].Value = deal.start_date;
                parameters[5].Value = deal.end_date;
                parameters[6].Value = deal.work_amt;
                comdSqls.Add(new CommandInfo(strSql.ToString(), parameters));
                cnt++;
            }
            // If this insert transaction is not positive, the else at the end sets WORK_ADDERROR
            // and no procedure runs.
            int ret = DbHelperSQL.ExecuteSqlTran(comdSqls);
            if (ret > 0)
            {
                bool bol = false;
                // The procedure runs for every shift even after a failure, because RunProc is
                // evaluated before the && bol. For example, if the first call returns false, bol
                // becomes false but the second call still runs.
                if (cnt > 1)
                {
                    bol = true;
                    foreach (pos_deal model in models.deals)
                    {
                        deal = model;
                        parameters = new SqlParameter[] {
					       new SqlParameter("@deal_no", SqlDbType.VarChar,20),
					       new SqlParameter("@branch_no", SqlDbType.VarChar,6)
                        };
                        parameters[0].Value = deal.deal_no;
                        parameters[1].Value = deal.branch_no;
                        bol = DbHelperSQL.RunProc("pr_pos_deal", parameters) && bol;
                    }
                }
                else
                {
                    // With one shift, deal_no and br still hold that shift's values from the
                    // insert loop.
                    parameters = new SqlParameter[] {
					       new SqlParameter("@deal_no", SqlDbType.VarChar,20),
					       new SqlParameter("@branch_no", SqlDbType.VarChar,6)
                    };
                    parameters[0].Value = deal_no;
                    parameters[1].Value = br;

                    bol = DbHelperSQL.RunProc("pr_pos_deal", parameters);

                }
                if (bol)
                {
                    List<string> comsqls = new List<string>();
                    foreach (pos_deal model in models.deals)
                    {
                        deal = model;
                        strSql = new StringBuilder();
                        // The values are embedded with single quotes doubled, giving one update
                        // per shift, each matched on both deal number and branch.
                        strSql.Append("update pos_t_deal_now set approve_flag='1' where deal_no='" + (deal.deal_no ?? string.Empty).Replace("'", "''") + "' and branch_no='" + (deal.branch_no ?? string.Empty).Replace("'", "''") + "' ");
                        comsqls.Add(strSql.ToString());
                    }
                    if (comsqls.Count > 0)
                    {
                        Log.WriteDebug(typeof(BizAndroidShouYing), "处理交班=" + JsonHelp.ToString(comsqls));
                        string errMsg = string.Empty;
                        //审核
                        if (DbHelperSQL.ExecuteSqlTranUnCommit(comsqls,ref errMsg) > 0)
                        {
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = "失败:"+ errMsg;
                        }
                    }
                    else
                    {
                        // Reached only when models.deals was empty, since otherwise each shift
                        // adds one update.
                        result.bResult = true;
                        result.errMsg = "成功";
                    }

                }
                else
                {
                    // A procedure failure in any shift lands here with WORKDEAL_ADDERROR, and the
                    // approval updates are not run.
                    result.errMsg = "交班信息添加错误";
                    errorEr = ErrorCode.WORKDEAL_ADDERROR;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
            }
            else { result.errMsg = "当班信息添加错误"; errorEr = ErrorCode.WORK_ADDERROR; result.sErrCode = UtilityHandler.ToStringEx((int)errorEr); }
            return result;
        }



        /// <summary>
        /// Translates client payment codes into stored pay_way codes. 300 and 600 both give C.
        /// Unknown codes pass through, so 700 stays 700, and a null code reaches default and
        /// returns null, which BuildCommand then sends as an empty string.
        /// </summary>
        public string GetPayWay(string pay_way)
        {
            string str = string.Empty;
            switch (pay_way)
            {
                case "100":
                    str = "A";
                    break;
                case "200":
                    str = "D";
                    break;
                case "300":
                    str = "C";
                    break;
                case "400":
                    str = "UC";
                    break;
                case "500":
                    str = "WX";//	微信
                    break;
                case "600":
                    str = "C";//	银行
                    break;
                case "501":
                    str = "UB";//	支付宝
                    break;

                default:
                    str = pay_way;
                    break;
            }

            return str;
        }

        #region PDA盘点接口
        /// <summary>
        /// PDA盘点接口
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PdAdd(List<pdUpdata> models)
        {
            // Every upload must have a master whose softid converts to -5, or the whole call
            // returns before any insert. Each detail is resolved to a barcode and written to
            // pda_t_upload_info, with all rows in the call sharing one enter_batch.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> comdSqls = new List<CommandInfo>();
            string sheet_no = string.Empty;
            // enter_batch is the server time as a 14-digit yyyyMMddHHmmss string, so two calls in
            // the same second share a batch value.
            sheet_no = DateTime.Now.ToString("yyyyMMddHHmmss");
            foreach (pdUpdata pdUpload in models)
            {
                if (pdUpload.master == null || UtilityHandler.ToIntEx(pdUpload.master.softid) != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pd_master表] 企业ID：" + pdUpload.master.softid + "," + "单号：" + pdUpload.master.sheet_no);

                foreach (pd_detail model in pdUpload.detail)
                {
                    //校验商品编码是否存在
                    bi_t_item_infoResult itemInfo = new BizGoods().GetInfo(model.item_id);
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[itemInfo]：" + JsonHelp.ToString(itemInfo));
                    if (itemInfo == null || itemInfo.item_no == null)
                    {
                        result.errMsg = "前台盘点单号[" + pdUpload.master.sheet_no + "] 与其关联的商品ID:" + model.item_id + " 不存在!";
                        return result;
                    }
                    // Barcode choice: use the SKU code from GetSMInfo by item, color and size. If
                    // that is blank, use the item's barcode. If it was found but item_id starts
                    // with PK, the item barcode wins when present. Because of Length > 2, an
                    // item_id of exactly PK does not count.
                    string barcode = new BizGoods().GetSMInfo(itemInfo.item_no, model.color_no, model.cm_no);
                    if (string.IsNullOrWhiteSpace(barcode))
                    {
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "赋值条码：" + itemInfo.barcode);
                        barcode = itemInfo.barcode;
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(model.item_id) && model.item_id.Length > 2 && model.item_id.Substring(0, 2) == "PK")
                        {
                            if (!string.IsNullOrWhiteSpace(itemInfo.barcode))
                            {
                                barcode = itemInfo.barcode;
                            }
                        }
                    }
                    // With no barcode, the item's item_subno is stored and real_qty is kept as is.
                    // With any barcode, including the fallback, real_qty is divided by
                    // unit_factor; for example, 24 with factor 12 stores 2.
                    if (string.IsNullOrWhiteSpace(barcode))
                    {
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "赋值货号：" + itemInfo.item_subno);
                        barcode = itemInfo.item_subno;
                    }
                    else
                    {
                        model.real_qty = model.real_qty / model.unit_factor;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date],branch_no)");
                    strSql.Append("values(");
                    // guid comes from newid() on the server, Sys_ver is the literal sy, and
                    // item_batch stays null here.
                    strSql.Append("newid(),'sy',@item_id,@enter_batch,null,@item_qty,@oper_date,@branch_no)");
                    parameters = new SqlParameter[] {
					        new SqlParameter("@item_id", SqlDbType.VarChar,30),
					        new SqlParameter("@enter_batch", SqlDbType.VarChar,50),
					        new SqlParameter("@item_qty", SqlDbType.Decimal,14),
                            new SqlParameter("@oper_date",SqlDbType.DateTime),
                            new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                    };
                    parameters[0].Value = barcode;
                    parameters[1].Value = sheet_no;
                    parameters[2].Value = model.real_qty;
                    parameters[3].Value = pdUpload.master.oper_date;
                    parameters[4].Value = pdUpload.master.branch_no;
                    comdSqls.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strSql.ToString());
                }
            }
            // All detail rows from all uploads go in one transaction, and only a positive
            // converted result counts as success.
            int ret = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(comdSqls));
            if (ret > 0)
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
            }
            else
            {
                result.errMsg = "上传失败！";
            }
            return result;
        }

        public override Result NewPdAdd(List<pdUpdata> models)
        {
            // Unlike PdAdd, this rejects sheet numbers already stored as item_batch. It writes a
            // client-generated guid, the master's enter_batch and the client sheet number, and
            // treats an empty command list as success.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> comdSqls = new List<CommandInfo>();
            string sheet_no = DateTime.Now.ToString("yyyyMMddHHmmss");
            foreach (pdUpdata pdUpload in models)
            {
                if (pdUpload.master == null || UtilityHandler.ToIntEx(pdUpload.master.softid) != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                string sheetno =pdUpload.master.sheet_no;
                // The first count looks across all branches. When the number exists, the second
                // count decides: same branch gives CHKSHEETNO_WORK, and only other branches gives
                // CHKSHEETNO_MODIFY. Either way the call returns at the first repeated upload,
                // before any insert.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(1) from pda_t_upload_info where item_batch=@item_batch ", new SqlParameter[] { new SqlParameter("@item_batch", sheetno ?? string.Empty) }))>0)
                {
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(1) from pda_t_upload_info where item_batch=@item_batch and branch_no=@branch_no", new SqlParameter[] { new SqlParameter("@item_batch", sheetno ?? string.Empty), new SqlParameter("@branch_no", pdUpload.master.branch_no ?? string.Empty) })) > 0)
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        errorEr = ErrorCode.CHKSHEETNO_WORK;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sheetno);
                        return result;
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        errorEr = ErrorCode.CHKSHEETNO_MODIFY;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sheetno);
                        return result;
                    }
                }

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pd_master表] 企业ID：" + pdUpload.master.softid + "," + "单号：" + pdUpload.master.sheet_no);

                foreach (pd_detail model in pdUpload.detail)
                {
                    //校验商品编码是否存在
                    bi_t_item_infoResult itemInfo = new BizGoods().GetInfo(model.item_id);
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[itemInfo]：" + JsonHelp.ToString(itemInfo));
                    if (itemInfo == null || itemInfo.item_no == null)
                    {
                        result.errMsg = "前台盘点单号[" + pdUpload.master.sheet_no + "] 与其关联的商品ID:[" + model.item_id + "]名称[" + model.item_name + "] 不存在!";
                        return result;
                    }
                    //查询盘点明细对应的商品ID是那个SKU
                    string barcode = new BizGoods().GetSMInfo(itemInfo.item_no, model.color_no, model.cm_no);
                    if (string.IsNullOrWhiteSpace(barcode))
                    {
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "赋值条码：" + itemInfo.barcode);
                        barcode = itemInfo.barcode;
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(model.item_id) && model.item_id.Length > 2 && model.item_id.Substring(0, 2) == "PK")
                        {
                            if (!string.IsNullOrWhiteSpace(itemInfo.barcode))
                            {
                                barcode = itemInfo.barcode;
                            }
                        }
                    }
                    if (string.IsNullOrWhiteSpace(barcode))
                    {
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "赋值货号：" + itemInfo.item_subno);
                        barcode = itemInfo.item_subno;
                    }
                    else
                    {
                        model.real_qty = model.real_qty / model.unit_factor;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date],branch_no)");
                    strSql.Append(" values (");
                    strSql.Append("@guid,'sy',@item_id,@enter_batch,@item_batch,@item_qty,@oper_date,@branch_no)");
                    parameters = new SqlParameter[] {
					         new SqlParameter("@guid", SqlDbType.UniqueIdentifier),
					        new SqlParameter("@item_id", SqlDbType.VarChar,30),
					        new SqlParameter("@enter_batch", SqlDbType.VarChar,50),
					        new SqlParameter("@item_batch", SqlDbType.VarChar,50),
					        new SqlParameter("@item_qty", SqlDbType.Decimal,14),
                            new SqlParameter("@oper_date",SqlDbType.DateTime),
                            new SqlParameter("@branch_no", SqlDbType.VarChar,6)
                    };
                    // The guid is generated here rather than with newid(), so each row gets its
                    // own value before the batch runs.
                    parameters[0].Value = Guid.NewGuid();
                    parameters[1].Value = barcode;
                    parameters[2].Value = pdUpload.master.enter_batch;
                    parameters[3].Value = sheetno;
                    parameters[4].Value = model.real_qty;
                    parameters[5].Value = pdUpload.master.oper_date;
                    parameters[6].Value = pdUpload.master.branch_no;
                    comdSqls.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strSql.ToString());
                }
            }
            // No details at all still reports success, since there is nothing to store.
            if (comdSqls != null && comdSqls.Count > 0)
            {
                int ret = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(comdSqls));
                if (ret > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "上传失败！";
                }
            }
            else
            {
                result.errMsg = "上传成功！";
                result.bResult = true;
            }
            return result;
        }
        #endregion

        #region 盘点审核
        /// <summary>
        /// 盘点审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePD(string branchNo, string sheetNo)
        {

            // Approves a stock-count sheet. It requires matching rows in pda_t_upload_info, then
            // repairs detail amounts, re-sums the master and sets the approval flag on
            // ic_t_inout_store_master in one transaction. The error text starts as a generic
            // failure and is replaced on each path.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核盘点单录入 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The existence check reads pda_t_upload_info by sheet_no, while the updates below
                // act on the ic_t_inout_store tables with the same number.
                if (!(UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(1) from pda_t_upload_info where sheet_no=@sheet_no", new SqlParameter[] { new SqlParameter("@sheet_no", sheetNo ?? string.Empty) })) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                StringBuilder strSqlInOutStoreDetail = new StringBuilder();
                // Same 0.05 tolerance as the OO fix in CheckAllOrder. For example, price 2.5 and
                // qty 3 with sub_amount 7.4 is reset to 7.5.
                strSqlInOutStoreDetail.Append("update b " +
                        " SET b.sub_amount=b.valid_price * b.in_qty" +
                        " FROM ic_t_inout_store_master a,ic_t_inout_store_detail b" +
                        " WHERE  a.sheet_no=b.sheet_no and abs(b.sub_amount- b.valid_price * b.in_qty) > 0.05 and isnull(a.approve_flag, '')<> '1'" +
                        " AND a.sheet_no =@sheet_no");
                string strSqlUpdateDetail = strSqlInOutStoreDetail.ToString();

                StringBuilder strSqlMaster = new StringBuilder();
                strSqlMaster.Append("update a" +
                    "  SET a.inout_amount=" +
                    "(SELECT sum(b.sub_amount)" +
                    "  FROM ic_t_inout_store_detail b" +
                    "  WHERE b.sheet_no =a.sheet_no             )," +
                                   "  a.total_amount=" +
                                   "(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b" +
                                   "        WHERE b.sheet_no =a.sheet_no)" +
                                     "  FROM ic_t_inout_store_master a" +
                                     "  WHERE isnull(a.approve_flag, '')<> '1' AND a.sheet_no =@sheet_no");
                string strSqlUpdateMaster = strSqlMaster.ToString();
                // Sets approve_flag 1 with the server date, and records the caller's branch in
                // cm_branch. It only matches unapproved rows, so a second approval changes
                // nothing.
                string strSql3 = "update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),cm_branch=@branch_no where sheet_no = @sheet_no and IsNull(approve_flag,'') != '1'";

                // The order matters: both amount updates skip rows already flagged 1, so running
                // the flag update first would stop the repairs.
                List<CommandInfo> comList = new List<CommandInfo>
                {
                    new CommandInfo(strSqlUpdateDetail, new SqlParameter[] { new SqlParameter("@sheet_no", sheetNo ?? string.Empty) }),
                    new CommandInfo(strSqlUpdateMaster, new SqlParameter[] { new SqlParameter("@sheet_no", sheetNo ?? string.Empty) }),
                    new CommandInfo(strSql3, new SqlParameter[] { new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@sheet_no", sheetNo ?? string.Empty) })
                };
                // Only a positive transaction result is success. An exception is logged, and its
                // message is returned with boolReturn still false.
                bool isOk = DbHelperSQL.ExecuteSqlTran(comList) > 0 ? true : false;
                if (isOk)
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
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }

        #endregion

        #region 检测单号
        /// <summary>
        /// Looks up the number in the given table, which is formatted straight into the SQL. It
        /// returns 0 when the number is absent, 2 when a row's oper_date matches the given date to
        /// the second after both are normalised, and 1 otherwise.
        /// </summary>
        public int ChkSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            int result = 0;
            #region 检测单号是否已经存在
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select count(1) from {0} where sheet_no=@sheet_no", tableName), new SqlParameter[] { new SqlParameter("@sheet_no", sheetno ?? string.Empty) })) > 0)
            {
                #region through oper_date
                StringBuilder strSql = new StringBuilder();
                // The SQL already filters on oper_date, and the string comparison below confirms
                // the match after both values are reformatted.
                strSql.AppendFormat(" select oper_date from {0} where sheet_no=@sheet_no and  oper_date=@oper_date ", tableName);
                SqlParameter[] parameters = {
                    new SqlParameter("@sheet_no", sheetno ?? string.Empty),
                    new SqlParameter("@oper_date", oper_date ?? string.Empty)};
                var dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql), parameters);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    string cmd_oper_date;
                    foreach (DataRow row in dt.Rows)
                    {
                        cmd_oper_date = UtilityHandler.ToStringEx(row["oper_date"]);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), cmd_oper_date + " ; " + oper_date);
                        // DateTime.Parse throws for text it cannot read, and nothing here catches
                        // it, so an unparsable oper_date is thrown back to the caller.
                        cmd_oper_date = DateTime.Parse(cmd_oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                        // oper_date is reformatted on each row; after the first pass the text is
                        // already in this format, so reparsing keeps it the same.
                        oper_date = DateTime.Parse(oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), cmd_oper_date + " ; " + oper_date);
                        if (oper_date == cmd_oper_date)
                        {
                            return 2;
                        }
                    }
                }
                #endregion
                // The number exists but no row has the same second, so the caller is told to
                // change the number.
                result = 1;
            }
            else { result = 0; }
            return result;
            #endregion
        }

        /// <summary>
        /// Wraps ChkSheetNo for callers that need a Result. 0 gives bResult true with no message, 1
        /// gives CHKSHEETNO_MODIFY and 2 gives CHKSHEETNO_WORK, both with bResult false. Unlike
        /// SaleAdd, it leaves the errorEr field untouched.
        /// </summary>
        public Result ChkIsSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            Result ret = new Result();
            int cnt = ChkSheetNo(trans_no, sheetno, tableName,oper_date);
            // Positive values mean the number is already stored, and the exact value chooses
            // between the two error codes below.
            if (cnt > 0)
            {
                if (cnt == 1)
                {
                    ret.bResult = false;
                    ret.errMsg = "单据重复,需要修改单号";
                    ret.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.CHKSHEETNO_MODIFY);
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sheetno);
                }
                else
                {
                    ret.bResult = false;
                    ret.errMsg = "单据重复，请勿重复上传";
                    ret.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.CHKSHEETNO_WORK);
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sheetno);
                }
                return ret;
            }
            else
            {
                ret.bResult = true;
                return ret;
            }
        }

        #endregion

    }
}
