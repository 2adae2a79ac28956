/*
 * Receives uploads from front-end devices (sales, exchanges and stock counts), checks them, and
 * passes them to an IQianTaiShangChuan service looked up by name, returning the Result as JSON.
 * SaleAdd adds a short-lived cache guard keyed by the sheet number of each sale's first detail
 * line. A sale that arrives again while its marker still reads "1" is rejected as
 * DuplicateDataSubmission. SqlException becomes DB_ERROR and any other exception becomes
 * IN_SERVER, and a finally block always serializes r.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;

//boll端每一个方法
//1:先取对象，2:再调用API方法
namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// 接受前台盘点机数据
    /// </summary>
    public class BLPosInfo
    {
        /// <summary>
        /// Read only by the general catch blocks, which place its integer value as text in errMsg.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 销售上传
        /// </summary>
        /// <param name="saleUp"></param>
        /// <returns></returns>
        public string SaleAdd(List<saleUpdata> saleUp)
        {
            Result r = new Result();
            string vstring = string.Empty;
            r.bResult = false;//默认赋为失败
            try
            {
                // lr collects every sheet that already carries the in-progress marker, so one
                // response can list all duplicates instead of stopping at the first.
                List<repeatSheetNo> lr = new List<repeatSheetNo>();
                repeatSheetNo rmodel = null;
                string sheet = String.Empty;

                foreach (var item in saleUp)
                {
                    // Each sale needs master, detail and pay, with at least one detail line and
                    // one pay line; the first incomplete sale returns at once, and markers already
                    // set for earlier sales in the same request stay in the cache.
                    if (item.master == null || item.detail == null || item.pay == null || item.detail.Count <= 0 || item.pay.Count <= 0)
                    {
                        r.errMsg = "数据不能为空";
                        vstring = MILELOR.Utility.JsonHelp.ToString(r);
                        return vstring;
                    }
                    // The cache key is the first detail line's sheet_no, which the check above
                    // guarantees exists.
                    sheet = item.detail[0].sheet_no;

                    //校验重复信息
                    string cache = UtilityHandler.ToStringEx(Cache.GetCache(sheet));
                    Log.WriteDebug(GetType(), "缓存sheet_no:" + sheet + ",value:" + cache);
                    // An empty cache value means first sight, so the marker "1" is stored with
                    // UtcNow plus 10 seconds and a zero TimeSpan; for example, a request holding
                    // two sales on sheet A stores "1" for the first and finds "1" for the second,
                    // so A is listed as a duplicate.
                    if (string.IsNullOrWhiteSpace(cache))
                        Cache.SetCache(sheet, "1", DateTime.UtcNow.AddSeconds(10), TimeSpan.Zero);
                    else
                    {
                        // Only the value "1" counts as a duplicate; the value "2", written after a
                        // completed save, lets the sheet through.
                        if (cache == "1")
                        {
                            rmodel = new repeatSheetNo();
                            rmodel.err_code = UtilityHandler.ToStringEx((int)ErrorCode.DuplicateDataSubmission);
                            rmodel.sheet_no = sheet;
                            lr.Add(rmodel);
                        }
                    }
                }
                // If any duplicate was found, nothing is saved: the response carries
                // DuplicateDataSubmission and the duplicate list serialized into r.key.
                if (lr != null && lr.Count > 0)
                {
                    r.bResult = false;
                    r.errMsg = "单据重复，请勿重复上传";
                    r.key = MILELOR.Utility.JsonHelp.ToString(lr);
                    r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.DuplicateDataSubmission);
                    vstring = MILELOR.Utility.JsonHelp.ToString(r);
                    return vstring;
                }
                r = GetInstance().SaleAdd(saleUp);

                // After the loop, sheet holds the last sale's sheet number, so only that sheet's
                // marker is changed to "2"; if the service call throws, this line is skipped and
                // the "1" markers remain in the cache.
                Cache.SetCache(sheet, "2", DateTime.UtcNow.AddSeconds(10), TimeSpan.Zero);
            }
            catch (SqlException sqlex)
            {
                // Database failures report DB_ERROR, with the exception's message in sErrCodeMsg.
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.DB_ERROR);
                r.sErrCodeMsg = sqlex.Message;
                r.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                //主表操作作为事务的捕获
                Log.WriteLog(typeof(BLPosInfo), ex);
                r.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.IN_SERVER);
                r.errMsg = ((int)errorEr).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                vstring = MILELOR.Utility.JsonHelp.ToString(r);
            }
            return vstring;
        }

        /// <summary>
        /// 换货上传
        /// </summary>
        /// <param name="dealUp"></param>
        public string DealAdd(dealUpdata dealUp)
        {
            Result r = new Result();
            string vstring = string.Empty;
            r.bResult = false;//默认赋为失败
            try
            {
                if (dealUp == null || dealUp.deals == null || dealUp.flows == null || dealUp.deals.Count <= 0 || dealUp.flows.Count <= 0)
                {
                    r.errMsg = "数据不能为空";
                }
                r = GetInstance().DealAdd(dealUp);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.DB_ERROR);
                r.sErrCodeMsg = sqlex.Message;
                r.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                //主表操作作为事务的捕获
                Log.WriteLog(typeof(BLPosInfo), ex);
                r.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.IN_SERVER);
                r.errMsg = ((int)errorEr).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                vstring = MILELOR.Utility.JsonHelp.ToString(r);
            }
            return vstring;
        }

        /// <summary>
        /// 上传前台盘点数据
        /// </summary>
        /// <param name="models"></param>
        public string PdAdd(List<pdUpdata> models)
        {
            Result r = new Result();
            r.bResult = false;//默认赋为失败
            string vstring = string.Empty;
            try
            {
                // For each element the checks run in the order branch_no, sheet_no, detail, and
                // the first failure returns its message before the service is called.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    r.errMsg = "前台盘点上传数据不能为空";
                    vstring = MILELOR.Utility.JsonHelp.ToString(r);
                    return vstring;
                }

                foreach (pdUpdata item in models)
                {
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        r.errMsg = "仓库为空，请上传仓库!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }

                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        r.errMsg = "单号为空，请上传单号!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        r.errMsg = "前台盘点单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }

                }

                r = GetInstance().PdAdd(models);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.DB_ERROR);
                r.sErrCodeMsg = sqlex.Message;
                r.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                //主表操作作为事务的捕获
                Log.WriteLog(typeof(BLPosInfo), ex);
                r.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.IN_SERVER);
                r.errMsg = ((int)errorEr).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                vstring = MILELOR.Utility.JsonHelp.ToString(r);
            }
            return vstring;
        }

        /// <summary>
        /// 上传前台盘点新数据
        /// </summary>
        /// <param name="models"></param>
        public string NewPdAdd(List<pdUpdata> models)
        {
            Result r = new Result();
            r.bResult = false;//默认赋为失败
            string vstring = string.Empty;
            try
            {
                // Validation matches PdAdd exactly; the only difference is that the list goes to
                // the service's NewPdAdd.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    r.errMsg = "前台盘点上传数据不能为空";
                    vstring = MILELOR.Utility.JsonHelp.ToString(r);
                    return vstring;
                }

                foreach (pdUpdata item in models)
                {
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        r.errMsg = "仓库为空，请上传仓库!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }

                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        r.errMsg = "单号为空，请上传单号!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        r.errMsg = "前台盘点单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }

                }

                r = GetInstance().NewPdAdd(models);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.DB_ERROR);
                r.sErrCodeMsg = sqlex.Message;
                r.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                //主表操作作为事务的捕获
                Log.WriteLog(typeof(BLPosInfo), ex);
                r.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.IN_SERVER);
                r.errMsg = ((int)errorEr).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                vstring = MILELOR.Utility.JsonHelp.ToString(r);
            }
            return vstring;
        }

        #region 上传
        /// <summary>
        /// 获取实例
        /// </summary>
        /// <returns></returns>
        private IQianTaiShangChuan GetInstance()
        {
            // Creates the service by name through BizCommand on every call; a created object that
            // does not implement IQianTaiShangChuan makes the cast throw InvalidCastException,
            // which the calling method reports as IN_SERVER.
            return (IQianTaiShangChuan)BizCommand.Create("BizQianTaiShangChuan");
        }

        #endregion 上传
    }
}
