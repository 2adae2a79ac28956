/*
 * Stores mobile warehouse print jobs and sends member stored-value consumption notices through
 * DbHelperSQL. YdkdPrintAdd checks each uploaded batch, using the shared BizQianTaiShangChuan
 * instance for sheet-number uniqueness and BizGoods for item lookups, then runs all collected
 * inserts together. VipSaleMsg either executes pr_wxtmsg_public_send as literal SQL text built
 * with SqlText, or forwards an encrypted copy of the request to a remote member service.
 * SetPrintReprint clears the print flag of one job.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data.SqlClient;
using System.Data;

namespace MILELOR.Mobile.BLL.ZM
{
	public class BizQianTaiPrint : IQianTaiPrint
	{
        /// <summary>
        /// Shared helper whose ChkIsSheetNo does the sheet-number uniqueness check for every batch
        /// in YdkdPrintAdd.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

        //移动端 - 仓库 - 移动条码打印 码打印	POST	
        //+wm_ydkd_print_add/
        //上传参数：
        //softid = -4
        //[{"master":{"sheet_no":"1501290001", "branch_no":"1001","oper_id":"admin","oper_date":"2015-01-29 20:00:00"},"detail":[{"item_no":"100100354","sheet_sort":"1","print_qty":"12"}]}]
        public override MILELOR.Mobile.Model.Result YdkdPrintAdd(List<MILELOR.Mobile.Model.ydkdPrintUpdata> models)
        {
            var res = new MILELOR.Mobile.Model.Result();
            StringBuilder strSql = null;
            res.bResult = false;
            SqlParameter[] parameters = null;
            // Collects the inserts of every batch in the list, so they all reach the database in a
            // single ExecuteSqlTranByUp call at the end.
            var cmdList = new List<MILELOR.DBUtility.CommandInfo>();

            foreach (var model in models)
            {
                //重要:老版本的接口数据没有传softid
                if (model.master == null || model.master.softid != -4)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                //检查唯一性
                res = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ydkd_t_print_master",
                       model.master.oper_date == null ? "" : Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                if (!res.bResult)
                {
                    return res;
                }
                // ChkIsSheetNo returns a Result with bResult true on success; it is reset here so
                // that a later early return still reports failure.
                res.bResult = false;

                string branch_no = model.master.branch_no;
                strSql = new StringBuilder();
                //单头数据
                strSql.Append("INSERT INTO ydkd_t_print_master(");
                strSql.Append("sheet_no,branch_no,use_flag,oper_id,oper_date,jh");
                strSql.Append(")VALUES(");
                // use_flag is always written as '0'; callers cannot set it.
                strSql.Append("@sheet_no,@branch_no,'0',@oper_id,@oper_date,@jh  )");

                parameters = new[]{
                        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),    //零售单号
                        new SqlParameter("@branch_no", SqlDbType.VarChar,6),    //门店编码
                        new SqlParameter("@oper_id", SqlDbType.VarChar,10),     //操作员
                        new SqlParameter("@oper_date", SqlDbType.DateTime),     //操作日期
                        new SqlParameter("@jh",SqlDbType.VarChar,10)
					   };
                parameters[0].Value = model.master.sheet_no;
                parameters[1].Value = branch_no;
                parameters[2].Value = model.master.oper_id;
                // The raw oper_date value is stored here, not the formatted text passed to the
                // uniqueness check.
                parameters[3].Value = model.master.oper_date;
                parameters[4].Value = model.master.jh;

                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizCaiGouUpload), "[ydkd_t_print_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                foreach (var item in model.detail)//明细数据
                {
                    //重要:检查商品档案是否有
                    var iteminfo = new BizGoods().GetInfo(item.item_no);
                    // The item is rejected when there is no goods record or its item_subno is
                    // null. Example: item 100100354 with no record returns an error naming the
                    // sheet and item, and none of the batches are inserted.
                    if (iteminfo == null || iteminfo.item_subno == null)
                    {
                        res.errMsg = "移动条码标签打印号[" + model.master.sheet_no + "] 与其关联的商品ID:" + item.item_no + " 不存在!";
                        return res;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ydkd_t_print_detail(sheet_no,item_no,sheet_sort,print_qty,color_no,cm_no");
                    strSql.Append(")VALUES(");
                    // color_no and cm_no are always written as '0' for print detail rows.
                    strSql.Append("@sheet_no,@item_no,@sheet_sort,@print_qty,'0','0')");
                    parameters = new[]{
                        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),	//零售单号
                        new SqlParameter("@item_no", SqlDbType.VarChar,13),		//商品编号
                        new SqlParameter("@sheet_sort", SqlDbType.Int),		    //行号
                        new SqlParameter("@print_qty", SqlDbType.Int)           //数量
					   };
                    parameters[0].Value = model.master.sheet_no;
                    parameters[1].Value = item.item_no;
                    parameters[2].Value = item.sheet_sort;
                    parameters[3].Value = item.print_qty;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ydkd_t_print_detail表]新增 参数：sheet_no " + parameters[0].Value + ",item_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                }
            }
            //执行事务处理,返回执行状态、执行影响行数
            if (DbHelperSQL.ExecuteSqlTranByUp(cmdList).ToIntEx() > 0)
            {
                res.errMsg = "上传成功！";
                res.bResult = true;
            }
            else
            {
                res.errMsg = "上传失败！";
            }
            return res;
        }

        //会员储值消费通知
        public override MILELOR.Mobile.Model.Result VipSaleMsg(MILELOR.Mobile.Model.VipSaleMsgParam param, string key)
        {
            var res = new MILELOR.Mobile.Model.Result();
            res.bResult = false;
            res.errMsg = "失败";
            //重要:老版本的接口数据没有传softid
            if (param.softid != -4)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知  :" + JsonHelp.ToString<MILELOR.Mobile.Model.VipSaleMsgParam>(param));
            // The sysobjects lookup makes sure the stored procedure exists before anything is
            // called. If it is missing, the method returns error code 1020 and an upgrade message.
            if (DbHelperSQL.GetCount("sysobjects"," name = 'pr_wxtmsg_public_send'") <= 0)
            {
                res.bResult = false;
                res.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                res.sErrCode = UtilityHandler.ToStringEx(1020);
                return res ;
            }
            List<string> strProc = new List<string>();
            // Any company other than the single code tested here runs the procedure directly, with
            // no local member lookup.
            if (param.company != "jrf")
            {
                StringBuilder strSql = new StringBuilder();
               // Text arguments are quoted and have their single quotes doubled by SqlText.
               // pay_amt is appended without quotes as a bare numeric literal, so it reaches the
               // SQL text as its ToString form.
               strSql.AppendFormat("exec pr_wxtmsg_public_send '{0}','{1}','{2}',", SqlText(param.vip_no), SqlText(param.msg), SqlText(param.jh));
               strSql.AppendFormat("'{0}','{1}','{2}',", SqlText(param.oper_id), SqlText(param.sale_date), SqlText("移动端:" + param.memo));
               strSql.AppendFormat("'{0}',{1}", SqlText(param.branch_no), param.pay_amt);
                strProc.Add(strSql.ToString());
                Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知 :" + JsonHelp.ToString<List<string>>(strProc));
                string errMsg = string.Empty;
                // When the call reports no positive result, the method fails only if errMsg came
                // back non-blank. Otherwise the notice is still reported as successful.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(strProc, ref errMsg) > 0)
                {
                    res.bResult = true;
                    res.errMsg = "成功";
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(errMsg))
                    {
                        res.errMsg = errMsg;
                        return res;
                    }
                    res.bResult = true;
                    res.errMsg = "成功";
                }
            }
            else 
            {
                // For the special company code, the procedure runs locally only when card_id
                // matches vip_no in pos_t_vip_info. Otherwise the request goes to the remote
                // member service.
                if (DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SqlText(param.vip_no) + "'") > 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.AppendFormat("exec pr_wxtmsg_public_send '{0}','{1}','{2}',", SqlText(param.vip_no), SqlText(param.msg), SqlText(param.jh));
                    strSql.AppendFormat("'{0}','{1}','{2}',", SqlText(param.oper_id), SqlText(param.sale_date), SqlText("移动端:" + param.memo));
                    strSql.AppendFormat("'{0}',{1}", SqlText(param.branch_no), param.pay_amt);
                    strProc.Add(strSql.ToString());
                    Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知2 :" + JsonHelp.ToString<List<string>>(strProc));
                    string errMsg = string.Empty;
                    if (DbHelperSQL.ExecuteSqlTranUnCommit(strProc, ref errMsg) > 0)
                    {
                        res.bResult = true;
                        res.errMsg = "成功";
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(errMsg))
                        {
                            res.errMsg = errMsg;
                            return res;
                        }
                        res.bResult = true;
                        res.errMsg = "成功";
                    }
                }
                else 
                {
                    string addrStr = string.Empty;
                    // When isHT returns "1", the service address is looked up by the member
                    // number. Otherwise the fixed setting name "vip_srv3_addr" is used.
                    if (Utils.isHT() == "1")
                    {
                        addrStr = new ZY.BizHuiYuan().GetVipService(param.vip_no);
                    }
                    else
                        addrStr = new ZY.BizHuiYuan().GetVipService("vip_srv3_addr");

                    if (!string.IsNullOrWhiteSpace(addrStr))
                    {
                        // Company is cleared before serializing, so the forwarded payload no
                        // longer carries the special company code.
                        param.company = "";
                        // The first eight characters of key are used for encryption, so a key
                        // shorter than eight characters makes Substring throw
                        // ArgumentOutOfRangeException.
                        string rename = IOEDString.Request(JsonHelp.ToString<MILELOR.Mobile.Model.VipSaleMsgParam>(param), key.Substring(0, 8));

                        // The MD5 is computed over the encrypted text, not the plain JSON, and is
                        // sent with it together with the full key and the action name
                        // "getvipsheetandgive".
                        string md5 = HashEncode.GetMD5(rename);
                        // In this branch the remote service's Result replaces the local one, so
                        // its bResult and errMsg are what the caller sees.
                        res = BLUitils.UpDataYD(addrStr + "/CashierService.ashx", rename, md5, key, "getvipsheetandgive");
                        Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知B  addr:" + addrStr + ",sp:" + JsonHelp.ToString<MILELOR.Mobile.Model.VipSaleMsgParam>(param) + " ,strRet:" + JsonHelp.ToString<MILELOR.Mobile.Model.Result>(res));
                    }
                    else
                    {
                        res.errMsg = "未获取到会员服务调用IP地址的配置！！";
                    }
                }
            }
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知 strRet:" + JsonHelp.ToString<MILELOR.Mobile.Model.Result>(res));
            return res;
        }

        //移动端 - 仓库 - 设置是否重打
        //+wm_ydkd_print_reprint_set/
        //"sheet_no":"P123","softid":"-4"
        public override MILELOR.Mobile.Model.Result SetPrintReprint(MILELOR.Mobile.Model.ydkdPrintParam models)
        {
            var res = new MILELOR.Mobile.Model.Result();
            StringBuilder strSql = null;
            res.bResult = false;
            if (models.softid != -4)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            var cmdList = new List<MILELOR.DBUtility.CommandInfo>();
            //更新头表
            strSql = new StringBuilder();
            // Only print_flag is reset to "0" and oper_date set to the server's current time. A
            // sheet_no with no matching job updates no rows.
            strSql.Append("update sys_t_print_job set [oper_date]=getdate(),[print_flag]=@print_flag ");            
            strSql.Append(" where  [sheet_no]=@sheet_no ");
            SqlParameter[] parameters = new[]{
						new SqlParameter("@print_flag", SqlDbType.VarChar,1),
						new SqlParameter("@sheet_no", SqlDbType.VarChar,16)
					   };
            parameters[0].Value = "0";
            parameters[1].Value = models.sheet_no;
            cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sys_t_print_job表]修改 参数：sheet_no " + models.sheet_no );
            // Success means the transaction reported a positive count. An unknown sheet_no gives
            // no updated rows and so is reported as "设置失败！".
            if (DbHelperSQL.ExecuteSqlTranByUp(cmdList).ToIntEx() > 0)
            {
                res.errMsg = "设置成功！";
                res.bResult = true;
            }
            else
            {
                res.errMsg = "设置失败！";
            }
            return res;
        }

        //转义SQL文本中的单引号
        private static string SqlText(object value)
        {
            // Convert.ToString turns a null object into "", and each single quote is doubled. For
            // example, O'Neil becomes O''Neil, which stays one literal inside the quoted procedure
            // arguments.
            return Convert.ToString(value).Replace("'", "''");
        }
	}
}
