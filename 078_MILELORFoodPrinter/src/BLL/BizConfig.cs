/*
 * Saves and fetches sys_config records. Each call stamps the record with an operation type,
 * SysParam.softId and SysParam.BranchNo, then sends it through AliSrvProxy in cloud mode or
 * PosProxy otherwise. Failures come back inside the result object rather than as exceptions, and
 * they are not logged.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.LocalConfig;
using MILELOR.SrvProxy;

namespace MILELOR.Food.Printer.BLL
{
   public class BizConfig
    {
       /// <summary>
       /// 上传配置信息
       /// </summary>
       /// <param name="param"></param>
       /// <returns></returns>
       public BizResult Upload(sys_config param)
       {
           BizResult result = new BizResult();
           try
           {
               // Mutates the caller's object, so the save type, softid and branch_jg remain set on
               // param after the call.
               param.bizType = BizType.save;
               param.softid = SysParam.softId;
               param.branch_jg = SysParam.BranchNo;
               if (SysParam.IsCloudModel)
               {
                   result = AliSrvProxy.WebRequest(pubQueryModel.SYS_CONFIG_QUERY, param);
               }
               else
               {
                   result = PosProxy.WebRequest(pubQueryModel.SYS_CONFIG_QUERY, param);
               }
           }
           catch (Exception ex)
           {
               result.bResult = false;
               result.errMsg = ex.Message;
           }

           return result;
       }
       /// <summary>
       /// 下载配置信息
       /// </summary>
       /// <param name="param"></param>
       /// <returns></returns>
       public PageQueryResult<sys_config> Download(sys_config param)
       {
           PageQueryResult<sys_config> result = null;
           try
           {
               // Uses the query type against the same endpoint that Upload uses for saving; only
               // bizType tells the two apart.
               param.bizType = BizType.query;
               param.softid = SysParam.softId;
               param.branch_jg = SysParam.BranchNo;
               if (SysParam.IsCloudModel)
               {
                   result = AliSrvProxy.WebRequestQuery<sys_config>(pubQueryModel.SYS_CONFIG_QUERY, param);
               }
               else
               {
                   result = PosProxy.WebRequestQuery<sys_config>(pubQueryModel.SYS_CONFIG_QUERY, param);
               }
           }
           catch (Exception ex)
           {
               // result is still null if the proxy threw, so a fresh instance is created to carry
               // the error back.
               if (result == null) result = new PageQueryResult<sys_config>();
               result.bResult = false;
               result.errMsg = ex.Message;
           }

           return result;
       }
       
       
    }
}
