namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 前台安卓收银下载地址
    /// </summary>
    public class FrmDownAndroid : FrmDown
    {
        public FrmDownAndroid() : base("前台安卓收银下载", cfg => cfg.haixing_url)
        {
        }
    }
}
