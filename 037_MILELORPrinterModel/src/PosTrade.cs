namespace MILELOR.Printer.Model
{
    /// <summary>
    /// 交易类型
    /// </summary>
    public enum PosTrade : byte
    {
        /// <summary>
        /// 零售收银
        /// </summary>
        Business = 1,
        /// <summary>
        ///堂食收银
        /// </summary>
        Food = 2,
        /// <summary>
        /// 自助收银
        /// </summary>
        SelfService = 3,
    }
}
