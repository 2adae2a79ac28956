using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 更新说明: the sale screens open it after an update, when the notes upInfo&lt;version&gt;.html of
    /// the local version stand in the working directory (064 FrmMain family, 055, 003); it shows
    /// them. Written from its callers; no part held it.
    /// </summary>
    public class FrmUpMsg : FrmBase
    {
        private WebBrowser webUpInfo;
        private Button btnClose;

        public FrmUpMsg(string ver)
        {
            InitializeComponent();
            this.Text = "更新说明 " + ver;
            webUpInfo.Navigate(Path.GetFullPath("upInfo" + ver + ".html"));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            webUpInfo = new WebBrowser() { Location = new Point(10, 10), Size = new Size(600, 400), ScriptErrorsSuppressed = true };
            btnClose = new Button() { Name = "btnClose", Text = "关闭(Esc)", Location = new Point(510, 420), Size = new Size(100, 36) };
            btnClose.Click += new EventHandler(btnClose_Click);
            this.Controls.AddRange(new Control[] { webUpInfo, btnClose });
            this.ClientSize = new Size(620, 466);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmUpMsg";
        }
    }
}
