namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 活动主题 (BizTheme.SelectActivityTheme): the pay types the running activity accepts, as a JSON
    /// list of PayType, which 064 FrmMainNew reads before payment.
    /// </summary>
    public class ActivityTheme
    {
        public string payTypeJson { get; set; }
    }
}
