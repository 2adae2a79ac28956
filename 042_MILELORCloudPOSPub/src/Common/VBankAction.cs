using System.ComponentModel;

namespace MILELOR.Cloud.POS.Pub.Common
{
    /// <summary>
    /// vbank无人值守特殊调用命令
    /// </summary>
    public enum VBankAction
    {
        /// <summary>
        /// 无效实例
        /// </summary>
        [Description("未知")]
        None,

        /// <summary>
        /// 绑定门店
        /// </summary>
        [Description("绑定门店")]
        BindBranch,

        /// <summary>
        /// 查询无人值守状态
        /// </summary>
        [Description("无人值守状态查询")]
        QueryState,

        /// <summary>
        /// 无人值守状态切换
        /// </summary>
        [Description("无人值守状态切换")]
        SwitchState,

        /// <summary>
        /// 门店呼叫客服
        /// </summary>
        [Description("门店呼叫客服")]
        StoreCall,
    }
}
