/*
 * Client for the promotion price-strategy service: it lists headers and details, saves, deletes
 * and approves. Each method serialises its parameter to JSON and encrypts it with
 * IOEDString.Request, using the first eight characters of SysPara.Key. It hashes the encrypted
 * text with MD5 as a confirmation value and sends both through PosProxy.NetRequest under a
 * Condition value. The reply is double-wrapped: the outer Result's oResult holds the JSON of an
 * inner Result, and the call counts as successful only when both bResult flags are true.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 价格策略表
    /// </summary>
    public class BizPmPrice
    {
        /// <summary>
        /// 获取价格策略列表
        /// </summary>
        /// <returns></returns>
        public List<pmMaster> GetPmMaster(PmMasterParam param)
        {
            List<pmMaster> lstPmMaster = new List<pmMaster>();
            // SysPara.Key must have at least eight characters, or Substring throws before any
            // request is made.
            string sKey = SysPara.Key;
            string sJSonPara = JsonHelp.ToString<PmMasterParam>(param);
            string sElectionPara = IOEDString.Request(sJSonPara, sKey.Substring(0, 8));
            string sEConfirm = HashEncode.GetMD5(sElectionPara);
            // Only the request and the parsing of the reply are inside the try; any exception
            // there leaves the empty list to be returned.
            try
            {
                Result result = PosProxy.NetRequest(Condition.查询促销单头, sElectionPara, sEConfirm, sKey);
                string sResult = result.oResult.ToStringEx();
                Result oResult = JsonHelp.ToObject<Result>(sResult);
                if (result.bResult && oResult.bResult)
                {
                    lstPmMaster = JsonHelp.ToObject<List<pmMaster>>(oResult.oResult.ToStringEx());
                }
                else
                    new Exception(result.errMsg + oResult.errMsg);
            }
            catch (Exception ex)
            {
                string sMsg = ex.Message;
            }
            // On any failure the caller gets an empty list, never null.
            return lstPmMaster;
        }
        /// <summary>
        /// 获取价格策略列表
        /// </summary>
        /// <returns></returns>
        public Tuple<List<pmDetail>, int> GetPmDetail(PmDetailParam param)
        {
            List<pmDetail> lstPmDetail = new List<pmDetail>();
            string sKey = SysPara.Key;
            string sJSonPara = JsonHelp.ToString<PmDetailParam>(param);
            string sElectionPara = IOEDString.Request(sJSonPara, sKey.Substring(0, 8));
            string sEConfirm = HashEncode.GetMD5(sElectionPara);
            // Unlike GetPmMaster, this method catches nothing, so request and parsing errors reach
            // the caller.
            Result result = PosProxy.NetRequest(Condition.查询促销单身, sElectionPara, sEConfirm, sKey);
            string sResult = result.oResult.ToStringEx();
            Result oResult = JsonHelp.ToObject<Result>(sResult);
            if (result.bResult && oResult.bResult)
            {
                lstPmDetail = JsonHelp.ToObject<List<pmDetail>>(oResult.oResult.ToStringEx());
            }
            else
                new Exception(result.errMsg + oResult.errMsg);
            // Returns the detail list together with the inner Result's TotalCount; the list stays
            // empty when either flag is false.
            return new Tuple<List<pmDetail>, int>(lstPmDetail, oResult.TotalCount);
        }
        /// <summary>
        /// 保存价格策略
        /// </summary>
        /// <returns></returns>
        public string SavePmPriceMaster(pmPriceMasterParam param)
        {
            string id = "";
            string sKey = SysPara.Key;
            string sJSonPara = JsonHelp.ToString<pmPriceMasterParam>(param);
            string sElectionPara = IOEDString.Request(sJSonPara, sKey.Substring(0, 8));
            string sEConfirm = HashEncode.GetMD5(sElectionPara);
            Result result = PosProxy.NetRequest(Condition.保存促销单, sElectionPara, sEConfirm, sKey);
            string sResult = result.oResult.ToStringEx();
            Result oResult = JsonHelp.ToObject<Result>(sResult);
            if (result.bResult && oResult.bResult)
            {
                // The saved strategy's id is the inner Result's payload as text; it stays "" on
                // failure.
                id = oResult.oResult.ToString();
            }
            else
                new Exception(result.errMsg + oResult.errMsg);
            return id;
        }

        /// <summary>
        /// 删除价格策略
        /// </summary>
        /// <returns></returns>
        public bool DeletePmMaster(pmMaster param)
        {
            bool bflag = false;
            string sKey = SysPara.Key;
            string sJSonPara = JsonHelp.ToString<pmMaster>(param);
            string sElectionPara = IOEDString.Request(sJSonPara, sKey.Substring(0, 8));
            string sEConfirm = HashEncode.GetMD5(sElectionPara);
            Result result = PosProxy.NetRequest(Condition.删除促销单, sElectionPara, sEConfirm, sKey);
            string sResult = result.oResult.ToStringEx();
            Result oResult = JsonHelp.ToObject<Result>(sResult);
            if (result.bResult && oResult.bResult)
            {
                // True only when both the transport result and the service's own result report
                // success.
                bflag = true;
            }
            else
                new Exception(result.errMsg + oResult.errMsg);
            return bflag;
        }

        /// <summary>
        /// 审核价格策略
        /// </summary>
        /// <returns></returns>
        public bool ApprovePmMaster(pmMaster param)
        {
            bool bflag = false;
            string sKey = SysPara.Key;
            string sJSonPara = JsonHelp.ToString<pmMaster>(param);
            string sElectionPara = IOEDString.Request(sJSonPara, sKey.Substring(0, 8));
            string sEConfirm = HashEncode.GetMD5(sElectionPara);
            // Approval is sent through the 审批促销单 condition (the service's ApprovePmMaster).
            Result result = PosProxy.NetRequest(Condition.审批促销单, sElectionPara, sEConfirm, sKey);
            string sResult = result.oResult.ToStringEx();
            Result oResult = JsonHelp.ToObject<Result>(sResult);
            if (result.bResult && oResult.bResult)
            {
                // As with delete, success needs both bResult flags; otherwise false is returned.
                bflag = true;
            }
            else
                new Exception(result.errMsg + oResult.errMsg);
            return bflag;
        }
    }
}
