using System;

namespace MILELOR.Utility
{
    /// <summary>
    /// 消息转发：操作过程中的提示交给订阅了 doMsg 的界面显示
    /// </summary>
    public static class UtilityMessage
    {
        public static event Action<bool, string> doMsg;

        public static void SendMsg(bool isTrue, string msg)
        {
            if (doMsg != null) doMsg(isTrue, msg);
        }
    }
}
