using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.SelfCash;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using WinTimer = System.Windows.Forms.Timer;

namespace BackEnd.Tests.CloudSelfCash
{
    /// <summary>
    /// The self-checkout (075) from its loading screen, as its Main opens it once the trust check
    /// has passed: offline login of an operator added to the local database, the welcome screen,
    /// two items scanned (one by a weight label) and the pay screen.
    /// </summary>
    [Collection("PosData")]
    public class SelfCashStartTests : PosDataTest
    {
        private readonly List<string> messages = new List<string>();

        [Fact]
        public void LoadingScreen_OfflineLogin_ScansTwoItems_ReachesPay()
        {
            // The local database as the Main's CreateLocalDB makes it: the shipped PosData.rar unpacked.
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down,
                "insert into sys_role(softid,role_id,pos_grant,pos_grant_val) values(7,1,'A1','')",
                "insert into sys_oper(softid,oper_id,oper_name,oper_pw,branch_no,role_id,oper_status) values(7,'1002','收银员','" + HashEncode.GetMD5("123") + "','0022',1,'01')",
                "insert into sys_param(softid,sys_id,sys_value,is_disp) values(7,'10040022','75','1')",
                "insert into sys_system(softid,sys_id,sys_value) values(7,'elescalageAmt','2')",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,11,'01','00','10001','6900000000017','矿泉水','瓶',2.5,2.5,'01','1','0','1','0')",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,12,'02','01','31415','2231415','苹果','千克',30,30,'01','1','0','1','0')");
            Exec(DbOperate.Up, "insert into pos_deal(softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt) values(7,'D0001','75','0022','1002','2025-01-01 08:00:00',0)");
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(new SetupSet());
            Form pay = null;
            string total = null;
            try
            {
                Run(
                    Wait(() => Open<Form>("FrmLoading") != null && Field<Control>(Open<Form>("FrmLoading"), "btnIsLostNet").Visible),
                    Do(() => ControlClick.Click(Field<Control>(Open<Form>("FrmLoading"), "btnIsLostNet"))),
                    Wait(() => Open<FrmLogin>() != null),
                    Do(() =>
                    {
                        FrmLogin login = Open<FrmLogin>();
                        Field<Control>(login, "txtstoreId").Text = "7";
                        Field<Control>(login, "txtUser").Text = "1002";
                        Field<Control>(login, "txtpwd").Text = "123";
                        ControlClick.Click(Field<Control>(login, "btnLogin"));
                    }),
                    Wait(() => Open<FrmMain>() != null),
                    Do(() => ControlClick.Click(Field<Control>(Open<FrmMain>(), "btnNotVip"))),
                    Wait(() => Open<FrmMainSelfCash>() != null),
                    Do(() => Scan("6900000000017")),
                    Wait(() => Rows() == 1),
                    Do(() => Scan("2231415015007")),
                    Wait(() => Rows() == 2),
                    Do(() => ControlClick.Click(Field<Control>(Open<FrmMainSelfCash>(), "btnPay"))),
                    Wait(() => (pay = Open<MILELOR.Cloud.POS.SelfCash.FrmPay>()) != null),
                    Do(() => total = Field<Label>(pay, "labPayTotalAmt").Text));
            }
            finally
            {
                if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
                FrmMainSelfCash.isShowDialog = true;
            }

            Assert.Equal("17.50", total);
            // Offline (no key from the member service) the pay screen's voucher query fails.
            Assert.StartsWith("查询礼券失败", Assert.Single(messages));
        }

        private static Delegate Wait(Func<bool> until) { return until; }

        private static Delegate Do(Action action) { return action; }

        private static int Rows()
        {
            FrmMainSelfCash sale = Open<FrmMainSelfCash>();
            if (sale == null) return -1;
            DataGridView grid = Field<DataGridView>(sale, "dgvSaleDetail");
            return grid.Rows.Cast<DataGridViewRow>().Count(r => !string.IsNullOrEmpty(Convert.ToString(r.Cells["item_name"].Value)));
        }

        private static void Scan(string barcode)
        {
            Control box = Field<Control>(Open<FrmMainSelfCash>(), "txtBarcode");
            box.Text = barcode;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
        }

        private static T Open<T>(string name = null) where T : Form
        {
            return Application.OpenForms.Cast<Form>().OfType<T>().FirstOrDefault(f => f.Visible && (name == null || f.GetType().Name == name));
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs the loading screen on its own thread; a timer there takes the steps in turn (a
        /// condition to wait for, then an action), inside whichever modal screen is open. Each
        /// message box is noted and closed.
        /// </summary>
        private void Run(params Delegate[] steps)
        {
            var queue = new Queue<Delegate>(steps);
            Exception error = null;
            // Main's hook: an exception on the screens' thread is logged and the screens go on.
            ThreadExceptionEventHandler logged = (sender, e) => Log.Error("ThreadException", e.Exception);
            var thread = new Thread(() =>
            {
                try
                {
                    Application.ThreadException += logged;
                    SysPara.Trade = PosTrade.SelfCash;
                    Background.SetBackground(PosTrade.SelfCash);
                    Form loading = (Form)Activator.CreateInstance(typeof(FrmMainSelfCash).Assembly.GetType("MILELOR.Cloud.POS.FrmLoading"));
                    var timer = new WinTimer { Interval = 200 };
                    DateTime deadline = DateTime.Now.AddSeconds(40);
                    timer.Tick += delegate
                    {
                        FrmMessage3 box = Application.OpenForms.OfType<FrmMessage3>().FirstOrDefault();
                        if (box != null)
                        {
                            messages.Add(box.msg);
                            box.Close();
                            return;
                        }
                        if (queue.Count == 0 || DateTime.Now > deadline)
                        {
                            // Then the screens close, the last opened first, one a tick; the welcome
                            // screen without its exit prompt (whose yes ends the process).
                            if (queue.Count > 0 && error == null) error = new TimeoutException("waiting at step " + (steps.Length - queue.Count) + "; open: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                            queue.Clear();
                            FrmMainSelfCash.isShowDialog = false;
                            Form last = Application.OpenForms.Cast<Form>().LastOrDefault();
                            if (last != loading) last.Close();
                            else
                            {
                                timer.Stop();
                                Application.ExitThread();
                            }
                            return;
                        }
                        Delegate step = queue.Peek();
                        if (step is Func<bool>)
                        {
                            if (((Func<bool>)step)()) queue.Dequeue();
                        }
                        else
                        {
                            // Outside the tick: Mono does not tick a timer again while its handler runs.
                            queue.Dequeue();
                            loading.BeginInvoke((Action)step);
                        }
                    };
                    timer.Start();
                    Application.Run(loading);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    Application.ThreadException -= logged;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the screens did not close");
            if (error != null) throw new Exception(error.Message + "; messages: " + string.Join(" | ", messages), error);
        }
    }
}
