/*
 * Data shapes for the NFC cashier call and its outcome. BPaaSCashier fills a ServiceRequest and
 * serializes a ServiceParams, with its GoodDetail list and SassInfo, into the request's params
 * string, so one JSON document is nested inside another. ServiceResult carries what
 * StartServiceAndWait reports. The last three classes model a three-level completion payload.
 */
using System.Collections.Generic;



namespace MILELOR.Cloud.POS.Pay.WPayNew
{
    public class ServiceRequest
    {
        public string page { get; set; }
        public string operateType { get; set; }
        public string bpaasExecutor { get; set; }
        /// <summary>
        /// BPaaSCashier sets this to -1 on the outer request.
        /// </summary>
        public int __bpaas_ipc_timeout__ { get; set; }
        /// <summary>
        /// Verbatim name because params is a C# keyword. Holds ServiceParams already serialized to
        /// text, so it appears as an escaped string inside the outer JSON.
        /// </summary>
        public string @params { get; set; }
        public string extInfo { get; set; }
    }

    public class ServiceParams
    {
        /// <summary>
        /// Text fixed to two decimals by BPaaSCashier, e.g. 12.5 becomes "12.50".
        /// </summary>
        public string amount { get; set; }
        public bool enableSendHid { get; set; }
        public string tradeNo { get; set; }
        public string cashierType { get; set; }
        public List<GoodDetail> goods { get; set; }
        public SassInfo saasInfo { get; set; }
    }

    public class GoodDetail
    {
        public string title { get; set; }
        /// <summary>
        /// Price and quantity are strings formatted "0.00" by BpaaSCashierTrigger, e.g. a quantity
        /// of 2 becomes "2.00".
        /// </summary>
        public string price { get; set; }
        public string outGoodsId { get; set; }
        public string quantity { get; set; }
    }

    public class SassInfo
    {
        public string saasMerchantID { get; set; }
        public string saasVersion { get; set; }
        /// <summary>
        /// BPaaSCashier sends 3 here.
        /// </summary>
        public int saasTradeStatus { get; set; }
        public string orderID { get; set; }
        public string appID { get; set; }
    }

    /// <summary>
    /// Read-only outcome set once in the constructor. The failures StartServiceAndWait builds
    /// itself use SubCode TIMEOUT, DLL_NOT_FOUND or EXCEPTION.
    /// </summary>
    public class ServiceResult
    {
        public bool Success { get; private set; }
        public string SubCode { get; private set; }
        public string SubMsg { get; private set; }
        public string Result { get; private set; }

        public ServiceResult(bool success, string subCode, string subMsg, string result)
        {
            Success = success;
            SubCode = subCode;
            SubMsg = subMsg;
            Result = result;
        }
    }

    //回调的信息

    // 最层数据容器
    public class NFCSerivceFinishResult
    {
        public bool __sync_event__ { get; set; } // true/false 
        public NFCResult result { get; set; }
    }

    // 第二层：result
    public class NFCResult
    {
        /// <summary>
        /// A string, not the extInfo type below, so reading barCode means parsing this text a
        /// second time.
        /// </summary>
        public string extInfo { get; set; } // 关键支付标识字段 
    }

    // 第三层：extInfo
    public class extInfo
    {
        public string barCode { get; set; }        // 支付识别码 
    }

}
