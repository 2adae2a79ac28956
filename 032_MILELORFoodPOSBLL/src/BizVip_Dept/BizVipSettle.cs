/*
 * Wraps the remote operations on member on-account settlement notices (核销通知单): loading by member
 * number, a filtered query, detail lines, and insert, update, delete and approve. Each method sets
 * a BizType, adds the terminal's softid from SysParam (and BranchNo for writes), and sends the
 * parameter under pubQueryModel.Customers. It goes through AliSrvProxy when SysParam.IsCloudModel
 * is true and through PosProxy otherwise. Since every call uses the same model, the BizType is
 * what separates the operations. The methods share no state, and each one catches exceptions, logs
 * them to Log and BizLog, and returns them as a failed result.
 */
using System;


using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;


using MILELOR.Food.Model.VipDebt;
using MILELOR.Food.POS.Device;



namespace MILELOR.Food.POS.BLL.BizVip_Dept
{
    /// <summary>
    /// 会员挂账核销公共方法
    /// </summary>
    public class BizVipSettle
    {
        #region  GetList核销通知单
        /// <summary>
        /// 用于查询 核销通知单 主表 
        /// </summary>
        /// <param name="QueryParam"></param>
        /// <returns></returns>
        public PageQueryResult<rp_vip_settle_masterParam> Getvip_settle_masterParam(rp_vip_settle_masterParam QueryParam)
        {
            PageQueryResult<rp_vip_settle_masterParam> wRet = new PageQueryResult<rp_vip_settle_masterParam>();
            string t_Condition = string.Empty;
            string strCode = string.Empty;
            rp_vip_settle_masterParam wParam = new rp_vip_settle_masterParam();
            try
            {
                // This load uses BizType.Laod, where GetListvip_settle_masterParam uses
                // BizType.Query. Only vip_no is copied from the caller, so dates, sheet_no and
                // approve_flag in QueryParam are ignored here.
                wParam.bizType = BizType.Laod;
                wParam.softid = SysParam.softId;
                // The page size is fixed at -1 instead of taking the caller's value, the same as
                // in GetListvip_settle_masterParam.
                wParam.iPageSize = -1;

                wParam.vip_no = QueryParam.vip_no;


                // Cloud mode sends the request through AliSrvProxy and otherwise through PosProxy,
                // and both branches pass the same model and parameter.
                if (SysParam.IsCloudModel)
                {
                    wRet = AliSrvProxy.WebRequestQuery<rp_vip_settle_masterParam>(pubQueryModel.Customers, wParam);
                }
                else
                {
                    wRet = PosProxy.WebRequestQuery<rp_vip_settle_masterParam>(pubQueryModel.Customers, wParam);
                }
            }
            catch (Exception ex)
            {
                // When a proxy call throws, wRet is still the empty result built at the top, so
                // the caller gets bResult false and the exception text instead of an exception.
                wRet.bResult = false;
                wRet.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);

                BizLog.WriteLog(typeof(BizVipSettle), ex, null);
            }

            return wRet;
        }
        #endregion

        #region  Add核销通知单
        /// <summary>
        /// 用于添加核销通知单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Insert(rp_vip_settle_masterParam param)
        {
            BizResult wRet = new BizResult();
           
            try
            {
                wRet.bResult = true;
                // Write methods act on the caller's param directly: bizType, softid and BranchNo
                // are overwritten with this operation and the terminal's values before sending, so
                // anything the caller put in those fields is replaced.
                param.bizType = BizType.Insert;
                param.softid = SysParam.softId;
                param.BranchNo = SysParam.BranchNo;


                if (SysParam.IsCloudModel)
                {
                    wRet = AliSrvProxy.WebRequest(pubQueryModel.Customers, param);
                }
                else
                {
                    wRet = PosProxy.WebRequest(pubQueryModel.Customers, param);
                }
            }
            catch (Exception ex)
            {
                wRet.bResult = false;
                wRet.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);

                BizLog.WriteLog(typeof(BizVipSettle), ex, null);
            }

