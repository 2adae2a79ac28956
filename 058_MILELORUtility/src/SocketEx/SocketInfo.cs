/*
 * Pairs a Socket with the sender fields that the base copy constructor takes from a UserInfo.
 */
using System.Net.Sockets;

namespace MILELOR.Utility.SocketEx
{
    public class SocketInfo:UserInfo
    {
        public SocketInfo() { }

        public SocketInfo(UserInfo userInfo,Socket socket) :base(userInfo)
        {
            this.Socket = socket;
        }

        public Socket Socket { get; set; }
       
    }
}
