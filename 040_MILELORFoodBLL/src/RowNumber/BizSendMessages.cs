/*
 * Sends a text message through SmsMsgUtility when Comand receives SendText_Messages; every other
 * bizType goes to the base class.
 */
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Food.MobleSYUtility;
using MILELOR.Utility;
using System;
using System.Threading.Tasks;

namespace MILELOR.Food.BLL.RowNumber
{
    public class BizSendMessages : IBase<SendMessagesModel, BizResult>
    {
        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult SendTextMessages(SendMessagesModel condition)
        {
            BizResult result = new BizResult();
            try
            {
                string strTip = string.Empty;
                // The app id, key, signature and content come straight from the condition. strTip
                // is filled by the utility and is used only when it reports failure.
                result.bResult = SmsMsgUtility.Task(condition.appid, condition.appkey, condition.sign, condition.send_tent, ref strTip);
                if (!result.bResult)
                {
                    result.errMsg = strTip;
                    // A false result is logged as text without any exception, and the caller gets
                    // the same text in errMsg.
                    Log.WriteLog(GetType(), strTip);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }


        public override object Comand(SendMessagesModel condition)
        {
            switch (condition.bizType)
            {
                case BizType.SendText_Messages:
                    {
                        return SendTextMessages(condition);
                    }
                default: return base.Comand(condition);
            }
        }
    }
}
