/*
 * Reads sys_code entries through the Sys_Code query model, sending through AliSrvProxy or PosProxy
 * depending on SysParam.IsCloudModel. One static overload returns a single value as a string, and
 * the other returns a page of entries whose size comes from the taste grid settings.
 */
namespace MILELOR.Food.POS.BLL
{
    using MILELOR.Food.Model;
    using MILELOR.SrvProxy;
    using MILELOR.Utility;
    using System;

    public class BizSysCode
    {
        /// <summary>
        /// Sends code_type and code_no with BizType.NotContain and, on success, returns oResult
        /// converted by ToStringEx. An unsuccessful reply and an exception both end in
        /// string.Empty, so an empty return does not show which happened; the errMsg set in the
        /// catch is on a local object and goes no further.
        /// </summary>
        public static string GetSysCodeValue(int softId, string sCodeType, string sCodeNo)
        {
            BizResult result = new BizResult();
            sys_codeParam param = new sys_codeParam();
            try
            {
                param.softid = SysParam.softId;
                param.bizType = BizType.NotContain;
                param.code_type = sCodeType;
                param.code_no = sCodeNo;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.Sys_Code, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Sys_Code, param);
                }
                if (result.bResult)
                {
                    return result.oResult.ToStringEx();
                }
            }
            catch (Exception exception)
            {
                result.bResult = false;
                result.errMsg = exception.Message;
                Log.WriteLog(typeof(BizSysCode), exception);
            }
            return string.Empty;
        }

        public static PageQueryResult<sys_codeParam> GetSysCodeValue(int softId, string sCodeType, int iPageIndex)
        {
            PageQueryResult<sys_codeParam> result = new PageQueryResult<sys_codeParam>();
            sys_codeParam param = new sys_codeParam();
            try
            {
                param.softid = SysParam.softId;
                param.bizType = BizType.DataTable;
                param.code_type = sCodeType;
                param.iPageIndex = iPageIndex;
                // The page size is one less than the number of grid cells: a taste grid of 4 rows
                // by 5 columns gives 4 * 5 - 1 = 19 entries per page. If PosConfig.PosInstance or
                // tasteSetup is null, the resulting exception is caught and returned as bResult
                // false.
                param.iPageSize = (PosConfig.PosInstance.tasteSetup.iRow * PosConfig.PosInstance.tasteSetup.iCol) - 1;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<sys_codeParam>(pubQueryModel.Sys_Code, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<sys_codeParam>(pubQueryModel.Sys_Code, param);
                }
            }
            catch (Exception exception)
            {
                result.bResult = false;
                result.errMsg = exception.Message;
                Log.WriteLog(typeof(BizSysCode), exception);
            }
            return result;
        }
    }
}
