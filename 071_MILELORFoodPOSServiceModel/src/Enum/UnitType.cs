namespace MILELOR.Food.POS.ServiceModel.Enum
{
    /// <summary>
    /// 餐桌类型
    /// </summary>
    public enum UnitType
    {
        /// <summary>
        /// 小桌
        /// </summary>
        Small = 0,
        /// <summary>
        /// 包房
        /// </summary>
        Big = 1
    }

}
