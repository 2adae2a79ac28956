/*
 * Gives derived data classes shared static access to the SetupSet singleton.
 */
namespace MILELOR.Cloud.POS.DAL
{
    using MILELOR.DBUtility;
    using MILELOR.Utility;
    using MILELOR.Cloud.POS.Model;

    public class DalBase
    {
        protected static SetupSet setupSet => SetupSet.Instance;

  
    }
}
