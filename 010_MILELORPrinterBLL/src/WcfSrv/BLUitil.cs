/*
 * Checks an incoming request before its payload is used and reports the outcome as a Result whose
 * sErrCode is the ErrorCode number as a string. ChkRequestData requires json, md5 and sKey to be
 * non-empty and compares md5 with the MD5 of the json text. On a match it decodes the json with a
 * fixed key and returns it in oResult.
 */
using System;
using MILELOR.Utility;
using MILELOR.Printer.DAL;
using MILELOR.Printer.Model;

namespace MILELOR.Printer.BLL.WcfSrv
{
    /// <summary>
    /// 工具类
    /// </summary>
    public class BLUitil
    {
        /// <summary>
        /// 验证请求数据
        /// </summary>
        /// <param name="json"></param>
        /// <param name="md5"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static Result ChkRequestData(string json, string md5, string sKey)
        {
            var result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            ErrorCode errCode;
            try
            {
                // sKey is only checked for being non-empty; its value is not used anywhere else in
                // this method.
                if (!string.IsNullOrEmpty(json) && !string.IsNullOrEmpty(md5) && !string.IsNullOrEmpty(sKey))
                {
                    // The hash is taken over the text with each '-' replaced by '+', while
                    // decoding below uses the json as received; sMd5 == md5 is an exact,
                    // case-sensitive comparison.
                    var _json = json.Replace("-", "+");
                    string sMd5 = HashEncode.GetMD5(_json);
                    if (sMd5 == md5)
                    {
                        string sJson = IOEDString.Out(json, "SVRKEY01");
                        bool bSessionID = true;
                        if (bSessionID)
                        {
                            result.bResult = true;
                            errCode = ErrorCode.Ok; //成功
                            result.sErrCode = ((int)errCode).ToStringEx();
                            result.oResult = sJson;
                            result.errMsg = "成功";
                        }
                        else
                        {
                            errCode = ErrorCode.LoginError6; //用户未正常登陆
                            result.sErrCode = ((int)errCode).ToStringEx();
                            result.errMsg = "用户未正常登陆";
                        }
                    }
                    else
                    {
                        errCode = ErrorCode.LoginError3; //MD5检验码错误
                        result.sErrCode = ((int)errCode).ToStringEx();
                        result.errMsg = "MD5检验码错误";
                    }
                }
                else
                {
                    errCode = ErrorCode.LoginError12; // 用户验证错误请求数据不完整
                    result.sErrCode = ((int)errCode).ToStringEx();
                    result.errMsg = "用户验证错误请求数据不完整";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUitil), ex);
                errCode = ErrorCode.LoginError8;
                result.sErrCode = ((int)errCode).ToStringEx();
                result.errMsg = "未知的错误";
            }

            return result;

        }
    }
}
