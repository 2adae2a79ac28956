/*
 * Turns JSON requests from the mobile client about purchase orders, purchase receipts and purchase
 * returns into calls on a data-layer object, and returns the outcome as a JSON string. Each public
 * method deserializes its parameter, checks the fields the data layer needs, and passes the typed
 * request to the object from GetInstance. Every path, including validation failures and caught
 * exceptions, serializes a Result; only the data layer's Result can report success. Database
 * errors and all other exceptions are logged and given separate error codes, so the client can
 * tell the two apart.
 */
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// Holds no state of its own; every method asks GetInstance for the data-layer object, so calls
    /// are independent of each other and of their order.
    /// </summary>
    public class BLAndroidCaiGouGuanLi
    {
        #region 采购订货单查询价格 +string SelectPoPrice(string param)
        /// <summary>
        /// Looks up prices for one or more purchase-order documents sent as a JSON array; each
        /// element needs a master with a non-blank branch_no and a non-empty detail list before the
        /// batch goes to the data layer.
        /// </summary>
        public string SelectPoPrice(string param)
        {
            // bResult starts false, so any validation return below reports failure without further
            // setup.
            Result result = new Result();
            result.bResult = false;
            String Resultstr = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、采购订货查询价格 = " + param);

                // If the parameter deserializes to null or an empty list, nothing reaches the data
                // layer and a failure message comes back.
                List<poHXUpdata> poHXUpdatas = JsonHelp.ToObject<List<poHXUpdata>>(param);
                if (poHXUpdatas == null || poHXUpdatas.Count <= 0)
                {
                    result.errMsg = "采购订货数据为0";
                    return JsonHelp.ToString(result);
                }
                // Validation stops at the first bad element, so one element with no branch or no
                // detail lines rejects the whole batch; an element whose master is null throws
                // here and is reported through the general catch.
                foreach (poHXUpdata itemAdjustment in poHXUpdatas)
                {
                    if (string.IsNullOrWhiteSpace(itemAdjustment.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }
                    if (itemAdjustment.detail == null || itemAdjustment.detail.Count <= 0)
                    {
                        result.errMsg = "采购订货单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // The data layer's Result replaces the local one, so bResult and any message sent
                // to the client come from it.
                result = GetInstance().SelectPoPrice(poHXUpdatas);

            }
            catch (SqlException sex)
            {
                // This catch must stay above the general one, because C# rejects a catch for a
                // derived type that follows a catch for its base type; database failures get code
                // 2001 and the exception message in sErrCodeMsg.
                Log.WriteLog(typeof(BLPosOrderInfo), sex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sex.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                // Any other exception, including bad JSON, a null element or an invalid cast in
                // GetInstance, gets code 4004.
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "未知的异常错误";
            }
            finally
            {
                // The early returns inside try already computed their return value before this
                // finally runs, so this assignment only matters for the normal and exception paths
                // that reach the return below.
                Resultstr = JsonHelp.ToString(result);
            }
            return Resultstr;
        }
        #endregion


        #region 采购入库验收查询价格 +string SelectPiPrice(string param)
        /// <summary>
        /// Same flow as SelectPoPrice, but for purchase-receipt documents; only the element type,
        /// the messages and the data-layer method differ.
        /// </summary>
        public string SelectPiPrice(string param)
        {
            Result result = new Result();
            result.bResult = false;
            String Resultstr = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、采购入库验收查询查询价格 = " + param);

                List<piHXUpdata> piHXUpdatas = JsonHelp.ToObject<List<piHXUpdata>>(param);
                if (piHXUpdatas == null || piHXUpdatas.Count <= 0)
                {
                    result.errMsg = "采购入库验收数据为0";
                    return JsonHelp.ToString(result);
                }
                foreach (piHXUpdata itemAdjustment in piHXUpdatas)
                {
                    if (string.IsNullOrWhiteSpace(itemAdjustment.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }
                    if (itemAdjustment.detail == null || itemAdjustment.detail.Count <= 0)
                    {
                        result.errMsg = "采购入库验收单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // The whole validated list goes to the data layer in one call.
                result = GetInstance().SelectPiPrice(piHXUpdatas);

            }
            catch (SqlException sex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sex.Message;
                // The database error message here names the receipt price query, while the general
                // catch keeps the shared wording.
                result.errMsg = "采购入库验收查询价格数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = "未知的异常错误";
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                Resultstr = JsonHelp.ToString(result);
            }
            return Resultstr;
        }
        #endregion




        #region 采购退货查询价格 +string SelectRoPrice(string param)
        /// <summary>
        /// Same flow as SelectPoPrice, but for purchase-return documents.
        /// </summary>
        public string SelectRoPrice(string param)
        {
            Result result = new Result();
            result.bResult = false;
            String Resultstr = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、采购退货查询价格 = " + param);

                // An empty JSON array and a null deserialization both take the "0 records" branch
                // below.
                List<roHXUpdata> pHXUpdatas = JsonHelp.ToObject<List<roHXUpdata>>(param);
                if (pHXUpdatas == null || pHXUpdatas.Count <= 0)
                {
                    result.errMsg = "采购退货数据为0";
                    return JsonHelp.ToString(result);
                }
                foreach (roHXUpdata itemAdjustment in pHXUpdatas)
                {
                    if (string.IsNullOrWhiteSpace(itemAdjustment.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }
                    if (itemAdjustment.detail == null || itemAdjustment.detail.Count <= 0)
                    {
                        result.errMsg = "采购退货单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // Reached only when every element has a branch and at least one detail line.
                result = GetInstance().SelectRoPrice(pHXUpdatas);

            }
            catch (SqlException sex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sex.Message;
                result.errMsg = "采购退货查询价格数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "未知的异常错误";
            }
            finally
            {
                Resultstr = JsonHelp.ToString(result);
            }
            return Resultstr;
        }
        #endregion

        #region 采购订货  明细查询 +string SelectPoDetail(string param)
        /// <summary>
        /// Fetches the detail lines of a single purchase order identified by sheetNo.
        /// </summary>
        public string SelectPoDetail(string param)
        {
            Result result = new Result();
            result.bResult = false;
            String Resultstr = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购订货  明细:" + param);
                // If deserialization yields null, reading sheetNo below throws and the request
                // ends in the general catch with code 4004.
                PosOrderParam PoParam = JsonHelp.ToObject<PosOrderParam>(param);

                // A blank or whitespace-only sheetNo is rejected before any database work.
                if (string.IsNullOrWhiteSpace(PoParam.sheetNo))
                {
                    result.errMsg = "采购订货单号为空";
                    return JsonHelp.ToString(result);
                }

                // Only sheetNo is checked here; any other fields of PosOrderParam pass to the data
                // layer unchanged.
                result = GetInstance().SelectPoDetail(PoParam);

            }
            catch (SqlException sex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sex.Message;
                result.errMsg = "采购订货数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "未知的异常错误";
            }
            finally
            {
                Resultstr = JsonHelp.ToString(result);
            }
            return Resultstr;
        }
        #endregion

        #region 采购订货 主表查询 +string SelectPoMaster(string param)
        /// <summary>
        /// Lists purchase-order master records; the date range is optional and is widened here to
        /// whole days before the query.
        /// </summary>
        public string SelectPoMaster(string param)
        {
            Result result = new Result();
            result.bResult = false;
            String Resultstr = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购订货 主表:" + param);
                PosOrderParam PoParam = JsonHelp.ToObject<PosOrderParam>(param);

                // When beginDate is empty the range is not checked at all, and endDate, if
                // present, goes to the data layer without a time part.
                if (!string.IsNullOrEmpty(PoParam.beginDate))
                {

                    if (!string.IsNullOrEmpty(PoParam.endDate))
                    {
                        // Both values are trimmed and parsed; text that does not parse as a date
                        // throws and is reported through the general catch with code 4004.
                        if (Convert.ToDateTime(PoParam.beginDate.Trim()) > Convert.ToDateTime(PoParam.endDate.Trim()))
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            Resultstr = JsonHelp.ToString(result);
                            return Resultstr;
                        }
                        else
                        {
                            // Example: begin "2023-01-05" and end "2023-01-07" become "2023-01-05
                            // 00:00:00" and "2023-01-07 23:59:59", so the last day is included in
                            // full. Equal begin and end dates pass the check and cover that single
                            // day.
                            PoParam.endDate = PoParam.endDate.Trim() + " 23:59:59";

                        }
                    }
                    // Appended whether or not endDate was given, so a start date alone still gets
                    // its midnight time.
                    PoParam.beginDate = PoParam.beginDate.Trim() + " 00:00:00";
                }

                // The data layer receives the changed PoParam, with the time suffixes already
                // appended.
                result = GetInstance().SelectPoMaster(PoParam);

            }
            catch (SqlException sex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sex.Message;
                result.errMsg = "采购订货-数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = "未知的异常错误";
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                Resultstr = JsonHelp.ToString(result);
            }
            return Resultstr;
        }
        #endregion

        #region 采购入库验收查询  明细查询 +string SelectPiDetail(string param)
        /// <summary>
        /// Same flow as SelectPoDetail, but for purchase-receipt detail lines.
        /// </summary>
        public string SelectPiDetail(string param)
        {
            Result result = new Result();
            result.bResult = false;
            String Resultstr = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购入库验收查询  明细:" + param);
                PosOrderParam PoParam = JsonHelp.ToObject<PosOrderParam>(param);

                if (string.IsNullOrWhiteSpace(PoParam.sheetNo))
                {
                    result.errMsg = "采购入库验收单号为空";
                    return JsonHelp.ToString(result);
                }

                // Reached only with a non-blank sheetNo.
                result = GetInstance().SelectPiDetail(PoParam);

            }
            catch (SqlException sex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sex.Message;
                result.errMsg = "采购入库验收查询-数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "未知的异常错误";
            }
            finally
            {
                Resultstr = JsonHelp.ToString(result);
            }
            return Resultstr;
        }
        #endregion

        #region 采购入库验收查询 主表查询 +string SelectPiMaster(string param)
        /// <summary>
        /// Same date handling as SelectPoMaster, applied to purchase-receipt master records.
        /// </summary>
        public string SelectPiMaster(string param)
        {
            Result result = new Result();
            result.bResult = false;
            String Resultstr = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购入库验收查询  主表:" + param);
                PosOrderParam PoParam = JsonHelp.ToObject<PosOrderParam>(param);

                if (!string.IsNullOrEmpty(PoParam.beginDate))
                {

                    if (!string.IsNullOrEmpty(PoParam.endDate))
                    {
                        if (Convert.ToDateTime(PoParam.beginDate.Trim()) > Convert.ToDateTime(PoParam.endDate.Trim()))
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            Resultstr = JsonHelp.ToString(result);
                            return Resultstr;
                        }
                        else
                        {
                            PoParam.endDate = PoParam.endDate.Trim() + " 23:59:59";

                        }
                    }
                    PoParam.beginDate = PoParam.beginDate.Trim() + " 00:00:00";
                }

                // beginDate and endDate now carry the " 00:00:00" and " 23:59:59" suffixes when
                // they were supplied.
                result = GetInstance().SelectPiMaster(PoParam);

            }
            catch (SqlException sex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sex.Message;
                result.errMsg = "采购入库验收查询-数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "未知的异常错误";
            }
            finally
            {
                Resultstr = JsonHelp.ToString(result);
            }
            return Resultstr;
        }
        #endregion

        #region 采购退货查询  明细查询 +string SelectRoDetail(string param)
        /// <summary>
        /// Same flow as SelectPoDetail, but for purchase-return detail lines.
        /// </summary>
        public string SelectRoDetail(string param)
        {
            Result result = new Result();
            result.bResult = false;
            String Resultstr = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购退货查询  明细:" + param);
                PosOrderParam PoParam = JsonHelp.ToObject<PosOrderParam>(param);

                if (string.IsNullOrWhiteSpace(PoParam.sheetNo))
                {
                    result.errMsg = "采购退货单号为空";
                    return JsonHelp.ToString(result);
                }

                // Reached only with a non-blank sheetNo.
                result = GetInstance().SelectRoDetail(PoParam);

            }
            catch (SqlException sex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sex.Message;
                result.errMsg = "采购退货查询-数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "未知的异常错误";
            }
            finally
            {
                Resultstr = JsonHelp.ToString(result);
            }
            return Resultstr;
        }
        #endregion

        #region 采购退货查询 主表查询 +string SelectRoMaster(string param)
        /// <summary>
        /// Same date handling as SelectPoMaster, applied to purchase-return master records.
        /// </summary>
        public string SelectRoMaster(string param)
        {
            Result result = new Result();
            result.bResult = false;
            String Resultstr = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购退货查询  主表:" + param);
                PosOrderParam PoParam = JsonHelp.ToObject<PosOrderParam>(param);

                if (!string.IsNullOrEmpty(PoParam.beginDate))
                {

                    if (!string.IsNullOrEmpty(PoParam.endDate))
                    {
                        if (Convert.ToDateTime(PoParam.beginDate.Trim()) > Convert.ToDateTime(PoParam.endDate.Trim()))
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            Resultstr = JsonHelp.ToString(result);
                            return Resultstr;
                        }
                        else
                        {
                            PoParam.endDate = PoParam.endDate.Trim() + " 23:59:59";

                        }
                    }
                    PoParam.beginDate = PoParam.beginDate.Trim() + " 00:00:00";
                }





                // A begin date later than the end date never reaches this call; it returns earlier
                // with a failure message.
                result = GetInstance().SelectRoMaster(PoParam);

            }
            catch (SqlException sex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sex.Message;
                result.errMsg = "采购退货查询-数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "未知的异常错误";
            }
            finally
            {
                Resultstr = JsonHelp.ToString(result);
            }
            return Resultstr;
        }
        #endregion

        #region 实例化数据层接口
        /// <summary>
        /// Every public method calls this for each request and uses no shared instance field.
        /// </summary>
        private IAndroidCaiGouGuanLi GetInstance()
        {
            // The object comes from BizCommand.Create by name; if it is not an
            // IAndroidCaiGouGuanLi, the cast throws and the caller reports code 4004.
            return (IAndroidCaiGouGuanLi)BizCommand.Create("BizAndroidCaiGouGuanLi");
        }
        #endregion
    }
}
