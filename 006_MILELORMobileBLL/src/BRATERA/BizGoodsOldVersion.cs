namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// 产品信息
    /// </summary>
    public class BizGoodsOldVersion
    {
    }
}
