using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.Model.spec;

namespace MILELOR.Food.DAL.Interface
{
    public interface IDalSpec
    {
        /// <summary>
        /// 依分公司、商品ID，取得当前商品的规格及现价。
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        spec_currentprice_result GetSpec_currentprice_result(int softid, string branch_jg, int item_id = 0);

        /// <summary>
        /// 返回softid中所有的商品的现价+最小规格
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        List<spec_currentprice_result> GetListSpec_currentprice_result(int softid);
    }
}
