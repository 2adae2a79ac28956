namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmFontStyleSet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.tabSize = new System.Windows.Forms.TabControl();
            this.tabDrive = new System.Windows.Forms.TabPage();
            this.pnlDr = new System.Windows.Forms.Panel();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnBigFont = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblBigFont = new System.Windows.Forms.Label();
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnSmallFont = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblsmall = new System.Windows.Forms.Label();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnMidFont = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblMid = new System.Windows.Forms.Label();
            this.panelEx1 = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSave = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine1.SuspendLayout();
            this.tabSize.SuspendLayout();
            this.tabDrive.SuspendLayout();
            this.pnlDr.SuspendLayout();
            this.panelLine2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBigFont)).BeginInit();
            this.panelLine4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSmallFont)).BeginInit();
            this.panelLine3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMidFont)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.tabSize);
            this.panelLine1.Controls.Add(this.panelEx1);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.GotColor = System.Drawing.Color.White;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(2, 52);
            this.panelLine1.LostColor = System.Drawing.Color.White;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(642, 373);
            this.panelLine1.TabIndex = 0;
            // 
            // tabSize
            // 
            this.tabSize.Controls.Add(this.tabDrive);
            this.tabSize.Location = new System.Drawing.Point(3, 5);
            this.tabSize.Name = "tabSize";
            this.tabSize.SelectedIndex = 0;
            this.tabSize.Size = new System.Drawing.Size(634, 266);
            this.tabSize.TabIndex = 7;
            // 
            // tabDrive
            // 
            this.tabDrive.Controls.Add(this.pnlDr);
            this.tabDrive.Location = new System.Drawing.Point(4, 26);
            this.tabDrive.Name = "tabDrive";
            this.tabDrive.Padding = new System.Windows.Forms.Padding(3);
            this.tabDrive.Size = new System.Drawing.Size(626, 236);
            this.tabDrive.TabIndex = 0;
            this.tabDrive.Text = "驱动打印";
            this.tabDrive.UseVisualStyleBackColor = true;
            // 
            // pnlDr
            // 
            this.pnlDr.Controls.Add(this.panelLine2);
            this.pnlDr.Controls.Add(this.panelLine4);
            this.pnlDr.Controls.Add(this.panelLine3);
            this.pnlDr.Location = new System.Drawing.Point(6, 6);
            this.pnlDr.Name = "pnlDr";
            this.pnlDr.Size = new System.Drawing.Size(620, 225);
            this.pnlDr.TabIndex = 6;
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.btnBigFont);
            this.panelLine2.Controls.Add(this.lblBigFont);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.GotColor = System.Drawing.Color.White;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(3, 3);
            this.panelLine2.LostColor = System.Drawing.Color.White;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(200, 217);
            this.panelLine2.TabIndex = 4;
            // 
            // btnBigFont
            // 
            this.btnBigFont.BorderColor = System.Drawing.Color.Transparent;
            this.btnBigFont.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBigFont.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnBigFont.ButtonGotColor = System.Drawing.Color.FromArgb(12, 138, 255);
            this.btnBigFont.ButtonLostColor = System.Drawing.Color.FromArgb(10, 148, 255);
            this.btnBigFont.ButtonText = "设置大号字体";
            this.btnBigFont.CornerRadius = 8;
            this.btnBigFont.EnterColor = System.Drawing.Color.Green;
            this.btnBigFont.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnBigFont.ForeFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBigFont.Grp = 0;
            this.btnBigFont.HotKey = "";
            this.btnBigFont.IsPay = "0";
            this.btnBigFont.Location = new System.Drawing.Point(40, 21);
            this.btnBigFont.Name = "btnBigFont";
            this.btnBigFont.Size = new System.Drawing.Size(123, 43);
            this.btnBigFont.TabIndex = 4;
            this.btnBigFont.TabStop = false;
            this.btnBigFont.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBigFont.Click += new System.EventHandler(this.btnBigFont_Click);
            // 
            // lblBigFont
            // 
            this.lblBigFont.AutoSize = true;
            this.lblBigFont.Location = new System.Drawing.Point(36, 112);
            this.lblBigFont.Name = "lblBigFont";
            this.lblBigFont.Size = new System.Drawing.Size(56, 17);
            this.lblBigFont.TabIndex = 0;
            this.lblBigFont.Text = "大号字体";
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine4.Controls.Add(this.btnSmallFont);
            this.panelLine4.Controls.Add(this.lblsmall);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.GotColor = System.Drawing.Color.White;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(415, 3);
            this.panelLine4.LostColor = System.Drawing.Color.White;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(200, 217);
            this.panelLine4.TabIndex = 4;
            // 
            // btnSmallFont
            // 
            this.btnSmallFont.BorderColor = System.Drawing.Color.Transparent;
            this.btnSmallFont.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSmallFont.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnSmallFont.ButtonGotColor = System.Drawing.Color.FromArgb(12, 138, 255);
            this.btnSmallFont.ButtonLostColor = System.Drawing.Color.FromArgb(10, 148, 255);
            this.btnSmallFont.ButtonText = "设置小号字体";
            this.btnSmallFont.CornerRadius = 8;
            this.btnSmallFont.EnterColor = System.Drawing.Color.Green;
            this.btnSmallFont.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSmallFont.ForeFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSmallFont.Grp = 0;
            this.btnSmallFont.HotKey = "";
            this.btnSmallFont.IsPay = "0";
            this.btnSmallFont.Location = new System.Drawing.Point(43, 21);
            this.btnSmallFont.Name = "btnSmallFont";
            this.btnSmallFont.Size = new System.Drawing.Size(123, 43);
            this.btnSmallFont.TabIndex = 6;
            this.btnSmallFont.TabStop = false;
            this.btnSmallFont.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSmallFont.Click += new System.EventHandler(this.btnSmallFont_Click);
            // 
            // lblsmall
            // 
            this.lblsmall.AutoSize = true;
            this.lblsmall.Location = new System.Drawing.Point(38, 112);
            this.lblsmall.Name = "lblsmall";
            this.lblsmall.Size = new System.Drawing.Size(56, 17);
            this.lblsmall.TabIndex = 1;
            this.lblsmall.Text = "小号字体";
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.btnMidFont);
            this.panelLine3.Controls.Add(this.lblMid);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.GotColor = System.Drawing.Color.White;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(209, 3);
            this.panelLine3.LostColor = System.Drawing.Color.White;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(200, 217);
            this.panelLine3.TabIndex = 3;
            // 
            // btnMidFont
            // 
            this.btnMidFont.BorderColor = System.Drawing.Color.Transparent;
            this.btnMidFont.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMidFont.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnMidFont.ButtonGotColor = System.Drawing.Color.FromArgb(12, 138, 255);
            this.btnMidFont.ButtonLostColor = System.Drawing.Color.FromArgb(10, 148, 255);
            this.btnMidFont.ButtonText = "设置中号字体";
            this.btnMidFont.CornerRadius = 8;
            this.btnMidFont.EnterColor = System.Drawing.Color.Green;
            this.btnMidFont.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnMidFont.ForeFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMidFont.Grp = 0;
            this.btnMidFont.HotKey = "";
            this.btnMidFont.IsPay = "0";
            this.btnMidFont.Location = new System.Drawing.Point(41, 21);
            this.btnMidFont.Name = "btnMidFont";
            this.btnMidFont.Size = new System.Drawing.Size(123, 43);
            this.btnMidFont.TabIndex = 5;
            this.btnMidFont.TabStop = false;
            this.btnMidFont.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMidFont.Click += new System.EventHandler(this.btnMidFont_Click);
            // 
            // lblMid
            // 
            this.lblMid.AutoSize = true;
            this.lblMid.Location = new System.Drawing.Point(38, 112);
            this.lblMid.Name = "lblMid";
            this.lblMid.Size = new System.Drawing.Size(56, 17);
            this.lblMid.TabIndex = 1;
            this.lblMid.Text = "中号字体";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnCancel);
            this.panelEx1.Controls.Add(this.btnSave);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(0, 271);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(640, 100);
            this.panelEx1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(252, 109, 9);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(254, 129, 9);
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(525, 25);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 43);
            this.btnCancel.TabIndex = 49;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "Esc";
            this.btnCancel.Text = "+";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BorderColor = System.Drawing.Color.Transparent;
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(12, 138, 255);
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(10, 148, 255);
            this.btnSave.ButtonText = "保存";
            this.btnSave.CornerRadius = 8;
            this.btnSave.EnterColor = System.Drawing.Color.Green;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSave.ForeFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Grp = 0;
            this.btnSave.HotKey = "";
            this.btnSave.IsPay = "0";
            this.btnSave.Location = new System.Drawing.Point(417, 25);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 43);
            this.btnSave.TabIndex = 5;
            this.btnSave.TabStop = false;
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FrmFontStyleSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 427);
            this.Controls.Add(this.panelLine1);
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.Name = "FrmFontStyleSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmFontStyleSet";
            this.Load += new System.EventHandler(this.FrmFontStyleSet_Load);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.panelLine1.ResumeLayout(false);
            this.tabSize.ResumeLayout(false);
            this.tabDrive.ResumeLayout(false);
            this.pnlDr.ResumeLayout(false);
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBigFont)).EndInit();
            this.panelLine4.ResumeLayout(false);
            this.panelLine4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSmallFont)).EndInit();
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMidFont)).EndInit();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panelEx1;
        public MILELOR.Cloud.POS.ControlEx.Bntex btnSave;
        public MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private System.Windows.Forms.TabControl tabSize;
        private System.Windows.Forms.TabPage tabDrive;
        private System.Windows.Forms.Panel pnlDr;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        public MILELOR.Cloud.POS.ControlEx.Bntex btnBigFont;
        private System.Windows.Forms.Label lblBigFont;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        public MILELOR.Cloud.POS.ControlEx.Bntex btnSmallFont;
        private System.Windows.Forms.Label lblsmall;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        public MILELOR.Cloud.POS.ControlEx.Bntex btnMidFont;
        private System.Windows.Forms.Label lblMid;
    }
}
