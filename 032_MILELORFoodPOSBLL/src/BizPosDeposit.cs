/*
 * Wraps every deposit operation as a pos_deposit request sent to the POS_POS_DEPOSIT endpoint, and
 * the bizType field tells the service which action to run. Each method stamps the software id from
 * SysParam. It then picks AliSrvProxy when SysParam.IsCloudModel is true and PosProxy otherwise,
 * so both deployment modes share one request shape. Write methods return a BizResult and query
 * methods a PageQueryResult. Neither kind throws to the caller, because an exception becomes
 * bResult false with its message in errMsg and is logged. Insert and Update edit the caller's
 * object in place, while the query methods build a fresh request and copy only chosen filters into
 * it.
 */
using System;
using MILELOR.Food.Model;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS.BLL
{
    public class BizPosDeposit
    {
        /// <summary>
        /// 创建新的订金
        /// </summary>
        /// <param name="param">pos_deposit</param>
        /// <returns>BizResult</returns>
        public BizResult Insert(pos_deposit param)
        {
            BizResult result = new BizResult();

            try
            {
                // These assignments overwrite fields on the caller's object, so after the call
                // param carries bizType SQL_INSERT plus the current operator and timestamp; a
                // caller reusing the instance will find these values already replaced.
                param.bizType = BizType.SQL_INSERT;
                param.softid = SysParam.softId;
                param.oper_id = SysParam.operId;
                // oper_date takes the local clock of the machine running this code at the moment
                // of the call.
                param.oper_date = DateTime.Now;

                // IsCloudModel is read on every call, so changing it at run time moves later
                // requests to the other proxy; both proxies get the same endpoint and object.
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_POS_DEPOSIT, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POS_POS_DEPOSIT, param);
                }
            }
            catch (Exception ex)
            {
                // On failure the caller gets the fresh BizResult with only bResult and errMsg set,
                // so bResult must be checked before any other field is used.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDeposit), ex);
                BizLog.WriteLog(typeof(BizPosDeposit), ex);
            }
            return result;
        }


        /// <summary>
        /// 更新指定的订金 
        /// </summary>
        /// <param name="param">pos_deposit</param>
        /// <returns>BizResult</returns>
        public BizResult Update(pos_deposit param)
        {
            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.SQL_UPDATE;
                param.softid = SysParam.softId;
                param.oper_id = SysParam.operId;
                param.oper_date = DateTime.Now;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_POS_DEPOSIT, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POS_POS_DEPOSIT, param);
                }
              
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDeposit), ex);
                // Unlike Insert, the business log entry here also carries the sheet number of the
                // deposit whose update failed.
                BizLog.WriteLog(typeof(BizPosDeposit), ex, param.sheet_no);
            }
            return result;
        }
        /// <summary>
        /// 作废订单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult DelDeposit(pos_deposit param)
        {
            BizResult result = new BizResult();
            try
            {
                // Voiding sends SQL_DELETES with only the software id stamped; operator and date
                // are left as the caller set them, unlike Insert and Update.
                param.bizType = BizType.SQL_DELETES;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_POS_DEPOSIT, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POS_POS_DEPOSIT, param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPosDeposit), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
                BizLog.WriteLog(typeof(BizPosDeposit), ex, param.sheet_no);
            }
            return result;
        }
        /// <summary>
        ///审核订单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Approve(pos_deposit param)
        {
            BizResult result = new BizResult();
            try
            {
                // Approval likewise stamps only softid, so any operator or date the service needs
                // must already be on param.
                param.bizType = BizType.SQL_CHECK;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.POS_POS_DEPOSIT, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.POS_POS_DEPOSIT, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDeposit), ex);
                BizLog.WriteLog(typeof(BizPosDeposit), ex);
            }
            return result;
        }
        /// <summary>
        /// 根据类型查询
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<pos_deposit> GetLst(pos_deposit QueryParam)
        {
            PageQueryResult<pos_deposit> result = new PageQueryResult<pos_deposit>();
            // A new request object is built instead of reusing QueryParam, so sheet_no is the only
            // filter forwarded and the caller's object is left untouched.
            pos_deposit param = new pos_deposit();
            try
            {

                param.bizType = BizType.SQL_QUERY_FOR_LIST;
                param.softid = SysParam.softId;
                // The page size is fixed at -1 whatever paging values QueryParam holds.
                param.iPageSize = -1;
                param.sheet_no = QueryParam.sheet_no;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<pos_deposit>(pubQueryModel.POS_POS_DEPOSIT, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<pos_deposit>(pubQueryModel.POS_POS_DEPOSIT, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDeposit), ex);
                BizLog.WriteLog(typeof(BizPosDeposit), ex);
            }
            return result;

        }
        /// <summary>
        /// 根据状态查询
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<pos_deposit> GetListPos_Deposit(pos_deposit QueryParam)
        {

            PageQueryResult<pos_deposit> result = new PageQueryResult<pos_deposit>();
            pos_deposit param = new pos_deposit();
            try
            {

                // This uses the same fresh-object pattern as GetLst but with SQL_QUERY, and isall
                // is forwarded alongside sheet_no.
                param.bizType = BizType.SQL_QUERY;
                param.softid = SysParam.softId;
                param.iPageSize = -1;
                param.sheet_no = QueryParam.sheet_no;
                param.isall = QueryParam.isall;
                // model is forwarded only when it is exactly "1"; any other value, null included,
                // leaves the request's model at a new pos_deposit's default. For example, model
                // "2" sends no model value at all.
                if (QueryParam.model == "1")
                {
                    param.model = QueryParam.model;
                }
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<pos_deposit>(pubQueryModel.POS_POS_DEPOSIT, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<pos_deposit>(pubQueryModel.POS_POS_DEPOSIT, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDeposit), ex);
                BizLog.WriteLog(typeof(BizPosDeposit), ex);
            }
            return result;

        }

        /// <summary>
        /// 根据单据号查询是否存在重复数据
        /// </summary>
        /// <param name="QueryParam"></param>
        /// <returns></returns>
        public PageQueryResult<pos_deposit> GetListPos_DepositBySheeNo(pos_deposit QueryParam)
        {

            PageQueryResult<pos_deposit> result = new PageQueryResult<pos_deposit>();
            pos_deposit condition = new pos_deposit();
            try
            {

                // Only bizType, softid and the sheet number from QueryParam are set on the new
                // condition.
                condition.bizType = BizType.SQL_SELECT_COUNT;
                condition.softid = SysParam.softId;
                condition.sheet_no = QueryParam.sheet_no;

                // The count request still goes through WebRequestQuery, so the answer arrives
                // inside a PageQueryResult rather than as a plain number.
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<pos_deposit>(pubQueryModel.POS_POS_DEPOSIT, condition);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<pos_deposit>(pubQueryModel.POS_POS_DEPOSIT, condition);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDeposit), ex);
                BizLog.WriteLog(typeof(BizPosDeposit), ex);
            }
            return result;
        }

    }
}
