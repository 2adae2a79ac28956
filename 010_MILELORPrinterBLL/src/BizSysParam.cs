/*
 * Wraps DalSysParam so callers can read or store system parameters without handling errors: each
 * method creates a fresh DAL object, logs any exception at debug level, and returns a fallback
 * instead.
 */
using System;
using System.Data;
using MILELOR.Printer.DAL;

namespace MILELOR.Printer.BLL
{
    /// <summary>
    /// 业务逻辑层类　BizSysParam 的摘要说明。
    /// </summary>
    public class BizSysParam
    {
        /// <summary>
        /// 取系统参数值
        /// </summary>
        /// <param name="sysid"></param>
        /// <returns></returns>
        public static string GetValue(string sysid)
        {
            string result=string.Empty;
            try
            {
                DalSysParam paramDb = new DalSysParam();
                // The lookup is scoped by the current SysPara.softid converted to a string; on
                // exception the empty string is returned.
                result = paramDb.GetValue(MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.Printer.Model.SysPara.softid), sysid);
            }
            catch(Exception ex)
            {
                MILELOR.Utility.Log.WriteDebug(typeof(BizSysParam),(object)ex);
            }

            return result;
        }


        /// <summary>
        /// 本地系统参数存储
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static bool SaveValue(MILELOR.Printer.Model.Sys_systemParam param)
        {
            
            bool result = false;
            try
            {
                DalSysParam paramDb = new DalSysParam();
                // The DAL is always called with "down" as its second argument; false is returned
                // when it throws.
                result = paramDb.SaveValue(param, "down");
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteDebug(typeof(BizSysParam), (object)ex);
            }

            return result;
        }


    }


}
