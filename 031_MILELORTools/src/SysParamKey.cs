namespace MILELOR.Tools
{
    /// <summary>
    /// Ids of the system parameters (sys_systemParam.sys_id) that the barcode screen reads and
    /// saves. Written from its callers: the numbers are those the other print screens use for the
    /// same settings (4001/4002 halve the sale/member price of weighed goods, 3001 shows stock,
    /// 6001 prints it, 5001 is the weight unit). The first commit names no number for the default
    /// barcode template: 2002 is chosen here, next to the label screen's 2001.
    /// </summary>
    public enum SysParamKey
    {
        BarCodeModel = 2002,
        IsPrintStockG = 3001,
        IsPrintWeightOrder = 4001,
        IsPrintWeightVipOrder = 4002,
        WeighUnit = 5001,
        IsPrintStockS = 6001
    }
}
