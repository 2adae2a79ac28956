using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.FormMain;
using MILELOR.Cloud.POS.FrmOpertion;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Controller;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using WinTimer = System.Windows.Forms.Timer;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// The retail POS's sale screen of PosMainStyle 2 and 3 (064 FormMain.NewFrmMain), opened as
    /// the login's ShowMain opens it: a barcode typed in the input box and Enter put the item in
    /// the cart, Enter on an empty box opens the pay screen (FrmPayNew), the cash tendered and Enter
    /// save the sale in the local database and start a new order. The sale query (FrmNewSaleQuery)
    /// lists today's sale and returns it (F4) as a return sheet.
    /// </summary>
    [Collection("PosData")]
    public class NewFrmMainTests : PosDataTest
    {
        private const string Barcode = "6900000000017";
        private readonly List<string> messages = new List<string>();

        [Fact]
        public void Style2_SellsAnItemForCash_AndTheSaleQueryReturnsIt()
        {
            string config = Prepare(2);
            string sheetNo = null;
            try
            {
                Run(() => new NewFrmMain(), main => Sale(main, no => sheetNo = no));
            }
            finally
            {
                Restore(config);
            }

            Assert.Equal("2.50", Money(Column(Select(DbOperate.Up, "select real_amt from pos_master where sheet_no='" + sheetNo + "'"), "real_amt")));
            Assert.Equal("11", Column(Select(DbOperate.Up, "select item_id from pos_detail where sheet_no='" + sheetNo + "'"), "item_id"));
            Assert.Equal("100:5.00,100:-2.50", Column(Select(DbOperate.Up, "select pay_way || ':' || printf('%.2f', pay_amt) as p from pos_pay where sheet_no='" + sheetNo + "' order by sheet_sort"), "p"));

            // The sale query lists today's sales, the newest selected; F4 returns it in full.
            string listed = null;
            Run(() => new FrmNewSaleQuery(), query => new Delegate[]
            {
                Wait(() => query.Visible && Field<DataGridView>(query, "dgvSaleMaster").Rows.Count > 0),
                Do(() => { listed = Convert.ToString(Field<DataGridView>(query, "dgvSaleMaster").Rows[0].Cells["OrderNo"].Value); KeyDown(query, Keys.F4); }),
                Wait(() => Select(DbOperate.Up, "select sheet_no from pos_master where sheet_type='31'").Rows.Count > 0)
            });

            Assert.Equal(sheetNo, listed);
            Assert.Equal("-2.50", Money(Column(Select(DbOperate.Up, "select real_amt from pos_master where sheet_type='31'"), "real_amt")));
            Assert.Equal("1", Column(Select(DbOperate.Up, "select ret_flag from pos_master where sheet_no='" + sheetNo + "'"), "ret_flag"));
        }

        [Fact]
        public void Style3_OrderListSellsAnItemForCash()
        {
            string config = Prepare(3);
            string sheetNo = null;
            try
            {
                Run(() => new NewFrmMain(), main =>
                {
                    Form list = null;
                    return new Delegate[]
                    {
                        Wait(() => main.Visible && (list = Find<NewFrmMainOrderList>(main)) != null && list.Visible),
                        Do(() => Type(Field<TextBox>(list, "txtUser"), Barcode)),
                        Wait(() => ShoppingCatController.GetItemControlsCount == 1 && Field<DataGridView>(list, "dgvListItem").Rows.Count == 1),
                        Do(() => { sheetNo = ShoppingCatController.GetFlowNo(false); KeyDown(list, Keys.Enter); }),
                        Wait(() => Open<FrmPayNew>() != null),
                        Do(() => PayCash(Open<FrmPayNew>(), "5")),
                        Wait(() => Open<FrmPayNew>() == null && ShoppingCatController.GetItemControlsCount == 0)
                    };
                });
            }
            finally
            {
                Restore(config);
            }

            Assert.Equal("2.50", Money(Column(Select(DbOperate.Up, "select real_amt from pos_master where sheet_no='" + sheetNo + "'"), "real_amt")));
            Assert.Equal("100:5.00,100:-2.50", Column(Select(DbOperate.Up, "select pay_way || ':' || printf('%.2f', pay_amt) as p from pos_pay where sheet_no='" + sheetNo + "' order by sheet_sort"), "p"));
        }

        /// <summary>
        /// On the order list (style 3) the main keyboard's minus key steps the line's quantity down, as the keypad's
        /// does: keypad plus makes it 2, the minus key 1 again.
        /// </summary>
        [Fact]
        public void Style3_MainKeyboardMinus_StepsTheQuantityDown()
        {
            string config = Prepare(3);
            try
            {
                Run(() => new NewFrmMain(), main =>
                {
                    Form list = null;
                    return new Delegate[]
                    {
                        Wait(() => main.Visible && (list = Find<NewFrmMainOrderList>(main)) != null && list.Visible),
                        Do(() => Type(Field<TextBox>(list, "txtUser"), Barcode)),
                        Wait(() => ShoppingCatController.GetItemControlsCount == 1),
                        Do(() => KeyDown(list, Keys.Add)),
                        Wait(() => ShoppingCatController.GetOrderItem().Num == 2),
                        Do(() => KeyDown(list, Keys.OemMinus)),
                        Wait(() => ShoppingCatController.GetOrderItem().Num == 1)
                    };
                });
            }
            finally
            {
                Restore(config);
            }
        }

        /// <summary>
        /// With no shift open (as after 交班 and the restart), the first item scanned opens 当班
        /// (FrmDealNow) before it goes in the cart, as style 0 does; the sale is saved in the shift
        /// opened there.
        /// </summary>
        [Fact]
        public void Style2_WithNoShiftOpen_OpensOneBeforeSelling()
        {
            string config = Prepare(2, false);
            string sheetNo = null;
            try
            {
                Run(() => new NewFrmMain(), main => Sale(main, no => sheetNo = no, new[]
                {
                    Wait(() => Open<FrmDealNow>() != null),
                    Do(() =>
                    {
                        FrmDealNow dealNow = Open<FrmDealNow>();
                        Field<TextBox>(dealNow, "txtMoney").Text = "100";
                        typeof(FrmDealNow).GetMethod("DealOn", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dealNow, null);
                    })
                }));
            }
            finally
            {
                Restore(config);
            }

            string dealNo = Column(Select(DbOperate.Up, "select deal_no from pos_deal where oper_id='1002'"), "deal_no");
            Assert.NotEqual("", dealNo);
            Assert.Equal(dealNo, Column(Select(DbOperate.Up, "select deal_no from pos_master where sheet_no='" + sheetNo + "'"), "deal_no"));
            Assert.Contains("当班成功", messages);
        }

        /// <summary>
        /// 交班 after a sale opens the hand-over screen (FrmDealOff1), whose summary shows the shift's
        /// amounts as the printed sheet has them: the sales, the cash taken and the cash to hand in.
        /// </summary>
        [Fact]
        public void Style2_HandOverScreen_ShowsTheShiftsAmounts()
        {
            string config = Prepare(2);
            List<string> summary = null;
            try
            {
                Run(() => new NewFrmMain(), main => Sale(main, no => { }).Concat(new[]
                {
                    Do(() => StaticDelegate._showMoreFrm(EnumChildrenFrm.交班)),
                    Wait(() => Open<FrmDealOff1>() != null && (summary = Summary(Open<FrmDealOff1>())).Count > 0)
                }).ToArray());
            }
            finally
            {
                Restore(config);
            }

            Assert.Contains("实销金额:2.50", summary);
            Assert.Contains("人民币支付:2.50", summary);
            Assert.Contains("实际应交金额:2.50", summary);
        }

        /// <summary>
        /// With the shift's float counted in the amount due (IsContainsDealAmt) on the page printer, 预打印 leaves the
        /// amount due the summary shows: each press added the float to it again, and the hand-over printed that.
        /// </summary>
        [Fact]
        public void Style2_HandOverPrePrint_KeepsTheAmountDue()
        {
            string config = Prepare(2);
            Exec(DbOperate.Up, "update pos_deal set work_amt=100 where deal_no='D0001'");
            Xml.SaveConfig(new SetupSet
            {
                setupOpSet = new SetupOpSet { PosMainStyle = 2, IsPrintDealOff = true },
                setupPrintPageSet = new SetupPrintPageSet { IsContainsDealAmt = true },
                setupPrintSet = new SetupPrintSet { PrintType = PrintMode.PrintPage16 }
            });
            SysPara.RefreshSetup();
            List<string> summary = null;
            decimal due = 0;
            try
            {
                Run(() => new NewFrmMain(), main => Sale(main, no => { }).Concat(new[]
                {
                    Do(() => StaticDelegate._showMoreFrm(EnumChildrenFrm.交班)),
                    Wait(() => Open<FrmDealOff1>() != null && (summary = Summary(Open<FrmDealOff1>())).Count > 0),
                    Do(() => ControlClick.Click(Open<FrmDealOff1>().Controls.Find("btnYuPrint", true)[0])),
                    Do(() => ControlClick.Click(Open<FrmDealOff1>().Controls.Find("btnYuPrint", true)[0])),
                    Wait(() => Open<FrmDealOff1>() != null),
                    Do(() => due = Open<FrmDealOff1>().yjAmt)
                }).ToArray());
            }
            finally
            {
                Restore(config);
            }

            Assert.Contains("实际应交金额:102.50", summary);
            Assert.Equal(102.50M, due);
        }

        /// <summary>
        /// 会员 → 消费: the member query hands the member chosen to the sale screen
        /// (FrmMoreControll.FrmVipQuery_GetVipNo); a member of status 01 is set on the sale and the
        /// line takes the member price of its type.
        /// </summary>
        [Fact]
        public void Style2_MemberOfStatus01_IsSetOnTheSale()
        {
            string config = Prepare(2);
            Exec(DbOperate.Down, "update bi_item set vip_prc=2 where item_id=11", "insert into vip_typeinfo(softid,viptype_no,viptype_name,sale_way) values(7,'01','会员价','01')");
            decimal price = 0;
            try
            {
                Run(() => new NewFrmMain(), main => new[]
                {
                    Wait(() => main.Visible && main.Opacity == 1),
                    Do(() => Type(Field<TextBox>(Field<Control>(main, "uCtrlSale"), "txtUser"), Barcode)),
                    Wait(() => ShoppingCatController.GetItemControlsCount == 1),
                    Do(() => typeof(FrmMoreControll).GetMethod("FrmVipQuery_GetVipNo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<FrmMoreControll>(main, "FrmMoreControll"),
                        new object[] { new vip_infoResult { vip_no = "V001", viptype_no = "01", vip_status = "01", Is_Datevalid = true } })),
                    Wait(() => ShoppingCatController.GetVipModel() != null || messages.Count > 0),
                    Do(() => price = ShoppingCatController.GetItemControls()[0].Price)
                });
            }
            finally
            {
                Restore(config);
                ShoppingCatController.RemoveVip();
            }

            Assert.Empty(messages);
            Assert.Equal(2M, price);
        }

        /// <summary>Style 3's 更多功能 (lblMore, F8) opens the 更多 panel (FrmNewMore).</summary>
        [Fact]
        public void Style3_MoreFunctions_OpensTheMorePanel()
        {
            string config = Prepare(3);
            try
            {
                Run(() => new NewFrmMain(), main =>
                {
                    Form list = null;
                    return new Delegate[]
                    {
                        Wait(() => main.Visible && (list = Find<NewFrmMainOrderList>(main)) != null && list.Visible),
                        Do(() => typeof(NewFrmMainOrderList).GetMethod("lblMore_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, EventArgs.Empty })),
                        Wait(() => Open<FrmNewMore>() != null)
                    };
                });
            }
            finally
            {
                Restore(config);
            }
        }

        /// <summary>The 合计 of an item in the cart is drawn (lblTotal's AmtImageType Image).</summary>
        [Fact]
        public void Style2_TotalIsDrawn()
        {
            string config = Prepare(2);
            bool drawn = false;
            try
            {
                Run(() => new NewFrmMain(), main => new[]
                {
                    Wait(() => main.Visible && main.Opacity == 1),
                    Do(() => Type(Field<TextBox>(Field<Control>(main, "uCtrlSale"), "txtUser"), Barcode)),
                    Wait(() => ShoppingCatController.GetItemControlsCount == 1),
                    Do(() =>
                    {
                        Bitmap total = (Bitmap)Field<Control>(Field<Control>(main, "uCtrlOrder"), "lblTotal").BackgroundImage;
                        drawn = Enumerable.Range(0, total.Width).Any(x => Enumerable.Range(0, total.Height).Any(y => total.GetPixel(x, y) != total.GetPixel(0, 0)));
                    })
                });
            }
            finally
            {
                Restore(config);
            }

            Assert.True(drawn);
        }

        /// <summary>← on the empty input box shows how to change the price, not the wrong-price error.</summary>
        [Fact]
        public void Style2_LeftOnTheEmptyBox_ShowsThePriceHint()
        {
            string config = Prepare(2);
            string shown = null;
            try
            {
                Run(() => new NewFrmMain(), main => new[]
                {
                    Wait(() => main.Visible && main.Opacity == 1),
                    Do(() => KeyDown(Field<TextBox>(Field<Control>(main, "uCtrlSale"), "txtUser"), Keys.Left)),
                    Do(() => shown = Field<Control>(Field<Control>(main, "uCtrlSale"), "lblMsg").Text)
                });
            }
            finally
            {
                Restore(config);
            }

            Assert.Equal("提示：改价格请输入：价格+ ←", shown);
        }

        /// <summary>更多 → 条码标签秤设置 (G) opens the barcode scale download (FrmEbDown).</summary>
        [Fact]
        public void Style2_MoreScaleKey_OpensTheScaleDownload()
        {
            string config = Prepare(2);
            try
            {
                Run(() => new NewFrmMain(), main => new[]
                {
                    Wait(() => main.Visible && main.Opacity == 1),
                    Do(() => StaticDelegate._showMoreFrm(EnumChildrenFrm.更多)),
                    Wait(() => Open<FrmNewMore>() != null),
                    Do(() => KeyDown(Open<FrmNewMore>(), Keys.G)),
                    Wait(() => Open<FrmEbDown>() != null)
                });
            }
            finally
            {
                Restore(config);
            }
        }

        /// <summary>更多 → 单据退货's key (M) with no shift open is refused as its button is: no return screen opens.</summary>
        [Fact]
        public void Style2_MoreSheetReturnKey_WithNoShiftOpen_IsRefused()
        {
            string config = Prepare(2, false);
            try
            {
                Run(() => new NewFrmMain(), main => new[]
                {
                    Wait(() => main.Visible && main.Opacity == 1),
                    Do(() => StaticDelegate._showMoreFrm(EnumChildrenFrm.更多)),
                    Wait(() => Open<FrmNewMore>() != null),
                    Do(() => KeyDown(Open<FrmNewMore>(), Keys.M)),
                    Wait(() => messages.Contains("还未当班，不能按单退货！") || Open<FrmReturnGoods>() != null)
                });
            }
            finally
            {
                Restore(config);
            }

            Assert.Contains("还未当班，不能按单退货！", messages);
        }

        /// <summary>
        /// The More menu's 退货 (FrmMoreControll) turns a sale with an empty cart into a return: the
        /// cart (042 ShoppingCatController) takes it as its return mode and the lines then scanned
        /// are return lines.
        /// </summary>
        [Fact]
        public void MoreReturn_PutsTheCartInReturnMode()
        {
            SysPara.operId = "1001";
            StaticDelegate._GetCacheService = sysid => "";
            ShoppingCatController.GetItemControls(false).Clear();
            ShoppingCatController.SetSellWay(SellWay.Sale);
            ShoppingCatController.SetFlowNo("T0001");

            new FrmMoreControll(new FormMainControll(null, null, null), null).ShowMoreFrm(EnumChildrenFrm.退货);
            new ItemController().AddCheckItem(new bi_item { item_id = 11, item_name = "矿泉水", unit_type = "A", sale_prc = 2.5m }, false);

            Assert.True(ShoppingCatController.GetReturnGoods());
            Assert.True(ShoppingCatController.GetItemControls()[0].ReturnGoods);
            ShoppingCatController.GetItemControls(false).Clear();
            ShoppingCatController.SetSellWay(SellWay.Sale);
        }

        /// <summary>
        /// 更多 → 单据退货 asks for 按单退货 (BA), which the cashier's role grants: the return screen opens with no
        /// supervisor asked.
        /// </summary>
        [Fact]
        public void MoreSheetReturn_OpensForTheCashierGrantedBA()
        {
            string config = Prepare(2);
            Form opened = null;
            try
            {
                Run(() => new NewFrmMain(), main => new[]
                {
                    Wait(() => main.Visible && main.Opacity == 1),
                    Do(() => StaticDelegate._showMoreFrm(EnumChildrenFrm.单据退货)),
                    Wait(() => (opened = (Form)Open<FrmReturnGoods>() ?? Open<FrmAuthOper>()) != null)
                });
            }
            finally
            {
                Restore(config);
            }

            Assert.IsType<FrmReturnGoods>(opened);
        }

        /// <summary>
        /// 更多 → 整单折扣 with 80 typed on the discount screen (FrmDiscount, a percentage) sells the line at 0.8 of
        /// its price.
        /// </summary>
        [Fact]
        public void MoreSheetDiscount_Of80_SellsTheLineAt80Percent()
        {
            string config = Prepare(2);
            SysPara.sGrant = "A7";
            decimal price = 0;
            try
            {
                Run(() => new NewFrmMain(), main => new[]
                {
                    Wait(() => main.Visible && main.Opacity == 1),
                    Do(() => Type(Field<TextBox>(Field<Control>(main, "uCtrlSale"), "txtUser"), Barcode)),
                    Wait(() => ShoppingCatController.GetItemControlsCount == 1),
                    Do(() => StaticDelegate._showMoreFrm(EnumChildrenFrm.整单折扣)),
                    Wait(() => Open<FrmDiscount>() != null),
                    Do(() => Type(Field<TextBox>(Open<FrmDiscount>(), "txtDis"), "80")),
                    Wait(() => (price = ShoppingCatController.GetItemControls()[0].Price) != 2.5m || messages.Count > 0)
                });
            }
            finally
            {
                Restore(config);
            }

            Assert.Equal(2.00m, price);
        }

        /// <summary>
        /// The local data, the cashier as the login leaves him, and Config.xml with the main
        /// style; returns the Config.xml it replaces.
        /// </summary>
        private string Prepare(int posMainStyle, bool shift = true)
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down,
                "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,item_ver) values(7,'100','人民币','1',1)",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,11,'01','00','10001','" + Barcode + "','矿泉水','瓶',2.5,2.5,'01','1','0','1','0')");
            if (shift) Exec(DbOperate.Up, "insert into pos_deal(softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt) values(7,'D0001','75','0022','1002','2025-01-01 08:00:00',0)");
            SysPara.softid = 7;
            SysPara.BranchNo = "0022";
            SysPara.Jh = "75";
            SysPara.operId = "1002";
            SysPara.operName = "收银员";
            // Returns (BA) and the shift's 当班 and 交班 (A3).
            SysPara.sGrant = "BA,A3";
            SysPara.DealNo = shift ? "D0001" : "";
            SysPara.Trade = PosTrade.超市版;
            SysPara.Key = string.Empty;
            SysPara.Net = false;
            SysPara.VipNet = false;
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(new SetupSet { setupOpSet = new SetupOpSet { PosMainStyle = posMainStyle } });
            SysPara.RefreshSetup();
            ClearHooks();
            // As LoginHelper.ShowMain sets it for the style.
            CommonStatic._EnumFormStyle = posMainStyle == 2 ? EnumFormStyle.DownSingle : EnumFormStyle.Up;
            return oldConfig;
        }

        /// <summary>
        /// A fresh start (and none of this screen's handlers left for the tests after): the screens
        /// add their handlers to these static hooks and keep them.
        /// </summary>
        private static void ClearHooks()
        {
            CommonStatic._EnumFormStyle = default(EnumFormStyle);
            StaticDelegate._ChangeFormMainDelegate = null;
            StaticDelegate._ShowSettleForm = null;
            StaticDelegate._showMoreFrm = null;
            StaticDelegate.ReferenceUserSysPara = null;
            StaticDelegate._NewOrder = null;
            StaticDelegate._PayDisplay = null;
            StaticDelegate._SetLblMsg = null;
            ShoppingCatController._ShowPeopleInfo = null;
            ShoppingCatController._ShowVipInfo = null;
            ShoppingCatController._RefreshOrder = null;
            ShoppingCatController._SetUserAmtValue = null;
            ShoppingCatController._ChangeFormMainDelegate = null;
            ShoppingCatController._ShowFlowNo = null;
            StaticDelegate._ShowItemInfos = null;
            StaticDelegate._GetItemInfos = null;
            StaticDelegate._SettleAccounts = null;
            ShoppingCatController.GetItemControls(false).Clear();
        }

        private static void Restore(string oldConfig)
        {
            ClearHooks();
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
            SysPara.RefreshSetup();
        }

        /// <summary>
        /// The sale on the screen: the item scanned (then what opens before it goes in the cart),
        /// Enter to pay, the cash tendered; sheetNo is handed the sale's number.
        /// </summary>
        private static Delegate[] Sale(Form main, Action<string> sheetNo, params Delegate[] beforeCart)
        {
            return new[]
            {
                Wait(() => main.Visible && main.Opacity == 1),
                Do(() => Type(Field<TextBox>(Field<Control>(main, "uCtrlSale"), "txtUser"), Barcode)),
            }.Concat(beforeCart).Concat(new[]
            {
                Wait(() => ShoppingCatController.GetItemControlsCount == 1),
                Do(() => { sheetNo(ShoppingCatController.GetFlowNo(false)); KeyDown(main, Keys.Enter); }),
                Wait(() => Open<FrmPayNew>() != null),
                Do(() => PayCash(Open<FrmPayNew>(), "5")),
                Wait(() => Open<FrmPayNew>() == null && ShoppingCatController.GetItemControlsCount == 0)
            }).ToArray();
        }

        /// <summary>The rows the hand-over screen's summary (lblTotal) paints.</summary>
        private static List<string> Summary(FrmDealOffNew dealOff)
        {
            IEnumerable rows = (IEnumerable)typeof(FrmDealOffNew).GetField("printLeft", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dealOff);
            return rows.Cast<PrintItemBase>().Select(row => row.PrintText).ToList();
        }

        private static string Money(string value)
        {
            return decimal.Parse(value).ToString("0.00");
        }

        private static void Type(TextBox box, string text)
        {
            box.Text = text;
            KeyDown(box, Keys.Enter);
        }

        private static void KeyDown(Control control, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>
        /// The cashier types the cash tendered on the pay screen and presses Enter.
        /// </summary>
        private static void PayCash(FrmPayNew pay, string tendered)
        {
            Field<UserAmt>(pay, "uPayAmt").sale_amt = tendered;
            pay.BeginInvoke((Action)(() => KeyDown(pay, Keys.Enter)));
        }

        private static Delegate Wait(Func<bool> until) { return until; }

        private static Delegate Do(Action action) { return action; }

        private static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null) return found;
            }
            return null;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Shows the screen on its own thread (ShowDialog, as the login shows the sale screen); a
        /// timer there takes the steps in turn (a condition to wait for, then an action run outside
        /// the tick, so modal screens it opens keep the timer going). Each message box is noted and
        /// answered (Yes to a question, closed otherwise); at the end the screens close.
        /// </summary>
        private void Run(Func<Form> create, Func<Form, Delegate[]> steps)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (Form form = create())
                    {
                        Delegate[] list = steps(form);
                        var queue = new Queue<Delegate>(list);
                        var timer = new WinTimer { Interval = 200 };
                        DateTime deadline = DateTime.Now.AddSeconds(90);
                        timer.Tick += delegate
                        {
                            FrmMessage3 box = Application.OpenForms.OfType<FrmMessage3>().FirstOrDefault();
                            if (box != null)
                            {
                                messages.Add(box.msg);
                                if (box.msg.Contains("确认") || box.msg.Contains("确定")) box.DialogResult = DialogResult.Yes;
                                else box.Close();
                                return;
                            }
                            if (queue.Count == 0 || DateTime.Now > deadline)
                            {
                                if (queue.Count > 0 && error == null) error = new TimeoutException("waiting at step " + (list.Length - queue.Count) + "; open: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                                queue.Clear();
                                Form last = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.TopLevel);
                                if (last != null && last != form) last.Close();
                                else
                                {
                                    timer.Stop();
                                    form.Close();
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
                                queue.Dequeue();
                                form.BeginInvoke((Action)step);
                            }
                        };
                        form.Shown += delegate { timer.Start(); };
                        form.ShowDialog();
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
            Assert.True(thread.Join(TimeSpan.FromSeconds(120)), "the screen did not close");
            if (error != null) throw new Exception(error.Message + "; messages: " + string.Join(" | ", messages), error);
        }
    }
}
