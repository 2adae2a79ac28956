/*
 * Defines numeric result codes, each tagged with a Chinese Description attribute that holds its
 * display text, plus an upload/download direction flag. The codes are grouped by range: 1000 is
 * success, 1001–1013 cover login, member and download failures, 2001–2005 cover database failures,
 * and 4004–4007 cover general and network failures.
 */
using System.ComponentModel;

namespace MILELOR.Cloud.POS.Transfer.Model
{
    /// <summary>
    /// 错误代码
    /// </summary>
    public enum ErrorCode
    {

        #region 正常
        /// <summary>
        /// Ok is the only success value, and every other member marks a failure.
        /// </summary>
        [Description("正确")]
        Ok = 1000,

        #endregion

        #region 用户错误未登录
        [Description("JSON没有获取Json数据")]
        LoginError1 = 1001,

        [Description("解密Json错误")]
        LoginError2 = 1002,

        [Description("MD5检验码错误")]
        LoginError3 = 1003,

        [Description("用户登录其它错误，异常")]
        LoginError4 = 1004,

        [Description("用户名密码错误")]
        LoginError5 = 1005,

        [Description("用户未登录或登录超时")]
        LoginError6 = 1006,

        [Description("用户验证错误")]
        LoginError7 = 1007,

        [Description("用户验证未知异常错误")]
        LoginError8 = 1008,
        #endregion

        #region 会员
        [Description("会员保存错误")]
        VIPError9 = 1009,

        [Description("会员添加错误")]
        VIPError10 = 1010,

        [Description("会员号已存在")]
        VIPError11 = 1011,
        #endregion

       
      /// <summary>
      /// LoginError12 and LoginError13 sit outside the regions but continue the 1000 range after
      /// 1011.
      /// </summary>
      [Description("用户验证错误请求数据不完整")]
        LoginError12 = 1012,
        
      [Description("下载数据异常")]
      LoginError13 = 1013,
        
      #region 服务的错误
        
        [Description("数据库操作错误")]
        DbError1 = 2001,

        [Description("数据访问层未知异常错误")]
        DbError2 = 2002,

        [Description("无数据记录")]
        DbError3 = 2003,

        [Description("创建DB XML错误")]
        DbError4 = 2004,

        [Description("开业清库")]
        DbError5 = 2005,

        /// <summary>
        /// 未知的异常
        /// </summary>
        [Description("未知的异常错误")]
        Error404 = 4004,

        /// <summary>
        /// 必要的参数没有被输入
        /// </summary>
        [Description("数据必要信息没有输入")]
        Error405 = 4005,

        /// <summary>
        /// 网络无法连接
        /// </summary>
        [Description("网络无法连接")]
        NetErr406 = 4006,

        /// <summary>
        /// 网络无法连接
        /// </summary>
        [Description("网络无法连接")]
        NetErr407 = 4007,
        #endregion

        // 064 FrmLoginSQB names the download check's codes DataVersion.BaseData (oResult 2005, an
        // opening clear-down) and AppCode.NetWorkError_4006/ApiServerError_4007 (064's csproj
        // aliases both names to this enum).
        BaseData = DbError5,
        /// <summary>
        /// Shares the value 4006 with NetErr406 and has no Description of its own. Enum.ToString on
        /// 4006 may return either name.
        /// </summary>
        NetWorkError_4006 = NetErr406,
        /// <summary>
        /// Shares 4007 with NetErr407, whose description text matches NetErr406 even though the two
        /// values differ.
        /// </summary>
        ApiServerError_4007 = NetErr407
    }

    /// <summary>
    /// 数据流方向
    /// </summary>
    public enum FlagType
    {
        /// <summary>
        /// 上传
        /// </summary>
        up_flag,

        /// <summary>
        /// 下载
        /// </summary>
        down_flag
    }
}
