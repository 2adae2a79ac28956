/*
 * Wraps stock queries for the POS. Three methods pass straight through to a DalStock instance. The
 * others build a parameter object, serialize it to JSON, and transform it with IOEDString.Request
 * using the first eight characters of SysPara.Key. They take GetMD5 of that transformed text and
 * send both through PosProxy.NetRequest under a Condition code. Each reply is unwrapped twice: the
 * outer Result covers the request itself, and its oResult is parsed as a second Result whose
 * oResult carries the payload. In the network methods, list results start empty and Result values
 * start as failures, and every exception is logged and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// Holds no state besides the DalStock field; branch, software id and key are read from SysPara
    /// on every call, so changes there take effect on the next request.
    /// </summary>
    public class BizStock
    {
        /// <summary>
        /// Created per BizStock instance and used only by the three pass-through methods
        /// GetBranchStock, SelectItemId and GetStockFlag.
        /// </summary>
        MILELOR.Cloud.POS.DAL.DalStock stock = new MILELOR.Cloud.POS.DAL.DalStock();

        public DataTable GetBranchStock(string barcode,string branchNo)
        {
            // Reads through the data layer rather than the server, and has no try/catch, so
            // exceptions from DalStock reach the caller.
            return stock.GetBranchStock(barcode,branchNo);
        }

        /// <summary>
        /// 获取分店库存效期
        /// </summary>
        /// <param name="itemId">货号</param>
        /// <param name="branchNo">分店号</param>
        /// <returns>成功返回库存效期列表</returns>
        public List<JXCStockValidDate> GetStockValidDate(int itemId,string branchNo)
        {
            // Returned unchanged when any step fails, so callers get an empty list rather than
            // null for errors.
            List<JXCStockValidDate> stockValidLst = new List<JXCStockValidDate>();
            Result req = new Result();

            try
            {
                JXCStockValidDate validDate = new JXCStockValidDate();
                validDate.softid = SysPara.softid;
                validDate.branch_no = branchNo;
                validDate.item_id = itemId;

                string data = MILELOR.Utility.JsonHelp.ToString(validDate);
                // Substring(0, 8) throws ArgumentOutOfRangeException if SysPara.Key has fewer than
                // eight characters; the catch below logs it and the empty list is returned.
                data = MILELOR.Utility.IOEDString.Request(data, SysPara.Key.Substring(0, 8));
                // The digest is taken over the transformed text, not the raw JSON, and is sent
                // alongside it together with the full key.
                string md5 = MILELOR.Utility.HashEncode.GetMD5(data);
                req = PosProxy.NetRequest(Condition.basic_stock_get_validdate, data, md5, SysPara.Key);
                // bResult on this outer Result reflects the network call only; the server's own
                // verdict is in the nested Result parsed next.
                if (req.bResult)
                {
                    // oResult is turned into a string with ToStringEx and parsed again, because
                    // the payload arrives as a JSON-serialized Result inside the reply.
                    Result req1 = Utility.JsonHelp.ToObject<Result>(Utility.Utils.ToStringEx(req.oResult));
                    if (req1.bResult)
                    {
                        stockValidLst = Utility.JsonHelp.ToObject<List<JXCStockValidDate>>(Utility.Utils.ToStringEx(req1.oResult));
                        // Guards against ToObject yielding null, so this method never returns
                        // null.
                        if (stockValidLst == null) stockValidLst = new List<JXCStockValidDate>();
                    }
                }                
            }
            catch (Exception ex)
            {
                // Logged under the BizStock type and not rethrown; the caller cannot tell an
                // exception from an empty stock list.
                MILELOR.Utility.Log.WriteLog(typeof(BizStock), ex);
            }
            return stockValidLst;
        }

        #region 服务器库存

        /// <summary>
        /// 查询库存
        /// </summary>
        public List<jxc_stockResult> GetSerStock(string stockNo, string sechKey)
        {
            // Same request envelope as GetStockValidDate, but sent under Condition.GetSQL with a
            // search key instead of an item id.
            List<jxc_stockResult> jxcLst = new List<jxc_stockResult>();
            Result req = new Result();
            try
            {
                jxc_stockParam jxc = new jxc_stockParam();
                jxc.softid = SysPara.softid;
                // The stockNo argument fills branch_no, so the caller chooses which branch is
                // queried.
                jxc.branch_no = stockNo;
                jxc.sechKey = sechKey;

                string data = Utility.JsonHelp.ToString(jxc);
                data = MILELOR.Utility.IOEDString.Request(data, SysPara.Key.Substring(0, 8));
                string md5 = Utility.HashEncode.GetMD5(data);
                req = PosProxy.NetRequest(Condition.GetSQL, data, md5, SysPara.Key);
                if (req.bResult)
                {
                    Result req1 = Utility.JsonHelp.ToObject<Result>(Utility.Utils.ToStringEx(req.oResult));
                    if (req1.bResult)
                    {
                        // No null replacement follows here, so whatever ToObject returns, null
                        // included, is handed back.
                        jxcLst = Utility.JsonHelp.ToObject<List<jxc_stockResult>>(Utility.Utils.ToStringEx(req1.oResult));
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizStock), ex);
            }

            return jxcLst;
        }

        /// <summary>
        /// 查询库存
        /// </summary>
        public List<jxc_stockResult> GetSerStockNew(string stockNo, List<string> itemids)
        {
            List<jxc_stockResult> jxcLst = new List<jxc_stockResult>();
            Result req = new Result();
            try
            {
                jxc_stockParam jxc = new jxc_stockParam();
                jxc.softid = SysPara.softid;
                jxc.branch_no = stockNo;
                // The whole list of item ids is serialized into item_id while sechKey stays unset,
                // and the request goes under Condition.GetSQL4Stock.
                jxc.item_id = itemids;
                string data = Utility.JsonHelp.ToString(jxc);
                data = MILELOR.Utility.IOEDString.Request(data, SysPara.Key.Substring(0, 8));
                string md5 = Utility.HashEncode.GetMD5(data);
                req = PosProxy.NetRequest(Condition.GetSQL4Stock, data, md5, SysPara.Key);
                if (req.bResult)
                {
                    Result req1 = Utility.JsonHelp.ToObject<Result>(Utility.Utils.ToStringEx(req.oResult));
                    if (req1.bResult)
                    {
                        // As in GetSerStock, the deserialized list is returned as is, without a
                        // null check.
                        jxcLst = Utility.JsonHelp.ToObject<List<jxc_stockResult>>(Utility.Utils.ToStringEx(req1.oResult));
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizStock), ex);
            }

            return jxcLst;
        }

        /// <summary>
        /// 查询库存
        /// </summary>
        public List<jxc_stockResult> GetSerStockNew2(string stockNo, string searchKey, bool isAll)
        {
            List<jxc_stockResult> jxcLst = new List<jxc_stockResult>();
            Result req = new Result();
            try
            {
                jxc_stockParam jxc = new jxc_stockParam();
                jxc.softid = SysPara.softid;
                jxc.branch_no = stockNo;
                jxc.sechKey = searchKey;
                // isAll is forwarded unchanged as is_all next to the search key.
                jxc.is_all = isAll;
                string data = Utility.JsonHelp.ToString(jxc);
                data = MILELOR.Utility.IOEDString.Request(data, SysPara.Key.Substring(0, 8));
                string md5 = Utility.HashEncode.GetMD5(data);
                // Shares Condition.basic_stock_info with the overload below, which takes a
                // ready-made parameter object instead.
                req = PosProxy.NetRequest(Condition.basic_stock_info, data, md5, SysPara.Key);
                if (req.bResult)
                {
                    Result req1 = Utility.JsonHelp.ToObject<Result>(Utility.Utils.ToStringEx(req.oResult));
                    if (req1.bResult)
                    {
                        jxcLst = Utility.JsonHelp.ToObject<List<jxc_stockResult>>(Utility.Utils.ToStringEx(req1.oResult));
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizStock), ex);
            }

            return jxcLst;
        }

        /// <summary>
        /// 查询库存
        /// </summary>
        public List<jxc_stockResult> GetSerStockNew2(jxc_stockParam param)
        {
            List<jxc_stockResult> jxcLst = new List<jxc_stockResult>();
            Result req = new Result();
            try
            {
                // The caller owns the parameter object and must set softid, branch_no and any
                // filters, because nothing is filled in here.
                string data = Utility.JsonHelp.ToString(param);
                data = MILELOR.Utility.IOEDString.Request(data, SysPara.Key.Substring(0, 8));
                string md5 = Utility.HashEncode.GetMD5(data);
                req = PosProxy.NetRequest(Condition.basic_stock_info, data, md5, SysPara.Key);
                if (req.bResult)
                {
                    Result req1 = Utility.JsonHelp.ToObject<Result>(Utility.Utils.ToStringEx(req.oResult));
                    if (req1.bResult)
                    {
                        jxcLst = Utility.JsonHelp.ToObject<List<jxc_stockResult>>(Utility.Utils.ToStringEx(req1.oResult));
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizStock), ex);
            }

            return jxcLst;
        }

        /// <summary>
        /// 查询库存
        /// </summary>
        public Result GetSerStockNum(string item_id)
        {
            Result result = new Result();
            // Preset failure, so a failed transport or an exception returns bResult false with
            // this message.
            result.bResult = false;
            result.errMsg = "获取失败";
            try
            {
                jxc_stockParam jxc = new jxc_stockParam();
                jxc.softid = SysPara.softid;
                // Always queries this machine's SysPara.StockNo; GetSerStockNumNew takes the
                // branch from the caller instead.
                jxc.branch_no = SysPara.StockNo;
                // The item id travels in sechKey, not item_id.
                jxc.sechKey = item_id;
                string data = Utility.JsonHelp.ToString(jxc);
                data = MILELOR.Utility.IOEDString.Request(data, SysPara.Key.Substring(0, 8));
                string md5 = Utility.HashEncode.GetMD5(data);
                Result req = PosProxy.NetRequest(Condition.GetSQLSTOCKItemID, data, md5, SysPara.Key);
                if (req.bResult)
                {
                    // The nested Result replaces the preset one wholesale, so bResult, errMsg and
                    // oResult are exactly what the server sent; the quantity stays in oResult for
                    // the caller to read.
                    result = Utility.JsonHelp.ToObject<Result>(Utility.Utils.ToStringEx(req.oResult));
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizStock), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询库存
        /// </summary>
        public Result GetSerStockNumNew(string stockNo, string item_id)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            try
            {
                jxc_stockParam jxc = new jxc_stockParam();
                jxc.softid = SysPara.softid;
                // Differs from GetSerStockNum only in taking the branch from the caller and
                // sending Condition.GetSQL4StockQty.
                jxc.branch_no = stockNo;
                jxc.sechKey = item_id;
                string data = Utility.JsonHelp.ToString(jxc);
                data = MILELOR.Utility.IOEDString.Request(data, SysPara.Key.Substring(0, 8));
                string md5 = Utility.HashEncode.GetMD5(data);
                Result req = PosProxy.NetRequest(Condition.GetSQL4StockQty, data, md5, SysPara.Key);
                if (req.bResult)
                {
                    // A failed transport leaves the preset failure; the server's errMsg is used
                    // only when the call itself succeeds.
                    result = Utility.JsonHelp.ToObject<Result>(Utility.Utils.ToStringEx(req.oResult));
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizStock), ex);
            }
            return result;
        }

        /// <summary>
        /// Takes several item ids packed into one string, sent unparsed in sechKey under
        /// Condition.GetSQLSTOCKItemIDs for the local SysPara.StockNo.
        /// </summary>
        public Result GetSerStockNums(string item_ids)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            try
            {
                jxc_stockParam jxc = new jxc_stockParam();
                jxc.softid = SysPara.softid;
                jxc.branch_no = SysPara.StockNo;
                jxc.sechKey = item_ids;
                string data = Utility.JsonHelp.ToString(jxc);
                data = MILELOR.Utility.IOEDString.Request(data, SysPara.Key.Substring(0, 8));
                string md5 = Utility.HashEncode.GetMD5(data);
                Result req = PosProxy.NetRequest(Condition.GetSQLSTOCKItemIDs, data, md5, SysPara.Key);
                if (req.bResult)
                {
                    result = Utility.JsonHelp.ToObject<Result>(Utility.Utils.ToStringEx(req.oResult));
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizStock), ex);
            }
            return result;
        }

        #region 服务器库存颜色尺码

        /// <summary>
        /// 查询库存颜色尺码
        /// </summary>
        /// <param name="item_id">货号</param>
        /// <param name="color_id">颜色</param>
        /// <param name="cm_id">尺码</param>
        /// <param name="stockNo">仓库（空为本机仓库）</param>
        public Result GetSerStockNumFZ(int item_id, int color_id, int cm_id, string stockNo = "")
        {
            // Unlike the other Result methods, the preset message here is the stock-specific
            // failure text.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取库存失败！";
            try
            {
                jxc_stockmoreParam jxc = new jxc_stockmoreParam();
                jxc.softid = SysPara.softid;
                // Null or empty stockNo falls back to the local SysPara.StockNo; for example,
                // GetSerStockNumFZ(5, 2, 3) queries this machine's stock for item 5, colour 2 and
                // size 3.
                jxc.branch_no = string.IsNullOrEmpty(stockNo) ? SysPara.StockNo : stockNo;
                jxc.item_id = item_id;
                // Colour and size are sent as given, with no range check; the two-argument
                // overload passes 0 for both.
                jxc.color_id = color_id;
                jxc.cm_id = cm_id;
                string data = Utility.JsonHelp.ToString(jxc);
                data = MILELOR.Utility.IOEDString.Request(data, SysPara.Key.Substring(0, 8));
                string md5 = Utility.HashEncode.GetMD5(data);
                Result req = PosProxy.NetRequest(Condition.shop_stockmore_num, data, md5, SysPara.Key);
                if (req.bResult)
                {
                    // On transport success, the server's nested Result replaces the preset failure
                    // entirely.
                    result = Utility.JsonHelp.ToObject<Result>(Utility.Utils.ToStringEx(req.oResult));
                }
                else
                {
                    // A transport failure copies the request's errMsg into the result so the
                    // caller sees why it failed; the other Result methods keep their preset
                    // message instead.
                    result.errMsg = req.errMsg;
                }
            }
            catch (Exception ex)    
            {
                // An exception keeps the preset failure message, because result is reassigned only
                // after parsing succeeds.
                MILELOR.Utility.Log.WriteLog(typeof(BizStock), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询辅柜机（stockNo）的库存
        /// </summary>
        public Result GetSerStockNumFZ(int item_id, string stockNo)
        {
            // Sends color_id and cm_id as 0 rather than null, so it does not build the same
            // request as GetSerStockFZ with its null defaults.
            return GetSerStockNumFZ(item_id, 0, 0, stockNo);
        }

        /// <summary>
        /// 获取服务器端分柜库存
        /// </summary>
        public List<jxc_stockmoreResult> GetSerStockFZ(string stockNo, int item_id, int? color_id = null, int? cm_id = null)
        {
            List<jxc_stockmoreResult> jxcLst = new List<jxc_stockmoreResult>();
            Result req = new Result();
            try
            {
                jxc_stockmoreParam jxc = new jxc_stockmoreParam();
                jxc.softid = SysPara.softid;
                jxc.branch_no = stockNo;
                jxc.item_id = item_id;
                // Omitted colour or size values stay null in the parameter object rather than
                // becoming 0.
                jxc.color_id = color_id;
                jxc.cm_id = cm_id;
                string data = Utility.JsonHelp.ToString(jxc);
                data = MILELOR.Utility.IOEDString.Request(data, SysPara.Key.Substring(0, 8));
                string md5 = Utility.HashEncode.GetMD5(data);
                // The reply is unwrapped twice like the other list methods and yields
                // jxc_stockmoreResult rows.
                req = PosProxy.NetRequest(Condition.shop_stockmore, data, md5, SysPara.Key);
                if (req.bResult)
                {
                    Result req1 = Utility.JsonHelp.ToObject<Result>(Utility.Utils.ToStringEx(req.oResult));
                    if (req1.bResult)
                    {
                        jxcLst = Utility.JsonHelp.ToObject<List<jxc_stockmoreResult>>(Utility.Utils.ToStringEx(req1.oResult));
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizStock), ex);
            }

            return jxcLst;
        }

        /// <summary>
        /// 获取服务器端分柜库存
        /// </summary>
        /// <param name="stockNo">门店</param>
        /// <param name="searchKey">关键字</param>
        /// <param name="isAll">是否全部数据</param>
        public List<jxc_stockmoreResult> GetSerStockFZNew(string stockNo, string searchKey, bool isAll)
        {
            List<jxc_stockmoreResult> jxcLst = new List<jxc_stockmoreResult>();
            Result req = new Result();
            try
            {
                jxc_stockmoreParam jxc = new jxc_stockmoreParam();
                jxc.softid = SysPara.softid;
                jxc.branch_no = stockNo;
                // Uses search_key, a different field from the sechKey that jxc_stockParam requests
                // fill.
                jxc.search_key = searchKey;
                // isAll is forwarded unchanged as is_all, as in GetSerStockNew2.
                jxc.is_all = isAll;
                string data = Utility.JsonHelp.ToString(jxc);
                data = MILELOR.Utility.IOEDString.Request(data, SysPara.Key.Substring(0, 8));
                string md5 = Utility.HashEncode.GetMD5(data);
                req = PosProxy.NetRequest(Condition.shop_stockmore_info, data, md5, SysPara.Key);
                if (req.bResult)
                {
                    Result req1 = Utility.JsonHelp.ToObject<Result>(Utility.Utils.ToStringEx(req.oResult));
                    if (req1.bResult)
                    {
                        jxcLst = Utility.JsonHelp.ToObject<List<jxc_stockmoreResult>>(Utility.Utils.ToStringEx(req1.oResult));
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizStock), ex);
            }
            return jxcLst;
        }

        /// <summary>
        /// 获取服务器端分柜库存
        /// </summary>
        /// <param name="stockNo">门店</param>
        public List<jxc_stockmoreResult> GetItemColorCm(string stockNo, int item_id, int? color_id = null, int? cm_id = null)
        {
            // Builds the same parameter object as GetSerStockFZ; only the
            // Condition.basic_stockmore_info_all code differs.
            List<jxc_stockmoreResult> jxcLst = new List<jxc_stockmoreResult>();
            Result req = new Result();
            try
            {
                jxc_stockmoreParam jxc = new jxc_stockmoreParam();
                jxc.softid = SysPara.softid;
                jxc.branch_no = stockNo;
                jxc.item_id = item_id;
                jxc.color_id = color_id;
                jxc.cm_id = cm_id;
                string data = Utility.JsonHelp.ToString(jxc);
                data = MILELOR.Utility.IOEDString.Request(data, SysPara.Key.Substring(0, 8));
                string md5 = Utility.HashEncode.GetMD5(data);
                req = PosProxy.NetRequest(Condition.basic_stockmore_info_all, data, md5, SysPara.Key);
                if (req.bResult)
                {
                    Result req1 = Utility.JsonHelp.ToObject<Result>(Utility.Utils.ToStringEx(req.oResult));
                    if (req1.bResult)
                    {
                        // No null replacement follows, so a null from ToObject reaches the caller.
                        jxcLst = Utility.JsonHelp.ToObject<List<jxc_stockmoreResult>>(Utility.Utils.ToStringEx(req1.oResult));
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizStock), ex);
            }
            return jxcLst;
        }


        #endregion

        #endregion

        public DataTable SelectItemId(int softid,string searchkey, bool isall = true)
        {
            // Pass-through to the data layer; isall defaults to true, and exceptions are not
            // caught here.
            return stock.SelectItemId(softid, searchkey,isall);
        }

        public string GetStockFlag(int softid, int itemid)
        {
            // Pass-through to the data layer that returns DalStock's flag string unchanged.
            return stock.GetStockFlag(softid, itemid);
        }

        /// <summary>
        /// 查询商品库存及效期
        /// </summary>
        /// <param name="stockNo">门店号</param>
        /// <param name="itemIdLst">商品货号列表</param>
        public List<jxc_stock_valid> SelectStockValidDate(string stockNo, List<string> itemIdLst)
        {
            // Returned as is when offline or on any failure, so callers get an empty list, never
            // an error.
            List<jxc_stock_valid> stockValidLst = new List<jxc_stock_valid>();
            Result req = new Result();

            try
            {
                // When SysPara.Net is false, the method returns the empty list at once, without
                // building or sending a request.
                if (!SysPara.Net)
                {
                    return stockValidLst;
                }

                jxc_stockParam jxc = new jxc_stockParam();
                jxc.softid = SysPara.softid;
                jxc.branch_no = stockNo;
                // The full list of item ids goes into item_id, so a single request covers every
                // item.
                jxc.item_id = itemIdLst;
                string data = Utility.JsonHelp.ToString(jxc);
                data = MILELOR.Utility.IOEDString.Request(data, SysPara.Key.Substring(0, 8));
                string md5 = Utility.HashEncode.GetMD5(data);
                // Sent under Condition.GetJxcStockValidDateByItems and unwrapped twice like the
                // other list methods.
                req = PosProxy.NetRequest(Condition.GetJxcStockValidDateByItems, data, md5, SysPara.Key);
                if (req.bResult)
                {
                    Result req1 = Utility.JsonHelp.ToObject<Result>(Utility.Utils.ToStringEx(req.oResult));
                    if (req1.bResult)
                    {
                        stockValidLst = Utility.JsonHelp.ToObject<List<jxc_stock_valid>>(Utility.Utils.ToStringEx(req1.oResult));
                        // Same null guard as GetStockValidDate, so a successful reply with no
                        // payload still yields an empty list.
                        if (stockValidLst == null) stockValidLst = new List<jxc_stock_valid>();
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; an exception anywhere above, including a short
                // SysPara.Key, ends with the empty list.
                MILELOR.Utility.Log.WriteLog(typeof(BizStock), ex);
            }

            return stockValidLst;
        }
    }
}
