using System;

namespace MILELOR.Pay
{
    /// <summary>
    /// 初始化AI扩展接口数据
    /// </summary>
    public class InitializeAIFaceData
    {

        /// <summary>
        /// 上下文对象
        /// </summary>
        public nint app_hand { get; set; }

        /// <summary>
        /// 模块ID，接入动态库模块名称
        /// </summary>
        public string lib_id { get; set; } = "VExtCore.dll";

        /// <summary>
        /// 模块参数信息
        /// </summary>
        public string lib_param { get; set; } = string.Empty;

   
    }
}
