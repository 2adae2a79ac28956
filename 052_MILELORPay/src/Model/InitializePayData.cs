namespace MILELOR.Pay.Model
{
    /// <summary>
    /// 初始化支付数据
    /// </summary>
    public class InitializePayData
    {
        /// <summary>
        /// App句柄，通过init得到
        /// </summary>
        public nint app_hand { get; set; }

        /// <summary>
        /// LibId值，UI库固定为VPayUI.dll
        /// </summary>
        public string lib_id { get; set; } = "VPayCore.dll";

        /// <summary>
        /// 对应Lib动态库传参，值为空
        /// </summary>
        public string lib_param { get; set; } = string.Empty;
    }


}
