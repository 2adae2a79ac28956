namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizSale
    {
    }
}
