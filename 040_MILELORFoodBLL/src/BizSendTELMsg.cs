/*
 * Sends a message through SmsBLL using the request's softid, branch_jg, operId, mobile and
 * content, and reports the outcome as a BizResult. Comand routes SENDTEL_SendMsg here and leaves
 * other types to the base class.
 */
using MILELOR.Food.BLL.QianTai;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using System;


namespace MILELOR.Food.BLL
{
    /// <summary>
    /// 发送 短信，彩信
    /// </summary>
    public class BizSendTELMsg : IBase<SendCommonTELMsg, BizResult>
    {
        #region 方法层

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult SendMsg(SendCommonTELMsg condition)
        {
            // The result starts as a failure with the send-failed text, so a false return from
            // SendSms needs no else branch. Only a true return changes it to success and the
            // send-succeeded text.
            BizResult bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "发送失败";
            try
            {
                SmsBLL smsBLL = new SmsBLL();                
                if (smsBLL.SendSms(condition.softid, condition.branch_jg, condition.operId, condition.mobile, condition.content))
                {
                    bizResult.bResult = true;
                    bizResult.errMsg = "发送成功";
                }
            }
            catch (Exception ex)
            {
                // After an exception, errMsg stays the fixed failure text and the exception's own
                // message goes to sErrMsg instead.
                bizResult.bResult = false;
                bizResult.errMsg = "发送失败";
                bizResult.sErrMsg = ex.Message;
            }
            return bizResult;
        }
        #endregion

        #region 接口层

        public override object Comand(SendCommonTELMsg condition)
        {
            switch (condition.bizType)
            {
                case BizType.SENDTEL_SendMsg:
                    return SendMsg(condition);
                default:
                    return base.Comand(condition);
            }
        }
        #endregion

    }
}
