using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Helper;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Cloud.POS;
using Xunit;
using static BackEnd.Tests.CloudPOS.LoadingScreen;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// The retail POS (064) from its loading screen, as its Main opens it (FrmLoadingNew) once the
    /// trust check has passed: no central service answers, so the cashier chooses the offline
    /// login; an operator added to the local database logs in and LoginHelper.ShowMain opens the
    /// sale screen of the PosMainStyle setting.
    /// </summary>
    [Collection("PosData")]
    public class PosStartTests : PosDataTest
    {
        private static readonly Assembly pos = typeof(LoadingHelper).Assembly;
        private readonly List<string> messages = new List<string>();

        [Fact]
        public void LoadingScreen_OfflineLogin_OpensTheSaleScreenOfPosMainStyle()
        {
            LocalData();
            string opened = null;
            Run(
                Offline(),
                Login<FrmLogin>(),
                Wait(() => (opened = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Assembly == pos).Select(f => f.GetType().FullName).LastOrDefault(n => n.Contains("Main"))) != null));

            Assert.Equal("MILELOR.Cloud.POS.FrmMain", opened);
            Assert.Equal("1002", SysPara.operId);
            Assert.Equal("75", SysPara.Jh);
            // The login is logged, with the program's version.
            Assert.StartsWith("用户登录1002；版本号：", Column(Select(DbOperate.Up, "select oper_txt from pos_log where oper_type='" + (int)LogType.LOGIN + "'"), "oper_txt"));
        }

        /// <summary>
        /// The branch's own scale-label settings (sys_system_branch of 0022: format 98, an 18-digit label holding the
        /// unit price and the weight, two price and three weight decimals) are in force from the login on: at the
        /// default style (FrmMain) a label of the apples' 1.500 kg at 20.00 a kilo sells that weight at that price.
        /// </summary>
        [Fact]
        public void LoadingScreen_OfflineLogin_TheBranchsScaleSettingsReadTheLabels()
        {
            LocalData();
            Exec(DbOperate.Down, ScaleLabels.Apples,
                "insert into sys_system_branch(softid,branch_no,sys_id,sys_value) values(7,'0022','elebarCodeType','98')",
                "insert into sys_system_branch(softid,branch_no,sys_id,sys_value) values(7,'0022','elescalageAmt','2')",
                "insert into sys_system_branch(softid,branch_no,sys_id,sys_value) values(7,'0022','elescalageQty','3')");
            Exec(DbOperate.Up, "insert into pos_deal(softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt) values(7,'D0001','75','0022','1002','2025-01-01 08:00:00',0)");
            // As the program starts: no branch before the login.
            SysPara.BranchNo = null;
            string lines = null;
            Run(
                Offline(),
                Login<FrmLogin>(),
                Wait(() => Open<FrmMain>() != null),
                Do(() => Enter(Field<Control>(Open<FrmMain>(), "txtBarcode"), "223141502000015007")),
                Wait(() => FrmMain.listUserItem.Count == 1),
                Do(() => lines = ScaleLabels.Lines(FrmMain.listUserItem)));

            Assert.Equal("1.5@20.00=30.00", lines);
        }

        /// <summary>
        /// The local database with what the till holds of company 7: its operator 1002 (password 123) of branch 0022,
        /// whose role grants pay (A1), and till 75 of that branch.
        /// </summary>
        private static void LocalData()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down,
                "insert into sys_role(softid,role_id,pos_grant,pos_grant_val) values(7,1,'A1','')",
                "insert into sys_oper(softid,oper_id,oper_name,oper_pw,branch_no,role_id,oper_status) values(7,'1002','收银员','" + HashEncode.GetMD5("123") + "','0022',1,'01')",
                "insert into sys_param(softid,sys_id,sys_value,is_disp) values(7,'10040022','75','1')");
        }

        /// <summary>
        /// The program run from its loading screen, with style 0 without the AI scale (FrmMain) in the settings; the
        /// steps taken on it.
        /// </summary>
        private void Run(params object[] steps)
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(new SetupSet { setupOpSet = new SetupOpSet { PosMainStyle = 0 } });
            SysPara.LostNet = false;
            try
            {
                LoadingScreen.Run(pos, PosTrade.超市版, messages, WithoutExitPrompt, Steps(steps));
            }
            finally
            {
                if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
                SysPara.Net = false;
            }
        }
    }
}
