/*
 * Manages a ScanerHook that captures scanner input for the given window. StartHook builds and
 * installs a new hook under a lock, StopHook removes the current one, and GetPayCode reads the
 * captured string for a message's WParam into the shared SysPara state. All errors are logged
 * rather than thrown.
 */
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Utility;
using System;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 获取扫码枪数据
    /// </summary>
    public class BizPayCodeHook
    {
        /// <summary>
        /// Static, so one lock is shared by every instance when starting hooks.
        /// </summary>
        public static object objCode = new object();

        private ScanerHook listener = new ScanerHook();

        /// <summary>
        /// 开始监听
        /// </summary>
        public void StartHook(IntPtr winPtr)
        {
            try
            {
                System.Threading.Monitor.Enter(objCode);

                // Replaces the listener field; StopHook and GetPayCode act on whichever listener
                // was installed last.
                listener = new ScanerHook();
                bool bhook = listener.IniHook(winPtr);
                Log.WriteDebug("钩子启动状态:" + bhook.ToString());
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPayCodeHook), ex);
            }
            finally
            {
                // Releases the lock even when IniHook throws.
                System.Threading.Monitor.Exit(objCode);
            }
        }

        /// <summary>
        /// 停止监听
        /// </summary>
        public void StopHook()
        {
            try
            {
                bool blHook = listener.DisHook();
                Log.WriteDebug("钩子注销状态:" + blHook.ToString());
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPayCodeHook), ex);
            }
        }

        /// <summary>
        /// 获取数据监听
        /// </summary>
        /// <param name="WParam"></param>
        public void GetPayCode(IntPtr WParam)
        {
            try
            {
                Log.WriteDebug("WParam:" + WParam.ToString());
                string sData = listener.GetHookStr(WParam);
                if (!string.IsNullOrWhiteSpace(sData))
                {
                    // The counter rises only for non-blank data, but PayCode below is overwritten
                    // even with a blank or null string.
                    SysPara.PayCodeCount += 1;
                }
                SysPara.PayCode = sData;
                Log.WriteDebug("SysPara.PayCodeCount:" + SysPara.PayCodeCount.ToString());
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPayCodeHook), ex);
            }
        }

    }
}
