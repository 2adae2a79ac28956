/*
 * Lists, adds, updates, approves and deletes company flow sheets (pos_cmpy_flow) and looks up the
 * account order numbers linked to them. Each method stamps a bizType on the caller's
 * BookkeepingParam and sends it under POS_BOOKINGINFO through AliSrvProxy only. Unlike the other
 * business classes here, there is no IsCloudModel switch and softid is not filled in. Errors come
 * back as bResult false with errMsg, and only the two queries also write a log entry.
 */
#region

using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Bookkeeping;
using MILELOR.SrvProxy;
using MILELOR.Utility;

#endregion

namespace MILELOR.Food.POS.BLL.Bookkeeping
{
    /// <summary>
    /// 记账
    /// </summary>
    public class BizBookkeeping
    {
        #region 获取往来单数据
        /// <summary>
        /// 获取往来单数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<pos_cmpy_flow> GetCmpyList(BookkeepingParam param)
        {
            PageQueryResult<pos_cmpy_flow> pqr = new PageQueryResult<pos_cmpy_flow>();
            try
            {
                // Each method overwrites bizType before sending, so one BookkeepingParam can be
                // passed to several of these calls in turn. Afterwards it carries the type of the
                // last call.
                param.bizType = BizType.SELECT_BY_DATE_RANGE;
                pqr = AliSrvProxy.WebRequestQuery<pos_cmpy_flow>(pubQueryModel.POS_BOOKINGINFO, param);

            }
            catch (Exception ex)
            {
                pqr.bResult = false;
                pqr.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return pqr;
        }

        /// <summary>
        /// 新增此往来单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Insert(BookkeepingParam param)
        {
            BizResult br = new BizResult();
            try
            {
                param.bizType = BizType.INSERT;
                br = AliSrvProxy.WebRequest(pubQueryModel.POS_BOOKINGINFO, param);
            }
            catch (Exception ex)
            {
                // Insert, Update, Approve and Delete do not log. The exception message in errMsg
                // is the only record of the failure.
                br.bResult = false;
                br.errMsg = ex.Message;
            }
            return br;
        }

        /// <summary>
        /// 更新每笔往来单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Update(BookkeepingParam param)
        {
            BizResult br = new BizResult();
            try
            {
                param.bizType = BizType.UPDATE;
                br = AliSrvProxy.WebRequest(pubQueryModel.POS_BOOKINGINFO, param);
            }
            catch (Exception ex)
            {
                br.bResult = false;
                br.errMsg = ex.Message;
            }
            return br;
        }
        /// <summary>
        /// 复核往来单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Approve(BookkeepingParam param)
        {
            BizResult br = new BizResult();
            try
            {
                // Approval goes out as its own APPROVE_CMPY_FLOW request rather than through
                // Update, so within this class a sheet is approved only by this call.
                param.bizType = BizType.APPROVE_CMPY_FLOW;
                br = AliSrvProxy.WebRequest(pubQueryModel.POS_BOOKINGINFO, param);
            }
            catch (Exception ex)
            {
                br.bResult = false;
                br.errMsg = ex.Message;
            }
            return br;
        }

        #endregion

        #region 获取往来单对应的对账单号
        /// <summary>
        /// 获取往来单对应的对账单号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<CmpyaccOrder> GetCmpyaccOrder(BookkeepingParam param)
        {
            PageQueryResult<CmpyaccOrder> pqr = new PageQueryResult<CmpyaccOrder>();
            try
            {
                // Uses the same key and parameter type as GetCmpyList. Only bizType and the row
                // type given to WebRequestQuery differ, and rows come back as CmpyaccOrder.
                param.bizType = BizType.SELECT_OTHERSHEET;
                pqr = AliSrvProxy.WebRequestQuery<CmpyaccOrder>(pubQueryModel.POS_BOOKINGINFO, param);

            }
            catch (Exception ex)
            {
                pqr.bResult = false;
                pqr.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return pqr;
        }
        #endregion

        #region 删除往来单
        /// <summary>
        /// 删除往来单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Delete(BookkeepingParam param)
        {
            BizResult br = new BizResult();
            try
            {
                // The delete sends the caller's whole param, so the record removed is chosen by
                // whatever key fields it holds.
                param.bizType = BizType.DELETE_KSDDXX_BYKEY;
                br = AliSrvProxy.WebRequest(pubQueryModel.POS_BOOKINGINFO, param);
            }
            catch (Exception ex)
            {
                br.bResult = false;
                br.errMsg = ex.Message;
            }
            return br;
        }
        #endregion
    }
}
