using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Mobile.Frm;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.MobileFrm
{
    public class MobileFrmTests
    {
        /// <summary>
        /// Started the way the README starts it: the main form loads to its end (unpacking the
        /// local site database on the way) and the program keeps running until it is ended.
        /// </summary>
        [Fact]
        public void Program_LoadsMainForm()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MILELOR.Mobile.Frm.exe");
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", DateTime.Now.ToString("yyyyMMdd"), "Debug.log");
            long start = File.Exists(log) ? new FileInfo(log).Length : 0;
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\"");
            psi.WorkingDirectory = Path.GetDirectoryName(exe);
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                try
                {
                    bool loaded = false;
                    for (int i = 0; i < 200 && !loaded; i++)
                    {
                        Thread.Sleep(100);
                        if (File.Exists(log))
                            using (FileStream fs = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                fs.Seek(start, SeekOrigin.Begin);
                                loaded = new StreamReader(fs).ReadToEnd().Contains("FrmMain_Load11");
                            }
                    }
                    Assert.True(loaded);
                    Assert.False(p.HasExited);
                    Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mbservice.db")));
                }
                finally
                {
                    if (!p.HasExited) p.Kill();
                }
            }
        }

        /// <summary>
        /// 安装IIS环境 checks and sets up IIS off the UI thread: here the Windows setup (dism) can't
        /// start, the log box reports it and the button, disabled by the click, is enabled again.
        /// </summary>
        [Fact]
        public void InstallIIS_ReportsTheSetupAndEnablesTheButtonAgain()
        {
            using (FrmMain main = new FrmMain())
            {
                Assert.NotEqual(IntPtr.Zero, main.Handle);
                Control button = main.Controls.Find("btnIISHJ", true)[0];
                ControlClick.Click(button);
                Assert.False(button.Enabled);
                for (int i = 0; i < 200 && !button.Enabled; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.True(button.Enabled);
                Assert.Contains("环境异常", main.Controls.Find("rLog", true)[0].Text);
            }
        }

        /// <summary>
        /// 下一步 on the database page goes on to the site page, and its 上一步 back; the site page's deploy unpacks BWService.zip
        /// (020's site, which the build ships beside the program) into the site's folder; the IIS
        /// steps after it can't run here, and the deploy stops with the reason.
        /// </summary>
        [Fact]
        public void SitePage_FollowsTheDatabasePageAndDeployUnpacksTheSite()
        {
            using (FrmMain main = new FrmMain())
            {
                TabControl tabs = (TabControl)main.Controls.Find("tabDBSite", true)[0];
                tabs.SelectedTab = (TabPage)main.Controls.Find("tabDBConfig", true)[0];
                ControlClick.Click(main.Controls.Find("btnNextPageDB", true)[0]);
                Assert.Equal("tabSiteConfig", tabs.SelectedTab.Name);
                ControlClick.Click(main.Controls.Find("btnLastPageSite", true)[0]);
                Assert.Equal("tabDBConfig", tabs.SelectedTab.Name);
            }
            string site = Path.Combine(Tl.GetBaseDirectory, "BWV10Service");
            try
            {
                string path = string.Empty;
                Result result = new FrmWebStie().CreateWebsite("BWV10Service", "BWV10Service", "BWV10Service", "V10", null, "8080", "127.0.0.1", "0",
                    "127.0.0.1", "bw9ksyv10_a", "sa", "pw1", "1001", "lg1", "", "127.0.0.1", "8081", ref path);
                Assert.False(result.bResult);
                Assert.Contains("ldap", result.errMsg);
                Assert.True(File.Exists(Path.Combine(site, "Test.ashx")));
                Assert.True(File.Exists(Path.Combine(site, "config.xml")));
                Assert.True(File.Exists(Path.Combine(site, "bin", "MILELOR.Mobile.Srv.dll")));
            }
            finally
            {
                if (Directory.Exists(site)) Directory.Delete(site, true);
            }
        }

        /// <summary>
        /// The site list of FrmMain: a saved site is found again by server and database, an
        /// update replaces it, and a delete removes it (mbservice.db in the program folder).
        /// </summary>
        [Fact]
        public void SiteService_AddFindUpdateDelete()
        {
            BizSiteService mgr = new BizSiteService();
            mgr.AddFiled();
            string db = "db_" + Guid.NewGuid().ToString("N");
            mgr.AddSiteService(new bi_t_site_service() { db_server = "127.0.0.1", db_name = db, service_name = "BWV10Service", service_port = "8080" });

            Assert.Equal("8080", mgr.ExecSiteService("127.0.0.1", db).service_port);
            Assert.Null(mgr.ExecSiteService("127.0.0.2", db));

            mgr.UpdateSiteService(new bi_t_site_service() { db_server = "127.0.0.1", db_name = db, service_name = "BWV10Service", service_port = "9090" });
            Assert.Single(mgr.GetSiteList(mgr.GetSiteService(db)));
            Assert.Equal("9090", mgr.ExecSiteService("127.0.0.1", db).service_port);

            Assert.True(mgr.DeleteSiteService("127.0.0.1", db));
            Assert.Null(mgr.ExecSiteService("127.0.0.1", db));
        }

        /// <summary>
        /// Saving the form writes config.xml with the secrets encrypted; FrmMain_Load reads it
        /// back through BLUitils and decrypts them.
        /// </summary>
        [Fact]
        public void FrmConfig_SavesConfigThatLoadReadsBack()
        {
            string file = Path.Combine(Tl.GetBaseDirectory, "config.xml");
            lock (typeof(BackEnd.Tests.Mobile.BizCommandTests))
            {
                try
                {
                    FrmConfig.GetFrmConfig("127.0.0.1", "bw9ksyv10_a", "sa", "pw1", "127.0.0.1", "8080", "lg1", "1001", "BWV10Service", "/tmp/site",
                        "BWV10Service", "1", "0", "", "127.0.0.1", "8081", "0");
                    Server server = Xml.Load<Server>(file);
                    Assert.Equal("bw9ksyv10_a", server.ipAddr);
                    Assert.NotEqual("pw1", server.dbPwd);
                    Assert.Equal("pw1", EncryptUtil.Decrypt(server.dbPwd));
                    Assert.Equal("1001", EncryptUtil.Decrypt(server.softId));
                    Assert.Equal("lg1", EncryptUtil.Decrypt(server.lgPwd));
                    Assert.Equal("8081", server.WXPort);
                }
                finally
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// 保存 with a deploy that stops (here at the IIS service check) saves no site record for
        /// the server and database on the form.
        /// </summary>
        [Fact]
        public void Save_FailedDeploySavesNoSiteRecord()
        {
            string file = Path.Combine(Tl.GetBaseDirectory, "config.xml");
            string db = "bw9ksyv10_" + Guid.NewGuid().ToString("N");
            lock (typeof(BackEnd.Tests.Mobile.BizCommandTests))
            {
                string config = File.Exists(file) ? File.ReadAllText(file) : null;
                try
                {
                    new BizSiteService().AddFiled();
                    using (FrmMain main = new FrmMain())
                    {
                        Assert.NotEqual(IntPtr.Zero, main.Handle);
                        main.Controls.Find("txtSvrIp", true)[0].Text = "127.0.0.1";
                        main.Controls.Find("cmbSerTable", true)[0].Text = db;
                        ControlClick.Click(main.Controls.Find("btnSave", true)[0]);
                        Assert.Contains("IIS", main.Controls.Find("rLog", true)[0].Text);
                    }
                    Assert.Null(new BizSiteService().ExecSiteService("127.0.0.1", db));
                }
                finally
                {
                    new BizSiteService().DeleteSiteService("127.0.0.1", db);
                    if (config == null) File.Delete(file); else File.WriteAllText(file, config);
                }
            }
        }

        /// <summary>
        /// The upgrade runs the dated script folders newer than the database's version and not
        /// newer than the chosen time, oldest first; other folders are skipped.
        /// </summary>
        [Theory]
        [InlineData("", "2019-01-01,2019-03-01,2019-05-01")]
        [InlineData("2019-01-01 00:00:00", "2019-03-01,2019-05-01")]
        [InlineData("2019-05-01 00:00:00", "")]
        public void GetUpdateList_PicksFoldersAfterVersionUpToTime(string dbVer, string expected)
        {
            string dir = Path.Combine(Path.GetTempPath(), "sql_" + Guid.NewGuid().ToString("N"));
            foreach (string d in new[] { "2019-05-01", "2019-01-01", "2019-03-01", "2020-01-01", "readme" })
                Directory.CreateDirectory(Path.Combine(dir, d));
            try
            {
                List<FileItem> list = new FrmConfig().GetUpdateList(new DateTime(2019, 12, 31), dir, dbVer);
                Assert.Equal(expected, string.Join(",", list.Select(f => f.Name)));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The backup upload names the database type from the account set's prefix.
        /// </summary>
        [Theory]
        [InlineData("bw9ksyv10_001", "v10")]
        [InlineData("bwshop_001", "zm")]
        [InlineData("bwshopfz_001", "zmfz")]
        [InlineData("bwposwit_001", "zy")]
        [InlineData("bwerp_001", "erp")]
        [InlineData("other_001", "")]
        public void TableNameByType_NamesTypeFromPrefix(string table, string expected)
        {
            string typeName;
            new FrmDataOperation().TableNameByType(table, out typeName);
            Assert.Equal(expected, typeName);
        }
    }
}
