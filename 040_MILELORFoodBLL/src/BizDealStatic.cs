/*
 * Business operations on pos_dealStaticParam conditions, using the ISaliSrv split: local mode runs
 * in this process, and remote mode forwards through AliSrvProxy under
 * pubQueryModel.pos_dealstatic. GetPageLst is the only method with a local query. It calls
 * Manager.DealStatic.GetDealOff with five fields of the condition and returns the answer in Result
 * rather than LstResult. The class adds no Comand override, so every bizType goes to the base
 * dispatch.
 */
using System;
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.Static;
using MILELOR.SrvProxy;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// 交易统计表
    /// </summary>
    public class BizDealStatic : IBase<pos_dealStaticParam, BizResult>
    {
        #region 1,Insert 新增
        public override BizResult Insert(pos_dealStaticParam condition)
        {
            #region 抽象方法

            // Created up front so the catch can record a failure on it; a successful proxy call
            // replaces it.
            BizResult brResult = new BizResult();
            try
            {
                //服务本地本地
                if (StaticModel.ISaliSrv)
                {
                    // Reaching this throw in local mode does not propagate to the caller: the
                    // catch below converts it into bResult false with the exception text.
                    throw new NotImplementedException();
                }
                else//客户端远程访问,通过阿里云中间件
                {
                    brResult = AliSrvProxy.WebRequest(pubQueryModel.pos_dealstatic, condition);
                }
            }
            catch (Exception ex)
            {
                brResult.bResult = false;
                brResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDealStatic), ex);
            }

            #endregion

            return brResult;
        }
        #endregion

        #region 2,Delete 删除
        public override BizResult Delete(pos_dealStaticParam condition)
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
                    // Insert, Delete, Update and Approve all make this same call with the same
                    // key, so only the contents of condition distinguish them on the remote side.
                    brResult = AliSrvProxy.WebRequest(pubQueryModel.pos_dealstatic, condition);
                }
            }
            catch (Exception ex)
            {
                brResult.bResult = false;
                brResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDealStatic), ex);
            }

            #endregion

            return brResult;
        }
        #endregion

        #region 3,Update 修改
        public override BizResult Update(pos_dealStaticParam condition)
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
                    brResult = AliSrvProxy.WebRequest(pubQueryModel.pos_dealstatic, condition);
                }
            }
            catch (Exception ex)
            {
                brResult.bResult = false;
                brResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDealStatic), ex);
            }

            #endregion

            return brResult;
        }
        #endregion

        #region 4,Approve 审核,审批
        public override BizResult Approve(pos_dealStaticParam condition)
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
                    brResult = AliSrvProxy.WebRequest(pubQueryModel.pos_dealstatic, condition);
                }
            }
            catch (Exception ex)
            {
                brResult.bResult = false;
                brResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDealStatic), ex);
            }

            #endregion

            return brResult;
        }


        #endregion

        #region 7,GetV_Pos_Work_off 获取班次信息
        public override PageQueryResult<pos_dealStaticParam> GetPageLst(pos_dealStaticParam condition)
        {
            PageQueryResult<pos_dealStaticParam> pResult = new PageQueryResult<pos_dealStaticParam>();
            try
            {
                //服务本地本地
                if (StaticModel.ISaliSrv)
                {
                    // The local path passes softId, branchNo, jhNo, operId and dealNo to
                    // GetDealOff in that order. The answer goes into Result, not LstResult, so
                    // callers of this method read Result in local mode, while remote mode returns
                    // whatever PageQueryResult the proxy builds.
                    pResult.Result = Manager.DealStatic.GetDealOff(condition.softId, condition.branchNo, condition.jhNo, condition.operId, condition.dealNo);
                    // Success is flagged only after GetDealOff returns, so an exception skips it
                    // and the catch sets false.
                    pResult.bResult = true;
                }
                else//客户端远程访问,通过阿里云中间件
                {
                    pResult = AliSrvProxy.WebRequestQuery<pos_dealStaticParam>(pubQueryModel.pos_dealstatic, condition);
                }

            }
            catch (Exception ex)
            {
                // Any exception in either mode ends here and is logged against BizDealStatic.
                pResult.bResult = false;
                pResult.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizDealStatic), ex);
            }

            return pResult;
        }
        #endregion
    }
}
