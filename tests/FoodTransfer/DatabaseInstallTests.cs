using System;
using System.IO;
using System.Windows.Forms;
using MILELOR.Food.Transfer.Instal;
using Xunit;

namespace BackEnd.Tests.FoodTransfer
{
    /// <summary>
    /// 023's install of the store database (DBCommon.MySqlRestoreMSDB, whose loader 025 uses): it creates the
    /// database and loads mysqlfood.sql from Update\updata\food beside the program with the mysql client,
    /// here the machine's client on PATH (MariaDB of .ci/run, user bwfood with rights on bwfood_install).
    /// </summary>
    public class DatabaseInstallTests
    {
        private const string Server = "server=127.0.0.1;port=3306;user id=bwfood;pwd=bwfood;pooling=false;Connection Timeout=5;charset=utf8";

        [Fact]
        public void MySqlRestoreMSDB_CreatesTheDatabaseAndLoadsTheSchema()
        {
            // The program's folder, as the install reads it, is the test host's: the schema that 023 ships
            // (copied beside the tests) is put where the install looks for it.
            string startup = Application.StartupPath;
            string script = startup + "\\Update\\updata\\food\\mysqlfood.sql";
            string folder = Path.Combine(startup, "Update");
            bool staged = !Directory.Exists(folder);
            if (staged)
            {
                Directory.CreateDirectory(Path.Combine(folder, "updata", "food"));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update", "updata", "food", "mysqlfood.sql"), script);
            }
            try
            {
                DBHelperMySQL.ExecuteSql(Server, "drop database if exists bwfood_install");
                string errMsg = string.Empty;

                Assert.True(DBCommon.MySqlRestoreMSDB(ref errMsg, "bwfood_install", Server, "bwfood", "bwfood", "3306"), errMsg);

                string database = Server + ";database=bwfood_install";
                Assert.Equal("0", DBCommon.GetDBVersion(database, "11111"));
                // The routines come in only through the client's DELIMITER blocks.
                Assert.NotEqual("0", DBHelperMySQL.GetSingleObj(database, "select count(*) from information_schema.routines where routine_schema='bwfood_install'").ToString());
            }
            finally
            {
                if (staged)
                {
                    File.Delete(script);
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public void MySqlRestoreMSDB_fails_when_the_account_may_not_create_the_database()
        {
            string errMsg = string.Empty;

            Assert.False(DBCommon.MySqlRestoreMSDB(ref errMsg, "bwfood_noright", Server, "bwfood", "bwfood", "3306"));
            Assert.NotEqual(string.Empty, errMsg);
        }
    }
}
