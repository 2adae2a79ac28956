namespace MILELOR.Pay.Model
{
    /// <summary>
    /// 通过SDK Init时请求参数
    /// </summary>
    public class VPayInitRequest
    {
        /// <summary>
        /// rest的Api_id或者是Esb的ItemId或者是微服务的UriPath
        /// </summary>
        public string item_id { get; set; } = string.Empty;

        /// <summary>
        /// 三方接入分配的唯一接入身份(rest的AppId)
        /// </summary>
        public string vpay_id { get; set; } = string.Empty;

        /// <summary>
        /// 第三方接入分配的秘钥key(rest的AppKey赋值)
        /// </summary>
        public string vpay_key { get; set; } = string.Empty;

        /// <summary>
        /// 往来机构号(rest的AppId)
        /// </summary>
        public string branch_no { get; set; } = string.Empty;

        /// <summary> 
        /// 机构名称(rest的AppId)
        /// </summary>
        public string branch_name { get; set; } = string.Empty;

        /// <summary>
        /// 商户号（rest的AppId)
        /// </summary>
        public string jh_no { get; set; } = string.Empty;

        /// <summary>
        /// 软件标识
        /// </summary>
        public string soft_id { get; set; } = string.Empty;

        /// <summary>
        /// 操作员号
        /// </summary>
        public string oper_id { get; set; } = string.Empty;

        /// <summary>
        /// 操作员名称
        /// </summary>
        public string oper_name { get; set; } = string.Empty;

        /// <summary>
        /// 第三方程序初始化api相关信息
        /// </summary>
        public string? app_params { get; set; }

        /// <summary>
        /// 皮肤类型 blue or green
        /// </summary>
        public string ui_skin { get; set; } = string.Empty;

        /// <summary>
        /// UI类型 normal or middle
        /// </summary>
        public string ui_style { get; set; } = string.Empty;

        /// <summary>
        /// IAAS推荐的话
        /// </summary>
        public string access_key { get; set; } = string.Empty;

        /// <summary>
        /// SDK版本的信息 GD， MILELOR，
        /// </summary>
        public string vpay_ver { get; set; } = string.Empty;
    }
}
