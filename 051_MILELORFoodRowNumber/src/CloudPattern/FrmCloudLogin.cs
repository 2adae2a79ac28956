/*
 * A login window for the cloud mode. The constructor loads the key/value file Configure.ini from
 * the startup folder into ConfigureList, pre-fills the tagged inputs from it, and maps the stored
 * print and sound options into PosConfig and SetUp. The login button checks the fields and then
 * runs Login on a background thread. On success, Login saves the entered IDs back to the file,
 * copies the server's result into SysParam, sets IsLogin and closes the form through the cancel
 * handler, which marshals to the UI thread. On failure, ShowMsg hides the loading indicator and
 * shows the error on the UI thread. The on-screen keypad labels all share label8_Click.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.RowNumber.BLL;
using MILELOR.Food.RowNumber.Properties;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.RowNumber.CloudPattern
{
    /// <summary>
    /// 登陆
    /// </summary>
    public partial class FrmCloudLogin : Form
    {
        /// <summary>
        /// 是否检索
        /// </summary>
        public bool IsFind = false;

        /// <summary>
        /// 是否登陆
        /// </summary>
        public bool IsLogin = false;

        /// <summary>
        /// 配置集合
        /// </summary>
        public Dictionary<string, string> ConfigureList;

        /// <summary>
        /// 构造
        /// </summary>
        public FrmCloudLogin()
        {
            // This must run first: GetActivityPZ below walks the controls it creates and reads
            // their Tag values.
            InitializeComponent();

            Log.DeleteLog(Application.StartupPath + "\\log");
            // Every later read and write in this form (SaveToConfigure and the reload after
            // parameter setting) uses the path stored here.
            Settings.Default.VersionId = Application.StartupPath + "\\Configure.ini";
            ConfigureList = Common.GetToConfigure(Settings.Default.VersionId);
            // Fills the inputs from saved values by Tag. For example, txtSoftid has Tag
            // "txtSoftid", so a saved "txtSoftid" entry becomes its text.
            GetActivityPZ(this.Controls);

            if (ConfigureList.ContainsKey("打印设置"))  //打印设置
            {
                // "1" gives NoSign, "2" Sign, "3" Local and "4" Network. Any other stored value
                // leaves PrintType unchanged, while a missing key falls back to NoSign.
                switch (ConfigureList["打印设置"])
                {
                    case "1":
                        PosConfig.PosInstance.PrintSetup.PrintType = PrintMode.NoSign;
                        break;
                    case "2":
                        PosConfig.PosInstance.PrintSetup.PrintType = PrintMode.Sign;
                        break;
                    case "3":
                        PosConfig.PosInstance.PrintSetup.PrintType = PrintMode.Local;
                        break;
                    case "4":
                        PosConfig.PosInstance.PrintSetup.PrintType = PrintMode.Network;
                        break;
                }
            }
            else
            {
                PosConfig.PosInstance.PrintSetup.PrintType = PrintMode.NoSign;
            }
            if (ConfigureList.ContainsKey("radioButton1"))
            {
                // Convert.ToBoolean accepts only "True" or "False" in any case and throws
                // FormatException on other text. Convert.ToInt32 below likewise throws on
                // non-numeric text, so the constructor would fail.
                SetUp.PrintFormat = Convert.ToBoolean(ConfigureList["radioButton1"]);  //是否是58打印机
            }
            if (ConfigureList.ContainsKey("checkPhone"))
            {
                SetUp.SendTextMessages = Convert.ToBoolean(ConfigureList["checkPhone"]);  //外卖打印
            }
            if (ConfigureList.ContainsKey("cmbPrintList"))
            {
                PosConfig.PosInstance.PrintSetup.PrinterName = ConfigureList["cmbPrintList"]; //设置打印机名称
            }
            if (ConfigureList.ContainsKey("comboBox1"))
            {
                SetUp.PhoneticNumber = Convert.ToInt32(ConfigureList["comboBox1"]);  //播放声音
            }
            // Set unconditionally, whatever the file contains.
            PosConfig.PosInstance.PrintSetup.IsNormalPrint = true;  //是否普通打印
        }

        /// <summary>
        /// 取现改变后配置值
        /// </summary>
        /// <param name="control"></param>
        private void GetActivityPZ(Control.ControlCollection control)
        {
            // Only PanelEx containers are searched recursively. Every input sits in panelEx2, so
            // they are reached through it. Controls with no Tag, or a Tag missing from
            // ConfigureList, keep their designer values.
            foreach (Control item in control)
            {
                if(item is PanelEx)
                {
                    GetActivityPZ(item.Controls);
                }
                else if(item.Tag!=null)
                {
                    if (ConfigureList.ContainsKey(item.Tag.ToString()))
                    {
                        // Text boxes take the saved string; the check box takes a parsed boolean.
                        if (item is TextBoxEx)
                        {
                            ((TextBoxEx)item).Text = ConfigureList.FirstOrDefault(x => x.Key == item.Tag.ToString()).Value.ToStringEx() ;
                        }
                        else if(item is CheckBoxEx)
                        {
                            var checkItem = (CheckBoxEx)item;
                            // The value is looked up by checkIsFind's Tag, and IsFind is set to
                            // match the box's checked state.
                            checkItem.Checked = Convert.ToBoolean(ConfigureList.FirstOrDefault(x=>x.Key==checkIsFind.Tag.ToString()).Value);
                            IsFind = checkIsFind.Checked;
                        }
                    }
                }
            }
        }

        #region 顶部按钮事件- 关闭

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx1_Click(object sender, EventArgs e)
        {            
            // Login calls this from its worker thread after a successful login, so Close goes
            // through Invoke there; a real button click closes directly.
            if (InvokeRequired)
            {
                this.Invoke(new ThreadStart(delegate {
                    this.Close();
                }));
            }
            else
            {
                this.Close();
            }
        }
        #endregion

        #region 快捷键 登陆 退出
        /// <summary>
        /// 快捷键  回车登陆  Esc退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) //回车
            {
                // Enter does nothing while an open form named FrmNumKeyBoard exists.
                if (Application.OpenForms["FrmNumKeyBoard"] == null)
                {
                    // KeyPreview is on, so the form sees keys first. Enter in txtPwd submits;
                    // elsewhere a Tab keystroke moves on by TabIndex, softid (1), branch (2), name
                    // (3), password (4).
                    Control c = SetUp.GetActivity(this.Controls);
                    if (c != null)
                    {
                        if(c.Name=="txtPwd")   //密码框
                        {
                            btnLogin_Click(null, null);
                        }
                        else
                        {
                            SendKeys.Send("{Tab}");
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.Escape)  //Esc退出
            {
                this.Close();
            }
        }
        #endregion

        #region 登陆按钮/检索事件
        /// <summary>
        /// 登陆按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Checked in order company ID, user name, password; the first one empty after Trim
            // shows its message and stops. The branch number is not required here.
            if (txtSoftid.Text.Trim().ToString() == "")
            {
                MessageBoxEx.Show("请输入企业ID！");
                return;
            }
            else if (txtName.Text.Trim().ToString() == "")
            {
                MessageBoxEx.Show("请输入用户名！");
                return;
            }
            else if (txtPwd.Text.Trim().ToString() == "")
            {
                MessageBoxEx.Show("请输入密码！");
                return;
            }
            else
            {
                // The loading picture and "登录中..." label stay visible until ShowMsg hides them on
                // failure or the form closes on success.
                pictureBoxEx2.Visible = true;
                label13.Visible = true;
                // Login reads the text boxes from this thread. IsBackground keeps it from holding
                // the process open after the UI exits.
                Thread td = new Thread(Login);  //开启检测线程
                td.IsBackground = true;
                td.Start();
            }
        }


        /// <summary>
        /// 是否自助机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkIsFind_CheckedChanged(object sender, EventArgs e)
        {
            // Each toggle is written to the file at once under the box's Tag, whether or not a
            // login follows.
            Common.SaveToConfigure(Settings.Default.VersionId, checkIsFind.Tag.ToString(), checkIsFind.Checked.ToString());
            IsFind = checkIsFind.Checked;
        }

        #region 显示软键盘
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, txtSoftid);
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, txtName);
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, txtPwd);
        }
        #endregion        

        #region 登陆事件
        /// <summary>
        /// 登陆事件
        /// </summary>
        private void Login()
        {
            try
            {
                LoginUserParam login = new LoginUserParam();
                login.sIsfast = "0";
                login.sUserId = txtName.Text.Trim().ToString();
                login.iSoftid = txtSoftid.Text.Trim().ToIntEx();
                login.sBranch_no = txtBranchNo.Text.Trim(); //机构号
                // The password is passed through HashEncode.DePwd before it goes into the request.
                login.sUserPwd = HashEncode.DePwd(txtPwd.Text.Trim().ToString());
                LoginUserResult rest = new LoginUserResult();
                // The empty result made above is replaced by what Common.LocalLogin returns.
                rest = Common.LocalLogin(login);
                if (rest.bResult)
                {
                    // Saved only after bResult is true, under each box's Tag, so GetActivityPZ
                    // pre-fills them next time; the password is not saved.
                    Common.SaveToConfigure(Settings.Default.VersionId, txtSoftid.Tag.ToStringEx(), login.iSoftid.ToStringEx());
                    Common.SaveToConfigure(Settings.Default.VersionId, txtBranchNo.Tag.ToStringEx(), login.sBranch_no.ToStringEx());
                    Common.SaveToConfigure(Settings.Default.VersionId, txtName.Tag.ToStringEx(), login.sUserId.ToStringEx());
                    // Session values come from the login result, not from the typed input; StockNo
                    // comes from PosConfig.
                    SysParam.softId = rest.softid;
                    SysParam.operId = rest.operid;
                    SysParam.BranchNo = rest.sBranch_no;
                    SysParam.sGrant = rest.sGrant;
                    SysParam.branch_addr = rest.branch_addr;
                    SysParam.branch_name = rest.branch_name;
                    SysParam.StockNo = PosConfig.PosInstance.itemSetup.stock;
                    IsLogin = true;
                    // IsLogin is set before this call, so it is already true when the form closes.
                    buttonEx1_Click(null, null);
                }
                else
                {
                    // Passing false hides the loading indicator before the message.
                    ShowMsg(rest.errMsg, false);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception while building the request or logging in is reported the same way
                // as a rejected login.
                ShowMsg(ex.Message, false);
                return;
            }
        }

        /// <summary>
        /// 信息提示
        /// </summary>
        /// <param name="msg"></param>
        private void ShowMsg(string msg,bool FInd=true)
        {
            // When FInd is true the indicator is left as it is; both calls in this form pass
            // false.
            try
            {
                if (InvokeRequired)
                {
                    this.Invoke(new ThreadStart(delegate {
                        if (!FInd)
                        {
                            pictureBoxEx2.Visible = false;
                            label13.Visible = false;
                        }
                        MessageBoxEx.Show(msg);
                    }));
                }
                else
                {
                    if (!FInd)
                    {
                        pictureBoxEx2.Visible = false;
                        label13.Visible = false;
                    }
                    MessageBoxEx.Show(msg);
                }
            }
            catch(Exception err)
            {
                // Errors while showing the message are logged instead of rethrown, which would
                // otherwise surface on the worker thread through Invoke.
                Log.WriteLog(typeof(FrmCloudLogin), err);
            }
        }
        #endregion

        #endregion

        #region 软键盘事件
        /// <summary>
        /// All twelve keypad labels share this handler and are told apart by Text. Clicking a Label
        /// does not take focus, so keystrokes reach the text box that has it.
        /// </summary>
        private void label8_Click(object sender, EventArgs e)
        {
            var t = sender as Label;
            if (t != null)
            {
                Control activity = SetUp.GetActivity(this.Controls);
                if (t.Text == "清空")
                {
                    // "清空" empties the control returned by SetUp.GetActivity directly rather than
                    // through keystrokes.
                    activity.Text = string.Empty;
                }
                else if (t.Text == "X")
                {
                    SendKeys.Send("{BACKSPACE}");
                }
                else
                {
                    // A digit label sends its own text as a keystroke; for example, "7" types 7
                    // into the focused box.
                    SendKeys.Send(t.Text);
                }
            }
        }
        #endregion

        #region 参数设置
        /// <summary>
        /// The current print setting and "textBox1" values, or empty strings if missing, seed the
        /// dialog.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string printSetting = string.Empty;
            if (ConfigureList.ContainsKey("打印设置"))
            {
                printSetting = ConfigureList["打印设置"];
            }
            string textValue = string.Empty;
            if (ConfigureList.ContainsKey("textBox1"))
            {
                textValue = ConfigureList["textBox1"];
            }
            FrmParameterSetting fps = new FrmParameterSetting(printSetting, textValue);
            fps.ShowDialog();
            // Reloaded after the modal dialog closes so later reads of ConfigureList see what it
            // saved.
            ConfigureList = Common.GetToConfigure(Settings.Default.VersionId);
            txtPwd.Select();
        }
        #endregion
    }
}
