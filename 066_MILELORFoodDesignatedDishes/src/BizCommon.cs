/*
 * Reads the IsCloudModel app setting and turns on SysParam.IsCloudModel when it parses as true. A
 * false or missing value never clears the flag, and an unparsable value is logged and the current
 * flag returned.
 */
using System;
using System.Configuration;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DesignatedDishes
{
    public class BizCommon
    {
        public static bool IsCloudModel()
        {
            string cloud;
            try
            {
                cloud = System.Configuration.ConfigurationManager.AppSettings["IsCloudModel"];
                if (System.Convert.ToBoolean(cloud))
                    SysParam.IsCloudModel = true;
                return SysParam.IsCloudModel;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizCommon), e);
            }
            return SysParam.IsCloudModel;
        }
    }
}
