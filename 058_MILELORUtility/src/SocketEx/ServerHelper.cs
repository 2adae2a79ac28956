/*
 * TCP server that binds every IPv4 interface on Ports, listens, and accepts clients asynchronously
 * into the static ClientSocketLst. Each accepted client gets its own read buffer and a receive
 * chain: each read is raised through MessageReceived with the sender's IP in front, answered with
 * "OK", and followed by the next read. A zero-length read or a failure removes and closes that
 * client. Send writes one text to a snapshot of all clients, and Stop closes the clients and the
 * listener; the IsStop flag makes late receive callbacks return at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MILELOR.Utility.SocketEx
{
    public class ServerHelper
    {
        /// <summary>
        /// Set to null by Stop, after which this instance cannot listen again.
        /// </summary>
        public Socket SocketServer;
        /// <summary>
        /// Static and shared by every client and every instance; each client's reads use their own
        /// buffer of this size.
        /// </summary>
        private static byte[] buffer = new byte[1024];
        public int Ports = 7788;

        /// <summary>
        /// Every constructor assigns a new list here, so a newly created instance replaces the list
        /// that earlier instances add to and send through.
        /// </summary>
        public static List<Socket> ClientSocketLst;
        /// <summary>
        /// Changed with Interlocked because accept and receive callbacks run on different threads;
        /// it is only read for log text.
        /// </summary>
        public static int count = 0;

        public event Action<string> MessageReceived;

        /// <summary>
        /// A bind failure, such as the port already in use, is logged and leaves a server that
        /// never accepts clients.
        /// </summary>
        public ServerHelper()
        {
            ClientSocketLst = new List<Socket>();
            try
            {
                SocketServer = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                SocketServer.Bind(new IPEndPoint(IPAddress.Any, Ports));
                // Listen has to come before BeginAccept, which throws on a socket that is not
                // listening.
                Start();
                SocketServer.BeginAccept(new AsyncCallback(ClientAccept), SocketServer);

            }
            catch (Exception ex)
            {

                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// int.TryParse accepts leading and trailing spaces, so " 8080 " gives 8080, while "abc" or
        /// an empty string keep the default Ports.
        /// </summary>
        public ServerHelper(string port)
        {
            // A port that does not parse keeps the default Ports.
            int parsedPort;
            if (!string.IsNullOrEmpty(port) && port.Trim() != "" && int.TryParse(port, out parsedPort))
                Ports = parsedPort;

            ClientSocketLst = new List<Socket>();
            try
            {
                SocketServer = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                SocketServer.Bind(new IPEndPoint(IPAddress.Any, Ports));
                Start();
                SocketServer.BeginAccept(new AsyncCallback(ClientAccept), SocketServer);

            }
            catch (Exception ex)
            {

                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 异步客户端连接回调函数
        /// </summary>
        /// <param name="ar">目标状态信息</param>
        private void ClientAccept(IAsyncResult ar)
        {
            // Raised once for every accept callback.
            Interlocked.Increment(ref count);
            try
            {
                //获得目标的Server Socket
                Socket clientSocket = ar.AsyncState as Socket;

                //通过Server Socket获得连接上的客户端Socket
                Socket socket = clientSocket.EndAccept(ar);

                // 异步等待下一个用户连接
                clientSocket.BeginAccept(new AsyncCallback(ClientAccept), clientSocket);

                // Taken right after the accept, while the endpoint is still readable, for the log
                // line below.
                var address = (IPEndPoint)socket.RemoteEndPoint;

                //维护 客户端为主
                lock (ClientSocketLst)
                    ClientSocketLst.Add(socket);

                Log.OperLog(string.Format("{0}已经连接，总连接数:{1}", address.Address, count));

                //异步等待接收客户端发送过来的消息
                byte[] clientBuffer = new byte[buffer.Length];
                // The tuple pairs the client with its own buffer, so concurrent clients never
                // overwrite each other's bytes; the static buffer only supplies the size.
                socket.BeginReceive(clientBuffer, 0, clientBuffer.Length, SocketFlags.None, new AsyncCallback(ReceiveMessage), Tuple.Create(socket, clientBuffer));
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }


        /// <summary>
        /// 异步接收回调函数
        /// </summary>
        /// <param name="ar"></param>
        private void ReceiveMessage(IAsyncResult ar)
        {

            try
            {
                // After Stop, a callback returns without calling EndReceive, which ends that
                // client's chain.
                if (IsStop) return;
                int length = 0;
                string msg = "";
                //获得原始的服务器端Sokcet
                var state = ar.AsyncState as Tuple<Socket, byte[]>;
                Socket client = state.Item1;
                // Read before EndReceive so the disconnect logs still have the address after the
                // socket is closed.
                var address = (IPEndPoint)client.RemoteEndPoint;
                //获得客户端的Socket
                try
                {
                    length = client.EndReceive(ar); //长度
                    // Zero bytes means the client closed its side, so it is dropped without
                    // reading again.
                    if (length == 0)
                    {
                        Interlocked.Decrement(ref count);
                        lock (ClientSocketLst)
                            ClientSocketLst.Remove(client);
                        client.Close();
                        Log.OperLog($"{address.Address}已经断开，总数：{count}");
                        return;
                    }

                    //转为string ，然后拼接需要输入的内容
                    msg = Encoding.UTF8.GetString(state.Item2, 0, length);

                    // The handler gets the client's IP, a colon, then the text, e.g. the address
                    // followed by ":hi" for the text "hi".
                    MessageReceived?.Invoke($"{address.Address}:{msg}");

                    // A blocking acknowledgement after every read; if it throws, the inner catch
                    // drops the client.
                    client.Send(Encoding.UTF8.GetBytes("OK"));
                    //接收下一个消息 异步接收消息
                    client.BeginReceive(state.Item2, 0, state.Item2.Length, SocketFlags.None, new AsyncCallback(ReceiveMessage), state);
                }
                catch (Exception ex)
                {
                    // Any failure in the read, decode, handler or reply drops the client exactly
                    // as a clean close does.
                    Interlocked.Decrement(ref count);
                    lock (ClientSocketLst)
                        ClientSocketLst.Remove(client);
                    client.Close();
                    Log.WriteLog(GetType(), ex);
                    Log.OperLog($"{address.Address}已经断开，总数：{count}");
                }
            }
            catch (Exception ex) { Interlocked.Decrement(ref count); Log.WriteLog(GetType(), ex); }
        }

        /// <summary>
        /// 启动函数
        /// </summary>
        public bool Start()
        {
            bool success = false;

            try
            {
                // Allows up to 1000 connections queued before they are accepted.
                SocketServer.Listen(1000);
                success = true;
                // Cleared here so receive callbacks run again after a Stop flag was set.
                IsStop = false;
                Log.OperLog($"启动服务成功");
            }
            catch (Exception ex)
            {
                Log.OperLog($"启动服务失败");
                Log.WriteLog(GetType(), ex);
            }


            return success;
        }

        /// <summary>
        /// 启动停止最终都会停止掉，所以只需在一个地方监听就可以
        /// </summary>
        private bool IsStop = false;
        /// <summary>
        /// IsStop is set first so receive callbacks that fire while the clients are closed return
        /// at once.
        /// </summary>
        public void Stop()
        {
            try
            {

                IsStop = true;
                lock (ClientSocketLst)
                {
                    foreach (Socket so in ClientSocketLst)
                    {
                        so.Close();
                        so.Dispose();
                    }
                    ClientSocketLst.Clear();
                }
                //                关闭连接          关闭socket
                try { SocketServer.Shutdown(SocketShutdown.Both); } catch (SocketException) { }
                // Closing the listener completes the pending BeginAccept with an exception, which
                // ClientAccept logs in its catch.
                SocketServer.Close();
                SocketServer.Dispose();
                SocketServer = null;

            }
            catch (Exception ex) { Log.WriteLog(GetType(), ex); }
        }

        /// <summary>
        /// 服务器发送消息
        /// </summary>
        /// <param name="msg"></param>
        public void Send(string msg)
        {
            try
            {
                // The list is copied under the lock so blocking sends do not hold it while
                // callbacks add or remove clients.
                Socket[] clients;
                lock (ClientSocketLst)
                    clients = ClientSocketLst.ToArray();
                foreach (Socket so in clients)
                {
                    try
                    {
                        // A failing client is only logged here; the remaining clients still get
                        // the message, and the failing one stays in the list until its receive
                        // chain drops it.
                        so.Send(Encoding.UTF8.GetBytes(msg));
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(GetType(), ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
    }
}
