namespace MILELOR.Food.POS
{
    partial class FrmCmpyDetail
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSave = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtC_memo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCus_tel = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCus_man = new System.Windows.Forms.TextBox();
            this.btnCus_man = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnCus_tel = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnC_memo = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlTitle.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(362, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(326, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "可挂账人信息";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnC_memo);
            this.panel1.Controls.Add(this.btnCus_tel);
            this.panel1.Controls.Add(this.btnCus_man);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.txtC_memo);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.txtCus_tel);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtCus_man);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(362, 280);
            this.panel1.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnSave.ButtonText = "保 存";
            this.btnSave.buttonValue = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Grp = 2;
            this.btnSave.Location = new System.Drawing.Point(142, 222);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(78, 49);
            this.btnSave.TabIndex = 26;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "落单";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtC_memo
            // 
            this.txtC_memo.Location = new System.Drawing.Point(98, 143);
            this.txtC_memo.Multiline = true;
            this.txtC_memo.Name = "txtC_memo";
            this.txtC_memo.Size = new System.Drawing.Size(216, 66);
            this.txtC_memo.TabIndex = 25;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(51, 170);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 24;
            this.label5.Text = "备注：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(27, 106);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 22;
            this.label9.Text = "联系电话：";
            // 
            // txtCus_tel
            // 
            this.txtCus_tel.Location = new System.Drawing.Point(98, 103);
            this.txtCus_tel.Name = "txtCus_tel";
            this.txtCus_tel.Size = new System.Drawing.Size(216, 21);
            this.txtCus_tel.TabIndex = 23;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "可挂账人：";
            // 
            // txtCus_man
            // 
            this.txtCus_man.Location = new System.Drawing.Point(98, 63);
            this.txtCus_man.Name = "txtCus_man";
            this.txtCus_man.Size = new System.Drawing.Size(216, 21);
            this.txtCus_man.TabIndex = 21;
            // 
            // btnCus_man
            // 
            this.btnCus_man.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCus_man.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnCus_man.BorderColor = System.Drawing.Color.Transparent;
            this.btnCus_man.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCus_man.ButtonText = "";
            this.btnCus_man.CornerRadius = 8;
            this.btnCus_man.FontColor = System.Drawing.Color.Transparent;
            this.btnCus_man.ForeColor = System.Drawing.Color.Transparent;
            this.btnCus_man.GotColor = System.Drawing.Color.Transparent;
            this.btnCus_man.Grp = 1;
            this.btnCus_man.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnCus_man.Location = new System.Drawing.Point(320, 60);
            this.btnCus_man.LostColor = System.Drawing.Color.Transparent;
            this.btnCus_man.Name = "btnCus_man";
            this.btnCus_man.Size = new System.Drawing.Size(36, 24);
            this.btnCus_man.TabIndex = 227;
            this.btnCus_man.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnCus_man.Click += new System.EventHandler(this.btnCus_man_Click);
            // 
            // btnCus_tel
            // 
            this.btnCus_tel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCus_tel.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnCus_tel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCus_tel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCus_tel.ButtonText = "";
            this.btnCus_tel.CornerRadius = 8;
            this.btnCus_tel.FontColor = System.Drawing.Color.Transparent;
            this.btnCus_tel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCus_tel.GotColor = System.Drawing.Color.Transparent;
            this.btnCus_tel.Grp = 1;
            this.btnCus_tel.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnCus_tel.Location = new System.Drawing.Point(320, 100);
            this.btnCus_tel.LostColor = System.Drawing.Color.Transparent;
            this.btnCus_tel.Name = "btnCus_tel";
            this.btnCus_tel.Size = new System.Drawing.Size(36, 24);
            this.btnCus_tel.TabIndex = 228;
            this.btnCus_tel.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnCus_tel.Click += new System.EventHandler(this.btnCus_tel_Click);
            // 
            // btnC_memo
            // 
            this.btnC_memo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnC_memo.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnC_memo.BorderColor = System.Drawing.Color.Transparent;
            this.btnC_memo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnC_memo.ButtonText = "";
            this.btnC_memo.CornerRadius = 8;
            this.btnC_memo.FontColor = System.Drawing.Color.Transparent;
            this.btnC_memo.ForeColor = System.Drawing.Color.Transparent;
            this.btnC_memo.GotColor = System.Drawing.Color.Transparent;
            this.btnC_memo.Grp = 1;
            this.btnC_memo.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnC_memo.Location = new System.Drawing.Point(320, 170);
            this.btnC_memo.LostColor = System.Drawing.Color.Transparent;
            this.btnC_memo.Name = "btnC_memo";
            this.btnC_memo.Size = new System.Drawing.Size(36, 24);
            this.btnC_memo.TabIndex = 229;
            this.btnC_memo.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnC_memo.Click += new System.EventHandler(this.btnC_memo_Click);
            // 
            // FrmCmpyDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 284);
            this.Controls.Add(this.panel1);
            this.Name = "FrmCmpyDetail";
            this.Text = "可挂账人信息";
            this.Load += new System.EventHandler(this.FrmCmpyDetail_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCmpyDetail_KeyDown);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtC_memo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCus_tel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCus_man;
        private MILELOR.Food.ControlEx.ButtonEx btnSave;
        private MILELOR.Food.ControlEx.ButtonForImage btnC_memo;
        private MILELOR.Food.ControlEx.ButtonForImage btnCus_tel;
        private MILELOR.Food.ControlEx.ButtonForImage btnCus_man;
    }
}
