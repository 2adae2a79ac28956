using MILELOR.Food.Model.PrintModel;
using System.Collections.Generic;

namespace MILELOR.Food.DAL.Interface.CookPrint
{
    /// <summary>
    /// 出单状态
    /// </summary>
    public interface IDalCookStatus
    {
        /// <summary>
        /// 更新出单状态
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(bi_cookroomParam model);

        /// <summary>
        /// 获取打印份数
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="cbNo"></param>
        /// <param name="printRule"></param>
        /// <returns></returns>
        int GetOrderCount(int softId, string cbNo, string printRule);


        /// <summary>
        /// Counts print records for a desk change on the given order; unlike GetOrderCount it takes
        /// no print rule.
        /// </summary>
        int GetChangeDeskOrderCount(int softId, string cbNo);
        /// <summary>
        /// 出单状态列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        List<bi_cookroomParam> GetCookroomLst(bi_cookroomParam model);

        /// <summary>
        /// 插入出单状态
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Add(bi_cookroomParam model);
        /// <summary>
        /// 获取出单状态单条
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bi_cookroomParam GetCookroom(bi_cookroomParam model);

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryResult"></param>
        /// <returns></returns>
        List<bi_cookroomParam> GetPageLst(bi_cookroomParam condition, out MILELOR.Food.Model.PageQueryResult queryResult);
    }
}
