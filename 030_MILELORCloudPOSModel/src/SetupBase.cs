/*
 * Base class that gives subclasses a static protected shortcut to the shared SetupSet.Instance.
 */
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Model
{
    public class SetupBase
    {
        protected static SetupSet setupSet => SetupSet.Instance;
    }
}
