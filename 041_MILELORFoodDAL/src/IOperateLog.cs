/*
 * pos_log contract: the highest flow number per softid, an Insert that returns nothing, and all
 * logs for a softid as a DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 操作日志(pos_log)
    /// </summary>
    public interface IOperateLog
    {
        int GetMaxFlow(int softid);

        void Insert(pos_log model);

        DataTable GetAllLog(int softid);
    }
}
