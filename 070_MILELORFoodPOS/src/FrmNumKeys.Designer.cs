namespace MILELOR.Food.POS
{
    partial class FrmNumKeys
    {
        private MILELOR.Food.ControlEx.PanelEx pnlNumKey;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx11;
        private MILELOR.Food.ControlEx.TextBoxEx txtResult;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx15;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx9;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx6;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx3;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx8;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx12;
        private MILELOR.Food.ControlEx.ButtonEx btnEnter;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx10;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx7;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx5;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx4;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx2;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.PanelEx pnlNumb;
        private System.Windows.Forms.Timer trmNum;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetupDigitButton(MILELOR.Food.ControlEx.ButtonEx button, string buttonText, string name, int x, int y, int tabIndex, string tag, string text)
        {
            button.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            button.BorderType = System.Windows.Forms.DockStyle.Fill;
            button.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            button.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            button.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            button.ButtonText = buttonText;
            button.buttonValue = null;
            button.CornerRadius = 8;
            button.ForeColor = System.Drawing.Color.Black;
            button.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            button.Grp = 2;
            button.Location = new System.Drawing.Point(x, y);
            button.Name = name;
            button.Size = new System.Drawing.Size(75, 75);
            button.TabIndex = tabIndex;
            button.TabStop = false;
            button.Tag = tag;
            button.Text = text;
            button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            button.UseVisualStyleBackColor = true;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlNumKey = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlNumb = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtResult = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.buttonEx11 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx15 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx12 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnEnter = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx10 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.trmNum = new System.Windows.Forms.Timer(this.components);
            this.pnlTitle.SuspendLayout();
            this.pnlNumKey.SuspendLayout();
            this.pnlNumb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(371, 47);
            this.pnlTitle.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(335, 0);
            this.btnClose.TabIndex = 83;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(90, 25);
            this.lblTitle.Text = "FrmBase";
            // 
            // pnlNumKey
            // 
            this.pnlNumKey.BackColor = System.Drawing.Color.White;
            this.pnlNumKey.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlNumKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlNumKey.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlNumKey.Controls.Add(this.pnlNumb);
            this.pnlNumKey.Controls.Add(this.buttonEx11);
            this.pnlNumKey.Controls.Add(this.buttonEx15);
            this.pnlNumKey.Controls.Add(this.buttonEx9);
            this.pnlNumKey.Controls.Add(this.buttonEx6);
            this.pnlNumKey.Controls.Add(this.buttonEx3);
            this.pnlNumKey.Controls.Add(this.buttonEx8);
            this.pnlNumKey.Controls.Add(this.buttonEx12);
            this.pnlNumKey.Controls.Add(this.btnEnter);
            this.pnlNumKey.Controls.Add(this.btnCancel);
            this.pnlNumKey.Controls.Add(this.buttonEx10);
            this.pnlNumKey.Controls.Add(this.buttonEx7);
            this.pnlNumKey.Controls.Add(this.buttonEx5);
            this.pnlNumKey.Controls.Add(this.buttonEx4);
            this.pnlNumKey.Controls.Add(this.buttonEx2);
            this.pnlNumKey.Controls.Add(this.buttonEx1);
            this.pnlNumKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNumKey.Location = new System.Drawing.Point(2, 49);
            this.pnlNumKey.Name = "pnlNumKey";
            this.pnlNumKey.Size = new System.Drawing.Size(371, 401);
            this.pnlNumKey.TabIndex = 69;
            // 
            // pnlNumb
            // 
            this.pnlNumb.BorderColor = System.Drawing.Color.FromArgb(253, 221, 178);
            this.pnlNumb.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlNumb.Controls.Add(this.txtResult);
            this.pnlNumb.Location = new System.Drawing.Point(19, 10);
            this.pnlNumb.Name = "pnlNumb";
            this.pnlNumb.Size = new System.Drawing.Size(336, 46);
            this.pnlNumb.TabIndex = 99;
            // 
            // txtResult
            // 
            this.txtResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtResult.EnterToTab = true;
            this.txtResult.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtResult.Location = new System.Drawing.Point(15, 8);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.Size = new System.Drawing.Size(306, 31);
            this.txtResult.TabIndex = 0;
            this.txtResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtResult_KeyDown);
            this.txtResult.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtResult_KeyPress);
            // 
            // digit buttons
            // 
            SetupDigitButton(this.buttonEx11, "<-", "buttonEx11", 280, 69, 98, "del", "6");
            SetupDigitButton(this.buttonEx15, "00", "buttonEx15", 193, 309, 97, "00", ".");
            SetupDigitButton(this.buttonEx9, "3", "buttonEx9", 193, 229, 94, "3", "3");
            SetupDigitButton(this.buttonEx6, "6", "buttonEx6", 193, 149, 90, "6", "6");
            SetupDigitButton(this.buttonEx3, "9", "buttonEx3", 193, 69, 86, "9", "9");
            SetupDigitButton(this.buttonEx8, "2", "buttonEx8", 106, 229, 93, "2", "2");
            SetupDigitButton(this.buttonEx12, ".", "buttonEx12", 106, 309, 96, ".", "←");
            // 
            // btnEnter
            // 
            this.btnEnter.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.btnEnter.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEnter.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnEnter.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnEnter.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnEnter.ButtonText = "确 定";
            this.btnEnter.buttonValue = null;
            this.btnEnter.CornerRadius = 8;
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnEnter.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEnter.Grp = 2;
            this.btnEnter.Location = new System.Drawing.Point(280, 230);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(75, 154);
            this.btnEnter.TabIndex = 87;
            this.btnEnter.TabStop = false;
            this.btnEnter.Tag = "enter";
            this.btnEnter.Text = "开台";
            this.btnEnter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnCancel.ButtonText = "取 消";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(280, 149);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 75);
            this.btnCancel.TabIndex = 91;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "cancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // remaining digit buttons
            // 
            SetupDigitButton(this.buttonEx10, "0", "buttonEx10", 19, 309, 95, "0", "0");
            SetupDigitButton(this.buttonEx7, "1", "buttonEx7", 19, 229, 92, "1", "1");
            SetupDigitButton(this.buttonEx5, "5", "buttonEx5", 106, 149, 89, "5", "5");
            SetupDigitButton(this.buttonEx4, "4", "buttonEx4", 19, 149, 88, "4", "4");
            SetupDigitButton(this.buttonEx2, "8", "buttonEx2", 106, 69, 85, "8", "8");
            SetupDigitButton(this.buttonEx1, "7", "buttonEx1", 19, 69, 84, "7", "7");
            // 
            // trmNum
            // 
            this.trmNum.Enabled = true;
            this.trmNum.Interval = 500;
            this.trmNum.Tick += new System.EventHandler(this.trmNum_Tick);
            // 
            // FrmNumKeys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 452);
            this.Controls.Add(this.pnlNumKey);
            this.Name = "FrmNumKeys";
            this.Text = "FrmNumKeys";
            this.Load += new System.EventHandler(this.FrmNumKeys_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlNumKey, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlNumKey.ResumeLayout(false);
            this.pnlNumb.ResumeLayout(false);
            this.pnlNumb.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
