namespace MILELOR.Cloud.POS.Model
{
  /// <summary>
  /// Unlike GetorderlistParam, version and from are settable here, so callers must fill them in.
  /// </summary>
  public  class GetTokenParam
    {
        /// <summary>
        /// 秘钥该位应用方通过外卖平台项目组提供的appId和acessKey1进行组合获取的秘钥，外卖平台项目组计划在1.0.6开始统一代码，当前版本各个对接的平台对秘钥生成如下：
        /// </summary>
        public string appkey { get; set; }

        /// <summary>
        /// 应用方唯一标识
        /// </summary>
        public string appId { get; set; }

       /// <summary>
       /// Names the interface action being called.
       /// </summary>
       public string action { get; set; }
        /// <summary>
        /// 请求时间戳，13位时间戳
        /// </summary>
        public string randomCode { get; set; }
        /// <summary>
        /// 接口版本，目前开发均为1.0.1
        /// </summary>
        public string version { get; set; }
        /// <summary>
        /// 权限认证的秘钥，生成方式如下：
        /// </summary>
        public string validation { get; set; }
        /// <summary>
        /// 请求端分类，请求端类型为Android：
        /// </summary>
        public string from { get; set; }
    }
}
