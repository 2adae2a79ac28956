namespace MILELOR.Food.POS.ServiceModel.Enum
{
    /// <summary>
    ///  订座获取菜品列表 错误
    /// </summary>
    public enum ErrCodeType
    {
        /// <summary>
        /// 失败
        /// </summary>
        Code0000 = 9999,
        /// <summary>
        /// 工作时段不符合
        /// </summary>
        Code1000 = 1000,
        /// <summary>
        /// 不是送餐时间
        /// </summary>
        Code1001 = 1001,
        /// <summary>
        /// 版本不匹配
        /// </summary>

        Code1002 = 1002,
        /// <summary>
        /// 版本异常
        /// </summary>
        Code1003 = 1003,
        /// <summary>
        /// 被禁用
        /// </summary>
        Code1004 = 1004

    }
}
