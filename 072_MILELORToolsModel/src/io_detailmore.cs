namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 要货单明细的商品款码 (io_detail.detailmoreLst)
    /// </summary>
    public class io_detailmore
    {
    }
}
