using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Helper;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using Xunit;
using WinTimer = System.Windows.Forms.Timer;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// The retail POS's touch sale screen of PosMainStyle 4 (064 FrmMainNew), opened by
    /// LoginHelper.ShowMain after an offline login: a barcode scanned into the box puts the item on
    /// the sale card, the pay button opens the pay screen (FrmPayNew), the cash tendered and Enter
    /// save the sale in the local database and the card starts a new sale.
    /// </summary>
    [Collection("PosData")]
    public class FrmMainNewTests : PosDataTest
    {
        private readonly List<string> messages = new List<string>();

        [Fact]
        public void FrmMainNew_SellsOneItem_PaidInCash()
        {
            // The local data and the cashier as the offline login leaves him, whose role grants pay (A1).
            string oldConfig = MainSaleTests.Prepare(StyleFour, "A1");
            FrmMainNew frm = null;
            string total = null;
            try
            {
                Run(Wait(() => (frm = Application.OpenForms.OfType<FrmMainNew>().FirstOrDefault(f => f.Visible)) != null),
                    Do(() => Scan(frm, "6900000000017")),
                    Wait(() => Card(frm).listUserItem.Count == 1),
                    Do(() => { total = Card(frm).TotalAmt.ToString("0.00"); Call(frm, "bntPay_Click"); }),
                    Wait(() => Dialog("FrmPayNew") != null),
                    Do(() =>
                    {
                        Form pay = Dialog("FrmPayNew");
                        Field<UserAmt>(pay, "uPayAmt").sale_amt = "10";
                        KeyDown(pay, Keys.Enter);
                    }),
                    Wait(() => Dialog("FrmPayNew") == null && Card(frm).listUserItem.Count == 0));
            }
            finally
            {
                MainSaleTests.Restore(oldConfig);
            }

            Assert.Equal("2.50", total);
            string sale = Column(Select(DbOperate.Up, "select sheet_no from pos_master where sheet_type='11'"), "sheet_no");
            Assert.Equal("2.5", Column(Select(DbOperate.Up, "select cast(real_amt as text) as amt from pos_master where sheet_no='" + sale + "'"), "amt"));
            Assert.Equal("11:1:2.5", Column(Select(DbOperate.Up, "select item_id || ':' || cast(sub_qty as text) || ':' || cast(real_amt as text) as d from pos_detail where sheet_no='" + sale + "'"), "d"));
            // The 10 tendered and the 7.50 given back.
            Assert.Equal("100:10,100:-7.5", Column(Select(DbOperate.Up, "select pay_way || ':' || cast(pay_amt as text) as p from pos_pay where sheet_no='" + sale + "' order by sheet_sort"), "p"));
        }

        /// <summary>
        /// Scale labels (ScaleLabels) scanned in the trade of 064's Main (超市版): each sells its weight at its price.
        /// </summary>
        [Fact]
        public void FrmMainNew_ScaleLabels_SellTheirWeightAtTheirPrice()
        {
            string oldConfig = MainSaleTests.PrepareScaleLabels(StyleFour);
            FrmMainNew frm = null;
            string lines = null;
            try
            {
                Run(Wait(() => (frm = Application.OpenForms.OfType<FrmMainNew>().FirstOrDefault(f => f.Visible)) != null),
                    Do(() => Scan(frm, ScaleLabels.Amount)),
                    Wait(() => Card(frm).listUserItem.Count == 1),
                    Do(() => Scan(frm, ScaleLabels.Weight)),
                    Wait(() => Card(frm).listUserItem.Count == 2),
                    Do(() => lines = ScaleLabels.Lines(Card(frm).listUserItem)));
            }
            finally
            {
                MainSaleTests.Restore(oldConfig);
            }

            Assert.Equal(ScaleLabels.Sold, lines);
        }

        /// <summary>
        /// 整单折扣 90 on the pay screen with 商品不参与折扣 (IsMoreDiscount "1"): the line already discounted (the
        /// water at 8折) keeps its price, and the lines before and after it on the card both take the 90%.
        /// </summary>
        [Fact]
        public void FrmMainNew_OrderDiscount_SkipsOnlyTheDiscountedLine()
        {
            // Pay (A1), line discounts (AA) and order discounts (A7).
            string oldConfig = MainSaleTests.Prepare(StyleFour, "A1,AA,A7");
            Exec(DbOperate.Down,
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,13,'01','00','10003','6900000000031','牛奶','盒',5,5,'01','1','0','1','0')",
                "insert into sys_system(softid,sys_id,sys_value) values(7,'IsMoreDiscount','1')");
            DataCache.DelCache(SysIds.IsMoreDiscount);
            FrmMainNew frm = null;
            try
            {
                Run(Wait(() => (frm = Application.OpenForms.OfType<FrmMainNew>().FirstOrDefault(f => f.Visible)) != null),
                    Do(() => Scan(frm, "6900000000024")),
                    Wait(() => Card(frm).listUserItem.Count == 1),
                    Do(() => Scan(frm, "6900000000017")),
                    Wait(() => Card(frm).listUserItem.Count == 2),
                    Do(() => Call(frm, "btnDiscount_Click")),
                    Wait(() => Dialog("FrmDiscount") != null),
                    Do(() => LoadingScreen.Enter(Field<Control>(Dialog("FrmDiscount"), "txtDis"), "80")),
                    Wait(() => Card(frm).TotalAmt == 9.5M),
                    Do(() => Scan(frm, "6900000000031")),
                    Wait(() => Card(frm).listUserItem.Count == 3),
                    Do(() => Call(frm, "bntPay_Click")),
                    Wait(() => Dialog("FrmPayNew") != null),
                    Do(() => Call(Dialog("FrmPayNew"), "btnDiscount_Click")),
                    Wait(() => Dialog("FrmDisAll") != null),
                    Do(() =>
                    {
                        Form dis = Dialog("FrmDisAll");
                        Field<Control>(dis, "txtPirce").Text = "90";
                        KeyDown(dis, Keys.Enter);
                    }),
                    Wait(() => Dialog("FrmDisAll") == null),
                    Do(() =>
                    {
                        Form pay = Dialog("FrmPayNew");
                        Field<UserAmt>(pay, "uPayAmt").sale_amt = "20";
                        KeyDown(pay, Keys.Enter);
                    }),
                    Wait(() => Dialog("FrmPayNew") == null && Card(frm).listUserItem.Count == 0));
            }
            finally
            {
                MainSaleTests.Restore(oldConfig);
                DataCache.DelCache(SysIds.IsMoreDiscount);
            }

            // The water at 8折 (2.00) as it was, the bread and the milk at 90%.
            Assert.Equal("11:2,12:6.75,13:4.5", Column(Select(DbOperate.Up, "select d.item_id || ':' || cast(d.real_amt as text) as d from pos_detail d join pos_master m on m.sheet_no=d.sheet_no where m.sheet_type='11' order by d.item_id"), "d"));
        }

        /// <summary>
        /// The bread scanned again while the older water line is the one tapped: the bread's line takes the scan and
        /// is the only line left checked, so 赠送 gives the bread alone and the water is still charged.
        /// </summary>
        [Fact]
        public void FrmMainNew_RepeatScan_LeavesOnlyItsLineChecked()
        {
            // Pay (A1) and gifts (AE); a scan adds to the item's line (ScanItemAdd).
            string oldConfig = MainSaleTests.Prepare(StyleFour, "A1,AE");
            Exec(DbOperate.Down, "insert into sys_system(softid,sys_id,sys_value) values(7,'ScanItemAdd','1')");
            DataCache.DelCache(SysIds.ScanItemAdd);
            FrmMainNew frm = null;
            decimal total = 0;
            try
            {
                Run(Wait(() => (frm = Application.OpenForms.OfType<FrmMainNew>().FirstOrDefault(f => f.Visible)) != null),
                    Do(() => Scan(frm, "6900000000017")),
                    Wait(() => Card(frm).listUserItem.Count == 1),
                    Do(() => Scan(frm, "6900000000024")),
                    Wait(() => Card(frm).listUserItem.Count == 2),
                    Do(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Card(frm).listUserItem.First(u => u.itemInfo.item_id == 11), new object[] { EventArgs.Empty })),
                    Do(() => Scan(frm, "6900000000024")),
                    Wait(() => Card(frm).listUserItem.Any(u => u.item_qty == 2)),
                    Do(() => frm.GetType().GetMethod("btnAllFunC_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { Field<object>(frm, "btnGive"), EventArgs.Empty })),
                    Wait(() => (total = Card(frm).TotalAmt) != 17.5M));
            }
            finally
            {
                MainSaleTests.Restore(oldConfig);
                DataCache.DelCache(SysIds.ScanItemAdd);
            }

            Assert.Equal(2.5M, total);
        }

        /// <summary>
        /// A limited-offer line whose offer falls below the item's lowest price is raised to it, and charged at it.
        /// </summary>
        [Fact]
        public void FrmMainNew_LimitedDiscountBelowTheLowestPrice_LineComesToTheRaisedPrice()
        {
            string oldConfig = MainSaleTests.Prepare(StyleFour, "A1");
            Exec(DbOperate.Down,
                "update bi_item set lowsale_prc=7 where softid=7 and item_id=12",
                "insert into pos_allzk(softid,branch_no,zk_rate,is_integral,limit_type,limit_qty,start_date,end_date,start_time,end_time,week_str,month_str,display_flag) values(7,'0022',0.6,'1','1',5,'2000-01-01 00:00:00.000','2099-12-31 00:00:00.000','00:00:00','23:59:59','','','1')");
            FrmMainNew frm = null;
            string line = null;
            try
            {
                Run(Wait(() => (frm = Application.OpenForms.OfType<FrmMainNew>().FirstOrDefault(f => f.Visible)) != null),
                    Do(() => Scan(frm, "6900000000024")),
                    Wait(() => Card(frm).listUserItem.Count == 1),
                    Do(() => line = Card(frm).listUserItem[0].sale_prc.ToString("0.00") + "=" + Card(frm).listUserItem[0].sale_amt.ToString("0.00")));
            }
            finally
            {
                MainSaleTests.Restore(oldConfig);
            }

            Assert.Equal("7.00=7.00", line);
        }

        private static SetupSet StyleFour
        {
            get { return new SetupSet() { setupOpSet = new SetupOpSet() { PosMainStyle = 4 } }; }
        }

        private static Delegate Wait(Func<bool> until) { return until; }

        private static Delegate Do(Action action) { return action; }

        private static USaleCard Card(FrmMainNew frm)
        {
            return Field<USaleCard>(frm, "SaleCard");
        }

        private static Form Dialog(string name)
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == name);
        }

        private static void Scan(Form frm, string barcode)
        {
            Control box = Field<Control>(frm, "txtBarcode");
            box.Text = barcode;
            KeyDown(box, Keys.Return);
        }

        private static void KeyDown(Control control, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        private static void Call(object owner, string method)
        {
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        private static T Field<T>(object owner, string name)
        {
            FieldInfo f = null;
            for (Type t = owner.GetType(); f == null && t != null; t = t.BaseType)
                f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            return (T)f.GetValue(owner);
        }

        /// <summary>
        /// Runs LoginHelper.ShowMain on its own thread as the login does (it opens the sale screen of
        /// the PosMainStyle setting with ShowDialog); a timer there takes the steps in turn (a
        /// condition to wait for, then an action run outside the tick, on the sale screen). Each
        /// message box is noted and closed. At the end the sale screen closes without its exit
        /// prompt.
        /// </summary>
        private void Run(params Delegate[] steps)
        {
            var queue = new Queue<Delegate>(steps);
            Exception error = null;
            ThreadExceptionEventHandler logged = (sender, e) => { if (error == null) error = e.Exception; };
            var thread = new Thread(() =>
            {
                try
                {
                    Application.ThreadException += logged;
                    var timer = new WinTimer { Interval = 200 };
                    DateTime deadline = DateTime.Now.AddSeconds(90);
                    timer.Tick += delegate
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name.StartsWith("FrmMessage"));
                        if (box != null)
                        {
                            messages.Add(string.Join("/", box.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).Select(c => c.Text).Where(t => !string.IsNullOrEmpty(t))));
                            box.Close();
                            return;
                        }
                        Form frm = Application.OpenForms.OfType<FrmMainNew>().FirstOrDefault();
                        if (queue.Count == 0 || DateTime.Now > deadline)
                        {
                            if (queue.Count > 0 && error == null) error = new TimeoutException("waiting at step " + (steps.Length - queue.Count) + "; open: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                            queue.Clear();
                            Form last = Application.OpenForms.Cast<Form>().LastOrDefault();
                            if (frm == null) timer.Stop();
                            else if (last != frm) last.Close();
                            else
                            {
                                timer.Stop();
                                frm.GetType().GetField("isShowDialog", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, false);
                                frm.Close();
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
                            frm.BeginInvoke((Action)step);
                        }
                    };
                    timer.Start();
                    new LoginHelper().ShowMain();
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
            Assert.True(thread.Join(TimeSpan.FromSeconds(120)), "the sale screen did not close");
            if (error != null) throw new Exception(error.Message + "; messages: " + string.Join(" | ", messages), error);
        }
    }
}
