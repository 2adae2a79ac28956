/*
 * Declares access to company master records keyed by softid and company number. The writes (add,
 * two updates, reversal update, delete) return CommandInfo objects rather than a result flag.
 * Exists, Get, GetSelCmpyNo, the paged GetPageLst and GetRedisData read data.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Collections.Generic;


namespace MILELOR.Food.DAL
{
    public interface ICmpyMasterManager
    {
        bool Exists(int softid, string cmpy_no);

        /// <summary>
        /// 添加单位
        /// </summary>
        CommandInfo Add(bi_cmpy_master model);

        /// <summary>
        /// 更新单位
        /// </summary>
        CommandInfo Update(bi_cmpy_master model);

        /// <summary>
        /// This overload takes a flow record instead of a master record.
        /// </summary>
        CommandInfo Update(Model.pos_cmpy_flowParam model);

        /// <summary>
        /// 反结帐修改
        /// </summary>
        CommandInfo UpdateReverFlow(Model.pos_cmpy_flowParam model);

        /// <summary>
        /// 删除单位主档
        /// </summary>
        CommandInfo Delete(int softId, string cmpyNo);

        /// <summary>
        /// 查询单位
        /// </summary>
        List<bi_cmpy_master> Get(int softid, string cmpt_no);

        int GetSelCmpyNo(int softid);

        /// <summary>
        /// Paging details come back through the out PageQueryResult, separate from the returned
        /// rows.
        /// </summary>
        List<bi_cmpy_master> GetPageLst(bi_cmpy_master condition, out PageQueryResult queryResult);

        List<bi_cmpy_master> GetRedisData(int softid);
    }
}
