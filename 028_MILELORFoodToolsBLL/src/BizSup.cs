/*
 * Queries suppliers and returns the paged result, sending the request to AliSrvProxy in cloud mode
 * and to PosProxy otherwise.
 */
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;


namespace MILELOR.Food.Tools.BLL
{
    public class BizSup
    {
        /// <summary>
        /// 供货商查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<bi_supParam> GetListbi_sup(bi_supParam param)
        {
            PageQueryResult<bi_supParam> result = new PageQueryResult<bi_supParam>();
            try
            {
                param.bizType = BizType.BI_SUP_QUERY;
                // The caller's param is overwritten on every call: bizType, the soft id and an
                // iPageSize of -1 are all set here.
                param.iPageSize = -1;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_supParam>(pubQueryModel.CMD_BI_SUP, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_supParam>(pubQueryModel.CMD_BI_SUP, param);
                }
            }
            catch (Exception Ex)
            {
                // If the proxy call throws, the freshly created result is returned with bResult
                // false and the exception message.
                result.bResult = false;
                result.errMsg = Ex.Message;
                Log.WriteLog(typeof(BizSup), Ex);
            }
            return result;
        }
    }
}
