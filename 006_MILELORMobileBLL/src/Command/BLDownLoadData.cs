/*
 * Validates a signed client request and hands its decoded payload to a download service looked up
 * by name, returning the outcome as a JSON string. Each public method follows the same steps:
 * check the JSON against its MD5 and key, look up the login for that key, and require the login's
 * soft id to equal BizCommand.SoftID(). It then deserializes the checked payload into a parameter
 * type specific to that method and delegates to the IDownLoadData instance from GetInstance. A
 * finally block serializes the Result on every path, so callers receive JSON even after an
 * exception.
 */
using System;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;

//boll端每一个方法
//1:先取对象，2:再调用API方法
namespace MILELOR.Mobile.BLL.Command
{
    #region 下载
    public class BLDownLoadData
    {
        #region 判断与存储商品数据

        /// <summary>
        /// 判断商品是否需要更新（或添加其存储项）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetLastChange(RequestParam param)
        {
            // The Result starts as a failure with a generic message and is replaced as a whole
            // only when the service call returns, so every earlier exit leaves bResult false.
            Result r = new Result();
            r.bResult = false;//默认赋为失败
            r.errMsg = "下载失败";
            string vstring = string.Empty;
            try
            {
                // The payload used further on is chk.oResult rather than param.Json itself; when
                // the check fails, its errMsg is passed back unchanged.
                Result chk = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (chk.bResult)
                {
                    LoginUserParam lui = BLUitils.GetLoginInfo(param.key);
                    // A missing login and a mismatched soft id both produce the same version
                    // message, and the service is not called in either case.
                    if (lui == null || lui.iSoftid != BizCommand.SoftID())
                    {
                        r.errMsg = "当前运行版本不一致！";
                    }
                    else
                    {
                        // oResult is turned back into text and parsed again as the parameter type
                        // this call needs.
                        MaxChangeParam mcp = MILELOR.Utility.JsonHelp.ToObject<MaxChangeParam>(chk.oResult.ToString());
                        r = GetInstance().GetLastChange(mcp);
                    }
                }
                else
                {
                    r.errMsg = chk.errMsg;
                }
            }
            catch (Exception ex)
            {
                // Any exception from checking, lookup, parsing or the service ends here with the
                // code PARAM_DECRYPTION_JSON, overwriting whatever message was set before.
                Log.WriteLog(typeof(BLGoods), ex);
                r.errMsg = "下载数据异常";
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.PARAM_DECRYPTION_JSON);
            }
            finally
            {
                // Serializing in finally means the returned string reflects the last state of r on
                // every path through the method.
                vstring = MILELOR.Utility.JsonHelp.ToString(r);
            }
            return vstring;
        }
        /// <summary>
        /// 判断商品是否需要更新（或添加其存储项）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetMaxDate(RequestParam param)
        {
            Result r = new Result();
            r.bResult = false;//默认赋为失败
            r.errMsg = "时间获取失败";
            string vstring = string.Empty;
            try
            {
                Result chk = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (chk.bResult)
                {
                    LoginUserParam lui = BLUitils.GetLoginInfo(param.key);
                    if (lui == null || lui.iSoftid != BizCommand.SoftID())
                    {
                        r.errMsg = "当前运行版本不一致！";
                    }
                    else
                    {
                        // Same sequence as GetLastChange, with MaxDateChangeParam as the payload
                        // type and its own failure messages.
                        MaxDateChangeParam mcp = MILELOR.Utility.JsonHelp.ToObject<MaxDateChangeParam>(chk.oResult.ToString());
                        r = GetInstance().GetMaxDate(mcp);
                    }
                }
                else
                {
                    r.errMsg = chk.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLGoods), ex);
                r.errMsg = "时间获取异常";
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.PARAM_DECRYPTION_JSON);
            }
            finally
            {
                vstring = MILELOR.Utility.JsonHelp.ToString(r);
            }
            return vstring;
        }
        #endregion 判断与存储商品数据

        #region 下载
        /// <summary>
        /// 下载生成文本
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string Download1(RequestParam param)
        {
            Result r = new Result();
            r.bResult = false;//默认赋为失败
            r.errMsg = "下载失败";
            string vstring = string.Empty;
            try
            {
                //数据签名及数据解析
                Result chk = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (chk.bResult)
                {
                    LoginUserParam lui = BLUitils.GetLoginInfo(param.key);
                    if (lui == null || lui.iSoftid != BizCommand.SoftID())
                    {
                        r.errMsg = "当前运行版本不一致！";
                    }
                    else
                    {
                        string jsonParam = chk.oResult.ToString();
                        NewDownLoadDataParam newDDPara = MILELOR.Utility.JsonHelp.ToObject<NewDownLoadDataParam>(jsonParam);
                        // Unlike the other two methods, this one also passes the login info to the
                        // service along with the parsed parameters.
                        r = GetInstance().NewDownloadTxtPage(lui, newDDPara);
                    }
                }
                else
                {
                    r.errMsg = chk.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLGoods), ex);
                r.errMsg = "下载数据异常";
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.PARAM_DECRYPTION_JSON);
            }
            finally
            {
                vstring = MILELOR.Utility.JsonHelp.ToString(r);
            }
            return vstring;
        }

        #endregion 下载

        #region 获取实例

        /// <summary>
        /// Creates the service through BizCommand by its registered name on each call; the explicit
        /// cast throws InvalidCastException if the created object does not implement IDownLoadData,
        /// and the caller's catch then reports it.
        /// </summary>
        private IDownLoadData GetInstance()
        {
            return (IDownLoadData)BizCommand.Create("BizDownLoadData");
        }
        #endregion
    }
    #endregion
}
