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

        [Fact]
        public void PayNew_CashForTwoItems_SavesTheSale()
        {
            DialogResult shown = DialogResult.None;
            string change = null;
            string sheetNo = RunPay("20", ref shown, ref change);

            Assert.True(DialogResult.OK == shown, "closed with " + shown + "; messages: " + string.Join(" | ", messages));
            Assert.Equal("7.50", change);
            Assert.Equal("12.50", Money(Column(Select(DbOperate.Up, "select real_amt from pos_master where sheet_no='" + sheetNo + "'"), "real_amt")));
            Assert.Equal("11,12", Column(Select(DbOperate.Up, "select item_id from pos_detail where sheet_no='" + sheetNo + "' order by sheet_sort"), "item_id"));
            // The cash rows: the 20 tendered and the 7.50 given back.
            Assert.Equal("100:20.00,100:-7.50", Column(Select(DbOperate.Up, "select pay_way || ':' || printf('%.2f', pay_amt) as p from pos_pay where sheet_no='" + sheetNo + "' order by sheet_sort"), "p"));
        }

        /// <summary>
        /// 5 in cash (the back office's 收银单据规则 takes several pays, posReceiptTimes 1), then 银行卡 for the 7.50 still
        /// due (042 FrmPayScan, pay way 300): 确定 with no card number asks for it; with the number typed the sale is saved
        /// with a card pay carrying it.
        /// </summary>
        [Fact]
        public void PayNew_PartCashRestByBankCard_SavesTheCardPay()
        {
            DialogResult shown = DialogResult.None;
            string change = null, asked = null, sheetNo;
            bool pressed = false;
            DataCache.DelCache(SysIds.posReceiptTimes);
            try
            {
                sheetNo = RunPay("5", ref shown, ref change, frm =>
                {
                    Form scan = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmPayScan && f.Visible);
                    Action ok = () => typeof(FrmPayScan).GetMethod("btnPay_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(scan, new object[] { null, EventArgs.Empty });
                    if (scan == null && !pressed)
                    {
                        pressed = true;
                        frm.BeginInvoke((Action)(() => typeof(FrmPayNew).GetMethod("btnBank_Click_1", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty })));
                    }
                    else if (scan != null && asked == null)
                    {
                        ok();
                        asked = Field<Label>(scan, "lblMsg").Text;
                        Field<TextBox>(scan, "txtbarcode").Text = "6222000011112222";
                        scan.BeginInvoke(ok);
                    }
                }, "insert into sys_system(softid,sys_id,sys_value) values(7,'posReceiptTimes','1')");
            }
            finally
            {
                DataCache.DelCache(SysIds.posReceiptTimes);
            }

            Assert.True(DialogResult.OK == shown, "closed with " + shown + "; messages: " + string.Join(" | ", messages));
            Assert.Equal("请输入银行卡号!", asked);
            Assert.Equal("100:5.00:,300:7.50:6222000011112222", Column(Select(DbOperate.Up, "select pay_way || ':' || printf('%.2f', pay_amt) || ':' || ifnull(trade_no,'') as p from pos_pay where sheet_no='" + sheetNo + "' order by sheet_sort"), "p"));
        }

        private static string Money(string value)
        {
            return decimal.Parse(value).ToString("0.00");
        }

        /// <summary>
        /// Shows the pay screen on its own thread as the sale screen does (ShowDialog), for a two-line
        /// sale of a till with cash; a timer there types the tendered amount and presses Enter, then
        /// takes the further steps (then), notes and closes each message box. Returns the sheet number.
        /// settings: SQL on the till's local data, run before the screen opens.
        /// </summary>
        private string RunPay(string tendered, ref DialogResult shown, ref string change, Action<FrmPayNew> then = null, params string[] settings)
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down, "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,item_ver) values(7,'100','人民币','1',1)");
            Exec(DbOperate.Down, settings);
            SysPara.softid = 7;
            SysPara.BranchNo = "0022";
            SysPara.Jh = "75";
            SysPara.operId = "1002";
            SysPara.DealNo = "D0001";
            SysPara.Trade = PosTrade.超市版;
            SysPara.Net = false;
            SysPara.VipNet = false;
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(new SetupSet());
            SysPara.RefreshSetup();

            string sheetNo = "002275" + DateTime.Now.ToString("yyMMdd") + "00001";
            // The lines as the sale screen's GetSaleDetail gives them: 2 x 2.50 and 1 x 7.50.
            var details = new List<pos_detail>
            {
                new pos_detail { softid = "7", sheet_no = sheetNo, sheet_sort = 1, item_id = 11, item_subno = "10001", item_name = "矿泉水", unit_no = "瓶", sub_qty = 2, org_prc = 2.5M, real_prc = 2.5M, org_amt = 5M, real_amt = 5M, sell_way = "A", vip_integral = 0, allowZK = true },
                new pos_detail { softid = "7", sheet_no = sheetNo, sheet_sort = 2, item_id = 12, item_subno = "10002", item_name = "面包", unit_no = "个", sub_qty = 1, org_prc = 7.5M, real_prc = 7.5M, org_amt = 7.5M, real_amt = 7.5M, sell_way = "A", vip_integral = 0, allowZK = true }
            };
            DialogResult result = DialogResult.None;
            string zhaol = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (FrmPayNew frm = new FrmPayNew(SellWay.Sale, null))
                    {
                        frm.ItemDiscount += (disType, disrebate, itemControls, bakDis) => new FrmPayNew.DiscountItemInfo { details = details };
                        frm.SaleDetail = details;
                        frm.payable = 12.5M;
                        frm.disPayable = 12.5M;
                        frm.SheetNo = sheetNo;
                        frm.VipNo = string.Empty;
                        frm.ReMark = string.Empty;
                        frm.ScanBarcode = string.Empty;
                        frm.OrgSheetNo = string.Empty;
                        frm.PosPay = new List<pos_pay>();
                        frm.isPickUpOrder = false;
                        frm.totalAmt = 0;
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
                                box.Close();
                                return;
                            }
                            if (!frm.Visible) return;
                            zhaol = Field<Label>(frm, "lblZhaol").Text;
                            if (!typed)
                            {
                                typed = true;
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
                        frm.Shown += delegate { timer.Start(); };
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
            try
            {
                Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the pay screen did not close");
            }
            finally
            {
                if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
            }
            if (error != null) throw new Exception(error.Message + "; messages: " + string.Join(" | ", messages), error);
            shown = result;
            change = zhaol;
            return sheetNo;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }
    }
}
