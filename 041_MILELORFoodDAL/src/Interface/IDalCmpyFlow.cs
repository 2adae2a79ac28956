/*
 * Declares adding a company flow record and calling UpdateReverFlow on one; each returns a bool.
 */
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.Interface
{
    public interface IDalCmpyFlow
    {
        bool Add(pos_cmpy_flowParam model);

        bool UpdateReverFlow(pos_cmpy_flowParam model);
    }
}
