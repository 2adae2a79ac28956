namespace MILELOR.Food.POS.Base
{
    partial class FrmSetHotKey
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.comKey = new System.Windows.Forms.ComboBox();
            this.chkCtrl = new System.Windows.Forms.CheckBox();
            this.chkAlt = new System.Windows.Forms.CheckBox();
            this.chkShift = new System.Windows.Forms.CheckBox();
            this.btnOK = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblPayName = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx77 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(315, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(279, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(90, 25);
            this.lblTitle.Text = "FrmBase";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.comKey);
            this.panelEx1.Controls.Add(this.chkCtrl);
            this.panelEx1.Controls.Add(this.chkAlt);
            this.panelEx1.Controls.Add(this.chkShift);
            this.panelEx1.Controls.Add(this.btnOK);
            this.panelEx1.Controls.Add(this.btnCancel);
            this.panelEx1.Controls.Add(this.lblPayName);
            this.panelEx1.Controls.Add(this.labelEx77);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(315, 256);
            this.panelEx1.TabIndex = 1;
            // 
            // comKey
            // 
            this.comKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comKey.FormattingEnabled = true;
            this.comKey.ImeMode = System.Windows.Forms.ImeMode.On;
            this.comKey.Location = new System.Drawing.Point(156, 87);
            this.comKey.Name = "comKey";
            this.comKey.Size = new System.Drawing.Size(62, 20);
            this.comKey.TabIndex = 56;
            // 
            // chkCtrl
            // 
            this.chkCtrl.AutoSize = true;
            this.chkCtrl.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkCtrl.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.chkCtrl.Location = new System.Drawing.Point(61, 116);
            this.chkCtrl.Name = "chkCtrl";
            this.chkCtrl.Size = new System.Drawing.Size(72, 23);
            this.chkCtrl.TabIndex = 55;
            this.chkCtrl.Text = "Ctrl";
            this.chkCtrl.UseVisualStyleBackColor = true;
            // 
            // chkAlt
            // 
            this.chkAlt.AutoSize = true;
            this.chkAlt.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkAlt.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.chkAlt.Location = new System.Drawing.Point(157, 116);
            this.chkAlt.Name = "chkAlt";
            this.chkAlt.Size = new System.Drawing.Size(61, 23);
            this.chkAlt.TabIndex = 54;
            this.chkAlt.Text = "Alt";
            this.chkAlt.UseVisualStyleBackColor = true;
            // 
            // chkShift
            // 
            this.chkShift.AutoSize = true;
            this.chkShift.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkShift.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.chkShift.Location = new System.Drawing.Point(61, 87);
            this.chkShift.Name = "chkShift";
            this.chkShift.Size = new System.Drawing.Size(83, 23);
            this.chkShift.TabIndex = 53;
            this.chkShift.Text = "Shift";
            this.chkShift.UseVisualStyleBackColor = true;
            this.chkShift.CheckedChanged += new System.EventHandler(this.chkShift_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnOK.ButtonText = "设置";
            this.btnOK.buttonValue = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOK.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Grp = 2;
            this.btnOK.Location = new System.Drawing.Point(42, 159);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(114, 50);
            this.btnOK.TabIndex = 52;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "桌台查询";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(166, 159);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(114, 50);
            this.btnCancel.TabIndex = 50;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblPayName
            // 
            this.lblPayName.AutoSize = true;
            this.lblPayName.BackColor = System.Drawing.Color.Transparent;
            this.lblPayName.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblPayName.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPayName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblPayName.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.lblPayName.Location = new System.Drawing.Point(121, 40);
            this.lblPayName.Name = "lblPayName";
            this.lblPayName.Size = new System.Drawing.Size(42, 21);
            this.lblPayName.TabIndex = 45;
            this.lblPayName.Text = "现金";
            // 
            // labelEx77
            // 
            this.labelEx77.AutoSize = true;
            this.labelEx77.BackColor = System.Drawing.Color.Transparent;
            this.labelEx77.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx77.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx77.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx77.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.labelEx77.Location = new System.Drawing.Point(25, 40);
            this.labelEx77.Name = "labelEx77";
            this.labelEx77.Size = new System.Drawing.Size(90, 21);
            this.labelEx77.TabIndex = 44;
            this.labelEx77.Text = "支付方式：";
            // 
            // FrmSetHotKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 307);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmSetHotKey";
            this.Text = "设置快捷键";
            this.Load += new System.EventHandler(this.FrmSetHotKey_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);

        }

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx77;
        private MILELOR.Food.ControlEx.LabelEx lblPayName;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx btnOK;
        private System.Windows.Forms.CheckBox chkShift;
        private System.Windows.Forms.CheckBox chkAlt;
        private System.Windows.Forms.CheckBox chkCtrl;
        private System.Windows.Forms.ComboBox comKey;
    }
}
