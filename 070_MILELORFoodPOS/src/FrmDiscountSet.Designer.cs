namespace MILELOR.Food.POS
{
    partial class FrmDiscountSet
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
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlDiscount = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlDisSet = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnSave = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblRate = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtRate = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblName = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnName = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnRate = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.pnlDisSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(463, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(427, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(107, 25);
            this.lblTitle.Text = "折扣率预设";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.pnlDiscount);
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Controls.Add(this.pnlDisSet);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(463, 293);
            this.panelEx1.TabIndex = 1;
            // 
            // pnlDiscount
            // 
            this.pnlDiscount.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(193)))), ((int)(((byte)(198)))));
            this.pnlDiscount.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDiscount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDiscount.Location = new System.Drawing.Point(0, 15);
            this.pnlDiscount.Name = "pnlDiscount";
            this.pnlDiscount.Size = new System.Drawing.Size(463, 195);
            this.pnlDiscount.TabIndex = 4;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(463, 15);
            this.panelEx2.TabIndex = 5;
            // 
            // pnlDisSet
            // 
            this.pnlDisSet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDisSet.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDisSet.Controls.Add(this.btnRate);
            this.pnlDisSet.Controls.Add(this.btnName);
            this.pnlDisSet.Controls.Add(this.btnSave);
            this.pnlDisSet.Controls.Add(this.lblRate);
            this.pnlDisSet.Controls.Add(this.txtRate);
            this.pnlDisSet.Controls.Add(this.lblName);
            this.pnlDisSet.Controls.Add(this.txtName);
            this.pnlDisSet.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDisSet.Location = new System.Drawing.Point(0, 210);
            this.pnlDisSet.Name = "pnlDisSet";
            this.pnlDisSet.Size = new System.Drawing.Size(463, 83);
            this.pnlDisSet.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Style3;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnSave.ButtonText = "保 存";
            this.btnSave.buttonValue = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Grp = 2;
            this.btnSave.Location = new System.Drawing.Point(357, 18);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(89, 50);
            this.btnSave.TabIndex = 14;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "更多";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblRate
            // 
            this.lblRate.BackColor = System.Drawing.Color.Transparent;
            this.lblRate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblRate.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblRate.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRate.Location = new System.Drawing.Point(188, 32);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(53, 21);
            this.lblRate.TabIndex = 3;
            this.lblRate.Text = "折扣率";
            // 
            // txtRate
            // 
            this.txtRate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtRate.EnterToTab = false;
            this.txtRate.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold);
            this.txtRate.Location = new System.Drawing.Point(248, 18);
            this.txtRate.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtRate.Multiline = true;
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(63, 50);
            this.txtRate.TabIndex = 2;
            this.txtRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblName.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.Location = new System.Drawing.Point(8, 34);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(40, 19);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "名称";
            // 
            // txtName
            // 
            this.txtName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtName.EnterToTab = false;
            this.txtName.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold);
            this.txtName.Location = new System.Drawing.Point(53, 18);
            this.txtName.Multiline = true;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(93, 50);
            this.txtName.TabIndex = 0;
            // 
            // btnName
            // 
            this.btnName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnName.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnName.BorderColor = System.Drawing.Color.Transparent;
            this.btnName.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnName.ButtonText = "";
            this.btnName.CornerRadius = 8;
            this.btnName.FontColor = System.Drawing.Color.Transparent;
            this.btnName.ForeColor = System.Drawing.Color.Transparent;
            this.btnName.GotColor = System.Drawing.Color.Transparent;
            this.btnName.Grp = 1;
            this.btnName.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnName.Location = new System.Drawing.Point(152, 29);
            this.btnName.LostColor = System.Drawing.Color.Transparent;
            this.btnName.Name = "btnName";
            this.btnName.Size = new System.Drawing.Size(36, 24);
            this.btnName.TabIndex = 230;
            this.btnName.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnName.Click += new System.EventHandler(this.btnName_Click);
            // 
            // btnRate
            // 
            this.btnRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRate.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnRate.BorderColor = System.Drawing.Color.Transparent;
            this.btnRate.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRate.ButtonText = "";
            this.btnRate.CornerRadius = 8;
            this.btnRate.FontColor = System.Drawing.Color.Transparent;
            this.btnRate.ForeColor = System.Drawing.Color.Transparent;
            this.btnRate.GotColor = System.Drawing.Color.Transparent;
            this.btnRate.Grp = 1;
            this.btnRate.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnRate.Location = new System.Drawing.Point(315, 32);
            this.btnRate.LostColor = System.Drawing.Color.Transparent;
            this.btnRate.Name = "btnRate";
            this.btnRate.Size = new System.Drawing.Size(36, 24);
            this.btnRate.TabIndex = 231;
            this.btnRate.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnRate.Click += new System.EventHandler(this.btnRate_Click);
            // 
            // FrmDiscountSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 344);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmDiscountSet";
            this.Text = "折扣率预设";
            this.Load += new System.EventHandler(this.FrmDiscountSet_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.pnlDisSet.ResumeLayout(false);
            this.pnlDisSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx pnlDiscount;
        private MILELOR.Food.ControlEx.PanelEx pnlDisSet;
        private MILELOR.Food.ControlEx.LabelEx lblRate;
        private MILELOR.Food.ControlEx.TextBoxEx txtRate;
        private MILELOR.Food.ControlEx.LabelEx lblName;
        private MILELOR.Food.ControlEx.TextBoxEx txtName;
        private MILELOR.Food.ControlEx.ButtonEx btnSave;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.ButtonForImage btnRate;
        private MILELOR.Food.ControlEx.ButtonForImage btnName;
    }
}
