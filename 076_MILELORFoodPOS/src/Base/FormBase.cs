/*
 * Provides a borderless, centred base dialog with a docked orange title panel, a title label that
 * copies the form's Text, a close button, and a matching 3-pixel border painted on every repaint.
 * KeyPreview routes F2, F3 and Escape to the overridable New, Add and CloseFrm hooks before the
 * focused control gets them. Pressing the mouse on the title panel passes the press to the window
 * through the two user32 imports.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.Model;
using System.Runtime.InteropServices;
using MILELOR.Food.POS.Base.Properties;
using System.Drawing;
using MILELOR.Food.ControlEx;
using System.ComponentModel;
namespace MILELOR.Food.POS.Base
{
    /// <summary>
    /// FormBase 的摘要说明
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// Both imports are used only by the title panel's mouse-down handler, which calls them in
        /// order.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern   bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern   bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// The title controls are public and built in InitializeComponent, so derived forms can
        /// restyle or re-text them directly.
        /// </summary>
        public PanelEx pnlTitle;
        public ButtonForImage btnClose;
        public LabelEx lblTitle;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormBase()
        {
            InitializeComponent();
            CheckForIllegalCrossThreadCalls = false;
        }
        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        protected virtual BizResult Validity()
        {
            // The base form returns no validation result, so callers get null unless a derived
            // form overrides this.
            return null;
        }
        /// <summary>
        /// 录入
        /// </summary>
        protected virtual void New()
        {

        }
        /// <summary>
        /// 关闭
        /// </summary>
        protected virtual void CloseFrm()
        {
            // DialogResult is set before Close so that a caller waiting on ShowDialog receives
            // Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // A modal form hidden from its own handler (this.Hide(); new X().ShowDialog();) ends its ShowDialog once
            // the handler returns; .NET then enables the forms that ShowDialog disabled, and Mono only in FormClosed,
            // which it raises there for a DialogResult other than None. Cancel is what ShowDialog returns anyway.
            if (!e.Cancel && Modal && !Visible && DialogResult == DialogResult.None)
                DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 添加
        /// </summary>
        protected virtual void Add()
        {

        }

        /// <summary>
        /// Because KeyPreview is true, these keys fire the hooks even when a child control has
        /// focus, and the base call comes afterwards, so KeyDown subscribers see the key only after
        /// the hook has run.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    New();
                    break;
                case Keys.F3:
                    Add();
                    break;
                case Keys.Escape:
                    CloseFrm();
                    break;
            }
            // The key is not marked handled, so the focused control still receives it after the
            // hook.
            base.OnKeyDown(e);
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            // The pen uses the same colour as pnlTitle's background, so the border and title bar
            // read as one frame. Drawing to Width−2 and Height−2 with a 3-pixel pen keeps the
            // right and bottom strokes on the form. The 2-pixel Padding keeps docked children off
            // the border.
            Pen rectPen = new Pen(Color.FromArgb(248, 123, 54), 3);
            e.Graphics.DrawRectangle(rectPen, 0, 0, this.Width - 2, this.Height - 2);
            rectPen.Dispose();
            base.OnPaint(e);
        }


        private void FormBase_Load(object sender, EventArgs e)
        {
            // Text is copied once at load, so a derived form's own Text shows in the bar, but
            // later changes to Text are not mirrored.
            lblTitle.Text = this.Text;
            // Forces a repaint so the border is drawn after the derived layout has loaded.
            this.Invalidate();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // This calls Close directly rather than CloseFrm, so an override of CloseFrm runs for
            // Escape but not for this button.
            this.Close();
        }

        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // The panel holds the mouse capture from the press, and it must be released so that
            // the message sent next to the form's own window can take over the ongoing press.
            ReleaseCapture();
            SendMessage(this.Handle, 0x112, 0xf012, 0);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTitle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblTitle = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnClose = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.pnlTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.pnlTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.btnClose);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTitle.Location = new System.Drawing.Point(2, 2);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(569, 47);
            this.pnlTitle.TabIndex = 0;
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(3, 11);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(87, 25);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "labelEx1";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            this.btnClose.BackImage = global::MILELOR.Food.POS.Base.Properties.Resources.Close;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.FontColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnClose.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnClose.Grp = 1;
            this.btnClose.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnClose.Location = new System.Drawing.Point(533, 0);
            this.btnClose.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(119)))), ((int)(((byte)(20)))));
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(36, 47);
            this.btnClose.TabIndex = 1;
            this.btnClose.TabStop = false;
            this.btnClose.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(573, 485);
            this.Controls.Add(this.pnlTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBase";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmBase";
            this.Load += new System.EventHandler(this.FormBase_Load);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
