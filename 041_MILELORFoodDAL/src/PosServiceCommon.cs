/*
 * Declares a BaseCommon subclass that adds no members of its own.
 */
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    public class PosServiceCommon : BaseCommon
    {
    }
}
