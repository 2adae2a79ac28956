using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using BackEnd.Tests.CloudPOS;
using BackEnd.Tests.FoodPOS;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Tool.UControlEx;
using MILELOR.Tools;
using MILELOR.Utility;
using Xunit;
using static BackEnd.Tests.FoodPOS.ScreenSteps;

namespace BackEnd.Tests.Tools
{
    /// <summary>
    /// 031's barcode and label screens as its Main opens them (`MILELOR.Tools.exe barcode|LabPrint softid oper branch
    /// key trade`), run from the program's folder on the shipped local database with one item: a search by barcode or
    /// name lists it, the program's own template designer (FrmBarCodeDe) makes a template with the item's name and
    /// barcode, and the screen prints with it.
    /// </summary>
    [Collection("PosData")]
    public class PrintScreenTests : PosDataTest
    {
        /// <summary>The barcode screen: the item searched by its barcode, its label shown in the print preview.</summary>
        [Fact]
        public void BarcodeScreen_SearchByBarcode_PreviewShowsTheLabelOfItsDesignedTemplate()
        {
            string[] labels = null;
            bool barcodeDrawn = false;
            ScreenSteps steps = Steps("FrmPrintbarCode", "6901234567892", "PrintMold");
            steps.Do("preview", () => Pick("FrmPrintbarCode", "tooltxtpreView"))
                .Wait("the preview", () => Open("FrmPrintPreview") != null)
                .Do("read the labels", () =>
                {
                    Panel[] pages = Field<Panel>(Open("FrmPrintPreview"), "pnlMain").Controls.OfType<Panel>().ToArray();
                    labels = pages.SelectMany(p => p.Controls.OfType<ULableEx>()).Select(l => l.Text).ToArray();
                    barcodeDrawn = pages.SelectMany(p => p.Controls.OfType<PictureBox>()).Any(b => b.Image != null);
                });
            Run(steps, () => new FrmPrintbarCode(1, "1001", "000101", "supermarket", "KEY"));

            Assert.Equal(new[] { "商品名字:桂花糕" }, labels);
            Assert.True(barcodeDrawn);
        }

        /// <summary>The label screen: the item searched by name, its label printed on the default printer (CUPS).</summary>
        [Fact]
        public void LabelScreen_SearchByName_PrintsItsDesignedTemplateOnThePrinter()
        {
            string[] jobs;
            ScreenSteps steps = Steps("FrmPrintLabNew", "桂花糕", "PrintLabMold");
            steps.Do("print", () => Pick("FrmPrintLabNew", "tooltxtPrint"))
                .Wait("the print options", () => Open("FrmPrintOption") != null)
                .Do("the receipt queue", () =>
                {
                    Form options = Open("FrmPrintOption");
                    Field<ComboBox>(options, "cmbPrintName").SelectedItem = ReceiptPrinter.Queue;
                    ControlClick.Click((Button)options.AcceptButton);
                })
                .Wait("sent", () => Open("FrmPrintOption") == null);
            using (ReceiptPrinter printer = new ReceiptPrinter())
            {
                Run(steps, () => new FrmPrintLabNew(1, "1001", "000101", "supermarket", "KEY"));
                jobs = printer.WaitFor(1);
            }

            Assert.StartsWith("%!PS", Assert.Single(jobs));
        }

        /// <summary>
        /// The label screen's 新打印 (the new print mode of its print settings, with a template of Print\PrintLabModel): its
        /// designer (设计模板) makes "40x30" from the built-in "default" (新建样式), and the item searched by name goes to the
        /// template print service that a Cloud till's login starts, which prints its label as text on the printer of the
        /// settings; on a printer that CUPS doesn't have it answers false.
        /// </summary>
        [Theory]
        [InlineData(ReceiptPrinter.Queue, "新打印打印成功")]
        [InlineData("nosuch", "新打印打印失败:")]
        public void LabelScreen_NewPrint_PrintsTheItemsLabelThroughThePrintService(string printerName, string shown)
        {
            ScreenSteps steps = NewPrintSteps("FrmPrintLabNew", "桂花糕", "tooltxtNewDesign", "FrmDesignLabCode", "Lab");
            string[] jobs = RunNewPrint(steps, port => new SetupPrintSet { IsLabPrint = true, LabPrintName = printerName, LabPrintPort = port },
                () => new FrmPrintLabNew(1, "1001", "000101", "supermarket", "KEY"), printerName == ReceiptPrinter.Queue ? 1 : 0);

            Assert.Equal(new[] { shown }, steps.Messages);
            // One "CName: Value" line a field (the names are Chinese, read here as ASCII): the barcode, item number and price entered.
            string[] values = jobs.SelectMany(j => j.Split('\n')).Where(l => l.Contains(": ")).Select(l => l.Substring(l.IndexOf(": ") + 2)).ToArray();
            Assert.Equal(printerName == ReceiptPrinter.Queue, new[] { "6901234567892", "31001", "12.50" }.All(values.Contains));
        }

