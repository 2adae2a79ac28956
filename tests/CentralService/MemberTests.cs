using System.Collections.Generic;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// A member looked up by the Cloud member screens (036 BizVipInfo) at the member address, and its stored value
    /// topped up as the top-up screen (042 FrmVipStoreNewNew.OpStore) sends it (insert_upd_vip_info_pay, the service's
    /// Viprecharge).
    /// </summary>
    [Collection("PosData")]
    public class MemberTests : CloudTerminal
    {
        public MemberTests()
        {
            CentralServer.Company(9104);
            CentralServer.Sql("insert or replace into vip_info(softid,vip_no,vip_name,vip_mobile,viptype_no,is_spare,spare_amt,vip_integral) values(9104,'V001','张三','13800000001','01','1',50,10)");
            Assert.True(Login(9104, "1002", "123").bResult);
        }

        /// <summary>The request of OpStore for one top-up (jiajian_type 0) or take-off (1).</summary>
        private static Result Recharge(int operType, decimal cash, decimal give)
        {
            vip_infoResult vip = new vip_infoResult
            {
                softid = SysPara.softid, vip_no = "V001", branch_no = SysPara.BranchNo, pub_branch = SysPara.BranchNo, oper_id = SysPara.operId,
                jiajian_type = operType, add_cash = cash, give_amt = give, pay_way = "100", pay_way_name = "现金", vip_integral = 0,
                add_memo = "会员V001储值加减" + cash, deal_no = SysPara.DealNo, operDate = System.DateTime.Now
            };
            string encrypt = IOEDString.Request(JsonHelp.ToString(vip), SysPara.Key.Substring(0, 8));
            Result ret = PosProxy.NetRequest(Condition.insert_upd_vip_info_pay, encrypt, HashEncode.GetMD5(encrypt), SysPara.Key);
            Assert.True(ret.bResult, ret.errMsg);
            return JsonHelp.ToObject<Result>(ret.oResult.ToStringEx());
        }

        [Fact]
        public void Member_LookedUpAndToppedUp()
        {
            List<vip_infoResult> found = new BizVipInfo().GetVipInfosQuery("13800000001");
            Assert.Equal("张三", Assert.Single(found).vip_name);
            Assert.Equal(50M, found[0].spare_amt);

            Result topUp = Recharge(0, 30M, 5M);

            Assert.True(topUp.bResult, topUp.errMsg);
            Assert.Equal(85M, Assert.Single(new BizVipInfo().GetVipInfos("V001")).spare_amt);
            Assert.Equal("CZ", Column(CentralServer.Query("select flow_type from vip_flow where softid=9104 and vip_no='V001'"), "flow_type"));
        }

        [Fact]
        public void TakeOff_MoreThanTheBalance_IsRefused()
        {
            Result takeOff = Recharge(1, 60M, 0M);

            Assert.False(takeOff.bResult);
            Assert.Equal("会员余额不足", takeOff.errMsg);
            Assert.Equal(50M, Assert.Single(new BizVipInfo().GetVipInfos("V001")).spare_amt);
        }
    }
}
