/*
 * Hosts one socket server for requests from the mobile side, and only in cloud mode. The single
 * instance is created lazily with double-checked locking, and its constructor starts the server on
 * the port read from app settings. Stop and Send do nothing outside cloud mode, and all socket
 * errors are logged, not thrown.
 */
using System;
using System.Configuration;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Utility.SocketEx;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// PC端接收移动端发送的请求信息
    /// </summary>
    public class BizSocketServer
    {
        private static readonly object locker = new object();

        private static BizSocketServer _instance = null;

        public static BizSocketServer Instance
        {
            get
            {
                // The second null check inside the lock stops two threads that both saw null from
                // creating two servers.
                if (_instance == null)
                {
                    lock (locker)
                    {
                        if (_instance == null)
                        {
                            _instance = new BizSocketServer();
                        }
                    }
                }
                return _instance;
            }
        }

        public MILELOR.Utility.SocketEx.ServerHelper Server;

        private BizSocketServer()
        {
            // Outside cloud mode Server stays null, so Send returns early.
            if (!SysParam.IsCloudModel) return;
            try
            {
                // If the port or the start fails, the error is logged. Server may then stay null,
                // or hold a server that never started.
                string port = GetPort();
                Server = new ServerHelper(port);
                Server.Start();
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        public void Stop()
        {
            if (!SysParam.IsCloudModel) return;
            try
            {
                Server?.Stop();
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
                
        }

        public void Send(string massage)
        {
            if (!SysParam.IsCloudModel) return;
            if (Server == null) return;
            try
            {
                Server.Send(massage);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        private string GetPort()
        {
            string port = string.Empty;
            try
            {
                // Returns whatever app settings hold under "Port". It returns empty only if
                // reading the configuration throws.
                port = ConfigurationManager.AppSettings["Port"];
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex); 
            }
            return port;
        }
    }
}
