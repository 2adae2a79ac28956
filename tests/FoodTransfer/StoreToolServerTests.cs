using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BackEnd.Tests.FoodPOSServer;
using MILELOR.Food.Transfer;
using MILELOR.Food.Transfer.Instal;
using Xunit;

namespace BackEnd.Tests.FoodTransfer
{
    /// <summary>
    /// 025's jobs on the store's own database and server: the backup of the database (023's
    /// MysqlBackupDatabase with the machine's mysqldump) and the service page's messages, which the
    /// server writes to its message store and 025's console polls.
    /// </summary>
    [Collection("Food POS server")]
    public class StoreToolServerTests
    {
        private readonly FoodPosServer server;

        public StoreToolServerTests(FoodPosServer server)
        {
            this.server = server;
        }

        [Fact]
        public void Backup_DumpsTheStoreDatabaseWithItsRoutines()
        {
            string file = Path.Combine(Path.GetTempPath(), "bwfood_backup_test.sql");
            File.Delete(file);
            string errMsg = string.Empty;

            Assert.True(DBCommon.MysqlBackupDatabase("bwfood", file, "bwfood", "bwfood", "3306", ref errMsg), errMsg);

            string dump = File.ReadAllText(file);
            File.Delete(file);
            Assert.Contains("CREATE TABLE `sys_system`", dump);
            Assert.Contains("PROCEDURE `prRe_data_clear`", dump);
        }

        [Fact]
        public void ServicePage_ShowsTheStateTheServerWrites()
        {
            server.Restart();
            // The console saves its database settings to the working folder's MILELOR.Food.ini when it closes.
            string ini = Path.Combine(Environment.CurrentDirectory, "MILELOR.Food.ini");
            string saved = File.Exists(ini) ? File.ReadAllText(ini) : null;
            try
            {
                using (FrmMain frm = new FrmMain())
                {
                    frm.Show();
                    RichTextBox messages = (RichTextBox)frm.Controls.Find("rtxShowMsg", true)[0];
                    DateTime deadline = DateTime.Now.AddSeconds(20);
                    while (!messages.Text.Contains("门店餐饮服务启动成功") && DateTime.Now < deadline)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    // The poll stops once the local services answer (the login's check).
                    typeof(FrmMain).GetField("ISShowMsg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, false);

                    Assert.Contains("门店餐饮服务已停止", messages.Text);
                    Assert.Contains("门店餐饮服务启动成功！" + FoodPosServer.Url, messages.Text);
                }
            }
            finally
            {
                if (saved != null)
                    File.WriteAllText(ini, saved);
                else
                    File.Delete(ini);
            }
        }
    }
}
