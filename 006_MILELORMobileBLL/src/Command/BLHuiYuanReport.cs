/*
 * Accepts a JSON request for a member stored-value report and deserializes it to VipStoredParam.
 * The IHuiYuanReport implementation, resolved by name, builds the Result, which is returned as
 * JSON text. Exceptions are logged and turned into a failed Result carrying an error code and the
 * exception text.
 */
using System;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Data.SqlClient;
namespace MILELOR.Mobile.BLL.Command
{ 
     public class BLHuiYuanReport
    {
         public string SelVipStoredReport(string dejson)
         {
             MILELOR.Mobile.Model.Result res = new MILELOR.Mobile.Model.Result();
             res.bResult = false;
             res.errMsg = "失败";
             string strRes = string.Empty;
             try
             {
                 MILELOR.Mobile.Model.VipStoredParam mode = MILELOR.Utility.JsonHelp.ToObject<MILELOR.Mobile.Model.VipStoredParam>(dejson);
                 // The returned Result replaces the default one, so its own flags and messages are
                 // what gets serialized.
                 res = GetInstance().SelVipStoredReport(mode);
             }

             catch (SqlException sex)
             {
                 Log.WriteLog(typeof(BLStock), sex);
                 res.sErrCode = ((int)ErrorCode.e_mssqlexception).ToString();
                 res.sErrCodeMsg = sex.Message;
                 res.errMsg = "数据库链接操作异常";
             }

             catch (Exception ex)
             {
                 Log.WriteLog(typeof(BLStock), ex);
                 res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.unknownError);
                 res.errMsg = ((int)ErrorCode.unknownError).ToString();
                 res.sErrCodeMsg = ex.Message;
             }
             finally
             {
                 strRes = JsonHelp.ToString(res);
             }
             return strRes;
         }
		 
		        
         private IHuiYuanReport GetInstance()
        {
            // Looks the implementation up by name and casts it to IHuiYuanReport, so a mismatched
            // type throws InvalidCastException and is reported as an unknown error.
            return (IHuiYuanReport)BizCommand.Create("BizHuiYuanReport");
        }
    }
}
