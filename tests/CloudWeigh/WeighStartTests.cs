extern alias weigh;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BackEnd.Tests.CentralService;
using BackEnd.Tests.CloudPOS;
using BackEnd.Tests.FoodPOSServer;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using static BackEnd.Tests.CloudPOS.LoadingScreen;
using WeighMain = weigh::MILELOR.Cloud.POS.FrmMain;
using WeighLogin = weigh::MILELOR.Cloud.POS.FrmLogin;
using WeighPay = weigh::MILELOR.Cloud.POS.FrmPay;
using WeighScale = weigh::MILELOR.Cloud.POS.ControlEx.ucWeight;
using ScaleDialog = MILELOR.Cloud.POS.Pub.FrmScaleItem;

namespace BackEnd.Tests.CloudWeigh
{
    /// <summary>
    /// The weighing edition (055) from its loading screen, as its Main opens it once the trust check
    /// has passed: offline login of an operator added to the local database, the default style's
    /// touch sale screen (FrmMain) with a 容大AURORA-Y2 scale shown on it, whose stand-in the test
    /// loads with 1.250 kg. The item tiles show their prices; the weighed item's tile is touched (its
    /// line takes the scale's weight), a bottle's barcode scanned, and the 40.00 paid with 50 in cash;
    /// the sale, its lines and its cash rows are in the local database.
    /// </summary>
    [Collection("PosData")]
    public class WeighStartTests : PosDataTest
    {
        private readonly List<string> messages = new List<string>();

        [Fact]
        public void LoadingScreen_OfflineLogin_WeighedAndScannedItems_PayCash_SavesTheSale()
        {
            string sheetNo = null, weight = null, tiles = null;
            string[] receipts = null;
            Till(true, true, () =>
            {
                using (ReceiptPrinter printer = new ReceiptPrinter())
                {
                    Run(
                        Offline(),
                        Login<WeighLogin>(),
                        Wait(() => Open<WeighMain>() != null),
                        // The weight panel shows the scale's steady reading.
                        Wait(() => (weight = Scale(Open<WeighMain>()).lblWeight.Text) == "1.250"),
                        Wait(() => Tile(12) != null),
                        // Each tile shows its item's price.
                        Do(() => tiles = Tile(11).sale_prc.ToString("0.00") + "," + Tile(12).sale_prc.ToString("0.00")),
                        Do(() => ControlClick.Click(Tile(12))),
                        Wait(() => WeighMain.listUserItem.Count == 1),
                        Do(() => Scan("6900000000017")),
                        Wait(() => WeighMain.listUserItem.Count == 2),
                        Pay(no => sheetNo = no, "50"));
                    receipts = printer.WaitFor(1);
                }
            });

            Assert.Equal("1.250", weight);
            Assert.Equal("2.50,30.00", tiles);
            // The receipt, one print job.
            Assert.StartsWith("%!PS", Assert.Single(receipts));
            Assert.Empty(messages);
            Assert.Equal("40.00", Money(Column(Select(DbOperate.Up, "select real_amt from pos_master where sheet_no='" + sheetNo + "'"), "real_amt")));
            // The weighed line's quantity is the scale's weight; the bottle's is one.
            Assert.Equal("12:1.25:37.50,11:1:2.50", Column(Select(DbOperate.Up, "select item_id || ':' || cast(sub_qty as text) || ':' || printf('%.2f', real_amt) as d from pos_detail where sheet_no='" + sheetNo + "' order by sheet_sort"), "d"));
            // The cash rows: the 50 tendered and the 10 given back.
            Assert.Equal("100:50.00,100:-10.00", Column(Select(DbOperate.Up, "select pay_way || ':' || printf('%.2f', pay_amt) as p from pos_pay where sheet_no='" + sheetNo + "' order by sheet_sort"), "p"));
        }

        /// <summary>
        /// With the scale off the sale screen (its weight panel not shown), the weighed item's tile opens the weighing
        /// dialog (042 FrmScaleItem), where the scale's 1.250 kg appears by itself; 确定 takes the line at that weight.
        /// </summary>
        [Fact]
        public void WeighingDialog_ShowsTheScalesWeight_TheLineTakesIt()
        {
            decimal qty = 0;
            Till(false, false, () => Run(
                Offline(),
                Login<WeighLogin>(),
                Wait(() => Tile(12) != null),
                Do(() => ControlClick.Click(Tile(12))),
                Wait(() => Open<ScaleDialog>() != null && Field<TextBox>(Open<ScaleDialog>(), "txtWeight").Text == "1.250"),
                Do(() => ControlClick.Click(Field<Control>(Open<ScaleDialog>(), "btnOk"))),
                Wait(() => WeighMain.listUserItem.Count == 1),
                Do(() => qty = WeighMain.listUserItem[0].item_qty)));

            Assert.Empty(messages);
            Assert.Equal(1.25m, qty);
        }

