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
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down,
                "insert into sys_role(softid,role_id,pos_grant,pos_grant_val) values(7,1,'A1','')",
                "insert into sys_oper(softid,oper_id,oper_name,oper_pw,branch_no,role_id,oper_status) values(7,'1002','收银员','" + HashEncode.GetMD5("123") + "','0022',1,'01')",
                "insert into sys_param(softid,sys_id,sys_value,is_disp) values(7,'10040022','75','1')");
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            // Style 0 without the AI scale: FrmMain.
            Xml.SaveConfig(new SetupSet { setupOpSet = new SetupOpSet { PosMainStyle = 0 } });
            SysPara.LostNet = false;
            string opened = null;
            try
            {
                Run(
                    Offline(),
                    Login<FrmLogin>(),
                    Wait(() => (opened = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Assembly == pos).Select(f => f.GetType().FullName).LastOrDefault(n => n.Contains("Main"))) != null));
            }
            finally
            {
                if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
                SysPara.Net = false;
            }

            Assert.Equal("MILELOR.Cloud.POS.FrmMain", opened);
            Assert.Equal("1002", SysPara.operId);
            Assert.Equal("75", SysPara.Jh);
            // The login is logged, with the program's version.
            Assert.StartsWith("用户登录1002；版本号：", Column(Select(DbOperate.Up, "select oper_txt from pos_log where oper_type='" + (int)LogType.LOGIN + "'"), "oper_txt"));
        }

        private void Run(params object[] steps)
        {
            LoadingScreen.Run(pos, PosTrade.超市版, messages, WithoutExitPrompt, Steps(steps));
        }
    }
}
