/*
 * Handles three requests against the SQL Server database: saving label print sheets, sending a
 * member consumption message, and clearing a print job's flag. YdkdPrintAdd checks every uploaded
 * sheet and its items first, collecting parameterized INSERT commands for one master row and its
 * detail rows, and only then runs all of them in a single DbHelperSQL.ExecuteSqlTranByUp call.
 * VipSaleMsg either runs the pr_wxtmsg_public_send procedure as a literal statement built with
 * EscapeSql, or forwards the encrypted request to a remote service. SetPrintReprint runs a single
 * update on sys_t_print_job. Each method reports through a Result whose bResult starts false.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.BLL.ZY;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    public class BizQianTaiPrint : IQianTaiPrint
    {
        /// <summary>
        /// Shared instance used only for the sheet-number check in YdkdPrintAdd.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        public override Result YdkdPrintAdd(List<ydkdPrintUpdata> models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            // Placeholder only; each command below gets its own freshly built array.
            SqlParameter[] parameters = { };
            List<CommandInfo> sqllist = new List<CommandInfo>();
            foreach (ydkdPrintUpdata model in models)
            {
                // Only softid -5 is accepted, and a null master is rejected too. The first invalid
                // model ends the whole batch before any command has run, so earlier valid sheets
                // are not saved either.
                if (model.master == null || model.master.softid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Replaces the local Result with the checker's own, so a failed check returns that
                // Result's errMsg unchanged. A null oper_date is passed as an empty string,
                // otherwise as text such as 2024-01-05 14:30:00.
                result = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ydkd_t_print_master", model.master.oper_date != null ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                if (!result.bResult)
                {
                    return result;
                }
                // The check leaves bResult true, so it is reset to make every later early return
                // report failure.
                result.bResult = false;
                String branchNo = model.master.branch_no;

                #region ydkd_t_print_master

                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ydkd_t_print_master(");
                strSql.Append("sheet_no,branch_no,use_flag,oper_id,oper_date,jh");
                strSql.Append(")VALUES(");
                // use_flag is written as the literal '0'; it is not taken from the model.
                strSql.Append("@sheet_no,@branch_no,'0',@oper_id,@oper_date,@jh  )");
                parameters = new SqlParameter[]{
	                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
	                    new SqlParameter("@branch_no", SqlDbType.VarChar,6),	
	                    new SqlParameter("@oper_id",SqlDbType.VarChar,10),
                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@jh",SqlDbType.VarChar,10)
                                            };

                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branchNo;
                parameters[2].Value = model.master.oper_id;
                parameters[3].Value = model.master.oper_date;
                parameters[4].Value = model.master.jh;
                // A new SqlParameter array per command is required because commands execute later
                // as a batch; sharing one array would leave every command holding the last values
                // assigned.
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ydkd_t_print_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region ydkd_t_print_detail

                // A null detail list would throw here; an empty one saves the master row alone.
                foreach (ydkd_t_print_detail detail in model.detail)
                {
                    // Every detail item is looked up through BizGoods. A missing item, or one with
                    // a null item_subno, aborts the batch with the sheet number and item number in
                    // the message.
                    bi_t_item_infoResult goods = new BizGoods().GetInfo(detail.item_no);
                    if (goods == null || goods.item_subno == null)
                    {
                        result.errMsg = "移动条码标签打印号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ydkd_t_print_detail(sheet_no,item_no,sheet_sort,print_qty,color_no,cm_no");
                    strSql.Append(")VALUES(");
                    strSql.Append("@sheet_no,@item_no,@sheet_sort,@print_qty,@color_no,@cm_no)");
                    parameters = new SqlParameter[]{
	                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
	                    new SqlParameter("@item_no", SqlDbType.VarChar,13),	
	                    new SqlParameter("@sheet_sort",SqlDbType.Int),
                        new SqlParameter("@print_qty",SqlDbType.Int),
                        new SqlParameter("@color_no",SqlDbType.VarChar,10),
                        new SqlParameter("@cm_no",SqlDbType.VarChar,10)};
                    parameters[0].Value = model.master.sheet_no;
                    parameters[1].Value = detail.item_no;
                    parameters[2].Value = detail.sheet_sort;
                    parameters[3].Value = detail.print_qty;
                    parameters[4].Value = detail.color_no;
                    parameters[5].Value = detail.cm_no;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ydkd_t_print_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion
            }
            // Runs only after every model and detail passed its checks. ToIntEx turns the returned
            // value into a number, and only a positive count reports success. An empty models list
            // still reaches this call with no commands.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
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
        /// <summary>
        /// 消费消息推送
        /// </summary>
        public override Result VipSaleMsg(VipSaleMsgParam param, String key)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            
            // A null softid becomes 0, which then fails the -5 check below.
            long softid = param.softid == null ? 0 : Convert.ToInt64(param.softid);
            if (softid != -5 || param.softid == null)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知  :"+JsonHelp.ToString(param));
            // Looks the procedure up by name in sysobjects. If it is absent, the method returns
            // the NOPROCEDURE error code without building any statement.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_wxtmsg_public_send'") <= 0)
            {
                result.bResult = false;
                result.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NOPROCEDURE);
                return result;
            }
            List<String> s = new List<string>();
            // Any company other than "jrf", including null, goes straight to the procedure call.
            if (param.company != "jrf")
            {
                StringBuilder sb = new StringBuilder();
                // Eight values are placed into single-quoted literals in a fixed order, and
                // EscapeSql doubles embedded quotes, so O'Neil becomes 'O''Neil'. A null value
                // formats as empty text, giving ''. The memo is always prefixed before escaping.
                sb.AppendFormat("exec pr_wxtmsg_public_send '{0}','{1}','{2}',", EscapeSql(param.vip_no), EscapeSql(param.msg), EscapeSql(param.jh));
                sb.AppendFormat("'{0}','{1}','{2}',", EscapeSql(param.oper_id), EscapeSql(param.sale_date), EscapeSql("移动端:" + param.memo));
                sb.AppendFormat("'{0}','{1}'", EscapeSql(param.branch_no), EscapeSql(param.pay_amt));
                s.Add(sb.ToString());
                Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知 :" + JsonHelp.ToString(s));
                String errinfo = String.Empty;
                // Returns a count and reports any error text through errinfo.
                int succ = DbHelperSQL.ExecuteSqlTranUnCommit(s, ref errinfo);
                // A non-positive count counts as failure only when errinfo has text. A zero count
                // with no error text is still reported as success.
                if (succ <= 0)
                {
                    if (!String.IsNullOrWhiteSpace(errinfo))
                    {
                        result.errMsg = errinfo;
                        return result;
                    }
                    else
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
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
                // For "jrf", the card is first looked up in pos_t_vip_info. A local card gets the
                // same procedure call as the other branch.
                if (DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + EscapeSql(param.vip_no) + "'") > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("exec pr_wxtmsg_public_send '{0}','{1}','{2}',", EscapeSql(param.vip_no), EscapeSql(param.msg), EscapeSql(param.jh));
                    sb.AppendFormat("'{0}','{1}','{2}',", EscapeSql(param.oper_id), EscapeSql(param.sale_date), EscapeSql("移动端:" + param.memo));
                    sb.AppendFormat("'{0}','{1}'", EscapeSql(param.branch_no), EscapeSql(param.pay_amt));
                    s.Add(sb.ToString());
                    Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知2 :" + JsonHelp.ToString(s));
                    String errinfo = String.Empty;
                    int succ = DbHelperSQL.ExecuteSqlTranUnCommit(s, ref errinfo);
                    if (succ <= 0)
                    {
                        if (!String.IsNullOrWhiteSpace(errinfo))
                        {
                            result.errMsg = errinfo;
                            return result;
                        }
                       
                        else
                        {
                            result.bResult = true;
                            result.errMsg = "成功";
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
                    String addr = String.Empty;
                    // When isHT returns "1", the member number itself is the lookup key for the
                    // service address. Otherwise the fixed key vip_srv3_addr is used.
                    if (Utils.isHT() == "1")
                    {
                        addr = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService(param.vip_no);
                    }
                    else
                        addr = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService("vip_srv3_addr");

                    if (!String.IsNullOrWhiteSpace(addr))
                    {
                        // Company is blanked before serialization, so the forwarded JSON carries
                        // an empty company instead of "jrf".
                        param.company = "";
                        // Encrypts the JSON with the first eight characters of key. A key shorter
                        // than eight characters makes Substring throw. The MD5 of the encrypted
                        // text is sent alongside it.
                        String bparam = IOEDString.Request(JsonHelp.ToString(param), key.Substring(0, 8));
                        String bmdsm = HashEncode.GetMD5(bparam);
                        // The remote call's Result replaces the local one, so its bResult and
                        // errMsg become the method's outcome.
                        result = BLUitils.UpDataYD(addr + "/CashierService.ashx", bparam, bmdsm, key, "getvipsheetandgive");
                        Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知B  addr:" + addr + ",sp:" + JsonHelp.ToString(param) + " ,strRet:" + JsonHelp.ToString(result));
                    }
                    else
                    {
                        // With no configured address nothing is sent, and bResult stays false.
                        result.errMsg = "未获取到会员服务调用IP地址的配置！！";
                    }
                   
                }
            }
            // Logs the final Result from whichever branch ran.
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知 strRet:" + JsonHelp.ToString(result));
            return result;
        }
        public override Result SetPrintReprint(ydkdPrintParam models)
        {
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            // Same -5 rule as the other methods. Unlike YdkdPrintAdd, there is no null check on
            // models before softid is read.
            if (models.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            List<CommandInfo> sqllist = new List<CommandInfo>();

            #region sys_t_print_job

            strSql = new StringBuilder();
            // Besides setting the flag, the update stamps oper_date with the server's current
            // time.
            strSql.Append("update sys_t_print_job set [oper_date]=getdate(),[print_flag]=@print_flag ");
            strSql.Append(" where  [sheet_no]=@sheet_no ");
            SqlParameter[] parameters = {
	                    new SqlParameter("@print_flag", SqlDbType.VarChar,1),
	                    new SqlParameter("@sheet_no", SqlDbType.VarChar,16)};
            // print_flag is always set to "0". The update affects every row whose sheet_no
            // matches, and a sheet_no that matches no row gives the zero result that reports
            // failure.
            parameters[0].Value = "0";
            parameters[1].Value = models.sheet_no;
            sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sys_t_print_job表]修改 参数：sheet_no " + models.sheet_no);
            // A positive return means the update applied. Zero or a non-numeric result reports
            // failure.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {
                result.errMsg = "设置成功！";
                result.bResult = true;
            }
            else
            {
                result.errMsg = "设置失败！";
            }
            #endregion

            return result;
        }

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal by doubling each quote. Non-string
        /// values go through ToString first. Null is returned as null, and AppendFormat renders it
        /// as empty text.
        /// </summary>
        private static string EscapeSql(object value)
        {
            if (value == null)
            {
                return null;
            }
            return value.ToString().Replace("'", "''");
        }
    }
}
