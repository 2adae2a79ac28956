namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 销售订货明细的商品款码 (so_details.detailmoreLst)
    /// </summary>
    public class mi_detailmores
    {
    }
}
