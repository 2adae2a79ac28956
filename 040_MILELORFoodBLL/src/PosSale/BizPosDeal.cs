/*
 * Business layer for checkout bills (pos_deal). Each method forwards to Manager.PosDeal and wraps
 * the call so that an exception becomes bResult false plus a log entry. Insert and Update pass the
 * manager's own boolean through as bResult. GetDealNo returns the generated number in oResult, and
 * GetPageLst and GetDealList return lists in LstResult. Comand dispatches the GetDealNo and
 * GetDealList bizTypes and hands anything else to the base class.
 */
using System;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.DAL;

namespace MILELOR.Food.BLL.PosSale
{
    /// <summary>
    /// 餐饮结账单
    /// </summary>
    public class BizPosDeal : IBase<pos_deal, BizResult>
    {
        /// <summary>
        /// 插入一个pos_deal
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Insert(pos_deal condition)
        {
            BizResult result = new BizResult();
            try
            {


                // bResult mirrors the flag Add returns, so a false with no errMsg means the
                // manager declined the insert without throwing.
                result.bResult = Manager.PosDeal.Add(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDeal), ex);
            }
            return result;
        }
        /// <summary>
        /// 获取餐厅做单号
        /// </summary>
        /// <returns></returns>
        public BizResult GetDealNo(pos_deal condition)
        {
            BizResult result = new BizResult();
            try
            {
                // The number comes back untyped in oResult, and the caller casts it. A failure is
                // reported only by bResult false; the exception is logged but its text is not
                // copied to errMsg.
                result.oResult = Manager.PosDeal.GetDealNo(condition);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                Log.WriteLog(typeof(BizPosDeal), ex);
            }
            return result;
        }

        #region 更新
        /// <summary>
        /// 用于录入订单账号
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Update(pos_deal condition)
        {
            BizResult result = new BizResult();
            try
            {
                // As in Insert, the manager's returned flag becomes bResult directly.
                result.bResult = Manager.PosDeal.Update(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDeal), ex);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 查询当天所有账单，可带时间范围条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<pos_deal> GetPageLst(pos_deal condition)
        {
            PageQueryResult<pos_deal> result = new PageQueryResult<pos_deal>();
            try
            {
                // This is overwritten through the out parameter when GetPageLst returns.
                int iPageSize = -1;
                List<pos_deal> models = Manager.PosDeal.GetPageLst(condition, out iPageSize);
                // A null list leaves LstResult unset and bResult not set to true.
                if (models != null)
                {
                    result.iPageSize = iPageSize;
                    result.LstResult = models;
                    result.bResult = true;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDeal), ex);
            }
            return result;
        }

        /// <summary>
        /// 账单查询
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_deal> GetDealList(pos_deal condition)
        {
            PageQueryResult<pos_deal> result = new PageQueryResult<pos_deal>();
            try
            {
                // bResult is set before the call so success needs no second assignment; if the
                // call throws, the catch block sets it back to false.
                result.bResult = true;
                result.LstResult = Manager.PosDeal.GetDealList(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDeal), ex);
            }
            return result;
        }

        public override object Comand(pos_deal condition)
        {
            // The switch covers only the two bill-specific bizTypes; every other value goes to
            // base.Comand.
            switch (condition.bizType)
            {
                case BizType.GetDealNo:
                    //获取做单号
                    return GetDealNo(condition);
                case BizType.GetDealList:
                    return GetDealList(condition);
            }
            return base.Comand(condition);
        }
    }
}
