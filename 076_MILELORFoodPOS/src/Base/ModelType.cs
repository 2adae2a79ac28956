namespace MILELOR.Food.POS.Base
{
    /// <summary>
    /// Desk is 0, so an unset ModelType field means Desk.
    /// </summary>
    public enum ModelType
    {
        /// <summary>
        /// 普通模式
        /// </summary>
        Desk,

        /// <summary>
        /// 现场埋单模式
        /// </summary>
        Pay,

        /// <summary>
        /// 现场预下单模式
        /// </summary>
        PrePay
    }
}
