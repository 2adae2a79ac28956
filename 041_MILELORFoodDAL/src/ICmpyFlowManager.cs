/*
 * Declares access to company flow records (pos_cmpy_flow). They can be read by a bookkeeping
 * condition, by softid with a date range and company number, or by softid and company alone. Add
 * and UpdateReverFlag return CommandInfo objects rather than a result flag.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model.Bookkeeping;
using System.Collections.Generic;
namespace MILELOR.Food.DAL
{
    public interface ICmpyFlowManager
    {
        List<pos_cmpy_flow> GetCmpyList(Model.Bookkeeping.BookkeepingParam condition);

        List<pos_cmpy_flow> GetCmpyList(int softid, string begin_date, string end_date, string cmpy_no);

        /// <summary>
        /// The date bounds are passed as strings, so their format is set by the implementation.
        /// </summary>
        List<pos_cmpy_flow> Get(int softid, string begin_date, string end_date, string cmpy_no);

        List<pos_cmpy_flow> Get(int softid, string cmpy_no);

        /// <summary>
        /// 添加单位往来账目
        /// </summary>
        CommandInfo Add(Model.pos_cmpy_flowParam model);

        /// <summary>
        /// 更新冲账标记
        /// </summary>
        CommandInfo UpdateReverFlag(Model.pos_cmpy_flowParam model, string rever_flag, string oper_date);
    }
}
