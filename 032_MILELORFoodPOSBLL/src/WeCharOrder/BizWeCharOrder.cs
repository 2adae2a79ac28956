/*
 * Drives the WeChat order flow by sending WeCharOrderParam requests to the single POS_WECHAR_ORDER
 * endpoint. The bizType set by each method selects the server action: turning an order into a
 * sale, deleting, listing orders and dates, updating status, print and pay flags, refusing, and
 * status checks. Every request is stamped with SysParam.BranchNo and softId, and the order and
 * print methods also add SysParam.Jh and the operator id. Transport goes through AliSrvProxy when
 * SysParam.IsCloudModel is set and PosProxy otherwise. Query and update methods report failure
 * inside the result they return, while the boolean methods swallow errors and fall back to a fixed
 * default.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.Model.WeCharOrderModel;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS.BLL.WeCharOrder
{
    public class BizWeCharOrder
    {
        /// <summary>
        /// Turns an order into a sale request. The order, desk and the two kc numbers come from the
        /// arguments, while SysParam supplies Jh, operator, branch and softid. footprint is stored
        /// in the field named foodprint. dList and dsList default to null and are forwarded as
        /// given, so omitting them sends null detail lists. The reply is read as PosSaleParam rows.
        /// </summary>
        public PageQueryResult<PosSaleParam> AutomaticOrder(string order_no, string desk_no, string kc_dr_no, string kc_tablet_no, string footprint, List<OrderDetailedInfo> dList = null, List<OrderDetailsInfo> dsList = null)
        {
            PageQueryResult<PosSaleParam> result = new PageQueryResult<PosSaleParam>();
            WeCharOrderParam param = new WeCharOrderParam();
            try
            {
                param.bizType = BizType.SQL_BARCODE_NOT_FROM_MERCHANT;
                param.order_no = order_no;
                param.jh_no = SysParam.Jh;
                param.oper_id = SysParam.operId;
                param.desk_no = desk_no;
                param.kc_dr_no = kc_dr_no;
                param.kc_tablet_no = kc_tablet_no;
                param.foodprint = footprint;
                param.BranchNo = SysParam.BranchNo;
                param.ListOrderDetailedInfo = dList;
                param.ListOrderDetails = dsList;
                param.softid = SysParam.softId;
                param.BranchNo = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<PosSaleParam>(pubQueryModel.POS_WECHAR_ORDER, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<PosSaleParam>(pubQueryModel.POS_WECHAR_ORDER, param);
                }

            }
            catch (Exception ex)
            {
                // On an exception the caller gets an empty PageQueryResult with bResult false and
                // the message in errMsg; nothing is rethrown.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// 删除微信微信订单表
        /// </summary>
        /// <returns></returns>
        public BizResult Delte()
        {
            BizResult result = new BizResult();
            WeCharOrderParam param = new WeCharOrderParam();
            try
            {
                // The delete request carries no order number, only bizType, softid and BranchNo,
                // so the service alone decides which rows it removes.
                param.bizType = BizType.SQL_DELETES;
                param.softid = SysParam.softId;
                param.BranchNo = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_WECHAR_ORDER, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POS_WECHAR_ORDER, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }

            return result;
        }



        /// <summary>
        /// 根据类型查询
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<WeCharOrderParam> GetDeskPageLst(WeCharOrderParam param)
        {
            PageQueryResult<WeCharOrderParam> result = new PageQueryResult<WeCharOrderParam>();
            try
            {
                // bizType, BranchNo and softid overwrite the caller's values in place, so the
                // caller cannot choose the branch; any other filters already on param are sent
                // unchanged.
                param.bizType = BizType.SQL_QUERY;
                param.BranchNo = SysParam.BranchNo;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<WeCharOrderParam>(pubQueryModel.POS_WECHAR_ORDER, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<WeCharOrderParam>(pubQueryModel.POS_WECHAR_ORDER, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;

        }

        /// <summary>
        /// 查询日期
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<WeCharOrderParam> Select_OrderDate(WeCharOrderParam param)
        {
            PageQueryResult<WeCharOrderParam> result = new PageQueryResult<WeCharOrderParam>();
            try
            {
                // Same in-place pattern with SQL_SELECT_FORM_DATE; any filter values must already
                // be set on param by the caller, since nothing here fills them.
                param.bizType = BizType.SQL_SELECT_FORM_DATE;
                param.BranchNo = SysParam.BranchNo;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<WeCharOrderParam>(pubQueryModel.POS_WECHAR_ORDER, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<WeCharOrderParam>(pubQueryModel.POS_WECHAR_ORDER, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<WeCharOrderParam> Select_OrderList(WeCharOrderParam param)
        {
            PageQueryResult<WeCharOrderParam> result = new PageQueryResult<WeCharOrderParam>();
            try
            {
                // This differs from GetDeskPageLst only in using bizType SQL_REPORT_FORM; rows
                // come back as WeCharOrderParam.
                param.bizType = BizType.SQL_REPORT_FORM;
                param.BranchNo = SysParam.BranchNo;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<WeCharOrderParam>(pubQueryModel.POS_WECHAR_ORDER, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<WeCharOrderParam>(pubQueryModel.POS_WECHAR_ORDER, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 微信端--"审核按钮:更新审核状态"
        /// </summary>
        /// <returns></returns>
        public BizResult Update(WeCharOrderParam param)
        {
            BizResult result = new BizResult();
            try
            {

                // Which status gets written depends on fields the caller already set on param;
                // this method only adds bizType SQL_UPDATE, branch and softid.
                param.bizType = BizType.SQL_UPDATE;
                param.BranchNo = SysParam.BranchNo;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_WECHAR_ORDER, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POS_WECHAR_ORDER, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;

        }

        /// <summary>
        /// 存储桌号,已经做过微信端.点过付款
        /// </summary>
        /// <returns></returns>
        public bool UpdateKCPrintPay(string orderNo)
        {
            // Starts false, so any path that does not reach a reply returns false.
            bool result = false;
            WeCharOrderParam param = new WeCharOrderParam();
            try
            {
                param.bizType = BizType.SQL_ORDERFORM_FROM_DEATAIL_DESK_PRINT_IF;
                param.order_no = orderNo;
                param.jh_no = SysParam.Jh;
                param.oper_id = SysParam.operId;
                param.BranchNo = SysParam.BranchNo;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    // The generic WebRequest<BizResult> is used and only its bResult is kept, so
                    // the caller gets the success flag but not the service's errMsg.
                    result = AliSrvProxy.WebRequest<BizResult>(pubQueryModel.POS_WECHAR_ORDER, param).bResult;
                }
                else
                {
                    result = PosProxy.WebRequest<BizResult>(pubQueryModel.POS_WECHAR_ORDER, param).bResult;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller only sees false.
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取桌号,已经做过微信端.点打印
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<PosSaleParam> GetDeskPrintPay()
        {
            PageQueryResult<PosSaleParam> result = new PageQueryResult<PosSaleParam>();
            WeCharOrderParam param = new WeCharOrderParam();
            try
            {
                // No order number is sent; the request is scoped only by Jh, operator, branch and
                // softid, and the desks come back as PosSaleParam rows.
                param.bizType = BizType.SQL_ORDERFORM_FROM_DEATAIL_DESK_PRINT_IF_UPDATE_AFTER_SELECT;
                param.jh_no = SysParam.Jh;
                param.oper_id = SysParam.operId;
                param.BranchNo = SysParam.BranchNo;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<PosSaleParam>(pubQueryModel.POS_WECHAR_ORDER, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<PosSaleParam>(pubQueryModel.POS_WECHAR_ORDER, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;

        }

        /// <summary>
        /// 获取Kc号,已经做过微信端.点打印
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<PosSaleParam> GetKCNoPrintPay()
        {
            PageQueryResult<PosSaleParam> result = new PageQueryResult<PosSaleParam>();
            WeCharOrderParam param = new WeCharOrderParam();
            try
            {
                // Identical to GetDeskPrintPay except for the bizType, which asks for kc numbers
                // instead of desks.
                param.bizType = BizType.SQL_ORDERFORM_FROM_DEATAIL_KC_PRINT_IF_UPDATE_AFTER_SELECT;
                param.jh_no = SysParam.Jh;
                param.oper_id = SysParam.operId;
                param.BranchNo = SysParam.BranchNo;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<PosSaleParam>(pubQueryModel.POS_WECHAR_ORDER, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<PosSaleParam>(pubQueryModel.POS_WECHAR_ORDER, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;

        }

        /// <summary>
        /// 接收按钮显示
        /// </summary>
        /// <returns></returns>
        public BizResult GetUntreated()
        {
            BizResult result = new BizResult();
            try
            {
                // A fresh condition is built here, so nothing from the caller narrows the query;
                // the raw BizResult is returned and the caller reads its fields.
                WeCharOrderParam condition = new WeCharOrderParam();
                condition.bizType = BizType.SQL_ORDERFORM_FROM_DEATAIL;
                condition.BranchNo = SysParam.BranchNo;
                condition.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_WECHAR_ORDER, condition);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POS_WECHAR_ORDER, condition);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 微信端推单后,服务员拒绝接单的流程
        /// </summary>
        /// <returns></returns>
        public BizResult RefuseGoods(WeCharOrderParam condition)
        {
            BizResult result = new BizResult();
            try
            {

                // Overwrites bizType, BranchNo and softid on the caller's condition; the order to
                // refuse and any other details must already be set on it.
                condition.bizType = BizType.SQL_REFUSE_ACCEPT_ORDER;
                condition.BranchNo = SysParam.BranchNo;
                condition.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_WECHAR_ORDER, condition);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POS_WECHAR_ORDER, condition);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 是否是新单
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool IsWeCharNewOrder(WeCharOrderParam condition)
        {

            // Defaults to true, so if the request throws, the order is treated as new.
            bool IsNewOrder = true;
            BizResult result = new BizResult();
            try
            {

                condition.bizType = BizType.SQL_SELECT_IFNEW_ORDER;
                condition.BranchNo = SysParam.BranchNo;
                condition.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_WECHAR_ORDER, condition);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POS_WECHAR_ORDER, condition);
                }
                // The service's bResult is taken as the answer as it stands; errMsg on the reply
                // is not examined.
                IsNewOrder = result.bResult;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return IsNewOrder;
        }

        /// <summary>
        /// 是否正在被操作.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool IsOperate(WeCharOrderParam condition)
        {
            // Defaults to true; it becomes false only when the service reports a count above zero,
            // and it stays true if the request throws.
            bool IsOperate = true;
            BizResult result = new BizResult();
            try
            {
                // refuse_type is mapped onto newOrder_status before counting: "1" sets it to "1",
                // "0" sets it to "0", and any other value, null or empty leaves newOrder_status as
                // the caller set it.
                if (!string.IsNullOrEmpty(condition.refuse_type))
                {
                    if (condition.refuse_type.Equals("1"))
                        condition.newOrder_status = "1";
                    else if (condition.refuse_type.Equals("0"))
                        condition.newOrder_status = "0";
                }
                condition.bizType = BizType.SQL_SELECT_COUNT;
                condition.BranchNo = SysParam.BranchNo;
                condition.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_WECHAR_ORDER, condition);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POS_WECHAR_ORDER, condition);
                }
                // The count comes back in oResult and is converted with Utils.ToIntEx. For
                // example, oResult 2 gives Operate 2 and the method returns false, while 0 leaves
                // it returning true.
                int Operate = Utils.ToIntEx(result.oResult);
                if (Operate > 0)
                    IsOperate = false;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return IsOperate;
        }


    }
}
