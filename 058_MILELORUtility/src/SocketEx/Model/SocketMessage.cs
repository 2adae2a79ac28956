/*
 * Pairs a text message with the sender fields that the base copy constructor takes from a
 * UserInfo.
 */
namespace MILELOR.Utility.SocketEx.Model
{
    /// <summary>
    /// Socket消息类
    /// </summary>
    public class SocketMessage : UserInfo
    {
        public SocketMessage() { }

        public SocketMessage(UserInfo userInfo, string msg) : base(userInfo)
        {
            Message = msg;
        }

        public string Message { set; get; }
    }
}
