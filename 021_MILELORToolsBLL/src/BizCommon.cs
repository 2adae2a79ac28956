/*
 * Provides small shared helpers. NetTest turns any exception from PosProxy.TestNet into false, and
 * GetZipType always returns "zip".
 */
using MILELOR.Utility;
using MILELOR.Tools.DAL;
using MILELOR.Tools.Model;

namespace MILELOR.Tools.BLL
{
    public class BizCommon
    {
        public static bool NetTest()
        {
            bool flag = false;
            try
            {
                flag = PosProxy.TestNet();
            }
            catch
            {
                flag = false;
            }
            return flag;
        }

        public static string GetZipType()
        {
            string ZipType = "zip";
            return ZipType;
        }
    }
}
