/*
 * Declares access to the detail rows of a company, keyed by softid and company number. Add and
 * Delete return a CommandInfo rather than a result flag, while Get, GetMaxSort and the paged
 * GetPageLst read rows.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    public interface ICmpyDetailManager
    {
        /// <summary>
        /// Returns the highest sort value among one company's detail rows.
        /// </summary>
        int GetMaxSort(int softid, string cmpy_no);

        /// <summary>
        /// 添加单位明细
        /// </summary>
        CommandInfo Add(int softid, string cmpy_no, bi_cmpy_detail detail, int sheet_sort);

        /// <summary>
        /// 删除明细
        /// </summary>
        CommandInfo Delete(int softid, string cmpy_no);

        /// <summary>
        /// 查询单位明细
        /// </summary>
        List<bi_cmpy_detail> Get(int softid, string cmpy_no);

        /// <summary>
        ///  查询明细分页，用于消费单明细
        /// </summary>
        List<bi_cmpy_detail> GetPageLst(bi_cmpy_master condition, out PageQueryResult queryResult);
    }
}
