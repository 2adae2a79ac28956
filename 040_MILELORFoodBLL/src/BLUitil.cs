/*
 * Validates and decodes signed request payloads, and unpacks a login key into user fields.
 * ChkRequestData compares an MD5 of the payload with the supplied checksum. On a match it decrypts
 * the payload with the first eight characters of the key and returns the plain text in
 * BizResult.oResult. Its failures are reported through sErrCode and errMsg rather than thrown.
 * GetLoginInfo decodes a key with HashEncode.DeKey and maps its comma-separated parts onto a
 * LoginUserParam.
 */
using System;

using MILELOR.Food.Model;
using MILELOR.Food.DAL;
using MILELOR.Utility;

namespace MILELOR.Food.BLL
{
    public class BLUitil
    {
        /// <summary>
        /// 检测数据源是否符合府要求 
        /// 失败返回ResultCode
        /// 成功返回数据json
        /// </summary>
        /// <param name="json"></param>
        /// <param name="md5"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static BizResult ChkRequestData(string json, string md5, string sKey)
        {
            // The result starts as a failure, so each branch below only overwrites what differs.
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "失败";
            ErrorCode err;
            try
            {
                if (!string.IsNullOrEmpty(json) && !string.IsNullOrEmpty(md5) && !string.IsNullOrEmpty(sKey))
                {
                    // The hash is computed over the payload with each '-' turned into '+', while
                    // the decryption step below is given the unchanged json.
                    String requestjson = json.Replace('-', '+');
                    Log.WriteDebug(typeof(BLUitil), "第一步 BLUitil：requestjson = " + requestjson);

                    String md5json = HashEncode.GetMD5(requestjson);
                    Log.WriteDebug(typeof(BLUitil), "第二步 BLUitil：md5json = " + md5json + " ; md5 = " + md5);

                    if (md5json == md5)
                    {
                        String dejson;
                        // sKey must have at least eight characters; a shorter key throws here and
                        // ends in the catch as POS_OTHER_ERROR.
                        dejson = IOEDString.Out(json, sKey.Substring(0, 8));
                        Log.WriteDebug(typeof(BLUitil), "第三步 BLUitil：dejson = " + dejson);
                        result.bResult = true;
                        err = ErrorCode.NoError;
                        result.sErrCode = Utils.ToStringEx((int)err);
                        result.oResult = dejson;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        Log.WriteDebug("MD5检验码错误 requestjson：" + requestjson + "  ;json:" + json);
                        Log.WriteDebug("MD5检验码错误 md5json：" + md5json + ";md5:" + md5);
                        err = ErrorCode.POS_MD5_ERROR;
                        result.sErrCode = Utils.ToStringEx((int)err);
                        result.errMsg = "MD5检验码错误";
                    }
                }
                else
                {
                    // Reached when any of the three inputs is null or empty, before any hashing is
                    // done.
                    err = ErrorCode.POS_SKEY_ERROR;
                    result.sErrCode = Utils.ToStringEx((int)err);
                    result.errMsg = "用户验证错误请求数据不完整";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUitil), ex);
                err = ErrorCode.POS_OTHER_ERROR;
                result.sErrCode = Utils.ToStringEx((int)err);
                result.errMsg = "未知的错误";
            }
            return result;
        }


        /// <summary>
        /// 服务器端获取登录用户
        /// </summary>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static LoginUserParam GetLoginInfo(string sKey)
        {
            LoginUserParam loginParam = new LoginUserParam();
            try
            {
                if (string.IsNullOrWhiteSpace(sKey))
                {
                    return loginParam;
                }
                // Index 0 of the decoded key is never read. A decoded key "x,u1,b01,7" yields
                // sUserId "u1", sBranch_no "b01" and iSoftid 7. With only three parts iSoftid
                // stays null, and with fewer than three nothing is set.
                string[] keyParams = HashEncode.DeKey(sKey).Split(',');
                if (keyParams.Length > 2)
                {
                    int? iSoftId = keyParams.Length > 3 ? Utils.ToInt(keyParams[3],0) : (int?)null;
                    loginParam.iSoftid = iSoftId;
                    loginParam.sUserId = keyParams[1];
                    loginParam.sBranch_no = keyParams[2];
                }
            }
            catch (Exception ex)
            {
                // A failed decode is only logged, so the caller gets the LoginUserParam as filled
                // so far instead of an exception.
                Log.WriteLog(typeof(BLUitil), ex);
            }
            return loginParam;
        }



    }
}
