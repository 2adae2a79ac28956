namespace MILELOR.Food.POS.Storage
{
    partial class FrmItemNum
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmItemNum));
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnQD = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtnum = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQD)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Controls.Add(this.buttonEx1);
            this.panelEx3.Controls.Add(this.btnQD);
            this.panelEx3.Controls.Add(this.txtnum);
            this.panelEx3.Controls.Add(this.labelEx5);
            this.panelEx3.Controls.Add(this.labelEx4);
            this.panelEx3.Controls.Add(this.labelEx3);
            this.panelEx3.Controls.Add(this.panelEx1);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(300, 200);
            this.panelEx3.TabIndex = 0;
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
            this.buttonEx1.Location = new System.Drawing.Point(182, 144);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(94, 50);
            this.buttonEx1.TabIndex = 41;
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
            this.btnQD.Location = new System.Drawing.Point(32, 144);
            this.btnQD.Name = "btnQD";
            this.btnQD.Size = new System.Drawing.Size(94, 50);
            this.btnQD.TabIndex = 40;
            this.btnQD.TabStop = false;
            this.btnQD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQD.UseVisualStyleBackColor = false;
            this.btnQD.Click += new System.EventHandler(this.btnQD_Click);
            // 
            // txtnum
            // 
            this.txtnum.EnterToTab = false;
            this.txtnum.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.txtnum.Location = new System.Drawing.Point(149, 86);
            this.txtnum.Name = "txtnum";
            this.txtnum.Size = new System.Drawing.Size(65, 32);
            this.txtnum.TabIndex = 39;
            this.txtnum.Text = "1";
            this.txtnum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtnum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtnum_KeyPress);
            // 
            // labelEx5
            // 
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.减数量;
            this.labelEx5.Location = new System.Drawing.Point(220, 80);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(48, 45);
            this.labelEx5.TabIndex = 38;
            this.labelEx5.Click += new System.EventHandler(this.labelEx5_Click);
            // 
            // labelEx4
            // 
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.加数量;
            this.labelEx4.Location = new System.Drawing.Point(95, 80);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(48, 45);
            this.labelEx4.TabIndex = 37;
            this.labelEx4.Click += new System.EventHandler(this.labelEx4_Click);
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(31, 91);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(58, 21);
            this.labelEx3.TabIndex = 36;
            this.labelEx3.Text = "数量：";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(300, 45);
            this.panelEx1.TabIndex = 35;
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
            this.labelEx1.Text = "酒水暂存";
            this.labelEx1.Paint += new System.Windows.Forms.PaintEventHandler(this.panelEx1_Paint);
            // 
            // FrmItemNum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(300, 200);
            this.Controls.Add(this.panelEx3);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmItemNum";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "沽清数量";
            this.Load += new System.EventHandler(this.FrmItemNum_Load);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQD)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnQD;
        private MILELOR.Food.ControlEx.TextBoxEx txtnum;
        private MILELOR.Food.ControlEx.LabelEx labelEx5;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
    }
}
