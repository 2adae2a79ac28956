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

        /// <summary>The barcode screen's preview of a template with a top margin of 2 mm: the label sits that margin (8 px a mm) below the page's top.</summary>
        [Fact]
        public void BarcodeScreen_Preview_PlacesTheLabelBelowTheTemplatesTopMargin()
        {
            int top = -1;
            ScreenSteps steps = Steps("FrmPrintbarCode", "6901234567892", "PrintMold", 2);
            steps.Do("preview", () => Pick("FrmPrintbarCode", "tooltxtpreView"))
                .Wait("the preview", () => Open("FrmPrintPreview") != null)
                .Do("read the label", () => top = Field<Panel>(Open("FrmPrintPreview"), "pnlMain").Controls.OfType<Panel>().Single().Top);
            Run(steps, () => new FrmPrintbarCode(1, "1001", "000101", "supermarket", "KEY"));

            Assert.Equal(16, top);
        }

        /// <summary>The barcode screen's search: the listed item's 辅助条码 (a text cell of its own, one barcode or none) is read-only.</summary>
        [Fact]
        public void BarcodeScreen_SearchByBarcode_TheRowsAssistBarcodeIsReadOnly()
        {
            bool? readOnly = null;
            ScreenSteps steps = new ScreenSteps { MessageText = MessageText }
                .Wait("the screen", () => Open("FrmPrintbarCode") != null)
                .Do("search", () =>
                {
                    Field<Control>(Open("FrmPrintbarCode"), "txtSechkey").Text = "6901234567892";
                    ControlClick.Click(Field<Control>(Open("FrmPrintbarCode"), "btnSech"));
                })
                .Wait("the item listed", () => Field<DataGridView>(Open("FrmPrintbarCode"), "DGItem").Rows.Count == 1)
                .Do("read", () => readOnly = Field<DataGridView>(Open("FrmPrintbarCode"), "DGItem")["barAssist", 0].ReadOnly);
            Run(steps, () => new FrmPrintbarCode(1, "1001", "000101", "supermarket", "KEY"));

            Assert.True(readOnly);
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
        /// The label screen: the item searched by name (no single-item barcodes, bar_qty none) gets its 辅助条码 as a text
        /// cell in place of the column's drop-down, and that cell stays read-only.
        /// </summary>
        [Fact]
        public void LabelScreen_SearchByName_TheAssistBarcodeTextCellIsReadOnly()
        {
            string kind = null;
            bool readOnly = false;
            ScreenSteps steps = Listed("FrmPrintLabNew", "桂花糕")
                .Do("read its 辅助条码", () =>
                {
                    DataGridViewCell cell = Field<DataGridView>(Open("FrmPrintLabNew"), "DGItem")["barAssist", 0];
                    kind = cell.GetType().Name;
                    readOnly = cell.ReadOnly;
                });
            Run(steps, () => new FrmPrintLabNew(1, "1001", "000101", "supermarket", "KEY"));

            Assert.Equal("DataGridViewTextBoxCell", kind);
            Assert.True(readOnly);
        }

        /// <summary>
        /// The label screen's 专业版条码打印 writes the ticked rows to labBarcodeJson.txt for the designer it starts (which this
        /// machine lacks); pressed again with the row unticked, no file of the earlier press is left for the designer.
        /// </summary>
        [Fact]
        public void LabelScreen_ProfessionalPrintWithNoRowTicked_LeavesNoDataOfTheEarlierPress()
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "labBarcodeJson.txt");
            bool written = false, left = true;
            Func<Control> print = () => Field<Control>(Open("FrmPrintLabNew"), "btnPrint");
            ScreenSteps steps = Listed("FrmPrintLabNew", "桂花糕")
                .Do("专业版条码打印", () =>
                {
                    ControlClick.Click(print());
                    written = File.Exists(data) && File.ReadAllText(data).Contains("6901234567892");
                })
                .Do("untick the row, 专业版条码打印 again", () =>
                {
                    Field<DataGridView>(Open("FrmPrintLabNew"), "DGItem")["ColSeled", 0].Value = false;
                    ControlClick.Click(print());
                    left = File.Exists(data);
                });
            try
            {
                Run(steps, () => new FrmPrintLabNew(1, "1001", "000101", "supermarket", "KEY"));
            }
            finally
            {
                File.Delete(data);
            }

            Assert.True(written);
            Assert.False(left);
        }

        /// <summary>The screen with the item searched by the key listed, alone.</summary>
        private static ScreenSteps Listed(string screen, string key)
        {
            return new ScreenSteps { MessageText = MessageText }
                .Wait("the screen", () => Open(screen) != null)
                .Do("search", () =>
                {
                    Field<Control>(Open(screen), "txtSechkey").Text = key;
                    ControlClick.Click(Field<Control>(Open(screen), "btnSech"));
                })
                .Wait("the item listed", () => Field<DataGridView>(Open(screen), "DGItem").Rows.Count == 1);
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
        /// The barcode screen's 导入 (FrmPrintIpBarCode) of a spreadsheet (.xls: a title row, then barcode and copies) with
        /// an empty row between its two items: both come in with their copies.
        /// </summary>
        [Fact]
        public void BarcodeScreen_ImportOfASpreadsheetWithAnEmptyRow_ListsBothItems()
        {
            string listed = ImportSpreadsheet(new[] { "6901234567892", "2" }, null, new[] { "6901234567893", "3" });

            Assert.Equal("桂花糕×2,绿豆糕×3", listed);
        }

        /// <summary>The barcode screen's 导入 of a spreadsheet listing the same item twice: one row with the copies of both.</summary>
        [Fact]
        public void BarcodeScreen_ImportOfAnItemListedTwice_PrintsTheCopiesOfBoth()
        {
            string listed = ImportSpreadsheet(new[] { "6901234567892", "2" }, new[] { "6901234567892", "3" });

            Assert.Equal("桂花糕×5", listed);
        }

        /// <summary>The designer's sidebar saved (BarCodeHelper.CreateXml): a button keeps the group of its own tab index.</summary>
        [Fact]
        public void BarcodeHelper_SavedSidebarButton_TakesTheGroupOfItsTabIndex()
        {
            using (Form form = new Form())
            {
                Panel pnl = new Panel();
                pnl.Controls.Add(new Bntex { ButtonText = "供应商", Tag = "sup_no", TabIndex = 1161 });
                form.Controls.Add(pnl);
                form.Show();
                MILELOR.Tools.HelperClass.BarCodeHelper.Instance.CreateXml(pnl);
            }
            MILELOR.Tools.HelperClass.CtrlBarCodeDetion saved = Xml.LoadConfig<MILELOR.Tools.HelperClass.CtrlBarCodeDetion>("BarCodeDetion_xyz.xml");
            File.Delete(Path.Combine(Xml.AppPath, "BarCodeDetion_xyz.xml"));

            Assert.Equal(1160, saved.SelfControls.Single().Explan.ExplanID);
        }

        /// <summary>
        /// 导入 on the barcode screen: the fields 条码 and 打印数量 ticked, the spreadsheet of the rows (null: an empty row)
        /// loaded as 浏览 loads the file chosen, 导入; gives the screen's rows as name×copies.
        /// </summary>
        private static string ImportSpreadsheet(params string[][] rows)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string file = Path.Combine(dir, "import.xls");
            string toolSet = Path.Combine(dir, "ToolSetupSet.xml");
            string oldToolSet = File.Exists(toolSet) ? File.ReadAllText(toolSet) : null;
            string listed = null;
            Func<Form> dialog = () => Open("FrmPrintIpBarCode");
            ScreenSteps steps = new ScreenSteps { MessageText = MessageText };
            steps.Wait("the screen", () => Open("FrmPrintbarCode") != null)
                .Do("导入", () => typeof(ToolStripItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Item<ToolStripItem>("FrmPrintbarCode", "toolimportBarCode"), new object[] { EventArgs.Empty }))
                .Wait("the import", () => dialog() != null && Field<DataGridView>(dialog(), "dgvDuiYingLie").Rows.Count > 0)
                .Do("the fields ticked, the spreadsheet loaded", () =>
                {
                    DataGridView fields = Field<DataGridView>(dialog(), "dgvDuiYingLie");
                    DataGridViewRow[] ticked = fields.Rows.Cast<DataGridViewRow>()
                        .Where(r => (string)r.Cells["ColFiledValue"].Tag == "item_barcode" || (string)r.Cells["ColFiledValue"].Tag == "ColprintNum").ToArray();
                    foreach (DataGridViewRow r in ticked) r.Cells["ColSel"].Value = true;
                    // The spreadsheet's columns in the order of the fields they go to.
                    bool barcodeFirst = (string)ticked[0].Cells["ColFiledValue"].Tag == "item_barcode";
                    NPOI.HSSF.UserModel.HSSFWorkbook book = new NPOI.HSSF.UserModel.HSSFWorkbook();
                    NPOI.SS.UserModel.ISheet sheet = book.CreateSheet("Sheet1");
                    string[][] all = new[] { new[] { "条码", "数量" } }.Concat(rows).ToArray();
                    for (int i = 0; i < all.Length; i++)
                    {
                        if (all[i] == null) continue;
                        NPOI.SS.UserModel.IRow row = sheet.CreateRow(i);
                        row.CreateCell(0).SetCellValue(all[i][barcodeFirst ? 0 : 1]);
                        row.CreateCell(1).SetCellValue(all[i][barcodeFirst ? 1 : 0]);
                    }
                    using (FileStream fs = File.Create(file)) book.Write(fs);
                    ((FrmPrintIpBarCode)dialog()).FileToDgv(file, ',');
                })
                .Do("导入", () => ControlClick.Click(Field<Control>(dialog(), "btnIm")))
                .Wait("listed", () => dialog() == null)
                .Do("read", () => listed = string.Join(",", Field<DataGridView>(Open("FrmPrintbarCode"), "DGItem").Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells["item_name"].Value + "×" + r.Cells["ColprintNum"].Value)));
            try
            {
                Run(steps, () => new FrmPrintbarCode(1, "1001", "000101", "supermarket", "KEY"),
                    "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,item_status,sale_flag,stock_flag) "
                        + "values(1,32,'01','00','32001','6901234567893','绿豆糕','盒',10,'01','1','0')");
            }
            finally
            {
                File.Delete(file);
                if (oldToolSet == null) File.Delete(toolSet); else File.WriteAllText(toolSet, oldToolSet);
            }
            return listed;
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
        /// name and barcode (and the given top margin, in mm) and saves it into the template folder, and the screen selects it.
        /// </summary>
        private static ScreenSteps Steps(string screen, string key, string folder, int upMargin = 0)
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
                    if (upMargin > 0) Field<NumericUpDown>(designer, "numUp").Value = upMargin;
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
