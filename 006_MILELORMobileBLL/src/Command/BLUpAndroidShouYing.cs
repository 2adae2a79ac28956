/*
 * Receives an Android client's offline-downloaded sale (prescription) upload and rejects a null
 * upload. It forwards the upload to an IUpAndroidShouYing implementation created by name through
 * BizCommand and returns the Result as JSON. Database errors map to code 2001 and other exceptions
 * to 4004, and both are logged.
 */
using System;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLUpAndroidShouYing
    {
        /// <summary>
        /// 安卓离线下载销售(处方)
        /// </summary>
        /// <param name="saleUp"></param>
        /// <returns></returns>
        public string QTOffSaleAddByTY(QianTaiSaleUpParam saleUp)
        {
            Result rRet = new Result();
            string strJson = string.Empty;
            rRet.bResult = false;

            try
            {
                // A null upload is logged and answered with bResult false; nothing else in the
                // upload is validated here.
                if (saleUp == null)
                {
                    MILELOR.Utility.Log.WriteInfo(typeof(BLAndroidShouYing), "QTOffSaleAddByTY为空！！");
                    rRet.errMsg = "数据不能为空";
                    strJson = JsonHelp.ToString(rRet);
                    return strJson;
                }
                rRet = GetInstance().QTOffSaleAddByTY(saleUp);

            
                // rRet is logged through string concatenation, so the logged text is whatever
                // Result's ToString produces.
                MILELOR.Utility.Log.WriteInfo(GetType(), "安卓离线QTOffSaleAddByTY rRet:" + rRet);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx(2001);
                rRet.sErrCodeMsg = ex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx(4004);
                rRet.errMsg = 4004.ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strJson = JsonHelp.ToString(rRet);
            }
            return strJson;
        }

        private IUpAndroidShouYing GetInstance()
        {
            // The cast throws InvalidCastException if the created object is not an
            // IUpAndroidShouYing, and the general catch reports this as 4004.
            return (IUpAndroidShouYing)BizCommand.Create("BizUpAndroidShouYing");
        }
    }
}
