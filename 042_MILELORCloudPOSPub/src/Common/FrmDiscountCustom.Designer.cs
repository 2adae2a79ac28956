namespace MILELOR.Cloud.POS.Pub.Common
{
    partial class FrmDiscountCustom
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
            this.txtDisCount = new MILELOR.Cloud.POS.ControlEx.UserInput();
            this.txtDisName = new MILELOR.Cloud.POS.ControlEx.UserInput();
            this.panelEx1 = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.btnDisThree = new MILELOR.Cloud.POS.ControlEx.BtnStateEx(this.components);
            this.btnDisOne = new MILELOR.Cloud.POS.ControlEx.BtnStateEx(this.components);
            this.btnDisTwo = new MILELOR.Cloud.POS.ControlEx.BtnStateEx(this.components);
            this.panelEx2 = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.panelEx3 = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.ButtonEx(this.components);
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisThree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisTwo)).BeginInit();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.SuspendLayout();
            // 
            // txtDisCount
            // 
            this.txtDisCount.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtDisCount.CornerRadius = 7;
            this.txtDisCount.EnterToTab = false;
            this.txtDisCount.FillColor = System.Drawing.Color.FromArgb(244, 248, 255);
            this.txtDisCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDisCount.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.txtDisCount.InputText = "";
            this.txtDisCount.IsAllowInput = true;
            this.txtDisCount.IsRadius = false;
            this.txtDisCount.IsShowleftRect = true;
            this.txtDisCount.IsShowRect = true;
            this.txtDisCount.LeftColor = System.Drawing.Color.FromArgb(214, 224, 234);
            this.txtDisCount.LeftText = "折扣值F3:";
            this.txtDisCount.LeftTextMargin = 5;
            this.txtDisCount.LeftWith = 95;
            this.txtDisCount.Location = new System.Drawing.Point(274, 13);
            this.txtDisCount.Margin = new System.Windows.Forms.Padding(5);
            this.txtDisCount.Name = "txtDisCount";
            this.txtDisCount.RectColor = System.Drawing.Color.FromArgb(146, 148, 158);
            this.txtDisCount.RectWidth = 1;
            this.txtDisCount.RightFont = new System.Drawing.Font("微软雅黑", 12F);
            this.txtDisCount.RightFontColor = System.Drawing.SystemColors.ControlText;
            this.txtDisCount.RightTextBoxMargin = 16;
            this.txtDisCount.Size = new System.Drawing.Size(168, 41);
            this.txtDisCount.TabIndex = 4;
            this.txtDisCount.TextType = 1;
            this.txtDisCount.TxtDescription = "";
            this.txtDisCount.TextClick += new System.Action<object, System.EventArgs>(this.txt_TextClick);
            this.txtDisCount.Enter += new System.EventHandler(this.txt_Enter);
            // 
            // txtDisName
            // 
            this.txtDisName.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtDisName.CornerRadius = 7;
            this.txtDisName.EnterToTab = false;
            this.txtDisName.FillColor = System.Drawing.Color.FromArgb(244, 248, 255);
            this.txtDisName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDisName.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.txtDisName.InputText = "";
            this.txtDisName.IsAllowInput = true;
            this.txtDisName.IsRadius = false;
            this.txtDisName.IsShowleftRect = true;
            this.txtDisName.IsShowRect = true;
            this.txtDisName.LeftColor = System.Drawing.Color.FromArgb(214, 224, 234);
            this.txtDisName.LeftText = "折扣名称F1:";
            this.txtDisName.LeftTextMargin = 5;
            this.txtDisName.LeftWith = 110;
            this.txtDisName.Location = new System.Drawing.Point(34, 13);
            this.txtDisName.Margin = new System.Windows.Forms.Padding(5);
            this.txtDisName.Name = "txtDisName";
            this.txtDisName.RectColor = System.Drawing.Color.FromArgb(146, 148, 158);
            this.txtDisName.RectWidth = 1;
            this.txtDisName.RightFont = new System.Drawing.Font("微软雅黑", 12F);
            this.txtDisName.RightFontColor = System.Drawing.SystemColors.ControlText;
            this.txtDisName.RightTextBoxMargin = 16;
            this.txtDisName.Size = new System.Drawing.Size(217, 41);
            this.txtDisName.TabIndex = 3;
            this.txtDisName.TxtDescription = "";
            this.txtDisName.TextClick += new System.Action<object, System.EventArgs>(this.txt_TextClick);
            this.txtDisName.Enter += new System.EventHandler(this.txt_Enter);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnDisThree);
            this.panelEx1.Controls.Add(this.btnDisOne);
            this.panelEx1.Controls.Add(this.btnDisTwo);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 70);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(581, 136);
            this.panelEx1.TabIndex = 5;
            // 
            // btnDisThree
            // 
            this.btnDisThree.BackColor = System.Drawing.Color.Transparent;
            this.btnDisThree.BorderColor = System.Drawing.Color.FromArgb(59, 123, 246);
            this.btnDisThree.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnDisThree.ButtonGotColor = System.Drawing.Color.FromArgb(59, 123, 246);
            this.btnDisThree.ButtonLostColor = System.Drawing.Color.FromArgb(244, 244, 255);
            this.btnDisThree.ButtonText = "折扣三";
            this.btnDisThree.CornerRadius = 0;
            this.btnDisThree.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDisThree.ForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDisThree.Grp = 1;
            this.btnDisThree.Location = new System.Drawing.Point(385, 16);
            this.btnDisThree.LostForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDisThree.Name = "btnDisThree";
            this.btnDisThree.Size = new System.Drawing.Size(165, 108);
            this.btnDisThree.TabIndex = 25;
            this.btnDisThree.TabStop = false;
            this.btnDisThree.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDisThree.Click += new System.EventHandler(this.btnDisOne_Click);
            // 
            // btnDisOne
            // 
            this.btnDisOne.BackColor = System.Drawing.Color.Transparent;
            this.btnDisOne.BorderColor = System.Drawing.Color.FromArgb(59, 123, 246);
            this.btnDisOne.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnDisOne.ButtonGotColor = System.Drawing.Color.FromArgb(59, 123, 246);
            this.btnDisOne.ButtonLostColor = System.Drawing.Color.FromArgb(244, 244, 255);
            this.btnDisOne.ButtonText = "折扣一";
            this.btnDisOne.Checked = true;
            this.btnDisOne.CornerRadius = 0;
            this.btnDisOne.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDisOne.ForeColor = System.Drawing.Color.White;
            this.btnDisOne.Grp = 1;
            this.btnDisOne.Location = new System.Drawing.Point(34, 16);
            this.btnDisOne.LostForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDisOne.Name = "btnDisOne";
            this.btnDisOne.Size = new System.Drawing.Size(165, 108);
            this.btnDisOne.TabIndex = 23;
            this.btnDisOne.TabStop = false;
            this.btnDisOne.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDisOne.Click += new System.EventHandler(this.btnDisOne_Click);
            // 
            // btnDisTwo
            // 
            this.btnDisTwo.BackColor = System.Drawing.Color.Transparent;
            this.btnDisTwo.BorderColor = System.Drawing.Color.FromArgb(59, 123, 246);
            this.btnDisTwo.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnDisTwo.ButtonGotColor = System.Drawing.Color.FromArgb(59, 123, 246);
            this.btnDisTwo.ButtonLostColor = System.Drawing.Color.FromArgb(244, 244, 255);
            this.btnDisTwo.ButtonText = "折扣二";
            this.btnDisTwo.CornerRadius = 0;
            this.btnDisTwo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDisTwo.ForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDisTwo.Grp = 1;
            this.btnDisTwo.Location = new System.Drawing.Point(207, 16);
            this.btnDisTwo.LostForeColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnDisTwo.Name = "btnDisTwo";
            this.btnDisTwo.Size = new System.Drawing.Size(165, 108);
            this.btnDisTwo.TabIndex = 24;
            this.btnDisTwo.TabStop = false;
            this.btnDisTwo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDisTwo.Click += new System.EventHandler(this.btnDisOne_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(2, 49);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(581, 21);
            this.panelEx2.TabIndex = 6;
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.btnOk);
            this.panelEx3.Controls.Add(this.txtDisName);
            this.panelEx3.Controls.Add(this.txtDisCount);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Location = new System.Drawing.Point(2, 206);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(581, 71);
            this.panelEx3.TabIndex = 7;
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(59, 123, 246);
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Cloud.POS.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(59, 123, 246);
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(59, 123, 246);
            this.btnOk.ButtonText = "保 存";
            this.btnOk.buttonValue = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 13F);
            this.btnOk.FunckeyHeight = 20;
            this.btnOk.FuncKeyText = "Enter";
            this.btnOk.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Grp = 2;
            this.btnOk.Location = new System.Drawing.Point(450, 8);
            this.btnOk.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 50);
            this.btnOk.TabIndex = 5;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "保 存";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FrmDiscountCustom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(585, 279);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx2);
            this.Name = "FrmDiscountCustom";
            this.Text = "自定义折扣";
            this.Load += new System.EventHandler(this.FrmDiscountCustom_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDiscountCustom_KeyDown);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.panelEx3, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDisThree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisTwo)).EndInit();
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.ResumeLayout(false);

        }

        private MILELOR.Cloud.POS.ControlEx.UserInput txtDisCount;
        private MILELOR.Cloud.POS.ControlEx.UserInput txtDisName;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panelEx1;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panelEx2;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panelEx3;
        private MILELOR.Cloud.POS.ControlEx.ButtonEx btnOk;
        private MILELOR.Cloud.POS.ControlEx.BtnStateEx btnDisThree;
        private MILELOR.Cloud.POS.ControlEx.BtnStateEx btnDisOne;
        private MILELOR.Cloud.POS.ControlEx.BtnStateEx btnDisTwo;
    }
}
