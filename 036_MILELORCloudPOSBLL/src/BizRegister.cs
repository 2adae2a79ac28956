/*
 * Client calls for registration and account services. Most methods post an HTML form with an
 * action name to the address in url, decode the UTF-8 reply and deserialize it into a Result.
 * UpOperPwd works differently: it sends an encoded, MD5-digested JSON payload through PosProxy.
 * Each form-posting method first builds a failing Result with its own message, which is returned
 * only if the request or parsing throws; otherwise the server's Result replaces it entirely. Apart
 * from GetEmpToken and GetTagentTel, every request carries a token argument, so callers need a
 * token in hand before those calls.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.BrileNor;
using MILELOR.Utility;
using System;
using System.Text;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizRegister
    {
        /// <summary>
        /// Read once, when the class is first initialized, because it is a static field
        /// initializer; a later change to SysPara.srvApi is not seen by these requests.
        /// </summary>
        static string url = SysPara.srvApi;

        #region 获取Token
        /// <summary>
        /// 获取Token
        /// </summary>
        /// <returns></returns>
        public Result GetEmpToken()
        {
            // The preset failure values survive only when an exception is thrown; a successful
            // post replaces this object with the deserialized reply, so errMsg then comes from the
            // server.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取token失败！";
            try
            {
                System.Collections.Specialized.NameValueCollection postValues = new System.Collections.Specialized.NameValueCollection();
                // This request sends a fixed md5 value and the action name only; no token is
                // needed to obtain one.
                postValues.Add("md5", "YOUR_EMP_TOKEN_MD5");
                postValues.Add("action", "server/getemptoken");

                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    // UploadValues sends the collection as a URL-encoded form body with POST, and
                    // any HTTP or network error is thrown and ends in the catch below.
                    byte[] rByte = wc.UploadValues(url, postValues);
                    // The reply is always decoded as UTF-8, whatever charset the server declares.
                    string returnJason = System.Text.Encoding.UTF8.GetString(rByte);
                    result = JsonHelp.ToObject<Result>(returnJason);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; the caller sees only bResult false and the
                // preset message.
                Log.WriteLog(typeof(BizRegister), ex);
            }
            return result;
        }
        #endregion
        #region 获取图形验证码Code
        /// <summary>
        /// 获取图形验证码Code
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public Result GetCheckCode(string token)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取图形验证码Code失败！";
            try
            {
                System.Collections.Specialized.NameValueCollection postValues = new System.Collections.Specialized.NameValueCollection();
                // Same form-post pattern as GetEmpToken, with the caller's token added to the
                // form.
                postValues.Add("token", token);
                postValues.Add("action", "server/getcheckcode");

                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    byte[] rByte = wc.UploadValues(url, postValues);
                    string returnJason = System.Text.Encoding.UTF8.GetString(rByte);
                    result = JsonHelp.ToObject<Result>(returnJason);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizRegister), ex);
            }
            return result;
        }
        #endregion
        #region 获取手机验证码Code
        /// <summary>
        /// 获取手机验证码Code
        /// </summary>
        /// <param name="token"></param>
        /// <param name="check_code">图形验证码</param>
        /// <param name="reg_mobile">手机号码</param>
        /// <returns></returns>
        public Result GetMobileCode(string token, string check_code, string reg_mobile)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取手机验证码失败";
            try
            {
                System.Collections.Specialized.NameValueCollection postValues = new System.Collections.Specialized.NameValueCollection();
                // The picture code and phone number travel with the token; this method only
                // forwards them and leaves every check to the server.
                postValues.Add("token", token);
                postValues.Add("action", "server/getmobilecode");
                postValues.Add("check_code", check_code);
                postValues.Add("reg_mobile", reg_mobile);

                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    byte[] rByte = wc.UploadValues(url, postValues);
                    string returnJason = System.Text.Encoding.UTF8.GetString(rByte);
                    result = JsonHelp.ToObject<Result>(returnJason);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizRegister), ex);
            }
            return result;
        }
        #endregion
        #region 注册企业信息
        /// <summary>
        /// 注册企业信息
        /// </summary>
        /// <param name="token">获取Token</param>
        /// <param name="check_code">图形验证码</param>
        /// <param name="reg_mobile">手机号码</param>
        /// <param name="mobileCode">短信验证码</param>
        /// <param name="regInfo">OEm注册所需信息集合</param>
        /// <returns></returns>
        public Result SaveRegdtInfo(string token, string check_code, string reg_mobile, string mobileCode, string regInfo)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "注册失败！";
            try
            {
                System.Collections.Specialized.NameValueCollection postValues = new System.Collections.Specialized.NameValueCollection();
                postValues.Add("token", token);
                // mobileCode is sent under the form key mobile_code, and regInfo is passed as one
                // string exactly as the caller built it.
                postValues.Add("action", "server/saveregdtinfo");
                postValues.Add("check_code", check_code);
                postValues.Add("mobile_code", mobileCode);
                postValues.Add("reg_mobile", reg_mobile);
                postValues.Add("regInfo", regInfo);

                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    byte[] rByte = wc.UploadValues(url, postValues);
                    string returnJason = System.Text.Encoding.UTF8.GetString(rByte);
                    result = JsonHelp.ToObject<Result>(returnJason);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizRegister), ex);
            }
            return result;
        }
        #endregion
        #region 重置密码
        /// <summary>
        /// 重置密码
        /// </summary>
        /// <param name="token">获取Token</param>
        /// <param name="check_code">图形验证码</param>
        /// <param name="reg_mobile">手机号码</param>
        /// <param name="mobileCode">短信验证码</param>
        /// <param name="regInfo">OEm注册所需信息集合</param>
        /// <returns></returns>
        public Result UpdateRegisterPassword(string token, string check_code, string reg_mobile, string mobileCode, string regInfo)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "重置密码失败！";
            try
            {
                System.Collections.Specialized.NameValueCollection postValues = new System.Collections.Specialized.NameValueCollection();
                postValues.Add("token", token);
                // Same fields and keys as SaveRegdtInfo; only the action name and the preset
                // failure message differ.
                postValues.Add("action", "server/updateregisterpassword");
                postValues.Add("check_code", check_code);
                postValues.Add("mobile_code", mobileCode);
                postValues.Add("reg_mobile", reg_mobile);
                postValues.Add("regInfo", regInfo);

                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    byte[] rByte = wc.UploadValues(url, postValues);
                    string returnJason = System.Text.Encoding.UTF8.GetString(rByte);
                    result = JsonHelp.ToObject<Result>(returnJason);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizRegister), ex);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result UpOperPwd(sys_operParam param)
        {
            // No failure message is preset here, so an exception yields a default Result, and only
            // the exception message is logged, not the exception itself.
            Result result = new Result();
            try
            {
                string data = JsonHelp.ToString(param);
                // The JSON is encoded with a fixed key, and the MD5 of the encoded text is sent
                // alongside it under the change-password condition.
                string encode = IOEDString.Request(data, "CHANGEME");//?加密
                string md5 = HashEncode.GetMD5(encode);
                Result res1 = PosProxy.NetRequest(Condition.修改密码, encode, md5, "CHANGEME");
                // The proxy's oResult holds the server's own Result as JSON text, which is
                // deserialized into the value returned.
                result = JsonHelp.ToObject<Result>(Utils.ToStringEx(res1.oResult));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizRegister), ex.Message);
            }

            return result;
        }

        #region 获取代理商电话
        /// <summary>
        /// 获取代理商电话
        /// </summary>
        /// <returns></returns>
        public Result GetTagentTel()
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取代理商电话失败！";
            try
            {
                System.Collections.Specialized.NameValueCollection postValues = new System.Collections.Specialized.NameValueCollection();
                // Sends the software id from SysPara instead of a token, so this call needs no
                // token.
                postValues.Add("softid", Utils.ToStringEx(SysPara.softid));
                postValues.Add("action", "server/getagenttel");

                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    byte[] rByte = wc.UploadValues(url, postValues);
                    string returnJason = System.Text.Encoding.UTF8.GetString(rByte);
                    result = JsonHelp.ToObject<Result>(returnJason);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizRegister), ex);
            }
            return result;
        }
        #endregion
    }
}
