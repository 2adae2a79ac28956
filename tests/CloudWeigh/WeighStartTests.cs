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
            LocalData();
            string sheetNo = null, weight = null, tiles = null;
            string[] receipts;
            using (ReceiptPrinter printer = new ReceiptPrinter())
            {
                Sale(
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
                    Do(() => sheetNo = Field<Label>(Open<WeighMain>(), "lblSheetNo").Text.Replace("-", "")),
                    Do(() => ControlClick.Click(Field<Control>(Open<WeighMain>(), "bntPay"))),
                    Wait(() => Open<WeighPay>() != null),
                    Do(() =>
                    {
                        WeighPay pay = Open<WeighPay>();
                        Field<UserAmt>(pay, "uPayAmt").sale_amt = "50";
                        ControlClick.Click(Field<Control>(pay, "btnPay"));
                    }),
                    Wait(() => Open<WeighPay>() == null && WeighMain.listUserItem.Count == 0));
                receipts = printer.WaitFor(1);
            }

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
        /// Scale labels (format 94: an 18-digit label holds the amount and the weight; two amount decimals, three
        /// weight decimals) scanned on the sale screen: a 13-digit label's 15.00 of the apples (30.00 a kilo) sells half
        /// a kilo, an 18-digit label's 1.500 kg for 30.00 sells that weight at 20.00 a kilo.
        /// </summary>
        [Fact]
        public void LoadingScreen_OfflineLogin_ScaleLabels_SellTheirWeightAtTheirPrice()
        {
            LocalData();
            Exec(DbOperate.Down,
                "insert into sys_system(softid,sys_id,sys_value) values(7,'elebarCodeType','94')",
                "insert into sys_system(softid,sys_id,sys_value) values(7,'elescalageAmt','2')",
                "insert into sys_system(softid,sys_id,sys_value) values(7,'elescalageQty','3')");
            // The settings read afresh (BizLocalSystem.Refresh empties the settings' cache), as after a download.
            BizLocalSystem.Refresh();
            weigh::MILELOR.Cloud.POS.SechItemHelper.Instance.Reload();
            string lines = null;
            Sale(
                Offline(),
                Login<WeighLogin>(),
                Wait(() => Open<WeighMain>() != null),
                Do(() => Scan("2231415015007")),
                Wait(() => WeighMain.listUserItem.Count == 1),
                Do(() => Scan("223141503000015007")),
                Wait(() => WeighMain.listUserItem.Count == 2),
                Do(() => lines = string.Join(",", WeighMain.listUserItem.Select(l => l.item_qty.ToString("0.###") + "@" + l.sale_prc.ToString("0.00") + "=" + l.sale_amt.ToString("0.00")))));

            Assert.Equal("0.5@30.00=15.00,1.5@20.00=30.00", lines);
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
                "insert into sys_role(softid,role_id,pos_grant,pos_grant_val) values(7,1,'A1','')",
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
        /// Runs the loading screen with the till's settings: the scale shown on the sale screen (the weight panel) a
        /// 容大AURORA-Y2 on COM1, whose stand-in holds 1.250 kg of apples steady on its platter; receipts printed through
        /// the driver, to the receipt queue at the local port; the service addresses the edition's App.config holds
        /// (the sale screen's network check tries Service, then Service2-4) at the central-service replacement's
        /// address, where nothing listens here: offline.
        /// </summary>
        private void Sale(params object[] steps)
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            SetupSet setup = new SetupSet();
            setup.SelScaleShow = new SelScaleSet { scalgeName = "容大AURORA-Y2", IsShowMain = true, SerialPort = "COM1", BaudRate = "9600" };
            setup.setupPrintSet = new SetupPrintSet { PrintType = PrintMode.DrivePost, PrinterName = ReceiptPrinter.Queue, IsPrint = true, IsNormalPrint = true };
            Xml.SaveConfig(setup);
            SysPara.RefreshSetup();
            EBRongDa.Attached = 1250;
            string[] keys = { "Service", "Service2", "Service3", "Service4" };
            string[] services = keys.Select(k => ConfigurationManager.AppSettings[k]).ToArray();
            foreach (string key in keys) FoodPosServer.SetAppSetting(key, EncryptUtil.Encrypt(CentralServer.Url));
            try
            {
                Run(steps);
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
