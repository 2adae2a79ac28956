using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// 前台上传的单据流程 (标准版_10014): the duplicate-sheet check, the approval of an uploaded sheet and
    /// the pay-way mapping that this edition's upload classes share. Written from those callers; the
    /// edition's till uploads (SaleAdd, DealAdd, PdAdd) are not in this project.
    /// </summary>
    public class BizQianTaiShangChuan
    {
        #region 审核全部单据
        /// <summary>
        /// 审核单据: the approval check procedure, the approve flag of the sheet, then the operator log.
        /// </summary>
        public SaveReturnResult CheckAllOrder(string sheetId, string sheetNo, string dataTableName, string operId, string typeName)
        {
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            try
            {
                SqlParameter[] parameters = {
                    new SqlParameter("@sheet_id", SqlDbType.VarChar,10),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
                     };
                parameters[0].Value = sheetId;
                parameters[1].Value = sheetNo;
                string errMsg = string.Empty;
                Log.WriteDebug("exec pr_sheet_appr_check '" + sheetId + "','" + sheetNo + "'");
                DbHelperSQL.RunProcedure("pr_sheet_appr_check", parameters, ref errMsg);
                if (!string.IsNullOrWhiteSpace(errMsg))
                {
                    result.errmessage = errMsg;
                    return result;
                }

                List<CommandInfo> cmdList = new List<CommandInfo>();
                string cmd = string.Format("update {0} set approve_flag='1',approve_date=getdate(),approve_man=@approve_man where sheet_no=@sheet_no and IsNull(approve_flag,'') != '1'", dataTableName);
                cmdList.Add(new CommandInfo(cmd, new SqlParameter[] { new SqlParameter("@approve_man", operId ?? string.Empty), new SqlParameter("@sheet_no", sheetNo ?? string.Empty) }));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "审核修改主表:" + cmd);

                string computerName = string.Empty;
                try { computerName = Dns.GetHostName(); }
                catch (Exception ex) { computerName = ""; Log.WriteLog(typeof(BizQianTaiShangChuan), ex); }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into sys_t_operator_log(oper_date,oper_id,computer_name,[description],memo,module_name) ");
                strSql.Append("values(getdate(),@oper_id,@computer_name,@description,@memo,@module_name) ");
                SqlParameter[] logParameters = {
                    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                    new SqlParameter("@computer_name", SqlDbType.VarChar,20),
                    new SqlParameter("@description", SqlDbType.Text),
                    new SqlParameter("@memo", SqlDbType.VarChar,60),
                    new SqlParameter("@module_name", SqlDbType.VarChar,60)};
                logParameters[0].Value = operId;
                logParameters[1].Value = computerName;
                logParameters[2].Value = "审核单据[" + sheetNo + "]成功！";
                logParameters[3].Value = "审核";
                logParameters[4].Value = typeName;
                cmdList.Add(new CommandInfo(strSql.ToString(), logParameters));
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "[sys_t_operator_log表]新增 参数 " + typeName);

                if (DbHelperSQL.ExecuteSqlTranByUp(cmdList) > 0)
                {
                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                    result.errmessage = "审核失败!";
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

        #region 支付方式转换
        public string GetPayWay(string pay_way)
        {
            string newpayway = string.Empty;
            switch (pay_way)
            {
                case "100"://现金
                    newpayway = "A";
                    break;
                case "200"://信用卡
                    newpayway = "D";
                    break;
                case "300"://礼券
                    newpayway = "C";
                    break;
                case "400"://支付宝
                    newpayway = "UC";
                    break;
                case "500"://微信
                    newpayway = "WX";
                    break;
                case "600"://积分
                    newpayway = "C";
                    break;
                case "501"://快银支付
                    newpayway = "UB";
                    break;
                default:
                    newpayway = pay_way;
                    break;
            }
            return newpayway;
        }
        #endregion

        #region 流程用
        /// <summary>
        /// 0: the sheet number is new; 1: it is taken by another sheet (renumber); 2: the same sheet was sent again.
        /// </summary>
        private int ChkSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            string sql = string.Format("select oper_date from {0} where sheet_no=@sheet_no", tableName);
            DataTable dt = DbHelperSQL.QueryTable(sql, new SqlParameter("@sheet_no", sheetno ?? string.Empty));
            if (dt == null || dt.Rows.Count <= 0)
                return 0;
            foreach (DataRow dr in dt.Rows)
            {
                string oper_date_num = UtilityHandler.ToStringEx(dr["oper_date"]);
                Log.WriteDebug(typeof(BizQianTaiShangChuan), oper_date_num + " ; " + oper_date);
                DateTime stored, sent;
                if (DateTime.TryParse(oper_date_num, out stored) && DateTime.TryParse(oper_date, out sent)
                    && stored.ToString("yyyy-MM-dd HH:mm:ss") == sent.ToString("yyyy-MM-dd HH:mm:ss"))
                    return 2;
            }
            return 1;
        }

        public Result ChkIsSheetNo(string trans_no, string sheetno, string tableName, string oper_date)
        {
            Result result = new Result();
            int iChk = ChkSheetNo(trans_no, sheetno, tableName, oper_date);
            if (iChk == 1)
            {
                result.bResult = false;
                result.errMsg = "单据重复,需要修改单号";
                result.sErrCode = UtilityHandler.ToStringEx(7004);
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复,需要修改单号：" + sheetno);
                return result;
            }
            if (iChk == 2)
            {
                result.bResult = false;
                result.errMsg = "单据重复，请勿重复上传";
                result.sErrCode = UtilityHandler.ToStringEx(7003);
                Log.WriteDebug(typeof(BizQianTaiShangChuan), "单据重复，请勿重复上传：" + sheetno);
                return result;
            }
            result.bResult = true;
            return result;
        }
        #endregion
    }
}
