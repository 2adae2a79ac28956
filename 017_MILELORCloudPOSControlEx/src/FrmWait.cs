using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 请等待加载中
    /// </summary>
    public class FrmWait : Form
    {
        private LabelEx lblMsg;
        private Bntex btnCancel;

        /// <summary>
        /// Raised when the cashier presses the cancel button of a cancellable wait.
        /// </summary>
        public event Action<object, EventArgs> CancelPay;

        /// <summary>
        /// A wait that shows a cancel button when isCancel is true.
        /// </summary>
        public FrmWait(bool isCancel, string strMsg) : this(strMsg)
        {
            if (isCancel)
            {
                this.btnCancel = new Bntex();
                this.btnCancel.ButtonText = "取消";
                this.btnCancel.Dock = DockStyle.Bottom;
                this.btnCancel.Height = 40;
                this.btnCancel.Click += (s, e) => CancelPay?.Invoke(this, e);
                this.Controls.Add(this.btnCancel);
                this.Height += this.btnCancel.Height;
            }
        }

        public FrmWait(string strMsg = "")
        {
            this.lblMsg = new LabelEx();
            this.lblMsg.Dock = DockStyle.Fill;
            this.lblMsg.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMsg.Font = new Font("微软雅黑", 12F);
            this.lblMsg.Text = "加载中，请稍等...";
            this.Controls.Add(this.lblMsg);
            this.Name = "FrmWait";
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Size = new Size(300, 100);
            if (!string.IsNullOrWhiteSpace(strMsg))
            {
                lblMsg.Text = strMsg;
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void CloseFrm()
        {
            try
            {
                if (InvokeRequired) this.Invoke(new ThreadStart(() =>
                {
                    this.Close();
                }));
                else this.Close();
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
    }
}
