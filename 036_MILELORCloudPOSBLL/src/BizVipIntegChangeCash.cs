using System;
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 会员积分返利（积分转储值）, written from its caller (075 FrmPayScan): the rebate rules of the
    /// member service and the change of points into stored value, which the member screen
    /// FrmVipIntegChangeCash (042) sends through BizVipInfo in the same form.
    /// </summary>
    public class BizVipIntegChangeCash
    {
        /// <summary>
        /// 积分返现查询: every rebate rule of the account; an empty list when none come back.
        /// </summary>
        public List<vip_retuResult> GetVipRetuAmtList()
        {
            List<vip_retuResult> list = new List<vip_retuResult>();
            try
            {
                vip_retuResult param = new vip_retuResult();
                param.softid = SysPara.softid;
                Result result = new BizVipInfo().VipRequest(Condition.积分返现查询, param, "查询积分返现失败");
                if (result != null && result.bResult && result.oResult != null)
                    list = JsonHelp.ToObject<List<vip_retuResult>>(result.oResult.ToStringEx()) ?? list;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipIntegChangeCash), ex);
            }
            return list;
        }

        /// <summary>
        /// 积分转现金: integral points of the member become cash of stored value, as FrmVipIntegChangeCash
        /// writes the flow (oper_type "70"). The member type and the no-password flag of the caller
        /// have no field in the flow the service takes.
        /// </summary>
        public Result IntegralChangeCash(string vip_no, string viptype_no, decimal integral, decimal cash, string memo, bool verify)
        {
            vip_flowParam flow = new vip_flowParam();
            flow.softid = SysPara.softid;
            flow.vip_no = vip_no;
            flow.branch_no = SysPara.BranchNo;
            flow.oper_id = SysPara.operId;
            flow.jh_no = SysPara.Jh;
            flow.sheet_no = SysPara.DealNo;
            flow.oper_date = DateTime.Now;
            flow.oper_type = "70";
            flow.spare_cash = cash;
            flow.vip_integral = -integral;
            flow.oper_txt = string.Format("会员{0}，{1}积分转{2}储值,{3}", vip_no, integral, cash, memo);
            return new BizVipInfo().IntegralChangeCash(flow);
        }
    }
}
