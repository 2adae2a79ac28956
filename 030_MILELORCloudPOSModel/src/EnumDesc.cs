namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// The codes 043 FrmMainFood reads under this name: a log of another kind (the cash box that
    /// failed to open) and, at start, the sys_param ids that 019's same start reads by number (the
    /// network-state setting 1013 and the program title 1009).
    /// </summary>
    public static class EnumDesc
    {
        public enum POS_LOG
        {
            OTHER = LogType.Other
        }

        public enum SysParaEnum
        {
            StorageBin = Sys_systemEnum.E1013,
            BarcodeLength = Sys_systemEnum.E1009
        }
    }
}
