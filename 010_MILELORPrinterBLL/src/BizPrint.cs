/*
 * Printer does not print: it logs the incoming JSON with a timestamp through BizShowLog.SenderMsg
 * and returns the same message text to the caller.
 */
using System;
using System.Windows.Forms;
using MILELOR.Printer.Model;
using MILELOR.Utility;
using LoginUserResult = MILELOR.Printer.Model.LoginUserResult;
using Result = MILELOR.Printer.Model.Result;

namespace MILELOR.Printer.BLL
{
    public class BizPrint
    {


        public string Printer(string sJson)
        {
            var msg = "接收到打印请求消息" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + sJson;
            BizShowLog.SenderMsg(new ShowInfo { errMsg = msg });
            return msg;
        }

    }
}
