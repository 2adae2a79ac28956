namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 二维平台、服务地址表
    /// </summary>
    public class bi_t_site_service
    {
        /// <summary>
        /// 远程数据库地址
        /// </summary>
        public string db_server { get; set; }
        /// <summary>
        /// 远程数据库名称
        /// </summary>
        public string db_name { get; set; }
        /// <summary>
        /// 远程数据库用户名
        /// </summary>
        public string db_user { get; set; }
        /// <summary>
        /// 远程数据库用户密码
        /// </summary>
        public string db_pwd { get; set; }
        /// <summary>
        /// 平台编码,对应二维平台编码
        /// </summary>
        public string soft_id { get; set; }
        /// <summary>
        /// 平台密匙
        /// </summary>
        public string soft_pwd { get; set; }
        /// <summary>
        /// 服务端口号,微官网、微信
        /// </summary>
        public string service_port { get; set; }
        /// <summary>
        /// 服务地址,内网，外网
        /// </summary>
        public string service_ip { get; set; }
        /// <summary>
        /// 服务名称
        /// </summary>
        public string service_name { get; set; }
        /// <summary>
        /// 服务地址
        /// </summary>
        public string service_addr { get; set; }
        /// <summary>
        /// 服务类型 single:外网,in:内网,mirror:镜像,local:本地,file:根目录
        /// </summary>
        public string service_type { get; set; }
        /// <summary>
        /// 数据保存天数
        /// </summary>
        public string service_save { get; set; }
        /// <summary>
        /// 广告链接地址
        /// </summary>
        public string service_ad_url { get; set; }
        /// <summary>
        /// 语音服务地址，内外网地址
        /// </summary>
        public string service_wx_ip { get; set; }
        /// <summary>
        /// 语音服务端口号，内外ip对应的端口号
        /// </summary>
        public string service_wx_port { get; set; }
        /// <summary>
        /// 变量类型，web:web地址 wx:语音内外网
        /// </summary>
        public string var_type { get; set; }

    }
}
