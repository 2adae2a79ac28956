namespace MILELOR.Tools
{
    /// <summary>
    /// Ids of the system parameters that halve the printed sale price (4001) and member price
    /// (4002) of weighed goods, as the label screen's comments give them.
    /// </summary>
    public enum SysParName
    {
        NewPrintOrgPirce = 4001,
        WeightsPrice = 4002
    }
}
