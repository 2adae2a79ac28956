/*
 * Shows a two-picker date-range dialog. Load pre-fills the last month up to now. Enter copies both
 * picker values, time of day included, into the public fields and returns OK. Esc only closes.
 * Callers should read the fields only after an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;

namespace MILELOR.Food.POS
{
    public class FrmSelDate : FormBase
    {
        private ButtonEx btnEsc;
        private PanelEx panelEx1;
        private LabelEx lblEndDate;
        private DateTimePickerEx dtpEndDate;
        private LabelEx lblStartDate;
        private DateTimePickerEx dtpStartDate;
        private ButtonEx btnEnter;
        private IContainer components = null;

        public FrmSelDate()
        {
            InitializeComponent();
        }

        private void FrmSelDate_Load(object sender, EventArgs e)
        {
            // AddMonths clamps to the month's last valid day, so on 31 March this gives 28 or 29
            // February at the current time.
            dtpStartDate.Value = DateTime.Now.AddMonths(-1);
            dtpEndDate.Value = DateTime.Now;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            StartDate = dtpStartDate.Value;
            EndDate = dtpEndDate.Value;
            // Assigning DialogResult closes a modal dialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Both fields stay DateTime.MinValue unless Enter was clicked.
        /// </summary>
        public DateTime StartDate = new DateTime();
        public DateTime EndDate = new DateTime();   

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            btnEsc = new ButtonEx(components);
            panelEx1 = new PanelEx(components);
            lblEndDate = new LabelEx(components);
            dtpEndDate = new DateTimePickerEx();
            lblStartDate = new LabelEx(components);
            dtpStartDate = new DateTimePickerEx();
            btnEnter = new ButtonEx(components);
            pnlTitle.SuspendLayout();
            ((ISupportInitialize)btnEsc).BeginInit();
            panelEx1.SuspendLayout();
            ((ISupportInitialize)btnEnter).BeginInit();
            SuspendLayout();
            // 
            // pnlTitle
            // 
            pnlTitle.Size = new Size(306, 47);
            // 
            // btnClose
            // 
            btnClose.Location = new Point(270, 0);
            // 
            // lblTitle
            // 
            lblTitle.Size = new Size(90, 25);
            lblTitle.Text = "FrmBase";
            // 
            // btnEsc
            // 
            btnEsc.BorderColor = Color.FromArgb(254, 178, 69);
            btnEsc.BorderType = DockStyle.None;
            btnEsc.BtnStyle = ButtonEx.ButtonStyle.Cancel;
            btnEsc.ButtonGotColor = Color.FromArgb(252, 155, 101);
            btnEsc.ButtonLostColor = Color.FromArgb(248, 123, 54);
            btnEsc.ButtonText = "取消";
            btnEsc.buttonValue = null;
            btnEsc.CornerRadius = 8;
            btnEsc.ForeColor = Color.FromArgb(255, 255, 255);
            btnEsc.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnEsc.Grp = 2;
            btnEsc.Location = new Point(196, 172);
            btnEsc.Name = "btnEsc";
            btnEsc.Size = new Size(88, 43);
            btnEsc.TabIndex = 6;
            btnEsc.TabStop = false;
            btnEsc.TextAlign = ContentAlignment.MiddleCenter;
            btnEsc.UseVisualStyleBackColor = false;
            btnEsc.Click += new EventHandler(btnEsc_Click);
            // 
            // panelEx1
            // 
            panelEx1.BorderColor = Color.FromArgb(165, 172, 181);
            panelEx1.BorderStyle = BorderStyle.Fixed3D;
            panelEx1.BorderType = DockStyle.None;
            panelEx1.Controls.Add(lblEndDate);
            panelEx1.Controls.Add(dtpEndDate);
            panelEx1.Controls.Add(lblStartDate);
            panelEx1.Controls.Add(dtpStartDate);
            panelEx1.Location = new Point(24, 60);
            panelEx1.Name = "panelEx1";
            panelEx1.Size = new Size(262, 100);
            panelEx1.TabIndex = 4;
            // 
            // lblEndDate
            // 
            lblEndDate.AutoSize = true;
            lblEndDate.BackColor = Color.Transparent;
            lblEndDate.BorderColor = Color.FromArgb(165, 172, 181);
            lblEndDate.BorderType = DockStyle.None;
            lblEndDate.Location = new Point(36, 62);
            lblEndDate.Name = "lblEndDate";
            lblEndDate.Size = new Size(53, 12);
            lblEndDate.TabIndex = 3;
            lblEndDate.Text = "结束日期";
            // 
            // dtpEndDate
            // 
            dtpEndDate.Format = DateTimePickerFormat.Short;
            dtpEndDate.Location = new Point(106, 58);
            dtpEndDate.Name = "dtpEndDate";
            dtpEndDate.Size = new Size(123, 21);
            dtpEndDate.TabIndex = 1;
            // 
            // lblStartDate
            // 
            lblStartDate.AutoSize = true;
            lblStartDate.BackColor = Color.Transparent;
            lblStartDate.BorderColor = Color.FromArgb(165, 172, 181);
            lblStartDate.BorderType = DockStyle.None;
            lblStartDate.Location = new Point(36, 26);
            lblStartDate.Name = "lblStartDate";
            lblStartDate.Size = new Size(53, 12);
            lblStartDate.TabIndex = 2;
            lblStartDate.Text = "开始日期";
            // 
            // dtpStartDate
            // 
            dtpStartDate.Format = DateTimePickerFormat.Short;
            dtpStartDate.Location = new Point(106, 21);
            dtpStartDate.Name = "dtpStartDate";
            dtpStartDate.Size = new Size(123, 21);
            dtpStartDate.TabIndex = 0;
            // 
            // btnEnter
            // 
            btnEnter.BorderColor = Color.FromArgb(254, 178, 69);
            btnEnter.BorderType = DockStyle.None;
            btnEnter.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEnter.ButtonGotColor = Color.FromArgb(246, 188, 121);
            btnEnter.ButtonLostColor = Color.FromArgb(236, 162, 81);
            btnEnter.ButtonText = "确定";
            btnEnter.buttonValue = null;
            btnEnter.CornerRadius = 8;
            btnEnter.ForeColor = Color.FromArgb(255, 255, 255);
            btnEnter.ForeFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnEnter.Grp = 2;
            btnEnter.Location = new Point(102, 172);
            btnEnter.Name = "btnEnter";
            btnEnter.Size = new Size(88, 43);
            btnEnter.TabIndex = 5;
            btnEnter.TabStop = false;
            btnEnter.TextAlign = ContentAlignment.MiddleCenter;
            btnEnter.UseVisualStyleBackColor = false;
            btnEnter.Click += new EventHandler(btnEnter_Click);
            // 
            // FrmSelDate
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(255, 240, 229);
            ClientSize = new Size(310, 226);
            Controls.Add(btnEsc);
            Controls.Add(panelEx1);
            Controls.Add(btnEnter);
            Name = "FrmSelDate";
            this.Text = "选择日期";
            this.Load += new EventHandler(FrmSelDate_Load);
            Controls.SetChildIndex(pnlTitle, 0);
            Controls.SetChildIndex(btnEnter, 0);
            Controls.SetChildIndex(panelEx1, 0);
            Controls.SetChildIndex(btnEsc, 0);
            pnlTitle.ResumeLayout(false);
            pnlTitle.PerformLayout();
            ((ISupportInitialize)btnEsc).EndInit();
            panelEx1.ResumeLayout(false);
            panelEx1.PerformLayout();
            ((ISupportInitialize)btnEnter).EndInit();
            ResumeLayout(false);
        }
    }
}
