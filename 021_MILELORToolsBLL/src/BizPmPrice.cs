/*
 * Fetches promotion master and detail lists from the remote service. Both methods serialize the
 * parameter object, prepare it with the first eight characters of SysPara.Key, hash it, send it
 * through PosProxy.NetRequest, and unwrap a server Result nested in the transport Result. They
 * differ in failure handling: GetPmMaster logs and returns an empty list, while GetPmDetail lets
 * exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Tools.Model;
using MILELOR.Tools.BLL;

namespace MILELOR.Tools.BLL
{
    public class BizPmPrice
    {
        /// <summary>
        /// 获取主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<pmMaster> GetPmMaster(PmMasterParam param)
        {
            var result = new List<pmMaster>();
            string key = SysPara.Key;

            // The payload is prepared before the try, so a key shorter than eight characters
            // throws to the caller even in this method.
            string jsonParam = JsonHelp.ToString(param);
            String senddata = IOEDString.Request(jsonParam, key.Substring(0, 8));
            String md5 = HashEncode.GetMD5(senddata);
            try
            {
                var ret = PosProxy.NetRequest(Condition.GetPmMaster, senddata, md5, key);
                string oStr = ret.oResult.ToStringEx(false);
                Result netRet = JsonHelp.ToObject<Result>(oStr);
                // Both levels must report success; otherwise their messages are joined into an
                // exception that the catch logs, leaving result empty.
                if (ret.bResult && netRet.bResult)
                {
                    result = JsonHelp.ToObject<List<pmMaster>>(netRet.oResult.ToStringEx(false));
                }
                else
                    throw new System.Exception(ret.errMsg + netRet.errMsg);
            }
            catch (Exception ex)
            {
                string exStr = ex.Message;
                Log.WriteLog(typeof(BizPmPrice), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取促销明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Tuple<List<pmDetail>, int> GetPmDetail(PmDetailParam param)
        {
            var result = new List<pmDetail>();
            string key = SysPara.Key;
            string jsonParam = JsonHelp.ToString(param);
            String senddata = IOEDString.Request(jsonParam, key.Substring(0, 8));
            String md5 = HashEncode.GetMD5(senddata);

            // This method has no try, so a transport failure, a server failure or a parse error
            // reaches the caller as an exception.
            var ret = PosProxy.NetRequest(Condition.GetPmDetail, senddata, md5, key);
            Result netRet = JsonHelp.ToObject<Result>(ret.oResult.ToStringEx(false));
            if (ret.bResult && netRet.bResult)
            {
                result = JsonHelp.ToObject<List<pmDetail>>(netRet.oResult.ToStringEx(false));
            }
            else
                throw new System.Exception(ret.errMsg + netRet.errMsg);

            // TotalCount is read from the server Result and returned next to the list, so the
            // caller gets both in one value.
            return new Tuple<List<pmDetail>, int>(result, netRet.TotalCount);
        }

    }
}
