/*
 * Handles store front-end uploads and document approvals against a SQL Server database through the
 * DbHelperSQL helper. Sales, shift and stock-count uploads turn each incoming model into insert
 * statements or stored-procedure calls collected in a list. The list is run in one batch only
 * after every model has been turned into SQL, so a validation failure part way through returns
 * before anything is written. The approval methods read a document's status column, run an
 * approval or reversal procedure, usually read the status again, and then write an operator log
 * row. Duplicate checks compare a document number and an operation time normalised to whole
 * seconds, and the errorEr field is the only state the methods share.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data;
using System.ServiceModel;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// Implements IQianTaiShangChuan. The upload and approval methods each start their result in a
    /// failure state and switch it to success only at the end of the successful path, so an early
    /// return carries the failure flag plus whatever message was set before it.
    /// </summary>
    public class BizQianTaiShangChuan : IQianTaiShangChuan
    {
        /// <summary>
        /// Last error code chosen by SaleAdd, DealAdd or NewPdAdd; each of those sets it and at
        /// once copies its numeric value into the result's sErrCode, and no other method here reads
        /// it.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义拼入SQL字符串常量中的值
        /// </summary>
        private static string SqlText(object value)
        {
            // Doubles every single quote so the value can sit inside a '...' SQL literal: O'Neil
            // becomes O''Neil. Null stays null, and string.Format renders null as nothing, so a
            // null argument ends up as '' in the statement.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 将表名、字段名按部分加上方括号
        /// </summary>
        private static string SqlName(string name)
        {
            // Null comes back as null, which string.Format then renders as an empty string.
            if (name == null) return null;
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                // Each dot-separated part is bracketed and any closing bracket inside it is
                // doubled, so dbo.sale]x becomes [dbo].[sale]]x]. A name containing a dot is
                // therefore always treated as a qualified name of several parts.
                parts[i] = "[" + parts[i].Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// 判断单据是否已经审核 并且审核单据
        /// </summary>
        /// <param name="sheetId">单据类型ID</param>
        /// <param name="sheetNo">单据号</param>
        /// <param name="approveFlag">审核状态字段</param>
        /// <param name="operId">操作员ID</param>
        /// <param name="branchNo">机构号</param>
        /// <param name="computerName"></param>
        /// <param name="apprText">审核意见</param>
        /// <param name="dataTableName">单据表</param>
        /// <param name="typeName">单据名称</param>
        /// <returns></returns>
        public SaveReturnResult CheckOrderByAll(string sheetId, string sheetNo, string dataTableName, string approveFlag, string operId, string branchNo, string computerName, string typeName, string apprText = null)
        {
            // Runs in four steps: read the status column into message2, run pr_sheet_appr_pb, read
            // the status again into message, then insert an operator log row. Any exception in
            // these steps ends in boolReturn false with the exception text in errmessage.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            try
            {
                // The status column and the table come from the caller and are only bracketed by
                // SqlName; the row is picked by sheet_no. This first read captures the status
                // before approval, so the caller can compare message2 with the later value in
                // message.
                string sql = string.Format(@"select {0} from {1} where sheet_no='{2}' ", SqlName(approveFlag), SqlName(dataTableName), SqlText(sheetNo));
                result.message2 = DbHelperSQL.GetSingle(sql).ToStringEx();
                Log.WriteDebug(this.GetType(), "审核isCheck.message2：" + result.message2);

                // 审核当前输入的单据来进行多级审核。
                string re = string.Empty;
                // The procedure call travels as one literal string with its six quoted arguments
                // in this order: sheet type, sheet number, operator, branch, approval text,
                // computer name. With the default apprText of null the fifth argument is sent as
                // ''.
                string cmd = "exec pr_sheet_appr_pb '" + SqlText(sheetId) + "','" + SqlText(sheetNo) + "','" + SqlText(operId) + "','" + SqlText(branchNo) + "','" + SqlText(apprText) + "','" + SqlText(computerName) + "'";
                Log.WriteDebug("审核订单(可以多级审核):" + cmd);
                // The single command goes to ExecuteSqlTranUnCommit as a one-item list; re
                // receives any error text it reports.
                int res1 = DbHelperSQL.ExecuteSqlTranUnCommit(new List<string> { cmd }, ref re);
                // A count below 1 is treated as a failure only when re carries a message; with an
                // empty re the method goes on to the second read and the log insert and reports
                // success.
                if (res1 < 1)
                {
                    if (!string.IsNullOrWhiteSpace(re))
                    {
                        result.errmessage = re;
                        return result;
                    }
                }

                //再次验证单据是否审核
                //判断单据是否已经审核
                sql = string.Format(@"select {0} from {1} where sheet_no='{2}' ", SqlName(approveFlag), SqlName(dataTableName), SqlText(sheetNo));

                Log.WriteDebug(this.GetType(), "审核isCheck.message1：" + result.message);
                // The post-approval status lands in message while message2 keeps the earlier
                // value; the method does not compare the two itself, so success is reported
                // whatever the column now holds.
                result.message = DbHelperSQL.GetSingle(sql).ToStringEx();
                Log.WriteDebug(this.GetType(), "审核isCheck.message2：" + result.message);
                //并且插入 操作人 流水表中 
                List<CommandInfo> listInfo = new List<CommandInfo>();
                string hostName = string.Empty;
                try
                {
                    // The computer_name written to the log is the DNS host name of the machine
                    // running this code, not the computerName argument. A lookup failure is logged
                    // and leaves an empty name instead of aborting the approval.
                    hostName = System.Net.Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    hostName = "";
                    Log.WriteLog(this.GetType(), ex);
                }
                SqlParameter[] parameterIn = null;
                StringBuilder str4 = new StringBuilder();
                // The log insert is parameterised and takes oper_date from the server's getdate(),
                // so the recorded time is the database clock, not the caller's.
                str4.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,branch_no,module_name) ");
                str4.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@branch_no,@module_name) ");
                parameterIn = new SqlParameter[]{
          new SqlParameter("@oper_id", SqlDbType.VarChar, 4), 
          new SqlParameter("@computer_name", SqlDbType.VarChar, 20), 
          new SqlParameter("@description", SqlDbType.Text), 
          new SqlParameter("@memo", SqlDbType.VarChar, 60), 
          new SqlParameter("@branch_no", SqlDbType.VarChar, 6), 
          new SqlParameter("@module_name", SqlDbType.VarChar, 60)};

                parameterIn[0].Value = operId;
                parameterIn[1].Value = hostName;
                // The description embeds the sheet number in brackets, memo holds the action word,
                // and module_name holds the caller's typeName, so approval rows can be filtered by
                // memo.
                parameterIn[2].Value = "审核单据[" + sheetNo + "]成功！";
                parameterIn[3].Value = "审核";
                parameterIn[4].Value = branchNo;
                parameterIn[5].Value = typeName;
                //加入集合中，不参与到事物控制
                listInfo.Add(new CommandInfo(str4.ToString(), parameterIn));
                Log.WriteDebug(this.GetType(), "[sys_t_operator_log表]新增 参数 " + typeName);
                // The log row is written in its own ExecuteSqlTranByUp call after the approval
                // procedure, and its return value is not checked. Only an exception here changes
                // the outcome, and the catch then reports failure even though the approval step
                // already ran.
                DbHelperSQL.ExecuteSqlTranByUp(listInfo);

                result.boolReturn = true;
                result.errmessage = "审核成功!";
            }
            catch (Exception ex)
            {
                result.boolReturn = false;
                result.errmessage = ex.Message;
                Log.WriteDebug(this.GetType(), "审核异常 sheetNo：" + sheetNo);
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 反审核订单
        /// </summary>
        /// <param name="sheetId">单据类型ID</param>
        /// <param name="sheetNo">单据号</param>
        /// <param name="approveFlag">审核状态字段</param>
        /// <param name="operId">操作员ID</param>
        /// <param name="branchNo">机构号</param>
        /// <param name="computerName">电脑名称</param>
        /// <param name="apprText">反审原因</param>
        ///<param name="dataTableName">单据表</param>
        /// <param name="typeName">单据名称</param>
        /// <returns></returns>
        public SaveReturnResult ReCheckOrderByAll(string sheetId, string sheetNo, string dataTableName, string approveFlag, string operId, string branchNo, string computerName, string typeName, string apprText = null)
        {
            // Reverses an approval: reads the status into message, runs pr_sheet_reappr_pb with
            // typed parameters, then writes a reversal log row. Unlike CheckOrderByAll there is no
            // second status read after the procedure.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            try
            {
                string sql = string.Format(@"select {0} from {1} where sheet_no='{2}' ", SqlName(approveFlag), SqlName(dataTableName), SqlText(sheetNo));
                result.message = DbHelperSQL.GetSingle(sql).ToStringEx();
                Log.WriteDebug(this.GetType(), "审核isCheck.message2：" + result.message);

                // The arguments go to the procedure as typed parameters, in the same order as the
                // approval call: type code, sheet number, operator, branch, reason, computer name.
                SqlParameter[] parameter = {new SqlParameter("@sheet_code", SqlDbType.VarChar,2),
                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                new SqlParameter("@oper_id", SqlDbType.VarChar,10),
                new SqlParameter("@login_branch", SqlDbType.VarChar,6),
                new SqlParameter("@appr_text", SqlDbType.VarChar,500),
                new SqlParameter("@computer_name", SqlDbType.VarChar,50)};
                parameter[0].Value = sheetId;
                parameter[1].Value = sheetNo;
                parameter[2].Value = operId;
                parameter[3].Value = branchNo;
                parameter[4].Value = apprText;
                parameter[5].Value = computerName;

                string re = string.Empty;
                // This logged exec string is only for reading the log; it is not escaped and is
                // not the command that runs.
                Log.WriteDebug("exec pr_sheet_reappr_pb '" + sheetId + "','" + sheetNo + "','" + operId + "','" + branchNo + "','" + apprText + "','" + computerName + "'");
                int res = DbHelperSQL.RunProcedure("pr_sheet_reappr_pb", parameter, ref re);
                // Same rule as the approval path: a count below 1 counts as failure only when the
                // procedure returned error text.
                if (res < 1)
                {
                    if (!string.IsNullOrWhiteSpace(re))
                    {
                        result.errmessage = re;
                        return result;
                    }
                }
                Log.WriteDebug(this.GetType(), "审核isCheck.message1：" + result.message);
                //并且插入 操作人 流水表中 
                List<CommandInfo> listInfo = new List<CommandInfo>();
                string hostName = string.Empty;
                try
                {
                    hostName = System.Net.Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    hostName = "";
                    Log.WriteLog(this.GetType(), ex);
                }
                SqlParameter[] parameterIn = null;
                StringBuilder str4 = new StringBuilder();
                str4.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,branch_no,module_name) ");
                str4.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@branch_no,@module_name) ");
                parameterIn = new SqlParameter[]{
          new SqlParameter("@oper_id", SqlDbType.VarChar, 4), 
          new SqlParameter("@computer_name", SqlDbType.VarChar, 20), 
          new SqlParameter("@description", SqlDbType.Text), 
          new SqlParameter("@memo", SqlDbType.VarChar, 60), 
          new SqlParameter("@branch_no", SqlDbType.VarChar, 6), 
          new SqlParameter("@module_name", SqlDbType.VarChar, 60)};

                parameterIn[0].Value = operId;
                parameterIn[1].Value = hostName;
                // Reversal rows use their own description and memo words, so they can be told
                // apart from approval rows in sys_t_operator_log.
                parameterIn[2].Value = "反审核单据[" + sheetNo + "]成功！";
                parameterIn[3].Value = "反审核";
                parameterIn[4].Value = branchNo;
                parameterIn[5].Value = typeName;
                //加入集合中，不参与到事物控制
                listInfo.Add(new CommandInfo(str4.ToString(), parameterIn));
                Log.WriteDebug(this.GetType(), "[sys_t_operator_log表]新增 参数 " + typeName);
                DbHelperSQL.ExecuteSqlTranByUp(listInfo);

                result.boolReturn = true;
                result.errmessage = "反审核成功!";
            }
            catch (Exception ex)
            {
                result.boolReturn = false;
                result.errmessage = ex.Message;
                Log.WriteDebug(this.GetType(), "审核异常 sheetNo：" + sheetNo);
                Log.WriteLog(this.GetType(), ex);
            }

            return result;

        }


        /// <summary>
        /// 审核(一级审核)
        /// </summary>
        /// <param name="sheetId">单据类型</param>
        /// <param name="sheetNo">单据号</param>
        /// <param name="branchNo">机构号</param>
        /// <param name="operId">操作员ID</param>
        /// <param name="dataTableName"></param>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public SaveReturnResult CheckAllOrder(string sheetId, string sheetNo, string dataTableName, string branchNo, string operId, string typeName)
        {
            // One-level approval: reads approve_flag, asks pr_sheet_appr_check whether the sheet
            // may be approved, maps the sheet type, runs the pre-updates and pr_sheet_appr in one
            // ExecuteSqlTran batch, re-reads the flag and writes a log row. The status column is
            // fixed to approve_flag here, unlike the two methods above.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            try
            {
                string sql = string.Format(@"select approve_flag from {0} where sheet_no='{1}' ", SqlName(dataTableName), SqlText(sheetNo));
                result.message2 = DbHelperSQL.GetSingle(sql).ToStringEx();
                Log.WriteDebug(this.GetType(), "审核isCheck.message：" + result.message2);

                SqlParameter[] parameter = { 
                    new SqlParameter("@sheet_id", SqlDbType.VarChar,10),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
                };
                parameter[0].Value = sheetId;
                parameter[1].Value = sheetNo;
                string re1 = string.Empty;
                Log.WriteDebug("exec pr_sheet_appr_check '" + sheetId + "','" + sheetNo + "'");
                int res = DbHelperSQL.RunProcedure("pr_sheet_appr_check", parameter, ref re1);
                // Any text in re1 blocks the approval whatever count the check procedure returned,
                // and that text goes back to the caller unchanged.
                if (!string.IsNullOrWhiteSpace(re1))
                {
                    result.errmessage = re1;
                    return result;
                }
                string sheetType;
                // Translates the incoming sheet type into the code passed to pr_sheet_appr. For
                // example "PI" becomes "A", "IG" becomes "G2", "OO" stays "OO", and any unlisted
                // code, such as "ZP", passes through unchanged by the default branch.
                switch (sheetId)
                {
                    case "PI"://采购
                        sheetType = "A";
                        break;
                    case "SO"://采购订单
                        sheetType = "I";
                        break;
                    case "GI"://要货单
                        sheetType = "E";
                        break;
                    case "RI"://采购退货
                        sheetType = "D";
                        break;
                    case "RO"://采购退货
                        sheetType = "F";
                        break;
                    case "OO"://其他出库
                        sheetType = "OO";
                        break;
                    case "IO"://其他入库
                        sheetType = "G";
                        break;
                    case "IG"://其他入库
                        sheetType = "G2";
                        break;
                    case "CS"://销售开单
                        sheetType = "M";
                        break;
                    case "SC"://成本调价
                        sheetType = "W";
                        break;
                    case "PC"://零售调价
                        sheetType = "P";
                        break;
                    case "RT"://税率调整
                        sheetType = "CHGTAX";
                        break;
                    default:
                        sheetType = sheetId;
                        break;
                }
                List<string> sqlList = new List<string>();
                // For "OO" sheets the detail amounts and master totals are recomputed first; both
                // updates sit ahead of the approval procedure in the same list, so the procedure
                // runs after the corrected totals are in place.
                if (sheetId == "OO")
                {
                    StringBuilder strsql1 = new StringBuilder();
                    // Only detail lines off from valid_price times in_qty by more than 0.05 are
                    // rewritten: price 2.50 and quantity 4 with sub_amount 9.90 is off by 0.10 and
                    // becomes 10.00, while 9.97 is left alone. Sheets whose approve_flag is
                    // already '1' are not touched.
                    strsql1.AppendFormat(@"update  b SET b.sub_amount= (b.valid_price*b.in_qty) FROM ic_t_inout_store_master a ,ic_t_inout_store_detail b WHERE a.sheet_no =b.sheet_no and abs(b.sub_amount - b.valid_price *b.in_qty) > 0.05 AND isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlText(sheetNo));
                    sqlList.Add(strsql1.ToString());
                    StringBuilder strsql2 = new StringBuilder();
                    // Sets both inout_amount and total_amount of the master to the sum of that
                    // sheet's detail sub_amount values, again only while the sheet is unapproved.
                    strsql2.AppendFormat("update a SET a.inout_amount=( SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no),a.total_amount =( SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag, '') <> '1' AND a.sheet_no='{0}' ", SqlText(sheetNo));
                    sqlList.Add(strsql2.ToString());
                }
                StringBuilder strsql = new StringBuilder();
                // Stamps approve_date with the server time and approve_man with a fixed value;
                // approve_flag keeps its current value in this statement.
                strsql.AppendFormat("update {0} set approve_flag=approve_flag,approve_date=getdate(),approve_man='1001' where sheet_no='{1}' ", SqlName(dataTableName), SqlText(sheetNo));
                Log.WriteDebug(this.GetType(), "审核修改主表:" + strsql.ToStringEx());
                sqlList.Add(strsql.ToString());
                // Given the default branch of the switch, "ZP" reaches here only when sheetId
                // itself is "ZP"; for those sheets each detail row's approve_date is copied from
                // the master's oper_date.
                if (sheetType == "ZP")//配送审核修改明细的approve_date
                {
                    strsql = new StringBuilder();
                    strsql.AppendFormat("update ic_t_dist_inout_detail set approve_date = b.oper_date from ic_t_dist_inout_detail a,ic_t_dist_inout_master b where a.sheet_no = b.sheet_no and a.sheet_no='{0}' ", SqlText(sheetNo));
                    Log.WriteDebug(this.GetType(), "审核修改明细:" + strsql.ToStringEx());
                    sqlList.Add(strsql.ToString());
                }
                // This string is only written to the log; the identical command that actually
                // joins the batch is built on the next lines.
                string cmd = "exec pr_sheet_appr '" + SqlText(sheetType) + "','" + SqlText(sheetNo) + "'";
                Log.WriteDebug(cmd);
                StringBuilder strProc = new StringBuilder();
                strProc.Append("exec pr_sheet_appr '" + SqlText(sheetType) + "','" + SqlText(sheetNo) + "'");
                sqlList.Add(strProc.ToString()); //执行使用pr_ 前缀存储过程
                string re2 = string.Empty;
                // The optional "OO" updates, the master update, the optional "ZP" update and the
                // approval procedure run in that order in one ExecuteSqlTran call, with re2
                // receiving any error text.
                res = DbHelperSQL.ExecuteSqlTran(sqlList, ref re2); // Run Sql Store Procedure            
                Log.WriteDebug(typeof(BizPosOrderInfo), "返回 dtSet: " + res + "errMsg:" + re2);
                // On failure with error text the caller gets a fixed failure message rather than
                // re2; a count below 1 with an empty re2 falls through to the success path.
                if (res < 1)
                {
                    if (!string.IsNullOrWhiteSpace(re2))
                    {
                        result.errmessage = "审核失败!";
                        return result;
                    }
                }
                //再次验证单据是否审核
                //判断单据是否已经审核
                sql = string.Format(@"select approve_flag from {0} where sheet_no='{1}' ", SqlName(dataTableName), SqlText(sheetNo));

                // The refreshed approve_flag replaces message2, so on a normal return message2
                // holds the post-approval value, while every early return leaves the pre-approval
                // value in it.
                object obj = DbHelperSQL.GetSingle(sql);
                result.message2 = UtilityHandler.ToStringEx(obj);
                Log.WriteDebug(this.GetType(), "审核isCheck.message2：" + result.message2);

                //并且插入 操作人 流水表中 
                List<CommandInfo> listInfo = new List<CommandInfo>();
                string hostName = string.Empty;
                try
                {
                    hostName = System.Net.Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    hostName = "";
                    Log.WriteLog(this.GetType(), ex);
                }
                SqlParameter[] parameterIn = null;
                strsql = new StringBuilder();
                strsql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,branch_no,module_name) ");
                strsql.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@branch_no,@module_name) ");
                parameterIn = new SqlParameter[]{
          new SqlParameter("@oper_id", SqlDbType.VarChar, 4), 
          new SqlParameter("@computer_name", SqlDbType.VarChar, 20), 
          new SqlParameter("@description", SqlDbType.Text), 
          new SqlParameter("@memo", SqlDbType.VarChar, 60), 
          new SqlParameter("@branch_no", SqlDbType.VarChar, 6), 
          new SqlParameter("@module_name", SqlDbType.VarChar, 60)};

                parameterIn[0].Value = operId;
                parameterIn[1].Value = hostName;
                parameterIn[2].Value = "审核单据[" + sheetNo + "]成功！";
                parameterIn[3].Value = "审核";
                parameterIn[4].Value = branchNo;
                parameterIn[5].Value = typeName;
                //加入集合中，不参与到事物控制
                listInfo.Add(new CommandInfo(strsql.ToString(), parameterIn));
                Log.WriteDebug(this.GetType(), "[sys_t_operator_log表]新增 参数 " + typeName);
                DbHelperSQL.ExecuteSqlTranByUp(listInfo);
                result.boolReturn = true;
                result.errmessage = "审核成功!";
            }
            catch (Exception ex)
            {
                result.boolReturn = false;
                result.errmessage = ex.Message;
                Log.WriteDebug(this.GetType(), "审核异常 sheetNo：" + sheetNo);
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 销售上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SaleAdd(List<saleUpdata> models)//前天台传入参数
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sheetNo = string.Empty;
            List<string> sqlList = new List<string>();
            StringBuilder strSql = new StringBuilder();
            string vip_no = string.Empty;
            string sell_way = string.Empty;
            string vipSheetNo = string.Empty;
            // retFlows gathers one entry per model rejected as a duplicate, with its error code
            // and number; it is serialised into result.key at the end.
            List<repeatSheetNo> retFlows = new List<repeatSheetNo>();
            repeatSheetNo retFlow = null;
            int detailCount = 0;
            int result_check = 0;
            // Each model is one sale. It is either skipped as a duplicate or turned into
            // statements appended to sqlList; nothing touches the database until every model has
            // been handled.
            foreach (var model in models)
            {
                detailCount = model.detail.Count;
                sheetNo = model.master.sheet_no;
                // The duplicate check is delegated to BizAndroidShouYing.ChkSheetNo with the first
                // detail line's absolute quantity and amount, its operation time formatted to
                // seconds (or empty), the target table and the number of detail lines. Every model
                // therefore needs at least one detail line.
                result_check = new BizAndroidShouYing().ChkSheetNo(sheetNo, Math.Abs(UtilityHandler.ToDecimalEx(model.detail[0].sub_qty)), Math.Abs(UtilityHandler.ToDecimalEx(model.detail[0].real_amt))
                , model.detail[0].oper_date.HasValue ? Convert.ToDateTime(model.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", "pos_t_saleflow", detailCount);
                // A positive code means duplicate: 1 is reported as needing a new number, any
                // other positive code as a sale already uploaded. Either way the model goes into
                // retFlows, the result message is overwritten, and the loop moves on, so other
                // models in the same call can still be saved.
                if (result_check > 0)
                {
                    retFlow = new repeatSheetNo();
                    if (result_check == 1)
                    {
                        errorEr = ErrorCode.SHEET_NO_CHK_NO;
                        retFlow.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        retFlow.sheet_no = sheetNo;
                        retFlows.Add(retFlow);
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(this.GetType(), "单据重复,需要修改单号：" + sheetNo);
                    }
                    else
                    {//=2  此情况为相同流水号，且业务时间相同。
                        errorEr = ErrorCode.SHEET_NO_CHK;
                        retFlow.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        retFlow.sheet_no = sheetNo;
                        retFlows.Add(retFlow);
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(this.GetType(), "单据重复，请勿重复上传：" + sheetNo);
                    }

                    continue;
                }
                else
                {
                    // The header row is queued only when master has a sheet number, an order
                    // source and an approval flag; otherwise only the detail, payment and related
                    // rows of this model are queued. upload_date is taken from the server clock.
                    if (model.master != null && !string.IsNullOrWhiteSpace(model.master.sheet_no) && !string.IsNullOrWhiteSpace(model.master.order_from) && !string.IsNullOrWhiteSpace(model.master.approve_flag))
                    {

                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_saleflow_master(");
                        strSql.Append("flow_no,oper_date,branch_no,oper_id,order_from,deal_no,");
                        strSql.Append("approve_flag,vip_no,work_group,jh,sell_way,sale_amount,");
                        strSql.Append("old_sale_amount,sale_ft_lq,sale_ft_fl,sale_ft_dx,pay_amount,");
                        strSql.Append("free_amount,memo,voucher_no,upload_date)");
                        strSql.Append(" values (");
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}','{5}',", SqlText(model.master.sheet_no), model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", SqlText(model.master.branch_no), SqlText(model.master.oper_id), SqlText(model.master.order_from), SqlText(model.master.deal_no));
                        // Numeric fields such as real_amt are written unquoted through their
                        // default string form, while pay_amt is written as a quoted text value.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},", SqlText(model.master.approve_flag), SqlText(model.master.vip_no), SqlText(model.master.work_group), SqlText(model.master.jh_no), SqlText(model.master.sell_way), model.master.real_amt);
                        strSql.AppendFormat("{0},{1},{2},{3},'{4}',", model.master.old_sale_amount, model.master.sale_ft_lq, model.master.sale_ft_fl, model.master.sale_ft_dx, SqlText(model.master.pay_amt));
                        strSql.AppendFormat("{0},'{1}','{2}',getdate())", model.master.free_amount, SqlText(model.master.pos_memo), SqlText(model.master.org_sheet));

                        Log.WriteDebug(this.GetType(), "销售单头表 =" + strSql);
                        sqlList.Add(strSql.ToString());
                    }

                    #region 处理销售单据
                    string val = "A";
                    foreach (var saleInfo in model.detail)
                    {
                        // Each detail's item_id is looked up; a missing item, or one without
                        // item_subno, returns at once with an error and drops every statement
                        // queued so far, including those of earlier models.
                        MILELOR.Mobile.Model.bi_t_item_infoResult itemInfo = new BizGoods().GetInfo(saleInfo.item_id);
                        if (itemInfo == null || itemInfo.item_subno == null)
                        {
                            result.errMsg = "销售流水明细单号[" + saleInfo.sheet_no + "] 与其关联的商品ID:" + saleInfo.item_id + " 不存在!";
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
                        // flow_id comes from the line's sheet_sort, and the branch falls back to
                        // the master's branch when the line's own is blank.
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", saleInfo.sheet_sort, SqlText(sheetNo), SqlText(string.IsNullOrWhiteSpace(saleInfo.branch_no) ? model.master.branch_no : saleInfo.branch_no), SqlText(itemInfo.item_no), saleInfo.org_prc, saleInfo.real_prc);
                        // Quantity, amount and cost are stored as absolute values, so a line with
                        // sub_qty -2 is written as 2; the sign does not survive into these
                        // columns.
                        strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(saleInfo.sub_qty)), Math.Abs(UtilityHandler.ToDecimalEx(saleInfo.real_amt)), Math.Abs(UtilityHandler.ToDecimalEx(saleInfo.cost_prc)));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlText(saleInfo.sell_way), SqlText(model.master.oper_id), SqlText(saleInfo.sale_man), SqlText(saleInfo.counter_code), "0");
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlText(saleInfo.sale_memo), SqlText(itemInfo.item_subno), SqlText(saleInfo.spec_type), SqlText(model.master.jh_no));
                        // work_group defaults to "A", vip_no falls back to the master's, and the
                        // line's oper_date is the master's time rather than the line's own.
                        strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlText(string.IsNullOrWhiteSpace(model.master.work_group) ? "A" : model.master.work_group), 1, SqlText(string.IsNullOrWhiteSpace(saleInfo.vip_no) ? model.master.vip_no : saleInfo.vip_no), 0, 0, SqlText(model.master.deal_no), "", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},", "0", "0", SqlText(saleInfo.color_no), SqlText(saleInfo.cm_no), SqlText(string.IsNullOrWhiteSpace(saleInfo.cl_flag) ? "0" : saleInfo.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                        // cm_branch is the master branch number without its last two characters,
                        // so "000123" gives "0001"; a branch number shorter than two characters
                        // makes Substring throw, and with no catch in this method the exception
                        // leaves SaleAdd.
                        strSql.AppendFormat("'{0}','{1}')", SqlText(model.master.branch_no.Substring(0, model.master.branch_no.Length - 2)), SqlText(saleInfo.pub_flag3));
                        Log.WriteDebug(this.GetType(), "销售流水明细 =" + saleInfo.cl_flag + "," + strSql);

                        if (saleInfo.sell_way == "A" || saleInfo.sell_way == "B") val = saleInfo.sell_way;

                        sqlList.Add(strSql.ToString());
                    }
                    #endregion

                    #region 处理赠品单
                    string orgOperDate = string.Empty;
                    if (model.detail_org != null && model.detail_org.Count > 0)
                    {
                        foreach (MILELOR.Mobile.Model.pos_t_saleflow_orgParam gift in model.detail_org)
                        {
                            // Unlike sale lines, each gift row keeps its own operation time,
                            // formatted to seconds.
                            orgOperDate = Convert.ToDateTime(gift.oper_date).ToString("yyyy-MM-dd HH:mm:ss");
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
                            strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", gift.flow_id, SqlText(sheetNo), SqlText(string.IsNullOrWhiteSpace(gift.branch_no) ? model.master.branch_no : gift.branch_no), SqlText(gift.item_no), gift.source_price, gift.sale_price);
                            strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(gift.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(gift.sale_money)), gift.cost_price);
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlText(gift.sell_way), SqlText(gift.oper_id), SqlText(gift.sale_man), SqlText(gift.counter_no), "0");
                            // special_type defaults to "00" and cl_flag to "0" when blank; the
                            // other gift fields are copied as given.
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlText(gift.other1), SqlText(gift.item_subno), SqlText(string.IsNullOrWhiteSpace(gift.special_type) ? "00" : gift.special_type), SqlText(gift.jh));
                            strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlText(gift.work_group), 1, SqlText(gift.vip_no), 0, 0, SqlText(gift.deal_no), "", orgOperDate);
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},", "0", "0", SqlText(gift.color_no), SqlText(gift.cm_no), SqlText(string.IsNullOrWhiteSpace(gift.cl_flag) ? "0" : gift.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}')", SqlText(model.master.branch_no.Substring(0, model.master.branch_no.Length - 2)), SqlText(gift.memo4.ToStringEx()), SqlText(gift.spec_sheet), SqlText(gift.pub_flag3));
                            Log.WriteDebug(this.GetType(), "销售流水明细 =" + strSql);
                            sqlList.Add(strSql.ToString());
                        }
                    }
                    #endregion

                    #region 处理支付信息
                    // model.pay is iterated without a null check, so every model that gets this
                    // far needs a payment list, even an empty one.
                    foreach (var paytype in model.pay)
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
                        strSql.AppendFormat("{0},'{1}',{2},'{3}',", paytype.sheet_sort, SqlText(sheetNo), paytype.sale_amount, SqlText(model.master.branch_no));
                        // pay_way is translated by GetPayWay, and sell_way is derived from
                        // pay_type: "01" gives A, "02" gives B, anything else D.
                        strSql.AppendFormat("'{0}',", SqlText(GetPayWay(paytype.pay_way)));
                        strSql.AppendFormat("'{0}',", paytype.pay_type == "01" ? "A" : paytype.pay_type == "02" ? "B" : "D");
                        strSql.AppendFormat("'{0}','{1}',", SqlText(paytype.card_no), SqlText(string.IsNullOrWhiteSpace(paytype.vip_no) ? model.master.vip_no : paytype.vip_no));
                        // Currency defaults to RMB and the exchange rate to 1 when they are
                        // missing.
                        strSql.AppendFormat("'{0}','{1}',", SqlText(string.IsNullOrWhiteSpace(paytype.coin_no) ? "RMB" : paytype.coin_no), paytype.coin_rate == null ? 1 : paytype.coin_rate);
                        strSql.AppendFormat("{0},", paytype.pay_amt);
                        strSql.AppendFormat("'{0}','{1}',", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", SqlText(model.master.oper_id));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},", SqlText(paytype.pay_memo), "", SqlText(model.master.jh_no), "0", SqlText(string.IsNullOrWhiteSpace(model.master.work_group) ? "A" : model.master.work_group), 0);
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',", paytype.old_amount, SqlText(model.master.deal_no), SqlText(model.master.org_sheet), "");
                        strSql.AppendFormat("{0},'{1}','{2}',{3},{4})", 0, "0", SqlText(model.master.branch_no.Substring(0, model.master.branch_no.Length - 2)), 0, UtilityHandler.ToDecimalEx(paytype.give_pay));

                        Log.WriteDebug(this.GetType(), "支付信息=" + strSql);
                        sqlList.Add(strSql.ToString());

                        //积分抵扣新增，增扣积分
                        if (model.is_vip == "1")
                        {
                            //paytype.pay_way，对应 pos_t_payway.way_code=m
                            if (paytype.pay_way.ToLower() == "m")
                            {
                                strSql = new StringBuilder();
                                // For VIP sales paid with way "m" in either case, the points
                                // procedure receives give_pay negated: a give_pay of 50 is sent as
                                // -50, with the same figure in the memo. pay_way must be non-null
                                // on VIP sales because ToLower is called on it.
                                strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'", SqlText(model.master.branch_no), SqlText(model.master.oper_id), SqlText(sheetNo), SqlText(model.master.vip_no), -paytype.give_pay, 0, "积分抵现增减积分：" + -paytype.give_pay);
                                Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString());
                                sqlList.Add(strSql.ToString());
                            }
                        }
                    }
                    #endregion

                    #region 处理按单退货、退货单对应关系表
                    if (model.retflow != null)
                    {
                        if (model.retflow.Count > 0)
                        {
                            foreach (MILELOR.Mobile.Model.pos_t_retflowParam gift in model.retflow)
                            {
                                // One link row per retflow entry, pairing flow_no with ret_flowno
                                // together with the entry's time and operator.
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_t_retflow(");
                                strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                                strSql.Append("values(");
                                strSql.AppendFormat("'{0}',", SqlText(gift.flow_no));
                                strSql.AppendFormat("'{0}',", gift.oper_date.HasValue ? Convert.ToDateTime(gift.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", gift.oper_id);
                                strSql.AppendFormat("'{0}','{1}')", SqlText(gift.oper_id), SqlText(gift.ret_flowno));

                                Log.WriteDebug(this.GetType(), "按单退货、退货单对应关系表=" + strSql);
                                sqlList.Add(strSql.ToString());
                            }
                        }
                    }
                    #endregion

                    #region 处理 第三方支付业务

                    if (model.bwpay != null)
                    {
                        if (model.bwpay.Count > 0)
                        {
                            foreach (MILELOR.Mobile.Model.pos_t_bwpayflowParam gift in model.bwpay)
                            {
                                // Blank other1 to other5 values become empty strings before
                                // insertion; sell_way is written unquoted and pay_from is fixed to
                                // '1'.
                                string aa = string.IsNullOrWhiteSpace(gift.other1) ? "" : gift.other1;
                                string bb = string.IsNullOrWhiteSpace(gift.other2) ? "" : gift.other2;
                                string cc = string.IsNullOrWhiteSpace(gift.other3) ? "" : gift.other3;
                                string dd = string.IsNullOrWhiteSpace(gift.other4) ? "" : gift.other4;
                                string ee = string.IsNullOrWhiteSpace(gift.other5) ? "" : gift.other5;
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_t_bwpayflow(");
                                strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                                strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                                strSql.Append("values(");
                                strSql.AppendFormat("'{0}','{1}',{2},'{3}',", SqlText(gift.flow_no), SqlText(gift.order_no), gift.sell_way, SqlText(gift.pay_type));
                                strSql.AppendFormat("'{0}',{1},", SqlText(gift.pay_way), gift.pay_amount);
                                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlText(aa), SqlText(bb), SqlText(cc), SqlText(dd), SqlText(ee));
                                strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlText(gift.oper_type), SqlText(gift.jh), SqlText(gift.oper_id), SqlText(gift.branch_jg));
                                strSql.AppendFormat("'{0}','1')", gift.oper_date.HasValue ? Convert.ToDateTime(gift.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");

                                Log.WriteDebug(GetType(), "第三方支付=" + strSql);
                                sqlList.Add(strSql.ToString());

                                //上传 pos_t_bwpaytype
                                if (!string.IsNullOrWhiteSpace(gift.pay_type) && !string.IsNullOrWhiteSpace(gift.pay_type_name))
                                {
                                    // pr_auto_add_bwpay is queued only when the payment carries
                                    // both a type code and a type name.
                                    strSql = new StringBuilder();
                                    strSql.AppendFormat("exec pr_auto_add_bwpay '{0}','{1}'", SqlText(gift.pay_type), SqlText(gift.pay_type_name));
                                    sqlList.Add(strSql.ToString());
                                }

                            }
                        }
                    }
                    #endregion

                    #region 会员积分
                    // A VIP sale must carry vipSale with a vip number; otherwise the whole upload
                    // returns with nothing written.
                    if (model.is_vip == "1")
                    {
                        if (model.vipSale == null || string.IsNullOrWhiteSpace(model.vipSale.vip_no))
                        {
                            result.errMsg = "会员为空或不合法，请上传会员号!";
                            return result;
                        }
                        // These three values live outside the model loop, so when several VIP
                        // models are uploaded together the points lookup after the batch uses the
                        // last one's values.
                        vipSheetNo = model.vipSale.sheet_no;
                        vip_no = model.vipSale.vip_no;
                        sell_way = model.vipSale.sell_way;
                        strSql = new StringBuilder();
                        strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'", SqlText(model.vipSale.sheet_no), SqlText(model.vipSale.vip_no), SqlText(model.vipSale.sell_way));
                        sqlList.Add(strSql.ToString());
                        Log.WriteDebug(this.GetType(), "上传积分=" + strSql.ToString());

                        // Member-card payment amounts are posted only when is_nopay is not "1" and
                        // is_vippay is "1", and in that case vipSaleList must hold at least one
                        // entry.
                        if (model.is_nopay != "1")
                        {
                            if (model.is_vippay == "1")
                            {
                                if (model.vipSaleList == null || model.vipSaleList.Count <= 0)
                                {
                                    result.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                    return result;
                                }
                                foreach (VipSaleParam v in model.vipSaleList)
                                {
                                    // The procedure is chosen by vipSale.sell_way, not by each
                                    // entry: "B" queues pr_vippos_retsheet with sheet_amt passed
                                    // twice and a zero, any other value queues pr_vippos_SaleSpare
                                    // with the sale date. Both memos get a fixed mobile-payment
                                    // prefix.
                                    if (model.vipSale.sell_way == "B")
                                    {
                                        strSql = new StringBuilder();
                                        strSql.AppendFormat("exec pr_vippos_retsheet '{0}','{1}','{2}',", SqlText(v.branch_no), SqlText(v.user), SqlText(v.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'", SqlText(v.vip_no), v.sheet_amt, v.sheet_amt, 0, SqlText("移动端付款；" + v.memo));
                                        sqlList.Add(strSql.ToString());

                                    }
                                    else {
                                        //表头信息
                                        strSql = new StringBuilder();
                                        strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlText(v.branch_no), SqlText(v.user), SqlText(v.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},'{2}','{3}'", SqlText(v.vip_no), v.sheet_amt, SqlText("移动端付款；" + v.memo), SqlText(v.sale_date));
                                        sqlList.Add(strSql.ToString());
                                    }

                                    Log.WriteDebug(this.GetType(), "上传会员消费金额=" + strSql.ToString());
                                }
                            }
                        }
                    }
                    #endregion
                }
            }

            // When every model was rejected as a duplicate the list is empty, nothing runs, and
            // bResult stays false with the last duplicate message.
            if (sqlList.Count > 0)
            {
                // All statements for all accepted models go through one ExecuteSqlTran call; a
                // result above zero is taken as success.
                if (DbHelperSQL.ExecuteSqlTran(sqlList) > 0)
                {
                    //获取积分兑换与消费结果
                    strSql = new StringBuilder();
                    // Reads back the points amount recorded for the VIP sheet: oper_type 'IB' for
                    // a "B" sale, 'IA' otherwise, matched on the kept vip number and VIP sheet
                    // number. For an upload with no VIP model both values are empty strings, and
                    // whatever ToDecimalEx returns for no row becomes oResult.
                    if (sell_way == "B")
                    {
                        strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id =  '{0}' and sheet_no =  '{1}' and oper_type = 'IB'", SqlText(vip_no), SqlText(vipSheetNo));
                    }
                    else
                    {
                        strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id =  '{0}' and sheet_no =  '{1}' and oper_type = 'IA'", SqlText(vip_no), SqlText(vipSheetNo));
                    }
                    decimal getorUser = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql.ToString()));
                    result.oResult = getorUser;
                    result.bResult = true;
                    result.errMsg = "成功";
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "失败";
                }
                Log.WriteDebug(GetType(), "上传返回=" + JsonHelp.ToString(result));
            }
            // Duplicate models are listed in key even when the remaining models were saved and
            // bResult is true.
            if (retFlows != null && retFlows.Count > 0)
            {
                result.key = JsonHelp.ToString(retFlows);
            }
            return result;
        }



        private int ChkSheetNo(string sheetno, string oper_date)
        {
            // Looks for the number as flow_no or as old_flowno in pos_t_saleflow; UNION ALL keeps
            // both matches, which only affects the count used for the above-zero test. Returns -1
            // when absent, 2 when a matching row has the same time to the second, 1 otherwise.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from(");
            strSql.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where flow_no=@sheet_no ");
            strSql.Append(" UNION ALL");
            strSql.Append(" select flow_id,flow_no,oper_date,sale_money from pos_t_saleflow where IsNULL(old_flowno,'')=@sheet_no ");
            strSql.Append(" )aa");
            SqlParameter[] parameter = { new SqlParameter("@sheet_no", SqlDbType.VarChar, 20) };
            parameter[0].Value = sheetno;
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parameter)) > 0)
            {
                strSql = new StringBuilder();
                strSql.Append("select * from(");
                // The second query narrows the matches to rows whose oper_date equals the given
                // text as compared by the server.
                strSql.AppendFormat(" select oper_date from pos_t_saleflow where flow_no='{0}' and  oper_date='{1}' ", SqlText(sheetno), SqlText(oper_date));
                strSql.Append(" UNION ALL");
                strSql.AppendFormat(" select oper_date from pos_t_saleflow where IsNULL(old_flowno,'')='{0}' and  oper_date='{1}' ", SqlText(sheetno), SqlText(oper_date));
                strSql.Append(" )aa");
                DataTable ldttemp = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql), parameter);
                if (ldttemp != null && ldttemp.Rows != null && ldttemp.Rows.Count > 0)
                {
                    string oper_datetemp;
                    foreach (DataRow dr in ldttemp.Rows)
                    {
                        oper_datetemp = UtilityHandler.ToStringEx(dr["oper_date"]);
                        Log.WriteDebug(this.GetType(), oper_datetemp + " ; " + oper_date);
                        // Both times are reparsed and formatted to yyyy-MM-dd HH:mm:ss before
                        // comparing, so differences below a second are ignored; a value that
                        // DateTime.Parse cannot read throws.
                        oper_datetemp = DateTime.Parse(oper_datetemp).ToString("yyyy-MM-dd HH:mm:ss");
                        oper_date = DateTime.Parse(oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                        Log.WriteDebug(this.GetType(), oper_datetemp + " ; " + oper_date);
                        if (oper_date == oper_datetemp) { return 2; }//相同流水号，相同业务时间表示
                    }
                }
                return 1;//有重复的刷水号单据
            }
            else
            {
                return -1;//不存在返回
            }
        }//检查销售单据重复 -1，不存在 1存在，但是有不同的 2存在，且相同的。

        /// <summary>
        /// 交班上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result DealAdd(dealUpdata models)
        {
            // Runs in three stages: insert every shift head into pos_t_deal_now in one batch, run
            // pr_pos_deal for the shifts, then mark them approved. A failure at the first or
            // second stage sets a specific error code in sErrCode.
            StringBuilder strSql = null;
            Result result = new Result();
            result.bResult = false;
            SqlParameter[] parameter = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();
            string dealNo = string.Empty;
            string branchNo = string.Empty;
            int ldec_count = 0;

            foreach (MILELOR.Mobile.Model.pos_deal deal in models.deals)
            {
                MILELOR.Mobile.Model.pos_deal dealhead = (MILELOR.Mobile.Model.pos_deal)deal;
                branchNo = dealhead.branch_no;
                dealNo = dealhead.deal_no;
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_deal_now(");
                strSql.Append("deal_no,branch_no,jh,work_group,oper_id,start_time,end_time,coin_amt,coin_rate,approve_flag,coin_no,up_flag)");
                strSql.Append("values(");
                // Work group, rate, currency and both flags are fixed in the SQL; approve_flag
                // starts at '0', and within this method it becomes '1' only after pr_pos_deal has
                // succeeded.
                strSql.Append("@deal_no,@branch_no,@jh_no,'A',@oper_id,@start_date,@end_date,@pay_amt,1,'0','RMB','0')");
                parameter = new SqlParameter[]{
            new SqlParameter("@deal_no", SqlDbType.VarChar,20), 
            new SqlParameter("@branch_no", SqlDbType.VarChar,6),
            new SqlParameter("@jh_no", SqlDbType.VarChar, 6), 
            new SqlParameter("@oper_id", SqlDbType.VarChar, 4), 
            new SqlParameter("@start_date", SqlDbType.DateTime), 
            new SqlParameter("@end_date", SqlDbType.DateTime),
            new SqlParameter("@pay_amt", SqlDbType.Decimal, 14)};
                parameter[0].Value = dealNo;
                parameter[1].Value = branchNo;
                parameter[2].Value = dealhead.jh_no;
                parameter[3].Value = dealhead.oper_id;
                parameter[4].Value = dealhead.start_date;
                parameter[5].Value = dealhead.end_date;
                // The shift's work_amt is stored in coin_amt.
                parameter[6].Value = dealhead.work_amt;
                sqlList.Add(new CommandInfo(strSql.ToString(), parameter));
                // Counts shifts so the next stage can choose between the per-shift loop and the
                // single call.
                ldec_count++;
            }

            int ld_AddHeadCount = DbHelperSQL.ExecuteSqlTran(sqlList);
            if (ld_AddHeadCount > 0)
            {
                //调用存储过程，计算当班信息并发送到后台
                bool ld_prr = false;
                // With several shifts, pr_pos_deal runs once for each, and every call must succeed.
                // With a single shift, it uses the number and branch kept from the insert loop.
                if (ldec_count > 1)
                {
                    ld_prr = true;
                    foreach (MILELOR.Mobile.Model.pos_deal deal in models.deals)
                    {
                        MILELOR.Mobile.Model.pos_deal dealhead = (MILELOR.Mobile.Model.pos_deal)deal;
                        parameter = new SqlParameter[]{
                            new SqlParameter("@deal_no", SqlDbType.VarChar,20), 
                            new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
                        parameter[0].Value = dealhead.deal_no;
                        parameter[1].Value = dealhead.branch_no;
                        // RunProc is evaluated before the && so every shift's procedure runs even
                        // after an earlier one fails; ld_prr ends true only if all of them
                        // returned true.
                        ld_prr = DbHelperSQL.RunProc("pr_pos_deal", parameter) && ld_prr;
                    }
                }
                else
                {
                    parameter = new SqlParameter[]{
                            new SqlParameter("@deal_no", SqlDbType.VarChar,20), 
                            new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
                    parameter[0].Value = dealNo;
                    parameter[1].Value = branchNo;
                    ld_prr = DbHelperSQL.RunProc("pr_pos_deal", parameter);
                }
                if (ld_prr)
                {
                    List<string> sqlList1 = new List<string>();
                    foreach (MILELOR.Mobile.Model.pos_deal deal in models.deals)
                    {
                        MILELOR.Mobile.Model.pos_deal dealhead = (MILELOR.Mobile.Model.pos_deal)deal;
                        strSql = new StringBuilder();
                        // Each update matches deal number and branch together, so shifts sharing a
                        // number at different branches are marked separately.
                        strSql.Append("update pos_t_deal_now set approve_flag='1' where deal_no='" + SqlText(dealhead.deal_no) + "' and branch_no='" + SqlText(dealhead.branch_no) + "' ");
                        sqlList1.Add(strSql.ToString());
                    }
                    if (sqlList1.Count > 0)
                    {
                        Log.WriteDebug(this.GetType(), "处理交班=" + JsonHelp.ToString(sqlList1));
                        string re = string.Empty;
                        // The updates go through ExecuteSqlTranUnCommit, and its error text is
                        // appended to the failure message.
                        if (DbHelperSQL.ExecuteSqlTranUnCommit(sqlList1, ref re) > 0)
                        {
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = "失败:" + re;
                        }
                    }
                    else
                    {
                        // Reached only when models.deals is empty, so there is nothing to mark.
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                }
                else
                {
                    // pr_pos_deal failed for at least one shift; the head rows written by the
                    // earlier batch are not removed here.
                    result.errMsg = "交班信息添加错误";
                    errorEr = ErrorCode.DEALINGS_OVER_ERR;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
            }
            else
            {
                // The head insert batch reported no rows, so no procedure is called and nothing is
                // marked.
                result.errMsg = "当班信息添加错误";
                errorEr = ErrorCode.WORK_START_ERR;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return result;
        }


        /// <summary>
        /// 门店系统与pos付款编码对应关系
        /// </summary>
        /// <param name="pay_way"></param>
        /// <returns></returns>
        public string GetPayWay(string pay_way)
        {

            // Maps front-end payment codes to store codes: "100" gives A, "500" gives WX, "300"
            // and "600" both give C, and any unlisted code, null included, is returned unchanged.
            string gwf = string.Empty;
            switch (pay_way)
            {
                case "100":
                    gwf = "A";  //现金
                    break;
                case "200":
                    gwf = "D";  //银行卡
                    break;
                case "300":
                    gwf = "C";  //会员卡储值 
                    break;
                case "400":
                    gwf = "UC";  //银联
                    break;
                case "500":
                    gwf = "WX";
                    break;
                case "600":
                    gwf = "C"; //会员卡储值 
                    break;
                case "501":
                    gwf = "UB"; //会员卡积分
                    break;
                default:
                    gwf = pay_way;
                    break;
            }
            return gwf;
        }

        /// <summary>
        /// 盘点上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PdAdd(List<pdUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameter = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();

            // One batch stamp per call in yyyyMMddHHmmss form, written to enter_batch on every
            // line of every model, so everything uploaded in one call shares the stamp.
            string dataNo = DateTime.Now.ToString("yyyyMMddHHmmss");
            foreach (var model in models)
            {
                // softid must be present and equal -8; any other value stops the call before
                // anything is written, even for models already processed.
                if (model.master == null || model.master.softid == null || model.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(this.GetType(), "[pd_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                foreach (var pd in model.detail)
                {
                    // Same item lookup as for sales; a missing item aborts the whole upload with
                    // nothing written.
                    MILELOR.Mobile.Model.bi_t_item_infoResult itemInfo = new BizGoods().GetInfo(pd.item_id);
                    if (itemInfo == null || itemInfo.item_subno == null)
                    {
                        result.errMsg = "前台盘点单号[" + model.master.sheet_no + "] 与其关联的商品ID:" + pd.item_id + " 不存在!";
                        return result;
                    }
                    //pda上传表插入数据
                    strSql = new StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date],branch_no)");
                    strSql.Append(" values (");
                    // The guid comes from newid() on the server and item_batch is left null, so
                    // rows from this path carry no sheet number for NewPdAdd's duplicate check to
                    // find.
                    strSql.Append("newid(),'sy',@item_id,@enter_batch,null,@item_qty,@oper_date,@branch_no)");
                    parameter = new SqlParameter[]{
                        new SqlParameter("@item_id", SqlDbType.VarChar,30), 
                        new SqlParameter("@enter_batch", SqlDbType.VarChar,50),
                        new SqlParameter("@item_qty", SqlDbType.Decimal, 14), 
                        new SqlParameter("@oper_date", SqlDbType.DateTime),
                        new SqlParameter("@branch_no", SqlDbType.VarChar, 6)};

                    parameter[0].Value = itemInfo.item_subno;
                    parameter[1].Value = dataNo;
                    // item_no receives the item's subno, not the incoming item_id; the quantity is
                    // the counted real_qty.
                    parameter[2].Value = pd.real_qty;
                    parameter[3].Value = model.master.oper_date;
                    parameter[4].Value = model.master.branch_no;

                    sqlList.Add(new CommandInfo(strSql.ToString(), parameter));

                    Log.WriteDebug(this.GetType(), "[pda_t_upload_info表]新增 参数：item_id " + parameter[0].Value + " ；SQL语句：" + strSql.ToString());
                }
            }

            //批量提交
            if (sqlList != null && sqlList.Count > 0)
            {
                //判断也否提交了，确保原子性
                if (DbHelperSQL.ExecuteSqlTranByUp(sqlList).ToIntEx() <= 0)
                {
                    // A non-positive value from ExecuteSqlTranByUp, after ToIntEx, counts as
                    // failure.
                    result.errMsg = "上传失败！";
                }
                else
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
            }
            else
            {

                // With no detail lines at all the call reports success without touching the
                // database.
                result.errMsg = "上传成功！";
                result.bResult = true;
            }
            return result;
        }

        /// <summary>
        /// 盘点上传（检查盘点单号是否重复上传）
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result NewPdAdd(List<pdUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameter = null;
            List<CommandInfo> sqlList = new List<CommandInfo>();

            // Each model's sheet number replaces dataNo before it is used, so the timestamp set
            // here is never written.
            string dataNo = DateTime.Now.ToString("yyyyMMddHHmmss");
            foreach (var model in models)
            {
                if (model.master == null || model.master.softid == null || model.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                dataNo = model.master.sheet_no;
                // Duplicate check on item_batch: a sheet already uploaded by the same branch gives
                // SHEET_NO_CHK (do not upload again), one uploaded by another branch gives
                // SHEET_NO_CHK_NO (change the number). Either case returns immediately with
                // nothing written.
                if (MILELOR.DBUtility.DbHelperSQL.GetCount("pda_t_upload_info", " item_batch='" + SqlText(dataNo) + "' ").ToIntEx() > 0)
                {
                    if (MILELOR.DBUtility.DbHelperSQL.GetCount("pda_t_upload_info", " item_batch='" + SqlText(dataNo) + "' and branch_no='" + SqlText(model.master.branch_no) + "'").ToIntEx() > 0)
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        errorEr = ErrorCode.SHEET_NO_CHK;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(this.GetType(), "单据重复，请勿重复上传：" + dataNo);
                        return result;
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        errorEr = ErrorCode.SHEET_NO_CHK_NO;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(this.GetType(), "单据重复,需要修改单号：" + dataNo);
                        return result;
                    }
                }
                Log.WriteDebug(this.GetType(), "[pd_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                foreach (var pd in model.detail)
                {
                    MILELOR.Mobile.Model.bi_t_item_infoResult itemInfo = new BizGoods().GetInfo(pd.item_id);
                    if (itemInfo == null || itemInfo.item_subno == null)
                    {
                        result.errMsg = "前台盘点单号[" + model.master.sheet_no + "] 与其关联的商品ID:[" + pd.item_id + "]名称[" + pd.item_name + "] 不存在!";
                        return result;
                    }
                    //pda上传表插入数据
                    strSql = new StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date],branch_no)");
                    strSql.Append(" values (");
                    // Unlike PdAdd the guid is generated in C#, Sys_ver is 'ZY', enter_batch comes
                    // from the master, and item_batch holds the sheet number the duplicate check
                    // looks for.
                    strSql.Append("@guid,'ZY',@item_id,@enter_batch,@item_batch,@item_qty,@oper_date,@branch_no)");
                    parameter = new SqlParameter[]{
                        new SqlParameter("@guid", SqlDbType.UniqueIdentifier), 
                        new SqlParameter("@item_id", SqlDbType.VarChar,30), 
                        new SqlParameter("@enter_batch", SqlDbType.VarChar,50),
                        new SqlParameter("@item_batch", SqlDbType.VarChar,50),
                        new SqlParameter("@item_qty", SqlDbType.Decimal, 14), 
                        new SqlParameter("@oper_date", SqlDbType.DateTime),
                        new SqlParameter("@branch_no", SqlDbType.VarChar, 6)};

                    parameter[0].Value = System.Guid.NewGuid();
                    parameter[1].Value = itemInfo.item_subno;
                    parameter[2].Value = model.master.enter_batch;
                    parameter[3].Value = dataNo;
                    parameter[4].Value = pd.real_qty;
                    parameter[5].Value = model.master.oper_date;
                    parameter[6].Value = model.master.branch_no;

                    sqlList.Add(new CommandInfo(strSql.ToString(), parameter));

                    Log.WriteDebug(this.GetType(), "[pda_t_upload_info表]新增 参数：item_id " + parameter[0].Value + " ；SQL语句：" + strSql.ToString());
                }
            }

            //批量提交
            if (sqlList != null && sqlList.Count > 0)
            {
                //判断也否提交了，确保原子性
                if (DbHelperSQL.ExecuteSqlTranByUp(sqlList).ToIntEx() <= 0)
                {
                    result.errMsg = "上传失败！";
                }
                else
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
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
        /// 审核盘点单
        /// </summary>
        /// <param name="branchNo">机构号</param>
        /// <param name="sheetNo">盘点单号</param>
        /// <returns></returns>
        public SaveReturnResult ApprovePD(string branchNo, string sheetNo)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            // The checks run in a fixed order: the sheet must exist, must not be approved, and
            // must have at least one detail line with in_qty above zero, so a sheet whose lines
            // all have zero or null quantity fails the third check.
            Log.WriteDebug(string.Format("审核盘点单录入 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                //检查当前盘点单是否存在
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                //检查当前盘点单的审核状态 
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                //检查当前盘点单明细是否有数据
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", SqlText(sheetNo))) <= 0)
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }
                //更新库存盘点单 金额
                StringBuilder strsql1 = new StringBuilder();
                // Same 0.05 tolerance rewrite of line amounts as the "OO" path of CheckAllOrder.
                strsql1.AppendFormat("update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no=b.sheet_no and abs(b.sub_amount- b.valid_price*b.in_qty) > 0.05 AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no ='{0}' ", SqlText(sheetNo));

                string sql1 = strsql1.ToString();

                StringBuilder strsql2 = new StringBuilder();
                strsql2.AppendFormat("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no=a.sheet_no),a.total_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlText(sheetNo));

                string sql2 = strsql2.ToString();

                //更新盘点单审核状态
                string sqlUpdate = string.Format("update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlText(branchNo), SqlText(sheetNo));

                // Order matters: line amounts, then master totals, then the flag, with cm_branch
                // set to the branchNo argument. Each statement repeats the unapproved condition,
                // so if the sheet is approved between the checks and this batch, the updates match
                // no rows.
                List<string> sqlList = new List<string> { sql1, sql2, sqlUpdate };
                if (DbHelperSQL.ExecuteSqlTran(sqlList) > 0)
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
                Log.WriteLog(this.GetType(), ex);
                // The exception's message is returned to the caller here, as the approval methods
                // above return it.
                result.errmessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 销售单单号重复性验证
        /// 返回值：0，不存在 1存在，但是有不同的。2,存在，且相同的
        /// </summary>
        /// <param name="trans_no"></param>
        /// <param name="sheetno"></param>
        /// <param name="tableName"></param>
        /// <param name="oper_date"></param>
        /// <returns></returns>
        public int ChkSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            // Returns 0 when the table has no row with this sheet_no, 2 when a matching row has
            // the same time to the second, 1 otherwise.
            int lec = 0;
            // The table name is bracketed by SqlName and the columns are fixed, so the table must
            // have sheet_no and oper_date columns.
            if (MILELOR.DBUtility.DbHelperSQL.GetCount(SqlName(tableName), "  sheet_no='" + SqlText(sheetno) + "'") > 0)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat(" select oper_date from {0} where sheet_no='{1}' and  oper_date='{2}' ", SqlName(tableName), SqlText(sheetno), SqlText(oper_date));
                DataTable ldttemp = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
                if (ldttemp != null && ldttemp.Rows != null && ldttemp.Rows.Count > 0)
                {
                    string oper_datetemp;
                    foreach (DataRow dr in ldttemp.Rows)
                    {
                        oper_datetemp = UtilityHandler.ToStringEx(dr["oper_date"]);
                        Log.WriteDebug(this.GetType(), oper_datetemp + " ; " + oper_date);
                        // Both times are normalised to whole seconds before comparing; an
                        // unparsable oper_date throws.
                        oper_datetemp = DateTime.Parse(oper_datetemp).ToString("yyyy-MM-dd HH:mm:ss");
                        oper_date = DateTime.Parse(oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                        Log.WriteDebug(this.GetType(), oper_datetemp + " ; " + oper_date);
                        if (oper_date == oper_datetemp) { return 2; }//相同流水号，相同业务时间表示
                    }
                }
                lec = 1;//有重复的刷水号单据
            }
            else
            {
                lec = 0;//不存在返回
            } return lec;
        }

        /// <summary>
        /// 检查单据号码是否重复返回信息
        /// </summary>
        /// <param name="trans_no"></param>
        /// <param name="sheetno"></param>
        /// <param name="tableName"></param>
        /// <param name="oper_date"></param>
        public Result ChkIsSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            Result result = new Result();
            // Turns the code into a Result: 1 gives SHEET_NO_CHK_NO with the change-number
            // message, 2 gives SHEET_NO_CHK with the do-not-upload message, 0 gives bResult true
            // with no message; errorEr is left untouched.
            int result_check = ChkSheetNo(trans_no, sheetno, tableName, oper_date);
            if (result_check > 0)
            {
                if (result_check == 1)
                {
                    result.bResult = false;
                    result.errMsg = "单据重复,需要修改单号";
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SHEET_NO_CHK_NO);
                    Log.WriteDebug(this.GetType(), "单据重复,需要修改单号：" + sheetno);
                }
                else
                {//=2  此情况为相同流水号，且业务时间相同。
                    result.bResult = false;
                    result.errMsg = "单据重复，请勿重复上传";
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SHEET_NO_CHK);
                    Log.WriteDebug(this.GetType(), "单据重复，请勿重复上传：" + sheetno);
                }
                return result;
            }
            result.bResult = true; return result;
        }
    }//class
}
