namespace MILELOR.Cloud.POS.ControlEx
{
    partial class BtnPage1New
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BtnPage1New));
            this.txtPageSize = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPageLine = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCurr = new System.Windows.Forms.Label();
            this.btnFirst = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnUp = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNext = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnLast = new MILELOR.Cloud.POS.ControlEx.Bntex();
            ((System.ComponentModel.ISupportInitialize)(this.btnFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLast)).BeginInit();
            this.SuspendLayout();
            // 
            // txtPageSize
            // 
            this.txtPageSize.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtPageSize.Location = new System.Drawing.Point(73, 15);
            this.txtPageSize.Name = "txtPageSize";
            this.txtPageSize.Size = new System.Drawing.Size(48, 25);
            this.txtPageSize.TabIndex = 29;
            this.txtPageSize.Text = "25";
            this.txtPageSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPageSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPageSize_KeyDown);
            this.txtPageSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPageSize_KeyPress);
            this.txtPageSize.MouseLeave += new System.EventHandler(this.txtPageSize_MouseLeave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(341, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 20);
            this.label3.TabIndex = 27;
            this.label3.Text = "页";
            // 
            // txtPageLine
            // 
            this.txtPageLine.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtPageLine.Location = new System.Drawing.Point(284, 15);
            this.txtPageLine.Name = "txtPageLine";
            this.txtPageLine.Size = new System.Drawing.Size(51, 25);
            this.txtPageLine.TabIndex = 26;
            this.txtPageLine.Text = "1";
            this.txtPageLine.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPageLine.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPageLine_KeyDown);
            this.txtPageLine.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPageLine_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(250, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 20);
            this.label2.TabIndex = 25;
            this.label2.Text = "前往";
            // 
            // lblCurr
            // 
            this.lblCurr.AutoSize = true;
            this.lblCurr.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblCurr.ForeColor = System.Drawing.Color.Black;
            this.lblCurr.Location = new System.Drawing.Point(127, 16);
            this.lblCurr.Name = "lblCurr";
            this.lblCurr.Size = new System.Drawing.Size(31, 20);
            this.lblCurr.TabIndex = 24;
            this.lblCurr.Text = "1/1";
            // 
            // btnFirst
            // 
            this.btnFirst.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFirst.BackgroundImage")));
            this.btnFirst.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.btnFirst.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnFirst.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
            this.btnFirst.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnFirst.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnFirst.ButtonText = "";
            this.btnFirst.CornerRadius = 8;
            this.btnFirst.EnterColor = System.Drawing.Color.Green;
            this.btnFirst.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFirst.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnFirst.Grp = 2;
            this.btnFirst.HotKey = "";
            this.btnFirst.IsPay = "0";
            this.btnFirst.Location = new System.Drawing.Point(3, 12);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(26, 21);
            this.btnFirst.TabIndex = 20;
            this.btnFirst.TabStop = false;
            this.btnFirst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnUp
            // 
            this.btnUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUp.BackgroundImage")));
            this.btnUp.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.btnUp.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUp.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
            this.btnUp.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnUp.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnUp.ButtonText = "";
            this.btnUp.CornerRadius = 8;
            this.btnUp.EnterColor = System.Drawing.Color.Green;
            this.btnUp.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnUp.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnUp.Grp = 2;
            this.btnUp.HotKey = "";
            this.btnUp.IsPay = "0";
            this.btnUp.Location = new System.Drawing.Point(35, 13);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(26, 21);
            this.btnUp.TabIndex = 21;
            this.btnUp.TabStop = false;
            this.btnUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNext.BackgroundImage")));
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.btnNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNext.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
            this.btnNext.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnNext.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnNext.ButtonText = "";
            this.btnNext.CornerRadius = 8;
            this.btnNext.EnterColor = System.Drawing.Color.Green;
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNext.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnNext.Grp = 2;
            this.btnNext.HotKey = "";
            this.btnNext.IsPay = "0";
            this.btnNext.Location = new System.Drawing.Point(164, 13);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(26, 21);
            this.btnNext.TabIndex = 22;
            this.btnNext.TabStop = false;
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLast.BackgroundImage")));
            this.btnLast.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.btnLast.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLast.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Default;
            this.btnLast.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnLast.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnLast.ButtonText = "";
            this.btnLast.CornerRadius = 8;
            this.btnLast.EnterColor = System.Drawing.Color.Green;
            this.btnLast.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLast.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnLast.Grp = 2;
            this.btnLast.HotKey = "";
            this.btnLast.IsPay = "0";
            this.btnLast.Location = new System.Drawing.Point(196, 13);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(26, 21);
            this.btnLast.TabIndex = 23;
            this.btnLast.TabStop = false;
            this.btnLast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // BtnPage1New
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.txtPageSize);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.txtPageLine);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.lblCurr);
            this.Name = "BtnPage1New";
            this.Size = new System.Drawing.Size(400, 49);
            ((System.ComponentModel.ISupportInitialize)(this.btnFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLast)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtPageSize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPageLine;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblCurr;
        private Bntex btnLast;
        private Bntex btnNext;
        private Bntex btnUp;
        private Bntex btnFirst;
    }
}
