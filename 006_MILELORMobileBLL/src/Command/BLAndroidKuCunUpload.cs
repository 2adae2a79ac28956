/*
 * Receives a batch of adjustment packages uploaded from an Android client and hands it to a
 * business implementation looked up by name. Before that it checks the batch's shape and checks
 * that the connected database has the upload table. Every outcome, success or failure, is returned
 * as a Result serialized to JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLAndroidKuCunUpload
    {
        /// <summary>
        /// ANDROID上传接收
        /// </summary>
        /// <param name="param">调整单包</param>
        /// <returns>json</returns>
        public string NewPdAdd(List<pdaUpdata> param)
        {
            // Starts as a failure, so every early return and every caught exception reports
            // bResult false.
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                // Only the first package's master and details are checked; any later packages
                // reach the business layer unchecked.
                if (param == null || param.Count <= 0 || param[0].master == null || param[0].detail == null || param[0].detail.Count <= 0)
                {
                    dbResult.errMsg = "数据集合不能为空，请上传数据";
                    return JsonHelp.ToString(dbResult);
                }

                // A count of zero means the schema has no upload table. The batch is then not
                // forwarded, and the caller gets the ErrNoSoraTable code.
                int count = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("SELECT count(*) FROM information_schema.TABLES WHERE table_name ='pda_t_upload_master'"));
                if (count <= 0)
                {
                    dbResult.errMsg = "该软件版本过低,不存在此表";
                    dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ErrNoSoraTable);
                    return JsonHelp.ToString(dbResult);
                }
                dbResult = GetInstance().NewPdAdd(param);
            }
            catch (SqlException sqtExp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqtExp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ErrDB);
                dbResult.errMsg = "数据库链接操作异常";
                dbResult.sErrCodeMsg = sqtExp.Message;
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = "未知的异常错误";
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }
        private IAndroidKuCunUpload GetInstance()
        {
            return (IAndroidKuCunUpload)BizCommand.Create("BizAndroidKuCunUpload");
        }
    }
}
