using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// The full-screen background of the SQB login, written from its callers: the loading screen
    /// (FrmLoading) and FrmDownLoadUpdate hide themselves and show it modal when loginsqb.ini sets
    /// IsSQB=1. Once shown it opens the SQB login over itself (FrmLoginSQB takes it as frmBG).
    /// </summary>
    public partial class FrmLoginSQBBG : Form
    {
        public FrmLoginSQBBG()
        {
            FormBorderStyle = FormBorderStyle.None;
            WindowState = FormWindowState.Maximized;
            Shown += delegate { ShowLogin(); };
        }

        /// <summary>
        /// Opens FrmLoginSQB over this background: FrmLoginSQBBG.Login.cs, which builds with
        /// FrmLoginSQB.
        /// </summary>
        partial void ShowLogin();
    }
}
