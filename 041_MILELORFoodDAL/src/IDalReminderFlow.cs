using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;


namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Kitchen reminder flow, numbered for each branch.
    /// </summary>
    public interface IDalReminderFlow
    {
        /// <summary>
        /// The next flow number is taken for each tenant and branch, not worldwide.
        /// </summary>
        int GetMaxFlow(int softid, string branch_no);
        /// <summary>
        /// This overload takes the flow number from the caller and returns a command for a batch;
        /// the bool overload writes at once.
        /// </summary>
        CommandInfo Add(pos_reminder_flowParam model, int flow);
        /// <summary>
        /// Writes straight away; the caller cannot put this write in a shared batch.
        /// </summary>
        bool Add(pos_reminder_flowParam model);

        /// <summary>
        /// 根据条件查询列表及总记录数
        /// </summary>
        /// <param name="param"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        List<pos_reminder_flowParam> GetPageLst(pos_reminder_flowParam param, out int iPageSize);

        /// <summary>
        /// 根据条件查询列表
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        List<pos_reminder_flowParam> GetLst(int softid,string branch_jg, string sheetNo);
    }
}
