using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MySql.Data.MySqlClient;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// The checkout bill (Find) prints with the layout named in PrintSetup.BillOfAccountsName, the
    /// pre-bill with PreplayTheBillName; a till whose chosen layout is not loaded gets the
    /// template error and prints nothing.
    /// </summary>
    public class BillTemplateSelectionTests : IDisposable
    {
        private const string TemplateError = "打印模板获取失败，请尝试重启程序！";
        private readonly string oldBill = PosConfig.PosInstance.PrintSetup.BillOfAccountsName;
        private readonly string oldPre = PosConfig.PosInstance.PrintSetup.PreplayTheBillName;
        private readonly Dictionary<string, List<NewPrintTmplate>> oldBills = NewStaPrint.DicBillOfAccounts;
        private readonly Dictionary<string, List<NewPrintTmplate>> oldPres = NewStaPrint.DicPreplayTheBill;

        public void Dispose()
        {
            PosConfig.PosInstance.PrintSetup.BillOfAccountsName = oldBill;
            PosConfig.PosInstance.PrintSetup.PreplayTheBillName = oldPre;
            NewStaPrint.DicBillOfAccounts = oldBills;
            NewStaPrint.DicPreplayTheBill = oldPres;
        }

        [Theory]
        [InlineData(true, "001", "002", false)]   // bill layout 001 is loaded
        [InlineData(false, "001", "002", true)]   // pre-bill layout 002 is not loaded
        [InlineData(true, "009", "001", true)]    // the pre-bill's 001 does not stand for the bill
        public void Bill_uses_the_layout_chosen_for_its_kind(bool find, string billName, string preName, bool templateError)
        {
            PosConfig.PosInstance.PrintSetup.BillOfAccountsName = billName;
            PosConfig.PosInstance.PrintSetup.PreplayTheBillName = preName;
            List<NewPrintTmplate> layout = new List<NewPrintTmplate> { new NewPrintTmplate { Name = "Taste", IsPrint = true } };
            NewStaPrint.DicBillOfAccounts = new Dictionary<string, List<NewPrintTmplate>> { { "001", layout } };
            NewStaPrint.DicPreplayTheBill = new Dictionary<string, List<NewPrintTmplate>> { { "001", layout } };

            string errMsg = string.Empty;
            // no sale: past the layout choice the bill fails on its missing data instead
            bool printed = new BizPrint().NewPrintDate(null, find, ref errMsg);

            Assert.False(printed);
            Assert.Equal(templateError, errMsg == TemplateError);
        }
    }

    /// <summary>
    /// The database check at login (BizSystem.UpdateDownDBScript): the scripts of Updata.bin
    /// numbered above the version kept in sys_system (11111) run in number order and the version
    /// moves to the last one; rebuild runs them all.
    /// </summary>
    [Collection("MySQL")]
    public class LocalDatabaseUpgradeTests : IDisposable
    {
        private readonly string scriptFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Updata.bin");

        public LocalDatabaseUpgradeTests()
        {
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            DBHelperMySQL.ExecuteSql("drop table if exists sys_system");
            DBHelperMySQL.ExecuteSql("drop table if exists t_upgrade");
            DBHelperMySQL.ExecuteSql("create table sys_system(softid int, sys_id varchar(20), sys_value varchar(200))");
            DBHelperMySQL.ExecuteSql("insert into sys_system(softid, sys_id, sys_value) values(7, '11111', '2')");
            DBHelperMySQL.ExecuteSql("create table t_upgrade(id int)");

            File.Delete(scriptFile);
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + scriptFile))
            {
                conn.Open();
                SQLiteCommand cmd = conn.CreateCommand();
                // 10 sorts after 9 and 2 only as a number
                cmd.CommandText = "create table configure(number varchar(20), sql text);" +
                    "insert into configure values('10', 'alter table t_upgrade add column b int');" +
                    "insert into configure values('1', 'insert into t_upgrade(id) values(1)');" +
                    "insert into configure values('9', 'alter table t_upgrade add column a int');";
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            File.Delete(scriptFile);
            DBHelperMySQL.ExecuteSql("drop table if exists t_upgrade");
            DBHelperMySQL.ExecuteSql("drop table if exists sys_system");
        }

        [Theory]
        [InlineData(false, 0)]
        [InlineData(true, 1)]
        public void Scripts_after_the_stored_version_run_and_move_it(bool rebuild, int rowsOfScript1)
        {
            Assert.True(BizSystem.UpdateDownDBScript(7, rebuild));

            DataTable t = DBHelperMySQL.QueryTable("select id, a, b from t_upgrade");
            Assert.Equal(rowsOfScript1, t.Rows.Count);
            Assert.Equal("10", DBHelperMySQL.GetSingle("select sys_value from sys_system where softid=@softid and sys_id='11111'",
                new MySqlParameter("@softid", 7)));
        }
    }
}
