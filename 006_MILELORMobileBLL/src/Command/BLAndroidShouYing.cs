/*
 * Checks requests from Android point-of-sale clients, passes them to a business object looked up
 * by name, and returns each outcome as a JSON-serialized Result. Each public method follows the
 * same path: take or deserialize the payload, reject empty or incomplete input with a message,
 * call the matching IAndroidShouYing method from GetInstance, and turn exceptions into error
 * codes. The two online sale uploads also keep a short-lived cache entry per flow number, which
 * refuses the same sheet if it arrives again within twenty seconds. The instance field errorEr is
 * the only state the methods share: the duplicate checks set it, and the general exception
 * handlers of every method except SelectSale read it.
 */
using System;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// errorEr lives on the instance, so a value set by one call's duplicate check stays visible to
    /// later calls on the same instance. It is only ever assigned the duplicate-transaction code
    /// and is never reset.
    /// </summary>
    public class BLAndroidShouYing
    {
        /// <summary>
        /// 存储错误代码
        /// </summary>
        ErrorCode errorEr;
        /// <summary>
        /// 查询商品信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectSale(string param)
        {
            // bResult starts false so that every early validation return reports failure; only the
            // business call's own Result can replace it.
            Result rRet = new Result();
            rRet.bResult = false;
            string str = string.Empty;
            try
            {
                // The raw string is logged before parsing, so a payload that fails to deserialize
                // is still on record before the catch handles it.
                Log.WriteInfo(typeof(BLAndroidShouYing), "前台销售查询价格 = " + param);
                biUpdata updata = JsonHelp.ToObject<biUpdata>(param);
                // item_id is checked before branchNo, so a request missing both gets only the item
                // message.
                if (updata == null || string.IsNullOrWhiteSpace(updata.item_id))
                {
                    rRet.errMsg = "前台销售数据为0";
                    return JsonHelp.ToString(rRet);
                }
                if (string.IsNullOrWhiteSpace(updata.branchNo))
                {
                    rRet.errMsg = "目标机构为空，请上传目标机构!";
                    return JsonHelp.ToString(rRet);
                }
                rRet = GetInstance().SelectSale(updata);
            }
            catch (Exception ex)
            {
                // This method has no separate SqlException handler, so database errors also end up
                // here as a system error.
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.系统错误);
                // errMsg here is the decimal text of the system-error code itself, the same value
                // as sErrCode; the exception text goes to sErrCodeMsg.
                rRet.errMsg = ((int)ErrorCode.系统错误).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // The finally block runs on every path, but each early return has already
                // evaluated its value. Reassigning str here therefore only decides the result when
                // the try finishes or a catch runs.
                str = JsonHelp.ToString(rRet);
            }
            return str;
        }

        /// <summary>
        /// 一键折扣订单添加
        /// </summary>
        /// <param name="saleUp"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string SaleAdd(List<QianTaiSaleParam> saleUp, string key)
        {
            // Online sale upload: after checking each sheet against the twenty-second duplicate
            // cache, it forwards the whole batch to QianTaiSaleAdd only if no sheet is a repeat.
            Result rRet = new Result();
            string str = string.Empty;
            rRet.bResult = false;
            try
            {
                if (saleUp == null || saleUp.Count <= 0)
                {
                    Log.WriteInfo(typeof(BLAndroidShouYing), "saleUpdata为空！！");
                    rRet.errMsg = "数据不能为空";
                    str = JsonHelp.ToString(rRet);
                    return str;
                }
                Log.WriteInfo(GetType(), "SaleAdd缓存  saleUp:" + saleUp.Count + ",key:" + key);
                List<repeatSheetNo> det = new List<repeatSheetNo> { };
                repeatSheetNo sheet = null;
                string SheetNo = string.Empty;
                string va = string.Empty;
                foreach (var item in saleUp)
                {
                    // An item without detail or pay lines ends the whole request. Flow numbers of
                    // items earlier in the list have already been written to the cache by then.
                    if (item.detail == null || item.pay == null || item.detail.Count <= 0 || item.pay.Count <= 0)
                    {
                        rRet.errMsg = "数据不能为空";
                        str = JsonHelp.ToString(rRet);
                        return str;
                    }
                    // The first detail line's flow_no is the sheet's identity for the duplicate
                    // check; later detail lines are not consulted.
                    SheetNo = item.detail[0].flow_no;
                    va = UtilityHandler.ToStringEx(DBUtility.Cache.GetCache(SheetNo));
                    if (string.IsNullOrWhiteSpace(va))
                    {
                        // The entry has an absolute expiry twenty seconds from now and no sliding
                        // window. For example, flow "A" uploaded at 0 s stores "1"; a repeat at 10
                        // s finds "1" and is flagged; at 25 s the entry has expired and the upload
                        // is accepted again. The entry is written before the business call, so a
                        // retry inside the window is flagged even if the first attempt failed.
                        DBUtility.Cache.SetCache(SheetNo, "1", DateTime.UtcNow.AddSeconds(20), TimeSpan.Zero);
                    }
                    else
                    {
                        // Only the cached value "1" counts as a repeat. Any other non-empty value
                        // is neither flagged nor refreshed, so that item passes.
                        if (va == "1")
                        {
                            // Two items with the same flow_no in one batch are caught too: the
                            // first writes the cache entry and the second is flagged here.
                            sheet = new repeatSheetNo();
                            errorEr = (ErrorCode)MILELOR.Mobile.Model.ErrorCode.出现单据重复交易;
                            sheet.err_code = UtilityHandler.ToStringEx((int)errorEr);
                            sheet.sheet_no = SheetNo;
                            det.Add(sheet);
                        }
                    }
                }
                // One flagged sheet rejects the whole batch, including new sheets whose keys were
                // just cached. key carries a JSON list of each flagged sheet and its code, and the
                // message asks the client to move them to the offline upload.
                if (det != null && det.Count > 0)
                {
                    rRet.bResult = false;
                    rRet.errMsg = "短时时间单据多次上传,需要转离线上传单";
                    rRet.key = JsonHelp.ToString(det);
                    rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.出现单据重复交易);
                    str = JsonHelp.ToString(rRet);
                    Log.WriteInfo(GetType(), "安卓销售rRet:" + rRet);
                    return str;
                }
                // This is reached only when no sheet repeated, and the business Result replaces
                // rRet completely.
                rRet = GetInstance().QianTaiSaleAdd(saleUp, key);
                Log.WriteInfo(GetType(), "安卓销售rRet:" + rRet);
            }
            catch (SqlException sqlex)
            {
                // SqlException must be caught before the general Exception. Database failures get
                // the database-access code and a fixed message, with the driver's text kept in
                // sErrCodeMsg.
                Log.WriteLog(typeof(BLAndroidShouYing), sqlex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.数据库访问异常);
                rRet.sErrCodeMsg = sqlex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.系统错误);
                // The error text here is the numeric value of the errorEr field as it stands on
                // this instance, not a description of the exception. The exception's message goes
                // into sErrCodeMsg.
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                str = JsonHelp.ToString(rRet);
            }
            return str;
        }

        /// <summary>
        /// 一键折扣订单添加-统一
        /// </summary>
        /// <param name="saleUp"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string SaleAddByTY(List<QianTaiSaleParam> saleUp, string key)
        {
            // Runs the same validation and twenty-second duplicate window as SaleAdd and uses the
            // same cache keys. A flow number sent through either method therefore blocks it in the
            // other for the window; only the final call, QianTaiSaleAddByTY, differs.
            Result rRet = new Result();
            string str = string.Empty;
            rRet.bResult = false;
            try
            {
                if (saleUp == null || saleUp.Count <= 0)
                {
                    Log.WriteInfo(typeof(BLAndroidShouYing), "saleUpdata为空！！");
                    rRet.errMsg = "数据不能为空";
                    str = JsonHelp.ToString(rRet);
                    return str;
                }
                Log.WriteInfo(GetType(), "SaleAdd缓存  saleUp:" + saleUp.Count + ",key:" + key);
                List<repeatSheetNo> det = new List<repeatSheetNo> { };
                repeatSheetNo sheet = null;
                string SheetNo = string.Empty;
                string va = string.Empty;
                foreach (var item in saleUp)
                {
                    if (item.detail == null || item.pay == null || item.detail.Count <= 0 || item.pay.Count <= 0)
                    {
                        rRet.errMsg = "数据不能为空";
                        str = JsonHelp.ToString(rRet);
                        return str;
                    }
                    // The first detail line's flow_no is also the cache key here, so it must match
                    // what SaleAdd uses for the two methods to see each other's uploads.
                    SheetNo = item.detail[0].flow_no;
                    va = UtilityHandler.ToStringEx(DBUtility.Cache.GetCache(SheetNo));
                    if (string.IsNullOrWhiteSpace(va))
                    {
                        DBUtility.Cache.SetCache(SheetNo, "1", DateTime.UtcNow.AddSeconds(20), TimeSpan.Zero);
                    }
                    else
                    {
                        if (va == "1")
                        {
                            sheet = new repeatSheetNo();
                            errorEr = (ErrorCode)MILELOR.Mobile.Model.ErrorCode.出现单据重复交易;
                            sheet.err_code = UtilityHandler.ToStringEx((int)errorEr);
                            sheet.sheet_no = SheetNo;
                            det.Add(sheet);
                        }
                    }
                }
                if (det != null && det.Count > 0)
                {
                    rRet.bResult = false;
                    rRet.errMsg = "短时时间单据多次上传,需要转离线上传单";
                    rRet.key = JsonHelp.ToString(det);
                    rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.出现单据重复交易);
                    str = JsonHelp.ToString(rRet);
                    Log.WriteInfo(GetType(), "安卓销售-统一提交rRet:" + rRet);
                    return str;
                }
                // Reached only when every sheet in the batch is new within the window.
                rRet = GetInstance().QianTaiSaleAddByTY(saleUp, key);
                Log.WriteInfo(GetType(), "安卓销售-统一提交rRet:" + rRet);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), sqlex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.数据库访问异常);
                rRet.sErrCodeMsg = sqlex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.系统错误);
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                str = JsonHelp.ToString(rRet);
            }
            return str;
        }

        /// <summary>
        /// 前台离线上传-统一
        /// </summary>
        /// <param name="saleUp"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string OffSaleAddTY(List<QianTaiSaleParam> saleUp, string key)
        {
            // There is no cache lookup here, so offline uploads skip the duplicate window the
            // online methods apply. The only validation is that each item has detail and pay
            // lines; it forwards to QianTaiSaleAddByTY, like SaleAddByTY.
            Result rRet = new Result();
            string str = string.Empty;
            rRet.bResult = false;
            try
            {
                if (saleUp == null || saleUp.Count <= 0)
                {
                    Log.WriteInfo(typeof(BLAndroidShouYing), "OffSaleAdd为空！！");
                    rRet.errMsg = "数据不能为空";
                    str = JsonHelp.ToString(rRet);
                    return str;
                }
                Log.WriteInfo(GetType(), "安卓离线saleUp:" + saleUp.Count);
                foreach (var item in saleUp)
                {
                    if (item.detail == null || item.pay == null || item.detail.Count <= 0 || item.pay.Count <= 0)
                    {
                        rRet.errMsg = "数据不能为空";
                        str = JsonHelp.ToString(rRet);
                        return str;
                    }
                }
                // Nothing is cached on this path, so an offline upload neither sets nor clears the
                // entry left by an earlier online attempt with the same flow number.
                rRet = GetInstance().QianTaiSaleAddByTY(saleUp, key);
                Log.WriteInfo(GetType(), "安卓离线rRet:" + rRet);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), sqlex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.数据库访问异常);
                rRet.sErrCodeMsg = sqlex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.系统错误);
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                str = JsonHelp.ToString(rRet);
            }
            return str;
        }

        /// <summary>
        /// 前台离线上传
        /// </summary>
        /// <param name="saleUp"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string OffSaleAdd(List<QianTaiSaleParam> saleUp, string key)
        {
            // Offline counterpart of SaleAdd: same per-item detail and pay check, no duplicate
            // cache, and it forwards to QianTaiSaleAdd.
            Result rRet = new Result();
            string str = string.Empty;
            rRet.bResult = false;
            try
            {
                if (saleUp == null || saleUp.Count <= 0)
                {
                    Log.WriteInfo(typeof(BLAndroidShouYing), "OffSaleAdd为空！！");
                    rRet.errMsg = "数据不能为空";
                    str = JsonHelp.ToString(rRet);
                    return str;
                }
                Log.WriteInfo(GetType(), "安卓离线saleUp:" + saleUp.Count);
                foreach (var item in saleUp)
                {
                    if (item.detail == null || item.pay == null || item.detail.Count <= 0 || item.pay.Count <= 0)
                    {
                        rRet.errMsg = "数据不能为空";
                        str = JsonHelp.ToString(rRet);
                        return str;
                    }
                }
                // The same QianTaiSaleAdd call the online path makes, reached here without any
                // duplicate-window check.
                rRet = GetInstance().QianTaiSaleAdd(saleUp, key);
                Log.WriteInfo(GetType(), "安卓离线rRet:" + rRet);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), sqlex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.数据库访问异常);
                rRet.sErrCodeMsg = sqlex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.系统错误);
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                str = JsonHelp.ToString(rRet);
            }
            return str;
        }

        /// <summary>
        /// 前台会员销售组合上传 
        /// </summary>
        /// <param name="saleUp"></param>
        /// <returns></returns>
        public string QianTaiVipSaleAdd(List<QianTaiSaleParam> saleUp)
        {
            // Member-sale batch upload: each item needs only a non-null vipSale; detail and pay
            // are not checked on this path, and no key is passed on.
            Result rRet = new Result();
            string str = string.Empty;
            rRet.bResult = false;
            try
            {
                if (saleUp == null || saleUp.Count <= 0)
                {
                    Log.WriteInfo(typeof(BLAndroidShouYing), "批量上传前台会员销售数据 数据为空！！");
                    rRet.errMsg = "数据不能为空";
                    str = JsonHelp.ToString(rRet);
                    return str;
                }
                // The whole batch is serialized into the log after the empty check, so large
                // uploads produce equally large log entries.
                Log.WriteInfo(typeof(BLAndroidShouYing), "批量上传前台会员销售数据 :" + JsonHelp.ToString(saleUp));
                foreach (var item in saleUp)
                {
                    if (item.vipSale == null)
                    {
                        rRet.errMsg = "数据不能为空";
                        str = JsonHelp.ToString(rRet);
                        return str;
                    }
                }
                // Reached only when every item carries vipSale; the business Result becomes the
                // response.
                rRet = GetInstance().QianTaiVipSaleAdd(saleUp);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), sqlex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.数据库访问异常);
                rRet.sErrCodeMsg = sqlex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.系统错误);
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                str = JsonHelp.ToString(rRet);
            }
            return str;
        }

        /// <summary>
        /// 前台交班登录上传
        /// </summary>
        /// <param name="dealUp"></param>
        /// <returns></returns>
        public string DealAdd(List<pos_t_deal_nowParam> dealUp)
        {
            // Shift records: an empty or null list returns without logging; a non-empty list is
            // logged in full before it is forwarded.
            Result rRet = new Result();
            string str = string.Empty;
            rRet.bResult = false;
            try
            {
                if (dealUp == null || dealUp.Count <= 0)
                {
                    rRet.errMsg = "数据不能为空";
                    return JsonHelp.ToString(rRet);
                }
                Log.WriteInfo(typeof(BLAndroidShouYing), "当班：" + JsonHelp.ToString(dealUp));
                rRet = GetInstance().DealAdd(dealUp);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), sqlex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.数据库访问异常);
                rRet.sErrCodeMsg = sqlex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.系统错误);
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                str = JsonHelp.ToString(rRet);
            }
            return str;
        }

        /// <summary>
        /// 盘点单新增
        /// </summary>
        /// <param name="models"></param>
        public string PdAdd(List<pdUpdata> models)
        {
            // Stocktake upload: validates the master and detail of each model, then forwards the
            // list to PdAdd.
            Result rRet = new Result();
            rRet.bResult = false;
            string str = string.Empty;
            try
            {
                // The up-front check looks only at the first model's master and detail. If a later
                // model has a null master, reading its branch_no in the loop throws
                // NullReferenceException, which the general catch reports as a system error.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    rRet.errMsg = "前台盘点上传数据不能为空";
                    str = JsonHelp.ToString(rRet);
                    return str;
                }
                foreach (var item in models)
                {
                    // Each model is checked in order for branch_no, then sheet_no, then detail
                    // lines; the first failing check in list order decides the message.
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        rRet.errMsg = "仓库为空，请上传仓库!";
                        return JsonHelp.ToString(rRet);
                    }
                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        rRet.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(rRet);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        rRet.errMsg = "前台盘点单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(rRet);
                    }
                }
                // The business Result is returned unchanged; this method sets no success code of
                // its own.
                rRet = GetInstance().PdAdd(models);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), sqlex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.数据库访问异常);
                rRet.sErrCodeMsg = sqlex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.系统错误);
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                str = JsonHelp.ToString(rRet);
            }
            return str;
        }

        /// <summary>
        /// 订货单新增
        /// </summary>
        /// <param name="models"></param>
        public string PosAdd(List<posUpdata> models)
        {
            // Order upload: the business layer returns a SaveReturnResult rather than a Result,
            // and it is mapped into rRet below. rRet.bResult is not set on the early-return paths
            // here.
            Result rRet = new Result();
            SaveReturnResult rpos = new SaveReturnResult();
            // This default is always overwritten by the business call's result when validation
            // passes.
            rpos.boolReturn = false;
            string str = string.Empty;
            try
            {
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    rRet.errMsg = "前台订货上传数据不能为空";
                    str = JsonHelp.ToString(rRet);
                    return str;
                }
                foreach (var item in models)
                {
                    // Unlike PdAdd, the loop checks master for null on every model, so a null
                    // master anywhere in the list gets a message instead of an exception.
                    if (item.master == null || string.IsNullOrWhiteSpace(item.master.flow_no))
                    {
                        rRet.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(rRet);
                    }
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        rRet.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(rRet);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        rRet.errMsg = "订货单号[" + item.master.flow_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(rRet);
                    }
                }
                rpos = GetInstance().PosAdd(models);
                // On success the business message passes through as errMsg and sErrCode becomes
                // the 返回结果1000 code. On failure only bResult and errMsg are set, and sErrCode is
                // left unassigned.
                if (rpos.boolReturn)
                {
                    rRet.bResult = true;
                    rRet.errMsg = rpos.errmessage;
                    rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.返回结果1000);
                }
                else
                {
                    rRet.bResult = false;
                    rRet.errMsg = rpos.errmessage;
                }
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), sqlex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.数据库访问异常);
                rRet.sErrCodeMsg = sqlex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.系统错误);
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                str = JsonHelp.ToString(rRet);
            }
            return str;
        }

        /// <summary>
        /// 点击盘点点查 收银流水总额
        /// </summary>
        /// <param name="saleUp"></param>
        /// <returns></returns>
        public string SelectPosMaxFlow(string saleUp)
        {
            // Cash-flow total lookup: the JSON result is not checked for null. If it deserializes
            // to null, reading branch_no throws and the general catch reports a system error
            // instead of a validation message.
            Result rRet = new Result();
            string str = string.Empty;
            rRet.bResult = false;
            try
            {
                jhParam jhp = JsonHelp.ToObject<jhParam>(saleUp);
                // The branch number is checked before the terminal number, so a request missing
                // both gets only the branch message.
                if (string.IsNullOrWhiteSpace(jhp.branch_no))
                {
                    rRet.errMsg = "机构编号为空或不合法，请上传机构编号!";
                    return JsonHelp.ToString(rRet);
                }
                if (string.IsNullOrWhiteSpace(jhp.jh))
                {
                    rRet.errMsg = "机号为空或不合法，请上传机号!";
                    return JsonHelp.ToString(rRet);
                }
                rRet = GetInstance().SelectPosMaxFlow(jhp);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), sqlex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.数据库访问异常);
                rRet.sErrCodeMsg = sqlex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.系统错误);
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                str = JsonHelp.ToString(rRet);
            }
            return str;
        }

        /// <summary>
        /// 添加收银机的上传更新同步日志
        /// </summary>
        /// <param name="saleUp"></param>
        /// <returns></returns>
        public string AddOperatorLog(string saleUp)
        {
            // Terminal operation-log upload: a null or empty list after deserialization is
            // rejected, but the entries themselves are not validated here.
            Result rRet = new Result();
            string str = string.Empty;
            rRet.bResult = false;
            try
            {
                List<pos_t_operator_logParam> jhp = JsonHelp.ToObject<List<pos_t_operator_logParam>>(saleUp);
                if (jhp == null || jhp.Count <= 0)
                {
                    rRet.errMsg = "请上传日志!";
                    return JsonHelp.ToString(rRet);
                }
                // Malformed JSON throws inside ToObject above and is reported through the general
                // catch, not as the "please upload log" message.
                rRet = GetInstance().AddOperatorLog(jhp);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), sqlex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.数据库访问异常);
                rRet.sErrCodeMsg = sqlex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.系统错误);
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                str = JsonHelp.ToString(rRet);
            }
            return str;
        }

        /// <summary>
        /// 添加收银机的上传更新同步日志  收银机调用后台
        /// </summary>
        /// <param name="saleUp"></param>
        /// <returns></returns>
        public string AddSysOperatorLog(string saleUp)
        {
            // Same shape as AddOperatorLog, but it deserializes sys_t_operator_logParam entries
            // and forwards them to AddSysOperatorLog.
            Result rRet = new Result();
            string str = string.Empty;
            rRet.bResult = false;
            try
            {
                List<sys_t_operator_logParam> jhp = JsonHelp.ToObject<List<sys_t_operator_logParam>>(saleUp);
                if (jhp == null || jhp.Count <= 0)
                {
                    rRet.errMsg = "请上传日志!";
                    return JsonHelp.ToString(rRet);
                }
                rRet = GetInstance().AddSysOperatorLog(jhp);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), sqlex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.数据库访问异常);
                rRet.sErrCodeMsg = sqlex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.系统错误);
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                str = JsonHelp.ToString(rRet);
            }
            return str;
        }

        /// <summary>
        /// 挂单数据上传
        /// </summary>
        /// <param name="saleUp"></param>
        /// <returns></returns>
        public string QianTaiGuaDanSaleAdd(QianTaiGuaDanSaleParam saleUp)
        {
            // Upload of an order placed on hold: a null payload is logged at debug level, and the
            // payload must have at least one detail line.
            Result rRet = new Result();
            string str = string.Empty;
            rRet.bResult = false;
            try
            {
                if (saleUp == null)
                {
                    Log.WriteDebug(typeof(BLAndroidShouYing), "saleUpdata为空！！");
                    rRet.errMsg = "数据不能为空";
                    str = JsonHelp.ToString(rRet);
                    return str;
                }
                if (saleUp.detail == null || saleUp.detail.Count <= 0)
                {
                    rRet.errMsg = "数据不能为空";
                    str = JsonHelp.ToString(rRet);
                    return str;
                }
                // Only the detail list is checked here; any other fields of the held order go to
                // the business layer as received.
                rRet = GetInstance().QianTaiGuaDanSaleAdd(saleUp);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), sqlex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.数据库访问异常);
                rRet.sErrCodeMsg = sqlex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.系统错误);
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                str = JsonHelp.ToString(rRet);
            }
            return str;
        }

        /// <summary>
        /// 挂单数据修改
        /// </summary>
        /// <param name="saleUp"></param>
        /// <returns></returns>
        public string QianTaiGuaDanSaleUpdate(QianTaiGuaDanSaleParam saleUp)
        {
            // Update of an order on hold, with the same null and detail checks as
            // QianTaiGuaDanSaleAdd; it forwards to the update method.
            Result rRet = new Result();
            string str = string.Empty;
            rRet.bResult = false;
            try
            {
                if (saleUp == null)
                {
                    Log.WriteDebug(typeof(BLAndroidShouYing), "QianTaiGuaDanSaleUpdate为空！！");
                    rRet.errMsg = "数据不能为空";
                    str = JsonHelp.ToString(rRet);
                    return str;
                }
                if (saleUp.detail == null || saleUp.detail.Count <= 0)
                {
                    rRet.errMsg = "数据不能为空";
                    str = JsonHelp.ToString(rRet);
                    return str;
                }
                rRet = GetInstance().QianTaiGuaDanSaleUpdate(saleUp);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), sqlex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.数据库访问异常);
                rRet.sErrCodeMsg = sqlex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.系统错误);
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                str = JsonHelp.ToString(rRet);
            }
            return str;
        }
        #region private

        /// <summary>
        /// 获取外部借口类对象
        /// </summary>
        /// <returns></returns>
        private IAndroidShouYing GetInstance()
        {
            // The implementation is looked up by its name string on every call and cast to
            // IAndroidShouYing. Each caller makes this call inside its try block, so a failed cast
            // surfaces as InvalidCastException and is reported as a system error.
            return (IAndroidShouYing)BizCommand.Create("BizAndroidShouYing");
        }

        #endregion
    }
}
