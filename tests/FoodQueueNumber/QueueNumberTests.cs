using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BackEnd.Tests.FoodPOS;
using MILELOR.DBUtility;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.RowNumber;
using MILELOR.Food.RowNumber.BLL;
using MILELOR.Food.RowNumber.CloudPattern;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using Xunit;

namespace BackEnd.Tests.FoodQueueNumber
{
    /// <summary>
    /// The queue-number station (051) against the Food POS server: on its staff screen a customer takes a
    /// number for a party, the number is called to a table and seated, and the queue and table lists follow
    /// what the server stored; the station learns from its branch whether it runs in cloud mode.
    /// </summary>
    [Collection("Food POS server")]
    public class QueueNumberTests
    {
        public QueueNumberTests()
        {
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            SysParam.BranchNo = "0001";
        }

        /// <summary>
        /// The staff screen's own buttons: 取号 for a party of 12 gives a number of the queue class that seats
        /// 12; with a table of that class chosen, 叫号 calls the number and 就餐 seats it: the server marks the
        /// number used and the table taken (JC), and both leave the screen's lists.
        /// </summary>
        [Fact]
        public void APartyTakesANumber_IsCalled_AndSeated()
        {
            DBHelperMySQL.ExecuteSql(PubConstant.ConnectionString,
                "insert into pos_sortcls (softid, sortcls_no, sortcls_name, sortcls_bef, man_nums, sort_id) values (1, 'Q', 'TWELVE', 'Q', 12, 51);"
                + "insert into bi_deskroom (softid, branch_jg, dr_no, dr_name, dr_status, sortcls_no) values (1, '0001', 'T51', 'TABLE51', '01', 'Q');", null);
            PosConfig.PosInstance.PrintSetup.PrintType = PrintMode.NoSign; // as the station's login sets it
            List<string> shown = new List<string>();

            using (fbWaiterPattern station = new fbWaiterPattern { ConfigureList = new Dictionary<string, string> { { "textBox1", "WELCOME [序号]" } } })
            using (System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // The user answers each message, and waits for the screen's first refresh (the next is 20 s later).
                user.Tick += (s, e) => Application.OpenForms.OfType<MessageBoxEx>().ToList().ForEach(m => { shown.Add(m.Controls.Find("lblMsg", true)[0].Text); m.DialogResult = DialogResult.OK; m.Close(); });
                user.Start();
                station.Show();
                for (int i = 0; i < 200 && (Table(station, "T51") == null || Find(station, "labelEx23").Text == "X人"); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                Find(station, "textBoxEx1").Text = "12";
                Find(station, "textBoxEx2").Text = "13800000051";
                ControlClick.Click(Find(station, "pictureBoxEx4"));

                DataRow taken = Query("select rownum_no, man_nums, cust_tel, is_use from pos_sortdata_local where cust_tel='13800000051'").Rows[0];
                string number = (string)taken["rownum_no"];
                Assert.Equal(new object[] { "Q001", 12, "0" }, new[] { taken["rownum_no"], taken["man_nums"], taken["is_use"] });
                Assert.NotNull(Line(station, number));

                ControlClick.Click(Table(station, "T51"));
                ControlClick.Click(Find(station, "label1")); // the 排队列表 tab
                Line(station, number).Controls.OfType<Button>().Single(b => b.Text == "叫号").PerformClick();
                Assert.Equal(number, Find(station, "labelEx19").Text); // 当前叫号用户
                Line(station, number).Controls.OfType<Button>().Single(b => b.Text == "就餐").PerformClick();

                Assert.Equal("1", Query("select is_use from pos_sortdata_local where rownum_no=@number and sortcls_no='Q'", new MySqlParameter("@number", number)).Rows[0][0]);
                DataRow table = Query("select desk_status, man_nums from bi_deskroom_status where softid=1 and dr_no='T51'").Rows[0];
                Assert.Equal(new object[] { "JC", 12 }, new[] { table["desk_status"], table["man_nums"] });
                Assert.Equal(new[] { "排号成功，请取走小票!", "操作成功！" }, shown);
                Assert.Null(Line(station, number));
                Assert.Null(Table(station, "T51"));
                station.Close();
            }
        }

        /// <summary>
        /// The station's login against an operator of the back office (oper_pw the md5 of the password): a
        /// wrong password is refused with a message (the server gives none), the right one logs in.
        /// </summary>
        [Fact]
        public void AnOperatorLogsIn_AndAWrongPasswordIsRefused()
        {
            DBHelperMySQL.ExecuteSql(PubConstant.ConnectionString,
                "insert ignore into bi_branch (softid, branch_no, branch_name) values (1, '0001', 'STORE');"
                + "insert into sys_role (softid, role_id, role_name) values (1, '51', 'HOST');"
                + "insert into sys_oper (softid, oper_id, oper_name, role_id, branch_no, oper_pw, oper_status) values (1, '5101', 'HOST', '51', '0001', @pw, '01');",
                new[] { new MySqlParameter("@pw", HashEncode.GetMD5("51pw")) });
            FrmCloudLogin login = null;
            Action<string> logIn = pwd =>
            {
                ScreenSteps.Field<Control>(login, "txtSoftid").Text = "1";
                ScreenSteps.Field<Control>(login, "txtBranchNo").Text = "0001";
                ScreenSteps.Field<Control>(login, "txtName").Text = "5101";
                ScreenSteps.Field<Control>(login, "txtPwd").Text = pwd;
                ControlClick.Click(ScreenSteps.Field<Control>(login, "btnLogin"));
            };
            ScreenSteps screen = new ScreenSteps();
            screen.Do("a wrong password", () => logIn("15pw")).Wait("its message", () => screen.Messages.Count > 0)
                .Do("the password", () => logIn("51pw")).Wait("the login", () => login.IsLogin)
                .Run(() => login = new FrmCloudLogin());

            Assert.Equal(new[] { "用户密码错误!" }, screen.Messages);
            Assert.True(login.IsLogin);
            Assert.Equal("5101", SysParam.operId);
        }

        /// <summary>
        /// The branch record decides the mode: is_cloud "01" is cloud, anything else local, and no branch
        /// found leaves the mode as it was and reports false.
        /// </summary>
        [Theory]
        [InlineData("5101", "01", true, true)]
        [InlineData("5102", "00", true, false)]
        [InlineData("5103", null, false, false)]
        public void TheBranchDecidesCloudOrLocal(string branch, string isCloud, bool found, bool cloud)
        {
            if (isCloud != null)
                DBHelperMySQL.ExecuteSql(PubConstant.ConnectionString, "insert ignore into bi_branch (softid, branch_no, branch_name, is_cloud) values (51, @branch, 'STATION51', @is_cloud);",
                    new[] { new MySqlParameter("@branch", branch), new MySqlParameter("@is_cloud", isCloud) });

            Assert.Equal(found, BizVerifyUntity.SetIsCould(51, branch));
            Assert.Equal(cloud, SysParam.IsCloudModel);
        }

        /// <summary>
        /// Configure.ini keeps one line per key and one per value; saving a key again replaces its
        /// value and keeps the others.
        /// </summary>
        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "cfg_" + Guid.NewGuid().ToString("N") + ".ini");
            try
            {
                Common.SaveToConfigure(file, "txtSoftid", "7");
                Common.SaveToConfigure(file, "textBox1", "欢迎光临");
                Common.SaveToConfigure(file, "txtSoftid", "8");

                Dictionary<string, string> cfg = Common.GetToConfigure(file);
                Assert.Equal(2, cfg.Count);
                Assert.Equal("8", cfg["txtSoftid"]);
                Assert.Equal("欢迎光临", cfg["textBox1"]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true).Single();
        }

        /// <summary>The queue list's line of a number (null when the list no longer shows it).</summary>
        private static Control Line(Form station, string number)
        {
            return Find(station, "panel3").Controls.OfType<LineUp>().SingleOrDefault(l => l.Controls.OfType<Label>().First().Text == number);
        }

        /// <summary>The table list's label of a table (null when the list no longer shows it).</summary>
        private static Control Table(Form station, string drNo)
        {
            return Find(station, "panel2").Controls.OfType<Label>().SingleOrDefault(l => (string)l.Tag == drNo);
        }

        private static DataTable Query(string sql, params MySqlParameter[] parameters)
        {
            return MySqlHelper.ExecuteDataset(PubConstant.ConnectionString, sql, parameters).Tables[0];
        }
    }
}
