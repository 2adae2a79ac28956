/*
 * Declares one update turning a print-master model into a DBUtility.CommandInfo.
 */
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.DAL.Interface
{
    public interface IPrintMasterManager
    {
        DBUtility.CommandInfo Update(pos_printmasterParam model);
    }
}
