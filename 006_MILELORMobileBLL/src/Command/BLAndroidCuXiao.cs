/*
 * Passes mobile-client requests for promotions, special prices, full-reduction offers, random
 * coupons, member recharges and item discount codes to an IAndroidCuXiao service that BizCommand
 * creates by name. Each public method except ZkAdd parses its JSON argument into a request model,
 * and ZkAdd receives an already built list. Each then applies a few required-field or date checks,
 * calls the matching service method and serializes the returned Result to JSON. Validation
 * failures return a Result with bResult false and an errMsg, while exceptions are logged and
 * turned into error codes on the Result. The only shared state is the errorEr field, whose integer
 * value several catch blocks write into errMsg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Mobile.BLL.Interface;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLAndroidCuXiao
    {
        /// <summary>
        /// Its integer value, converted to text, becomes errMsg in the general catch of the
        /// special-price, full-reduction, random-coupon and discount-code print methods and of
        /// ZkAdd.
        /// </summary>
        MILELOR.Mobile.Model.ErrorCode errorEr;

        #region 获取促销结果
        /// <summary>
        /// This method runs no checks of its own. Whatever SelectCuXiaoParam the JSON yields goes
        /// straight to the service.
        /// </summary>
        public string SelectCuXiaoInfo(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string reData = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(typeof(BLAndroidCuXiao), "获取促销结果:" + param);
                SelectCuXiaoParam apoInfo = MILELOR.Utility.JsonHelp.ToObject<SelectCuXiaoParam>(param);

                result = GetInstance().SelectCuXiaoInfo(apoInfo);

            }
            catch (System.Data.SqlClient.SqlException sqlerror)
            {
                // SqlException derives from Exception, so this clause must come before the general
                // one. The compiler rejects the reverse order because the specific clause could
                // never be reached.
                Log.WriteLog(typeof(BLAndroidCuXiao), sqlerror);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlerror.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                result.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "未知异常错误";
            }
            finally
            {
                // An early return inside try still runs this block, but the string it builds is
                // not what such a return sends back. Only the normal and exception paths return
                // reData.
                reData = JsonHelp.ToString(result);
            }
            return reData;
        }
        #endregion

        #region 买单成功后更新促销临时转正式
        /// <summary>
        /// According to its log text, the client calls this after a successful checkout so the
        /// service can turn the temporary promotion data into permanent data. It reuses the
        /// SelectCuXiaoParam model from SelectCuXiaoInfo.
        /// </summary>
        public string ChangeCuXiaoInfo(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string reData = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(typeof(BLAndroidCuXiao), "2、买单成功后，通知服务器将促销临时数据转为正式数据:" + param);
                SelectCuXiaoParam apoInfo = MILELOR.Utility.JsonHelp.ToObject<SelectCuXiaoParam>(param);

                result = GetInstance().ChangeCuXiaoInfo(apoInfo);

            }
            catch (System.Data.SqlClient.SqlException sqlerror)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), sqlerror);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlerror.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                result.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "未知异常错误";
            }
            finally
            {
                reData = JsonHelp.ToString(result);
            }
            return reData;
        }
        #endregion

        /// <summary>
        /// 异动会员充值信息单
        /// </summary>
        /// <param name="dejson">充值单数据</param>
        /// <returns></returns>
        public string Viprecharge(string dejson)
        {
            Result ret = new Result();
            ret.bResult = false;
            // This default failure text is overwritten by each validation branch and by the catch
            // blocks, and a successful service call replaces the whole Result.
            ret.errMsg = "充值失败";

            string reStr = string.Empty; ;
            try
            {
                posVipInfoParam apara = MILELOR.Utility.JsonHelp.ToObject<posVipInfoParam>(dejson);

                // The checks run in order: card number, payment method, then amount. Only the
                // first missing field is reported.
                if (string.IsNullOrEmpty(apara.vip_no))
                {
                    ret.errMsg = "卡号不能为空！";
                    return JsonHelp.ToString(ret);
                }
                if (string.IsNullOrEmpty(apara.pay_way))
                {
                    ret.errMsg = "付款方式不能为空！";
                    return JsonHelp.ToString(ret);
                }
                // Only a missing amount is rejected. An add_cash of zero or a negative value
                // passes on to the service.
                if (!apara.add_cash.HasValue)
                {
                    ret.errMsg = "充值金额不能为空！";
                    return JsonHelp.ToString(ret);
                }
                ret = GetInstance().Viprecharge(apara);
            }
            catch (System.Data.SqlClient.SqlException sqlerror)
            {
                // This method writes its log entries under the BLVipInfo type, so look there when
                // tracing recharge failures.
                Log.WriteLog(typeof(BLVipInfo), sqlerror);
                ret.sErrCode = UtilityHandler.ToStringEx(2001);
                ret.sErrCodeMsg = sqlerror.Message;
                ret.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLVipInfo), ex);
                ret.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                ret.errMsg = "未知的异常错误";
                ret.sErrCodeMsg = ex.Message;
            }
            finally
            {
                reStr = JsonHelp.ToString(ret);
            }

            return reStr;
        }


        /// <summary>
        /// 获取充值赠送金额
        /// </summary>
        /// <param name="dejson">参数信息</param>
        /// <param name="key">用户key</param>
        /// <returns></returns>
        public string VipRechargeGift(string dejson, string key)
        {
            Result ret = new Result();
            ret.bResult = false;
            ret.errMsg = "查询失败";
            string reStr = string.Empty; ;
            try
            {
                posVipInfoParam apara = MILELOR.Utility.JsonHelp.ToObject<posVipInfoParam>(dejson);

                // Only the plan number and the amount are required here. Card number and payment
                // method are not checked, unlike in Viprecharge.
                if (string.IsNullOrEmpty(apara.proj_no))
                {
                    ret.errMsg = "充值方案编号不能为空！";
                    return JsonHelp.ToString(ret);
                }
                if (!apara.add_cash.HasValue)
                {
                    ret.errMsg = "充值金额不能为空！";
                    return JsonHelp.ToString(ret);
                }
                // This call is reached only when proj_no is non-empty and add_cash has a value.
                ret = GetInstance().VipRechargeGift(apara);
            }
            catch (System.Data.SqlClient.SqlException sqlerror)
            {
                Log.WriteLog(typeof(BLVipInfo), sqlerror);
                ret.sErrCode = UtilityHandler.ToStringEx(2001);
                ret.sErrCodeMsg = sqlerror.Message;
                ret.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLVipInfo), ex);
                ret.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                ret.errMsg = "未知的异常错误";
                ret.sErrCodeMsg = ex.Message;
            }
            finally
            {
                reStr = JsonHelp.ToString(ret);
            }

            return reStr;
        }

        #region 特价商品促销接口
        /// <summary>
        /// The request is parsed as SelectCuXiaoTJParam and sent to the service's SelectCuXiao
        /// method, not to SelectCuXiaoInfo.
        /// </summary>
        public string SelectCuXiaoTJ(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string reData = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(typeof(BLAndroidCuXiao), "获取促销或者特价实价查询:" + param);
                SelectCuXiaoTJParam apoInfo = MILELOR.Utility.JsonHelp.ToObject<SelectCuXiaoTJParam>(param);

                result = GetInstance().SelectCuXiao(apoInfo);

            }
            catch (System.Data.SqlClient.SqlException sqlerror)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), sqlerror);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlerror.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                result.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                result.sErrCodeMsg = ex.Message;
                // In this catch, errMsg holds errorEr's integer as text, while the exception text
                // stays in sErrCodeMsg.
                result.errMsg = (int)errorEr + "";
            }
            finally
            {
                reData = JsonHelp.ToString(result);
            }
            return reData;
        }
        #endregion

        #region 获取特价下发结果
        /// <summary>
        /// This is a plain pass-through: the SelectTeJiaParam parsed from the JSON goes unchecked
        /// to the service.
        /// </summary>
        public string SelectTeJia(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string reData = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(typeof(BLAndroidCuXiao), "获取特价下发结果:" + param);
                Mobile.Model.SelectTeJiaParam apoInfo = MILELOR.Utility.JsonHelp.ToObject<SelectTeJiaParam>(param);

                result = GetInstance().SelectTeJia(apoInfo);
            }
            catch (System.Data.SqlClient.SqlException sqlerror)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), sqlerror);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlerror.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                result.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = (int)errorEr + "";
            }
            finally
            {
                reData = JsonHelp.ToString(result);
            }
            return reData;
        }
        #endregion

        #region 满减促销接口
        /// <summary>
        /// The full-reduction query has no checks of its own, so the SelectCuXiaoManJianParam goes
        /// to the service as parsed.
        /// </summary>
        public string SelectManJianCuXiao(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string reData = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(typeof(BLAndroidCuXiao), "获取满减促销结果:" + param);
                SelectCuXiaoManJianParam apoInfo = MILELOR.Utility.JsonHelp.ToObject<SelectCuXiaoManJianParam>(param);

                result = GetInstance().SelectManJianCuXiao(apoInfo);

            }
            catch (System.Data.SqlClient.SqlException sqlerror)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), sqlerror);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlerror.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                result.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = (int)errorEr + "";
            }
            finally
            {
                reData = JsonHelp.ToString(result);
            }
            return reData;
        }
        #endregion

        #region 随机券促销接口
        /// <summary>
        /// 随机促销查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectSuiJiCuXiao(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string reData = string.Empty;
            try
            {
                // This log label is the same as the full-reduction method's, so entries from the
                // three random-coupon methods can be told apart only by their JSON.
                MILELOR.Utility.Log.WriteInfo(typeof(BLAndroidCuXiao), "获取满减促销结果:" + param);
                SelectCuXiaoSuiJiParam apoInfo = MILELOR.Utility.JsonHelp.ToObject<SelectCuXiaoSuiJiParam>(param);

                result = GetInstance().SelectSuiJiCuXiao(apoInfo);

            }
            catch (System.Data.SqlClient.SqlException sqlerror)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), sqlerror);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlerror.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                result.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = (int)errorEr + "";
            }
            finally
            {
                reData = JsonHelp.ToString(result);
            }
            return reData;
        }
        /// <summary>
        /// 随机库存码消耗
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SaleSuiJiCuXiao(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string reData = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(typeof(BLAndroidCuXiao), "获取满减促销结果:" + param);
                // SaleSuiJiCuXiao and CancelSuiJiCuXiao both parse the same SuiJiCuXiaoParam
                // model. They differ only in which service method receives it.
                SuiJiCuXiaoParam apoInfo = MILELOR.Utility.JsonHelp.ToObject<SuiJiCuXiaoParam>(param);

                result = GetInstance().SaleSuiJiCuXiao(apoInfo);

            }
            catch (System.Data.SqlClient.SqlException sqlerror)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), sqlerror);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlerror.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                result.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = (int)errorEr + "";
            }
            finally
            {
                reData = JsonHelp.ToString(result);
            }
            return reData;
        }
        /// <summary>
        /// 随机库存取消
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string CancelSuiJiCuXiao(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string reData = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(typeof(BLAndroidCuXiao), "获取满减促销结果:" + param);
                // The cancel call takes the same request model as the consume call above, and the
                // service's CancelSuiJiCuXiao receives it unchecked.
                SuiJiCuXiaoParam apoInfo = MILELOR.Utility.JsonHelp.ToObject<SuiJiCuXiaoParam>(param);

                result = GetInstance().CancelSuiJiCuXiao(apoInfo);

            }
            catch (System.Data.SqlClient.SqlException sqlerror)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), sqlerror);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlerror.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                result.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = (int)errorEr + "";
            }
            finally
            {
                reData = JsonHelp.ToString(result);
            }
            return reData;
        }
        #endregion

        #region 商品折扣码

        /// <summary>
        /// The print-list query parses the same ItemDiscountParam model as SelZKMasterList and
        /// SelZKDetailList, but it applies neither their date handling nor their sheet number
        /// check.
        /// </summary>
        public string SelItemZKPrintList(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string reData = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(typeof(BLAndroidCuXiao), "查询商品折扣码打印:" + param);
                ItemDiscountParam apoInfo = MILELOR.Utility.JsonHelp.ToObject<ItemDiscountParam>(param);

                result = GetInstance().SelItemZKPrintList(apoInfo);
            }
            catch (System.Data.SqlClient.SqlException sqlerror)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), sqlerror);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlerror.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                result.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = (int)errorEr + "";
            }
            finally
            {
                reData = JsonHelp.ToString(result);
            }
            return reData;
        }


        /// <summary>
        /// 修改商品折扣码打印
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string UpItemZKPrintList(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string reData = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(typeof(BLAndroidCuXiao), "修改商品折扣码打印:" + param);
                // The update takes an UpItemDiscountParam and performs no validation before
                // calling the service.
                UpItemDiscountParam apoInfo = MILELOR.Utility.JsonHelp.ToObject<UpItemDiscountParam>(param);

                result = GetInstance().UpItemZKPrintList(apoInfo);
            }
            catch (System.Data.SqlClient.SqlException sqlerror)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), sqlerror);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlerror.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                result.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = (int)errorEr + "";
            }
            finally
            {
                reData = JsonHelp.ToString(result);
            }
            return reData;
        }

        /// <summary>
        /// 商品折扣码--保存或发布
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public string ZkAdd(List<zkUpdata> models)
        {
            Result ret = new Result();
            ret.bResult = false;
            string reStr = string.Empty;
            try
            {
                // This rejects a null or empty list, and a first item without master or detail,
                // before the loop starts reading item.master.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    ret.errMsg = "商品折扣码 数据不能为空";
                    return JsonHelp.ToString(ret);
                }

                // Validation is all-or-nothing. The first item with a blank sheet_no, a blank
                // is_allbranch or an empty detail list ends the method, and the service receives
                // the list only after every item passes. For example, with three items where the
                // second has no detail rows, the reply names the second item's sheet_no and the
                // service is not called.
                foreach (var item in models)
                {
                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        ret.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(ret);
                    }
                    if (string.IsNullOrWhiteSpace(item.master.is_allbranch))
                    {
                        ret.errMsg = "机构为空，请上传 机构!";
                        return JsonHelp.ToString(ret);
                    }
                  
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        ret.errMsg = "商品折扣码单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(ret);
                    }
                }
                ret = GetInstance().ZkAdd(models);
            }
            catch (System.Data.SqlClient.SqlException sqlerror)
            {
                // This method logs under the BLPosInfo type rather than this class.
                Log.WriteLog(typeof(BLPosInfo), sqlerror);
                ret.sErrCode = UtilityHandler.ToStringEx(2001);
                ret.sErrCodeMsg = sqlerror.Message;
                ret.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                ret.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                ret.errMsg = ((int)errorEr).ToString();
                ret.sErrCodeMsg = ex.Message;
            }
            finally
            {
                reStr = JsonHelp.ToString(ret);
            }

            return reStr;
        }


        /// <summary>
        /// 新增或编辑页面--折扣码主表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelZKMasterList(string param)
        {
            Result ret = new Result();
            ret.bResult = false;
            string reData = string.Empty;

            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "查询商品折扣码  主表:" + param);
                ItemDiscountParam reqParam = JsonHelp.ToObject<ItemDiscountParam>(param);

                // This method has no SqlException clause. Database errors and unparseable dates
                // both reach the general catch and are reported as unknown errors.
                if (!string.IsNullOrEmpty(reqParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(reqParam.endDate))
                    {
                        if (Convert.ToDateTime(reqParam.beginDate.Trim()) > Convert.ToDateTime(reqParam.endDate.Trim()))
                        {
                            ret.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(ret);
                        }
                        // Padding widens the range to whole days. A yyyy-MM-dd start becomes
                        // yyyy-MM-dd 00:00:00 and an end becomes yyyy-MM-dd 23:59:59, so the end
                        // day is included. An endDate sent without a beginDate is passed on
                        // unpadded.
                        reqParam.endDate = reqParam.endDate.Trim() + " 23:59:59";
                    }
                    reqParam.beginDate = reqParam.beginDate.Trim() + " 00:00:00";
                }
                ret = GetInstance().SelZKMasterList(reqParam);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                ret.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                // Here errMsg gets the numeric ErrorCode.UnKnown value as text, the same value as
                // sErrCode.
                ret.errMsg = ((int)(ErrorCode.UnKnown)).ToString();
                ret.sErrCodeMsg = ex.Message;
            }
            finally
            {
                reData = JsonHelp.ToString(ret);
            }
            return reData;
        }

        /// <summary>
        /// 新增或编辑页面--折扣码详细表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelZKDetailList(string param)
        {
            Result ret = new Result();
            ret.bResult = false;
            string reData = string.Empty;

            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "查询商品折扣码  明细:" + param);
                ItemDiscountParam reqParam = JsonHelp.ToObject<ItemDiscountParam>(param);

                // The sheet number is required. A value that is only whitespace counts as missing
                // and returns before the service is called.
                if (string.IsNullOrWhiteSpace(reqParam.sheetNo))
                {
                    ret.errMsg = "商品折扣码单号为空!";
                    return JsonHelp.ToString(ret);
                }

                ret = GetInstance().SelZKDetailList(reqParam);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                ret.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                ret.errMsg = ((int)(ErrorCode.UnKnown)).ToString();
                ret.sErrCodeMsg = ex.Message;
            }
            finally
            {
                reData = JsonHelp.ToString(ret);
            }
            return reData;
        }

        /// <summary>
        /// 新增或编辑页面--明细码号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelZKDetailBarcodeList(string param)
        {
            Result ret = new Result();
            ret.bResult = false;
            string reData = string.Empty;

            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "查询商品折扣码明细码号集合  明细:" + param);
                // The barcode query uses its own ItemDiscountBarcodeParam model but applies the
                // same sheet number rule as SelZKDetailList.
                ItemDiscountBarcodeParam reqParam = JsonHelp.ToObject<ItemDiscountBarcodeParam>(param);

                if (string.IsNullOrWhiteSpace(reqParam.sheetNo))
                {
                    ret.errMsg = "商品折扣码单号为空!";
                    return JsonHelp.ToString(ret);
                }

                ret = GetInstance().SelZKDetailBarcodeList(reqParam);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                ret.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                ret.errMsg = ((int)(ErrorCode.UnKnown)).ToString();
                ret.sErrCodeMsg = ex.Message;
            }
            finally
            {
                reData = JsonHelp.ToString(ret);
            }
            return reData;
        }

        #endregion

        private IAndroidCuXiao GetInstance()
        {
            // The as cast gives null if the created object does not implement IAndroidCuXiao. Each
            // caller's method call then throws NullReferenceException, which its general catch
            // reports.
            return BizCommand.Create("BizAndroidCuXiao") as IAndroidCuXiao;
        }
    }
}
