/*
 * Reports this POS terminal's status to the server. The constructor fills one PosUserParam with
 * the soft id, a four-character branch prefix, IP address, computer name, trade number, terminal,
 * operator, the "PC" form and the local app version. UserLeave replaces any earlier background
 * thread with a new one that, when SysPara.Net is set, sends a "leave" update through SrvUpdate.
 * SrvUpdate uses the same encrypt, MD5 and NetRequest sequence as the other service calls, with
 * Condition.POSStatistics, and logs rather than throws on error.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Threading;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizPosUser
    {
        private PosUserParam param = new PosUserParam();

        /// <summary>
        /// 后台线程
        /// </summary>
        private Thread thread = null;
        private bool isUpdate = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BizPosUser()
        {
            HardwareEx hardware = new HardwareEx();
            param.softId = SysPara.softid;
            // BranchNo must have at least four characters or the constructor throws.
            param.branchNo = SysPara.BranchNo.Substring(0, 4);
            param.ipAddr = hardware.GetIPAddress();
            // The trade setting is sent as its integer value in text form.
            param.itemVer = ((int)SysPara.Trade).ToStringEx();
            param.jhNo = SysPara.Jh;
            param.operId = SysPara.operId;
            param.pcName = hardware.GetComputerName();
            param.posFrm = "PC";
            param.version = BizUpdateApp.BizGetLocalVer();
        }

        /// <summary>
        /// 用户上线
        /// </summary>
        public void UserLogin()
        {
        }

        /// <summary>
        /// 服务器更新操作
        /// </summary>
        /// <param name="operType">操作 login/leave</param>
        private void SrvUpdate(string operType)
        {
            try
            {
                // The shared param field is changed before serialising, so the last operation type
                // stays in it.
                param.operType = operType;
                Result result = new Result();
                string key = SysPara.Key;
                string JSonPara = JsonHelp.ToString<PosUserParam>(param);
                string ElectionPara = IOEDString.Request(JSonPara, key.Substring(0, 8));
                string EConfirm = HashEncode.GetMD5(ElectionPara);
                Result ret = PosProxy.NetRequest(Condition.POSStatistics, ElectionPara, EConfirm, key);
                string sResult = ret.oResult.ToStringEx();
                Result sRet = JsonHelp.ToObject<Result>(sResult);
                if (ret.bResult && sRet.bResult)
                    result = JsonHelp.ToObject<Result>(sRet.oResult.ToStringEx());
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BizPosUser), ex);
            }
        }

        public void UserLeave()
        {
            try
            {
                isUpdate = false;
                if (thread != null)
                {
                    // Any exception from stopping the earlier thread is ignored, so a new thread
                    // is always started.
                    thread.Abort();
                }
            }
            catch
            {
            }
            thread = new Thread(new ThreadStart(() =>
            {
                if (SysPara.Net) SrvUpdate("leave");
            }));
            // As a background thread it does not keep the process alive, so the leave report may
            // not finish if the application exits first.
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
