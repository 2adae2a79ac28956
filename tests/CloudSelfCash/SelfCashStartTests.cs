using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BackEnd.Tests.CentralService;
using BackEnd.Tests.CloudPOS;
using BackEnd.Tests.FoodPOSServer;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.SelfCash;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using static BackEnd.Tests.CloudPOS.LoadingScreen;

namespace BackEnd.Tests.CloudSelfCash
{
    /// <summary>
    /// The self-checkout (075) from its loading screen, as its Main opens it once the trust check
    /// has passed: offline login of an operator added to the local database, the welcome screen,
    /// two items scanned (one by a weight label) and the pay screen; and online, against the central-service
    /// replacement, a member who pays by stored value and the shift's hand-over.
    /// </summary>
    [Collection("PosData")]
    public class SelfCashStartTests : PosDataTest, IClassFixture<CentralServer>
    {
        [Fact]
        public void LoadingScreen_OfflineLogin_ScansTwoItems_ReachesPay()
        {
            LocalData();
            string total = null;
            string[] messages = Run(new SetupSet(), till => total = till.OfflineSale());

            Assert.Equal("17.50", total);
            // Offline (no key from the member service) the pay screen's voucher query fails.
            Assert.StartsWith("查询礼券失败", Assert.Single(messages));
        }

        /// <summary>
        /// Online: the till's Service and VipService settings name the replacement, whose store holds the company, its
        /// branch, the operator and a member with 50.00 of stored value. The member logs in at the welcome screen, scans
        /// the two items and pays 17.50 by stored value (pay way 200, the pay way the back office shows); the sale goes
        /// up to the member service, which takes it from the balance, and is kept in the local database.
        /// </summary>
        [Fact]
        public void LoadingScreen_OnlineLogin_MemberPaysByStoredValue_SaleSavedAndCharged()
        {
            OnlineCompany();
            CentralServer.Sql("insert or replace into vip_info(softid,vip_no,vip_pass,viptype_no,vip_name,vip_mobile,vip_status,start_date,end_date,is_integral,is_spare,spare_amt) values(7,'V001','" + HashEncode.DePwd("888888") + "','01','张三','13800000001','01','2024-01-01','2099-12-31','0','1',50)");
            LocalData();
            Exec(DbOperate.Down, "insert into bi_payinfo(softid,pay_way,pay_name,is_integral,display_flag,is_system) values(7,'200','储值卡','1','1','1')");
            string[] messages = Run(new SetupSet(), till => till.OnlineMemberSale(CentralServer.Url));

            // The sale, its lines and its member pay in the local database (moved to the uploaded copies once the
            // member service took it).
            string sheetNo = Column(Select(DbOperate.Up, "select sheet_no from pos_master_bak where vip_no='V001'"), "sheet_no");
            Assert.Equal("17.5", Column(Select(DbOperate.Up, "select cast(real_amt as text) as amt from pos_master_bak"), "amt"));
            Assert.Equal("矿泉水,苹果", Column(Select(DbOperate.Up, "select item_name from pos_detail_bak where sheet_no='" + sheetNo + "' order by sheet_sort"), "item_name"));
            Assert.Equal("200:V001:17.5", Column(Select(DbOperate.Up, "select pay_way || ':' || card_no || ':' || cast(pay_amt as text) as pay from pos_pay_bak where sheet_no='" + sheetNo + "'"), "pay"));
            // In the replacement's store: the sale, and the member's balance less the pay.
            Assert.Equal("V001", Column(CentralServer.Query("select vip_no from pos_master where softid=7 and sheet_no='" + sheetNo + "'"), "vip_no"));
            Assert.Equal("32.5", Column(CentralServer.Query("select cast(spare_amt as text) as amt from vip_info where softid=7 and vip_no='V001'"), "amt"));
            Assert.Contains("支付成功！", messages);
        }

        /// <summary>
        /// A member whose type lets the card pay half the total (pay_rate 0.5, in the till's vip_typeinfo), with part
        /// payments allowed (posReceiptTimes 1): the stored-value pay takes 8.75 of the 17.50 and leaves the rest on the
        /// pay screen.
        /// </summary>
        [Fact]
        public void LoadingScreen_OnlineLogin_MemberTypeWithPayRate_CardPaysThatShare()
        {
            OnlineCompany();
            CentralServer.Sql("insert or replace into vip_info(softid,vip_no,vip_pass,viptype_no,vip_name,vip_mobile,vip_status,start_date,end_date,is_integral,is_spare,spare_amt) values(7,'V001','" + HashEncode.DePwd("888888") + "','01','张三','13800000001','01','2024-01-01','2099-12-31','0','1',50)");
            LocalData();
            Exec(DbOperate.Down,
                "insert into bi_payinfo(softid,pay_way,pay_name,is_integral,display_flag,is_system) values(7,'200','储值卡','1','1','1')",
                "insert into vip_typeinfo(softid,viptype_no,viptype_name,discount,is_integral,pay_rate,is_spare) values(7,'01','会员',1,'0',0.5,'1')",
                "insert into sys_system(softid,sys_id,sys_value) values(7,'posReceiptTimes','1')");
            string paid = null;
            Run(new SetupSet(), till => paid = till.OnlineMemberPay(CentralServer.Url));

            Assert.Equal(8.75m, Convert.ToDecimal(paid));
        }

