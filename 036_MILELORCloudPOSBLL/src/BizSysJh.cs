using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;
using System;
using System.Data;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 系统机号
    /// </summary>
    public class BizSysJh
    {
        DalSysJh sysJh;

        public BizSysJh()
        {
            sysJh = new DalSysJh();
        }

        /// <summary>
        /// 获取机号的终端类型
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="branchNo"></param>
        /// <param name="jhNo"></param>
        /// <returns></returns>
        public string GetJhTerminal(int softId, string branchNo, string jhNo)
        {
            object obj = null;
            try
            {
                // If the lookup throws, the error is logged and not rethrown. obj then stays
                // null, so no terminal type is returned.
                obj = sysJh.GetJhTerminal(softId, branchNo, jhNo);
            }
            catch (Exception ex)
            {
                // The log entry is tagged with this class's type, so failures can be traced to the
                // terminal lookup.
                Log.WriteLog(typeof(BizSysJh), ex);
            }

            return obj.ToStringEx();
        }

        /// <summary>
        /// 获取机号信息
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetJhDt(string softId, string branchNo)
        {
            DataTable dt = null;
            try
            {
                dt = sysJh.GetJhDt(softId, branchNo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysJh), ex);
            }

            return dt;
        }
    }
}
