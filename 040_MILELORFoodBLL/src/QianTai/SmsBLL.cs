/*
 * Sends text messages and WeChat official-account template messages for bookings, member
 * purchases, recharges and general notices. The public SendSms overloads and SendSmsCZ read
 * per-branch switches and templates through GetSysValueBySysID, pick an 11-character phone number
 * for each record, fill the template's bracketed tags such as [vip_name] with the record's fields,
 * and pass the text to SendMessages, which signs a request and submits a one-entry JSON task
 * through BizSendMessages. SendWXSms takes a parallel path: GetWXSmsContent loads a
 * sys_wx_apptemplate row, GetWXSmsData builds the template's data object from a pipe-delimited
 * layout, and GetSysWxParam fetches account parameters over HTTP to build the detail link; the
 * JSON is then Base64-encoded and sent as the task content. No state is kept between calls, so
 * every call reads its settings from the database again.
 */
using MILELOR.DBUtility;
using MILELOR.Food.BLL.RowNumber;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Net;
using System.Text;

namespace MILELOR.Food.BLL.QianTai
{
    /// <summary>
    /// Has no fields; every method works only from its arguments plus database queries and remote
    /// calls, so instances can be created per use.
    /// </summary>
    public class SmsBLL
    {
        /// <summary>
        /// 门店接受预定后发送短信
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="msgInfos"></param>
        /// <param name="branchNo"></param>
        public void SendSms(int softid, List<SendbookingdeskMsg> msgInfos, string branchNo, string operId)
        {
            // Booking-confirmation path: one text per booking record, using the MsgContent3
            // template. Unlike the member overloads, exceptions here are logged and then rethrown,
            // so the caller sees the failure.
            try
            {
                string content = string.Empty;
                // When MsgIsHq is "1", the headquarters branch "0000" replaces the caller's
                // branch. That branch is then used for the template lookup and as branch_no in the
                // sent task, so all later reads use headquarters settings.
                if (GetSysValueBySysID(softid, branchNo, "MsgIsHq") == "1")
                {
                    branchNo = "0000";
                }

                foreach (SendbookingdeskMsg item in msgInfos)
                {
                    string Phone = string.Empty;
                    // Only a book_mobile of exactly 11 characters is used. An empty, shorter or
                    // longer value leaves Phone empty, and the record is skipped with no log
                    // entry.
                    if (!string.IsNullOrWhiteSpace(item.book_mobile) && item.book_mobile.Length == 11)
                    {
                        Phone = item.book_mobile;
                    }

                    if (!string.IsNullOrWhiteSpace(Phone))
                    {
                        // Builds the text from the MsgContent3 template of the branch chosen
                        // above. The room placeholder is left alone there because the tag builder
                        // has no case for dr_type or dr_name.
                        content = GetSmsBookingDeskContent(softid.ToIntEx(), branchNo, item);
                        Log.WriteDebug(typeof(SmsBLL), "发短信模板：" + content);
                        //这里最后添加包房信息      
                        if (item.Lstbookdetail != null)
                        {
                            List<string> list_name = new List<string>();
                            foreach (var b in item.Lstbookdetail)
                            {
                                // Each booked room becomes its type name followed by its room name
                                // in 《》. For two rooms, "Hall《A1》" and "Room《B2》" are joined with
                                // "、" and replace the literal pair "[dr_type][dr_name]". Only that
                                // exact adjacent pair is matched, and when Lstbookdetail is null
                                // the pair stays in the text.
                                list_name.Add(b.drtype_name + "《" + b.dr_name + "》");
                            }
                            string dr_name_list = string.Join("、", list_name);
                            content = content.Replace("[dr_type][dr_name]", dr_name_list);
                        }
                        Log.WriteDebug(typeof(SmsBLL), "content：" + content);
                        // A failed send is only logged, and the loop goes on with the next record.
                        if (!SendMessages(Phone, content, softid.ToIntEx(), branchNo, operId))
                        {
                            Log.WriteDebug("发送订餐信息失败！");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is logged before rethrowing so the reason is recorded even if the
                // caller discards the exception.
                Log.WriteLog(typeof(SmsBLL), "订餐发送短信失败：错误原因：" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// 企业老版本发送短信
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="msgInfos"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <param name="saleMoney"></param>
        public void SendSms(int softid, List<SendMsg> msgInfos, string branchNo, string operId, decimal saleMoney)
        {
            // Member-purchase path using the MsgContent template. Every exception is caught below
            // and only logged, so the caller cannot tell whether any message went out.
            try
            {
                string content = string.Empty;
                if (GetSysValueBySysID(softid, branchNo, "MsgIsHq") == "1")
                {
                    branchNo = "0000";
                }
                // Sending is enabled when either IsVipSendSms or IsVipInteSendSms is "1". Each
                // check is a separate query, and the || skips the second query when the first is
                // "1". The checks run after the headquarters redirect, so they read the "0000"
                // settings when MsgIsHq is "1".
                if (GetSysValueBySysID(softid, branchNo, "IsVipSendSms") == "1" || GetSysValueBySysID(softid, branchNo, "IsVipInteSendSms") == "1")
                {
                    foreach (SendMsg item in msgInfos)
                    {
                        string Phone = string.Empty;
                        // vip_mobile wins when it is 11 characters; otherwise vip_tel is used if
                        // it is 11 characters. For example, an empty mobile and an 11-character
                        // tel sends to the tel, and if neither has 11 characters the member is
                        // skipped.
                        if (!string.IsNullOrWhiteSpace(item.vip_mobile) && item.vip_mobile.Length == 11)
                        {
                            Phone = item.vip_mobile;
                        }
                        else if (!string.IsNullOrWhiteSpace(item.vip_tel) && item.vip_tel.Length == 11)
                        {
                            Phone = item.vip_tel;
                        }

                        if (!string.IsNullOrWhiteSpace(Phone))
                        {
                            content = GetSmsContent(softid.ToIntEx(), branchNo, item);
                            // The send result is ignored here; SendMessages itself logs success or
                            // failure.
                            SendMessages(Phone, content, softid.ToIntEx(), branchNo, operId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after a debug-level log entry, and any records after
                // the failing one are not processed.
                Log.WriteDebug(typeof(SmsBLL), " 会员消费发送短信失败：错误原因：" + ex.Message);
            }
        }

        /// <summary>
        /// 通用信息发送短信
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <param name="mobile"></param>
        /// <param name="content"></param>
        public bool SendSms(int softid, string branchNo, string operId, string mobile, string content)
        {
            // Free-text sender: the caller supplies the number and the finished text, so there is
            // no template, no switch and no length check on mobile. Returns false when
            // SendMessages reports failure or when an exception is thrown.
            bool ret = false;
            try
            {
                if (GetSysValueBySysID(softid, branchNo, "MsgIsHq") == "1")
                {
                    branchNo = "0000";
                }

                // This summary of company, branch, operator, mobile and content is written to the
                // debug log around the send.
                string strInfo = string.Format("企业:{0} 门店:{1} 操作员:{2} 手机:{3} 内容:{4}", softid, branchNo, operId, mobile, content);
                Log.WriteDebug("开始发送【" + strInfo + "】");
                ret = SendMessages(mobile, content, softid, branchNo, operId);
                Log.WriteDebug("发送【" + strInfo + "】失败");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(SmsBLL), " 通用信息发送短信失败：错误原因：" + ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// 会员储值发送短信
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="msgInfos"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        public void SendSmsCZ(int softid, List<SendMsg> msgInfos, string branchNo, string operId)
        {
            // Recharge path: the same phone selection as the purchase overload, but gated by
            // IsVipCZSendSms and filled from the MsgContent2 template through GetSmsContentCZ.
            // Exceptions are logged and swallowed.
            try
            {
                string content = string.Empty;
                if (GetSysValueBySysID(softid, branchNo, "MsgIsHq") == "1")
                {
                    branchNo = "0000";
                }
                if (GetSysValueBySysID(softid, branchNo, "IsVipCZSendSms") == "1")
                {
                    foreach (SendMsg item in msgInfos)
                    {
                        string Phone = string.Empty;
                        if (!string.IsNullOrWhiteSpace(item.vip_mobile) && item.vip_mobile.Length == 11)
                        {
                            Phone = item.vip_mobile;
                        }
                        else if (!string.IsNullOrWhiteSpace(item.vip_tel) && item.vip_tel.Length == 11)
                        {
                            Phone = item.vip_tel;
                        }

                        if (!string.IsNullOrWhiteSpace(Phone))
                        {
                            content = GetSmsContentCZ(softid.ToIntEx(), branchNo, item);
                            SendMessages(Phone, content, softid.ToIntEx(), branchNo, operId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(SmsBLL), " 会员储值发送短信失败：错误原因：" + ex.Message);
            }
        }

        /// <summary>
        /// 根据企业ID得到设置参数值
        /// </summary>
        /// <param name="sys_id">参数ID</param>
        /// <returns>参数值</returns>
        public static string GetSysValueBySysID(int softid, string branchNo, string sys_id)
        {
            // Returns "" when no row matches, so every caller's comparison with "1" treats a
            // missing setting as switched off. The settings are keyed by softid, branch_no and
            // sys_id.
            string sys_value = "";
            try
            {
                // softid is an int and is formatted straight into the SQL. The branch and setting
                // id are bound as parameters, and a null for either is bound as "".
                string sqlSel = string.Format("select sys_value from sys_system_branch where softid={0} and branch_no=@branch_no and sys_id=@sys_id ", softid);
                Log.WriteDebug("sql;" + sqlSel);
                // DbHelper is built per call for this softid, so each lookup is its own query with
                // no caching.
                var result = new DbHelper(softid).GetSingle(sqlSel, new DbParameter[]
                {
                    new MySqlParameter("@branch_no", branchNo ?? ""),
                    new MySqlParameter("@sys_id", sys_id ?? "")
                });
                if (result == null)
                {
                    return sys_value;
                }

                // Whatever GetSingle returns is turned into text, so a numeric column value such
                // as 1 still compares equal to "1".
                sys_value = result.ToString();
            }
            catch (Exception ex)
            {
                // Database errors propagate to the caller. The booking overload rethrows them, the
                // member overloads log and swallow them.
                throw ex;
            }

            return sys_value;
        }

        #region 私有方法
        /// <summary>
        /// Fills the MsgContent3 booking template. Splitting on '[' and cutting each piece at its
        /// first ']' yields the candidate tag names. For "Dear [vip_name], arriving [arrive_date]"
        /// the pieces are "Dear ", "vip_name], arriving " and "arrive_date]", trimmed to "Dear ",
        /// "vip_name" and "arrive_date". Pieces with no matching case, such as the leading text or
        /// an unknown tag, pass through unchanged. An empty template yields "".
        /// </summary>
        private string GetSmsBookingDeskContent(int softId, string branchNo, SendbookingdeskMsg sendMsg)
        {
            string content = GetSysValueBySysID(softId, branchNo, "MsgContent3");
            string[] strMsgContent = content.Split(new char[] { '[' });
            for (int i = 0; i < strMsgContent.Length; i++)
            {
                int nIndex = strMsgContent[i].IndexOf(']');
                if (nIndex >= 0)
                {
                    strMsgContent[i] = strMsgContent[i].Substring(0, nIndex);
                }
            }
            // Replace changes every occurrence of a tag, so a tag used twice is filled on its
            // first pass and the repeat pass finds nothing. A null field value removes the tag
            // from the text, because string.Replace drops the old value when the new value is
            // null.
            foreach (var parameter in strMsgContent)
            {
                switch (parameter)
                {
                    case "softid":
                        content = content.Replace("[" + parameter + "]", sendMsg.softid.ToString());
                        break;
                    case "branch_jg":
                        content = content.Replace("[" + parameter + "]", sendMsg.branch_jg);
                        break;
                    case "oper_name":
                        content = content.Replace("[" + parameter + "]", sendMsg.oper_name);
                        break;
                    case "oper_date":
                        // The oper_date tag is filled from arrive_date, the same value as the
                        // arrive_date tag.
                        content = content.Replace("[" + parameter + "]", sendMsg.arrive_date);
                        break;
                    case "shop_email":
                        content = content.Replace("[" + parameter + "]", sendMsg.shop_email);
                        break;
                    case "number":
                        content = content.Replace("[" + parameter + "]", sendMsg.number.ToString());
                        break;
                    case "statusname":
                        content = content.Replace("[" + parameter + "]", sendMsg.statusname);
                        break;
                    case "earnest_amt":
                        // A null earnest_amt prints "0"; otherwise it gets two decimals, so 50
                        // becomes "50.00".
                        content = content.Replace("[" + parameter + "]", (sendMsg.earnest_amt != null ? sendMsg.earnest_amt.Value.ToString("0.00") : "0"));
                        break;
                    case "shop_tel":
                        content = content.Replace("[" + parameter + "]", sendMsg.shop_tel);
                        break;
                    case "shop_fax":
                        content = content.Replace("[" + parameter + "]", sendMsg.shop_fax);
                        break;
                    case "shop_man":
                        content = content.Replace("[" + parameter + "]", sendMsg.shop_man);
                        break;
                    case "branch_name":
                        content = content.Replace("[" + parameter + "]", sendMsg.branch_name);
                        break;
                    case "book_mobile":
                        content = content.Replace("[" + parameter + "]", sendMsg.book_mobile);
                        break;
                    case "book_status":
                        content = content.Replace("[" + parameter + "]", sendMsg.book_status);
                        break;
                    case "sheet_no":
                        content = content.Replace("[" + parameter + "]", sendMsg.sheet_no);
                        break;
                    case "vip_name":
                        // The vip_name tag takes the booker's book_name, because booking records
                        // carry no member name.
                        content = content.Replace("[" + parameter + "]", sendMsg.book_name);
                        break;
                    case "arrive_date":
                        content = content.Replace("[" + parameter + "]", sendMsg.arrive_date);
                        break;
                    case "reserve_min":
                        content = content.Replace("[" + parameter + "]", sendMsg.reserve_min.ToString());
                        break;
                    case "shop_address":
                        content = content.Replace("[" + parameter + "]", sendMsg.shop_address);
                        break;
                    case "oper_id":
                        content = content.Replace("[" + parameter + "]", sendMsg.oper_id);
                        break;
                    case "book_memo":
                        content = content.Replace("[" + parameter + "]", sendMsg.book_memo);
                        break;
                }
            }
            return content;
        }
        /// <summary>
        /// Fills the MsgContent purchase template with the same tag parsing as the booking builder.
        /// Amounts print "0" when zero and two decimals otherwise, so 12.5 becomes "12.50".
        /// </summary>
        private string GetSmsContent(int softId, string branchNo, SendMsg sendMsg)
        {
            string content = GetSysValueBySysID(softId, branchNo, "MsgContent");
            string[] strMsgContent = content.Split(new char[] { '[' });
            for (int i = 0; i < strMsgContent.Length; i++)
            {
                int nIndex = strMsgContent[i].IndexOf(']');
                if (nIndex >= 0)
                {
                    strMsgContent[i] = strMsgContent[i].Substring(0, nIndex);
                }
            }
            foreach (var parameter in strMsgContent)
            {
                switch (parameter)
                {
                    case "vip_name":
                        content = content.Replace("[" + parameter + "]", sendMsg.vip_name);
                        break;

                    case "oper_date":
                        content = content.Replace("[" + parameter + "]", sendMsg.oper_date);
                        break;

                    case "vip_amt":
                        content = content.Replace("[" + parameter + "]", sendMsg.vip_amt == 0M ? "0" : sendMsg.vip_amt.ToDecimal().ToString("0.00"));
                        break;

                    case "pay_amt":
                        content = content.Replace("[" + parameter + "]", sendMsg.pay_amt == 0M ? "0" : sendMsg.pay_amt.ToDecimal().ToString("0.00"));
                        break;

                    case "spare_amt":
                        content = content.Replace("[" + parameter + "]", sendMsg.spare_amt == 0M ? "0" : sendMsg.spare_amt.ToDecimal().ToString("0.00"));
                        break;

                    case "vip_integral":
                        content = content.Replace("[" + parameter + "]", sendMsg.vip_integral == 0M ? "0" : sendMsg.vip_integral.ToDecimal().ToString("0.00"));
                        break;

                    case "spare_cash":
                        content = content.Replace("[" + parameter + "]", sendMsg.spare_cash == 0M ? "0" : sendMsg.spare_cash.ToDecimal().ToString("0.00"));
                        break;
                }
            }

            return content;
        }
        /// <summary>
        /// Fills the MsgContent2 recharge template. It handles the same seven tags as the purchase
        /// builder plus add_cash and give_amt, all formatted the same way ("0" for zero, otherwise
        /// "0.00").
        /// </summary>
        private string GetSmsContentCZ(int softId, string branchNo, SendMsg sendMsg)
        {
            string content = GetSysValueBySysID(softId, branchNo, "MsgContent2");
            string[] strMsgContent = content.Split(new char[] { '[' });
            for (int i = 0; i < strMsgContent.Length; i++)
            {
                int nIndex = strMsgContent[i].IndexOf(']');
                if (nIndex >= 0)
                {
                    strMsgContent[i] = strMsgContent[i].Substring(0, nIndex);
                }
            }
            foreach (var parameter in strMsgContent)
            {
                switch (parameter)
                {
                    case "vip_name":
                        content = content.Replace("[" + parameter + "]", sendMsg.vip_name);
                        break;

                    case "oper_date":
                        content = content.Replace("[" + parameter + "]", sendMsg.oper_date);
                        break;

                    case "vip_amt":
                        content = content.Replace("[" + parameter + "]", sendMsg.vip_amt == 0M ? "0" : sendMsg.vip_amt.ToDecimal().ToString("0.00"));
                        break;

                    case "pay_amt":
                        content = content.Replace("[" + parameter + "]", sendMsg.pay_amt == 0M ? "0" : sendMsg.pay_amt.ToDecimal().ToString("0.00"));
                        break;

                    case "spare_amt":
                        content = content.Replace("[" + parameter + "]", sendMsg.spare_amt == 0M ? "0" : sendMsg.spare_amt.ToDecimal().ToString("0.00"));
                        break;

                    case "vip_integral":
                        content = content.Replace("[" + parameter + "]", sendMsg.vip_integral == 0M ? "0" : sendMsg.vip_integral.ToDecimal().ToString("0.00"));
                        break;

                    case "spare_cash":
                        content = content.Replace("[" + parameter + "]", sendMsg.spare_cash == 0M ? "0" : sendMsg.spare_cash.ToDecimal().ToString("0.00"));
                        break;

                    case "add_cash":
                        content = content.Replace("[" + parameter + "]", sendMsg.add_cash == 0M ? "0" : sendMsg.add_cash.ToDecimal().ToString("0.00"));
                        break;

                    case "give_amt":
                        content = content.Replace("[" + parameter + "]", sendMsg.give_amt == 0M ? "0" : sendMsg.give_amt.ToDecimal().ToString("0.00"));
                        break;
                }
            }

            return content;
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="Phone"></param>
        /// <param name="content"></param>
        /// <param name="softid"></param>
        /// <param name="BranchNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public bool SendMessages(string Phone, string content, int softid, string BranchNo, string operId)
        {
            // All message types share this one sender. The request carries the text-message biz
            // type, the app id, the app key as an uppercase MD5, a sign, and the JSON task in
            // send_tent.
            BizSendMessages bllmodel = new BizSendMessages();
            BizResult userResult = new BizResult();
            var req = new SendMessagesModel();
            req.bizType = BizType.TextMessage;
            req.appid = "YOUR_APP_ID";

            req.appkey = HashEncode.GetMD5("YOUR_APP_KEY").ToUpper();
            string sign = "";
            string value = "sms_task";
            // The sign is the uppercase MD5 of the Base64 of "sms_task", followed by a fixed
            // literal, the app id, today's local date as yyyyMMdd, the hashed app key and a fixed
            // suffix. Because the date is part of it, the sign changes at local midnight and must
            // be computed on every call.
            value = Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
            value = value + "MILELOR" + req.appid + DateTime.Now.ToString("yyyyMMdd") + req.appkey + "YOUR_SIGN_SUFFIX";
            sign = HashEncode.GetMD5(value).ToUpper();
            req.sign = sign;
            // The task holds a single sms_insert entry. msg_uid is a new GUID with its hyphens
            // removed, so it is 32 hex characters and unique per send. tel_no carries the target
            // number and content carries the filled template text.
            JObject jobedt = new JObject(
                          new JProperty("oper_id", operId),
                          new JProperty("sms_insert",
                          new JArray(
                            new JObject(
                              new JProperty("msg_uid", Guid.NewGuid().ToString().Replace("-", "")),
                              new JProperty("softid", softid),
                              new JProperty("branch_no", BranchNo),
                              new JProperty("content", content),
                              //以下是选填---------
                              new JProperty("source", "VX"),
                              new JProperty("level", "3"),
                              new JProperty("on_time", null),
                              new JProperty("on_time_type", "1"),
                              new JProperty("is_re_send", "1"),
                              new JProperty("re_send_times", "0"),
                              new JProperty("tel_no", Phone),
                              new JProperty("rev_no", null)
                              )
                            )
                      ));
            req.send_tent = jobedt.ToStringEx();
            Log.WriteDebug(typeof(QianTaiXiaoShouBLL), " 会员消费发送短信内容：" + jobedt.ToStringEx());
            // Only bResult is returned. oResult and errMsg go to the debug log and are not passed
            // back to callers.
            userResult = bllmodel.SendTextMessages(req);
            if (!userResult.bResult)
            {
                Log.WriteDebug(typeof(SmsBLL), " 会员消费发送短信失败：错误原因：" + userResult.oResult.ToStringEx() + "   " + userResult.errMsg);
            }
            else
            {
                Log.WriteDebug(typeof(SmsBLL), " 会员消费发送短信成功：" + userResult.oResult.ToStringEx() + "   " + userResult.errMsg);
            }
            return userResult.bResult;
        }

        /// <summary>
        /// 发送公众号消息
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="msgInfos"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        public void SendWXSms(int? softId, List<SendWXMsg> msgInfos, string branchNo, string operId)
        {
            // Builds the request and sign exactly as SendMessages does, but only once before the
            // loop. Every item in one call therefore shares the same sign and request object, and
            // only send_tent is replaced per item.
            BizResult userResult = new BizResult();
            BizSendMessages bllmodel = new BizSendMessages();
            var req = new SendMessagesModel();
            req.bizType = BizType.TextMessage;
            req.appid = "YOUR_APP_ID";

            req.appkey = HashEncode.GetMD5("YOUR_APP_KEY").ToUpper();
            string sign = "";
            string value = "sms_task";
            value = Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
            value = value + "MILELOR" + req.appid + DateTime.Now.ToString("yyyyMMdd") + req.appkey + "YOUR_SIGN_SUFFIX";
            sign = HashEncode.GetMD5(value).ToUpper();
            req.sign = sign;
            string content = string.Empty;
            JObject jobedt = new JObject();
            foreach (var item in msgInfos)
            {
                // An empty result means the template is missing or disabled, or an error was
                // logged while building it, and the item is skipped with no send.
                content = GetWXSmsContent(softId.ToIntEx(), item);
                if (!string.IsNullOrWhiteSpace(content))
                {
                    // These entries are marked with msg_type "2" and source "WX", and content
                    // holds the Base64 template JSON rather than plain text. When vip_mobile is
                    // empty, a fixed number is put in tel_no.
                    jobedt = new JObject(
                          new JProperty("oper_id", operId),
                          new JProperty("sms_insert",
                          new JArray(
                            new JObject(
                              new JProperty("msg_type", "2"),
                              new JProperty("msg_uid", Guid.NewGuid().ToString().Replace("-", "")),
                              new JProperty("softid", softId),
                              new JProperty("branch_no", branchNo),
                              new JProperty("content", content),
                              //以下是选填---------
                              new JProperty("source", "WX"),
                              new JProperty("level", "3"),
                              new JProperty("on_time", null),
                              new JProperty("on_time_type", "0"),
                              new JProperty("is_re_send", "0"),
                              new JProperty("re_send_times", "0"),
                              new JProperty("tel_no", item.vip_mobile.ToStringEx() == "" ? "18800000000" : item.vip_mobile.ToStringEx())
                              )
                            )
                      ));
                    Log.WriteDebug(this.GetType(), " 会员发送公众号内容：" + jobedt.ToStringEx());

                    req.send_tent = jobedt.ToStringEx();
                    // Each item is sent on its own request. A failure is only logged, the loop
                    // goes on, and the method returns nothing.
                    userResult = bllmodel.SendTextMessages(req);
                    if (!userResult.bResult)
                    {
                        Log.WriteDebug(typeof(SmsBLL), " 会员发送公众号失败：错误原因：" + userResult.oResult.ToStringEx() + "   " + userResult.errMsg);
                    }
                    else
                    {
                        Log.WriteDebug(typeof(SmsBLL), " 会员发送公众号成功：" + userResult.oResult.ToStringEx() + "   " + userResult.errMsg);
                    }
                }
            }
        }


        /// <summary>
        /// 组装微信消息
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="sendMsg"></param>
        /// <returns></returns>
        private string GetWXSmsContent(int softId, SendWXMsg sendMsg)
        {
            // Returns the Base64 of the template JSON, or "" when the template is not usable or
            // any step throws, because every exception is logged and swallowed.
            string sendContent = string.Empty;
            string instructid = string.Empty;
            SysWxApptemplate wxTemplate = new SysWxApptemplate();
            JObject objData = new JObject();
            try
            {
                // Each message type picks a template by its stored template name and an
                // instruction id used by GetSysWxParam. Several types share an id; for example,
                // new member, inventory and pickup notices all use "17".
                switch (sendMsg.msg_type)
                {
                    case WXMsgType.ConsumptionNotice:
                        wxTemplate = GetSysWXapptemplate(softId, "消费通知");
                        instructid = "5"; //消费 1,官网首页；3:找门店;4:找美妆;5:个人中心
                        break;
                    case WXMsgType.RechargeNotice:
                        wxTemplate = GetSysWXapptemplate(softId, "充值通知");
                        instructid = "3";
                        break;
                    case WXMsgType.IntegralReminder:
                        wxTemplate = GetSysWXapptemplate(softId, "积分提醒");
                        instructid = "4";
                        break;
                    case WXMsgType.CourierNotice:
                        wxTemplate = GetSysWXapptemplate(softId, "发货通知");
                        instructid = "5";
                        break;
                    case WXMsgType.NewMember:
                        wxTemplate = GetSysWXapptemplate(softId, "新会员加入通知");
                        instructid = "17";
                        break;
                    case WXMsgType.InventoryNotice:
                        wxTemplate = GetSysWXapptemplate(softId, "存货通知");
                        instructid = "17";
                        break;
                    case WXMsgType.PickingNotice:
                        wxTemplate = GetSysWXapptemplate(softId, "取货通知");
                        instructid = "17";
                        break;
                    case WXMsgType.StorageCardNotice:
                        wxTemplate = GetSysWXapptemplate(softId, "储值卡消费通知");
                        instructid = "19";
                        break;
                }

                // A message is built only when the row exists, is_send_msg is "1" and template_id
                // is set.
                if (wxTemplate == null || wxTemplate.is_send_msg != "1" || string.IsNullOrWhiteSpace(wxTemplate.template_id))
                {
                    return "";
                }
                string d = "";
                // data2 is preferred only when both wx_id and data2 are non-empty; otherwise the
                // data layout is used.
                if (!string.IsNullOrEmpty(wxTemplate.wx_id) && !string.IsNullOrEmpty(wxTemplate.data2))
                {
                    d = wxTemplate.data2;
                }
                else
                {
                    d = wxTemplate.data;
                }
                objData = GetWXSmsData(d, sendMsg);

                // When GetSysWxParam returns "", the template's stored url is used as is, with no
                // query string.
                string param = GetSysWxParam(softId, instructid, sendMsg.wx_openid); //加参数
                string url = wxTemplate.url; //无参数 
                if (!string.IsNullOrWhiteSpace(param))
                {
                    // oper_date must hold exactly one space, splitting into a date part and a time
                    // part, for its first part to become xqdate. With no space or several spaces,
                    // today's local date in yyyy-MM-dd is used instead. A null oper_date throws
                    // here, which the catch turns into "".
                    string[] dates = sendMsg.oper_date.Split(' ');
                    string xqdate = DateTime.Now.ToString("yyyy-MM-dd");
                    if (dates != null && dates.Length == 2)
                    {
                        xqdate = dates[0];
                    }
                    // The link has the form url?parm=<param>&xqdate=<date>, and courier notices
                    // also get &orderno=<order_no>.
                    url = url + "?parm=" + param + "&xqdate=" + xqdate;
                    if (sendMsg.msg_type == WXMsgType.CourierNotice)
                    {
                        url = url + "&orderno=" + sendMsg.order_no;
                    }
                    Log.WriteDebug("详情url:" + url);
                }

                // This is the template-message body: touser, template_id, url and data. Its JSON
                // text is encoded as GB2312 bytes and then Base64 so it can travel in the content
                // field.
                JObject jobject = new JObject(new JProperty("touser", sendMsg.wx_openid), new JProperty("template_id", wxTemplate.template_id), new JProperty("url", url), new JProperty("data", objData));
                Log.WriteDebug(GetType(), JsonHelp.ToString(jobject));
                sendContent = Convert.ToBase64String(Encoding.GetEncoding("GB2312").GetBytes(JsonHelp.ToString(jobject)));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(SmsBLL), ex);
            }

            return sendContent;
        }

        /// <summary>
        /// 组装公众号的发送数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="sendMsg"></param>
        /// <returns></returns>
        private JObject GetWXSmsData(string data, SendWXMsg sendMsg)
        {
            // Parses the pipe-delimited layout. "||||" separates entries, "|||" separates content
            // from color, "||" separates the key part from the value, and "|" splits the key part.
            // The longest delimiter must be replaced first, or the shorter ones would break it
            // apart. For "first|x||Hi [vip_name]|||red||||k1|y||[amt]|||blue", the first entry
            // gives key "first" with value "Hi " plus the name and color "red". The second gives
            // key "k1" with vip_amt as "0.00" and color "blue".
            JObject objData = new JObject();
            Log.WriteDebug(GetType(), "data字符串：" + data);
            // Every delimiter is turned into "&" before splitting, so an "&" inside layout text
            // adds pieces and causes that entry to be dropped.
            string[] arrWxData = data.Replace("||||", "&").Split('&');
            if (arrWxData.Length > 0)
            {
                foreach (string item in arrWxData)
                {
                    string[] arrData = item.Replace("|||", "&").Split('&');
                    // Any level that does not split into exactly two pieces skips its entry
                    // silently.
                    if (arrData.Length == 2)
                    {
                        string color = arrData[1].ToStringEx();
                        string[] arrMainData = arrData[0].Replace("||", "&").Split('&');
                        if (arrMainData.Length == 2)
                        {
                            string keyValue = arrMainData[1].ToStringEx();
                            // Tags inside the value are found with the same '[' and ']' splitting
                            // used by the text-message builders.
                            string[] strMsgContent = keyValue.Split(new char[] { '[' });
                            for (int i = 0; i < strMsgContent.Length; i++)
                            {
                                int nIndex = strMsgContent[i].IndexOf(']');
                                if (nIndex >= 0)
                                {
                                    strMsgContent[i] = strMsgContent[i].Substring(0, nIndex);
                                }
                            }

                            foreach (var parameter in strMsgContent)
                            {
                                switch (parameter)
                                {
                                    case "item_name":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.item_name);
                                        break;

                                    case "oper_date":
                                    // oper_date and datetime both insert oper_date as given.
                                    case "datetime":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.oper_date);
                                        break;

                                    case "vip_mobile":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.vip_mobile);
                                        break;

                                    case "oper_money":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.oper_money);
                                        break;

                                    case "vip_integral":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.vip_integral.ToString("0.00"));
                                        break;

                                    case "branch_name":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.branch_name);
                                        break;

                                    case "amt":
                                        // The amt tag prints vip_amt and spare_cash prints
                                        // spare_amt, each with two decimals.
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.vip_amt.ToString("0.00"));
                                        break;

                                    case "spare_cash":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.spare_amt.ToString("0.00"));
                                        break;

                                    case "vip_name":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.vip_name);
                                        break;

                                    case "vip_no":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.vip_no);
                                        break;

                                    case "item_qty":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.item_qty.ToString("0.00"));
                                        break;

                                    case "new_qty":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.new_qty.ToString("0.00"));
                                        break;

                                    case "nopay_money":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.nopay_money.ToString("0.00"));
                                        break;

                                    case "sheet_no":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.sheet_no);
                                        break;

                                    case "sale_amt":
                                    // sale_amt and order_amount both print sale_amt with two
                                    // decimals.
                                    case "order_amount":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.sale_amt.ToString("0.00"));
                                        break;

                                    case "address":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.address);
                                        break;

                                    case "order_no":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.order_no);
                                        break;

                                    case "remark":
                                        keyValue = keyValue.Replace("[" + parameter + "]", sendMsg.remark);
                                        break;
                                }
                            }

                            // The key part must contain exactly one "|", as in "first|x", and its
                            // first piece becomes the JSON key.
                            string[] firstkey = arrMainData[0].Replace("|", "&").Split('&');
                            if (firstkey.Length == 2)
                            {
                                JProperty p1 = new JProperty(firstkey[0].ToStringEx(),
                                        new JObject(
                                    new JProperty("value", keyValue),
                                    new JProperty("color", color)
                                ));
                                Log.WriteDebug(GetType(), "JProperty:" + JsonHelp.ToString(p1));
                                // JObject.Add throws when the key already exists, so a layout with
                                // a repeated key makes GetWXSmsContent return "".
                                objData.Add(p1);
                                Log.WriteDebug(GetType(), "objData:" + JsonHelp.ToString(objData));
                            }
                        }
                    }
                }
            }

