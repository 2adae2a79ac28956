namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 盘点助手下载地址
    /// </summary>
    public class FrmDownPD : FrmDown
    {
        public FrmDownPD() : base("盘点助手下载", cfg => cfg.pd_url)
        {
        }
    }
}
