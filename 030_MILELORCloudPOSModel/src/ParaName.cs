namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// sys_param ids as 019 FrmMainFood names them: the program title (1009, which it also reads
    /// by number).
    /// </summary>
    public enum ParaName
    {
        POSTitle = Sys_systemEnum.E1009
    }
}
