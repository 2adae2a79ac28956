namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 优先级枚举
    /// </summary>
    public enum PriEnum
    {
        /// <summary>
        /// 组织
        /// </summary>
        Org, 
        /// <summary>
        /// 现实
        /// </summary>
        Real, 
        /// <summary>
        /// 销售
        /// </summary>
        Sale 
    }
}
