/*
 * Keeps one socket server per process. The lazily created singleton starts the server from its
 * constructor unless IsRunning is already set, and Start can also be called directly. Start picks
 * a port and records it as the "socketport" system parameter for the given softid. It then builds
 * and starts the server and keeps the outcome in IsRunning. Stop and Send forward to the shared
 * static Server and log any exception instead of throwing it.
 */
using System;
using MILELOR.Utility;
using MILELOR.Utility.SocketEx;
using MILELOR.Utility.SocketEx.Model;

namespace MILELOR.Food.BLL
{
    public class BWSockerServiceHelper
    {
        private static BWSockerServiceHelper _instance;
        private static readonly object locker = new object();
        public static BwSuperSocketServiceHelper Server;
        public static bool IsRunning = false;

        public static int Softid { get; set; } = 0;

        public static BWSockerServiceHelper Instance
        {
            get
            {
                // The outer null check skips the lock once the instance exists; the inner check
                // stops two threads that both saw null from each building an instance.
                if (_instance == null)
                {
                    lock (locker)
                    {
                        if (_instance == null)
                        {
                            _instance = new BWSockerServiceHelper();
                        }
                    }
                }
                return _instance;
            }
        }

        private BWSockerServiceHelper()
        {
            if (!IsRunning)
            {
                // Softid is still 0 here unless Start or the setter ran earlier.
                Start(Softid);
            }
        }

        /// <summary>
        /// 打开Socket服务
        /// </summary>
        public static void Start(int softid)
        {
            try
            {
                int port = PortHelper.GetPort();

                // Saving the port has its own try, so a database exception or a false result is
                // only logged and the server still starts on that port.
                try
                {
                    DAL.System.DalSystem dalsys = new DAL.System.DalSystem();
                    Model.sys_systemParam sys = new Model.sys_systemParam();
                    sys.softid = softid;
                    sys.sys_id = "socketport";
                    sys.sys_name = "Socket端口";
                    sys.sys_value = Utility.Utils.ToStringEx(port);
                    if (!dalsys.AddOrUpdate(sys))
                    {
                        Log.WriteDebug(string.Format("保存Socket端口失败,端口号：{0},key:socketport", port));
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(BWSockerServiceHelper), ex);
                }

                Server = new BwSuperSocketServiceHelper(port.ToString());
                Softid = softid;
                // IsRunning takes Server.Start's result, so a failed start leaves it false.
                IsRunning = Server.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BWSockerServiceHelper), ex);
            }
        }

        public void Stop()
        {
            try
            {
                Server?.Stop();
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        public void Send(SocketMessage massage)
        {
            try
            {
                // If Start never created a server this throws, and the exception is logged rather
                // than passed to the caller.
                Server.Send(massage);
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }
    }
}
