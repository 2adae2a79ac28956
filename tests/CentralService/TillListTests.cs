using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BackEnd.Tests.CloudPOS;
using BackEnd.Tests.FoodPOSServer;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using static BackEnd.Tests.CloudPOS.LoadingScreen;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// A new till's first online login on the retail POS (064 from its loading screen, once the trust check has passed):
    /// the login asks for the till number before the first download, and the till list (042 FrmSelJH) holds the
    /// branch's tills of the replacement's store (sys_jh, in the standard download list); closed and confirmed (确定), it
    /// leaves the login without a till.
    /// </summary>
    [Collection("PosData")]
    public class TillListTests : CloudTerminal
    {
        private readonly List<string> messages = new List<string>();

        public TillListTests()
        {
            CentralServer.Company(7);
            CentralServer.Sql(
                "insert or replace into sys_jh(softid,branch_no,jh_no,jh_name) values(7,'0001','01','一号机'),(7,'0001','02','二号机'),(7,'0002','01','二店一号机')",
                "insert or ignore into cm_trans(softid,table_id) values(-1,'sys_jh')");
        }

        [Fact]
        public void FirstOnlineLogin_ListsTheBranchsTills_TheChosenOneOpensTheSaleScreen()
        {
            string[] seen;
            using (ProgramDomain program = new ProgramDomain())
            {
                seen = program.Create<NewTill>().Login(CentralServer.Url);
            }

            Assert.Equal(new[] { "01 一号机,02 二号机", "02", "MILELOR.Cloud.POS.FrmMain" }, seen);
            Assert.Equal("02", Column(Select(DbOperate.Down, "select sys_value from sys_param where sys_id='10040001'"), "sys_value"));
            Assert.Equal("矿泉水", Column(Select(DbOperate.Down, "select item_name from bi_item where softid=7"), "item_name"));
        }

        [Fact]
        public void SecondOnlineLogin_OfTheSameTill_OpensTheSaleScreenStraightAway()
        {
            string[] seen;
            using (ProgramDomain program = new ProgramDomain())
            {
                NewTill till = program.Create<NewTill>();
                till.Login(CentralServer.Url);
                seen = till.LoginAgain();
            }

            Assert.Equal(new[] { "MILELOR.Cloud.POS.FrmMain", "02", "" }, seen);
        }

        [Fact]
        public void FirstOnlineLogin_TillListClosedAndConfirmed_TheLoginStops()
        {
            string[] keys = { "Service", "VipService" };
            string[] services = keys.Select(k => System.Configuration.ConfigurationManager.AppSettings[k]).ToArray();
            foreach (string key in keys) FoodPosServer.SetAppSetting(key, EncryptUtil.Encrypt(CentralServer.Url));
            try
            {
                LoadingScreen.Run(typeof(FrmMain).Assembly, PosTrade.超市版, messages, WithoutExitPrompt, Steps(
                    Login<FrmLogin>(),
                    // Under Mono the list shows while its Load runs the download.
                    Wait(() => Open<FrmSelJH>() != null && Open<FrmDownData>() == null),
                    Do(() => ControlClick.Click(Field<Control>(Open<FrmSelJH>(), "btnClose"))),
                    Yes("您没有选择机号就要退出吗？"),
                    Wait(() => Open<FrmSelJH>() == null)));
            }
            finally
            {
                for (int i = 0; i < keys.Length; i++) FoodPosServer.SetAppSetting(keys[i], services[i]);
            }

            Assert.Equal("未设置机号，请设置好机号再试", messages.Last());
        }
    }

    /// <summary>
    /// The screens' side of the first test, made in the program's domain (its sale screen's network checks go on until
    /// the domain goes).
    /// </summary>
    public class NewTill : MarshalByRefObject
    {
        /// <summary>
        /// The online login with the Service and VipService settings naming the central service at url; on the till list
        /// the second till is chosen. Returns the tills listed, the till number taken and the screen then open.
        /// </summary>
        public string[] Login(string url)
        {
            FoodPosServer.SetAppSetting("Service", EncryptUtil.Encrypt(url));
            FoodPosServer.SetAppSetting("VipService", EncryptUtil.Encrypt(url));
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(new SetupSet { setupOpSet = new SetupOpSet { PosMainStyle = 0 } });
            string listed = null, opened = null;
            try
            {
                LoadingScreen.Run(typeof(FrmMain).Assembly, PosTrade.超市版, new List<string>(), WithoutExitPrompt, Steps(
                    Login<FrmLogin>(),
                    Wait(() => Open<FrmSelJH>() != null && Field<DataGridView>(Open<FrmSelJH>(), "dgvJHlist").Rows.Count > 0),
                    Do(() =>
                    {
                        DataGridView list = Field<DataGridView>(Open<FrmSelJH>(), "dgvJHlist");
                        listed = string.Join(",", list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colJHNo"].Value + " " + r.Cells["colJHName"].Value));
                        list.CurrentCell = list.Rows[1].Cells[0];
                        ControlClick.Click(Field<Control>(Open<FrmSelJH>(), "btnSet"));
                    }),
                    Wait(() => (opened = Open<FrmMain>()?.GetType().FullName) != null)));
            }
            finally
            {
                if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
            }
            return new[] { listed, SysPara.Jh, opened };
        }

        /// <summary>
        /// The next online login of the till, the settings kept from Login. Returns the first of the till list and the sale
        /// screen to open, the till number taken and the messages shown.
        /// </summary>
        public string[] LoginAgain()
        {
            string opened = null;
            List<string> messages = new List<string>();
            SysPara.Jh = null;
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(new SetupSet { setupOpSet = new SetupOpSet { PosMainStyle = 0 } });
            try
            {
                LoadingScreen.Run(typeof(FrmMain).Assembly, PosTrade.超市版, messages, WithoutExitPrompt, Steps(
                    Login<FrmLogin>(),
                    Wait(() => (opened = (Open<FrmSelJH>() ?? (Form)Open<FrmMain>())?.GetType().FullName) != null)));
            }
            finally
            {
                if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
            }
            return new[] { opened, SysPara.Jh, string.Join(",", messages) };
        }
    }
}
