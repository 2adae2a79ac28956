/*
 * Declares a subclass of BaseCommon that adds no members of its own.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
namespace MILELOR.Food.DAL
{
    public class VipFlowCommon : BaseCommon
    {

    }
}
