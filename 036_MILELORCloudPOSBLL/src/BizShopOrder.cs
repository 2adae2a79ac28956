/*
 * Calls the web shop service from the POS to read orders, their goods and payments, change order
 * status and start refunds. Every method serializes a parameter object to JSON and passes it with
 * the first eight characters of SysPara.Key through IOEDString.Request. It hashes the result with
 * MD5 and sends the string, the hash and the full key to PosProxy.NetRequest, with a Condition
 * value naming the operation. The reply has two layers: the outer Result's oResult holds JSON for
 * an inner Result, and that inner Result's oResult holds the payload. The methods treat failure
 * differently: the three readers throw, and the others return a bool.
 */
using System;
using System.Collections.Generic;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// Keeps no fields; every call reads SysPara afresh, so changes to the key, branch or operator
    /// apply to the next request.
    /// </summary>
    public class BizShopOrder
    {
        /// <summary>
        /// POS调商城接口
        /// </summary>
        public WshopMasterResult GetOrder(WshopPosMasterParam param)
        {
            WshopMasterResult w = new WshopMasterResult();
            // Must be at least eight characters long, or the Substring below throws
            // ArgumentOutOfRangeException before any request is sent.
            string key = SysPara.Key;
            string oravaStr = JsonHelp.ToString(param);
            string IsStr = IOEDString.Request(oravaStr, key.Substring(0, 8));
            string Urlh = HashEncode.GetMD5(IsStr);
            Result r = PosProxy.NetRequest(Condition.WshopPosSelectOrder, IsStr, Urlh, key);
            // The outer oResult is parsed before the outer flag is checked.
            Result rs = JsonHelp.ToObject<Result>(r.oResult.ToStringEx());
            // Both layers must report success; otherwise an exception carrying both error messages
            // is thrown.
            if (r.bResult&&rs.bResult)
            {
                w = JsonHelp.ToObject<WshopMasterResult>(rs.oResult.ToStringEx());
            }
            else
            {
                // The two messages are joined with no separator, so the text reads as the outer
                // message followed directly by the inner one.
                throw new Exception(r.errMsg + rs.errMsg);
            }
            return w;
        }

        /// <summary>
        /// 查询详情
        /// </summary>
        /// <param name="sheetNo"></param>
        public List<wshop_t_order_goods> GetOrderDetail(string sheetNo)
        {
            WshopPosMasterParam param = new WshopPosMasterParam();
            param.orderNo = sheetNo;
            // Only the first four characters of the branch number are sent, so a BranchNo shorter
            // than four characters throws here.
            param.branchNo = SysPara.BranchNo.Substring(0,4);
            param.softid = SysPara.softid;
            // An exception is thrown when either result layer reports failure.
            List<wshop_t_order_goods> w = new List<wshop_t_order_goods>();
            string key = SysPara.Key;
            string oravaStr = JsonHelp.ToString(param);
            string IsStr = IOEDString.Request(oravaStr, key.Substring(0, 8));
            string Urlh = HashEncode.GetMD5(IsStr);
            Result r = PosProxy.NetRequest(Condition.PosShopOrderDetailInfo, IsStr, Urlh, key);
            Result rs = JsonHelp.ToObject<Result>(r.oResult.ToStringEx());
            if (r.bResult && rs.bResult)
            {
                w = JsonHelp.ToObject<List<wshop_t_order_goods>>(rs.oResult.ToStringEx());
            }
            else
            {
                // Only the outer error text is carried, even when it is the inner layer that
                // failed.
                throw new Exception(r.errMsg );
            }
            return w;
        }

        /// <summary>
        /// 查询Pay
        /// </summary>
        /// <param name="sheetNo"></param>
        public List<wshop_t_payment> GetOrderPay(string sheetNo)
        {
            WshopPosMasterParam param = new WshopPosMasterParam();
            param.orderNo = sheetNo;
            // No branch number is set, unlike GetOrderDetail, so the order is looked up by number
            // and softid alone.
            param.softid = SysPara.softid;
            List<wshop_t_payment> w = new List<wshop_t_payment>();
            string key = SysPara.Key;
            string oravaStr = JsonHelp.ToString(param);
            string IsStr = IOEDString.Request(oravaStr, key.Substring(0, 8));
            string Urlh = HashEncode.GetMD5(IsStr);
            Result r = PosProxy.NetRequest(Condition.PosShopOrderPayInfo, IsStr, Urlh, key);
            Result rs = JsonHelp.ToObject<Result>(r.oResult.ToStringEx());
            if (r.bResult && rs.bResult)
            {
                w = JsonHelp.ToObject<List<wshop_t_payment>>(rs.oResult.ToStringEx());
            }
            else
            {
                throw new Exception(r.errMsg);
            }
            return w;
        }
        /// <summary>
        /// 修改Pay交易单号 支付成功
        /// </summary>
        /// <param name="param"></param>
        public bool UpdataOrderPay(wshop_t_payment param)
        {
            string key = SysPara.Key;
            string oravaStr = JsonHelp.ToString(param);
            string IsStr = IOEDString.Request(oravaStr, key.Substring(0, 8));
            string Urlh = HashEncode.GetMD5(IsStr);
            Result r = PosProxy.NetRequest(Condition.WshopPosOrderUpdatePayInfo, IsStr, Urlh, key);
            Result rs = JsonHelp.ToObject<Result>(r.oResult.ToStringEx());
            // Only the inner flag decides the answer; the outer r.bResult is never consulted.
            return rs.bResult;
        }

        /// <summary>
        /// 修改订单状态
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="orderStatus"></param>
        /// <param name="expressNo"></param>
        public bool SetOrderStatus(string sheetNo, string orderStatus, StatusMold statusMold, string expressNo = "")
        {
            Result rs = new Result();
            WshopPosMasterStatusParam param = new WshopPosMasterStatusParam();
            param.sheetNo = sheetNo;
            param.softId = SysPara.softid;
            param.status = orderStatus;
            param.expressNo = expressNo;
            // The StatusMold enum goes over the wire as its integer value.
            param.statusMold = statusMold.ToIntEx();
            param.branchNo = SysPara.BranchNo;
            param.operId = SysPara.operId;
            string key = SysPara.Key;
            string oravaStr = JsonHelp.ToString(param);
            string IsStr = IOEDString.Request(oravaStr, key.Substring(0, 8));
            string Urlh = HashEncode.GetMD5(IsStr);
            Result r = PosProxy.NetRequest(Condition.PosShopOrderStatusEdit, IsStr, Urlh, key);
            if (r.bResult)
            {
                rs = JsonHelp.ToObject<Result>(r.oResult.ToStringEx());
            }
            else
            {
                new Exception(r.errMsg );
            }
            // When the outer call fails, this is the flag of the freshly constructed Result from
            // the start of the method.
            return rs.bResult;
        }

        public bool WshopHandUpRefund(WshopPosMasterParam param)
        {
            // Starts as a fresh Result so the return below has a value when the outer call fails.
            Result rs = new Result();
            string key = SysPara.Key;
            string oravaStr = JsonHelp.ToString(param);
            string IsStr = IOEDString.Request(oravaStr, key.Substring(0, 8));
            string Urlh = HashEncode.GetMD5(IsStr);
            Result r = PosProxy.NetRequest(Condition.WshopHandUpRefund, IsStr, Urlh, key);
            // A transport failure is logged and returns false, which the refund screens report.
            if (r.bResult)
            {
                rs = JsonHelp.ToObject<Result>(r.oResult.ToStringEx());
            }
            else
            {
                Log.WriteDebug(r.errMsg);
            }
            return rs.bResult;
        }

        public bool WshopRefundPay(wshop_t_payment param)
        {
            string key = SysPara.Key;
            string oravaStr = JsonHelp.ToString(param);
            string IsStr = IOEDString.Request(oravaStr, key.Substring(0, 8));
            string Urlh = HashEncode.GetMD5(IsStr);
            Result r = PosProxy.NetRequest(Condition.WshopPosRefundPayment, IsStr, Urlh, key);
            // The whole outer reply is logged as JSON before the inner result is parsed, so the
            // raw refund response is kept even when parsing fails.
            Log.WriteDebug("发起退款请求：" + JsonHelp.ToString(r));
            Result rs = JsonHelp.ToObject<Result>(r.oResult.ToStringEx());
            return rs.bResult;
        }
    }
}
