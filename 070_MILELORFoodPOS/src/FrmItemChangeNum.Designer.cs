namespace MILELOR.Food.POS
{
    partial class FrmItemChangeNum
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmItemChangeNum));
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtnum = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnQD = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQD)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(300, 45);
            this.panelEx1.TabIndex = 1;
            this.panelEx1.Paint += new System.Windows.Forms.PaintEventHandler(this.panelEx1_Paint);
            this.panelEx1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelEx1_MouseDown);
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx1.ForeColor = System.Drawing.Color.FromArgb(250, 163, 73);
            this.labelEx1.Location = new System.Drawing.Point(12, 9);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(236, 27);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "修改数量";
            this.labelEx1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelEx1_MouseDown);
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(10, 83);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(58, 21);
            this.labelEx3.TabIndex = 2;
            this.labelEx3.Text = "数量：";
            // 
            // labelEx4
            // 
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.加数量;
            this.labelEx4.Location = new System.Drawing.Point(95, 74);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(48, 45);
            this.labelEx4.TabIndex = 3;
            this.labelEx4.Click += new System.EventHandler(this.labelEx4_Click);
            // 
            // labelEx5
            // 
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.减数量;
            this.labelEx5.Location = new System.Drawing.Point(220, 74);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(48, 45);
            this.labelEx5.TabIndex = 4;
            this.labelEx5.Click += new System.EventHandler(this.labelEx5_Click);
            // 
            // txtnum
            // 
            this.txtnum.EnterToTab = false;
            this.txtnum.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.txtnum.Location = new System.Drawing.Point(149, 80);
            this.txtnum.Name = "txtnum";
            this.txtnum.Size = new System.Drawing.Size(65, 32);
            this.txtnum.TabIndex = 5;
            this.txtnum.Text = "0";
            this.txtnum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtnum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtnum_KeyPress);
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.buttonEx1.ButtonText = "取   消";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(182, 138);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(94, 50);
            this.buttonEx1.TabIndex = 34;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // btnQD
            // 
            this.btnQD.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnQD.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQD.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnQD.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnQD.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnQD.ButtonText = "确   定";
            this.btnQD.buttonValue = null;
            this.btnQD.CornerRadius = 8;
            this.btnQD.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnQD.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQD.Grp = 2;
            this.btnQD.Location = new System.Drawing.Point(32, 138);
            this.btnQD.Name = "btnQD";
            this.btnQD.Size = new System.Drawing.Size(94, 50);
            this.btnQD.TabIndex = 33;
            this.btnQD.TabStop = false;
            this.btnQD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQD.UseVisualStyleBackColor = false;
            this.btnQD.Click += new System.EventHandler(this.btnQD_Click);
            // 
            // FrmItemChangeNum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(300, 200);
            this.Controls.Add(this.buttonEx1);
            this.Controls.Add(this.btnQD);
            this.Controls.Add(this.txtnum);
            this.Controls.Add(this.labelEx5);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmItemChangeNum";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "沽清数量";
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
        private MILELOR.Food.ControlEx.LabelEx labelEx5;
        private MILELOR.Food.ControlEx.TextBoxEx txtnum;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnQD;
    }
}