        /// <summary>The barcode screen's 新打印: the item searched by its barcode printed on a template made from "default".</summary>
        [Fact]
        public void BarcodeScreen_NewPrint_PrintsOnATemplateMadeFromTheDefault()
        {
            ScreenSteps steps = NewPrintSteps("FrmPrintbarCode", "6901234567892", "toolNewDesign", "FrmDesignBarCode", "Bar");
            string[] jobs = RunNewPrint(steps, port => new SetupPrintSet { IsBarPrint = true, BarPrintName1 = ReceiptPrinter.Queue, BarPrintPort = port },
                () => new FrmPrintbarCode(1, "1001", "000101", "supermarket", "KEY"), 1);

            Assert.Equal(new[] { "新打印打印成功" }, steps.Messages);
            Assert.Contains("6901234567892", Assert.Single(jobs));
        }

        /// <summary>
        /// The barcode screen in the clothing trade: a click on the copies of an item with four colours/sizes opens the
        /// picker (FrmColorCmPub), where clicks on the 选 boxes tick 红/M, 蓝/M and 蓝/L and untick 蓝/M, and 蓝/L's quantity is
        /// typed as 3; F6 on the grid orders the rows by size (L first), and 确定, or Enter on the grid, hands the two back as
        /// the row's copies and qtys.
        /// </summary>
        [Theory]
        [InlineData("确定")]
        [InlineData("Enter")]
        public void BarcodeScreen_Clothing_TheColoursAndSizesTickedInThePickerComeBackAsTheCopies(string confirm)
        {
            object copies = null, qtys = null;
            string[] sizes = null;
            Func<DataGridView> items = () => Field<DataGridView>(Open("FrmPrintbarCode"), "DGItem");
            Func<DataGridView> picker = () => Field<DataGridView>(Open("FrmColorCmPub"), "dgvColorCmList");
            Action<DataGridView, DataGridViewCell> click = (grid, cell) => typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(cell.ColumnIndex, cell.RowIndex) });
            Func<string, string, DataGridViewRow> entry = (color, cm) => picker().Rows.Cast<DataGridViewRow>()
                .Single(r => (string)r.Cells["ColColorName"].Value == color && (string)r.Cells["ColCmName"].Value == cm);
            Action<string, string> tick = (color, cm) =>
            {
                picker().CurrentCell = entry(color, cm).Cells["ColSelect"];
                click(picker(), picker().CurrentCell);
            };
            ScreenSteps steps = new ScreenSteps { MessageText = MessageText };
            steps.Wait("the screen", () => Open("FrmPrintbarCode") != null)
                .Do("search", () =>
                {
                    Field<Control>(Open("FrmPrintbarCode"), "txtSechkey").Text = "6900000000041";
                    ControlClick.Click(Field<Control>(Open("FrmPrintbarCode"), "btnSech"));
                })
                .Wait("the item listed", () => items().Rows.Count == 1)
                .Do("its copies", () => click(items(), items()["ColprintNum", 0]))
                .Wait("the picker", () => Open("FrmColorCmPub") != null && picker().Rows.Count == 4)
                .Do("tick and untick", () =>
                {
                    tick("红", "M");
                    tick("蓝", "M");
                    tick("蓝", "L");
                    tick("蓝", "M");
                    picker().CurrentCell = entry("蓝", "L").Cells["ColQty"];
                    picker().BeginEdit(true);
                    picker().EditingControl.Text = "3";
                    picker().EndEdit();
                })
                .Do("F6", () =>
                {
                    picker().Focus();
                    Press(picker(), Keys.F6);
                    sizes = picker().Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["ColCmName"].Value).ToArray();
                })
                .Do(confirm, () =>
                {
                    if (confirm == "Enter") Press(picker(), Keys.Enter);
                    else ControlClick.Click(Field<Control>(Open("FrmColorCmPub"), "bntSure"));
                })
                .Wait("handed back", () =>
                {
                    copies = items()["ColprintNum", 0].Value;
                    qtys = items()["ColQtys", 0].Value;
                    return qtys != null || steps.Messages.Contains("没有选择任何行");
                });
            Run(steps, () => new FrmPrintbarCode(1, "1001", "000101", "Clothing", "KEY"),
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,item_status,sale_flag,stock_flag) "
                    + "values(1,41,'01','00','41001','6900000000041','纯棉T恤','件',59,'01','1','0')",
                "insert into bi_color(softid,color_id,color_no,color_name) values(1,1,'01','红'),(1,2,'02','蓝')",
                "insert into bi_cm(softid,cm_id,cm_no,cm_name) values(1,11,'M','M'),(1,12,'L','L')",
                "insert into bi_itemcolorcm(softid,item_id,color_id,cm_id,colorcm_bar,display_flag) values(1,41,1,11,'4100111','1'),"
                    + "(1,41,1,12,'4100112','1'),(1,41,2,11,'4100211','1'),(1,41,2,12,'4100212','1')");

            Assert.Equal(new[] { "L", "L", "M", "M" }, sizes);
            Assert.Equal(4, copies);
            Assert.Equal("41_2_12_4100212:3|蓝|L;41_1_11_4100111:1|红|M", qtys);
        }

        /// <summary>
        /// The steps of 新打印: the search lists the item, the screen's template designer (Bar or Lab) makes "40x30" from
        /// "default" with 新建样式, which the screen selects once the designer closes, and 新打印 prints on it.
        /// </summary>
        private static ScreenSteps NewPrintSteps(string screen, string key, string design, string designer, string kind)
        {
            ScreenSteps steps = new ScreenSteps { MessageText = MessageText };
            return steps.Wait("the screen", () => Open(screen) != null)
                .Do("search", () =>
                {
                    Field<Control>(Open(screen), "txtSechkey").Text = key;
                    ControlClick.Click(Field<Control>(Open(screen), "btnSech"));
                })
                .Wait("the item listed", () => Field<DataGridView>(Open(screen), "DGItem").Rows.Count == 1)
                .Do("设计模板", () => Pick(screen, design))
                .Wait("the designer", () => Open(designer) != null)
                .Do("新建样式 from default", () =>
                {
                    Form form = Open(designer);
                    ControlClick.Click(Field<Control>(form, "btnAdd" + kind + "Model"));
                    Field<Control>(form, "txt" + kind + "ModelName").Text = "40x30";
                    ControlClick.Click(Field<Control>(form, "btnSave" + kind + "Print"));
                })
                .Wait("made", () => File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print", "Print" + kind + "Model", "40x30")))
                .Do("close the designer", () => ControlClick.Click(Field<Control>(Open(designer), "btnClose")))
                .Wait("the template chosen", () => Open(designer) == null && Field<ComboBox>(Open(screen), "cmbModel").Text == "40x30")
                .Do("新打印", () => Pick(screen, "tooltxtNewPrint"))
                .Wait("the answer", () => steps.Messages.Count > 0);
        }

        /// <summary>
        /// Runs the steps with empty template folders and the screen's print settings on a free port, where the template
        /// print service listens, and waits for the given number of jobs on the receipt queue.
        /// </summary>
        private static string[] RunNewPrint(ScreenSteps steps, Func<string, SetupPrintSet> settings, Func<Form> open, int jobs)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Empty template folders: the designers copy "default" in from the program's folder.
            foreach (string folder in new[] { "PrintBarModel", "PrintLabModel" })
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print", folder);
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                Directory.CreateDirectory(dir);
            }
            using (ReceiptPrinter printer = new ReceiptPrinter())
            {
                TemplatePrintService.Install();
                TemplatePrintService.Start(port);
                try
                {
                    Run(steps, () =>
                    {
                        Xml.SaveConfig(new SetupSet { setupPrintSet = settings(port.ToString()) });
                        return open();
                    });
                    return printer.WaitFor(jobs);
                }
                finally
                {
                    TemplatePrintService.Remove();
                }
            }
        }

        /// <summary>
        /// The steps up to a template: the search lists the item, the designer (模板设计) makes "40x30" with the item's
        /// name and barcode and saves it into the template folder, and the screen selects it.
        /// </summary>
        private static ScreenSteps Steps(string screen, string key, string folder)
        {
            return new ScreenSteps { MessageText = MessageText }
                .Wait("the screen", () => Open(screen) != null)
                .Do("search", () =>
                {
                    Field<Control>(Open(screen), "txtSechkey").Text = key;
                    ControlClick.Click(Field<Control>(Open(screen), "btnSech"));
                })
                .Wait("the item listed", () => Field<DataGridView>(Open(screen), "DGItem").Rows.Cast<DataGridViewRow>()
                    .Any(r => Convert.ToString(r.Cells["item_name"].Value) == "桂花糕" && Convert.ToString(r.Cells["item_area"].Value) == "苏州"))
                .Do("the designer", () => Pick(screen, "tooltxtDesign"))
                .Wait("the designer", () => Open("FrmBarCodeDe") != null)
                .Do("a template", () =>
                {
                    Form designer = Open("FrmBarCodeDe");
                    Field<TextBox>(designer, "txtName").Text = "40x30";
                    ComboBox field = Field<ComboBox>(designer, "cmbField");
                    ToolStripItemCollection tools = designer.Controls.OfType<ToolStrip>().Single().Items;
                    field.SelectedItem = "商品名字";
                    tools.Cast<ToolStripItem>().Single(t => t.Text == "添加文本").PerformClick();
                    field.SelectedItem = "条码数字";
                    tools.Cast<ToolStripItem>().Single(t => t.Text == "添加条码").PerformClick();
                    tools.Cast<ToolStripItem>().Single(t => t.Text == "保存").PerformClick();
                })
                .Wait("saved", () => File.Exists(Path.Combine(folder, "40x30.xml")) && Open("MessageBoxForm") == null)
                .Do("close the designer", () => Open("FrmBarCodeDe").Close())
                .Wait("the template chosen", () => Field<ComboBox>(Open(screen), "cmbModel").Text == "40x30");
        }

        /// <summary>The screen from the program's folder, on the shipped local database holding one item of company 1 and the given rows.</summary>
        private static void Run(ScreenSteps steps, Func<Form> open, params string[] rows)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string cwd = Environment.CurrentDirectory;
            Assert.True(Zip.UnZip(Path.Combine(dir, "PosData.rar"), Path.Combine(dir, "PosData")));
            Exec(DbOperate.Down, new[] { "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,"
                + "item_status,sale_flag,stock_flag,item_area) values(1,31,'01','00','31001','6901234567892','桂花糕','盒',12.5,11,'01','1','0','苏州')" }.Concat(rows).ToArray());
            foreach (string folder in new[] { "PrintMold", "PrintLabMold" })
                if (Directory.Exists(Path.Combine(dir, folder))) Directory.Delete(Path.Combine(dir, folder), true);
            // The screens save their print settings to Config.xml, which the other programs of the test folder read.
            string config = Path.Combine(dir, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Environment.CurrentDirectory = dir;
            try
            {
                steps.Run(open, 90);
            }
            finally
            {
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

        /// <summary>A drop-down entry (a text box on the tool bar) clicked as Mono hands its text box a click (WM_LBUTTONDOWN, WM_LBUTTONUP).</summary>
        private static void Pick(string screen, string name)
        {
            ControlClick.Mouse(Item<ToolStripTextBox>(screen, name).Control, new System.Drawing.Point(5, 5));
        }

        /// <summary>A key pressed on the focused control as Mono's message loop hands it (WM_KEYDOWN): pre-processed, then to its WndProc unless taken there.</summary>
        private static void Press(Control control, Keys key)
        {
            Message message = Message.Create(control.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);
            if (control.PreProcessControlMessage(ref message) != PreProcessControlState.MessageProcessed)
                WndProc.Invoke(control, new object[] { message });
        }

        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        private static T Item<T>(string screen, string name)
        {
            return Field<T>(Open(screen), name);
        }
    }
}
