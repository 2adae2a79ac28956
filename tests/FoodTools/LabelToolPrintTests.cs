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
            List<string> shown = new List<string>();
            string[] jobs;

            TemplatePrintService.Install();
            using (ReceiptPrinter printer = new ReceiptPrinter())
            using (FrmPrintbarCode tool = new FrmPrintbarCode())
            using (Timer user = new Timer { Interval = 200 })
            {
                Button search = (Button)tool.Controls.Find("btnSech", true)[0];
                // The user reads each message; the wait dialog goes once the search is done (a search done before it shows never closes it).
                user.Tick += (s, e) =>
                {
                    Application.OpenForms.OfType<MessageBoxEx>().ToList().ForEach(m => { shown.Add(m.Controls.Find("lblMsg", true)[0].Text); m.DialogResult = DialogResult.OK; m.Close(); });
                    if (search.Enabled) Application.OpenForms.OfType<FrmWait>().ToList().ForEach(f => f.Close());
                };
                user.Start();
                tool.Show();
                ((CheckBox)tool.Controls.Find("rdQueryType", true)[0]).Checked = false; // 模糊查询
                tool.Controls.Find("txtSechKey", true)[0].Text = "LABELTWO";
                search.PerformClick();
                try
                {
                    ((ToolStripMenuItem)typeof(FrmPrintbarCode).GetField("tooltxtNewPrint", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tool)).PerformClick();
                    jobs = printer.WaitFor(1);
                }
                finally
                {
                    TemplatePrintService.Remove();
                }
                tool.Close();
            }

            Assert.Equal(new[] { "新打印打印成功" }, shown);
            // The title, then one "CName: Value" line a field (the names are Chinese, read here as ASCII) and a blank line after each label.
            string job = Assert.Single(jobs);
            string[][] labels = job.Substring(job.IndexOf('\n') + 1).Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(l => l.Split('\n').Select(f => f.Substring(f.IndexOf(": ") + 2)).ToArray()).ToArray();
            Assert.Equal(new[] { "LABELTWO A", "6900000047101", "47101", "9.50", "LABELTWO B", "6900000047102", "47102", "12.00" },
                labels.SelectMany(l => new[] { l[0], l[1], l[2], l[5] }));
        }
    }
}
