namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmDealNow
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtMoney = new System.Windows.Forms.TextBox();
            this.pnlKeys = new System.Windows.Forms.Panel();
            this.btnKey0 = new System.Windows.Forms.Button();
            this.btnKey1 = new System.Windows.Forms.Button();
            this.btnKey2 = new System.Windows.Forms.Button();
            this.btnKey3 = new System.Windows.Forms.Button();
            this.btnKey4 = new System.Windows.Forms.Button();
            this.btnKey5 = new System.Windows.Forms.Button();
            this.btnKey6 = new System.Windows.Forms.Button();
            this.btnKey7 = new System.Windows.Forms.Button();
            this.btnKey8 = new System.Windows.Forms.Button();
            this.btnKey9 = new System.Windows.Forms.Button();
            this.btnKey10 = new System.Windows.Forms.Button();
            this.btnKey11 = new System.Windows.Forms.Button();
            this.btnKey12 = new System.Windows.Forms.Button();
            this.btnKey13 = new System.Windows.Forms.Button();
            this.btnKey14 = new System.Windows.Forms.Button();
            this.btnKey15 = new System.Windows.Forms.Button();
            this.pnlKeys.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("宋体", 14F);
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(320, 28);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "请输入当班金额";
            // 
            // txtMoney
            // 
            this.txtMoney.Font = new System.Drawing.Font("宋体", 18F);
            this.txtMoney.Location = new System.Drawing.Point(12, 46);
            this.txtMoney.MaxLength = 16;
            this.txtMoney.Name = "txtMoney";
            this.txtMoney.Size = new System.Drawing.Size(320, 35);
            this.txtMoney.TabIndex = 1;
            this.txtMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMoney_KeyPress);
            // 
            // pnlKeys
            // 
            this.pnlKeys.Controls.Add(this.btnKey0);
            this.pnlKeys.Controls.Add(this.btnKey1);
            this.pnlKeys.Controls.Add(this.btnKey2);
            this.pnlKeys.Controls.Add(this.btnKey3);
            this.pnlKeys.Controls.Add(this.btnKey4);
            this.pnlKeys.Controls.Add(this.btnKey5);
            this.pnlKeys.Controls.Add(this.btnKey6);
            this.pnlKeys.Controls.Add(this.btnKey7);
            this.pnlKeys.Controls.Add(this.btnKey8);
            this.pnlKeys.Controls.Add(this.btnKey9);
            this.pnlKeys.Controls.Add(this.btnKey10);
            this.pnlKeys.Controls.Add(this.btnKey11);
            this.pnlKeys.Controls.Add(this.btnKey12);
            this.pnlKeys.Controls.Add(this.btnKey13);
            this.pnlKeys.Controls.Add(this.btnKey14);
            this.pnlKeys.Controls.Add(this.btnKey15);
            this.pnlKeys.Location = new System.Drawing.Point(12, 90);
            this.pnlKeys.Name = "pnlKeys";
            this.pnlKeys.Size = new System.Drawing.Size(330, 270);
            this.pnlKeys.TabIndex = 2;
            // 
            // btnKey0
            // 
            this.btnKey0.Location = new System.Drawing.Point(8, 8);
            this.btnKey0.Name = "btnKey0";
            this.btnKey0.Size = new System.Drawing.Size(74, 58);
            this.btnKey0.TabIndex = 0;
            this.btnKey0.Tag = "7";
            this.btnKey0.Text = "7";
            this.btnKey0.UseVisualStyleBackColor = true;
            // 
            // btnKey1
            // 
            this.btnKey1.Location = new System.Drawing.Point(88, 8);
            this.btnKey1.Name = "btnKey1";
            this.btnKey1.Size = new System.Drawing.Size(74, 58);
            this.btnKey1.TabIndex = 1;
            this.btnKey1.Tag = "8";
            this.btnKey1.Text = "8";
            this.btnKey1.UseVisualStyleBackColor = true;
            // 
            // btnKey2
            // 
            this.btnKey2.Location = new System.Drawing.Point(168, 8);
            this.btnKey2.Name = "btnKey2";
            this.btnKey2.Size = new System.Drawing.Size(74, 58);
            this.btnKey2.TabIndex = 2;
            this.btnKey2.Tag = "9";
            this.btnKey2.Text = "9";
            this.btnKey2.UseVisualStyleBackColor = true;
            // 
            // btnKey3
            // 
            this.btnKey3.Location = new System.Drawing.Point(248, 8);
            this.btnKey3.Name = "btnKey3";
            this.btnKey3.Size = new System.Drawing.Size(74, 58);
            this.btnKey3.TabIndex = 3;
            this.btnKey3.Tag = "del";
            this.btnKey3.Text = "←";
            this.btnKey3.UseVisualStyleBackColor = true;
            // 
            // btnKey4
            // 
            this.btnKey4.Location = new System.Drawing.Point(8, 72);
            this.btnKey4.Name = "btnKey4";
            this.btnKey4.Size = new System.Drawing.Size(74, 58);
            this.btnKey4.TabIndex = 4;
            this.btnKey4.Tag = "4";
            this.btnKey4.Text = "4";
            this.btnKey4.UseVisualStyleBackColor = true;
            // 
            // btnKey5
            // 
            this.btnKey5.Location = new System.Drawing.Point(88, 72);
            this.btnKey5.Name = "btnKey5";
            this.btnKey5.Size = new System.Drawing.Size(74, 58);
            this.btnKey5.TabIndex = 5;
            this.btnKey5.Tag = "5";
            this.btnKey5.Text = "5";
            this.btnKey5.UseVisualStyleBackColor = true;
            // 
            // btnKey6
            // 
            this.btnKey6.Location = new System.Drawing.Point(168, 72);
            this.btnKey6.Name = "btnKey6";
            this.btnKey6.Size = new System.Drawing.Size(74, 58);
            this.btnKey6.TabIndex = 6;
            this.btnKey6.Tag = "6";
            this.btnKey6.Text = "6";
            this.btnKey6.UseVisualStyleBackColor = true;
            // 
            // btnKey7
            // 
            this.btnKey7.Location = new System.Drawing.Point(248, 72);
            this.btnKey7.Name = "btnKey7";
            this.btnKey7.Size = new System.Drawing.Size(74, 58);
            this.btnKey7.TabIndex = 7;
            this.btnKey7.Tag = "clear";
            this.btnKey7.Text = "清空";
            this.btnKey7.UseVisualStyleBackColor = true;
            // 
            // btnKey8
            // 
            this.btnKey8.Location = new System.Drawing.Point(8, 136);
            this.btnKey8.Name = "btnKey8";
            this.btnKey8.Size = new System.Drawing.Size(74, 58);
            this.btnKey8.TabIndex = 8;
            this.btnKey8.Tag = "1";
            this.btnKey8.Text = "1";
            this.btnKey8.UseVisualStyleBackColor = true;
            // 
            // btnKey9
            // 
            this.btnKey9.Location = new System.Drawing.Point(88, 136);
            this.btnKey9.Name = "btnKey9";
            this.btnKey9.Size = new System.Drawing.Size(74, 58);
            this.btnKey9.TabIndex = 9;
            this.btnKey9.Tag = "2";
            this.btnKey9.Text = "2";
            this.btnKey9.UseVisualStyleBackColor = true;
            // 
            // btnKey10
            // 
            this.btnKey10.Location = new System.Drawing.Point(168, 136);
            this.btnKey10.Name = "btnKey10";
            this.btnKey10.Size = new System.Drawing.Size(74, 58);
            this.btnKey10.TabIndex = 10;
            this.btnKey10.Tag = "3";
            this.btnKey10.Text = "3";
            this.btnKey10.UseVisualStyleBackColor = true;
            // 
            // btnKey11
            // 
            this.btnKey11.Location = new System.Drawing.Point(248, 136);
            this.btnKey11.Name = "btnKey11";
            this.btnKey11.Size = new System.Drawing.Size(74, 58);
            this.btnKey11.TabIndex = 11;
            this.btnKey11.Tag = "cancel";
            this.btnKey11.Text = "取消";
            this.btnKey11.UseVisualStyleBackColor = true;
            // 
            // btnKey12
            // 
            this.btnKey12.Location = new System.Drawing.Point(8, 200);
            this.btnKey12.Name = "btnKey12";
            this.btnKey12.Size = new System.Drawing.Size(74, 58);
            this.btnKey12.TabIndex = 12;
            this.btnKey12.Tag = "0";
            this.btnKey12.Text = "0";
            this.btnKey12.UseVisualStyleBackColor = true;
            // 
            // btnKey13
            // 
            this.btnKey13.Location = new System.Drawing.Point(88, 200);
            this.btnKey13.Name = "btnKey13";
            this.btnKey13.Size = new System.Drawing.Size(74, 58);
            this.btnKey13.TabIndex = 13;
            this.btnKey13.Tag = "00";
            this.btnKey13.Text = "00";
            this.btnKey13.UseVisualStyleBackColor = true;
            // 
            // btnKey14
            // 
            this.btnKey14.Location = new System.Drawing.Point(168, 200);
            this.btnKey14.Name = "btnKey14";
            this.btnKey14.Size = new System.Drawing.Size(74, 58);
            this.btnKey14.TabIndex = 14;
            this.btnKey14.Tag = ".";
            this.btnKey14.Text = ".";
            this.btnKey14.UseVisualStyleBackColor = true;
            // 
            // btnKey15
            // 
            this.btnKey15.Location = new System.Drawing.Point(248, 200);
            this.btnKey15.Name = "btnKey15";
            this.btnKey15.Size = new System.Drawing.Size(74, 58);
            this.btnKey15.TabIndex = 15;
            this.btnKey15.Tag = "enter";
            this.btnKey15.Text = "确定";
            this.btnKey15.UseVisualStyleBackColor = true;
            // 
            // FrmDealNow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 372);
            this.Controls.Add(this.pnlKeys);
            this.Controls.Add(this.txtMoney);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDealNow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "当班";
            this.Load += new System.EventHandler(this.FrmDealNow_Load);
            this.pnlKeys.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected System.Windows.Forms.Label lblTitle;
        protected System.Windows.Forms.TextBox txtMoney;
        private System.Windows.Forms.Panel pnlKeys;
        private System.Windows.Forms.Button btnKey0;
        private System.Windows.Forms.Button btnKey1;
        private System.Windows.Forms.Button btnKey2;
        private System.Windows.Forms.Button btnKey3;
        private System.Windows.Forms.Button btnKey4;
        private System.Windows.Forms.Button btnKey5;
        private System.Windows.Forms.Button btnKey6;
        private System.Windows.Forms.Button btnKey7;
        private System.Windows.Forms.Button btnKey8;
        private System.Windows.Forms.Button btnKey9;
        private System.Windows.Forms.Button btnKey10;
        private System.Windows.Forms.Button btnKey11;
        private System.Windows.Forms.Button btnKey12;
        private System.Windows.Forms.Button btnKey13;
        private System.Windows.Forms.Button btnKey14;
        private System.Windows.Forms.Button btnKey15;
    }
}
