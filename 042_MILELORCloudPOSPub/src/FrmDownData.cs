// FrmDownData (Cloud POS): the download dialog the Cloud logins and sale screens open
// (019/043 FrmLogin, 055 FrmLoginSQB, the FrmMain family). Written from its callers, after the
// download screen of 031/009 that drives the same Cloud BizDownData: Yes once the data is in,
// No when the download fails.
using System;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Transfer;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmDownData : FrmBase
    {
        private System.Threading.Thread thread = null;
        public FrmDownData()
        {
            InitializeComponent();
        }

        private void FrmDownData_Load(object sender, EventArgs e)
        {
            this.Opacity = 0.9;
            this.prgDown.Value = 1;
            try
            {
                if (!SysPara.Net)
                {
                    MessageBoxEx.Show(this, "离线模式，无法同步数据");
                    return;
                }
                thread = new System.Threading.Thread(() =>
                {
                    BizDownData bizDownData = new BizDownData();
                    string sZipType = MILELOR.Cloud.POS.BLL.BizCommon.GetZipType();
                    bizDownData.SendMsg += new Action<string>(bizdowndata_SendMsg);
                    Log.WriteDebug("准备下载数据......");
                    var result = bizDownData.GetData(this.prgDown, SysPara.svrAddr, SysPara.Key, SysPara.softid.ToStringEx(), sZipType);
                    if (!result.bResult)
                    {
                        MessageBoxEx.Show(this, result.errMsg, result.sErrCode);
                        this.DialogResult = DialogResult.No;
                    }
                    else
                    {
                        this.DialogResult = DialogResult.Yes;
                    }
                    try
                    {
                        if (this.InvokeRequired)
                            this.Invoke(new System.Threading.ThreadStart(() => { this.Close(); }));
                        else
                            this.Close();
                    }
                    catch { }
                });
                thread.IsBackground = true;
                thread.Start();
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmDownData), ex);
                MessageBoxEx.Show(this, "下载数据出错");
                this.Close();
            }
        }

        void bizdowndata_SendMsg(string sMsg)
        {
            try
            {
                lblmsg.Invoke(new System.Threading.ThreadStart(() => { this.lblmsg.Text = sMsg; }));
            }
            catch { }
        }
    }
}
