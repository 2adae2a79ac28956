namespace MILELOR.Food.Moble
{
    /// <summary>
    /// Ids of the sys_system settings that FrmMain reads; written from its callers: FrmMoble reads the
    /// same two settings as 1006 (enterprise id) and 1015 (branch number).
    /// </summary>
    public class DicDataStoreCls
    {
        public enum 配置项
        {
            SoftId = 1006,
            BranchNo = 1015,
        }
    }
}
