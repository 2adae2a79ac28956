/*
 * Handles member stored-value flows against the cloud service: recording a flow entry, checking
 * whether a member may pay, checking password and balance locally, submitting a sale payment, and
 * refunding. Each call goes through AliSrvProxy and first stamps softid, and sometimes the branch,
 * from SysParam onto the caller's param. Pay works differently: it looks the member up through
 * BizVipInfo.Select, decides locally, and sends no deduction itself. Except in Pay, exceptions
 * become a failed result carrying the exception message.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 业务层：会员流水表
    /// </summary>
    public class BizVipFlow
    {
        #region 对象操作方法

        /// <summary>
        /// 插入会员流水记录方法
        /// </summary>
        /// <param name="param">会员流水表参数模型</param>
        /// <returns>结果</returns>
        public BizResult Insert(vip_flowParam param)
        {
            BizResult rtn = new BizResult();
            try
            {
                rtn.bResult = true;
                param.bizType = BizType.插入数据;
                param.softid=SysParam.softId;
                // Insert, VipPay and VipBackPay all post to saleFlowLstQry, and the bizType set
                // just above tells the service whether to insert, verify or refund.
                rtn = AliSrvProxy.WebRequest(pubQueryModel.saleFlowLstQry, param);
            }
            catch (System.Exception ex)
            {
                rtn.bResult = false;
                rtn.errMsg = ex.Message;
            }
            return rtn;
        }

        /// <summary>
        /// 会员消费验证
        /// </summary>
        /// <param name="param">会员流水表参数模型</param>
        /// <returns>结果</returns>
        public PageQueryResult<vip_infoParam> VipPay(vip_flowParam param)
        {
            PageQueryResult<vip_infoParam> rtn = new PageQueryResult<vip_infoParam>();
            try
            {
                rtn.bResult = true;
                param.bizType = BizType.付款验证;
                param.branch_no = SysParam.BranchNo;
                param.softid=SysParam.softId;
                rtn = AliSrvProxy.WebRequestQuery<vip_infoParam>(pubQueryModel.saleFlowLstQry, param);
                // The checks below run only on a successful response and act on the returned
                // member record. If that record is null, the resulting exception is turned into a
                // failed result by the catch.
                if (rtn.bResult)
                {
                    vip_infoParam tvalue = rtn.Result;

                    //限制付款验证
                    if (tvalue.valid_flag == "1")//会员验证是否有限期
                    {
                        // When the validity flag is 1, both dates must be set, and a missing one
                        // throws and ends as a failed result. The current time must lie strictly
                        // between the two dates, so a payment at exactly end_date fails.
                        DateTime end_date = tvalue.end_date.Value;
                        DateTime start_date = tvalue.start_date.Value;
                        if (start_date < DateTime.Now && DateTime.Now < end_date)
                        {
                            rtn.bResult = true;
                        }
                        else
                        {
                            rtn.bResult = false;
                            rtn.errMsg = "会员已过期";
                        }
                    }
                    // This check runs after the date check and can overwrite its outcome. An
                    // expired member whose card is not stored-value gets this message instead, and
                    // a non-stored-value card is rejected even when the dates pass.
                    if (tvalue.is_spare != "1")
                    {
                        rtn.bResult = false;
                        rtn.errMsg = "非储值卡，不允许使用付款！";
                    }
                }
            }
            catch (System.Exception ex)
            {
                rtn.bResult = false;
                rtn.errMsg = ex.Message;
            }
            return rtn;
        }


        /// <summary>
        /// 会员消费扣款
        /// </summary>
        /// <param name="vipNo">会员号</param>
        /// <param name="vipPwd">会员密码</param>
        /// <param name="payAmt">付款金额</param>
        /// <returns>消费扣除会员储值金额结果</returns>
        public BizResult Pay(string vipNo, string vipPwd, decimal payAmt, bool isPass = true)
        {
            BizResult rtn = new BizResult();
            rtn.bResult = false;
            rtn.errMsg = "会员支付失败";
            try
            {
                BizVipInfo bll = new BizVipInfo();
                vip_infoParam vip = new vip_infoParam();

                vip.querType = "vip_no";
                vip.querValue = vipNo;
                vip.softid = SysParam.softId;
                // Looks the member up by vip_no, and only the first match is used below.
                var lstRtn = bll.Select(vip).LstResult;

                if (lstRtn == null || lstRtn.Count <= 0 )
                {
                    rtn.bResult = false;
                    rtn.errMsg = "没有查找到此会员";
                    return rtn;
                }
                else
                {
                    if (!lstRtn[0].is_valid)
                    {
                        rtn.bResult = false;
                        rtn.errMsg = "会员已过期";
                        return rtn;
                    }


                    // With isPass false the password is not checked at all. Otherwise the supplied
                    // value goes through HashEncode.DePwd and must exactly equal the stored
                    // vip_pass.
                    if (isPass)
                    {
                        vipPwd = HashEncode.DePwd(vipPwd);
                        if (vipPwd != lstRtn[0].vip_pass)
                        {
                            rtn.bResult = false;
                            rtn.errMsg = "会员密码不正确";
                            return rtn;
                        }
                    }


                    if (lstRtn[0].is_spare != "1")
                    {
                        rtn.bResult = false;
                        rtn.errMsg = "非储值卡，不允许使用付款！";
                        return rtn;
                    }


                    // Spendable balance is stored value plus given amount. With spare_amt 80 and
                    // totalgive_amt 20, a payAmt of 100 succeeds and 100.01 fails. Nothing is
                    // deducted here; on success the member record is returned in oResult.
                    if (Convert.ToDecimal(lstRtn[0].spare_amt) + Convert.ToDecimal(lstRtn[0].totalgive_amt) >= payAmt)
                    {
                        rtn.bResult = true;
                        rtn.oResult = lstRtn[0];
                        rtn.errMsg = "支付成功";
                    }
                    else
                    {
                        rtn.errMsg = string.Format("会员余额不足本次支付，付款金额为：{0}余额为：{1}", payAmt.ToString("0.00"), Utils.ToDecimal(Convert.ToDecimal(lstRtn[0].spare_amt) + Convert.ToDecimal(lstRtn[0].totalgive_amt)).ToString("0.00"));
                        // On a shortfall, oResult holds the combined balance as a decimal instead
                        // of a member record, so callers must check bResult before casting it.
                        rtn.oResult = Convert.ToDecimal(lstRtn[0].spare_amt) + Convert.ToDecimal(lstRtn[0].totalgive_amt);
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged, and the caller only sees the generic message, with bResult
                // still false from the default set at the start.
                Log.WriteLog(typeof(BizVipInfo), ex);
                rtn.errMsg = "异常错误";
            }

            return rtn;
        }


        /// <summary>
        /// 会员消费扣款默认定义
        /// </summary>
        /// <param name="param">销售参数模型</param>
        /// <returns>消费扣除会员储值金额结果</returns>
        public BizResult VipPayAmt(PosSaleParam param)
        {
            BizResult rtn = new BizResult();
            // A null param skips the request and returns the newly constructed BizResult
            // unchanged.
            if (param != null)
            {
                try
                {
                    param.bizType = BizType.付款验证;
                    param.softid=SysParam.softId;
                    rtn = AliSrvProxy.WebRequest(pubQueryModel.saleVipPay, param);
                }
                catch (System.Exception ex)
                {
                    rtn.bResult = false;
                    rtn.errMsg = ex.Message;
                }
            }
            return rtn;
        }


       /// <summary>
        /// 会员消费退款
       /// </summary>
        public BizResult VipBackPay(vip_flowParam param)
        {
            BizResult rtn = new BizResult();
            if (param != null)
            {
                try
                {
                    param.bizType = BizType.会员退款;
                    param.softid=SysParam.softId;
                    // Refunds also stamp the current branch, while VipPayAmt sends only softid and
                    // uses the saleVipPay model.
                    param.branch_no = SysParam.BranchNo;
                    rtn = AliSrvProxy.WebRequest(pubQueryModel.saleFlowLstQry, param);
                }
                catch (System.Exception ex)
                {
                    rtn.bResult = false;
                    rtn.errMsg = ex.Message;
                }
            }
            return rtn;
        }
        #endregion
    }
}
