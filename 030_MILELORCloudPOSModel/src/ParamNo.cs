namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// sys_param ids as 064 FrmMainNew reads them by number: the program title (1009).
    /// </summary>
    public enum ParamNo
    {
        系统名称 = Sys_systemEnum.E1009
    }
}
