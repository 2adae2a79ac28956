/*
 * Exposes the front desk's gift-coupon and member-points operations as string-in, string-out
 * calls. Each public method logs the incoming JSON, deserializes it into its own parameter type,
 * in some cases rejects blank required fields, and hands the object to an IQianTaiGiftBLL
 * implementation that GetInstance resolves by name on every call. The Result that comes back, or
 * one built from a caught error, is serialized to JSON and returned. The class holds no fields, so
 * its methods share no state and can be called in any order. A SqlException is reported with
 * POS_ERROR_SQL and any other exception with POS_ERROR_THROW, both carrying the exception message
 * in sErrCodeMsg.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using System.ServiceModel;



namespace MILELOR.Mobile.BLL.Command
{
	/// <summary>
	/// 礼券赠品业务
	/// </summary>
    public class BLQianTaiGift
    {
        #region 会员兑换
        /// <summary>
        /// 会员兑换商品列表
        /// </summary>
        /// <returns></returns>
        public string GetExchangeLst(string sjson) {
            // The catch blocks fill in this fresh Result when the call fails. On success the
            // business layer's returned object replaces it whole, so the false set next survives
            // only on an error path.
            Result result = new Result();
            result.bResult = false;
            string slist = string.Empty;
            try
            {
                // The raw request is logged before parsing, so JSON that makes ToObject throw
                // still appears in the log beside the exception the catch logs.
                Log.WriteInfo(this.GetType(),"获取兑换商品列表:" + sjson);
                pos_giftParam p = JsonHelp.ToObject<pos_giftParam>(sjson);
                // GetInstance() runs inside the try, so a failure to create or cast the business
                // object is caught and returned as POS_ERROR_THROW instead of escaping to the
                // caller.
                result = GetInstance().GetExchangeLst(p);
            }
            catch (SqlException e)
            {
                // SqlException derives from Exception, so this clause must stay ahead of the
                // general one; swapped, the compiler rejects the unreachable catch. A database
                // error gets the ToStringEx form of POS_ERROR_SQL in sErrCode and the enum name in
                // errMsg.
                Log.WriteLog(this.GetType(),e);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_SQL);
                result.errMsg = ErrorCode.POS_ERROR_SQL.ToString();
                // The exception's message goes back to the caller in
                // sErrCodeMsg, while errMsg carries only the error-code name.
                result.sErrCodeMsg = e.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(),ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_THROW);
                result.errMsg = ErrorCode.POS_ERROR_THROW.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // The finally block runs on success and on both error paths, so every outcome
                // reaches the caller as a serialized Result rather than as an exception. If
                // serialization itself throws, that exception does propagate out of the method.
                slist =  JsonHelp.ToString(result);
            }

            return slist;
        }

        /// <summary>
        /// 会员积分兑换
        /// </summary>
        /// <param name="sjson"></param>
        /// <returns></returns>
        public string SaveScoreExchange(string sjson,string key)
        {
            StringBuilder sb = new StringBuilder();
            posGiftParam catepTgParam = null;
            Result result = new Result();
            string slist = string.Empty;
            string ssavelist = string.Empty;
            string sretu = string.Empty;
            try
            {             
                Log.WriteInfo(this.GetType(),"会员积分兑换:" + sjson);
                catepTgParam = JsonHelp.ToObject<posGiftParam>(sjson);                           
                // key is passed to the business layer untouched and, unlike sjson, is not written
                // to the log.
                result = GetInstance().SaveScoreExchange(catepTgParam, key);
            }
            catch (SqlException e)
            {
                Log.WriteLog(this.GetType(),e);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_SQL);
                result.errMsg = ErrorCode.POS_ERROR_SQL.ToString();
                result.sErrCodeMsg = e.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(),ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_THROW);
                // Only the general handler sets bResult to false explicitly; the SQL handler above
                // leaves it at whatever value the new Result started with.
                result.bResult = false;                
                result.errMsg = ErrorCode.POS_ERROR_THROW.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {                
                sretu =  JsonHelp.ToString(result);
            }
            return sretu;
        }

        /// <summary>
        /// 会员历史消费流水
        /// </summary>
        /// <param name="sjson"></param>
        /// <returns></returns>
        public string SelectVipSaleFlow(string sjson)
        {
            vipSaleFlowParam vsfp = null;
            Result result = new Result();
            string slist = string.Empty;

            try {
                Log.WriteInfo(this.GetType(), "会员历史消费流水:" + sjson);
                vsfp = JsonHelp.ToObject<vipSaleFlowParam>(sjson);
                // No field is checked here; whatever vsfp holds, including missing values, is left
                // for the business layer to judge.
                result = GetInstance().SelectVipSaleFlow(vsfp);
            }
            catch (SqlException e)
            {
                Log.WriteLog(this.GetType(),e);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_SQL);
                result.sErrCodeMsg = e.Message;
                // A database error puts fixed text in errMsg, while the general handler below uses
                // the error-code name. GetExchangeLst and SaveScoreExchange use the code name for
                // SQL errors too, so a caller comparing errMsg must expect both forms across these
                // methods.
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(),ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_THROW);
                result.bResult = false;
                result.errMsg = ErrorCode.POS_ERROR_THROW.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                slist = JsonHelp.ToString(result);
            }
            return slist;
        }

        /// <summary>
        /// 会员积分抵现
        /// </summary>
        /// <param name="sjson"></param>
        /// <returns></returns>
        public string VipIntegralUse(string sjson)
        {
            posGiftParam pgp = null;
            Result result = new Result();
            string slist = string.Empty;
            string sl = string.Empty;
            string sretu = string.Empty;

            try {
                Log.WriteInfo(this.GetType(), "会员积分抵现:" + sjson);
                pgp = JsonHelp.ToObject<posGiftParam>(sjson);
                // Uses the same posGiftParam shape as SaveScoreExchange but calls a different
                // business method and takes no key argument.
                result = GetInstance().VipIntegralUse(pgp);
            }
            catch (SqlException bex) {
                Log.WriteLog(this.GetType(), bex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_SQL);
                result.sErrCodeMsg = bex.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex) {
                Log.WriteLog(this.GetType(), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_THROW);
                result.bResult = false;
                result.errMsg = ErrorCode.POS_ERROR_THROW.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                slist =  JsonHelp.ToString(result);
            }

            return slist;
        }
        

        #endregion

        #region 团购礼券核销
        /// <summary>
        /// 团购礼券核销
        /// </summary>
        /// <param name="sjson"></param>
        /// <returns></returns>
        public string TGLqSale(string sjson)
        {
            TGGiftVerificationParam gviperam = null;
            Result result = new Result();
            
            string slist = string.Empty;
            string sqlstr = string.Empty;
            string sretu = string.Empty;

            try{
                Log.WriteInfo(this.GetType(),"团购礼券核销:" + sjson);
                // If ToObject yields null, the property reads below throw a
                // NullReferenceException, which the general catch reports as POS_ERROR_THROW.
                gviperam = JsonHelp.ToObject<TGGiftVerificationParam>(sjson);

                //礼券
                if (string.IsNullOrWhiteSpace(gviperam.lq_no))
                {
                    // The coupon number is checked before the member number, so a request missing
                    // both reports only the missing coupon.
                    result.errMsg = "请输入礼券!";
                    // POS_ERROR_BASE marks a failed input check, apart from the SQL and
                    // thrown-exception codes. No sErrCodeMsg is set, and only the request itself
                    // was logged.
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                    // Returning from inside the try still runs the finally block, which serializes
                    // result again into sretu. The caller receives the string computed by this
                    // return expression, and the finally assignment goes unused. These early exits
                    // never reach the business layer.
                    return JsonHelp.ToString(result);
                }
                //查询会员
                if (string.IsNullOrWhiteSpace(gviperam.vip_no))
                {
                    result.errMsg = "请输入会员!";
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                    return JsonHelp.ToString(result);
                }

                // Both lq_no and vip_no hold non-whitespace text here; a value of only spaces
                // counts as blank because IsNullOrWhiteSpace is used.
                result = GetInstance().TgLqSale(gviperam);
            }
            catch (SqlException e)
            {
                Log.WriteLog(this.GetType(),e);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_SQL);
                result.sErrCodeMsg = e.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(),ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_THROW);
                result.bResult = false;
                result.errMsg = ErrorCode.POS_ERROR_THROW.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sretu =  JsonHelp.ToString(result);
            }
            return sretu;
        }
        #endregion

        #region 礼券核销

        /// <summary>
        /// 礼券核销
        /// </summary>
        /// <param name="sjson"></param>
        /// <returns></returns>
        public string LqSale(string sjson) 
        {
            GiftVerificationParam gviperam = null;
            Result result = new Result();                      
            string slist = string.Empty;
            string sqlstr = string.Empty;
            string sretu = string.Empty;


            try{
                Log.WriteInfo(this.GetType(),"礼券核销:" + sjson);
                // This path requires stamp_no and sheet_no, not the lq_no and vip_no that the
                // group-buying path checks.
                gviperam = JsonHelp.ToObject<GiftVerificationParam>(sjson);

                //礼券
                if (string.IsNullOrWhiteSpace(gviperam.stamp_no))
                {
                    result.errMsg = "礼券为空!";
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                    return JsonHelp.ToString(result);
                }

                //销售单号
                if (string.IsNullOrWhiteSpace(gviperam.sheet_no))
                {
                    result.errMsg = "销售单号为空!";
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                    return JsonHelp.ToString(result);
                }

                result = GetInstance().LqSale(gviperam);
            }
            catch (SqlException e)
            {
                Log.WriteLog(this.GetType(),e);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_SQL);
                result.sErrCodeMsg = e.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(),ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_THROW);
                result.bResult = false;
                result.errMsg = ErrorCode.POS_ERROR_THROW.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sretu =  JsonHelp.ToString(result);
            }
            return sretu;
        }

        #endregion

        #region 礼券核销
        

        /// <summary>
        /// 礼券核销
        /// </summary>
        /// <param name="sjson"></param>
        /// <returns></returns>
        public string LqUseVerify(string sjson) 
        {
            GiftUseVerifyParam gviperam = null;
            Result result = new Result();                      
            string slist = string.Empty;
            string sqlstr = string.Empty;
            string sretu = string.Empty;


            try{
                Log.WriteInfo(this.GetType(),"礼券核销:" + sjson);
                // The required fields are those of LqSale plus branch_no and oper_id. The checks
                // run in the order stamp_no, sheet_no, branch_no, oper_id, and only the first
                // blank one is reported. Example: a stamp number with blank sheet_no and oper_id
                // returns only the sheet-number message.
                gviperam = JsonHelp.ToObject<GiftUseVerifyParam>(sjson);

                //礼券
                if (string.IsNullOrWhiteSpace(gviperam.stamp_no))
                {
                    result.errMsg = "礼券为空!";
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                    return JsonHelp.ToString(result);
                }

                //销售单号
                if (string.IsNullOrWhiteSpace(gviperam.sheet_no))
                {
                    result.errMsg = "销售单号为空!";
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                    return JsonHelp.ToString(result);
                }

                if (string.IsNullOrWhiteSpace(gviperam.branch_no))
                {
                    result.errMsg = "机构为空!";
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                    return JsonHelp.ToString(result);
                }

                if (string.IsNullOrWhiteSpace(gviperam.oper_id))
                {
                    result.errMsg = "操作员为空!";
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                    return JsonHelp.ToString(result);
                }

                // Reached only when all four fields hold non-whitespace text.
                result = GetInstance().LqUseVerify(gviperam);
            }
            catch (SqlException e)
            {
                Log.WriteLog(this.GetType(),e);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_SQL);
                result.sErrCodeMsg = e.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(),ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_THROW);
                result.bResult = false;
                result.errMsg = ErrorCode.POS_ERROR_THROW.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sretu =  JsonHelp.ToString(result);
            }

            return sretu;
        }
        #endregion

        #region 查询礼券



        /// <summary>
        /// 查询礼券
        /// </summary>
        /// <param name="sjson"></param>
        /// <returns></returns>
        public string SelectLq(string sjson)
        {
            SelectGiftParam sgviperam = null;
            Result result = new Result();
            string slist = string.Empty;
            string sqlstr = string.Empty;
            string sretu = string.Empty;

            try
            {
                Log.WriteInfo(this.GetType(), "查询礼券:" + sjson);
                sgviperam = JsonHelp.ToObject<SelectGiftParam>(sjson);

                //查询类型
                if (string.IsNullOrWhiteSpace(sgviperam.type))
                {
                    // type must be non-blank before anything else, and its value then picks which
                    // second field is required.
                    result.errMsg = "请指定查询类型 1 会员，非1 普通!";
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                    return JsonHelp.ToString(result);
                }
                //查询会员
                if (sgviperam.type == "1")
                {
                    // Only the exact string "1" selects the member branch. String equality is
                    // ordinal, so " 1" or "01" fall to the else branch and require stamp_no
                    // instead. Example: type "2" with vip_no set but stamp_no empty returns the
                    // stamp-number error.
                    if (string.IsNullOrWhiteSpace(sgviperam.vip_no))
                    {
                        result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                        result.errMsg = "会员号为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                else
                {
                    //礼券编号
                    if (string.IsNullOrWhiteSpace(sgviperam.stamp_no))
                    {
                        result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                        result.errMsg = "礼券号/扫描码为空!";
                        return JsonHelp.ToString(result);
                    }
                }

                // In the member branch stamp_no may be blank, and in the other branch vip_no may
                // be blank; each branch checks only its own field.
                result = GetInstance().SelectLq(sgviperam);
            }
            catch (SqlException e)
            {
                Log.WriteLog(this.GetType(),e);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_SQL);
                result.sErrCodeMsg = e.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(),ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_THROW);
                result.bResult = false;
                result.errMsg = ErrorCode.POS_ERROR_THROW.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sretu = JsonHelp.ToString(result);
            }
            return sretu;
        }

        /// <summary>
        /// 查询礼券（新增）
        /// </summary>
        /// <param name="sjson"></param>
        /// <returns></returns>
        public string SelectLq_new(string sjson)
        {
            SelectGiftParam sgviperam = null;
            Result result = new Result();
            string slist = string.Empty;
            string sqlstr = string.Empty;
            string sretu = string.Empty;


            try
            {
                Log.WriteInfo(this.GetType(), "查询礼券（新增）:" + sjson);
                // The checks are the same as in SelectLq, and only the business method called
                // differs. Here the SQL handler reports the error-code name in errMsg instead of
                // fixed text.
                sgviperam = JsonHelp.ToObject<SelectGiftParam>(sjson);

                //查询类型
                if (string.IsNullOrWhiteSpace(sgviperam.type))
                {
                    result.errMsg = "请指定查询类型 1 会员，非1 普通!";
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                    return JsonHelp.ToString(result);
                }
                //查询会员
                if (sgviperam.type == "1")
                {
                    if (string.IsNullOrWhiteSpace(sgviperam.vip_no))
                    {
                        result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                        result.errMsg = "会员号为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                else
                {
                    //礼券编号
                    if (string.IsNullOrWhiteSpace(sgviperam.stamp_no))
                    {
                        result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                        result.errMsg = "礼券号/扫描码为空!";
                        return JsonHelp.ToString(result);
                    }
                }

                result = GetInstance().SelectLq_new(sgviperam);
            }
            catch (SqlException e)
            {
                Log.WriteLog(this.GetType(), e);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_SQL);
                result.errMsg = ErrorCode.POS_ERROR_SQL.ToString();
                result.sErrCodeMsg = e.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_THROW);
                result.bResult = false;
                result.errMsg = ErrorCode.POS_ERROR_THROW.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sretu = JsonHelp.ToString(result);
            }
            return sretu;
        }

        /// <summary>
        /// 查询团购礼券
        /// </summary>
        /// <param name="sjson"></param>
        /// <returns></returns>
        public string SelectTGLq(string sjson) 
        {
            TGGiftVerificationParam gviperam = null;
            Result result = new Result();
            string slist = string.Empty;
            string sqlstr = string.Empty;
            string sretu = string.Empty;


            try{
                Log.WriteInfo(this.GetType(),"TGGiftVerificationParam（新增）:" + sjson);
                // The log label is the parameter type's name rather than a description. No field
                // is checked before the call, so a request with every field blank reaches
                // SelectTgLq unchanged.
                gviperam = JsonHelp.ToObject<TGGiftVerificationParam>(sjson);

                result = GetInstance().SelectTgLq(gviperam);
            }
            catch (SqlException e)
            {
                Log.WriteLog(this.GetType(), e);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_SQL);
                result.errMsg = ErrorCode.POS_ERROR_SQL.ToString();
                result.sErrCodeMsg = e.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_THROW);
                result.bResult = false;
                result.errMsg = ErrorCode.POS_ERROR_THROW.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sretu =  JsonHelp.ToString(result);
            }

            return sretu;

        }

        #endregion


        #region 获取积分接口
        /// <summary>
        /// 获取积分接口
        /// </summary>
        /// <param name="sjson"></param>
        /// <returns></returns>
        public string GetVipJf(string sjson)
        {
            GetVipJfParam vpg = null;
            Result result = new Result();
            string slist = string.Empty;
            string sqlstr = string.Empty;
            string sretu = string.Empty;


            try
            {
                Log.WriteInfo(this.GetType(), "单号查询积分:" + sjson);
                // Only sheet_no is required; any other fields of GetVipJfParam pass through
                // unchecked.
                vpg = JsonHelp.ToObject<GetVipJfParam>(sjson);

                //单号查询
                if (string.IsNullOrWhiteSpace(vpg.sheet_no))
                {
                    // This check runs before GetInstance, so a blank sheet number never creates a
                    // business object.
                    result.errMsg = "请指定查询单号!";
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_BASE);
                    return JsonHelp.ToString(result);
                }

                result = GetInstance().GetVipJf(vpg);
            }
            catch (SqlException e)
            {
                Log.WriteLog(this.GetType(), e);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_SQL);
                result.errMsg = ErrorCode.POS_ERROR_SQL.ToString();
                result.sErrCodeMsg = e.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.POS_ERROR_THROW);
                result.bResult = false;
                result.errMsg = ErrorCode.POS_ERROR_THROW.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sretu =  JsonHelp.ToString(result);
            }

            return sretu;

        }
        #endregion



        /// <summary>
        /// 获取礼券接口Biz
        /// </summary>
        /// <returns></returns>
        private IQianTaiGiftBLL GetInstance() {
            // Resolves the business object by the name "BizQianTaiGift" through BizCommand.Create
            // on every call, with nothing cached in this class. The direct cast throws
            // InvalidCastException if the created object does not implement IQianTaiGiftBLL. A
            // null from Create casts to null, and the caller's method call then throws
            // NullReferenceException. The calling method's general handler catches either
            // exception.
            return (IQianTaiGiftBLL)BizCommand.Create("BizQianTaiGift");
        }
    }
}
