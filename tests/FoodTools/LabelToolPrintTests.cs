using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using BackEnd.Tests.CloudPOS;
using BackEnd.Tests.Tools;
using MILELOR.DBUtility;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Tools;
using Xunit;

namespace BackEnd.Tests.FoodTools
{
    /// <summary>
    /// The label tool (047) prints dishes' labels: the dishes found on the Food POS server go, with the chosen template,
    /// to the template print service at the label port (Print\bwWebDriveSrv.exe, which the tool starts itself), and it
    /// prints each label's fields as text on the label printer, the CUPS queue "receipt".
    /// </summary>
    [Collection("Food POS server")]
    public class LabelToolPrintTests
    {
        [Fact]
        public void TwoDishesLabelsReachTheLabelPrinterAsText()
        {
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            DBHelperMySQL.ExecuteSql(PubConstant.ConnectionString,
                "insert into bi_item (softid, item_id, item_subno, item_barcode, item_name, item_flag, item_status, sale_flag, print_lable, unit_no, unit_factor, sale_prc) values "
                + "(1, 47101, '47101', '6900000047101', 'LABELTWO A', '00', '01', '1', '1', 'PC', 1, 9.5), (1, 47102, '47102', '6900000047102', 'LABELTWO B', '00', '01', '1', '1', 'PC', 1, 12);", null);
            List<string> shown = new List<string>();
            string[] jobs;

            using (Timer user = new Timer { Interval = 200 })
            using (FrmPrintbarCode tool = Search("LABELTWO", shown, user))
            {
                jobs = Print(tool);
                tool.Close();
            }

            Assert.Equal(new[] { "新打印打印成功" }, shown);
            Assert.Equal(new[] { "LABELTWO A", "6900000047101", "47101", "9.50", "LABELTWO B", "6900000047102", "47102", "12.00" },
                Labels(Assert.Single(jobs)).SelectMany(l => new[] { l[0], l[1], l[2], l[5] }));
        }

        [Fact]
        public void DeletedDishesLeaveTheListAndAreNotPrinted()
        {
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            DBHelperMySQL.ExecuteSql(PubConstant.ConnectionString,
                "insert into bi_item (softid, item_id, item_subno, item_barcode, item_name, item_flag, item_status, sale_flag, print_lable, unit_no, unit_factor, sale_prc) values "
                + string.Join(", ", "ABCDE".Select((c, i) => "(1, 4720" + i + ", '4720" + i + "', '690000004720" + i + "', 'LABELDEL " + c + "', '00', '01', '1', '1', 'PC', 1, 1)")) + ";", null);
            List<string> shown = new List<string>();
            string[] names, jobs;

            using (Timer user = new Timer { Interval = 200 })
            using (FrmPrintbarCode tool = Search("LABELDEL", shown, user))
            {
                DataGridView items = (DataGridView)tool.Controls.Find("DGItem", true)[0];
                ToolStripButton delete = (ToolStripButton)typeof(FrmPrintbarCode).GetField("toolDel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tool);
                // The user ticks the named dishes and unticks the others (the search ticks all).
                Action<string> tick = chosen => { for (int i = 0; i < items.Rows.Count; i++) items["ColSeled", i].Value = chosen.Contains(((string)items["item_name", i].Value).Last()); };
                tick("AC");
                delete.PerformClick();
                tick("B");
                delete.PerformClick();
                names = items.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["item_name"].Value).ToArray();
                tick("BDE");
                jobs = Print(tool);
                tool.Close();
            }

            Assert.Equal(new[] { "LABELDEL D", "LABELDEL E" }, names);
            Assert.Equal(new[] { "新打印打印成功" }, shown);
            Assert.Equal(new[] { "LABELDEL D", "LABELDEL E" }, Labels(Assert.Single(jobs)).Select(l => l[0]));
        }

