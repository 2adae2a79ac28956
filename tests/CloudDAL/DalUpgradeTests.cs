using System;
using System.IO;
using MILELOR.Cloud.POS.BLL;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    /// <summary>
    /// The loading screen's upgrade of the local database (036 BizUpgrade, 035 DalUpgrade) on the shipped PosData.rar.
    /// </summary>
    [Collection("PosData")]
    public class DalUpgradeTests : PosDataTest
    {
        /// <summary>
        /// A till whose Up.pos has no recorded version runs every upload step at its next start, the one that drops and
        /// makes pos_payment again among them; that start records the version in Up.pos, so the start after it keeps
        /// the bank-payment lines.
        /// </summary>
        [Fact]
        public void SecondStart_KeepsTheBankPaymentLines()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Up, "delete from sys_param where softid=0 and sys_id='1015'");
            new BizUpgrade().Updata();
            Exec(DbOperate.Up, "insert into pos_payment(softid,sheet_no,paysheet_no,branch_no,jh_no,pay_way,pay_amt) values(1,'S0001','P0001','0001','01','BK',12.5)");

            new BizUpgrade().Updata();

            Assert.Equal("P0001", Column(Select(DbOperate.Up, "select paysheet_no from pos_payment"), "paysheet_no"));
        }

        /// <summary>
        /// The upload steps drop the deals' payment-sum view to change it; after a full run the view is there again.
        /// </summary>
        [Fact]
        public void FullUpgrade_LeavesTheDealSumView()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Up, "delete from sys_param where softid=0 and sys_id='1015'");

            new BizUpgrade().Updata();

            Assert.Equal("pos_v_deal_sum", Column(Select(DbOperate.Up, "select name from sqlite_master where type='view' and name='pos_v_deal_sum'"), "name"));
        }
    }
}
