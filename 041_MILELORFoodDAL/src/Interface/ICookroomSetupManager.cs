/*
 * Declares finding the cookroom entries for one item in a branch. Both softid and item id are
 * nullable ints.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL.Interface
{
    public interface ICookroomSetupManager
    {
        List<bi_cookroomParam> GetCb_No(int? softid, int? Item_id, string branch_no);
    }
}
