namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// The version, passTag, appVersion and from values are fixed in code and cannot be set by
    /// callers.
    /// </summary>
    public class GetorderlistParam
    {

        /// <summary>
        /// 订单类型
        /// </summary>
        public string orderType { get; set; }
        /// <summary>
        /// 页码  
        /// </summary>
        public int page { get; set; }
        /// <summary>
        /// Items per page, used together with page.
        /// </summary>
        public int pageNum { get; set; }
        /// <summary>
        /// 下发企业Id_【P优平台】_【其他平台】
        /// </summary>
        public int enterpriseId { get; set; }
        /// <summary>
        /// 门店Id
        /// </summary>
        public string storeId { get; set; }

         /// <summary>
        /// 请求接口类目
        /// </summary>
        public string action { get; set; }

        /// <summary>
        /// 登录用户中请求接口获得的userId
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        /// 登录用户中请求接口获得的userToken
        /// </summary>
        public string userToken { get; set; }

        /// <summary>
        /// 请求时间戳，13位时间戳
        /// </summary>
        public string randomCode { get; set; }

        /// <summary>
        /// 接口版本，目前开发均为1.0.1
        /// </summary>
        public string version { get { return "1.0.1";     } }
        
        /// <summary>
        /// 是否需要临时密码，填写数字0表示否，填写数字1表示是
        /// </summary>
        public string passTag { get { return "0"; } }

        /// <summary>
        /// 放在http请求header中，登录用户请求获取
        /// </summary>
        public string token { get; set; }

        /// <summary>
        /// 控件版本号，目前开发均为1.0.1
        /// </summary>
        public string appVersion { get { return "1.0.1"; } }

        /// <summary>
        /// 校验，近似guid，图像识别请求校验参数如下：
        /// </summary>
        public string validation { get; set; }

        /// <summary>
        /// 请求端分类，请求端类型为Android：
        /// Android
        /// </summary>
        public string from { get { return "Android"; } }
    }
}
