using System;
using System.IO;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// [我店]会员 (042 FrmVipInfoDalneNia): 036 BizDalneNiaApi's calls relayed by the replacement (its PartnerAddress set
    /// to the partner stand-in, stubs/LoyaltyPartner, on its own port and data file): a member of the partner's data looked
    /// up by mobile (the screen showing its amount, can_payamt, as 可用余额), and a new mobile registered with the SMS code the
    /// partner handed out.
    /// </summary>
    [Collection("PosData")]
    public class PartnerRelayTests : CloudTerminal
    {
        [Fact]
        public void PartnerMember_LookedUpAndRegistered_ThroughTheRelay()
        {
            CentralServer.Company(9152);
            Assert.True(Login(9152, "1002", "123").bResult);
            string data = Path.Combine(Path.GetTempPath(), "partner-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(data, "{appId:'YOUR_APP_ID',appSecret:'YOUR_APP_SECRET',rate:10,scoreRate:1,codes:{},freezes:[],orders:[],"
                + "members:[{userId:'U000001',userMobile:'13900000001',realName:'王五',chiobeansNum:100,score:5,cumulativeChiobeans:300}]}");
            string oldAddress = global::CentralService.CentralPosService.PartnerAddress;
            global::CentralService.CentralPosService.PartnerAddress = "http://127.0.0.1:8099/";
            try
            {
                using (global::LoyaltyPartner.Program.Start("http://127.0.0.1:8099/", data))
                {
                    BizDalneNiaApi api = new BizDalneNiaApi();
                    GetVipMemoResponse found = api.GetVipMemo("13900000001");
                    DalneNiaApiResponse sent = api.SendRegisterCodeSms("13900000002");
                    string code = JObject.Parse(File.ReadAllText(data))["codes"].Value<string>("register:13900000002");
                    DalneNiaApiResponse wrong = api.Register(new RegisterVipRequest { userMobile = "13900000002", registerSmsCode = "x" + code });
                    DalneNiaApiResponse registered = api.Register(new RegisterVipRequest { userMobile = "13900000002", registerSmsCode = code });
                    GetVipMemoResponse added = api.GetVipMemo("13900000002");

                    Assert.True(found.success, found.msg);
                    Assert.Equal("王五", found.data.realName);
                    Assert.Equal("139****0001", found.data.desensitizeUserMobile);
                    Assert.Equal(100M, found.data.chiobeansNum);
                    Assert.Equal(10M, found.data.can_payamt);
                    using (FrmVipInfoDalneNia screen = new FrmVipInfoDalneNia(found.data))
                    {
                        screen.Show();
                        string shown = BackEnd.Tests.FoodPOS.ScreenSteps.Field<Label>(screen, "lblInfo").Text;
                        Assert.Contains("可用余额：10", shown);
                        Assert.DoesNotContain("可用余额：100", shown);
                    }
                    Assert.True(sent.success, sent.msg);
                    Assert.False(wrong.success);
                    Assert.True(registered.success, registered.msg);
                    Assert.True(added.success, added.msg);
                    Assert.Equal("U000002", added.data.userId);
                }
            }
            finally
            {
                global::CentralService.CentralPosService.PartnerAddress = oldAddress;
                File.Delete(data);
            }
        }
    }
}
