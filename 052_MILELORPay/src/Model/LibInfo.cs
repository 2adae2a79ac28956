using System.Collections.Generic;
namespace MILELOR.Pay.Model
{
    /// <summary>
    /// 支付Lib列表
    /// </summary>
    public class LibLst
    {
        /// <summary>
        /// Each entry pairs an app handle from init with a lib id and its parameter string. The
        /// list is not initialised, so it stays null until it is assigned or deserialised, and
        /// callers must check before iterating.
        /// </summary>
        public List<LibInfo> list { get; set; }
    }
    /// <summary>
    /// 支付Lib对象
    /// </summary>
    public class LibInfo
    {
        /// <summary>
        /// 生成的应用程序句柄，通过InitAPI表中的init得到
        /// </summary>
        public nint app_hand { get; set; }

        /// <summary>
        /// Lib Id 值，例如：VPayUI.dll
        /// </summary>
        public string lib_id { get; set; } = string.Empty;

        /// <summary>
        /// 对应lib的参数，值要求格式{funid：函数名，param：传参数}
        /// </summary>
        public string lib_param { get; set; } = string.Empty;
    }

    /// <summary>
    /// 初始化返回数据
    /// </summary>
    public class lib_param
    {
        /// <summary>
        /// 功能函数名称（sPayInit： 支付初始化，sOptFunc： 对外部提供非支付相关的扩展功能）
        /// </summary>
        public string funid { get; set; } = "VPayInit";

        /// <summary>
        /// 对应funid的参数
        /// </summary>
        public string param { get; set; } = string.Empty;

        /// <summary>
        /// funid＝sOptFunc 时存在 
        /// </summary>
        public string? ext_id { get; set; }
    }
}
