/*
 * Uploads and downloads the sys_config record through the same Customer_Config_Upload query key,
 * sending it to the cloud proxy or the local POS proxy according to SysParam.IsCloudModel. Both
 * methods stamp the caller's param object with the current soft id and branch before sending. Both
 * turn exceptions into a result with bResult false and the exception message, without logging
 * them.
 */
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using System;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 上传下载参数配置
    /// </summary>
    public class BizConfig
    {
        public BizResult Upload(Model.LocalConfig.sys_config param)
        {
            BizResult result = new BizResult();
            try
            {
                // Upload sends bizType as the enum's default value, while Download sends
                // QueryBaseData under the same key.
                param.bizType = default(BizType);
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;

                if( SysParam.IsCloudModel)
                    result = SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Customer_Config_Upload, param);
                else
                    result = SrvProxy.PosProxy.WebRequest(pubQueryModel.Customer_Config_Upload, param);

            }
            catch (Exception err)
            {
                result.bResult = false;
                result.errMsg = err.Message;
            }
            return result;
        }

        public PageQueryResult<Model.LocalConfig.sys_config> Download(Model.LocalConfig.sys_config param)
        {
            PageQueryResult<Model.LocalConfig.sys_config> Result = null;
            try
            {
                param.bizType = BizType.QueryBaseData;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;

                if( SysParam.IsCloudModel)
                    Result = AliSrvProxy.WebRequestQuery<Model.LocalConfig.sys_config>(pubQueryModel.Customer_Config_Upload, param);
                else
                    Result = PosProxy.WebRequestQuery<Model.LocalConfig.sys_config>(pubQueryModel.Customer_Config_Upload, param);

            }
            catch (Exception err)
            {
                // Result is still null when the proxy call threw, so a new one is created to carry
                // the error.
                if (Result == null)
                    Result = new PageQueryResult<Model.LocalConfig.sys_config>();
                Result.bResult = false;
                Result.errMsg = err.Message;
            }
            return Result;
        }
    }
}
