/*
 * Runs a TCP listener that accepts clients, registers each one by the identity JSON it sends, and
 * replies to every message. It can also push text to clients selected by Softid, BranchNo and
 * SourceInfo. The constructors bind, listen and arm BeginAccept; ClientAccept gives each
 * connection its own buffer, arms its receive loop and re-arms accept. ReceiveMessage decodes each
 * chunk, adds or replaces the client's entry in the static ClientSocketLst, answers "OK" or a JSON
 * user list, raises MessageReceived and re-arms. ClientLock guards that list across callback
 * threads; Stop sets IsStop and closes every client socket and the listener.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MILELOR.Utility.SocketEx.Model;

namespace MILELOR.Utility.SocketEx
{
    public class BwSuperSocketServiceHelper
    {

        #region
        public Socket SocketServer;
        public int Ports = 9998;
        private static byte[] buffer = new byte[1024];
        /// <summary>
        /// Static, so the registry is shared by every instance of this class in the process.
        /// </summary>
        public static List<SocketInfo> ClientSocketLst { get; set; }= new List<SocketInfo>();
        private static readonly object ClientLock = new object();
        public event Action<string> MessageReceived;
        #endregion

        #region 服务端
        /// <summary>
        /// Checked first in each receive callback, so callbacks completing after Stop return
        /// without touching the list or re-arming.
        /// </summary>
        private bool IsStop = false;
        public BwSuperSocketServiceHelper()
        {
            // Any failure in bind, listen or accept is logged, and the instance is left without a
            // pending accept.
            try
            {
                SocketServer = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                Log.WriteDebug(string.Format("Socket端口号：{0}", Ports));
                SocketServer.Bind(new IPEndPoint(IPAddress.Any, Ports));
                Start();
                SocketServer.BeginAccept(new AsyncCallback(ClientAccept), SocketServer);
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
        }
        public BwSuperSocketServiceHelper(string port)
        {
            int parsedPort;
            // A null, blank or non-numeric port string keeps the default; for example "10001"
            // binds 10001, while "abc" binds 9998.
            if (!string.IsNullOrEmpty(port) && port.Trim() != "" && int.TryParse(port, out parsedPort))
                Ports = parsedPort;
            Log.WriteDebug(string.Format("Socket端口号：{0}", Ports));
            try
            {
                SocketServer = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);                
                SocketServer.Bind(new IPEndPoint(IPAddress.Any, Ports));
                Start();
                SocketServer.BeginAccept(new AsyncCallback(ClientAccept), SocketServer);
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
        }
        private void ClientAccept(IAsyncResult ar)
        {
            try
            {
                Socket socket = ar.AsyncState as Socket;
                Socket clientSocket = socket.EndAccept(ar);
                IPEndPoint endPoint = (IPEndPoint)clientSocket.RemoteEndPoint;
                // Each client gets its own buffer, carried with its socket in the Tuple state, so
                // concurrent clients do not overwrite each other's bytes.
                byte[] clientBuffer = new byte[1024];
                clientSocket.BeginReceive(clientBuffer, 0, clientBuffer.Length, SocketFlags.None, new AsyncCallback(ReceiveMessage), Tuple.Create(clientSocket, clientBuffer));//开始异步接收消息
                // Accept is re-armed only after the new client is set up; an exception before this
                // point is logged and leaves no accept pending.
                socket.BeginAccept(new AsyncCallback(ClientAccept), socket);//开始下一个异步接收
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
        }
        private void ReceiveMessage(IAsyncResult ar)
        {
            if (IsStop) return;
            int num = 0;
            string message = "";
            try
            {
                Tuple<Socket, byte[]> state = (Tuple<Socket, byte[]>)ar.AsyncState;
                Socket socket = state.Item1;
                byte[] clientBuffer = state.Item2;
                IPEndPoint endPoint = (IPEndPoint)socket.RemoteEndPoint;
                num = socket.EndReceive(ar);
                // Zero bytes means the client closed its side, so its entry is removed under the
                // lock before the socket is closed.
                if (num == 0)
                {
                    lock (ClientLock)
                        ClientSocketLst.RemoveAll(p => p.Socket == socket);
                    socket.Close();
                    return;
                }
                message = System.Text.Encoding.UTF8.GetString(clientBuffer, 0, num);
                string str = "OK";
                if (!string.IsNullOrEmpty(message) && message!="")
                {
                    SocketMessage userInfo = null;
                    try
                    {
                        // Text that is not valid JSON leaves userInfo null, so a plain
                        // "GetUserLst" is still answered but registers nothing.
                        userInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<SocketMessage>(message);
                    }
                    catch (Newtonsoft.Json.JsonException)
                    {
                    }
                    if(userInfo != null)
                    lock (ClientLock)
                    {
                        // Entries are added only inside this locked block after a lookup, so each
                        // Softid, BranchNo and SourceInfo combination holds at most one entry.
                        SocketInfo socketInfo = ClientSocketLst.Find(p => p.Softid == userInfo.Softid && p.BranchNo == userInfo.BranchNo && p.SourceInfo == userInfo.SourceInfo);
                        if (socketInfo == null)
                        {
                            socketInfo = new SocketInfo(userInfo, socket);
                            ClientSocketLst.Add(socketInfo);//没有重新添加
                        }
                        else
                        {
                            IPEndPoint temp =(IPEndPoint) socketInfo.Socket.RemoteEndPoint;
                            // The same endpoint means the same connection has resent its identity,
                            // so the entry is kept; a reconnect from a new local port replaces it.
                            if (!endPoint.Equals(temp)) //IP地址与储存的插座IP地址不相同。
                            {
                                ClientSocketLst.Remove(socketInfo);
                                socketInfo = new SocketInfo(userInfo, socket);
                                ClientSocketLst.Add(socketInfo);//IP不同，重新添加
                            }
                        }
                    }
                    // Either the raw text or the Message field of the parsed JSON can ask for the
                    // list; the reply is then a JSON array of every registered identity instead of
                    // "OK".
                    if (message == "GetUserLst" || userInfo?.Message == "GetUserLst")
                    {
                        List<UserInfo> UserInfos = new List<UserInfo>();
                        lock (ClientLock)
                            ClientSocketLst.ForEach(p => UserInfos.Add(new UserInfo { Softid = p.Softid, BranchNo = p.BranchNo, SourceInfo = p.SourceInfo }));
                        str = Newtonsoft.Json.JsonConvert.SerializeObject(UserInfos);
                    }
                }
                // Handlers get the remote IP address, a colon, then the decoded text.
                MessageReceived?.Invoke(string.Format("{0}:{1}", endPoint.Address, message));//输出数据
                // The reply is sent synchronously before the next receive is armed, so each chunk
                // read gets exactly one reply.
                socket.Send(System.Text.Encoding.UTF8.GetBytes(str));//返回客户端信息
                socket.BeginReceive(clientBuffer, 0, clientBuffer.Length, SocketFlags.None, new AsyncCallback(ReceiveMessage), state);//开始接收消息
            }
            catch (SocketException exp)
            {
                Log.WriteLog(this.GetType(), exp);
                // A socket error drops the client from the registry and closes it; other
                // exceptions are only logged, and those also end this client's loop because
                // nothing re-arms it.
                Socket failed = ((Tuple<Socket, byte[]>)ar.AsyncState).Item1;
                lock (ClientLock)
                    ClientSocketLst.RemoveAll(p => p.Socket == failed);
                failed.Close();
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
        }
        /// <summary>
        /// 开启服务
        /// </summary>
        public bool Start()
        {
            bool result = false;
            try
            {
                // Backlog of pending, not yet accepted connections; on failure this returns false
                // and logs.
                SocketServer.Listen(1000);
                result = true;
                IsStop = false;
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
            return result;
        }
        public void Stop()
        {
            try
            {
                IsStop = true;
                // Clients are closed before the listener; afterwards SocketServer is null, so
                // calling Start on this instance logs and returns false.
                foreach(SocketInfo sock in ClientSocketLst)
                {
                    sock.Socket.Close();
                    sock.Socket.Dispose();
                }
                ClientSocketLst.Clear();
                try
                {
                    // Shutdown can throw on a listening socket that has no connection; that error
                    // is ignored so Close and Dispose still run.
                    SocketServer.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException)
                {
                }
                SocketServer.Close();//关闭服务器Socket
                SocketServer.Dispose();
                SocketServer = null;
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
        }
        /// <summary>
        /// 发送消息
        /// </summary>
        public void Send(SocketMessage msg)
        {
            if (ClientSocketLst.Count<=0) return;
            List<SocketInfo> errList = new List<SocketInfo>();//错误的队列集合
            try
            {
                List<SocketInfo> targets;
                // The snapshot is taken under the lock, so blocking sends run without holding it
                // while receive callbacks change the list.
                lock (ClientLock)
                    targets = ClientSocketLst.ToList();
                foreach (SocketInfo socket in targets)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(msg.Softid) && msg.Softid.Trim() != "")
                        {
                            if (socket.Softid != msg.Softid)
                            {
                                continue;
                            }
                        }
                        if (!string.IsNullOrEmpty(msg.BranchNo) && msg.BranchNo.Trim() != "")
                        {
                            if (socket.BranchNo != msg.BranchNo)
                            {
                                continue;
                            }
                        }
                        if (msg.SourceInfo != SourceInfo.ALL)
                        {
                            if (socket.SourceInfo != msg.SourceInfo)
                            {
                                continue;
                            }
                        }
                        try
                        {
                            socket.Socket.Send(System.Text.Encoding.UTF8.GetBytes(msg.Message));
                        }
                        catch
                        {
                            // A failed send marks the client for removal and moves on, so the
                            // remaining matching clients still receive the message.
                            errList.Add(socket);//报错添加到集合
                            continue;
                        }
                    }
                    catch (Exception exp)
                    {
                        Log.WriteLog(this.GetType(), exp);
                    }
                }
                //清空
                if (errList.Count > 0)
                {
                    for (int i = 0; i < errList.Count; i++)
                    {
                        lock (ClientLock)
                            ClientSocketLst.Remove(errList[i]);
                    }
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
            }
        }
        #endregion
    }
}
