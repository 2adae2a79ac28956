using MILELOR.Food.Model;
using MILELOR.Food.POSSrv;
using BackEnd.Tests.FoodPOS;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodService
{
    /// <summary>
    /// The app entry of the Food POS server (063 PosSrv.IOSAndroidRequest): a few actions answer
    /// without the request check, every other one is answered only after its md5 check passes.
    /// </summary>
    public class PosSrvRequestCheckTests
    {
        private const string Key = "12345678abc";

        [Theory]
        [InlineData("Test", "none", "测试连接成功!")]
        [InlineData("nosuchaction", "valid", "接口未实现！")]
        [InlineData("getgrant", "wrong md5", "1003")]
        [InlineData("getgrant", "no key", "1012")]
        public void IOSAndroidRequest_ChecksTheRequestUnlessTheActionIsExempt(string action, string request, string expected)
        {
            string json = null, md5 = null, key = null;
            if (request != "none")
            {
                json = IOEDString.Request("{\"softid\":1}", Key.Substring(0, 8));
                md5 = HashEncode.GetMD5(json);
                key = Key;
                if (request == "wrong md5") md5 = HashEncode.GetMD5(json + "x");
                if (request == "no key") key = string.Empty;
            }

            string result = new PosSrv().IOSAndroidRequest(json, md5, key, action);

            if (request == "wrong md5" || request == "no key")
            {
                BizResult br = JsonHelp.ToObject<BizResult>(result);
                Assert.False(br.bResult);
                Assert.Equal(expected, br.sErrCode);
            }
            else
            {
                Assert.Equal(expected, result);
            }
        }
    }

    /// <summary>
    /// The app login (action login) against an operator on the Food POS server's database: the
    /// password is checked, and the answer does not carry the stored password.
    /// </summary>
    [Collection("Food POS server")]
    public class PosSrvLoginTests
    {
        [Fact]
        public void Login_ChecksThePasswordAndDoesNotSendTheStoredOne()
        {
            string stored = HashEncode.GetMD5("63pw");
            ScreenSteps.Sql("insert ignore into bi_branch(softid,branch_no,branch_name,branch_status) values(@p0,@p1,@p2,'01')", 1, "0001", "总店");
            ScreenSteps.Sql("insert into sys_role(softid,role_id,role_name,pos_grant,pos_grant_val) values(@p0,@p1,@p2,'','')", 1, 631, "点菜");
            ScreenSteps.Sql("insert into sys_oper(softid,oper_id,oper_name,role_id,oper_pw,oper_status,branch_no) values(@p0,@p1,@p2,@p3,@p4,'01',@p5)",
                1, "6301", "点菜员", 631, stored, "0001");

            foreach (string pw in new[] { "wrong", stored })
            {
                string json = IOEDString.Request(JsonHelp.ToString(new LoginUserParam { iSoftid = 1, sUserId = "6301", sUserPwd = pw, sBranch_no = "0001" }), "<JSON_DECRYPT_KEY>");
                string result = new PosSrv().IOSAndroidRequest(json, HashEncode.GetMD5(json), null, "login");

                Assert.Equal(pw == stored, JsonHelp.ToObject<LoginUserResult>(result).bResult);
                Assert.DoesNotContain(stored, result);
            }
        }
    }
}
