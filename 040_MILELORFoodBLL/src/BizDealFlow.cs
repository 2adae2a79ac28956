/*
 * Business operations on pos_dealflow records, using the same ISaliSrv split: local mode runs in
 * this process, and remote mode forwards the condition through AliSrvProxy under
 * pubQueryModel.pos_dealflow. GetDealDetail is the one method that reads data locally, through
 * Manager.DealFlow. Delete is the only method here that pushes a socket notice after its call.
 * Comand sends GetDealFlowInfo requests to GetDealDetail, and the other methods turn exceptions
 * into a failed, logged result.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.Static;
using MILELOR.SrvProxy;
using MILELOR.Food.Model.SrvModel;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// Each method builds its own result object, so instances hold no state between calls.
    /// </summary>
    public class BizDealFlow: IBase<pos_dealflow, BizResult>
    {
        /// <summary>
        /// Sqlite不需要实现
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Insert(pos_dealflow condition)
        {
            #region 抽象方法

            // Insert, Delete, Update and Approve all send this same key and condition; only the
            // socket push in Delete differs among them.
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
                    brResult = AliSrvProxy.WebRequest(pubQueryModel.pos_dealflow, condition);
                }
            }
            catch (Exception ex)
            {
                // A proxy failure leaves brResult as the fresh object created above, which then
                // carries the failure flag and message.
                brResult.bResult = false;
                brResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDealFlow), ex);
            }

            #endregion

            return brResult;
        }
        /// <summary>
        /// Sqlite 不需要实现
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Delete(pos_dealflow condition)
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
                    brResult = AliSrvProxy.WebRequest(pubQueryModel.pos_dealflow, condition);
                }

                //发送SOCKET信息
                SendSocketMessage1("BizDealFlow|Delete", condition.softid.ToStringEx(), SocketAppKey.POS);

            }
            catch (Exception ex)
            {
                // The socket push runs after either branch and only when the delete call did not
                // throw. If the push itself throws, this catch marks the delete as failed even
                // when the proxy reported success.
                brResult.bResult = false;
                brResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDealFlow), ex);
            }

            #endregion

            return brResult;
        }

        /// <summary>
        /// Sqlite 不需要实现
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Update(pos_dealflow condition)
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
                    brResult = AliSrvProxy.WebRequest(pubQueryModel.pos_dealflow, condition);
                }
            }
            catch (Exception ex)
            {
                brResult.bResult = false;
                brResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDealFlow), ex);
            }

            #endregion

            return brResult;
        }

        public override BizResult Approve(pos_dealflow condition)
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
                    brResult = AliSrvProxy.WebRequest(pubQueryModel.pos_dealflow, condition);
                }
            }
            catch (Exception ex)
            {
                brResult.bResult = false;
                brResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDealFlow), ex);
            }

            #endregion

            return brResult;
        }

        public override PageQueryResult<pos_dealflow> GetPageLst(pos_dealflow condition)
        {
            #region 抽象实现

            // Remote mode replaces this object with the one the proxy returns, so any paging
            // fields come from the proxy.
            PageQueryResult<pos_dealflow> pResult = new PageQueryResult<pos_dealflow>();
            try
            {
                //服务本地本地
                if (StaticModel.ISaliSrv)
                {
                    throw new NotImplementedException();
                }
                else//客户端远程访问,通过阿里云中间件
                {
                    pResult = AliSrvProxy.WebRequestQuery<pos_dealflow>(pubQueryModel.pos_dealflow, condition);
                }
            }
            catch (Exception ex)
            {
                pResult.bResult = false;
                pResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDealFlow), ex);
            }

            #endregion

            return pResult;
        }

        /// <summary>
        /// 获取交易明细
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_dealflow> GetDealDetail(pos_dealflow condition)
        {
            PageQueryResult<pos_dealflow> pResult = new PageQueryResult<pos_dealflow>();
            try
            {
                //服务本地本地
                if (StaticModel.ISaliSrv)
                {
                    // bResult is set before the query, so it stays true only if GetDealDetail
                    // returns without throwing; otherwise the catch resets it.
                    pResult.bResult = true;
                    pResult.LstResult = Manager.DealFlow.GetDealDetail(condition);
                }
                else//客户端远程访问,通过阿里云中间件
                {
                    // Remote detail lookups send exactly the same request as GetPageLst.
                    pResult = AliSrvProxy.WebRequestQuery<pos_dealflow>(pubQueryModel.pos_dealflow, condition);
                }
            }
            catch (Exception ex)
            {
                pResult.bResult = false;
                pResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDealFlow), ex);
            }
            // Unlike the overrides above, this method is public but not virtual, so a subclass
            // cannot override it.
            return pResult;
        }

        /// <summary>
        /// GetDealFlowInfo is the only bizType handled here; all others fall through to
        /// base.Comand.
        /// </summary>
        public override object Comand(pos_dealflow condition)
        {
            switch (condition.bizType)
            {
                case BizType.GetDealFlowInfo:
                    return GetDealDetail(condition);
                default:
                    return base.Comand(condition);
            }
        }

    }
}
