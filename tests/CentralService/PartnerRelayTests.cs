using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Utility;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// [我店]会员 (042 FrmVipInfoDalneNia): 036 BizDalneNiaApi's calls relayed by the replacement (its PartnerAddress set
    /// to the partner stand-in, stubs/LoyaltyPartner, on its own port and data file): a member of the partner's data looked
    /// up by mobile (its amount, can_payamt, in fen, shown and offered as yuan), and a new mobile registered with the SMS
    /// code the partner handed out.
    /// </summary>
    [Collection("PosData")]
    public class PartnerRelayTests : CloudTerminal
    {
        [Fact]
        public void PartnerMember_LookedUpAndRegistered_ThroughTheRelay()
        {
            WithPartner((api, data) =>
            {
                GetVipMemoResponse found = api.GetVipMemo("13900000001");
                DalneNiaApiResponse sent = api.SendRegisterCodeSms("13900000002");
                string code = JObject.Parse(File.ReadAllText(data))["codes"].Value<string>("register:13900000002");
                DalneNiaApiResponse wrong = api.Register(new RegisterVipRequest { userMobile = "13900000002", registerSmsCode = "x" + code });
                DalneNiaApiResponse registered = api.Register(new RegisterVipRequest { userMobile = "13900000002", registerSmsCode = code });
                GetVipMemoResponse added = api.GetVipMemo("13900000002");

                Assert.True(found.success, found.msg);
                Assert.Equal("王五", found.data.realName);
                Assert.Equal("139****0001", found.data.desensitizeUserMobile);
                Assert.Equal(125M, found.data.chiobeansNum);
                Assert.True(sent.success, sent.msg);
                Assert.False(wrong.success);
                Assert.True(registered.success, registered.msg);
                Assert.True(added.success, added.msg);
                Assert.Equal("U000002", added.data.userId);
            });
        }

        /// <summary>
        /// The member's 125 beans at 10 a yuan are 1250 fen (can_payamt): the member screen shows 12.50 available, and
        /// 抵用券支付 (042 FrmChaoDouPay, given can_payamt as 064 FrmPayNew gives it; the pay screen's button stands behind
        /// the [我店] grant file) offers 12.50 of a 20.00 sale and takes it.
        /// </summary>
        [Fact]
        public void PartnerMember_AvailableInFen_ShownAndOfferedAsYuan()
        {
            VipInfoDalneNia member = null;
            WithPartner((api, data) => member = api.GetVipMemo("13900000001").data);

            Assert.Equal(1250M, member.can_payamt);
            using (FrmVipInfoDalneNia screen = new FrmVipInfoDalneNia(member))
            {
                screen.Show();
                Assert.Contains("可用余额：12.50" + Environment.NewLine, BackEnd.Tests.FoodPOS.ScreenSteps.Field<Label>(screen, "lblInfo").Text);
            }
            using (FrmChaoDouPay pay = new FrmChaoDouPay { orderAmt = 20M, retuAmt = Utils.ToDecimal(member.can_payamt) })
            {
                pay.Show();
                string offered = BackEnd.Tests.FoodPOS.ScreenSteps.Field<TextBox>(pay, "txtAmt").Text;
                typeof(FrmChaoDouPay).GetMethod("Ok", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pay, null);
                Assert.Equal("12.50", offered);
                Assert.Equal(DialogResult.OK, pay.DialogResult);
                Assert.Equal(12.50M, pay.retuAmt);
            }
        }

        /// <summary>Logs the till in and runs the steps against the partner stand-in, serving a data file of one member.</summary>
        private void WithPartner(Action<BizDalneNiaApi, string> steps)
        {
            CentralServer.Company(9152);
            Assert.True(Login(9152, "1002", "123").bResult);
            string data = Path.Combine(Path.GetTempPath(), "partner-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(data, "{appId:'YOUR_APP_ID',appSecret:'YOUR_APP_SECRET',rate:10,scoreRate:1,codes:{},freezes:[],orders:[],"
                + "members:[{userId:'U000001',userMobile:'13900000001',realName:'王五',chiobeansNum:125,score:5,cumulativeChiobeans:300}]}");
            string oldAddress = global::CentralService.CentralPosService.PartnerAddress;
            global::CentralService.CentralPosService.PartnerAddress = "http://127.0.0.1:8099/";
            try
            {
                using (global::LoyaltyPartner.Program.Start("http://127.0.0.1:8099/", data))
                    steps(new BizDalneNiaApi(), data);
            }
            finally
            {
                global::CentralService.CentralPosService.PartnerAddress = oldAddress;
                File.Delete(data);
            }
        }
    }
}
