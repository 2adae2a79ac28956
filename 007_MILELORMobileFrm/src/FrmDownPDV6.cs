namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// V6盘点助手下载地址
    /// </summary>
    public class FrmDownPDV6 : FrmDown
    {
        public FrmDownPDV6() : base("V6盘点助手下载", cfg => cfg.v6pd_url)
        {
        }
    }
}
