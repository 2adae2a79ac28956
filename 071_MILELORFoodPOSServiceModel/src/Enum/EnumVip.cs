namespace MILELOR.Food.POS.ServiceModel.Enum
{
    /// <summary>
    /// 会员类型
    /// </summary>
    public enum EnumVip
    {
        /// <summary>
        /// 外卖会员
        /// </summary>
        WMVip = 0
    }
}