        /// <summary>
        /// 商品退货 (更多 → S) puts the sale screen in return mode: the bottle scanned then is saved as a return sheet
        /// (type 31) with a negative amount, and the cash goes back.
        /// </summary>
        [Fact]
        public void LoadingScreen_OfflineLogin_ReturnMode_SavesAReturn()
        {
            string sheetNo = null;
            Till(false, false, () =>
            {
                Exec(DbOperate.Down, "update sys_role set pos_grant='A1,AD' where softid=7");
                Run(Offline(), Login<WeighLogin>(), Wait(() => Open<WeighMain>() != null),
                    Do(() => ControlClick.Click(Field<Control>(Open<WeighMain>(), "btnMore"))),
                    Wait(() => Open<Form>("FrmMore") != null),
                    Do(() => ControlClick.Click(Field<Control>(Open<Form>("FrmMore"), "btnReturn"))),
                    Wait(() => Field<Label>(Open<WeighMain>(), "lblMianSheetno").Text == "退货单:"),
                    Do(() => Scan("6900000000017")),
                    Wait(() => WeighMain.listUserItem.Count == 1),
                    Pay(no => sheetNo = no, null));
            });

            Assert.Empty(messages);
            Assert.Equal("31:-2.50", Column(Select(DbOperate.Up, "select sheet_type || ':' || printf('%.2f', real_amt) as m from pos_master where sheet_no='" + sheetNo + "'"), "m"));
            Assert.Equal("100:-2.50", Column(Select(DbOperate.Up, "select pay_way || ':' || printf('%.2f', pay_amt) as p from pos_pay where sheet_no='" + sheetNo + "' order by sheet_sort"), "p"));
        }

        /// <summary>
        /// The till of LocalData with a 容大AURORA-Y2 scale on COM1, shown on the sale screen or not, on which 1.250 kg of
        /// apples lie steady; receipts, when printed, through the driver to the receipt queue (a job there waits for the
        /// next test's listener); the central service's addresses where nothing answers. Then run, and all put back.
        /// </summary>
        private static void Till(bool scaleOnScreen, bool printed, Action run)
        {
            LocalData();
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            SetupSet setup = new SetupSet();
            setup.SelScaleShow = new SelScaleSet { scalgeName = "容大AURORA-Y2", IsShowMain = scaleOnScreen, SerialPort = "COM1", BaudRate = "9600" };
            if (printed) setup.setupPrintSet = new SetupPrintSet { PrintType = PrintMode.DrivePost, PrinterName = ReceiptPrinter.Queue, IsPrint = true, IsNormalPrint = true };
            Xml.SaveConfig(setup);
            SysPara.RefreshSetup();
            EBRongDa.Attached = 1250;
            // The service addresses the edition's App.config holds (the sale screen's network check tries Service,
            // then Service2-4), at the central-service replacement's address, where nothing listens here: offline.
            string[] keys = { "Service", "Service2", "Service3", "Service4" };
            string[] services = keys.Select(k => ConfigurationManager.AppSettings[k]).ToArray();
            foreach (string key in keys) FoodPosServer.SetAppSetting(key, EncryptUtil.Encrypt(CentralServer.Url));
            try
            {
                run();
            }
            finally
            {
                EBRongDa.Attached = null;
                for (int i = 0; i < keys.Length; i++) FoodPosServer.SetAppSetting(keys[i], services[i]);
                if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
                SysPara.RefreshSetup();
            }
        }

        /// <summary>
        /// 更多 → 积分兑换 after an offline login opens the points exchange (042 FrmSoreExchange), with the pay settings
        /// the login keeps (SysPara.VPayInfo, as 064's login sets them).
        /// </summary>
        [Fact]
        public void LoadingScreen_OfflineLogin_More_PointsExchangeOpens()
        {
            LocalData();
            Run(
                Offline(),
                Login<WeighLogin>(),
                Wait(() => Open<WeighMain>() != null),
                Do(() => ControlClick.Click(Field<Control>(Open<WeighMain>(), "btnMore"))),
                Wait(() => Open<Form>("FrmMore") != null),
                Do(() => ControlClick.Click(Field<Control>(Open<Form>("FrmMore"), "btnScoreExchange"))),
                Wait(() => Open<Form>("FrmSoreExchange") != null));
        }

