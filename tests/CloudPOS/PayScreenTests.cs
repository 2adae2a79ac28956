using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using Xunit;
using WinTimer = System.Windows.Forms.Timer;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// The retail POS's pay screen (064 FrmPayNew) as its sale screen hands a sale over: two
    /// lines, the amount due and the sheet number; the cashier types the cash tendered and
    /// presses Enter, and the sale, its lines and its payment are saved in the local database.
    /// </summary>
    [Collection("PosData")]
    public class PayScreenTests : PosDataTest
    {
        private readonly List<string> messages = new List<string>();
        // The amount the pay screen asks (待收) when it opens.
        private string asked;

        [Fact]
        public void PayNew_CashForTwoItems_SavesTheSale()
        {
            string sheetNo = Prepare();
            // The lines as the sale screen's GetSaleDetail gives them: 2 x 2.50 and 1 x 7.50.
            var details = new List<pos_detail>
            {
                Line(sheetNo, 1, 11, 2, 2.5M),
                Line(sheetNo, 2, 12, 1, 7.5M)
            };
            DialogResult shown = DialogResult.None;
            string change = null;
            RunPay(SellWay.Sale, details, null, sheetNo, "20", ref shown, ref change);

            Assert.True(DialogResult.OK == shown, "closed with " + shown + "; messages: " + string.Join(" | ", messages));
            Assert.Equal("7.50", change);
            Assert.Equal("12.50", Money(Column(Select(DbOperate.Up, "select real_amt from pos_master where sheet_no='" + sheetNo + "'"), "real_amt")));
            Assert.Equal("11,12", Column(Select(DbOperate.Up, "select item_id from pos_detail where sheet_no='" + sheetNo + "' order by sheet_sort"), "item_id"));
            // The cash rows: the 20 tendered and the 7.50 given back.
            Assert.Equal("100:20.00,100:-7.50", Pays(sheetNo));
        }

        /// <summary>
        /// 换购 as 064 FrmMain opens the pay screen for it (SwapGoods, the returned lines of FrmChangeGoods and
        /// their amount): the returned goods pay for the new ones, the screen asks only the rest, and the "C"
        /// return sheet refunds them in cash; returned goods worth more are refunded the difference once asked.
        /// </summary>
        [Theory]
        [InlineData(5.4, "1.00", "", "1", "0.00", "100:10.80,100:1.00")]
        [InlineData(6, null, "换购金额小于原购货金额，余额：0.2，确认给客户退款吗?", "", "0.20", "100:12.00,100:-0.20")]
        public void PayNew_Exchange_PaysTheDifference(decimal returnedPrice, string expectedAsked, string expectedMessages, string tendered, string expectedChange, string expectedPays)
        {
            string sheetNo = Prepare();
            var details = new List<pos_detail> { Line(sheetNo, 1, 12, 1, 11.8M) };
            var returned = new List<pos_detail> { Line("C" + sheetNo, 1, 11, -2, returnedPrice) };
            DialogResult shown = DialogResult.None;
            string change = null;
            RunPay(SellWay.SwapGoods, details, returned, sheetNo, tendered, ref shown, ref change);

            Assert.True(DialogResult.OK == shown, "closed with " + shown + "; messages: " + string.Join(" | ", messages));
            Assert.Equal(expectedMessages, string.Join(" | ", messages));
            Assert.Equal(expectedAsked, asked);
            Assert.Equal(expectedChange, change);
            Assert.Equal("11:11.80", Column(Select(DbOperate.Up, "select sheet_type || ':' || printf('%.2f', real_amt) as m from pos_master where sheet_no='" + sheetNo + "'"), "m"));
            Assert.Equal(expectedPays, Pays(sheetNo));
            decimal back = 2 * returnedPrice;
            Assert.Equal("31:" + (-back).ToString("0.00"), Column(Select(DbOperate.Up, "select sheet_type || ':' || printf('%.2f', real_amt) as m from pos_master where sheet_no='C" + sheetNo + "'"), "m"));
            Assert.Equal("100:" + (-back).ToString("0.00"), Pays("C" + sheetNo));
        }

        /// <summary>
        /// 5 in cash (the back office's 收银单据规则 takes several pays, posReceiptTimes 1), then 银行卡 for the 7.50 still
        /// due (042 FrmPayScan, pay way 300): 确定 with no card number asks for it; with the number typed the sale is saved
        /// with a card pay carrying it.
        /// </summary>
        [Fact]
        public void PayNew_PartCashRestByBankCard_SavesTheCardPay()
        {
            string sheetNo = Prepare();
            Exec(DbOperate.Down, "insert into sys_system(softid,sys_id,sys_value) values(7,'posReceiptTimes','1')");
            var details = new List<pos_detail> { Line(sheetNo, 1, 11, 2, 2.5M), Line(sheetNo, 2, 12, 1, 7.5M) };
            DialogResult shown = DialogResult.None;
            string change = null, scanAsked = null;
            bool pressed = false;
            DataCache.DelCache(SysIds.posReceiptTimes);
            try
            {
                RunPay(SellWay.Sale, details, null, sheetNo, "5", ref shown, ref change, frm =>
                {
                    Form scan = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmPayScan && f.Visible);
                    Action ok = () => typeof(FrmPayScan).GetMethod("btnPay_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(scan, new object[] { null, EventArgs.Empty });
                    if (scan == null && !pressed)
                    {
                        pressed = true;
                        frm.BeginInvoke((Action)(() => typeof(FrmPayNew).GetMethod("btnBank_Click_1", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty })));
                    }
                    else if (scan != null && scanAsked == null)
                    {
                        ok();
                        scanAsked = Field<Label>(scan, "lblMsg").Text;
                        Field<TextBox>(scan, "txtbarcode").Text = "6222000011112222";
                        scan.BeginInvoke(ok);
                    }
                });
            }
            finally
            {
                DataCache.DelCache(SysIds.posReceiptTimes);
            }

            Assert.True(DialogResult.OK == shown, "closed with " + shown + "; messages: " + string.Join(" | ", messages));
            Assert.Equal("请输入银行卡号!", scanAsked);
            Assert.Equal("100:5.00:,300:7.50:6222000011112222", Column(Select(DbOperate.Up, "select pay_way || ':' || printf('%.2f', pay_amt) || ':' || ifnull(trade_no,'') as p from pos_pay where sheet_no='" + sheetNo + "' order by sheet_sort"), "p"));
        }

        /// <summary>
        /// A return (退货, the sale screen's negative lines) refunded to the bank card the sale was paid with: 银行卡 opens
        /// 042 FrmPayScan with the negative amount still due, as 064 FrmPayNew does on a return, and with the card number
        /// typed the return is saved with a card pay of -5.00 carrying it.
        /// </summary>
        [Fact]
        public void PayNew_ReturnRefundedToTheBankCard_SavesTheNegativeCardPay()
        {
            string sheetNo = Prepare();
            var details = new List<pos_detail> { Line(sheetNo, 1, 11, -2, 2.5M) };
            DialogResult shown = DialogResult.None;
            string change = null, scanMsg = null;
            RunPay(SellWay.退货, details, null, sheetNo, null, ref shown, ref change, frm =>
            {
                Form scan = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmPayScan && f.Visible);
                if (scan == null && scanMsg == null)
                {
                    scanMsg = string.Empty;
                    frm.BeginInvoke((Action)(() => typeof(FrmPayNew).GetMethod("btnBank_Click_1", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty })));
                }
                else if (scan != null && scanMsg == string.Empty)
                {
                    Field<TextBox>(scan, "txtbarcode").Text = "6222000011112222";
                    typeof(FrmPayScan).GetMethod("btnPay_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(scan, new object[] { null, EventArgs.Empty });
                    scanMsg = Field<Label>(scan, "lblMsg").Text;
                    if (scan.Visible) scan.Close();
                }
                else if (scan == null && scanMsg != string.Empty)
                {
                    frm.Close();
                }
            });

            Assert.True(DialogResult.OK == shown, "closed with " + shown + "; the card form said: " + scanMsg + "; messages: " + string.Join(" | ", messages));
            Assert.Equal("300:-5.00:6222000011112222", Column(Select(DbOperate.Up, "select pay_way || ':' || printf('%.2f', pay_amt) || ':' || ifnull(trade_no,'') as p from pos_pay where sheet_no='" + sheetNo + "' order by sheet_sort"), "p"));
        }

        /// <summary>
        /// A member holding 0.10 of change (暂存) buys for 12.05; with 会员暂存 offered only for the cents
        /// (posVipHasZCnotUp 1) the cashier presses R (pay way 202): 042 FrmChangePay opens offering the
        /// 0.05 of cents.
        /// </summary>
        [Fact]
        public void PayNew_HeldChangeForTheCents_OffersTheCents()
        {
            string sheetNo = Prepare();
            Exec(DbOperate.Down, "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,item_ver) values(7,'202','会员暂存','1',1)",
                "insert into sys_system(softid,sys_id,sys_value) values(7,'posVipHasZCnotUp','1')");
            var details = new List<pos_detail> { Line(sheetNo, 1, 12, 1, 12.05M) };
            var vip = new vip_infoResult { vip_no = "V001", vip_name = "张三", vip_status = "01", chg_amt = 0.10M, is_spare = "0", vip_pass = string.Empty };
            DialogResult shown = DialogResult.None;
            string change = null, offered = null;
            bool pressed = false;
            DataCache.DelCache(SysIds.posVipHasZCnotUp);
            try
            {
                RunPay(SellWay.Sale, details, null, sheetNo, null, ref shown, ref change, frm =>
                {
                    Form pay = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmChangePay && f.Visible);
                    if (pay == null && !pressed)
                    {
                        pressed = true;
                        frm.BeginInvoke((Action)(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { new KeyEventArgs(Keys.R) })));
                    }
                    else if (pay != null)
                    {
                        offered = ((TextBox)typeof(FrmAmountInput).GetField("txtAmt", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pay)).Text;
                        pay.Close();
                    }
                    else
                    {
                        frm.Close();
                    }
                }, vip);
            }
            finally
            {
                DataCache.DelCache(SysIds.posVipHasZCnotUp);
            }

            Assert.True("0.05" == offered, "the held-change pay offered " + (offered ?? "nothing") + "; messages: " + string.Join(" | ", messages));
        }

        private string Prepare()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down, "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,item_ver) values(7,'100','人民币','1',1)");
            SysPara.softid = 7;
            SysPara.BranchNo = "0022";
            SysPara.Jh = "75";
            SysPara.operId = "1002";
            SysPara.DealNo = "D0001";
            SysPara.Trade = PosTrade.超市版;
            SysPara.Net = false;
            SysPara.VipNet = false;
            return "002275" + DateTime.Now.ToString("yyMMdd") + "00001";
        }

        /// <summary>A line as the sale screen's GetSaleDetail gives it.</summary>
        private static pos_detail Line(string sheetNo, int sort, int itemId, decimal qty, decimal price)
        {
            return new pos_detail { softid = "7", sheet_no = sheetNo, sheet_sort = sort, item_id = itemId, item_subno = "1000" + (itemId - 10), item_name = itemId == 11 ? "矿泉水" : "面包", unit_no = "个", sub_qty = qty, org_prc = price, real_prc = price, org_amt = qty * price, real_amt = qty * price, sell_way = "A", vip_integral = 0, allowZK = true };
        }

        private static string Pays(string sheetNo)
        {
            return Column(Select(DbOperate.Up, "select pay_way || ':' || printf('%.2f', pay_amt) as p from pos_pay where sheet_no='" + sheetNo + "' order by sheet_sort"), "p");
        }

        private static string Money(string value)
        {
            return decimal.Parse(value).ToString("0.00");
        }

        /// <summary>
        /// Shows the pay screen on its own thread as the sale screen does (ShowDialog); a timer
        /// there types the tendered amount (none when null) and presses Enter, then takes the further steps (then), notes and closes each
        /// message box (a question asking to 确认 answered 是). An exchange's returned lines come with their amount.
        /// </summary>
        private void RunPay(SellWay sellWay, List<pos_detail> details, List<pos_detail> returned, string sheetNo, string tendered, ref DialogResult shown, ref string change, Action<FrmPayNew> then = null, vip_infoResult vip = null)
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(new SetupSet());
            SysPara.RefreshSetup();
            DialogResult result = DialogResult.None;
            string zhaol = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (FrmPayNew frm = new FrmPayNew(sellWay, vip))
                    {
                        frm.ItemDiscount += (disType, disrebate, itemControls, bakDis) => new FrmPayNew.DiscountItemInfo { details = details };
                        frm.SaleDetail = details;
                        frm.payable = frm.disPayable = details.Sum(d => d.real_amt.Value);
                        frm.SheetNo = sheetNo;
                        frm.VipNo = string.Empty;
                        frm.ReMark = string.Empty;
                        frm.ScanBarcode = string.Empty;
                        frm.OrgSheetNo = returned == null ? string.Empty : "002275" + DateTime.Now.ToString("yyMMdd") + "00000";
                        frm.PosPay = new List<pos_pay>();
                        frm.isPickUpOrder = false;
                        frm.ChangeDetail = returned;
                        frm.totalAmt = returned == null ? 0 : -returned.Sum(d => d.real_amt.Value);
                        frm.vip_no_history = string.Empty;
                        bool typed = false;
                        var timer = new WinTimer { Interval = 200 };
                        DateTime deadline = DateTime.Now.AddSeconds(30);
                        timer.Tick += delegate
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmMessage3);
                            if (box != null)
                            {
                                messages.Add(((FrmMessage3)box).msg);
                                if (((FrmMessage3)box).msg.Contains("确认")) box.DialogResult = DialogResult.Yes;
                                else box.Close();
                                return;
                            }
                            if (!frm.Visible) return;
                            zhaol = Field<Label>(frm, "lblZhaol").Text;
                            if (!typed)
                            {
                                typed = true;
                                asked = Field<Label>(frm, "lblDais").Text;
                                if (tendered == null) return;
                                Field<UserAmt>(frm, "uPayAmt").sale_amt = tendered;
                                frm.BeginInvoke((Action)(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { new KeyEventArgs(Keys.Enter) })));
                            }
                            else if (then != null && DateTime.Now <= deadline)
                            {
                                then(frm);
                            }
                            else if (DateTime.Now > deadline)
                            {
                                timer.Stop();
                                frm.Close();
                            }
                        };
                        // Started before the screen shows: its Shown handler settles an exchange, asking first.
                        timer.Start();
                        result = frm.ShowDialog();
                        zhaol = Field<Label>(frm, "lblZhaol").Text;
                        timer.Stop();
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            bool closed = thread.Join(TimeSpan.FromSeconds(60));
            if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
            Assert.True(closed, "the pay screen did not close");
            if (error != null) throw new Exception(error.Message + "; messages: " + string.Join(" | ", messages), error);
            shown = result;
            change = zhaol;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }
    }
}
