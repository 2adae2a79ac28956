/*
 * Sends push notifications through the Baidu push service and returns each outcome to the caller
 * as a serialized Result. Each entry point checks a signed request with BLUitils.ChkRequestData
 * and deserializes the checked JSON into a parameter model. It then builds a request model with
 * the shared API key and passes that model, with the secret key, to a baiduPush sender whose
 * PushMessage returns a BaiduResult. PushSingleOrAll and PushTag pass a successful push response
 * to GetErrorCode, which queries the status of the returned msg_id and maps that status to an
 * ErrorCode. PushMessage runs the same status query for message ids the caller supplies.
 */
using System;
using System.Collections.Generic;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.Mobile.Model.BaiDuModel;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// Has no instance fields; the two key constants are the only data its methods share.
    /// </summary>
    public class BLBaiduPush
    {
        /// <summary>
        /// Goes into every request model, while the secret key below is passed separately to each
        /// sender's constructor.
        /// </summary>
        public const string apikKey = "YOUR_BAIDU_API_KEY";
        public const string secretKey = "YOUR_BAIDU_SECRET_KEY";

        /// <summary>
        /// Takes the response_params of a push that already succeeded and makes a second round
        /// trip: it reads msg_id and queries that message's status. A push that went through can
        /// therefore still come back with bResult false if the status query returns an error_code.
        /// </summary>
        public Result GetErrorCode(string response_params)
        {
            Result rst = new Result();
            // Kept when the status is outside 0 to 3, because the switch has no default branch, so
            // such a status reports plain smt_success.
            ErrorCode errIndex = ErrorCode.smt_success;
           
            BaiduResponseRes resParams = JsonHelp.ToObject<BaiduResponseRes>(response_params);
            string msgID = resParams.msg_id;
            int sendTime = resParams.send_time;

            ReportQueryMsgStatusMod mod = new ReportQueryMsgStatusMod(BLBaiduPush.apikKey, msgID);
            MILELOR.Mobile.BLL.baiduPush.ReportQueryMsgStatus push = new MILELOR.Mobile.BLL.baiduPush.ReportQueryMsgStatus(BLBaiduPush.secretKey, mod);
            MILELOR.Mobile.Model.BaiDuModel.BaiduResult res = push.PushMessage();
            if (string.IsNullOrWhiteSpace(res.error_code))
            {
                // If msg or msg.result is null, reading status throws a NullReferenceException,
                // which the calling entry point catches and reports as smt_fail_others.
                BaiduResponseMsg msg = JsonHelp.ToObject<BaiduResponseMsg>(res.response_params);
                switch (msg.result.status)
                {
                    case 0://未知
                        errIndex = ErrorCode.smt_success_unknown;
                        break;
                    case 1://推送中
                        errIndex = ErrorCode.smt_success_pushing;
                        break;
                    case 2://定时推送设置成功
                        errIndex = ErrorCode.smt_success_timing_set;
                        break;
                    case 3://已推送
                        errIndex = ErrorCode.smt_success_pushed;
                        break; 
                }

                // errMsg and sErrCode both carry the numeric code as text. For example, status 3
                // puts the integer value of smt_success_pushed in both fields.
                rst.errMsg = UtilityHandler.ToStringEx((int)errIndex);
                rst.sErrCode = UtilityHandler.ToStringEx((int)errIndex);
                // Holds the serialized status-query result, not the original push response.
                rst.oResult = JsonHelp.ToString(res);
                rst.bResult = true;
            }
            else
            {
                // Only errMsg carries the service's error text here; sErrCode stays unset.
                rst.bResult = false;
                rst.errMsg = res.error_msg;
            }

            return rst;
        }

        /// <summary>
        /// 推送单个用户或则所有用户
        /// </summary>
        public string PushSingleOrAll(RequestParam param)
        {
            // Starts as failure, so any path that never reaches a sender returns bResult false.
            Result rst = new Result();
            rst.bResult = false;
            string retStr = string.Empty;
            try
            {
                Log.WriteDebug(this.GetType(), "Json:" + param.Json);
                Log.WriteDebug(this.GetType(), "Md5:" + param.Md5);

                // Checks Json against Md5 using the supplied key; on success, oResult holds the
                // parameter JSON that the rest of the method reads.
                Result chkParam = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (chkParam.bResult)
                {
                    string obj = chkParam.oResult.ToString();
                    Log.WriteDebug("SechParam:" + obj);
                    PushSingleOrAllParam pushParam = JsonHelp.ToObject<PushSingleOrAllParam>(obj);

                    // A pushType of "1" targets one device by channelId. Any other value,
                    // including null, broadcasts to all devices.
                    if (pushParam.pushType == "1")
                    { 
                        // Only android is handled for a single push; other platforms fall through
                        // with bResult false and an empty errMsg. A null fromName throws here and
                        // is reported through the catch.
                        if (pushParam.fromName.ToLower().Trim() == "android")
                        {
                            DateTime now = DateTime.UtcNow;
                            DateTime timestampBegin = new DateTime(1970, 1, 1, 0, 0, 0);
                            uint timestamp = (uint)(now - timestampBegin).TotalSeconds;
                            uint expires = (uint)(now.AddDays(1) - timestampBegin).TotalSeconds;

                            Dictionary<string, string> body = new Dictionary<string, string>()
                            {
                                {ConfigConst.apikey, BLBaiduPush.apikKey},
                                {ConfigConst.timestamp, timestamp + ""},
                                {ConfigConst.expires, expires + ""},
                                {ConfigConst.device_type, "3"},
                                {ConfigConst.channel_id, pushParam.channelId},
                                {ConfigConst.msg_type, "1"}, //1：通知 2：消息
                                {ConfigConst.msg, "{\"title\":\"" + pushParam.msgTitle + "\",\"description\":\"" + pushParam.msgText + "\",\"custom_content\":{\"ClassName\":\"igs.android.healthsleep.MainActivity\",\"PushMessageType\":" + pushParam.pushType + "}}"}
                            };

                            string apikey = BLBaiduPush.apikKey;
                            string channelId = pushParam.channelId;
                            // Title and text go through JsonHelp.ToString so each becomes a JSON
                            // string value, with null replaced by an empty string. PushMessageType
                            // is spliced in unquoted and is always 1, because this branch only
                            // runs when pushType is "1".
                            string message = "{\"title\":" + JsonHelp.ToString(pushParam.msgTitle ?? "") + ",\"description\":" + JsonHelp.ToString(pushParam.msgText ?? "") + ",\"custom_content\":{\"ClassName\":\"igs.android.healthsleep.MainActivity\",\"PushMessageType\":" + pushParam.pushType + "}}";
                            // Type 1 pairs with the title and description payload built above.
                            uint msgType = 1;

                            PushSingleDeviceMod p = new PushSingleDeviceMod(apikey, channelId, message, msgType);

                            MILELOR.Mobile.BLL.baiduPush.PushSingleDevice push = new MILELOR.Mobile.BLL.baiduPush.PushSingleDevice(BLBaiduPush.secretKey, p);
                            MILELOR.Mobile.Model.BaiDuModel.BaiduResult res = push.PushMessage();
                            if (string.IsNullOrWhiteSpace(res.error_code))
                            {
                                // On success, the whole Result is replaced by GetErrorCode's
                                // output, so the caller sees the status query's outcome rather
                                // than the push response.
                                rst = GetErrorCode(res.response_params);
                            }
                            else
                            {
                                rst.bResult = false;
                                rst.errMsg = res.error_msg;
                            }
                        }
                    }
                    else
                    {
                        string apikey = BLBaiduPush.apikKey;
                        string sk = BLBaiduPush.secretKey;
                        Dictionary<string, string> noticeStr = new Dictionary<string, string>();
                        noticeStr.Add("title", pushParam.msgTitle);
                        noticeStr.Add("description", pushParam.msgText);

                        // The broadcast payload carries only title and description, and null
                        // values are placed in the dictionary unchanged.
                        string message = JsonHelp.ToString(noticeStr);

                        // These fixed numbers go straight into PushAllMod; the message type here
                        // is 2, unlike the 1 used for a single-device push.
                        uint deviceType = 3;
                        uint messageType = 2;
                        uint expires = 1;

                        PushAllMod p = new PushAllMod(apikey, deviceType, messageType, expires, message);

                        MILELOR.Mobile.BLL.baiduPush.PushAll push = new MILELOR.Mobile.BLL.baiduPush.PushAll(sk, p);
                        MILELOR.Mobile.Model.BaiDuModel.BaiduResult res = push.PushMessage();
                        if (string.IsNullOrWhiteSpace(res.error_code))
                        {
                            rst = GetErrorCode(res.response_params);
                        }
                        else
                        {
                            rst.bResult = false;
                            rst.errMsg = res.error_msg;
                        }
                    }
                }
                else
                {
                    // A failed check returns the checker's message with bResult still false.
                    rst.errMsg = chkParam.errMsg;
                }
            }
            catch (Exception ex)
            {
                // Catches failures from deserialization, the platform check and both sender calls,
                // including the one made inside GetErrorCode.
                Log.WriteLog(this.GetType(), ex);
                // errMsg holds only the numeric code. The exception's message goes to sErrCodeMsg.
                rst.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.smt_fail_others);
                rst.errMsg = ((int)ErrorCode.smt_fail_others).ToString();
                rst.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // Running in finally guarantees that every path yields JSON, and the value
                // returned below is the one assigned here.
                retStr = JsonHelp.ToString(rst);
            }
            return retStr;
        }

        /// <summary>
        /// 推送标签群
        /// </summary>
        public string PushTag(RequestParam param)
        {
            Result rst = new Result();
            rst.bResult = false;
            ErrorCode errIndex;
            string retStr = string.Empty;

            try
            {
                Log.WriteDebug(this.GetType(), "Json:" + param.Json);
                Log.WriteDebug(this.GetType(), "Md5:" + param.Md5);

                Result chkParam = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (chkParam.bResult)
                {
                    string obj = chkParam.oResult.ToString();
                    Log.WriteDebug("SechParam:" + obj);
                    PushTagParam pushParam = JsonHelp.ToObject<PushTagParam>(obj);

                    // Only android requests are pushed; any other platform returns bResult false
                    // with an empty errMsg.
                    if (pushParam.fromName.ToLower().Trim() == "android")
                    {
                        CustomContentValue customContent = new CustomContentValue();
                        customContent.android_key1 = "123";
                        customContent.android_key2 = "456";
                        // The notice title, text and custom content are fixed, so the tag is the
                        // only input taken from the caller.
                        NoticeAndroidMod noticeStr = new NoticeAndroidMod("今天股市", "熊市，熊出没人注意！", customContent);
                        string retAndriod = JsonHelp.ToString(noticeStr);
                        PushTagsMod p = new PushTagsMod(BLBaiduPush.apikKey, pushParam.tag, retAndriod, 1);
                         

                        MILELOR.Mobile.BLL.baiduPush.PushTags push = new MILELOR.Mobile.BLL.baiduPush.PushTags(BLBaiduPush.secretKey, p);
                        MILELOR.Mobile.Model.BaiDuModel.BaiduResult res = push.PushMessage();
                        if (string.IsNullOrWhiteSpace(res.error_code))
                        {
                            // As in PushSingleOrAll, success is reported through the follow-up
                            // status query.
                            rst = GetErrorCode(res.response_params);
                        }
                        else
                        {
                            rst.bResult = false;
                            rst.errMsg = res.error_msg;
                        }
                    }
                }
                else
                {
                    rst.errMsg = chkParam.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                rst.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.smt_fail_others);
                rst.errMsg = ((int)ErrorCode.smt_fail_others).ToString();
                rst.sErrCodeMsg = ex.Message;
            }
            finally
            {
                retStr = JsonHelp.ToString(rst);
            }

            return retStr;
        }

        /// <summary>
        /// 查询单个消息
        /// </summary>
        public string PushMessage(RequestParam param)
        {
            Result rst = new Result();
            rst.bResult = false;
            ErrorCode errIndex = ErrorCode.smt_success;
            string retStr = string.Empty;
            try
            {
                Log.WriteDebug(this.GetType(), "Json:" + param.Json);
                Log.WriteDebug(this.GetType(), "Md5:" + param.Md5);

                Result chkParam = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (chkParam.bResult)
                {
                    string obj = chkParam.oResult.ToString();
                    Log.WriteDebug("SechParam:" + obj);
                    // The caller supplies msg_ids directly; unlike GetErrorCode, no push is sent
                    // first.
                    QueryMsgStatusParam pushParam = JsonHelp.ToObject<QueryMsgStatusParam>(obj);

                    if (pushParam.fromName.ToLower().Trim() == "android")
                    {
                        ReportQueryMsgStatusMod mod = new ReportQueryMsgStatusMod(BLBaiduPush.apikKey, pushParam.msg_ids);
                        MILELOR.Mobile.BLL.baiduPush.ReportQueryMsgStatus push = new MILELOR.Mobile.BLL.baiduPush.ReportQueryMsgStatus(BLBaiduPush.secretKey, mod);
                        MILELOR.Mobile.Model.BaiDuModel.BaiduResult res = push.PushMessage();
                        if (string.IsNullOrWhiteSpace(res.error_code))
                        {
                            BaiduResponseMsg msg = JsonHelp.ToObject<BaiduResponseMsg>(res.response_params);
                            // Uses the same 0 to 3 mapping as GetErrorCode, and any other status
                            // leaves errIndex at smt_success.
                            switch (msg.result.status)
                            {
                                case 0://未知
                                    errIndex = ErrorCode.smt_success_unknown;
                                    break;
                                case 1://推送中
                                    errIndex = ErrorCode.smt_success_pushing;
                                    break;
                                case 2://定时推送设置成功
                                    errIndex = ErrorCode.smt_success_timing_set;
                                    break;
                                case 3://已推送
                                    errIndex = ErrorCode.smt_success_pushed;
                                    break;

                            }

                            rst.errMsg = UtilityHandler.ToStringEx((int)errIndex);
                            rst.sErrCode = UtilityHandler.ToStringEx((int)errIndex);
                            rst.oResult = JsonHelp.ToString(res);
                            rst.bResult = true;
                        }
                        else
                        {
                            rst.bResult = false;
                            rst.errMsg = res.error_msg;
                        }
                    }
                }
                else
                {
                    rst.errMsg = chkParam.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                rst.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.smt_fail_others);
                rst.errMsg = ((int)ErrorCode.smt_fail_others).ToString();
                rst.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // Every path, including exceptions, is serialized here into the returned string.
                retStr = JsonHelp.ToString(rst);
            }

            return retStr;
        }
    }
}
