namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// sys_param ids as 019 FrmMainMilkTea reads them: the program title (1009) and the menu
    /// setting (1013), which FrmMainFood reads by number.
    /// </summary>
    public enum ValueTypeEnum
    {
        SYS_SoftName = Sys_systemEnum.E1009,
        SYS_SetMenu = Sys_systemEnum.E1013
    }
}
