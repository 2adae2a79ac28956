using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// The Food POS login (FrmLogin, as Program opens it once the server answers with its company and branch)
    /// against the real Food POS server: an operator entered on the server signs in, and the login goes on to
    /// the branch's licence check, which a fresh install (no licence server, no trial) refuses.
    /// </summary>
    [Collection("Food POS server")]
    public class LoginTests
    {
        [Fact]
        public void An_operator_of_the_server_signs_in_up_to_the_licence_check()
        {
            ScreenSteps.Sql("insert ignore into bi_branch(softid,branch_no,branch_name,branch_status) values(@p0,@p1,@p2,'01')", 1, "0001", "总店");
            ScreenSteps.Sql("insert into sys_role(softid,role_id,role_name,pos_grant,pos_grant_val) values(@p0,@p1,@p2,'','')", 1, 71, "收银");
            ScreenSteps.Sql("insert into sys_oper(softid,oper_id,oper_name,role_id,oper_pw,oper_status,branch_no) values(@p0,@p1,@p2,@p3,@p4,'01',@p5)",
                1, "7101", "收银员", 71, HashEncode.GetMD5("123"), "0001");
            int softid;
            string branchNo;
            Assert.True(StaticCommon.GetMysqlSoftid(out softid));
            Assert.True(StaticCommon.GetMysqlBranchNo(out branchNo));
            SysParam.softId = softid;
            SysParam.BranchNo = branchNo;
            SysParam.IsCloudModel = false;

            FrmLogin login = null;
            ScreenSteps screen = new ScreenSteps()
                .Do("sign in", () =>
                {
                    ScreenSteps.Field<Control>(login, "txtUser").Text = "7101";
                    ScreenSteps.Field<Control>(login, "txtPwd").Text = "123";
                    ControlClick.Click(ScreenSteps.Field<Control>(login, "btnLogin"));
                })
                .Wait("the login to stop", () => ScreenSteps.Field<Control>(login, "labmsg").Text.StartsWith("登录失败"));
            screen.Run(() => login = new FrmLogin());

            Assert.Equal("登录失败！连接验证服务器异常", ScreenSteps.Field<Control>(login, "labmsg").Text);
            Assert.Equal(new[] { "连接验证服务器异常" }, screen.Messages);
            Assert.Equal("7101", SysParam.operId); // the server's answer to the sign-in
            Assert.Equal(1, ScreenSteps.Query("select count(*) from pos_log where oper_id=@p0 and oper_txt like '用户登录:7101%'", "7101").Rows[0][0].ToIntEx());
        }
    }
}
