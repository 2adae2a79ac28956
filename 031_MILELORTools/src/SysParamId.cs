namespace MILELOR.Tools
{
    /// <summary>
    /// Ids of the system parameters (sys_systemParam.sys_id) that the new barcode screen reads
    /// and saves; the same settings as SysParamKey, under the names this screen gives them.
    /// </summary>
    public enum SysParamId
    {
        DEFAULT_MODL_NAME = 2002,
        BarPRINT_SYSID_STOCK_NUM = 3001,
        BARPRINT_SYSID_WEIGHT_S = 4001,
        BARPRINT_SYSID_WEIGHT_V = 4002,
        BarPRINT_SYSID_STOCKNUM = 6001
    }
}
