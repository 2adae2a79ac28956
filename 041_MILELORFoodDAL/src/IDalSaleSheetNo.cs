using MILELOR.Food.Model;
using System.Data.SqlClient;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Both methods take the whole sheet-number row; there is no keyed lookup here.
    /// </summary>
    public interface IDalSaleSheetNo
    {
        /// <summary>
        /// 新增方法
        /// </summary>
        /// <param name="model">订单号</param>
        /// <returns></returns>
        bool Add(pos_t_sheetnoParam model);

        /// <summary>
        /// 更新方法
        /// </summary>
        /// <param name="model">订单号</param>
        /// <returns></returns>
        bool Update(pos_t_sheetnoParam model);
    }
}
