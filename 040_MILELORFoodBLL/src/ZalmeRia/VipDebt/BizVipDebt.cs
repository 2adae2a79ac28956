/*
 * Records, removes and reads member charge-account (debt) entries. Each insert, delete and query
 * method uses DalVipdebt when StaticModel.ISaliSrv is true and otherwise forwards its parameter to
 * AliSrvProxy under one query key they all share. Insert and Delete keep a per-member running
 * amount: they read the member's total row first and pass the new outstanding amount to the DAL
 * write. Comand sends read requests to the query methods by bizType. In those methods, exceptions
 * are logged and returned as bResult false with the exception message.
 */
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
    public class BizVipDebt : IBase<rp_vipdebtParam, BizResult>
    {
        /// <summary>
        /// All local-path methods of this instance share this one DAL object.
        /// </summary>
        private DalVipdebt DalVipDebt = new DalVipdebt();
        /// <summary>
        /// Rejects a second entry for the same softid, vip_no and sheet_no. It then works out the
        /// member's new outstanding amount and passes it to DalVipDebt.Add together with the entry.
        /// </summary>
        public override BizResult Insert(rp_vipdebtParam condition)
        {
            BizResult Result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    // Any positive count from Exists counts as a duplicate; zero or less lets the
                    // insert continue.
                    if (DalVipDebt.Exists(condition.softid, condition.vip_no, condition.sheet_no) > 0)
                    {
                        Result.bResult = false;
                        Result.errMsg = "该销售单号已经存在会员挂账信息！";
                        return Result;
                    }

                    decimal Currdebt_amt = Convert.ToDecimal(0.00);
                    var DebtTot = DalVipDebt.GetVipDebt_tot(condition.softid, condition.vip_no);
                    // With an existing total, the new amount is the stored needpay_amt plus this
                    // entry's debt_amt. For example, 150 owed plus a charge of 50 passes 200 to
                    // Add.
                    if (DebtTot.bResult && DebtTot.LstResult != null && DebtTot.LstResult.Count > 0)
                    {
                        decimal CurrTotAmt = Convert.ToDecimal(DebtTot.LstResult[0].needpay_amt);
                        Currdebt_amt = Convert.ToDecimal(CurrTotAmt + condition.debt_amt);

                    }
                    else
                    {
                        // A lookup that reports failure or returns no rows lands here. A total row
                        // is created while Currdebt_amt is still 0, and only if that succeeds is
                        // the amount set to this entry's debt_amt. For example, a first charge of
                        // 50 passes 50 to Add.
                        if (!DalVipDebt.AddVipDebtTot(condition, Currdebt_amt))
                        {
                            Result.bResult = false;
                            Result.errMsg = "写入会员总挂账表tot失败！";
                            return Result;
                        }
                        Currdebt_amt = Convert.ToDecimal(condition.debt_amt);
                    }


                    // The call's outcome follows the charge row write.
                    Result.bResult = DalVipDebt.Add(condition, Currdebt_amt);
                }
                else Result = AliSrvProxy.WebRequest(pubQueryModel.用户会员挂账信息, condition);
            }
            catch (Exception ex)
            {
                Result.bResult = false;
                Result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipDebt), ex);
            }

            return Result;
        }

        /// <summary>
        /// Acts only on an entry that Exists finds for softid, vip_no and sheet_no. The amount
        /// taken off is the caller's debt_amt, not a value read from the stored entry.
        /// </summary>
        public override BizResult Delete(rp_vipdebtParam condition)
        {
            BizResult Result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    if (DalVipDebt.Exists(condition.softid, condition.vip_no, condition.sheet_no) > 0)
                    {
                        // This inner handler builds the same failure result as the outer one, but
                        // keeps errors from the total lookup or the delete inside this branch.
                        try
                        {
                            decimal Currdebt_amt = Convert.ToDecimal(0.00);
                            var DebtTot = DalVipDebt.GetVipDebt_tot(condition.softid, condition.vip_no);
                            if (DebtTot.bResult && DebtTot.LstResult != null && DebtTot.LstResult.Count > 0)
                            {
                                decimal CurrTotAmt = Convert.ToDecimal(DebtTot.LstResult[0].needpay_amt);
                                // For example, a total of 200 owed and an entry of 50 passes 150
                                // to DalVipDebt.Delete.
                                Currdebt_amt = Convert.ToDecimal(CurrTotAmt - condition.debt_amt);
                                Result.bResult = DalVipDebt.Delete(condition, Currdebt_amt);

                            }
                            else
                            {
                                // With no total row, nothing is deleted, but the call still
                                // reports success, with a message saying the total could not be
                                // found.
                                Currdebt_amt = Convert.ToDecimal(0.00);
                                Result.bResult = true;
                                Result.errMsg = "查询不到会员挂账总欠账金额！";
                            }
                        }
                        catch (Exception ex)
                        {
                            Result.bResult = false;
                            Result.errMsg = ex.Message;
                            Log.WriteLog(typeof(BizVipDebt), ex);
                        }

                    }
                    else
                    {
                        // A missing entry is treated as already deleted: success with an
                        // explanatory message.
                        Result.bResult = true;
                        Result.errMsg = "该销售单号不存在会员挂账信息！";
                        return Result;
                    }

                }
                else Result = AliSrvProxy.WebRequest(pubQueryModel.用户会员挂账信息, condition);
            }
            catch (Exception ex)
            {
                Result.bResult = false;
                Result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipDebt), ex);
            }
            return Result;
        }

        /// <summary>
        /// Routes query requests by bizType. SELECT_KSDDXX_BYKEY shares the charge-list handler,
        /// and types not listed fall through to the base implementation. There is no exception
        /// handling here; each target method has its own.
        /// </summary>
        public override object Comand(rp_vipdebtParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.会员欠账总表: return GetVipDebt_tot(condition);
                case BizType.SELECT_KSDDXX_BYKEY:
                case BizType.会员挂账信息: return GetVipDebtMaster(condition);
                case BizType.获取修改会员挂账信息: return GetEditListVipDebt(condition);
                //按单号查询销售单对应会员挂账信息
                case BizType.按单号查询会员挂账信息: return GetVipDebtBySheetNo(condition);
                default: return base.Comand(condition);
            }


        }
        /// <summary>
        /// Locally, only softid and vip_no select the member's total row; the other fields of
        /// condition matter only on the remote path.
        /// </summary>
        public PageQueryResult<rp_vipdebt_totParam> GetVipDebt_tot(rp_vipdebtParam condition)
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
                else queryPageResult = AliSrvProxy.WebRequestQuery<rp_vipdebt_totParam>(pubQueryModel.用户会员挂账信息, condition);
            }
            catch (Exception ex)
            {
                queryPageResult.bResult = false;
                queryPageResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipDebt), ex);

            }
            return queryPageResult;
        }
        /// <summary>
        /// Lists charge entries; locally, the caller's QueryParam goes straight to
        /// DalVipDebt.Select.
        /// </summary>
        public PageQueryResult<rp_vipdebtParam> GetVipDebtMaster(rp_vipdebtParam QueryParam)
        {
            PageQueryResult<rp_vipdebtParam> queryPageResult = new PageQueryResult<rp_vipdebtParam>();

            rp_vipdebtParam param = new rp_vipdebtParam();
            try
            {
                if (StaticModel.ISaliSrv)
                {

                    param.bizType = BizType.会员挂账信息;
                    param.softid = QueryParam.softid;
                    param.iPageSize = -1;
                    param.vip_no = QueryParam.vip_no;

                    queryPageResult = DalVipDebt.Select(QueryParam);
                }
                else queryPageResult = AliSrvProxy.WebRequestQuery<rp_vipdebtParam>(pubQueryModel.用户会员挂账信息, QueryParam);
            }
            catch (Exception ex)
            {
                queryPageResult.bResult = false;
                queryPageResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipDebt), ex);

            }
            return queryPageResult;
        }
        /// <summary>
        /// Returns the entries offered for editing; locally, all filtering is left to
        /// DalVipDebt.GetEditListVipDebt with the caller's parameter.
        /// </summary>
        public PageQueryResult<rp_vipdebtParam> GetEditListVipDebt(rp_vipdebtParam QueryParam)
        {
            PageQueryResult<rp_vipdebtParam> queryPageResult = new PageQueryResult<rp_vipdebtParam>();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    queryPageResult = DalVipDebt.GetEditListVipDebt(QueryParam);
                }
                else queryPageResult = AliSrvProxy.WebRequestQuery<rp_vipdebtParam>(pubQueryModel.用户会员挂账信息, QueryParam);
            }
            catch (Exception ex)
            {
                queryPageResult.bResult = false;
                queryPageResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipDebt), ex);

            }
            return queryPageResult;
        }
        /// <summary>
        /// Finds the charge entries tied to one sales sheet. The lookup keys are whatever the DAL
        /// reads from QueryParam, and the remote path sends the same object.
        /// </summary>
        public PageQueryResult<rp_vipdebtParam> GetVipDebtBySheetNo(rp_vipdebtParam QueryParam)
        {
            PageQueryResult<rp_vipdebtParam> queryPageResult = new PageQueryResult<rp_vipdebtParam>();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    queryPageResult = DalVipDebt.GetVipDebtBySheetNo(QueryParam);
                }
                else queryPageResult = AliSrvProxy.WebRequestQuery<rp_vipdebtParam>(pubQueryModel.用户会员挂账信息, QueryParam);
            }
            catch (Exception ex)
            {
                queryPageResult.bResult = false;
                queryPageResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipDebt), ex);

            }
            return queryPageResult;
        }
    }
}
