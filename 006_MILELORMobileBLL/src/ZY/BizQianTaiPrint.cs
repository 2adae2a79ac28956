/*
 * Records mobile barcode-label print sheets, sends member stored-value spending notices, and
 * resets print jobs so they can be reprinted, all through a data-access helper. YdkdPrintAdd
 * checks every sheet and item first, collects one insert per master and per detail row, and runs
 * them in a single batch at the end. VipSaleMsg first confirms the notice procedure exists in the
 * database. It then calls that procedure or posts to a remote member service, depending on the
 * company code and whether the card is known locally. SetPrintReprint runs one update against the
 * print job table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data;
using System.Data.SqlClient;
namespace MILELOR.Mobile.BLL.ZY
{
    public class BizQianTaiPrint : IQianTaiPrint
    {
        /// <summary>
        /// Used only to ask whether a sheet number is acceptable before its insert is queued.
        /// </summary>
        private BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result YdkdPrintAdd(List<ydkdPrintUpdata> models)
        {
            Result ret = new Result();
            StringBuilder strSql = null;
            ret.bResult = false;

            SqlParameter[] cmdParms = null;
            List<CommandInfo> Sqllist = new List<CommandInfo>();
            string branch_no = string.Empty;
            bi_t_item_infoResult item;
            foreach (var model in models)
            {
                // Any model that fails this check ends the whole call, and commands queued for
                // earlier models are never run.
                if(model.master == null || model.master.softid!=-7)
                {
                    ret.errMsg="企业ID为空或不合法，请上传企业ID!";
                    return ret;
                }
                // The operation date goes to the check as text such as "2024-01-05 09:30:00", or
                // as an empty string when it has no value.
                ret = qtup.ChkIsSheetNo(null, model.master.sheet_no, "ydkd_t_print_master", model.master.oper_date.HasValue ? Convert.ToDateTime(model.master.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");

                if (ret.bResult == false)
                {
                    return ret;
                }
                // The sheet-number check sets bResult to true on success, so it is cleared again;
                // only the final batch may report success.
                ret.bResult = false;

                if (model.master != null)
                {
                    branch_no = model.master.branch_no;

                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ydkd_t_print_master(");
                    strSql.Append("sheet_no,branch_no,use_flag,oper_id,oper_date,jh");
                    strSql.Append(")VALUES(");
                    // use_flag is always inserted as the literal '0'.
                    strSql.Append("@sheet_no,@branch_no,'0',@oper_id,@oper_date,@jh  )");
                    cmdParms = new SqlParameter[]{ 
					                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					                new SqlParameter("@branch_no", SqlDbType.VarChar,6), 
					                new SqlParameter("@oper_id", SqlDbType.VarChar,10), 
					                new SqlParameter("@oper_date", SqlDbType.DateTime),
                                    new SqlParameter("@jh", SqlDbType.VarChar,10)
                                         }; 
                    cmdParms[0].Value = model.master.sheet_no;

                    cmdParms[1].Value = branch_no;
                    cmdParms[2].Value = model.master.oper_id;
                    cmdParms[3].Value = model.master.oper_date;
                    cmdParms[4].Value = model.master.jh;
                    Sqllist.Add(new CommandInfo(strSql.ToString(), cmdParms));

                    Log.WriteDebug(typeof(BizCaiGouUpload), "[ydkd_t_print_master表]新增 参数：sheet_no " + cmdParms[0].Value + ",branch_no " + cmdParms[1].Value + " ；SQL语句：" + strSql.ToString());


                    foreach (var detail in model.detail)
                    {
                        // An item must resolve to a record with an item_subno; if any does not,
                        // the call returns before anything is executed.
                        item = new BizGoods().GetInfo(detail.item_no);
                        if (item == null || item.item_subno == null)
                        {
                            ret.errMsg = "移动条码标签打印号[" + model.master.sheet_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                            return ret;
                        }
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO ydkd_t_print_detail(sheet_no,item_no,sheet_sort,print_qty,color_no,cm_no");
                        strSql.Append(")VALUES(");
                        // color_no and cm_no are always stored as '0' for these label lines.
                        strSql.Append("@sheet_no,@item_no,@sheet_sort,@print_qty,'0','0')");
                        cmdParms = new SqlParameter[]{ 
					                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					                new SqlParameter("@item_no", SqlDbType.VarChar,13), 
					                new SqlParameter("@sheet_sort", SqlDbType.Int), 
					                new SqlParameter("@print_qty", SqlDbType.Int) }; 

                        cmdParms[0].Value = model.master.sheet_no;
                        cmdParms[1].Value = detail.item_no;
                        cmdParms[2].Value = detail.sheet_sort;
                        cmdParms[3].Value = detail.print_qty;
                        Sqllist.Add(new CommandInfo(strSql.ToString(), cmdParms));

                        Log.WriteDebug(typeof(BizCaiGouUpload), "[ydkd_t_print_detail表]新增 参数：sheet_no " + cmdParms[0].Value + ",item_no " + cmdParms[1].Value + " ；SQL语句：" + strSql.ToString());
                    }
                }
            }
            // The batch result is converted to an integer, and only a value above zero counts as a
            // successful upload.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(Sqllist)) > 0)
            {
                ret.errMsg = "上传成功！";
                ret.bResult = true;

            }
            else
            {
                ret.errMsg = "上传失败！";
            }

            return ret;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null value gives an empty string.
        /// </summary>
        private static string SqlSafe(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Sends a member spending notice, locally through a stored procedure or remotely through
        /// the member service. The local path treats a zero result with no message text as success.
        /// </summary>
        public override Result VipSaleMsg(VipSaleMsgParam param, string key)
        {
            Result ret = new Result();
            ret.bResult = false;
            ret.errMsg = "失败";
            // softid is nullable here, so a missing value and any value other than -7 are both
            // rejected.
            if (param.softid == null || param.softid != -7)
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知  :" + JsonHelp.ToString(param));
            List<string> sqllist = new List<string>();
            //V10.8.0基线版本检查数据库是否存在消息服务存储过程
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_wxtmsg_public_send'") <= 0)
            {
                ret.bResult = false;
                ret.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                ret.sErrCode = UtilityHandler.ToStringEx((int)(ErrorCode.数据库缺失相关存储过程));
                return ret;
            }

            //基线版本处理
            //不启用入账单并且未启用微信通知的企业,需要调用会员服务进行通知
            if (param.company != "jrf")
            {
                StringBuilder strSql = new StringBuilder();
                // The procedure takes eight positional arguments in this order: card, message, jh,
                // operator, sale date, memo with a prefix, branch, and amount.
                strSql.AppendFormat("exec pr_wxtmsg_public_send '{0}','{1}','{2}',", SqlSafe(param.vip_no), SqlSafe(param.msg), SqlSafe(param.jh));
                strSql.AppendFormat("'{0}','{1}','{2}',", SqlSafe(param.oper_id), SqlSafe(param.sale_date), SqlSafe("移动端:" + param.memo));
                strSql.AppendFormat("'{0}','{1}'", SqlSafe(param.branch_no), SqlSafe(param.pay_amt));
                sqllist.Add(strSql.ToString());

                Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知 :" + JsonHelp.ToString(sqllist));

                string msg = string.Empty;
                // On failure the helper can report text through msg; that text becomes the error,
                // and otherwise the call still counts as success.
                int iret = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref msg);
                if (iret <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(msg))
                    {
                        ret.errMsg = msg;
                        return ret;
                    }
                    else
                    {
                        //不影响主事务
                        ret.bResult = true;
                        ret.errMsg = "成功";
                    }
                }
                else
                {
                    ret.bResult = true;
                    ret.errMsg = "成功";
                }
            }
            else
            {
                //01,02的店用旧的消息服务
                if (DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SqlSafe(param.vip_no) + "'") > 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.AppendFormat("exec pr_wxtmsg_public_send '{0}','{1}','{2}',", SqlSafe(param.vip_no), SqlSafe(param.msg), SqlSafe(param.jh));
                    strSql.AppendFormat("'{0}','{1}','{2}',", SqlSafe(param.oper_id), SqlSafe(param.sale_date), SqlSafe("移动端:" + param.memo));
                    strSql.AppendFormat("'{0}','{1}'", SqlSafe(param.branch_no), SqlSafe(param.pay_amt));
                    sqllist.Add(strSql.ToString());

                    Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知2 :" + JsonHelp.ToString(sqllist));
                    string msg = string.Empty;
                    int iret = DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref msg);
                    if (iret <= 0)
                    {
                        if (!string.IsNullOrWhiteSpace(msg))
                        {
                            ret.errMsg = msg;
                            return ret;
                        }
                        else
                        {
                            //不影响主事务
                            ret.bResult = true;
                            ret.errMsg = "成功";
                        }
                    }
                    else
                    {
                        ret.bResult = true;
                        ret.errMsg = "成功";
                    }
                }
                else
                {
                    //尝试从配置界面获取会员地址

                    string branchvipaddr = string.Empty;
                    // When isHT returns "1", the service address is looked up by the card number.
                    // Otherwise the fixed key "vip_srv3_addr" is used.
                    if (Utils.isHT() == "1")
                    {
                        branchvipaddr = new BizHuiYuan().GetVipService(param.vip_no);
                    }
                    else
                        branchvipaddr = new BizHuiYuan().GetVipService("vip_srv3_addr");
                    if (!string.IsNullOrWhiteSpace(branchvipaddr))
                    {
                        //该移动版没有单号 不要企业号了
                        param.company = "";
                        // The payload is encrypted with the first eight characters of key, so key
                        // must have at least eight characters or Substring throws. Its MD5 is sent
                        // along with it.
                        string sp = IOEDString.Request(JsonHelp.ToString(param), key.Substring(0, 8));
                        string md5 = HashEncode.GetMD5(sp);
                        // ret is replaced entirely by the remote call's result, so its success and
                        // message come from the service.
                        ret = BLUitils.UpDataYD(branchvipaddr + "/CashierService.ashx", sp, md5, key, "getvipsheetandgive");

                        Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知B  addr:" + branchvipaddr + ",sp:" + JsonHelp.ToString(param) + " ,strRet:" + JsonHelp.ToString(ret));

                    }
                    else
                    {
                        ret.errMsg = "未获取到会员服务调用IP地址的配置！！";
                    }

                }
            }




            // Every path that passes the earlier checks ends here, and the final result is logged
            // before it is returned.
            Log.WriteDebug(typeof(BizHuiYuan), "会员储值消费通知 strRet:" + JsonHelp.ToString(ret));
            return ret;
        }

        /// <summary>
        /// Marks a print job for reprinting by setting print_flag back to '0' and stamping
        /// oper_date with the database server's current time.
        /// </summary>
        public override Result SetPrintReprint(ydkdPrintParam models)
        {
            Result ret = new Result();
            StringBuilder strSql = null;
            ret.bResult = false;

            if (models.softid != -7)
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }

            List<CommandInfo> Sqllist = new List<CommandInfo>();

            strSql = new StringBuilder();
            strSql.Append("update sys_t_print_job set [oper_date]=getdate(),[print_flag]=@print_flag ");
            // Every job row with this sheet_no is updated, and the sheet number is bound as a
            // parameter of up to sixteen characters.
            strSql.Append(" where  [sheet_no]=@sheet_no ");
            SqlParameter[] cmdParms = new SqlParameter[]{
					                new SqlParameter("@print_flag", SqlDbType.VarChar,1), 
					                new SqlParameter("@sheet_no", SqlDbType.VarChar,16)
                                         };

            cmdParms[0].Value = "0";
            cmdParms[1].Value = models.sheet_no;
            Sqllist.Add(new CommandInfo(strSql.ToString(), cmdParms));
            Log.WriteDebug(typeof(BizPiFaXiaoShouUpload), "[sys_t_print_job表]修改 参数：sheet_no " + models.sheet_no);
            // A positive return means the update applied. Zero reports failure.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(Sqllist)) > 0)
            {
                ret.errMsg = "设置成功！";
                ret.bResult= true ;
            }
            else
            {
                ret.errMsg = "设置失败！";
            }
            return ret;
        }
    }
}
