namespace MILELOR.Food.POS
{
    partial class FrmSysMenu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlDesk = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.peDesk = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlSale = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.peSale = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx7 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlPay = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pePay = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx10 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlButtom = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblMsg = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnSure = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.pnlDesk.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.pnlSale.SuspendLayout();
            this.panelEx7.SuspendLayout();
            this.pnlPay.SuspendLayout();
            this.panelEx10.SuspendLayout();
            this.pnlButtom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSure)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1020, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(984, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "功能选择";
            // 
            // pnlDesk
            // 
            this.pnlDesk.BorderColor = System.Drawing.Color.Empty;
            this.pnlDesk.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDesk.Controls.Add(this.peDesk);
            this.pnlDesk.Controls.Add(this.panelEx3);
            this.pnlDesk.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDesk.Location = new System.Drawing.Point(2, 49);
            this.pnlDesk.Name = "pnlDesk";
            this.pnlDesk.Size = new System.Drawing.Size(1020, 191);
            this.pnlDesk.TabIndex = 1;
            // 
            // peDesk
            // 
            this.peDesk.BackColor = System.Drawing.Color.White;
            this.peDesk.BorderColor = System.Drawing.Color.FromArgb(190, 193, 198);
            this.peDesk.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.peDesk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.peDesk.Location = new System.Drawing.Point(110, 0);
            this.peDesk.Name = "peDesk";
            this.peDesk.Size = new System.Drawing.Size(910, 191);
            this.peDesk.TabIndex = 1;
            // 
            // panelEx3
            // 
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(190, 193, 198);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Controls.Add(this.labelEx1);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx3.Location = new System.Drawing.Point(0, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(110, 191);
            this.panelEx3.TabIndex = 0;
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(28, 79);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(53, 36);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "桌 台";
            // 
            // pnlSale
            // 
            this.pnlSale.BorderColor = System.Drawing.Color.Empty;
            this.pnlSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSale.Controls.Add(this.peSale);
            this.pnlSale.Controls.Add(this.panelEx7);
            this.pnlSale.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSale.Location = new System.Drawing.Point(2, 240);
            this.pnlSale.Name = "pnlSale";
            this.pnlSale.Size = new System.Drawing.Size(1020, 220);
            this.pnlSale.TabIndex = 2;
            // 
            // peSale
            // 
            this.peSale.BackColor = System.Drawing.Color.White;
            this.peSale.BorderColor = System.Drawing.Color.FromArgb(190, 193, 198);
            this.peSale.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.peSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.peSale.Location = new System.Drawing.Point(110, 0);
            this.peSale.Name = "peSale";
            this.peSale.Size = new System.Drawing.Size(910, 220);
            this.peSale.TabIndex = 1;
            // 
            // panelEx7
            // 
            this.panelEx7.BackColor = System.Drawing.Color.White;
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(190, 193, 198);
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx7.Controls.Add(this.labelEx2);
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx7.Location = new System.Drawing.Point(0, 0);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(110, 220);
            this.panelEx7.TabIndex = 0;
            // 
            // labelEx2
            // 
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.Location = new System.Drawing.Point(28, 88);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(53, 36);
            this.labelEx2.TabIndex = 0;
            this.labelEx2.Text = "点 菜";
            // 
            // pnlPay
            // 
            this.pnlPay.BorderColor = System.Drawing.Color.Empty;
            this.pnlPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPay.Controls.Add(this.pePay);
            this.pnlPay.Controls.Add(this.panelEx10);
            this.pnlPay.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPay.Location = new System.Drawing.Point(2, 460);
            this.pnlPay.Name = "pnlPay";
            this.pnlPay.Size = new System.Drawing.Size(1020, 199);
            this.pnlPay.TabIndex = 3;
            // 
            // pePay
            // 
            this.pePay.BackColor = System.Drawing.Color.White;
            this.pePay.BorderColor = System.Drawing.Color.FromArgb(190, 193, 198);
            this.pePay.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pePay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pePay.Location = new System.Drawing.Point(110, 0);
            this.pePay.Name = "pePay";
            this.pePay.Size = new System.Drawing.Size(910, 199);
            this.pePay.TabIndex = 1;
            // 
            // panelEx10
            // 
            this.panelEx10.BackColor = System.Drawing.Color.White;
            this.panelEx10.BorderColor = System.Drawing.Color.FromArgb(190, 193, 198);
            this.panelEx10.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx10.Controls.Add(this.labelEx3);
            this.panelEx10.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx10.Location = new System.Drawing.Point(0, 0);
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Size = new System.Drawing.Size(110, 199);
            this.panelEx10.TabIndex = 0;
            // 
            // labelEx3
            // 
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx3.Location = new System.Drawing.Point(28, 79);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(53, 36);
            this.labelEx3.TabIndex = 0;
            this.labelEx3.Text = "付 款";
            // 
            // pnlButtom
            // 
            this.pnlButtom.BackColor = System.Drawing.Color.White;
            this.pnlButtom.BorderColor = System.Drawing.Color.FromArgb(190, 193, 198);
            this.pnlButtom.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlButtom.Controls.Add(this.btnCancel);
            this.pnlButtom.Controls.Add(this.lblMsg);
            this.pnlButtom.Controls.Add(this.btnSure);
            this.pnlButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtom.Location = new System.Drawing.Point(2, 656);
            this.pnlButtom.Name = "pnlButtom";
            this.pnlButtom.Size = new System.Drawing.Size(1020, 110);
            this.pnlButtom.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(0));
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnCancel.ButtonText = "返 回";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(891, 19);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 76);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.White;
            this.lblMsg.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.lblMsg.Location = new System.Drawing.Point(27, 24);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(708, 60);
            this.lblMsg.TabIndex = 10;
            this.lblMsg.Text = "注：功能增加后，如需删除或者调整位置，请将光标移到功能上，单击右键/双击，调出“功能调整”进行修改操作！";
            // 
            // btnSure
            // 
            this.btnSure.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnSure.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSure.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(2));
            this.btnSure.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnSure.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnSure.ButtonText = "添 加";
            this.btnSure.buttonValue = null;
            this.btnSure.CornerRadius = 8;
            this.btnSure.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSure.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSure.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSure.Grp = 2;
            this.btnSure.Location = new System.Drawing.Point(749, 19);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(101, 76);
            this.btnSure.TabIndex = 9;
            this.btnSure.TabStop = false;
            this.btnSure.Text = "更多";
            this.btnSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSure.UseVisualStyleBackColor = false;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // FrmSysMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.pnlButtom);
            this.Controls.Add(this.pnlPay);
            this.Controls.Add(this.pnlSale);
            this.Controls.Add(this.pnlDesk);
            this.Name = "FrmSysMenu";
            this.Text = "功能选择";
            this.Load += new System.EventHandler(this.FrmSysMenu_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlDesk, 0);
            this.Controls.SetChildIndex(this.pnlSale, 0);
            this.Controls.SetChildIndex(this.pnlPay, 0);
            this.Controls.SetChildIndex(this.pnlButtom, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlDesk.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.pnlSale.ResumeLayout(false);
            this.panelEx7.ResumeLayout(false);
            this.pnlPay.ResumeLayout(false);
            this.panelEx10.ResumeLayout(false);
            this.pnlButtom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSure)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx peDesk;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.PanelEx pnlSale;
        private MILELOR.Food.ControlEx.PanelEx peSale;
        private MILELOR.Food.ControlEx.PanelEx panelEx7;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.PanelEx pnlPay;
        private MILELOR.Food.ControlEx.PanelEx pePay;
        private MILELOR.Food.ControlEx.PanelEx panelEx10;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.PanelEx pnlButtom;
        private MILELOR.Food.ControlEx.ButtonEx btnSure;
        private MILELOR.Food.ControlEx.LabelEx lblMsg;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        public MILELOR.Food.ControlEx.PanelEx pnlDesk;
    }
}
