using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Food;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using WinTimer = System.Windows.Forms.Timer;

namespace BackEnd.Tests.CloudPOSFood
{
    /// <summary>
    /// The food edition (019) from its loading screen, as its Main opens it once the trust check
    /// has passed: offline login of an operator added to the local database, the default style's
    /// sale screen (FrmMainFood), two dishes looked up by code, paid in cash in the sale screen;
    /// the sale, its lines and its payment are then in the local database.
    /// </summary>
    [Collection("PosData")]
    public class FoodSaleStartTests : PosDataTest
    {
        [Fact]
        public void LoadingScreen_OfflineLogin_TwoDishes_CashPaidInTheSaleScreen_IsSaved()
        {
            // The local database as the Main's CreateLocalDB makes it: the shipped PosData.rar unpacked.
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down,
                "insert into sys_role(softid,role_id,pos_grant,pos_grant_val) values(7,1,'A1','')",
                "insert into sys_oper(softid,oper_id,oper_name,oper_pw,branch_no,role_id,oper_status) values(7,'1002','收银员','" + HashEncode.GetMD5("123") + "','0022',1,'01')",
                "insert into sys_param(softid,sys_id,sys_value,is_disp) values(7,'10040022','75','1')",
                "insert into bi_cls(softid,cls_no,cls_name,parent_no,pos_disp) values(7,'01','热菜','0','1')",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,21,'01','00','10001','10001','鱼香肉丝','份',18,18,'01','1','0','1','0')",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,22,'01','00','10002','10002','米饭','碗',2,2,'01','1','0','1','0')",
                "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,item_ver) values(7,'100','人民币','1',2)");
            Exec(DbOperate.Up, "insert into pos_deal(softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt) values(7,'D0001','75','0022','1002','2025-01-01 08:00:00',0)");
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(new SetupSet());
            string sheetNo;
            string[] messages;
            try
            {
                // The program in a domain of its own, which goes once its screens have closed, as its process ends.
                using (ProgramDomain program = new ProgramDomain())
                {
                    FoodTill till = program.Create<FoodTill>();
                    sheetNo = till.Sale();
                    messages = till.Messages;
                }
            }
            finally
            {
                if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
            }

            DataTable master = Select(DbOperate.Up, "select real_amt,oper_id,deal_no,sheet_type from pos_master where softid=7 and sheet_no='" + sheetNo + "'");
            Assert.Equal(1, master.Rows.Count);
            Assert.Equal(20m, Convert.ToDecimal(master.Rows[0]["real_amt"]));
            Assert.Equal("1002", Column(master, "oper_id"));
            Assert.Equal("D0001", Column(master, "deal_no"));
            Assert.Equal("11", Column(master, "sheet_type"));
            DataTable lines = Select(DbOperate.Up, "select item_id,sub_qty,real_amt from pos_detail where softid=7 and sheet_no='" + sheetNo + "' order by sheet_sort");
            Assert.Equal("21,22", Column(lines, "item_id"));
            Assert.Equal(new[] { 18m, 2m }, lines.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["real_amt"])).ToArray());
            DataTable pays = Select(DbOperate.Up, "select pay_way,pay_type,pay_amt from pos_pay where softid=7 and sheet_no='" + sheetNo + "' order by sheet_sort");
            // The cash tendered (pay type 01) and the change given back (00) as its own line.
            Assert.Equal("100,100", Column(pays, "pay_way"));
            Assert.Equal("01,00", Column(pays, "pay_type"));
            Assert.Equal(new[] { 50m, -30m }, pays.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["pay_amt"])).ToArray());
            Assert.Empty(messages);
        }
    }

    /// <summary>
    /// The screens' side of the test, made in the program's domain.
    /// </summary>
    public class FoodTill : MarshalByRefObject
    {
        private readonly List<string> messages = new List<string>();

        public string[] Messages { get { return messages.ToArray(); } }

        /// <summary>The sale from the loading screen; the sale screen's sheet number.</summary>
        public string Sale()
        {
            string sheetNo = null;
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
                Wait(() => Open<FrmMainFood>() != null),
                Do(() => Enter("txtCode", "10001")),
                Wait(() => Lines() == 1),
                Do(() => Enter("txtCode", "10002")),
                Wait(() => Lines() == 2),
                Do(() => sheetNo = Field<string>(Open<FrmMainFood>(), "sheetNo")),
                Do(() => Enter("txtPay", "50")),
                Wait(() => Lines() == 0));
            return sheetNo;
        }

        private static Delegate Wait(Func<bool> until) { return until; }

        private static Delegate Do(Action action) { return action; }

        private static int Lines()
        {
            FrmMainFood sale = Open<FrmMainFood>();
            if (sale == null) return -1;
            return Field<Control>(sale, "pnlSaleDetail").Controls.OfType<UserItemFood>().Count();
        }

        /// <summary>
        /// Types into a box of the sale screen and presses Enter there.
        /// </summary>
        private static void Enter(string box, string text)
        {
            Control txt = Field<Control>(Open<FrmMainFood>(), box);
            txt.Text = text;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(txt, new object[] { new KeyEventArgs(Keys.Return) });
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
                    SysPara.Trade = PosTrade.Food;
                    Background.SetBackground(PosTrade.Food);
                    Form loading = (Form)Activator.CreateInstance(typeof(FrmMainFood).Assembly.GetType("MILELOR.Cloud.POS.FrmLoading"));
                    var timer = new WinTimer { Interval = 200 };
                    DateTime deadline = DateTime.Now.AddSeconds(60);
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
                            // Then the screens close, the last opened first, one a tick; the sale
                            // screen without its exit prompt.
                            if (queue.Count > 0 && error == null) error = new TimeoutException("waiting at step " + (steps.Length - queue.Count) + "; open: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                            queue.Clear();
                            Form last = Application.OpenForms.Cast<Form>().LastOrDefault();
                            if (last is FrmMainFood) typeof(FrmMainFood).GetField("isShowDialog", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(last, false);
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
            // Not an assertion: its exception does not cross to the test's domain.
            if (!thread.Join(TimeSpan.FromSeconds(90))) throw new TimeoutException("the screens did not close");
            if (error != null) throw new Exception(error.Message + "; messages: " + string.Join(" | ", messages), error);
        }
    }
}
