/*
 * Shows a borderless, screen-centred panel with an image and a message label while work runs, and
 * lets another thread close it. The constructor can replace the default message text. CloseFrm
 * routes the close onto the form's UI thread when it is called from elsewhere.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// 请等待加载中
    /// </summary>
    public class FrmWait : Form
    {
        private PanelFrameEx panelFrameEx1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private LabelEx lblMsg;
        private System.ComponentModel.IContainer components = null;

        public FrmWait(string strMsg = "")
        {
            InitializeComponent();
            // Null, empty or whitespace-only text keeps the designer message. Update repaints the
            // label at once instead of waiting for the next paint cycle.
            if (!string.IsNullOrWhiteSpace(strMsg))
            {
                lblMsg.Text = strMsg;
                lblMsg.Update();
            } 
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public void CloseFrm()
        {
            try
            {
                // Invoke is used because a form may only be closed from the thread that created
                // it. Any exception is logged rather than thrown to the caller.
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
        #region 释放资源
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWait));
            this.panelFrameEx1 = new PanelFrameEx(this.components);
            this.lblMsg = new LabelEx(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelFrameEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.SystemColors.Control;
            this.panelFrameEx1.BorderColor = System.Drawing.SystemColors.Control;
            this.panelFrameEx1.BorderColorAss = System.Drawing.SystemColors.Control;
            this.panelFrameEx1.Controls.Add(this.lblMsg);
            this.panelFrameEx1.Controls.Add(this.pictureBox1);
            this.panelFrameEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFrameEx1.Location = new System.Drawing.Point(0, 0);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(279, 107);
            this.panelFrameEx1.TabIndex = 0;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblMsg.Location = new System.Drawing.Point(93, 51);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(107, 12);
            this.lblMsg.TabIndex = 2;
            this.lblMsg.Text = "正在努力加载中...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(36, 39);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 36);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // FrmWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 107);
            this.Controls.Add(this.panelFrameEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmWait";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统消息";
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
