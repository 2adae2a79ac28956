using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// The Cloud login (036 BizSysOper.Login, sent as UserLogin) against the replacement: the operator, role, branch and
    /// company that the back office put in its store.
    /// </summary>
    [Collection("PosData")]
    public class OnlineLoginTests : CloudTerminal
    {
        public OnlineLoginTests()
        {
            CentralServer.Company(9101);
        }

        [Fact]
        public void Login_Online_GetsTheSessionKeyAndTheOperatorsGrants()
        {
            LoginUserResult res = Login(9101, "1002", "123");

            Assert.True(res.bResult, res.errMsg);
            Assert.Equal(9101, res.softid);
            Assert.Equal("0001", res.sBranch_no);
            Assert.Equal("A1,A2", res.sGrant);
            Assert.Equal("一店", res.BranchInfo.branch_name);
            Assert.Equal(HashEncode.GetMD5("9101" + "1002" + "0001") + ",1002,0001,9101", HashEncode.DeKey(res.sKey));
        }

        [Fact]
        public void Login_Online_WrongPasswordIsRefused()
        {
            LoginUserResult res = Login(9101, "1002", "124");

            Assert.False(res.bResult);
            Assert.Equal("用户名或密码错误", res.errMsg);
        }
    }
}
