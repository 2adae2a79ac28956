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
        Sale,
        // 042's purchase screens (FrmBuyInbound, FrmBuyOutbound) ask GetPIRealPrc for the last
        // inbound / first entered price and put it in the original-price column: the Org price.
        入库价格 = Org,
        第一次录入价 = Org
    }
}
