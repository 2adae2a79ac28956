/*
 * Reads the "IsCloudModel" app setting and switches SysParam.IsCloudModel on only when the setting
 * parses as true; a false setting never switches it off.
 */
using System;
using System.Configuration;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;

namespace MILELOR.Food.Printer
{
    public class BizCommon
    {
        public static bool IsCloudModel()
        {
                string t = string.Empty;

        try
        {
            t = System.Configuration.ConfigurationManager.AppSettings["IsCloudModel"];

            // A missing key gives null, which Convert.ToBoolean treats as false. Non-boolean text
            // throws a FormatException, which is logged before the current flag is returned.
            if (Convert.ToBoolean(t)) SysParam.IsCloudModel = true;

            return SysParam.IsCloudModel;
        }
        catch (Exception ex)
        {
            Log.WriteLog(typeof(BizCommon), ex);
        }

        return SysParam.IsCloudModel;
        }
    }
}
