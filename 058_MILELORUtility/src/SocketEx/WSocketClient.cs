/*
 * Static WebSocket client on WebSocket4Net with one shared connection. Init must run after
 * SocketServiceUri and optional Cookies are set; it creates the socket and hooks its events, which
 * are forwarded to the static MessageReceived, ErrorMessage, Opened and Closed events. Start opens
 * the connection and makes sure one background thread checks the state every 60 seconds, reopening
 * when it is neither open nor connecting. Dispose stops that loop, clears the settings and closes
 * the socket, so Init is needed again before the next Start.
 */
using MILELOR.Utility.SocketEx.Model;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;
using WebSocket4Net;

namespace MILELOR.Utility.SocketEx
{
    /// <summary>
    /// Socket客户端
    /// </summary>
    public static class WSocketClient
    {
        /// <summary>
        /// 接收到消息时触发
        /// </summary>
        public static event Action<string> MessageReceived;
        /// <summary>
        /// Raised with error text from socket errors, failed Start calls, reconnect attempts and
        /// failed checks.
        /// </summary>
        public static event Action<string> ErrorMessage;
        public static event Action Opened;
        public static event Action Closed;
        /// <summary>
        /// Read only by Init, so a change takes effect at the next Init.
        /// </summary>
        public static string SocketServiceUri { get; set; }
        public static System.Collections.Generic.Dictionary<string, string> Cookies { get; set; }

        public static WebSocket WebSocket;


        /// <summary>
        /// 判断当前Socket启动是否正常
        /// </summary>
        static bool IsInitSuccess = false;
        /// <summary>
        /// 检查是否启动
        /// </summary>
        public static bool Success = false;
        /// <summary>
        /// Loop condition of CheckConnection; Start sets it true and Dispose false.
        /// </summary>
        public static bool IsRunning = true;
        private static System.Threading.Thread thread;
        public static void Init()
        {

            // An empty or whitespace address is only logged; IsInitSuccess keeps its previous
            // value, so Start still refuses after a failed first Init.
            if (string.IsNullOrEmpty(SocketServiceUri) || SocketServiceUri.Trim() == "")
            {
                Log.WriteLog(typeof(WSocketClient), "初始化Socket失败");
            }
            else
            {
                try
                {
                    Log.WriteDebug("Socket服务器地址：" + SocketServiceUri);
                    // A null Cookies passes a null list; a malformed address throws and is caught
                    // below, leaving IsInitSuccess false.
                    WebSocket = new WebSocket(SocketServiceUri, cookies: Cookies?.ToList());
                    WebSocket.Opened += WebSocket_Opened;
                    WebSocket.Error += WebSocket_Error;
                    WebSocket.Closed += WebSocket_Closed;
                    WebSocket.MessageReceived += WebSocket_MessageReceived;

                    IsInitSuccess = true;
                }
                catch (Exception ex)
                {

                    Log.WriteLog(typeof(WSocketClient), "初始化Socket失败" + ex.Message);

                }

            }
        }


        /// <summary>
        /// 启动Socket
        /// </summary>
        public static bool Start()
        {
            if (!IsInitSuccess)
            {
                Log.WriteLog(typeof(WSocketClient), "初始化Socket失败,无法启动");
                return false;
            }
            bool IsSuccess = true;

            try
            {//开启连接
                // Success becomes true as soon as Open returns; only Closed, Error or a failed
                // check set it back to false.
                WebSocket.Open();
                Success = true;
                IsRunning = true;
                // At most one check thread runs at a time: a live one is kept, and a missing or
                // finished one is replaced.
                if (thread != null)
                {
                    // A thread that has finished cannot be started again, so a new one is created
                    // when the existing one is no longer alive.
                    if (!thread.IsAlive)
                    {
                        thread = new System.Threading.Thread(CheckConnection) { IsBackground = true };
                        thread.Start();
                    }
                }
                else
                {
                    thread = new System.Threading.Thread(CheckConnection) { IsBackground = true };
                    thread.Start();
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(WSocketClient), ex);
                ErrorMessage?.Invoke(ex.Message);
                IsSuccess = false;
            }
            return IsSuccess;
        }

        public static void Dispose()
        { 
            // Clearing IsInitSuccess makes Start return false until Init runs again.
            IsInitSuccess = false;
            IsRunning = false;
            Success = false;

            // Cleared here too, so Init fails until a new address is set.
            SocketServiceUri = string.Empty;
            Cookies = null;
          
            try
            {
                thread.Abort();
                thread = null;
            }
            catch (Exception ex) { Log.WriteLog(typeof(WSocketClient), ex); }

            try
            {
                WebSocket?.Close();
                WebSocket?.Dispose();
                WebSocket = null;
            }
            catch (Exception ex) { Log.WriteLog(typeof(WSocketClient), ex); }
        }

        #region 事件
        private static void WebSocket_MessageReceived(object sender, MessageReceivedEventArgs e)
        {//测试收到消息触发
            Log.WriteDebug("MessageReceived:" + e.Message);
            MessageReceived?.Invoke(e.Message);
        }

        private static void WebSocket_Closed(object sender, EventArgs e)
        {//有时会主动断开 重新连接
            Log.WriteDebug("Socket Closed");
            Closed?.Invoke();
            // Reconnecting is left to the check loop, so up to 60 s can pass before the next Open.
            Success = false;
        }

        private static void WebSocket_Error(object sender, SuperSocket.ClientEngine.ErrorEventArgs e)
        {//有时会报错 这里抛出异常连接失败 然后重连
            Log.WriteDebug("Socket Error:" + (e.Exception.Message));
            ErrorMessage?.Invoke(e.Exception.Message);
            Success = false;
        }

        private static void WebSocket_Opened(object sender, EventArgs e)
        {
            Log.WriteDebug("Socket Opened");
            Opened?.Invoke();
        }
        #endregion


        /// <summary>
        /// 定时检查连接
        /// </summary>
        private static void CheckConnection()
        {

            // IsRunning is tested only after each sleep, so after Dispose the loop can remain for
            // up to 60 s unless the thread is aborted.
            do
            {
                try
                {
                    // For example, a Closed or None state leads to Close and then Open, while Open
                    // or Connecting is left alone.
                    if (WebSocket.State != WebSocketState.Open && WebSocket.State != WebSocketState.Connecting)
                    {
                        WebSocket.Close();
                        WebSocket.Open();
                        Log.WriteDebug("Socket 正在重连");
                        ErrorMessage?.Invoke("正在重连");
                    }

                }
                catch (Exception ex)
                {
                    ErrorMessage?.Invoke(ex.Message);
                    Success = false;

                }

                // 60000 ms, so a dropped connection waits up to one minute for its next reopen.
                System.Threading.Thread.Sleep(60000);


            } while (IsRunning);
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        public static void SendMessage(string Message)
        {
            // Runs on a pool task, so the caller never waits; when the socket is not open the
            // message is dropped without notice, and a throw from Send stays inside the task.
            Task.Factory.StartNew(() =>
            {
                if (WebSocket != null && WebSocket.State == WebSocketState.Open)
                {
                    WebSocket.Send(Message);
                }
            });


        }

    }
}
