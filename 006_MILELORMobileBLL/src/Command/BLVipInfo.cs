/*
 * Takes member-management requests as JSON text and returns the outcome as JSON text. Each public
 * method parses its input with JsonHelp into a request model and checks some required fields. It
 * then passes the model to an IVipInfo business object, which GetInstance looks up again on every
 * call. The only state is a local Result that starts as a failure; success comes only from the
 * business object's own Result, which replaces it whole. A SqlException is caught before any other
 * exception, and each catch is logged and mapped to a numeric ErrorCode. VipNoPaySale is the one
 * method that chains two business calls: a password check must succeed before the sale runs.
 */
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Linq;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// 会员管理
    /// </summary>
   public class BLVipInfo
    {

       
        /// <summary>
        /// 会员新增
        /// </summary>
        /// <param name="dejson">参数结合</param>
        /// <returns></returns>
        public string New(string dejson)
        {
            // The Result starts with bResult false, so every path that does not receive the
            // business object's Result reports failure. This covers validation returns and both
            // catch blocks.
            Result errApp = new Result();
            errApp.bResult = false;
            // The finally block fills returnStr. Validation failures return early with their own
            // serialized Result, so this variable matters only when control reaches the final
            // return.
            string returnStr = string.Empty;
            try
            {
                // The raw request text is logged before parsing, so a payload that fails to
                // deserialize is still recorded. A parse exception lands in the general catch.
                MILELOR.Utility.Log.WriteInfo(this.GetType(), "新增会员：" + dejson);
                //转化
                NewVipInfoParam model = JsonHelp.ToObject<NewVipInfoParam>(dejson);
                //检查
                if (string.IsNullOrWhiteSpace(model.card_type))
                {
                    // This is the first of four required-field checks, run in the order card_type,
                    // vip_name, publish_branch, oper_id. IsNullOrWhiteSpace treats "  " as
                    // missing. The first failure returns at once, so a request that lacks both
                    // vip_name and oper_id reports only vip_name.
                    errApp.errMsg = "卡类型为空或不合法，请上传!";
                    // sErrCode holds the integer value of the ErrorCode member as text, not the
                    // member name. Callers compare against that number.
                    errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_ParameterInvaild).ToStringEx();
                    return JsonHelp.ToString(errApp);
                }
                // This check runs only after card_type passed. The message and code follow the
                // same pattern as the other required fields.
                if (string.IsNullOrWhiteSpace(model.vip_name))
                {
                    errApp.errMsg = "会员名称为空或不合法，请上传!";
                    errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_ParameterInvaild).ToStringEx();
                    return JsonHelp.ToString(errApp);
                }
                // publish_branch must be non-blank before any default is applied. Branch is never
                // given a default further down.
                if (string.IsNullOrWhiteSpace(model.publish_branch))
                {
                    errApp.errMsg = "机构分店为空或不合法，请上传!";
                    errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_ParameterInvaild).ToStringEx();
                    return JsonHelp.ToString(errApp);
                }
                // oper_id is the last mandatory field. Once it passes, the remaining fields are
                // optional and receive defaults instead of errors.
                if (string.IsNullOrWhiteSpace(model.oper_id))
                {
                    errApp.errMsg = "操作员为空或不合法，请上传!";
                    errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_ParameterInvaild).ToStringEx();
                    return JsonHelp.ToString(errApp);
                }
                // Blank optional fields are filled before Add, so the business layer always
                // receives non-blank strings. For example, a request that omits vip_sex and
                // is_integral reaches Add with "男" and "1". A value the caller did send, even an
                // unusual one, is kept as sent.
                if (string.IsNullOrWhiteSpace(model.vip_sex))
                    model.vip_sex = "男";
                // is_integral and is_saving default to "1", while valid_control, can_nopay and
                // vip_adviser default to "0". Whitespace-only values count as missing and are
                // replaced the same way.
                if (string.IsNullOrWhiteSpace(model.is_integral))
                    model.is_integral = "1";
                if (string.IsNullOrWhiteSpace(model.is_saving))
                    model.is_saving = "1";
                if (string.IsNullOrWhiteSpace(model.valid_control))
                    model.valid_control = "0";
                if (string.IsNullOrWhiteSpace(model.can_nopay))
                    model.can_nopay = "0";
                if (string.IsNullOrWhiteSpace(model.vip_adviser))
                    model.vip_adviser = "0";
                // vip_integral is nullable, and a missing value becomes 0 so Add receives a
                // number. The Result that Add returns then replaces errApp entirely, including its
                // bResult and messages.
                if (!model.vip_integral.HasValue)
                    model.vip_integral = 0;
                //新增
                errApp = GetInstance().Add(model);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                // The SqlException catch must precede the general Exception catch, because C#
                // rejects a general catch placed before a more specific one. Database failures
                // therefore get their own code.
                Log.WriteLog(this.GetType(), ex);
                // On a database failure the caller sees a fixed Chinese errMsg for display. The
                // exception text travels separately.
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                // sErrCodeMsg carries the exception's message back to
                // the caller.
                errApp.sErrCodeMsg = ex.Message;
                errApp.errMsg = ("数据库链接操作异常");
            }
            catch (Exception ex)
            {

                // Any other exception is logged with its stack through Log.WriteLog before the
                // Result is rewritten. Nothing is rethrown, so callers always receive JSON.
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                // In this branch errMsg holds the plain ToString of the same integer used for
                // sErrCode, not a sentence. Callers see the numeric code in both fields and the
                // exception text in sErrCodeMsg.
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // The finally block serializes whatever errApp holds at that point. That is the
                // business Result on success, or the Result rewritten by either catch.
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }


        /// <summary>
        /// 修改会员
        /// </summary>
        /// <param name="dejson">json字符串</param>
        /// <returns></returns>
        public string Update(string dejson)
        {
            // Update follows the same failure-first pattern as New. Its input model is
            // pos_t_vip_infoParam rather than NewVipInfoParam.
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                // The full request is logged before deserialization, so the logged text matches
                // what the client sent even when parsing fails.
                MILELOR.Utility.Log.WriteInfo(this.GetType(), "修改会员:" +dejson);
                pos_t_vip_infoParam vipInfoResult = JsonHelp.ToObject<pos_t_vip_infoParam>(dejson);
                // Only card_id is required here, and it is tested with IsNullOrEmpty. A value of "
                // " passes this check and reaches the business layer.
                if (string.IsNullOrEmpty(vipInfoResult.card_id))
                {
                    // The early return sets the parameter-invalid code, as New does, so clients
                    // can tell validation errors from database errors by sErrCode alone.
                    errApp.bResult = false;
                    errApp.errMsg = "会员号不能为空";
                    errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_ParameterInvaild).ToStringEx();
                    return JsonHelp.ToString(errApp);
                }
                // No defaults are applied on update. Every other field goes to the business Update
                // exactly as deserialized.
                errApp = GetInstance().Update(vipInfoResult);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                // Unlike New, this SqlException branch copies the exception text into both errMsg
                // and sErrCodeMsg instead of using a fixed message.
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                // The generic branch matches New: errMsg carries the numeric E_Exception value and
                // sErrCodeMsg carries the exception text.
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }

        /// <summary>
        /// 封装查询消息
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string SelectVipInfo(string dejson, string key)
        {
            // SelectVipInfo neither logs the request nor validates it. The parsed SechParam and
            // the key argument are passed straight to the business query.
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                SechParam vipInfoResult = JsonHelp.ToObject<SechParam>(dejson);
                // The key parameter is forwarded unchanged. Any use or checking of it happens
                // inside the business object.
                errApp = GetInstance().SelectVipInfo(vipInfoResult, key);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }

        /// <summary>
        /// 精准查询
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string ExactQueryVipInfo(string dejson)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                // This uses the same SechParam model as SelectVipInfo but passes no key. The
                // business ExactQueryVipInfo alone decides the matching rule.
                SechParam vipInfoResult = JsonHelp.ToObject<SechParam>(dejson);
                errApp = GetInstance().ExactQueryVipInfo(vipInfoResult);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }

        /// <summary>
        /// 查询会员列表
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string SelectVipList(string dejson)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                // The list query has no required fields at this level. An empty JSON object still
                // reaches SelectVipList as long as deserialization succeeds.
                VipInfoListParam vipInfoResult = JsonHelp.ToObject<VipInfoListParam>(dejson);
                errApp = GetInstance().SelectVipList(vipInfoResult);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }


        /// <summary>
        /// 查询会员类别
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string SelectVipTypeList(string dejson)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                // The type list reuses VipInfoListParam, so clients can send the same request
                // shape for both list endpoints.
                VipInfoListParam vipInfoResult = JsonHelp.ToObject<VipInfoListParam>(dejson);
                errApp = GetInstance().SelectVipTypeList(vipInfoResult);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }


        /// <summary>
        /// 会员储值
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string Viprecharge(string dejson)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            errApp.errMsg = "充值失败";
            string returnStr = string.Empty;
            try
            {
                // Recharge checks vip_no, pay_way and add_cash in that order. These early returns
                // set errMsg only and leave sErrCode unset, unlike New and Update.
                posVipInfoParam vipInfoResult = JsonHelp.ToObject<posVipInfoParam>(dejson);
                if (string.IsNullOrEmpty(vipInfoResult.vip_no))
                {
                    errApp.errMsg = "卡号不能为空！";
                    return JsonHelp.ToString(errApp);
                }

                // pay_way is tested with IsNullOrEmpty, so only a missing or zero-length value is
                // rejected here.
                if (string.IsNullOrEmpty(vipInfoResult.pay_way))
                {
                    errApp.errMsg = "付款方式不能为空！";
                    return JsonHelp.ToString(errApp);
                }

                // add_cash is nullable and only its presence is checked. An amount of 0, or a
                // negative one, passes this point and is left to the business Viprecharge.
                if (!vipInfoResult.add_cash.HasValue)
                {
                    errApp.errMsg = "充值金额不能为空！";
                    return JsonHelp.ToString(errApp);
                }


                // On success the business Result replaces errApp entirely, including errMsg.
                errApp = GetInstance().Viprecharge(vipInfoResult);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
                // Both catches in Viprecharge use fixed Chinese messages for errMsg, and the
                // exception text goes only to sErrCodeMsg.
                errApp.errMsg = ("数据库链接操作异常");
            }
            catch (Exception ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                // Unlike the other methods, the generic branch here gives a readable message
                // instead of the numeric code in errMsg.
                errApp.errMsg = ("未知的异常错误");
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }

        /// <summary>
        /// 会员单消费
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string VipSaleSheet(string dejson,string key)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                // The sale request is logged before parsing. No field is validated here, so all
                // checks happen in the business VipSaleSheet.
                MILELOR.Utility.Log.WriteInfo(this.GetType(), "会员储值消费:"+dejson);

                VipSaleParam vipInfoResult = JsonHelp.ToObject<VipSaleParam>(dejson);

                // key travels with the parsed VipSaleParam to the business call unchanged.
                errApp = GetInstance().VipSaleSheet(vipInfoResult,key);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }


        /// <summary>
        /// 会员单消费（包含储值消费）
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string VipSaleSheetAndCheckGive(string dejson, string key)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                // This takes the same VipSaleParam and key as VipSaleSheet but routes them to
                // VipSaleSheetAndCheckGive.
                MILELOR.Utility.Log.WriteInfo(this.GetType(), "会员储值消费(包含储值、赠送等比例支付):" + dejson);

                VipSaleParam vipInfoResult = JsonHelp.ToObject<VipSaleParam>(dejson);

                // Which of the two sale methods the caller picks decides the business path. Both
                // return the business Result as-is.
                errApp = GetInstance().VipSaleSheetAndCheckGive(vipInfoResult, key);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }

        /// <summary>
        /// 会员单消费（先验证再操作,会员欠款结算）
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string VipNoPaySale(string dejson)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                // Debt settlement runs in two steps, and the order matters: the password check
                // must pass before VipNoPaySale touches the sale.
                MILELOR.Utility.Log.WriteInfo(this.GetType(), "会员储值欠款结算:" + dejson);

                VipSaleParam vipInfoResult = JsonHelp.ToObject<VipSaleParam>(dejson);
                // The password check runs with an empty key, unlike VipPwdYZ, which forwards the
                // caller's key. GetInstance is called again for the sale, so Create runs twice in
                // this method.
                Result errCh = GetInstance().SelectVipPwd(vipInfoResult, "");
                // When the check fails, its own Result is returned as JSON, carrying the check's
                // messages and codes. The sale is never attempted.
                if (!errCh.bResult)
                {
                    return JsonHelp.ToString(errCh);
                }

                // This line is reached only when errCh.bResult is true. The sale's Result then
                // becomes the response.
                errApp = GetInstance().VipNoPaySale(vipInfoResult);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }

        /// <summary>
        /// 会员密码验证
        /// </summary>
        /// <returns></returns>
        public string VipPwdYZ(string dejson, string key)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                // Password verification shares the VipSaleParam model with the sale methods, so a
                // client can reuse the same payload.
                MILELOR.Utility.Log.WriteInfo(this.GetType(), "会员密码验证:" + dejson);

                VipSaleParam vipInfoResult = JsonHelp.ToObject<VipSaleParam>(dejson);

                // The caller's key goes to SelectVipPwd. The check's Result is returned unchanged,
                // with success or failure decided there.
                errApp = GetInstance().SelectVipPwd(vipInfoResult, key);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }


        /// <summary>
        /// 查找微会员openid
        /// </summary>
        /// <returns></returns>
        public string SelectOpenId(string dejson)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(this.GetType(), "会员查找微会员openid:" + dejson);

                // The request is parsed into VipopenIDParam and passed on without field checks.
                VipopenIDParam vipInfoResult = JsonHelp.ToObject<VipopenIDParam>(dejson);

                errApp = GetInstance().SelectOpenId(vipInfoResult);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }




        /// <summary>
        /// 会员查找暂存金额
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string SelectZCAmt(string dejson)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(this.GetType(), "会员查找暂存金额:" + dejson);

                posVipZCParam vipInfoResult = JsonHelp.ToObject<posVipZCParam>(dejson);
                // vip_no must be non-blank. This early return, like those in the other
                // stored-amount methods, sets errMsg without an sErrCode.
                if (string.IsNullOrWhiteSpace(vipInfoResult.vip_no))
                {
                    errApp.errMsg = "会员号不能为空";
                    return JsonHelp.ToString(errApp);
                }

                // The business query receives the parsed posVipZCParam as-is once vip_no is
                // present.
                errApp = GetInstance().SelectZCAmt(vipInfoResult);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }



        /// <summary>
        /// 会员暂存金额存储与使用
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string VipChangeAmt(string dejson)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(this.GetType(), "会员暂存金额存储与使用:" + dejson);

                // Changing a stored amount requires vip_no, sheet_no and branch_no, checked in
                // that order. Only the first missing field is reported.
                posVipZCParam vipInfoResult = JsonHelp.ToObject<posVipZCParam>(dejson);
                if (string.IsNullOrWhiteSpace(vipInfoResult.vip_no))
                {
                    errApp.errMsg = "会员号不能为空";
                    return JsonHelp.ToString(errApp);
                }
                if (string.IsNullOrWhiteSpace(vipInfoResult.sheet_no))
                {
                    errApp.errMsg = "销售单号不能为空";
                    return JsonHelp.ToString(errApp);
                }
                if (string.IsNullOrWhiteSpace(vipInfoResult.branch_no))
                {
                    errApp.errMsg = "机构不能为空";
                    return JsonHelp.ToString(errApp);
                }

                // Amount fields are not checked here. Any limits on them are applied by the
                // business VipChangeAmt.
                errApp = GetInstance().VipChangeAmt(vipInfoResult);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }


        /// <summary>
        /// 会员计算生日
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string VipBirthFlag(string dejson)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(this.GetType(), "会员计算生日:" + dejson);

                VipSaleParam vipInfoResult = JsonHelp.ToObject<VipSaleParam>(dejson);
                // vip_no and sale_date must both be non-blank before the birthday calculation
                // runs.
                if (string.IsNullOrWhiteSpace(vipInfoResult.vip_no))
                {
                    errApp.errMsg = "会员号不能为空";
                    return JsonHelp.ToString(errApp);
                }
                // sale_date is a string checked only for blankness. A badly formatted date passes
                // here and is handled by the business VipBirthFlag.
                if (string.IsNullOrWhiteSpace(vipInfoResult.sale_date))
                {
                    errApp.errMsg = "销售时间不能为空";
                    return JsonHelp.ToString(errApp);
                }

                errApp = GetInstance().VipBirthFlag(vipInfoResult);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }

        /// <summary>
        /// 会员权益-满额赠券
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string VipFullCouponList(string dejson)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(this.GetType(), "会员权益-满额赠券(上传集合):" + dejson);

                VipFullCouponListParam vipInfoResult = JsonHelp.ToObject<VipFullCouponListParam>(dejson);
                // This rejects a null body, a null list or an empty list with one message. The
                // list's elements are not inspected, so a single element with blank fields still
                // passes.
                if (vipInfoResult == null || vipInfoResult.vip_full_coupon_list == null || vipInfoResult.vip_full_coupon_list.Count <= 0)
                {
                    errApp.errMsg = "销售单号不能为空";
                    return JsonHelp.ToString(errApp);
                }
                
                // The whole list goes to the business call in one request, rather than element by
                // element.
                errApp = GetInstance().VipFullCouponList(vipInfoResult);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }

        /// <summary>
        /// 会员权益-满额赠券
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string VipFullCoupon(string dejson)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(this.GetType(), "会员权益-满额赠券:" + dejson);

                VipFullCouponParam vipInfoResult = JsonHelp.ToObject<VipFullCouponParam>(dejson);
                // The single-coupon variant needs sheet_no and then branch_no. vip_no is not
                // required here.
                if (string.IsNullOrWhiteSpace(vipInfoResult.sheet_no))
                {
                    errApp.errMsg = "销售单号不能为空";
                    return JsonHelp.ToString(errApp);
                }
                if (string.IsNullOrWhiteSpace(vipInfoResult.branch_no))
                {
                    errApp.errMsg = "机构不能为空";
                    return JsonHelp.ToString(errApp);
                }

                // After both checks pass, the model goes to the business VipFullCoupon unchanged.
                errApp = GetInstance().VipFullCoupon(vipInfoResult);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }

        /// <summary>
        /// 查询会员权益-积分权限、储值权限、折扣权限、礼券权限
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string VipBenefits(string dejson)
        {
            Result errApp = new Result();
            errApp.bResult = false;
            string returnStr = string.Empty;
            try
            {
                MILELOR.Utility.Log.WriteInfo(this.GetType(), "查询会员权益-积分权限、储值权限、折扣权限、礼券权限:" + dejson);

                // Benefits reuse VipFullCouponParam but require vip_no and branch_no instead of
                // sheet_no. The same model is validated differently depending on the endpoint.
                VipFullCouponParam vipInfoResult = JsonHelp.ToObject<VipFullCouponParam>(dejson);
                
                if (string.IsNullOrWhiteSpace(vipInfoResult.vip_no))
                {
                    errApp.errMsg = "会员不能为空";
                    return JsonHelp.ToString(errApp);
                }
                if (string.IsNullOrWhiteSpace(vipInfoResult.branch_no))
                {
                    errApp.errMsg = "机构不能为空";
                    return JsonHelp.ToString(errApp);
                }

                // The business VipBenefits returns the benefit flags inside its Result. This
                // method only serializes that Result.
                errApp = GetInstance().VipBenefits(vipInfoResult);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                errApp.errMsg = ex.Message;
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Mobile_DataBaseInvaild).ToStringEx();
                errApp.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errApp.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToStringEx();
                errApp.errMsg = ((int)MILELOR.Mobile.Model.ErrorCode.E_Exception).ToString();
                errApp.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = MILELOR.Utility.JsonHelp.ToString(errApp);
            }
            return returnStr;
        }

        /// <summary>
        /// 获取会员业务实例
        /// </summary>
        /// <returns></returns>
        private IVipInfo GetInstance()
        {
            // Each call asks BizCommand.Create for "BizHuiYuan" afresh, with no caching here. If
            // the returned object is null or does not implement IVipInfo, `as` yields null. The
            // caller's next member access then throws NullReferenceException, which its general
            // catch reports as E_Exception.
            return BizCommand.Create("BizHuiYuan") as IVipInfo;
        }
    }
}
