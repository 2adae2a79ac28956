namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 功能描述：订单核销
    /// Written for FrmSoreExchange, whose button opens it; no part holds this screen or shows
    /// what it does beyond its title, so it is a plain window.
    /// </summary>
    public partial class FrmOrderVerify : FrmBaseNew
    {
        public FrmOrderVerify()
        {
            InitializeComponent();
        }
    }
}