        /// <summary>
        /// 取单 lists the held sales once their upload has moved them to the backup tables (DalUpdata.CopyTobak, as the
        /// upload does), and takes each back with its line: the held sales listed, then the line of each sale taken back.
        /// </summary>
        [Fact]
        public void HeldSales_MovedToTheBackupTables_AreListedAndEachTakenBack()
        {
            List<string> found = new List<string>();
            Action hold = () => ControlClick.Click(Field<Control>(Open<WeighMain>(), "btnSaveSale"));
            Action take = () =>
            {
                if (found.Count == 0) found.Add(Field<DataGridView>(Open<Form>("FrmFetchSale"), "dgvSheet").Rows.Count.ToString());
                ControlClick.Click(Field<Control>(Open<Form>("FrmFetchSale"), "btnOk"));
            };
            Action taken = () => found.Add(string.Join(",", WeighMain.listUserItem.Select(u => u.itemInfo.item_name + ":" + u.itemInfo.item_qty.ToString("0.###"))));
            Till(true, false, () => Run(
                Offline(),
                Login<WeighLogin>(),
                Wait(() => Tile(12) != null && Scale(Open<WeighMain>()).lblWeight.Text == "1.250"),
                Do(() => ControlClick.Click(Tile(12))),
                Wait(() => WeighMain.listUserItem.Count == 1),
                Do(hold),
                Wait(() => WeighMain.listUserItem.Count == 0),
                Do(() => Scan("6900000000017")),
                Wait(() => WeighMain.listUserItem.Count == 1),
                Do(hold),
                Wait(() => WeighMain.listUserItem.Count == 0),
                Do(() => new DalUpdata().CopyTobak(UpInfo.SaleInfo, 7, string.Join(",", new BizSale().Pos_MasterQuery(new pos_masterParam { softid = 7, sheet_type = "21" }, "").Select(m => "'" + m.sheet_no + "'")))),
                Do(hold),
                Wait(() => Open<Form>("FrmFetchSale") != null),
                Do(take),
                Wait(() => Open<Form>("FrmFetchSale") == null && WeighMain.listUserItem.Count == 1),
                Do(taken),
                Pay(no => { }, "50"),
                Do(hold),
                Wait(() => Open<Form>("FrmFetchSale") != null),
                Do(take),
                Wait(() => Open<Form>("FrmFetchSale") == null && WeighMain.listUserItem.Count == 1),
                Do(taken)));

            Assert.Equal(new[] { "2", "矿泉水:1", "苹果:1.25" }, found.Take(1).Concat(found.Skip(1).OrderBy(l => l)));
        }

        /// <summary>
        /// Scale labels (format 94: an 18-digit label holds the amount and the weight; two amount decimals, three
        /// weight decimals) scanned on the sale screen: a 13-digit label's 15.00 of the apples (30.00 a kilo) sells half
        /// a kilo, an 18-digit label's 1.500 kg for 30.00 sells that weight at 20.00 a kilo.
        /// </summary>
        [Fact]
        public void LoadingScreen_OfflineLogin_ScaleLabels_SellTheirWeightAtTheirPrice()
        {
            string lines = null;
            Till(true, false, () =>
            {
                Exec(DbOperate.Down,
                    "insert into sys_system(softid,sys_id,sys_value) values(7,'elebarCodeType','94')",
                    "insert into sys_system(softid,sys_id,sys_value) values(7,'elescalageAmt','2')",
                    "insert into sys_system(softid,sys_id,sys_value) values(7,'elescalageQty','3')");
                // The settings read afresh (BizLocalSystem.Refresh empties the settings' cache), as after a download.
                BizLocalSystem.Refresh();
                weigh::MILELOR.Cloud.POS.SechItemHelper.Instance.Reload();
                Run(
                    Offline(),
                    Login<WeighLogin>(),
                    Wait(() => Open<WeighMain>() != null),
                    Do(() => Scan("2231415015007")),
                    Wait(() => WeighMain.listUserItem.Count == 1),
                    Do(() => Scan("223141503000015007")),
                    Wait(() => WeighMain.listUserItem.Count == 2),
                    Do(() => lines = string.Join(",", WeighMain.listUserItem.Select(l => l.item_qty.ToString("0.###") + "@" + l.sale_prc.ToString("0.00") + "=" + l.sale_amt.ToString("0.00")))));
            });

            Assert.Equal("0.5@30.00=15.00,1.5@20.00=30.00", lines);
        }

