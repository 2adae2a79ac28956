using Newtonsoft.Json;
using System;
namespace MILELOR.Pay.Model
{

    /// 启动NFC服务传参
    public class StartNFCService
    {
        /// <summary>
        /// NFC服务传参标识,传入NFC时，必须为“nfc”
        /// </summary>
        public string bpaasExecutor { set; get; } = "nfc";

        /// <summary>
        /// 参数-集合
        /// </summary>
        [JsonProperty(PropertyName = "params")]
        public StartNFCServiceParam? params1 { set; get; }

        /// <summary>
        /// 等待的时间，一般无特别业务要求，给它-1即可
        /// </summary>
        public Int32 __bpaas_ipc_timeout__ { set; get; } = -1;

        /// <summary>
        /// 页面标识，传入NFC服务时 ，必须为"cashier"
        /// </summary>
        public string page { get; set; } = "cashier";

        /// <summary>
        /// 操作类型 show 激活页面 svr_req 传入交易内容
        /// </summary>
        public string operateType { set; get; } = "show";
    }

    /// <summary>
    /// 启动NFC服务传参
    /// </summary>
    public class StartNFCServiceParam
    {
        /// <summary>
        /// 是否启用发送HID卡号
        /// </summary>
        public bool enableSendHid { get; set; } = true;

        /// <summary>
        /// 传入的金额，金额为分
        /// </summary>       
        public int amount { get; set; }

        /// <summary>
        /// 传入单号 ；单号 + 交易类型能确定唯一的交易流水
        /// </summary>
        public string? tradeNo { get; set; }

        /// <summary>
        /// 商品列表
        /// </summary>
        public string? goods { get; set; }
    }

}
