using System.ComponentModel;

namespace MILELOR.Printer.Model
{
    /// <summary>
    /// 错误代码
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// 正确
        /// </summary>
        [Description("正确")]
        Ok = 1000,
        /// <summary>
        /// 登录错误
        /// </summary>
        [Description("JSON没有获取Json数据")]
        LoginError1 = 1001,
        /// <summary>
        /// 登录错误
        /// </summary>
        [Description("解密Json错误")]
        LoginError2 = 1002,
        /// <summary>
        /// 登录错误
        /// </summary>
        [Description("MD5检验码错误")]
        LoginError3 = 1003,
        /// <summary>
        /// 登录错误
        /// </summary>
        [Description("用户登录其它错误，异常")]
        LoginError4 = 1004,
        /// <summary>
        /// 登录错误
        /// </summary>
        [Description("用户名密码错误")]
        LoginError5 = 1005,
        /// <summary>
        /// 登录错误
        /// </summary>
        [Description("用户未登录或登录超时")]
        LoginError6 = 1006,

        /// <summary>
        /// 登录错误
        /// </summary>
        [Description("用户验证错误")]
        LoginError7 = 1007,

        /// <summary>
        /// 登录错误
        /// </summary>
        [Description("用户验证未知异常错误")]
        LoginError8 = 1008,

        /// <summary>
        /// 会员保存错误
        /// </summary>
        [Description("会员保存错误")]
        VIPError9 = 1009,
        /// <summary>
        /// 会员添加错误
        /// </summary>
        [Description("会员添加错误")]
        VIPError10 = 1010,

        /// <summary>
        /// 会员号已存在
        /// </summary>
        [Description("会员号已存在")]
        VIPError11 = 1011,
        /// <summary>
        /// 登录错误
        /// </summary>
        [Description("用户验证错误请求数据不完整")]
        LoginError12 = 1012,

        /// <summary>
        /// 数据下载异常
        /// </summary>
        [Description("数据下载异常")]
        DownData = 1013,

        /// <summary>
        /// 数据库操作错误
        /// </summary>
        [Description("数据库操作错误")]
        DbError1 = 2001,
        /// <summary>
        /// DB未知的异常错误
        /// </summary>
        [Description("数据访问层未知异常错误")]
        DbError2 = 2002,
        /// <summary>
        /// DB无记录
        /// </summary>
        [Description("无数据记录")]
        DbError3 = 2003,
        /// <summary>
        /// DB XML错误
        /// </summary>
        [Description("创建DB XML错误")]
        DbError4 = 2004,

        /// <summary>
        /// 未知的异常错误
        /// </summary>
        [Description("未知的异常错误")]
        Error404 = 4004,

        /// <summary>
        /// 数据必要信息没有输入
        /// </summary>
        [Description("数据必要信息没有输入")]
        Error405 = 4005,

         /// <summary>
        /// 数据正常返回，但查无此数据
        /// </summary>
        [Description("数据正常返回，但查无此数据")]
        Sure = 5001,

        #region 授权服务器请求数据

        /// <summary>
        /// 客户端请求链接非法
        /// </summary>
        [Description("授权服务器非法请求")]
        SerErrorRequest = 6001,

        /// <summary>
        /// 授权未通过
        /// </summary>
        [Description("授权服务器未通过")]
        Sercheck1 = 6002,
        /// <summary>
        /// 无法连接授权服务器
        /// </summary>
        [Description("无法连接验证服务器")]
        Sercheck2 = 6003,
        /// <summary>
        /// 授权服务器非法或已挂了
        /// </summary>
        [Description("验证服务器异常错误")]
        Sercheck3 = 6004,

        /// <summary>
        /// 企业授权已过期
        /// </summary>
        [Description("企业授权已过期")]
        SerSoftTimeOut = 6005,
        /// <summary>
        /// 数据不合法
        /// </summary>
        [Description("授权服务器请求数据不合法")]
        SerDataCheck = 6006,
        /// <summary>
        /// Token过期或者非法，防盗
        /// </summary>
        [Description("授权服务器Token已过期或者非法")]
        SerTokenCheck = 6007

        #endregion
    }
}