        /// <summary>
        /// A weighed line under a kilo at a price above the item's lowest sale price (最低售价): 0.500 kg of the apples
        /// (30.00 a kilo, lowest 20.00) taken from the scale, then confirmed in 商品详情 (double-click, Enter), keeps its
        /// 15.00 with no message.
        /// </summary>
        [Fact]
        public void LineEditor_WeighedLineUnderAKilo_AboveTheLowestPrice_IsKept()
        {
            string line = null;
            Till(true, false, () =>
            {
                Exec(DbOperate.Down, "update bi_item set lowsale_prc=20 where softid=7 and item_id=12");
                Run(
                    Offline(),
                    Login<WeighLogin>(),
                    Wait(() => Tile(12) != null && Scale(Open<WeighMain>()).lblWeight.Text == "1.250"),
                    Do(() => EBRongDa.Attached = 500),
                    Wait(() => Scale(Open<WeighMain>()).lblWeight.Text == "0.500"),
                    Do(() => ControlClick.Click(Tile(12))),
                    Wait(() => WeighMain.listUserItem.Count == 1),
                    Do(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(WeighMain.listUserItem[0], new object[] { EventArgs.Empty })),
                    Wait(() => Open<Form>("FrmItemDetail") != null),
                    Do(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Open<Form>("FrmItemDetail"), new object[] { new KeyEventArgs(Keys.Return) })),
                    Wait(() => Open<Form>("FrmItemDetail") == null),
                    Do(() => line = string.Join(",", WeighMain.listUserItem.Select(l => l.item_qty.ToString("0.###") + "@" + l.sale_prc.ToString("0.00") + "=" + l.sale_amt.ToString("0.00")))));
            });

            Assert.Empty(messages);
            Assert.Equal("0.5@30.00=15.00", line);
        }

        /// <summary>
        /// 结算 on the sale screen, the amount tendered (or the one shown) paid in cash there; the sheet number noted.
        /// </summary>
        private static Delegate[] Pay(Action<string> sheetNo, string tendered)
        {
            return new[]
            {
                Do(() => sheetNo(Field<Label>(Open<WeighMain>(), "lblSheetNo").Text.Replace("-", ""))),
                Do(() => ControlClick.Click(Field<Control>(Open<WeighMain>(), "bntPay"))),
                Wait(() => Open<WeighPay>() != null),
                Do(() =>
                {
                    WeighPay pay = Open<WeighPay>();
                    if (tendered != null) Field<UserAmt>(pay, "uPayAmt").sale_amt = tendered;
                    ControlClick.Click(Field<Control>(pay, "btnPay"));
                }),
                Wait(() => Open<WeighPay>() == null && WeighMain.listUserItem.Count == 0)
            };
        }

        /// <summary>
        /// The local database as the Main's CreateLocalDB makes it (the shipped PosData.rar unpacked) with what the till
        /// holds of company 7: an operator, the till number of branch 0022, cash, a category with two items (the apples sold by weight)
        /// and an open shift.
        /// </summary>
        private static void LocalData()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down,
                "insert into sys_role(softid,role_id,pos_grant,pos_grant_val) values(7,1,'A1,AC','')",
                "insert into sys_oper(softid,oper_id,oper_name,oper_pw,branch_no,role_id,oper_status) values(7,'1002','收银员','" + HashEncode.GetMD5("123") + "','0022',1,'01')",
                "insert into sys_param(softid,sys_id,sys_value,is_disp) values(7,'10040022','75','1')",
                "insert into bi_cls(softid,cls_no,cls_name,parent_no,pos_disp,cls_sort) values(7,'01','水果饮料','0','1',1)",
                "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,item_ver) values(7,'100','人民币','1',1)",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,11,'01','00','10001','6900000000017','矿泉水','瓶',2.5,2.5,'01','1','0','1','0')",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,12,'01','01','31415','2231415','苹果','千克',30,30,'01','1','0','1','0')");
            Exec(DbOperate.Up, "insert into pos_deal(softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt) values(7,'D0001','75','0022','1002','2025-01-01 08:00:00',0)");
        }

        private static string Money(string value)
        {
            return decimal.Parse(value).ToString("0.00");
        }

        /// <summary>
        /// The sale screen's weight panel (055's ucWeight).
        /// </summary>
        private static WeighScale Scale(Form main)
        {
            return Field<WeighScale>(main, "ucpnlWegiht");
        }

        /// <summary>
        /// The item's tile on the item page (pnlItemDetail), or null while it isn't shown.
        /// </summary>
        private static UserItem Tile(int itemId)
        {
            WeighMain main = Open<WeighMain>();
            if (main == null) return null;
            return Field<Control>(main, "pnlItemDetail").Controls.OfType<UserItem>().FirstOrDefault(t => t.Visible && t.itemInfo != null && t.itemInfo.item_id == itemId);
        }

        /// <summary>
        /// Types the barcode into the barcode box and presses Enter there, as the scanner does.
        /// </summary>
        private static void Scan(string barcode)
        {
            Enter(Field<Control>(Open<WeighMain>(), "txtBarcode"), barcode);
        }

        /// <summary>
        /// Runs the loading screen; at the end the sale screen closes without its exit prompt, its scale panel's port
        /// closed first.
        /// </summary>
        private void Run(params object[] steps)
        {
            LoadingScreen.Run(typeof(WeighMain).Assembly, PosTrade.Weigh, messages, screen =>
            {
                if (!(screen is WeighMain)) return;
                Scale(screen).FinishCom();
                WithoutExitPrompt(screen);
            }, Steps(steps));
        }
    }
}
