using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using BackEnd.Tests.CloudPOS;
using BackEnd.Tests.FoodPOS;
using BackEnd.Tests.Tools;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Tools;
using MILELOR.Utility;
using Xunit;
using static BackEnd.Tests.FoodPOS.ScreenSteps;
using ToolsSysPara = MILELOR.Tools.Model.SysPara;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// 031's 条码打印 (FrmPrintbarCode, as a Cloud till opens it with its login's key) against the replacement: a document
    /// the back office put in the store brings its items into the print list through the screen's import buttons (one
    /// case per request shape and kind); a print uploads its history (AddPr), which the store keeps.
    /// </summary>
    [Collection("PosData")]
    public class DocumentImportTests : CloudTerminal
    {
        private readonly string key;

        public DocumentImportTests()
        {
            CentralServer.Company(9524);
            key = Login(9524, "1002", "123").sKey;
            Exec(DbOperate.Down,
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag) values(9524,11,'01','00','A11','6900000000011','矿泉水','瓶',2.5,2.5,'01','1','0')",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag) values(9524,12,'01','00','A12','6900000000012','可乐','瓶',3,3,'01','1','0')");
        }

        /// <summary>The back office's sheet of the kind for branch 0001 (kind + "1": items 11 ×3 and 12 ×2) and one of another branch.</summary>
        private static void Sheet(string kind)
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd") + " 10:00:00";
            if (kind == "PM")
                CentralServer.Sql("insert or replace into pm_master(softid,sheet_no,branch_no,approve_flag,oper_date) values(9524,'PM1','0001','1','" + today + "'),(9524,'PM2','0002','1','" + today + "')",
                    "insert or replace into pm_detail(softid,sheet_no,sheet_sort,item_id,org_prc,real_prc) values(9524,'PM1',1,11,2.5,2),(9524,'PM1',2,12,3,2.8),(9524,'PM2',1,12,3,1)");
            else
                CentralServer.Sql("insert or replace into jxc_master(softid,sheet_no,trans_no,branch_no,oper_date,approve_flag) values(9524,'" + kind + "1','" + kind + "','0001','" + today + "','1'),(9524,'" + kind + "2','" + kind + "','0002','" + today + "','1')",
                    "insert or replace into jxc_detail(softid,sheet_no,sheet_sort,item_id,sub_qty) values(9524,'" + kind + "1',1,11,3),(9524,'" + kind + "1',2,12,2),(9524,'" + kind + "2',1,12,9)");
        }

        /// <summary>The import button clicked, the picker's one sheet confirmed; the steps end with the items listed.</summary>
        private static ScreenSteps Import(ScreenSteps steps, string button)
        {
            return steps.Wait("the screen", () => Open("FrmPrintbarCode") != null)
                .Do(button, () => Click(Field<ToolStripItem>(Open("FrmPrintbarCode"), button)))
                .Wait("the sheet listed", () => Picker() != null)
                .Do("the sheet chosen, 确定", () =>
                {
                    FrmSheetSel picker = Picker();
                    DataGridView sheets = Field<DataGridView>(picker, "dgvMaster");
                    sheets.CurrentCell = sheets.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    Field<Button>(picker, "btnOk").PerformClick();
                })
                .Wait("the items listed", () => !Application.OpenForms.OfType<FrmSheetSel>().Any() && Field<DataGridView>(Open("FrmPrintbarCode"), "DGItem").Rows.Count == 2);
        }

        private static FrmSheetSel Picker()
        {
            return Application.OpenForms.OfType<FrmSheetSel>().FirstOrDefault(f => f.Visible && Field<DataGridView>(f, "dgvMaster").Rows.Count == 1);
        }

        /// <summary>
        /// A tool button clicked as the user gives it (OnClick); a text box among the buttons (配送入库单, 配送出库单) raises its
        /// Click through PerformClick.
        /// </summary>
        private static void Click(ToolStripItem item)
        {
            if (item is ToolStripControlHost) item.PerformClick();
            else typeof(ToolStripItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { EventArgs.Empty });
        }

        /// <summary>The screen from the program's folder, the Service setting naming the replacement, Config.xml kept.</summary>
        private void Run(ScreenSteps steps, SetupSet setup = null)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string config = Path.Combine(dir, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            ToolsSysPara.svrAddr = CentralServer.Url;
            try
            {
                steps.Run(() =>
                {
                    if (setup != null) Xml.SaveConfig(setup);
                    return new FrmPrintbarCode(9524, "1002", "0001", "supermarket", key);
                }, 90);
            }
            finally
            {
                ToolsSysPara.svrAddr = null;
                Environment.CurrentDirectory = cwd;
                if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
            }
        }

        /// <summary>The screens' message boxes: 017's (FrmMessage3 and its kinds) and Windows Forms' own.</summary>
        private static string MessageText(Form f)
        {
            if (f is FrmMessage3) return ((FrmMessage3)f).msg;
            return f.GetType().Name == "MessageBoxForm" ? Field<string>(f, "msgbox_text") : null;
        }

        private static string Listed(Form screen)
        {
            return string.Join(",", Field<DataGridView>(screen, "DGItem").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["item_name"].Value + "×" + r.Cells["ColprintNum"].Value + ":" + r.Cells["col_sheet_memo"].Value));
        }

        /// <summary>
        /// The imports by request shape: InStoreParam (引用入库, 配送入库, 配送出库, 批发销售), StoreRequstParam (库存调拨),
        /// ZPOrderParam (直配单) and PmMasterParam (调价单, one label an item).
        /// </summary>
        [Theory]
        [InlineData("tsbImportInstore", "PI", "矿泉水×3:PI1,可乐×2:PI1")]
        [InlineData("toolDInStore", "MI", "矿泉水×3:MI1,可乐×2:MI1")]
        [InlineData("toolDOutStore", "MO", "矿泉水×3:MO1,可乐×2:MO1")]
        [InlineData("toolpfxs", "SO", "矿泉水×3:SO1,可乐×2:SO1")]
        [InlineData("toolStoreRequst", "IO", "矿泉水×3:IO1,可乐×2:IO1")]
        [InlineData("toolZPOrder", "ZP", "矿泉水×3:ZP1,可乐×2:ZP1")]
        [InlineData("toolAdjustPrice", "PM", "矿泉水×1:PM1,可乐×1:PM1")]
        public void Import_TheBranchsSheet_BringsItsItemsIntoThePrintList(string button, string kind, string listed)
        {
            Sheet(kind);
            string got = null;
            ScreenSteps steps = Import(new ScreenSteps { MessageText = MessageText }, button)
                .Do("read", () => got = Listed(Open("FrmPrintbarCode")));

            Run(steps);

            Assert.Equal(listed, got);
        }

        /// <summary>
        /// The imported items printed with 新打印 on the template print service: the print's history (a label each) is
        /// kept in the store, and the till files its record as uploaded.
        /// </summary>
        [Fact]
        public void Print_UploadsItsHistoryToTheStore()
        {
            Sheet("PI");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string models = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print", "PrintBarModel");
            if (Directory.Exists(models)) Directory.Delete(models, true);
            Directory.CreateDirectory(models);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "default"), Path.Combine(models, "40x30"));
            ScreenSteps steps = new ScreenSteps { MessageText = MessageText };
            Import(steps, "tsbImportInstore")
                .Do("新打印", () => Field<ToolStripItem>(Open("FrmPrintbarCode"), "tooltxtNewPrint").PerformClick())
                .Wait("printed, uploaded and filed", () => steps.Messages.Count > 0 && Select(DbOperate.DM, "select sheet_no from pr_master_bak where softid=9524").Rows.Count == 1);
            using (ReceiptPrinter printer = new ReceiptPrinter())
            {
                TemplatePrintService.Install();
                TemplatePrintService.Start(port);
                try
                {
                    Run(steps, new SetupSet { setupPrintSet = new SetupPrintSet { IsBarPrint = true, BarPrintName1 = ReceiptPrinter.Queue, BarPrintPort = port.ToString(), BarPrintModel = "40x30" } });
                    Assert.Single(printer.WaitFor(1));
                }
                finally
                {
                    TemplatePrintService.Remove();
                    Directory.Delete(models, true);
                }
            }

            Assert.Equal(new[] { "新打印打印成功" }, steps.Messages);
            string sheet = Column(CentralServer.Query("select sheet_no from pr_master where softid=9524 and branch_no='0001' and oper_id='1002'"), "sheet_no");
            Assert.Equal("11×3,12×2", Column(CentralServer.Query("select item_id || '×' || in_qty as l from pr_detail where softid=9524 order by sheet_sort"), "l"));
            Assert.Equal(sheet, Column(Select(DbOperate.DM, "select sheet_no from pr_master_bak where softid=9524"), "sheet_no"));
        }
    }
}
