/*
 * Looks up a branch's name for the current SysPara.softid through DalBranchInfo; any exception is
 * logged and swallowed, so a failed lookup returns an empty string instead of throwing.
 */
using System;
using MILELOR.Utility;
using MILELOR.Import.Model;
using MILELOR.Import.DAL;

namespace MILELOR.Import.BLL
{
    public class BizBranchInfo
    {
        public static string GetBranch_name(string branch_no)
        {
            string sBranchName=string.Empty;
            try
            {
                DalBranchInfo dalBranchInfo = new DalBranchInfo();
                sBranchName = dalBranchInfo.GetBranch_Name(SysPara.softid, branch_no);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBranchInfo), ex);
            }
            return sBranchName;
        }
    }
}
