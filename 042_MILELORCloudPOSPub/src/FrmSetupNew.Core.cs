// Written for the build: the members of the settings screen that its other files use and no
// part holds (its fields, constructor and Load, the page switching, the loading of the saved
// settings into the pages, and the handlers that AddButtonEvent hooks). Where the older edition
// of this screen (FrmSetup) holds a member, it is taken over from there; the option handlers copy
// their control into setupSet like the ones in FrmSetupNew.PayTypes.cs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IWshRuntimeLibrary;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using File = System.IO.File;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSetupNew : FrmBase
    {
        /// <summary>
        /// 前台参数配置(本窗口编辑的副本，关闭时保存到Config.xml)
        /// </summary>
        private SetupSet setupSet;
        /// <summary>
        /// 收银设备选项(SelOption.xml)
        /// </summary>
        private SelOption seloption;
        /// <summary>
        /// 打印模板上传下载
        /// </summary>
        private MILELOR.Tools.BLL.BizNewPrintDownUp bizNewPrint = new MILELOR.Tools.BLL.BizNewPrintDownUp();
        /// <summary>
        /// 默认可见的支付方式(卡号). No part shows which card numbers these are, so the list
        /// starts empty and every method can be moved between the lists.
        /// </summary>
        private List<string> DefaultShowPay = new List<string>();
        /// <summary>
        /// 固定快捷键的支付方式(卡号). No part shows which card numbers these are, so the list
        /// starts empty and every method can be given a hotkey.
        /// </summary>
        private List<string> DefaultHotPay = new List<string>();

        public FrmSetupNew()
        {
            InitializeComponent();
            setupSet = SysPara.Instance;
            seloption = (SelOption)Xml.Load(typeof(SelOption), "SelOption.xml") ?? new SelOption();
        }

        /// <summary>
        /// Loads the saved settings into the pages before AddButtonEvent hooks their handlers, so
        /// loading raises none of the click handlers.
        /// </summary>
        private void FrmSetup_Load(object sender, EventArgs e)
        {
            try
            {
                if (setupSet.setupFoodSet == null) setupSet.setupFoodSet = new SetupFoodSet();
                if (setupSet.setupVideoSet == null) setupSet.setupVideoSet = new SetupVideoSet();
                if (setupSet.SelScaleShow == null) setupSet.SelScaleShow = new SelScaleSet();
                if (setupSet.PayTypeSetUp == null) setupSet.PayTypeSetUp = new PayTypeSetUp();
                if (setupSet.setupNewMainSet == null) setupSet.setupNewMainSet = new SetupNewMainSet();
                PrintSetOption(setupSet.setupPrintSet.PrintType, setupSet.setupPrintSet.PrinterMold);
                SelPrintPost(setupSet.setupPrintSet.PrintType, setupSet.setupPrintSet.SelIndex);
                GuestShowSetOption(setupSet.setupMoneyBox.SelecdGuestDvType, setupSet.setupMoneyBox.SeledShowDevice);
                btnExcomm.Checked = true;
                ShowSetOpPage();
                GetGridStyle();
                GetFunCGridStyle();
                AddButtonEvent();
                DrawTextPage();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// 隐藏所有设置页
        /// </summary>
        private void HidePnlMain()
        {
            foreach (Control page in pnlMain.Controls)
            {
                page.Visible = false;
            }
        }

        /// <summary>
        /// 显示常规设置页(先把保存的参数装入各设置页)
        /// </summary>
        private void ShowSetOpPage()
        {
            LoadSetting();
            HidePnlMain();
            panelSetupOPNew.Dock = DockStyle.Fill;
            panelSetupOPNew.Visible = true;
        }

        private void btnExcomm_Click(object sender, EventArgs e)
        {
            HidePnlMain();
            panelSetupOPNew.Dock = DockStyle.Fill;
            panelSetupOPNew.Visible = true;
        }

        private void btnPageSet_Click(object sender, EventArgs e)
        {
            HidePnlMain();
            pnlPageSet.Dock = DockStyle.Fill;
            pnlPageSet.Visible = true;
        }

        private void bntMoneyBox_Click(object sender, EventArgs e)
        {
            HidePnlMain();
            this.pnlMoneyBoxSet.Dock = DockStyle.Fill;
            this.pnlMoneyBoxSet.Visible = true;
        }

        private void btnElebalance_Click(object sender, EventArgs e)
        {
            HidePnlMain();
            this.pnlElebalance.Dock = DockStyle.Fill;
            this.pnlElebalance.Visible = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 保存前台参数配置
        /// </summary>
        private void SaveConfig()
        {
            try
            {
                setupSet.Save();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// Closes the given form on this form's UI thread (worker threads may not touch controls).
        /// </summary>
        private void FrmWait(Form frm)
        {
            this.Invoke(new ThreadStart(() =>
            {
                frm.Close();
            }));
        }

        /// <summary>
        /// 发送消息(本机打印服务)
        /// </summary>
        private string Sender(string url, string param)
        {
            return Post.Sender(url, param);
        }

        /// <summary>
        /// 启动打印服务(bwWebDriveSrv,同道/条码/标签打印模板设计用)
        /// </summary>
        private void StartPrint()
        {
            try
            {
                if (!UtilityHandler.ExistPro("bwWebDriveSrv"))
                {
                    string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                    if (File.Exists(path))
                        Process.Start(path);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// 重启打印服务,使其用上刚设置的端口
        /// </summary>
        private void RestartPrint()
        {
            try
            {
                foreach (Process process in Process.GetProcessesByName("bwWebDriveSrv"))
                {
                    process.Kill();
                    process.WaitForExit();
                }
                StartPrint();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        #region 打印机
        /// <summary>
        /// Repaints the four printer-mode labels; only the selected mode is highlighted, with an
        /// optional detail such as a port name in brackets.
        /// </summary>
        private void PrintSetOption(PrintMode option, string strvalue = "")
        {
            try
            {
                Label lbl = null;
                PnlPrintSet.lblPrintSet_serPost.Text = "串口打印机";
                PnlPrintSet.lblPrintSet_drivePost.Text = "USB驱动打印机、网络打印机";
                PnlPrintSet.lblPrintSet_nPost.Text = "无打印机";
                PnlPrintSet.lblPrintSet_parallelport.Text = "并口打印机";
                PnlPrintSet.lblPrintSet_serPost.ForeColor = Color.FromArgb(240, 240, 240);
                PnlPrintSet.lblPrintSet_drivePost.ForeColor = Color.FromArgb(240, 240, 240);
                PnlPrintSet.lblPrintSet_nPost.ForeColor = Color.FromArgb(240, 240, 240);
                PnlPrintSet.lblPrintSet_parallelport.ForeColor = Color.FromArgb(240, 240, 240);
                switch (option)
                {
                    case PrintMode.SerialPortPrint:
                        PnlPrintSet.lblPrintSet_serPost.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = PnlPrintSet.lblPrintSet_serPost;
                        break;
                    case PrintMode.TSCPrint:
                        PnlPrintSet.lblPrintSet_drivePost.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = PnlPrintSet.lblPrintSet_drivePost;
                        break;
                    case PrintMode.DefaultPrint:
                        PnlPrintSet.lblPrintSet_nPost.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = PnlPrintSet.lblPrintSet_nPost;
                        break;
                    case PrintMode.ParallelPort:
                        PnlPrintSet.lblPrintSet_parallelport.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = PnlPrintSet.lblPrintSet_parallelport;
                        break;
                }
                if (lbl != null)
                {
                    if (!string.IsNullOrEmpty(strvalue))
                    {
                        lbl.Text = lbl.Text + "[" + strvalue + "]";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// Refills the port list for the chosen mode: installed printers for the driver mode,
        /// LPT1-6 for parallel and COM1-6 for serial.
        /// </summary>
        private void SelPrintPost(PrintMode option, int selIndex)
        {
            this.PnlPrintSet.cmbPrintList.Items.Clear();
            this.PnlPrintSet.cmbPrintList.Text = "";
            switch (option)
            {
                case PrintMode.DefaultPrint:
                    break;
                case PrintMode.TSCPrint:
                    PrintList();
                    break;
                case PrintMode.ParallelPort:
                    for (int i = 1; i <= 6; i++)
                    {
                        PnlPrintSet.cmbPrintList.Items.Add("LPT" + i.ToString());
                    }
                    if (selIndex >= 0 && selIndex < 6) this.PnlPrintSet.cmbPrintList.SelectedIndex = selIndex;
                    break;
                case PrintMode.SerialPortPrint:
                    for (int i = 1; i <= 6; i++)
                    {
                        PnlPrintSet.cmbPrintList.Items.Add("COM" + i.ToString());
                    }
                    if (selIndex >= 0 && selIndex < 6) this.PnlPrintSet.cmbPrintList.SelectedIndex = selIndex;
                    break;
            }
        }

        private void rbtNormalPrint_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.IsNormalPrint = PnlPrintSet.rbtNormalPrint.Checked;
            ShowPrintModeRows();
        }

        private void rbtTDPrint_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.IsNormalPrint = PnlPrintSet.rbtNormalPrint.Checked;
            ShowPrintModeRows();
        }

        private void chkIsPrint_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.IsPrint = PnlPrintSet.chkIsPrint.Checked;
            if (SysPara.Trade == PosTrade.ResCafe)
                PnlPrintSet.rbtNormalPrint.Visible = PnlPrintSet.chkIsPrint.Checked;
            else
                PnlPrintSet.rbtNormalPrint.Visible = PnlPrintSet.rbtTDPrint.Visible = PnlPrintSet.chkIsPrint.Checked;
        }

        /// <summary>
        /// Shows the port rows in normal print mode and the shared-ticket rows in shared-ticket
        /// mode, as AddButtonEvent does when the screen opens.
        /// </summary>
        private void ShowPrintModeRows()
        {
            PnlPrintSet.pnlPrintSet_nport.Visible
              = PnlPrintSet.pnlPrintSet_sport.Visible
              = PnlPrintSet.pnlPrintSet_pport.Visible
              = PnlPrintSet.pnlPrintSet_dport.Visible
              = PnlPrintSet.panelLine8.Visible
              = PnlPrintSet.panelLine9.Visible
              = PnlPrintSet.panelLine10.Visible
              = PnlPrintSet.panelLine11.Visible = PnlPrintSet.rbtNormalPrint.Checked;
            PnlPrintSet.panelLine3.Visible
                = PnlPrintSet.panelLine5.Visible
                = PnlPrintSet.panelLine2.Visible
                = PnlPrintSet.pnlTDPrintName.Visible
                = PnlPrintSet.panelLine1.Visible
                = PnlPrintSet.pnlTDPrintMode.Visible
                = PnlPrintSet.pnlTDPrintNum.Visible
                = PnlPrintSet.lblTDTitle.Visible = PnlPrintSet.rbtTDPrint.Checked;
            PnlPrintSet.pnlAddTDModel.Visible = PnlPrintSet.rbtTDPrint.Checked;
        }

        /// <summary>
        /// Saves the settings first, so the test print goes through the printer now on screen.
        /// </summary>
        private void btnTestPrint_Click(object sender, EventArgs e)
        {
            SaveConfig();
            try
            {
                StringBuilder sText = new StringBuilder();
                sText.Append("0123456798 \n");
                sText.Append("abcdefg \n");
                sText.Append("hijklmn \n");
                sText.Append("opqrstuvwxyz \n");
                sText.Append("打印结束 \n");
                string errMsg = string.Empty;
                MILELOR.Cloud.POS.ControlEx.FrmWait frmWait = new MILELOR.Cloud.POS.ControlEx.FrmWait("加载中，请稍等...");
                bool finish = false;
                bool print = false;
                int claimed = 0;
                Thread thd = new Thread(new ThreadStart(() =>
                {
                    if (!Printer.Print("DemoSoft打印测试", Utils.ToStringEx(sText, false), null, ref errMsg))
                    {
                        if (Interlocked.CompareExchange(ref claimed, 1, 0) != 0) return;
                        FrmWait(frmWait);
                        finish = true;
                        MessageBoxEx.Show(this, "打印失败，失败原因：" + errMsg);
                    }
                    else
                    {
                        if (Interlocked.CompareExchange(ref claimed, 1, 0) != 0) return;
                        FrmWait(frmWait);
                        MessageBoxEx.Show(this, "打印成功");
                        print = true;
                    }
                }));
                new Task(new Action(() =>
                {
                    DateTime dtBegin = DateTime.Now;
                    while (true)
                    {
                        if (finish || print)
                        {
                            break;
                        }
                        if ((DateTime.Now - dtBegin).Seconds > 5 && !print)
                        {
                            if (Interlocked.CompareExchange(ref claimed, 1, 0) != 0)
                            {
                                break;
                            }
                            this.Invoke(new ThreadStart(() =>
                            {
                                MessageBoxEx.Show(this, "打印超时，请检查打印机设置");
                                if (thd != null)
                                {
                                    thd.Abort();
                                }
                                finish = true;
                                FrmWait(frmWait);
                            }));
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                })).Start();
                thd.IsBackground = true;
                thd.Start();
                frmWait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }
        #endregion

        #region 同道打印模板
        private const string TDModelFolder = "PrintTDModel";
        private const string OrderDHModelFolder = "TDOrderGoods";
        private const string OrderQHModelFolder = "TDPickUpGoods";

        /// <summary>
        /// 获取同道打印机(已安装的打印机)
        /// </summary>
        private void GetTDPrint(string printName)
        {
            PrintDocument doc = new PrintDocument();
            string nowPath = doc.PrinterSettings.PrinterName;
            PnlPrintSet.cmbTDPrint.Items.Clear();
            foreach (string Pnames in PrinterSettings.InstalledPrinters)
            {
                PnlPrintSet.cmbTDPrint.Items.Add(Pnames);
            }
            if (PnlPrintSet.cmbTDPrint.Items.Count > 0)
            {
                PnlPrintSet.cmbTDPrint.Text = string.IsNullOrEmpty(printName) ? nowPath : printName;
            }
        }

        /// <summary>
        /// Lists the template files of Print\&lt;folder&gt; beside the program into the combo and
        /// selects the saved name, or "default".
        /// </summary>
        private void GetTDModelList(ComboBox cmb, string folder, string modelName)
        {
            try
            {
                string dir = CurProc.AppDir;
                string path = Path.Combine(dir, "Print", folder);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                cmb.Items.Clear();
                foreach (string file in Directory.GetFiles(path))
                {
                    cmb.Items.Add(Path.GetFileName(file));
                }
                if (cmb.Items.Count > 0)
                {
                    cmb.Text = string.IsNullOrEmpty(modelName) ? "default" : modelName;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        private void GetTDPrintModel(string modelName)
        {
            GetTDModelList(PnlPrintSet.cmbTDPrintModel, TDModelFolder, modelName);
        }

        private void GetOrderDHTDPrintModel(string modelName)
        {
            GetTDModelList(PnlPrintSet.cmbOrderDHTDPrintModel, OrderDHModelFolder, modelName);
        }

        private void GetOrderQHTDPrintModel(string modelName)
        {
            GetTDModelList(PnlPrintSet.cmbOrderQHTDPrintModel, OrderQHModelFolder, modelName);
        }

        /// <summary>
        /// 同道小票模板设计: sends the template with the sale fields to the local print service's
        /// designer (command 19, as the order-goods and pick-up designers do) and writes the
        /// layout it returns back to the template file.
        /// </summary>
        private void btnDesignTDModel_Click(object sender, EventArgs e)
        {
            try
            {
                string strTemplateName = PnlPrintSet.cmbTDPrintModel.Text;
                if (strTemplateName == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能设计！");
                    return;
                }
                if (string.IsNullOrWhiteSpace(strTemplateName))
                {
                    MessageBoxEx.Show("请选择样式！");
                    return;
                }
                this.TopMost = false;
                StartPrint();
                RestartPrint();
                this.Hide();
                string strPath = CurProc.AppDir;
                string strPrintPath = Path.Combine(strPath, "Print", TDModelFolder);
                if (!Directory.Exists(strPrintPath))
                {
                    Directory.CreateDirectory(strPrintPath);
                }
                string strTemplateXml = string.Empty;
                string tempPath = Path.Combine(strPrintPath, strTemplateName);
                if (File.Exists(tempPath))
                {
                    StreamReader sr = File.OpenText(tempPath);
                    strTemplateXml = sr.ReadLine();
                    sr.Close();
                }
                string strUrl = "http://127.0.0.1:" + this.PnlPrintSet.txtTDPrintport.Text.Trim() + "/";
                string strPrintName = this.PnlPrintSet.cmbTDPrint.Text;
                StringBuilder sbxml = new StringBuilder();
                sbxml.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                sbxml.Append("<bwWebDriveSrv>");
                sbxml.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sbxml.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                sbxml.Append("<CmmdTxt>");
                sbxml.AppendFormat("<CDATAText>{0}</CDATAText>", strTemplateXml);
                sbxml.AppendFormat("<Dataset PrintType='{0}' Printer='{1}'>", "2", System.Security.SecurityElement.Escape(strPrintName));
                string tradeCode = "Business";
                switch (SysPara.Trade)
                {
                    case PosTrade.Restaurant:
                        tradeCode = "Food";
                        break;
                    case PosTrade.Clothing:
                        tradeCode = "Clothing";
                        break;
                    case PosTrade.SelfService:
                        tradeCode = "SelfService";
                        break;
                }
                try
                {
                    DataTable myTable1 = new BizCommon().GetTabFieldDesc(tradeCode);
                    foreach (string strTableName in myTable1.AsEnumerable().Select(r => Utils.ToStringEx(r["table_name"])).Distinct())
                    {
                        sbxml.AppendFormat("<{0}>", strTableName);
                        sbxml.Append("<Fields>");
                        foreach (DataRow r in myTable1.AsEnumerable().Where(r => Utils.ToStringEx(r["table_name"]) == strTableName))
                        {
                            sbxml.Append("<Field>");
                            sbxml.AppendFormat("<EName>{0}</EName>", Utils.ToStringEx(r["field_name"]));
                            sbxml.AppendFormat("<CName>{0}</CName>", Utils.ToStringEx(r["field_desc"]));
                            sbxml.AppendFormat("<DataType>{0}</DataType>", Utils.ToStringEx(r["data_type"]));
                            sbxml.Append("</Field>");
                        }
                        sbxml.Append("</Fields>");
                        sbxml.AppendFormat("</{0}>", strTableName);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmSetupNew), ex);
                }
                sbxml.Append("</Dataset>");
                sbxml.Append("</CmmdTxt>");
                sbxml.Append("</CmmdInfo>");
                sbxml.Append("</WebCommand>");
                sbxml.Append("</bwWebDriveSrv>");
                StringBuilder sb = new StringBuilder();
                Byte[] bytes = System.Text.Encoding.UTF8.GetBytes(sbxml.ToString());
                for (int i = 0; i < bytes.Length; i++)
                {
                    sb.Append("%" + bytes[i].ToString("x2"));
                }
                Thread t = new Thread(() =>
                {
                    try
                    {
                    string strJson = Sender(strUrl, "WebCommand=" + sb.ToString() + "&respon_type=json");
                    PrintModel o = JsonHelp.ToObject<PrintModel>(strJson);
                    string msg = string.Empty;
                    if (o != null && o.boolReturn)
                    {
                        msg = o.message;
                    }
                    else
                    {
                        return;
                    }
                    StreamWriter sw = File.CreateText(tempPath);
                    sw.WriteLine(msg);
                    sw.Close();
                    }
                    catch (Exception threadException)
                    {
                        Log.WriteLog(typeof(FrmSetupNew), threadException);
                    }
                });
                t.IsBackground = true;
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
            finally
            {
                this.Show();
            }
        }

        private void btnSaveTDModel_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.TDPrintModel = PnlPrintSet.cmbTDPrintModel.Text;
            SaveConfig();
            MessageBoxEx.Show(this, "保存成功!");
        }

        private void btnSaveOrderDHTDModel_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.OrderDHTDPrintModel = PnlPrintSet.cmbOrderDHTDPrintModel.Text;
            SaveConfig();
            MessageBoxEx.Show(this, "保存成功!");
        }

        private void btnSaveOrderQHTDModel_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.OrderQHTDPrintModel = PnlPrintSet.cmbOrderQHTDPrintModel.Text;
            SaveConfig();
            MessageBoxEx.Show(this, "保存成功!");
        }

        /// <summary>
        /// 导出配置格式: copies the chosen shared-ticket template file to a place the user picks.
        /// </summary>
        private void btnTDOutputStyle_Click(object sender, EventArgs e)
        {
            try
            {
                string printModel = PnlPrintSet.cmbTDPrintModel.Text;
                string dir = CurProc.AppDir;
                string path = Path.Combine(dir, "Print", TDModelFolder, printModel);
                if (string.IsNullOrWhiteSpace(printModel) || !File.Exists(path))
                {
                    MessageBoxEx.Show("请选择您要导出的样式！");
                    return;
                }
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.FileName = printModel;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        File.Copy(path, dlg.FileName, true);
                        MessageBoxEx.Show("导出" + printModel + "样式成功!");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// 导入配置格式: copies a template file into the shared-ticket template folder.
        /// </summary>
        private void btnTDInputStyle_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        string dir = CurProc.AppDir;
                        string foldPath = Path.Combine(dir, "Print", TDModelFolder);
                        if (!Directory.Exists(foldPath))
                        {
                            Directory.CreateDirectory(foldPath);
                        }
                        string printModel = Path.GetFileName(dlg.FileName);
                        File.Copy(dlg.FileName, Path.Combine(foldPath, printModel), true);
                        GetTDPrintModel(printModel);
                        MessageBoxEx.Show("导入" + printModel + "样式成功!");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }
        #endregion

        #region 小票设置
        /// <summary>
        /// The page width is stored straight away; the preview is redrawn afterwards.
        /// </summary>
        private void ndExPageSet_pageWd_NumerClick()
        {
            try
            {
                this.setupSet.setupPrintPageSet.PageWidth = pnlPageSet.ndExPageSet_pageWd.Value;
                DrawTextPage();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// Column width edit: if the widths no longer fit the page or the value is negative, the
        /// stored width is restored; otherwise the preview is redrawn and the width stored. The
        /// other column widths below follow the same rule.
        /// </summary>
        private void ndExPageSet_namewd_NumerLeave()
        {
            try
            {
                if (!ChkPageWidth() || pnlPageSet.ndExPageSet_namewd.Value < 0)
                {
                    pnlPageSet.ndExPageSet_namewd.Value = setupSet.setupPrintPageSet.NameWidth;
                    pnlPageSet.ndExPageSet_namewd.Focus();
                    return;
                }
                DrawTextPage();
                this.setupSet.setupPrintPageSet.NameWidth = pnlPageSet.ndExPageSet_namewd.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        private void ndExPageSet_qtyWd_NumerLeave()
        {
            try
            {
                if (!ChkPageWidth() || pnlPageSet.ndExPageSet_qtyWd2.Value < 0)
                {
                    pnlPageSet.ndExPageSet_qtyWd2.Value = setupSet.setupPrintPageSet.QtyWidth;
                    pnlPageSet.ndExPageSet_qtyWd2.Focus();
                    return;
                }
                DrawTextPage();
                this.setupSet.setupPrintPageSet.QtyWidth = pnlPageSet.ndExPageSet_qtyWd2.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        private void ndExPageSet_orgPriceWd_NumerClick()
        {
            try
            {
                if (!ChkPageWidth() || pnlPageSet.ndExPageSet_orgPriceWd.Value < 0)
                {
                    pnlPageSet.ndExPageSet_orgPriceWd.Value = setupSet.setupPrintPageSet.OrgPriceWidth;
                    pnlPageSet.ndExPageSet_orgPriceWd.Focus();
                    return;
                }
                DrawTextPage();
                this.setupSet.setupPrintPageSet.OrgPriceWidth = pnlPageSet.ndExPageSet_orgPriceWd.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        private void ndExPageSet_priceWd_NumerLeave()
        {
            try
            {
                if (!ChkPageWidth() || pnlPageSet.ndExPageSet_priceWd.Value < 0)
                {
                    pnlPageSet.ndExPageSet_priceWd.Value = setupSet.setupPrintPageSet.PriceWidth;
                    pnlPageSet.ndExPageSet_priceWd.Focus();
                    return;
                }
                DrawTextPage();
                this.setupSet.setupPrintPageSet.PriceWidth = pnlPageSet.ndExPageSet_priceWd.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        private void ndExPageSet_sumMoneyWd_NumerLeave()
        {
            try
            {
                if (!ChkPageWidth() || pnlPageSet.ndExPageSet_sumMoneyWd.Value < 0)
                {
                    pnlPageSet.ndExPageSet_sumMoneyWd.Value = setupSet.setupPrintPageSet.SumMoneyWidth;
                    pnlPageSet.ndExPageSet_sumMoneyWd.Focus();
                    return;
                }
                DrawTextPage();
                this.setupSet.setupPrintPageSet.SumMoneyWidth = pnlPageSet.ndExPageSet_sumMoneyWd.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        private void ndExPageSet_barcodewd_NumerLeave()
        {
            try
            {
                if (!ChkPageWidth() || pnlPageSet.ndExPageSet_barcodewd.Value < 0)
                {
                    pnlPageSet.ndExPageSet_barcodewd.Value = setupSet.setupPrintPageSet.BarcodeWidth;
                    pnlPageSet.ndExPageSet_barcodewd.Focus();
                    return;
                }
                DrawTextPage();
                this.setupSet.setupPrintPageSet.BarcodeWidth = pnlPageSet.ndExPageSet_barcodewd.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        private void ndExPageSet_subnowd_NumerClick()
        {
            try
            {
                if (!ChkPageWidth() || pnlPageSet.ndExPageSet_subnowd.Value < 0)
                {
                    pnlPageSet.ndExPageSet_subnowd.Value = setupSet.setupPrintPageSet.SubnoWidth;
                    pnlPageSet.ndExPageSet_subnowd.Focus();
                    return;
                }
                DrawTextPage();
                this.setupSet.setupPrintPageSet.SubnoWidth = pnlPageSet.ndExPageSet_subnowd.Value;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        private void ndExPageSet_namewd_NumerClick()
        {
            ndExPageSet_namewd_NumerLeave();
        }

        private void ndExPageSet_qtyWd_NumerClick()
        {
            ndExPageSet_qtyWd_NumerLeave();
        }

        private void ndExPageSet_priceWd_NumerClick()
        {
            ndExPageSet_priceWd_NumerLeave();
        }

        private void ndExPageSet_sumMoneyWd_NumerClick()
        {
            ndExPageSet_sumMoneyWd_NumerLeave();
        }

        private void txtCutPaper_TextChanged(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.CutPaperCmd = pnlPageSet.txtCutPaper.Text.Trim();
        }

        private void txtBigTItile_TextChanged(object sender, EventArgs e)
        {
            this.setupSet.setupPrintPageSet.BigTItileCmd = pnlPageSet.txtBigTItile.Text.Trim();
        }

        private void btnCutPaper_Click(object sender, EventArgs e)
        {
            ControlEx.ShowKeyBorard.ShowKeyborad(this, pnlPageSet.txtCutPaper);
        }

        private void btnBigTItile_Click(object sender, EventArgs e)
        {
            ControlEx.ShowKeyBorard.ShowKeyborad(this, pnlPageSet.txtBigTItile);
        }

        /// <summary>
        /// 选择小票打印图片
        /// </summary>
        private void btnPrintImg_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "图片|*.bmp;*.jpg;*.jpeg;*.png";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    pnlPageSet.txtPrintImg.Text = dlg.FileName;
                    setupSet.setupPrintPageSet.PrintImgUrl = dlg.FileName;
                    DrawTextPage();
                }
            }
        }
        #endregion

        #region 常规设置
        /// <summary>
        /// 开机自动启动: a shortcut to this program in the user's Startup folder.
        /// </summary>
        private string SelfStartLink
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".lnk"); }
        }

        private void chkIsSelfStart_Click(object sender, EventArgs e)
        {
            try
            {
                if (panelSetupOPNew.chkIsSelfStart.Checked)
                {
                    object shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell"));
                    IWshShortcut shortcut = (IWshShortcut)shell.GetType().InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, shell, new object[] { SelfStartLink });
                    shortcut.TargetPath = Application.ExecutablePath;
                    shortcut.WorkingDirectory = Application.StartupPath;
                    shortcut.Save();
                }
                else if (File.Exists(SelfStartLink))
                {
                    File.Delete(SelfStartLink);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// The customer-display sub-settings are enabled only while the display is switched on.
        /// </summary>
        private void chkIsUseDis_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsUserDis = panelSetupOPNew.chkIsUseDis.Checked;
            bool on = setupSet.setupOpSet.IsUserDis;
            this.panelSetupOPNew.TxtDis_X.Enabled = on;
            this.panelSetupOPNew.TxtDis_Y.Enabled = on;
            this.panelSetupOPNew.txtDis_FontSize.Enabled = on;
            this.panelSetupOPNew.txtLeftWidth.Enabled = on;
            this.panelSetupOPNew.chkDisNameWrap.Enabled = on;
            this.panelSetupOPNew.lblShowItemPic.Visible = on;
            this.panelSetupOPNew.chkIsShowItemPic.Visible = on;
            this.panelSetupOPNew.lblShowItemOrg.Visible = on;
            this.panelSetupOPNew.chkIsShowItemOrg.Visible = on;
            this.panelSetupOPNew.pnlSelfImg.Visible = on;
            this.panelSetupOPNew.pnlMedia.Visible = on;
            this.panelSetupOPNew.pnlSerial.Visible = on;
        }

        private void chkAllCookies_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAllCookies = panelSetupOPNew.chkAllCookies.Checked;
            panelSetupOPNew.btnReLoadCookies.Visible = panelSetupOPNew.chkAllCookies.Checked;
            if (panelSetupOPNew.chkAllCookies.Checked)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() => BizCookiesData.LoadCookies());
            }
            else
            {
                System.Threading.Tasks.Task.Factory.StartNew(() => BizCookiesData.RemoveCookies());
            }
        }

        /// <summary>
        /// Clearing the database needs the user's confirmation and then authorization "AG".
        /// </summary>
        private void btnClearData_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult reslut = MessageBoxEx.Show(this, "您确定要清除所有数据吗？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (reslut == DialogResult.Yes)
                {
                    Boolean bolPost = AuthOper.Authorized("AG", "", "");
                    if (!bolPost)
                    {
                        return;
                    }
                    BizSystem.ClearDb("");
                    MessageBoxEx.Show(this, "清除数据完成，软件将关闭！！");
                    KillPro("MILELOR.Cloud.POS");
                    KillPro("MILELOR.Cloud.POS.Food");
                    KillPro("MILELOR.Cloud.POS.Clothing");
                    KillPro("MILELOR.Cloud.POS.Farm");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        private void KillPro(string proname)
        {
            try
            {
                foreach (Process process in Process.GetProcesses())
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
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// 选择副屏左下角的自定义图片
        /// </summary>
        private void btnSelfImg_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "图片|*.bmp;*.jpg;*.jpeg;*.png";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    panelSetupOPNew.txtSelfImg.Text = dlg.FileName;
                    setupSet.setupOpSet.SelfImgUrl = dlg.FileName;
                }
            }
        }

        /// <summary>
        /// 选择本地视频(avi|wmv|mp4|mov)
        /// </summary>
        private void btnMedia_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "视频|*.avi;*.wmv;*.mp4;*.mov";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    panelSetupOPNew.txbMedia.Text = dlg.FileName;
                    setupSet.setupOpSet.MediaUrl = dlg.FileName;
                }
            }
        }

        /// <summary>
        /// 选择商城订单提示音频(wav)
        /// </summary>
        private void btnSound_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "音频|*.wav";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    panelSetupOPNew.txtSoundMedia.Text = dlg.FileName;
                    setupSet.setupOpSet.SoundPath = dlg.FileName;
                }
            }
        }

        /// <summary>
        /// 商品名称字体
        /// </summary>
        private void btnNameFont_Click(object sender, EventArgs e)
        {
            using (FontDialog dlg = new FontDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    setupSet.setupOpSet.ItemNameFont = new FontConverter().ConvertToInvariantString(dlg.Font);
                }
            }
        }
        #endregion

        #region 钱箱客显
        /// <summary>
        /// Highlights the chosen customer-display option ("Num", "EN", "none" or "ZH"), with the
        /// chosen device in brackets.
        /// </summary>
        private void GuestShowSetOption(string option, string strvalue = "")
        {
            try
            {
                Label lbl = null;
                this.pnlMoneyBoxSet.lblGuestShow_none.Text = "无客显设备";
                this.pnlMoneyBoxSet.lblGuestShow_num.Text = "数字客显:";
                this.pnlMoneyBoxSet.lblGuestShow_ZH.Text = "中文客显:";
                this.pnlMoneyBoxSet.lblGusetShow_EN.Text = "英文客显:";
                this.pnlMoneyBoxSet.lblGuestShow_none.ForeColor = Color.FromArgb(240, 240, 240);
                this.pnlMoneyBoxSet.lblGuestShow_num.ForeColor = Color.FromArgb(240, 240, 240);
                this.pnlMoneyBoxSet.lblGuestShow_ZH.ForeColor = Color.FromArgb(240, 240, 240);
                this.pnlMoneyBoxSet.lblGusetShow_EN.ForeColor = Color.FromArgb(240, 240, 240);
                switch (option)
                {
                    case "Num":
                        this.pnlMoneyBoxSet.lblGuestShow_num.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = this.pnlMoneyBoxSet.lblGuestShow_num;
                        break;
                    case "EN":
                        this.pnlMoneyBoxSet.lblGusetShow_EN.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = this.pnlMoneyBoxSet.lblGusetShow_EN;
                        break;
                    case "none":
                        this.pnlMoneyBoxSet.lblGuestShow_none.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = this.pnlMoneyBoxSet.lblGuestShow_none;
                        break;
                    case "ZH":
                        this.pnlMoneyBoxSet.lblGuestShow_ZH.ForeColor = Color.FromArgb(168, 202, 2);
                        lbl = this.pnlMoneyBoxSet.lblGuestShow_ZH;
                        break;
                }
                if (lbl != null)
                {
                    if (!string.IsNullOrEmpty(strvalue))
                    {
                        lbl.Text = lbl.Text + "[" + strvalue + "]";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        /// <summary>
        /// Opens the device picker for one kind of customer display; the chosen device is stored
        /// with the kind and shown on the panel.
        /// </summary>
        private void SelGuestShow(string option, List<SelDeviceList> devices)
        {
            FrmSelOption frm = new FrmSelOption(devices);
            frm.BackSelValue += new Action<string>(value =>
            {
                GuestShowSetOption(option, value);
                setupSet.setupMoneyBox.SelecdGuestDvType = option;
                setupSet.setupMoneyBox.SeledShowDevice = value;
            });
            frm.ShowDialog();
        }

        private void pnlGuestShow_ZH_Click(object sender, EventArgs e)
        {
            SelGuestShow("ZH", seloption.DveZHGuserShow);
        }

        private void pnlGusetShow_EN_Click(object sender, EventArgs e)
        {
            SelGuestShow("EN", seloption.DveENGuserShow);
        }

        private void pnlGusetShow_num_Click(object sender, EventArgs e)
        {
            SelGuestShow("Num", seloption.DveNMGuserShow);
        }

        private void pnlGusetShow_none_Click(object sender, EventArgs e)
        {
            GuestShowSetOption("none");
            setupSet.setupMoneyBox.SelecdGuestDvType = "none";
            setupSet.setupMoneyBox.SeledShowDevice = "";
        }

        private void bntex7_Click(object sender, EventArgs e)
        {
            ControlEx.ShowKeyBorard.ShowKeyborad(this, pnlMoneyBoxSet.txtbMoneyBox_Cmd);
        }

        /// <summary>
        /// Saves the settings before opening the drawer, so the test uses the command and port
        /// now on the panel.
        /// </summary>
        private void bntTestMoneyBox_Click(object sender, EventArgs e)
        {
            try
            {
                SaveConfig();
                string errMsg = string.Empty;
                if (!MILELOR.Cloud.POS.Device.Cashbox.Open(ref errMsg))
                {
                    MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }
        #endregion

        #region 电子秤
        /// <summary>
        /// The flag selector appears only for scales named "力度"; the continuous option only for
        /// the two named models in the restaurant trade.
        /// </summary>
        private void lblSelDveScale_TextChanged(object sender, EventArgs e)
        {
            var name = this.pnlElebalance.lblSelDveScale.Text;
            this.pnlElebalance.lblFlag.Visible = this.pnlElebalance.cmbFlag.Visible = name.IndexOf("力度") != -1;
            this.pnlElebalance.lblContinue.Visible = this.pnlElebalance.cbIsContinue.Visible =
                (name.Equals("大华ACS-A") || name.Equals("PBX-OS2系列")) && SysPara.Trade == PosTrade.Restaurant;
        }

        private void pnlSelScale_Click(object sender, EventArgs e)
        {
            FrmSelOption frmSelDveScale = new FrmSelOption(seloption.DveScale);
            frmSelDveScale.BackSelValue += SelScaleBack;
            frmSelDveScale.ShowDialog();
        }

        private void SelScaleBack(string selDev)
        {
            pnlElebalance.lblSelDveScale.Text = selDev;
            setupSet.SelScaleShow.scalgeName = selDev;
        }

        /// <summary>
        /// Opens the scale item dialog with a sample item priced at 1, so the scale can be tested
        /// without a real product.
        /// </summary>
        private void bntex9_Click(object sender, EventArgs e)
        {
            MILELOR.Cloud.POS.Model.bi_item item = new MILELOR.Cloud.POS.Model.bi_item();
            item.item_name = "测试商品";
            item.sale_prc = 1;
            FrmScaleItem frmScaleItem = new FrmScaleItem(item, 1, 0);
            frmScaleItem.ShowDialog();
        }

        /// <summary>
        /// 运行AI识别: initialises the AI recognition with the saved settings and shows the result.
        /// </summary>
        private void bntRunenv_Click(object sender, EventArgs e)
        {
            SaveConfig();
            Result ret = BizAI.iniAi();
            MessageBoxEx.Show(this, ret.errMsg);
        }

        /// <summary>
        /// 设置AI识别: the chosen AI entry ("port、name") becomes the AI type the recognition uses.
        /// </summary>
        private void bntAISet_Click(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.AIType = pnlElebalance.cboAIList.Text;
            SaveConfig();
            MessageBoxEx.Show(this, "设置成功!");
        }
        #endregion

        #region 餐饮设置
        private void cbxIsKitchenPrint_Click(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.IsKitchenPrint = pnlFoodSetup.cbxIsKitchenPrint.Checked;
            pnlFoodSetup.pnlKitchenSrv.Visible = pnlFoodSetup.cbxIsKitchenPrint.Checked;
        }

        private void cbxIsPrintLabel_Click(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.IsLabelPrint = pnlFoodSetup.cbxIsPrintLabel.Checked;
            pnlFoodSetup.pnlPrintMode.Visible = pnlFoodSetup.pnlPrintName.Visible = pnlFoodSetup.pnlPrintTest.Visible = pnlFoodSetup.cbxIsPrintLabel.Checked;
        }

        /// <summary>
        /// 测试厨房联动打印: sends a test sheet to the kitchen print service.
        /// </summary>
        private void btnTestPrintKitchen_Click(object sender, EventArgs e)
        {
            SaveConfig();
            Result ret = new BizPrint().KitchenPrintData(new pos_master() { sheet_no = "测试单" }, new List<pos_detail>(), null, null);
            MessageBoxEx.Show(this, ret.bResult ? "打印成功" : "打印失败，失败原因：" + ret.errMsg);
        }

        /// <summary>
        /// 测试标签打印: prints one label of a sample item with the saved template.
        /// </summary>
        private void btnTestBarcode_Click(object sender, EventArgs e)
        {
            SaveConfig();
            string errMsg = string.Empty;
            List<pos_detail> details = new List<pos_detail>();
            details.Add(new pos_detail() { item_name = "测试商品", is_print = "1", item_flag = "01", sub_qty = 1 });
            if (BizPrintBarcode.Print(details, new List<pos_detailtaste>(), ref errMsg))
                MessageBoxEx.Show(this, "打印成功");
            else
                MessageBoxEx.Show(this, "打印失败，失败原因：" + errMsg);
        }

        private void btnDesignBarcode_Click(object sender, EventArgs e)
        {
            DesignLab(pnlFoodSetup.cmbBarcodeModel.Text, pnlFoodSetup.txtBarPrintport.Text.Trim(), pnlFoodSetup.cmbPrint.Text);
        }

        private void btnSaveBarcodeModel_Click(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.LabelPrintModelName = pnlFoodSetup.cmbBarcodeModel.Text;
            SaveConfig();
            MessageBoxEx.Show(this, "保存成功!");
        }
        #endregion

        #region 视频叠加
        private void cbxIsVideo_Click(object sender, EventArgs e)
        {
            setupSet.setupVideoSet.IsVideo = pnlVideoSet.cbxIsVideo.Checked;
            pnlVideoSet.pnlVideoSrv.Visible = pnlVideoSet.pnlVideoModel.Visible = pnlVideoSet.pnlClear.Visible = pnlVideoSet.cbxIsVideo.Checked;
        }
        #endregion

        #region 设置项
        /// <summary>
        /// Puts every saved setting into the control whose handler stores it, so the pages open
        /// showing the saved values.
        /// </summary>
        private void LoadSetting()
        {
            try
            {
                panelSetupOPNew.chkIsShowItem_size.Checked = setupSet.setupOpSet.IsShowItemSize;
                panelSetupOPNew.chkTJDBOnlyShowMain.Checked = setupSet.setupOpSet.IsTJDBOnlyShowMain;
                panelSetupOPNew.chkTJDBPrintDetail.Checked = setupSet.setupOpSet.IsTJDBPrintDetail;
                panelSetupOPNew.chkIsShowKB_always.Checked = setupSet.setupOpSet.IsShowKBAlways;
                panelSetupOPNew.chkKCisShowMainTaste.Checked = setupSet.setupOpSet.IsShowMainTaste;
                panelSetupOPNew.btnCXClothCM.Checked = setupSet.setupOpSet.IsCXClothNotCM;
                panelSetupOPNew.chkIsRealTimeQuery.Checked = setupSet.setupOpSet.IsRealTimeQuery;
                panelSetupOPNew.chkIsAutoSetLocalTime.Checked = setupSet.setupOpSet.IsAutoSetLocalTime;
                panelSetupOPNew.cbxReadCard.Checked = setupSet.setupOpSet.IsReadCardOnPay;
                panelSetupOPNew.chkCloseWindows.Checked = setupSet.setupOpSet.IsCloseWindows;
                panelSetupOPNew.chkShowOrderNum.Checked = setupSet.setupOpSet.IsShowOrderNum;
                panelSetupOPNew.chkIsShowSaleOrderNum.Checked = setupSet.setupOpSet.IsShowSaleOrderNum;
                panelSetupOPNew.chkChoiceCodeType.Checked = setupSet.setupOpSet.IsChoiceCodeType;
                pnlFoodSetup.chkIsPrintBumByDetail.Checked = setupSet.setupFoodSet.IsPrintNumByDetail;
                pnlFoodSetup.chkIsOldMinPrint.Checked = setupSet.setupFoodSet.IsOldMinPrint;
                pnlFoodSetup.chkIsPrintZCItem.Checked = setupSet.setupFoodSet.IsPrintZCItem;
                pnlPageSet.cbxIsPrintSaleTime.Checked = setupSet.setupPrintPageSet.IsPrintSaleTime;
                panelSetupOPNew.chbIsHandWrite.Checked = setupSet.setupOpSet.IsHandWrite;
                pnlPageSet.chkpnlPrintVipTel.Checked = setupSet.setupPrintPageSet.IsPrintVipTel;
                pnlPageSet.chkPrintHideVipTel.Checked = setupSet.setupPrintPageSet.IsPrintHideVipTel;
                pnlComSet.cmbXzbPortName.Text = setupSet.setupOpSet.XzbPortName;
                panelSetupOPNew.cmbSysVoices.Text = setupSet.setupOpSet.SysVoice;
                if (setupSet.setupOpSet.SysVoiceIndex >= 0 && setupSet.setupOpSet.SysVoiceIndex < panelSetupOPNew.cmbSysVoices.Items.Count) panelSetupOPNew.cmbSysVoices.SelectedIndex = setupSet.setupOpSet.SysVoiceIndex;
                panelSetupOPNew.chkSour.Checked = setupSet.setupOpSet.IsSour;
                PnlPrintSet.ndExprintset_pagenumLines.Value = setupSet.setupPrintSet.PrintLine;
                PnlPrintSet.ndExprintset_TDpagenum.Value = setupSet.setupPrintSet.TDPrintNum;
                if (setupSet.setupPrintSet.SelIndex >= 0 && setupSet.setupPrintSet.SelIndex < PnlPrintSet.cmbPrintList.Items.Count) PnlPrintSet.cmbPrintList.SelectedIndex = setupSet.setupPrintSet.SelIndex;
                PnlPrintSet.cmbPrintList.Text = setupSet.setupPrintSet.PrinterName;
                if (setupSet.setupPrintSet.SelModelIndex >= 0 && setupSet.setupPrintSet.SelModelIndex < pnlPageSet.cmbPrintModel.Items.Count) pnlPageSet.cmbPrintModel.SelectedIndex = setupSet.setupPrintSet.SelModelIndex;
                pnlPageSet.chkIsDealOffShowSmallCls.Checked = setupSet.setupPrintPageSet.IsDealOffShowSmallCls;
                pnlPageSet.chkIsVpayPrintActualPayType.Checked = setupSet.setupPrintPageSet.IsVpayPrintActualPayType;
                pnlPageSet.ChkExPageSet_qty.Checked = setupSet.setupPrintPageSet.IsPrintQty;
                pnlPageSet.ChkExPageSet_unit.Checked = setupSet.setupPrintPageSet.IsPrintUnit;
                pnlPageSet.ChkExPageSet_price.Checked = setupSet.setupPrintPageSet.IsPrintPrice;
                pnlPageSet.ChkExPageSet_sumMoney.Checked = setupSet.setupPrintPageSet.IsPrintSumMoney;
                pnlPageSet.chkIsShowitemsize.Checked = setupSet.setupPrintPageSet.IsPrintItemSize;
                pnlPageSet.ChkExPageSet_Barcode.Checked = setupSet.setupPrintPageSet.IsPrintBarcode;
                pnlPageSet.ChkExPageSet_Subno.Checked = setupSet.setupPrintPageSet.isPrintSubno;
                pnlPageSet.ChkExPageSet_OrgPrice.Checked = setupSet.setupPrintPageSet.IsPrintOrgPrice;
                pnlPageSet.ChkExPageSet_DiscountRate.Checked = setupSet.setupPrintPageSet.IsPrintDiscountRate;
                pnlPageSet.cbxTraditional.Checked = setupSet.setupPrintPageSet.IsTraditional;
                pnlPageSet.ChkExPageSet_FeedLine.Checked = setupSet.setupPrintPageSet.IsPrintSubNoNewLine;
                pnlPageSet.chkNameonlyRow.Checked = setupSet.setupPrintPageSet.IsPrintNameOnlyRow;
                pnlPageSet.chkNameIsFeedLine.Checked = setupSet.setupPrintPageSet.IsPrintNameFeedLine;
                pnlMoneyBoxSet.cmbMoneyBox_Port.Text = setupSet.setupMoneyBox.MoneyBoxPort;
                pnlMoneyBoxSet.txtbMoneyBox_Cmd.Text = setupSet.setupMoneyBox.MoneyBoxCmd;
                pnlMoneyBoxSet.cmbMoneyBox_GuestDev.Text = setupSet.setupMoneyBox.SeledShowDevicePort;
                pnlVideoSet.txtVideoPort.Text = Utils.ToStringEx(setupSet.setupVideoSet.VideoPort);
                pnlVideoSet.txtVideoX.Text = Utils.ToStringEx(setupSet.setupVideoSet.VideoX);
                pnlVideoSet.txtVideoY.Text = Utils.ToStringEx(setupSet.setupVideoSet.VideoY);
                pnlVideoSet.txtVideoLineNum.Text = Utils.ToStringEx(setupSet.setupVideoSet.VideoLineNum);
                pnlVideoSet.cbxIsClear.Checked = setupSet.setupVideoSet.IsClear;
                pnlPageSet.ChkExPageSet_Size.Checked = setupSet.setupPrintPageSet.IsPrintSize;
                pnlPageSet.ChkExPageSet_Color.Checked = setupSet.setupPrintPageSet.IsPrintColor;
                pnlPageSet.cbIsPrintOrgAmount.Checked = setupSet.setupPrintPageSet.IsPrintOrgAmount;
                pnlPageSet.cbIsPrintGiveGoods.Checked = setupSet.setupPrintPageSet.IsPrintGiveGoods;
                pnlPageSet.cbIsPrinWPrice.Checked = setupSet.setupPrintPageSet.IsPrintWPrice;
                pnlPageSet.cbIsPrinWAmount.Checked = setupSet.setupPrintPageSet.IsPrintWAmount;
                pnlPageSet.cbxIsPrintSaleman.Checked = setupSet.setupPrintPageSet.IsPrintSaleman;
                pnlPageSet.chbIsPrintZRPrice.Checked = setupSet.setupPrintPageSet.IsPrintZRPrice;
                pnlPageSet.chkIsPrintSSAmt.Checked = setupSet.setupPrintPageSet.IsPrintSSPrice;
                pnlPageSet.chkIsContainsDealAmt.Checked = setupSet.setupPrintPageSet.IsContainsDealAmt;
                pnlPageSet.chkIsDealOffShowVpay.Checked = setupSet.setupPrintPageSet.IsDealOffShowVpay;
                pnlPageSet.chkIsSaleIOnlyPrintFlowNo.Checked = setupSet.setupPrintPageSet.IsSaleOnlyPrintFlowNo;
                pnlPageSet.cbIsPrinTastes.Checked = setupSet.setupPrintPageSet.IsPrintTastes;
                pnlPageSet.chkIsWrapTaste.Checked = setupSet.setupPrintPageSet.IsWrapTaste;
                pnlPageSet.chkIsHideXJ.Checked = setupSet.setupPrintPageSet.IsHideXJ;
                pnlPageSet.chkNewPrintDealOff.Checked = setupSet.setupPrintPageSet.NewPrintDealOff;
                pnlPageSet.btnPrintFullNameOfDeal.Checked = setupSet.setupPrintPageSet.IsPrintFullNameOfDeal;
                pnlPageSet.chkgoodgroupprint.Checked = setupSet.setupPrintPageSet.IsPrintGoodGroup;
                pnlPageSet.btnPrintNewTicket.Checked = setupSet.setupPrintPageSet.IsPrintNewTicket;
                pnlFoodSetup.chkprintjiajia.Checked = setupSet.setupFoodSet.IsPrintJaiJia;
                pnlPageSet.chkIsPrintBWPay.Checked = setupSet.setupPrintPageSet.IsPrintBWPay;
                pnlPageSet.chkIsPrintInputBarCode.Checked = setupSet.setupPrintPageSet.IsPrintInputBarCode;
                pnlPageSet.ndExPageSet_ColorWidth.Value = setupSet.setupPrintPageSet.ColorWidth;
                pnlPageSet.ndExPageSet_CMWidth.Value = setupSet.setupPrintPageSet.CMWidth;
                pnlFoodSetup.chkZoreIsPrintLab.Checked = setupSet.setupFoodSet.IsPrintZoreLab;
                pnlFoodSetup.cbxIsNewPrintLabel.Checked = setupSet.setupFoodSet.IsLabelNewPrint;
                pnlFoodSetup.txtBarPrintport.Text = setupSet.setupFoodSet.LabelPrintPort;
                PnlPrintSet.rbtNormalPrint.Checked = setupSet.setupPrintSet.IsNormalPrint;
                PnlPrintSet.chkIsPrint.Checked = setupSet.setupPrintSet.IsPrint;
                PnlPrintSet.cmbTDPrintModel.Text = setupSet.setupPrintSet.TDPrintModel;
                PnlPrintSet.cmbOrderDHTDPrintModel.Text = setupSet.setupPrintSet.OrderDHTDPrintModel;
                PnlPrintSet.cmbOrderQHTDPrintModel.Text = setupSet.setupPrintSet.OrderQHTDPrintModel;
                pnlPageSet.ndExPageSet_pageWd.Value = setupSet.setupPrintPageSet.PageWidth;
                pnlPageSet.ndExPageSet_namewd.Value = setupSet.setupPrintPageSet.NameWidth;
                pnlPageSet.ndExPageSet_qtyWd2.Value = setupSet.setupPrintPageSet.QtyWidth;
                pnlPageSet.ndExPageSet_orgPriceWd.Value = setupSet.setupPrintPageSet.OrgPriceWidth;
                pnlPageSet.ndExPageSet_priceWd.Value = setupSet.setupPrintPageSet.PriceWidth;
                pnlPageSet.ndExPageSet_sumMoneyWd.Value = setupSet.setupPrintPageSet.SumMoneyWidth;
                pnlPageSet.ndExPageSet_barcodewd.Value = setupSet.setupPrintPageSet.BarcodeWidth;
                pnlPageSet.ndExPageSet_subnowd.Value = setupSet.setupPrintPageSet.SubnoWidth;
                pnlPageSet.txtCutPaper.Text = setupSet.setupPrintPageSet.CutPaperCmd;
                pnlPageSet.txtBigTItile.Text = setupSet.setupPrintPageSet.BigTItileCmd;
                panelSetupOPNew.chkIsUseDis.Checked = setupSet.setupOpSet.IsUserDis;
                panelSetupOPNew.chkAllCookies.Checked = setupSet.setupOpSet.IsAllCookies;
                pnlFoodSetup.cbxIsKitchenPrint.Checked = setupSet.setupFoodSet.IsKitchenPrint;
                pnlFoodSetup.cbxIsPrintLabel.Checked = setupSet.setupFoodSet.IsLabelPrint;
                pnlFoodSetup.cmbBarcodeModel.Text = setupSet.setupFoodSet.LabelPrintModelName;
                pnlVideoSet.cbxIsVideo.Checked = setupSet.setupVideoSet.IsVideo;
                panelSetupOPNew.chkIsOpenBK.Checked = setupSet.setupOpSet.IsOpenBK;
                panelSetupOPNew.chkIsMoveItemToLast.Checked = setupSet.setupOpSet.IsMoveUserItemToLast;
                panelSetupOPNew.chkIsWeightItemShowSubNo.Checked = setupSet.setupOpSet.IsShowCarItemSubNo;
                panelSetupOPNew.chkIsAllowChgSearchType.Checked = setupSet.setupOpSet.IsAllowChgSearchType;
                panelSetupOPNew.chkIsAmtAddComma.Checked = setupSet.setupOpSet.IsAmtAddComma;
                panelSetupOPNew.chkweightCodeOrgPri.Checked = setupSet.setupOpSet.IsWeightCodeOrgPri;
                panelSetupOPNew.chkIsAuths.Checked = setupSet.setupOpSet.IsAuths;
                panelSetupOPNew.chkIsVoiceSearchItem.Checked = setupSet.setupOpSet.IsVoiceSearchItem;
                panelSetupOPNew.chkRealSpec.Checked = setupSet.setupOpSet.IsRealSpec;
                panelSetupOPNew.chkIsDisHideVipName.Checked = setupSet.setupOpSet.IsDisHideVipName;
                panelSetupOPNew.chkIsDisHideVipNo.Checked = setupSet.setupOpSet.IsDisHideVipNo;
                panelSetupOPNew.chkIsShowOrgAmt.Checked = setupSet.setupOpSet.IsShowOrgAmt;
                panelSetupOPNew.chkIsDealOffShutDownWin.Checked = setupSet.setupOpSet.IsDealOffShutDownWin;
                panelSetupOPNew.chkIsBarcodeCheckout.Checked = setupSet.setupOpSet.IsBarcodeCheckout;
                panelSetupOPNew.chkJFNumFixOne.Checked = setupSet.setupOpSet.IsJFNumFixOne;
                panelSetupOPNew.chkSpareZeroIsInputPwd.Checked = setupSet.setupOpSet.SpareZeroIsInputPwd;
                panelSetupOPNew.ChkUploadData.Checked = setupSet.setupOpSet.IsUploadData;
                panelSetupOPNew.chkpmlNewCusPayOnlySel.Checked = setupSet.setupOpSet.IsNewCustomPayOnlySel;
                panelSetupOPNew.chkNewCusPayIsOK.Checked = setupSet.setupOpSet.NewCusPayIsOK;
                panelSetupOPNew.chkIsShowVipPayForm.Checked = setupSet.setupOpSet.IsShowVipPayForm;
                panelSetupOPNew.chkIsShowVipChangePay.Checked = setupSet.setupOpSet.IsShowVipChangePayForm;
                panelSetupOPNew.chkIsPrintPendingOrder.Checked = setupSet.setupOpSet.IsPrintPendingOrder;
                panelSetupOPNew.chkVipPayReCalc.Checked = setupSet.setupOpSet.IsVipPayReCalc;
                panelSetupOPNew.chkIsSechItemMoreShowWin.Checked = setupSet.setupOpSet.IsSechItemMoreShowWin;
                panelSetupOPNew.chkIsOnlySelectCZ.Checked = setupSet.setupOpSet.IsOnlySelectCZ;
                panelSetupOPNew.chkIsPYMOnlySelectCZ.Checked = setupSet.setupOpSet.IsOnlyPYMSelectCZ;
                panelSetupOPNew.btnPYMOnlyCls.Checked = setupSet.setupOpSet.IsPYMOnlyCls;
                panelSetupOPNew.chkIsPYMFirstShowCZ.Checked = setupSet.setupOpSet.IsPYMFirstShowCZ;
                panelSetupOPNew.chkPYMczjfFrond.Checked = setupSet.setupOpSet.IsPYMCZJFFrond;
                panelSetupOPNew.chkHot.Checked = setupSet.setupOpSet.IsPYMHot;
                panelSetupOPNew.chkTipFreeSpace.Checked = setupSet.setupOpSet.IsTipFreeSpace;
                panelSetupOPNew.cboCKDay.Text = Utils.ToStringEx(setupSet.setupOpSet.PYMHotCKDay);
                panelSetupOPNew.cmbTipFreeSpace.Text = setupSet.setupOpSet.TipFreeSpace + "M";
                if (setupSet.setupOpSet.ScanRule >= 0 && setupSet.setupOpSet.ScanRule < panelSetupOPNew.cboScanRule.Items.Count) panelSetupOPNew.cboScanRule.SelectedIndex = setupSet.setupOpSet.ScanRule;
                if (setupSet.setupOpSet.Identification >= 0 && setupSet.setupOpSet.Identification < panelSetupOPNew.cboIdentification.Items.Count) panelSetupOPNew.cboIdentification.SelectedIndex = setupSet.setupOpSet.Identification;
                panelSetupOPNew.chkIsAISearchLike.Checked = setupSet.setupOpSet.IsAISearchLike;
                panelSetupOPNew.chkLikeSeachPack.Checked = setupSet.setupOpSet.IsLikeSeachPack;
                panelSetupOPNew.chkNewRetGoods.Checked = setupSet.setupOpSet.IsNewRetGoods;
                panelSetupOPNew.chkIsAIChoiceCodeType.Checked = setupSet.setupOpSet.IsAIChoiceCodeType;
                panelSetupOPNew.chkBatChangePri.Checked = setupSet.setupOpSet.IsBatChangePri;
                panelSetupOPNew.chkChooseUnit.Checked = setupSet.setupOpSet.IsClickItemChooseUnit;
                panelSetupOPNew.chkIsSetNumFor1.Checked = setupSet.setupOpSet.IsSetNumFor1;
                panelSetupOPNew.chkIsUseDZPayType.Checked = setupSet.setupOpSet.IsUseDZPayType;
                panelSetupOPNew.chkIsSendLQAdvance.Checked = setupSet.setupOpSet.IsSendLQAdvance;
                panelSetupOPNew.chkIsShowItemPic.Checked = setupSet.setupOpSet.IsShowItemPic;
                panelSetupOPNew.chkVipCZAutoRePay.Checked = setupSet.setupOpSet.IsVipCZAutoRePay;
                panelSetupOPNew.chkVipDebt.Checked = setupSet.setupOpSet.IsVipDebt;
                panelSetupOPNew.chkshowfk.Checked = setupSet.setupOpSet.Isshowfk;
                panelSetupOPNew.chkcuspayshowleft.Checked = setupSet.setupOpSet.IsCusPayShowLeft;
                panelSetupOPNew.chkIsShowItemWeightFlag.Checked = setupSet.setupOpSet.IsShowItemWeightFlag;
                panelSetupOPNew.chkRemoteSaveSale.Checked = setupSet.setupOpSet.IsRemoteSaveSale;
                panelSetupOPNew.chkIsShowItemOrg.Checked = setupSet.setupOpSet.IsShowItemOrg;
                panelSetupOPNew.chkIsGetXCXOrder.Checked = setupSet.setupOpSet.IsGetXCXOrder;
                panelSetupOPNew.chkIsSelfImg.Checked = setupSet.setupOpSet.IsShowSelfImg;
                panelSetupOPNew.chkMedia.Checked = setupSet.setupOpSet.IsMedia;
                panelSetupOPNew.ChkAutoDownload.Checked = setupSet.setupOpSet.IsAutoDownload;
                panelSetupOPNew.ChkAutoDeleteSet.Checked = setupSet.setupOpSet.IsAutoDeleteSet;
                panelSetupOPNew.btnAutoDeleteTip.Checked = setupSet.setupOpSet.IsAutoDeleteTip;
                panelSetupOPNew.chkIsListenPayTime.Checked = setupSet.setupOpSet.IsListenPayTime;
                panelSetupOPNew.chkPayTimeout.Checked = setupSet.setupOpSet.IsPayTimeout;
                panelSetupOPNew.chkPayTime.Checked = setupSet.setupOpSet.IsOpenPayTime;
                panelSetupOPNew.ChkExIsFullName.Checked = setupSet.setupOpSet.IsFullName;
                if (setupSet.setupOpSet.CardMold >= 0 && setupSet.setupOpSet.CardMold < panelSetupOPNew.cmbCardMold.Items.Count) panelSetupOPNew.cmbCardMold.SelectedIndex = setupSet.setupOpSet.CardMold;
                if (setupSet.setupOpSet.ItemMode >= 0 && setupSet.setupOpSet.ItemMode < panelSetupOPNew.cboItemMode.Items.Count) panelSetupOPNew.cboItemMode.SelectedIndex = setupSet.setupOpSet.ItemMode;
                if (setupSet.setupOpSet.PayTheme >= 0 && setupSet.setupOpSet.PayTheme < panelSetupOPNew.cboPayTheme.Items.Count) panelSetupOPNew.cboPayTheme.SelectedIndex = setupSet.setupOpSet.PayTheme;
                if (setupSet.setupFoodSet.ItemModeFood >= 0 && setupSet.setupFoodSet.ItemModeFood < pnlFoodSetup.cboItemModeFood.Items.Count) pnlFoodSetup.cboItemModeFood.SelectedIndex = setupSet.setupFoodSet.ItemModeFood;
                panelSetupOPNew.cbxAutoClose.Checked = setupSet.setupOpSet.IsShowZL;
                panelSetupOPNew.cbxAutoShopNotify.Checked = setupSet.setupOpSet.IsAutoShopNotify;
                panelSetupOPNew.ChkNotShowCls.Checked = setupSet.setupOpSet.NotShowCls;
                panelSetupOPNew.cmProt.Text = setupSet.setupOpSet.SerialPort;
                panelSetupOPNew.chkIsAllowVipPay.Checked = setupSet.setupOpSet.IsAllowVipPay;
                panelSetupOPNew.chkIsAutoShowSoreExchange.Checked = setupSet.setupOpSet.IsAutoShowSoreExchange;
                panelSetupOPNew.chkIsZoreJF.Checked = setupSet.setupOpSet.IsZoreJF;
                panelSetupOPNew.chkIsMLByRetGoods.Checked = setupSet.setupOpSet.IsMLByRetGoods;
                panelSetupOPNew.chkIsMainTopMost.Checked = setupSet.setupOpSet.IsMainTopMost;
                panelSetupOPNew.chkIsAllowEditPrice_Weight.Checked = setupSet.setupOpSet.IsAllowEditPrice_Weight;
                panelSetupOPNew.chkIsAllowEditWight_Weight.Checked = setupSet.setupOpSet.IsAllowEditWight_Weight;
                panelSetupOPNew.chkIsShowInputBarCode.Checked = setupSet.setupOpSet.IsShowInputBarCode;
                panelSetupOPNew.cbxIsOpenVoice.Checked = setupSet.setupOpSet.IsOpenVoice;
                panelSetupOPNew.chkCtrlHomeTray.Checked = setupSet.setupOpSet.IsCtrlHomeTray;
                panelSetupOPNew.chkQuerySaleRePay.Checked = setupSet.setupOpSet.QuerySaleRePay;
                pnlPageSet.cbxIsPrintVipCard.Checked = setupSet.setupPrintPageSet.IsPrintVipCard;
                pnlPageSet.cbxIsPrintPartVipNo.Checked = setupSet.setupPrintPageSet.IsPrintPartVipNo;
                pnlPageSet.cbxIsPrintPartVipName.Checked = setupSet.setupPrintPageSet.IsPrintPartVipName;
                pnlPageSet.cbxIsPrintVipName.Checked = setupSet.setupPrintPageSet.IsPrintVipName;
                pnlPageSet.cbxIsPrintVipStore.Checked = setupSet.setupPrintPageSet.IsPrintVipStore;
                pnlPageSet.cbxIsPrintVipIntegral.Checked = setupSet.setupPrintPageSet.IsPrintVipIntegral;
                pnlPageSet.cbxIsPrintThisVipIntegral.Checked = setupSet.setupPrintPageSet.IsPrintThisVipIntegral;
                pnlPageSet.cbxIsPrintVipAddress.Checked = setupSet.setupPrintPageSet.IsPrintVipAddress;
                pnlPageSet.cbxIsPrintDeskNo.Checked = setupSet.setupPrintPageSet.IsPrintDeskNo;
                pnlPageSet.cbxIsPrintFlowNo.Checked = setupSet.setupPrintPageSet.IsPrintFlowNo;
                pnlPageSet.cbxIsPrintSoftName.Checked = setupSet.setupPrintPageSet.IsPrintSoftName;
                pnlPageSet.cbxIsPrintSheetNo.Checked = setupSet.setupPrintPageSet.IsPrintSheetNo;
                pnlPageSet.cbxIsPrintYouHuiPrice.Checked = setupSet.setupPrintPageSet.IsPrintYouHuiPrice;
                pnlPageSet.cbxIsPrintRoundAmt.Checked = setupSet.setupPrintPageSet.IsPrintRoundAmt;
                pnlPageSet.cbxIsPrintSumQty.Checked = setupSet.setupPrintPageSet.IsPrintSumQty;
                pnlPageSet.cbxIsPrintPayNo.Checked = setupSet.setupPrintPageSet.IsPrintPayNo;
                pnlPageSet.cbxIsPrintRemark.Checked = setupSet.setupPrintPageSet.IsPrintRemark;
                pnlPageSet.chkIsPrintDPRemark.Checked = setupSet.setupPrintPageSet.IsPrintDPRemark;
                pnlPageSet.chkbtnPrintItemZRAmt.Checked = setupSet.setupPrintPageSet.IsPrintItemZRAmt;
                pnlPageSet.cbxIsTrimZero.Checked = setupSet.setupPrintPageSet.IsTrimZero;
                pnlPageSet.cbIsPrintImage.Checked = setupSet.setupPrintPageSet.IsPrintImage;
                pnlPageSet.chkSpecresultDiscountRate.Checked = setupSet.setupPrintPageSet.SpecresultDiscountRate;
                PnlPrintSet.chkIsTDPrint.Checked = setupSet.setupPrintSet.IsTDPrint;
                PnlPrintSet.chkIsOrderGoodsTD.Checked = setupSet.setupPrintSet.IsOrderGoodsTDPrint;
                PnlPrintSet.chkIsPickUpGoodsTD.Checked = setupSet.setupPrintSet.IsPickUpGoods;
                PnlPrintSet.txtTDPrintport.Text = setupSet.setupPrintSet.TDPrintPort;
                PnlPrintSet.cmbTDPrint.Text = setupSet.setupPrintSet.TDPrintName;
                pnlMoneyBoxSet.chkIsConPrinter.Checked = setupSet.setupMoneyBox.IsConPrinter;
                pnlMoneyBoxSet.chkIsOpenMoneyBox.Checked = setupSet.setupMoneyBox.IsOpenMoneyBox;
                pnlMoneyBoxSet.cmbGuestBaudRate.Text = setupSet.setupMoneyBox.GuestBaudRate;
                pnlMoneyBoxSet.chkGusetClear.Checked = setupSet.setupMoneyBox.IsPayGusetClear;
                pnlElebalance.cmbBaudRate.Text = setupSet.SelScaleShow.BaudRate;
                pnlElebalance.cmbWeightNum.Text = setupSet.SelScaleShow.WeightNum;
                pnlElebalance.cmbFlag.Text = setupSet.SelScaleShow.StateFlag;
                pnlElebalance.cmProt.Text = setupSet.SelScaleShow.SerialPort;
                pnlElebalance.cboAIList.Text = setupSet.SelScaleShow.AIEncrypt;
                pnlElebalance.cboScaleWC.Text = setupSet.SelScaleShow.ScaleWC;
                pnlElebalance.cboMinAIWeight.Text = setupSet.SelScaleShow.MinAIWeight;
                pnlElebalance.txtAIIdentifySussModel.Text = setupSet.SelScaleShow.AIIdentifySussModel;
                pnlElebalance.txtAIIdentifySussRealAmtModel.Text = setupSet.SelScaleShow.AIIdentifySussRealAmtModel;
                pnlElebalance.txtScanItemSpeak.Text = setupSet.SelScaleShow.ScanItemSpeak;
                pnlElebalance.chkOpenNewAI.Checked = setupSet.SelScaleShow.IsOpenNewAI;
                pnlElebalance.chkIsAIAddSale.Checked = setupSet.SelScaleShow.IsAIAddSale;
                pnlElebalance.chkIsVoiceAIItem.Checked = setupSet.SelScaleShow.IsVoiceAIItem;
                pnlElebalance.chkOnlyWeight.Checked = setupSet.SelScaleShow.IsOnlyWeight;
                pnlElebalance.chkSomeWeightTip.Checked = setupSet.SelScaleShow.IsSomeWeightTip;
                pnlFoodSetup.txtPrintIp.Text = setupSet.setupFoodSet.KitchenPrintIp;
                pnlFoodSetup.txtPrintport.Text = setupSet.setupFoodSet.KitchenPrintPort;
                pnlFoodSetup.chkPrintLableIsSub.Checked = setupSet.setupFoodSet.IsPrintLableSub;
                pnlFoodSetup.cmbPrint.Text = setupSet.setupFoodSet.LabePrintName;
                pnlFoodSetup.cmbPrintMold.Text = setupSet.setupFoodSet.LabePrintMold;
                if (setupSet.setupFoodSet.DealZKRange >= 0 && setupSet.setupFoodSet.DealZKRange < pnlFoodSetup.cboDealZKRange.Items.Count) pnlFoodSetup.cboDealZKRange.SelectedIndex = setupSet.setupFoodSet.DealZKRange;
                pnlFoodSetup.cbxIsTaoCaicsPrint.Checked = setupSet.setupFoodSet.IsPrintDetailcs;
                pnlFoodSetup.chkIsOrgPricePrint.Checked = setupSet.setupFoodSet.IsOrgPricePrint;
                pnlVideoSet.cmbVideoModel.Text = setupSet.setupVideoSet.VideoModel;
                pnlVideoSet.txtVideoIp.Text = setupSet.setupVideoSet.VideoIp;
                pnlComSet.cmbXzbBaudRate.Text = setupSet.setupOpSet.XzbRate;
                PnlPrintSet.ndExprintset_pagenum.Value = setupSet.setupPrintSet.PrintNum;
                PnlPrintSet.rbtTDPrint.Checked = !setupSet.setupPrintSet.IsNormalPrint;
                pnlPageSet.rbt58.Checked = setupSet.setupPrintPageSet.IsSelect58Style;
                pnlPageSet.rbt80.Checked = !setupSet.setupPrintPageSet.IsSelect58Style;
                pnlPageSet.txtPrintImg.Text = setupSet.setupPrintPageSet.PrintImgUrl;
                pnlElebalance.lblSelDveScale.Text = setupSet.SelScaleShow.scalgeName;
                panelSetupOPNew.lblSelIDCardReader.Text = setupSet.setupOpSet.IDCardReader;
                panelSetupOPNew.txtSelfImg.Text = setupSet.setupOpSet.SelfImgUrl;
                panelSetupOPNew.txbMedia.Text = setupSet.setupOpSet.MediaUrl;
                panelSetupOPNew.txtSoundMedia.Text = setupSet.setupOpSet.SoundPath;
                panelSetupOPNew.txtLockTime.Text = Utils.ToStringEx(setupSet.setupOpSet.LockTime);
                panelSetupOPNew.chkIsSelfStart.Checked = File.Exists(SelfStartLink);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        // Each option handler copies its control into setupSet straight away.
        private void chkIsOpenBK_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsOpenBK = panelSetupOPNew.chkIsOpenBK.Checked;
        }

        private void chkIsMoveItemToLast_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsMoveUserItemToLast = panelSetupOPNew.chkIsMoveItemToLast.Checked;
        }

        private void chkIsWeightItemShowSubNo_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowCarItemSubNo = panelSetupOPNew.chkIsWeightItemShowSubNo.Checked;
        }

        private void chkIsAllowChgSearchType_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAllowChgSearchType = panelSetupOPNew.chkIsAllowChgSearchType.Checked;
        }

        private void chkIsAmtAddComma_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAmtAddComma = panelSetupOPNew.chkIsAmtAddComma.Checked;
        }

        private void chkweightCodeOrgPri_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsWeightCodeOrgPri = panelSetupOPNew.chkweightCodeOrgPri.Checked;
        }

        private void chkIsAuths_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAuths = panelSetupOPNew.chkIsAuths.Checked;
        }

        private void chkIsVoiceSearchItem_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsVoiceSearchItem = panelSetupOPNew.chkIsVoiceSearchItem.Checked;
        }

        private void chkRealSpec_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsRealSpec = panelSetupOPNew.chkRealSpec.Checked;
        }

        private void chkIsDisHideVipName_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsDisHideVipName = panelSetupOPNew.chkIsDisHideVipName.Checked;
        }

        private void chkIsDisHideVipNo_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsDisHideVipNo = panelSetupOPNew.chkIsDisHideVipNo.Checked;
        }

        private void chkIsShowOrgAmt_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowOrgAmt = panelSetupOPNew.chkIsShowOrgAmt.Checked;
        }

        private void chkIsDealOffShutDownWin_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsDealOffShutDownWin = panelSetupOPNew.chkIsDealOffShutDownWin.Checked;
        }

        private void chkIsBarcodeCheckout(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsBarcodeCheckout = panelSetupOPNew.chkIsBarcodeCheckout.Checked;
        }

        private void chkJFNumFixOne_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsJFNumFixOne = panelSetupOPNew.chkJFNumFixOne.Checked;
        }

        private void chkSpareZeroIsInputPwd_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.SpareZeroIsInputPwd = panelSetupOPNew.chkSpareZeroIsInputPwd.Checked;
        }

        private void ChkUploadData_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsUploadData = panelSetupOPNew.ChkUploadData.Checked;
        }

        private void chkpmlNewCusPayOnlySel_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsNewCustomPayOnlySel = panelSetupOPNew.chkpmlNewCusPayOnlySel.Checked;
        }

        private void chkNewCusPayIsOK_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.NewCusPayIsOK = panelSetupOPNew.chkNewCusPayIsOK.Checked;
        }

        private void chkIsShowVipPayForm_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowVipPayForm = panelSetupOPNew.chkIsShowVipPayForm.Checked;
        }

        private void chkIsOpenVipPayKey_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowVipChangePayForm = panelSetupOPNew.chkIsShowVipChangePay.Checked;
        }

        private void chkIsPrintPendingOrder_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsPrintPendingOrder = panelSetupOPNew.chkIsPrintPendingOrder.Checked;
        }

        private void chkVipPayReCalc_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsVipPayReCalc = panelSetupOPNew.chkVipPayReCalc.Checked;
        }

        private void chkIsSechItemMoreShowWin_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsSechItemMoreShowWin = panelSetupOPNew.chkIsSechItemMoreShowWin.Checked;
        }

        private void chkIsOnlySelectCZ_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsOnlySelectCZ = panelSetupOPNew.chkIsOnlySelectCZ.Checked;
        }

        private void chkIsPYMOnlySelectCZ_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsOnlyPYMSelectCZ = panelSetupOPNew.chkIsPYMOnlySelectCZ.Checked;
        }

        private void btnPYMOnlyCls_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsPYMOnlyCls = panelSetupOPNew.btnPYMOnlyCls.Checked;
        }

        private void chkIsPYMFirstShowCZ_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsPYMFirstShowCZ = panelSetupOPNew.chkIsPYMFirstShowCZ.Checked;
        }

        private void IsPYMCZJFFrond_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsPYMCZJFFrond = panelSetupOPNew.chkPYMczjfFrond.Checked;
        }

        private void chkHot_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsPYMHot = panelSetupOPNew.chkHot.Checked;
        }

        private void chkTipFreeSpace_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsTipFreeSpace = panelSetupOPNew.chkTipFreeSpace.Checked;
        }

        private void cboCKDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupOpSet.PYMHotCKDay = Utils.ToIntEx(panelSetupOPNew.cboCKDay.Text);
        }

        private void cmbTipFreeSpace_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupOpSet.TipFreeSpace = Utils.ToIntEx(panelSetupOPNew.cmbTipFreeSpace.Text.Replace("M", ""));
        }

        private void cboScanRule_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupOpSet.ScanRule = panelSetupOPNew.cboScanRule.SelectedIndex;
        }

        private void cboIdentification_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupOpSet.Identification = panelSetupOPNew.cboIdentification.SelectedIndex;
        }

        private void chkIsAISearchLike_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAISearchLike = panelSetupOPNew.chkIsAISearchLike.Checked;
        }

        private void chkLikeSeachPack_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsLikeSeachPack = panelSetupOPNew.chkLikeSeachPack.Checked;
        }

        private void chkNewRetGoods_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsNewRetGoods = panelSetupOPNew.chkNewRetGoods.Checked;
        }

        private void chkIsAIChoiceCodeType_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAIChoiceCodeType = panelSetupOPNew.chkIsAIChoiceCodeType.Checked;
        }

        private void chkBatChangePri_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsBatChangePri = panelSetupOPNew.chkBatChangePri.Checked;
        }

        private void chkChooseUnit_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsClickItemChooseUnit = panelSetupOPNew.chkChooseUnit.Checked;
        }

        private void chkIsSetNumFor1_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsSetNumFor1 = panelSetupOPNew.chkIsSetNumFor1.Checked;
        }

        private void chkIsUseDZPayType_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsUseDZPayType = panelSetupOPNew.chkIsUseDZPayType.Checked;
        }

        private void chkIsSendLQAdvance_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsSendLQAdvance = panelSetupOPNew.chkIsSendLQAdvance.Checked;
        }

        private void chkIsShowItemPic_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowItemPic = panelSetupOPNew.chkIsShowItemPic.Checked;
        }

        private void chkVipCZAutoRePay_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsVipCZAutoRePay = panelSetupOPNew.chkVipCZAutoRePay.Checked;
        }

        private void chkVipDebt_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsVipDebt = panelSetupOPNew.chkVipDebt.Checked;
        }

        private void chkshowfk_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.Isshowfk = panelSetupOPNew.chkshowfk.Checked;
        }

        private void chkcuspayshowleft_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsCusPayShowLeft = panelSetupOPNew.chkcuspayshowleft.Checked;
        }

        private void chkIsShowItemWeightFlag_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowItemWeightFlag = panelSetupOPNew.chkIsShowItemWeightFlag.Checked;
        }

        private void chkRemoteSaveSale_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsRemoteSaveSale = panelSetupOPNew.chkRemoteSaveSale.Checked;
        }

        private void chkIsShowItemOrg_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowItemOrg = panelSetupOPNew.chkIsShowItemOrg.Checked;
        }

        private void chkIsGetXCXOrder_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsGetXCXOrder = panelSetupOPNew.chkIsGetXCXOrder.Checked;
        }

        private void chkIsSelfImg_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowSelfImg = panelSetupOPNew.chkIsSelfImg.Checked;
        }

        private void chkMedia_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsMedia = panelSetupOPNew.chkMedia.Checked;
        }

        private void ChkAutoDownload_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAutoDownload = panelSetupOPNew.ChkAutoDownload.Checked;
        }

        private void ChkAutoDeleteSet_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAutoDeleteSet = panelSetupOPNew.ChkAutoDeleteSet.Checked;
        }

        private void btnAutoDeleteTip_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAutoDeleteTip = panelSetupOPNew.btnAutoDeleteTip.Checked;
        }

        private void chkIsListenPayTime_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsListenPayTime = panelSetupOPNew.chkIsListenPayTime.Checked;
        }

        private void chkPayTimeout_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsPayTimeout = panelSetupOPNew.chkPayTimeout.Checked;
        }

        private void chkPayTime_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsOpenPayTime = panelSetupOPNew.chkPayTime.Checked;
        }

        private void ChkExIsFullName_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsFullName = panelSetupOPNew.ChkExIsFullName.Checked;
        }

        private void cmbCardMold_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupOpSet.CardMold = panelSetupOPNew.cmbCardMold.SelectedIndex;
        }

        private void cboItemMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupOpSet.ItemMode = panelSetupOPNew.cboItemMode.SelectedIndex;
        }

        private void cboPayTheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupOpSet.PayTheme = panelSetupOPNew.cboPayTheme.SelectedIndex;
        }

        private void cboItemModeFood_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.ItemModeFood = pnlFoodSetup.cboItemModeFood.SelectedIndex;
        }

        private void cbxAutoClose_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowZL = panelSetupOPNew.cbxAutoClose.Checked;
        }

        private void cbxAutoShopNotify_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAutoShopNotify = panelSetupOPNew.cbxAutoShopNotify.Checked;
        }

        private void ChkNotShowCls_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.NotShowCls = panelSetupOPNew.ChkNotShowCls.Checked;
        }

        private void cmProtOp_TextChanged(object sender, EventArgs e)
        {
            setupSet.setupOpSet.SerialPort = panelSetupOPNew.cmProt.Text;
        }

        private void chkIsAllowVipPay_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAllowVipPay = panelSetupOPNew.chkIsAllowVipPay.Checked;
        }

        private void chkIsAutoShowSoreExchange_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAutoShowSoreExchange = panelSetupOPNew.chkIsAutoShowSoreExchange.Checked;
        }

        private void chkIsZoreJF_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsZoreJF = panelSetupOPNew.chkIsZoreJF.Checked;
        }

        private void chkIsMLByRetGoods_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsMLByRetGoods = panelSetupOPNew.chkIsMLByRetGoods.Checked;
        }

        private void chkIsMainTopMost_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsMainTopMost = panelSetupOPNew.chkIsMainTopMost.Checked;
        }

        private void chkIsAllowEditPrice_Weight(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAllowEditPrice_Weight = panelSetupOPNew.chkIsAllowEditPrice_Weight.Checked;
        }

        private void chkIsAllowEditWight_Weight(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAllowEditWight_Weight = panelSetupOPNew.chkIsAllowEditWight_Weight.Checked;
        }

        private void chkIsShowInputBarCode_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowInputBarCode = panelSetupOPNew.chkIsShowInputBarCode.Checked;
        }

        private void ChkOpenVoice_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsOpenVoice = panelSetupOPNew.cbxIsOpenVoice.Checked;
        }

        private void chkCtrlHomeTray_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsCtrlHomeTray = panelSetupOPNew.chkCtrlHomeTray.Checked;
        }

        private void chkQuerySaleRePay_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.QuerySaleRePay = panelSetupOPNew.chkQuerySaleRePay.Checked;
        }

        private void cbxIsPrintVipCard_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintVipCard = pnlPageSet.cbxIsPrintVipCard.Checked;
        }

        private void cbxIsPrintPartVipNo_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintPartVipNo = pnlPageSet.cbxIsPrintPartVipNo.Checked;
        }

        private void cbxIsPrintPartVipName_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintPartVipName = pnlPageSet.cbxIsPrintPartVipName.Checked;
        }

        private void cbxIsPrintVipName_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintVipName = pnlPageSet.cbxIsPrintVipName.Checked;
        }

        private void cbxIsPrintVipStore_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintVipStore = pnlPageSet.cbxIsPrintVipStore.Checked;
        }

        private void cbxIsPrintVipIntegral_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintVipIntegral = pnlPageSet.cbxIsPrintVipIntegral.Checked;
        }

        private void cbxIsPrintThisVipIntegral_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintThisVipIntegral = pnlPageSet.cbxIsPrintThisVipIntegral.Checked;
        }

        private void cbxIsPrintVipAddress_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintVipAddress = pnlPageSet.cbxIsPrintVipAddress.Checked;
        }

        private void cbxIsPrintDeskNo_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintDeskNo = pnlPageSet.cbxIsPrintDeskNo.Checked;
        }

        private void cbxIsPrintFlowNo_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintFlowNo = pnlPageSet.cbxIsPrintFlowNo.Checked;
        }

        private void cbxIsPrintSoftName_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintSoftName = pnlPageSet.cbxIsPrintSoftName.Checked;
        }

        private void cbxIsPrintSheetNo_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintSheetNo = pnlPageSet.cbxIsPrintSheetNo.Checked;
        }

        private void cbxIsPrintYouHuiPrice_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintYouHuiPrice = pnlPageSet.cbxIsPrintYouHuiPrice.Checked;
        }

        private void cbxIsPrintRoundAmt_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintRoundAmt = pnlPageSet.cbxIsPrintRoundAmt.Checked;
        }

        private void cbxIsPrintSumQty_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintSumQty = pnlPageSet.cbxIsPrintSumQty.Checked;
        }

        private void cbxIsPrintPayNo_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintPayNo = pnlPageSet.cbxIsPrintPayNo.Checked;
        }

        private void cbxIsPrintRemark_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintRemark = pnlPageSet.cbxIsPrintRemark.Checked;
        }

        private void chkIsPrintDPRemark_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintDPRemark = pnlPageSet.chkIsPrintDPRemark.Checked;
        }

        private void chkbtnPrintItemZRAmt_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintItemZRAmt = pnlPageSet.chkbtnPrintItemZRAmt.Checked;
        }

        private void cbxIsTrimZero_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsTrimZero = pnlPageSet.cbxIsTrimZero.Checked;
        }

        private void cbIsPrintImage_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintImage = pnlPageSet.cbIsPrintImage.Checked;
        }

        private void chkSpecresultDiscountRate_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.SpecresultDiscountRate = pnlPageSet.chkSpecresultDiscountRate.Checked;
        }

        private void chkIsTDPrint_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.IsTDPrint = PnlPrintSet.chkIsTDPrint.Checked;
        }

        private void chkIsOrderGoodsTD_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.IsOrderGoodsTDPrint = PnlPrintSet.chkIsOrderGoodsTD.Checked;
        }

        private void chkIsPickUpGoodsTD_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.IsPickUpGoods = PnlPrintSet.chkIsPickUpGoodsTD.Checked;
        }

        private void txtTDPrintport_TextChanged(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.TDPrintPort = PnlPrintSet.txtTDPrintport.Text;
        }

        private void cmbTDPrint_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.TDPrintName = PnlPrintSet.cmbTDPrint.Text;
        }

        private void cmbTDPrintModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.TDPrintModel = PnlPrintSet.cmbTDPrintModel.Text;
        }

        private void cmbOrderDHTDPrintModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.OrderDHTDPrintModel = PnlPrintSet.cmbOrderDHTDPrintModel.Text;
        }

        private void cmbOrderQHTDPrintModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupPrintSet.OrderQHTDPrintModel = PnlPrintSet.cmbOrderQHTDPrintModel.Text;
        }

        private void chkIsConPrinter_Click(object sender, EventArgs e)
        {
            setupSet.setupMoneyBox.IsConPrinter = pnlMoneyBoxSet.chkIsConPrinter.Checked;
        }

        private void chkIsOpenMoneyBox_Click(object sender, EventArgs e)
        {
            setupSet.setupMoneyBox.IsOpenMoneyBox = pnlMoneyBoxSet.chkIsOpenMoneyBox.Checked;
        }

        private void cmbGuestBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupMoneyBox.GuestBaudRate = pnlMoneyBoxSet.cmbGuestBaudRate.Text;
        }

        private void chkGusetClear_Click(object sender, EventArgs e)
        {
            setupSet.setupMoneyBox.IsPayGusetClear = pnlMoneyBoxSet.chkGusetClear.Checked;
        }

        private void cmbBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.BaudRate = pnlElebalance.cmbBaudRate.Text;
        }

        private void cmbWeightNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.WeightNum = pnlElebalance.cmbWeightNum.Text;
        }

        private void cmbFlag_TextChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.StateFlag = pnlElebalance.cmbFlag.Text;
        }

        private void cmProt_TextChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.SerialPort = pnlElebalance.cmProt.Text;
        }

        private void cmdAIEncrypt_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.AIEncrypt = pnlElebalance.cboAIList.Text;
        }

        private void cboScaleWC_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.ScaleWC = pnlElebalance.cboScaleWC.Text;
        }

        private void cboMinAIWeight_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.MinAIWeight = pnlElebalance.cboMinAIWeight.Text;
        }

        private void txtAIIdentifySussModel_TextChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.AIIdentifySussModel = pnlElebalance.txtAIIdentifySussModel.Text;
        }

        private void txtAIIdentifySussRealAmtModel_TextChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.AIIdentifySussRealAmtModel = pnlElebalance.txtAIIdentifySussRealAmtModel.Text;
        }

        private void txtScanItemSpeak_TextChanged(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.ScanItemSpeak = pnlElebalance.txtScanItemSpeak.Text;
        }

        private void chkIsOpenNewAI_Click(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.IsOpenNewAI = pnlElebalance.chkOpenNewAI.Checked;
        }

        private void chkIsAIAddSale_Click(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.IsAIAddSale = pnlElebalance.chkIsAIAddSale.Checked;
        }

        private void chkIsVoiceAIItem_Click(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.IsVoiceAIItem = pnlElebalance.chkIsVoiceAIItem.Checked;
        }

        private void chkOnlyWeight_Click(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.IsOnlyWeight = pnlElebalance.chkOnlyWeight.Checked;
        }

        private void chkSomeWeightTip_Click(object sender, EventArgs e)
        {
            setupSet.SelScaleShow.IsSomeWeightTip = pnlElebalance.chkSomeWeightTip.Checked;
        }

        private void txtPrintIp_TextChanged(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.KitchenPrintIp = pnlFoodSetup.txtPrintIp.Text;
        }

        private void txtPrintport_TextChanged(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.KitchenPrintPort = pnlFoodSetup.txtPrintport.Text;
        }

        private void chkPrintLableIsSub_Click(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.IsPrintLableSub = pnlFoodSetup.chkPrintLableIsSub.Checked;
        }

        private void cmbPrint_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.LabePrintName = pnlFoodSetup.cmbPrint.Text;
        }

        private void cmbPrintMold_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.LabePrintMold = pnlFoodSetup.cmbPrintMold.Text;
        }

        private void cmbBarcodeModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.LabelPrintModelName = pnlFoodSetup.cmbBarcodeModel.Text;
        }

        private void cboDealZKRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.DealZKRange = pnlFoodSetup.cboDealZKRange.SelectedIndex;
        }

        private void cbxIsTaoCaicsPrint_Click(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.IsPrintDetailcs = pnlFoodSetup.cbxIsTaoCaicsPrint.Checked;
        }

        private void chkIsOrgPricePrint_Click(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.IsOrgPricePrint = pnlFoodSetup.chkIsOrgPricePrint.Checked;
        }

        private void cmbVideoModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupVideoSet.VideoModel = pnlVideoSet.cmbVideoModel.Text;
        }

        private void txtVideoIp_TextChanged(object sender, EventArgs e)
        {
            setupSet.setupVideoSet.VideoIp = pnlVideoSet.txtVideoIp.Text;
        }

        private void cmbXzbBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            setupSet.setupOpSet.XzbRate = pnlComSet.cmbXzbBaudRate.Text;
        }
        #endregion
    }
}
