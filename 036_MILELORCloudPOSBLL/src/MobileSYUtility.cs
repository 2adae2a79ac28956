/*
 * Sends an SMS through a SOAP service client and reports the outcome as a bool plus a message in
 * errMsg. SendMobileMsg checks its inputs and builds an MD5 sign over the corporation ID, password
 * and a timestamp. It then makes a single Sms_Send call through InstanceSvr. InstanceSvr lazily
 * builds one shared client under a lock and rebuilds it when the channel has faulted, so later
 * sends reuse or replace that channel.
 */
using System;
using System.Xml;

using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL.com.mobset.sms;
using MILELOR.Utility;
using System.ServiceModel;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 手机短信相关 Api
    /// </summary>
    public static class MobileSYUtility
    {
        //sms.mobset.com（广州特网，WCF，稳定、快速、实时，强烈推荐）

        static readonly object locker = new object();
        /// <summary>
        /// This static client is shared across all callers; it is only read or replaced through
        /// InstanceSvr.
        /// </summary>
        private static MobsetApiSoapClient _instanceSvr;
        /// <summary>
        /// 发送手机短信
        /// </summary>
        /// <param name="lCorpID">商户ID，短信平台企业ID</param>
        /// <param name="strLoginName">登录帐号</param>
        /// <param name="strPasswd">密码</param>
        /// <param name="strSmsNum">手机：多个用逗号隔开，如"139xxxxxx20,139xxxxxx30,139xxxxxx40"</param>
        /// <param name="strContent">短信内容 【消息已提交】剩余点数:2231 接收号码数:1 发送条数:1 计费条数:1 提交状态:2</param>
        public static bool SendMobileMsg(long lCorpID, string strLoginName, string strPasswd,
            string strSmsNum, string strContent, ref string errMsg)
        {
            bool result = false;
            try
            {
                // This default is overwritten on every path that returns: by a validation message,
                // by the service's out message or by the exception text.
                errMsg = "手机短信发送失败!";

                //长签名Md5（企业ID+密码+时间戳）
                //开启验证，则按参数顺序把企业ID，企业密码，时间戳拼接，对其进行MD5加密处理
                //例：LongSign = Md5( CorporationID + “8888” + “0102153658”);

                if (string.IsNullOrEmpty(strLoginName))
                {
                    // The checks run in order for login name, phone number and content. The first
                    // empty one sets errMsg and returns false before any network call is made.
                    errMsg = "登录帐号 不能为空!";
                    return result;
                }
                if (string.IsNullOrEmpty(strSmsNum))
                {
                    errMsg = "手机号码 不能为空!";
                    return result;
                }
                if (string.IsNullOrEmpty(strContent))
                {
                    errMsg = "短信内容 不能为空!";
                    return result;
                }

                // The same strTimestamp goes into the sign and is also sent as its own argument,
                // so the sign and the request carry one value.
                string strTimestamp = DateTime.Now.ToString("MMddHHmmss");
                string strParam = lCorpID.ToString() + strPasswd + strTimestamp;
                string strLongSign = DEncrypt.GetMD5(strParam);

                string strPriority = "001";//短消息优先等级

                //发送时间 ，发送时间格式：yyMMddHHmm
                string strSendDate = "";

                //需发送客户群ID，0为所有客户群  批量发送short MobileListGroup
                long lGroupID = 1;

                //企业扩展属性值 和在线充值url
                SmsIDGroup[] mSmsID = new SmsIDGroup[2];

                //发送的手机号码 单个发送
                MobileListGroup[] mMobileList = new MobileListGroup[1];
                // The list has exactly one entry, and the whole strSmsNum string is placed in it,
                // so a comma-separated list of numbers travels as that single Mobile value.
                mMobileList[0] = new MobileListGroup();
                mMobileList[0].Mobile = strSmsNum;
                long ret1 = InstanceSvr.Sms_Send(out errMsg, out mSmsID, lCorpID, strLoginName,
                                   strLongSign, strTimestamp, strPriority, strSendDate, lGroupID, mMobileList,
                                   strContent);

                // A value of zero or less is treated as failure with the service's message; a
                // positive value is reported as the success count.
                if (ret1 <= 0)
                {
                    errMsg = "【发送失败】" + errMsg;
                }
                else
                {
                    errMsg = "【发送成功】成功数量:" + ret1.ToString();
                    Log.WriteDebug(errMsg + " ret1:" + ret1.ToString());
                    result = true;
                }


            }
            catch (Exception x)
            {
                // Any exception, including one from a client left null by a failed construction,
                // ends here with errMsg set to its message and false returned.
                MILELOR.Utility.Log.WriteLog(typeof(MobileSYUtility), "发送短信失败，原因：" + x.Message);
                errMsg = x.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取通道
        /// </summary>
        /// <returns></returns>
        private static MobsetApiSoapClient InstanceSvr
        {
            get
            {
                // Checking first without the lock keeps the common path, where a working client
                // exists, free of locking.
                if (_instanceSvr == null || _instanceSvr.State == CommunicationState.Faulted)
                {
                    lock (locker)
                    {
                        if (_instanceSvr == null || _instanceSvr.State == CommunicationState.Faulted)
                        {
                            if (_instanceSvr != null)
                            {
                                // A faulted WCF channel is aborted rather than closed, because
                                // Close on a faulted channel throws. The field is then cleared
                                // before a new client is built.
                                _instanceSvr.Abort();
                                _instanceSvr = null;
                            }
                            string uri = "http://sms.mobset.com:8080/Api";
                            // TimeSpan(0, 0, tm) reads tm as seconds, so each of the four timeouts
                            // is 3000 seconds.
                            int tm = 3000;
                            try
                            {
                                var myBinding = new BasicHttpBinding();
                                myBinding.ReceiveTimeout = new TimeSpan(0, 0, tm);
                                myBinding.OpenTimeout = new TimeSpan(0, 0, tm);
                                myBinding.SendTimeout = new TimeSpan(0, 0, tm);
                                myBinding.CloseTimeout = new TimeSpan(0, 0, tm);
                                myBinding.MaxReceivedMessageSize = 256548536;  //这里的这个代码可以根据数据的大小来设定
                                myBinding.ReaderQuotas = new XmlDictionaryReaderQuotas() { MaxArrayLength = int.MaxValue, MaxStringContentLength = int.MaxValue };  //这里的读取可以按字符串和数组长度来读取

                                _instanceSvr = new MobsetApiSoapClient(myBinding, new EndpointAddress(uri));
                            }
                            catch (Exception e)
                            {
                                // If construction throws, the error is only logged and the getter
                                // returns null, leaving the caller to fail on use.
                                MILELOR.Utility.Log.WriteLog(typeof(MobileSYUtility), e);
                            }
                        }
                    }
                    return _instanceSvr;
                }
                return _instanceSvr;
            }
        }
    }
}
