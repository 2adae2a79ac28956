/*
 * Relays ShowInfo messages synchronously to subscribers of a static event; with no subscriber,
 * SenderMsg does nothing.
 */
using System;
using MILELOR.Printer.Model;

namespace MILELOR.Printer.BLL
{
    /// <summary>
    /// 界面显示打印
    /// </summary>
    public class BizShowLog
    {
        public static event Action<ShowInfo> ShowMsgEvent;
        public static void SenderMsg(ShowInfo msg)
        {
            if (ShowMsgEvent != null)
                ShowMsgEvent(msg);
        }
    }
}
