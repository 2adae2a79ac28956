/*
 * TCP client that connects to SocketAddress and Ports, raises MessageReceived for each chunk read,
 * and keeps the link up with a background loop. Start makes the first connection attempt, begins
 * the asynchronous receive chain and sends a fixed ASCII greeting, then starts CheckConnection.
 * Every two seconds that loop checks Socket.Connected and, when it is false, replaces the socket,
 * reconnects and repeats the receive-and-greet steps. IsConnnect and Socket are shared between the
 * caller, the loop and the receive callbacks, and Stop ends the loop before tearing the socket
 * down.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MILELOR.Utility.SocketEx
{
    public class ClientHelper
    {
        /// <summary>
        /// Replaced by CreateSocket on every reconnect, so a reference held from an earlier read
        /// may point to a closed socket.
        /// </summary>
        public Socket Socket;
        /// <summary>
        /// 线程
        /// </summary>
        public Thread _thread;
        /// <summary>
        /// 接收到消息时触发
        /// </summary>
        public event Action<string> MessageReceived;
        /// <summary>
        /// Socket服务地址
        /// </summary>
        public string SocketAddress = "127.0.0.1";
        /// <summary>
        /// Socket服务端口
        /// </summary>
        public int Ports = 7788;
        /// <summary>
        /// 消息字节流
        /// </summary>
        private byte[] buffer = new byte[1024]; 

        /// <summary>
        /// Set true on the first successful connect and again by the check loop, and back to false
        /// by the check loop while the socket is not connected.
        /// </summary>
        public bool IsConnnect = false;
        /// <summary>
        /// Only creates the socket; nothing connects until Start.
        /// </summary>
        public ClientHelper() { 
        
            CreateSocket();
        }

        /// <summary>
        /// 接收回调
        /// </summary>
        /// <param name="ar"></param>
        private void ReceiveMessage(IAsyncResult ar)
        {
            // Runs on an I/O thread each time a read completes; each completed read schedules the
            // next one, forming one receive chain per connection.
            try
            {
                //获得原始的服务器端Sokcet
                Socket client = ar.AsyncState as Socket;
                //长度
                int len = client.EndReceive(ar); 

                // A zero-length read means the peer closed; closing the socket lets the check loop
                // see it as disconnected and reconnect.
                if (len == 0)
                {
                    client.Close();
                    return;
                }

                //转为string ，然后拼接需要输入的内容
                string msg = Encoding.UTF8.GetString(buffer, 0, len);

                // Each call carries the bytes of one read, up to the buffer size; TCP keeps no
                // message boundaries, so one sent text may arrive split over several calls or
                // several texts in one.
                MessageReceived?.Invoke(msg ?? "");
                //继续接收消息 异步接收消息
                client.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveMessage), client);

            }
            catch (Exception ex)
            {
                // Any failure here, such as a read on a socket closed by Stop or by the check
                // loop, ends this receive chain; a new chain starts only after a reconnect.
                Log.WriteLog(GetType(), ex);
            }
        }

        public void Start()
        {
            try
            {
                // An address that does not parse throws here, goes to the outer catch and skips
                // starting the check thread.
                IPAddress ipaddress = IPAddress.Parse(SocketAddress);
                IPEndPoint point = new IPEndPoint(ipaddress, Ports);
                try
                {
                    // A failed connect is only logged, so Start still starts the loop that retries
                    // it.
                    Socket.Connect(point);
                    IsConnnect = true;
                }
                catch (Exception ex) {   Log.WriteLog(GetType(), ex); }

                // Connected stays false after a failed connect, so receiving and the greeting only
                // happen on a live link.
                if (Socket.Connected)
                {
                    Socket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveMessage), Socket);

                    string msg = "UPL\u00A0TMS";
   
                    var bytes = Encoding.ASCII.GetBytes(msg);

                    // Sent without a callback, so a failed send is never observed here.
                    Socket.BeginSend(bytes, 0, bytes.Length, SocketFlags.None, null, null);
                }

                // Background thread, so the loop does not keep the process alive on exit.
                _thread = new Thread(CheckConnection) { IsBackground = true };
                _thread.Start();

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }


        /// <summary>
        /// The loop is aborted first so it cannot reconnect while the socket is being torn down.
        /// </summary>
        public void Stop()
        {
            try
            {

                if (_thread != null)
                {
                    if (_thread.IsAlive)
                    {
                        try
                        {
                            _thread.Abort();

                        }
                        catch (Exception ex) { Log.WriteLog(GetType(), ex); }
                    }
                }


                // Shutdown throws on a socket that is not connected; it is caught here so Close
                // still runs and Socket is cleared.
                try
                {
                    Socket.Shutdown(SocketShutdown.Both);
                    Socket.Disconnect(false);
                }
                catch (Exception ex) { Log.WriteLog(GetType(), ex); }
                // Close still runs when Shutdown or Disconnect threw; afterwards Socket is null.
                Socket.Close();
                Socket = null;
            }
            catch (Exception ex) {   Log.WriteLog(GetType(), ex); }
        }

        /// <summary>
        /// 初始化Socket
        /// </summary>
        private void CreateSocket()
        {
            // IPv4 TCP socket; a closed Socket cannot be reopened, so reconnecting always goes
            // through here.
            Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            //设置发送接收超时

            Socket.SendTimeout = int.MaxValue;
            // These timeouts, in milliseconds, apply to blocking Send and Receive calls only, not
            // to the Begin/End calls used in this class.
            Socket.ReceiveTimeout = int.MaxValue;
        }

        /// <summary>
        /// 检查Socket连接状态
        /// </summary>
        private void CheckConnection()
        {
            Log.OperLog("测试Socket连接:" + SocketAddress);
            // The loop has no exit condition; only Stop's Abort ends it.
            do
            {
                #region
                // Connected reports the state as of the last socket operation and sends no probe,
                // so a peer that vanishes without closing can still read as connected.
                if (Socket.Connected)
                {
                    Log.OperLog("Socket已连接:" + SocketAddress);
                    IsConnnect = true;
                }
                else
                {
                    try
                    {
                        IsConnnect = false;
                        Log.OperLog("Socket重新连接:" + SocketAddress);
                        try
                        {
                            // Shutdown throws on a socket that is not connected; the catch lets
                            // Close and the new socket still follow.
                            Socket.Shutdown(SocketShutdown.Both);
                            Socket.Disconnect(true);
                        }
                        catch (Exception ex) { Log.WriteLog(GetType(), ex); }
                        Socket.Close();
                        // Replacing the field makes any read still pending on the old socket fail
                        // into ReceiveMessage's catch.
                        CreateSocket();
                        IPAddress address = IPAddress.Parse(SocketAddress);

                        Log.OperLog("Socket重新连接中:" + SocketAddress);
                        IPEndPoint point = new IPEndPoint(address, Ports);
                        // Blocks until it connects or fails; on failure the catch logs, IsConnnect
                        // stays false and the next try comes after the 2 s sleep, so a server that
                        // stays down gets a new socket and attempt every two seconds.
                        Socket.Connect(point);

                        // Reached only when Connect did not throw.
                        Log.OperLog("Socket重新连接成功:" + SocketAddress);

                        if (Socket.Connected)
                        {
                            Socket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveMessage), Socket);
                            string msg = "UPL\u00A0TMS";

                            var bytes = Encoding.ASCII.GetBytes(msg);

                            Socket.BeginSend(bytes, 0, bytes.Length, SocketFlags.None, null, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(GetType(), ex);
                    }
                }
                #endregion
                // 程序阻断2s运行
                Thread.Sleep(2000);
            } while (true);
        }
    }
}
