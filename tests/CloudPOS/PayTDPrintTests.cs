using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using BackEnd.Tests.CentralService;
using BackEnd.Tests.FoodPOSServer;
using BackEnd.Tests.Tools;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using static BackEnd.Tests.CloudPOS.LoadingScreen;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// 套打 on the retail POS (064, style 0) from its loading screen, once the trust check has passed: the back office's
    /// field dictionary (bw_tab_fielddesc) in the central-service replacement's store comes down with the online login;
    /// on 更多 → 参数设置 → 打印设置 the cashier turns on 套打 and 启用套打, picks the CUPS printer and the port of the
    /// template print service (the stand-in, listening), brings in a template with 导入, 设计s it and saves it; two items
    /// paid in cash then print through the service on the CUPS queue "receipt".
    /// </summary>
    [Collection("PosData")]
    public class PayTDPrintTests : PosDataTest, IClassFixture<CentralServer>
    {
        [Fact]
        public void OnlineLogin_TemplateImportedAndDesigned_CashSale_PrintsTheSaleThroughTheTemplateService()
        {
            // Company 7 with its branch, the cashier (his role grants pay, A1, and 参数设置, A4) and the dictionary: the
            // sale's number and (a field pos_master lacks) the member's name, each line's name, quantity, price and amount,
            // each pay's type and amount; it is in the standard download list.
            CentralServer.Sql(
                "insert or replace into sys_soft(softid,soft_name,trade_ver) values(7,'测试企业','1')",
                "insert or replace into bi_branch(softid,branch_no,branch_name,branch_status,branch_ver,branch_start,branch_end) values(7,'0022','一店','1','1','2024-01-01 00:00:00','2099-12-31 00:00:00')",
                "insert or replace into sys_role(softid,role_id,pos_grant,pos_grant_val) values(7,1,'A1,A4','')",
                "insert or replace into sys_oper(softid,oper_id,oper_name,oper_pw,branch_no,role_id,oper_status) values(7,'1002','收银员','" + HashEncode.DePwd("123") + "','0022',1,'01')",
                "insert into bw_tab_fielddesc(softid,table_name,field_name,field_desc,data_type,pos_trade) values"
                    + "(7,'pos_master','sheet_no','NO','String','All'),(7,'pos_master','vip_name','MEMBER','String','All'),"
                    + "(7,'pos_detail','item_name','ITEM','String','All'),(7,'pos_detail','sub_qty','QTY','Decimal','All'),"
                    + "(7,'pos_detail','real_prc','PRICE','Decimal','All'),(7,'pos_detail','real_amt','AMOUNT','Decimal','All'),"
                    + "(7,'pos_pay','pay_type','PAY','String','All'),(7,'pos_pay','pay_amt','PAID','Decimal','All')",
                "insert or ignore into cm_trans(softid,table_id) values(-1,'bw_tab_fielddesc')");
            // The till: its number in branch 0022, cash, the two items and the cashier's open shift.
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down,
                "insert into sys_param(softid,sys_id,sys_value,is_disp) values(7,'10040022','75','1')",
                "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,item_ver) values(7,'100','人民币','1',1)",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,11,'01','00','10001','6900000000017','WATER','瓶',2.5,2.5,'01','1','0','1','0')",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,12,'01','00','10002','6900000000024','BREAD','个',7.5,7.5,'01','1','0','1','0')");
            Exec(DbOperate.Up, "insert into pos_deal(softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt) values(7,'D0001','75','0022','1002','2025-01-01 08:00:00',0)");
            // The template to bring in, on one line as the print reads it.
            string import = Path.Combine(Path.GetTempPath(), "TDPrintTests", "TD80");
            Directory.CreateDirectory(Path.GetDirectoryName(import));
            File.WriteAllText(import, "<Page Width=\"80\"/>");
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print", "PrintTDModel", "TD80");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(new SetupSet { setupOpSet = new SetupOpSet { PosMainStyle = 0 } });
            string sheetNo, designed;
            string[] messages, jobs;
            TemplatePrintService.Install();
            TemplatePrintService.Start(port);
            using (ReceiptPrinter printer = new ReceiptPrinter())
            {
                try
                {
                    using (ProgramDomain program = new ProgramDomain())
                    {
                        TDPrintTill till = program.Create<TDPrintTill>();
                        sheetNo = till.Sale(CentralServer.Url, port.ToString(), import, template);
                        messages = till.Messages;
                    }
                    jobs = printer.WaitFor(1);
                    designed = File.ReadAllText(template);
                }
                finally
                {
                    TemplatePrintService.Remove();
                    if (File.Exists(template)) File.Delete(template);
                    Directory.Delete(Path.GetDirectoryName(import), true);
                    if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
                }
            }

            Assert.Equal("pos_master.sheet_no,pos_master.vip_name,pos_detail.item_name,pos_detail.sub_qty,pos_detail.real_prc,pos_detail.real_amt,pos_pay.pay_type,pos_pay.pay_amt",
                Column(Select(DbOperate.Down, "select table_name || '.' || field_name as f from bw_tab_fielddesc where softid=7"), "f"));
            Assert.Contains("导入TD80样式成功!", messages);
            Assert.Contains("保存成功!", messages);
            Assert.Equal("<Page Width=\"80\"/>", designed.TrimEnd());
            // One "CName: Value" line a value, after the title. The Chinese (the title, 支付信息, 会员信息, the pay text's
            // words) reaches the printer in the service's system encoding and is read here as ASCII, as question marks.
            // The sale's number and the member's name (none); the pay text, a line a pay (the 20 tendered, the 10.00
            // given back), under 支付信息; the member (none) under 会员信息.
            string[] lines = Assert.Single(jobs).Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
            Assert.Equal(new[] { "NO: " + sheetNo, "MEMBER: " }, lines.Skip(1).Take(2));
            Assert.Matches(@"^\?+: \[\?+\] \?+20$", lines[3]);
            Assert.Matches(@"^\[\?+\] \?+10\.00$", lines[4]);
            Assert.Matches(@"^\?+: $", lines[6]);
            // Each line's name, quantity, price and amount, then its class and brand (no dictionary fields, none here).
            Assert.Equal(new[] { "ITEM: WATER", "QTY: 1", "PRICE: 2.5", "AMOUNT: 2.50", ": ", ": ", "", "ITEM: BREAD", "QTY: 1", "PRICE: 7.5", "AMOUNT: 7.50", ": ", ": " },
                lines.Skip(8).Take(13));
            Assert.Equal(new[] { "PAID: 20", "PAID: 10.00" }, lines.Where(l => l.StartsWith("PAID: ")));
        }
    }

    /// <summary>
    /// The screens' side of the test, made in the program's domain.
    /// </summary>
    public class TDPrintTill : MarshalByRefObject
    {
        private readonly List<string> messages = new List<string>();

        public string[] Messages { get { return messages.ToArray(); } }

        /// <summary>
        /// The online login with the Service and VipService settings naming the central service at url; 套打 set on
        /// 参数设置 with the template at import brought in, 设计ed (done once template holds the service's answer) and
        /// saved; the two items scanned and paid with 20 in cash. Returns the sale's number.
        /// </summary>
        public string Sale(string url, string port, string import, string template)
        {
            FoodPosServer.SetAppSetting("Service", EncryptUtil.Encrypt(url));
            FoodPosServer.SetAppSetting("VipService", EncryptUtil.Encrypt(url));
            string sheetNo = null;
            PanelPrintSet print = null;
            LoadingScreen.Run(typeof(FrmMain).Assembly, PosTrade.超市版, messages, WithoutExitPrompt, Steps(
                Login<FrmLogin>(),
                Wait(() => Open<FrmMain>() != null),
                Do(() => ControlClick.Click(Field<Control>(Open<FrmMain>(), "btnMore"))),
                Wait(() => Open<FrmNewNewMore>() != null),
                Do(() => ControlClick.Click(Field<Control>(Open<FrmNewNewMore>(), "btnSetup"))),
                Wait(() => Open<FrmSetupNew>() != null),
                Do(() =>
                {
                    ControlClick.Click(Field<Control>(Open<FrmSetupNew>(), "btnTDPrintSetup"));
                    print = Field<PanelPrintSet>(Open<FrmSetupNew>(), "PnlPrintSet");
                    ControlClick.Click(print.rbtTDPrint);
                    ControlClick.Click(print.chkIsTDPrint);
                    print.cmbTDPrint.SelectedItem = ReceiptPrinter.Queue;
                    print.txtTDPrintport.Text = port;
                    ControlClick.Click(print.btnTDInputStyle);
                }),
                // 导入's file dialog (Mono's own): the file's path typed in and opened.
                Wait(() => Open<Form>("DialogForm") != null),
                Do(() =>
                {
                    Form dialog = Open<Form>("DialogForm");
                    dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = import;
                    ((Button)dialog.AcceptButton).PerformClick();
                }),
                Wait(() => print.cmbTDPrintModel.Text == "TD80" && Open<Form>("DialogForm") == null),
                Do(() => ControlClick.Click(print.btnDesignTDModel)),
                Wait(() => File.Exists(template) && File.ReadAllText(template).EndsWith("\n") && Open<FrmSetupNew>() != null),
                Do(() => ControlClick.Click(print.btnSaveTDModel)),
                Wait(() => messages.Contains("保存成功!")),
                Do(() => Open<FrmSetupNew>().Close()),
                Wait(() => Open<FrmSetupNew>() == null && Open<FrmMain>() != null),
                Do(() => Enter(Field<Control>(Open<FrmMain>(), "txtBarcode"), "6900000000017")),
                Wait(() => FrmMain.listUserItem.Count == 1),
                Do(() => Enter(Field<Control>(Open<FrmMain>(), "txtBarcode"), "6900000000024")),
                Wait(() => FrmMain.listUserItem.Count == 2),
                Do(() =>
                {
                    sheetNo = Field<string>(Open<FrmMain>(), "sheetNo");
                    ControlClick.Click(Field<Control>(Open<FrmMain>(), "bntPay"));
                }),
                Wait(() => Open<FrmPayNew>() != null),
                Do(() =>
                {
                    Field<UserAmt>(Open<FrmPayNew>(), "uPayAmt").sale_amt = "20";
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Open<FrmPayNew>(), new object[] { new KeyEventArgs(Keys.Return) });
                }),
                Wait(() => Open<FrmPayNew>() == null && FrmMain.listUserItem.Count == 0)));
            return sheetNo;
        }
    }
}
