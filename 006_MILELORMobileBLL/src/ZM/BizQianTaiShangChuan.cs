/*
 * Business logic that takes sales, shift and stocktake data uploaded from front-end tills and
 * writes it to SQL Server through DbHelperSQL, and that approves or reverses approval of stock
 * sheets. The approval methods share one sequence: check the sheet, run stored procedures, read
 * the approval flag again and add a row to sys_t_operator_log. The upload methods gather every
 * statement for a call into one list and run it in a single transaction at the end, so an early
 * return discards everything queued so far. Uploaded text is placed inside quoted SQL literals
 * after SqlStr doubles its single quotes. Table and column names from callers are first checked
 * against the database by TableName and ColumnName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using MILELOR.Mobile.BLL;
using System.ServiceModel;
using System.ServiceModel.Security;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 业务类：前台数据上传
    /// </summary>
    public class BizQianTaiShangChuan : IQianTaiShangChuan
    {
        /// <summary>
        /// Holds the last error code set by SaleAdd, DealAdd or NewPdAdd; it is only read back to
        /// build the numeric sErrCode string, and it is shared by every call made on the same
        /// instance.
        /// </summary>
        ErrorCode errorEr;
        #region 审核方法
        #region 区分开启和不开启会员积分抵现审核
        /// <summary>
        /// 审核订单
        /// </summary>
        /// <param name="sheetId">单号类型</param>
        /// <param name="sheetNo">单据号</param>
        /// <param name="dataTableName">表名称</param>
        /// <param name="approveFlag">审核值</param>
        /// <param name="operId">操作员</param>
        /// <param name="branch">工作站门店</param>
        /// <param name="computerName">操作计算机</param>
        /// <param name="typeName">模块名称</param>
        /// <returns></returns>
        public SaveReturnResult CheckOrderByAll(string sheetId, string sheetNo, string dataTableName, string approveFlag, string operId, string branch, string computerName, string typeName, string apprText = null)
        {
            // Approves a sheet through pr_sheet_appr_pb. The flag column is read before the
            // procedure into message2 and after it into message, so the two values together show
            // whether this call moved the flag. boolReturn stays false until the operator log has
            // been queued; any exception, including the name checks below, ends in the catch
            // block.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            try
            {
                // TableName throws ArgumentException when object_id finds nothing, so an unknown
                // table name reaches the catch block before it is formatted into any query text; a
                // known name is returned unchanged.
                dataTableName = TableName(dataTableName);
                // ColumnName uses col_length to confirm approveFlag is a column of that table,
                // because the column name is formatted directly into the select list below and
                // cannot be passed as a parameter.
                approveFlag = ColumnName(dataTableName, approveFlag);
                // Only sheetNo goes through SqlStr; the table and column names were checked
                // against the database instead of being escaped.
                string approveSql = string.Format("select {0} from {1} where sheet_no='{2}' ", approveFlag, dataTableName, SqlStr(sheetNo));
                // Flag value before approval, kept so it can be compared with the value read after
                // the procedure.
                result.message2 = DbHelperSQL.GetSingle(approveSql).ToStringEx();

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message2：" + result.message2);

                SqlParameter[] parameters = null;
                string errMsg = string.Empty;

                // Every argument is passed through SqlStr, so a null apprText (the default)
                // reaches the procedure as an empty string literal, not as NULL.
                string approveProc = "exec pr_sheet_appr_pb '" + SqlStr(sheetId) + "','" + SqlStr(sheetNo) + "','" + SqlStr(operId) + "','" + SqlStr(branch) + "','" + SqlStr(apprText) + "','" + SqlStr(computerName) + "'";
                Log.WriteDebug("审核订单(可以多级审核):" + approveProc);

                // An early return happens only when the call reports zero or fewer and also
                // supplies an error message; a non-positive result with an empty message falls
                // through and the method still reports success.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(new List<string> { approveProc }, out errMsg) <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(errMsg))
                    {
                        result.errmessage = errMsg;

                        return result;
                    }
                }
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message1：" + result.message);
                //审核成功后能否有审核好时更新
                string approveSql1 = string.Format("select {0} from {1} where sheet_no='{2}' ", approveFlag, dataTableName, SqlStr(sheetNo));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核approveSql1：" + approveSql1);
                // Flag value after approval; with message2 this shows before and after states of
                // the same column.
                result.message = DbHelperSQL.GetSingle(approveSql1).ToStringEx();

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message2：" + result.message);

                //日志处理
                List<CommandInfo> queryItems = new List<CommandInfo>();
                // The name recorded in the log is this server's own host name, not the
                // computerName argument, which only reaches the stored procedure.
                string computerHostName = string.Empty;
                //本机名称
                try
                {
                    computerHostName = System.Net.Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    computerHostName = "";
                    Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                }
                StringBuilder strLog = new StringBuilder();
                // Operator log insert; oper_date comes from the database clock through getdate()
                // rather than from this machine.
                strLog.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,branch_no,module_name) ");
                strLog.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@branch_no,@module_name) ");
                // Parameter sizes follow the log table columns: oper_id 4 characters, computer
                // name 20, memo and module name 60, branch 6.
                parameters = new SqlParameter[]{
                                                   new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                                                   new SqlParameter("@computer_name",SqlDbType.VarChar,20),
                                                   new SqlParameter("@description",SqlDbType.Text),
                                                   new SqlParameter("@memo",SqlDbType.VarChar,60),
                                                   new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                                   new SqlParameter("@module_name",SqlDbType.VarChar,60)
                                               };
                parameters[0].Value = operId;
                parameters[1].Value = computerHostName;
                // Description text records the sheet number; memo holds the short action word,
                // which separates approvals from reversals in the same table.
                parameters[2].Value = "审核单据[" + sheetNo + "]成功！";
                parameters[3].Value = "审核";
                parameters[4].Value = branch;
                // typeName is stored as the module name so the log shows which screen did the
                // approval.
                parameters[5].Value = typeName;
                queryItems.Add(new CommandInfo(strLog.ToString(), parameters));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[sys_t_operator_log表]新增 参数 " + typeName);

                // The return value of the log insert is not checked, so a failed log write does
                // not change the outcome reported to the caller.
                DbHelperSQL.ExecuteSqlTranByUp(queryItems).ToIntEx();

                // Reached only when the approval procedure did not return an error message and no
                // exception occurred.
                result.boolReturn = true;
                result.errmessage = "审核成功!";
            }
            catch (Exception ex)
            {
                // Any exception, including ArgumentException from TableName or ColumnName and
                // database errors, is turned into boolReturn false with the exception message as
                // errmessage.
                result.boolReturn = false;
                result.errmessage = ex.Message;

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核异常 sheetNo：" + sheetNo);
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
            }

            // The whole result object is serialized into the debug log, including both flag
            // readings.
            Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck：" + result.ToString<SaveReturnResult>());

            return result;
        }
        #endregion
        /// <summary>
        /// 反审核订单
        /// </summary>
        /// <param name="sheetId"></param>
        /// <param name="sheetNo"></param>
        /// <param name="dataTableName"></param>
        /// <param name="approveFlag"></param>
        /// <param name="operId"></param>
        /// <param name="branch"></param>
        /// <param name="computerName"></param>
        /// <param name="typeName"></param>
        /// <param name="apprText"></param>
        /// <returns></returns>
        public SaveReturnResult ReCheckOrderByAll(string sheetId, string sheetNo, string dataTableName, string approveFlag, string operId, string branch, string computerName, string typeName, string apprText = null)
        {
            // Reverses approval through pr_sheet_reappr_pb. Unlike CheckOrderByAll, the flag is
            // read only once, before the procedure, into message, and the procedure is called with
            // typed parameters rather than a concatenated command. The success text is the same
            // string used by the approval path.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            try
            {
                dataTableName = TableName(dataTableName);
                // Same name validation as in CheckOrderByAll; the column name is formatted into
                // the select list below.
                approveFlag = ColumnName(dataTableName, approveFlag);
                string approveSql = string.Format("select {0} from {1} where sheet_no='{2}' ", approveFlag, dataTableName, SqlStr(sheetNo));
                // Flag before reversal; no reading is taken afterwards, so message2 stays unset.
                result.message = DbHelperSQL.GetSingle(approveSql).ToStringEx();

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message2：" + result.message);

                SqlParameter[] parameters = null;
                // Typed parameters for the reversal procedure: a two-character sheet code,
                // 20-character sheet number and a 500-character approval text.
                parameters = new SqlParameter[]{
                                                   new SqlParameter("@sheet_code",SqlDbType.VarChar,2),
                                                   new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                                                   new SqlParameter("@oper_id",SqlDbType.VarChar,10),
                                                   new SqlParameter("@login_branch",SqlDbType.VarChar,6),
                                                   new SqlParameter("@appr_text",SqlDbType.VarChar,500),
                                                   new SqlParameter("@computer_name",SqlDbType.VarChar,50)
                                               };
                parameters[0].Value = sheetId;
                parameters[1].Value = sheetNo;
                parameters[2].Value = operId;
                parameters[3].Value = branch;
                // apprText defaults to null and is assigned as the parameter value as it stands,
                // without the empty-string conversion SqlStr applies elsewhere.
                parameters[4].Value = apprText;
                parameters[5].Value = computerName;
                string errMsg = string.Empty;

                // Debug text only; the procedure itself receives the typed parameters above, so
                // this string is never executed.
                Log.WriteDebug("exec pr_sheet_reappr_pb '" + sheetId + "','" + sheetNo + "','" + operId + "','" + branch + "','" + apprText + "','" + computerName + "'");

                // Here the method returns early only when RunProcedure reports a positive count
                // together with a non-empty error message; every other combination continues to
                // logging and success.
                if (DbHelperSQL.RunProcedure("pr_sheet_reappr_pb", parameters, out errMsg) > 0)
                {
                    if (!string.IsNullOrWhiteSpace(errMsg))
                    {
                        result.errmessage = errMsg;
                        return result;
                    }
                }
                // Logs the before-reversal flag read at the start, since message is not read
                // again.
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message1：" + result.message);

                //日志处理
                List<CommandInfo> queryItems = new List<CommandInfo>();
                string computerHostName = string.Empty;
                //本机名称
                try
                {
                    computerHostName = System.Net.Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    computerHostName = "";
                    Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                }
                // Same log insert as the approval path, with the description and memo set to the
                // reversal wording.
                StringBuilder strLog = new StringBuilder();
                strLog.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,branch_no,module_name) ");
                strLog.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@branch_no,@module_name) ");
                parameters = new SqlParameter[]{
                                                   new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                                                   new SqlParameter("@computer_name",SqlDbType.VarChar,20),
                                                   new SqlParameter("@description",SqlDbType.Text),
                                                   new SqlParameter("@memo",SqlDbType.VarChar,60),
                                                   new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                                   new SqlParameter("@module_name",SqlDbType.VarChar,60)
                                               };
                parameters[0].Value = operId;
                parameters[1].Value = computerHostName;
                // Description names the reversed sheet number; memo below holds the reversal
                // action word.
                parameters[2].Value = "反审核单据[" + sheetNo + "]成功！";
                parameters[3].Value = "反审核";
                parameters[4].Value = branch;
                parameters[5].Value = typeName;
                queryItems.Add(new CommandInfo(strLog.ToString(), parameters));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[sys_t_operator_log表]新增 参数 " + typeName);

                // Log write result is ignored, as in the approval path.
                DbHelperSQL.ExecuteSqlTranByUp(queryItems).ToIntEx();

                result.boolReturn = true;
                result.errmessage = "审核成功!";
            }
            catch (Exception ex)
            {
                // Exceptions from name checks, the procedure or the log insert all end here with
                // boolReturn false.
                result.boolReturn = false;
                result.errmessage = ex.Message;

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核异常 sheetNo：" + sheetNo);
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
            }
            return result;
        }

        /// <summary>
        /// 审核订单
        /// </summary>
        /// <param name="sheetId"></param>
        /// <param name="sheetNo"></param>
        /// <param name="dataTableName"></param>
        /// <param name="detailTableName"></param>
        /// <param name="where"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public SaveReturnResult CheckAllOrderL(string sheetId, string sheetNo, string dataTableName, string detailTableName, string where, string branchNo, string operId, string typeName, string branch = null)
        {
            // Full approval of a stock sheet. Order: existence and state checks,
            // pr_sheet_appr_check, a stock check for IO and IG sheets, mapping sheetId to a
            // transaction type, amount recomputation for OO sheets, then one transaction that sets
            // approve_flag to '3' and runs pr_sheet_appr, followed by a fresh flag reading and an
            // operator log row. Each failing step returns with its own message.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            try
            {
                #region 检查 是否存在
                dataTableName = TableName(dataTableName);
                // First guard: the sheet must exist in the validated master table.
                int mCount = DbHelperSQL.GetCount(dataTableName, string.Format("sheet_no='{0}'", SqlStr(sheetNo)));
                if (mCount <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }

                // IsNull turns a NULL flag into an empty string, so any flag other than '1',
                // including '3' written further down, counts as not yet approved.
                int mCount1 = DbHelperSQL.GetCount(dataTableName, string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlStr(sheetNo)));
                if (mCount1 <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                // Detail check runs only when a detail table name is given; an empty or blank name
                // skips it.
                if (!string.IsNullOrWhiteSpace(detailTableName))
                {
                    // The where argument is appended as it stands after the sheet_no condition, so
                    // it must be empty or start with a connector; for example " and in_qty>0"
                    // gives sheet_no='X'  and in_qty>0.
                    int dCount = DbHelperSQL.GetCount(TableName(detailTableName), string.Format("sheet_no='{0}' {1} ", SqlStr(sheetNo), where));
                    if (dCount <= 0)
                    {
                        result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                        return result;
                    }
                }
                #endregion

                //要审核的单据的当前审核状态
                string approveSql = string.Format("select approve_flag from {0} where sheet_no='{1}' ", dataTableName, SqlStr(sheetNo));
                // Flag before approval, stored in message2 and overwritten after approval.
                result.message2 = DbHelperSQL.GetSingle(approveSql).ToStringEx();

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message：" + result.message2);

                #region 审核时做做更新判断
                SqlParameter[] parameters = null;
                parameters = new SqlParameter[]{
                                                   new SqlParameter("@sheet_id",SqlDbType.VarChar,10),
                                                   new SqlParameter("@sheet_no",SqlDbType.VarChar,20)
                                               };
                parameters[0].Value = sheetId;
                parameters[1].Value = sheetNo;
                string errMsg = string.Empty;

                //审核时做检验
                Log.WriteDebug("exec pr_sheet_appr_check '" + sheetId + "','" + sheetNo + "'");

                // The check procedure runs through ExecuteSqlTranUnCommit; any result of zero or
                // less returns at once with errMsg, even when that message is empty.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(new List<string> { "exec pr_sheet_appr_check '" + SqlStr(sheetId) + "','" + SqlStr(sheetNo) + "'" }, out errMsg) <= 0)
                {
                    result.errmessage = errMsg;

                    return result;
                }

                //入库审核是更新实时库存
                string errMsg2 = string.Empty;
                // Only IO and IG sheets run pr_sheet_check_stock, with the fixed direction
                // argument 'out'; branch is optional and becomes an empty literal when null.
                if (sheetId == "IO" || sheetId == "IG")
                {
                    List<string> querys = new List<string>();
                    StringBuilder stockSql = new StringBuilder();
                    //更新单据实时库存
                    stockSql.Append("exec pr_sheet_check_stock '" + SqlStr(sheetId) + "','" + SqlStr(sheetNo) + "','" + SqlStr(branch) + "','out'");
                    querys.Add(stockSql.ToString());

                    // Failure returns the procedure's message when there is one, otherwise a
                    // generic failure text, and nothing from the approval below has been queued
                    // yet.
                    if (DbHelperSQL.ExecuteSqlTranUnCommit(querys, out errMsg2) <= 0)
                    {
                        if (!string.IsNullOrWhiteSpace(errMsg2))
                        {
                            result.errmessage = errMsg2;
                            return result;
                        }
                        else
                        {
                            result.errmessage = "审核失败!";
                            return result;
                        }
                    }
                }
                string transType = "A";
                switch (sheetId)
                {
                    //采购入库单
                    case "PI":
                        transType = "A";
                        break;
                    //零售出库单
                    case "SO":
                        transType = "I";
                        break;
                    //送货出库单
                    case "GI":
                        transType = "E";
                        break;
                    //退货入库单
                    case "RI":
                        transType = "D";
                        break;
                    //退货出库单
                    case "RO":
                        transType = "F";
                        break;
                    //其他出库单
                    case "OO":
                        // OO sheets take their transaction code from the trans_no stored on the
                        // sheet itself instead of from this table.
                        string transSql = string.Format("select trans_no from ic_t_inout_store_master where sheet_no='{0}' ", SqlStr(sheetNo));
                        string transNo = DbHelperSQL.GetSingle(transSql).ToStringEx();
                        transType = transNo;
                        break;
                    //异动入库单
                    case "IO":
                        transType = "G";
                        break;
                    //异动入库单
                    case "IG":
                        transType = "G2";
                        break;
                    //配送出库单
                    case "CS":
                        transType = "M";
                        break;
                    //配送收货单
                    case "SC":
                        transType = "W";
                        break;
                    //盘点调整单
                    case "PC":
                        transType = "P";
                        break;
                    //汇总开票单
                    case "RT":
                        transType = "CHGTAX";
                        break;
                    default:
                        transType = sheetId;
                        break;
                }
                //多条sql语句
                List<string> querys1 = new List<string>();

                // OO sheets have their line and header amounts recomputed inside the same
                // transaction as the approval.
                if (sheetId == "OO")
                {
                    #region 自己更新明细表 金额
                    //明细表单个明细金额
                    StringBuilder strDetailUp1 = new StringBuilder();

                    // Resets a line amount to valid_price times in_qty only when it differs by
                    // more than 0.05 and the sheet is not approved; for example price 2.50 and
                    // quantity 3 with sub_amount 7.40 (off by 0.10) becomes 7.50, while 7.48 (off
                    // by 0.02) is kept.
                    strDetailUp1.AppendFormat(@"update  b SET b.sub_amount= (b.valid_price*b.in_qty) 
FROM ic_t_inout_store_master a ,ic_t_inout_store_detail b 
WHERE a.sheet_no =b.sheet_no 
and abs(b.sub_amount - b.valid_price *b.in_qty) > 0.05 
AND isnull(a.approve_flag,'') <> '1' 
AND a.sheet_no ='{0}' ", SqlStr(sheetNo));

                    querys1.Add(strDetailUp1.ToString());

                    //主表总金额
                    StringBuilder strMasterUp1 = new StringBuilder();
                    // Sets both inout_amount and total_amount to the sum of line amounts; it is
                    // queued after the line update so the totals are taken from the corrected
                    // lines.
                    strMasterUp1.AppendFormat(@"update a 
SET a.inout_amount=(
SELECT sum(b.sub_amount)
FROM ic_t_inout_store_detail b
WHERE b.sheet_no =a.sheet_no),
a.total_amount =(
SELECT sum(b.sub_amount)
FROM ic_t_inout_store_detail b
WHERE b.sheet_no =a.sheet_no) 
FROM ic_t_inout_store_master a 
WHERE isnull(a.approve_flag, '') <> '1' 
AND a.sheet_no='{0}' ", SqlStr(sheetNo));

                    querys1.Add(strMasterUp1.ToString());
                    #endregion
                }


                StringBuilder updateOrderSql = new StringBuilder();
                // Marks the sheet with flag '3', the database time and a fixed approver value; the
                // existence check above still treats '3' as not approved.
                updateOrderSql.AppendFormat("update {0} set approve_flag='3',approve_date=getdate(),approve_man='1001' where sheet_no='{1}' ", dataTableName, SqlStr(sheetNo));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核修改主表:" + updateOrderSql.ToStringEx());
                querys1.Add(updateOrderSql.ToString());
                //策划过渡
                if (transType == "ZP")
                {
                    updateOrderSql = new StringBuilder();
                    updateOrderSql.AppendFormat("update ic_t_dist_inout_detail set approve_date = b.oper_date from ic_t_dist_inout_detail a,ic_t_dist_inout_master b where a.sheet_no = b.sheet_no and a.sheet_no='{0}' ", SqlStr(sheetNo));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核修改明细:" + updateOrderSql.ToStringEx());
                    querys1.Add(updateOrderSql.ToString());
                }
                Log.WriteDebug("exec pr_sheet_appr '" + transType + "','" + sheetNo + "',2,'00'");
                StringBuilder updateStockSql1 = new StringBuilder();
                // pr_sheet_appr receives the mapped transaction code, the sheet number and two
                // fixed trailing arguments.
                updateStockSql1.Append("exec pr_sheet_appr '" + SqlStr(transType) + "','" + SqlStr(sheetNo) + "',2,'00'");
                querys1.Add(updateStockSql1.ToString());
                errMsg = string.Empty;

                // The master update, any OO amount updates, the ZP detail update and the procedure
                // run as one batch through ExecuteSqlTran.
                int succ = DbHelperSQL.ExecuteSqlTran(querys1, out errMsg);
                Log.WriteDebug(typeof(BizAndroidShouYing), "返回 dtSet: " + succ + "errMsg:" + errMsg);
                // When the batch fails with a message, the caller gets a generic failure text and
                // errMsg appears only in the debug log line above; a non-positive count with an
                // empty message continues to success.
                if (succ <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(errMsg))
                    {
                        result.errmessage = "审核失败!";
                        return result;
                    }
                }
                #endregion

                //审核成功后能否有审核好时更新
                string approveSql1 = string.Format("select approve_flag from {0} where sheet_no='{1}' ", dataTableName, SqlStr(sheetNo));
                // Flag after approval replaces the earlier reading in message2.
                result.message2 = DbHelperSQL.GetSingle(approveSql1).ToStringEx();

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message2：" + result.message2);

                #region 日志处理
                List<CommandInfo> queryItems = new List<CommandInfo>();
                string computerHostName = string.Empty;
                //本机名称
                try
                {
                    computerHostName = System.Net.Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    computerHostName = "";
                    Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                }
                StringBuilder strLog = new StringBuilder();
                strLog.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,branch_no,module_name) ");
                strLog.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@branch_no,@module_name) ");
                parameters = new SqlParameter[]{
                                                   new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                                                   new SqlParameter("@computer_name",SqlDbType.VarChar,20),
                                                   new SqlParameter("@description",SqlDbType.Text),
                                                   new SqlParameter("@memo",SqlDbType.VarChar,60),
                                                   new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                                   new SqlParameter("@module_name",SqlDbType.VarChar,60)
                                               };
                parameters[0].Value = operId;
                parameters[1].Value = computerHostName;
                parameters[2].Value = "审核单据[" + sheetNo + "]成功！";
                parameters[3].Value = "审核";
                // The log row uses branchNo, while the optional branch argument is used only by
                // the stock check.
                parameters[4].Value = branchNo;
                parameters[5].Value = typeName;
                queryItems.Add(new CommandInfo(strLog.ToString(), parameters));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[sys_t_operator_log表]新增 参数 " + typeName);
                #endregion
                // Log insert result is ignored, so logging failures do not undo or fail the
                // approval.
                DbHelperSQL.ExecuteSqlTranByUp(queryItems).ToIntEx();

                result.boolReturn = true;
                result.errmessage = "审核成功!";
            }
            catch (SecurityNegotiationException secEx)
            {
                // SecurityNegotiationException derives from CommunicationException, so it must be
                // caught before the broader handler; the cast only lets it be reported the same
                // way.
                CommunicationException ex = (CommunicationException)secEx;
                result.boolReturn = false;
                result.errmessage = ex.Message;

                Log.WriteLog(GetType(), ex);
            }
            catch (CommunicationException ex)
            {
                result.boolReturn = false;
                result.errmessage = ex.Message;

                Log.WriteLog(GetType(), ex);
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
        /// <summary>
        /// 审核订单 时间戳
        /// </summary>
        /// <param name="sheetId"></param>
        /// <param name="sheetNo"></param>
        /// <param name="dataTableName"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public SaveReturnResult CheckAllOrder(string sheetId, string sheetNo, string dataTableName, string branchNo, string operId, string typeName)
        {
            // Shorter approval path: no existence, state or detail checks, no sheet type mapping
            // and no stock check. It runs pr_sheet_appr_check with typed parameters, then one
            // transaction that sets approve_flag to '1' and runs pr_sheet_appr with the sheetId as
            // given, then rereads the flag and writes the operator log.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            try
            {
                dataTableName = TableName(dataTableName);
                //要审核的单据的当前审核状态
                string approveSql = string.Format("select approve_flag from {0} where sheet_no='{1}' ", dataTableName, SqlStr(sheetNo));
                // Flag before approval; replaced by the reading taken after the transaction.
                result.message2 = DbHelperSQL.GetSingle(approveSql).ToStringEx();

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message：" + result.message2);

                #region 审核时做做更新判断
                SqlParameter[] parameters = null;
                parameters = new SqlParameter[]{
                                                   new SqlParameter("@sheet_id",SqlDbType.VarChar,10),
                                                   new SqlParameter("@sheet_no",SqlDbType.VarChar,20)
                                               };
                parameters[0].Value = sheetId;
                parameters[1].Value = sheetNo;
                string errMsg = string.Empty;

                //审核时做检验
                Log.WriteDebug("exec pr_sheet_appr_check '" + sheetId + "','" + sheetNo + "'");

                // Early return only when the check procedure reports a positive count together
                // with a non-empty message, the same pattern as in the reversal method.
                if (DbHelperSQL.RunProcedure("pr_sheet_appr_check", parameters, out errMsg) > 0)
                {
                    if (!string.IsNullOrWhiteSpace(errMsg))
                    {
                        result.errmessage = errMsg;
                        return result;
                    }
                }

                //采购 + 销售 省略中间的更多
                string transType = sheetId;

                List<string> querySqls = new List<string>();
                StringBuilder updateOrderSql = new StringBuilder();
                // Unlike CheckAllOrderL, this path writes flag '1', which the state checks
                // elsewhere treat as approved.
                updateOrderSql.AppendFormat("update {0} set approve_flag='1',approve_date=getdate(),approve_man='1001' where sheet_no='{1}' ", dataTableName, SqlStr(sheetNo));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核修改主表:" + updateOrderSql.ToStringEx());
                querySqls.Add(updateOrderSql.ToString());

                StringBuilder updateStockSql = new StringBuilder();
                updateStockSql.Append("exec pr_sheet_appr '" + SqlStr(transType) + "','" + SqlStr(sheetNo) + "',2,'00'");
                querySqls.Add(updateStockSql.ToString());

                errMsg = string.Empty;
                // Master update and stock procedure run in one ExecuteSqlTran call, so they
                // succeed or fail together.
                int succ = DbHelperSQL.ExecuteSqlTran(querySqls, out errMsg);
                Log.WriteDebug(typeof(BizAndroidShouYing), "返回 dtSet: " + succ + "errMsg:" + errMsg);
                // A failing batch with a message returns a generic failure text; errMsg itself
                // appears only in the debug line above.
                if (succ <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(errMsg))
                    {
                        result.errmessage = "审核失败!";
                        return result;
                    }
                }
                #endregion

                //审核成功后能否有审核好时更新
                string approveSql1 = string.Format("select approve_flag from {0} where sheet_no='{1}' ", dataTableName, SqlStr(sheetNo));
                // Flag after approval, overwriting the earlier reading in message2.
                result.message2 = DbHelperSQL.GetSingle(approveSql1).ToStringEx();

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message2：" + result.message2);

                #region 日志处理
                List<CommandInfo> queryItems = new List<CommandInfo>();
                string computerHostName = string.Empty;
                //本机名称
                try
                {
                    computerHostName = System.Net.Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    computerHostName = "";
                    Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                }
                StringBuilder strLog = new StringBuilder();
                strLog.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,branch_no,module_name) ");
                strLog.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@branch_no,@module_name) ");
                parameters = new SqlParameter[]{
                                                   new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                                                   new SqlParameter("@computer_name",SqlDbType.VarChar,20),
                                                   new SqlParameter("@description",SqlDbType.Text),
                                                   new SqlParameter("@memo",SqlDbType.VarChar,60),
                                                   new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                                   new SqlParameter("@module_name",SqlDbType.VarChar,60)
                                               };
                parameters[0].Value = operId;
                parameters[1].Value = computerHostName;
                parameters[2].Value = "审核单据[" + sheetNo + "]成功！";
                parameters[3].Value = "审核";
                // The log row records the branchNo argument as the branch.
                parameters[4].Value = branchNo;
                parameters[5].Value = typeName;
                queryItems.Add(new CommandInfo(strLog.ToString(), parameters));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[sys_t_operator_log表]新增 参数 " + typeName);
                #endregion
                // Log insert result is not checked.
                DbHelperSQL.ExecuteSqlTranByUp(queryItems).ToIntEx();

                result.boolReturn = true;
                result.errmessage = "审核成功!";
            }
            catch (SecurityNegotiationException secEx)
            {
                // SecurityNegotiationException is a CommunicationException subtype and has to be
                // caught first; the cast lets both handlers report the same way.
                CommunicationException ex = (CommunicationException)secEx;
                result.boolReturn = false;
                result.errmessage = ex.Message;

                Log.WriteLog(GetType(), ex);
            }
            catch (CommunicationException ex)
            {
                result.boolReturn = false;
                result.errmessage = ex.Message;

                Log.WriteLog(GetType(), ex);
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

        public override Result SaleAdd(List<saleUpdata> models)
        {
            // Uploads a batch of till sales. Each model is first checked for duplicates;
            // duplicates are recorded in repeatSheetNoArr, and every other model queues inserts
            // for its header, lines, combo lines, payments, return links, third-party payments and
            // member points procedures. All queued statements run in one transaction at the end,
            // so a missing item or member in any model returns before anything is written. bResult
            // starts false and becomes true only after that transaction succeeds.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string salesNo = string.Empty;
            List<string> query = new List<string>();
            StringBuilder strSql = new StringBuilder();
            string sell_way = string.Empty;
            string vip_no = string.Empty;
            string sheetNo = string.Empty;
            // Collects one entry per duplicate sale; it is serialized into result.key at the end,
            // even when other sales in the same call were written.
            List<repeatSheetNo> repeatSheetNoArr = new List<repeatSheetNo>();
            repeatSheetNo repeatnotemp = null;
            foreach (var model in models)
            {
                // The sale number doubles as flow_no on every line and payment row of this model.
                salesNo = model.master.sheet_no;
                #region 检查重复
                // The duplicate check uses only the first line, with absolute quantity and amount
                // so returns compare by size; the line date is formatted to seconds or passed
                // empty when missing. A model with no lines fails here with an index exception
                // that this method does not catch.
                int chk = new BizAndroidShouYing().ChkSheetNo(salesNo, Math.Abs(model.detail[0].sub_qty.ToDecimalEx()), Math.Abs(model.detail[0].real_amt.ToDecimalEx()), model.detail[0].oper_date.HasValue ? Convert.ToDateTime(model.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", "pos_t_saleflow");
                if (chk > 0)
                {
                    repeatnotemp =new repeatSheetNo();
                    //单号存在相同金额
                    if (chk == 1)
                    {
                        errorEr = ErrorCode.单据重复需要修改;
                        repeatnotemp.err_code = ((int)errorEr).ToStringEx();
                        repeatnotemp.sheet_no = salesNo;
                        repeatSheetNoArr.Add(repeatnotemp);
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号：" + salesNo);
                    }
                    else
                    {
                        errorEr = ErrorCode.单据重复;
                        repeatnotemp.err_code = ((int)errorEr).ToStringEx();
                        repeatnotemp.sheet_no = salesNo;
                        repeatSheetNoArr.Add(repeatnotemp);
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + salesNo);
                    }
                }
                else
                {
                    // The header row is queued only when sheet_no, order_from and approve_flag are
                    // all non-blank; line and payment rows below are queued either way.
                    if (model.master != null && !string.IsNullOrWhiteSpace(model.master.sheet_no)
                         && !string.IsNullOrWhiteSpace(model.master.order_from) && !string.IsNullOrWhiteSpace(model.master.approve_flag))
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_saleflow_master(");
                        strSql.Append("flow_no,oper_date,branch_no,oper_id,order_from,deal_no,");
                        strSql.Append("approve_flag,vip_no,work_group,jh,sell_way,sale_amount,");
                        strSql.Append("old_sale_amount,sale_ft_lq,sale_ft_fl,sale_ft_dx,pay_amount,");
                        strSql.Append("free_amount,memo,voucher_no,upload_date)");
                        strSql.Append(" values (");
                        // Text values go through SqlStr and sit inside quotes; the date is
                        // formatted to seconds, and a missing date leaves an empty literal.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}','{5}',", SqlStr(model.master.sheet_no), model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", SqlStr(model.master.branch_no), SqlStr(model.master.oper_id), SqlStr(model.master.order_from), SqlStr(model.master.deal_no));
                        // sale_amount receives real_amt as an unquoted number, while jh receives
                        // jh_no.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},", SqlStr(model.master.approve_flag), SqlStr(model.master.vip_no), SqlStr(model.master.work_group), SqlStr(model.master.jh_no), SqlStr(model.master.sell_way), model.master.real_amt);
                        // Split amounts are written unquoted, while pay_amount is written as a
                        // quoted escaped string.
                        strSql.AppendFormat("{0},{1},{2},{3},'{4}',",model.master.old_sale_amount,model.master.sale_ft_lq,model.master.sale_ft_fl,model.master.sale_ft_dx,SqlStr(model.master.pay_amt));
                        // memo takes pos_memo, voucher_no takes org_sheet, and upload_date is
                        // stamped by the database clock.
                        strSql.AppendFormat("{0},'{1}','{2}',getdate())",model.master.free_amount, SqlStr(model.master.pos_memo),SqlStr(model.master.org_sheet) );
                        Log.WriteDebug(typeof(BizAndroidShouYing), "销售单头表 =" + strSql.ToStringEx());
                        query.Add(strSql.ToString());
                    }
                    foreach (pos_detail detail in model.detail)
                    {
                        // Each line's item is resolved through BizGoods; a missing item or
                        // item_subno returns at once, and statements queued for this and earlier
                        // models are never executed.
                        MILELOR.Mobile.Model.bi_t_item_infoResult goods = new BizGoods().GetInfo(detail.item_id);
                        if (goods == null || goods.item_subno == null)
                        {
                            result.errMsg = "销售流水明细单号[" + detail.sheet_no + "] 与其关联的商品ID:" + detail.item_id + " 不存在!";
                            return result;
                        }
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_saleflow(");
                        strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                        strSql.Append("sale_qnty,sale_money,cost_price,");
                        strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                        strSql.Append("other1,item_subno,special_type,jh,");
                        strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                        strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                        strSql.Append("cm_branch,pub_flag3)");
                        strSql.Append("values (");
                        // flow_id comes from the line's sheet_sort, so line order is preserved
                        // from the till.
                        strSql.AppendFormat("{0},'{1}',", detail.sheet_sort, SqlStr(salesNo));
                        // A blank line branch falls back to the header branch, and item_no comes
                        // from the resolved item rather than from the uploaded item_id.
                        strSql.AppendFormat("'{0}','{1}',{2},{3},", SqlStr(string.IsNullOrWhiteSpace(detail.branch_no) ? model.master.branch_no : detail.branch_no), SqlStr(goods.item_no), detail.org_prc, detail.real_prc);
                        // Quantity, amount and cost are stored as absolute values, so the sale
                        // direction is carried by sell_way rather than by sign.
                        strSql.AppendFormat("{0},{1},{2},",Math.Abs(detail.sub_qty.ToDecimalEx()),Math.Abs( detail.real_amt.ToDecimalEx()),Math.Abs(detail.cost_prc.ToDecimalEx()));
                        // Lines are written with approve_flag '0' and the header operator as
                        // oper_id.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(detail.sell_way), SqlStr(model.master.oper_id), SqlStr(detail.sale_man), SqlStr(detail.counter_code),"0");
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(detail.sale_memo), SqlStr(goods.item_subno), SqlStr(detail.spec_type), SqlStr(model.master.jh_no));
                        // A blank work group becomes A, max_change is 1, a blank line member
                        // number falls back to the header's, the untaxed amounts are 0 and
                        // old_flowno is empty.
                        strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlStr(string.IsNullOrWhiteSpace(model.master.work_group) ? "A" : model.master.work_group), 1, SqlStr(string.IsNullOrWhiteSpace(detail.vip_no) ? model.master.vip_no : detail.vip_no), 0, 0, SqlStr(model.master.deal_no), "", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                        // remote_flag and batch_no are '0', a blank cl_flag becomes '0', and the
                        // seven numeric counters start at 0.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},", "0", "0", SqlStr(detail.color_no), SqlStr(detail.cm_no), SqlStr(string.IsNullOrWhiteSpace(detail.cl_flag) ? "0" : detail.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                        // cm_branch is the header branch minus its last two characters, for
                        // example 000101 becomes 0001; a branch number shorter than two characters
                        // makes Substring throw, which is not caught here.
                        strSql.AppendFormat("'{0}','{1}')", SqlStr(model.master.branch_no.Substring(0,model.master.branch_no.Length-2)), SqlStr(detail.pub_flag3));

                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "销售流水明细 =" + detail.cl_flag + strSql.ToStringEx());
                        query.Add(strSql.ToString());
                    }

                    // Combo lines use the item values sent by the till directly, without the
                    // BizGoods lookup, and add memo4 and spec_sheet.
                    if (model.detail_org != null && model.detail_org.Count > 0)
                    {
                        foreach (var item in model.detail_org)
                        {
                            Log.WriteDebug(typeof(BizAndroidShouYing), "2 pos_t_saleflow_org.branch_no=" + item.branch_no);
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_saleflow_org(");
                            strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                            strSql.Append("sale_qnty,sale_money,cost_price,");
                            strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                            strSql.Append("other1,item_subno,special_type,jh,");
                            strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                            strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                            strSql.Append("cm_branch,memo4,spec_sheet,pub_flag3)");
                            strSql.Append("values (");
                            strSql.AppendFormat("{0},'{1}',", item.flow_id, SqlStr(salesNo));
                            strSql.AppendFormat("'{0}','{1}',{2},{3},", SqlStr(string.IsNullOrWhiteSpace(item.branch_no) ? model.master.branch_no : item.branch_no), SqlStr(item.item_no), item.source_price, item.sale_price);
                            // Quantity and money are stored as absolute values, but cost_price is
                            // written as sent.
                            strSql.AppendFormat("{0},{1},{2},", Math.Abs(item.sale_qnty.ToDecimalEx()), Math.Abs(item.sale_money.ToDecimalEx()), item.cost_price);
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(item.sell_way), SqlStr(item.oper_id), SqlStr(item.sale_man), SqlStr(item.counter_no), "0");
                            // A blank special_type becomes 00; other1 and jh come from the combo
                            // line itself, not from the header.
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(item.other1), SqlStr(item.item_subno), SqlStr(string.IsNullOrWhiteSpace(item.special_type) ? "00" : item.special_type), SqlStr(item.jh));
                            strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlStr(item.work_group), 1, SqlStr(item.vip_no), 0, 0, SqlStr(item.deal_no), "", Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},", "0", "0", SqlStr(item.color_no), SqlStr(item.cm_no), SqlStr(string.IsNullOrWhiteSpace(item.cl_flag) ? "0" : item.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                            // cm_branch is trimmed the same way as for normal lines; memo4 goes
                            // through ToStringEx before escaping.
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}')", SqlStr(model.master.branch_no.Substring(0, model.master.branch_no.Length - 2)), SqlStr(item.memo4.ToStringEx()), SqlStr(item.spec_sheet), SqlStr(item.pub_flag3));

                            Log.WriteDebug(typeof(BizAndroidShouYing), "组合销售流水明细 =" + item.cl_flag + "," + strSql.ToStringEx());
                            query.Add(strSql.ToString());
                        }
                    }

                    // One payment row per uploaded payment, all tied to the same flow_no.
                    foreach (pos_pay pay in model.pay)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_payflow(");
                        strSql.Append("flow_id,flow_no,sale_amount,branch_no,");
                        strSql.Append("pay_way,sell_way,");
                        strSql.Append("card_no,vip_no,");
                        strSql.Append("coin_no,coin_rate,");
                        strSql.Append("pay_amount,");
                        strSql.Append("oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,max_change,");
                        strSql.Append("old_amount,deal_no,old_flowno,visa_no,");
                        strSql.Append("local_change,remote_flag,cm_branch,old_change,give_pay)");
                        strSql.Append("values(");
                        strSql.AppendFormat("{0},'{1}',{2},'{3}',", pay.sheet_sort, SqlStr(salesNo), pay.sale_amount,SqlStr(model.master.branch_no));
                        // The till's payment code is translated by GetPayWay before being stored.
                        strSql.AppendFormat("'{0}',", SqlStr(GetPayWay(pay.pay_way)));
                        // pay_type 01 is stored as A, 02 as B and any other value as D.
                        strSql.AppendFormat("'{0}',", pay.pay_type == "01" ? "A" : pay.pay_type == "02" ? "B" : "D");
                        strSql.AppendFormat("'{0}','{1}',", SqlStr(pay.card_no), SqlStr(string.IsNullOrWhiteSpace(pay.vip_no) ? model.master.vip_no : pay.vip_no));
                        // A blank currency becomes RMB and a missing rate becomes 1.
                        strSql.AppendFormat("'{0}','{1}',", SqlStr(string.IsNullOrWhiteSpace(pay.coin_no) ? "RMB" : pay.coin_no), pay.coin_rate.HasValue == false ? 1 : pay.coin_rate);
                        strSql.AppendFormat("{0},", pay.pay_amt);
                        strSql.AppendFormat("'{0}','{1}',", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", SqlStr(model.master.oper_id));
                        // memo comes from the header, voucher_no is empty, approve_flag is '0', a
                        // blank work group becomes A and max_change is 0.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},", SqlStr(model.master.pos_memo), "", SqlStr(model.master.jh_no), "0", SqlStr(string.IsNullOrWhiteSpace(model.master.work_group) ? "A" : model.master.work_group), 0);
                        // old_flowno takes the header org_sheet, the same value stored as
                        // voucher_no on the header row.
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',", pay.old_amount, SqlStr(model.master.deal_no),SqlStr(model.master.org_sheet), "");
                        // give_pay is written through ToDecimalEx, after the trimmed cm_branch and
                        // a zero old_change.
                        strSql.AppendFormat("{0},'{1}','{2}',{3},{4})", "0", "0", SqlStr(model.master.branch_no.Substring(0, model.master.branch_no.Length - 2)), 0, pay.give_pay.ToDecimalEx());

                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "支付信息=" + strSql.ToStringEx());
                        query.Add(strSql.ToStringEx());
                        #region 会员消费积分抵现减积分
                        // For member sales, a payment whose raw till code is m or M deducts
                        // points: pr_vippos_IntegralAddDec gets give_pay negated, so give_pay 50
                        // passes -50 and the memo ends with -50.
                        if(model.is_vip=="1")
                        {
                            //积分抵现
                            
                                if(pay.pay_way.ToLower()=="m")
                            {
                                strSql = new StringBuilder();
                                strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'",
                                    SqlStr(model.master.branch_no),
                                    SqlStr(model.master.oper_id),
                                    SqlStr(salesNo),
                                    SqlStr(model.master.vip_no),
                                    -pay.give_pay,
                                    0,
                                    "积分抵现增减积分：" + (-pay.give_pay));
                                Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString());
                                query.Add(strSql.ToString());
                            }
                        }
                        #endregion
                    }
                    // Return links map each flow_no to the sale it returns; only the date and the
                    // two codes are written.
                    if (model.retflow != null && model.retflow.Count > 0)
                    {
                        foreach (var item in model.retflow)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_retflow(");
                            strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                            strSql.Append("values(");
                            strSql.AppendFormat("'{0}',", SqlStr(item.flow_no));
                            strSql.AppendFormat("'{0}',", item.oper_date.HasValue ? Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", item.oper_id);
                            strSql.AppendFormat("'{0}','{1}')", SqlStr(item.oper_id), SqlStr(item.ret_flowno));

                            Log.WriteDebug(typeof(BizQianTaiShangChuan), "按单退货、退货单对应关系表=" + strSql.ToStringEx());
                            query.Add(strSql.ToStringEx());
                        }
                    }

                    // Third-party payments are copied row by row; blank extra fields become empty
                    // strings and pay_from is fixed at '1'.
                    if (model.bwpay != null && model.bwpay.Count > 0)
                    {
                        #region 第三方支付随销售单一起上传
                        foreach (var item in model.bwpay)
                        {
                            string other1 = string.IsNullOrWhiteSpace(item.other1) ? "" : item.other1;
                            string other2 = string.IsNullOrWhiteSpace(item.other2) ? "" : item.other2;
                            string other3 = string.IsNullOrWhiteSpace(item.other3) ? "" : item.other3;
                            string other4 = string.IsNullOrWhiteSpace(item.other4) ? "" : item.other4;
                            string other5 = string.IsNullOrWhiteSpace(item.other5) ? "" : item.other5;

                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_bwpayflow(");
                            strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                            strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                            strSql.Append("values(");
                            // sell_way and pay_amount are written unquoted as numbers, the other
                            // fields as escaped text.
                            strSql.AppendFormat("'{0}','{1}',{2},'{3}',", SqlStr(item.flow_no), SqlStr(item.order_no), item.sell_way, SqlStr(item.pay_type));
                            strSql.AppendFormat("'{0}',{1},", SqlStr(item.pay_way), item.pay_amount);
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(other1), SqlStr(other2), SqlStr(other3), SqlStr(other4), SqlStr(other5));
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(item.oper_type), SqlStr(item.jh), SqlStr(item.oper_id), SqlStr(item.branch_jg));
                            strSql.AppendFormat("'{0}','1')", item.oper_date.HasValue ? Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");

                            Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方支付=" + strSql.ToStringEx());
                            query.Add(strSql.ToStringEx());
                        }
                        #endregion
                    }
                    //更新积分，如果店长录入的有会员卡号，需要判断当前是否是会员消费。
                    if (model.is_vip=="1")
                    {
                        if (model.vipSale == null || string.IsNullOrWhiteSpace(model.vipSale.vip_no))
                        {
                            result.errMsg = "会员为空或不合法，请上传会员号!";
                            return result;
                        }
                        //赋值需要
                        sheetNo = model.vipSale.sheet_no;
                        vip_no = model.vipSale.vip_no;
                        sell_way = model.vipSale.sell_way;
                        strSql = new StringBuilder();
                        // pr_pos_vip_integral updates points for the member sale after its sale
                        // and payment rows in the same batch.
                        strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'", SqlStr(model.vipSale.sheet_no), SqlStr(model.vipSale.vip_no), SqlStr(model.vipSale.sell_way));
                        query.Add(strSql.ToString());
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "上传积分=" + strSql.ToString());
                        // Member balance payments are queued only when is_nopay is not 1 and
                        // is_vippay is 1, and the list of balance entries must not be empty.
                        if(model.is_nopay!="1"){
                            if (model.is_vippay == "1")
                            {
                                if (model.vipSaleList == null || model.vipSaleList.Count <= 0)
                                {
                                    result.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                    return result;
                                }
                                foreach (VipSaleParam v in model.vipSaleList)
                                {
                                    // The header sell_way chooses the procedure: B calls
                                    // pr_vippos_retsheet with sheet_amt passed twice and a zero,
                                    // any other value calls pr_vippos_SaleSpare with the sale
                                    // date.
                                    if(model.vipSale.sell_way=="B")
                                    {
                                        strSql = new StringBuilder();
                                        strSql.AppendFormat("exec pr_vippos_retsheet '{0}','{1}','{2}',",
                                            SqlStr(v.branch_no),
                                            SqlStr(v.user),
                                            SqlStr(v.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'",
                                            SqlStr(v.vip_no),
                                            v.sheet_amt,
                                            v.sheet_amt,
                                            0,
                                            SqlStr("移动端付款；" + v.memo));
                                        query.Add(strSql.ToString());
                                    }
                                    else
                                    {
                                        strSql = new StringBuilder();
                                        strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',",
                                            SqlStr(v.branch_no),
                                            SqlStr(v.user),
                                            SqlStr(v.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},'{2}','{3}'",
                                            SqlStr(v.vip_no),
                                            v.sheet_amt,
                                            SqlStr("移动端付款；" + v.memo),
                                            SqlStr(v.sale_date));
                                        query.Add(strSql.ToString());

                                    }
                                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传会员消费金额=" + strSql.ToString());
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            // With every model a duplicate, nothing is queued and the result keeps bResult false
            // and the last duplicate message.
            if (query.Count > 0)
            {
                // All statements from every accepted model run in one ExecuteSqlTran call, so the
                // whole upload is written or none of it is.
                if (DbHelperSQL.ExecuteSqlTran(query) > 0)
                {
                          
                        strSql = new StringBuilder();
                        // After success, the member balance movement is read from pos_t_vip_flow:
                        // oper_type IB for sell_way B, otherwise IA; without a member sale the
                        // query runs with empty card and sheet numbers.
                        if (sell_way == "B")
                        {
                            strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id =  '{0}' and sheet_no =  '{1}' and oper_type = 'IB'", SqlStr(vip_no), SqlStr(sheetNo));
                        }
                        else
                        {
                            strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id =  '{0}' and sheet_no =  '{1}' and oper_type = 'IA'", SqlStr(vip_no), SqlStr(sheetNo));
                        }

                        decimal oper_money = DbHelperSQL.GetSingle(strSql.ToString()).ToDecimalEx();
                        // oResult carries that amount back to the till.
                        result.oResult = oper_money;
              
                    result.bResult = true;
                    result.errMsg = "成功";
                }
                else
                {
                    // A failing transaction overwrites any duplicate message with the generic
                    // failure text.
                    result.bResult = false;
                    result.errMsg = "失败";
                }
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "上传返回=" + result.ToString<Result>());
            }
            // Duplicate entries are returned in key even when bResult is true for the rest of the
            // batch.
            if(repeatSheetNoArr!=null&&repeatSheetNoArr.Count>0)
            result.key = repeatSheetNoArr.ToString<List<repeatSheetNo>>();
            return result;
        }

        

        /// <summary>
        /// Private duplicate check on pos_t_saleflow by flow_no or old_flowno. It returns -1 when
        /// no row exists, 2 when a matching row also has the given date, and 1 when the number
        /// exists with another date. A null oper_date is sent as NULL, matches no row, and gives 1.
        /// </summary>
        private int ChkSheetNo(string sheetno,  string oper_date)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from(");
            // UNION ALL can count one row twice when flow_no and old_flowno both match, which does
            // not matter because only a count above zero is tested.
            strSql.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where flow_no=@sheet_no ");
            strSql.Append(" UNION ALL");
            strSql.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where IsNULL(old_flowno,'')=@sheet_no ");
            strSql.Append(" )aa");

            SqlParameter[] parameters = { new SqlParameter("@sheet_no", SqlDbType.VarChar, 20)};
            parameters[0].Value = sheetno;
            if (DbHelperSQL.GetSingle(strSql.ToStringEx(), parameters).ToIntEx() > 0)
            {
                #region sheet_no 已经存在。判断日期和价格是否相等
                strSql = new StringBuilder();
                strSql.Append("select * from(");
                // The date is sent as a 30-character string and compared with oper_date on the
                // database side.
                strSql.Append(" select oper_date from pos_t_saleflow where flow_no=@sheet_no and  oper_date=@oper_date ");
                strSql.Append(" UNION ALL");
                strSql.Append(" select oper_date from pos_t_saleflow where IsNULL(old_flowno,'')=@sheet_no and  oper_date=@oper_date ");
                strSql.Append(" )aa");
                SqlParameter[] dateParameters = {
                                                    new SqlParameter("@sheet_no", SqlDbType.VarChar, 20),
                                                    new SqlParameter("@oper_date", SqlDbType.VarChar, 30)
                                                };
                dateParameters[0].Value = sheetno;
                dateParameters[1].Value = oper_date ?? (object)DBNull.Value;
                DataTable dp = DbHelperSQL.QueryTable(strSql.ToStringEx(), dateParameters);
                if (dp != null && dp.Rows != null && dp.Rows.Count > 0)
                {
                    string date1;
                    foreach (DataRow dr in dp.Rows)
                    {
                        date1 = dr["oper_date"].ToStringEx();
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), date1 + " ; " + oper_date);
                        // Both dates are reparsed and formatted to seconds, so differences in
                        // stored precision or text layout do not change the outcome.
                        date1 = DateTime.Parse(date1).ToString("yyyy-MM-dd HH:mm:ss");
                        oper_date = DateTime.Parse(oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), date1 + " ; " + oper_date);
                        if (oper_date == date1) { return 2; }

                    }
                }
                #endregion
                // The number is taken but the date differs, so the caller is told the sheet needs
                // a new number.
                return 1;
            }
            else
            { return -1; }
        }

        /// <summary>
        /// 交班数据上传、交班数据判断重复后添加之前使用校验接口。
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result DealAdd(dealUpdata models)
        {
            // Records shift handovers in three steps. All pos_t_deal_now inserts run in one
            // transaction, then pr_pos_deal runs for each shift, and only if every call succeeds
            // are the rows set to approve_flag '1'. A failure in step two or three leaves the rows
            // from step one in place.
            StringBuilder strSql = null;
            Result result = new Result();
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> query = new List<CommandInfo>();
            string near_deal_no = string.Empty;
            string near_branch_no = string.Empty;
            // Counts the shifts so a single-shift upload can reuse the last values captured in the
            // loop.
            int nums = 0;
            foreach (pos_deal nowModel in models.deals)
            {
                var pnowModel = nowModel;
                #region 当班信息
                near_branch_no = pnowModel.branch_no;
                near_deal_no = pnowModel.deal_no;
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_deal_now(");
                strSql.Append("deal_no,branch_no,jh,work_group,oper_id,start_time,end_time,coin_amt,coin_rate,approve_flag,coin_no,up_flag)");
                strSql.Append("values(");
                // Fixed values: work group A, rate 1, approve_flag '0', currency RMB and up_flag
                // '0'; coin_amt takes the shift's work_amt.
                strSql.Append("@deal_no,@branch_no,@jh_no,'A',@oper_id,@start_date,@end_date,@pay_amt,1,'0','RMB','0')");
                parameters = new[]{
                                        new SqlParameter("@deal_no",SqlDbType.VarChar,20),
                                        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                        new SqlParameter("@jh_no",SqlDbType.VarChar,6),
                                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                                        new SqlParameter("@start_date",SqlDbType.DateTime),
                                        new SqlParameter("@end_date",SqlDbType.DateTime),
                                        new SqlParameter("@pay_amt",SqlDbType.Decimal,14)
                                   };
                parameters[0].Value = near_deal_no;
                parameters[1].Value = near_branch_no;
                parameters[2].Value = pnowModel.jh_no;
                parameters[3].Value = pnowModel.oper_id;
                parameters[4].Value = pnowModel.start_date;
                parameters[5].Value = pnowModel.end_date;
                parameters[6].Value = pnowModel.work_amt;
                query.Add(new CommandInfo(strSql.ToString(), parameters));
                #endregion
                nums++;
            }

            // All shift rows are inserted in one transaction; a failure returns the error code for
            // adding the current shift.
            int succ = DbHelperSQL.ExecuteSqlTran(query);
            if (succ > 0)
            {
                bool rsp = false;
                #region 更新交班数据，用于电脑在线查询和交班数据修改
                // With more than one shift the procedure runs once per shift, otherwise once with
                // the values captured from the single shift.
                if (nums > 1)
                {
                    rsp = true;
                    foreach (var nowModel in models.deals)
                    {
                        var pnowModel = nowModel;
                        parameters = new[]{
                                    new SqlParameter("@deal_no",SqlDbType.VarChar,20),
                                    new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                               };
                        parameters[0].Value = pnowModel.deal_no;
                        parameters[1].Value = pnowModel.branch_no;
                        // RunProc is evaluated before the && so every shift's procedure still runs
                        // after an earlier one fails, while rsp stays false from then on.
                        rsp = DbHelperSQL.RunProc("pr_pos_deal", parameters) && rsp;
                    }
                }
                else
                {
                    parameters = new[]{
                            new SqlParameter("@deal_no",SqlDbType.VarChar,20),
                            new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                       };
                    parameters[0].Value = near_deal_no;
                    parameters[1].Value = near_branch_no;
                    rsp = DbHelperSQL.RunProc("pr_pos_deal", parameters);
                }
                #endregion

                //修改状态
                if (rsp)
                {
                    List<string> query1 = new List<string>();
                    foreach (pos_deal model in models.deals)
                    {
                        strSql = new StringBuilder();
                        // Status updates embed both keys through SqlStr and are queued for one
                        // call.
                        strSql.Append("update pos_t_deal_now set approve_flag='1' where deal_no='" + SqlStr(model.deal_no) + "' and branch_no='" + SqlStr(model.branch_no) + "' ");
                        query1.Add(strSql.ToString());
                    }
                    if (query1.Count > 0)
                    {
                        Log.WriteDebug(typeof(BizAndroidShouYing), "处理交班="+JsonHelp.ToString(query1));
                        string errMsg = string.Empty;
                        // Only this final step decides success; the handover procedures have
                        // already run whatever it returns.
                        if (DbHelperSQL.ExecuteSqlTranUnCommit(query1, out errMsg) > 0)
                        {
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = "失败:"+errMsg;
                        }
                    }
                    else
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                }
                else
                {
                    // A failed handover procedure leaves the inserted rows unapproved and returns
                    // the handover error code.
                    result.errMsg = "交班信息添加错误";
                    errorEr = ErrorCode.添加交班信息失败;
                    result.sErrCode = ((int)errorEr).ToStringEx();
                }
            }
            else
            {
                result.errMsg = "当班信息添加错误";
                errorEr = ErrorCode.添加当班信息失败;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }

        public string GetPayWay(string pay_way)
        {
            // Converts a till payment code to the stored payment way. Codes 300 and 600 both map
            // to C, 501 maps to UB, and any other value, including null or a code that is already
            // a letter, is returned unchanged.
            string pay_way_new = string.Empty;
            switch (pay_way)
            {
                //银联支付
                case "100":
                    pay_way_new = "A";
                    break;
                //扫码支付
                // 微信支付 
                case "200":
                    pay_way_new = "D";
                    break;
                //扫码支付
                //支付宝支付 
                case "300":
                    pay_way_new = "C";
                    break;
                //扫码支付
                case "400":
                    pay_way_new = "UC";
                    break;
                //扫码支付
                //微信支付 
                case "500":
                    pay_way_new = "WX";
                    break;
                 //扫码支付
                case "600":
                    pay_way_new = "C";
                    break;
                 case "501":
                    //微信APP支付
                    pay_way_new = "UB";
                    break;
                default:
                    pay_way_new = pay_way;
                    break;

            }
            return pay_way_new;
        }

        /// <summary>
        /// 盘点数据上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PdAdd(List<pdUpdata> models)
        {
            // Uploads stocktake counts into pda_t_upload_info. Each model's header must exist and
            // its softid must equal -4, otherwise the method returns and nothing queued is
            // written. Every line's item must resolve through BizGoods. An empty upload is
            // reported as success.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> query = new List<CommandInfo>();
            // One timestamp to the second becomes enter_batch for every row of this call, so all
            // rows of one upload share it.
            string time = DateTime.Now.ToString("yyyyMMddHHmmss");
            foreach (pdUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pd_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                foreach (pd_detail item in model.detail)
                {
                    MILELOR.Mobile.Model.bi_t_item_infoResult goods = new BizGoods().GetInfo(item.item_id);
                    if (goods == null || goods.item_subno == null)
                    {
                        result.errMsg = "前台盘点单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + item.item_id + " 不存在!";
                        return result;
                    }

                    #region 盘点录入单
                    strSql = new StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date],branch_no)");
                    strSql.Append(" values (");
                    // guid comes from newid() on the server, Sys_ver is fixed to sy and item_batch
                    // is left NULL.
                    strSql.Append("newid(),'sy',@item_id,@enter_batch,null,@item_qty,@oper_date,@branch_no)");
                    parameters = new SqlParameter[]
                                   {
                                      new SqlParameter("@item_id",SqlDbType.VarChar,30),
                                      new SqlParameter("@enter_batch",SqlDbType.VarChar,50),
                                      new SqlParameter("@item_qty",SqlDbType.Decimal,14),
                                      new SqlParameter("@oper_date",SqlDbType.DateTime),
                                      new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                                   };

                    // item_no stores the resolved item_subno, not the uploaded item_id.
                    parameters[0].Value = goods.item_subno;
                    parameters[1].Value = time;
                    parameters[2].Value = item.real_qty;
                    parameters[3].Value = model.master.oper_date;
                    parameters[4].Value = model.master.branch_no;
                    query.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strSql.ToStringEx());
                    #endregion
                }
            }
            if (query != null && query.Count > 0)
            {
                // All rows are written by one ExecuteSqlTranByUp call; a count of zero or less
                // reports failure.
                if (DbHelperSQL.ExecuteSqlTranByUp(query).ToIntEx() > 0)//执行SQL语句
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

        public override Result NewPdAdd(List<pdUpdata> models)
        {
            // Stocktake upload that also rejects repeats. Each sheet number is stored as
            // item_batch and looked up first: the same number in the same branch means already
            // uploaded, the same number only in other branches means a new number is needed. Rows
            // get a GUID made here and enter_batch taken from the header.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> query = new List<CommandInfo>();
            string time = DateTime.Now.ToString("yyyyMMddHHmmss");
            foreach (pdUpdata model in models)
            {
                if (model.master == null || model.master.softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                string pd_no = model.master.sheet_no;
                // A duplicate in a later model returns after earlier models were queued, so none
                // of them are written.
                if (DbHelperSQL.GetCount("pda_t_upload_info", " item_batch='" + SqlStr(pd_no) + "' ").ToIntEx() > 0)
                {
                    // Checked only after the number is known to exist, to choose between the two
                    // duplicate codes.
                    if (DbHelperSQL.GetCount("pda_t_upload_info", " item_batch='" + SqlStr(pd_no) + "' and branch_no='" + SqlStr(model.master.branch_no) + "'").ToIntEx() > 0)
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        errorEr = ErrorCode.单据重复;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + pd_no);
                        return result;
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        errorEr = ErrorCode.单据重复需要修改;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号：" + pd_no);
                        return result;
                    }
                }

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pd_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // Two models with the same sheet number in one call do not catch each other,
                // because rows are only written after the loop.
                foreach (pd_detail item in model.detail)
                {
                    MILELOR.Mobile.Model.bi_t_item_infoResult goods = new BizGoods().GetInfo(item.item_id);
                    if (goods == null || goods.item_subno == null)
                    {
                        // The message includes the uploaded item name so the till user can
                        // identify the missing item.
                        result.errMsg = "前台盘点单号["
                            + model.master.sheet_no
                            + "] 与其关联的商品ID:["
                            + item.item_id
                            + "]名称["
                            + item.item_name
                            +"] 不存在!";
                        return result;
                    }
                    #region 盘点录入单
                    strSql = new StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date],branch_no)");
                    strSql.Append(" values (");
                    strSql.Append("@guid,'sy',@item_id,@enter_batch,@item_batch,@item_qty,@oper_date,@branch_no)");
                    parameters = new SqlParameter[]
                                   {
                                       new SqlParameter("@guid",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@item_id",SqlDbType.VarChar,30),
                                      new SqlParameter("@enter_batch",SqlDbType.VarChar,50),
                                       new SqlParameter("@item_batch",SqlDbType.VarChar,50),
                                      new SqlParameter("@item_qty",SqlDbType.Decimal,14),
                                      new SqlParameter("@oper_date",SqlDbType.DateTime),
                                      new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                                   };
                    // The GUID is created here instead of on the server, and item_batch carries
                    // the sheet number used by the duplicate check above.
                    parameters[0].Value =  Guid.NewGuid();
                    parameters[1].Value = goods.item_subno;
                    parameters[2].Value = model.master.enter_batch;
                    parameters[3].Value =  pd_no;
                    parameters[4].Value = item.real_qty;
                    parameters[5].Value = model.master.oper_date;
                    parameters[6].Value = model.master.branch_no;
                    query.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strSql.ToStringEx());
                    #endregion
                }
            }
            if (query != null && query.Count > 0)
            {
                // All models of the call are written in one ExecuteSqlTranByUp call.
                if (DbHelperSQL.ExecuteSqlTranByUp(query).ToIntEx() > 0)//执行SQL语句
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


        /// <summary>
        /// 原系统审核盘点单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePD(string branchNo, string sheetNo)
        {
            // Approves a stocktake sheet in ic_t_inout_store_master without calling any approval
            // procedure and without an operator log row. After the existence, state and detail
            // checks it runs three statements in one transaction: fix line amounts, total the
            // header, then set the flag.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(String.Format("审核盘点单录入 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                int mCount = DbHelperSQL.GetCount("ic_t_inout_store_master", String.Format(" sheet_no='{0}'", SqlStr(sheetNo)));
                if (mCount <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                // A flag other than '1', including NULL, counts as not yet approved.
                int mCount1 = DbHelperSQL.GetCount("ic_t_inout_store_master", String.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlStr(sheetNo)));
                if (mCount1 <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                // Only lines with a positive in_qty count; a sheet whose lines are all zero or
                // NULL is rejected.
                int dCount = DbHelperSQL.GetCount("ic_t_inout_store_detail", String.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", SqlStr(sheetNo)));
                if (dCount <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                //明细
                StringBuilder ss = new StringBuilder();
                // Same 0.05 tolerance rule as the OO path in CheckAllOrderL: line amounts are
                // reset to price times quantity only when they differ by more than 0.05.
                ss.AppendFormat(@"update b SET b.sub_amount=b.valid_price*b.in_qty
                                FROM ic_t_inout_store_master a,ic_t_inout_store_detail b
                                WHERE a.sheet_no=b.sheet_no and abs(b.sub_amount- b.valid_price*b.in_qty) > 0.05 
                                AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no ='{0}' ", SqlStr(sheetNo));

                string detailSql = ss.ToString();

                StringBuilder sss = new StringBuilder();
                // Header totals are set from the corrected line amounts, as both updates run in
                // the queued order.
                sss.AppendFormat(@"update a SET a.inout_amount=(SELECT sum(b.sub_amount) 
                                FROM ic_t_inout_store_detail b WHERE b.sheet_no=a.sheet_no),a.total_amount=(SELECT sum(b.sub_amount) 
                                FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) 
                                FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlStr(sheetNo));

                string masterSql = sss.ToString();
                // The flag guard in the WHERE clause makes a repeated run update nothing;
                // cm_branch records the approving branch.
                string sql = string.Format("update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlStr(branchNo), SqlStr(sheetNo));
                List<string> query = new List<string>() { detailSql, masterSql, sql };
                // The three statements run together in one ExecuteSqlTran call.
                bool succ = DbHelperSQL.ExecuteSqlTran(query) > 0 ? true : false;
                if (succ)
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
                // Exceptions leave boolReturn false and replace the default message with the
                // exception text.
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                result.errmessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 单号 重复检查 >0 错误码
        /// </summary>
        /// <param name="sheetno">单号</param>
        /// <param name="oper_date">操作日期</param>
        /// <returns>=0:没有找到 ;>0 错误码</returns>
        public int ChkSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            // Returns 0 when the sheet number is not in the validated table, 2 when a row with
            // that number also has the given date, and 1 otherwise. TableName throws for an
            // unknown table, and this method does not catch it.
            int status = 0;//没有找到
            tableName = TableName(tableName);
            if (DbHelperSQL.GetCount(tableName, "  sheet_no='" + SqlStr(sheetno) + "'") > 0)
            {
                #region sheet_no 已经存在。判断日期和价格是否相等
                StringBuilder strSql = new StringBuilder();
                // The date goes into the query as an escaped string, so the database compares it
                // with oper_date.
                strSql.AppendFormat(" select oper_date from {0} where sheet_no='{1}' and  oper_date='{2}' ", tableName, SqlStr(sheetno), SqlStr(oper_date));
                DataTable dp = DbHelperSQL.QueryTable(strSql.ToStringEx());
                if (dp != null && dp.Rows != null && dp.Rows.Count > 0)
                {
                    string date1;
                    foreach (DataRow dr in dp.Rows)
                    {
                        date1 = dr["oper_date"].ToStringEx();
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), date1 + " ; " + oper_date);
                        // Both values are normalised to seconds before comparing, so differences
                        // in text layout do not count.
                        date1 = DateTime.Parse(date1).ToString("yyyy-MM-dd HH:mm:ss");
                        oper_date = DateTime.Parse(oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), date1 + " ; " + oper_date);
                        if (oper_date == date1) { return 2; }
                    }
                }
                #endregion
                return 1;
            }
            else
            {
                status = 0;
            }
            return status;
        }
        /// <summary>
        /// 单号 重复检查
        /// </summary>
        /// <param name="sheetno">单号</param>
        /// <param name="oper_date">操作日期</param>
        /// <returns></returns>
        public Result ChkIsSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            Result model = new Result();
            // Maps the status from ChkSheetNo: 0 gives bResult true, 1 gives the code asking for a
            // new sheet number, any other positive value gives the already uploaded code.
            int status = ChkSheetNo(trans_no, sheetno, tableName, oper_date);
            if (status > 0)
            {
                if (status == 1)
                {
                    model.bResult = false;
                    model.errMsg = "单据重复,需要修改单号";
                    model.sErrCode = ((int)ErrorCode.单据重复需要修改).ToStringEx();
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sheetno);
                }
                else
                {

                    model.bResult = false;
                    model.errMsg = "单据重复，请勿重复上传";
                    model.sErrCode = ((int)ErrorCode.单据重复).ToStringEx();
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sheetno);
                }
                return model;
            }
            else
            {
                model.bResult = true;
                return model;
            }
        }

        private static string SqlStr(object value)
        {
            // Returns an empty string for null, otherwise the value's text with each single quote
            // doubled, so it's becomes it''s inside a quoted literal; numbers written unquoted
            // elsewhere do not go through it.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        private static string TableName(string name)
        {
            // object_id resolves the name as SQL Server would, so a bracketed or schema-qualified
            // name is accepted and returned exactly as given.
            SqlParameter[] parameters = { new SqlParameter("@name", SqlDbType.NVarChar, 776) };
            parameters[0].Value = name ?? (object)DBNull.Value;
            object id = DbHelperSQL.GetSingle("select object_id(@name)", parameters);
            // A null or DBNull id means no such object, and the resulting ArgumentException is
            // handled by the calling method's catch block, where it has one.
            if (id == null || Convert.IsDBNull(id))
            {
                throw new ArgumentException("表[" + name + "]不存在!");
            }
            return name;
        }

        private static string ColumnName(string tableName, string column)
        {
            // col_length returns NULL when either the table or the column does not exist, so this
            // check also covers a table name that slipped past TableName.
            SqlParameter[] parameters = {
                                            new SqlParameter("@table_name", SqlDbType.NVarChar, 776),
                                            new SqlParameter("@column", SqlDbType.NVarChar, 128)
                                        };
            parameters[0].Value = tableName ?? (object)DBNull.Value;
            parameters[1].Value = column ?? (object)DBNull.Value;
            object length = DbHelperSQL.GetSingle("select col_length(@table_name,@column)", parameters);
            // A missing column throws ArgumentException; otherwise the name is returned unchanged
            // for use in query text.
            if (length == null || Convert.IsDBNull(length))
            {
                throw new ArgumentException("列[" + column + "]不存在!");
            }
            return column;
        }
    }
}
