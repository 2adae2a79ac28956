/*
 * Reads and saves system parameters through DalSysParam, logging any exception and returning an
 * empty string or false in its place.
 */
using System;
using System.Data;

using MILELOR.Import.DAL;
using MILELOR.Utility;
using MILELOR.Import.Model;
namespace MILELOR.Import.BLL
{
   public class BizSysParam
    {
        public static string GetValue(string sysid)
        {
            string sval = string.Empty;
            try
            {
                DalSysParam dalsparam = new DalSysParam();
                // The lookup is scoped to SysPara.softid, converted to a string first.
                sval = dalsparam.GetValue(UtilityHandler.ToStringEx(SysPara.softid), sysid);
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizSysParam), ex);
            }
            return sval;
        }

        public static bool SaveValue(Sys_systemParam param)
        {
            bool result = false;
            try
            {
                DalSysParam dalsparam = new DalSysParam();
                // The literal "down" is passed to the data layer with every save; this method
                // offers no other mode.
                result = dalsparam.SaveValue(param, "down");
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizSysParam), ex);
            }
            return result;
        }
    }
}
