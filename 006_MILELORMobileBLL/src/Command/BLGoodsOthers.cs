/*
 * Validates inbound parameters for item lookups and product-state adjustment sheets, then
 * delegates the work to the IGoodsOthers object from GetInstance and returns its Result serialized
 * as JSON. Each public method starts with bResult false and returns early with a message when a
 * required field is blank. Otherwise it replaces the result with whatever the business object
 * returns. SqlException is reported with ErrorCode.DBOperaEx and any other exception with
 * ErrorCode.OtherEx; in both cases the exception text goes into sErrCodeMsg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLGoodsOthers
    {

        /// <summary>
        /// Takes the raw JSON string and requires a search key and a target branch; on success the
        /// business object's Result is returned as it comes.
        /// </summary>
        public string GetItemInfo(string param)
        {
            Result result = new Result();
            result.bResult = false;

            string returnValue = string.Empty;

            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、获取商品信息 = " + param);

                //解析料号参数
                GoodsOthersParam param1 = JsonHelp.ToObject<GoodsOthersParam>(param);
                if (string.IsNullOrWhiteSpace(param1.sech_key))
                {
                    result.errMsg = "检索信息不能为空！";
                    // An early return inside try still runs finally, but the method returns the
                    // string built here, not returnValue.
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(param1.branch_no))
                {
                    result.errMsg = "目标机构为空，请上传目标机构!";
                    return JsonHelp.ToString(result);
                }

                // From here the outcome, including bResult and errMsg, is whatever GetItemInfo on
                // the business object returns.
                result = this.GetInstance().GetItemInfo(param1);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode =  UtilityHandler.ToStringEx(ErrorCode.DBOperaEx);
                result.errMsg = "数据库链接操作异常";
                result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.OtherEx);
                result.errMsg = "未知的异常错误";
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnValue = JsonHelp.ToString(result);
            }
            return returnValue;
        }

        /// <summary>
        /// Receives already-deserialized sheets and checks every one before any is passed on, so
        /// one bad sheet rejects the whole batch and TiAdd is not called.
        /// </summary>
        public string TiAdd(List<pmUpdata> param)
        {
            Result result = new Result();
            result.bResult = false;

            string returnValue = string.Empty;
            try
            {
                // Stops at the first sheet missing a sheet number, branch or detail rows; only the
                // empty-detail message names the sheet. A null list or a null master throws inside
                // try and is reported as OtherEx.
                foreach (pmUpdata m in param)
                {
                    if (string.IsNullOrWhiteSpace(m.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(m.master.branch_no))
                    {
                        result.errMsg = "机构为空，请上传机构!";
                        return JsonHelp.ToString(result);
                    }
                    // A null detail list and an empty one are rejected the same way.
                    if (m.detail == null || m.detail.Count <= 0)
                    {
                        result.errMsg = "商品品态调整单单号[" + m.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // The whole list goes to the business object in one call, only after every sheet
                // has passed.
                result = this.GetInstance().TiAdd(param);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BLGoodsOthers), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DBOperaEx);
                result.errMsg = "数据库链接操作异常";
                result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLGoodsOthers), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.OtherEx);
                result.errMsg = "未知的异常错误";
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnValue = JsonHelp.ToString(result);
            }
            return returnValue;
        }

        /// <summary>
        /// 离线商品品态调整单明细查询
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns>JSON</returns>
        public string SelectTiDetail(string param)
        {
            Result result = new Result();
            result.bResult = false;

            string returnValue = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "上传商品品态调整单查询明细表 明细:" + param);

                //解析单号
                PosOrderParam param1 = JsonHelp.ToObject<PosOrderParam>(param);

                if (string.IsNullOrWhiteSpace(param1.sheetNo))
                {
                    result.errMsg = "单号 不能为空！";
                    return JsonHelp.ToString(result);
                }

                result = this.GetInstance().SelectTiDetail(param1);

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BLStock), ex);
                result.sErrCode = ErrorCode.DBOperaEx.ToString();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLStock), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.OtherEx);
                result.errMsg = ErrorCode.OtherEx.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnValue = JsonHelp.ToString(result);
            }
            return returnValue;
        }

        /// <summary>
        /// 离线商品品态调整单表头查询
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns>JSON</returns>
        public string SelectTiMaster(string param)
        {
            Result result = new Result();
            result.bResult = false;

            string returnValue = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "上传商品品态调整单查询主表  主表:" + param);
                //解析商品品态调整单表头查询
                PosOrderParam param1 = JsonHelp.ToObject<PosOrderParam>(param);
                // Date handling runs only when beginDate is non-empty, so an endDate sent alone
                // reaches the query untrimmed and without a time part.
                if (!String.IsNullOrEmpty(param1.beginDate))
                {
                    if (!String.IsNullOrEmpty(param1.endDate))
                    {
                        // Both values are trimmed before parsing, and equal dates pass. An
                        // unparseable date throws FormatException, which lands in the general
                        // catch as OtherEx.
                        if (Convert.ToDateTime(param1.beginDate.Trim()) > Convert.ToDateTime(param1.endDate.Trim()))//开始时间不能大于结束时间
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }
                        // The end time is appended only after the order check, so the comparison
                        // works on the bare dates.
                        param1.endDate = param1.endDate.Trim() + " 23:59:59";
                    }
                    // beginDate gets its start-of-day time whether or not endDate was given.
                    param1.beginDate = param1.beginDate.Trim() + " 00:00:00";
                }

                result = this.GetInstance().SelectTiMaster(param1);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BLStock), ex);
                result.sErrCode = ErrorCode.DBOperaEx.ToString();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLStock), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.OtherEx);
                result.errMsg = ErrorCode.OtherEx.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnValue = JsonHelp.ToString(result);
            }
            return returnValue;
        }

        /// <summary>
        /// Creates the business object by the name BizGoodsOthers and casts it to IGoodsOthers.
        /// Each public method calls it inside try, so an exception from creation or the cast is
        /// reported through that method's catch blocks.
        /// </summary>
        private IGoodsOthers GetInstance()
        {
            return (IGoodsOthers)BizCommand.Create("BizGoodsOthers");
        }

    }
}
