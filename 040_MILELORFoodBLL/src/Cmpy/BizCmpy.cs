/*
 * Handles add, delete, update and paged queries for company master records and their detail rows,
 * choosing for each call between local and remote execution. Every method reads
 * StaticModel.ISaliSrv. When it is set, the work goes through the Manager classes, and the write
 * methods then call SendSocketMessage1. When it is not set, the whole condition goes to
 * AliSrvProxy with pubQueryModel.QueryBizSupplier, and the proxy's reply is returned. Failures are
 * caught, logged and reported through bResult and errMsg rather than thrown, and Comand routes the
 * extra bizType values to SelCmpyNo and GetDetailLst.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.Static;
using MILELOR.SrvProxy;

namespace MILELOR.Food.BLL.Cmpy
{
    public class BizCmpy : IBase<bi_cmpy_master, BizResult>
    {
        /// <summary>
        /// Saves the master and its details list in one manager call. bResult becomes true only
        /// because Add returned without throwing, since Add's own return value is not read.
        /// </summary>
        public override BizResult Insert(bi_cmpy_master condition)
        {
            BizResult result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {

                    Manager.Cmpy.Add(condition, condition.details);
                    result.bResult = true;
                    // Runs only after the local write succeeds, passing a tag for class and
                    // operation, softid as text and the POS key; the remote branch sends nothing
                    // from here.
                    SendSocketMessage1("BizCmpy|Insert", Utils.ToStringEx(condition.softid), SocketAppKey.POS);
                }
                else
                {
                    // Replaces the locally built result, so bResult and errMsg come entirely from
                    // the proxy's reply.
                    result = AliSrvProxy.WebRequest(pubQueryModel.QueryBizSupplier, condition);
                }
            }
            catch (Exception ex)
            {
                // If the proxy call threw, result is still the fresh BizResult from the start, so
                // only these two fields carry information.
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizCmpy), ex);
            }
            return result;
        }

        public override BizResult Delete(bi_cmpy_master condition)
        {
            BizResult result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    // Deletes by the pair softid and cmpy_no; no other field of the condition is
                    // read on this path.
                    Manager.Cmpy.Delete(condition.softid, condition.cmpy_no);
                    result.bResult = true;
                    SendSocketMessage1("BizCmpy|Delete", Utils.ToStringEx(condition.softid), SocketAppKey.POS);
                }
                else
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.QueryBizSupplier, condition);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizCmpy), ex);
            }
            return result;
        }

        public override BizResult Update(bi_cmpy_master condition)
        {
            BizResult result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {

                    Manager.Cmpy.Update(condition, condition.details);

                    result.bResult = true;
                    SendSocketMessage1("BizCmpy|Update", Utils.ToStringEx(condition.softid), SocketAppKey.POS);
                }
                else
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.QueryBizSupplier, condition);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizCmpy), ex);
            }
            return result;
        }

        public override PageQueryResult<bi_cmpy_master> GetPageLst(bi_cmpy_master condition)
        {
            PageQueryResult<bi_cmpy_master> result = new PageQueryResult<bi_cmpy_master>();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    PageQueryResult iPageLst = null;
                    // Only iPageSize is copied from the out paging info. When the manager leaves
                    // it null, iPageSize keeps its default while LstResult still holds the
                    // returned list.
                    result.LstResult = Manager.CmpyMasterManager.GetPageLst(condition, out iPageLst);
                    if (iPageLst != null)
                    {
                        result.iPageSize = iPageLst.iPageSize;
                    }
                }
                else
                {
                    result = AliSrvProxy.WebRequestQuery<bi_cmpy_master>(pubQueryModel.QueryBizSupplier, condition);
                }
                return result;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizCmpy), ex);
            }
            return result;
        }

        public PageQueryResult<bi_cmpy_detail> GetDetailLst(bi_cmpy_master condition)
        {
            PageQueryResult<bi_cmpy_detail> result = new PageQueryResult<bi_cmpy_detail>();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    PageQueryResult iPageLst = null;
                    // Same flow as GetPageLst, but it reads detail rows through CmpyDetailManager,
                    // still using the master condition as the filter.
                    result.LstResult = Manager.CmpyDetailManager.GetPageLst(condition, out iPageLst);
                    if (iPageLst != null)
                    {
                        result.iPageSize = iPageLst.iPageSize;
                    }
                }
                else
                {
                    result = AliSrvProxy.WebRequestQuery<bi_cmpy_detail>(pubQueryModel.QueryBizSupplier, condition);
                }
                return result;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizCmpy), ex);
            }
            return result;
        }

        public BizResult SelCmpyNo(bi_cmpy_master condition)
        {
            BizResult result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    // The manager builds the whole BizResult from softid alone, so this path does
                    // not set bResult itself.
                    result = Manager.Cmpy.SelCmpyNo(condition.softid);
                }
                else
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.QueryBizSupplier, condition);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizCmpy), ex);
            }
            return result;
        }

        public override object Comand(bi_cmpy_master condition)
        {
            // Any bizType not matched here is passed on to the base class dispatch.
            switch (condition.bizType)
            {
                case BizType.SelCmpyNo:
                    return SelCmpyNo(condition);
                case BizType.Cmpy_Detail_GetPageLst:
                    return GetDetailLst(condition);
                default:
                    return base.Comand(condition);
            }
        }

    }
}
