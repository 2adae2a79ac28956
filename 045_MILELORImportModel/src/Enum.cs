using System.ComponentModel;

namespace MILELOR.Import.Model
{
    /// <summary>
    /// 单据类型
    /// </summary>
    public enum SellWay : byte
    {
        /// <summary>
        /// 销售单
        /// </summary>
        [Description("销售单")]
        Sale = 11,
        /// <summary>
        /// 挂单
        /// </summary>
        [Description("挂单")]
        HangUp = 21,
        /// <summary>
        /// 退货销售
        /// </summary>
        [Description("退货销售单")]
        ReturnGds = 31,
        /// <summary>
        /// 顾客存取
        /// </summary>
        DCBUp = 41
    }    

    /// <summary>
    /// 系统静态栏目
    /// </summary>
    public enum Sys_systemEnum
    {
        /// <summary>
        /// 销售上传
        /// </summary>
        E1001 = 1001,
        /// <summary>
        /// 交易上传
        /// </summary>
        E1002 = 1002,
        /// <summary>
        /// 日志上传
        /// </summary>
        E1003 = 1003,
        /// <summary>
        /// 数据下载-基础资料下载
        /// </summary>
        E1004 = 1004,
        /// <summary>
        /// 服务器配置
        /// </summary>
        E1005 = 1005,
        /// <summary>
        /// 文件配置
        /// </summary>
        E1006 = 1006,
        /// <summary>
        /// 数据下载
        /// </summary>
        E1007 = 1007,
        /// <summary>
        /// 数据上载
        /// </summary>
        E1008 = 1008,
        /// <summary>
        /// 营业员
        /// </summary>
        E1009 = 1009,
        /// <summary>
        /// 收款员
        /// </summary>
        E1010 = 1010,
        /// <summary>
        /// 会员卡
        /// </summary>
        E1011 = 1011,
        /// <summary>
        /// 组色码
        /// </summary>
        E1012 = 1012,
        /// <summary>
        /// 系统配置
        /// </summary>
        E1013 = 1013,
        /// <summary>
        /// 网点管理
        /// </summary>
        E1014 = 1014,
        /// <summary>
        /// 数据采集系统初始化
        /// </summary>
        E1015 = 1015,
        /// <summary>
        /// 数据采集系统导出
        /// </summary>
        E1016 = 1016,
    }
     
    /// <summary>
    /// 上传类型
    /// </summary>
    public enum UpInfo
    {
        /// <summary>
        /// 销售
        /// </summary>
        Sale,
        /// <summary>
        /// 交易
        /// </summary>
        Deal,
        /// <summary>
        /// 日志
        /// </summary>
        Log
    }
}
