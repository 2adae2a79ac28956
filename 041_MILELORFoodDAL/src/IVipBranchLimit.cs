/*
 * Declares reading VIP-area branch master and detail lists as DataTables, and checking whether a
 * branch is direct.
 */
using System.Data;

namespace MILELOR.Food.DAL
{
    public interface IVipBranchLimit
    {
        DataTable GetVipBranchMasterLst(int softid, string vipareaNo);

        DataTable GetVipBranchDetsilLst(int softid, string vipareaNo, string branchNo);

        bool IsDirectBranch(int softid, string branchNo);
    }
}
