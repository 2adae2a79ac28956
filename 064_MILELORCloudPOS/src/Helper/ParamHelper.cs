/*
 * Reads two stored system parameters, the software authorisation code and the user number. Each
 * one converts its SysParams key to integer text and passes it to BizSysParam.GetValue.
 */
using System;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model.Static;

namespace MILELOR.Cloud.POS.Helper
{
    public class ParamHelper
    {
        /// <summary>
        /// 获取软件授权码
        /// </summary>
        /// <returns></returns>
        public static string GetSoftId()
        {
            string softId = string.Empty;
            try
            {
                softId = BizSysParam.GetValue(((int)SysParams.CodeKey).ToStringEx(false));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ParamHelper), ex);
            }
            return softId;
        }

        /// <summary>
        /// 获取用户编号
        /// </summary>
        /// <returns></returns>
        public static string GetUserId()
        {
            string userId = string.Empty;
            try
            {
                userId = BizSysParam.GetValue(((int)SysParams.ErpCode).ToStringEx(false));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ParamHelper), ex);
            }
            return userId;
        }
    }
}
