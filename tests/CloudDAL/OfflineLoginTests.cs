using System;
using System.IO;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    /// <summary>
    /// The offline login against the shipped local database: PosData.rar (built from 035's PosData scripts) unzipped
    /// into PosData as the Mains' CreateLocalDB does, upgraded as the loading screen does, with an operator and role
    /// the test adds.
    /// </summary>
    [Collection("PosData")]
    public class OfflineLoginTests : PosDataTest
    {
        public OfflineLoginTests()
        {
            string rar = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar");
            Assert.True(Zip.UnZip(rar, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            new BizUpgrade().Updata();
            Exec(DbOperate.Down,
                "insert into sys_role(softid,role_id,pos_grant,pos_grant_val) values(1,2,'A1,A2','5')",
                "insert into sys_oper(softid,oper_id,oper_name,oper_pw,branch_no,role_id,oper_status) values(1,'1002','clerk','" + HashEncode.DePwd("123") + "','0101',2,'01')");
            SysPara.Net = false;
            SysPara.VipNet = false;
        }

        [Fact]
        public void Login_Offline_FindsTheOperatorInDownPos()
        {
            LoginUserResult res = new BizSysOper().Login(new UserInfo { iSoftid = 1, sUserId = "1002", sUserPwd = "123", sIsfast = "0" });

            Assert.True(res.bResult, res.errMsg);
            Assert.Equal("0101", res.sBranch_no);
            Assert.Equal("A1,A2", res.sGrant);
            Assert.Equal("5", res.sGrantValue);
        }

        [Fact]
        public void Login_Offline_WrongPasswordIsRefused()
        {
            LoginUserResult res = new BizSysOper().Login(new UserInfo { iSoftid = 1, sUserId = "1002", sUserPwd = "124", sIsfast = "0" });

            Assert.False(res.bResult);
            Assert.Equal("用户名或密码错误", res.errMsg);
        }
    }
}
