/*
 * Declares access to company balance sheet masters. Add, ApproveMaster and SetApproveDate return
 * CommandInfo objects, Update and Delete return strings, and NotApprove returns nothing.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model.Bookkeeping;
using System.Collections.Generic;
namespace MILELOR.Food.DAL
{
    public interface ICmpytotMasterManager
    {
        /// <summary>
        /// 反审核
        /// </summary>
        void NotApprove(rp_cmpyacc_tot_master condition);

        /// <summary>
        /// 插入单位余额主表
        /// </summary>
        CommandInfo Add(rp_cmpyacc_tot_master condition);

        /// <summary>
        /// 已系统日期为准修改日期
        /// </summary>
        string Update(rp_cmpyacc_tot_master condition);

        /// <summary>
        /// 审核单据
        /// </summary>
        CommandInfo ApproveMaster(int softid, string sheet_no);

        /// <summary>
        /// 设置审核日期为最后日期
        /// </summary>
        CommandInfo SetApproveDate(int softid, string sheet_no);

        /// <summary>
        /// Reads masters by the same BookkeepingParam condition type that the balance detail and
        /// flow queries take.
        /// </summary>
        List<rp_cmpyacc_tot_master> Get(BookkeepingParam condition);

        string Delete(int softid, string sheet_no);
    }
}