        /// <summary>
        /// 交班 online, from the sale screen's 更多: the replacement holds a prepaid order the till took in the open shift
        /// (a 30.00 cash deposit), which the hand-over's totals take in (实销金额); confirmed, the shift closes, its slip
        /// prints on the receipt printer and the shift goes up to the store.
        /// </summary>
        [Fact]
        public void LoadingScreen_OnlineLogin_HandOver_ShiftClosedPrintedAndUploaded()
        {
            OnlineCompany();
            CentralServer.Sql(
                "insert or replace into pos_master_order(softid,sheet_no,sheet_type,branch_no,jh_no,oper_id,deal_no,order_flag,real_amt,pay_amt) values(7,'D7500001','11','0022','75','1002','D0001','0',80,30)",
                "insert or replace into pos_pay_order(softid,sheet_no,sheet_sort,pay_way,pay_amt) values(7,'D7500001',1,'100',30)");
            LocalData();
            SetupSet setup = new SetupSet { setupOpSet = new SetupOpSet { IsPrintDealOff = true } };
            setup.setupPrintSet = new SetupPrintSet { PrintType = PrintMode.DrivePost, PrinterName = ReceiptPrinter.Queue, IsPrint = true, IsNormalPrint = true };
            string totals = null;
            string[] slips;
            using (ReceiptPrinter printer = new ReceiptPrinter())
            {
                Run(setup, till => totals = till.HandOver(CentralServer.Url));
                slips = printer.WaitFor(1);
            }

            Assert.Contains("实销金额:30.00", totals);
            Assert.StartsWith("%!PS", Assert.Single(slips));
            // Closed and uploaded, the shift leaves the till's database for the store.
            Assert.Equal("0022:1002", Column(CentralServer.Query("select branch_no || ':' || oper_id as deal from pos_deal where softid=7 and deal_no='D0001' and end_date is not null"), "deal"));
            Assert.Equal("0", Column(Select(DbOperate.Up, "select count(*) as n from pos_deal"), "n"));
        }

        /// <summary>
        /// Online, with the stock check on (IsCheckStock 1) and 1.2 kg of 苹果 in the branch's store: its 0.5 kg label scanned
        /// twice makes two lines, as the 1.0 kg they hold is in stock.
        /// </summary>
        [Fact]
        public void LoadingScreen_OnlineLogin_WeighedLabelTwiceWithinStock_BothLinesSold()
        {
            OnlineCompany();
            CentralServer.Sql("insert or replace into jxc_stock(softid,branch_no,item_id,stock_qty) values(7,'002201',12,1.2)");
            LocalData();
            Exec(DbOperate.Down, "insert into sys_system(softid,sys_id,sys_value) values(7,'IsCheckStock','1')", "update bi_item set stock_flag='1' where item_id=12");
            int rows = 0;
            string[] messages = Run(new SetupSet(), till => rows = till.LabelTwice(CentralServer.Url));

            Assert.Equal(2, rows);
            Assert.DoesNotContain(messages, m => m.Contains("库存"));
        }

        /// <summary>
        /// Runs the program with these settings (its Config.xml, put back after) in a domain of its own, which goes once
        /// its screens have closed, as its process ends; the messages it showed.
        /// </summary>
        private static string[] Run(SetupSet setup, Action<SelfCashTill> work)
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(setup);
            try
            {
                using (ProgramDomain program = new ProgramDomain())
                {
                    SelfCashTill till = program.Create<SelfCashTill>();
                    work(till);
                    return till.Messages;
                }
            }
            finally
            {
                if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
            }
        }

