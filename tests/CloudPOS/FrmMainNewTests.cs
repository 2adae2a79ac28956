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
