using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.TDPrintModel;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.POS.Base.Setup
{
    /// <summary>
    /// A settings panel whose state is the folder paths and the controls. Template names live only
    /// as file names on disk and as items in the three combo boxes, so listing, designing and
    /// deleting all work from the combo box text.
    /// </summary>
    public class pnlTDPrint : UserControl
    {
        /// <summary>
        /// Root for both the TDPrint.zip archive and the TDPrint folder; fixed in the constructor
        /// and never changed afterwards.
        /// </summary>
        string appPath = string.Empty;  // 应用程序当前路径
        /// <summary>
        /// The TDPrint folder under the startup folder. The constructor sets it, so it is valid
        /// before the load handler runs.
        /// </summary>
        string TDPath = string.Empty;
        /// <summary>
        /// These three stay empty until pnlTDPrint_Load reaches its normal path. If load returned
        /// early, Design joins an empty folder with the template name, so it looks for the file by
        /// that bare name.
        /// </summary>
        string DeskPath = string.Empty;//台单
        string PayPath = string.Empty;//结账单
        string PrePayPath = string.Empty;//预结账单

        /// <summary>
        /// Supplies the field definitions for each report type; Design groups them by table to
        /// write the Fields part of the XML command.
        /// </summary>
        BizTDDesign bizTDDesign = new BizTDDesign();
        /// <summary>
        /// The constructor only fixes the two root paths; no folder is created or read until the
        /// Load event.
        /// </summary>
        public pnlTDPrint()
        {
            InitializeComponent();

            appPath = Application.StartupPath;
            TDPath = Path.Combine(appPath, "TDPrint");//套打样式路径
        }

        /// <summary>
        /// Takes one of three paths. If TDPrint already exists it goes straight to the subfolders.
        /// If only the archive exists, it unpacks the archive and then continues the same way. If
        /// neither exists, it creates an empty folder, shows a placeholder and returns. Any
        /// exception is logged, and the panel keeps whatever was filled up to that point.
        /// </summary>
        public void pnlTDPrint_Load(object sender, EventArgs e)
        {
            try
            {
                if (!Directory.Exists(TDPath))
                {
                    // The archive is looked for in the startup folder, from which ZipMold unpacks it.
                    if (File.Exists(Path.Combine(appPath, "TDPrint.zip")))
                        ZipMold();
                    else
                    {
                        // Creating the folder now means the next load takes the normal path, and
                        // it then finds empty subfolders instead of showing this message again.
                        Directory.CreateDirectory(TDPath);
                        MessageBox.Show("没有找到模板，请先设计好模板！");

                        // The placeholder is only a list item, with no matching file in a template
                        // subfolder. Design and Delete treat it like any other name: it is not one
                        // of the built-in names, so they go on to look for a file with that name.
                        cmbDeskModel.Items.Add("默认模板");
                        cmbPrintPayModel.Items.Add("默认模板");
                        cmbPrePayPrintModel.Items.Add("默认模板");

                        // Each list holds exactly one item at this point, so index 0 selects the
                        // placeholder.
                        cmbDeskModel.SelectedIndex = 0;
                        cmbPrintPayModel.SelectedIndex = 0;
                        cmbPrePayPrintModel.SelectedIndex = 0;

                        // Returning here skips the subfolder setup and the printer list. The
                        // printer combo box stays empty, and DeskPath, PayPath and PrePayPath stay
                        // empty, until a later load.
                        return;
                    }
                }

                // Each subfolder is created if it is missing. The Load*Model methods call
                // Directory.GetFiles on these paths, which would throw for a folder that is
                // missing after a partial unzip or a fresh install. The printer list is filled
                // before the template lists.
                DeskPath = Path.Combine(TDPath, "DeskModel");
                CheckPath(DeskPath);

                PayPath = Path.Combine(TDPath, "PayModel");
                CheckPath(PayPath);

                PrePayPath = Path.Combine(TDPath, "PrePayModel");
                CheckPath(PrePayPath);

                //设置套打打印机
                PrintList();

                //套打模板
                LoadDeskModel();

                // Each of the three loaders clears its own combo box first, so calling the load
                // handler again rebuilds the lists instead of appending duplicates.
                LoadPayModel();

                LoadPrePayModel();
            }
            catch (Exception ex)
            {
                // Errors are only logged. A failure in one step leaves the later lists unfilled
                // with no message to the user.
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Copies saved settings into the controls. A blank saved string leaves the control as it
        /// is, so the port box keeps its initial 7097 and the lists keep the selection made at
        /// load. The combo boxes are drop-down lists, so a saved name can only match an item that
        /// the load handler has already added.
        /// </summary>
        public void RefreshData()
        {
            try
            {
                string TDPrintName = PosConfig.PosInstance.SetupTDPrintSet.TDPrintName;
                // A null value is turned into "" so that one comparison covers both null and
                // empty; in either case the current selection is kept.
                TDPrintName = string.IsNullOrEmpty(TDPrintName) ? "" : TDPrintName;
                if (TDPrintName != "")
                { cboTDPrintName.Text = TDPrintName; }

                string TDPrintPort = PosConfig.PosInstance.SetupTDPrintSet.TDPrintPort;
                TDPrintPort = string.IsNullOrEmpty(TDPrintPort) ? "" : TDPrintPort;
                if (TDPrintPort != "")
                { txtTDPort.Text = TDPrintPort; }

                string TDDeskPrintModel = PosConfig.PosInstance.SetupTDPrintSet.TDDeskPrintModel;
                TDDeskPrintModel = string.IsNullOrEmpty(TDDeskPrintModel) ? "" : TDDeskPrintModel;
                if (TDDeskPrintModel != "")
                {
                    cmbDeskModel.Text = TDDeskPrintModel;
                }

                string TDPayPrintModel = PosConfig.PosInstance.SetupTDPrintSet.TDPayPrintModel;
                TDPayPrintModel = string.IsNullOrEmpty(TDPayPrintModel) ? "" : TDPayPrintModel;
                if (TDPayPrintModel != "")
                {
                    cmbPrintPayModel.Text = TDPayPrintModel;
                }

                string TDPrePayPrintModel = PosConfig.PosInstance.SetupTDPrintSet.TDPrePayPrintModel;
                TDPrePayPrintModel = string.IsNullOrEmpty(TDPrePayPrintModel) ? "" : TDPrePayPrintModel;
                if (TDPrePayPrintModel != "")
                {
                    cmbPrePayPrintModel.Text = TDPrePayPrintModel;
                }

                // Unlike the strings above, the two switches and the two copy counts are assigned
                // without any blank check, so they always take the saved values.
                btnTableList.Checked = PosConfig.PosInstance.SetupTDPrintSet.ISFindTableList;
                numPrintDeskNum.Value = PosConfig.PosInstance.SetupTDPrintSet.TDDeskPrintNum;
                numPrintNum.Value = PosConfig.PosInstance.SetupTDPrintSet.PrintNum;
                btnIsRemItem.Checked = PosConfig.PosInstance.SetupTDPrintSet.IsRemItem;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
   
        /// <summary>
        /// Creates the folder only if it is absent. Failures are logged and not thrown, so the
        /// caller goes on. A folder that still does not exist then makes the matching
        /// Directory.GetFiles throw inside that loader's own try block.
        /// </summary>
        private void CheckPath(string path)
        {
            try
            {
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        //读取所有打印机 
        private void PrintList()
        {
            try
            {
                // Clearing first keeps each printer listed once when the list is rebuilt.
                cboTDPrintName.Items.Clear();
                // InstalledPrinters enumerates the printer names registered on this machine; the
                // chosen name is later sent as the Printer attribute of the command.
                foreach (string sPrint in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    // 打印机名在此逐个加入 
                    cboTDPrintName.Items.Add(sPrint);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Unpacks the template archive that sits in the startup folder into that same folder, so
        /// it can produce the TDPrint folder that the load handler then uses.
        /// </summary>
        private void ZipMold()
        {
            try
            {
                // A failed unzip is only logged. The load handler still continues, and CheckPath
                // then creates empty subfolders, so the template lists come up empty.
                Zip.UnZip(Path.Combine(appPath, "TDPrint.zip"), appPath, appPath, "zip", "");
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        //==================================================================  台单模版

        //套打模版
        private void LoadDeskModel()
        {
            try
            {
                // Every file in DeskPath becomes one item, named as the file name without its
                // extension. Design and Delete join the item text back onto the folder unchanged.
                cmbDeskModel.Items.Clear();

                // The built-in 80 mm desk template is preselected by name whenever the folder held
                // at least one file.
                string deskdefault = "default80mm";

                foreach (string filename in Directory.GetFiles(DeskPath))
                {
                    string tdName = Path.GetFileNameWithoutExtension(filename);

                    cmbDeskModel.Items.Add(tdName);

                }

                // With no files, no default is set, so the list shows no selection.
                if (cmbDeskModel.Items.Count > 0)
                {
                    cmbDeskModel.Text = deskdefault;//80
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Same pattern as LoadDeskModel, applied to the PayModel folder and the checkout-bill
        /// combo box.
        /// </summary>
        private void LoadPayModel()
        {
            try
            {
                cmbPrintPayModel.Items.Clear();


                // Checkout bills also default to the built-in 80 mm name.
                string paydefault = "default80mm";

                foreach (string filename in Directory.GetFiles(PayPath))
                {

                    string tdName = Path.GetFileNameWithoutExtension(filename);

                    cmbPrintPayModel.Items.Add(tdName);

                }

                if (cmbPrintPayModel.Items.Count > 0)
                {
                    cmbPrintPayModel.Text = paydefault;//80
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Same pattern for the PrePayModel folder and the pre-checkout combo box.
        /// </summary>
        private void LoadPrePayModel()
        {
            try
            {
                cmbPrePayPrintModel.Items.Clear();

                // Pre-checkout bills share the same default name; the variable name is reused from
                // the checkout loader.
                string paydefault = "default80mm";

                foreach (string filename in Directory.GetFiles(PrePayPath))
                {

                    string tdName = Path.GetFileNameWithoutExtension(filename);

                    cmbPrePayPrintModel.Items.Add(tdName);

                }

                if (cmbPrePayPrintModel.Items.Count > 0)
                {
                    cmbPrePayPrintModel.Text = paydefault;//80
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }


        /// <summary>
        /// Handles all three design buttons. Each button's Tag, set to desk, pay or prepay when the
        /// controls are built, selects which combo box, folder, message text and report type are
        /// used. The Tag is trimmed and lowercased before the switch.
        /// </summary>
        private void btnDesign_Click(object sender, EventArgs e)
        {
            try
            {

                // ToStringEx turns the Tag into text; a null result is handled by the check on the
                // next line.
                string tag = ((ButtonEx)sender).Tag.ToStringEx();
                tag = string.IsNullOrEmpty(tag) ? "" : tag.Trim();

                string tbName = string.Empty;
                string templateFileName = string.Empty;
                string fileName = string.Empty;
                // "all" is the report type for desk templates. It selects the field set returned
                // by GetDesign and also changes the sample records that Design writes.
                string reportType = "all";
                // An unknown tag matches no case, so fileName stays empty. File.Exists("") is
                // false, so the method shows the not-found message with an empty template label
                // and stops.
                switch (tag.ToLower())
                {
                    case "desk":
                        templateFileName = cmbDeskModel.Text;
                        templateFileName = string.IsNullOrEmpty(templateFileName) ? "" : templateFileName.Trim();
                        // The second Trim test is already covered by the line above; together they
                        // reject an empty or all-space selection.
                        if (string.IsNullOrEmpty(templateFileName) || templateFileName.Trim() == "")
                        {
                            MessageBoxEx.Show("请选择台单打印模板");
                            return;
                        }
                        // The three built-in names are matched exactly, case-sensitive, after
                        // trimming. Such templates can never reach Design from this button.
                        if (templateFileName == "default58mm" || templateFileName == "default76mm" || templateFileName == "default80mm")
                        {
                            MessageBoxEx.Show("内置台单模板无法被设计");
                            return;
                        }
                        tbName = "台单打印模板";
                        // For example, the name mydesk gives TDPrint\DeskModel\mydesk under the
                        // startup folder, with no extension added.
                        fileName = Path.Combine(DeskPath, templateFileName);
                        reportType = "all";
                        break;
                    case "pay":
                        templateFileName = cmbPrintPayModel.Text;
                        templateFileName = string.IsNullOrEmpty(templateFileName) ? "" : templateFileName.Trim();
                        if (string.IsNullOrEmpty(templateFileName) || templateFileName.Trim() == "")
                        {
                            MessageBoxEx.Show("请选择结账单打印模板");
                            return;
                        }
                        // Same protection for the built-in checkout templates.
                        if (templateFileName == "default58mm" || templateFileName == "default76mm" || templateFileName == "default80mm")
                        {
                            MessageBoxEx.Show("内置结账单模板无法被设计");
                            return;
                        }
                        tbName = "结账单打印模板";
                        fileName = Path.Combine(PayPath, templateFileName);
                        reportType = "pay";
                        break;
                    case "prepay":
                        templateFileName = cmbPrePayPrintModel.Text;
                        templateFileName = string.IsNullOrEmpty(templateFileName) ? "" : templateFileName.Trim();
                        if (string.IsNullOrEmpty(templateFileName) || templateFileName.Trim() == "")
                        {
                            MessageBoxEx.Show("请选择预结账单打印模板");
                            return;
                        }
                        // Same protection for the built-in pre-checkout templates.
                        if (templateFileName == "default58mm" || templateFileName == "default76mm" || templateFileName == "default80mm")
                        {
                            MessageBoxEx.Show("内置预结账单模板无法被设计");
                            return;
                        }
                        tbName = "预结账单打印模板";
                        fileName = Path.Combine(PrePayPath, templateFileName);
                        reportType = "prepay";
                        break;
                }

                // Design overwrites this file with the service's reply, so an existing file is
                // required before the service is contacted at all.
                if (!File.Exists(fileName))
                {
                    MessageBoxEx.Show(tbName + "打印模板不存在");
                    return;
                }

                // A blank port box falls back to 7097, the same value the box starts with, so the
                // URL always has a port.
                string TDPort = txtTDPort.Text;
                TDPort = string.IsNullOrEmpty(TDPort) ? "" : TDPort.Trim();
                if (TDPort == "") TDPort = "7097";

                // Design waits for the service's reply before it returns, so this click handler,
                // and the UI thread, stay busy until the print service answers.
                Design(fileName, cboTDPrintName.Text, TDPort, reportType);

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }

        }

        //打印测试
        /// <summary>
        /// 打印测试
        /// </summary>
        /// <param name="path">模板路径</param>
        /// <param name="printName">打印机名称</param>
        /// <param name="port">套打服务端口</param>
        private void Design(string path, string printName, string port, string reporttype)
        {
            // Steps run in a fixed order: start the service, apply any port change, read the
            // template, build the XML, encode it, send it, and save the reply. An exception in any
            // step outside the inner try is logged and ends the call without touching the file.
            try
            {
                // StartPrint launches the service executable if it is present. RestartPrint then
                // stops and relaunches it only when the port box differs from the saved port, so
                // that the service listens on the port used in the URL below.
                StartPrint();
                RestartPrint();

                string TagValue = string.Empty;
                // Only the first line of the template file is read and placed inside CDATAText
                // unchanged. A missing file leaves the element empty.
                if (File.Exists(path))
                {
                    StreamReader sr = File.OpenText(path);
                    TagValue = sr.ReadLine();
                    sr.Close();
                }
                string strUrl = "http://127.0.0.1:" + port + "/";



                StringBuilder sbstr = new StringBuilder();
                sbstr.Append(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                sbstr.Append(@"<bwWebDriveSrv>");
                // Each command gets the current local time in yyyy-MM-dd HH:mm:ss form and a fresh
                // Guid, so no two sends carry the same identifier.
                sbstr.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"{1}\">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Guid.NewGuid());
                sbstr.Append(@"<CmmdInfo CmmdType=""19"" PageNums=""1"">");
                sbstr.Append("<CmmdTxt>");
                sbstr.AppendFormat(@"<CDATAText>{0}</CDATAText>", TagValue);
                // The printer name is taken from the combo box text, XML-escaped. When no printer
                // has been chosen it is an empty string, and the service receives an empty Printer
                // attribute.
                sbstr.AppendFormat(@"<Dataset PrintType='{0}' Printer='{1}'>", "2", System.Security.SecurityElement.Escape(printName));

                #region
                try
                {
                    // GetDesign returns one entry per field, each tagged with its table name.
                    // Grouping by TableName produces one XML element per table, named after the
                    // table, holding its Fields and, for known tables, sample Records.
                    List<TDStructure> list = bizTDDesign.GetDesign(reporttype);

                    //每个字表
                    var groups = list.GroupBy(p => p.TableName);

                    // GroupBy keeps the order in which each table name first appears in the list,
                    // so the tables are written in the order GetDesign returns them.
                    foreach (var group in groups)
                    {

                        //每个字段
                        var tableName = group.Key;
                        sbstr.AppendFormat("<{0}>", tableName);
                        sbstr.Append("<Fields>");
                        //排序
                        foreach (var o in group.OrderBy(p => p.FieldOrder))
                        {
                            sbstr.Append("<Field>");
                            sbstr.AppendFormat("<EName>{0}</EName>", o.FieldName);
                            sbstr.AppendFormat("<CName>{0}</CName>", o.Description);
                            sbstr.AppendFormat("<DataType>{0}</DataType>", o.DataType);
                            sbstr.Append("</Field>");
                        }
                        sbstr.Append("</Fields>");

                        //台单值
                        if (tableName == "desk")
                        {
                            // The Value elements carry no field names; their order is the only
                            // link to the sorted Fields written above. A field added to a design
                            // table therefore needs a sample value at the same position.
                            sbstr.Append("<Records>");
                            sbstr.Append("<Record>");
                            sbstr.AppendFormat("<Value>{0}</Value>", "0000");//0台头
                            sbstr.AppendFormat("<Value>{0}</Value>", "智百威餐饮广场");//1店名
                            sbstr.AppendFormat("<Value>{0}</Value>", "0001");//桌位ID
                            sbstr.AppendFormat("<Value>{0}</Value>", "一号台");//桌号
                            sbstr.AppendFormat("<Value>{0}</Value>", "00000223072700001");//账单号
                            sbstr.AppendFormat("<Value>{0}</Value>", "02");//餐段
                            sbstr.AppendFormat("<Value>{0}</Value>", "午市");//餐段名称
                            sbstr.AppendFormat("<Value>{0}</Value>", "1001");//操作员
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//操作员
                            // DateTime.Now is written with its default current-culture format
                            // here, unlike the fixed formats used elsewhere.
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//食单开始时间
                            sbstr.AppendFormat("<Value>{0}</Value>", 2);//台单打印份数

                            // Checkout and pre-checkout reports add ten more values after the
                            // eleven common ones, giving 21 desk values against 11 for the "all"
                            // type.
                            if (reporttype != "all")
                            {
                                sbstr.AppendFormat("<Value>{0}</Value>", "小标题1");
                                sbstr.AppendFormat("<Value>{0}</Value>", "小标题2");
                                sbstr.AppendFormat("<Value>{0}</Value>", "票尾信息1");
                                sbstr.AppendFormat("<Value>{0}</Value>", "票尾信息2");
                                sbstr.AppendFormat("<Value>{0}</Value>", "票尾信息3");
                                sbstr.AppendFormat("<Value>{0}</Value>", "票尾信息4");
                                sbstr.AppendFormat("<Value>{0}</Value>", "小票打印备注5");
                                sbstr.AppendFormat("<Value>{0}</Value>", "小票打印备注6");
                                // These last two values come from SysParam and not from literals,
                                // so the preview shows the current branch phone and operator.
                                sbstr.AppendFormat("<Value>{0}</Value>", SysParam.branch_tel);
                                sbstr.AppendFormat("<Value>{0}</Value>", SysParam.operName);
                            }

                            sbstr.Append("</Record>");
                            sbstr.Append("</Records>");
                        }
                        if (tableName == "pos_master")
                        {
                            // The single sample bill has 19 values, and its amounts agree with
                            // each other: 46.00 total due less 5.00 discount gives the 41.00 spent
                            // and received. The 41.00 also equals 8 + 23 + 10, the prices of the
                            // three top-level dishes in pos_detail.
                            sbstr.Append("<Records>");
                            sbstr.Append("<Record>");
                            sbstr.AppendFormat("<Value>{0}</Value>", "00001");//账单号
                            sbstr.AppendFormat("<Value>{0}</Value>", "01");//状态
                            sbstr.AppendFormat("<Value>{0}</Value>", "李四");//客户名称
                            sbstr.AppendFormat("<Value>{0}</Value>", "1001");//买单操作员
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//买单操作员
                            // A short month-day time such as 03-15 14:30, unlike the full date
                            // used elsewhere.
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now.ToString("MM-dd HH:mm"));//检验完成时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "加快");//备注
                            sbstr.AppendFormat("<Value>{0}</Value>", "46.00");//总应收 = 菜品金额及服务等消费总和
                            sbstr.AppendFormat("<Value>{0}</Value>", "41.00");//消费合计
                            sbstr.AppendFormat("<Value>{0}</Value>", "41.00");//实收金额
                            sbstr.AppendFormat("<Value>{0}</Value>", "5.00");//实际折扣金额
                            sbstr.AppendFormat("<Value>{0}</Value>", "0.00");//服务费
                            // The &#13;&#10; entities become a CR LF line break once the XML is
                            // parsed, so the value prints on several lines. The sample amounts
                            // agree with each other: 20.00 card plus 25.00 cash is 45.00, less
                            // 4.00 change, which equals the 41.00 received.
                            sbstr.AppendFormat("<Value>{0}</Value>", "会员储值卡：20.00&#13;&#10;现金：25.00&#13;&#10;[现金] 找零金额：4.00");//付款 数据需要换行
                            sbstr.AppendFormat("<Value>{0}</Value>", "00001");//会员编号
                            sbstr.AppendFormat("<Value>{0}</Value>", "会员编号：00001     会员名称：小明&#13;&#10;会员电话：13888888888&#13;&#10;会员地址：示例市示例区示例路1号&#13;&#10;本次消费：41.00     结余余额：8848.00&#13;&#10;本次积分：658.00     结余积分：8848.00");//会员信息 数据需要换行
                            sbstr.AppendFormat("<Value>{0}</Value>", "7.00");//本次积分
                            sbstr.AppendFormat("<Value>{0}</Value>", "41.00");//金额
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now.ToString("yyyy-MM-dd HH:ss:ss"));//买单时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "4.00");//找零
                            sbstr.Append("</Record>");
                            sbstr.Append("</Records>");
                        }
                        if (tableName == "pos_detail")
                        {
                            // Seven sample rows with 19 values each: three numbered dishes, the
                            // third of which is a set meal, followed by four component rows priced
                            // at zero. The zero prices keep the item total at 41.
                            sbstr.Append("<Records>");
                            sbstr.Append("<Record>");
                            sbstr.AppendFormat("<Value>{0}</Value>", "1、百威啤酒");//菜品名称
                            sbstr.AppendFormat("<Value>{0}</Value>", "8000000000006");//菜品编号
                            sbstr.AppendFormat("<Value>{0}</Value>", "1955");//菜品ID
                            sbstr.AppendFormat("<Value>{0}</Value>", "酒");//菜品类型
                            sbstr.AppendFormat("<Value>{0}</Value>", "瓶");//菜品单位
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//点菜时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "1");//数量
                            sbstr.AppendFormat("<Value>{0}</Value>", "8");//原价
                            sbstr.AppendFormat("<Value>{0}</Value>", "8");//单价
                            sbstr.AppendFormat("<Value>{0}</Value>", "8");//实际售价
                            sbstr.AppendFormat("<Value>{0}</Value>", "8");//折扣 = 折扣价 = 金额
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//点菜员
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//折扣
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//登单员的操作员姓名
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//登单时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "加糖");//备注
                            sbstr.AppendFormat("<Value>{0}</Value>", "蒸热");//做法
                            sbstr.AppendFormat("<Value>{0}</Value>", "50ml");//规格
                            sbstr.AppendFormat("<Value>{0}</Value>", "1瓶");//打印
                            sbstr.Append("</Record>");
                            sbstr.Append("<Record>");
                            sbstr.AppendFormat("<Value>{0}</Value>", "2、小炒肉");//菜品名称
                            sbstr.AppendFormat("<Value>{0}</Value>", "8000000000222");//菜品编号
                            sbstr.AppendFormat("<Value>{0}</Value>", "1957");//菜品ID
                            sbstr.AppendFormat("<Value>{0}</Value>", "热菜");//菜品类型
                            sbstr.AppendFormat("<Value>{0}</Value>", "份");//菜品单位
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//点菜时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "1");//数量
                            sbstr.AppendFormat("<Value>{0}</Value>", "23");//原价
                            sbstr.AppendFormat("<Value>{0}</Value>", "23");//单价
                            sbstr.AppendFormat("<Value>{0}</Value>", "23");//实际售价
                            sbstr.AppendFormat("<Value>{0}</Value>", "23");//折扣 = 折扣价 = 金额
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//点菜员
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//折扣
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//登单员的操作员姓名
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//登单时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "辣");//备注
                            sbstr.AppendFormat("<Value>{0}</Value>", "炒");//做法
                            sbstr.AppendFormat("<Value>{0}</Value>", "大份");//规格
                            sbstr.AppendFormat("<Value>{0}</Value>", "1份");//打印
                            sbstr.Append("</Record>");
                            sbstr.Append("<Record>");
                            sbstr.AppendFormat("<Value>{0}</Value>", "3、牛肉套菜");//菜品名称
                            sbstr.AppendFormat("<Value>{0}</Value>", "8000000000007");//菜品编号
                            sbstr.AppendFormat("<Value>{0}</Value>", "1956");//菜品ID
                            sbstr.AppendFormat("<Value>{0}</Value>", "套菜");//菜品类型
                            sbstr.AppendFormat("<Value>{0}</Value>", "份");//菜品单位
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//点菜时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "1");//数量
                            sbstr.AppendFormat("<Value>{0}</Value>", "10");//原价
                            sbstr.AppendFormat("<Value>{0}</Value>", "10");//单价
                            sbstr.AppendFormat("<Value>{0}</Value>", "10");//实际售价
                            sbstr.AppendFormat("<Value>{0}</Value>", "10");//折扣 = 折扣价 = 金额
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//点菜员
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//折扣
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//登单员的操作员姓名
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//登单时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "");//备注
                            sbstr.AppendFormat("<Value>{0}</Value>", "");//做法
                            sbstr.AppendFormat("<Value>{0}</Value>", "");//规格
                            sbstr.AppendFormat("<Value>{0}</Value>", "1份");//打印
                            sbstr.Append("</Record>");
                            sbstr.Append("<Record>");
                            // For "all" reports a component name is indented two spaces and
                            // starred; for other reports it is indented one space. This marks
                            // component rows apart from the dish that contains them.
                            if (reporttype == "all")
                                sbstr.AppendFormat("<Value>{0}</Value>", "  ☆芸豆肉水饺");//套菜中的子菜菜品名称
                            else
                                sbstr.AppendFormat("<Value>{0}</Value>", " 芸豆肉水饺");//套菜中的子菜菜品名称
                            sbstr.AppendFormat("<Value>{0}</Value>", "8000000000004");//菜品编号
                            sbstr.AppendFormat("<Value>{0}</Value>", "0004");//菜品ID
                            sbstr.AppendFormat("<Value>{0}</Value>", "熟食");//菜品类型
                            sbstr.AppendFormat("<Value>{0}</Value>", "份");//菜品单位
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//点菜时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "1");//数量
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//原价
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//单价
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//实际售价
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//折扣 = 折扣价 = 金额
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//点菜员
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//折扣
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//登单员的操作员姓名
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//登单时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "辣");//备注
                            sbstr.AppendFormat("<Value>{0}</Value>", "煮");//做法
                            sbstr.AppendFormat("<Value>{0}</Value>", "");//规格
                            sbstr.AppendFormat("<Value>{0}</Value>", "1份");//打印
                            sbstr.Append("</Record>");
                            sbstr.Append("<Record>");
                            if (reporttype == "all")
                                sbstr.AppendFormat("<Value>{0}</Value>", "  ☆西红柿炒鸡蛋");//套菜中的子菜菜品名称
                            else
                                sbstr.AppendFormat("<Value>{0}</Value>", " 西红柿炒鸡蛋");//套菜中的子菜菜品名称
                            sbstr.AppendFormat("<Value>{0}</Value>", "8000000000024");//菜品编号
                            sbstr.AppendFormat("<Value>{0}</Value>", "0023");//菜品ID
                            sbstr.AppendFormat("<Value>{0}</Value>", "熟食");//菜品类型
                            sbstr.AppendFormat("<Value>{0}</Value>", "份");//菜品单位
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//点菜时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "1");//数量
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//原价
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//单价
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//实际售价
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//折扣 = 折扣价 = 金额
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//点菜员
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//折扣
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//登单员的操作员姓名
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//登单时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "辣");//备注
                            sbstr.AppendFormat("<Value>{0}</Value>", "煮");//做法
                            sbstr.AppendFormat("<Value>{0}</Value>", "");//规格
                            sbstr.AppendFormat("<Value>{0}</Value>", "1份");//打印
                            sbstr.Append("</Record>");
                            sbstr.Append("<Record>");
                            if (reporttype == "all")
                                sbstr.AppendFormat("<Value>{0}</Value>", "  ☆核桃黑米");//套菜中的子菜菜品名称
                            else
                                sbstr.AppendFormat("<Value>{0}</Value>", " 核桃黑米");//套菜中的子菜菜品名称                            
                            sbstr.AppendFormat("<Value>{0}</Value>", "8000000000093");//菜品编号
                            sbstr.AppendFormat("<Value>{0}</Value>", "0091");//菜品ID
                            sbstr.AppendFormat("<Value>{0}</Value>", "粮食");//菜品类型
                            sbstr.AppendFormat("<Value>{0}</Value>", "份");//菜品单位
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//点菜时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "1");//数量
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//原价
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//单价
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//实际售价
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//折扣 = 折扣价 = 金额
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//点菜员
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//折扣
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//登单员的操作员姓名
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//登单时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "辣");//备注
                            sbstr.AppendFormat("<Value>{0}</Value>", "煮");//做法
                            sbstr.AppendFormat("<Value>{0}</Value>", "");//规格
                            sbstr.AppendFormat("<Value>{0}</Value>", "1份");//打印
                            sbstr.Append("</Record>");

                            sbstr.Append("<Record>");
                            if (reporttype == "all")
                                sbstr.AppendFormat("<Value>{0}</Value>", "  ☆凉拌大马哈鱼");//套菜中的子菜菜品名称
                            else
                                sbstr.AppendFormat("<Value>{0}</Value>", " 凉拌大马哈鱼");//套菜中的子菜菜品名称
                            sbstr.AppendFormat("<Value>{0}</Value>", "8000000000138");//菜品编号
                            sbstr.AppendFormat("<Value>{0}</Value>", "0136");//菜品ID
                            sbstr.AppendFormat("<Value>{0}</Value>", "海鲜");//菜品类型
                            sbstr.AppendFormat("<Value>{0}</Value>", "份");//菜品单位
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//点菜时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "1");//数量
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//原价
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//单价
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//实际售价
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//折扣 = 折扣价 = 金额
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//点菜员
                            sbstr.AppendFormat("<Value>{0}</Value>", "0");//折扣
                            sbstr.AppendFormat("<Value>{0}</Value>", "张三");//登单员的操作员姓名
                            sbstr.AppendFormat("<Value>{0}</Value>", DateTime.Now);//登单时间
                            sbstr.AppendFormat("<Value>{0}</Value>", "辣");//备注
                            sbstr.AppendFormat("<Value>{0}</Value>", "煮");//做法
                            sbstr.AppendFormat("<Value>{0}</Value>", "");//规格
                            sbstr.AppendFormat("<Value>{0}</Value>", "1份");//打印
                            sbstr.Append("</Record>");

                            sbstr.Append("</Records>");
                        }
                        //结账单支付值
                        if (tableName == "pos_pay")
                        {
                            // Three payment rows: 20 by bank card and 25 in cash as payments, then
                            // 4 in cash as change, which nets to the bill's 41.
                            sbstr.Append("<Records>");

                            sbstr.Append("<Record>");
                            sbstr.AppendFormat("<Value>{0}</Value>", "支付");//方式
                            sbstr.AppendFormat("<Value>{0}</Value>", "银行卡");//渠道
                            sbstr.AppendFormat("<Value>{0}</Value>", "20");//金额
                            sbstr.AppendFormat("<Value>{0}</Value>", "123456");//交易号
                            sbstr.Append("</Record>");

                            sbstr.Append("<Record>");
                            sbstr.AppendFormat("<Value>{0}</Value>", "支付");//方式
                            sbstr.AppendFormat("<Value>{0}</Value>", "现金");//渠道
                            sbstr.AppendFormat("<Value>{0}</Value>", "25");//金额
                            sbstr.AppendFormat("<Value>{0}</Value>", "");//交易号
                            sbstr.Append("</Record>");

                            sbstr.Append("<Record>");
                            sbstr.AppendFormat("<Value>{0}</Value>", "找零");//方式
                            sbstr.AppendFormat("<Value>{0}</Value>", "现金");//渠道
                            sbstr.AppendFormat("<Value>{0}</Value>", "4");//金额
                            sbstr.AppendFormat("<Value>{0}</Value>", "");//交易号
                            sbstr.Append("</Record>");
                            sbstr.Append("</Records>");
                        }
                        // Closes the element opened for this table, whether or not sample records
                        // were written.
                        sbstr.AppendFormat("</{0}>", tableName);
                    }
                }
                catch (Exception ex)
                {
                    // If GetDesign or grouping fails, the error is logged and the command is still
                    // closed and sent with whatever tables were already appended.
                    Log.WriteLog(GetType(), ex);
                }
                #endregion

                // The closing tags run in the reverse order of the opening ones, so the envelope
                // stays well formed even after an inner failure.
                sbstr.Append("</Dataset>");
                sbstr.Append("</CmmdTxt>");
                sbstr.Append("</CmmdInfo>");
                sbstr.Append("</WebCommand>");
                sbstr.Append("</bwWebDriveSrv>");

                StringBuilder sbredata = new StringBuilder();
                // Every UTF-8 byte is written as % plus two lowercase hex digits. For example, <
                // (byte 3C) becomes %3c, and a three-byte character becomes three such triples.
                // The result is pure ASCII, so characters such as & and = in the XML cannot break
                // the form body.
                byte[] newdata = Encoding.UTF8.GetBytes(sbstr.ToString());
                for (int i = 0; i < newdata.Length; i++)
                {
                    sbredata.Append("%" + newdata[i].ToString("x2"));

                }


                // The request runs on its own STA thread, which is joined at once, so Design
                // returns only after the reply is handled. IsBackground keeps this thread from
                // holding the process open on exit.
                Thread TD_PrintTest = new Thread(new ThreadStart(() =>
                {
                    // The body is a form with two fields, param holding the encoded command and
                    // respon_type=json. Sender returns "" on any failure, which then parses to no
                    // object.
                    string result = Sender(strUrl, "param=" + sbredata.ToString() + "&respon_type=json");
                    PrintModel printModel = JsonHelp.ToObject<PrintModel>(result);

                    // The null-conditional covers both an empty reply and a reply that does not
                    // parse. In either case r is null, and, as when r is false, the template file
                    // is left as it is.
                    bool? r = printModel?.boolReturn;
                    string value = string.Empty;
                    // Only a true boolReturn lets the returned message become the new template
                    // content; false or missing results leave the file as it was.
                    if (r == true)
                    {
                        value = printModel.message;
                    }
                    else
                    {
                        return;
                    }
                    if (Directory.Exists(path))
                    {
                        File.Delete(path);
                    }
                    // File.CreateText creates the file or truncates an existing one. The message
                    // is written followed by a newline, and the next design run reads back only
                    // the first line.
                    StreamWriter sw = File.CreateText(path);
                    sw.WriteLine(value);
                    sw.Close();
                }));
                (TD_PrintTest).IsBackground = true;
                // The apartment state has to be set before Start; setting it on a running thread
                // throws.
                TD_PrintTest.SetApartmentState(ApartmentState.STA);
                TD_PrintTest.Start();
                // Blocks the calling thread until the worker finishes, so the file write is
                // complete before Design returns.
                TD_PrintTest.Join();
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Posts param as a UTF-8 form body to url and returns the response body decoded as UTF-8.
        /// Any exception, including connection refused when the service is not running, is logged
        /// under FrmSetup and gives "".
        /// </summary>
        public static string Sender(string url, string param)
        {
            string strResult = string.Empty;
            try
            {
                //创建一个HTTP请求 
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                //发送的数据 
                Encoding encoding = Encoding.UTF8;
                // ContentLength must be the byte count of the body. The body built by Design is
                // ASCII, so bytes and characters match one for one.
                byte[] bs = Encoding.UTF8.GetBytes(param);

                //Post请求方式 
                request.Method = "POST";
                //内容类型
                request.ContentType = "application/x-www-form-urlencoded";

                //设置参数的长度 
                request.ContentLength = bs.Length;
                //设置超时时间
                request.Timeout = int.MaxValue;

                //创建输入流  
                using (Stream reqStream = request.GetRequestStream())
                {
                    // The whole body is written and its stream closed before GetResponse, which
                    // the request requires before it can be sent.
                    reqStream.Write(bs, 0, bs.Length);
                    reqStream.Close();
                }

                //获得响应流
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (StreamReader sReader = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        strResult = sReader.ReadToEnd().ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
            return strResult;
        }

        /// <summary>
        /// Shows the new-template dialog for desk bills. Only on OK is the returned name added to
        /// the list and selected. The folder is not reread, so the list reflects the name from the
        /// dialog.
        /// </summary>
        private void btnNewDesk_Click(object sender, EventArgs e)
        {
            FrmNewTemplate newTemplate = new FrmNewTemplate(ModelType.Desk);
            if (newTemplate.ShowDialog() == DialogResult.OK)
            {
                string strNewModel = newTemplate.NewModel;
                cmbDeskModel.Items.Add(strNewModel);
                cmbDeskModel.Text = strNewModel;
            }
        }

        /// <summary>
        /// Same as btnNewDesk_Click for checkout templates.
        /// </summary>
        private void btnNewPrintPayModel_Click(object sender, EventArgs e)
        {
            FrmNewTemplate newTemplate = new FrmNewTemplate(ModelType.Pay);
            if (newTemplate.ShowDialog() == DialogResult.OK)
            {
                string strNewModel = newTemplate.NewModel;
                cmbPrintPayModel.Items.Add(strNewModel);
                cmbPrintPayModel.Text = strNewModel;
            }
        }

        /// <summary>
        /// Same as btnNewDesk_Click for pre-checkout templates.
        /// </summary>
        private void btnNewPrintPrePayModel_Click(object sender, EventArgs e)
        {
            FrmNewTemplate newTemplate = new FrmNewTemplate(ModelType.PrePay);
            if (newTemplate.ShowDialog() == DialogResult.OK)
            {
                string strNewModel = newTemplate.NewModel;
                cmbPrePayPrintModel.Items.Add(strNewModel);
                cmbPrePayPrintModel.Text = strNewModel;
            }
        }

        /// <summary>
        /// Delete catches its own errors, so this outer try only covers the call itself.
        /// </summary>
        private void btnDeleteDesk_Click(object sender, EventArgs e)
        {
            try
            {
                Delete(ModelType.Desk);
            }
            catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
        }

        private void btnDeletePrintPayModel_Click(object sender, EventArgs e)
        {
            try
            {
                Delete(ModelType.Pay);
            }
            catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
        }

        private void btnDeletePrintPrePayModel_Click(object sender, EventArgs e)
        {
            try
            {
                Delete(ModelType.PrePay);
            }
            catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
        }

        /// <summary>
        /// Maps the model type to its combo box, display label and subfolder. It rebuilds the
        /// folder path from Application.StartupPath instead of the fields the load handler sets, so
        /// it works even if that handler returned early. After the checks it deletes the file with
        /// the selected name.
        /// </summary>
        private void Delete(ModelType modelType)
        {
            string templateFileName = string.Empty;
            string typeName = string.Empty;
            string folderName = string.Empty;
            try
            {
                switch (modelType)
                {
                    case ModelType.Desk:
                        templateFileName = cmbDeskModel.Text;
                        typeName = "台单";
                        folderName = "DeskModel";
                        break;
                    case ModelType.Pay:
                        templateFileName = cmbPrintPayModel.Text;
                        typeName = "结账单";
                        folderName = "PayModel";
                        break;
                    case ModelType.PrePay:
                        templateFileName = cmbPrePayPrintModel.Text;
                        typeName = "预结账单";
                        folderName = "PrePayModel";
                        break;
                }
                string tdPath = Path.Combine(Application.StartupPath, "TDPrint");
                // Both folders are created if missing so that the path below always has an
                // existing parent, even on a first run.
                if (!Directory.Exists(tdPath)) Directory.CreateDirectory(tdPath);

                string Path1 = Path.Combine(tdPath, folderName);
                if (!Directory.Exists(Path1)) Directory.CreateDirectory(Path1);

                templateFileName = string.IsNullOrEmpty(templateFileName) ? "" : templateFileName.Trim();
                if (string.IsNullOrEmpty(templateFileName) || templateFileName.Trim() == "")
                {
                    MessageBoxEx.Show("请选择要删除" + typeName + "模板");
                    return;
                }
                // Built-in names are matched exactly after trimming, as in btnDesign_Click, so the
                // three defaults can never be deleted here.
                if (templateFileName == "default58mm" || templateFileName == "default76mm" || templateFileName == "default80mm")
                {
                    MessageBoxEx.Show("内置" + typeName + "模板无法删除");
                    return;
                }

                string strPath = Path.Combine(Path1, templateFileName);

                // A name with no file behind it, such as the placeholder, is ignored without any
                // message.
                if (File.Exists(strPath))
                {
                    File.Delete(strPath);
                    // Refresh only moves the selection back to the 80 mm default. The deleted name
                    // stays among the list items until the lists are rebuilt on the next load.
                    Refresh(modelType);
                }
            }
            catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }

        }

        /// <summary>
        /// Reselects the default80mm entry in the list for the given type, but only if that list
        /// has any items.
        /// </summary>
        private void Refresh(ModelType modelType)
        {
            string deskdefault = "default80mm";
            switch (modelType)
            {
                case ModelType.Desk:
                    if (cmbDeskModel.Items.Count > 0)
                    {
                        cmbDeskModel.Text = deskdefault;//80
                    }
                    break;
                case ModelType.Pay:
                    if (cmbPrintPayModel.Items.Count > 0)
                    {
                        cmbPrintPayModel.Text = deskdefault;//80
                    }
                    break;
                case ModelType.PrePay:
                    if (cmbPrePayPrintModel.Items.Count > 0)
                    {
                        cmbPrePayPrintModel.Text = deskdefault;//80
                    }
                    break;
            }
        }

        /// <summary>
        /// 启动套打服务
        /// </summary>
        private void StartPrint()
        {
            // Launches Print\bwWebDriveSrv.exe from the executable's folder when the file exists;
            // otherwise nothing starts and the later POST fails. Errors are logged under FrmSetup.
            string strPrint = string.Empty;
            try
            {
                strPrint = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                if (File.Exists(strPrint))
                    System.Diagnostics.Process.Start(strPrint);
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmSetup), ex); }
        }

        /// <summary>
        /// 重启套打服务
        /// </summary>
        private void RestartPrint()
        {
            // Compares the trimmed port box with the saved port. For example, with 7097 saved and
            // 8080 typed, it stops the service, writes SrvPort=8080 into the Option section of
            // bwWebDriveSrv.INI and starts the service again. The saved port is not changed here,
            // so while the two differ, every Design call repeats the restart.
            string oldPort = PosConfig.PosInstance.SetupTDPrintSet.TDPrintPort;
            try
            {
                string newPort = txtTDPort.Text;
                newPort = string.IsNullOrEmpty(newPort) ? "" : newPort.Trim();
                // A saved port of null never equals the trimmed text, which is at least "", so an
                // unset setting always triggers a restart.
                if (newPort != oldPort)
                {
                    KillPro("bwWebDriveSrv");

                    IniFile ini = new IniFile(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.INI"));
                    ini.IniWriteValue("Option", "SrvPort", newPort);

                    StartPrint();
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmSetup), ex); }
        }

        /// <summary>
        /// 关闭后台进程
        /// </summary>
        /// <param name="proname">进程名称</param>
        private void KillPro(string proname)
        {
            try
            {
                // Matches ProcessName exactly, which is the image name without .exe, kills each
                // match and waits for it to exit.
                Process[] process = Process.GetProcesses();
                foreach (Process p in process)
                {
                    if (p.ProcessName == proname)
                    {
                        p.Kill();
                        p.WaitForExit();
                    }
                }
                // After the loop a fixed one-second pause follows, whether or not any process was
                // found, before the caller relaunches the service.
                Thread.Sleep(1000);
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmSetup), ex); }
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Holds the components created with this container; Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private GroupBoxEx groupBoxEx42;
        private LabelEx labelEx88;
        private LabelEx labelEx87;
        /// <summary>
        /// The port box starts as 7097, the value btnDesign_Click also falls back to.
        /// </summary>
        public TextBoxEx txtTDPort;
        public ComboBox cboTDPrintName;
        public Label lblPrintTail;
        public Label label1;
        private GroupBoxEx groupBoxEx1;
        public Label label3;
        public ComboBox cmbDeskModel;
        public ButtonEx btnNewDesk;
        public ButtonEx btnDesginDeskModel;
        public ButtonEx btnDeleteDesk;
        public Label label36;
        public LabelEx labelEx26;
        public BtnOnOff btnTableList;
        private GroupBoxEx groupBoxEx2;
        public Label label4;
        public ButtonEx btnDeletePrintPayModel;
        public ButtonEx btnDesginPrintPayModel;
        public ButtonEx btnNewPrintPayModel;
        public ComboBox cmbPrintPayModel;
        public ButtonEx btnDeletePrintPrePayModel;
        public ButtonEx buttonEx2;
        public ButtonEx btnNewPrintPrePayModel;
        public ComboBox cmbPrePayPrintModel;
        public Label label5;
        public LabelEx labelEx1;
        public BtnOnOff btnIsRemItem;
        public NumerDownEx numPrintDeskNum;
        public NumerDownEx numPrintNum;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base control
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three group boxes docked to the top: printer and port, desk-bill settings, and
        /// bill settings. They are added in reverse order, so the last one added sits at the top.
        /// It sets the design buttons' Tag values desk, pay and prepay, which btnDesign_Click
        /// switches on. It makes all combo boxes drop-down lists, wires each button's Click handler
        /// and hooks pnlTDPrint_Load to the Load event.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlTDPrint));
            this.groupBoxEx2 = new GroupBoxEx(this.components);
            this.numPrintNum = new NumerDownEx();
            this.labelEx1 = new LabelEx(this.components);
            this.label1 = new Label();
            this.btnIsRemItem = new BtnOnOff();
            this.btnDeletePrintPrePayModel = new ButtonEx(this.components);
            this.buttonEx2 = new ButtonEx(this.components);
            this.btnNewPrintPrePayModel = new ButtonEx(this.components);
            this.cmbPrePayPrintModel = new ComboBox();
            this.label5 = new Label();
            this.btnDeletePrintPayModel = new ButtonEx(this.components);
            this.btnDesginPrintPayModel = new ButtonEx(this.components);
            this.btnNewPrintPayModel = new ButtonEx(this.components);
            this.cmbPrintPayModel = new ComboBox();
            this.label4 = new Label();
            this.groupBoxEx1 = new GroupBoxEx(this.components);
            this.numPrintDeskNum = new NumerDownEx();
            this.label36 = new Label();
            this.labelEx26 = new LabelEx(this.components);
            this.btnTableList = new BtnOnOff();
            this.btnDeleteDesk = new ButtonEx(this.components);
            this.btnDesginDeskModel = new ButtonEx(this.components);
            this.btnNewDesk = new ButtonEx(this.components);
            this.cmbDeskModel = new ComboBox();
            this.label3 = new Label();
            this.groupBoxEx42 = new GroupBoxEx(this.components);
            this.lblPrintTail = new Label();
            this.txtTDPort = new TextBoxEx(this.components);
            this.labelEx88 = new LabelEx(this.components);
            this.cboTDPrintName = new ComboBox();
            this.labelEx87 = new LabelEx(this.components);
            this.groupBoxEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsRemItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeletePrintPrePayModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewPrintPrePayModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeletePrintPayModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesginPrintPayModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewPrintPayModel)).BeginInit();
            this.groupBoxEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTableList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteDesk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesginDeskModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewDesk)).BeginInit();
            this.groupBoxEx42.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxEx2
            // 
            this.groupBoxEx2.Controls.Add(this.numPrintNum);
            this.groupBoxEx2.Controls.Add(this.labelEx1);
            this.groupBoxEx2.Controls.Add(this.label1);
            this.groupBoxEx2.Controls.Add(this.btnIsRemItem);
            this.groupBoxEx2.Controls.Add(this.btnDeletePrintPrePayModel);
            this.groupBoxEx2.Controls.Add(this.buttonEx2);
            this.groupBoxEx2.Controls.Add(this.btnNewPrintPrePayModel);
            this.groupBoxEx2.Controls.Add(this.cmbPrePayPrintModel);
            this.groupBoxEx2.Controls.Add(this.label5);
            this.groupBoxEx2.Controls.Add(this.btnDeletePrintPayModel);
            this.groupBoxEx2.Controls.Add(this.btnDesginPrintPayModel);
            this.groupBoxEx2.Controls.Add(this.btnNewPrintPayModel);
            this.groupBoxEx2.Controls.Add(this.cmbPrintPayModel);
            this.groupBoxEx2.Controls.Add(this.label4);
            this.groupBoxEx2.Dock = DockStyle.Top;
            this.groupBoxEx2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.groupBoxEx2.Location = new System.Drawing.Point(0, 226);
            this.groupBoxEx2.Name = "groupBoxEx2";
            this.groupBoxEx2.Size = new System.Drawing.Size(651, 174);
            this.groupBoxEx2.TabIndex = 16;
            this.groupBoxEx2.TabStop = false;
            this.groupBoxEx2.Text = "账单设置";
            // 
            // numPrintNum
            // 
            this.numPrintNum.BackColor = System.Drawing.Color.Transparent;
            this.numPrintNum.Location = new System.Drawing.Point(168, 130);
            this.numPrintNum.Margin = new Padding(5);
            this.numPrintNum.Name = "numPrintNum";
            this.numPrintNum.Size = new System.Drawing.Size(134, 31);
            this.numPrintNum.TabIndex = 67;
            this.numPrintNum.Value = 1;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = DockStyle.None;
            this.labelEx1.Location = new System.Drawing.Point(362, 135);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(154, 21);
            this.labelEx1.TabIndex = 66;
            this.labelEx1.Text = "是否打印已退菜品：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(154, 21);
            this.label1.TabIndex = 51;
            this.label1.Text = "小票需打印的份数：";
            // 
            // btnIsRemItem
            // 
            this.btnIsRemItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsRemItem.BackgroundImage")));
            this.btnIsRemItem.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnIsRemItem.Checked = false;
            this.btnIsRemItem.Location = new System.Drawing.Point(525, 128);
            this.btnIsRemItem.Name = "btnIsRemItem";
            this.btnIsRemItem.sGotText = "是";
            this.btnIsRemItem.Size = new System.Drawing.Size(87, 35);
            this.btnIsRemItem.sLostText = "否";
            this.btnIsRemItem.TabIndex = 65;
            this.btnIsRemItem.TabStop = false;
            // 
            // btnDeletePrintPrePayModel
            // 
            this.btnDeletePrintPrePayModel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDeletePrintPrePayModel.BorderType = DockStyle.None;
            this.btnDeletePrintPrePayModel.BtnStyle = default(ButtonEx.ButtonStyle);
            this.btnDeletePrintPrePayModel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnDeletePrintPrePayModel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnDeletePrintPrePayModel.ButtonText = "删除模板";
            this.btnDeletePrintPrePayModel.buttonValue = null;
            this.btnDeletePrintPrePayModel.CornerRadius = 8;
            this.btnDeletePrintPrePayModel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDeletePrintPrePayModel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnDeletePrintPrePayModel.Grp = 2;
            this.btnDeletePrintPrePayModel.Location = new System.Drawing.Point(522, 79);
            this.btnDeletePrintPrePayModel.Name = "btnDeletePrintPrePayModel";
            this.btnDeletePrintPrePayModel.Size = new System.Drawing.Size(90, 38);
            this.btnDeletePrintPrePayModel.TabIndex = 64;
            this.btnDeletePrintPrePayModel.TabStop = false;
            this.btnDeletePrintPrePayModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDeletePrintPrePayModel.UseVisualStyleBackColor = false;
            this.btnDeletePrintPrePayModel.Click += new System.EventHandler(this.btnDeletePrintPrePayModel_Click);
            // 
            // buttonEx2
            // 
            this.buttonEx2.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx2.BorderType = DockStyle.None;
            this.buttonEx2.BtnStyle = default(ButtonEx.ButtonStyle);
            this.buttonEx2.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.buttonEx2.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.buttonEx2.ButtonText = "设计模板";
            this.buttonEx2.buttonValue = null;
            this.buttonEx2.CornerRadius = 8;
            this.buttonEx2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx2.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.buttonEx2.Grp = 2;
            this.buttonEx2.Location = new System.Drawing.Point(310, 79);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(90, 38);
            this.buttonEx2.TabIndex = 63;
            this.buttonEx2.TabStop = false;
            this.buttonEx2.Tag = "prepay";
            this.buttonEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx2.UseVisualStyleBackColor = false;
            this.buttonEx2.Click += new System.EventHandler(this.btnDesign_Click);
            // 
            // btnNewPrintPrePayModel
            // 
            this.btnNewPrintPrePayModel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnNewPrintPrePayModel.BorderType = DockStyle.None;
            this.btnNewPrintPrePayModel.BtnStyle = default(ButtonEx.ButtonStyle);
            this.btnNewPrintPrePayModel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnNewPrintPrePayModel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnNewPrintPrePayModel.ButtonText = "新建模板";
            this.btnNewPrintPrePayModel.buttonValue = null;
            this.btnNewPrintPrePayModel.CornerRadius = 8;
            this.btnNewPrintPrePayModel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNewPrintPrePayModel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnNewPrintPrePayModel.Grp = 2;
            this.btnNewPrintPrePayModel.Location = new System.Drawing.Point(416, 79);
            this.btnNewPrintPrePayModel.Name = "btnNewPrintPrePayModel";
            this.btnNewPrintPrePayModel.Size = new System.Drawing.Size(90, 38);
            this.btnNewPrintPrePayModel.TabIndex = 62;
            this.btnNewPrintPrePayModel.TabStop = false;
            this.btnNewPrintPrePayModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNewPrintPrePayModel.UseVisualStyleBackColor = false;
            this.btnNewPrintPrePayModel.Click += new System.EventHandler(this.btnNewPrintPrePayModel_Click);
            // 
            // cmbPrePayPrintModel
            // 
            this.cmbPrePayPrintModel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrePayPrintModel.FormattingEnabled = true;
            this.cmbPrePayPrintModel.Location = new System.Drawing.Point(165, 84);
            this.cmbPrePayPrintModel.Name = "cmbPrePayPrintModel";
            this.cmbPrePayPrintModel.Size = new System.Drawing.Size(137, 29);
            this.cmbPrePayPrintModel.TabIndex = 61;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(5, 88);
            this.label5.Margin = new Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(154, 21);
            this.label5.TabIndex = 60;
            this.label5.Text = "预结账单打印模板：";
            // 
            // btnDeletePrintPayModel
            // 
            this.btnDeletePrintPayModel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDeletePrintPayModel.BorderType = DockStyle.None;
            this.btnDeletePrintPayModel.BtnStyle = default(ButtonEx.ButtonStyle);
            this.btnDeletePrintPayModel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnDeletePrintPayModel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnDeletePrintPayModel.ButtonText = "删除模板";
            this.btnDeletePrintPayModel.buttonValue = null;
            this.btnDeletePrintPayModel.CornerRadius = 8;
            this.btnDeletePrintPayModel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDeletePrintPayModel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnDeletePrintPayModel.Grp = 2;
            this.btnDeletePrintPayModel.Location = new System.Drawing.Point(522, 28);
            this.btnDeletePrintPayModel.Name = "btnDeletePrintPayModel";
            this.btnDeletePrintPayModel.Size = new System.Drawing.Size(90, 38);
            this.btnDeletePrintPayModel.TabIndex = 59;
            this.btnDeletePrintPayModel.TabStop = false;
            this.btnDeletePrintPayModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDeletePrintPayModel.UseVisualStyleBackColor = false;
            this.btnDeletePrintPayModel.Click += new System.EventHandler(this.btnDeletePrintPayModel_Click);
            // 
            // btnDesginPrintPayModel
            // 
            this.btnDesginPrintPayModel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDesginPrintPayModel.BorderType = DockStyle.None;
            this.btnDesginPrintPayModel.BtnStyle = default(ButtonEx.ButtonStyle);
            this.btnDesginPrintPayModel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnDesginPrintPayModel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnDesginPrintPayModel.ButtonText = "设计模板";
            this.btnDesginPrintPayModel.buttonValue = null;
            this.btnDesginPrintPayModel.CornerRadius = 8;
            this.btnDesginPrintPayModel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDesginPrintPayModel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnDesginPrintPayModel.Grp = 2;
            this.btnDesginPrintPayModel.Location = new System.Drawing.Point(310, 28);
            this.btnDesginPrintPayModel.Name = "btnDesginPrintPayModel";
            this.btnDesginPrintPayModel.Size = new System.Drawing.Size(90, 38);
            this.btnDesginPrintPayModel.TabIndex = 58;
            this.btnDesginPrintPayModel.TabStop = false;
            this.btnDesginPrintPayModel.Tag = "pay";
            this.btnDesginPrintPayModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDesginPrintPayModel.UseVisualStyleBackColor = false;
            this.btnDesginPrintPayModel.Click += new System.EventHandler(this.btnDesign_Click);
            // 
            // btnNewPrintPayModel
            // 
            this.btnNewPrintPayModel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnNewPrintPayModel.BorderType = DockStyle.None;
            this.btnNewPrintPayModel.BtnStyle = default(ButtonEx.ButtonStyle);
            this.btnNewPrintPayModel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnNewPrintPayModel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnNewPrintPayModel.ButtonText = "新建模板";
            this.btnNewPrintPayModel.buttonValue = null;
            this.btnNewPrintPayModel.CornerRadius = 8;
            this.btnNewPrintPayModel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNewPrintPayModel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnNewPrintPayModel.Grp = 2;
            this.btnNewPrintPayModel.Location = new System.Drawing.Point(416, 28);
            this.btnNewPrintPayModel.Name = "btnNewPrintPayModel";
            this.btnNewPrintPayModel.Size = new System.Drawing.Size(90, 38);
            this.btnNewPrintPayModel.TabIndex = 57;
            this.btnNewPrintPayModel.TabStop = false;
            this.btnNewPrintPayModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNewPrintPayModel.UseVisualStyleBackColor = false;
            this.btnNewPrintPayModel.Click += new System.EventHandler(this.btnNewPrintPayModel_Click);
            // 
            // cmbPrintPayModel
            // 
            this.cmbPrintPayModel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrintPayModel.FormattingEnabled = true;
            this.cmbPrintPayModel.Location = new System.Drawing.Point(165, 33);
            this.cmbPrintPayModel.Name = "cmbPrintPayModel";
            this.cmbPrintPayModel.Size = new System.Drawing.Size(137, 29);
            this.cmbPrintPayModel.TabIndex = 56;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(21, 37);
            this.label4.Margin = new Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(138, 21);
            this.label4.TabIndex = 52;
            this.label4.Text = "结账单打印模板：";
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.Controls.Add(this.numPrintDeskNum);
            this.groupBoxEx1.Controls.Add(this.label36);
            this.groupBoxEx1.Controls.Add(this.labelEx26);
            this.groupBoxEx1.Controls.Add(this.btnTableList);
            this.groupBoxEx1.Controls.Add(this.btnDeleteDesk);
            this.groupBoxEx1.Controls.Add(this.btnDesginDeskModel);
            this.groupBoxEx1.Controls.Add(this.btnNewDesk);
            this.groupBoxEx1.Controls.Add(this.cmbDeskModel);
            this.groupBoxEx1.Controls.Add(this.label3);
            this.groupBoxEx1.Dock = DockStyle.Top;
            this.groupBoxEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.groupBoxEx1.Location = new System.Drawing.Point(0, 64);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(651, 162);
            this.groupBoxEx1.TabIndex = 15;
            this.groupBoxEx1.TabStop = false;
            this.groupBoxEx1.Text = "台单设置";
            // 
            // numPrintDeskNum
            // 
            this.numPrintDeskNum.BackColor = System.Drawing.Color.Transparent;
            this.numPrintDeskNum.Location = new System.Drawing.Point(170, 117);
            this.numPrintDeskNum.Margin = new Padding(5);
            this.numPrintDeskNum.Name = "numPrintDeskNum";
            this.numPrintDeskNum.Size = new System.Drawing.Size(134, 31);
            this.numPrintDeskNum.TabIndex = 61;
            this.numPrintDeskNum.Value = 1;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label36.ForeColor = System.Drawing.Color.Black;
            this.label36.Location = new System.Drawing.Point(5, 119);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(154, 21);
            this.label36.TabIndex = 56;
            this.label36.Text = "台单需打印的份数：";
            // 
            // labelEx26
            // 
            this.labelEx26.AutoSize = true;
            this.labelEx26.BackColor = System.Drawing.Color.Transparent;
            this.labelEx26.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx26.BorderType = DockStyle.None;
            this.labelEx26.Location = new System.Drawing.Point(5, 81);
            this.labelEx26.Name = "labelEx26";
            this.labelEx26.Size = new System.Drawing.Size(154, 21);
            this.labelEx26.TabIndex = 58;
            this.labelEx26.Text = "是否开启台单打印：";
            // 
            // btnTableList
            // 
            this.btnTableList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTableList.BackgroundImage")));
            this.btnTableList.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnTableList.Checked = false;
            this.btnTableList.Location = new System.Drawing.Point(168, 74);
            this.btnTableList.Name = "btnTableList";
            this.btnTableList.sGotText = "是";
            this.btnTableList.Size = new System.Drawing.Size(87, 35);
            this.btnTableList.sLostText = "否";
            this.btnTableList.TabIndex = 57;
            this.btnTableList.TabStop = false;
            // 
            // btnDeleteDesk
            // 
            this.btnDeleteDesk.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDeleteDesk.BorderType = DockStyle.None;
            this.btnDeleteDesk.BtnStyle = default(ButtonEx.ButtonStyle);
            this.btnDeleteDesk.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnDeleteDesk.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnDeleteDesk.ButtonText = "删除模板";
            this.btnDeleteDesk.buttonValue = null;
            this.btnDeleteDesk.CornerRadius = 8;
            this.btnDeleteDesk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDeleteDesk.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnDeleteDesk.Grp = 2;
            this.btnDeleteDesk.Location = new System.Drawing.Point(522, 27);
            this.btnDeleteDesk.Name = "btnDeleteDesk";
            this.btnDeleteDesk.Size = new System.Drawing.Size(90, 38);
            this.btnDeleteDesk.TabIndex = 55;
            this.btnDeleteDesk.TabStop = false;
            this.btnDeleteDesk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDeleteDesk.UseVisualStyleBackColor = false;
            this.btnDeleteDesk.Click += new System.EventHandler(this.btnDeleteDesk_Click);
            // 
            // btnDesginDeskModel
            // 
            this.btnDesginDeskModel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDesginDeskModel.BorderType = DockStyle.None;
            this.btnDesginDeskModel.BtnStyle = default(ButtonEx.ButtonStyle);
            this.btnDesginDeskModel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnDesginDeskModel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnDesginDeskModel.ButtonText = "设计模板";
            this.btnDesginDeskModel.buttonValue = null;
            this.btnDesginDeskModel.CornerRadius = 8;
            this.btnDesginDeskModel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDesginDeskModel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnDesginDeskModel.Grp = 2;
            this.btnDesginDeskModel.Location = new System.Drawing.Point(310, 27);
            this.btnDesginDeskModel.Name = "btnDesginDeskModel";
            this.btnDesginDeskModel.Size = new System.Drawing.Size(90, 38);
            this.btnDesginDeskModel.TabIndex = 54;
            this.btnDesginDeskModel.TabStop = false;
            this.btnDesginDeskModel.Tag = "desk";
            this.btnDesginDeskModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDesginDeskModel.UseVisualStyleBackColor = false;
            this.btnDesginDeskModel.Click += new System.EventHandler(this.btnDesign_Click);
            // 
            // btnNewDesk
            // 
            this.btnNewDesk.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnNewDesk.BorderType = DockStyle.None;
            this.btnNewDesk.BtnStyle = default(ButtonEx.ButtonStyle);
            this.btnNewDesk.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnNewDesk.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnNewDesk.ButtonText = "新建模板";
            this.btnNewDesk.buttonValue = null;
            this.btnNewDesk.CornerRadius = 8;
            this.btnNewDesk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNewDesk.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnNewDesk.Grp = 2;
            this.btnNewDesk.Location = new System.Drawing.Point(416, 27);
            this.btnNewDesk.Name = "btnNewDesk";
            this.btnNewDesk.Size = new System.Drawing.Size(90, 38);
            this.btnNewDesk.TabIndex = 53;
            this.btnNewDesk.TabStop = false;
            this.btnNewDesk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNewDesk.UseVisualStyleBackColor = false;
            this.btnNewDesk.Click += new System.EventHandler(this.btnNewDesk_Click);
            // 
            // cmbDeskModel
            // 
            this.cmbDeskModel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDeskModel.FormattingEnabled = true;
            this.cmbDeskModel.Location = new System.Drawing.Point(165, 32);
            this.cmbDeskModel.Name = "cmbDeskModel";
            this.cmbDeskModel.Size = new System.Drawing.Size(137, 29);
            this.cmbDeskModel.TabIndex = 52;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(37, 36);
            this.label3.Margin = new Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(122, 21);
            this.label3.TabIndex = 51;
            this.label3.Text = "台单打印模板：";
            // 
            // groupBoxEx42
            // 
            this.groupBoxEx42.Controls.Add(this.lblPrintTail);
            this.groupBoxEx42.Controls.Add(this.txtTDPort);
            this.groupBoxEx42.Controls.Add(this.labelEx88);
            this.groupBoxEx42.Controls.Add(this.cboTDPrintName);
            this.groupBoxEx42.Controls.Add(this.labelEx87);
            this.groupBoxEx42.Dock = DockStyle.Top;
            this.groupBoxEx42.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.groupBoxEx42.Location = new System.Drawing.Point(0, 0);
            this.groupBoxEx42.Name = "groupBoxEx42";
            this.groupBoxEx42.Size = new System.Drawing.Size(651, 64);
            this.groupBoxEx42.TabIndex = 14;
            this.groupBoxEx42.TabStop = false;
            this.groupBoxEx42.Text = "套打打印机";
            // 
            // lblPrintTail
            // 
            this.lblPrintTail.AutoSize = true;
            this.lblPrintTail.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblPrintTail.ForeColor = System.Drawing.Color.Black;
            this.lblPrintTail.Location = new System.Drawing.Point(55, -46);
            this.lblPrintTail.Margin = new Padding(3);
            this.lblPrintTail.Name = "lblPrintTail";
            this.lblPrintTail.Size = new System.Drawing.Size(154, 21);
            this.lblPrintTail.TabIndex = 48;
            this.lblPrintTail.Text = "票尾需打印的行数：";
            // 
            // txtTDPort
            // 
            this.txtTDPort.EnterToTab = false;
            this.txtTDPort.Location = new System.Drawing.Point(496, 20);
            this.txtTDPort.Name = "txtTDPort";
            this.txtTDPort.Size = new System.Drawing.Size(93, 29);
            this.txtTDPort.TabIndex = 5;
            this.txtTDPort.Text = "7097";
            // 
            // labelEx88
            // 
            this.labelEx88.AutoSize = true;
            this.labelEx88.BackColor = System.Drawing.Color.Transparent;
            this.labelEx88.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx88.BorderType = DockStyle.None;
            this.labelEx88.Location = new System.Drawing.Point(354, 24);
            this.labelEx88.Name = "labelEx88";
            this.labelEx88.Size = new System.Drawing.Size(138, 21);
            this.labelEx88.TabIndex = 4;
            this.labelEx88.Text = "套打服务器端口：";
            // 
            // cboTDPrintName
            // 
            this.cboTDPrintName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTDPrintName.FormattingEnabled = true;
            this.cboTDPrintName.Location = new System.Drawing.Point(189, 20);
            this.cboTDPrintName.Name = "cboTDPrintName";
            this.cboTDPrintName.Size = new System.Drawing.Size(147, 29);
            this.cboTDPrintName.TabIndex = 3;
            // 
            // labelEx87
            // 
            this.labelEx87.AutoSize = true;
            this.labelEx87.BackColor = System.Drawing.Color.Transparent;
            this.labelEx87.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx87.BorderType = DockStyle.None;
            this.labelEx87.Location = new System.Drawing.Point(77, 24);
            this.labelEx87.Name = "labelEx87";
            this.labelEx87.Size = new System.Drawing.Size(106, 21);
            this.labelEx87.TabIndex = 2;
            this.labelEx87.Text = "打印机名称：";
            // 
            // pnlTDPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBoxEx2);
            this.Controls.Add(this.groupBoxEx1);
            this.Controls.Add(this.groupBoxEx42);
            this.Name = "pnlTDPrint";
            this.Size = new System.Drawing.Size(651, 401);
            this.Load += new System.EventHandler(this.pnlTDPrint_Load);
            this.groupBoxEx2.ResumeLayout(false);
            this.groupBoxEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsRemItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeletePrintPrePayModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewPrintPrePayModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeletePrintPayModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesginPrintPayModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewPrintPayModel)).EndInit();
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTableList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteDesk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesginDeskModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewDesk)).EndInit();
            this.groupBoxEx42.ResumeLayout(false);
            this.groupBoxEx42.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
