/*
 * Declares bi_cookroom access scoped by softid and branch_jg: a name lookup by cb_no, list reads
 * by keys or by model, a per-branch GetRedisData list, and an Update that returns a CommandInfo
 * instead of a result flag.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL.Interface
{
    public interface ICbInfoManager
    {
        CommandInfo Update(bi_cookroomParam model);

        string GetName(int softid, string branch_jg, string cb_no);
        
        List<bi_cookroomParam> Get(int softid, string branch_jg, string cb_no);

        List<bi_cookroomParam> Get(bi_cookroomParam model);
        
        List<bi_cookroomParam> GetRedisData(int softid, string branch_jg);
    }
}
