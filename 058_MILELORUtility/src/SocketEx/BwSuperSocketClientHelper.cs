/*
 * Maintains a TCP client connection that identifies itself to a server by sending a
 * JSON-serialized UserInfo, then raises MessageReceived for each chunk the server returns. Start
 * validates the identity, connects once, arms the asynchronous receive loop, sends the identity
 * and launches a background thread. That thread checks the connection every two seconds and
 * rebuilds the socket when it finds it disconnected. ReceiveMessage re-arms itself after each
 * read, so one BeginReceive keeps the loop running until a zero-byte read or an exception. Socket,
 * buffer and userInfo are shared by the caller's thread, the watchdog thread and the receive
 * callbacks; Stop aborts the watchdog and closes and nulls the socket.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MILELOR.Utility.SocketEx
{
    public class BwSuperSocketClientHelper
    {
        public Socket Socket;
        /// <summary>
        /// SocketAddress and Ports are parsed again on every Start and every watchdog reconnect, so
        /// changing them takes effect at the next connect attempt.
        /// </summary>
        public string SocketAddress = "127.0.0.1";
        public int Ports = 9998;
        /// <summary>
        /// A single 1024-byte buffer is reused by every receive, including after reconnection, so a
        /// longer server message arrives across several MessageReceived calls.
        /// </summary>
        private byte[] buffer = new byte[1024];
        public event Action<string> MessageReceived;
        /// <summary>
        /// Set true after a successful Connect and refreshed on each watchdog pass; set false when
        /// the watchdog sees the socket disconnected.
        /// </summary>
        public bool IsConnnect = false;
        /// <summary>
        /// The identity resent after every connect; it stays null until Start passes validation,
        /// and Send and CheckConnection do nothing while it is null.
        /// </summary>
        public UserInfo userInfo = null;
        public BwSuperSocketClientHelper()
        {
            CreateSocket();
        }
        #region 客户端
        private void CreateSocket()
        {
            Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // A timeout of 0 means synchronous send and receive calls on this socket wait
            // indefinitely.
            Socket.SendTimeout = 0;
            Socket.ReceiveTimeout = 0;
        }
        /// <summary>
        /// 开启服务
        /// </summary>
        public void Start(string softid, string branchNo,SourceInfo source)
        {
            // Each invalid argument only logs and returns, so no connection is attempted and no
            // watchdog thread is created.
            if (string.IsNullOrEmpty(softid) || softid.Trim()=="")
            {
                Log.WriteDebug("Socket softid不能为空");
                return;
            }
            if (string.IsNullOrEmpty(branchNo) || branchNo.Trim() == "")
            {
                Log.WriteDebug("Socket branchNo不能为空");
                return;
            }
            // SourceInfo.ALL is refused because the server's Send treats it as a wildcard matching
            // every source.
            if (source == SourceInfo.ALL )
            {
                Log.WriteDebug("Socket 客户端来源不能是无限");
                return;
            }
            try
            {
                IPAddress ipAddress = IPAddress.Parse(SocketAddress);
                IPEndPoint endPoint = new IPEndPoint(ipAddress, Ports);
                userInfo = new UserInfo();
                userInfo.Softid = softid;
                userInfo.BranchNo = branchNo;
                userInfo.SourceInfo = source;
                // A failed connect is logged but not rethrown, so the watchdog thread still starts
                // and keeps retrying every two seconds.
                try
                {
                    Socket.Connect(endPoint);//连接
                    IsConnnect = true;
                }
                catch (Exception exp)
                {
                    Log.WriteLog(this.GetType(), exp);
                }
                if (Socket.Connected)
                {
                    Socket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveMessage), Socket);//异步接收服务端消息                    
                    string message = Newtonsoft.Json.JsonConvert.SerializeObject(userInfo);
                    // Encoding.ASCII turns any non-ASCII character in the identity into a '?'
                    // byte.
                    byte[] data = System.Text.Encoding.ASCII.GetBytes(message);
                    Socket.BeginSend(data, 0, data.Length, SocketFlags.None, null, null);
                }
                // A background thread does not keep the process alive once the foreground threads
                // have exited.
                _thread = new Thread(new ThreadStart(CheckConnection)) { IsBackground = true };
                _thread.Start();
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
        }
        public Thread _thread;
        private void CheckConnection()
        {
            if (userInfo == null) return;
            Log.WriteDebug("测试Socket连接:" + SocketAddress);

            while (true)
            {
                if (this.Socket.Connected)
                {
                    Log.WriteDebug("Socket已连接:" + SocketAddress);
                    IsConnnect = true;
                }
                else
                {
                    try
                    {
                        IsConnnect = false;
                        Log.WriteDebug("Socket重新连接:" + SocketAddress);
                        try
                        {
                            // Shutdown and Disconnect can throw on a socket that is no longer
                            // connected, so they have their own catch and Close still runs.
                            this.Socket.Shutdown(System.Net.Sockets.SocketShutdown.Both);//尝试关闭Socket
                            this.Socket.Disconnect(true);
                        }
                        catch (Exception exp) 
                        {
                            Log.WriteLog(this.GetType(), exp);
                        }
                        this.Socket.Close();
                        // A fresh socket replaces the closed one, and the same identity is sent
                        // again so the server registers this connection under its Softid, BranchNo
                        // and SourceInfo.
                        CreateSocket();
                        IPAddress ipAddress = IPAddress.Parse(SocketAddress);
                        Log.WriteDebug("Socket重新连接中:" + SocketAddress);
                        IPEndPoint endPoint = new IPEndPoint(ipAddress, Ports);
                        // If Connect throws, the outer catch logs it, IsConnnect stays false and
                        // the next pass two seconds later tries again.
                        Socket.Connect(endPoint);
                        Log.WriteDebug("Socket重新连接成功:" + SocketAddress);
                        if (Socket.Connected)
                        {
                            Socket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveMessage), Socket);//异步接收服务端消息
                            string message = Newtonsoft.Json.JsonConvert.SerializeObject(userInfo);
                            byte[] data = System.Text.Encoding.ASCII.GetBytes(message);
                            Socket.BeginSend(data, 0, data.Length, SocketFlags.None, null, null);
                        }
                    }
                    catch (Exception exp)
                    {
                        Log.WriteLog(this.GetType(), exp);
                    }
                }
                Thread.Sleep(2000);
            }
        }
        /// <summary>
        /// Resends the stored identity with no completion callback; it returns at once before Start
        /// has set userInfo.
        /// </summary>
        public void Send()
        {
            if (userInfo == null) return;
            try
            {
                string message = Newtonsoft.Json.JsonConvert.SerializeObject(userInfo);
                byte[] buffer = System.Text.Encoding.ASCII.GetBytes(message);
                Socket?.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, null, null);
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
        }
        private void ReceiveMessage(IAsyncResult ar)
        {
            string message = "";
            try
            {
                Socket socket = ar.AsyncState as Socket;
                int num = socket.EndReceive(ar);
                // A zero-byte read means the server closed the connection, so the socket is closed
                // and the receive is not re-armed.
                if (num == 0)
                {
                    socket.Close();
                    return;
                }
                // Each read is decoded and raised on its own; handlers get whatever bytes arrived,
                // not a framed message.
                message = System.Text.Encoding.UTF8.GetString(buffer, 0, num);
                MessageReceived?.Invoke(message);
                socket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveMessage), socket);//开始接收消息
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
        }
        public void Stop()
        {
            try
            {
                // The watchdog is aborted first so it cannot rebuild the socket after it is closed
                // below.
                if (_thread != null)
                {
                    if (_thread.IsAlive)
                    {
                        try
                        {
                            _thread.Abort();//终止线程
                        }
                        catch (Exception exp)
                        {
                            Log.WriteLog(this.GetType(), exp);
                        }
                    }
                }
                try
                {
                    Socket.Shutdown(SocketShutdown.Both);
                    Socket.Disconnect(false);
                }
                catch (Exception exp)
                {
                    Log.WriteLog(this.GetType(), exp);
                }
                Socket.Close();//关闭客户端socket
                // Socket is null afterwards, so a later Send does nothing through its
                // null-conditional call.
                Socket = null;
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
        }
        #endregion
    }
}
