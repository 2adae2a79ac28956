/*
 * Answers pact goods and pact supplier queries sent as JSON. Each public method parses the request
 * into selPactStockParam, stops at the first required field that is blank, and forwards the whole
 * model to an IPact object obtained through BizCommand.Create. The methods differ only in which of
 * branch_no, sup_no and item_nos they require and in which IPact method they call. bResult starts
 * false and is replaced by the business Result on success, and exceptions are folded into error
 * fields before the JSON string is returned.
 */
using System;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.Command
{
   public class BLPact
    {
       /// <summary>
        /// 查询协议商品列表
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string SelPactItemList(string dejson)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string resultinfo = string.Empty;

            try
            {
                // The model is not tested for null; if it is null, the first field read throws,
                // and the general catch below handles it.
                selPactStockParam objSelPactStockParam = JsonHelp.ToObject<selPactStockParam>(dejson);

                // The checks run in order and stop at the first blank field, so a request missing
                // both the branch and the supplier reports only the branch.
                if (string.IsNullOrWhiteSpace(objSelPactStockParam.branch_no))
                {
                    result.errMsg = "请输入仓库";
                    return JsonHelp.ToString(result);
                }

                if (string.IsNullOrWhiteSpace(objSelPactStockParam.sup_no))
                {
                    result.errMsg = "请输入货商";
                    return JsonHelp.ToString(result);
                }
               


                // Only after both checks pass is the full model passed on, including any item_nos
                // or other fields the client sent.
                result = GetInstance().SelPactItemList(objSelPactStockParam);
            }
            catch (System.Data.SqlClient.SqlException sex)
            {
                Log.WriteLog(typeof(BLStock), sex);//记录异常信息

                // Database errors get a fixed errMsg text rather than the exception message, and
                // the code is formatted with ToString instead of ToStringEx.
                result.sErrCode = ((int)ErrorCode.ERROR_CODE_SQL).ToString();
                result.errMsg = "数据库异常";
                // The exception's message goes back to the caller in
                // sErrCodeMsg.
                result.sErrCodeMsg = sex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLStock), ex);//记录异常信息
                result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
                // errMsg receives the numeric general error code as text rather than a
                // description, while sErrCodeMsg keeps the exception message.
                result.errMsg = ((int)ErrorCode.ERROR_CODE_GENERAL).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                resultinfo = JsonHelp.ToString(result);//json转化
            }
            return resultinfo;
        }

       /// <summary>
        /// 查询协议货商列表
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string SelPactSupList(string dejson)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string resultinfo = string.Empty;

            try
            {
                selPactStockParam objSelPactStockParam = JsonHelp.ToObject<selPactStockParam>(dejson);

                // This query requires only the item numbers; branch_no and sup_no may be blank and
                // are forwarded as they are.
                if (string.IsNullOrWhiteSpace(objSelPactStockParam.item_nos))
                {
                    result.errMsg = "请输入商品编号";
                    return JsonHelp.ToString(result);
                }



                result = GetInstance().SelPactSupList(objSelPactStockParam);
            }
            catch (System.Data.SqlClient.SqlException sex)
            {
                Log.WriteLog(typeof(BLStock), sex);//记录异常信息

                result.sErrCode = ((int)ErrorCode.ERROR_CODE_SQL).ToString();
                result.errMsg = "数据库异常";
                result.sErrCodeMsg = sex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLStock), ex);//记录异常信息
                result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
                result.errMsg = ((int)ErrorCode.ERROR_CODE_GENERAL).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                resultinfo = JsonHelp.ToString(result);//json转化
            }
            return resultinfo;
        }


        /// <summary>
        /// 判断是否是协议商品
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string ExistPactItem(string dejson)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string resultinfo = string.Empty;

            try
            {
                selPactStockParam objSelPactStockParam = JsonHelp.ToObject<selPactStockParam>(dejson);

                // This method requires all three fields, checked in the order branch, supplier,
                // items; the first blank one decides the message.
                if (string.IsNullOrWhiteSpace(objSelPactStockParam.branch_no))
                {
                    result.errMsg = "请输入仓库编号";
                    return JsonHelp.ToString(result);
                }

                if (string.IsNullOrWhiteSpace(objSelPactStockParam.sup_no))
                {
                    result.errMsg = "请输入货商编号";
                    return JsonHelp.ToString(result);
                }

                if (string.IsNullOrWhiteSpace(objSelPactStockParam.item_nos))
                {
                    result.errMsg = "请输入商品编号";
                    return JsonHelp.ToString(result);
                }


                result = GetInstance().ExistPactItem(objSelPactStockParam);
            }
            catch (System.Data.SqlClient.SqlException sex)
            {
                Log.WriteLog(typeof(BLStock), sex);//记录异常信息

                result.sErrCode = ((int)ErrorCode.ERROR_CODE_SQL).ToString();
                result.errMsg = "数据库异常";
                result.sErrCodeMsg = sex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLStock), ex);//记录异常信息
                result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
                result.errMsg = ((int)ErrorCode.ERROR_CODE_GENERAL).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                resultinfo = JsonHelp.ToString(result);//json转化
            }
            return resultinfo;
        }

        /// <summary>
        /// 需求协议商品是否合格
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string ExistPactMust(string dejson)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string resultinfo = string.Empty;

            try
            {
                // This method applies the same three required-field checks, in the same order, as
                // ExistPactItem; only the IPact method called differs.
                selPactStockParam objSelPactStockParam = JsonHelp.ToObject<selPactStockParam>(dejson);

                if (string.IsNullOrWhiteSpace(objSelPactStockParam.branch_no))
                {
                    result.errMsg = "请输入仓库编号";
                    return JsonHelp.ToString(result);
                }

                if (string.IsNullOrWhiteSpace(objSelPactStockParam.sup_no))
                {
                    result.errMsg = "请输入货商编号";
                    return JsonHelp.ToString(result);
                }

                if (string.IsNullOrWhiteSpace(objSelPactStockParam.item_nos))
                {
                    result.errMsg = "请输入商品编号";
                    return JsonHelp.ToString(result);
                }

                result = GetInstance().ExistPactMust(objSelPactStockParam);
            }
            catch (System.Data.SqlClient.SqlException sex)
            {
                Log.WriteLog(typeof(BLStock), sex);//记录异常信息

                result.sErrCode = ((int)ErrorCode.ERROR_CODE_SQL).ToString();
                result.errMsg = "数据库异常";
                result.sErrCodeMsg = sex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLStock), ex);//记录异常信息
                result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
                result.errMsg = ((int)ErrorCode.ERROR_CODE_GENERAL).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                resultinfo = JsonHelp.ToString(result);//json转化
            }
            return resultinfo;
        }


        /// <summary>
        /// 获取协议商品的接口实现
        /// 方便以后的验证
        /// </summary>
        /// <returns></returns>
        private IPact GetInstance()
        {

            // Each call goes through BizCommand.Create with the fixed key "BizPact" and is cast to
            // IPact. A failed cast throws InvalidCastException, which the calling method's general
            // catch turns into ERROR_CODE_GENERAL.
            return (IPact)BizCommand.Create("BizPact");
        }
    }
}
