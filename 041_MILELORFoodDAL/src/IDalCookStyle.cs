/*
 * Declares reads of cooking style records. The paged query returns its paging details through
 * PageQueryResult, and GetRedisData reads by softid alone.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;
using MILELOR.Food.Model.PrintModel;


namespace MILELOR.Food.DAL
{
    public interface IDalCookStyle
    {
        /// <summary>
        /// 查询制作方法表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="queryResult">分页条件</param>
        List<bi_cbstyleParam> GetPageLst(bi_cbstyleParam condition, out PageQueryResult queryResult);
        List<bi_cbstyleParam> GetRedisData(int softid);
    }

}
