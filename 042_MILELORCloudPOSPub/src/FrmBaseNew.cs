/*
 * A borderless base window for POS screens. It draws its own grey title bar and a one-pixel grey
 * frame, and sends Escape, Enter and F1–F12 to virtual hooks, so derived forms override only the
 * keys they use. KeyPreview is set in InitializeComponent, which lets OnKeyDown see keys before
 * the focused child control does. Title keeps the form's Text and the title label in step, and the
 * Load handler copies Text to the label for forms that set Text directly. SafeInvoke runs an
 * action on a control's UI thread and logs any exception instead of throwing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS;
using System.Threading;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmBaseNew : Form
    {
        private PanelLine pnlTitle;
        private IContainer components = null;
        private PanelLine pnlClose;
        private PanelLine panelLine7;
        public LabelEx lblTitle;
        protected Label jg = new Label();

        public FrmBaseNew()
        {
            InitializeComponent();

            //解决所有线程的跨线程访问
            CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// Closes every MDI child first, skipping null entries. If closing a child throws, the
        /// exception is logged and this form still closes.
        /// </summary>
        protected virtual void CloseFrm()
        {
            //退出页面的时候先关闭此页面下所有弹出的页面（如购物车，私有数据等页面）
            try
            {
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm == null)
                        continue;
                    frm.Close();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            this.Close();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Escape goes through the overridable KeyEsc (CloseFrm unless overridden). The
                    // close icon goes through BaseClose (Close unless overridden) and skips closing
                    // the children.
                    this.KeyEsc();
                    break;
                case Keys.F1:
                    this.KeyF1();
                    break;
                case Keys.F2:
                    this.KeyF2();
                    break;
                case Keys.F3:
                    this.KeyF3();
                    break;
                case Keys.F4:
                    this.KeyF4();
                    break;
                case Keys.F5:
                    this.KeyF5();
                    break;
                case Keys.F6:
                    this.KeyF6();
                    break;
                case Keys.F7:
                    this.KeyF7();
                    break;
                case Keys.F8:
                    this.KeyF8();
                    break;
                case Keys.F9:
                    this.KeyF9();
                    break;
                case Keys.F10:
                    this.KeyF10();
                    break;
                case Keys.F11:
                    this.KeyF11();
                    break;
                case Keys.F12:
                    this.KeyF12();
                    break;
                case Keys.Enter:
                    this.KeyEnter();
                    break;
            }

            // The hook runs before base.OnKeyDown, so KeyDown subscribers see the key afterwards.
            // e.Handled is never set, so the key still reaches the focused control.
            base.OnKeyDown(e);
        }

        private void FrmBaseNew_Load(object sender, EventArgs e)
        {
            // Invalidate repaints the frame drawn in OnPaint after the title changes.
            this.lblTitle.Text = this.Text;
            this.Invalidate();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.BaseClose();
        }

        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            WindowsAPI.MoveForm(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // DrawRectangle draws its right and bottom edges at x+width and y+height, hence the
            // -1. With ClientSize 353×371 the rectangle is 0,0,352,370, which hits the last pixel
            // column and row. The form's Padding of 1 keeps the docked title bar off this line.
            using (Pen pen = new Pen(Color.FromArgb(126, 126, 126), 1))
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            base.OnPaint(e);
        }

        protected virtual void KeyF1()
        {
        }

        protected virtual void KeyF2()
        {
        }

        protected virtual void KeyF3()
        {
        }

        protected virtual void KeyF4()
        {
        }

        protected virtual void KeyF5()
        {
        }

        protected virtual void KeyF6()
        {
        }

        protected virtual void KeyF7()
        {
        }

        protected virtual void KeyF8()
        {
        }

        protected virtual void KeyF9()
        {
        }

        protected virtual void KeyF10()
        {
        }

        protected virtual void KeyF11()
        {
        }

        protected virtual void KeyF12()
        {
        }

        protected virtual void KeyEnter()
        {
        }

        protected virtual void KeyEsc()
        {
            CloseFrm();
        }

        /// <summary>
        /// Only the close icon calls this. Plain Close does not close MDI children first, unlike
        /// the Escape path.
        /// </summary>
        public virtual void BaseClose()
        {
            this.Close();
        }

        protected virtual void Combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        public string Title
        {
            get { return this.Text; }
            // The chained assignment gives the label and Text the same value, so the two cannot
            // drift apart through this setter.
            set { this.Text = this.lblTitle.Text = value; }
        }

        protected SetupSet setupSet
        {
            get { return SetupSet.Instance; }
        }

        /// <summary>
        /// Does nothing when the control is null, has no handle yet or is disposed. Invoke blocks
        /// the caller until the action finishes on the UI thread and passes its exceptions back, so
        /// the catch covers failures on both paths.
        /// </summary>
        protected void SafeInvoke(Control control, Action action)
        {
            try
            {
                if (control != null && control.IsHandleCreated && !control.IsDisposed)
                {
                    if (control.InvokeRequired)
                    {
                        control.Invoke(new ThreadStart(delegate
                        {
                            action();
                        }));
                    }
                    else
                    {
                        action();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        #region #Dispose(bool disposing)
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the three title panels, since each was constructed with it, so
            // disposing it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region #InitializeComponent() 创建设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBaseNew));
            this.pnlTitle = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlClose = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblTitle = new MILELOR.Cloud.POS.ControlEx.LabelEx();
            this.pnlTitle.SuspendLayout();
            this.pnlClose.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(229)))), ((int)(((byte)(230)))));
            this.pnlTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.pnlTitle.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTitle.Controls.Add(this.pnlClose);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(229)))), ((int)(((byte)(230)))));
            this.pnlTitle.Grp = 1;
            this.pnlTitle.Location = new System.Drawing.Point(1, 1);
            this.pnlTitle.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(229)))), ((int)(((byte)(230)))));
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(351, 43);
            this.pnlTitle.TabIndex = 0;
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // pnlClose
            // 
            this.pnlClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.pnlClose.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlClose.Controls.Add(this.panelLine7);
            this.pnlClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlClose.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(229)))), ((int)(((byte)(230)))));
            this.pnlClose.Grp = 1;
            this.pnlClose.Location = new System.Drawing.Point(308, 0);
            this.pnlClose.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(229)))), ((int)(((byte)(230)))));
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(43, 43);
            this.pnlClose.TabIndex = 1;
            // 
            // panelLine7
            // 
            this.panelLine7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLine7.BackgroundImage")));
            this.panelLine7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panelLine7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine7.GotColor = System.Drawing.Color.Transparent;
            this.panelLine7.Grp = 1;
            this.panelLine7.Location = new System.Drawing.Point(12, 12);
            this.panelLine7.LostColor = System.Drawing.Color.Transparent;
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new System.Drawing.Size(19, 19);
            this.panelLine7.TabIndex = 13;
            this.panelLine7.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(229)))), ((int)(((byte)(230)))));
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.lblTitle.Location = new System.Drawing.Point(14, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(67, 22);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "lblTitle";
            // 
            // FrmBaseNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(353, 371);
            this.ControlBox = false;
            this.Controls.Add(this.pnlTitle);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBaseNew";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmBaseNew_Load);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlClose.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
