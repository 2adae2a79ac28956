/*
 * Shows a small semi-transparent window that downloads data from the server on a worker thread,
 * then closes itself with DialogResult set to Yes on success or No on failure. The load handler
 * starts the worker. The download object gets the progress bar to update and raises SendMsg with
 * status text, which is marshalled to the label. In offline mode nothing is downloaded and only a
 * message is shown.
 */
using System;
using System.Windows.Forms;
using MILELOR.Printer.Model;

namespace MILELOR.Printer
{
    public partial class FrmDownData : FrmBase 
    {
        public FrmDownData()
        {
            InitializeComponent();
        }
        System.Threading.Thread thread = null;

        private void FrmDownData_Load(object sender,EventArgs e)
        {
            this.Opacity = 0.9;
            // The bar's Maximum is 10, so a value of 1 shows a tenth done before the download
            // begins.
            prgDown.Value = 1;

            try
            {
                //离线模式不下载数据
                if (!SysPara.Net)
                {
                    MessageBoxEx.Show(this, "离线模式，无法同步数据", string.Empty, false);
                    return;
                }

                // The download runs off the UI thread so the form can keep repainting its bar and
                // label while GetData blocks.
                thread = new System.Threading.Thread(() =>
                {
                    var bzdowndata = new MILELOR.Cloud.POS.Transfer.BizDownData();

                    string zip = Printer.BLL.BizCommon.GetZipType();

                    bzdowndata.SendMsg += new Action<string>(bizdowndata_SendMsg);
                    Utility.Log.WriteDebug("准备下载数据......");
                    var t = bzdowndata.GetData(prgDown, SysPara.svrAddr, SysPara.Key, Utility.UtilityHandler.ToStringEx(SysPara.softid), zip);

                    if (!t.bResult)
                    {
                        MessageBoxEx.Show(this, t.errMsg, t.sErrCode, false);
                        // Close must run on the thread that owns the form, so from the worker it
                        // goes through Invoke.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new System.Threading.ThreadStart(() =>
                                {
                                    Close();
                                }));
                        }
                        else
                        {
                            Close();
                        }
                        this.DialogResult = DialogResult.No;
                    }
                    else
                    {
                        this.DialogResult = DialogResult.Yes;
                        try
                        {
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new System.Threading.ThreadStart(() =>
                                    {
                                        if (this != null)
                                            this.Close();
                                    }));
                            }
                            else
                                this.Close();
                        }
                        catch { }

                    }
                });

                // As a background thread it will not keep the process alive if the application
                // exits mid-download.
                thread.IsBackground = true;
                this.thread.Start();
            }
            catch (Exception ex)
            {
                // Only failures while setting up or starting the thread reach here; exceptions
                // thrown inside the worker lambda are not caught by this block.
                Utility.Log.WriteDebug(typeof(FrmDownData), ex);
                MessageBoxEx.Show(this, "下载数据出错", string.Empty, false);
                this.Close();
            }
        }

        /// <summary>
        /// Raised from the worker thread, so the text is set through the label's Invoke; any
        /// exception from that call is ignored.
        /// </summary>
        void bizdowndata_SendMsg(string sMsg)
        {
            try
            {
                this.lblmsg.Invoke(new System.Threading.ThreadStart(() =>
                {
                    this.lblmsg.Text = sMsg;
                }));
            }
            catch
            {
            }
        }
    }
}
