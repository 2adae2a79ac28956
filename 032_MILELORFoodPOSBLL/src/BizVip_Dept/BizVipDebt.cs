/*
 * Wraps the POS_VIP_DEBT service for member balances: the usable balance total, the balance ledger
 * for a date range, recharge records for an edit screen, one sheet's detail, and recharge insert
 * and delete. Every method sends a parameter object whose bizType tells the service which of these
 * operations to run. SysParam.IsCloudModel picks AliSrvProxy or PosProxy on each call, so the same
 * code serves cloud and local setups. Failures never reach the caller as exceptions: each one is
 * caught, written to both Log and BizLog, and returned as bResult false with errMsg set.
 */
#region

using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.SrvProxy;
using MILELOR.Food.Model.VipDebt;

#endregion

namespace MILELOR.Food.POS.BLL.BizVip_Dept
{
    /// <summary>
    /// Holds no fields. Every call reads the static SysParam afresh, so an instance can be created
    /// whenever it is needed.
    /// </summary>
    public class BizVipDebt
    {
        #region 获取会员可用储值总额_________procedure[p_pos_q_vipdebt]

        /// <summary>
        /// Builds a new rp_vipdebtParam instead of using the caller's object, so only vip_no and
        /// the SELECT_DEBT_USABLE type reach the service. Rows come back typed as
        /// rp_vipdebt_totParam, a different shape from the request type.
        /// </summary>
        public PageQueryResult<rp_vipdebt_totParam> GetVipDebt_tot(int softid, string vip_no)
        {
            PageQueryResult<rp_vipdebt_totParam> QueryResult = new PageQueryResult<rp_vipdebt_totParam>();
            var procedureName = string.Empty;
            string errorMsg = string.Empty;
            rp_vipdebtParam Param = new rp_vipdebtParam();
            try
            {
                Param.bizType = BizType.SELECT_DEBT_USABLE;
                Param.softid = SysParam.softId;//触发调用云上的软件ID
                // -1 is the page size the other queries here label as no paging, so all rows come
                // back in one list.
                Param.iPageSize = -1;//分页
                Param.vip_no = vip_no;
                // The flag is read on every call, so changing SysParam.IsCloudModel at run time
                // sends the next request down the other proxy without recreating this object.
                if (SysParam.IsCloudModel)
                {
                    QueryResult = AliSrvProxy.WebRequestQuery<rp_vipdebt_totParam>(pubQueryModel.POS_VIP_DEBT, Param);
                }
                else
                {
                    QueryResult = PosProxy.WebRequestQuery<rp_vipdebt_totParam>(pubQueryModel.POS_VIP_DEBT, Param);
                }
            }
            catch (Exception ex)
            {
                QueryResult.bResult = false;
                QueryResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipDebt), ex);
                BizLog.WriteLog(typeof(BizVipDebt), ex);
            }
            return QueryResult;
        }
        #endregion
        #region 获取会员余额流水账_________procedure[p_pos_q_vipdebt]
        /// <summary>
        /// 获取会员余额流水账
        /// </summary>
        /// <param name="QueryParam"></param>
        /// <returns></returns>
        public PageQueryResult<rp_vipdebtParam> GetListVipDebt(rp_vipdebtParam QueryParam)
        {
            PageQueryResult<rp_vipdebtParam> QueryResult = new PageQueryResult<rp_vipdebtParam>();
            var procedureName = string.Empty;
            string errorMsg = string.Empty;
            rp_vipdebtParam Param = new rp_vipdebtParam();
            try
            {
                // Only vip_no and the start and end dates are copied into the new object. Any
                // other field the caller set on QueryParam is not sent, and QueryParam itself is
                // left unchanged.
                Param.bizType = BizType.SELECT_KSDDXX_BYKEY;
                Param.softid = SysParam.softId;//触发调用云上的软件ID
                Param.iPageSize = -1;//分页
                Param.vip_no = QueryParam.vip_no;//查询条件 会员编号
                Param.Query_dateStart = QueryParam.Query_dateStart;//查询条件 会员开始时间
                Param.Query_dateEnd = QueryParam.Query_dateEnd;//查询条件 会员结束时间
                if(SysParam.IsCloudModel)
                {
                    QueryResult = AliSrvProxy.WebRequestQuery<rp_vipdebtParam>(pubQueryModel.POS_VIP_DEBT, Param);
                }
                else
                {
                    QueryResult = PosProxy.WebRequestQuery<rp_vipdebtParam>(pubQueryModel.POS_VIP_DEBT, Param);
                }
            }
            catch (Exception ex)
            {
                QueryResult.bResult = false;
                QueryResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipDebt), ex);
                BizLog.WriteLog(typeof(BizVipDebt), ex);
            }
            return QueryResult;
        }
        #endregion

        #region  编辑界面获取指定会员日期内充值记录_______procedure[p_pos_q_vipdebt]
        /// <summary>
        /// 编辑界面获取指定会员日期内充值记录
        /// </summary>
        /// <param name="QueryParam"></param>
        /// <returns></returns>
        public PageQueryResult<rp_vipdebtParam> GetEditListVipDebt(rp_vipdebtParam QueryParam)
        {
            PageQueryResult<rp_vipdebtParam> QueryResult = new PageQueryResult<rp_vipdebtParam>();
            rp_vipdebtParam Param = new rp_vipdebtParam();
            try
            {
                // Besides vip_no and settlesheet_no, only the end date is copied. No page size is
                // set here, so whatever rp_vipdebtParam starts with goes out.
                Param.bizType = BizType.SELECT_DEBT_BILL;
                Param.softid = SysParam.softId;//触发调用云上的软件ID
                Param.vip_no = QueryParam.vip_no;//查询条件 vip_no
                Param.settlesheet_no = QueryParam.settlesheet_no;
                Param.Query_dateEnd = QueryParam.Query_dateEnd;//查询条件 日期范围（结束日期）
                if (SysParam.IsCloudModel)
                {
                    QueryResult = AliSrvProxy.WebRequestQuery<rp_vipdebtParam>(pubQueryModel.POS_VIP_DEBT, Param);
                }
                else
                {
                    QueryResult = PosProxy.WebRequestQuery<rp_vipdebtParam>(pubQueryModel.POS_VIP_DEBT, Param);
                }
            }
            catch (Exception ex)
            {
                QueryResult.bResult = false;
                QueryResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipDebt), ex);
                BizLog.WriteLog(typeof(BizVipDebt), ex);
            }
            return QueryResult;
        }
        #endregion

        #region  指定会员指定单据查询_______procedure[p_pos_q_vipdebt]
        /// <summary>
        /// 指定会员指定单据查询
        /// </summary>
        /// <param name="QueryParam"></param>
        /// <returns></returns>
        public PageQueryResult<rp_vipdebtParam> GetVipDebtBySheetNo(rp_vipdebtParam QueryParam)
        {
            PageQueryResult<rp_vipdebtParam> QueryResult = new PageQueryResult<rp_vipdebtParam>();
            rp_vipdebtParam Param = new rp_vipdebtParam();
            try
            {
                // Only sheet_no is copied and vip_no is not, so on this side the lookup is keyed
                // by the sheet number alone.
                Param.bizType = BizType.SELECT_DEBT_DETAIL;
                Param.softid = SysParam.softId;//触发调用云上的软件ID
                Param.sheet_no = QueryParam.sheet_no;//查询条件 单据号
                if (SysParam.IsCloudModel)
                {
                    QueryResult = AliSrvProxy.WebRequestQuery<rp_vipdebtParam>(pubQueryModel.POS_VIP_DEBT, Param);
                }
                else
                {
                    QueryResult = PosProxy.WebRequestQuery<rp_vipdebtParam>(pubQueryModel.POS_VIP_DEBT, Param);
                }
            }
            catch (Exception ex)
            {
                QueryResult.bResult = false;
                QueryResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipDebt), ex);
                BizLog.WriteLog(typeof(BizVipDebt), ex);
            }
            return QueryResult;
        }
        #endregion

        #region 充值________procedure[p_pos_t_vipdebt]
        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Insert(rp_vipdebtParam param)
        {
            BizResult bizRes = new BizResult();
            try
            {
                bizRes.bResult = true;
                // bizType is written straight into the caller's param, so the caller's object
                // carries INSERT after the call. softid is not set here, so whatever value the
                // caller placed in param is sent unchanged.
                param.bizType = BizType.INSERT;
                if (SysParam.IsCloudModel)
                {
                    // The returned BizResult replaces the one created above, so on success the
                    // flag and message come from the service, not from this method.
                    bizRes = AliSrvProxy.WebRequest(pubQueryModel.POS_VIP_DEBT, param);
                }
                else
                {
                    bizRes = PosProxy.WebRequest(pubQueryModel.POS_VIP_DEBT, param);
                }
                    
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipDebt), ex);
                BizLog.WriteLog(typeof(BizVipDebt), ex);
            }
            return bizRes;
        }
        #endregion

        #region 删除会员充值数据______procedure[p_pos_t_vipdebt]
        /// <summary>
        /// 删除会员充值数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Delete(rp_vipdebtParam param)
        {
            BizResult bizRes = new BizResult();
            try
            {
                bizRes.bResult = true;
                // Uses the same POS_VIP_DEBT key as the recharge insert. Which record is affected
                // depends on the key fields the caller left in param.
                param.bizType = BizType.DELETE_KSDDXX_BYKEY;
                if (SysParam.IsCloudModel)
                {
                    bizRes = AliSrvProxy.WebRequest(pubQueryModel.POS_VIP_DEBT, param);
                }
                else
                {
                    bizRes = PosProxy.WebRequest(pubQueryModel.POS_VIP_DEBT, param);
                }
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipDebt), ex);
                BizLog.WriteLog(typeof(BizVipDebt), ex);
            }
            return bizRes;
        }
        #endregion
    }
}