            return objData;
        }

        /// <summary>
        /// 获取公众号微信模板
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="templateName"></param>
        /// <returns></returns>
        public SysWxApptemplate GetSysWXapptemplate(int? softid, string templateName)
        {
            // Returns a freshly constructed, unfilled model when the query gives no table, no rows
            // or zero rows. Only the first row is read when several match. A null softid throws
            // when .Value is read, and all errors are rethrown.
            var model = new SysWxApptemplate();
            try
            {
                string sqlSel = string.Format(
                    "select * from sys_wx_apptemplate where softid={0} and template_name=@template_name", softid);
                var result = new DbHelper(softid.Value).QueryTable(sqlSel, new DbParameter[]
                {
                    new MySqlParameter("@template_name", templateName ?? "")
                });
                if (result == null || result.Rows == null)
                {
                    return model;
                }

                if (result.Rows.Count <= 0)
                {
                    return model;
                }

                var dr = result.Rows[0];
                // Every column is read with ToStringEx or ToIntEx, and template_id, is_send_msg,
                // wx_id and data2 are then tested by GetWXSmsContent.
                model = new SysWxApptemplate();
                model.softid = dr["softid"].ToIntEx();
                model.template_name = dr["template_name"].ToStringEx();
                model.template_id = dr["template_id"].ToStringEx();
                model.url = dr["url"].ToStringEx();
                model.data = dr["data"].ToStringEx();
                model.is_send_msg = dr["is_send_msg"].ToStringEx();
                model.wx_id = dr["wx_id"].ToStringEx();
                model.data2 = dr["data2"].ToStringEx(); 
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Posts softid and a sign (uppercase MD5 of softid plus a fixed salt) as JSON to the
        /// WeChat parameter endpoint, and builds the encoded parm value for the detail link.
        /// Returns "" on an error reply, an unrecognized reply or any exception.
        /// </summary>
        private string GetSysWxParam(int? softid, string instructid, string wx_openid)
        {
            string retStr = string.Empty;
            SysWxRetParam wxParam = null;
            string url = "http://wx.shop.example/WxShop/getPubregisterVy";  //微信的系统参数接口
            try
            {
                Log.WriteDebug("url:" + url);
                string sign = HashEncode.GetMD5(softid.ToStringEx() + "YOUR_SIGN_SALT").ToUpper();
                Log.WriteDebug("sign:" + sign);
                SysWxReqParam userInfo = new SysWxReqParam();
                SysWxMsg wxMsg = new SysWxMsg();
                userInfo.softid = softid.ToStringEx();
                userInfo.sign = sign;
                string JSON = JsonHelp.ToString(userInfo);
                Log.WriteDebug("SysWxReqParam:" + JSON);

                byte[] post_data = Encoding.UTF8.GetBytes(JSON);
                byte[] retData = null;
                using (WebClient wc = new WebClient())
                {
                    wc.Headers.Add("Content-Type", "application/json;charset=utf-8");
                    retData = wc.UploadData(new Uri(url), "POST", post_data);
                }
                string strData = Encoding.UTF8.GetString(retData);
                Log.WriteDebug("strData1:" + strData);
                // The reply is unwrapped by dropping every quote and then turning every backslash
                // into a quote. For example, the raw text "{\"agent_id\":\"a\"}" becomes
                // {\agent_id\:\a\} and then {"agent_id":"a"}. A reply that is already plain JSON
                // loses its quotes and will not parse.
                strData = strData.Replace("\"", "").Replace("\\", "\"");
                Log.WriteDebug("strData2:" + strData);
                // "errcode" is checked first, so a reply that contains both markers counts as a
                // failure. wxMsg is parsed only for the log.
                if (strData.IndexOf("errcode") != -1) //失败
                {
                    wxMsg = JsonHelp.ToObject<SysWxMsg>(strData);
                    Log.WriteDebug("wxMsg:" + wxMsg);
                }
                else if (strData.IndexOf("agent_id") != -1)  //成功
                {
                    wxParam = JsonHelp.ToObject<SysWxRetParam>(strData);
                    Log.WriteDebug("wxParam:" + wxParam);
                }
                // wxParam stays null after an error reply or an unrecognized reply, so no
                // parameter is built in those cases.
                if (wxParam != null)
                {
                    // The eight comma-separated fields are agent_id, pub_orgid, pub_wxid, the
                    // literal "1", instructid, pub_type, pub_version and the openid. They are then
                    // encoded by DES.GetBase64.
                    string iparm = wxParam.agent_id + "," + wxParam.pub_orgid + "," + wxParam.pub_wxid + ",1,"
                                   + instructid + "," + wxParam.pub_type + "," + wxParam.pub_version + "," +
                                   wx_openid; //门店微信id,供应商代码,微信公众平台id号,商户指定报单地,来源, 公众号类型,公众号版本
                    Log.WriteDebug("iparm:" + iparm);
                    retStr = DES.GetBase64(iparm);
                    Log.WriteDebug("param:" + retStr);
                }
            }
            catch (Exception ex)
            {
                // Network, parsing and encoding errors all end here, so the caller gets "" and
                // builds the link without a query string.
                Log.WriteLog(typeof(SmsBLL), ex);
            }
            return retStr;
        }
        #endregion
    }
}
