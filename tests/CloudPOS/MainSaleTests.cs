using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BackEnd.Tests.CentralService;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using Xunit;
using WinTimer = System.Windows.Forms.Timer;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// The retail POS's sale screen of the default PosMainStyle (0: 064 FrmMain), opened as
    /// LoginHelper.ShowMain opens it after an offline login: two items scanned, a quantity
    /// changed, a line discounted, paid in cash (FrmPayNew), the sale in the local database; then
    /// that sale returned by its receipt number (FrmReturnGoods hands its lines back to the sale
    /// screen, which refunds them in cash).
    /// </summary>
    [Collection("PosData")]
    public class MainSaleTests : PosDataTest, IClassFixture<CentralServer>
    {
        private readonly List<string> messages = new List<string>();

        [Fact]
        public void FrmMain_SaleWithQuantityAndDiscount_PaidInCash_ThenReturned()
        {
            SetupSet setup = new SetupSet();
            // Receipts print through the driver, to the receipt queue at the local port.
            setup.setupPrintSet = new SetupPrintSet { PrintType = PrintMode.DrivePost, PrinterName = ReceiptPrinter.Queue, IsPrint = true, IsNormalPrint = true };
            // Quantity changes (A0), pay (A1), discounts (AA) and returns (BA).
            string oldConfig = Prepare(setup, "A0,A1,AA,BA");
            FrmMain frm = null;
            string total = null;
            string[] receipts;
            using (ReceiptPrinter printer = new ReceiptPrinter())
            try
            {
                Run(() => frm = new FrmMain(),
                    Wait(() => frm.Visible),
                    Do(() => Scan(frm, "6900000000017")),
                    Wait(() => FrmMain.listUserItem.Count == 1),
                    Do(() => Scan(frm, "6900000000024")),
                    Wait(() => FrmMain.listUserItem.Count == 2),
                    // The water line: quantity 3.
                    Do(() => { ControlClick.Click(Line("矿泉水")); Call(frm, "bntQty_Click"); }),
                    Wait(() => Dialog("FrmItemEdit") != null),
                    Do(() => Enter(Dialog("FrmItemEdit"), "txtValue", "3")),
                    Wait(() => Line("矿泉水").item_qty == 3),
                    // The bread line: 80 (8折).
                    Do(() => { ControlClick.Click(Line("面包")); Call(frm, "btnDiscount_Click"); }),
                    Wait(() => Dialog("FrmDiscount") != null),
                    Do(() => Enter(Dialog("FrmDiscount"), "txtDis", "80")),
                    Wait(() => Line("面包").sale_amt == 6M),
                    Do(() => { total = Field<UserAmt>(frm, "uTotalAmt").sale_amt; Call(frm, "btnPay_Click"); }),
                    Wait(() => Dialog("FrmPayNew") != null),
                    Do(() =>
                    {
                        Form pay = Dialog("FrmPayNew");
                        Field<UserAmt>(pay, "uPayAmt").sale_amt = "20";
                        KeyDown(pay, Keys.Enter);
                    }),
                    Wait(() => Dialog("FrmPayNew") == null && FrmMain.listUserItem.Count == 0),
                    // The return of that sale by its receipt number, all its lines.
                    Do(() => Call(frm, "ShowMoreFrm", ChildrenFrm.FrmReturnGoods)),
                    Wait(() => Dialog("FrmReturnGoods") != null),
                    Do(() =>
                    {
                        Form ret = Dialog("FrmReturnGoods");
                        Field<Control>(ret, "txtQuery").Text = Column(Select(DbOperate.Up, "select sheet_no from pos_master where sheet_type='11'"), "sheet_no");
                        Call(ret, "btnQuery_Click", null, EventArgs.Empty);
                        foreach (DataGridViewRow row in Field<DataGridView>(ret, "dgvGoodsList").Rows) row.Cells["ColSeleded"].Value = true;
                        Call(ret, "btnRetGoods_Click", null, EventArgs.Empty);
                    }),
                    Wait(() => Dialog("FrmReturnGoods") == null && FrmMain.listUserItem.Count == 2),
                    Do(() => Call(frm, "btnPay_Click")),
                    Wait(() => Dialog("FrmPayNew") != null),
                    Do(() => KeyDown(Dialog("FrmPayNew"), Keys.Enter)),
                    Wait(() => Dialog("FrmPayNew") == null && FrmMain.listUserItem.Count == 0));
                // The sale's receipt and the return's, one print job each.
                receipts = printer.WaitFor(2);
            }
            finally
            {
                Restore(oldConfig);
            }

            Assert.Equal("13.50", total);
            Assert.Equal(2, receipts.Length);
            Assert.All(receipts, job => Assert.StartsWith("%!PS", job));
            string sale = Column(Select(DbOperate.Up, "select sheet_no from pos_master where sheet_type='11'"), "sheet_no");
            Assert.Equal("13.5", Column(Select(DbOperate.Up, "select cast(real_amt as text) as amt from pos_master where sheet_no='" + sale + "'"), "amt"));
            // 3 x 2.50 and the bread at 8折: 6.00.
            Assert.Equal("11:3:7.5,12:1:6", Column(Select(DbOperate.Up, "select item_id || ':' || cast(sub_qty as text) || ':' || cast(real_amt as text) as d from pos_detail where sheet_no='" + sale + "' order by sheet_sort"), "d"));
            // The 20 tendered and the 6.50 given back.
            Assert.Equal("100:20,100:-6.5", Column(Select(DbOperate.Up, "select pay_way || ':' || cast(pay_amt as text) as p from pos_pay where sheet_no='" + sale + "' order by sheet_sort"), "p"));
            // The return: a return sheet on the sale, its lines negative, refunded in cash; the sale marked returned.
            Assert.Equal("1", Column(Select(DbOperate.Up, "select ret_flag from pos_master where sheet_no='" + sale + "'"), "ret_flag"));
            string ret = Column(Select(DbOperate.Up, "select sheet_no from pos_master where sheet_type='31' and org_sheet='" + sale + "'"), "sheet_no");
            Assert.Equal("-13.5", Column(Select(DbOperate.Up, "select cast(real_amt as text) as amt from pos_master where sheet_no='" + ret + "'"), "amt"));
            Assert.Equal("11:-3,12:-1", Column(Select(DbOperate.Up, "select item_id || ':' || cast(sub_qty as text) as d from pos_detail where sheet_no='" + ret + "' order by sheet_sort"), "d"));
            Assert.Equal("100:-13.5", Column(Select(DbOperate.Up, "select pay_way || ':' || cast(pay_amt as text) as p from pos_pay where sheet_no='" + ret + "'"), "p"));
        }

        /// <summary>
        /// A line discount below the item's lowest sale price (最低售价) is refused, and the line sells as it was:
        /// not saved as a discounted line (spec_type 31).
        /// </summary>
        [Fact]
        public void FrmMain_DiscountBelowTheLowestPrice_IsRefused_AndTheLineSellsUndiscounted()
        {
            string oldConfig = Prepare(new SetupSet(), "AA,A1");
            Exec(DbOperate.Down, "update bi_item set lowsale_prc=7 where softid=7 and item_id=12");
            FrmMain frm = null;
            try
            {
                Run(() => frm = new FrmMain(),
                    Wait(() => frm.Visible),
                    Do(() => Scan(frm, "6900000000024")),
                    Wait(() => FrmMain.listUserItem.Count == 1),
                    Do(() => { ControlClick.Click(Line("面包")); Call(frm, "btnDiscount_Click"); }),
                    Wait(() => Dialog("FrmDiscount") != null),
                    Do(() => Enter(Dialog("FrmDiscount"), "txtDis", "80")),
                    Wait(() => messages.Any(m => m.Contains("不能低于最低售价"))),
                    Do(() => Call(frm, "btnPay_Click")),
                    Wait(() => Dialog("FrmPayNew") != null),
                    Do(() => KeyDown(Dialog("FrmPayNew"), Keys.Enter)),
                    Wait(() => Dialog("FrmPayNew") == null && FrmMain.listUserItem.Count == 0));
            }
            finally
            {
                Restore(oldConfig);
            }

            Assert.Equal("7.5:", Column(Select(DbOperate.Up, "select cast(d.real_amt as text) || ':' || ifnull(d.spec_type,'') as d from pos_detail d join pos_master m on m.sheet_no=d.sheet_no where m.sheet_type='11'"), "d"));
        }

        /// <summary>
        /// Receipts on with no print mode (PrintType None, the printer list's first queue as the 套打 printer: what
        /// 参数设置 saves at a new till): nothing prints, and each pay's print wait closes once shown, with no error
        /// (under Mono it was closed and disposed before its ShowDialog ran, which then failed); the sale screen stays
        /// for the next sale.
        /// </summary>
        [Fact]
        public void FrmMain_PaysWithPrintingOnAndNoPrintMode_KeepTheSaleScreen()
        {
            SetupSet setup = new SetupSet();
            setup.setupPrintSet = new SetupPrintSet { PrintType = PrintMode.None, TDPrintName = ReceiptPrinter.Queue, IsPrint = true };
            string oldConfig = Prepare(setup, "A1");
            string errors = Path.Combine(Log.LogDir, DateTime.Now.ToString("yyyyMMdd"), "Error.log");
            long logged = File.Exists(errors) ? new FileInfo(errors).Length : 0;
            FrmMain frm = null;
            var steps = new List<Delegate> { Wait(() => frm.Visible) };
            for (int i = 0; i < 3; i++)
                steps.AddRange(new[]
                {
                    Do(() => Scan(frm, "6900000000024")),
                    Wait(() => FrmMain.listUserItem.Count == 1),
                    Do(() => Call(frm, "btnPay_Click")),
                    Wait(() => Dialog("FrmPayNew") != null),
                    Do(() => KeyDown(Dialog("FrmPayNew"), Keys.Enter)),
                    Wait(() => Dialog("FrmPayNew") == null && FrmMain.listUserItem.Count == 0)
                });
            try
            {
                Run(() => frm = new FrmMain(), steps.ToArray());
            }
            finally
            {
                Restore(oldConfig);
            }

            Assert.Empty(messages);
            Assert.Equal("3", Column(Select(DbOperate.Up, "select count(*) as n from pos_master where sheet_type='11'"), "n"));
            using (FileStream log = new FileStream(errors, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
            {
                log.Seek(logged, SeekOrigin.Begin);
                Assert.DoesNotContain("FrmWait", new StreamReader(log).ReadToEnd());
            }
        }

        /// <summary>
        /// The same style's screen when the AI scale is on (LoginHelper.ShowMain opens FrmMainAI
        /// then): two items scanned become two lines at their prices.
        /// </summary>
        [Fact]
        public void FrmMainAI_ScansTwoItems()
        {
            string oldConfig = Prepare(new SetupSet(), "");
            FrmMainAI frm = null;
            string lines = null;
            try
            {
                Run(() => frm = new FrmMainAI(),
                    Wait(() => frm.Visible),
                    Do(() => Scan(frm, "6900000000017")),
                    Wait(() => FrmMainAI.listUserItem.Count == 1),
                    Do(() => Scan(frm, "6900000000024")),
                    Wait(() => FrmMainAI.listUserItem.Count == 2),
                    Do(() => lines = string.Join(",", FrmMainAI.listUserItem.Select(u => u.itemInfo.item_name + ":" + u.sale_amt))));
            }
            finally
            {
                Restore(oldConfig);
            }

            Assert.Equal("矿泉水:2.50,面包:7.50", lines);
        }

        /// <summary>
        /// A barcode typed into the AI screen's barcode box key by key (as a keyboard or a scanner sends it), then
        /// Enter: the item is found and sold.
        /// </summary>
        [Fact]
        public void FrmMainAI_TypedBarcode_SellsItsItem()
        {
            string oldConfig = Prepare(new SetupSet(), "");
            FrmMainAI frm = null;
            string lines = null;
            try
            {
                Run(() => frm = new FrmMainAI(),
                    Wait(() => frm.Visible),
                    Do(() => Type(Field<Control>(frm, "txtBarcode"), "6900000000017")),
                    Do(() => KeyDown(Field<Control>(frm, "txtBarcode"), Keys.Return)),
                    Wait(() => FrmMainAI.listUserItem.Count == 1),
                    Do(() => lines = string.Join(",", FrmMainAI.listUserItem.Select(u => u.itemInfo.item_name + ":" + u.sale_amt))));
            }
            finally
            {
                Restore(oldConfig);
            }

            Assert.Equal("矿泉水:2.50", lines);
        }

        /// <summary>
        /// A weighed item without a price (loose sugar) scanned on the AI screen, with weighed items' prices keyed in and
        /// a 容大AURORA-Y2 scale off the screen, on which 0.5 kg lies, during a store-wide 8折: the price keyed, 10.00,
        /// sells at 8.00, and the weighing dialog's 0.5 kg comes to 4.00.
        /// </summary>
        [Fact]
        public void FrmMainAI_KeyedPriceOfAWeighedItem_WeighsAtTheDiscountedPrice()
        {
            SetupSet setup = new SetupSet();
            setup.SelScaleShow = new SelScaleSet { scalgeName = "容大AURORA-Y2", IsShowMain = false, SerialPort = "COM1", BaudRate = "9600" };
            setup.setupOpSet = new SetupOpSet { IsAllowEditPrice_Weight = true };
            string oldConfig = Prepare(setup, "");
            Exec(DbOperate.Down,
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,14,'01','01','10004','6900000000031','散装糖','千克',0,0,'01','1','0','1','0')",
                "insert into pos_allzk(softid,branch_no,zk_rate,is_integral,limit_type,limit_qty,start_date,end_date,start_time,end_time,week_str,month_str,display_flag) values(7,'0022',0.8,'1','0',0,'2000-01-01 00:00:00.000','2099-12-31 00:00:00.000','00:00:00','23:59:59','','','1')");
            EBRongDa.Attached = 500;
            FrmMainAI frm = null;
            string line = null;
            try
            {
                Run(() => frm = new FrmMainAI(),
                    Wait(() => frm.Visible),
                    Do(() => Scan(frm, "6900000000031")),
                    Wait(() => Dialog("FrmItemEdit") != null),
                    Do(() => Enter(Dialog("FrmItemEdit"), "txtValue", "10")),
                    Wait(() => Dialog("FrmScaleItem") != null && Field<Control>(Dialog("FrmScaleItem"), "txtWeight").Text == "0.500"),
                    Do(() => ControlClick.Click(Field<Control>(Dialog("FrmScaleItem"), "btnOk"))),
                    Wait(() => FrmMainAI.listUserItem.Count == 1),
                    Do(() => line = FrmMainAI.listUserItem.Select(u => u.item_qty.ToString("0.###") + "@" + u.sale_prc.ToString("0.00") + "=" + u.sale_amt.ToString("0.00")).First()));
            }
            finally
            {
                EBRongDa.Attached = null;
                Restore(oldConfig);
            }

            Assert.Equal("0.5@8.00=4.00", line);
        }

        /// <summary>
        /// The water at 2.55 scanned twice on the AI screen, a scan adding to its line (ScanItemAdd), with amounts
        /// rounded down to the jiao (IsMoneyRudPriceAmt 2, moneyround 3): the first scan's 2.55 sells at 2.50, 0.05
        /// rounded off; the line of two, 5.10, needs no rounding and keeps none.
        /// </summary>
        [Fact]
        public void FrmMainAI_ItemScannedAgain_KeepsNoEarlierRounding()
        {
            string[] keys = { SysIds.ScanItemAdd, SysIds.IsMoneyRudPriceAmt, "moneyround" };
            string oldConfig = Prepare(new SetupSet(), "");
            foreach (string key in keys) DataCache.DelCache(key);
            Exec(DbOperate.Down,
                "insert into sys_system(softid,sys_id,sys_value) values(7,'ScanItemAdd','1')",
                "insert into sys_system(softid,sys_id,sys_value) values(7,'IsMoneyRudPriceAmt','2')",
                "insert into sys_system(softid,sys_id,sys_value) values(7,'moneyround','3')",
                "update bi_item set sale_prc=2.55,vip_prc=2.55 where softid=7 and item_id=11");
            FrmMainAI frm = null;
            string first = null, line = null;
            try
            {
                Run(() => frm = new FrmMainAI(),
                    Wait(() => frm.Visible),
                    Do(() => Scan(frm, "6900000000017")),
                    Wait(() => FrmMainAI.listUserItem.Count == 1),
                    Do(() => { first = Rounded(FrmMainAI.listUserItem[0]); Scan(frm, "6900000000017"); }),
                    Wait(() => FrmMainAI.listUserItem[0].item_qty == 2),
                    Do(() => line = Rounded(FrmMainAI.listUserItem[0])));
            }
            finally
            {
                foreach (string key in keys) DataCache.DelCache(key);
                Restore(oldConfig);
            }

            Assert.Equal("1=2.50-0.05", first);
            Assert.Equal("2=5.10-0.00", line);
        }

        /// <summary>
        /// The water at 2.00 each from two bottles (a multi-piece price, PE) scanned twice: both its lines sell at 2.00.
        /// </summary>
        [Fact]
        public void FrmMain_TwoBottles_SellAtTheMultiPiecePrice()
        {
            string oldConfig = Prepare(new SetupSet(), "");
            Exec(DbOperate.Down, TwoBottlePrice);
            FrmMain frm = null;
            string lines = null;
            try
            {
                Run(() => frm = new FrmMain(),
                    Wait(() => frm.Visible),
                    Do(() => Scan(frm, "6900000000017")),
                    Wait(() => FrmMain.listUserItem.Count == 1),
                    Do(() => Scan(frm, "6900000000017")),
                    Wait(() => FrmMain.listUserItem.Count == 2),
                    Do(() => lines = string.Join(",", FrmMain.listUserItem.Select(u => u.sale_prc.ToString("0.00") + "=" + u.sale_amt.ToString("0.00")))));
            }
            finally
            {
                Restore(oldConfig);
            }

            Assert.Equal("2.00=2.00,2.00=2.00", lines);
        }

        /// <summary>The water at 2.00 each from two bottles (PE).</summary>
        private const string TwoBottlePrice = "insert into pos_specresult(softid,sheet_no,sheet_sort,sheet_type,branch_no,item_id,unit_type,prc_zk,prc_zkrate,is_integral,more_value,start_date,end_date,start_time,end_time,week_str,display_flag) values(7,'PE0001',1,'PE','*',11,'A','0',2,'1',2,'2000-01-01 00:00:00.000','2099-12-31 00:00:00.000','00:00:00','23:59:59','','1')";

        /// <summary>
        /// The bread (lowest sale price 7.00) tapped on the AI screen's item panel (its category's) during a store-wide 6折 limited to 5
        /// pieces: its 4.50 is raised to the lowest price, and the line comes to 7.00.
        /// </summary>
        [Fact]
        public void FrmMainAI_LimitedDiscountBelowTheLowestPrice_LineComesToTheRaisedPrice()
        {
            string oldConfig = Prepare(new SetupSet(), "");
            Exec(DbOperate.Down,
                "update bi_item set lowsale_prc=7 where softid=7 and item_id=12",
                "insert into bi_cls(softid,cls_no,cls_name,parent_no,pos_disp,cls_sort) values(7,'01','食品','0','1',1)",
                "insert into pos_allzk(softid,branch_no,zk_rate,is_integral,limit_type,limit_qty,start_date,end_date,start_time,end_time,week_str,month_str,display_flag) values(7,'0022',0.6,'1','1',5,'2000-01-01 00:00:00.000','2099-12-31 00:00:00.000','00:00:00','23:59:59','','','1')");
            FrmMainAI frm = null;
            string line = null;
            try
            {
                Run(() => frm = new FrmMainAI(),
                    Wait(() => frm.Visible && Tile(frm, "面包") != null),
                    Do(() => ControlClick.Click(Tile(frm, "面包"))),
                    Wait(() => FrmMainAI.listUserItem.Count == 1),
                    Do(() => line = FrmMainAI.listUserItem[0].sale_prc.ToString("0.00") + "=" + FrmMainAI.listUserItem[0].sale_amt.ToString("0.00")));
            }
            finally
            {
                Restore(oldConfig);
            }

            Assert.Equal("7.00=7.00", line);
        }

        /// <summary>The item panel's tile of the item.</summary>
        private static UserItem Tile(Form frm, string name)
        {
            return BackEnd.Tests.FoodPOS.ScreenSteps.All(Field<Control>(frm, "pnlItemDetail")).OfType<UserItem>().FirstOrDefault(u => u.itemInfo != null && u.itemInfo.item_name == name);
        }

        private static string Rounded(UserItem u)
        {
            return u.item_qty.ToString("0.###") + "=" + u.sale_amt.ToString("0.00") + "-" + u.round_amt.ToString("0.00");
        }

        /// <summary>
        /// Scale labels (ScaleLabels) scanned in the trade of 064's Main (超市版): each sells its weight at its price.
        /// </summary>
        [Fact]
        public void FrmMain_ScaleLabels_SellTheirWeightAtTheirPrice()
        {
            string oldConfig = PrepareScaleLabels(new SetupSet());
            FrmMain frm = null;
            string lines = null;
            try
            {
                Run(() => frm = new FrmMain(),
                    Wait(() => frm.Visible),
                    Do(() => Scan(frm, ScaleLabels.Amount)),
                    Wait(() => FrmMain.listUserItem.Count == 1),
                    Do(() => Scan(frm, ScaleLabels.Weight)),
                    Wait(() => FrmMain.listUserItem.Count == 2),
                    Do(() => lines = ScaleLabels.Lines(FrmMain.listUserItem)));
            }
            finally
            {
                Restore(oldConfig);
            }

            Assert.Equal(ScaleLabels.Sold, lines);
        }

        /// <summary>
        /// A 13-digit scale label sold and paid: the sale's line keeps the label as its input_bar, not the item's own
        /// bar code.
        /// </summary>
        [Fact]
        public void FrmMain_ScaleLabel_IsSavedAsTheLinesInputBar()
        {
            string oldConfig = PrepareScaleLabels(new SetupSet());
            SysPara.sGrant = "A1";
            FrmMain frm = null;
            try
            {
                Run(() => frm = new FrmMain(),
                    Wait(() => frm.Visible),
                    Do(() => Scan(frm, ScaleLabels.Amount)),
                    Wait(() => FrmMain.listUserItem.Count == 1),
                    Do(() => Call(frm, "btnPay_Click")),
                    Wait(() => Dialog("FrmPayNew") != null),
                    Do(() => KeyDown(Dialog("FrmPayNew"), Keys.Enter)),
                    Wait(() => Dialog("FrmPayNew") == null && FrmMain.listUserItem.Count == 0));
            }
            finally
            {
                Restore(oldConfig);
            }

            Assert.Equal(ScaleLabels.Amount, Column(Select(DbOperate.Up, "select d.input_bar from pos_detail d join pos_master m on m.sheet_no=d.sheet_no where m.sheet_type='11'"), "input_bar"));
        }

        /// <summary>
        /// 储值卡支付 (Ctrl+Y) at a sale with a line, online to the members' service, the key as Mono's driver gives it
        /// (its KeyData with the Control bit, Ctrl held): 042 FrmInputVipNo opens.
        /// </summary>
        [Fact]
        public void FrmMain_CtrlY_OpensStoredValuePay()
        {
            string oldConfig = Prepare(new SetupSet(), "");
            Exec(DbOperate.Down, "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,item_ver) values(7,'200','储值卡','1',1)");
            // The member network up: the screen tests it at the replacement each second.
            string oldVipAddr = SysPara.vipAddr;
            SysPara.vipAddr = CentralServer.Url;
            SysPara.VipNet = true;
            FrmMain frm = null;
            try
            {
                Run(() => frm = new FrmMain(),
                    Wait(() => frm.Visible),
                    Do(() => Scan(frm, "6900000000024")),
                    Wait(() => FrmMain.listUserItem.Count == 1),
                    Do(() => CtrlKeyDown(frm, Keys.Y)),
                    Wait(() => Dialog("FrmInputVipNo") != null));
            }
            finally
            {
                SysPara.vipAddr = oldVipAddr;
                SysPara.VipNet = false;
                Restore(oldConfig);
            }
        }

        /// <summary>
        /// 帮助's 快捷键设置 (042 FrmHelper): 储值卡支付 set to Ctrl+K is saved in shut.json as its bare key with Ctrl.
        /// </summary>
        [Fact]
        public void FrmMain_Help_SavesACtrlShortcutAsItsBareKey()
        {
            string oldConfig = Prepare(new SetupSet(), "");
            string oldShut = File.Exists(ShutData.ShutFile) ? File.ReadAllText(ShutData.ShutFile) : null;
            FrmMain frm = null;
            ShutItem saved;
            try
            {
                Run(() => frm = new FrmMain(),
                    Wait(() => frm.Visible),
                    Do(() => Call(frm, "ShowMoreFrm", ChildrenFrm.FrmHelp)),
                    Wait(() => Dialog("FrmHelper") != null),
                    Do(() =>
                    {
                        DataGridView keys = Field<DataGridView>(Dialog("FrmHelper"), "dgvShut");
                        keys.CurrentCell = keys.Rows[ShutData.ShutLst.FindIndex(p => p.Use == "InputVipNo")].Cells[0];
                        Call(Dialog("FrmHelper"), "btnEdit_Click");
                        KeyDown(Dialog("FrmHelper"), Keys.Control | Keys.K);
                    }),
                    Wait(() => Field<Label>(Dialog("FrmHelper"), "lblTip").Text == "已保存"));
                saved = JsonHelp.ToObject<List<ShutItem>>(File.ReadAllText(ShutData.ShutFile)).Find(p => p.Use == "InputVipNo");
            }
            finally
            {
                if (oldShut == null) File.Delete(ShutData.ShutFile); else File.WriteAllText(ShutData.ShutFile, oldShut);
                ShutData.ShutLst.Clear();
                Restore(oldConfig);
            }

            Assert.Equal("75:True", saved.KeyValue + ":" + saved.Ctrl);
        }

        /// <summary>
        /// 挂单 with items in the cart holds the sale; with the cart empty it opens 取单 (042
        /// FrmFetchSale), which lists the held sale with the amount it was held with. Taken back and
        /// paid, the sale's line keeps its 原价 (org_prc).
        /// </summary>
        [Fact]
        public void FrmMain_HeldSale_IsListedWithItsAmount_TakenBackAndPaidWithItsOrgPrice()
        {
            // 挂单取单 (AC), pay (A1).
            string oldConfig = Prepare(new SetupSet(), "AC,A1");
            FrmMain frm = null;
            string amount = null;
            try
            {
                Run(() => frm = new FrmMain(),
                    Wait(() => frm.Visible),
                    Do(() => Scan(frm, "6900000000024")),
                    Wait(() => FrmMain.listUserItem.Count == 1),
                    Do(() => Call(frm, "btnSaveSale_Click")),
                    Wait(() => FrmMain.listUserItem.Count == 0),
                    Do(() => Call(frm, "btnSaveSale_Click")),
                    Wait(() => Dialog("FrmFetchSale") != null),
                    Do(() =>
                    {
                        DataGridView list = Field<DataGridView>(Dialog("FrmFetchSale"), "dgvSheet");
                        amount = Convert.ToString(list.Rows[0].Cells[list.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "金额").Index].Value);
                        Call(Dialog("FrmFetchSale"), "btnOk_Click");
                    }),
                    Wait(() => Dialog("FrmFetchSale") == null && FrmMain.listUserItem.Count == 1),
                    Do(() => Call(frm, "btnPay_Click")),
                    Wait(() => Dialog("FrmPayNew") != null),
                    Do(() => KeyDown(Dialog("FrmPayNew"), Keys.Enter)),
                    Wait(() => Dialog("FrmPayNew") == null && FrmMain.listUserItem.Count == 0));
            }
            finally
            {
                Restore(oldConfig);
            }

            Assert.Equal("7.50", amount);
            Assert.Equal("12:7.5:7.5", Column(Select(DbOperate.Up, "select d.item_id || ':' || cast(d.org_prc as text) || ':' || cast(d.real_amt as text) as d from pos_detail d join pos_master m on m.sheet_no=d.sheet_no where m.sheet_type='11'"), "d"));
        }

        /// <summary>
        /// A held sale keeps the remark (备注) and the [我店] member (Ctrl+D, behind its grant file: here set as that
        /// screen leaves it) it was held with; 取单 gives both back, the member looked up by its mobile (the partner
        /// stand-in, through the replacement's relay).
        /// </summary>
        [Fact]
        public void FrmMain_HeldSale_TakenBackWithItsRemarkAndPartnerMember()
        {
            string oldConfig = Prepare(new SetupSet(), "AC");
            string data = Path.Combine(Path.GetTempPath(), "partner-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(data, "{appId:'YOUR_APP_ID',appSecret:'YOUR_APP_SECRET',rate:10,scoreRate:1,codes:{},freezes:[],orders:[],"
                + "members:[{userId:'U000001',userMobile:'13900000001',realName:'王五',chiobeansNum:100,score:5,cumulativeChiobeans:300}]}");
            string oldAddress = global::CentralService.CentralPosService.PartnerAddress;
            global::CentralService.CentralPosService.PartnerAddress = "http://127.0.0.1:8099/";
            SysPara.svrAddr = CentralServer.Url;
            FrmMain frm = null;
            string remark = null;
            VipInfoDalneNia member = null;
            try
            {
                using (global::LoyaltyPartner.Program.Start("http://127.0.0.1:8099/", data))
                    Run(() => frm = new FrmMain(),
                        Wait(() => frm.Visible),
                        Do(() => Scan(frm, "6900000000024")),
                        Wait(() => FrmMain.listUserItem.Count == 1),
                        Do(() =>
                        {
                            typeof(FrmMain).GetField("strReMark", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, "少冰");
                            typeof(FrmMain).GetField("vipinfo_DalneNia", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, new VipInfoDalneNia { userMobile = "13900000001" });
                            Call(frm, "btnSaveSale_Click");
                        }),
                        Wait(() => FrmMain.listUserItem.Count == 0),
                        Do(() => Call(frm, "btnSaveSale_Click")),
                        Wait(() => Dialog("FrmFetchSale") != null),
                        Do(() => Call(Dialog("FrmFetchSale"), "btnOk_Click")),
                        Wait(() => Dialog("FrmFetchSale") == null && FrmMain.listUserItem.Count == 1),
                        Do(() => { remark = Field<string>(frm, "strReMark"); member = Field<VipInfoDalneNia>(frm, "vipinfo_DalneNia"); }));
            }
            finally
            {
                global::CentralService.CentralPosService.PartnerAddress = oldAddress;
                File.Delete(data);
                Restore(oldConfig);
            }

            Assert.Equal("少冰", remark);
            Assert.Equal("王五", member?.realName);
        }

        /// <summary>
        /// With 远程挂单 on, 挂单 keeps the held sale at the central service only; 取单 lists it from there and takes
        /// it back with its line, and the service no longer holds it.
        /// </summary>
        [Fact]
        public void FrmMain_RemoteHeldSale_ListedFromTheService_TakenBackAndDeletedThere()
        {
            CentralServer.Company(7);
            SetupSet setup = new SetupSet { setupOpSet = new SetupOpSet { IsRemoteSaveSale = true } };
            string oldConfig = Prepare(setup, "AC");
            CloudTerminal.Online();
            SysPara.Trade = PosTrade.Retail;
            Assert.True(CloudTerminal.Login(7, "1002", "123").bResult);
            FrmMain frm = null;
            string held = null, listed = null;
            try
            {
                Run(() => frm = new FrmMain(),
                    Wait(() => frm.Visible),
                    Do(() => Scan(frm, "6900000000024")),
                    Wait(() => FrmMain.listUserItem.Count == 1),
                    Do(() => Call(frm, "btnSaveSale_Click")),
                    Wait(() => FrmMain.listUserItem.Count == 0),
                    Do(() =>
                    {
                        held = Column(CentralServer.Query("select sheet_no || ':' || cast(pay_amt as text) as h from pos_master where softid=7 and sheet_type='21'"), "h");
                        Call(frm, "btnSaveSale_Click");
                    }),
                    Wait(() => Dialog("FrmFetchSale") != null),
                    Do(() =>
                    {
                        DataGridView list = Field<DataGridView>(Dialog("FrmFetchSale"), "dgvSheet");
                        listed = string.Join(",", list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + ":" + r.Cells[2].Value));
                        Call(Dialog("FrmFetchSale"), "btnOk_Click");
                    }),
                    Wait(() => Dialog("FrmFetchSale") == null && FrmMain.listUserItem.Count == 1 && Line("面包").item_qty == 1));
            }
            finally
            {
                Restore(oldConfig);
                CloudTerminal.Offline();
            }

            Assert.Equal(held.Replace(":7.5", ":7.50"), listed);
            Assert.Equal("0", Column(Select(DbOperate.Up, "select count(*) as n from pos_master where sheet_type='21'"), "n"));
            Assert.Equal("0", Column(CentralServer.Query("select (select count(*) from pos_master where softid=7) + (select count(*) from pos_detail where softid=7) as n"), "n"));
        }

        /// <summary>
        /// The local data (till 75 of branch 0022, cash, the water and the bread, the open shift),
        /// the settings and the cashier as the offline login leaves him, with his role's grants;
        /// returns the Config.xml it replaces.
        /// </summary>
        internal static string Prepare(SetupSet setup, string grants)
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down,
                "insert into sys_param(softid,sys_id,sys_value,is_disp) values(7,'10040022','75','1')",
                "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,item_ver) values(7,'100','人民币','1',1)",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,11,'01','00','10001','6900000000017','矿泉水','瓶',2.5,2.5,'01','1','0','1','0')",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,12,'01','00','10002','6900000000024','面包','个',7.5,7.5,'01','1','0','1','0')");
            Exec(DbOperate.Up, "insert into pos_deal(softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt) values(7,'D0001','75','0022','1002','2025-01-01 08:00:00',0)");
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(setup);
            SysPara.RefreshSetup();
            SysPara.softid = 7;
            SysPara.BranchNo = "0022";
            SysPara.Jh = "75";
            SysPara.operId = "1002";
            SysPara.sGrant = grants;
            SysPara.DealNo = "D0001";
            SysPara.Trade = PosTrade.Retail;
            SysPara.Net = false;
            SysPara.VipNet = false;
            SysPara.LostNet = true;
            return oldConfig;
        }

        /// <summary>
        /// Prepare's data and cashier, with the scale labels' apples and settings (ScaleLabels) read afresh (Refresh
        /// empties the settings' cache) as after a download, in the trade of 064's Main (超市版).
        /// </summary>
        internal static string PrepareScaleLabels(SetupSet setup)
        {
            string oldConfig = Prepare(setup, "");
            Exec(DbOperate.Down, ScaleLabels.Data);
            BizLocalSystem.Refresh();
            SysPara.Trade = PosTrade.超市版;
            return oldConfig;
        }

        internal static void Restore(string oldConfig)
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
            SysPara.LostNet = false;
            SysPara.RefreshSetup();
        }

        private static Delegate Wait(Func<bool> until) { return until; }

        private static Delegate Do(Action action) { return action; }

        private static UserItem Line(string name)
        {
            return FrmMain.listUserItem.First(u => u.itemInfo.item_name == name);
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

        /// <summary>
        /// Each digit reaches the box as a key press does: key down, its character, key up.
        /// </summary>
        private static void Type(Control box, string digits)
        {
            MethodInfo wndProc = box.GetType().GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char c in digits)
            {
                IntPtr key = (IntPtr)(Keys.D0 + (c - '0'));
                wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x0100, key, IntPtr.Zero) });
                wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x0101, key, IntPtr.Zero) });
            }
        }

        private static void Enter(Form dialog, string box, string text)
        {
            Control txt = Field<Control>(dialog, box);
            txt.Text = text;
            KeyDown(txt, Keys.Return);
        }

        private static void KeyDown(Control control, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>
        /// The key pressed with Ctrl held: Mono's keyboard state, which Control.ModifierKeys reads, holds Ctrl while
        /// the control takes the key with the Control bit.
        /// </summary>
        private static void CtrlKeyDown(Control control, Keys key)
        {
            object keyboard = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            byte[] state = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard);
            state[(int)Keys.ControlKey] = 0x80;
            try { KeyDown(control, Keys.Control | key); }
            finally { state[(int)Keys.ControlKey] = 0; }
        }

        private static void Call(object owner, string method, params object[] args)
        {
            if (args.Length == 0) args = new object[] { null, EventArgs.Empty };
            MethodInfo m = null;
            for (Type t = owner.GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            m.Invoke(owner, args);
        }

        private static T Field<T>(object owner, string name)
        {
            FieldInfo f = null;
            for (Type t = owner.GetType(); f == null && t != null; t = t.BaseType)
                f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            return (T)f.GetValue(owner);
        }

        /// <summary>
        /// Opens the sale screen on its own thread as LoginHelper.ShowMain does (TopLevel, then
        /// ShowDialog); a timer there takes the steps in turn (a condition to wait for, then an
        /// action run outside the tick), inside whichever dialog is open. Each message box is noted
        /// and closed. At the end the sale screen closes without its exit prompt (whose yes ends
        /// the process).
        /// </summary>
        private void Run(Func<Form> create, params Delegate[] steps)
        {
            var queue = new Queue<Delegate>(steps);
            Exception error = null;
            ThreadExceptionEventHandler logged = (sender, e) => { if (error == null) error = e.Exception; };
            var thread = new Thread(() =>
            {
                try
                {
                    Application.ThreadException += logged;
                    Form frm = create();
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
                        if (queue.Count == 0 || DateTime.Now > deadline)
                        {
                            if (queue.Count > 0 && error == null) error = new TimeoutException("waiting at step " + (steps.Length - queue.Count) + "; open: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                            queue.Clear();
                            Form last = Application.OpenForms.Cast<Form>().LastOrDefault();
                            if (last != frm) last.Close();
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
                    frm.Shown += delegate { timer.Start(); };
                    ((MILELOR.Cloud.POS.Pub.FrmBase)frm).TopLevel = true;
                    frm.ShowDialog();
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
