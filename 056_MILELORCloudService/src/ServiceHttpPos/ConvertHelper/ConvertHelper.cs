using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.Service.ServiceHttpPos.ConvertHelper
{
    /// <summary>
    /// Routes the requests of new-style terminals (SysPara.IsNewPos) to the request converters;
    /// PosProxy.NetRequest hands every action but the large product picture to it.
    /// </summary>
    public class ConvertHelper : BaseConvertHelper
    {
        /// <summary>
        /// Dispatches one request to the file converter. A Condition that no converter handles
        /// gives null, as in the converters themselves; key is not needed by FileConvertHelper.
        /// </summary>
        public static Result NetRequest(Condition action, string json, string key)
        {
            return FileConvertHelper.NetRequest(action, json);
        }
    }
}