        /// <summary>
        /// 全选 unticks the found dishes; B and D, then A and E, are ticked with the mouse and deleted, each pair at once;
        /// then F is ticked and printed alone.
        /// </summary>
        [Fact]
        public void DishesTickedByMouseAreDeletedInEachRoundAndTheTickedPrinted()
        {
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            DBHelperMySQL.ExecuteSql(PubConstant.ConnectionString,
                "insert into bi_item (softid, item_id, item_subno, item_barcode, item_name, item_flag, item_status, sale_flag, print_lable, unit_no, unit_factor, sale_prc) values "
                + string.Join(", ", "ABCDEF".Select((c, i) => "(1, 4730" + i + ", '4730" + i + "', '690000004730" + i + "', 'LABELCLK " + c + "', '00', '01', '1', '1', 'PC', 1, 1)")) + ";", null);
            List<string> shown = new List<string>();
            string[] first, second, jobs;

            using (Timer user = new Timer { Interval = 200 })
            using (FrmPrintbarCode tool = Search("LABELCLK", shown, user))
            {
                DataGridView items = (DataGridView)tool.Controls.Find("DGItem", true)[0];
                ToolStripButton delete = (ToolStripButton)typeof(FrmPrintbarCode).GetField("toolDel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tool);
                Func<string[]> names = () => items.Rows.Cast<DataGridViewRow>().Select(r => ((string)r.Cells["item_name"].Value).Substring(9)).ToArray();
                ControlClick.Click(tool.Controls.Find("chkSelAll", true)[0]); // 全选 unticks the dishes the search ticked
                Tick(items, "B", "D");
                delete.PerformClick();
                first = names();
                Tick(items, "A", "E");
                delete.PerformClick();
                second = names();
                Tick(items, "F");
                jobs = Print(tool);
                tool.Close();
            }

            Assert.Equal(new[] { "A", "C", "E", "F" }, first);
            Assert.Equal(new[] { "C", "F" }, second);
            Assert.Equal(new[] { "新打印打印成功" }, shown);
            Assert.Equal(new[] { "LABELCLK F" }, Labels(Assert.Single(jobs)).Select(l => l[0]));
        }

        /// <summary>
        /// The user ticks the named dishes: the left button pressed and let go on each one's box, as Mono hands the grid a
        /// click (WM_LBUTTONDOWN, WM_LBUTTONUP).
        /// </summary>
        private static void Tick(DataGridView items, params string[] dishes)
        {
            foreach (string dish in dishes)
            {
                int row = items.Rows.Cast<DataGridViewRow>().Single(r => ((string)r.Cells["item_name"].Value).EndsWith(" " + dish)).Index;
                System.Drawing.Rectangle box = items.GetCellDisplayRectangle(items.Columns["ColSeled"].Index, row, false);
                ControlClick.Mouse(items, new System.Drawing.Point(box.X + box.Width / 2, box.Y + box.Height / 2));
            }
        }

        /// <summary>
        /// The tool opened and its dishes found by the key (模糊查询), with the label printer set: the template 47x30, the
        /// service's port, the CUPS queue "receipt". The user reads each message into shown; the wait dialog goes once the
        /// search is done.
        /// </summary>
        private static FrmPrintbarCode Search(string key, List<string> shown, Timer user)
        {
            string templates = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print", "PrintLabModel");
            Directory.CreateDirectory(templates);
            File.WriteAllText(Path.Combine(templates, "47x30"), "<Page Width=\"47\" Height=\"30\"/>");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            PosConfig.PosInstance.LabelSet.LabPrintPort = port.ToString();
            PosConfig.PosInstance.LabelSet.LabPrintName = ReceiptPrinter.Queue;
            PosConfig.PosInstance.LabelSet.BatLabelPrintReportName = "47x30";

            FrmPrintbarCode tool = new FrmPrintbarCode();
            Button search = (Button)tool.Controls.Find("btnSech", true)[0];
            user.Tick += (s, e) =>
            {
                Application.OpenForms.OfType<MessageBoxEx>().ToList().ForEach(m => { shown.Add(m.Controls.Find("lblMsg", true)[0].Text); m.DialogResult = DialogResult.OK; m.Close(); });
            };
            user.Start();
            tool.Show();
            ((CheckBox)tool.Controls.Find("rdQueryType", true)[0]).Checked = false; // 模糊查询
            tool.Controls.Find("txtSechKey", true)[0].Text = key;
            search.PerformClick();
            return tool;
        }

        /// <summary>打印 with the template print service in place; the jobs the label printer then received.</summary>
        private static string[] Print(FrmPrintbarCode tool)
        {
            TemplatePrintService.Install();
            using (ReceiptPrinter printer = new ReceiptPrinter())
            {
                try
                {
                    ((ToolStripMenuItem)typeof(FrmPrintbarCode).GetField("tooltxtNewPrint", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tool)).PerformClick();
                    return printer.WaitFor(1);
                }
                finally
                {
                    TemplatePrintService.Remove();
                }
            }
        }

        /// <summary>
        /// The labels of a job: the title, then one "CName: Value" line a field (the names are Chinese, read here as ASCII)
        /// and a blank line after each label.
        /// </summary>
        private static string[][] Labels(string job)
        {
            return job.Substring(job.IndexOf('\n') + 1).Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(l => l.Split('\n').Select(f => f.Substring(f.IndexOf(": ") + 2)).ToArray()).ToArray();
        }
    }
}
