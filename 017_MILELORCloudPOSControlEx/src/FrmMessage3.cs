/*
 * A borderless, topmost message box that shows a text centred on a given point and closes with
 * DialogResult.Yes or No. One constructor takes a MessageBoxButtons value and the other a flag
 * that leaves only the cancel button. The Load handler sizes and centres the label and button
 * panel from these values. Y, C, Escape and Enter map to the two buttons. Left and Right swap
 * which button Enter picks, held in btnOk.Tag ("y" or "n") together with the colours that
 * SelButtom sets.
 */
using MILELOR.Cloud.POS.Model;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    public class FrmMessage3 : Form
    {
        public string msg = "";
        /// <summary>
        /// Point the dialog is centred on; Load subtracts half the form's width and height from it.
        /// </summary>
        public Point parePoint;
        private System.Windows.Forms.MessageBoxButtons buttons;
        private System.Windows.Forms.Label lblmsg;
        private System.Windows.Forms.Panel pnlBtn;
        private Bntex btncancel;
        private Bntex btnOk;
        /// <summary>
        /// When true, only the cancel button is shown and the keyboard can only cancel.
        /// </summary>
        private bool isCancle = false;

        #region 变量
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_frmpoint">父窗口中心点</param>
        /// <param name="_msg"></param>
        /// <param name="_buttons"></param>
        public FrmMessage3(Point _frmpoint, string _msg, MessageBoxButtons _buttons)
        {
            this.msg = _msg;
            this.parePoint = _frmpoint;
            this.buttons = _buttons;
            this.InitializeComponent();
            // Runs after InitializeComponent so this colour replaces the designer's grey
            // background; other trades keep the grey.
            switch (SysPara.Trade)
            {
                case PosTrade.BEIHAI:
                    this.BackColor = Color.FromArgb(89, 38, 29);
                    break;
            }
            // This is a static setting, so it turns off cross-thread checks for every control in
            // the process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;
        }
        /// <summary>
        /// The buttons field stays at its default here, because the isCancle branches never read
        /// it.
        /// </summary>
        public FrmMessage3(Point _frmpoint, string _msg, bool _isCancle)
        {
            this.msg = _msg;
            this.parePoint = _frmpoint;
            this.isCancle = _isCancle;
            this.InitializeComponent();
            switch (SysPara.Trade)
            {
                case PosTrade.BEIHAI:
                    this.BackColor = Color.FromArgb(89, 38, 29);
                    break;
            }
            Control.CheckForIllegalCrossThreadCalls = false;
        }
        private void FrmMessage3_Load(object sender, EventArgs e)
        {
            // Any exception during layout is swallowed, which leaves the remaining controls at
            // their designer positions.
            try
            {
                //居中
                int x = parePoint.X - this.Width / 2;
                int y = parePoint.Y - this.Height / 2;
                // A negative top pins the dialog to y 0. For example, centre Y 100 with
                // height 352 gives -76, so y becomes 0.
                if (y < 0)
                {
                    y = 0;
                }
                this.Location = new Point(x, y);//设置标签
                this.lblmsg.Text = this.msg;
                //设置透明
                this.Opacity = 0.95;
                //文字坐标
                int lblx = lblmsg.Width;    //文字宽度
                int fx = this.Width;        //窗体宽度
                // The form is widened to keep at least 10 px beside the text. For example, a label
                // of 480 on a 483 form leaves 3, so the width becomes 490. Location was already
                // set, so the extra width grows to the right.
                if (fx - lblx < 10)
                {
                    this.Width = lblx + 10;
                    fx = lblx + 10;
                }
                // Centres the label with integer division: a 483 form and a 69 label give 241 - 34
                // = 207.
                int xx = fx / 2 - lblx / 2;  //坐标
                int yy = lblmsg.Location.Y;
                //按钮坐标
                int btnx = fx / 2 - pnlBtn.Width / 2;
                lblmsg.Location = new Point(xx, lblmsg.Location.Y);
                //btn
                if (isCancle)
                {
                    this.btnOk.Visible = false;
                    // The panel shrinks to one button. Cancel sits at x 151 inside it, so docking
                    // it left pulls it into the narrowed panel.
                    this.pnlBtn.Width = this.btncancel.Width;
                    this.btncancel.Dock = DockStyle.Left;
                    pnlBtn.Location = new Point(fx / 2 - pnlBtn.Width / 2, pnlBtn.Location.Y);
                }
                else
                {
                    if (buttons == MessageBoxButtons.OK)
                    {
                        this.btncancel.Visible = false;
                        // btnOk already sits at x 0, so narrowing the panel to its width keeps it
                        // visible without docking.
                        this.pnlBtn.Width = this.btnOk.Width;
                        pnlBtn.Location = new Point(fx / 2 - pnlBtn.Width / 2, pnlBtn.Location.Y);
                    }
                    else
                    {
                        pnlBtn.Location = new Point(btnx, pnlBtn.Location.Y);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Returns Yes rather than OK, so callers compare against DialogResult.Yes.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void FrmMessage3_KeyDown(object sender, KeyEventArgs e)
        {
            if (isCancle)
            {
                if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.C)
                {
                    btncancel_Click(sender, e);
                }
            }
            else
            {
                if (e.KeyCode == Keys.Return)
                {
                    // A Tag of "y" means OK is the selected button. It starts as "y" from the
                    // designer, and SelButtom flips it.
                    if (btnOk.Tag.ToString() == "y")
                        btnOk_Click(sender, e);
                    else
                        btncancel_Click(sender, e);
                }
                else if (e.KeyCode == Keys.Y)
                {
                    btnOk_Click(sender, e);
                }
                else if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.C)
                {
                    btncancel_Click(sender, e);
                }

                // This is a separate if, so arrow keys toggle the selection without closing the
                // dialog.
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                {
                    SelButtom();
                }
            }
        }
        /// <summary>
        /// Swaps the highlight: the newly selected button gets the cyan colour pair and the other
        /// gets grey. The Tag is updated so that KeyDown's Enter test matches what is shown.
        /// </summary>
        private void SelButtom()
        {
            if (btnOk.Tag.ToString() == "y")
            {
                btncancel.ButtonGotColor = Color.FromArgb(13, 202, 220);
                btncancel.ButtonLostColor = Color.FromArgb(21, 184, 199);
                btnOk.ButtonGotColor = Color.FromArgb(170, 170, 170);
                btnOk.ButtonLostColor = Color.FromArgb(150, 150, 150);
                btnOk.BackColor = Color.FromArgb(150, 150, 150);
                btncancel.BackColor = Color.FromArgb(21, 184, 199);
                btnOk.Tag = "n";
            }
            else
            {
                btnOk.ButtonGotColor = Color.FromArgb(13, 202, 220);
                btnOk.ButtonLostColor = Color.FromArgb(21, 184, 199);
                btncancel.ButtonGotColor = Color.FromArgb(170, 170, 170);
                btncancel.ButtonLostColor = Color.FromArgb(150, 150, 150);
                btnOk.BackColor = Color.FromArgb(21, 184, 199);
                btncancel.BackColor = Color.FromArgb(150, 150, 150);
                btnOk.Tag = "y";
            }
        }
        #region 释放资源
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 代码
        /// <summary>
        /// Builds a 483×352 client area with the label at (66, 49) and the 251-wide panel at (123,
        /// 269). Both buttons are 99×51, with OK at x 0 and Cancel at x 151. Load later recomputes
        /// these positions from the actual text width.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblmsg = new System.Windows.Forms.Label();
            this.pnlBtn = new System.Windows.Forms.Panel();
            this.btncancel = new Bntex();
            this.btnOk = new Bntex();
            this.pnlBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btncancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.SuspendLayout();
            // 
            // lblmsg
            // 
            this.lblmsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblmsg.AutoSize = true;
            this.lblmsg.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblmsg.ForeColor = System.Drawing.Color.White;
            this.lblmsg.Location = new System.Drawing.Point(66, 49);
            this.lblmsg.Name = "lblmsg";
            this.lblmsg.Size = new System.Drawing.Size(69, 19);
            this.lblmsg.TabIndex = 1;
            this.lblmsg.Text = "lblmsg";
            this.lblmsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlBtn
            // 
            this.pnlBtn.Controls.Add(this.btncancel);
            this.pnlBtn.Controls.Add(this.btnOk);
            this.pnlBtn.Location = new System.Drawing.Point(123, 269);
            this.pnlBtn.Name = "pnlBtn";
            this.pnlBtn.Size = new System.Drawing.Size(251, 57);
            this.pnlBtn.TabIndex = 2;
            // 
            // btncancel
            // 
            this.btncancel.BorderColor = System.Drawing.Color.Transparent;
            this.btncancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btncancel.BtnStyle = Bntex.ButtonStyle.Button3;
            this.btncancel.ButtonGotColor = System.Drawing.Color.Empty;
            this.btncancel.ButtonLostColor = System.Drawing.Color.Empty;
            this.btncancel.ButtonText = "取消(C)";
            this.btncancel.CornerRadius = 8;
            this.btncancel.EnterColor = System.Drawing.Color.Green;
            this.btncancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btncancel.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btncancel.Grp = 2;
            this.btncancel.HotKey = "";
            this.btncancel.IsPay = "0";
            this.btncancel.Location = new System.Drawing.Point(151, 3);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(99, 51);
            this.btncancel.TabIndex = 5;
            this.btncancel.TabStop = false;
            this.btncancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btncancel.Click += new System.EventHandler(btncancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.Transparent;
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = Bntex.ButtonStyle.Button1;
            this.btnOk.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnOk.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnOk.ButtonText = "确定(Y)";
            this.btnOk.CornerRadius = 8;
            this.btnOk.EnterColor = System.Drawing.Color.Green;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnOk.Grp = 2;
            this.btnOk.HotKey = "";
            this.btnOk.IsPay = "0";
            this.btnOk.Location = new System.Drawing.Point(0, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(99, 51);
            this.btnOk.TabIndex = 4;
            this.btnOk.TabStop = false;
            this.btnOk.Tag = "y";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // FrmMessage3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(483, 352);
            this.Controls.Add(this.pnlBtn);
            this.Controls.Add(this.lblmsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmMessage3";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmMessage3";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmMessage3_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMessage3_KeyDown);
            this.pnlBtn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btncancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
