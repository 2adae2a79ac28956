using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using TransferResult = MILELOR.Cloud.POS.Transfer.Model.Result;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// A new till's first download (044 BizDownData, as the Cloud logins and 009/031's download screens run it) from
    /// the replacement into a fresh PosData: the standard download list, the operators and the items arrive, after
    /// which the operator logs in offline; later downloads carry only what changed.
    /// </summary>
    [Collection("PosData")]
    public class DownloadTests : CloudTerminal
    {
        public DownloadTests()
        {
            CentralServer.Company(9102);
            Assert.True(Login(9102, "1002", "123").bResult);
        }

        private static TransferResult Download()
        {
            return new BizDownData().GetData(null, SysPara.svrAddr, SysPara.Key, "9102", "zip");
        }

        private static bool HasNewData()
        {
            return new BizDownData().IsDownData(SysPara.svrAddr, SysPara.Key, SysPara.BranchNo, "9102").bResult;
        }

        [Fact]
        public void Download_IntoAFreshTill_ThenTheOperatorLogsInOffline()
        {
            Assert.True(HasNewData());

            TransferResult result = Download();

            Assert.True(result.bResult, result.errMsg);
            Assert.Equal("bi_branch,bi_item,sys_oper,sys_role", Column(Select(DbOperate.Down, "select table_id from cm_trans where softid=9102 order by table_id"), "table_id"));
            Assert.Equal("矿泉水", Column(Select(DbOperate.Down, "select item_name from bi_item where softid=9102"), "item_name"));
            SysPara.Net = false;
            LoginUserResult offline = new BizSysOper().Login(new UserInfo { iSoftid = 9102, sUserId = "1002", sUserPwd = "123", sIsfast = "0" });
            Assert.True(offline.bResult, offline.errMsg);
            Assert.Equal("A1,A2", offline.sGrant);
        }

        [Fact]
        public void Download_Again_CarriesOnlyTheRowsChangedSince()
        {
            Assert.True(Download().bResult);
            Assert.False(HasNewData());

            CentralServer.Sql("update bi_item set sale_prc=3 where softid=9102 and item_id=11");

            Assert.True(HasNewData());
            Assert.True(Download().bResult);
            Assert.Equal("3", Column(Select(DbOperate.Down, "select cast(sale_prc as text) as p from bi_item where softid=9102"), "p"));
            Assert.Equal("1", Column(Select(DbOperate.Down, "select count(*) as n from cm_trans where softid=9102 and table_id='bi_item'"), "n"));
        }
    }
}
