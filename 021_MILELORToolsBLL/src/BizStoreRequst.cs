/*
 * Queries the remote service for store requisition data: header rows, detail rows and a requested
 * quantity, each driven by a caller-supplied StoreRequstParam. Each method serializes the
 * parameter to JSON and encodes it with the first eight characters of SysPara.Key. It then hashes
 * the encoded text with HashEncode.GetMD5 and calls PosProxy.NetRequest with its own Condition
 * code. Replies are unwrapped layer by layer. A failed layer or an exception yields an empty list
 * or zero instead of an error.
 */
using System;
using System.Collections.Generic;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using MILELOR.Tools.DAL;

namespace MILELOR.Tools.BLL
{
    public class BizStoreRequst
    {
        /// <summary>
        /// 获取商品要货表
        /// </summary>
        public List<io_masterResult> GetStoreRequstMaster(StoreRequstParam param)
        {
            // Returned empty whenever any layer fails, so callers cannot tell "no rows" apart from
            // a failed request.
            List<io_masterResult> masterLst = new List<io_masterResult>();
            Result result = new Result();

            try
            {
                string JsonStr = JsonHelp.ToString(param);
                // Substring(0, 8) throws on a key shorter than eight characters, which the catch
                // turns into an empty list.
                string findata = IOEDString.Request(JsonStr, SysPara.Key.Substring(0, 8));
                string sqlUtily = HashEncode.GetMD5(findata);

                // Three layers must each succeed: the transport Result, the server Result inside
                // its oResult, and the StoreRequstMasterResult inside that.
                result = PosProxy.NetRequest(Condition.GetStoreRequstMaster, findata, sqlUtily, SysPara.Key);
                if (result.bResult)
                {
                    Result rs1 = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult, false));
                    if (rs1.bResult)
                    {
                        StoreRequstMasterResult rs2 = JsonHelp.ToObject<StoreRequstMasterResult>(Utils.ToStringEx(rs1.oResult, false));
                        if (rs2.bResult)
                            masterLst = rs2.masterLst;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizInStore), ex);
            }
            return masterLst;
        }

        /// <summary>
        /// 获取商品要货明细表
        /// </summary>
        public List<io_detail> GetStoreRequstDetail(StoreRequstParam param)
        {
            // Same empty-on-failure rule as the master list.
            List<io_detail> detailLst = new List<io_detail>();
            Result result = new Result();

            try
            {
                string JsonStr = JsonHelp.ToString(param);
                string findata = IOEDString.Request(JsonStr, SysPara.Key.Substring(0, 8));
                string sqlUtily = HashEncode.GetMD5(findata);

                // Same three-layer unwrap as GetStoreRequstMaster, ending in
                // StoreRequstDetailResult.detailLst.
                result = PosProxy.NetRequest(Condition.GetStoreRequstDetail, findata, sqlUtily, SysPara.Key);
                if (result.bResult)
                {
                    Result rs1 = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult, false));
                    if (rs1.bResult)
                    {
                        StoreRequstDetailResult rs2 = JsonHelp.ToObject<StoreRequstDetailResult>(Utils.ToStringEx(rs1.oResult, false));
                        if (rs2.bResult)
                            detailLst = rs2.detailLst;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizInStore), ex);
            }
            return detailLst;
        }

        /// <summary>
        /// 获取商品要货量
        /// </summary>
        public int GetStoreRequstQty(StoreRequstParam param)
        {
            // Zero is returned both for a real quantity of zero and for any failure or exception.
            int result = 0;
            Result result1 = new Result();

            try
            {
                string JsonStr = JsonHelp.ToString(param);
                string findata = IOEDString.Request(JsonStr, SysPara.Key.Substring(0, 8));
                string sqlUtily = HashEncode.GetMD5(findata);

                result1 = PosProxy.NetRequest(Condition.GetStoreRequstQty, findata, sqlUtily, SysPara.Key);
                if (result1.bResult)
                {
                    // Only two layers here: the server Result's oResult is the quantity itself,
                    // converted with Utils.ToIntEx.
                    Result rs1 = JsonHelp.ToObject<Result>(Utils.ToStringEx(result1.oResult, false));
                    if (rs1.bResult)
                    {
                        result = Utils.ToIntEx(rs1.oResult);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCheckData), ex);
            }
            return result;
        }
    }
}
