namespace MILELOR.Food.POS
{
    partial class FrmDeskMore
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnVipQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCmpy = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnScaleItem = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnItemNothing = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSetup = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSaleQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVipQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCmpy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScaleItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnItemNothing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(524, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(488, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(90, 25);
            this.lblTitle.Text = "FrmBase";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnVipQuery);
            this.panelEx1.Controls.Add(this.buttonEx3);
            this.panelEx1.Controls.Add(this.btnCmpy);
            this.panelEx1.Controls.Add(this.btnScaleItem);
            this.panelEx1.Controls.Add(this.btnItemNothing);
            this.panelEx1.Controls.Add(this.btnSetup);
            this.panelEx1.Controls.Add(this.btnSaleQuery);
            this.panelEx1.Controls.Add(this.buttonEx2);
            this.panelEx1.Controls.Add(this.buttonEx1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(524, 270);
            this.panelEx1.TabIndex = 1;
            // 
            // btnVipQuery
            // 
            this.btnVipQuery.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnVipQuery.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnVipQuery.BtnStyle = (MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)3;
            this.btnVipQuery.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnVipQuery.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnVipQuery.ButtonText = "会员查询";
            this.btnVipQuery.buttonValue = null;
            this.btnVipQuery.CornerRadius = 8;
            this.btnVipQuery.ForeColor = System.Drawing.Color.Black;
            this.btnVipQuery.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnVipQuery.Grp = 2;
            this.btnVipQuery.Location = new System.Drawing.Point(8, 152);
            this.btnVipQuery.Name = "btnVipQuery";
            this.btnVipQuery.Size = new System.Drawing.Size(102, 53);
            this.btnVipQuery.TabIndex = 10;
            this.btnVipQuery.TabStop = false;
            this.btnVipQuery.Text = "会员充值";
            this.btnVipQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVipQuery.UseVisualStyleBackColor = false;
            this.btnVipQuery.Click += new System.EventHandler(this.btnVipQuery_Click);
            // 
            // buttonEx3
            // 
            this.buttonEx3.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx3.BtnStyle = (MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)3;
            this.buttonEx3.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx3.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx3.ButtonText = "非营业收支";
            this.buttonEx3.buttonValue = null;
            this.buttonEx3.CornerRadius = 8;
            this.buttonEx3.ForeColor = System.Drawing.Color.Black;
            this.buttonEx3.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx3.Grp = 2;
            this.buttonEx3.Location = new System.Drawing.Point(8, 93);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(102, 53);
            this.buttonEx3.TabIndex = 9;
            this.buttonEx3.TabStop = false;
            this.buttonEx3.Text = "参数设置";
            this.buttonEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx3.UseVisualStyleBackColor = false;
            this.buttonEx3.Click += new System.EventHandler(this.buttonEx3_Click);
            // 
            // btnCmpy
            // 
            this.btnCmpy.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnCmpy.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnCmpy.BtnStyle = (MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)3;
            this.btnCmpy.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnCmpy.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnCmpy.ButtonText = "挂账公司设置";
            this.btnCmpy.buttonValue = null;
            this.btnCmpy.CornerRadius = 8;
            this.btnCmpy.ForeColor = System.Drawing.Color.Black;
            this.btnCmpy.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnCmpy.Grp = 2;
            this.btnCmpy.Location = new System.Drawing.Point(127, 93);
            this.btnCmpy.Name = "btnCmpy";
            this.btnCmpy.Size = new System.Drawing.Size(102, 53);
            this.btnCmpy.TabIndex = 8;
            this.btnCmpy.TabStop = false;
            this.btnCmpy.Text = "会员退卡";
            this.btnCmpy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCmpy.UseVisualStyleBackColor = true;
            this.btnCmpy.Click += new System.EventHandler(this.btnCmpy_Click);
            // 
            // btnScaleItem
            // 
            this.btnScaleItem.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnScaleItem.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnScaleItem.BtnStyle = (MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)3;
            this.btnScaleItem.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnScaleItem.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnScaleItem.ButtonText = "品项称重";
            this.btnScaleItem.buttonValue = null;
            this.btnScaleItem.CornerRadius = 8;
            this.btnScaleItem.ForeColor = System.Drawing.Color.Black;
            this.btnScaleItem.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnScaleItem.Grp = 2;
            this.btnScaleItem.Location = new System.Drawing.Point(245, 93);
            this.btnScaleItem.Name = "btnScaleItem";
            this.btnScaleItem.Size = new System.Drawing.Size(102, 53);
            this.btnScaleItem.TabIndex = 7;
            this.btnScaleItem.TabStop = false;
            this.btnScaleItem.Text = "会员退卡";
            this.btnScaleItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnScaleItem.UseVisualStyleBackColor = true;
            this.btnScaleItem.Click += new System.EventHandler(this.btnScaleItem_Click);
            // 
            // btnItemNothing
            // 
            this.btnItemNothing.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnItemNothing.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnItemNothing.BtnStyle = (MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)3;
            this.btnItemNothing.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnItemNothing.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnItemNothing.ButtonText = "品项沽清";
            this.btnItemNothing.buttonValue = null;
            this.btnItemNothing.CornerRadius = 8;
            this.btnItemNothing.ForeColor = System.Drawing.Color.Black;
            this.btnItemNothing.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnItemNothing.Grp = 2;
            this.btnItemNothing.Location = new System.Drawing.Point(362, 93);
            this.btnItemNothing.Name = "btnItemNothing";
            this.btnItemNothing.Size = new System.Drawing.Size(102, 53);
            this.btnItemNothing.TabIndex = 6;
            this.btnItemNothing.TabStop = false;
            this.btnItemNothing.Text = "会员退卡";
            this.btnItemNothing.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnItemNothing.UseVisualStyleBackColor = true;
            this.btnItemNothing.Click += new System.EventHandler(this.btnItemNothing_Click);
            // 
            // btnSetup
            // 
            this.btnSetup.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnSetup.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnSetup.BtnStyle = (MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)3;
            this.btnSetup.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnSetup.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnSetup.ButtonText = "参数设置";
            this.btnSetup.buttonValue = null;
            this.btnSetup.CornerRadius = 8;
            this.btnSetup.ForeColor = System.Drawing.Color.Black;
            this.btnSetup.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnSetup.Grp = 2;
            this.btnSetup.Location = new System.Drawing.Point(7, 24);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(102, 53);
            this.btnSetup.TabIndex = 3;
            this.btnSetup.TabStop = false;
            this.btnSetup.Text = "参数设置";
            this.btnSetup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSetup.UseVisualStyleBackColor = false;
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // btnSaleQuery
            // 
            this.btnSaleQuery.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnSaleQuery.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleQuery.BtnStyle = (MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)3;
            this.btnSaleQuery.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnSaleQuery.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnSaleQuery.ButtonText = "销售查询";
            this.btnSaleQuery.buttonValue = null;
            this.btnSaleQuery.CornerRadius = 8;
            this.btnSaleQuery.ForeColor = System.Drawing.Color.Black;
            this.btnSaleQuery.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnSaleQuery.Grp = 2;
            this.btnSaleQuery.Location = new System.Drawing.Point(362, 24);
            this.btnSaleQuery.Name = "btnSaleQuery";
            this.btnSaleQuery.Size = new System.Drawing.Size(102, 53);
            this.btnSaleQuery.TabIndex = 5;
            this.btnSaleQuery.TabStop = false;
            this.btnSaleQuery.Text = "会员退卡";
            this.btnSaleQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaleQuery.UseVisualStyleBackColor = true;
            this.btnSaleQuery.Click += new System.EventHandler(this.btnSaleQuery_Click);
            // 
            // buttonEx2
            // 
            this.buttonEx2.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx2.BtnStyle = (MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)3;
            this.buttonEx2.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx2.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx2.ButtonText = "会员退卡";
            this.buttonEx2.buttonValue = null;
            this.buttonEx2.CornerRadius = 8;
            this.buttonEx2.ForeColor = System.Drawing.Color.Black;
            this.buttonEx2.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx2.Grp = 2;
            this.buttonEx2.Location = new System.Drawing.Point(245, 24);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(102, 53);
            this.buttonEx2.TabIndex = 5;
            this.buttonEx2.TabStop = false;
            this.buttonEx2.Text = "会员退卡";
            this.buttonEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx2.UseVisualStyleBackColor = true;
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx1.BtnStyle = (MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)3;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx1.ButtonText = "会员充值";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.Black;
            this.buttonEx1.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(127, 24);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(102, 53);
            this.buttonEx1.TabIndex = 4;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.Text = "会员充值";
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click_1);
            // 
            // FrmDeskMore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 321);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmDeskMore";
            this.Text = "更多";
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnVipQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCmpy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScaleItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnItemNothing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnSetup;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx2;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnSaleQuery;
        private MILELOR.Food.ControlEx.ButtonEx btnItemNothing;
        private MILELOR.Food.ControlEx.ButtonEx btnScaleItem;
        private MILELOR.Food.ControlEx.ButtonEx btnCmpy;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx3;
        private MILELOR.Food.ControlEx.ButtonEx btnVipQuery;
    }
}
