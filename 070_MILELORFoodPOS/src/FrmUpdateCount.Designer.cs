namespace MILELOR.Food.POS
{
    partial class FrmUpdateCount
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnAdd = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnMinus = new MILELOR.Food.ControlEx.ButtonForImage();
            this.txtCount = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(306, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(270, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "修改拒菜数量";
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.buttonEx1.ButtonText = "取消";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx1.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(199, 196);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(100, 50);
            this.buttonEx1.TabIndex = 16;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // buttonEx2
            // 
            this.buttonEx2.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.buttonEx2.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.buttonEx2.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.buttonEx2.ButtonText = "确定";
            this.buttonEx2.buttonValue = null;
            this.buttonEx2.CornerRadius = 8;
            this.buttonEx2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx2.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx2.Grp = 2;
            this.buttonEx2.Location = new System.Drawing.Point(81, 196);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(100, 50);
            this.buttonEx2.TabIndex = 15;
            this.buttonEx2.TabStop = false;
            this.buttonEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx2.UseVisualStyleBackColor = false;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.加;
            this.btnAdd.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnAdd.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAdd.ButtonText = "";
            this.btnAdd.CornerRadius = 8;
            this.btnAdd.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnAdd.FontColor = System.Drawing.Color.Black;
            this.btnAdd.GotColor = System.Drawing.Color.Transparent;
            this.btnAdd.Grp = 1;
            this.btnAdd.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnAdd.Location = new System.Drawing.Point(15, 96);
            this.btnAdd.LostColor = System.Drawing.Color.White;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(92, 69);
            this.btnAdd.TabIndex = 17;
            this.btnAdd.TextFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnMinus
            // 
            this.btnMinus.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.减;
            this.btnMinus.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnMinus.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMinus.ButtonText = "";
            this.btnMinus.CornerRadius = 8;
            this.btnMinus.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnMinus.FontColor = System.Drawing.Color.Black;
            this.btnMinus.GotColor = System.Drawing.Color.Transparent;
            this.btnMinus.Grp = 1;
            this.btnMinus.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnMinus.Location = new System.Drawing.Point(207, 96);
            this.btnMinus.LostColor = System.Drawing.Color.White;
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.Size = new System.Drawing.Size(92, 69);
            this.btnMinus.TabIndex = 18;
            this.btnMinus.TextFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnMinus.Click += new System.EventHandler(this.btnMinus_Click);
            // 
            // txtCount
            // 
            this.txtCount.EnterToTab = false;
            this.txtCount.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCount.Location = new System.Drawing.Point(112, 114);
            this.txtCount.Multiline = true;
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(92, 33);
            this.txtCount.TabIndex = 19;
            this.txtCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FrmUpdateCount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(310, 257);
            this.Controls.Add(this.txtCount);
            this.Controls.Add(this.btnMinus);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.buttonEx1);
            this.Controls.Add(this.buttonEx2);
            this.Name = "FrmUpdateCount";
            this.Text = "修改拒菜数量";
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.buttonEx2, 0);
            this.Controls.SetChildIndex(this.buttonEx1, 0);
            this.Controls.SetChildIndex(this.btnAdd, 0);
            this.Controls.SetChildIndex(this.btnMinus, 0);
            this.Controls.SetChildIndex(this.txtCount, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx2;
        private MILELOR.Food.ControlEx.ButtonForImage btnAdd;
        private MILELOR.Food.ControlEx.ButtonForImage btnMinus;
        private MILELOR.Food.ControlEx.TextBoxEx txtCount;
    }
}
