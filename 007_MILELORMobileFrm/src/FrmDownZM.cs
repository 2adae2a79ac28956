namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 专卖下载地址
    /// </summary>
    public class FrmDownZM : FrmDown
    {
        public FrmDownZM() : base("专卖下载", cfg => cfg.zm_url)
        {
        }
    }
}
