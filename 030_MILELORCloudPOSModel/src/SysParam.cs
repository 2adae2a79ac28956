namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// sys_param ids as 043 FrmMainMilkTea reads them: the program title (1009).
    /// </summary>
    public enum SysParam
    {
        p1009 = Sys_systemEnum.E1009
    }
}
