/*
 * Checks whether the POS server in SysPara.svrAddr can be reached, and switches that shared
 * address among backup servers. NetPing first pings the host part of the address. When the ping
 * fails, it falls back to PosProxy.TestNet against the same address. TestNet tries three backup
 * addresses in order and writes each into SysPara.svrAddr before testing it, so every later
 * request uses whichever address is left there.
 */
using System;
using MILELOR.Printer.Model;
using System.Net.NetworkInformation;

namespace MILELOR.Printer.BLL
{
    /// <summary>
    /// 通用的业务处理
    /// </summary>
    public class BizCommon
    {

        /// <summary>
        /// 网络检测状态
        /// </summary>
        /// <returns></returns>
        public static bool NetPing()
        {
            var bResult = false;
            Ping ping = null;
            try
            {
                ping = new Ping();
                var addr = SysPara.svrAddr;
                var uri = new Uri(addr);
                var hostOrAddress = uri.Host;
                var reply = ping.Send(hostOrAddress);
                if (reply != null)
                {
                    if (reply.Status == IPStatus.Success)
                    {
                        bResult = true;
                    }
                }
                else
                {
                    bResult = false;
                }
            }
            catch
            {
                bResult = false;
            }
            finally
            {
                // This runs on every failure path (a null reply, a non-success status, or an
                // exception such as an address that cannot be parsed), so a failed ping still lets
                // the service-level test decide.
                if (!bResult)
                    bResult = PosProxy.TestNet();
                ping.Dispose();
                ping = null;
            }
            return bResult;
        }

        public static string GetZipType()
        {
            const string sResult = "zip";

            return sResult;
        }




        /// <summary>
        /// 测试网络连接
        /// </summary>
        /// <returns></returns>
        public static bool TestNet(string Service2, string Service3, string Service4)
        {
            MILELOR.Utility.Log.WriteLog(typeof (BizCommon), "POS服务1连接失败，尝试连接POS服务2!");
            // Stops at the first address that tests true; if none does, SysPara.svrAddr stays set
            // to Service4.
            SysPara.svrAddr = Service2;
            var bResult = PosProxy.TestNet();
            if (bResult == false)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizCommon), "POS服务2连接失败，尝试连接POS服务3!");
                SysPara.svrAddr = Service3;
                bResult = PosProxy.TestNet();
                if (bResult == false)
                {
                    MILELOR.Utility.Log.WriteLog(typeof(BizCommon), "POS服务3连接失败，尝试连接POS服务4!");
                    SysPara.svrAddr = Service4;
                    bResult = PosProxy.TestNet();
                }
            }
            return bResult;
        }
    }
}
