/*
 * Declares reads of distribution prices: a DataTable lookup by a price condition, and a list by
 * softid and branch_jg.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Data;


namespace MILELOR.Food.DAL
{
    public interface IDalDistPrc
    {

        #region BasicMethod

        /// <summary>
        /// 查询商品配送价格
        /// </summary>
        DataTable GetbranchPrice(bi_distprcParam param);

        #endregion  BasicMethod
        List<bi_distprcParam> GetRedisData(int softid, string branch_jg);


    }

}
