namespace MILELOR.Cloud.POS.ControlEx
{
    partial class BtnPageEx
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BtnPageEx));
            this.btnFirst = new Bntex();
            this.btnUp = new Bntex();
            this.btnNext = new Bntex();
            this.btnLast = new Bntex();
            this.lblCurr = new LabelEx(this.components);
            this.labelEx2 = new LabelEx(this.components);
            this.txtPageSize = new TextBoxEx(this.components);
            this.labelEx3 = new LabelEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLast)).BeginInit();
            this.SuspendLayout();
            // 
            // btnFirst
            // 
            this.btnFirst.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFirst.BackgroundImage")));
            this.btnFirst.BorderColor = System.Drawing.Color.Transparent;
            this.btnFirst.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnFirst.BtnStyle = Bntex.ButtonStyle.Default;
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
            this.btnFirst.Location = new System.Drawing.Point(0, 0);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(30, 30);
            this.btnFirst.TabIndex = 0;
            this.btnFirst.TabStop = false;
            this.btnFirst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnUp
            // 
            this.btnUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUp.BackgroundImage")));
            this.btnUp.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.btnUp.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUp.BtnStyle = Bntex.ButtonStyle.Default;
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
            this.btnUp.Location = new System.Drawing.Point(36, 0);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(30, 30);
            this.btnUp.TabIndex = 1;
            this.btnUp.TabStop = false;
            this.btnUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNext.BackgroundImage")));
            this.btnNext.BorderColor = System.Drawing.Color.Transparent;
            this.btnNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNext.BtnStyle = Bntex.ButtonStyle.Default;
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
            this.btnNext.Location = new System.Drawing.Point(150, 0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(30, 30);
            this.btnNext.TabIndex = 2;
            this.btnNext.TabStop = false;
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLast.BackgroundImage")));
            this.btnLast.BorderColor = System.Drawing.Color.Transparent;
            this.btnLast.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLast.BtnStyle = Bntex.ButtonStyle.Default;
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
            this.btnLast.Location = new System.Drawing.Point(186, 0);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(30, 30);
            this.btnLast.TabIndex = 3;
            this.btnLast.TabStop = false;
            this.btnLast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // lblCurr
            // 
            this.lblCurr.AutoSize = true;
            this.lblCurr.BackColor = System.Drawing.Color.Transparent;
            this.lblCurr.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblCurr.BorderSides = LabelEx.EBorderSides.None;
            this.lblCurr.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblCurr.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblCurr.BorderWidth = 1;
            this.lblCurr.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblCurr.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblCurr.ForeColor = System.Drawing.Color.Black;
            this.lblCurr.FunckeyHeight = 15;
            this.lblCurr.FuncKeyText = "";
            this.lblCurr.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCurr.Location = new System.Drawing.Point(79, 5);
            this.lblCurr.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblCurr.Name = "lblCurr";
            this.lblCurr.Size = new System.Drawing.Size(53, 21);
            this.lblCurr.TabIndex = 4;
            this.lblCurr.Text = "1/100";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderSides = LabelEx.EBorderSides.None;
            this.labelEx2.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.BorderWidth = 1;
            this.labelEx2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx2.ForeColor = System.Drawing.Color.Black;
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(245, 5);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(42, 21);
            this.labelEx2.TabIndex = 5;
            this.labelEx2.Text = "每页";
            // 
            // txtPageSize
            // 
            this.txtPageSize.EnterToTab = false;
            this.txtPageSize.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtPageSize.ForeColor = System.Drawing.Color.Black;
            this.txtPageSize.HintText = null;
            this.txtPageSize.Location = new System.Drawing.Point(293, 1);
            this.txtPageSize.Name = "txtPageSize";
            this.txtPageSize.Size = new System.Drawing.Size(62, 29);
            this.txtPageSize.TabIndex = 6;
            this.txtPageSize.Text = "25";
            this.txtPageSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPageSize.TextHeight = 0;
            this.txtPageSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPageSize_KeyDown);
            this.txtPageSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPageSize_KeyPress);
            this.txtPageSize.MouseLeave += new System.EventHandler(this.txtPageSize_MouseLeave);
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderSides = LabelEx.EBorderSides.None;
            this.labelEx3.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.BorderWidth = 1;
            this.labelEx3.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx3.ForeColor = System.Drawing.Color.Black;
            this.labelEx3.FunckeyHeight = 15;
            this.labelEx3.FuncKeyText = "";
            this.labelEx3.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx3.Location = new System.Drawing.Point(361, 5);
            this.labelEx3.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(26, 21);
            this.labelEx3.TabIndex = 7;
            this.labelEx3.Text = "行";
            // 
            // BtnPageEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.txtPageSize);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.lblCurr);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnFirst);
            this.Name = "BtnPageEx";
            this.Size = new System.Drawing.Size(400, 30);
            ((System.ComponentModel.ISupportInitialize)(this.btnFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLast)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Bntex btnFirst;
        private Bntex btnUp;
        private Bntex btnNext;
        private Bntex btnLast;
        private LabelEx lblCurr;
        private LabelEx labelEx2;
        private TextBoxEx txtPageSize;
        private LabelEx labelEx3;
    }
}
