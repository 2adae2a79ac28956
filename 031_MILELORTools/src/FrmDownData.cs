/*
 * Shows a small progress window that, once loaded, runs a BizDownData download on a background
 * thread. Status text from the download's SendMsg event is copied onto the label through Invoke.
 * The form closes itself with DialogResult Yes on success or No on failure, so callers can branch
 * on the result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MILELOR.Tools.BLL;
using MILELOR.Utility;
using MILELOR.Tools.Model;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.Transfer;

namespace MILELOR.Tools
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
            // Starting at 1 of the designer's maximum of 10 shows some progress before the
            // download reports any.
            this.prgDown.Value = 1;
            try
            {
                // In offline mode the download never starts, and the form stays open with no
                // dialog result set.
                if (!SysPara.Net)
                {
                    MessageBoxEx.Show(this, "离线模式，无法同步数据");
                    return;
                }
                thread = new System.Threading.Thread(() =>
                {
                    BizDownData bizDownData = new BizDownData();
                    string sZipType =BizCommon.GetZipType();
                    bizDownData.SendMsg += new Action<string>(bizdowndata_SendMsg);
                    Log.WriteDebug("准备下载数据......");
                    // The progress bar itself is passed in so GetData can drive it, and the
                    // returned result carries bResult, errMsg and sErrCode.
                    var result = bizDownData.GetData(this.prgDown, SysPara.svrAddr, SysPara.Key, SysPara.softid.ToStringEx(), sZipType);
                    if (!result.bResult)
                    {
                        MessageBoxEx.Show(this, result.errMsg, result.sErrCode);
                        // The form may only be closed on its UI thread, so from the worker the
                        // call goes through Invoke.
                        if (this.InvokeRequired)
                            this.Invoke(new System.Threading.ThreadStart(() => { this.Close(); }));
                        else
                            this.Close();
                        this.DialogResult = System.Windows.Forms.DialogResult.No;
                    }
                    else
                    {
                        this.DialogResult = DialogResult.Yes;
                        try
                        {
                            if (this.InvokeRequired)
                                this.Invoke(new System.Threading.ThreadStart(() => { if (this != null) this.Close(); }));
                            else
                                this.Close();
                        }
                        catch { }
                    }
                });
                // As a background thread, it does not keep the process alive if the application
                // exits mid-download.
                thread.IsBackground = true;
                thread.Start();
            }
            catch (System.Exception ex)
            {
                Log.WriteDebug(typeof(FrmDownData), ex);
                MessageBoxEx.Show(this, "下载数据出错");
                this.Close();
            }
        }
        #region  下载数据
            
        /// <summary>
        /// Runs on the worker thread, and any exception from Invoke is swallowed.
        /// </summary>
        void bizdowndata_SendMsg(string sMsg)
        {
            try
            {
                lblmsg.Invoke(new System.Threading.ThreadStart(() => { this.lblmsg.Text = sMsg; }));
            }
            catch { }
        }

        #endregion
    }
}