            return wRet;
        }
        #endregion

        #region  Update核销通知单
        /// <summary>
        /// 用于修改 核销通知单 
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Update(rp_vip_settle_masterParam param)
        {

            BizResult wRet = new BizResult();
            try
            {
                wRet.bResult = true;
                // Apart from BizType.Update this matches Insert step for step, so a change to the
                // stamping or the proxy choice has to be repeated in every write method.
                param.bizType = BizType.Update;
                param.softid = SysParam.softId;
                param.BranchNo = SysParam.BranchNo;


                if (SysParam.IsCloudModel)
                {
                    wRet = AliSrvProxy.WebRequest(pubQueryModel.Customers, param);
                }
                else
                {
                    wRet = PosProxy.WebRequest(pubQueryModel.Customers, param);
                }
            }
            catch (Exception ex)
            {
                wRet.bResult = false;
                wRet.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);

                BizLog.WriteLog(typeof(BizVipSettle), ex, null);
            }

            return wRet;
        }
        #endregion

        #region  Delete核销通知单
        /// <summary>
        /// 用于删除核销通知单 
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Delete(rp_vip_settle_masterParam param)
        {

            BizResult wRet = new BizResult();
            
            try
            {
                wRet.bResult = true;
                // BizType.Delete is the only difference from Insert and Update, and the whole
                // param is sent, not just a key field.
                param.bizType = BizType.Delete;
                param.softid = SysParam.softId;
                param.BranchNo = SysParam.BranchNo;



                if (SysParam.IsCloudModel)
                {
                    wRet = AliSrvProxy.WebRequest(pubQueryModel.Customers, param);
                }
                else
                {
                    wRet = PosProxy.WebRequest(pubQueryModel.Customers, param);
                }
            }
            catch (Exception ex)
            {
                wRet.bResult = false;
                wRet.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);

                BizLog.WriteLog(typeof(BizVipSettle), ex, null);
            }

            return wRet;
        }
        #endregion

        #region  --核销通知单确认
        /// <summary>
        /// 确定核销通知单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult ApproveSettleMaster(rp_vip_settle_masterParam param)
        {
            BizResult wRet = new BizResult();
           
            try
            {
                wRet.bResult = true;
                // Approval is a separate BizType.Approve request through the same Customers model,
                // stamped with the same softid and BranchNo as the other writes.
                param.bizType = BizType.Approve;
                param.softid = SysParam.softId;
                param.BranchNo = SysParam.BranchNo;


                if (SysParam.IsCloudModel)
                {
                    wRet = AliSrvProxy.WebRequest(pubQueryModel.Customers, param);
                }
                else
                {
                    wRet = PosProxy.WebRequest(pubQueryModel.Customers, param);
                }
            }
            catch (Exception ex)
            {
                wRet.bResult = false;
                wRet.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);
                BizLog.WriteLog(typeof(BizVipSettle), ex, null);
            }


            // The proxy's result is returned as is, and this method does not inspect bResult
            // itself.
            return wRet;
        }
        #endregion


        #region  GetList核销通知单
        /// <summary>
        /// 用于查询 核销通知单 查询
        /// </summary>
        /// <param name="QueryParam"></param>
        /// <returns></returns>
        public PageQueryResult<rp_vip_settle_masterParam> GetListvip_settle_masterParam(rp_vip_settle_masterParam QueryParam)
        {
            PageQueryResult<rp_vip_settle_masterParam> wRet = new PageQueryResult<rp_vip_settle_masterParam>();
            string t_Condition = string.Empty;
            string strCode = string.Empty;
            rp_vip_settle_masterParam wParam = new rp_vip_settle_masterParam();
            try
            {
                // Unlike the load above, this copies the date range, sheet_no, approve_flag and
                // vip_no into a fresh parameter. Any other field of QueryParam, including
                // BranchNo, is not sent.
                wParam.bizType = BizType.Query;
                wParam.softid = SysParam.softId;
                wParam.iPageSize = -1;

                wParam.Query_dateStart = QueryParam.Query_dateStart;
                wParam.Query_dateEnd = QueryParam.Query_dateEnd;

                wParam.sheet_no = QueryParam.sheet_no;
                wParam.approve_flag = QueryParam.approve_flag;
                wParam.vip_no = QueryParam.vip_no;
          

                if (SysParam.IsCloudModel)
                {
                    wRet = AliSrvProxy.WebRequestQuery<rp_vip_settle_masterParam>(pubQueryModel.Customers, wParam);
                }
                else
                {
                    wRet = PosProxy.WebRequestQuery<rp_vip_settle_masterParam>(pubQueryModel.Customers, wParam);
                }
            }
            catch (Exception ex)
            {
                wRet.bResult = false;
                wRet.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);

                BizLog.WriteLog(typeof(BizVipSettle), ex, null);
            }

            return wRet;
        }
        #endregion

        #region  GetList核销通知单_明细
        /// <summary>
        ///核销通知单_明细
        /// </summary>
        /// <param name="QueryParam"></param>
        /// <returns></returns>
        public PageQueryResult<rp_vip_settle_detailParam> GetListvip_settle_Detail(rp_vip_settle_masterParam QueryParam)
        {
            PageQueryResult<rp_vip_settle_detailParam> wRet = new PageQueryResult<rp_vip_settle_detailParam>();
            try
            {
                // The detail query reuses the master parameter type. It writes querType, softid
                // and BizType.Unloyalty onto QueryParam itself rather than onto a new object, so
                // all of its other fields go out exactly as the caller set them.
                QueryParam.querType = "Query";
                QueryParam.softid = SysParam.softId;
                QueryParam.bizType = BizType.Unloyalty;

                if (SysParam.IsCloudModel)
                {
                    // The rows come back typed as rp_vip_settle_detailParam even though the
                    // request carries a master parameter.
                    wRet = AliSrvProxy.WebRequestQuery<rp_vip_settle_detailParam>(pubQueryModel.Customers, QueryParam);
                }
                else
                {
                    wRet = PosProxy.WebRequestQuery<rp_vip_settle_detailParam>(pubQueryModel.Customers, QueryParam);
                }
            }
            catch (Exception ex)
            {
                wRet.bResult = false;
                wRet.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);

                BizLog.WriteLog(typeof(BizVipSettle), ex, null);
            }

            return wRet;
        }
        #endregion
    }
}
