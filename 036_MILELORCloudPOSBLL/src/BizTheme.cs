using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 活动主题, as 064 FrmMainNew asks for it before payment (a zero-amount line needs a password
    /// when the running theme accepts pay type "003"). Neither the local database nor the central
    /// service keeps activity themes, so no theme runs: its pay type list is empty.
    /// </summary>
    public static class BizTheme
    {
        /// <summary>
        /// 当前活动主题
        /// </summary>
        public static ActivityTheme SelectActivityTheme()
        {
            return new ActivityTheme() { payTypeJson = "[]" };
        }
    }
}
