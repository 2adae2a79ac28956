/*
 * Declares access to detail rows of a company balance sheet. Add returns one CommandInfo, Update
 * returns a list of strings and Delete a single string, and Get reads by bookkeeping condition.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model.Bookkeeping;
using System.Collections.Generic;
namespace MILELOR.Food.DAL
{
    public interface ICmpytotDetailManager
    {
        CommandInfo Add(string sheet_no, rp_cmpyacc_tot_detail detail);

        /// <summary>
        /// 更新明细
        /// </summary>
        List<string> Update(rp_cmpyacc_tot_detail detail);

        List<rp_cmpyacc_tot_detail> Get(Model.Bookkeeping.BookkeepingParam condition);

        string Delete(int softid, string sheet_no);
    }
}
