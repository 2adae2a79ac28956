/*
 * Sends a text message through the cloud service in every mode, after checking that the service
 * answers a test call. It returns true only when the send itself reports success. Each failure
 * path logs a debug line, and exceptions are logged and give false.
 */
using MILELOR.Utility;
using MILELOR.SrvProxy;
using System;
using MILELOR.Food.Model;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 业务层_发送短信接口
    /// </summary>
    public class BizSendMessage
    {
        /// <summary>
        /// 调用阿里服务发送短信
        /// </summary>
        public bool SendMessage(string mobile,string content)
        {
            bool flag = false;
            SendCommonTELMsg message = new SendCommonTELMsg();
            message.softid = SysParam.softId;
            message.branch_jg = SysParam.BranchNo;
            message.operId = SysParam.operId;
            message.mobile = mobile;
            message.content = content;
            message.bizType = BizType.Other;
            try
            {
                // The send is attempted only when Test returns exactly "OK"; any other reply skips
                // the send.
                if (AliSrvProxy.Test() == "OK")//检查网络连接是否正常
                {
                    BizResult reault = AliSrvProxy.WebRequest(pubQueryModel.SEND_Msg, message);
                    // The result's error text is logged on success and on failure alike.
                    if (reault != null && reault.bResult)
                    {
                        flag = true;
                        Log.WriteDebug(GetType(), reault.sErrMsg);
                    }
                    else if (reault != null)
                    {
                        Log.WriteDebug(GetType(), reault.sErrMsg);//发送短信失败
                    }
                    else
                    {
                        Log.WriteDebug(GetType(), "发送短信失败！阿里服务发送短信出错");
                    }
                }
                else
                {
                    Log.WriteDebug(GetType(), "发送短信失败！无法连接阿里服务");//发送短信失败
                }
            }
            catch (Exception ex) 
            {
                Log.WriteLog(GetType(), ex);
            }
            return flag;
        }
    }
}
