namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// sys_param ids as 064 FrmMainNewAI reads them, as numbers (Utils.ToStringEx of the value): the
    /// program title (1009), which FrmMainNew reads for the same label.
    /// </summary>
    public static class uposSysParam
    {
        public const int StoreName = (int)Sys_systemEnum.E1009;
    }
}
