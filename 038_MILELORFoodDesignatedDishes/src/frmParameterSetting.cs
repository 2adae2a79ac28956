/*
 * Lets the user edit and save the kitchen display's settings: printer mode and device, paper
 * width, auto-refresh minutes, branch, dish-passing room, and the warning, timeout and add-dish
 * colours with their minute thresholds. The constructor preselects the print mode through Band and
 * lays out the rows; Load reads Configure.ini and starts a worker thread that fills the branch and
 * room combos through Invoke. Mode labels change the shared PosConfig print type straight away,
 * and the original type is kept so OnFormClosed can restore it unless the dialog ends with OK. The
 * confirm button validates the refresh time, writes each setting into Configure.ini under its
 * control's Tag and also updates SetUp and PosConfig.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;
using MILELOR.Food.Model;
using System.Drawing.Printing;
using MILELOR.Food.DesignatedDishes.BLL;
using MILELOR.Food.Model.HCModel;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.POS.Device;
using MILELOR.Food.DesignatedDishes.Properties;
using System.Threading;

namespace MILELOR.Food.DesignatedDishes
{
    public partial class FrmParameterSetting : Form
    {
        /// <summary>
        /// Used when the caller has no branch number; tag picks the print mode ("1" to "4"), cb_no
        /// the preferred dish-passing room, softid is passed to the data calls, and time fills the
        /// refresh box.
        /// </summary>
        public FrmParameterSetting(string tag, string cb_no, int softid, string time)
        {
            InitializeComponent();

            // An empty tag falls back to "1", the Windows driver mode, so one mode label is always
            // highlighted.
            if (string.IsNullOrEmpty(tag))
            {
                tag = "1";
            }

            this.Cb_No = cb_no;
            this.Softid = softid;
            radioButton1.Checked = !SetUp.PrintFormat;
            radioButton2.Checked = SetUp.PrintFormat;
            // Band empties the printer list and its text through SelPrintPost, so the saved
            // printer name can only be applied after it.
            this.Band(tag);
            cmbPrintList.Text = PosConfig.PosInstance.PrintSetup.PrinterName;
            checkPrint.Checked = PosConfig.PosInstance.PrintSetup.IsNormalPrint;
            chkChangColor.Checked = SetUp.bChangColor;
            this.panel1.Visible = checkPrint.Checked;
            this.txtRefresh.Text = time;

            // These are the Y positions of the form's row slots; the non-cloud branch below moves
            // every row up one slot because the branch row is hidden.
            int labelBranchY = 57;      //机构行
            int textHCJY = 109;         //划菜行
            int textAutoSHY = 161;      //自动刷新
            int checkPrintY = 198;      //是否开启打印
            int panelY = 224;           //打印类型行
            // Cloud mode shows the branch row at 57 and pushes the others down (room 109, refresh
            // 161, print checkbox 198, print panel 224) on a 600-pixel form.
            if (SysParam.IsCloudModel)
            {
                labelEx7.Location = new Point(labelEx7.Location.X, labelBranchY);
                cboBranchNo.Location = new Point(cboBranchNo.Location.X, labelBranchY);
                labelEx2.Location = new Point(labelEx2.Location.X, textHCJY);
                comboBoxEx1.Location = new Point(comboBoxEx1.Location.X, textHCJY);
                labelEx4.Location = new Point(labelEx4.Location.X, textAutoSHY);
                txtRefresh.Location = new Point(txtRefresh.Location.X, textAutoSHY);
                checkPrint.Location = new Point(checkPrint.Location.X, checkPrintY);
                panel1.Location = new Point(panel1.Location.X, panelY);
                this.Height = 600;

                labelEx7.Visible = true;
                cboBranchNo.Visible = true;
            }
            else
            {
                // Without cloud mode the room row takes the branch slot at 57, refresh moves to
                // 109, the checkbox to 161 and the panel to 198, and the form shrinks to 543.
                labelEx2.Location = new Point(labelEx2.Location.X, labelBranchY);
                comboBoxEx1.Location = new Point(comboBoxEx1.Location.X, labelBranchY);
                labelEx4.Location = new Point(labelEx4.Location.X, textHCJY);
                txtRefresh.Location = new Point(txtRefresh.Location.X, textHCJY);
                checkPrint.Location = new Point(checkPrint.Location.X, textAutoSHY);
                panel1.Location = new Point(panel1.Location.X, checkPrintY);

                labelEx7.Visible = false;
                cboBranchNo.Visible = false;
                this.Height = 543;
            }
        }

        /// <summary>
        /// Same setup as the four-argument constructor, but it also writes branchNo into
        /// SysParam.BranchNo and leaves the designer layout, height and branch-row visibility
        /// unchanged.
        /// </summary>
        public FrmParameterSetting(string tag, string cb_no, int softid, string branchNo, string time)
        {
            InitializeComponent();

            if (string.IsNullOrEmpty(tag))
            {
                tag = "1";
            }

            this.Cb_No = cb_no;
            this.Softid = softid;
            SysParam.BranchNo = branchNo;
            radioButton1.Checked = !SetUp.PrintFormat;
            radioButton2.Checked = SetUp.PrintFormat;
            this.Band(tag);
            cmbPrintList.Text = PosConfig.PosInstance.PrintSetup.PrinterName;
            checkPrint.Checked = PosConfig.PosInstance.PrintSetup.IsNormalPrint;
            chkChangColor.Checked = SetUp.bChangColor;
            this.panel1.Visible = checkPrint.Checked;
            this.txtRefresh.Text = time;
        }

        /// <summary>
        /// The Tag of the chosen print-mode label, saved under the "打印设置" key when the user
        /// confirms.
        /// </summary>
        private string Print = "1";

        /// <summary>
        /// Print type in force before the first mode-label click; null means no mode click is
        /// pending restore.
        /// </summary>
        private PrintMode? origPrintType = null;

        /// <summary>
        /// Makes tag the current print mode: sets the PosConfig print type, paints that label black
        /// and the other three orange, and reloads the device list for the mode. A tag outside "1"
        /// to "4" changes nothing, not even Print.
        /// </summary>
        private void Band(string tag)
        {
            switch (tag)
            {
                case "1":
                    PosConfig.PosInstance.PrintSetup.PrintType = PrintMode.WindowsPrint;
                    label2.BackColor = Color.Black;
                    label3.BackColor = Color.FromArgb(255, 128, 0);
                    label4.BackColor = Color.FromArgb(255, 128, 0);
                    label5.BackColor = Color.FromArgb(255, 128, 0);
                    SelPrintPost(PrintMode.WindowsPrint);
                    Print = "1";
                    break;
                case "2":
                    PosConfig.PosInstance.PrintSetup.PrintType = PrintMode.BrandPrint;
                    label3.BackColor = Color.Black;
                    label2.BackColor = Color.FromArgb(255, 128, 0);
                    label4.BackColor = Color.FromArgb(255, 128, 0);
                    label5.BackColor = Color.FromArgb(255, 128, 0);
                    SelPrintPost(PrintMode.BrandPrint);
                    Print = "2";
                    break;
                case "3":
                    PosConfig.PosInstance.PrintSetup.PrintType = PrintMode.PortPrint;
                    label4.BackColor = Color.Black;
                    label2.BackColor = Color.FromArgb(255, 128, 0);
                    label3.BackColor = Color.FromArgb(255, 128, 0);
                    label5.BackColor = Color.FromArgb(255, 128, 0);
                    SelPrintPost(PrintMode.PortPrint);
                    Print = "3";
                    break;
                case "4":
                    PosConfig.PosInstance.PrintSetup.PrintType = PrintMode.PaperPort;
                    label5.BackColor = Color.Black;
                    label2.BackColor = Color.FromArgb(255, 128, 0);
                    label4.BackColor = Color.FromArgb(255, 128, 0);
                    label3.BackColor = Color.FromArgb(255, 128, 0);
                    SelPrintPost(PrintMode.PaperPort);
                    Print = "4";
                    break;
            }
        }

        /// <summary>
        /// Shared click handler for label2 to label5, whose Tags "1" to "4" select the mode; only
        /// the first click saves the prior type, so several clicks still restore the state the form
        /// opened with.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            Label b = (Label)sender;
            if (origPrintType == null)
                origPrintType = PosConfig.PosInstance.PrintSetup.PrintType;
            Print = b.Tag.ToString();
            this.Band(b.Tag.ToString());
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Cancel, the close button and a failed save all end without OK, and in those cases the
        /// print type changed by mode clicks is put back. The confirm handler clears origPrintType,
        /// so a save that stops at the missing-room check keeps the new type.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK && origPrintType.HasValue)
                PosConfig.PosInstance.PrintSetup.PrintType = origPrintType.Value;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Rebuilds the device list for a mode: nothing for NonPrint, the installed printers for
        /// the Windows mode, and LPT1 to LPT10 or COM1 to COM10 for the port modes. For the port
        /// modes the configured printer name is put back in the text.
        /// </summary>
        private void SelPrintPost(PrintMode option, int selIndex = 0)
        {
            cmbPrintList.Items.Clear();
            cmbPrintList.Text = "";
            switch (option)
            {
                case PrintMode.NonPrint:
                    cmbPrintList.Items.Clear();
                    break;
                case PrintMode.WindowsPrint:
                    this.PrintList();
                    break;
                case PrintMode.PaperPort:
                    for (int i = 1; i <= 10; i++)
                    {
                        cmbPrintList.Items.Add("LPT" + i.ToString());
                    }
                    if (PosConfig.PosInstance.PrintSetup != null)
                        cmbPrintList.Text = PosConfig.PosInstance.PrintSetup.PrinterName;
                    break;
                case PrintMode.PortPrint:

                    for (int i = 1; i <= 10; i++)
                    {
                        cmbPrintList.Items.Add("COM" + i.ToString());
                    }
                    if (PosConfig.PosInstance.PrintSetup != null)
                        cmbPrintList.Text = PosConfig.PosInstance.PrintSetup.PrinterName;
                    break;
            }
        }

        /// <summary>
        /// 打印机列表
        /// </summary>
        private void PrintList()
        {
            // An error while listing printers is only logged, which can leave the list empty or
            // partial.
            try
            {
                cmbPrintList.Items.Clear();
                foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    cmbPrintList.Items.Add(printer);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmParameterSetting), ex);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The printer type, name and template controls are visible only while printing is turned
        /// on.
        /// </summary>
        private void checkPrint_CheckedChanged(object sender, EventArgs e)
        {
            this.panel1.Visible = checkPrint.Checked;
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Data access used by GetHCDate to fetch the dish-passing rooms.
        /// </summary>
        DeskManager deskmanager = new DeskManager();

        private void buttonEx2_Click(object sender, EventArgs e)
        {
            // Stays at 5 until parsed. Entries such as "3" pass the range check, while "0" or "12"
            // show the range message and nothing is saved.
            int i = 5;
            try
            {
                if (string.IsNullOrEmpty(txtRefresh.Text.Trim()))
                {
                    MessageBoxEx.Show("请填入自动刷新时间分钟数！");
                    return;
                }
                else
                {
                    i = Utils.ToIntEx(txtRefresh.Text.Trim());

                    if (i < 1 || i > 10)
                    {
                        MessageBoxEx.Show("自动刷新时间范围1-10分钟！");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("自动刷新时间范围1-10分钟！");
                return;
            }

            // The print options, the paper width and the refresh time are written before the room
            // check below. A missing room still leaves them saved, with the form left open.
            this.panel1.Visible = checkPrint.Checked;
            PosConfig.PosInstance.PrintSetup.IsNormalPrint = checkPrint.Checked;
            // Each call stores one key and value in the file named by VersionId, which Load sets;
            // the key is the control's Tag, for example "checkPrint".
            Common.SaveToConfigure(Properties.Settings.Default.VersionId, checkPrint.Tag.ToString(), checkPrint.Checked.ToString());
            if (cmbPrintList != null)
            {
                PosConfig.PosInstance.PrintSetup.PrinterName = cmbPrintList.Text;
                origPrintType = null;
                Common.SaveToConfigure(Properties.Settings.Default.VersionId, cmbPrintList.Tag.ToString(), cmbPrintList.Text);
            }
            // The paper width is stored under radioButton1's Tag: "false" means the 58mm template
            // and "true" the 80mm one, matching SetUp.PrintFormat.
            if (radioButton1.Checked)
            {
                SetUp.PrintFormat = false;
                Common.SaveToConfigure(Properties.Settings.Default.VersionId, radioButton1.Tag.ToString(), "false");

            }
            else
            {
                SetUp.PrintFormat = true;
                Common.SaveToConfigure(Properties.Settings.Default.VersionId, radioButton1.Tag.ToString(), "true");

            }
            if (!string.IsNullOrEmpty(Print))
            {
                Common.SaveToConfigure(Properties.Settings.Default.VersionId, "打印设置", Print);
            }
            SetUp.AutoRefresh = i;
            Common.SaveToConfigure(Properties.Settings.Default.VersionId, this.txtRefresh.Tag.ToString(), i.ToString());
            if (string.IsNullOrEmpty(comboBoxEx1.Text))
            {
                MessageBoxEx.Show("请先设定划菜间！");
            }
            else
            {
                //配色设置
                if (this.chkChangColor.Checked == true)
                {
                    SetUp.bChangColor = true;
                    Common.SaveToConfigure(Properties.Settings.Default.VersionId, this.chkChangColor.Tag.ToString(), "true"); 
                }
                else
                {
                    SetUp.bChangColor = false;
                    Common.SaveToConfigure(Properties.Settings.Default.VersionId, this.chkChangColor.Tag.ToString(), "false"); 
                }
                // Colours go to the file as "R,G,B" text, for example 249,136,73, which is the
                // form Load parses back; alpha is not stored.
                string colorWarn = GetColorByteToString(this.panlWarn.BackColor);
                string ColorTimeOut = GetColorByteToString(this.panlTimeOut.BackColor);
                string ColorAddFood = GetColorByteToString(this.panlAddFood.BackColor);
                Common.SaveToConfigure(Properties.Settings.Default.VersionId, this.panlWarn.Tag.ToString(), colorWarn.ToString());
                Common.SaveToConfigure(Properties.Settings.Default.VersionId, this.panlTimeOut.Tag.ToString(), ColorTimeOut.ToString());
                Common.SaveToConfigure(Properties.Settings.Default.VersionId, this.panlAddFood.Tag.ToString(), ColorAddFood.ToString());
                Common.SaveToConfigure(Properties.Settings.Default.VersionId, this.NumericUpWarn.Tag.ToString(), this.NumericUpWarn.Value.ToString());
                Common.SaveToConfigure(Properties.Settings.Default.VersionId, this.NumericUpTimeOut.Tag.ToString(), this.NumericUpTimeOut.Value.ToString());

                // The branch uses the literal key "branchNo" rather than cboBranchNo's Tag, which
                // equals comboBoxEx1's Tag.
                Common.SaveToConfigure(Properties.Settings.Default.VersionId, "branchNo", Utils.ToStringEx(this.cboBranchNo.SelectedValue));
                Common.SaveToConfigure(Properties.Settings.Default.VersionId, this.comboBoxEx1.Tag.ToString(), Utils.ToStringEx(this.comboBoxEx1.SelectedValue));
                MessageBoxEx.Show("保存成功！");
                // Setting OK before closing stops OnFormClosed from restoring the old print type.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Cancel leaves the result not OK, so any print-mode change from the labels is reverted on
        /// close.
        /// </summary>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 配置文件
        /// </summary>
        public Dictionary<string, string> ConfigureList;

        /// <summary>
        /// Room number to preselect when the room list first loads.
        /// </summary>
        private string Cb_No;
        /// <summary>
        /// Passed to the branch and room queries.
        /// </summary>
        private int Softid;

        private void FrmParameterSetting_Load(object sender, EventArgs e)
        {
            // Every later read and write goes to Configure.ini in the start-up folder through this
            // setting, so it has to be set before any save.
            Properties.Settings.Default.VersionId = Application.StartupPath + @"\Configure.ini";
            ConfigureList = Common.GetToConfigure(Properties.Settings.Default.VersionId);
            #region 读取配置并设置默认显示
            // Each colour entry needs at least three comma-separated parts; fewer parts keep the
            // designer's white. Non-numeric parts or values outside 0–255 throw, and Load does not
            // catch them.
            if (ConfigureList.ContainsKey("panlWarn"))
            {
                string conValue = ConfigureList.First(x => x.Key == "panlWarn").Value.ToString();
                if (!string.IsNullOrWhiteSpace(conValue))
                {
                    string[] conValues = conValue.Split(',');

                    if (conValues != null && conValues.Length > 2)
                    {
                        int R = Convert.ToInt32(conValues[0]);
                        int G = Convert.ToInt32(conValues[1]);
                        int B = Convert.ToInt32(conValues[2]);
                        this.panlWarn.BackColor = Color.FromArgb(R, G, B);
                    }
                }
            }
            if (ConfigureList.ContainsKey("panlTimeOut"))
            {
                string conValue = ConfigureList.First(x => x.Key == "panlTimeOut").Value.ToString();
                if (!string.IsNullOrWhiteSpace(conValue))
                {
                    string[] conValues = conValue.Split(',');

                    if (conValues != null && conValues.Length > 2)
                    {
                        int R = Convert.ToInt32(conValues[0]);
                        int G = Convert.ToInt32(conValues[1]);
                        int B = Convert.ToInt32(conValues[2]);
                        this.panlTimeOut.BackColor = Color.FromArgb(R, G, B);
                    }
                }
            }
            if (ConfigureList.ContainsKey("panlAddFood"))
            {
                string conValue = ConfigureList.First(x => x.Key == "panlAddFood").Value.ToString();
                if (!string.IsNullOrWhiteSpace(conValue))
                {
                    string[] conValues = conValue.Split(',');

                    if (conValues != null && conValues.Length > 2)
                    {
                        int R = Convert.ToInt32(conValues[0]);
                        int G = Convert.ToInt32(conValues[1]);
                        int B = Convert.ToInt32(conValues[2]);
                        this.panlAddFood.BackColor = Color.FromArgb(R, G, B);
                    }
                }

            }
            if (ConfigureList.ContainsKey("NumericUpWarn"))
            {
                // NumericUpDown throws if the stored number lies outside its range, which is the
                // default 0–100 here.
                this.NumericUpWarn.Value = Utils.ToIntEx(ConfigureList.First(x => x.Key == "NumericUpWarn").Value);
            }
            if (ConfigureList.ContainsKey("NumericUpTimeOut"))
            {
                this.NumericUpTimeOut.Value = Utils.ToIntEx(ConfigureList.First(x => x.Key == "NumericUpTimeOut").Value);
            }
            // When this key exists it replaces the value the constructor took from
            // SetUp.bChangColor.
            if (ConfigureList.ContainsKey("chkChangColor"))
            {
                this.chkChangColor.Checked = Convert.ToBoolean(ConfigureList.First(x => x.Key == "chkChangColor").Value);
            }
            #endregion
            // The lists come from a background thread so the form can show before the queries
            // return. In cloud mode GetBranch loads the branches first and then the rooms.
            if (SysParam.IsCloudModel)
            {
                Thread th = new Thread(() => GetBranch());
                th.IsBackground = true;
                th.Start();
            }
            else
            {
                Thread th = new Thread(() => GetHCDate());
                th.IsBackground = true;
                th.Start();
            }
        }

        /// <summary>
        /// 获取机构
        /// </summary>
        private void GetBranch()
        {
            try
            {
                // Runs on the worker thread; a failed result or a null list leaves the branch
                // combo empty with no message.
                PageQueryResult<bi_branchParam> result = new BizBranch().GetBranchInfo(this.Softid, String.Empty, true);
                if (result.bResult)
                {
                    if (result.LstResult != null)
                    {
                        // Invoke moves the binding onto the UI thread, so the GetHCDate call at
                        // its end runs there, service query included.
                        this.cboBranchNo.Invoke(new ThreadStart(delegate()
                        {
                            // Only branches whose number has four characters are offered.
                            List<bi_branchParam> list = result.LstResult.Where(p => p.branch_no.Length == 4).ToList();

                            // Clearing DataSource first lets the new list and member names bind
                            // again on every fetch.
                            this.cboBranchNo.DataSource = null;
                            this.cboBranchNo.DataSource = list;
                            this.cboBranchNo.DisplayMember = "branch_name";
                            this.cboBranchNo.ValueMember = "branch_no";
                            // An empty branch number becomes "0000", and the combo is set to it
                            // only when the filtered list has entries.
                            SysParam.BranchNo = String.IsNullOrEmpty(SysParam.BranchNo) ? "0000" : SysParam.BranchNo.Trim();
                            if (list.Count > 0)
                            {
                                this.cboBranchNo.SelectedValue = SysParam.BranchNo;
                            }
                            GetHCDate();
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 获获划菜间
        /// </summary>
        private void GetHCDate()
        {
            try
            {
            // The result's first element supplies the room list. If LstResult is empty, indexing
            // it throws inside the Invoke; the exception comes back to this call and is logged
            // below.
            PageQueryResult<pos_hcflow> result = this.deskmanager.GetHCDate(this.Softid);
            if (result.bResult)
            {
                if (result.LstResult != null)
                {
                    this.comboBoxEx1.Invoke(new ThreadStart(delegate()
                    {
                        //设置为null 在赋值 不然万一切换机构重新获取时，会有上次机构的划菜间
                        this.comboBoxEx1.DataSource = null;
                        if (result.LstResult[0].HCList == null)
                        {
                            result.LstResult[0].HCList = new List<bi_cookroomParam>();
                        }
                        // A "系统默认" entry with number "0" is appended to the returned list on each
                        // load, as the catch-all for dishes with no room.
                        result.LstResult[0].HCList.Add(new bi_cookroomParam { cb_name = "系统默认", cb_no = "0" });
                        this.comboBoxEx1.DataSource = result.LstResult[0].HCList;
                        this.comboBoxEx1.DisplayMember = "cb_name";
                        this.comboBoxEx1.ValueMember = "cb_no";
                        // The caller's room is preselected only on the first load; after a branch
                        // change, def is true and "0" is chosen.
                        if (!this.def && !string.IsNullOrEmpty(this.Cb_No))
                        {
                            this.comboBoxEx1.SelectedValue = this.Cb_No;
                        }
                        else
                            this.comboBoxEx1.SelectedValue = "0";
                    }));
                }
            }
            else
            {
                // Runs on whichever thread called GetHCDate, the worker in non-cloud mode or the
                // UI thread when called from GetBranch.
                MessageBoxEx.Show("获取划菜间数据失败，错误原因：" + result.errMsg);
            }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 预警颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWarnColot_Click(object sender, EventArgs e)
        {
            // An empty colour means the dialog was cancelled, so the panel keeps its colour.
            Color col = GetColor();//颜色选择

            if (!col.IsEmpty)
                this.panlWarn.BackColor = col;
        }

        /// <summary>
        /// 超时颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTimeOutColor_Click(object sender, EventArgs e)
        {
            Color col = GetColor();//颜色选择

            if (!col.IsEmpty)
                this.panlTimeOut.BackColor = col;
        }

        /// <summary>
        /// 加菜颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddFodColor_Click(object sender, EventArgs e)
        {
            Color col = GetColor();//颜色选择

            if (!col.IsEmpty)
                this.panlAddFood.BackColor = col;
        }

        /// <summary>
        /// Joins the bytes from ColorByte with commas and trims the last comma; white gives
        /// "255,255,255".
        /// </summary>
        private string GetColorByteToString(Color Color)
        {
            string colorString = "";
            byte[] colorByte = ColorByte(Color);
            if (colorByte != null && colorByte.Length > 2)
            {
                for (int i = 0; i < colorByte.Length; i++)
                    colorString = colorString + colorByte[i].ToString() + ",";
            }
            colorString = colorString.TrimEnd(',');
            return colorString;
        }

        /// <summary>
        /// Only red, green and blue are returned, always three bytes, so alpha is dropped.
        /// </summary>
        private byte[] ColorByte(Color Color)
        {
            byte r = Color.R;
            byte g = Color.G;
            byte b = Color.B;
            byte[] byteData = new byte[] { r, g, b };
            return byteData;
        }

        /// <summary>设置颜色
        /// 
        /// </summary>
        private Color GetColor()
        {
            // Cancelling the colour dialog returns Color.Empty, so the caller keeps the panel's
            // current colour.
            Color col = Color.Empty;
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                col = colorDialog.Color;
            }
            return col;
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void labelEx2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Set once the user commits a branch, after which room loads stop preselecting Cb_No.
        /// </summary>
        private bool def = false;

        private void cboBranchNo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // A missing or empty selection leaves the shared branch number at "0000". The new
                // value is set before the room reload thread starts.
                SysParam.BranchNo = "0000";
                string branch_no = Utils.ToStringEx(cboBranchNo.SelectedValue);
                branch_no = String.IsNullOrEmpty(branch_no) ? "0000" : branch_no.Trim();
                if (branch_no != "")
                {
                    SysParam.BranchNo = branch_no;
                }

                // Marks the branch change before the reload, so GetHCDate chooses the default
                // room.
                this.def = true;
                Thread th = new Thread(() => GetHCDate());
                th.IsBackground = true;
                th.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void panelEx5_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
