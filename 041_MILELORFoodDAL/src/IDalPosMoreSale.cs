/*
 * Single-method contract: Account takes a PosMoreSaleParam and reports its outcome as a BizResult.
 */
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 多桌并单管理器
    /// </summary>
    public interface IDalPosMoreSale
    {
        BizResult Account(PosMoreSaleParam param);
    }
}
