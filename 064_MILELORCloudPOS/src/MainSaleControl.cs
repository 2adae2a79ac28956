namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 主销售界面的共享状态, as FrmMainNew reads it after repricing a sale for a member: a message
    /// for the cashier, shown once and then cleared.
    /// </summary>
    public static class MainSaleControl
    {
        /// <summary>
        /// 待提示的信息
        /// </summary>
        public static string strMes = string.Empty;
    }
}
