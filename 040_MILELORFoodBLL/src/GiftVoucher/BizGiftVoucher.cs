/*
 * Handles gift voucher records for members: updating the issued member number, listing vouchers,
 * listing unnumbered ones, and paying with or reversing a voucher payment. Each method checks the
 * shared static flag StaticModel.ISaliSrv. When the flag is true the work goes to the local
 * GiftVoucher manager; when it is false, the condition is forwarded through AliSrvProxy to the
 * remote service. Comand picks TradingPay, ReverTradingPay or the unnumbered list by bizType and
 * leaves other types to the base class. Exceptions on either path are logged and reported through
 * bResult and errMsg.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.Model.GiftVoucher;
using MILELOR.Utility;
using MILELOR.Food.DAL;
using MILELOR.SrvProxy;

namespace MILELOR.Food.BLL.GiftVoucher
{
    public class BizGiftVoucher : IBase<vip_trading_stampParam, BizResult>
    {
        #region 实现基础接口，新增，修改，删除，审核等
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Update(vip_trading_stampParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                // When the flag is true, the manager's own BizResult is returned directly and the
                // local biz object is discarded. When it is false, biz is replaced by the proxy's
                // result.
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return Manager.GiftVoucher.UpdateIssueVip_no(condition);
                }
                else
                {
                    // Every remote call in this class passes the same vip_trading_stampQuery
                    // identifier together with the condition object.
                    biz = AliSrvProxy.WebRequest(pubQueryModel.vip_trading_stampQuery, condition);
                }
            }
            catch (Exception ex)
            {
                // If the proxy call throws, biz is still the object created above, so the error is
                // written onto it.
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizGiftVoucher), ex);
            }
            return biz;
        }

        /// <summary>
        /// 获取分页
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<vip_trading_stampParam> GetPageLst(vip_trading_stampParam condition)
        {
            PageQueryResult<vip_trading_stampParam> biz = new PageQueryResult<vip_trading_stampParam>();
            try
            {
                // Here the remote branch comes first: a false flag sends the query through the
                // proxy's typed list request.
                if (!Model.Static.StaticModel.ISaliSrv)
                {
                    biz = AliSrvProxy.WebRequestQuery<vip_trading_stampParam>(pubQueryModel.vip_trading_stampQuery, condition);
                }
                else
                {
                    // The local query filters by tenant, branch, card status, member number and
                    // card id.
                    List<vip_trading_stampParam> lst = Manager.GiftVoucher.GetGiftVoucherAll(condition.softid, condition.branch_jg, condition.card_status, condition.vip_no, condition.card_id);
                    // A null list leaves bResult and LstResult as constructed and sets no error
                    // message, so the caller gets no rows and no error text.
                    if (lst != null)
                    {
                        biz.LstResult = lst;
                        biz.bResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizGiftVoucher), ex);
            }
            return biz;
        }

        /// <summary>
        /// Uses the same local-or-remote split as GetPageLst. Locally the whole condition is passed
        /// to the manager for the unnumbered voucher list, and a null list again leaves the result
        /// as constructed.
        /// </summary>
        public virtual PageQueryResult<vip_trading_stampParam> GetLstNoNumVip_trading(vip_trading_stampParam condition)
        {
            PageQueryResult<vip_trading_stampParam> biz = new PageQueryResult<vip_trading_stampParam>();
            try
            {
                if (!Model.Static.StaticModel.ISaliSrv)
                {
                    biz = AliSrvProxy.WebRequestQuery<vip_trading_stampParam>(pubQueryModel.vip_trading_stampQuery, condition);
                }
                else
                {
                    List<vip_trading_stampParam> lst = Manager.GiftVoucher.GetGiftNoVoucherList(condition);
                    if (lst != null)
                    {
                        biz.LstResult = lst;
                        biz.bResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizGiftVoucher), ex);
            }
            return biz;
        }

        /// <summary>
        /// Pays with a gift voucher. Locally the manager's result is returned directly; remotely
        /// the proxy's result replaces biz.
        /// </summary>
        public virtual BizResult TradingPay(vip_trading_stampParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return Manager.GiftVoucher.TradingPay(condition);
                }
                else
                {
                    biz = AliSrvProxy.WebRequest(pubQueryModel.vip_trading_stampQuery, condition);
                }
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizGiftVoucher), ex);
            }
            return biz;
        }

        /// <summary>
        /// 礼券消费撤销
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public virtual BizResult ReverTradingPay(vip_trading_stampParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                // Same routing as TradingPay: the local manager performs the reversal and its
                // result is returned as it is.
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return Manager.GiftVoucher.ReverTradingPay(condition);
                }
                else
                {
                    biz = AliSrvProxy.WebRequest(pubQueryModel.vip_trading_stampQuery, condition);
                }
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizGiftVoucher), ex);
            }
            return biz;
        }

        /// <summary>
        /// 统一调用方法
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override object Comand(vip_trading_stampParam condition)
        {
            // Only these three bizTypes are routed here; any other value goes to base.Comand.
            switch (condition.bizType)
            {
                case BizType.GiftVoucherConsume: return TradingPay(condition);
                case BizType.GiftVoucherConsumeBack: return ReverTradingPay(condition);
                case BizType.GiftVoucherPageLstNoNum: return GetLstNoNumVip_trading(condition);
                default:
                    return base.Comand(condition);
            }
        }

        #endregion
    }
}
