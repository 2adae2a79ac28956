/*
 * Fetches one local system parameter by id from the server, with no caching. GetLocalValue fills a
 * sys_localsystemParam with the soft id and the requested id, sends query qm100167, and returns
 * the result as a string. It uses AliSrvProxy when SysParam.IsCloudModel is true and PosProxy
 * otherwise. Exceptions are logged and an empty string is returned, so a caller cannot tell a
 * failure from an empty value.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;

namespace MILELOR.Food.Printer.BLL
{
    public class BizSystem
    {
        /// <summary>
        /// 无缓存机制，直接向服务器提交请求取值
        /// </summary>
        /// <param name="sysid"></param>
        /// <returns></returns>
        public static string GetLocalValue(string sysid)
        {
            String sResult = string.Empty;
            try
            {
                sys_localsystemParam objParam = new sys_localsystemParam();
                objParam.softid = SysParam.softId;
                objParam.sys_id = sysid;
                objParam.bizType = BizType.Bi_param;

                // Only the cloud request carries SysParam.BranchNo; the PosProxy request leaves
                // branch_no unset.
                if (SysParam.IsCloudModel == true)
                {
                    objParam.branch_no = SysParam.BranchNo;
                    sResult = AliSrvProxy.WebRequest(pubQueryModel.qm100167, objParam).oResult.ToStringEx();
                }
                else
                {
                    sResult = PosProxy.WebRequest(pubQueryModel.qm100167, objParam).oResult.ToStringEx();
                }
                if (!string.IsNullOrEmpty(sResult))
                {
                    return sResult;
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteDebug(typeof(BizSystem), ex);
            }
            return sResult;
        }
    }
}
