/*
 * Shows a prompt offering an update from the local version to a newer one, and either starts an
 * external updater or opens the login form. The constructor stores the new version, local version
 * and name, and the Load handler copies both versions into labels. Clicking update hides the form
 * and passes the versions, the name and the update server setting to the updater program found
 * beside the running executable. If that program is missing, the form is shown again.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Printer.BLL;
using MILELOR.Printer.Model;
using System;
using MILELOR.Printer.Device;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace MILELOR.Printer
{
    public class FrmDownLoadUpdate : FrmBase
    {
        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.Label lblNewVer;

        private System.Windows.Forms.Label label1;

        private MILELOR.Cloud.POS.ControlEx.Bntex btnSkipVer;

        private MILELOR.Cloud.POS.ControlEx.Bntex btnUpdate;

        private System.Windows.Forms.Label lblNowVer;

        private System.Windows.Forms.Label lblTitle;

        /// <summary>
        /// Name passed on to the updater as its second argument.
        /// </summary>
        private string vname = string.Empty;

        /// <summary>
        /// New version, shown in lblNewVer and sent before the comma in the updater's first
        /// argument.
        /// </summary>
        private string ver = string.Empty;

        /// <summary>
        /// Local version, shown in lblNowVer and sent after the comma in the updater's first
        /// argument.
        /// </summary>
        private string vLocalVer = string.Empty;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The fields are set before InitializeComponent, so they are already filled when the Load
        /// handler reads them.
        /// </summary>
        public FrmDownLoadUpdate(string _ver, string _localver, string _name)
        {
            this.vname = _name;
            this.ver = _ver;
            this.vLocalVer = _localver;
            this.InitializeComponent();
        }

        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            // The form is hidden before the launch, and StartProcess shows it again only when the
            // updater file is absent.
            this.Hide();
            this.StartProcess("BwUpDate.exe", this.ver, this.vname, this.vLocalVer);
        }

        private void btnSkipVer_Click(object sender, System.EventArgs e)
        {
            
            // Passes this form to the login form, which is then shown modally while this form
            // stays open.
            FrmLogin frmLogin = new FrmLogin(this);
            frmLogin.ShowDialog();
        }

        private void FrmDownLoadUpdate_Load(object sender, System.EventArgs e)
        {
            this.lblNowVer.Text = this.vLocalVer;
            this.lblNewVer.Text = this.ver;
        }

        private void StartProcess(string fileName, string ver, string name, string localVer)
        {
            // The updater is looked up in the folder of the running executable, not the current
            // directory.
            string directoryName = Path.GetDirectoryName((Process.GetCurrentProcess()).MainModule.FileName);

            if (File.Exists(Path.Combine(directoryName, fileName)))
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                processStartInfo.WorkingDirectory = directoryName;

                // Builds three quoted arguments; for example, versions 2.1 and 2.0 give "2.1,2.0"
                // as the first.
                processStartInfo.Arguments = QuoteArgument(ver + "," + localVer) + " " + QuoteArgument(name) + " " + QuoteArgument(MILELOR.Printer.Model.SysPara.srvUpdate);
                
                processStartInfo.FileName = fileName;
                Process.Start(processStartInfo);
            }
            else
            {
                this.Show();
            }
        }

        /// <summary>
        /// Quotes one argument by the Windows command-line rules, so backslashes and quotes reach
        /// the updater unchanged; null or empty becomes "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "\"\"";
            }
            StringBuilder sb = new StringBuilder("\"");
            // Counts a run of backslashes, whose output depends on whether a quote or the end
            // follows.
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    // Before a quote, each pending backslash is doubled and one more escapes the
                    // quote: a\"b becomes "a\\\"b".
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    sb.Append('\\', backslashes);
                }
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so the closing quote is not escaped: C:\dir\
            // becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(MILELOR.Printer.FrmDownLoadUpdate));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblNewVer = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSkipVer = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnUpdate = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblNowVer = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.btnSkipVer).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnUpdate).BeginInit();
            base.SuspendLayout();
            this.panel1.BackColor = System.Drawing.Color.FromArgb(73, 185, 223);
            this.panel1.BackgroundImage = (System.Drawing.Image)componentResourceManager.GetObject("panel1.BackgroundImage");
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.lblNewVer);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnSkipVer);
            this.panel1.Controls.Add(this.btnUpdate);
            this.panel1.Controls.Add(this.lblNowVer);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(429, 298);
            this.panel1.TabIndex = 2;
            this.lblNewVer.AutoSize = true;
            this.lblNewVer.BackColor = System.Drawing.Color.Transparent;
            this.lblNewVer.Font = new System.Drawing.Font("微软雅黑", 15f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.lblNewVer.ForeColor = System.Drawing.Color.White;
            this.lblNewVer.Location = new System.Drawing.Point(227, 95);
            this.lblNewVer.Name = "lblNewVer";
            this.lblNewVer.Size = new System.Drawing.Size(0, 27);
            this.lblNewVer.TabIndex = 30;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 29;
            this.label1.Text = "当前版本：";
            this.btnSkipVer.BorderColor = System.Drawing.Color.Transparent;
            this.btnSkipVer.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSkipVer.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TwoColor_FixMode;
            this.btnSkipVer.ButtonGotColor = System.Drawing.Color.FromArgb(25, 171, 224);
            this.btnSkipVer.ButtonLostColor = System.Drawing.Color.FromArgb(25, 171, 224);
            this.btnSkipVer.ButtonText = "下次再说";
            this.btnSkipVer.CornerRadius = 8;
            this.btnSkipVer.EnterColor = System.Drawing.Color.Green;
            this.btnSkipVer.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnSkipVer.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSkipVer.ForeFont = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnSkipVer.Grp = 2;
            this.btnSkipVer.IsPay = "0";
            this.btnSkipVer.Location = new System.Drawing.Point(227, 190);
            this.btnSkipVer.Name = "btnSkipVer";
            this.btnSkipVer.Size = new System.Drawing.Size(100, 50);
            this.btnSkipVer.TabIndex = 28;
            this.btnSkipVer.TabStop = false;
            this.btnSkipVer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSkipVer.Click += new System.EventHandler(btnSkipVer_Click);
            this.btnUpdate.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.btnUpdate.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpdate.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.TwoColor_FixMode;
            this.btnUpdate.ButtonGotColor = System.Drawing.Color.FromArgb(19, 145, 190);
            this.btnUpdate.ButtonLostColor = System.Drawing.Color.FromArgb(25, 171, 224);
            this.btnUpdate.ButtonText = "立即更新";
            this.btnUpdate.CornerRadius = 8;
            this.btnUpdate.EnterColor = System.Drawing.Color.Green;
            this.btnUpdate.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnUpdate.ForeFont = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnUpdate.Grp = 2;
            this.btnUpdate.IsPay = "0";
            this.btnUpdate.Location = new System.Drawing.Point(89, 190);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(100, 50);
            this.btnUpdate.TabIndex = 24;
            this.btnUpdate.TabStop = false;
            this.btnUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpdate.Click += new System.EventHandler(btnUpdate_Click);
            this.lblNowVer.AutoSize = true;
            this.lblNowVer.BackColor = System.Drawing.Color.Transparent;
            this.lblNowVer.ForeColor = System.Drawing.Color.White;
            this.lblNowVer.Location = new System.Drawing.Point(86, 18);
            this.lblNowVer.Name = "lblNowVer";
            this.lblNowVer.Size = new System.Drawing.Size(0, 17);
            this.lblNowVer.TabIndex = 23;
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15f);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(89, 95);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(132, 27);
            this.lblTitle.TabIndex = 22;
            this.lblTitle.Text = "发现最新版本";
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(429, 298);
            base.Controls.Add(this.panel1);
            base.Name = "FrmDownLoadUpdate";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "威云POS厨打服务更新";
            base.Load += new System.EventHandler(this.FrmDownLoadUpdate_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.btnSkipVer).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.btnUpdate).EndInit();
            base.ResumeLayout(false);
        }
    }
}
