using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Helper;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using WinTimer = System.Windows.Forms.Timer;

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
                    Wait(() => Open("FrmLoading") != null && Field<Control>(Open("FrmLoading"), "btnIsLostNet").Visible),
                    Do(() => ControlClick.Click(Field<Control>(Open("FrmLoading"), "btnIsLostNet"))),
                    Wait(() => Open("FrmLogin") != null),
                    Do(() =>
                    {
                        Form login = Open("FrmLogin");
                        Field<Control>(login, "txtstoreId").Text = "7";
                        Field<Control>(login, "txtUser").Text = "1002";
                        Field<Control>(login, "txtpwd").Text = "123";
                        ControlClick.Click(Field<Control>(login, "btnLogin"));
                    }),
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

        private static Delegate Wait(Func<bool> until) { return until; }

        private static Delegate Do(Action action) { return action; }

        private static Form Open(string name)
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Assembly == pos && f.GetType().Name == name);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs the loading screen on its own thread; a timer there takes the steps in turn (a
        /// condition to wait for, then an action), inside whichever modal screen is open. Each
        /// message box is noted and closed; at the end the screens close, the last opened first.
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
                    SysPara.Trade = PosTrade.超市版;
                    Background.SetBackground(PosTrade.超市版);
                    Form loading = (Form)Activator.CreateInstance(pos.GetType("MILELOR.Cloud.POS.FrmLoading", true));
                    var timer = new WinTimer { Interval = 200 };
                    DateTime deadline = DateTime.Now.AddSeconds(90);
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
                            if (queue.Count > 0 && error == null) error = new TimeoutException("waiting at step " + (steps.Length - queue.Count) + "; open: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                            queue.Clear();
                            Form last = Application.OpenForms.Cast<Form>().LastOrDefault();
                            // A sale screen without its exit prompt (whose yes ends the process).
                            FieldInfo prompt = last.GetType().GetField("isShowDialog", BindingFlags.NonPublic | BindingFlags.Instance);
                            if (prompt != null && prompt.FieldType == typeof(bool)) prompt.SetValue(last, false);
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
            Assert.True(thread.Join(TimeSpan.FromSeconds(120)), "the screens did not close");
            if (error != null) throw new Exception(error.Message + "; messages: " + string.Join(" | ", messages), error);
        }
    }
}
