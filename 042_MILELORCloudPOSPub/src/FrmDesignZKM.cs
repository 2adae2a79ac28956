/*
 * Manages discount-code print styles, kept as extension-less files in Print\PrintZKMModel under
 * the application directory, along with the printer and local print-service port used with them.
 * Load reads Config.xml into setupSet and fills the lists before attaching handlers that copy each
 * selection into setupPrintSet; FormClosing writes setupSet back, and the return button also
 * passes it to GetSetupSet subscribers. Designing a style makes sure the service runs on the
 * chosen port, then posts the style's stored command with sample data from a background thread and
 * saves a successful reply as the new style text. Adding, importing, exporting and deleting are
 * file copies or deletions, each followed by reloading the lists.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;
using System.Threading;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Tools;
using System.Drawing.Printing;
using System.Resources;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmDesignZKM : Form
    {
        /// <summary>
        /// Settings edited by this form; every change handler and the closing save work on this
        /// object.
        /// </summary>
        private SetupSet setupSet = null;
        private string tdPrintPort = string.Empty;
        public FrmDesignZKM(SetupSet setup_Set)
        {
            InitializeComponent();
            // This value is used only until Load runs, since Load reassigns setupSet from
            // Config.xml.
            this.setupSet = setup_Set;
        }

        /// <summary>
        /// Raised through DoSetSetupSet only when the user leaves by the return button or Esc,
        /// passing the edited settings; closing by any other means still saves Config.xml but does
        /// not raise it.
        /// </summary>
        public event Action<SetupSet> GetSetupSet;
        private void FrmDesignZKM_Load(object sender, EventArgs e)
        {
            // If loading yields null, a fresh SetupSet is built below, so the rest of Load can
            // assume both setupSet and setupPrintSet are non-null.
            setupSet = MILELOR.Utility.Xml.LoadCoinfig<SetupSet>("Config.xml");

            if (setupSet == null)
            {
                setupSet = new SetupSet();
            }

            if (setupSet.setupPrintSet == null)
            {
                setupSet.setupPrintSet = new SetupPrintSet();
            }
            // tdPrintPort keeps the port as it was at load time or last applied. RestartPrint
            // compares the current setting against it to decide whether the print service must be
            // restarted.
            tdPrintPort = setupSet.setupPrintSet.LabPrintPort;
            // An empty saved port shows 7097 in the box while tdPrintPort and LabPrintPort stay
            // empty, because the TextChanged handler is attached only afterwards; with no saved
            // port, RestartPrint sees "" equal to "" and leaves the service alone until the user
            // edits the box.
            txtLabPrintport.Text = Utils.ToStringEx(tdPrintPort, true) == "" ? "7097" : tdPrintPort;
            // Both fillers set combo text from code; running them before the handlers below are
            // attached keeps that initial selection from being written back into setupPrintSet.
            GetLabPrint(setupSet.setupPrintSet.LabPrintName);
            GetLabPrintModel(setupSet.setupPrintSet.ZkmModelName);

            //事件绑定
            cmbLabPrint.SelectedIndexChanged += cmbLabPrint_SelectedIndexChanged;
            cmbLabPrintModel.SelectedIndexChanged += cmbLabPrintModel_SelectedIndexChanged;
            txtLabPrintport.TextChanged += txtLabPrintport_TextChanged;
        }
        /// <summary>
        /// Validates the selection, makes sure the print service runs on the configured port,
        /// builds an XML command holding the style's stored text plus a sample PrintZkm table, and
        /// sends it from a background thread.
        /// </summary>
        private void btnDesignLabModel_Click(object sender, EventArgs e)
        {
            try
            {
                string sName = cmbLabPrintModel.Text;
                if (sName == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能设计！", "",false);
                    return;
                }
                if (string.IsNullOrWhiteSpace(sName))
                {
                    MessageBoxEx.Show("请选择样式！", "",false);
                    return;
                }
                // The form is hidden only while the service is started and the request is built;
                // the finally block shows it again before the background thread has any reply.
                this.Hide();
                //开启服务
                StartPrint();
                // StartPrint runs first even when RestartPrint then kills and relaunches the
                // service: with 7097 loaded and 7098 typed, the service is started, killed, its
                // INI set to 7098 and started again.
                RestartPrint();
                //获取window指定路径下的文件，如果没有就新建一个
                string AppDir = CurProc.AppDir;
                string folderpath = Path.Combine(AppDir, "Print", "PrintZKMModel");
                //不存在目录就创建一个目录
                if (!Directory.Exists(folderpath))
                {
                    Directory.CreateDirectory(folderpath);
                }
                string sModelCommand = string.Empty;
                // Style files have no extension, so the selected name is the file name itself.
                string tempPath = Path.Combine(folderpath, sName);
                // Only the first line is read, matching the single WriteLine used when a reply is
                // saved; a missing file leaves the command empty, so CDATAText is sent empty.
                if (File.Exists(tempPath))
                {
                    StreamReader read = File.OpenText(tempPath);
                    sModelCommand = read.ReadLine();
                    read.Close();
                }

                // The URL takes the port from the text box while RestartPrint took it from
                // setupPrintSet; the TextChanged handler makes the two equal after any edit.
                string printPort = txtLabPrintport.Text.Trim();
                string strUrl = "http://127.0.0.1:" + printPort + "/";
                string sPrintName = cmbLabPrint.Text;
                StringBuilder content = new StringBuilder();
                content.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                content.Append("<bwWebDriveSrv>");
                content.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                content.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                content.Append("<CmmdTxt>");
                // The style text is inserted without XML escaping, so it goes into the command
                // exactly as stored.
                content.AppendFormat("<CDATAText>{0}</CDATAText>", sModelCommand);
                // The print type "2" and the printer name (XML-escaped) are passed as attributes of
                // the Dataset element.
                content.AppendFormat("<Dataset PrintType='{0}' Printer='{1}'>", "2", System.Security.SecurityElement.Escape(sPrintName));

                #region 构建table数据
                // Fields and Record values are matched by position: seventeen fields are declared
                // and each sample record carries seventeen Value entries in the same order, so
                // adding or moving a field means changing every record as well.
                try
                {
                    string tableName = "PrintZkm";
                    content.AppendFormat("<{0}>", tableName);

                    content.Append("<Fields>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "sheet_no");
                    content.AppendFormat("<CName>{0}</CName>", "促销单号");
                    content.AppendFormat("<DataType>{0}</DataType>", "string");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "sheet_sort");
                    content.AppendFormat("<CName>{0}</CName>", "序号");
                    content.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "branch_name");
                    content.AppendFormat("<CName>{0}</CName>", "促销机构");
                    content.AppendFormat("<DataType>{0}</DataType>", "string");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "clsbrand_flag");
                    content.AppendFormat("<CName>{0}</CName>", "促销方式");
                    content.AppendFormat("<DataType>{0}</DataType>", "string");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "cls_no");
                    content.AppendFormat("<CName>{0}</CName>", "编号");
                    content.AppendFormat("<DataType>{0}</DataType>", "string");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "cls_name");
                    content.AppendFormat("<CName>{0}</CName>", "名称");
                    content.AppendFormat("<DataType>{0}</DataType>", "string");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "start_date");
                    content.AppendFormat("<CName>{0}</CName>", "开始日期");
                    content.AppendFormat("<DataType>{0}</DataType>", "string");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "end_date");
                    content.AppendFormat("<CName>{0}</CName>", "结束日期");
                    content.AppendFormat("<DataType>{0}</DataType>", "string");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "prc_zk");
                    content.AppendFormat("<CName>{0}</CName>", "折扣类型");
                    content.AppendFormat("<DataType>{0}</DataType>", "string");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "prc_zkrate");
                    content.AppendFormat("<CName>{0}</CName>", "折扣值");
                    content.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "zk_qty");
                    content.AppendFormat("<CName>{0}</CName>", "折扣码数量");
                    content.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "use_qty");
                    content.AppendFormat("<CName>{0}</CName>", "已用数量");
                    content.AppendFormat("<DataType>{0}</DataType>", "decimal");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "is_auto");
                    content.AppendFormat("<CName>{0}</CName>", "启动核销");
                    content.AppendFormat("<DataType>{0}</DataType>", "string");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "is_upzk");
                    content.AppendFormat("<CName>{0}</CName>", "启用折上折");
                    content.AppendFormat("<DataType>{0}</DataType>", "string");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "zkm_no");
                    content.AppendFormat("<CName>{0}</CName>", "折扣码序列号");
                    content.AppendFormat("<DataType>{0}</DataType>", "string");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "zk_barcode");
                    content.AppendFormat("<CName>{0}</CName>", "折扣码");
                    content.AppendFormat("<DataType>{0}</DataType>", "string");
                    content.Append("</Field>");
                    content.Append("<Field>");
                    content.AppendFormat("<EName>{0}</EName>", "m_memo");
                    content.AppendFormat("<CName>{0}</CName>", "备注");
                    content.AppendFormat("<DataType>{0}</DataType>", "string");
                    content.Append("</Field>");
                    content.Append("</Fields>");

                    content.Append("<Records>");

                    // Two fixed sample records, differing only in sheet number and sort value,
                    // give the designer data to lay out; nothing here is read from a data store.
                    content.Append("<Record>");
                    content.AppendFormat("<Value>{0}</Value>", "00002026040300001");
                    content.AppendFormat("<Value>{0}</Value>", "1");
                    content.AppendFormat("<Value>{0}</Value>", "公司总部");
                    content.AppendFormat("<Value>{0}</Value>", "按商品");
                    content.AppendFormat("<Value>{0}</Value>", "1");
                    content.AppendFormat("<Value>{0}</Value>", "洗衣液");
                    content.AppendFormat("<Value>{0}</Value>", "2026-04-01");
                    content.AppendFormat("<Value>{0}</Value>", "2026-04-30");
                    content.AppendFormat("<Value>{0}</Value>", "按折扣");
                    content.AppendFormat("<Value>{0}</Value>", "0.85");
                    content.AppendFormat("<Value>{0}</Value>", "50");
                    content.AppendFormat("<Value>{0}</Value>", "50");
                    content.AppendFormat("<Value>{0}</Value>", "是");
                    content.AppendFormat("<Value>{0}</Value>", "否");
                    content.AppendFormat("<Value>{0}</Value>", "00001");
                    content.AppendFormat("<Value>{0}</Value>", "880000260403000016");
                    content.AppendFormat("<Value>{0}</Value>", "85折折扣码");
                    content.Append("</Record>");
                    content.Append("<Record>");
                    content.AppendFormat("<Value>{0}</Value>", "00002026040300002");
                    content.AppendFormat("<Value>{0}</Value>", "2");
                    content.AppendFormat("<Value>{0}</Value>", "公司总部");
                    content.AppendFormat("<Value>{0}</Value>", "按商品");
                    content.AppendFormat("<Value>{0}</Value>", "1");
                    content.AppendFormat("<Value>{0}</Value>", "洗衣液");
                    content.AppendFormat("<Value>{0}</Value>", "2026-04-01");
                    content.AppendFormat("<Value>{0}</Value>", "2026-04-30");
                    content.AppendFormat("<Value>{0}</Value>", "按折扣");
                    content.AppendFormat("<Value>{0}</Value>", "0.85");
                    content.AppendFormat("<Value>{0}</Value>", "50");
                    content.AppendFormat("<Value>{0}</Value>", "50");
                    content.AppendFormat("<Value>{0}</Value>", "是");
                    content.AppendFormat("<Value>{0}</Value>", "否");
                    content.AppendFormat("<Value>{0}</Value>", "00001");
                    content.AppendFormat("<Value>{0}</Value>", "880000260403000016");
                    content.AppendFormat("<Value>{0}</Value>", "85折折扣码");
                    content.Append("</Record>");
                    content.Append("</Records>");
                    content.AppendFormat("</{0}>", tableName);

                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmDesignZKM), ex);
                }

                #endregion

                content.Append("</Dataset>");
                content.Append("</CmmdTxt>");
                content.Append("</CmmdInfo>");
                content.Append("</WebCommand>");
                content.Append("</bwWebDriveSrv>");
                StringBuilder sbPrint = new StringBuilder();
                // Each ASCII '%' is first swapped for the full-width '％', then every UTF-8 byte is
                // written as '%' plus two lowercase hex digits, percent-encoding the whole XML for
                // the form body; '<' (0x3C) becomes "%3c", and a three-byte Chinese character
                // becomes nine characters.
                byte[] buff = System.Text.Encoding.UTF8.GetBytes(content.Replace('%', '％').ToString());
                for (int i = 0; i < buff.Length; i++)
                {
                    sbPrint.Append("%" + buff[i].ToString("x2"));
                }
                //创建线程
                Thread pThread = new Thread(new ThreadStart(() => {
                    try
                    {
                    // Sender returns an empty string on any failure; pModel?.boolReturn then
                    // treats a null model like a failed reply, and the thread returns without
                    // touching the style file.
                    string sResult = Sender(strUrl, "WebCommand=" + sbPrint.ToString() + "&respon_type=json");
                    PrintModel pModel = JsonHelp.ToObject<PrintModel>(sResult);
                    bool? blnPostTemplet = pModel?.boolReturn;
                    string sReturnInfo = string.Empty;
                    if (blnPostTemplet == true)
                    {
                        // Only a reply reporting success supplies the text that is written back
                        // into the style file; any other reply leaves the style file as it is.
                        sReturnInfo = pModel.message;
                    }
                    else
                    {
                        return;
                    }
                    if (Directory.Exists(tempPath))
                    {
                        File.Delete(tempPath);
                    }
                    // The style file is created or overwritten with the returned message as its
                    // single line.
                    StreamWriter fileStreamWriter = File.CreateText(tempPath);
                    fileStreamWriter.WriteLine(sReturnInfo);
                    fileStreamWriter.Close();
                    }
                    catch (Exception threadException)
                    {
                        // Failures on this thread are only logged; the user sees no message.
                        Log.WriteLog(typeof(FrmDesignZKM), threadException);
                    }
                }));
                // As a background thread it does not keep the application alive if the form closes
                // while a request is pending.
                pThread.IsBackground = true;
                pThread.SetApartmentState(ApartmentState.STA);
                pThread.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignZKM), ex);
            }
            finally
            {
                this.Show();
            }
        }
        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string Sender(string url, string param)
        {
            // Posts param as a UTF-8 application/x-www-form-urlencoded body and returns the
            // response read as UTF-8; any exception is logged and an empty string returned, so
            // callers cannot tell a failed request from an empty reply.
            string strResult = string.Empty;
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                Encoding encoding = Encoding.UTF8;
                byte[] b = Encoding.UTF8.GetBytes(param);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.ContentLength = b.Length;
                // int.MaxValue milliseconds is about 24.8 days, so a call in practice waits for
                // the service without limit.
                httpWebRequest.Timeout = int.MaxValue;
                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(b, 0, b.Length);
                    stream.Close();
                }
                using (HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    using (StreamReader streamReader = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        strResult = streamReader.ReadToEnd().ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignZKM), ex);
            }
            return strResult;
        }

        /// <summary>
        /// 启动打印服务
        /// </summary>
        private void StartPrint()
        {
            string exePath = string.Empty;
            try
            {
                // The executable is looked for in a Print folder beside the running executable; if
                // that file is missing, nothing is started and nothing is logged.
                exePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                if (File.Exists(exePath))
                    Process.Start(exePath);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignZKM), ex);
            }
        }

        /// <summary>
        /// 重启打印服务
        /// </summary>
        private void RestartPrint()
        {
            // The new port comes from setupPrintSet, which txtLabPrintport_TextChanged keeps in
            // step with the text box.
            string newLabPrintPort = setupSet.setupPrintSet.LabPrintPort;
            try
            {
                // Nothing happens while the port is unchanged; otherwise the running service is
                // killed, the port is written as SrvPort in the Option section of its INI file,
                // and the service is started again so it picks up that port.
                if (tdPrintPort != newLabPrintPort)
                {
                    KillPro("bwWebDriveSrv");
                    IniFile ini = new IniFile(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.INI"));
                    ini.IniWriteValue("Option", "SrvPort", newLabPrintPort);
                    StartPrint();
                    // Recording the applied port means a later design click with the same port
                    // does not restart the service again.
                    tdPrintPort = newLabPrintPort;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignZKM), ex);
            }
        }

        /// <summary>
        /// Kills every process whose name equals proname (ProcessName carries no .exe), waiting for
        /// each to exit, then pauses one second before the caller relaunches; an exception from
        /// Kill skips the remaining processes and the pause, and is only logged.
        /// </summary>
        private void KillPro(string proname)
        {
            try
            {
                Process[] processlist = Process.GetProcesses();
                foreach (Process process in processlist)
                {
                    if (process.ProcessName == proname)
                    {
                        process.Kill();
                        process.WaitForExit();
                    }
                }
                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignZKM), ex);
            }
        }

        /// <summary>
        /// 加载样式模型
        /// </summary>
        private void GetLabPrintModel(string modelName)
        {
            // Rebuilds both style lists from the files in the style folder, creating the folder if
            // needed, then selects modelName or falls back to default.
            string AppDir = CurProc.AppDir;
            string sFolderPath = Path.Combine(AppDir, "Print", "PrintZKMModel");
            //不存在目录就创建一个目录
            if (!Directory.Exists(sFolderPath))
            {
                Directory.CreateDirectory(sFolderPath);
            }

            // The pattern has no wildcards, so it matches only a file named exactly default; when
            // the folder lacks one and the application directory holds exactly one such file, that
            // file is copied in with overwrite.
            string[] defaultFolderPath = Directory.GetFiles(sFolderPath, "default");
            if (defaultFolderPath == null || defaultFolderPath.Length == 0)
            {
                string[] oldDefaultFolderPath = Directory.GetFiles(AppDir, "default");
                if (oldDefaultFolderPath != null && oldDefaultFolderPath.Length == 1)
                {
                    string fileFolderPath = Path.Combine(sFolderPath, Path.GetFileName(oldDefaultFolderPath[0]));
                    File.Copy(oldDefaultFolderPath[0], fileFolderPath, true);

                }
            }
            // Every file in the folder becomes a style whatever its name; the last path segment is
            // the file name.
            string[] tdFolderPath = Directory.GetFiles(sFolderPath);
            string defaultModelName = "default";
            cmbLabPrintModel.Items.Clear();
            cmbNewLabPrintModel.Items.Clear();
            foreach (string s in tdFolderPath)
            {
                string[] sArr = s.Split(Path.DirectorySeparatorChar);
                string sValue = sArr[sArr.Length - 1];
                cmbLabPrintModel.Items.Add(sValue);
                cmbNewLabPrintModel.Items.Add(sValue);
            }
            // Both lists start on default; a non-empty modelName then changes the main list only,
            // so the template list for new styles always starts on default.
            if (cmbLabPrintModel.Items.Count > 0)
            {
                cmbLabPrintModel.Text = defaultModelName;
                cmbNewLabPrintModel.Text = defaultModelName;
            }

            //设置滑动状态下显示的值
            if (!string.IsNullOrWhiteSpace(modelName))
            {
                cmbLabPrintModel.Text = modelName;
            }
        }

        /// <summary>
        /// 从window服务器上获取打印机名字
        /// </summary>
        private void GetLabPrint(string printName)
        {
            // Lists the installed printers; when there are any, the box text is set to the saved
            // name, which in this drop-down list picks the matching entry.
            cmbLabPrint.Items.Clear();
            foreach (string s in PrinterSettings.InstalledPrinters)
            {
                cmbLabPrint.Items.Add(s);
            }
            if (cmbLabPrint.Items.Count > 0)
            {
                //第一种情况：默认打印机名为空
                if (string.IsNullOrEmpty(printName))
                {
                    cmbLabPrint.Text = printName;
                }
                else
                {
                    cmbLabPrint.Text = printName;
                }
            }
        }

        /// <summary>
        /// 新增模板样式窗口
        /// </summary>
        private void btnAddLabModel_Click(object sender, EventArgs e)
        {
            // The add panel stays visible until a save succeeds, which is the only place it is
            // hidden again.
            pnlAddLabModel.Visible = true;
            txtLabModelName.Focus();
        }

        /// <summary>
        /// Each of these handlers copies one control's value into setupPrintSet; the values reach
        /// disk only when the form closes.
        /// </summary>
        void cmbLabPrint_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.LabPrintName = cmbLabPrint.Text;
        }

        #region 标签打印事件
        void cmbLabPrintModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.ZkmModelName = cmbLabPrintModel.Text;
        }

        void txtLabPrintport_TextChanged(object sender, EventArgs e)
        {
            // Trimmed so the port compared in RestartPrint and written to the INI file carries no
            // surrounding spaces.
            setupSet.setupPrintSet.LabPrintPort = txtLabPrintport.Text.Trim();
        }

        /// <summary>
        /// 实现command模型的保存功能
        /// </summary>
        private void btnSaveLabPrint_Click(object sender, EventArgs e)
        {
            // Creates a style by copying the chosen template file to a file named after the
            // entered style name.
            try
            {
                //判断文件夹是否存在

                string AppDir = CurProc.AppDir;
                string folderpath = Path.Combine(AppDir, "Print", "PrintZKMModel");
                if (!Directory.Exists(folderpath))
                {
                    Directory.CreateDirectory(folderpath);
                }
                string modelName = txtLabModelName.Text.Trim();
                string modelFilepath = Path.Combine(folderpath, modelName);
                string selectModelName = cmbNewLabPrintModel.Text;
                string selectModelfilepath = Path.Combine(folderpath, selectModelName);
                //判断模板是否存在
                if (string.IsNullOrWhiteSpace(modelName))
                {
                    MessageBoxEx.Show("请输入样式名称！","",false);
                    txtLabModelName.Focus();
                    return;
                }
                // The checks run in order: empty name, name already taken, a dot, a listed special
                // character, no template chosen; the first failure shows a message and stops, so
                // "a.b" is refused for its dot and "sale#1" for its '#'.
                if (File.Exists(modelFilepath))
                {
                    MessageBoxEx.Show("样式名已存在，请重新输入！", "", false);
                    return;
                }
                if (modelName.Contains("."))
                {
                    MessageBoxEx.Show("样式名不能包含.请重新确认", "", false);
                    return;
                }
                //判断特殊字符
                Regex regex = new Regex(@"[`~!@#$%^&()=+,./<>！@#￥%……&*（）｛｝【】《》？，。]");
                if (regex.IsMatch(modelName))
                {
                    MessageBoxEx.Show("特殊字符无法保存，请重新输入！", "",false);
                    return;
                }
                if (string.IsNullOrWhiteSpace(cmbNewLabPrintModel.Text))
                {
                    MessageBoxEx.Show("请选择模板！","",false);
                    cmbNewLabPrintModel.Focus();
                    return;
                }
                // Copy does not overwrite, and any exception lands in the catch and is logged; on
                // success the lists are reloaded with the new style selected, the name box is
                // cleared and the panel hidden.
                File.Copy(selectModelfilepath, modelFilepath);
                GetLabPrintModel(txtLabModelName.Text.Trim());
                txtLabModelName.Text = "";
                pnlAddLabModel.Visible = false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignZKM), ex);
            }
        }
        #endregion
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Hands the settings to any GetSetupSet subscriber first; Close then raises
            // FormClosing, which saves Config.xml.
            DoSetSetupSet(setupSet);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Runs for every way the form closes, so settings are saved even when GetSetupSet is not
        /// raised; save failures are only logged.
        /// </summary>
        private void FrmDesignZKM_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (setupSet != null)
                {
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignZKM), ex);
            }
        }

        private void DoSetSetupSet(SetupSet set_up)
        {
            // With no subscriber nothing is raised.
            if (GetSetupSet != null) this.GetSetupSet(set_up);
        }

        //删除样式
        private void btnDeleteStyle_Click(object sender, EventArgs e)
        {
            try
            {
                // The name is lower-cased, so any casing of default is refused, and the
                // lower-cased name is then used for the file path and the success message.
                string sName = cmbLabPrintModel.Text.ToLower();
                if (sName == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能删除！", "", false);
                    return;
                }
                if (string.IsNullOrWhiteSpace(sName))
                {
                    MessageBoxEx.Show("请选择您要删除的样式！", "", false);
                    return;
                }
                string AppDir = CurProc.AppDir;
                string folderpath = Path.Combine(AppDir, "Print", "PrintZKMModel");
                string tempPath = Path.Combine(folderpath, sName);
                if (!File.Exists(tempPath))
                {
                    MessageBoxEx.Show("您要删除的样式不存在,请确认！", "", false);
                    return;
                }
                File.Delete(tempPath);
                // After deletion both lists are reloaded with default selected.
                GetLabPrintModel("default");
                MessageBoxEx.Show("删除" + sName + "样式成功!", "",false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignZKM), ex);
            }
        }

        private void btnIn_Click(object sender, EventArgs e)
        {
            if (openFileDia.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string AppDir = CurProc.AppDir;
                string folderpath = Path.Combine(AppDir, "Print", "PrintZKMModel");
                string tempSelectFilePath = openFileDia.FileName;
                string tempPath = Path.Combine(folderpath, Path.GetFileName(tempSelectFilePath));
                // Only extension-less files are accepted, matching how styles are stored; a name
                // containing a dot gets a message and nothing is copied.
                if (openFileDia.SafeFileName.Contains("."))
                {
                    MessageBoxEx.Show("您选择的文件不符合要求，请选择文件类型的文件","",false);
                }
                else
                {
                    if (File.Exists(tempPath))
                    {
                        // Overwriting an existing style needs confirmation, and Cancel is the
                        // default button.
                        DialogResult result = MessageBoxEx.Show(this, "模板文件名已存在，您是否覆盖以前的模板文件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false);
                        if (result != DialogResult.OK)
                        {
                            return;
                        }
                    }
                    string tempSafeSelectFileName = openFileDia.SafeFileName;
                    // The file keeps its own name in the style folder, and the lists are reloaded
                    // with the imported style selected.
                    File.Copy(tempSelectFilePath, tempPath, true);
                    GetLabPrintModel(tempSafeSelectFileName);
                    MessageBoxEx.Show("模版导入成功!","",false);
                }
            }
        }

        private void btnExprot_Click(object sender, EventArgs e)
        {
            try
            {
                string AppDir = CurProc.AppDir;
                string folderpath = Path.Combine(AppDir, "Print", "PrintZKMModel");
                // Exports the style shown in the main list by copying its file to the chosen path,
                // overwriting any file there; a missing source file throws and is logged.
                string tempPath = Path.Combine(folderpath, cmbLabPrintModel.Text);
                if (saveFileDia.ShowDialog() == DialogResult.OK)
                {
                    string tempSelectFilePath = saveFileDia.FileName;
                    File.Copy(tempPath, tempSelectFilePath, true);
                    MessageBoxEx.Show("模版导出成功!","",false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDesignZKM), ex);
            }
        }

        private void FrmDesignZKM_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees these keys before the focused control: F1
            // imports, F2 exports, and Esc closes through the same path as the return button.
            if (e.KeyCode == Keys.F1)
                btnIn_Click(sender, e);
            else if (e.KeyCode == Keys.F2)
                btnExprot_Click(sender, e);
            else if (e.KeyCode == Keys.Escape)
                btnClose_Click(sender, e);
        }
    }
}