        /// <summary>Company 7 in the replacement's store: its branch 0022 and operator 1002, whose role grants 更多 (BM) and 交班 (A3).</summary>
        private static void OnlineCompany()
        {
            CentralServer.Sql(
                "insert or replace into sys_soft(softid,soft_name,trade_ver) values(7,'测试企业','1')",
                "insert or replace into bi_branch(softid,branch_no,branch_name,branch_status,branch_ver,branch_start,branch_end) values(7,'0022','一店','1','1','2024-01-01 00:00:00','2099-12-31 00:00:00')",
                "insert or replace into sys_role(softid,role_id,pos_grant,pos_grant_val) values(7,1,'A1,A3,BM','')",
                "insert or replace into sys_oper(softid,oper_id,oper_name,oper_pw,branch_no,role_id,oper_status) values(7,'1002','收银员','" + HashEncode.DePwd("123") + "','0022',1,'01')");
        }

        /// <summary>
        /// The local database as the Main's CreateLocalDB makes it (the shipped PosData.rar unpacked) with what the till
        /// holds of company 7: an operator, the till number of branch 0022, the weight-label setting, two items (one
        /// sold by weight) and an open shift.
        /// </summary>
        private static void LocalData()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down,
                "insert into sys_role(softid,role_id,pos_grant,pos_grant_val) values(7,1,'A1','')",
                "insert into sys_oper(softid,oper_id,oper_name,oper_pw,branch_no,role_id,oper_status) values(7,'1002','收银员','" + HashEncode.GetMD5("123") + "','0022',1,'01')",
                "insert into sys_param(softid,sys_id,sys_value,is_disp) values(7,'10040022','75','1')",
                "insert into sys_system(softid,sys_id,sys_value) values(7,'elescalageAmt','2')",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,11,'01','00','10001','6900000000017','矿泉水','瓶',2.5,2.5,'01','1','0','1','0')",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,12,'02','01','31415','2231415','苹果','千克',30,30,'01','1','0','1','0')");
            Exec(DbOperate.Up, "insert into pos_deal(softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt) values(7,'D0001','75','0022','1002','2025-01-01 08:00:00',0)");
        }
    }

    /// <summary>
    /// The screens' side of the tests, made in the program's domain.
    /// </summary>
    public class SelfCashTill : MarshalByRefObject
    {
        private readonly List<string> messages = new List<string>();

        public string[] Messages { get { return messages.ToArray(); } }

        /// <summary>The offline sale up to the pay screen; the total it shows.</summary>
        public string OfflineSale()
        {
            Form pay = null;
            string total = null;
            Run(
                Offline(),
                Login<FrmLogin>(),
                Wait(() => Open<FrmMain>() != null),
                Do(() => ControlClick.Click(Field<Control>(Open<FrmMain>(), "btnNotVip"))),
                Wait(() => Open<FrmMainSelfCash>() != null),
                Do(() => Scan("6900000000017")),
                Wait(() => Rows() == 1),
                Do(() => Scan("2231415015007")),
                Wait(() => Rows() == 2),
                Do(() => ControlClick.Click(Field<Control>(Open<FrmMainSelfCash>(), "btnPay"))),
                Wait(() => (pay = Open<MILELOR.Cloud.POS.SelfCash.FrmPay>()) != null),
                Do(() => total = Field<Label>(pay, "labPayTotalAmt").Text));
            return total;
        }

        /// <summary>The member's sale, with the Service and VipService settings naming the central service at url.</summary>
        public void OnlineMemberSale(string url)
        {
            Online(url);
            Run(
                MemberAtScanPay(),
                Do(() => ControlClick.Click(Field<Control>(Open<FrmPayScan>(), "btnPay"))),
                Wait(() => Open<MILELOR.Cloud.POS.SelfCash.FrmPay>() == null && Open<FrmMainSelfCash>() == null && Open<FrmMain>() != null));
        }

        /// <summary>
        /// The member's stored-value pay, with the Service and VipService settings naming the central service at url; the
        /// amount of the pay line the pay screen then holds (null when the sale closed, paid in full).
        /// </summary>
        public string OnlineMemberPay(string url)
        {
            Online(url);
            string paid = null;
            Run(
                MemberAtScanPay(),
                Do(() => ControlClick.Click(Field<Control>(Open<FrmPayScan>(), "btnPay"))),
                Wait(() => Open<FrmPayScan>() == null && (Open<MILELOR.Cloud.POS.SelfCash.FrmPay>() == null || PayLines().Rows.Count > 0)),
                Do(() => paid = Open<MILELOR.Cloud.POS.SelfCash.FrmPay>() == null ? null : Convert.ToString(PayLines().Rows[0].Cells["colPayAmt"].Value)));
            return paid;
        }

        /// <summary>The member V001 logs in at the welcome screen, scans the two items and chooses 储值卡 on the pay screen.</summary>
        private static Delegate[] MemberAtScanPay()
        {
            return Steps(
                Login<FrmLogin>(),
                Wait(() => Open<FrmMain>() != null),
                Do(() => ControlClick.Click(Field<Control>(Open<FrmMain>(), "btnVip"))),
                Wait(() => Open<FrmNumInputVIP>() != null),
                Do(() => Enter(Field<Control>(Open<FrmNumInputVIP>(), "txtVipNo"), "V001")),
                Wait(() => Open<FrmMainSelfCash>() != null),
                Do(() => Scan("6900000000017")),
                Wait(() => Rows() == 1),
                Do(() => Scan("2231415015007")),
                Wait(() => Rows() == 2),
                Do(() => ControlClick.Click(Field<Control>(Open<FrmMainSelfCash>(), "btnPay"))),
                Wait(() => Open<MILELOR.Cloud.POS.SelfCash.FrmPay>() != null),
                Do(() => ControlClick.Click(Field<Control>(Open<MILELOR.Cloud.POS.SelfCash.FrmPay>(), "pnlPayType").Controls["btnVipPay"])),
                Wait(() => Open<FrmPayScan>() != null));
        }

        private static DataGridView PayLines()
        {
            return Field<DataGridView>(Open<MILELOR.Cloud.POS.SelfCash.FrmPay>(), "dgvPayDetail");
        }

        /// <summary>
        /// The online login, then 更多 → 交班 on the sale screen and the hand-over confirmed, with the Service and
        /// VipService settings naming the central service at url; the totals the hand-over screen showed.
        /// </summary>
        public string HandOver(string url)
        {
            Online(url);
            string totals = null;
            Run(
                Login<FrmLogin>(),
                Wait(() => Open<FrmMain>() != null),
                Do(() => ControlClick.Click(Field<Control>(Open<FrmMain>(), "btnNotVip"))),
                Wait(() => Open<FrmMainSelfCash>() != null),
                Do(() => ControlClick.Click(Field<Control>(Open<FrmMainSelfCash>(), "btnMore"))),
                Wait(() => Open<FrmMore>() != null),
                Do(() => ControlClick.Click(Field<Control>(Open<FrmMore>(), "btnDealNow"))),
                Wait(() => Open<MILELOR.Cloud.POS.Pub.FrmNewDealOff>() != null && Open<FrmWait>() == null
                    && (totals = Field<Control>(Open<MILELOR.Cloud.POS.Pub.FrmNewDealOff>(), "lblTotal").Text).Contains("实际应交金额")),
                Do(() => ControlClick.Click(Field<Control>(Open<MILELOR.Cloud.POS.Pub.FrmNewDealOff>(), "btnDealOff"))),
                Yes("是否确定交班？"),
                Wait(() => Open<MILELOR.Cloud.POS.Pub.FrmNewDealOff>() == null));
            return totals;
        }

        /// <summary>The online login and 苹果's 0.5 kg label scanned twice; the lines the sale screen then holds.</summary>
        public int LabelTwice(string url)
        {
            Online(url);
            int rows = 0, shown = 0;
            Run(
                Login<FrmLogin>(),
                Wait(() => Open<FrmMain>() != null),
                Do(() => ControlClick.Click(Field<Control>(Open<FrmMain>(), "btnNotVip"))),
                Wait(() => Open<FrmMainSelfCash>() != null),
                Do(() => Scan("2231415015007")),
                Wait(() => Rows() == 1),
                Do(() => { shown = messages.Count; Scan("2231415015007"); }),
                Wait(() => Rows() == 2 || messages.Count > shown),
                Do(() => rows = Rows()));
            return rows;
        }

        private static void Online(string url)
        {
            FoodPosServer.SetAppSetting("Service", EncryptUtil.Encrypt(url));
            FoodPosServer.SetAppSetting("VipService", EncryptUtil.Encrypt(url));
        }

        private static int Rows()
        {
            FrmMainSelfCash sale = Open<FrmMainSelfCash>();
            if (sale == null) return -1;
            DataGridView grid = Field<DataGridView>(sale, "dgvSaleDetail");
            return grid.Rows.Cast<DataGridViewRow>().Count(r => !string.IsNullOrEmpty(Convert.ToString(r.Cells["item_name"].Value)));
        }

        private static void Scan(string barcode)
        {
            Enter(Field<Control>(Open<FrmMainSelfCash>(), "txtBarcode"), barcode);
        }

        /// <summary>
        /// Runs the loading screen; at the end the welcome screen closes without its exit prompt (whose yes ends the process).
        /// </summary>
        private void Run(params object[] steps)
        {
            LoadingScreen.Run(typeof(FrmMainSelfCash).Assembly, PosTrade.SelfCash, messages, screen => FrmMainSelfCash.isShowDialog = false, Steps(steps));
        }
    }
}
