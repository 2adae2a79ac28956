/*
 * Passes ShowInfo messages to any handlers subscribed to a static event; sending with no
 * subscribers does nothing.
 */
using System;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.Printer.BLL
{
    public class BizShowLog
    {
        /// <summary>
        /// 显示消息
        /// </summary>
        public static event Action<ShowInfo> ShowMsgEvent;

        public static void SenderMsg(ShowInfo msg)
        {
            if (ShowMsgEvent != null)
            {
                ShowMsgEvent.Invoke(msg);
            }
        }
    }
}
