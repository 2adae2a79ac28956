/*
 * Shared helpers for service requests. ChkRequestData checks an encrypted JSON payload against its
 * MD5 and decrypts it, and GetLoginInfo splits a decoded key into user id, soft id and branch.
 * Both catch and log exceptions instead of throwing, and report failure through the object they
 * return.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.BLL;

namespace MILELOR.Food.Srv.SrvBLL
{
    /// <summary>
    /// 通用工具类
    /// </summary>
    public class BLUitil
    {
        /// <summary>
        /// 解析WCF服务端数据
        /// </summary>
        /// <param name="json"></param>
        /// <param name="md5"></param>
        /// <returns></returns>
        public static Result ChkRequestData(string json, string md5, string sKey)
        {
            Result oResult = new Result();
            oResult.bResult = false;
            oResult.errMsg = "失败";
            ErrorCode errorCode;
            try
            {
                // json, md5 and key must all be non-empty; if any one is missing, the result is
                // Op_Miss_Params and no hashing happens.
                if (!string.IsNullOrEmpty(json) && !string.IsNullOrEmpty(md5) && !string.IsNullOrEmpty(sKey))
                {
                    // The hash is taken over the received text with every '-' turned back into
                    // '+', so the sender's MD5 must be computed on that '+' form.
                    if (HashEncode.GetMD5(json.Replace("-", "+")) != md5)//验证不过代表数据被篡改过.
                    {
                        errorCode = ErrorCode.Op_Invalid_MD ;
                        oResult.sErrCode = ((int)errorCode).ToStringEx();
                        oResult.errMsg = "MD5检验码错误";
                        return oResult;
                    }
                    // Only the first 8 characters of the key are used to decrypt. A key shorter
                    // than 8 makes Substring throw, which lands in the catch as Op_Failure.
                    string strJsonStr = MILELOR.Utility.IOEDString.Out(json, sKey.Substring(0, 8));//解密
                    oResult.bResult = true;
                    errorCode = ErrorCode.Op_Success;
                    oResult.sErrCode = ((int)errorCode).ToStringEx();
                    oResult.oResult = strJsonStr;
                    oResult.errMsg = "成功";
                }
                else
                {
                    errorCode = ErrorCode.Op_Miss_Params;
                    oResult.sErrCode = ((int)errorCode).ToStringEx();
                    oResult.errMsg = "用户验证错误请求数据不完整";
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUitil), ex);
                errorCode = ErrorCode.Op_Failure ;
                oResult.sErrCode = ((int)errorCode).ToStringEx();
                oResult.errMsg = "未知的错误";
            }
          
            return oResult;
        }
         
        /// <summary>
        /// 通过合作密钥值解析出登陆用户实体
        /// </summary>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static LoginUserParam GetLoginInfo(string sKey)
        {
            LoginUserParam userParam = new LoginUserParam();
            try
            {
                // A blank key returns an empty LoginUserParam rather than null.
                if (string.IsNullOrWhiteSpace(sKey))
                {
                    return userParam;
                }

                string[] tmp = HashEncode.DeKey(sKey).Split(',');
                // At least four comma-separated parts are needed, with part 1 the user id and part
                // 3 the soft id; fewer parts leave the object empty.
                if (tmp.Length > 3)
                {
                    // 0 is passed as the fallback argument for the soft id conversion.
                    int? iSoftid = Utils.ToInt(tmp[3], 0);
                    userParam.iSoftid = iSoftid;
                    userParam.sUserId = tmp[1];
                    userParam.sBranch_no = MILELOR.Food.BLL.Service.GetInfoBLL.GetBrandno(iSoftid.ToIntEx(), userParam.sUserId);
                }
            }
            catch (Exception ex)
            {
                // Failures, including one in the branch lookup, are logged, and the partly filled
                // object is still returned.
                Log.WriteLog(typeof(BLUitil), ex);
            }
            return userParam;
        }
    }

    
}
