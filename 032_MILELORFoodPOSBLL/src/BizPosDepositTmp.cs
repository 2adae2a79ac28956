/*
 * Sends deposit-slip records to the pos_depositTmp endpoint to add, delete and query them. Each
 * method fills a deposit model with an operation kind from BizType and the software id from
 * SysParam. It then uses SysParam.IsCloudModel to pick AliSrvProxy or PosProxy for the request,
 * and returns that proxy's result. Any exception is turned into a result with bResult false and
 * the exception message, and is logged. No state is kept between calls, so the methods can be
 * called in any order.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    #region 取得存入单信息上GP
   public class BizPosDepositTmp
    {
        //存入单添加
        public BizResult Insert(pos_deposit param)
        {
            BizResult bizResult = new BizResult();
            try
            {
                // Insert overwrites the operation kind, software id, operator id and timestamp on
                // the passed deposit, so any values the caller set in these fields are replaced
                // before sending.
                param.bizType = BizType.添加;
                param.softid = SysParam.softId;
                param.oper_id = SysParam.operId;

                param.oper_date = DateTime.Now;

                // Both branches send the same endpoint and payload and differ only in the proxy,
                // so any change to the request has to hold for both deployment modes.
                if (SysParam.IsCloudModel)
                {
                    bizResult = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.pos_depositTmp, param);
                }
                else
                {
                    bizResult = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.pos_depositTmp, param);
                }
            }
            catch (Exception ex)
            {
                // On an exception the newly created result is returned with bResult false and the
                // message, and the error goes to both the utility log and the business log.
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPosDepositTmp), ex);
                BizLog.WriteLog(typeof(BizPosDepositTmp), ex);
            }
            return bizResult;
        }
        //存入单删除
        public BizResult DelDeposit(pos_deposit param)
        {
            BizResult bizResult = new BizResult();
            try
            {
                // Delete adds only the operation kind and software id; which record is removed
                // depends on the identifying fields the caller already filled, such as sheet_no,
                // which the catch also records.
                param.bizType = BizType.删除;

                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    bizResult = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.pos_depositTmp, param);
                }
                else
                {
                    bizResult = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.pos_depositTmp, param);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPosDeposit), ex);
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                BizLog.WriteLog(typeof(BizPosDeposit), ex, param.sheet_no);
            }
            return bizResult;
        }
        //查询存入单信息
        public PageQueryResult<pos_deposit> GetListPos_Deposit(pos_deposit QueryParam)
        {
            PageQueryResult<pos_deposit> searchResult = new PageQueryResult<pos_deposit>();
            // A new query object is sent instead of the argument, so only sheet_no is taken from
            // the caller, and the page size is fixed at -1.
            pos_deposit queryParam = new pos_deposit();
            try
            {
                queryParam.bizType = BizType.查询;
                queryParam.softid = SysParam.softId;
                queryParam.iPageSize = -1;
                queryParam.sheet_no = QueryParam.sheet_no;
                if (SysParam.IsCloudModel)
                {
                    searchResult = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<pos_deposit>(pubQueryModel.pos_depositTmp, queryParam);
                }
                else
                {
                    searchResult = MILELOR.SrvProxy.PosProxy.WebRequestQuery<pos_deposit>(pubQueryModel.pos_depositTmp, queryParam);
                }
            }
            catch (Exception ex)
            {
                searchResult.bResult = false;
                searchResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPosDeposit), ex);
                BizLog.WriteLog(typeof(BizPosDeposit), ex);
            }
            return searchResult;
        }
        //查询全部存入单信息
        public PageQueryResult<pos_deposit> GetListPos_DepositBySheeNo(pos_deposit QueryParam)
        {
            PageQueryResult<pos_deposit> searchResult = new PageQueryResult<pos_deposit>();
            pos_deposit queryParam = new pos_deposit();
            try
            {
                // The query-all request carries only BizType.查询全部订单 and the software id; it sets
                // no sheet number or page size.
                queryParam.bizType = BizType.查询全部订单;
                queryParam.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    searchResult = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<pos_deposit>(pubQueryModel.pos_depositTmp, queryParam);
                }
                else
                {
                    searchResult = MILELOR.SrvProxy.PosProxy.WebRequestQuery<pos_deposit>(pubQueryModel.pos_depositTmp, queryParam);
                }
            }
            catch (Exception ex)
            {
                searchResult.bResult = false;
                searchResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPosDeposit), ex);
                BizLog.WriteLog(typeof(BizPosDeposit), ex);
            }
            return searchResult;
        }

    }
    #endregion
}
