/*
 * Each method here turns one payment-method operation into a single request to
 * pubQueryModel.DataBiz. The operations are query, add, update, delete, reorder, hot key, display
 * and hidden flags, and existence and system checks. Every method fills a bi_payinfotmpParam,
 * either new or supplied by the caller, and stamps it with a bizType and SysParam.softId. It then
 * sends the param through AliSrvProxy when SysParam.IsCloudModel is true and through PosProxy
 * otherwise. The three Get methods and every method ending in AndReurn call WebRequestQuery and
 * return a PageQueryResult of bi_payinfotmpParam rows. The rest call WebRequest and return a
 * BizResult. An exception inside the try block comes back as bResult false with its message, and
 * it is also written to Log and BizLog.
 */
using System;
using MILELOR.Utility;
using MILELOR.SrvProxy;
using MILELOR.Food.Model;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// The class has no fields, so each call reads SysParam at the moment it runs. Changing
    /// SysParam.IsCloudModel or SysParam.softId between two calls changes which proxy the next
    /// request uses and which softid it carries.
    /// </summary>
    public class BizPayInfoTmp
    {
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public BizResult Delete(string pay_way)
        {
            // The result is created before the try so the catch block always has an object to mark
            // as failed. If the proxy throws, the assignment never completes and this fresh
            // instance is what the caller receives. On success it is replaced by the object the
            // proxy returns.
            BizResult result = new BizResult();
            try
            {
                // Only pay_way is copied into the new param, so every other field goes out with
                // whatever value a new bi_payinfotmpParam starts with.
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                // Every method in this class sends to the same pubQueryModel.DataBiz target, so
                // bizType is what tells one operation from another. Sending the wrong value here
                // would run a different operation with the same payload.
                param.bizType = BizType.Delete;
                // softid is read from SysParam on every call rather than kept in the class.
                param.softid = SysParam.softId;

                param.pay_way = pay_way;

                // Both branches pass the identical model and param, so the two modes receive the
                // same request content and differ only in the proxy used.
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                // This is reached for any exception thrown in the try block, including one raised
                // inside either proxy call. The caller then gets bResult false and the exception
                // text instead of an exception.
                result.bResult = false;
                result.errMsg = ex.Message;
                // The same exception goes to two loggers. Both calls sit inside the catch, so an
                // exception thrown by either logger would leave the method.
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            // On success this is the proxy's object, not the one created at the top of the method.
            return result;
        }
        #endregion
        /// <summary>
        /// 获得系统支付方式
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> GetSystemPay()
        {
            // The query result is created up front for the same reason as in Delete. A failed
            // request still returns a PageQueryResult, with bResult false and errMsg set.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            string sOrderBy = string.Empty;
            string where = string.Empty;
            bi_payinfotmpParam param = new bi_payinfotmpParam();
            try
            {
                // This uses the general Query bizType and carries the filter in is_system, whereas
                // GetAllPay has a bizType of its own.
                param.bizType = BizType.Query;
                param.softid = SysParam.softId;

                // True here is the only filter value assigned. GetCustomPay sends an otherwise
                // identical request with false, so keep the two methods in step when changing
                // either.
                param.is_system = true;

                // The mode is checked per call, so a query and a later update can go through
                // different proxies if the flag changes in between.
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else//离线站点处理部分
                {
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        /// <summary>
        /// 获得自定义支付方式
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> GetCustomPay()
        {
            // This sends the same request as GetSystemPay except that is_system is false.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            string sOrderBy = string.Empty;
            string where = string.Empty;
            bi_payinfotmpParam param = new bi_payinfotmpParam();
            try
            {
                param.bizType = BizType.Query;
                param.softid = SysParam.softId;

                // False here and true in GetSystemPay is the only difference between the two
                // requests.
                param.is_system = false;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        /// <summary>
        /// 获得所有支付方式
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> GetAllPay()
        {
            // This uses BizType.GetAllPay instead of Query and does not assign is_system. The
            // request therefore carries that field's initial value rather than a filter chosen
            // here.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            string sOrderBy = string.Empty;
            string where = string.Empty;
            bi_payinfotmpParam param = new bi_payinfotmpParam();
            try
            {
                // Because the operation code is GetAllPay rather than Query, leaving is_system
                // unset is what keeps this request distinct from the two filtered queries.
                param.bizType = BizType.GetAllPay;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else//离线站点处理部分
                {
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Insert(bi_payinfotmpParam param)
        {
            // Insert works on the caller's object. bizType and softid are overwritten on param
            // itself, so afterwards the caller's instance holds BizType.Add and the current
            // SysParam.softId.
            BizResult result = new BizResult();
            try
            {
               
                // A null param throws a NullReferenceException here, inside the try. The caller
                // then receives bResult false with that exception's message rather than the
                // exception.
                param.bizType = BizType.Add;
                // Any softid the caller put into param is replaced by SysParam.softId.
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Update(bi_payinfotmpParam param)
        {
            // This mirrors Insert with BizType.Update. The caller's param is changed in place the
            // same way, and a null param is reported through the result.
            BizResult result = new BizResult();
            try
            {
               
                // Whatever bizType the caller had set is replaced. All other fields, including
                // whichever identify the row, come from the caller unchanged.
                param.bizType = BizType.Update;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #region 恢复默认
        /// <summary>
        /// 恢复默认
        /// </summary>
        /// <returns></returns>
        public BizResult RestoreDefault()
        {
            // Only bizType and softid are filled, so nothing in this request names a single
            // payment method.
            BizResult result = new BizResult();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.RestoreDefault;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 快捷键设置
        /// <summary>
        /// 快捷键设置
        /// </summary>
        /// <returns></returns>
        public BizResult SetHotKey(string pay_way, bool isCtrl, bool isAlt, bool IsShift, string hot_key)
        {
            // The key and three modifier flags are copied one to one. The parameter IsShift is
            // capitalised, unlike the others, but maps to param.isshift in the same way.
            BizResult result = new BizResult();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.SetHotKey;
                param.softid = SysParam.softId;

                // pay_way names the payment method the hot key belongs to.
                param.pay_way = pay_way;
                // Modifiers travel as separate booleans beside hot_key. For example, isCtrl true,
                // isAlt false, IsShift false and hot_key "F2" go out as isctrl=true, isalt=false,
                // isshift=false and hot_key="F2".
                param.isctrl = isCtrl;
                param.isalt = isAlt;
                param.isshift = IsShift;
                param.hot_key = hot_key;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 上移
        /// <summary>
        /// 上移
        /// </summary>
        /// <returns></returns>
        public BizResult MoveUp(string pay_way)
        {
            // Only pay_way is sent with BizType.MoveUp, and no position is computed here. MoveUp
            // and MoveDown differ only in bizType.
            BizResult result = new BizResult();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.MoveUp;
                param.softid = SysParam.softId;

                param.pay_way = pay_way;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 下移
        /// <summary>
        /// 下移
        /// </summary>
        /// <returns></returns>
        public BizResult MoveDown(string pay_way)
        {
            // This has the same shape as MoveUp with BizType.MoveDown. MoveDownAndReurn sends the
            // same fields but returns rows through WebRequestQuery.
            BizResult result = new BizResult();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.MoveDown;
                param.softid = SysParam.softId;

                param.pay_way = pay_way;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 判断是否是系统类型
        /// <summary>
        /// 判断是否是系统类型
        /// </summary>
        /// <returns></returns>
        public BizResult IsSystem(string pay_way)
        {
            // This checks a single pay_way and returns a BizResult, while GetSystemPay returns a
            // list of rows. An exception here also yields bResult false, so read errMsg to see
            // whether the request itself failed.
            BizResult result = new BizResult();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.IsSystem;
                param.softid = SysParam.softId;

                param.pay_way = pay_way;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 是否在简单点餐显示
        /// <summary>
        /// 是否在简单点餐显示
        /// </summary>
        /// <returns></returns>
        public BizResult SetDisplay(string pay_way)
        {
            // BizType.SetDisplay is sent with pay_way but with no flag value. The request names
            // the payment method but carries nothing that says which display state to set.
            BizResult result = new BizResult();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.SetDisplay;
                param.softid = SysParam.softId;

                param.pay_way = pay_way;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 是否在简单点餐显示
        /// <summary>
        /// 是否在简单点餐显示
        /// </summary>
        /// <returns></returns>
        public BizResult SetDisplay()
        {
            // This overload uses the same bizType as SetDisplay(string) but never assigns pay_way.
            // Which overload is called decides whether the request names a payment method at all.
            BizResult result = new BizResult();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.SetDisplay;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 是否隐藏
        /// <summary>
        /// 是否隐藏
        /// </summary>
        /// <returns></returns>
        public BizResult SetHidden(string pay_way)
        {
            // This follows SetDisplay(string) with BizType.SetHidden. Only pay_way and the two
            // stamped fields are filled.
            BizResult result = new BizResult();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.SetHidden;
                param.softid = SysParam.softId;

                param.pay_way = pay_way;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 是否隐藏
        /// <summary>
        /// 是否隐藏
        /// </summary>
        /// <returns></returns>
        public BizResult SetHidden()
        {
            // As in the parameterless SetDisplay, pay_way is left unset. The request differs from
            // SetHidden(string) only in that field.
            BizResult result = new BizResult();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.SetHidden;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 判断是否存在
        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="pay_way"></param>
        /// <returns></returns>
        public BizResult Exists(string pay_way)
        {
            // This sends only pay_way with BizType.Exists. AddOrUpdate instead sends the caller's
            // whole param with its own bizType.
            BizResult result = new BizResult();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.Exists;
                param.softid = SysParam.softId;

                param.pay_way = pay_way;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion

        #region 带返回
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> InsertAndReurn(bi_payinfotmpParam param)
        {
            // The caller's param is changed in place, as in Insert. The request goes through
            // WebRequestQuery, so rows come back as a PageQueryResult in the same call.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                
                // InsertAndReurn is a BizType value separate from Add, so the returning variant
                // reaches the target as a different operation.
                param.bizType = BizType.InsertAndReurn;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> UpdateAndReurn(bi_payinfotmpParam param)
        {
            // This is the returning variant of Update. param is modified in place, and a null
            // param ends as bResult false with the exception message.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                
                // This overwrites any bizType the caller set, just as Update does with
                // BizType.Update.
                param.bizType = BizType.UpdateAndReurn;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #region 判断是否存在,存在则更新
        /// <summary>
        /// 判断是否存在,存在则更新,否则新增
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult AddOrUpdate(bi_payinfotmpParam param)
        {
            // Apart from bizType and softid, the caller's param is passed as it is. The choice
            // between insert and update is not made in this method; it only selects
            // BizType.AddOrUpdate.
            BizResult result = new BizResult();
            try
            {
                // Like Insert and Update, this mutates the caller's object, so reusing that param
                // for a later call means bizType gets overwritten again.
                param.bizType = BizType.AddOrUpdate;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequest(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 判断是否存在,存在则更新 带返回
        /// <summary>
        /// 判断是否存在,存在则更新,否则新增 带返回
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> AddOrUpdateAndReurn(bi_payinfotmpParam param)
        {
            // This sends AddOrUpdate's request through WebRequestQuery so rows are returned. On an
            // exception the caller gets the PageQueryResult created above, with bResult false.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                param.bizType = BizType.AddOrUpdateAndReurn;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 删除 带返回
        /// <summary>
        /// 删除 带返回
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> DeleteAndReurn(string pay_way)
        {
            // The param is built inside the method, as in Delete, so the caller's objects are not
            // touched. Only pay_way is copied in.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.DeleteAndReurn;
                param.softid = SysParam.softId;

                param.pay_way = pay_way;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 恢复默认 带返回
        /// <summary>
        /// 恢复默认 带返回
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> RestoreDefaultAndReurn()
        {
            // As in RestoreDefault, no payment-method field is set. The differences are the
            // bizType and that rows come back through WebRequestQuery.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.RestoreDefaultAndReurn;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 快捷键设置 带返回
        /// <summary>
        /// 快捷键设置 带返回
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> SetHotKeyAndReurn(string pay_way,string hot_key)
        {
            // Only pay_way and hot_key are taken; isctrl, isalt and isshift are never assigned. A
            // caller that needs modifier flags has to use SetHotKey, which returns a BizResult
            // instead of rows.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.SetHotKeyAndReurn;
                param.softid = SysParam.softId;

                param.pay_way = pay_way;
                // The modifier fields keep their initial values in this request, unlike in
                // SetHotKey.
                param.hot_key = hot_key;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 上移 带返回
        /// <summary>
        /// 上移 带返回
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> MoveUpAndReurn(string pay_way)
        {
            // This sends the same fields as MoveUp under BizType.MoveUpAndReurn, and the reply is
            // read as rows through WebRequestQuery.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.MoveUpAndReurn;
                param.softid = SysParam.softId;

                param.pay_way = pay_way;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 下移 带返回
        /// <summary>
        /// 下移 带返回
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> MoveDownAndReurn(string pay_way)
        {
            // This sends the same fields as MoveDown under BizType.MoveDownAndReurn and returns
            // rows.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.MoveDownAndReurn;
                param.softid = SysParam.softId;

                param.pay_way = pay_way;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 是否在简单点餐显示 带返回
        /// <summary>
        /// 是否在简单点餐显示  带返回
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> SetDisplayAndReurn(string pay_way)
        {
            // This is the returning counterpart of SetDisplay(string). pay_way is the only
            // caller-supplied field, and no display value is sent.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.SetDisplayAndReurn;
                param.softid = SysParam.softId;

                param.pay_way = pay_way;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 是否在简单点餐显示  带返回
        /// <summary>
        /// 是否在简单点餐显示  带返回
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> SetDisplayAndReurn()
        {
            // As in the parameterless SetDisplay, pay_way is never assigned here; only bizType and
            // softid distinguish this request.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.SetDisplayAndReurn;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 是否隐藏 带返回
        /// <summary>
        /// 是否隐藏  带返回
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> SetHiddenAndReurn(string pay_way)
        {
            // This is the returning counterpart of SetHidden(string), with pay_way copied in and
            // nothing else supplied by the caller.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.SetHiddenAndReurn;
                param.softid = SysParam.softId;

                param.pay_way = pay_way;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #region 是否隐藏  带返回
        /// <summary>
        /// 是否隐藏  带返回
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> SetHiddenAndReurn()
        {
            // This overload leaves pay_way unset, like SetHidden(). The reply is read through
            // WebRequestQuery, and on an exception the fresh result from above is returned with
            // bResult false.
            PageQueryResult<bi_payinfotmpParam> result = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                bi_payinfotmpParam param = new bi_payinfotmpParam();
                param.bizType = BizType.SetHiddenAndReurn;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
                else
                {
                    //离线站点处理部分
                    result = PosProxy.WebRequestQuery<bi_payinfotmpParam>(pubQueryModel.DataBiz, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfoTmp), ex);
                BizLog.WriteLog(typeof(BizPayInfoTmp), ex);
            }
            return result;
        }
        #endregion
        #endregion
    }
}
