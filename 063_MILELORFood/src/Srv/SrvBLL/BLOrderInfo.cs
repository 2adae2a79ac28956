/*
 * Exposes order operations to callers as JSON-string-in, JSON-string-out methods: querying,
 * setting and clearing an order lock, issuing a sale sheet number, and reporting server time. Each
 * method starts from a failing BizResult with a default message, deserializes the request, checks
 * required fields in a fixed order, and returns early with a specific message on the first missing
 * one. Lock-related requests are then delegated to BizPosSale.Comand with a bizType selected per
 * method, while sheet numbers come from BizSheetNo. Every path, including caught exceptions, ends
 * by serializing a BizResult, so callers always receive a JSON reply rather than an exception.
 */
using System;
using System.Data.SqlClient;

using MILELOR.Utility;
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Food.BLL.PosSale;


namespace MILELOR.Food.Srv.SrvBLL
{
    /// <summary>
    /// Holds no state; each call builds its own BizResult and business objects, so methods can be
    /// called in any order.
    /// </summary>
    public class BLOrderInfo
    {
        /// <summary>
        /// 查询订单是否被锁定
        /// </summary>
        public string ExLockOrder(string dejson)
        {
            // Starting from bResult false means every early return and every caught exception
            // reports failure unless a later step replaces the result.
            BizResult bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "查询失败";
            try
            {
                Log.WriteDebug(typeof(SrvBLL.BLPosInfo), "订单是否被锁定 第1步：jhparam = " + dejson);
                // If deserialization yields null, reading softid below throws and the general
                // catch returns the default message with the general error code.
                PosSaleParam pam = JsonHelp.ToObject<PosSaleParam>(dejson);
                // Checks run in sequence and only the first failure is reported; for example,
                // softid 0 with an empty sheetNo returns only the company ID message.
                if (pam.softid <= 0)
                {
                    bizResult.errMsg = "企业ID不能为空！";
                    return JsonHelp.ToString(bizResult);
                }
                if (string.IsNullOrWhiteSpace(pam.sheetNo))
                {
                    bizResult.errMsg = "销售单号不能为空！";
                    return JsonHelp.ToString(bizResult);
                }
                // The bizType written onto the request is the only thing distinguishing this query
                // from lock and unlock, since all three pass the same parameter type to Comand.
                pam.bizType = Model.BizType.POS_SALE_LOCK_QUERY;
                // The whole result is replaced by what Comand returns, so success flag, message
                // and payload come from the business layer; if Comand throws, the default failure
                // result set above is kept.
                bizResult = (BizResult)new BizPosSale().Comand(pam);
            }
            catch (SqlException sqlexc)
            {
                // SqlException must be caught before Exception because it derives from it;
                // database errors get one error code and all other failures another.
                Log.WriteLog(typeof(BLPosInfo), sqlexc);
                bizResult.sErrCode = 2001.ToStringEx();

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                bizResult.sErrCode = 4004.ToStringEx();

            }
            // Reached both after a normal Comand call and after either catch, so the reply shape
            // is the same in every case.
            return JsonHelp.ToString(bizResult);
        }
        /// <summary>
        /// 订单锁定
        /// </summary>
        public string LockOrder(string dejson)
        {
             BizResult bizResult = new BizResult();
             bizResult.bResult = false;
             bizResult.errMsg = "锁定失败";
            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "锁定订单 第1步：jhparam = " + dejson);
                PosSaleParam pam = JsonHelp.ToObject<PosSaleParam>(dejson);
                if (pam.softid <= 0)
                {
                    bizResult.errMsg = "企业ID不能为空！";
                    return JsonHelp.ToString(bizResult);
                }
                if (string.IsNullOrWhiteSpace(pam.sheetNo))
                {
                    bizResult.errMsg = "销售单号不能为空！";
                    return JsonHelp.ToString(bizResult);
                }
                // Locking additionally requires the machine number, unlike the query and unlock
                // methods, which accept requests without Jh.
                if (string.IsNullOrWhiteSpace(pam.Jh))
                {
                    bizResult.errMsg = "机号不能为空！";
                    return JsonHelp.ToString(bizResult);
                }
                // Locking uses the same delegation path as the query, differing only in this
                // bizType and the extra Jh check.
                pam.bizType = Model.BizType.POS_SALE_LOCK;
                bizResult = (BizResult)new BizPosSale().Comand(pam);
            }
            catch (SqlException sqlexc)
            {
                Log.WriteLog(typeof(BLPosInfo), sqlexc);
                bizResult.sErrCode = 2001.ToStringEx();

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                bizResult.sErrCode = 4004.ToStringEx();

            }
            return JsonHelp.ToString(bizResult);
        }
        /// <summary>
        /// 订单解锁
        /// </summary>
        public string ClearOrder(string dejson)
        {
             BizResult bizResult = new BizResult();
             bizResult.bResult = false;
             bizResult.errMsg = "解锁失败";
            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "解锁订单 第1步：jhparam = " + dejson);
                PosSaleParam pam = JsonHelp.ToObject<PosSaleParam>(dejson);
                if (pam.softid <= 0)
                {
                    bizResult.errMsg = "企业ID不能为空！";
                    return JsonHelp.ToString(bizResult);
                }
                if (string.IsNullOrWhiteSpace(pam.sheetNo))
                {
                    bizResult.errMsg = "销售单号不能为空！";
                    return JsonHelp.ToString(bizResult);
                }
                // Unlock validates only softid and sheetNo before delegating with the unlock
                // bizType.
                pam.bizType = Model.BizType.POS_SALE_UNLOCK;
                bizResult = (BizResult)new BizPosSale().Comand(pam);
            }
            catch (SqlException sqlexc)
            {
                Log.WriteLog(typeof(BLPosInfo), sqlexc);
                bizResult.sErrCode = 2001.ToStringEx();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                bizResult.sErrCode = 4004.ToStringEx();
            }
            return JsonHelp.ToString(bizResult);
        }
        /// <summary>
        /// 获取订单号
        /// </summary>
        public string GetOrder(string dejson)
        {
            BizResult bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "获取订单号失败";
            
            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "获取订单号 第1步：jhparam = " + dejson);
                // Uses pos_sheetnoParam rather than PosSaleParam, so the required fields are
                // branch_no and jh_no instead of sheetNo and Jh.
                pos_sheetnoParam pam = JsonHelp.ToObject<pos_sheetnoParam>(dejson);
                if (pam.softid <= 0)
                {
                    bizResult.errMsg = "企业ID不能为空！";
                    return JsonHelp.ToString(bizResult);
                }
                if (string.IsNullOrWhiteSpace(pam.branch_no))
                {
                    bizResult.errMsg = "机构不能为空！";
                    return JsonHelp.ToString(bizResult);
                }
                if (string.IsNullOrWhiteSpace(pam.jh_no))
                {
                    bizResult.errMsg = "机号不能为空！";
                    return JsonHelp.ToString(bizResult);
                }
                // The bizType is set on the request before it is passed to GetSaleSheetNo.
                pam.bizType = Model.BizType.POS_SHEET_NO;

                // Unlike the lock methods, the result is assembled here from the returned sheet
                // number rather than taken whole from the business layer.
                pos_sheetnoResult result = new BizSheetNo().GetSaleSheetNo(pam);
                // A null result and a blank sheet number are treated alike; only a non-blank
                // number is placed in oResult.
                if (result != null && !string.IsNullOrWhiteSpace(result.sheetNo))
                {   //单号生成成功
                    bizResult.oResult = result.sheetNo;
                    bizResult.errMsg = "获取订单号成功";
                }
                else
                {   //单号生成失败
                    bizResult.errMsg = "单号生成失败,请重试!";
                }
                // Set after both branches, so a reply that reached this point carries bResult true
                // whether or not a number was produced; callers must check oResult or errMsg to
                // tell the cases apart.
                bizResult.bResult = true;
            }
            catch (SqlException sqlexc)
            {
                Log.WriteLog(typeof(BLPosInfo), sqlexc);
                bizResult.sErrCode = 2001.ToStringEx();

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                bizResult.sErrCode = 4004.ToStringEx();
            }
            return JsonHelp.ToString(bizResult);
        }
        /// <summary>
        /// 获取服务器时间
        /// </summary>
        public string GetDate(string dejson)
        {
             BizResult bizResult = new BizResult();
             bizResult.bResult = false;
             bizResult.errMsg = "获取服务器时间失败";
            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "获取服务器时间接口 第1步：jhparam = " + dejson);
                // The request is parsed but none of its fields are read; a body that fails to
                // parse still lands in the general catch.
                pos_sheetnoParam pam = JsonHelp.ToObject<pos_sheetnoParam>(dejson);
                // Uses the server's local clock, formatted with a four-digit year, zero-padded
                // fields and a 24-hour clock, so values sort correctly as text.
                bizResult.oResult = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                bizResult.errMsg = "获取服务器时间";
                bizResult.bResult = true;

            }
            catch (SqlException sqlexc)
            {
                Log.WriteLog(typeof(BLPosInfo), sqlexc);
                bizResult.sErrCode = 2001.ToStringEx();

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                bizResult.sErrCode = 4004.ToStringEx();
            }
            return JsonHelp.ToString(bizResult);
        }
        /// <summary>
        /// Applies the same checks as LockOrder: softid, then sheetNo, then Jh.
        /// </summary>
        public string LogPosVer(string dejson)
        {
            BizResult bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "锁定失败";
            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "锁定订单 第1步：jhparam = " + dejson);
                PosSaleParam pam = JsonHelp.ToObject<PosSaleParam>(dejson);
                if (pam.softid <= 0)
                {
                    bizResult.errMsg = "企业ID不能为空！";
                    return JsonHelp.ToString(bizResult);
                }
                if (string.IsNullOrWhiteSpace(pam.sheetNo))
                {
                    bizResult.errMsg = "销售单号不能为空！";
                    return JsonHelp.ToString(bizResult);
                }
                if (string.IsNullOrWhiteSpace(pam.Jh))
                {
                    bizResult.errMsg = "机号不能为空！";
                    return JsonHelp.ToString(bizResult);
                }
                // Sends the same lock bizType that LockOrder uses, so the business layer receives
                // an identical command from either method.
                pam.bizType = Model.BizType.POS_SALE_LOCK;
                bizResult = (BizResult)new BizPosSale().Comand(pam);
            }
            catch (SqlException sqlexc)
            {
                Log.WriteLog(typeof(BLPosInfo), sqlexc);
                bizResult.sErrCode = 2001.ToStringEx();

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                bizResult.sErrCode = 4004.ToStringEx();

            }
            return JsonHelp.ToString(bizResult);
        }
        
    }
}
