/*
 * Handles three mobile requests against the store database: saving label-print sheets, sending a
 * member stored-value consumption notice, and resetting a print job so it prints again. The
 * print-sheet and reprint methods collect parameterized commands in a list and pass the whole list
 * once to DbHelperSQL.ExecuteSqlTranByUp, so any validation failure returns before anything
 * executes. The notice method instead builds an EXEC string from escaped, quoted values; it runs
 * that procedure locally or, under company "jrf" for a card not held locally, forwards the request
 * to a remote member service.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data;
using System.Globalization;
using System.Linq;



namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// IQianTaiPrint的摘要说明   标签打印
    /// </summary>
    public class BizQianTaiPrint : IQianTaiPrint
    {

        /// <summary>
        /// Used here only for the sheet-number check made before each master row is queued.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        /// <summary>
        /// Accepts any object and escapes its ToString text by doubling single quotes; null stays
        /// null and renders as an empty literal when formatted.
        /// </summary>
        private static string SqlEscape(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        private static string SqlNumber(object value)
        {
            // Parses with the invariant culture and prints the number back without quotes: "12.5"
            // stays 12.5 and null becomes 0, while non-numeric text throws a FormatException that
            // this class does not catch.
            return Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        public override Result YdkdPrintAdd(List<ydkdPrintUpdata> models)
        {
            Result _result = new Result();
            StringBuilder strSql = null;
            _result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> listCmd = new List<CommandInfo>();
            string branchId;
            // Every sheet and detail is validated while commands accumulate, and any failure
            // returns early, so the batch reaches the database only when all sheets pass. A null
            // models or detail list throws before anything executes.
            foreach (var a in models)
            {
                #region 主表
                if (a.master == null || a.master.softid != -8)
                {
                    _result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return _result;
                }
                else
                {
                    // The oper_date passed to the check is reformatted to "yyyy-MM-dd HH:mm:ss",
                    // or to an empty string when it is null. The check replaces _result, so its
                    // message is what the caller sees when it fails.
                    _result = qtup.ChkIsSheetNo(null, a.master.sheet_no, "ydkd_t_print_master", a.master.oper_date == null ? "" : Convert.ToDateTime(a.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                    if (!_result.bResult) { return _result; }
                }

                // Reset because a passing check leaves bResult true; without this, the
                // item-not-found early return below would report success.
                _result.bResult = false;

                branchId = a.master.branch_no;
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ydkd_t_print_master(");
                strSql.Append("sheet_no,branch_no,use_flag,oper_id,oper_date,jh");
                strSql.Append(")VALUES(");
                strSql.Append("@sheet_no,@branch_no,'0',@oper_id,@oper_date,@jh  )");
                      // Each command gets a new parameter array, so reusing the parameters
                      // variable for later commands does not change commands already queued.
                      // SqlParameter truncates string values longer than the declared size; for
                      // example, a branch_no longer than 6 characters is cut to 6.
                      parameters = new SqlParameter[]{ 
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20) ,            
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6) , 
                    new SqlParameter("@oper_id", SqlDbType.VarChar,10) ,
                    new SqlParameter("@oper_date", SqlDbType.DateTime) ,
                    new SqlParameter("@jh", SqlDbType.VarChar, 10) };           
                    parameters[0].Value = a.master.sheet_no;        
                    parameters[1].Value = branchId;      
                    parameters[2].Value = a.master.oper_id;
                    parameters[3].Value = a.master.oper_date;  
                    parameters[4].Value = a.master.jh;  
                listCmd.Add(new CommandInfo(strSql.ToString(), parameters));
                #endregion   

                #region 明细表）

                // Logged at this point because parameters still refers to the master array; once
                // the detail loop starts, it points at detail parameters.
                Log.WriteDebug(typeof(BizQianTaiPrint), "[ydkd_t_print_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                foreach (var s in a.detail)
                {
                    // Each detail item must resolve through BizGoods.GetInfo with a non-null
                    // item_subno; otherwise the whole upload stops with a message naming the sheet
                    // and the item.
                    MILELOR.Mobile.Model.bi_t_item_infoResult item_No = new BizGoods().GetInfo(s.item_no);
                    if (item_No == null || item_No.item_subno == null)
                    {
                        _result.errMsg = "移动条码标签打印号[" + a.master.sheet_no + "] 与其关联的商品ID:" + s.item_no + " 不存在!";
                        return _result;
                        }
                    #region
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ydkd_t_print_detail(sheet_no,item_no,sheet_sort,print_qty,color_no,cm_no");
                    strSql.Append(")VALUES(");
                    // color_no and cm_no are always inserted as '0'; only the sheet, item, sort
                    // order and print quantity come from the request.
                    strSql.Append("@sheet_no,@item_no,@sheet_sort,@print_qty,'0','0')");
                    parameters = new SqlParameter[]{ 
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20) ,            
                    new SqlParameter("@item_no", SqlDbType.VarChar,13) , 
                    new SqlParameter("@sheet_sort", SqlDbType.Int) ,
                    new SqlParameter("@print_qty", SqlDbType.Int) 
					};
                    parameters[0].Value = a.master.sheet_no;
                    parameters[1].Value = s.item_no;
                    parameters[2].Value = s.sheet_sort;
                    parameters[3].Value = s.print_qty;
                    listCmd.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizQianTaiPrint), "[ydkd_t_print_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }
                #endregion


            }




            // All master and detail inserts run in this one call, and success is judged only by
            // its returned value being above zero.
            int Result = DbHelperSQL.ExecuteSqlTranByUp(listCmd);
            if (UtilityHandler.ToIntEx(Result) > 0)
            {
                _result.errMsg = "上传成功！";
                _result.bResult = true;
            }
            else
            {
                _result.errMsg = "上传失败！";
            }

            return _result;
        }

        public override Result VipSaleMsg(VipSaleMsgParam param, string key)
        {
            var result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            

            // Any softid other than -8 is rejected before logging or database access.
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }


            // Log entries from this method are written under BizHuiYuan's type rather than this
            // class.
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知  :" + JsonHelp.ToString(param));

            // Without the pr_wxtmsg_public_send procedure, the method returns error code 1020 and
            // an upgrade message instead of calling it.
            int count = DbHelperSQL.GetCount("sysobjects", " name = 'pr_wxtmsg_public_send'");
            if (count <= 0)
            {
                result.bResult = false;
                result.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                result.sErrCode = UtilityHandler.ToStringEx(1020);
                return result;
            }
            List<string> listTemp = new List<string>();

            // Any company other than "jrf", including null, sends the notice through the local
            // procedure directly; "jrf" first checks whether the card exists locally.
            if(param.company != "jrf"){
                var strSql = new StringBuilder();
                strSql.AppendFormat("exec pr_wxtmsg_public_send '{0}','{1}','{2}',", SqlEscape(param.vip_no), SqlEscape(param.msg), SqlEscape(param.jh));
                strSql.AppendFormat("'{0}','{1}','{2}',", SqlEscape(param.oper_id), SqlEscape(param.sale_date), SqlEscape("移动端:" + param.memo));
                // pay_amt goes through SqlNumber and is the only unquoted argument; every other
                // value is escaped and wrapped in quotes, and memo gets a fixed "移动端:" prefix
                // before escaping.
                strSql.AppendFormat("'{0}',{1}", SqlEscape(param.branch_no), SqlNumber(param.pay_amt));
                listTemp.Add(strSql.ToString());
                Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知 :" + JsonHelp.ToString(listTemp));
                var strLDengLu = string.Empty;
                var ret = DbHelperSQL.ExecuteSqlTranUnCommit(listTemp, ref strLDengLu);
                // Both outcomes of ret are treated as success; only non-empty error text from the
                // helper turns the call into a failure.
                if (ret <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(strLDengLu))
                    {
                        result.errMsg = strLDengLu;
                        return result;
                    }
                    result.bResult = true;
                    result.errMsg = "成功";          
                }
                else
                {
                    result.bResult = true;
                    result.errMsg = "成功";
                }
            }else{
                // The card is looked up by card_id in pos_t_vip_info; a match runs the same
                // procedure call locally, exactly as in the non-"jrf" branch.
                int rec1 = DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SqlEscape(param.vip_no) + "'");
                if (rec1 > 0)
                {
                    var strSql = new StringBuilder();
                    strSql.AppendFormat("exec pr_wxtmsg_public_send '{0}','{1}','{2}',", SqlEscape(param.vip_no), SqlEscape(param.msg), SqlEscape(param.jh));
                    strSql.AppendFormat("'{0}','{1}','{2}',", SqlEscape(param.oper_id), SqlEscape(param.sale_date), SqlEscape("移动端:" + param.memo));
                    strSql.AppendFormat("'{0}',{1}", SqlEscape(param.branch_no), SqlNumber(param.pay_amt));
                    listTemp.Add(strSql.ToString());

                    Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知2 :" + JsonHelp.ToString(listTemp));
                    var strLDengLu = string.Empty;
                    var ret = DbHelperSQL.ExecuteSqlTranUnCommit(listTemp, ref strLDengLu);
                    if (ret <= 0)
                    {
                        if (!string.IsNullOrWhiteSpace(strLDengLu))
                        {
                            result.errMsg = strLDengLu;
                            return result;
                        }
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }

                }
                else
                {
                    var addr = "";
                    // When isHT returns "1", the service address is looked up with the member
                    // number; otherwise it is looked up with the fixed key vip_srv3_addr.
                    if (MILELOR.Utility.Utils.isHT() == "1")
                    {
                        addr = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService(param.vip_no);
                    }
                    else
                        addr = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService("vip_srv3_addr");      //获取会员系统调用IP地址    

                    if (!string.IsNullOrWhiteSpace(addr))
                    {
                        param.company = "";//提交给门店越过所有权限
                        var newsJson = JsonHelp.ToString(param);
                        // The JSON is passed through IOEDString.Request with the first eight
                        // characters of key, so key must be at least eight characters long or
                        // Substring throws. The MD5 of that output is sent with it to
                        // CashierService.ashx under the action getvipsheetandgive.
                        var requestStr = IOEDString.Request(newsJson, key.Substring(0, 8));
                        var md5 = HashEncode.GetMD5(requestStr);
                        // result is replaced by whatever UpDataYD returns, so the remote service's
                        // bResult and message become this method's answer.
                        result = BLUitils.UpDataYD(addr + "/CashierService.ashx", requestStr, md5, key, "getvipsheetandgive");
                        Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知B  addr:" + addr + ",sp:" + JsonHelp.ToString(param) + " ,strRet:" + JsonHelp.ToString(result));
                    }
                    else {
                        // bResult is still false from the start of the method, so a missing
                        // address is reported as a failure.
                        result.errMsg = "未获取到会员服务调用IP地址的配置！！";
                    }

                }            
            }

            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知 strRet:" + JsonHelp.ToString(result));
            return result;
        }

        public override Result SetPrintReprint(ydkdPrintParam models)
        {
            Result _Result = new Result();
            StringBuilder strSql = null;
            _Result.bResult = false;
            if (models.softid != -8)
            {
                _Result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return _Result;
            }

            List<CommandInfo> listCmd = new List<CommandInfo>();

            //主表
            strSql = new StringBuilder();
            // Resets print_flag to '0' and stamps oper_date with the server's getdate() on every
            // job row that has the given sheet_no.
            strSql.Append("update sys_t_print_job set [oper_date]=getdate(),[print_flag]=@print_flag ");
            strSql.Append(" where  [sheet_no]=@sheet_no ");
            
            SqlParameter[] parameters = new SqlParameter[]{ 
                new SqlParameter("@print_flag", SqlDbType.VarChar, 1) ,           
                new SqlParameter("@sheet_no", SqlDbType.VarChar, 16)};
            parameters[0].Value = "0";
            parameters[1].Value = models.sheet_no;
            listCmd.Add(new CommandInfo(strSql.ToString(), parameters));

            Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sys_t_print_job表]修改 参数：sheet_no " + models.sheet_no );


            int ret = DbHelperSQL.ExecuteSqlTranByUp(listCmd);
            // Success requires a returned value above zero, so the outcome follows what
            // ExecuteSqlTranByUp reports for this single update.
            if (UtilityHandler.ToIntEx(ret) > 0)
            {
                _Result.errMsg = "设置成功！";
                _Result.bResult = true;
            }
            else
            {
                _Result.errMsg = "设置失败！";
            }
            return _Result;
        }

    }

}
