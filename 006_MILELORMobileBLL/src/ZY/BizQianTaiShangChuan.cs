/*
 * Business logic behind front-end uploads and sheet approval, all working through DbHelperSQL
 * against SQL Server tables and stored procedures. CheckOrderByAll, ReCheckOrderByAll and
 * CheckAllOrder read a sheet's approval flag, run an approval or reversal procedure, then insert
 * one row into sys_t_operator_log. The sales, shift and stocktake upload methods instead collect
 * CommandInfo entries in a list and submit that list once at the end, so the validation failures
 * that return early leave nothing written. ChkSheetNo and ChkIsSheetNo turn a sheet number plus an
 * operation time into a repeat verdict that callers map to error codes. The errorEr field is the
 * only instance state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.BLL.ZY;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Linq;
using MILELOR.Mobile.BLL;
namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Every public method builds and returns its own result object. The only instance state is
    /// errorEr, so the methods do not depend on each other being called in any order.
    /// </summary>
    public class BizQianTaiShangChuan : IQianTaiShangChuan
    {
        /// <summary>
        /// Holds the last error code chosen by SaleAdd, DealAdd or NewPdAdd. Each assignment is
        /// followed at once by copying its integer value into Result.sErrCode, and nothing reads
        /// the field later.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// Builds a fresh one-element array on every call, because an ADO.NET SqlParameter cannot
        /// belong to two commands at once. ApprovePD relies on this when it gives two CommandInfo
        /// entries their own copies. A null sheet number is sent as an empty string, so the query
        /// matches rows with an empty sheet_no rather than failing.
        /// </summary>
        private static SqlParameter[] SheetNoParameters(string sheetNo)
        {
            SqlParameter[] parameters = { new SqlParameter("@sheet_no", SqlDbType.VarChar) };
            parameters[0].Value = sheetNo ?? string.Empty;
            return parameters;
        }

        /// <summary>
        /// Sends any value as VarChar text through Convert.ToString, which turns a null object into
        /// an empty string. Numbers are therefore formatted with the current culture, and a null
        /// coin_rate, replaced by 1 upstream, arrives as "1".
        /// </summary>
        private static SqlParameter TextParameter(string name, object value)
        {
            SqlParameter parameter = new SqlParameter(name, SqlDbType.VarChar);
            parameter.Value = Convert.ToString(value);
            return parameter;
        }

        /// <summary>
        /// Lets ADO.NET infer the SQL type from the runtime value. A null becomes DBNull.Value, so
        /// the column receives NULL instead of an empty string, unlike TextParameter.
        /// </summary>
        private static SqlParameter ValueParameter(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// Escapes text for use inside a single-quoted T-SQL literal by doubling every quote, so
        /// O'Neil becomes O''Neil. A null becomes an empty string, so a missing apprText is passed
        /// to the procedure as '' and not as NULL.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// 审核订单（可以多级审核）
        /// </summary>
        /// <returns></returns>
        public SaveReturnResult CheckOrderByAll(string sheetId, string sheetNo, string dataTableName, string approveFlag, string operId, string branchNo, string computerName, string typeName, string apprText=null)
        {
            // Starts as a failure result. The flag is read before and after the approval
            // procedure, into message2 and then into message, so the caller can compare the two
            // values and see whether this call changed the flag.
            SaveReturnResult returnResult = new SaveReturnResult();
            returnResult.boolReturn = false;

            try
            {
                // approveFlag and dataTableName are inserted as a column name and a table name,
                // not as parameters, so callers must pass plain identifiers. Only the sheet number
                // is bound as a parameter.
                string sql = string.Format("select {0} from {1} where sheet_no=@sheet_no ", approveFlag, dataTableName);
                returnResult.message2 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(sql, SheetNoParameters(sheetNo)));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message2：" + returnResult.message2);

                //审核单据店铺订单(可以多级审核)
                string exceptionStr = string.Empty;
                // Builds a single exec statement with six quoted positional arguments in the order
                // sheetId, sheetNo, operId, branchNo, apprText, computerName. The procedure's
                // parameters are matched by this order, so the order must not change.
                string apprSql = "exec pr_sheet_appr_pb '" + SqlLiteral(sheetId) + "','" + SqlLiteral(sheetNo) + "','" + SqlLiteral(operId) + "','" + SqlLiteral(branchNo) + "','" + SqlLiteral(apprText) + "','" + SqlLiteral(computerName) + "'";
                Log.WriteDebug("审核订单(可以多级审核):" + apprSql);
                int count = DbHelperSQL.ExecuteSqlTranUnCommit(new List<string>() { apprSql }, ref exceptionStr);
                // A non-positive count counts as failure only when error text came back. A zero
                // count with empty error text falls through, and the method goes on to the log
                // insert and reports success.
                if (count <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(exceptionStr))
                    {
                        returnResult.errmessage = exceptionStr;
                        return returnResult;
                    }
                }

                // Second read of the same flag after the procedure has run. This is the value the
                // caller gets in message.
                sql = string.Format("select {0} from {1} where sheet_no=@sheet_no ", approveFlag, dataTableName);
                returnResult.message = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(sql, SheetNoParameters(sheetNo)));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message1：" + returnResult.message);

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message2：" + returnResult.message);

                List<CommandInfo> listIn = new List<CommandInfo>();
                StringBuilder strInSql;

                //日志
                string host = string.Empty;
                try
                {
                    // The log row records this server's DNS host name, not the computerName
                    // argument. A lookup failure is only logged, and the audit row is still
                    // written with an empty computer name.
                    host = System.Net.Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    host = "";
                    Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                }

                SqlParameter[] sp1 = null;
                strInSql = new StringBuilder();
                strInSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,branch_no,module_name) ");
                strInSql.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@branch_no,@module_name) ");
                // The declared sizes bound what each value may hold. oper_id is limited to 4
                // characters, computer_name to 20 and branch_no to 6, so longer inputs do not fit
                // these columns as declared.
                sp1 = new SqlParameter[] { new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                                                    new SqlParameter("@computer_name",SqlDbType.VarChar,20), 
                                                    new SqlParameter("@description",SqlDbType.Text), 
                                                    new SqlParameter("@memo",SqlDbType.VarChar,60),
                                                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                                    new SqlParameter("@module_name",SqlDbType.VarChar,60)
                                         };
                sp1[0].Value = operId;
                sp1[1].Value = host;
                sp1[2].Value = "审核单据[" + sheetNo + "]成功！";
                sp1[3].Value = "审核";
                sp1[4].Value = branchNo;
                sp1[5].Value = typeName;
                listIn.Add(new CommandInfo(strInSql.ToString(), sp1));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), string.Format("[sys_t_operator_log表]新增 参数 {0}", typeName));
                // The log insert's return value is converted but not checked. Approval is reported
                // as successful even when no log row is written, provided no exception is thrown.
                UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listIn));

                returnResult.boolReturn = true;
                returnResult.errmessage = "审核成功!";
            }
            catch (Exception ex)
            {
                // Any exception from the reads, the procedure or the log insert lands here. The
                // raw exception message becomes the user-facing errmessage, and boolReturn stays
                // false.
                returnResult.boolReturn = false;
                returnResult.errmessage = ex.Message;
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核异常 sheetNo：" + sheetNo);
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
            }

            return returnResult;
        }

        /// <summary>
        /// 反审核订单（可以多级审核）
        /// </summary>
        /// <returns></returns>
        public SaveReturnResult ReCheckOrderByAll(string sheetId, string sheetNo, string dataTableName, string approveFlag, string operId, string branchNo, string computerName, string typeName, string apprText=null)
        {
            // Mirror of CheckOrderByAll for reversing an approval. The flag is read only once,
            // before the reversal, into message. The log row uses the reversal description and
            // memo.
            SaveReturnResult returnResult = new SaveReturnResult();
            returnResult.boolReturn = false;

            try
            {
                string sql = string.Format("select {0} from {1} where sheet_no=@sheet_no ", approveFlag, dataTableName);
                returnResult.message = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(sql, SheetNoParameters(sheetNo)));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message2：" + returnResult.message);


                // The procedure is called through typed, sized parameters rather than a literal
                // string. The sheet code is limited to 2 characters, the sheet number to 20 and
                // apprText to 500.
                SqlParameter[] parametersWareout = null;
                parametersWareout = new SqlParameter[6];
                parametersWareout[0] = new SqlParameter("@sheet_code", SqlDbType.VarChar, 2);
                parametersWareout[1] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 20);
                parametersWareout[2] = new SqlParameter("@oper_id", SqlDbType.VarChar, 10);
                parametersWareout[3] = new SqlParameter("@login_branch", SqlDbType.VarChar, 6);
                parametersWareout[4] = new SqlParameter("@appr_text", SqlDbType.VarChar, 500);
                parametersWareout[5] = new SqlParameter("@computer_name", SqlDbType.VarChar, 50);

                parametersWareout[0].Value = sheetId;
                parametersWareout[1].Value = sheetNo;
                parametersWareout[2].Value = operId;
                parametersWareout[3].Value = branchNo;
                parametersWareout[4].Value = apprText;
                parametersWareout[5].Value = computerName;

                string exceptionStr = string.Empty;
                Log.WriteDebug("exec pr_sheet_reappr_pb '" + sheetId + "','" + sheetNo + "','" + operId + "','" + branchNo + "','" + apprText + "','" + computerName + "'");
                // As in CheckOrderByAll, a zero count with no error text is not treated as a
                // failure. Only a returned exception string stops the method before the log
                // insert.
                int count = DbHelperSQL.RunProcedure("pr_sheet_reappr_pb", parametersWareout, ref exceptionStr);
                if (count <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(exceptionStr))
                    {
                        returnResult.errmessage = exceptionStr;
                        return returnResult;
                    }
                }

                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message1：" + returnResult.message);

                List<CommandInfo> listIn = new List<CommandInfo>();
                StringBuilder strInSql;
                //日志
                string host = string.Empty;
                try
                {
                    host = System.Net.Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    host = "";
                    Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                }

                SqlParameter[] sp1 = null;
                strInSql = new StringBuilder();
                strInSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,branch_no,module_name) ");
                strInSql.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@branch_no,@module_name) ");
                sp1 = new SqlParameter[] { new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                                                    new SqlParameter("@computer_name",SqlDbType.VarChar,20), 
                                                    new SqlParameter("@description",SqlDbType.Text), 
                                                    new SqlParameter("@memo",SqlDbType.VarChar,60),
                                                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                                    new SqlParameter("@module_name",SqlDbType.VarChar,60)
                                         };
                sp1[0].Value = operId;
                sp1[1].Value = host;
                sp1[2].Value = "反审核单据[" + sheetNo + "]成功！";
                sp1[3].Value = "反审核";
                sp1[4].Value = branchNo;
                sp1[5].Value = typeName;
                listIn.Add(new CommandInfo(strInSql.ToString(), sp1));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), string.Format("[sys_t_operator_log表]新增 参数 {0}", typeName));
                UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listIn));

                returnResult.boolReturn = true;
                returnResult.errmessage = "反审核成功!";
            }
            catch (Exception ex)
            {
                returnResult.boolReturn = false;
                returnResult.errmessage = ex.Message;
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核异常 sheetNo：" + sheetNo);
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
            }

            return returnResult;
        }


        public SaveReturnResult CheckAllOrder(string sheetId, string sheetNo, string dataTableName, string branchNo, string operId, string typeName)
        {
            // Approves one sheet in four steps: check it with pr_sheet_appr_check, map sheetId to
            // a code, queue the type-specific updates followed by pr_sheet_appr, then re-read
            // approve_flag into message2. message2 therefore ends up holding the flag after
            // approval, overwriting the value read first.
            SaveReturnResult returnResult = new SaveReturnResult();
            returnResult.boolReturn = false;
            try
            {
                // Unlike CheckOrderByAll, the column is fixed to approve_flag, so dataTableName
                // must name a table that has that column and a sheet_no column.
                string sql = string.Format("select approve_flag from {0} where sheet_no=@sheet_no ", dataTableName);
                returnResult.message2 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(sql, SheetNoParameters(sheetNo)));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message：" + returnResult.message2);

                SqlParameter[] parametersWareout = null;
                parametersWareout = new SqlParameter[2];
                parametersWareout[0] = new SqlParameter("@sheet_id", SqlDbType.VarChar, 10);
                parametersWareout[1] = new SqlParameter("@sheet_no", SqlDbType.VarChar, 20);

                parametersWareout[0].Value = sheetId;
                parametersWareout[1].Value = sheetNo;

                string exceptionStr = string.Empty;
                Log.WriteDebug("exec pr_sheet_appr_check '" + sheetId + "','" + sheetNo + "'");
                // Here any returned error text stops the method regardless of the count, so a
                // check procedure that reports a problem prevents every later update.
                int count = DbHelperSQL.RunProcedure("pr_sheet_appr_check", parametersWareout, ref exceptionStr);
                if (!string.IsNullOrWhiteSpace(exceptionStr))
                {
                    returnResult.errmessage = exceptionStr;
                    return returnResult;
                }

                string _branchNo = "A";
                // Translates the sheet type into the first argument of pr_sheet_appr. For example,
                // sheetId "SO" passes "I", and "IG" passes "G2". Any unlisted type, such as "ZP"
                // or "ZK", is passed through unchanged.
                switch (sheetId)
                {
                    case "PI":
                        _branchNo = "A";
                        break;
                    case "SO":
                        _branchNo = "I";
                        break;
                    case "GI":
                        _branchNo = "E";
                        break;
                    case "RI":
                        _branchNo = "D";
                        break;
                    case "RO":
                        _branchNo = "F";
                        break;
                    case "OO":
                        _branchNo = "OO";
                        break;
                    case "IO":
                        _branchNo = "G";
                        break;
                    case "IG":
                        _branchNo = "G2";
                        break;
                    case "CS":
                        _branchNo = "M";
                        break;
                    case "SC":
                        _branchNo = "W";
                        break;
                    case "PC":
                        _branchNo = "P";
                        break;
                    case "RT":
                        _branchNo = "CHGTAX";
                        break;
                    default:
                        _branchNo = sheetId;
                        break;
                }

                List<string> sqlList = new List<string>();
                // Escaped once here and reused in every literal statement below, because these
                // statements are queued as plain strings without parameters.
                string sheetNoSql = (sheetNo ?? string.Empty).Replace("'", "''");

                // Only for sheet type OO, each detail's sub_amount is reset to valid_price times
                // in_qty when the two differ by more than 0.05. With price 10 and quantity 3, a
                // stored 29.90 differs by 0.10 and becomes 30, while 29.97 is left alone. Master
                // totals are then rebuilt from the detail sums. Both statements skip sheets
                // already flagged '1'.
                if (sheetId == "OO")
                {
                    string strInSql = string.Empty;
                    strInSql = string.Format(@"update  b SET b.sub_amount= (b.valid_price*b.in_qty)
						FROM ic_t_inout_store_master a ,ic_t_inout_store_detail b
						WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount - b.valid_price *b.in_qty) > 0.05 AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", sheetNoSql);
                    sqlList.Add(strInSql);
                    strInSql = string.Format(@"update a SET a.inout_amount=(
						SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no),a.total_amount =
						(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no)
						FROM ic_t_inout_store_master a WHERE  isnull(a.approve_flag, '') <> '1' AND a.sheet_no='{0}' ", sheetNoSql);
                    sqlList.Add(strInSql);
                }

                StringBuilder strIns = new StringBuilder();
                // Stamps approve_date and a fixed approve_man on the master row and leaves
                // approve_flag at its current value. This runs before pr_sheet_appr, which comes
                // last in the list.
                strIns.AppendFormat(@"update {0} set approve_flag=approve_flag,approve_date=getdate(),approve_man='1001'
                                                where sheet_no='{1}' ", dataTableName, sheetNoSql);
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核修改主表:" + UtilityHandler.ToStringEx(strIns));
                sqlList.Add(strIns.ToString());

                //制单同日发货  修改单据时间，为专柜发货时间
                if (_branchNo == "ZP")
                {
                    // Reached only when sheetId is "ZP", which the default branch passes through.
                    // Each detail row's approve_date is copied from its master's oper_date, so the
                    // detail carries the sheet's creation time.
                    strIns = new StringBuilder();
                    strIns.AppendFormat(@"update ic_t_dist_inout_detail set approve_date = b.oper_date from ic_t_dist_inout_detail a,ic_t_dist_inout_master b
                                                        where a.sheet_no = b.sheet_no and a.sheet_no='{0}' ", sheetNoSql);
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核修改明细:" + UtilityHandler.ToStringEx(strIns));
                    sqlList.Add(strIns.ToString());
                }

                //退换货 修改处理状态
                if (sheetId == "ZK")
                {
                    // For sheet type ZK, the matching sys_t_sheet_change row is flagged '1' in the
                    // same batch as the approval.
                    string strInSql = string.Empty;
                    strInSql = string.Format(@"update  sys_t_sheet_change SET approve_flag='1' WHERE  sheet_no ='{0}' ", sheetNoSql);
                    sqlList.Add(strInSql);
                }



                Log.WriteDebug("exec pr_sheet_appr '" + _branchNo + "','" + sheetNo + "'");
                StringBuilder sbPrSqlInsert = new StringBuilder();
                // The mapped code is escaped separately because, in the default case, it is the
                // caller's sheetId. The call is appended last, so every update above is queued
                // ahead of it.
                sbPrSqlInsert.Append("exec pr_sheet_appr '" + (_branchNo ?? string.Empty).Replace("'", "''") + "','" + sheetNoSql + "'");
                sqlList.Add(sbPrSqlInsert.ToString());

                string exception = string.Empty;
                // Submits the OO recomputation, the master stamp, the optional ZP and ZK updates
                // and the procedure call together in one ExecuteSqlTran call.
                int results = DbHelperSQL.ExecuteSqlTran(sqlList, ref exception);
                Log.WriteDebug(typeof(BizPosOrderInfo), "返回 dtSet: " + results + "errMsg:" + exception);
                if (results <= 0)
                {
                    // On failure the stored error text is only logged, and the caller receives the
                    // generic "审核失败!". A non-positive result with no error text falls through to
                    // success.
                    if (!string.IsNullOrWhiteSpace(exception))
                    {
                        returnResult.errmessage = "审核失败!";
                        return returnResult;
                    }
                }

                // Re-reading after the batch lets the caller see the flag value left by
                // pr_sheet_appr.
                string sqlUpdate = string.Format("select approve_flag from {0} where sheet_no=@sheet_no ", dataTableName);
                returnResult.message2 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(sqlUpdate, SheetNoParameters(sheetNo)));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核isCheck.message2：" + returnResult.message2);


                List<CommandInfo> listIn = new List<CommandInfo>();
                StringBuilder strInSql1;
                //日志
                string host = string.Empty;
                try
                {
                    host = System.Net.Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    host = "";
                    Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
                }

                SqlParameter[] sp1 = null;
                strInSql1 = new StringBuilder();
                strInSql1.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,branch_no,module_name) ");
                strInSql1.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@branch_no,@module_name) ");
                sp1 = new SqlParameter[] { new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                                                    new SqlParameter("@computer_name",SqlDbType.VarChar,20), 
                                                    new SqlParameter("@description",SqlDbType.Text), 
                                                    new SqlParameter("@memo",SqlDbType.VarChar,60),
                                                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                                    new SqlParameter("@module_name",SqlDbType.VarChar,60)
                                         };
                sp1[0].Value = operId;
                sp1[1].Value = host;
                sp1[2].Value = "审核单据[" + sheetNo + "]成功！";
                sp1[3].Value = "审核";
                sp1[4].Value = branchNo;
                sp1[5].Value = typeName;
                listIn.Add(new CommandInfo(strInSql1.ToString(), sp1));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), string.Format("[sys_t_operator_log表]新增 参数 {0}", typeName));
                UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(listIn));

                returnResult.boolReturn = true;
                returnResult.errmessage = "审核成功!";
            }
            catch (Exception ex)
            {
                returnResult.boolReturn = false;
                returnResult.errmessage = ex.Message;
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核异常 sheetNo：" + sheetNo);
                Log.WriteLog(typeof(BizQianTaiShangChuan), ex);
            }

            return returnResult;
        }

        /// <summary>
        /// 补销售
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SaleAdd(List<saleUpdata> models)
        {
            #region 整批数据
            // Uploads a list of sales. Each model is either recorded as a repeat in jsonList or
            // expanded into insert and procedure commands for its master, detail, combined-sale,
            // payment, return-link, third-party-payment and member tables. All queued commands are
            // submitted in one call after the loop, so any early return below discards the whole
            // batch, including sales already queued.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sheetNo = string.Empty;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            CommandInfo strInSql = new CommandInfo();
            StringBuilder strUpSql = new StringBuilder();
            string sheetNo2 = string.Empty;
            string vipNo = string.Empty;
            string sell_way = string.Empty;
            // Collects one entry per repeated sheet number with its error code. The list is
            // serialised into result.key at the end, so a batch can partly succeed while reporting
            // repeats.
            List<repeatSheetNo> jsonList = new List<repeatSheetNo>();
            repeatSheetNo rModel = null;
            #endregion
            foreach (saleUpdata model in models)
            {
                #region 重复单据验证
                sheetNo = model.master.sheet_no;

                // The repeat check uses only the first detail line, its absolute quantity and
                // amount plus its time, so model.detail must contain at least one line. A negative
                // quantity of -2 is checked as 2.
                int isCheck = new BizAndroidShouYing().ChkSheetNo(sheetNo,
                    Math.Abs(UtilityHandler.ToDecimalEx(model.detail[0].sub_qty)),
                    Math.Abs(UtilityHandler.ToDecimalEx(model.detail[0].real_amt)),
                    model.detail[0].oper_date == null ? "" : Convert.ToDateTime(model.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss"),
                    "pos_t_saleflow", 0);
                #endregion
                // A result of 1 means the number exists with a different time, so the client must
                // renumber. Any other positive result means the same sale was already uploaded. In
                // both cases the model is skipped, and the loop continues with the next sale.
                if (isCheck > 0)
                {
                    rModel = new repeatSheetNo();
                    if (isCheck == 1)
                    {
                        errorEr = ErrorCode.DEAL_NO_REPEAT3;

                        rModel.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        rModel.sheet_no = sheetNo;
                        jsonList.Add(rModel);

                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号：" + sheetNo);
                    }
                    else
                    {
                        errorEr = ErrorCode.DEAL_NO_REPEAT2;

                        rModel.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        rModel.sheet_no = sheetNo;
                        jsonList.Add(rModel);

                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + sheetNo);
                    }
                }
                else
                {

                    #region 主表
                    // The master row is written only when sheet_no, order_from and approve_flag
                    // are all non-blank. When one is blank, the master insert is skipped, but
                    // detail and payment rows are still queued for the same flow number.
                    if (model.master != null
                        && !string.IsNullOrWhiteSpace(model.master.sheet_no)
                        && !string.IsNullOrWhiteSpace(model.master.order_from)
                        && !string.IsNullOrWhiteSpace(model.master.approve_flag))
                    {
                        strUpSql.Clear();
                        strUpSql.Append("insert into pos_t_saleflow_master(");
                        strUpSql.Append("flow_no,oper_date,branch_no,oper_id,order_from,deal_no,");
                        strUpSql.Append("approve_flag,vip_no,work_group,jh,sell_way,sale_amount,");
                        strUpSql.Append("old_sale_amount,sale_ft_lq,sale_ft_fl,sale_ft_dx,pay_amount,");
                        strUpSql.Append("free_amount,memo,voucher_no,upload_date)");
                        strUpSql.Append(" values (");
                        strUpSql.Append("@flow_no,@oper_date,@branch_no,@oper_id,@order_from,@deal_no,");
                        strUpSql.Append("@approve_flag,@vip_no,@work_group,@jh,@sell_way,@sale_amount,");
                        strUpSql.Append("@old_sale_amount,@sale_ft_lq,@sale_ft_fl,@sale_ft_dx,@pay_amount,");
                        strUpSql.Append("@free_amount,@memo,@voucher_no,getdate())");
                        // Text fields go through TextParameter, and amounts go through
                        // ValueParameter so that a missing amount is stored as NULL. The master's
                        // real_amt is stored as sale_amount, and org_sheet as voucher_no.
                        SqlParameter[] masterParameters = {
                            TextParameter("@flow_no", model.master.sheet_no),
                            TextParameter("@oper_date", model.master.oper_date == null ? "" : Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss")),
                            TextParameter("@branch_no", model.master.branch_no),
                            TextParameter("@oper_id", model.master.oper_id),
                            TextParameter("@order_from", model.master.order_from),
                            TextParameter("@deal_no", model.master.deal_no),
                            TextParameter("@approve_flag", model.master.approve_flag),
                            TextParameter("@vip_no", model.master.vip_no),
                            TextParameter("@work_group", model.master.work_group),
                            TextParameter("@jh", model.master.jh_no),
                            TextParameter("@sell_way", model.master.sell_way),
                            ValueParameter("@sale_amount", model.master.real_amt),
                            ValueParameter("@old_sale_amount", model.master.old_sale_amount),
                            ValueParameter("@sale_ft_lq", model.master.sale_ft_lq),
                            ValueParameter("@sale_ft_fl", model.master.sale_ft_fl),
                            ValueParameter("@sale_ft_dx", model.master.sale_ft_dx),
                            TextParameter("@pay_amount", model.master.pay_amt),
                            ValueParameter("@free_amount", model.master.free_amount),
                            TextParameter("@memo", model.master.pos_memo),
                            TextParameter("@voucher_no", model.master.org_sheet)
                        };

                        Log.WriteDebug(typeof(BizAndroidShouYing), "销售单头表 =" + UtilityHandler.ToStringEx(strUpSql));
                        sqlList.Add(new CommandInfo(strUpSql.ToString(), masterParameters));
                    }
                    #endregion

                    #region 明细表
                    string time = string.Empty;
                    string sellWay = "A";
                    foreach (pos_detail dve in model.detail)
                    {
                        // Every detail item must resolve to a goods record with an item_subno. One
                        // unknown item returns an error for the entire upload, and nothing queued
                        // so far is executed.
                        bi_t_item_infoResult bModel = new BizGoods().GetInfo(dve.item_id);
                        if (bModel == null || bModel.item_subno == null)
                        {
                            result.errMsg = "销售流水明细单号[" + dve.sheet_no + "] 与其关联的商品ID:" + dve.item_id + " 不存在!";
                            return result;
                        }

                        // Fixed values written for every detail row: approve_flag '0', max_change
                        // 1, zero tax fields, an empty old_flowno, remote_flag and batch_no '0',
                        // and zeros for num1 to num5 and both change columns.
                        strUpSql = new StringBuilder();
                        strUpSql.Append("insert into pos_t_saleflow(");
                        strUpSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                        strUpSql.Append("sale_qnty,sale_money,cost_price,");
                        strUpSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                        strUpSql.Append("other1,item_subno,special_type,jh,");
                        strUpSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                        strUpSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                        strUpSql.Append("cm_branch,pub_flag3)");
                        strUpSql.Append("values (");
                        strUpSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,");
                        strUpSql.Append("@sale_qnty,@sale_money,@cost_price,");
                        strUpSql.Append("@sell_way,@oper_id,@sale_man,@counter_no,'0',");
                        strUpSql.Append("@other1,@item_subno,@special_type,@jh,");
                        strUpSql.Append("@work_group,1,@vip_no,0,0,@deal_no,'',@oper_date,");
                        strUpSql.Append("'0','0',@color_no,@cm_no,@cl_flag,0,0,0,0,0,0,0,");
                        strUpSql.Append("@cm_branch,@pub_flag3)");
                        // Quantity, amount and cost are stored as absolute values, so return lines
                        // are not negative. Blank branch_no or vip_no falls back to the master's
                        // value, a blank work_group becomes "A", and a blank cl_flag becomes "0".
                        // cm_branch drops the last two characters of the master branch, so
                        // "000101" gives "0001". A branch number shorter than two characters makes
                        // Substring throw.
                        SqlParameter[] detailParameters = {
                            ValueParameter("@flow_id", dve.sheet_sort),
                            TextParameter("@flow_no", sheetNo),
                            TextParameter("@branch_no", string.IsNullOrWhiteSpace(dve.branch_no) ? model.master.branch_no : dve.branch_no),
                            TextParameter("@item_no", bModel.item_no),
                            ValueParameter("@source_price", dve.org_prc),
                            ValueParameter("@sale_price", dve.real_prc),
                            ValueParameter("@sale_qnty", Math.Abs(UtilityHandler.ToDecimalEx(dve.sub_qty))),
                            ValueParameter("@sale_money", Math.Abs(UtilityHandler.ToDecimalEx(dve.real_amt))),
                            ValueParameter("@cost_price", Math.Abs(UtilityHandler.ToDecimalEx(dve.cost_prc))),
                            TextParameter("@sell_way", dve.sell_way),
                            TextParameter("@oper_id", model.master.oper_id),
                            TextParameter("@sale_man", dve.sale_man),
                            TextParameter("@counter_no", dve.counter_code),
                            TextParameter("@other1", dve.sale_memo),
                            TextParameter("@item_subno", bModel.item_subno),
                            TextParameter("@special_type", dve.spec_type),
                            TextParameter("@jh", model.master.jh_no),
                            TextParameter("@work_group", string.IsNullOrWhiteSpace(model.master.work_group) ? "A" : model.master.work_group),
                            TextParameter("@vip_no", string.IsNullOrWhiteSpace(dve.vip_no) ? model.master.vip_no : dve.vip_no),
                            TextParameter("@deal_no", model.master.deal_no),
                            TextParameter("@oper_date", model.master.oper_date == null ? "" : Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss")),
                            TextParameter("@color_no", dve.color_no),
                            TextParameter("@cm_no", dve.cm_no),
                            TextParameter("@cl_flag", string.IsNullOrWhiteSpace(dve.cl_flag) ? "0" : dve.cl_flag),
                            TextParameter("@cm_branch", model.master.branch_no.Substring(0, model.master.branch_no.Length - 2)),
                            TextParameter("@pub_flag3", dve.pub_flag3)
                        };
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "销售流水明细 =" + dve.cl_flag + "," + UtilityHandler.ToStringEx(strUpSql));

                        // Keeps the last detail's sell way when it is A or B.
                        if (dve.sell_way == "A" || dve.sell_way == "B")
                            sellWay = dve.sell_way;
                        sqlList.Add(new CommandInfo(strUpSql.ToString(), detailParameters));
                    }

                    string tm = string.Empty;
                    //组合销售
                    if (model.detail_org != null && model.detail_org.Count > 0)
                    {
                        time = string.Empty;
                        // Combined-sale lines are copied mostly as sent, with their own operator,
                        // item and deal values rather than the master's. A blank special_type
                        // defaults to "00". Each line's time is reformatted to "yyyy-MM-dd
                        // HH:mm:ss", so a null oper_date here makes Convert.ToDateTime return its
                        // minimum value rather than an empty string.
                        foreach (pos_t_saleflow_orgParam dve in model.detail_org)
                        {
                            tm = Convert.ToDateTime(dve.oper_date).ToString("yyyy-MM-dd HH:mm:ss");

                            strUpSql = new StringBuilder();
                            strUpSql.Append("insert into pos_t_saleflow_org(");
                            strUpSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                            strUpSql.Append("sale_qnty,sale_money,cost_price,");
                            strUpSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                            strUpSql.Append("other1,item_subno,special_type,jh,");
                            strUpSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                            strUpSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                            strUpSql.Append("cm_branch,memo4,spec_sheet,pub_flag3)");
                            strUpSql.Append("values (");
                            strUpSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,");
                            strUpSql.Append("@sale_qnty,@sale_money,@cost_price,");
                            strUpSql.Append("@sell_way,@oper_id,@sale_man,@counter_no,'0',");
                            strUpSql.Append("@other1,@item_subno,@special_type,@jh,");
                            strUpSql.Append("@work_group,1,@vip_no,0,0,@deal_no,'',@oper_date,");
                            strUpSql.Append("'0','0',@color_no,@cm_no,@cl_flag,0,0,0,0,0,0,0,");
                            strUpSql.Append("@cm_branch,@memo4,@spec_sheet,@pub_flag3)");
                            SqlParameter[] orgParameters = {
                                ValueParameter("@flow_id", dve.flow_id),
                                TextParameter("@flow_no", sheetNo),
                                TextParameter("@branch_no", string.IsNullOrWhiteSpace(dve.branch_no) ? model.master.branch_no : dve.branch_no),
                                TextParameter("@item_no", dve.item_no),
                                ValueParameter("@source_price", dve.source_price),
                                ValueParameter("@sale_price", dve.sale_price),
                                ValueParameter("@sale_qnty", Math.Abs(UtilityHandler.ToDecimalEx(dve.sale_qnty))),
                                ValueParameter("@sale_money", Math.Abs(UtilityHandler.ToDecimalEx(dve.sale_money))),
                                ValueParameter("@cost_price", dve.cost_price),
                                TextParameter("@sell_way", dve.sell_way),
                                TextParameter("@oper_id", dve.oper_id),
                                TextParameter("@sale_man", dve.sale_man),
                                TextParameter("@counter_no", dve.counter_no),
                                TextParameter("@other1", dve.other1),
                                TextParameter("@item_subno", dve.item_subno),
                                TextParameter("@special_type", string.IsNullOrWhiteSpace(dve.special_type) ? "00" : dve.special_type),
                                TextParameter("@jh", dve.jh),
                                TextParameter("@work_group", dve.work_group),
                                TextParameter("@vip_no", dve.vip_no),
                                TextParameter("@deal_no", dve.deal_no),
                                TextParameter("@oper_date", tm),
                                TextParameter("@color_no", dve.color_no),
                                TextParameter("@cm_no", dve.cm_no),
                                TextParameter("@cl_flag", string.IsNullOrWhiteSpace(dve.cl_flag) ? "0" : dve.cl_flag),
                                TextParameter("@cm_branch", model.master.branch_no.Substring(0, model.master.branch_no.Length - 2)),
                                TextParameter("@memo4", UtilityHandler.ToStringEx(dve.memo4)),
                                TextParameter("@spec_sheet", dve.spec_sheet),
                                TextParameter("@pub_flag3", dve.pub_flag3)
                            };
                            Log.WriteDebug(typeof(BizAndroidShouYing), "组合销售流水明细 =" + dve.cl_flag + "," + UtilityHandler.ToStringEx(strUpSql));

                            sqlList.Add(new CommandInfo(strUpSql.ToString(), orgParameters));
                        }
                    }
                    #endregion

                    #region 支付表
                    // Every payment line is inserted under the same flow number. model.pay is
                    // iterated without a null check, so a sale must always carry a payment list,
                    // even an empty one.
                    foreach (pos_pay dve in model.pay)
                    {
                        strUpSql = new StringBuilder();
                        strUpSql.Append("insert into pos_t_payflow(");
                        strUpSql.Append("flow_id,flow_no,sale_amount,branch_no,");
                        strUpSql.Append("pay_way,sell_way,");
                        strUpSql.Append("card_no,vip_no,");
                        strUpSql.Append("coin_no,coin_rate,");
                        strUpSql.Append("pay_amount,");
                        strUpSql.Append("oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,max_change,");
                        strUpSql.Append("old_amount,deal_no,old_flowno,visa_no,");
                        strUpSql.Append("local_change,remote_flag,cm_branch,old_change,give_pay)");
                        strUpSql.Append("values(");
                        strUpSql.Append("@flow_id,@flow_no,@sale_amount,@branch_no,");
                        strUpSql.Append("@pay_way,");
                        strUpSql.Append("@sell_way,");
                        strUpSql.Append("@card_no,@vip_no,");
                        strUpSql.Append("@coin_no,@coin_rate,");
                        strUpSql.Append("@pay_amount,");
                        strUpSql.Append("@oper_date,@oper_id,");
                        strUpSql.Append("@memo,'',@jh,'0',@work_group,0,");
                        strUpSql.Append("@old_amount,@deal_no,@old_flowno,'',");
                        strUpSql.Append("0,'0',@cm_branch,0,@give_pay)");
                        // pay_way is translated by GetPayWay. pay_type "01" becomes sell way A,
                        // "02" becomes B, and anything else becomes D. A blank coin_no defaults to
                        // "RMB", and a null coin_rate to 1. old_flowno comes from the master's
                        // org_sheet.
                        SqlParameter[] payParameters = {
                            ValueParameter("@flow_id", dve.sheet_sort),
                            TextParameter("@flow_no", sheetNo),
                            ValueParameter("@sale_amount", dve.sale_amount),
                            TextParameter("@branch_no", model.master.branch_no),
                            TextParameter("@pay_way", GetPayWay(dve.pay_way)),
                            TextParameter("@sell_way", dve.pay_type == "01" ? "A" : dve.pay_type == "02" ? "B" : "D"),
                            TextParameter("@card_no", dve.card_no),
                            TextParameter("@vip_no", string.IsNullOrWhiteSpace(dve.vip_no) ? model.master.vip_no : dve.vip_no),
                            TextParameter("@coin_no", string.IsNullOrWhiteSpace(dve.coin_no) ? "RMB" : dve.coin_no),
                            TextParameter("@coin_rate", dve.coin_rate == null ? 1 : dve.coin_rate),
                            ValueParameter("@pay_amount", dve.pay_amt),
                            TextParameter("@oper_date", model.master.oper_date == null ? "" : Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss")),
                            TextParameter("@oper_id", model.master.oper_id),
                            TextParameter("@memo", model.master.pos_memo),
                            TextParameter("@jh", model.master.jh_no),
                            TextParameter("@work_group", string.IsNullOrWhiteSpace(model.master.work_group) ? "A" : model.master.work_group),
                            ValueParameter("@old_amount", dve.old_amount),
                            TextParameter("@deal_no", model.master.deal_no),
                            TextParameter("@old_flowno", model.master.org_sheet),
                            TextParameter("@cm_branch", model.master.branch_no.Substring(0, model.master.branch_no.Length - 2)),
                            ValueParameter("@give_pay", UtilityHandler.ToDecimalEx(dve.give_pay))
                        };
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "支付信息=" + UtilityHandler.ToStringEx(strUpSql));
                        sqlList.Add(new CommandInfo(UtilityHandler.ToStringEx(strUpSql), payParameters));

                        if (model.is_vip == "1")
                        {
                            // For member sales, a payment whose pay_way is "m" in either case also
                            // deducts points. give_pay is negated, so a give_pay of 50 is sent as
                            // -50, and the memo ends with "-50". A null pay_way on a member sale
                            // throws at ToLower.
                            if (dve.pay_way.ToLower() == "m")
                            {
                                strUpSql = new StringBuilder();
                                strUpSql.Append("exec pr_vippos_IntegralAddDec @branch_no,@oper_id,@sheet_no,@vip_no,@give_pay,0,@memo");
                                SqlParameter[] integralParameters = {
                                    TextParameter("@branch_no", model.master.branch_no),
                                    TextParameter("@oper_id", model.master.oper_id),
                                    TextParameter("@sheet_no", sheetNo),
                                    TextParameter("@vip_no", model.master.vip_no),
                                    ValueParameter("@give_pay", -dve.give_pay),
                                    TextParameter("@memo", "积分抵现增减积分：" + -dve.give_pay)
                                };
                                Log.WriteDebug(GetType(), "积分抵扣:" + strUpSql.ToString());
                                sqlList.Add(new CommandInfo(strUpSql.ToString(), integralParameters));
                            }
                        }
                    }
                    #endregion

                    #region 按单退货、退货单对应关系表
                    // Each return-link row is inserted with its own flow numbers and operator as
                    // sent. Nothing here checks that they match the current sale's sheet number.
                    if (model.retflow != null && model.retflow.Count > 0)
                    {
                        foreach (pos_t_retflowParam dve in model.retflow)
                        {
                            strUpSql = new StringBuilder();
                            strUpSql.Append("insert into pos_t_retflow(");
                            strUpSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                            strUpSql.Append("values(");
                            strUpSql.Append("@flow_no,");
                            strUpSql.Append("@oper_date,");
                            strUpSql.Append("@oper_id,@ret_flowno)");
                            SqlParameter[] retParameters = {
                                TextParameter("@flow_no", dve.flow_no),
                                TextParameter("@oper_date", dve.oper_date == null ? "" : Convert.ToDateTime(dve.oper_date).ToString("yyyy-MM-dd HH:mm:ss")),
                                TextParameter("@oper_id", dve.oper_id),
                                TextParameter("@ret_flowno", dve.ret_flowno)
                            };
                            Log.WriteDebug(typeof(BizQianTaiShangChuan), "按单退货、退货单对应关系表=" + UtilityHandler.ToStringEx(strUpSql));
                            sqlList.Add(new CommandInfo(UtilityHandler.ToStringEx(strUpSql), retParameters));
                        }
                    }
                    #endregion

                    #region 第三方支付
                    if (model.bwpay != null && model.bwpay.Count > 0)
                    {
                        foreach (pos_t_bwpayflowParam dve in model.bwpay)
                        {
                            // Blank or whitespace-only extra fields are normalised to empty
                            // strings before being stored. pay_from is fixed to '1' for rows
                            // uploaded here.
                            var other1 = string.IsNullOrWhiteSpace(dve.other1) ? "" : dve.other1;
                            var other2 = string.IsNullOrWhiteSpace(dve.other2) ? "" : dve.other2;
                            var other3 = string.IsNullOrWhiteSpace(dve.other3) ? "" : dve.other3;
                            var other4 = string.IsNullOrWhiteSpace(dve.other4) ? "" : dve.other4;
                            var other5 = string.IsNullOrWhiteSpace(dve.other5) ? "" : dve.other5;

                            strUpSql = new StringBuilder();
                            strUpSql.Append("insert into pos_t_bwpayflow(");
                            strUpSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                            strUpSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                            strUpSql.Append("values(");
                            strUpSql.Append("@flow_no,@order_no,@sell_way,@pay_type,");
                            strUpSql.Append("@pay_way,@pay_amount,");
                            strUpSql.Append("@other1,@other2,@other3,@other4,@other5,");
                            strUpSql.Append("@oper_type,@jh,@oper_id,@branch_jg,");
                            strUpSql.Append("@oper_date,'1')");
                            SqlParameter[] bwParameters = {
                                TextParameter("@flow_no", dve.flow_no),
                                TextParameter("@order_no", dve.order_no),
                                ValueParameter("@sell_way", dve.sell_way),
                                TextParameter("@pay_type", dve.pay_type),
                                TextParameter("@pay_way", dve.pay_way),
                                ValueParameter("@pay_amount", dve.pay_amount),
                                TextParameter("@other1", other1),
                                TextParameter("@other2", other2),
                                TextParameter("@other3", other3),
                                TextParameter("@other4", other4),
                                TextParameter("@other5", other5),
                                TextParameter("@oper_type", dve.oper_type),
                                TextParameter("@jh", dve.jh),
                                TextParameter("@oper_id", dve.oper_id),
                                TextParameter("@branch_jg", dve.branch_jg),
                                TextParameter("@oper_date", dve.oper_date == null ? "" : Convert.ToDateTime(dve.oper_date).ToString("yyyy-MM-dd HH:mm:ss"))
                            };
                            Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方支付=" + UtilityHandler.ToStringEx(strUpSql));
                            sqlList.Add(new CommandInfo(UtilityHandler.ToStringEx(strUpSql), bwParameters));
                        }
                    }

                    #endregion

                    #region 积分，会员消费金额
                    // A member sale must carry vipSale with a vip_no, or the whole batch is
                    // rejected. The last member sale's sheet number, card and sell way are kept,
                    // and after the loop they choose which single amount is read back.
                    if (model.is_vip == "1")
                    {
                        if (model.vipSale == null || string.IsNullOrWhiteSpace(model.vipSale.vip_no))
                        {
                            result.errMsg = "会员为空或不合法，请上传会员号!";
                            return result;
                        }
                        sheetNo2 = model.vipSale.sheet_no;
                        vipNo = model.vipSale.vip_no;
                        sell_way = model.vipSale.sell_way;
                        //单积分
                        strUpSql = new StringBuilder();
                        strUpSql.Append("exec pr_pos_vip_integral @sheet_no,@vip_no,@sell_way");
                        SqlParameter[] vipIntegralParameters = {
                            TextParameter("@sheet_no", model.vipSale.sheet_no),
                            TextParameter("@vip_no", model.vipSale.vip_no),
                            TextParameter("@sell_way", model.vipSale.sell_way)
                        };
                        sqlList.Add(new CommandInfo(strUpSql.ToString(), vipIntegralParameters));
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "上传积分=" + strUpSql.ToString());

                        //会员消费
                        if (model.is_nopay != "1")
                        {
                            // Member balance movements are queued only when is_nopay is not "1"
                            // and is_vippay is "1". In that case at least one vipSaleList entry is
                            // required, or the whole batch is rejected.
                            if (model.is_vippay == "1")
                            {
                                if (model.vipSaleList == null || model.vipSaleList.Count <= 0)
                                {
                                    result.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                    return result;
                                }

                                foreach (VipSaleParam m in model.vipSaleList)
                                {
                                    //退货调整会员金额
                                    if (model.vipSale.sell_way == "B")
                                    {
                                        // The sale-level sell way, not each entry's, picks the
                                        // procedure. "B" calls pr_vippos_retsheet, which receives
                                        // the amount twice, and any other value calls
                                        // pr_vippos_SaleSpare with the sale date.
                                        strUpSql = new StringBuilder();
                                        strUpSql.Append("exec pr_vippos_retsheet @branch_no,@oper_id,@sheet_no,");
                                        strUpSql.Append("@vip_no,@sheet_amt,@sheet_amt,0,@memo");
                                        SqlParameter[] vipPayParameters = {
                                            TextParameter("@branch_no", m.branch_no),
                                            TextParameter("@oper_id", m.user),
                                            TextParameter("@sheet_no", m.sheet_no),
                                            TextParameter("@vip_no", m.vip_no),
                                            ValueParameter("@sheet_amt", m.sheet_amt),
                                            TextParameter("@memo", "移动端付款；" + m.memo)
                                        };
                                        sqlList.Add(new CommandInfo(strUpSql.ToString(), vipPayParameters));
                                    }
                                    else
                                    {
                                        strUpSql = new StringBuilder();
                                        strUpSql.Append("exec pr_vippos_SaleSpare @branch_no,@oper_id,@sheet_no,");
                                        strUpSql.Append("@vip_no,@sheet_amt,@memo,@sale_date");
                                        SqlParameter[] vipPayParameters = {
                                            TextParameter("@branch_no", m.branch_no),
                                            TextParameter("@oper_id", m.user),
                                            TextParameter("@sheet_no", m.sheet_no),
                                            TextParameter("@vip_no", m.vip_no),
                                            ValueParameter("@sheet_amt", m.sheet_amt),
                                            TextParameter("@memo", "移动端付款；" + m.memo),
                                            TextParameter("@sale_date", m.sale_date)
                                        };
                                        sqlList.Add(new CommandInfo(strUpSql.ToString(), vipPayParameters));

                                    }
                                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传会员消费金额=" + strUpSql.ToString());
                                }

                            }
                        }
                    }
                    #endregion
                }

            }
            #region 执行语句
            // A batch where every sale was a repeat queues nothing. The method then returns the
            // initial failure result with "失败", with only result.key listing the repeats.
            if (sqlList.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTran(sqlList) > 0)
                {

                    StringBuilder strIS = new StringBuilder();
                    // After a successful batch, the member flow amount is read for the last member
                    // sale. Sell way "B" looks for an 'IB' row, and anything else for an 'IA' row.
                    if (sell_way == "B")
                    {
                        strIS.Append(@"select oper_money from pos_t_vip_flow WITH(NOLOCK) where card_id =  @card_id and sheet_no =  @sheet_no and oper_type = 'IB'");
                    }
                    else
                    {
                        strIS.Append(@"select oper_money from pos_t_vip_flow WITH(NOLOCK) where card_id =  @card_id and sheet_no =  @sheet_no and oper_type = 'IA'");
                    }
                    SqlParameter[] vipParameters = {
                        new SqlParameter("@card_id", SqlDbType.VarChar),
                        new SqlParameter("@sheet_no", SqlDbType.VarChar)};
                    // When no sale in the batch was a member sale, both values are empty, so the
                    // lookup matches nothing and the amount comes from converting an empty scalar.
                    vipParameters[0].Value = vipNo ?? string.Empty;
                    vipParameters[1].Value = sheetNo2 ?? string.Empty;
                    decimal amount = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strIS.ToString(), vipParameters));

                    result.oResult = amount;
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
            #endregion

            // Repeats are reported even when other sales in the same call succeeded, so callers
            // must read key alongside bResult.
            if (jsonList != null && jsonList.Count > 0)
                result.key = JsonHelp.ToString(jsonList);
            return result;
        }

        /// <summary>
        /// 验证单号是否存在
        /// </summary>
        /// <param name="sheetno"></param>
        /// <param name="oper_date"></param>
        /// <returns></returns>
        private int ChkSheetNo(string sheetno, string oper_date)
        {
            // Two-stage repeat check on pos_t_saleflow, matching either flow_no or old_flowno. It
            // returns -1 when neither matches, 2 when a match also has the same time, and 1 when
            // the number exists with a different time.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from(");
            strSql.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where flow_no=@sheet_no ");
            strSql.Append(" UNION ALL");
            strSql.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where IsNULL(old_flowno,'')=@sheet_no ");
            strSql.Append(" )aa");
            SqlParameter[] parameters = {
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
            parameters[0].Value = sheetno;
            int appcnt = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parameters));
            if (appcnt > 0)
            {

                // The second query filters by the time in SQL, then each row's time is normalised
                // and compared again in code, so only an exact match to the second returns 2.
                strSql = new StringBuilder();
                strSql.Append("select * from(");
                strSql.Append(" select oper_date from pos_t_saleflow where flow_no=@sheet_no and  oper_date=@oper_date ");
                strSql.Append(" UNION ALL");
                strSql.Append(" select oper_date from pos_t_saleflow where IsNULL(old_flowno,'')=@sheet_no and  oper_date=@oper_date ");
                strSql.Append(" )aa");
                SqlParameter[] dateParameters = {
                        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                        new SqlParameter("@oper_date", SqlDbType.VarChar)};
                dateParameters[0].Value = sheetno;
                dateParameters[1].Value = oper_date ?? string.Empty;
                DataTable dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql), dateParameters);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    string saleDate;

                    foreach (DataRow row in dt.Rows)
                    {
                        saleDate = UtilityHandler.ToStringEx(row["oper_date"]);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), saleDate + " ; " + oper_date);
                        // Both sides are reparsed to "yyyy-MM-dd HH:mm:ss", so differently
                        // formatted text for the same second compares equal, and fractional
                        // seconds are dropped. oper_date is overwritten with its normalised form
                        // on every pass.
                        saleDate = DateTime.Parse(saleDate).ToString("yyyy-MM-dd HH:mm:ss");
                        oper_date = DateTime.Parse(oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), saleDate + " ; " + oper_date);
                        if (oper_date == saleDate)
                        {
                            return 2;
                        }
                    }

                }

                return 1;//重复
            }
            else
            {
                return -1;//不重复
            }
        }

        /// <summary>
        /// 交班
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result DealAdd(dealUpdata models)
        {
            // Records shift handovers. The first transaction inserts every deal into
            // pos_t_deal_now unapproved. pr_pos_deal is then run for each deal, and a second batch
            // flags the deals approved only when every procedure call succeeded.
            StringBuilder strInSql = null;
            Result result = new Result();
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlInsList = new List<CommandInfo>();
            string dealNo = string.Empty;
            string branchNO = string.Empty;
            int count = 0;
            foreach (pos_deal dve in models.deals)
            {
                pos_deal model = dve;
                branchNO = model.branch_no;
                dealNo = model.deal_no;
                strInSql = new StringBuilder();
                strInSql.Append("insert into pos_t_deal_now(");
                strInSql.Append("deal_no,branch_no,jh,work_group,oper_id,start_time,end_time,coin_amt,coin_rate,approve_flag,coin_no,up_flag)");
                strInSql.Append("values(");
                // Fixed values for each shift row: work group 'A', coin rate 1, currency 'RMB',
                // approve_flag '0' and up_flag '0'. The deal's work_amt is stored in coin_amt.
                strInSql.Append("@deal_no,@branch_no,@jh_no,'A',@oper_id,@start_date,@end_date,@pay_amt,1,'0','RMB','0')");

                parameters = new SqlParameter[] {
						new SqlParameter("@deal_no", SqlDbType.VarChar,20),
			            new SqlParameter("@branch_no", SqlDbType.VarChar,6) ,
                        new SqlParameter("@jh_no", SqlDbType.VarChar,6) ,
                        new SqlParameter("@oper_id", SqlDbType.VarChar,4) ,            
                        new SqlParameter("@start_date", SqlDbType.DateTime),                       
                        new SqlParameter("@end_date", SqlDbType.DateTime) ,
                        new SqlParameter("@pay_amt", SqlDbType.Decimal,14)
                        };
                parameters[0].Value = dealNo;
                parameters[1].Value = branchNO;
                parameters[2].Value = model.jh_no;
                parameters[3].Value = model.oper_id;
                parameters[4].Value = model.start_date;
                parameters[5].Value = model.end_date;
                parameters[6].Value = model.work_amt;
                sqlInsList.Add(new CommandInfo(strInSql.ToString(), parameters));
                count++;

            }
            // When the insert batch reports no rows, no procedure runs, and the method returns
            // DEAL_ADD_ERR2.
            int exeCount = DbHelperSQL.ExecuteSqlTran(sqlInsList);
            if (exeCount > 0)
            {
                bool retOP = false;
                if (count > 1)
                {
                    retOP = true;
                    foreach (pos_deal dve in models.deals)
                    {
                        pos_deal model = dve;
                        parameters = new SqlParameter[] { new SqlParameter("@deal_no", SqlDbType.VarChar, 20), new SqlParameter("@branch_no", SqlDbType.VarChar, 6) };
                        parameters[0].Value = model.deal_no;
                        parameters[1].Value = model.branch_no;
                        // RunProc is the left operand, so the && cannot skip it. Every deal's
                        // procedure still runs after an earlier one fails, and retOP ends false if
                        // any call failed.
                        retOP = DbHelperSQL.RunProc("pr_pos_deal", parameters) && retOP;

                    }
                }
                else
                {
                    parameters = new SqlParameter[] { new SqlParameter("@deal_no", SqlDbType.VarChar, 20), new SqlParameter("@branch_no", SqlDbType.VarChar, 6) };
                    parameters[0].Value = dealNo;
                    parameters[1].Value = branchNO;
                    // With exactly one deal, dealNo and branchNO still hold that deal's values
                    // from the insert loop.
                    retOP = DbHelperSQL.RunProc("pr_pos_deal", parameters);

                }
                if (retOP)
                {
                    List<string> sqlUpdList = new List<string>();
                    foreach (pos_deal dve in models.deals)
                    {
                        pos_deal model = dve;
                        strInSql = new StringBuilder();
                        // Quotes in the deal and branch numbers are doubled because these updates
                        // are plain literal strings. The branch filter keeps equal deal numbers
                        // from other branches untouched.
                        strInSql.Append("update pos_t_deal_now set approve_flag='1' where deal_no='" + (model.deal_no ?? string.Empty).Replace("'", "''") + "' and branch_no='" + (model.branch_no ?? string.Empty).Replace("'", "''") + "' ");
                        sqlUpdList.Add(strInSql.ToString());
                    }
                    if (sqlUpdList.Count > 0)
                    {
                        Log.WriteDebug(typeof(BizAndroidShouYing), "处理交班=" + JsonHelp.ToString(sqlUpdList));
                        string sqlExc = string.Empty;
                        // Success needs a positive count from this batch. On failure the returned
                        // error text is appended to "失败:".
                        if (DbHelperSQL.ExecuteSqlTranUnCommit(sqlUpdList, ref sqlExc) > 0)
                        {
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = "失败:" + sqlExc;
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
                    // The procedure stage failed, so the shift rows stay inserted with
                    // approve_flag '0', and DEAL_ADD_ERR3 is returned.
                    result.errMsg = "交班信息添加错误";
                    errorEr = ErrorCode.DEAL_ADD_ERR3;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
            }
            else
            {
                result.errMsg = "当班信息添加错误";
                errorEr = ErrorCode.DEAL_ADD_ERR2;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return result;
        }


        /// <summary>
        /// 付款方式-属性
        /// </summary>
        /// <param name="pay_way"></param>
        /// <returns></returns>
        public string GetPayWay(string pay_way)
        {
            // Maps the client's numeric payment code to the stored one. For example, "500" gives
            // "WX", and both "300" and "600" give "C". Any other code, including null, is returned
            // unchanged.
            string paySt = string.Empty;

            switch (pay_way)
            {
                case "100":
                    paySt = "A";
                    break;
                case "200":
                    paySt = "D";
                    break;
                case "300":
                    paySt = "C";
                    break;
                case "400":
                    paySt = "UC";
                    break;
                case "500":
                    paySt = "WX";
                    break;
                case "600":
                    paySt = "C";
                    break;
                case "501":
                    paySt = "UB";
                    break;
                default:
                    paySt = pay_way;
                    break;
            }
            return paySt;
        }

        /// <summary>
        /// 上传盘点单录入
        /// </summary>
        /// <returns></returns>
        public override Result PdAdd(List<pdUpdata> models)
        {
            #region 整批数据处理
            // Uploads stocktake counts into pda_t_upload_info. Each detail line becomes one row,
            // and every row from this call shares one batch stamp. Any invalid master or unknown
            // item aborts the whole call before anything is written.
            Result result = new Result();
            StringBuilder strInSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlInsList = new List<CommandInfo>();
            // Computed once per call as a 14-digit local timestamp to the second, so two calls
            // within the same second share a batch value.
            string enter_batch = DateTime.Now.ToString("yyyyMMddHHmmss");
            #endregion
            foreach (pdUpdata model in models)
            {
                // Only masters whose softid equals -7 are accepted. A null master, or any other
                // value, rejects the entire list, even after earlier models passed.
                if (model.master == null || model.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizQianTaiShangChuan),"[pd_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                #region 明细表
                foreach (pd_detail dve in model.detail)
                {
                    bi_t_item_infoResult bModel = new BizGoods().GetInfo(dve.item_id);
                    if (bModel == null || bModel.item_subno == null)
                    {
                        result.errMsg = "前台盘点单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + dve.item_id + " 不存在!";
                        return result;
                    }

                    strInSql = new StringBuilder();
                    // Rows are tagged Sys_ver 'sy' and written with a null item_batch, so PdAdd
                    // rows carry no sheet number. The item's subno is stored as item_no, and the
                    // row key comes from newid().
                    strInSql.Append(@"insert into pda_t_upload_info(
[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date],branch_no)");
                    strInSql.Append(@" values (
newid(),'sy',@item_id,@enter_batch,null,@item_qty,@oper_date,@branch_no)");
                    parameters = new SqlParameter[] {
						new SqlParameter("@item_id", SqlDbType.VarChar,30),					
			            new SqlParameter("@enter_batch", SqlDbType.VarChar, 50) ,
                        new SqlParameter("@item_qty", SqlDbType.Decimal,14) ,

                        new SqlParameter("@oper_date", SqlDbType.DateTime) ,
                        new SqlParameter("@branch_no", SqlDbType.VarChar, 6)
                        };
                    parameters[0].Value = bModel.item_subno;
                    parameters[1].Value = enter_batch;
                    parameters[2].Value = dve.real_qty;
                    parameters[3].Value = model.master.oper_date;
                    parameters[4].Value = model.master.branch_no;
                    sqlInsList.Add(new CommandInfo(strInSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strInSql.ToString());
                }
                #endregion
            }
            // An input whose models have no detail lines queues nothing and is reported as a
            // successful upload.
            if (sqlInsList != null && sqlInsList.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlInsList)) > 0)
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
                result.errMsg = "上传成功！"; result.bResult = true;
            }
            return result;
        }

        public override Result NewPdAdd(List<pdUpdata> models)
        {
            #region 整批数据处理
            // Same flow as PdAdd, with two differences: the batch stamp comes from each master,
            // and the sheet number is stored in item_batch. That stored sheet number drives a
            // repeat check that rejects the whole call on the first repeated sheet.
            Result result = new Result();
            StringBuilder strInSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlInsList = new List<CommandInfo>();
            string enter_batch = DateTime.Now.ToString("yyyyMMddHHmmss");
            #endregion
            foreach (pdUpdata model in models)
            {
                if (model.master == null || model.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                #region 主表


                string sheetNo = model.master.sheet_no;
                SqlParameter[] batchParameters = { new SqlParameter("@item_batch", SqlDbType.VarChar) };
                batchParameters[0].Value = sheetNo ?? string.Empty;
                // A sheet number already present in item_batch is a repeat. The second count then
                // decides which kind of repeat it is.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(*) from pda_t_upload_info where item_batch=@item_batch ", batchParameters)) > 0)
                {
                    SqlParameter[] batchBranchParameters = {
                        new SqlParameter("@item_batch", SqlDbType.VarChar),
                        new SqlParameter("@branch_no", SqlDbType.VarChar)};
                    batchBranchParameters[0].Value = sheetNo ?? string.Empty;
                    batchBranchParameters[1].Value = model.master.branch_no ?? string.Empty;
                    int count = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(*) from pda_t_upload_info where item_batch=@item_batch and branch_no=@branch_no", batchBranchParameters));
                    // Found under the same branch means the sheet was already uploaded, giving
                    // DEAL_NO_REPEAT2. Found only under other branches means the number clashes,
                    // giving DEAL_NO_REPEAT3 so that the client renumbers.
                    if (count > 0)
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        errorEr = ErrorCode.DEAL_NO_REPEAT2;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sheetNo);
                        return result;
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        errorEr = ErrorCode.DEAL_NO_REPEAT3;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sheetNo);
                        return result;
                    }


                }
                #endregion

                Log.WriteDebug(typeof(BizQianTaiShangChuan),"[pd_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                #region 明细表
                foreach (pd_detail dve in model.detail)
                {
                    bi_t_item_infoResult bModel = new BizGoods().GetInfo(dve.item_id);
                    if (bModel == null || bModel.item_subno == null)
                    {
                        result.errMsg = "前台盘点单号[" + model.master.sheet_no + "] 与其关联的商品ID:[" + dve.item_id + "]名称[" + dve.item_name + "] 不存在!";
                        return result;
                    }

                    strInSql = new StringBuilder();
                    strInSql.Append(@"insert into pda_t_upload_info(
[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date],branch_no)");
                    // Rows are tagged Sys_ver 'ZY' and keep the sheet number in item_batch, which
                    // lets later NewPdAdd calls detect repeats.
                    strInSql.Append(@" values (
@guid,'ZY',@item_id,@enter_batch,@item_batch,@item_qty,@oper_date,@branch_no)");
                    parameters = new SqlParameter[] {
                        new SqlParameter("@guid", SqlDbType.UniqueIdentifier),
						new SqlParameter("@item_id", SqlDbType.VarChar,30),					
			            new SqlParameter("@enter_batch", SqlDbType.VarChar, 50) ,
                        new SqlParameter("@item_batch", SqlDbType.VarChar, 50),
                        new SqlParameter("@item_qty", SqlDbType.Decimal,14) ,
                        new SqlParameter("@oper_date", SqlDbType.DateTime) ,
                        new SqlParameter("@branch_no", SqlDbType.VarChar, 6)
                        };
                    // The row key is generated in .NET here instead of by newid(), and passed as a
                    // UniqueIdentifier parameter.
                    parameters[0].Value = Guid.NewGuid();
                    parameters[1].Value = bModel.item_subno;
                    parameters[2].Value = model.master.enter_batch;
                    parameters[3].Value = sheetNo;
                    parameters[4].Value = dve.real_qty;
                    parameters[5].Value = model.master.oper_date;
                    parameters[6].Value = model.master.branch_no;
                    sqlInsList.Add(new CommandInfo(strInSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strInSql.ToString());
                }
                #endregion

            }

            if (sqlInsList != null && sqlInsList.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlInsList)) > 0)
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
                result.errMsg = "上传成功！"; result.bResult = true;
            }
            return result;
        }

        /// <summary>
        /// 审核盘点单录入
        /// </summary>
        /// <returns></returns>
        public SaveReturnResult ApprovePD(string branchNo, string sheetNo)
        {
            // Approves a stocktake sheet in ic_t_inout_store_master after three guards: the sheet
            // exists, it is not yet flagged '1', and at least one detail has in_qty above zero.
            // Each failed guard returns its own message without writing.
            SaveReturnResult returnResult = new SaveReturnResult();
            returnResult.boolReturn = false;
            returnResult.errmessage = "单据审核失败！";
            MILELOR.Utility.Log.WriteDebug(string.Format("审核盘点单录入 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(*) from ic_t_inout_store_master where sheet_no=@sheet_no", SheetNoParameters(sheetNo))) <= 0)
                {
                    returnResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return returnResult;
                }

                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(*) from ic_t_inout_store_master where sheet_no=@sheet_no and IsNull(approve_flag,'') != '1'", SheetNoParameters(sheetNo))) <= 0)
                {
                    returnResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return returnResult;
                }

                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(*) from ic_t_inout_store_detail where sheet_no=@sheet_no And IsNull(in_qty,0)> 0 ", SheetNoParameters(sheetNo))) <= 0)
                {
                    returnResult.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return returnResult;
                }
                StringBuilder strSqlMaster = new StringBuilder();
                // Resets a detail's sub_amount to valid_price times in_qty when they differ by
                // more than 0.05. With price 2.5 and quantity 4, a stored 9.90 becomes 10, and
                // 9.98 is kept.
                strSqlMaster.Append(@"update b SET b.sub_amount=b.valid_price*b.in_qty
FROM ic_t_inout_store_master a,ic_t_inout_store_detail b
WHERE a.sheet_no=b.sheet_no and abs(b.sub_amount- b.valid_price*b.in_qty) > 0.05 AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no =@sheet_no ");
                string sqlMaster = strSqlMaster.ToString();
                StringBuilder strSqlDetail = new StringBuilder();
                strSqlDetail.Append(@"update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no=a.sheet_no),a.total_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no =@sheet_no ");
                string sqlDetail = strSqlDetail.ToString();
                // Queued last, because the two recomputing updates skip sheets already flagged
                // '1'. If this ran first, the amounts would not be recalculated. branchNo is
                // stored as cm_branch.
                string sqlApprove = "update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),cm_branch=@cm_branch where sheet_no=@sheet_no and IsNull(approve_flag,'')!= '1'";
                SqlParameter[] approveParameters = {
                    new SqlParameter("@cm_branch", SqlDbType.VarChar),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar)};
                approveParameters[0].Value = branchNo ?? string.Empty;
                approveParameters[1].Value = sheetNo ?? string.Empty;
                // Each CommandInfo gets its own parameter array from SheetNoParameters, so no
                // SqlParameter is shared between two commands.
                List<CommandInfo> sqlList = new List<CommandInfo> {
                    new CommandInfo(sqlMaster, SheetNoParameters(sheetNo)),
                    new CommandInfo(sqlDetail, SheetNoParameters(sheetNo)),
                    new CommandInfo(sqlApprove, approveParameters) };

                // Only the batch result decides success. Exceptions from the guards or the batch
                // are logged, and their message is returned.
                bool retApprove = DbHelperSQL.ExecuteSqlTran(sqlList) > 0 ? true : false;
                if (retApprove)
                {
                    returnResult.boolReturn = true;
                    returnResult.errmessage = "审核成功!";
                }
                else
                {
                    returnResult.errmessage = "审核失败!";
                }
            }
            catch (System.Exception exp)
            {
                Log.WriteLog(typeof(BizQianTaiShangChuan),exp);
                returnResult.errmessage = exp.Message;
            }

            return returnResult;
        }

        public int ChkSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            // Returns 0 when the sheet number is absent from tableName, 2 when a row also has the
            // same time to the second, and 1 when the number exists with other times. tableName is
            // inserted as an identifier and must have sheet_no and oper_date columns.
            int count = 0;
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select count(*) from {0} where sheet_no=@sheet_no", tableName), SheetNoParameters(sheetno))) > 0)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat(" select oper_date from {0} where sheet_no=@sheet_no and  oper_date=@oper_date ", tableName);
                SqlParameter[] parameters = {
                        new SqlParameter("@sheet_no", SqlDbType.VarChar),
                        new SqlParameter("@oper_date", SqlDbType.VarChar)};
                parameters[0].Value = sheetno ?? string.Empty;
                parameters[1].Value = oper_date ?? string.Empty;
                DataTable dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql), parameters);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    string saleDate;
                    foreach (DataRow row in dt.Rows)
                    {
                        saleDate = UtilityHandler.ToStringEx(row["oper_date"]);
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), saleDate + " ; " + oper_date);
                        saleDate = DateTime.Parse(saleDate).ToString("yyyy-MM-dd HH:mm:ss");
                        // Both times are reformatted to "yyyy-MM-dd HH:mm:ss" before comparing, so
                        // a stored time of 09:05:03.500 and a passed "9:05:03" match. A non-date
                        // oper_date makes DateTime.Parse throw here.
                        oper_date = DateTime.Parse(oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                        Log.WriteDebug(typeof(BizQianTaiShangChuan), saleDate + " ; " + oper_date);
                        if (oper_date == saleDate)
                            return 2;
                    }
                }

                count = 1;//重复
            }
            else
            {
                count = 0;//不重复
            }

            return count;
        }
        public Result ChkIsSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            // Turns ChkSheetNo's verdict into a Result. A verdict of 1 gives code 7004 with a
            // renumber message, and 2 gives 7003 with a do-not-reupload message. Zero passes with
            // bResult true and no message.
            Result result = new Result();
            //验证单据是否存在
            int isCheck = ChkSheetNo(trans_no, sheetno, tableName, oper_date);
            if (isCheck > 0)
            {
                if (isCheck == 1)
                {
                    result.bResult = false;
                    result.errMsg = "单据重复,需要修改单号";
                    result.sErrCode = UtilityHandler.ToStringEx(7004);
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sheetno);
                    return result;
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "单据重复，请勿重复上传";
                    result.sErrCode = UtilityHandler.ToStringEx(7003);
                    Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sheetno);
                    return result;
                }
            }
            result.bResult = true;
            return result;
        }
    }
}
