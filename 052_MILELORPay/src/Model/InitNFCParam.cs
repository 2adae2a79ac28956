namespace MILELOR.Pay.Model
{
    /// 设置NFC服务的内容
    public class InitNFCParam
    {
        /// <summary>
        /// 调用方签名参数
        /// </summary>
        public string? bpassSign { get; set; }
        /// <summary>
        /// 是否ANSI传参
        /// </summary>
        public int encode_sys_ansi { get; set; }
        /// <summary>
        /// 扩展参数
        /// </summary>
        public extNFCInfo? extInfo { set; get; }

    }

    /// <summary>
    /// 扩展参数
    /// </summary>
    public class extNFCInfo
    {
        /// <summary>
        /// 开启离线模式
        /// </summary>
        public bool offilineMode { set; get; } = false;
    }

}
