namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// The ids 043 FrmMainFood reads and logs under this name: the program title (sys_param 1009,
    /// as 019 reads it after a reconnect) and a changed price (the LogType of the price change).
    /// </summary>
    public enum SiritParam
    {
        SOFTNAMELOCAL = Sys_systemEnum.E1009,
        CHANGEPRICE = LogType.EditPrice
    }
}
