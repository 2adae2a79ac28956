/*
 * Runs a set of remote queries that each fetch a list of header rows, a list of detail rows, or a
 * count. Every method follows the same path. The parameter object is serialized to JSON and passed
 * through IOEDString.Request with the first eight characters of SysPara.Key. The result is hashed
 * with HashEncode.GetMD5 and sent through PosProxy.NetRequest under a Condition selector, together
 * with the full key. The reply is unwrapped layer by layer, each layer gated by its own bResult
 * flag, and any failure or exception yields an empty list or 0. No state is kept between calls, so
 * the methods need no particular call order.
 */
using MILELOR.Tools.DAL;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Tools.BLL
{
    /// <summary>
    /// Has no fields; each method builds its request only from its argument and SysPara.Key, and
    /// unwraps its reply into local objects.
    /// </summary>
    public class BizInStore
    {
        /// <summary>
        /// 获取入库单主单
        /// </summary>
        public List<pi_masterResult> GetInstoreMaster(InStoreParam param)
        {
            // Starts as an empty list and is replaced only when all three success flags are true.
            // Any failure therefore returns this empty list, and callers cannot tell "no rows"
            // from "request failed" by the return value alone.
            List<pi_masterResult> lstSaleInfo = new List<pi_masterResult>();
            Result webResult = new Result();
            try
            {
                // The whole InStoreParam is serialized, so every filter field set on it is sent to
                // the server; nothing is checked locally before the request.
                string strContent = JsonHelp.ToString(param);

                // Only the first eight characters of SysPara.Key are used here. A key shorter than
                // eight characters makes Substring throw ArgumentOutOfRangeException, which the
                // catch below logs before returning the empty list.
                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                // The digest is taken over encrypt, not over the raw JSON, and both values are
                // sent together.
                string hashEncode = HashEncode.GetMD5(encrypt);

                // Condition.GetInstoreMaster selects the remote operation; the full SysPara.Key
                // goes with the request, unlike the eight-character prefix used for
                // IOEDString.Request.
                webResult = PosProxy.NetRequest(Condition.GetInstoreMaster, encrypt, hashEncode, SysPara.Key);

                // First gate: webResult.bResult reports whether NetRequest succeeded, and only
                // then is its oResult read as the JSON of a second Result.
                if (webResult.bResult)
                {
                    // Second gate: the reply body is itself a Result, whose bResult carries the
                    // server's outcome and whose oResult holds the payload JSON.
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        // Third gate: the payload has its own bResult, and only when it is true is
                        // masterLst taken. Example: if the transport and server flags are true but
                        // this flag is false, the caller still gets the empty list from above.
                        InStoreMasterResult reSaleResult = JsonHelp.ToObject<InStoreMasterResult>(reResult.oResult.ToStringEx());
                        if (reSaleResult.bResult)
                            lstSaleInfo = reSaleResult.masterLst;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from serialization, the request or any deserialization step are
                // logged under BizInStore and not rethrown.
                Log.WriteLog(typeof(BizInStore), ex);
            }
            // Returns the list captured at the third gate, or the initial empty list on any other
            // path.
            return lstSaleInfo;
        }

        /// <summary>
        /// 获取入库明细
        /// </summary>
        public List<pi_detail> GetInstoreDetail(InStoreParam param)
        {
            // Same three-gate flow as GetInstoreMaster; only the Condition selector, the payload
            // type and the list field differ.
            List<pi_detail> lstSaleInfo = new List<pi_detail>();
            Result webResult = new Result();
            try
            {
                string strContent = JsonHelp.ToString(param);

                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                string hashEncode = HashEncode.GetMD5(encrypt);

                // Condition.GetInstoreDetail picks the detail query; the same InStoreParam shape
                // is sent as for the header query.
                webResult = PosProxy.NetRequest(Condition.GetInstoreDetail, encrypt, hashEncode, SysPara.Key);

                if (webResult.bResult)
                {
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        // Detail payload types expose their rows through detailLst rather than
                        // masterLst.
                        InStoreDetailResult reSaleResult = JsonHelp.ToObject<InStoreDetailResult>(reResult.oResult.ToStringEx());
                        if (reSaleResult.bResult)
                            lstSaleInfo = reSaleResult.detailLst;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizInStore), ex);
            }
            return lstSaleInfo;
        }

        /// <summary>
        /// 获取指定数量入库单主单
        /// </summary>
        public List<mi_masterResult> GetDInstoreMaster(InStoreParam param)
        {
            // Also takes InStoreParam, but returns mi_masterResult rows instead of the
            // pi_masterResult rows of GetInstoreMaster.
            List<mi_masterResult> lstSaleInfo = new List<mi_masterResult>();
            Result webResult = new Result();
            try
            {
                string strContent = JsonHelp.ToString(param);

                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                string hashEncode = HashEncode.GetMD5(encrypt);

                // Condition.GetDInstoreMaster selects this query; the request is built exactly as
                // in the methods above.
                webResult = PosProxy.NetRequest(Condition.GetDInstoreMaster, encrypt, hashEncode, SysPara.Key);

                if (webResult.bResult)
                {
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        // DInStoreMasterResult is the payload type here, gated by its own bResult
                        // before masterLst is used.
                        DInStoreMasterResult reSaleResult = JsonHelp.ToObject<DInStoreMasterResult>(reResult.oResult.ToStringEx());
                        if (reSaleResult.bResult)
                            lstSaleInfo = reSaleResult.masterLst;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizInStore), ex);
            }
            return lstSaleInfo;
        }

        /// <summary>
        /// 获取入库单明细
        /// </summary>
        public List<mi_details> GetDInstoreDetail(InStoreParam param)
        {
            // Detail counterpart of GetDInstoreMaster, producing mi_details rows through the same
            // three gates.
            List<mi_details> lstSaleInfo = new List<mi_details>();
            Result webResult = new Result();
            try
            {
                string strContent = JsonHelp.ToString(param);

                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                string hashEncode = HashEncode.GetMD5(encrypt);

                // Condition.GetDInstoreDetail selects the query; the payload type is
                // DInStoreDetailResult.
                webResult = PosProxy.NetRequest(Condition.GetDInstoreDetail, encrypt, hashEncode, SysPara.Key);

                if (webResult.bResult)
                {
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        DInStoreDetailResult reSaleResult = JsonHelp.ToObject<DInStoreDetailResult>(reResult.oResult.ToStringEx());
                        if (reSaleResult.bResult)
                            lstSaleInfo = reSaleResult.detailLst;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizInStore), ex);
            }
            return lstSaleInfo;
        }
        /// <summary>
        /// 获取指定数字入库单的数量
        /// </summary>
        public int GetDInstoreQty(InStoreParam param)
        {
            // Count methods use only two gates. After the transport and server flags, the second
            // layer's oResult is converted directly to an int, with no third typed payload.
            // Because 0 is both the failure value and a valid count, a returned 0 does not prove
            // that no documents exist.
            int lstSaleInfo = 0;
            Result webResult = new Result();
            try
            {
                string strContent = JsonHelp.ToString(param);

                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                string hashEncode = HashEncode.GetMD5(encrypt);

                webResult = PosProxy.NetRequest(Condition.GetDInstoreQty, encrypt, hashEncode, SysPara.Key);

                if (webResult.bResult)
                {
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        // The count is read straight from reResult.oResult via ToIntEx.
                        lstSaleInfo = reResult.oResult.ToIntEx();
                    }
                }
            }
            catch (Exception ex)
            {
                // Entries from this count method are written under typeof(BizCheckData), as in the
                // other count methods, so log searches must use that type.
                Log.WriteLog(typeof(BizCheckData), ex);
            }
            return lstSaleInfo;
        }
        /// <summary>
        /// 获取非0入库单的数量
        /// </summary>
        public int GetInstoreQty(InStoreParam param)
        {
            // Same two-gate count flow as GetDInstoreQty, sent under Condition.GetInstoreQty.
            int lstSaleInfo = 0;
            Result webResult = new Result();
            try
            {
                string strContent = JsonHelp.ToString(param);

                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                string hashEncode = HashEncode.GetMD5(encrypt);

                webResult = PosProxy.NetRequest(Condition.GetInstoreQty, encrypt, hashEncode, SysPara.Key);

                if (webResult.bResult)
                {
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        // The server's count is taken from the second layer only when both flags
                        // are true; otherwise 0 is returned.
                        lstSaleInfo = reResult.oResult.ToIntEx();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCheckData), ex);
            }
            return lstSaleInfo;
        }

        /// <summary>
        /// 获取销售拆零入库单主单
        /// </summary>
        public List<so_masterResult> GetSOSaleMaster(InStoreParam param)
        {
            // Header query for the so_ document type, using the same InStoreParam and the
            // three-gate flow.
            List<so_masterResult> lstSaleInfo = new List<so_masterResult>();
            Result webResult = new Result();
            try
            {
                string strContent = JsonHelp.ToString(param);

                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                string hashEncode = HashEncode.GetMD5(encrypt);

                // Condition.GetSOMaster selects the query; the payload type is SOMasterResult.
                webResult = PosProxy.NetRequest(Condition.GetSOMaster, encrypt, hashEncode, SysPara.Key);

                if (webResult.bResult)
                {
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        SOMasterResult reSaleResult = JsonHelp.ToObject<SOMasterResult>(reResult.oResult.ToStringEx());
                        if (reSaleResult.bResult)
                            lstSaleInfo = reSaleResult.masterLst;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizInStore), ex);
            }
            return lstSaleInfo;
        }
        /// <summary>
        ///  获取销售拆零入库单明细
        /// </summary>
        public List<so_details> GetSOSaleDetail(InStoreParam param)
        {
            // Detail query for the so_ document type, returning so_details rows.
            List<so_details> lstSaleInfo = new List<so_details>();
            Result webResult = new Result();
            try
            {
                string strContent = JsonHelp.ToString(param);

                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                string hashEncode = HashEncode.GetMD5(encrypt);

                // Condition.GetSODetail selects the query; rows come from
                // SODetailResult.detailLst.
                webResult = PosProxy.NetRequest(Condition.GetSODetail, encrypt, hashEncode, SysPara.Key);

                if (webResult.bResult)
                {
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        SODetailResult reSaleResult = JsonHelp.ToObject<SODetailResult>(reResult.oResult.ToStringEx());
                        if (reSaleResult.bResult)
                            lstSaleInfo = reSaleResult.detailLst;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizInStore), ex);
            }
            return lstSaleInfo;
        }
        /// <summary>
        /// 获取销售拆零入库单数量
        /// </summary>
        public int GetSOSaleQty(InStoreParam param)
        {
            // Count for the so_ document type via the two-gate flow; 0 on failure or for a real
            // zero.
            int lstSaleInfo = 0;
            Result webResult = new Result();
            try
            {
                string strContent = JsonHelp.ToString(param);

                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                string hashEncode = HashEncode.GetMD5(encrypt);

                // Condition.GetSOQty selects the count query.
                webResult = PosProxy.NetRequest(Condition.GetSOQty, encrypt, hashEncode, SysPara.Key);

                if (webResult.bResult)
                {
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        lstSaleInfo = reResult.oResult.ToIntEx();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCheckData), ex);
            }
            return lstSaleInfo;
        }
        /// <summary>
        /// 获取订货入库单头表
        /// </summary>
        public List<zp_masterResult> GetZPOrderMaster(ZPOrderParam param)
        {
            // Takes a ZPOrderParam instead of InStoreParam. It is serialized and transformed the
            // same way, so only its own fields reach the server.
            List<zp_masterResult> lstSaleInfo = new List<zp_masterResult>();
            Result webResult = new Result();
            try
            {
                string strContent = JsonHelp.ToString(param);

                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                string hashEncode = HashEncode.GetMD5(encrypt);

                // Condition.GetZPOrderMaster selects the query; the payload type is
                // ZPOrderMasterResult.
                webResult = PosProxy.NetRequest(Condition.GetZPOrderMaster, encrypt, hashEncode, SysPara.Key);

                if (webResult.bResult)
                {
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        ZPOrderMasterResult reSaleResult = JsonHelp.ToObject<ZPOrderMasterResult>(reResult.oResult.ToStringEx());
                        if (reSaleResult.bResult)
                            lstSaleInfo = reSaleResult.masterLst;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizInStore), ex);
            }
            return lstSaleInfo;
        }
        /// <summary>
        /// 获取订货入库单明细
        /// </summary>
        public List<zp_detail> GetZPOrderDetail(ZPOrderParam param)
        {
            // Detail query for the zp_ document type, using ZPOrderParam and the three-gate flow.
            List<zp_detail> lstSaleInfo = new List<zp_detail>();
            Result webResult = new Result();
            try
            {
                string strContent = JsonHelp.ToString(param);

                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                string hashEncode = HashEncode.GetMD5(encrypt);

                // Condition.GetZPOrderDetail selects the query; rows come from
                // ZPOrderDetailResult.detailLst.
                webResult = PosProxy.NetRequest(Condition.GetZPOrderDetail, encrypt, hashEncode, SysPara.Key);

                if (webResult.bResult)
                {
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        ZPOrderDetailResult reSaleResult = JsonHelp.ToObject<ZPOrderDetailResult>(reResult.oResult.ToStringEx());
                        if (reSaleResult.bResult)
                            lstSaleInfo = reSaleResult.detailLst;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizInStore), ex);
            }
            return lstSaleInfo;
        }

        /// <summary>
        /// Returns the count for the zp_ document type from Condition.GetZPOrderQty using the
        /// two-gate count flow, with 0 on any failure, and logs under typeof(BizCheckData).
        /// </summary>
        public int GetZPOrderQty(ZPOrderParam param)
        {
            int lstSaleInfo = 0;
            Result webResult = new Result();
            try
            {
                string strContent = JsonHelp.ToString(param);

                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                string hashEncode = HashEncode.GetMD5(encrypt);

                webResult = PosProxy.NetRequest(Condition.GetZPOrderQty, encrypt, hashEncode, SysPara.Key);

                if (webResult.bResult)
                {
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        lstSaleInfo = reResult.oResult.ToIntEx();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCheckData), ex);
            }
            return lstSaleInfo;
        }


        /// <summary>
        /// 获取指定数量移库单主单
        /// </summary>
        public List<mo_masterResult> GetDOutMaster(InStoreParam param)
        {
            // Header query returning mo_masterResult rows; it takes InStoreParam even though the
            // selector names an out-store query.
            List<mo_masterResult> lstSaleInfo = new List<mo_masterResult>();
            Result webResult = new Result();
            try
            {
                string strContent = JsonHelp.ToString(param);

                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                string hashEncode = HashEncode.GetMD5(encrypt);

                // Condition.GetDOutstoreMaster selects the query; the payload type is
                // DOutStoreMasterResult.
                webResult = PosProxy.NetRequest(Condition.GetDOutstoreMaster, encrypt, hashEncode, SysPara.Key);

                if (webResult.bResult)
                {
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        DOutStoreMasterResult reSaleResult = JsonHelp.ToObject<DOutStoreMasterResult>(reResult.oResult.ToStringEx());
                        if (reSaleResult.bResult)
                            lstSaleInfo = reSaleResult.masterLst;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizInStore), ex);
            }
            return lstSaleInfo;
        }
        /// <summary>
        /// 获取指定数量移库单明细
        /// </summary>
        public List<mo_details> GetDOutDetail(InStoreParam param)
        {
            // Detail counterpart of GetDOutMaster, returning mo_details rows.
            List<mo_details> lstSaleInfo = new List<mo_details>();
            Result webResult = new Result();
            try
            {
                string strContent = JsonHelp.ToString(param);

                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                string hashEncode = HashEncode.GetMD5(encrypt);

                // Condition.GetDOutstoreDetail selects the query; rows come from
                // DOutStoreDetailResult.detailLst.
                webResult = PosProxy.NetRequest(Condition.GetDOutstoreDetail, encrypt, hashEncode, SysPara.Key);

                if (webResult.bResult)
                {
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        DOutStoreDetailResult reSaleResult = JsonHelp.ToObject<DOutStoreDetailResult>(reResult.oResult.ToStringEx());
                        if (reSaleResult.bResult)
                            lstSaleInfo = reSaleResult.detailLst;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizInStore), ex);
            }
            return lstSaleInfo;
        }
        /// <summary>
        /// 获取指定数量移库单的数量
        /// </summary>
        public int GetDOutQty(InStoreParam param)
        {
            // Count counterpart of GetDOutMaster, using the two-gate count flow.
            int lstSaleInfo = 0;
            Result webResult = new Result();
            try
            {
                string strContent = JsonHelp.ToString(param);

                string encrypt = IOEDString.Request(strContent, SysPara.Key.Substring(0, 8));
                string hashEncode = HashEncode.GetMD5(encrypt);

                // Condition.GetDOutstoreQty selects the count query.
                webResult = PosProxy.NetRequest(Condition.GetDOutstoreQty, encrypt, hashEncode, SysPara.Key);

                if (webResult.bResult)
                {
                    Result reResult = JsonHelp.ToObject<Result>(webResult.oResult.ToStringEx());
                    if (reResult.bResult)
                    {
                        lstSaleInfo = reResult.oResult.ToIntEx();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCheckData), ex);
            }
            return lstSaleInfo;
        }
    }
}
