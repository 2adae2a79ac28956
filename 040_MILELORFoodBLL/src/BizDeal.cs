/*
 * Business operations on pos_deal records, each choosing its path by StaticModel.ISaliSrv: when
 * the flag is set the work runs in this process, otherwise the condition is forwarded through
 * AliSrvProxy under the pubQueryModel.pos_deal key. Approve is the one method with real local
 * logic. Under a class-wide lock it builds a deal number from the branch, till and current time,
 * and it remembers the last stamp per till in a static dictionary so that consecutive numbers for
 * one till differ. It then pushes a socket notice. Comand routes DealFlowQuery requests to
 * GetDealList and leaves other types to the base class.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.Static;
using MILELOR.SrvProxy;
using System.Threading;
using System.Collections.Generic;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// 交易主表
    /// </summary>
    public class BizDeal : IBase<pos_deal, BizResult>
    {
        /// <summary>
        /// Sqlite不需要实现
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Insert(pos_deal condition)
        {
            #region 抽象方法

            // Created before the try so the catch can record a failure on it; if WebRequest
            // throws, this fresh object is what gets returned.
            BizResult brResult = new BizResult();
            try
            {
                //服务本地本地
                if (StaticModel.ISaliSrv)
                {
                    throw new NotImplementedException();
                }
                else//客户端远程访问,通过阿里云中间件
                {
                    brResult = AliSrvProxy.WebRequest(pubQueryModel.pos_deal, condition);
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the proxy or from the local-mode throw, ends here: the
                // failure flag and message go into the result and the exception is logged, not
                // rethrown, so the caller always gets a BizResult.
                brResult.bResult = false;
                brResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDeal), ex);
            }

            #endregion

            return brResult;
        }
        /// <summary>
        /// Sqlite 不需要实现
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Delete(pos_deal condition)
        {
            #region 抽象方法

            BizResult brResult = new BizResult();
            try
            {
                //服务本地本地
                if (StaticModel.ISaliSrv)
                {
                    throw new NotImplementedException();
                }
                else//客户端远程访问,通过阿里云中间件
                {
                    // Insert, Delete, Update and remote Approve all make this identical call with
                    // the same key, so the remote side receives nothing here that tells the
                    // operations apart beyond the contents of condition.
                    brResult = AliSrvProxy.WebRequest(pubQueryModel.pos_deal, condition);
                }
            }
            catch (Exception ex)
            {
                brResult.bResult = false;
                brResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDeal), ex);
            }

            #endregion

            return brResult;
        }

        /// <summary>
        /// Sqlite 不需要实现
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Update(pos_deal condition)
        {
            #region 抽象方法

            BizResult brResult = new BizResult();
            try
            {
                //服务本地本地
                if (StaticModel.ISaliSrv)
                {
                    throw new NotImplementedException();
                }
                else//客户端远程访问,通过阿里云中间件
                {
                    brResult = AliSrvProxy.WebRequest(pubQueryModel.pos_deal, condition);
                }
            }
            catch (Exception ex)
            {
                brResult.bResult = false;
                brResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDeal), ex);
            }

            #endregion

            return brResult;
        }

        /// <summary>
        /// 完成交易
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Approve(pos_deal condition)
        {
            #region 抽象方法

            BizResult brResult = new BizResult();
            try
            {
                //服务本地本地
                if (StaticModel.ISaliSrv)
                {
                    // objLock is static, so this serialises local Approve calls across every
                    // BizDeal instance in the process; the stamp comparison and the dictionary
                    // update must both stay inside it to remain atomic.
                    lock (objLock)
                    {
                        try
                        {
                            //添加交易锁定判断
                            string dealno = string.Empty;
                            // The deal number is branch_no, jh_no, the short date and the current
                            // time joined as text. For example, branch "01" and till "03" give
                            // "0103" followed by the date and time text. Inside the lock, a call
                            // waits until the date and time text differs from the last one issued
                            // to the same branch and till.
                            string till = condition.branch_no + condition.jh_no;
                            string stamp = DateTimeEx.GetShortDate + DateTimeEx.GetNowTime;
                            string lastStamp;
                            // While the stamp matches the one last issued for this till, the loop
                            // sleeps and re-reads the clock. Because the lock is held during the
                            // wait, Approve calls for other tills also queue behind it. A till
                            // seen for the first time skips the loop because TryGetValue returns
                            // false.
                            while (lastDealStamps.TryGetValue(till, out lastStamp) && stamp == lastStamp)
                            {
                                Thread.Sleep(10);
                                stamp = DateTimeEx.GetShortDate + DateTimeEx.GetNowTime;
                            }
                            // Recording the new stamp before composing the number means the next
                            // call for this till compares against it; the dictionary keeps one
                            // entry per distinct branch_no plus jh_no text.
                            lastDealStamps[till] = stamp;
                            dealno = till + stamp;
                            if (string.IsNullOrWhiteSpace(dealno))
                            {
                                brResult.bResult = false;
                                brResult.oResult = string.Empty;
                            }
                            else
                            {
                                brResult.bResult = true;
                                brResult.oResult = dealno;
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.Log.WriteLog(typeof(BizDeal), ex);
                        }
                    }
                }
                else//客户端远程访问,通过阿里云中间件
                {
                    // In remote mode the deal number is whatever the proxy returns; the lock and
                    // the stamp dictionary are not used.
                    brResult = AliSrvProxy.WebRequest(pubQueryModel.pos_deal, condition);
                }

                //推送服务信息
                SendSocketMessage1("BizDeal|Approve", condition.softid.ToStringEx(), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                // This also catches failures of the socket push that follows both branches, so a
                // push error sets bResult to false and fills errMsg even after a deal number was
                // placed in oResult.
                brResult.bResult = false;
                brResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDeal), ex);
            }

            #endregion

            return brResult;
        }

        public override PageQueryResult<pos_deal> GetPageLst(pos_deal condition)
        {
            #region 抽象实现

            // Unlike the BizResult methods, this returns PageQueryResult<pos_deal>, whose bResult
            // and errMsg carry failures in the same way; remote mode hands back the proxy's object
            // unchanged.
            PageQueryResult<pos_deal> pResult = new PageQueryResult<pos_deal>();
            try
            {
                //服务本地本地
                if (StaticModel.ISaliSrv)
                {
                    throw new NotImplementedException();
                }
                else//客户端远程访问,通过阿里云中间件
                {
                    pResult = AliSrvProxy.WebRequestQuery<pos_deal>(pubQueryModel.pos_deal, condition);
                }
            }
            catch (Exception ex)
            {
                pResult.bResult = false;
                pResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDeal), ex);
            }

            #endregion

            return pResult;
        }

        public virtual PageQueryResult<pos_deal> GetDealList(pos_deal condition)
        {
            #region 抽象实现

            PageQueryResult<pos_deal> pResult = new PageQueryResult<pos_deal>();
            try
            {
                //服务本地本地
                if (StaticModel.ISaliSrv)
                {
                    // Success is flagged before the query, but if Manager.Deal.GetDealList throws,
                    // the catch resets bResult to false. In remote mode the request is identical
                    // to the one GetPageLst sends.
                    pResult.bResult = true;
                    pResult.LstResult = Manager.Deal.GetDealList(condition);
                }
                else//客户端远程访问,通过阿里云中间件
                {
                    pResult = AliSrvProxy.WebRequestQuery<pos_deal>(pubQueryModel.pos_deal, condition);
                }
            }
            catch (Exception ex)
            {
                pResult.bResult = false;
                pResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDeal), ex);
            }

            #endregion

            return pResult;
        }


        /// <summary>
        /// Dispatches on condition.bizType: DealFlowQuery goes to GetDealList and is returned boxed
        /// as object, and every other value is handed to IBase's own Comand.
        /// </summary>
        public override object Comand(pos_deal condition)
        {
            switch (condition.bizType)
            {
                case BizType.DealFlowQuery:
                    return GetDealList(condition);             
                default:
                    return base.Comand(condition);
            }
        }

        /// <summary>
        /// Shared by all instances; guards lastDealStamps and the stamp wait in Approve.
        /// </summary>
        private static object objLock = new object();

        /// <summary>
        /// Holds the last date-time stamp issued per till key (branch_no + jh_no). It is read and
        /// written only inside lock(objLock), because Dictionary is not safe for concurrent
        /// writers.
        /// </summary>
        private static Dictionary<string, string> lastDealStamps = new Dictionary<string, string>();
    }
}
