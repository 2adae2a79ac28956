/*
 * Shows a splash window with the local version, then runs startup on the UI thread once the splash
 * has painted. Startup puts decrypted server addresses from the app settings into SysPara, asks
 * the server for its version and upgrades the local store. It then opens the login dialog, starts
 * an external updater or opens the in-app download form, depending on whether the server answered
 * and whether its version is newer. Any exception during startup is logged, reported and closes
 * the splash.
 */
using MILELOR.Printer.BLL;
using MILELOR.Printer.Model;
using MILELOR.Utility;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Printer
{
    public class FrmLoading : FrmBase
    {
        private IContainer components = null;
        private Panel panel1;
        private Label label2;
        private PictureBox pictureBox2;
        private Label label1;
        private Label lblVer;

        public FrmLoading()
        {
            InitializeComponent();
            // The property is static, so turning off the check applies to every control in the
            // process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // 双缓冲窗体
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel1 = new Panel();
            lblVer = new Label();
            label1 = new Label();
            pictureBox2 = new PictureBox();
            label2 = new Label();
            panel1.SuspendLayout();
            ((ISupportInitialize)pictureBox2).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(255, 225, 204);
            panel1.BackgroundImage = Properties.Resources.背景;
            panel1.BackgroundImageLayout = ImageLayout.Stretch;
            panel1.Controls.Add(lblVer);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(pictureBox2);
            panel1.Controls.Add(label2);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(3, 4, 3, 4);
            panel1.Name = "panel1";
            panel1.Size = new Size(524, 371);
            panel1.TabIndex = 0;
            // 
            // lblVer
            // 
            lblVer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblVer.AutoSize = true;
            lblVer.BackColor = Color.Transparent;
            lblVer.Font = new Font("微软雅黑", 7.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            lblVer.ForeColor = Color.FromArgb(63, 63, 63);
            lblVer.Location = new Point(420, 337);
            lblVer.Name = "lblVer";
            lblVer.Size = new Size(37, 16);
            lblVer.TabIndex = 5;
            lblVer.Text = "lblVer";
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.Font = new Font("微软雅黑", 7.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            label1.ForeColor = Color.FromArgb(63, 63, 63);
            label1.Location = new Point(374, 337);
            label1.Name = "label1";
            label1.Size = new Size(40, 16);
            label1.TabIndex = 4;
            label1.Text = "版本号:";
            // 
            // pictureBox2
            // 
            pictureBox2.BackColor = Color.Transparent;
            pictureBox2.BackgroundImage = Properties.Resources.威云POS厨打服务1;
            pictureBox2.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBox2.Location = new Point(151, 112);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(279, 53);
            pictureBox2.TabIndex = 3;
            pictureBox2.TabStop = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            label2.ForeColor = Color.FromArgb(63, 63, 63);
            label2.Location = new Point(195, 222);
            label2.Name = "label2";
            label2.Size = new Size(139, 20);
            label2.TabIndex = 1;
            label2.Text = "正在加载，请稍候......";
            // 
            // FrmLoading
            // 
            AutoScaleDimensions = new SizeF(7f, 17f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(524, 371);
            Controls.Add(panel1);
            Margin = new Padding(3, 6, 3, 6);
            Name = "FrmLoading";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FrmLoading";
            Load += new EventHandler(FrmLoading_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)pictureBox2).EndInit();
            ResumeLayout(false);
        }

        private void FrmLoading_Load(object sender, EventArgs e)
        {
            lblVer.Text = "";
            // This text is parsed with Version later in InitializeInfo and compared with the
            // server version.
            lblVer.Text = BizUpdateApp.BizGetLocalVer();
            // Loading is posted back to the UI thread after Load, and the splash is painted
            // first, so the forms opened from it are created on the UI thread.
            new Task(() => 
            {
                BeginInvoke(new Action(() => { Refresh(); InitializeInfo(); }));
            }).Start();
        }

        private bool Upgrade()
        {
            // result becomes true only if Updata returns without throwing; on false InitializeInfo
            // returns before any login or update dialog opens.
            bool result = false;
            try
            {
                var biz = new BizUpgrade();
                biz.Updata();
                result = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLoading), ex);
                MessageBox.Show("本地库升级失败，请重试！");
            }
            return result;
        }
        private bool TestNet()
        {
            bool flag = PosProxy.TestNet();
            if (!flag)
            {
                var Service2 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service2"]);
                var Service3 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service3"]);
                var Service4 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service4"]);

                flag = BizCommon.TestNet(Service2, Service3, Service4);
            }

            return flag;
        }

        private void InitializeInfo()
        {
            try
            {
                DateTime dtNow = DateTime.Now;

                BizSysOper biz = new BizSysOper();

                SysPara.hostAddr = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["SerHost"]);
                SysPara.svrAddr = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service"]);

                // Each update address is read in its own try that swallows errors, so a missing or
                // undecryptable setting leaves that SysPara field as it was and startup continues.
                try
                {
                    SysPara.srvUpdate = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["srvUpdata"]);
                }
                catch { }
                try
                {
                    SysPara.srvUpdateBak = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["srvUpdataBak"]);
                }
                catch { }

                Log.WriteDebug(typeof(FrmLoading), "SysPara.hostAddr:" + SysPara.hostAddr);
                Log.WriteDebug("=================开始检测网络1=================");
                // This result only goes to the debug log; the online or offline decision below
                // uses rs.bResult from GetSysVer.
                bool testnet = PosProxy.TestNet();
                Log.WriteDebug("检测网络结果为:" + UtilityHandler.ToStringEx(testnet));
                Log.WriteDebug("=================结束检测网络1=================");

                Log.WriteDebug("=================开始检测网络2=================");
                // Both suffixes are removed wherever they appear, so a module named
                // "Foo.vshost.exe" gives "Foo"; this name is sent to the server and passed on to
                // the updaters.
                string processName = Process.GetCurrentProcess().MainModule.ModuleName.Replace(".vshost", "").Replace(".exe", "");
                Result rs = PosProxy.GetSysVer(processName);
                Log.WriteDebug("检测网络结果为:" + UtilityHandler.ToStringEx(rs.bResult));
                Log.WriteDebug("=================结束检测网络2=================");

                if (!Upgrade())
                {
                    return;
                }

                DateTime dtNow2 = DateTime.Now;
                // Seconds is the seconds component of the elapsed span (0 to 59), not the total;
                // if startup took 0.4 s it is 0, and the one-second pause keeps the splash
                // visible.
                if ((dtNow2 - dtNow).Seconds < 1)
                {
                    Thread.Sleep(1000);
                }

                // If the version query failed, the user is told the program is going offline and
                // logs in anyway; ShowDialog blocks here until the login dialog closes.
                if (!rs.bResult)
                {
                    MessageBoxEx.Show(this, "程序无法连接到服务器，进入断网销售", "", false);
                    FrmLogin frm = new FrmLogin(this);
                    frm.ShowDialog();
                }
                else
                {
                    string sVer = UtilityHandler.ToStringEx(rs.oResult);
                    if (string.IsNullOrWhiteSpace(sVer))
                        sVer = "1.0.0.1";
                    Log.WriteDebug("sVer:" + sVer);
                    string[] str = sVer.Split(',');
                    string suffix = string.Empty; ;//文件后缀
                    if (str.Length > 1)
                    {
                        Version sVerion = new Version(str[0]);
                        // lblVer.Text holds the local version set in Load. Text that Version
                        // cannot parse throws, and the outer catch logs it, shows a message and
                        // closes the splash.
                        Version localVer = new Version(lblVer.Text);
                        if (sVerion > localVer)//服务器大于本地当前版本
                        {
                            BizUpdateApp.UpUpdateSoft(str[1]);
                            //文件下载
                            this.Hide();
                            if (sVerion.Major > localVer.Major || sVerion.Minor > localVer.Minor)
                            {
                                StartProcess("BwUpDate.exe", UtilityHandler.ToStringEx(sVerion), processName, UtilityHandler.ToStringEx(localVer));
                            }
                            else
                            {
                                FrmDownLoadUpdate frmUpdate = new FrmDownLoadUpdate(UtilityHandler.ToStringEx(sVerion), UtilityHandler.ToStringEx(localVer), processName);
                                frmUpdate.ShowDialog();
                            }
                        }
                        else
                        {
                            FrmLogin frm = new FrmLogin(this);
                            frm.ShowDialog();
                        }
                    }
                    else
                    {
                        FrmLogin frm = new FrmLogin(this);
                        frm.ShowDialog();
                    }
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(FrmLoading), ex);
                MessageBox.Show("程序加载失败，请重试！");
                this.Close();
            }
        }

        private void StartProcess(string fileName,string ver,string name,string localVer)
        {
            // The updater is looked for next to the running executable and started with that
            // directory as its working directory; if the file is absent, nothing is started and no
            // error is raised.
            string path = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            if (System.IO.File.Exists(Path.Combine(path, fileName)))
            {
                var info = new ProcessStartInfo();
                info.WorkingDirectory = path;
                string uri = SysPara.svrAddr;
                info.Arguments = ver + "," + localVer + " " + name + " " + SysPara.srvUpdate;
                info.FileName = fileName;
                System.Diagnostics.Process.Start(info);
            }
        }
    }
}
