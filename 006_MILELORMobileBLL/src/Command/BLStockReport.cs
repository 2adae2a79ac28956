/*
 * Turns a JSON request into a stock-report parameter object and passes it to a business object
 * created by name through a factory. The result comes back as a JSON string, with database errors
 * and other errors mapped to different codes.
 */
using System;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.IO;
namespace MILELOR.Mobile.BLL.Command 
{
    public class BLStockReport
    {
        public string SelItemStockRpt(string dejson)
        {
            // The result starts as a failure so that the catch blocks only add error details,
            // whether the failure comes from parsing, the factory or the query.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";


            string resJson = string.Empty;
            try
            {
                selItemStockParam param = JsonHelp.ToObject<selItemStockParam>(dejson);
                result = GetInstance().SelItemStockRpt(param);
            }
            catch (System.Data.SqlClient.SqlException dbEx)
            {
                // SqlException has to be caught before the general Exception handler, or database
                // errors would get the 4004 code.
                Log.WriteLog(typeof(BLStock), dbEx);
                result.sErrCode = 2001.ToString();
                result.sErrCodeMsg = dbEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLStock), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;

            }
            finally
            {
                // Serializing in finally gives a JSON response for failures as well as for
                // success.
                resJson = JsonHelp.ToString(result);
            }
            return resJson;

        }
        private IStockReport GetInstance()
        {
            // If the created object does not implement IStockReport, the cast throws, and the
            // general catch in SelItemStockRpt reports it as 4004.
            return (IStockReport)BizCommand.Create("BizStockReport");
        }
    }
}
