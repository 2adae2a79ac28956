/*
 * Exposes JSON-in, JSON-out entry points for device registration, validity, trial and lock-number
 * binding. Each public method parses the request string into a parameter object, some check
 * required fields, and then hand it to an IManageService that GetInstance fetches from BizCommand
 * under the name BizManageService, anew on every call. The Result that comes back is serialized to
 * JSON. If an exception is thrown, a fresh Result filled with error details is serialized instead.
 * Exceptions raised while parsing or in the business call are not passed on: they are logged, then
 * reported as code 2001 for SQL failures and 4004 for anything else.
 */
using System;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Web;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 通用接口实现类
    /// </summary>
    public class BLManageService
    {
        /// <summary>
        /// The generic catch blocks put the numeric value of this field into errMsg, not a message
        /// text.
        /// </summary>
        private ErrorCode errorEr;
 

        /// <summary>
        /// 获取主机注册信息
        /// </summary>
        /// <param name="saleUp">设备序列号</param>
        /// <returns>返回 JSON </returns>

        public string GetRegDPinfo(string saleUp)
        {
            // Model starts as a failed result. If parsing or the business call throws, the
            // assignment below never happens, so the catch blocks fill in this same object and
            // bResult stays false.
            Result Model = new Result();
            string strResult = string.Empty;
            Model.bResult = false;
            try
            {
                // Anything JsonHelp throws while parsing the request ends up in one of the catch
                // blocks below, so the caller still gets a JSON error result.
                IParam param = JsonHelp.ToObject<IParam>(saleUp);
                // On success the business layer's Result replaces the default one, and its bResult
                // and messages are returned as they are.
                Model = GetInstance().GetRegDPinfo(param);
            }
            catch (SqlException sqlEx)
            {
                // SqlException is caught before Exception so that database failures get their own
                // code 2001 and a fixed Chinese message, with the driver's text kept in
                // sErrCodeMsg.
                Log.WriteLog(typeof(BLManageService), sqlEx);
                Model.sErrCode = 2001.ToStringEx();
                Model.sErrCodeMsg = sqlEx.Message;
                Model.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLManageService), ex);
                // Any other failure is code 4004 with the exception text in sErrCodeMsg. This
                // includes a failed creation or cast in GetInstance.
                Model.sErrCode = 4004.ToStringEx();
                Model.errMsg = ((int)errorEr).ToString();
                Model.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // Serializing in finally gives one exit path for both the success case and the
                // caught exceptions.
                strResult = JsonHelp.ToString(Model);
            }
            return strResult;
        }
        /// <summary>
        /// 得到当前设备的有效期 
        /// </summary>
        /// <param name="saleUp">参数</param>
        /// <returns>Retunrn</returns> 
        public string GetDPValidityDate(string saleUp)
        {
            Result Model = new Result();
            string strResult = string.Empty;
            Model.bResult = false;
            try
            {
              IParam param = JsonHelp.ToObject<IParam>(saleUp);
              // Same flow as GetRegDPinfo: the IParam goes straight to the business layer with no
              // field checks here.
              Model = GetInstance().GetDPValidityDate(param);
            }
            catch (SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLManageService), sqlEx);
                Model.sErrCode = 2001.ToStringEx();
                Model.sErrCodeMsg = sqlEx.Message;
                Model.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLManageService), ex);
                Model.sErrCode = 4004.ToStringEx();
                Model.errMsg = ((int)errorEr).ToString();
                Model.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strResult = JsonHelp.ToString(Model);
            }
            return strResult;
        }

        /// <summary>
        /// 试用加密狗
        /// </summary>
        /// <param name="saleUp">参数</param>
        /// <returns>Retunrn</returns> 
        public string TrialDog(string saleUp)
        {
            Result Model = new Result();
            string strResult = string.Empty;
            Model.bResult = false;
            try
            {
                IParam param = JsonHelp.ToObject<IParam>(saleUp);
                // No field is checked here before the trial request is passed on.
                Model = GetInstance().TrialDog(param);
            }
            catch (SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLManageService), sqlEx);
                Model.sErrCode = 2001.ToStringEx();
                Model.sErrCodeMsg = sqlEx.Message;
                Model.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLManageService), ex);
                Model.sErrCode = 4004.ToStringEx();
                Model.errMsg = ((int)errorEr).ToString();
                Model.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strResult = JsonHelp.ToString(Model);
            }
            return strResult;
        }

       /// <summary>
        /// 获取与账套绑定的加密锁机号
       ///  </summary>
        /// <param name="saleUp">参数</param>
        /// <returns>Retunrn</returns> 

        public string GetYDJH(string saleUp)
        {
            Result Model = new Result();
            string strResult = string.Empty;
            Model.bResult = false;
            try
            {
                // Lock-number operations parse into jhParam instead of IParam. GetYDJH passes the
                // object on without checking jh.
                jhParam param = JsonHelp.ToObject<jhParam>(saleUp);
                Model = GetInstance().GetYDJH(param);
            }
            catch (SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLManageService), sqlEx);
                Model.sErrCode = 2001.ToStringEx();
                Model.sErrCodeMsg = sqlEx.Message;
                Model.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLManageService), ex);
                Model.sErrCode = 4004.ToStringEx();
                Model.errMsg = ((int)errorEr).ToString();
                Model.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strResult = JsonHelp.ToString(Model);
            }
            return strResult;
        }


        /// <summary>
        /// 绑定加密锁机号
        /// </summary>
        /// <param name="saleUp">参数</param>
        /// <returns>Retunrn</returns>
        public string BindYDJH(string saleUp)
        {
            Result Model = new Result();
            string strResult = string.Empty;
            Model.bResult = false;
            try
            {
                jhParam param = JsonHelp.ToObject<jhParam>(saleUp);
                // Required fields are checked in the order jh, nextcheck_date, host_id, and only
                // the first missing one is reported. For example, a request with jh set and both
                // other fields empty gets only 下次验证时间不能为空！. A value made only of spaces passes,
                // since only null or "" is rejected.
                if (string.IsNullOrEmpty(param.jh))
                {
                    Model.errMsg = "机号不能为空！";
                    // Returning inside try still runs the finally block, but the method returns
                    // the JSON built here. Both serialize the same Model, with bResult false and
                    // no error code.
                    return JsonHelp.ToString(Model);
                }

                if (string.IsNullOrEmpty(param.nextcheck_date))
                {
                    Model.errMsg = "下次验证时间不能为空！";
                    return JsonHelp.ToString(Model);
                }
                if (string.IsNullOrEmpty(param.host_id))
                {
                    Model.errMsg = "设备序列号不能为空！";
                    return JsonHelp.ToString(Model);
                }
           
                // The business call is reached only when all three fields are non-empty.
                Model = GetInstance().BindYDJH(param);
            }
            catch (SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLManageService), sqlEx);
                Model.sErrCode = 2001.ToStringEx();
                Model.sErrCodeMsg = sqlEx.Message;
                Model.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLManageService), ex);
                Model.sErrCode = 4004.ToStringEx();
                Model.errMsg = ((int)errorEr).ToString();
                Model.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strResult = JsonHelp.ToString(Model);
            }
            return strResult;
        }
        /// <summary>
        /// 解绑定加密锁机号
        /// </summary>
        /// <param name="saleUp">参数</param>
        /// <returns>Retunrn</returns>
        public string UntieYDJH(string saleUp)
        {
            Result Model = new Result();
            string strResult = string.Empty;
            Model.bResult = false;
            try
            {
                jhParam param = JsonHelp.ToObject<jhParam>(saleUp);
                // Unbinding needs only jh; nextcheck_date and host_id are not checked here.
                if (string.IsNullOrEmpty(param.jh))
                {
                    Model.errMsg = "机号不能为空！";
                    return JsonHelp.ToString(Model);
                }
               
                Model = GetInstance().UntieYDJH(param);
            }
            catch (SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLManageService), sqlEx);
                Model.sErrCode = 2001.ToStringEx();
                Model.sErrCodeMsg = sqlEx.Message;
                Model.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLManageService), ex);
                Model.sErrCode = 4004.ToStringEx();
                Model.errMsg = ((int)errorEr).ToString();
                Model.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strResult = JsonHelp.ToString(Model);
            }
            return strResult;
        }
      
        /// <summary>
        /// 执行绑定加密锁机更新
        /// </summary>
        /// <param name="saleUp">参数</param>
        /// <returns>Retunrn</returns>

        public string ExecYDJH(string saleUp)
        {
            Result Model = new Result();
            string strResult = string.Empty;
            Model.bResult = false;
            try
            {
                jhParam param = JsonHelp.ToObject<jhParam>(saleUp);
                // The same three checks as BindYDJH run here, in the same order, before the
                // business layer is called.
                if (string.IsNullOrEmpty(param.jh))
                {
                    Model.errMsg = "机号不能为空！";
                    return JsonHelp.ToString(Model);
                }

                if (string.IsNullOrEmpty(param.nextcheck_date))
                {
                    Model.errMsg = "下次验证时间不能为空！";
                    return JsonHelp.ToString(Model);
                }
                if (string.IsNullOrEmpty(param.host_id))
                {
                    Model.errMsg = "设备序列号不能为空！";
                    return JsonHelp.ToString(Model);
                }

                Model = GetInstance().ExecYDJH(param);
            }
            catch (SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLManageService), sqlEx);
                Model.sErrCode = 2001.ToStringEx();
                Model.sErrCodeMsg = sqlEx.Message;
                Model.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLManageService), ex);
                Model.sErrCode = 4004.ToStringEx();
                Model.errMsg = ((int)errorEr).ToString();
                Model.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strResult = JsonHelp.ToString(Model);
            }
            return strResult;
        }

        /// <summary>
        /// Creates the business object from the name string and casts it to IManageService. Every
        /// public method calls this inside its try block, so a failed creation or cast comes back
        /// as a 4004 result rather than an exception.
        /// </summary>
        private IManageService GetInstance()
        {
            return (IManageService)BizCommand.Create("BizManageService");
        }

    }


}
