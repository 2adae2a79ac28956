/*
 * Handles customer and supplier record requests whose payload arrives in a RequestParam. Each
 * method passes the request's Json, Md5 and key to BLUitils.ChkRequestData, and only when that
 * returns bResult true does it parse oResult as a bi_t_supcust_info. The add methods send the
 * whole model to the IKeHuDangAn business object after setting pycode from sup_name. The lookup
 * methods pass only selected fields, such as softid. SqlException and other exceptions are caught
 * separately, so the reply carries Db_Exception or NORMAL_ERROR, and the Result is serialized to
 * JSON on the way out. The class holds no state.
 */
using System;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLKeHuDangAn
    {
        /// <summary>
        /// 新增客户档案
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string AddKuHuDangAn(RequestParam param)
        {
            // Starts as a failure with a generic failure message; each branch below replaces
            // errMsg or the whole Result.
            Result result = new Result
            {
                bResult = false,
                errMsg = "失败"
            };

            string jsonResult = string.Empty;
            try
            {
                // The Result from ChkRequestData decides whether the payload is used at all; when
                // it fails, its sErrCode and errMsg are copied into the reply below.
                Result result1 = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);

                if (result1.bResult)
                {
                    // The payload text is taken from the ToString form of oResult and then
                    // deserialized into the record model.
                    string restultJson = result1.oResult.ToString();
                    bi_t_supcust_info obj_bi_t_supcust_info = JsonHelp.ToObject<bi_t_supcust_info>(restultJson);

                    // A payload that deserializes to null gets the data-empty message, and the
                    // business object is not called.
                    if (obj_bi_t_supcust_info != null)
                    {
                        // A null or empty sup_name is rejected before any database work, and the
                        // early return sends back this message with bResult false.
                        if (string.IsNullOrEmpty(obj_bi_t_supcust_info.sup_name))
                        {
                            result.errMsg = "客户名称 不能为空!";
                            return JsonHelp.ToString(result);
                        }

                        // pycode is recomputed from sup_name with PinYin.GetFirstLetter every time
                        // this line runs, so any pycode sent by the client is replaced before
                        // saving.
                        obj_bi_t_supcust_info.pycode = PinYin.GetFirstLetter(obj_bi_t_supcust_info.sup_name);

                        result = GetInstance().AddKuHuDangAn(obj_bi_t_supcust_info);
                    }
                    else
                    {
                        result.errMsg = "获取的数据为空";
                    }
                }
                else
                {
                    // Only the code and message of the failed check are forwarded, and sErrCodeMsg
                    // stays unset.
                    result.sErrCode = result1.sErrCode;
                    result.errMsg = result1.errMsg;
                }

            }
            catch (SqlException err)
            {
                // The SqlException handler has to come before the general catch, because C#
                // rejects a catch for a derived type placed after one for its base type. This
                // branch tags the reply with Db_Exception.
                Log.WriteLog(typeof(BLKeHuDangAn), err);
                result.errMsg = err.Message;
                result.sErrCode = Convert.ToInt32(ErrorCode.Db_Exception).ToString();
                // The exception's message goes back in sErrCodeMsg as well as
                // into the log.
                result.sErrCodeMsg = err.Message;
            }
            catch (Exception ex)
            {
                // Any other failure gets NORMAL_ERROR, with the message in both errMsg and
                // sErrCodeMsg. This includes a null reference that comes from a null GetInstance
                // result.
                Log.WriteLog(typeof(BLKeHuDangAn), ex);
                result.errMsg = ex.Message;
                result.sErrCode = Convert.ToInt32(ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        }

        /// <summary>
        /// 获取省市区域
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetRegionInfo(RequestParam param)
        {
            Result result = new Result
            {
                bResult = false,
                errMsg = "失败"
            };

            string jsonResult = string.Empty;
            try
            {
                Result result1 = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);

                if (result1.bResult)
                {
                    string restultJson = result1.oResult.ToString();
                    bi_t_supcust_info obj_bi_t_supcust_info = JsonHelp.ToObject<bi_t_supcust_info>(restultJson);

                    // Only softid is read from the model. A null model throws here and is reported
                    // through the general catch as NORMAL_ERROR.
                    result = GetInstance().GetRegionInfo(obj_bi_t_supcust_info.softid);
                }
                else
                {
                    result.sErrCode = result1.sErrCode;
                    result.errMsg = result1.errMsg;
                }
            }
            catch (SqlException err)
            {
                Log.WriteLog(typeof(BLKeHuDangAn), err);
                result.errMsg = err.Message;
                result.sErrCode = Convert.ToInt32(ErrorCode.Db_Exception).ToString();
                result.sErrCodeMsg = err.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLKeHuDangAn), ex);
                result.errMsg = ex.Message;
                result.sErrCode = Convert.ToInt32(ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        }

        /// <summary>
        /// 获取公司业务性质
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetCompanyType(RequestParam param)
        {
            Result result = new Result
            {
                bResult = false,
                errMsg = "失败"
            };

            string jsonResult = string.Empty;
            try
            {
                Result result1 = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);

                if (result1.bResult)
                {
                    string restultJson = result1.oResult.ToString();
                    bi_t_supcust_info obj_bi_t_supcust_info = JsonHelp.ToObject<bi_t_supcust_info>(restultJson);

                    // This follows the same pattern as GetRegionInfo: the lookup is keyed only by
                    // softid from the parsed model.
                    result = GetInstance().GetCompanyType(obj_bi_t_supcust_info.softid);
                }
                else
                {
                    result.sErrCode = result1.sErrCode;
                    result.errMsg = result1.errMsg;
                }

            }
            catch (SqlException err)
            {
                Log.WriteLog(typeof(BLKeHuDangAn), err);
                result.errMsg = err.Message;
                result.sErrCode = Convert.ToInt32(ErrorCode.Db_Exception).ToString();
                result.sErrCodeMsg = err.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLKeHuDangAn), ex);
                result.errMsg = ex.Message;
                result.sErrCode = Convert.ToInt32(ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        }

        /// <summary>
        /// 获取发票资料
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetFpInfo(RequestParam param)
        {
            Result result = new Result
            {
                bResult = false,
                errMsg = "失败"
            };

            string jsonResult = string.Empty;
            try
            {
                Result result1 = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);

                if (result1.bResult)
                {
                    string restultJson = result1.oResult.ToString();
                    bi_t_supcust_info obj_bi_t_supcust_info = JsonHelp.ToObject<bi_t_supcust_info>(restultJson);

                    // Invoice data is likewise looked up by softid alone, with no other field read
                    // from the payload.
                    result = GetInstance().GetFpInfo(obj_bi_t_supcust_info.softid);
                }
                else
                {
                    result.sErrCode = result1.sErrCode;
                    result.errMsg = result1.errMsg;
                }

            }
            catch (SqlException err)
            {
                Log.WriteLog(typeof(BLKeHuDangAn), err);
                result.errMsg = err.Message;
                result.sErrCode = Convert.ToInt32(ErrorCode.Db_Exception).ToString();
                result.sErrCodeMsg = err.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLKeHuDangAn), ex);
                result.errMsg = ex.Message;
                result.sErrCode = Convert.ToInt32(ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        }

        /// <summary>
        /// 新增货商档案
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string AddHuoShangDangAn(RequestParam param)
        {
            Result result = new Result
            {
                bResult = false,
                errMsg = "失败"
            };

            string jsonResult = string.Empty;
            try
            {
                Result result1 = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);

                if (result1.bResult)
                {
                    string restultJson = result1.oResult.ToString();
                    bi_t_supcust_info obj_bi_t_supcust_info = JsonHelp.ToObject<bi_t_supcust_info>(restultJson);

                    if (obj_bi_t_supcust_info != null)
                    {
                        // Supplier records go through the same name check and pycode derivation as
                        // AddKuHuDangAn, but they are saved through AddHuoShangDangAn and rejected
                        // with a supplier-specific message.
                        if (string.IsNullOrEmpty(obj_bi_t_supcust_info.sup_name))
                        {
                            result.errMsg = "货商名称 不能为空!";
                            return JsonHelp.ToString(result);
                        }
                        obj_bi_t_supcust_info.pycode = PinYin.GetFirstLetter(obj_bi_t_supcust_info.sup_name);
                        result = GetInstance().AddHuoShangDangAn(obj_bi_t_supcust_info);
                    }
                    else
                    {
                        result.errMsg = "获取的数据为空";
                    }
                }
                else
                {
                    result.sErrCode = result1.sErrCode;
                    result.errMsg = result1.errMsg;
                }

            }
            catch (SqlException err)
            {
                Log.WriteLog(typeof(BLKeHuDangAn), err);
                result.errMsg = err.Message;
                result.sErrCode = Convert.ToInt32(ErrorCode.Db_Exception).ToString();
                result.sErrCodeMsg = err.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLKeHuDangAn), ex);
                result.errMsg = ex.Message;
                result.sErrCode = Convert.ToInt32(ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        }

        /// <summary>
        /// 判断是否存在该客户/货商名称档案名称
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string ExistSupName(RequestParam param)
        {
            Result result = new Result
            {
                bResult = false,
                errMsg = "失败"
            };

            string jsonResult = string.Empty;
            try
            {
                Result result1 = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (result1.bResult)
                {
                    string restultJson = result1.oResult.ToString();
                    bi_t_supcust_info obj_bi_t_supcust_info = JsonHelp.ToObject<bi_t_supcust_info>(restultJson);
                    // softid, sup_name and supcust_flag are passed as three separate arguments.
                    // None of them is checked here, so empty or null values reach the business
                    // object as they are.
                    result = GetInstance().ExistSupName(obj_bi_t_supcust_info.softid, obj_bi_t_supcust_info.sup_name, obj_bi_t_supcust_info.supcust_flag);
                }
                else
                {
                    result.sErrCode = result1.sErrCode;
                    result.errMsg = result1.errMsg;
                }

            }
            catch (SqlException err)
            {
                Log.WriteLog(typeof(BLKeHuDangAn), err);
                result.errMsg = err.Message;
                result.sErrCode = Convert.ToInt32(ErrorCode.Db_Exception).ToString();
                result.sErrCodeMsg = err.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLKeHuDangAn), ex);
                result.errMsg = ex.Message;
                result.sErrCode = Convert.ToInt32(ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        }


        /// <summary>
        /// Looks up the business object named BizKeHuDangAn on each call. An object that does not
        /// implement IKeHuDangAn becomes null through the as cast, and the next method call throws
        /// into the general catch.
        /// </summary>
        private IKeHuDangAn GetInstance()
        {
            return BizCommand.Create("BizKeHuDangAn") as IKeHuDangAn;
        }
    }
}
