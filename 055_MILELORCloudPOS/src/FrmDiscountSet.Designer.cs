namespace MILELOR.Cloud.POS
{
    partial class FrmDiscountSet
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblTitle;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtDisName4;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtRebRate4;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtRebRate1;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtDisName1;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtDisName3;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtDisName2;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtRebRate3;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtRebRate2;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtDisName6;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtDisName5;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtRebRate6;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtRebRate5;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSure;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancle;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx1;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx2;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtDisName4 = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtRebRate4 = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtRebRate1 = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtDisName1 = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtDisName3 = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtDisName2 = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtRebRate3 = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtRebRate2 = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtDisName6 = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtDisName5 = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtRebRate6 = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtRebRate5 = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnSure = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancle = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.labelEx1 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnSure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancle)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(321, 37);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "折扣率设置";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseDown);
            // 
            // txtDisName4
            // 
            this.txtDisName4.EnterToTab = false;
            this.txtDisName4.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDisName4.HintText = "";
            this.txtDisName4.Location = new System.Drawing.Point(42, 250);
            this.txtDisName4.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.txtDisName4.MaxLength = 20;
            this.txtDisName4.Name = "txtDisName4";
            this.txtDisName4.Size = new System.Drawing.Size(89, 33);
            this.txtDisName4.TabIndex = 23;
            this.txtDisName4.TabStop = false;
            this.txtDisName4.TextHeight = 0;
            // 
            // txtRebRate4
            // 
            this.txtRebRate4.EnterToTab = false;
            this.txtRebRate4.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRebRate4.HintText = "";
            this.txtRebRate4.Location = new System.Drawing.Point(175, 250);
            this.txtRebRate4.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.txtRebRate4.MaxLength = 2;
            this.txtRebRate4.Name = "txtRebRate4";
            this.txtRebRate4.Size = new System.Drawing.Size(89, 33);
            this.txtRebRate4.TabIndex = 24;
            this.txtRebRate4.TabStop = false;
            this.txtRebRate4.TextHeight = 0;
            this.txtRebRate4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRebRate_KeyPress);
            // 
            // txtRebRate1
            // 
            this.txtRebRate1.EnterToTab = false;
            this.txtRebRate1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRebRate1.HintText = "";
            this.txtRebRate1.Location = new System.Drawing.Point(175, 100);
            this.txtRebRate1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.txtRebRate1.MaxLength = 2;
            this.txtRebRate1.Name = "txtRebRate1";
            this.txtRebRate1.Size = new System.Drawing.Size(89, 33);
            this.txtRebRate1.TabIndex = 26;
            this.txtRebRate1.TabStop = false;
            this.txtRebRate1.TextHeight = 0;
            this.txtRebRate1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRebRate_KeyPress);
            // 
            // txtDisName1
            // 
            this.txtDisName1.EnterToTab = false;
            this.txtDisName1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDisName1.HintText = "";
            this.txtDisName1.Location = new System.Drawing.Point(42, 100);
            this.txtDisName1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.txtDisName1.MaxLength = 20;
            this.txtDisName1.Name = "txtDisName1";
            this.txtDisName1.Size = new System.Drawing.Size(89, 33);
            this.txtDisName1.TabIndex = 25;
            this.txtDisName1.TabStop = false;
            this.txtDisName1.TextHeight = 0;
            // 
            // txtDisName3
            // 
            this.txtDisName3.EnterToTab = false;
            this.txtDisName3.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDisName3.HintText = "";
            this.txtDisName3.Location = new System.Drawing.Point(42, 200);
            this.txtDisName3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.txtDisName3.MaxLength = 20;
            this.txtDisName3.Name = "txtDisName3";
            this.txtDisName3.Size = new System.Drawing.Size(89, 33);
            this.txtDisName3.TabIndex = 28;
            this.txtDisName3.TabStop = false;
            this.txtDisName3.TextHeight = 0;
            // 
            // txtDisName2
            // 
            this.txtDisName2.EnterToTab = false;
            this.txtDisName2.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDisName2.HintText = "";
            this.txtDisName2.Location = new System.Drawing.Point(42, 150);
            this.txtDisName2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.txtDisName2.MaxLength = 20;
            this.txtDisName2.Name = "txtDisName2";
            this.txtDisName2.Size = new System.Drawing.Size(89, 33);
            this.txtDisName2.TabIndex = 27;
            this.txtDisName2.TabStop = false;
            this.txtDisName2.TextHeight = 0;
            // 
            // txtRebRate3
            // 
            this.txtRebRate3.EnterToTab = false;
            this.txtRebRate3.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRebRate3.HintText = "";
            this.txtRebRate3.Location = new System.Drawing.Point(175, 200);
            this.txtRebRate3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.txtRebRate3.MaxLength = 2;
            this.txtRebRate3.Name = "txtRebRate3";
            this.txtRebRate3.Size = new System.Drawing.Size(89, 33);
            this.txtRebRate3.TabIndex = 30;
            this.txtRebRate3.TabStop = false;
            this.txtRebRate3.TextHeight = 0;
            this.txtRebRate3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRebRate_KeyPress);
            // 
            // txtRebRate2
            // 
            this.txtRebRate2.EnterToTab = false;
            this.txtRebRate2.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRebRate2.HintText = "";
            this.txtRebRate2.Location = new System.Drawing.Point(175, 150);
            this.txtRebRate2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.txtRebRate2.MaxLength = 2;
            this.txtRebRate2.Name = "txtRebRate2";
            this.txtRebRate2.Size = new System.Drawing.Size(89, 33);
            this.txtRebRate2.TabIndex = 29;
            this.txtRebRate2.TabStop = false;
            this.txtRebRate2.TextHeight = 0;
            this.txtRebRate2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRebRate_KeyPress);
            // 
            // txtDisName6
            // 
            this.txtDisName6.EnterToTab = false;
            this.txtDisName6.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDisName6.HintText = "";
            this.txtDisName6.Location = new System.Drawing.Point(42, 350);
            this.txtDisName6.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.txtDisName6.MaxLength = 20;
            this.txtDisName6.Name = "txtDisName6";
            this.txtDisName6.Size = new System.Drawing.Size(89, 33);
            this.txtDisName6.TabIndex = 32;
            this.txtDisName6.TabStop = false;
            this.txtDisName6.TextHeight = 0;
            // 
            // txtDisName5
            // 
            this.txtDisName5.EnterToTab = false;
            this.txtDisName5.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDisName5.HintText = "";
            this.txtDisName5.Location = new System.Drawing.Point(42, 300);
            this.txtDisName5.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.txtDisName5.MaxLength = 20;
            this.txtDisName5.Name = "txtDisName5";
            this.txtDisName5.Size = new System.Drawing.Size(89, 33);
            this.txtDisName5.TabIndex = 31;
            this.txtDisName5.TabStop = false;
            this.txtDisName5.TextHeight = 0;
            // 
            // txtRebRate6
            // 
            this.txtRebRate6.EnterToTab = false;
            this.txtRebRate6.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRebRate6.HintText = "";
            this.txtRebRate6.Location = new System.Drawing.Point(175, 350);
            this.txtRebRate6.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.txtRebRate6.MaxLength = 2;
            this.txtRebRate6.Name = "txtRebRate6";
            this.txtRebRate6.Size = new System.Drawing.Size(89, 33);
            this.txtRebRate6.TabIndex = 34;
            this.txtRebRate6.TabStop = false;
            this.txtRebRate6.TextHeight = 0;
            this.txtRebRate6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRebRate_KeyPress);
            // 
            // txtRebRate5
            // 
            this.txtRebRate5.EnterToTab = false;
            this.txtRebRate5.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRebRate5.HintText = "";
            this.txtRebRate5.Location = new System.Drawing.Point(175, 300);
            this.txtRebRate5.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.txtRebRate5.MaxLength = 2;
            this.txtRebRate5.Name = "txtRebRate5";
            this.txtRebRate5.Size = new System.Drawing.Size(89, 33);
            this.txtRebRate5.TabIndex = 33;
            this.txtRebRate5.TabStop = false;
            this.txtRebRate5.TextHeight = 0;
            this.txtRebRate5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRebRate_KeyPress);
            // 
            // btnSure
            // 
            this.btnSure.BorderColor = System.Drawing.Color.Transparent;
            this.btnSure.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSure.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.SelectType;
            this.btnSure.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(200)))));
            this.btnSure.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnSure.ButtonText = "保 存(F5)";
            this.btnSure.CornerRadius = 8;
            this.btnSure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSure.EnterColor = System.Drawing.Color.Green;
            this.btnSure.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSure.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSure.Grp = 2;
            this.btnSure.HotKey = "";
            this.btnSure.IsPay = "0";
            this.btnSure.Location = new System.Drawing.Point(42, 416);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(89, 61);
            this.btnSure.TabIndex = 36;
            this.btnSure.TabStop = false;
            this.btnSure.Text = "保存(F10)";
            this.btnSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancle.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.SelectType;
            this.btnCancle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnCancle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnCancle.ButtonText = "取 消(Esc)";
            this.btnCancle.CornerRadius = 8;
            this.btnCancle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancle.EnterColor = System.Drawing.Color.Green;
            this.btnCancle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancle.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancle.Grp = 2;
            this.btnCancle.HotKey = "";
            this.btnCancle.IsPay = "0";
            this.btnCancle.Location = new System.Drawing.Point(175, 416);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(89, 61);
            this.btnCancle.TabIndex = 35;
            this.btnCancle.TabStop = false;
            this.btnCancle.Text = "保存(F10)";
            this.btnCancle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.White;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx1.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.BorderWidth = 1;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(41, 55);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(90, 21);
            this.labelEx1.TabIndex = 37;
            this.labelEx1.Text = "显示名称：";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.White;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx2.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.BorderWidth = 1;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(175, 55);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(89, 21);
            this.labelEx2.TabIndex = 38;
            this.labelEx2.Text = "折扣率：   ";
            // 
            // FrmDiscountSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 497);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.txtRebRate6);
            this.Controls.Add(this.txtRebRate5);
            this.Controls.Add(this.txtDisName6);
            this.Controls.Add(this.txtDisName5);
            this.Controls.Add(this.txtRebRate3);
            this.Controls.Add(this.txtRebRate2);
            this.Controls.Add(this.txtDisName3);
            this.Controls.Add(this.txtDisName2);
            this.Controls.Add(this.txtRebRate1);
            this.Controls.Add(this.txtDisName1);
            this.Controls.Add(this.txtRebRate4);
            this.Controls.Add(this.txtDisName4);
            this.Controls.Add(this.lblTitle);
            this.Name = "FrmDiscountSet";
            this.Text = "FrmDiscountSet";
            this.Load += new System.EventHandler(this.FrmDiscountSet_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDiscountSet_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnSure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
