/*
 * Builds a borderless, topmost modal message dialog with a coloured title bar, an icon, a message
 * and OK/Cancel buttons. Static helpers show it and return its DialogResult. A one-letter type
 * code picks the icon and layout. For "c" and "a" the Cancel button is hidden, and a background
 * thread counts down five seconds on lblTime and then closes the dialog with OK. Buttons, Enter
 * and Escape set DialogResult, which ends the modal loop, and double-clicking the message copies
 * it to the clipboard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Utility;


namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// MessageBox扩展
    /// </summary>
    public class MessageBoxEx : Form
    {
        private PanelFrameEx panelFrameEx1;
        private PanelFrameTitleEx panelFrameTitleEx1;
        private ButtonEx btnClose;
        private ButtonEx btnOk;
        private LabelEx lblMsg;
        private LabelEx lblCloseTime;
        private LabelEx lblTime;
        private PictureBoxEx picTip;
        private PanelEx panelEx1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 初始化对话框
        /// </summary>
        /// <param name="strMsg">信息内容</param>
        /// <param name="dialogType">信息类型</param>
        /// <param name="title">信息标题</param>
        public MessageBoxEx(string strMsg, string dialogType, string title = "系统消息")
        {
            InitializeComponent();
            this.TopMost = true;
            lblMsg.Text = strMsg;
            this.panelFrameTitleEx1.Text = title;
            lblMsg.Update();
            this.btnOk.Focus();
            // Codes other than d, s, q, c and a match no case. They keep the designer warning icon
            // with both buttons visible.
            switch (dialogType)
            {
                case "d":
                    this.picTip.BackgroundImage = MILELOR.Food.ControlEx.Properties.Resources.warning;
                    btnClose.Visible = false;
                    // With Cancel hidden, OK is centred. At the designer width of 337 and a button
                    // width of 112, x = (337 - 112) / 2 = 112.
                    btnOk.Location = new System.Drawing.Point((this.Width - btnOk.Width) / 2, 161);

                    break;
                case "s":
                    this.picTip.BackgroundImage = MILELOR.Food.ControlEx.Properties.Resources.stop;

                    break;
                case "q"://问答提示框
                    this.picTip.BackgroundImage = MILELOR.Food.ControlEx.Properties.Resources.question;

                    break;
                case "c"://确认提示框
                    this.picTip.BackgroundImage = MILELOR.Food.ControlEx.Properties.Resources.warning;
                    // The countdown label and its caption are hidden in the designer and shown
                    // only for the two auto-closing codes.
                    lblTime.Visible = true;
                    lblCloseTime.Visible = true;
                    btnClose.Visible = false;
                    btnOk.Location = new System.Drawing.Point((this.Width - btnOk.Width) / 2, 161);
                    // The countdown runs off the UI thread so the dialog stays responsive while
                    // the loop sleeps.
                    ControlOp.StartThread(new ThreadStart(() =>
                    {
                        AutoCloseFrm();
                    }));
                    break;
                case "a"://警告提示框
                    this.picTip.BackgroundImage = MILELOR.Food.ControlEx.Properties.Resources.warning;
                    lblTime.Visible = true;
                    lblCloseTime.Visible = true;
                    btnClose.Visible = false;
                    btnOk.Location = new System.Drawing.Point((this.Width - btnOk.Width) / 2, 161);
                    ControlOp.StartThread(new ThreadStart(() =>
                    {
                        AutoCloseFrm();
                    }));

                    break;
            }
        }

        /// <summary>
        /// 问题-信息框-是-否
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static DialogResult ShowQuestion(string text)
        {
            // ShowDialog does not dispose the form, so the using block releases it after the
            // result is read.
            using (MessageBoxEx frm = new MessageBoxEx(text, "q", "系统消息"))
            {
                return frm.ShowDialog();
            }
        }

        /// <summary>
        /// 问题-信息框-是-否
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static DialogResult ShowQuestion(string text, string title)
        {
            using (MessageBoxEx frm = new MessageBoxEx(text, "q", title))
            {
                return frm.ShowDialog();
            }
        }


        /// <summary>
        /// 确认信息框
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static DialogResult ShowConfirm(string text)
        {
            // Because of the countdown, this returns OK after five seconds if the user does
            // nothing.
            using (MessageBoxEx frm = new MessageBoxEx(text, "c", "系统消息"))
            {
                return frm.ShowDialog();
            }
        }

        /// <summary>
        /// 禁止信息框
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static DialogResult ShowNo(string text)
        {
            using (MessageBoxEx frm = new MessageBoxEx(text, "d", "系统消息"))
            {
                return frm.ShowDialog();
            }
        }

        /// <summary>
        /// 停止信息框
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static DialogResult ShowStop(string text)
        {
            using (MessageBoxEx frm = new MessageBoxEx(text, "s", "系统消息"))
            {
                return frm.ShowDialog();
            }
        }


        /// <summary>
        /// 警告信息框
        /// </summary>
        /// <param name="text">提示信息</param>
        /// <returns></returns>
        public static DialogResult Show(string text)
        {
            using (MessageBoxEx frm = new MessageBoxEx(text, "a", "系统消息"))
            {
                return frm.ShowDialog();
            }
        }

        /// <summary>
        /// 警告信息框
        /// </summary>
        /// <param name="text">提示信息</param>
        public static void Show(Form frm, string text)
        {
            // When called from a thread other than frm's, the dialog is created and shown on frm's
            // UI thread through Invoke, which blocks until the dialog closes.
            if (frm.InvokeRequired)
            {
                frm.Invoke(new ThreadStart(() =>
                {
                    using (MessageBoxEx frmFm = new MessageBoxEx(text, "a", "系统消息"))
                    {
                        frmFm.ShowDialog();
                    }
                }));
            }
            else
            {
                using (MessageBoxEx frmFm = new MessageBoxEx(text, "a", "系统消息"))
                {
                    frmFm.ShowDialog();
                }
            }
        }

        #region 控件事件

        /// <summary>
        /// 确认按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and the value becomes ShowDialog's
            // return value.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 取消按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        /// <summary>
        /// 自动关闭
        /// </summary>
        private void AutoCloseFrm()
        {
            // The count is decremented after each one-second sleep and passed to lblTime, so the
            // label goes 4, 3, 2, 1, 0 before the close.
            int seconds = 5;
            try
            {
                if (this != null)
                {
                    while (seconds > 0)
                    {
                        System.Threading.Thread.Sleep(1000);
                        seconds--;
                        ControlOp.SetText(lblTime, Utils.ToStringEx(seconds));
                    }
                    if (this != null)
                    {
                        // The loop runs on a worker thread, so setting the result and closing are
                        // marshalled to the UI thread. Any exception from the loop or Invoke is
                        // logged instead of propagating.
                        this.Invoke(new MethodInvoker(() =>
                        {
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            this.Close();
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(MessageBoxEx), ex);
            }
        }

        /// <summary>
        /// Enter与Esc快捷键支持
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MessageBoxEx_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so these keys reach the form even when a child
            // control has focus. Enter gives OK, Escape gives Cancel, and other keys are ignored.
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    this.DialogResult = DialogResult.OK;
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        #region 释放资源
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds every Ex control created in InitializeComponent, so
            // disposing it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        void lblMsg_DoubleClick(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(lblMsg.Text);

        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Docking is applied from the last-added control, so panelFrameTitleEx1, added last, takes
        /// the top at y = 1. panelEx1 then docks below it at y = 44, and lblMsg fills the space
        /// right of picTip.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelFrameEx1 = new PanelFrameEx(this.components);
            this.panelEx1 = new PanelEx(this.components);
            this.lblMsg = new LabelEx(this.components);
            this.picTip = new PictureBoxEx(this.components);
            this.lblTime = new LabelEx(this.components);
            this.lblCloseTime = new LabelEx(this.components);
            this.btnClose = new ButtonEx(this.components);
            this.btnOk = new ButtonEx(this.components);
            this.panelFrameTitleEx1 = new PanelFrameTitleEx(this.components);
            this.panelFrameEx1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.White;
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            this.panelFrameEx1.Controls.Add(this.panelEx1);
            this.panelFrameEx1.Controls.Add(this.lblTime);
            this.panelFrameEx1.Controls.Add(this.lblCloseTime);
            this.panelFrameEx1.Controls.Add(this.btnClose);
            this.panelFrameEx1.Controls.Add(this.btnOk);
            this.panelFrameEx1.Controls.Add(this.panelFrameTitleEx1);
            this.panelFrameEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFrameEx1.Location = new System.Drawing.Point(0, 0);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(337, 233);
            this.panelFrameEx1.TabIndex = 0;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.lblMsg);
            this.panelEx1.Controls.Add(this.picTip);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(1, 44);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(335, 108);
            this.panelEx1.TabIndex = 6;
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.Location = new System.Drawing.Point(58, 0);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(277, 108);
            this.lblMsg.TabIndex = 2;
            this.lblMsg.Text = "确认关闭登录窗口?";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsg.DoubleClick += new System.EventHandler(this.lblMsg_DoubleClick);
            // 
            // picTip
            // 
            this.picTip.BackgroundImage = MILELOR.Food.ControlEx.Properties.Resources.warning;
            this.picTip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picTip.Dock = System.Windows.Forms.DockStyle.Left;
            this.picTip.Location = new System.Drawing.Point(0, 0);
            this.picTip.Name = "picTip";
            this.picTip.Size = new System.Drawing.Size(58, 108);
            this.picTip.TabIndex = 5;
            this.picTip.TabStop = false;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblTime.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblTime.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.ForeColor = System.Drawing.Color.Gray;
            this.lblTime.Location = new System.Drawing.Point(208, 214);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(15, 17);
            this.lblTime.TabIndex = 4;
            this.lblTime.Text = "5";
            this.lblTime.Visible = false;
            // 
            // lblCloseTime
            // 
            this.lblCloseTime.AutoSize = true;
            this.lblCloseTime.BackColor = System.Drawing.Color.Transparent;
            this.lblCloseTime.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblCloseTime.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblCloseTime.ForeColor = System.Drawing.Color.Gray;
            this.lblCloseTime.Location = new System.Drawing.Point(223, 216);
            this.lblCloseTime.Name = "lblCloseTime";
            this.lblCloseTime.Size = new System.Drawing.Size(101, 12);
            this.lblCloseTime.TabIndex = 3;
            this.lblCloseTime.Text = "秒钟自动关闭窗口";
            this.lblCloseTime.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = ButtonEx.ButtonStyle.Button1;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnClose.ButtonText = "取 消";
            this.btnClose.buttonValue = null;
            this.btnClose.CornerRadius = 8;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Grp = 2;
            this.btnClose.Location = new System.Drawing.Point(175, 158);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(112, 46);
            this.btnClose.TabIndex = 1;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "取消";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = ButtonEx.ButtonStyle.Button2;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnOk.ButtonText = "确 定";
            this.btnOk.buttonValue = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.Location = new System.Drawing.Point(42, 158);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(112, 46);
            this.btnOk.TabIndex = 1;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "确定";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx1.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx1.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            this.panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx1.Size = new System.Drawing.Size(335, 43);
            this.panelFrameTitleEx1.TabIndex = 0;
            this.panelFrameTitleEx1.Text = "系统消息";
            this.panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MessageBoxEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 233);
            this.Controls.Add(this.panelFrameEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "MessageBoxEx";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统消息";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MessageBoxEx_KeyDown);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx1.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
