using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BackEnd.Tests.FoodPOS;
using BackEnd.Tests.FoodPOSServer;
using MILELOR.Food.Model;
using MILELOR.Food.Transfer;
using MILELOR.Food.Transfer.BLL;
using MILELOR.Food.Transfer.Instal;
using MILELOR.Utility;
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

        /// <summary>
        /// A sync pass's upload (054 BizUpload, which 025's windows run once the console's login has set the store's
        /// company, operator and branch), run in 025's output folder with its settings: it reads the paid sale from the
        /// store database of its MILELOR.Food.ini and sends it to the cloud service (aliSrv of its App.config), which
        /// does not run here; the failure is shown and the sale stays for the next pass.
        /// </summary>
        [Fact]
        public void SyncPass_FindsAPaidSaleAndKeepsItWhenTheCloudFails()
        {
            ScreenSteps.Sql("insert into pos_master (softid, sheet_no, branch_jg, oper_date, oper_id, jh_no, org_amt, real_amt, pay_amt, dr_no, pay_status) values (1, @p0, '0001', now(), '2501', '01', 20, 20, 20, 'T25', '02');"
                + "insert into pos_detail (softid, sheet_no, sheet_sort, oper_date, item_id, sub_qty, org_prc, real_prc, org_amt, real_amt) values (1, @p0, 1, now(), 25001, 2, 10, 10, 20, 20);"
                + "insert into pos_pay (softid, sheet_no, sheet_sort, oper_date, pay_type, pay_way, pay_amt, oper_id) values (1, @p0, 1, now(), '01', '100', 20, '2501');", "XS25001");
            string folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "025_MILELORFoodTransfer", "bin", "Debug"));
            AppDomain tool = AppDomain.CreateDomain("025", null, new AppDomainSetup { ApplicationBase = folder, ConfigurationFile = Path.Combine(folder, "MILELOR.Food.Transfer.exe.config") });
            try
            {
                string payload;
                string[] shown = ((SalesPass)tool.CreateInstanceFromAndUnwrap(typeof(SalesPass).Assembly.Location, typeof(SalesPass).FullName)).Run(out payload);

                Assert.Contains("正在获取门店销售数据", shown);
                Assert.Contains("\"sheet_no\":\"XS25001\"", payload);
                Assert.StartsWith("销售数据上传出错", shown.Last());
                Assert.Equal(1, ScreenSteps.Query("select count(*) from pos_master where sheet_no=@p0", "XS25001").Rows[0][0].ToIntEx());
            }
            finally
            {
                AppDomain.Unload(tool);
            }
        }

        /// <summary>The sales upload of a sync pass, in the domain of 025's folder; gives the messages shown and the data sent.</summary>
        public sealed class SalesPass : MarshalByRefObject
        {
            public string[] Run(out string payload)
            {
                SysParam.softId = 1;
                SysParam.operId = "2501";
                SysParam.BranchNo = "0001";
                List<string> shown = new List<string>();
                BizUpload upload = new BizUpload();
                upload.UpShowMsg += (msg, ok) => shown.Add(msg);
                upload.UpPosSaleData(HashEncode.GetKey("1", "2501", "0001"), UpInfo.PayLog); // the sync window's first kind
                payload = BizUpload.upData as string;
                return shown.ToArray();
            }
        }

        [Fact]
        public void Close_SavesTheIntervalBesideTheProgramFromAnotherWorkingFolder()
        {
            string ini = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MILELOR.Food.ini");
            string saved = File.Exists(ini) ? File.ReadAllText(ini) : null;
            string cwd = Environment.CurrentDirectory;
            string other = Path.Combine(Path.GetTempPath(), "025-cwd");
            try
            {
                Directory.CreateDirectory(other);
                Environment.CurrentDirectory = other;
                new IniFile(ini).IniWriteValue("SETTIME", "TransTime", "");
                using (FrmMain frm = new FrmMain())
                {
                    frm.Show();
                    typeof(FrmMain).GetField("ISShowMsg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, false);
                    ((NumericUpDown)frm.Controls.Find("upTime", true)[0]).Value = 9;
                    frm.Close();
                }

                Assert.Equal("9", new IniFile(ini).IniReadValue("SETTIME", "TransTime"));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Directory.Delete(other, true);
                if (saved != null)
                    File.WriteAllText(ini, saved);
                else
                    File.Delete(ini);
            }
        }

        [Fact]
        public void ServicePage_ShowsTheStateTheServerWrites()
        {
            server.Restart();
            // The console saves its database settings to the MILELOR.Food.ini beside the program when it closes.
            string ini = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MILELOR.Food.ini");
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
