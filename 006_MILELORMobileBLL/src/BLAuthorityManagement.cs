/*
 * Exposes authority-management operations on menus, operator grants, operators and operator types
 * as string-in, string-out calls. Each public method deserializes its JSON parameter with JsonHelp
 * into a typed model, hands it to the IAuthorityManagement object that GetInstance looks up
 * through BizCommand, and serializes the returned Result back to JSON. Errors from parsing or from
 * the business object are logged and folded into the Result as the NORMAL_ERROR code plus the
 * exception message, so they reach the caller as JSON rather than as an exception. The write
 * methods also refuse an absent or empty list before the business object is reached. The class has
 * no fields, so calls share no state.
 */
using System;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL
{
    public class BLAuthorityManagement
    {
        #region 查询操作权限组对菜单类型集合
        /// <summary>
        /// 查询操作权限组对菜单类型集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectOperTypeList(string param)
        {
            // The Result starts as a failure, so if the business object is never reached, the
            // serialized reply still reports bResult false.
            Result result = new Result();
            result.bResult = false;

            string jsonResult = string.Empty;
            try
            {
                // The raw request text goes to the debug log before parsing, so input that fails
                // to parse is still recorded.
                Log.WriteDebug(typeof(BLAuthorityManagement), "查询菜单里操作类型集合:" + param);
                // If JsonHelp throws while parsing, the business object is not called and the
                // catch below builds the reply.
                SelectTypeParam jsonSelectTypeParam = JsonHelp.ToObject<SelectTypeParam>(param);
                // The business object's Result replaces the local one entirely, so its bResult and
                // messages are what the caller sees.
                result = GetInstance().SelectOperTypeList(jsonSelectTypeParam);
            }
            catch (Exception exception)
            {
                // Because the assignment above is the last statement in the try, result here is
                // still the initial failure object. The code goes into sErrCode through
                // UtilityHandler.ToStringEx, errMsg gets the same code as plain text, and
                // sErrCodeMsg carries the exception message.
                Log.WriteLog(typeof(BLAuthorityManagement), exception);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NORMAL_ERROR);
                result.errMsg = ((int)ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = exception.Message;
            }
            finally
            {
                // Serializing in finally gives the success path and the catch path one shared exit
                // that produces the JSON reply.
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        } 
        #endregion

        #region 查询菜单集合
        /// <summary>
        /// 查询菜单集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectMenuList(string param)
        {
            Result result = new Result();
            result.bResult = false;

            string jsonResult = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAuthorityManagement), "查询菜单集合:" + param);
                // Same flow as SelectOperTypeList, but the input is read as SelectParam and sent
                // to the business object's SelectMenuList.
                SelectParam jsonSelectMenuParam = JsonHelp.ToObject<SelectParam>(param);
                result = GetInstance().SelectMenuList(jsonSelectMenuParam);
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BLAuthorityManagement), exception);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NORMAL_ERROR);
                result.errMsg = ((int)ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = exception.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        } 
        #endregion

        /// <summary>
        /// 查询操作员权限组对菜单类型集合
        /// </summary>
                /// <param name="param"></param>
        /// <returns></returns>
        public string SelectOperMenuList(string param)
        {
            Result result = new Result();
            result.bResult = false;

            string jsonResult = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAuthorityManagement), "查询操作员权限组对菜单类型集合:" + param);
                // The input is read as GetOperMenuParam and passed through without any checks.
                GetOperMenuParam jsonGetOperMenuParam = JsonHelp.ToObject<GetOperMenuParam>(param);
                result = GetInstance().SelectOperMenuList(jsonGetOperMenuParam);
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BLAuthorityManagement), exception);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NORMAL_ERROR);
                result.errMsg = ((int)ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = exception.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        }

        /// <summary>
        /// 新增修改操作员权限组对菜单类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string UpdateOperGrant(string param)
        {
            Result result = new Result();
            result.bResult = false;

            string jsonResult = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAuthorityManagement), "新增修改操作员权限组对菜单类型:" + param);
                YdOperGrantParam jsonOperGrantparam = JsonHelp.ToObject<YdOperGrantParam>(param);
                // Writes go ahead only with a non-null list that holds at least one grant, so an
                // empty array stops here with the empty-data message. If the JSON deserializes to
                // a null object, this member access throws, and the catch turns that into the
                // NORMAL_ERROR reply.
                if (jsonOperGrantparam.operGrantList != null && jsonOperGrantparam.operGrantList.Count > 0)
                {
                    result = GetInstance().UpdateOperGrant(jsonOperGrantparam);
                }
                else
                {
                    // This rejection leaves sErrCode unset and bResult false; only errMsg carries
                    // the fixed empty-data text.
                    result.errMsg = "上传数据为空!";
                    // Returning from inside the try still runs finally. The reply is the string
                    // serialized here, not the one finally assigns to jsonResult.
                    return JsonHelp.ToString(result);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BLAuthorityManagement), exception);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NORMAL_ERROR);
                result.errMsg = ((int)ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = exception.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        }

        /// <summary>
        /// 删除操作员权限组对菜单类型表
        /// </summary>
                /// <param name="param"></param>
        /// <returns></returns>
        public string DeleteOperGrant(string param)
        {
            Result result = new Result();
            result.bResult = false;

            string jsonResult = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAuthorityManagement), "删除操作员权限组对菜单类型表:" + param);
                YdOperGrantParam jsonOperGrantparam = JsonHelp.ToObject<YdOperGrantParam>(param);
                // Deletion uses the same YdOperGrantParam shape and the same non-empty guard as
                // UpdateOperGrant, so a delete with no grants never reaches the business object.
                if (jsonOperGrantparam.operGrantList != null && jsonOperGrantparam.operGrantList.Count > 0)
                {
                    result = GetInstance().DeleteOperGrant(jsonOperGrantparam);
                }
                else
                {
                    result.errMsg = "上传数据为空!";
                    return JsonHelp.ToString(result);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BLAuthorityManagement), exception);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NORMAL_ERROR);
                result.errMsg = ((int)ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = exception.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        }

        /// <summary>
        /// 新增修改操作员的权限组别类型
        /// </summary>
                /// <param name="param"></param>
        /// <returns></returns>
        public string UpdateOperator(string param)
        {
            Result result = new Result();
            result.bResult = false;

            string jsonResult = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAuthorityManagement), "新增修改操作员的权限组别类型:" + param);
                YdOperatorParam jsonOperatorTypeParam = JsonHelp.ToObject<YdOperatorParam>(param);
                // Here the guard checks operatorList on a YdOperatorParam instead of
                // operGrantList.
                if (jsonOperatorTypeParam.operatorList != null && jsonOperatorTypeParam.operatorList.Count > 0)
                {
                    result = GetInstance().UpdateOperator(jsonOperatorTypeParam);
                }
                else
                {
                    result.errMsg = "上传数据为空!";
                    return JsonHelp.ToString(result);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BLAuthorityManagement), exception);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NORMAL_ERROR);
                result.errMsg = ((int)ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = exception.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        }
        
        /// <summary>
        /// 查询权限组类型
        /// </summary>
                /// <param name="param"></param>
        /// <returns></returns>
        public string SelectOperatorTypeList(string param)
        {
            Result result = new Result();
            result.bResult = false;

            string jsonResult = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAuthorityManagement), "查询操作员权限组对菜单类型集合:" + param);
                SelectTypeParam jsonSelectTypeParam = JsonHelp.ToObject<SelectTypeParam>(param);
                // The business method called is SelectOperatorType, which receives the same
                // SelectTypeParam shape as SelectOperTypeList.
                result = GetInstance().SelectOperatorType(jsonSelectTypeParam);
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BLAuthorityManagement), exception);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NORMAL_ERROR);
                result.errMsg = ((int)ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = exception.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        }

        /// <summary>
        /// 新建修改权限组对菜单类型表
        /// </summary>
                /// <param name="param"></param>
        /// <returns></returns>
        public string UpdateOperatorType(string param)
        {
            Result result = new Result();
            result.bResult = false;

            string jsonResult = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAuthorityManagement), "新增修改操作员权限组:" + param);
                YdOperatorTypeParam jsonOperatorTypeParam = JsonHelp.ToObject<YdOperatorTypeParam>(param);
                // Update, insert and delete of operator types all read YdOperatorTypeParam and
                // require a non-empty operatorTypeList before calling the business object.
                if (jsonOperatorTypeParam.operatorTypeList != null && jsonOperatorTypeParam.operatorTypeList.Count > 0)
                {
                    result = GetInstance().UpdateOperatorType(jsonOperatorTypeParam);
                }
                else
                {
                    result.errMsg = "上传数据为空!";
                    return JsonHelp.ToString(result);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BLAuthorityManagement), exception);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NORMAL_ERROR);
                result.errMsg = ((int)ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = exception.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        }

        /// <summary>
        /// 新增权限组对菜单类型表
        /// </summary>
                /// <param name="param"></param>
        /// <returns></returns>
        public string InsertOperatorType(string param)
        {
            Result result = new Result();
            result.bResult = false;

            string jsonResult = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAuthorityManagement), "新增操作员权限组:" + param);
                YdOperatorTypeParam jsonOperatorTypeParam = JsonHelp.ToObject<YdOperatorTypeParam>(param);
                if (jsonOperatorTypeParam.operatorTypeList != null && jsonOperatorTypeParam.operatorTypeList.Count > 0)
                {
                    // Insertion goes to its own business method, InsertOperatorType, even though
                    // the input model and the guard match UpdateOperatorType.
                    result = GetInstance().InsertOperatorType(jsonOperatorTypeParam);
                }
                else
                {
                    result.errMsg = "上传数据为空!";
                    return JsonHelp.ToString(result);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BLAuthorityManagement), exception);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NORMAL_ERROR);
                result.errMsg = ((int)ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = exception.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        }
        
        /// <summary>
        /// 删除权限组类别对菜单类型表
        /// </summary>
                /// <param name="param"></param>
        /// <returns></returns>
        public string DelOperatorType(string param)
        {
            Result result = new Result();
            result.bResult = false;

            string jsonResult = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAuthorityManagement), "删除操作员权限组:" + param);
                YdOperatorTypeParam jsonOperatorTypeParam = JsonHelp.ToObject<YdOperatorTypeParam>(param);
                if (jsonOperatorTypeParam.operatorTypeList != null && jsonOperatorTypeParam.operatorTypeList.Count > 0)
                {
                    // Deletion also needs at least one entry in operatorTypeList; otherwise the
                    // early empty-data reply is returned.
                    result = GetInstance().DelOperatorType(jsonOperatorTypeParam);
                }
                else
                {
                    result.errMsg = "上传数据为空!";
                    return JsonHelp.ToString(result);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BLAuthorityManagement), exception);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NORMAL_ERROR);
                result.errMsg = ((int)ErrorCode.NORMAL_ERROR).ToString();
                result.sErrCodeMsg = exception.Message;
            }
            finally
            {
                jsonResult = JsonHelp.ToString(result);
            }
            return jsonResult;
        }

        /// <summary>
        /// Asks BizCommand for the object named BizAuthorityManagement on every call, and this
        /// class caches nothing. If the created object does not implement IAuthorityManagement, the
        /// as cast yields null, and the caller's method call throws; that caller's catch then
        /// reports NORMAL_ERROR.
        /// </summary>
        private IAuthorityManagement GetInstance()
        {
            return BizCommand.Create("BizAuthorityManagement") as IAuthorityManagement;
        }
    }
}
