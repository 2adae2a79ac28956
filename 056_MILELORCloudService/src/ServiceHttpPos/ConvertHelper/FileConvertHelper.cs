/*
 * Provides a NetRequest entry point shaped like the other convert helpers that returns null for
 * any action and json.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;

namespace MILELOR.Cloud.Service.ServiceHttpPos.ConvertHelper
{
    class FileConvertHelper : BaseConvertHelper
    {

        public static Result NetRequest(Condition action, string json)
        {
            return null;
        }


    }
}
