/*
 * Manages member settlement sheets: creating, editing, deleting and approving master records, and
 * querying totals, unsettled entries, masters and details. Each such method uses DalVipdebt when
 * StaticModel.ISaliSrv is true and otherwise forwards its parameter to AliSrvProxy under the
 * settlement query key. A local insert first gets a sheet number from BizSys_Sheet_flow through
 * GetMaxSys_sheet_flowParam, writes it into the parameter and returns it in oResult. Comand sends
 * query requests by bizType, and exceptions in the other methods are logged and returned as
 * bResult false.
 */
using MILELOR.Food.BLL.System;
using MILELOR.Food.DAL.ZalmeRia.VipDebt;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.VipDebt;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Linq;

namespace MILELOR.Food.BLL.ZalmeRia.VipDebt
{
    public class BizVipSettle : IBase<rp_vip_settle_masterParam, BizResult>
    {
        /// <summary>
        /// The same DAL class the debt entries use also holds the settlement reads and writes
        /// called here.
        /// </summary>
        private DalVipdebt DalVipDebt = new DalVipdebt();
        /// <summary>
        /// Numbering must succeed before anything is written. A null from GetMaxSys_sheet_flowParam
        /// stops the insert with a numbering-failure message and a null oResult.
        /// </summary>
        public override BizResult Insert(rp_vip_settle_masterParam condition)
        {
            BizResult Result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    sys_sheet_flowParam sys_sheet = GetMaxSys_sheet_flowParam(condition.softid);
                    if (sys_sheet != null)
                    {
                        // The number is sheet_id, then BranchNo, then sheet_date, then sheet_value
                        // left-padded with zeros to five digits. For example, sheet_value 42 gives
                        // the suffix 00042. PadLeft never shortens, so 123456 keeps all six
                        // digits.
                        string SettleNo = sys_sheet.sheet_id + condition.BranchNo + sys_sheet.sheet_date + Convert.ToString(sys_sheet.sheet_value).PadLeft(5, '0');

                        // Set before the DAL call so the stored master carries the generated
                        // number.
                        condition.sheet_no = SettleNo;
                        Result.bResult = DalVipDebt.InsertVipSettleMaster(condition);

                        // The number is returned in oResult even when the DAL insert reports
                        // false.
                        Result.oResult = SettleNo;
                    }
                    else
                    {
                        Result.bResult = false;
                        Result.errMsg = "获取结算单号失败！";
                        Result.oResult = null;
                        return Result;
                    }
                }
                else Result = AliSrvProxy.WebRequest(pubQueryModel.会员结算表, condition);
            }
            catch (Exception ex)
            {
                Result.bResult = false;
                Result.oResult = null;
                Result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);
            }
            return Result;
        }

        /// <summary>
        /// A local delete is one DAL call that receives the whole condition; it needs no lookup or
        /// approval check first.
        /// </summary>
        public override BizResult Delete(rp_vip_settle_masterParam condition)
        {
            BizResult Result = new BizResult();
            try
            {

                if (StaticModel.ISaliSrv)
                {
                    Result.bResult = DalVipDebt.DeleteVipSettle(condition);
                }
                else Result = AliSrvProxy.WebRequest(pubQueryModel.会员结算表, condition);
            }
            catch (Exception ex)
            {
                Result.bResult = false;
                Result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);
            }
            return Result;
        }

        /// <summary>
        /// Locally, oResult echoes the caller's sheet_no whatever the update returns. After an
        /// exception it is set back to null.
        /// </summary>
        public override BizResult Update(rp_vip_settle_masterParam condition)
        {
            BizResult Result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    Result.bResult = DalVipDebt.UpdateVipSettleMaster(condition);
                    Result.oResult = condition.sheet_no;
                }
                else Result = AliSrvProxy.WebRequest(pubQueryModel.会员结算表, condition);
            }
            catch (Exception ex)
            {
                Result.bResult = false;
                Result.errMsg = ex.Message;
                Result.oResult = null;
                Log.WriteLog(typeof(BizVipSettle), ex);
            }
            return Result;
        }

        /// <summary>
        /// Approves only an existing master that is not yet approved. The lookup uses the caller's
        /// condition, and only its first row is checked.
        /// </summary>
        public override BizResult Approve(rp_vip_settle_masterParam condition)
        {
            BizResult Result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    var Settlemaster = DalVipDebt.GetListvip_settle_master(condition);
                    if (Settlemaster.bResult)
                    {
                        var SettleLst = Settlemaster.LstResult;
                        // A failed lookup and an empty list both end in the same not-found
                        // exception, which the catch below turns into bResult false with that
                        // message.
                        if (SettleLst == null || SettleLst.Count <= 0) throw new Exception("查询不到主结算表！");

                        // An approve_flag of "1" is taken as already approved, so approving twice
                        // fails instead of calling the DAL again.
                        if (SettleLst[0].approve_flag == "1") throw new Exception("该结算记录已经审核！");

                        Result.bResult = DalVipDebt.ApproveVipSettleMaster(condition);
                    }
                    else throw new Exception("查询不到主结算表！");

                }
                else Result = AliSrvProxy.WebRequest(pubQueryModel.会员结算表, condition);
            }
            catch (Exception ex)
            {
                Result.bResult = false;
                Result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);
            }
            return Result;
        }

        /// <summary>
        /// Query and 会员挂账信息 share the master-list handler, and the supplier query returns detail
        /// rows rather than masters. Types not listed go to the base implementation.
        /// </summary>
        public override object Comand(rp_vip_settle_masterParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.会员欠账总表: return GetVipDebt_tot(condition);
                //获得可显示本次输入会员未结算数据
                case BizType.获取会员可结算数据: return GetUnCheckSettlemaster(condition);
                case BizType.Query:
                case BizType.会员挂账信息: return GetListvip_settle_master(condition);
                case BizType.按供应商查询会员结算主表: return GetListvip_settle_Detail(condition);
                default: return base.Comand(condition);
            }
        }
        /// <summary>
        /// Locally, the member's total row is found by softid and vip_no alone; remotely, the full
        /// condition is sent under the settlement key.
        /// </summary>
        public PageQueryResult<rp_vipdebt_totParam> GetVipDebt_tot(rp_vip_settle_masterParam condition)
        {
            PageQueryResult<rp_vipdebt_totParam> queryPageResult = new PageQueryResult<rp_vipdebt_totParam>();

            string Swhere = string.Empty;
            string Sorderby = string.Empty;
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    queryPageResult = DalVipDebt.GetVipDebt_tot(condition.softid, condition.vip_no);
                }
                else queryPageResult = AliSrvProxy.WebRequestQuery<rp_vipdebt_totParam>(pubQueryModel.会员结算表, condition);
            }
            catch (Exception ex)
            {
                queryPageResult.bResult = false;
                queryPageResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);

            }
            return queryPageResult;
        }
        /// <summary>
        /// Locally, only softid, vip_no, this bizType and an iPageSize of -1 reach the DAL, so any
        /// other filters or paging in QueryParam are dropped. The remote path still sends the full
        /// QueryParam.
        /// </summary>
        public PageQueryResult<rp_vip_settle_masterParam> GetUnCheckSettlemaster(rp_vip_settle_masterParam QueryParam)
        {
            PageQueryResult<rp_vip_settle_masterParam> queryPageResult = new PageQueryResult<rp_vip_settle_masterParam>();
            rp_vip_settle_masterParam param = new rp_vip_settle_masterParam();
            try
            {
                if (StaticModel.ISaliSrv)
                {

                    param.bizType = BizType.获取会员可结算数据;
                    param.softid = QueryParam.softid;
                    param.iPageSize = -1;
                    param.vip_no = QueryParam.vip_no;

                    queryPageResult = DalVipDebt.GetUnCheckSettleMaster(param);
                }
                else queryPageResult = AliSrvProxy.WebRequestQuery<rp_vip_settle_masterParam>(pubQueryModel.会员结算表, QueryParam);
            }
            catch (Exception ex)
            {
                queryPageResult.bResult = false;
                queryPageResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);

            }
            return queryPageResult;
        }
        /// <summary>
        /// Locally, the caller's QueryParam goes straight to DalVipDebt.GetListvip_settle_master;
        /// Approve uses the same DAL call to check its master.
        /// </summary>
        public PageQueryResult<rp_vip_settle_masterParam> GetListvip_settle_master(rp_vip_settle_masterParam QueryParam)
        {
            PageQueryResult<rp_vip_settle_masterParam> queryPageResult = new PageQueryResult<rp_vip_settle_masterParam>();
            rp_vip_settle_masterParam param = new rp_vip_settle_masterParam();
            try
            {
                if (StaticModel.ISaliSrv)
                {

                    queryPageResult = DalVipDebt.GetListvip_settle_master(QueryParam);
                }
                else queryPageResult = AliSrvProxy.WebRequestQuery<rp_vip_settle_masterParam>(pubQueryModel.会员结算表, QueryParam);
            }
            catch (Exception ex)
            {
                queryPageResult.bResult = false;
                queryPageResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);

            }
            return queryPageResult;
        }
        /// <summary>
        /// Returns settlement detail rows, though its input is a master parameter; locally the DAL
        /// chooses the filter fields.
        /// </summary>
        public PageQueryResult<rp_vip_settle_detailParam> GetListvip_settle_Detail(rp_vip_settle_masterParam QueryParam)
        {
            PageQueryResult<rp_vip_settle_detailParam> queryPageResult = new PageQueryResult<rp_vip_settle_detailParam>();
            try
            {
                if (StaticModel.ISaliSrv)
                {

                    queryPageResult = DalVipDebt.GetListvip_settle_Detail(QueryParam);
                }
                else queryPageResult = AliSrvProxy.WebRequestQuery<rp_vip_settle_detailParam>(pubQueryModel.会员结算表, QueryParam);
            }
            catch (Exception ex)
            {
                queryPageResult.bResult = false;
                queryPageResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);

            }
            return queryPageResult;
        }
        /// <summary>
        /// Updates the sheet-flow record for softid, type "HY" and today's date, then reads the
        /// highest flow row for the same keys and returns the first row. The read runs only after
        /// Update reports success. A failed update, a failed or empty read, or an exception each
        /// give null.
        /// </summary>
        public sys_sheet_flowParam GetMaxSys_sheet_flowParam(int softid)
        {
            BizResult Result = new BizResult();
            sys_sheet_flowParam QueryParam = new sys_sheet_flowParam();
            try
            {
                BizSys_Sheet_flow BSheet_flow = new BizSys_Sheet_flow();
                sys_sheet_flowParam sys_Param = new sys_sheet_flowParam();
                sys_Param.softid = softid;
                // The date part comes from the server's local clock, formatted as two-digit year,
                // month and day.
                sys_Param.sheet_date = DateTime.Now.ToString("yyMMdd");
                sys_Param.sheet_id = "HY";
                Result = BSheet_flow.Update(sys_Param);
                if (Result.bResult)
                {
                    //返回单号
                    var Masheet = BSheet_flow.GetMaxSys_sheet_flowParam(sys_Param);
                    if (Masheet != null && Masheet.bResult && Masheet.LstResult != null && Masheet.LstResult.Count > 0)
                    {
                        QueryParam = Masheet.LstResult[0];
                    }
                    else return null;
                }
                else return null;
            }
            catch (Exception ex)
            {
                // On an exception null is returned, as on any other failure.
                Result.bResult = false;
                Result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipSettle), ex);
                return null;

            }
            return QueryParam;
        }


    }
}
