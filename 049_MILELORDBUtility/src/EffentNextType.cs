namespace MILELOR.DBUtility
{
    /// <summary>
    /// 准备执行、特殊操作类型枚举
    /// </summary>
    public enum EffentNextType
    {
        /// <summary>
        /// 无效果的类型
        /// </summary>
        None = 0,


        /// <summary>
        /// 当存在指定操作的时候继续往下的类型
        /// </summary>
        WhenHaveContine = 1,

        /// <summary>
        /// 当不存在指定操作的时候就继续往下的类型
        /// </summary>
        WhenNoHaveContine = 2,

        /// <summary>
        /// 必须要执行多少行的类型
        /// </summary>
        ExcuteEffectRows = 3,

        /// <summary>
        /// 特殊的判断，
        /// </summary>
        SolicitationEvent = 4
    }
}
