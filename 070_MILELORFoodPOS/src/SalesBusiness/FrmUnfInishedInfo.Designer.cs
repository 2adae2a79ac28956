namespace MILELOR.Food.POS.SalesBusiness
{
    partial class FrmUnfInishedInfo
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panPrint = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panPrints = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnPrintCook = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintCook)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(296, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(260, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(164, 25);
            this.lblTitle.Text = "未结订单详细信息";
            // 
            // panPrint
            // 
            this.panPrint.AutoScroll = true;
            this.panPrint.BackColor = System.Drawing.Color.White;
            this.panPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.panPrint.Controls.Add(this.panPrints);
            this.panPrint.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panPrint.Location = new System.Drawing.Point(2, 133);
            this.panPrint.Name = "panPrint";
            this.panPrint.Size = new System.Drawing.Size(296, 465);
            this.panPrint.TabIndex = 5;
            // 
            // panPrints
            // 
            this.panPrints.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panPrints.BackColor = System.Drawing.Color.White;
            this.panPrints.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panPrints.BorderType = System.Windows.Forms.DockStyle.None;
            this.panPrints.Location = new System.Drawing.Point(7, 0);
            this.panPrints.Name = "panPrints";
            this.panPrints.Size = new System.Drawing.Size(281, 459);
            this.panPrints.TabIndex = 0;
            this.panPrints.Paint += new System.Windows.Forms.PaintEventHandler(this.panPrints_Paint);
            // 
            // btnPrintCook
            // 
            this.btnPrintCook.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnPrintCook.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintCook.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Round;
            this.btnPrintCook.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnPrintCook.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPrintCook.ButtonText = "预打账单";
            this.btnPrintCook.buttonValue = null;
            this.btnPrintCook.CornerRadius = 8;
            this.btnPrintCook.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrintCook.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrintCook.Grp = 2;
            this.btnPrintCook.Location = new System.Drawing.Point(86, 67);
            this.btnPrintCook.Name = "btnPrintCook";
            this.btnPrintCook.Size = new System.Drawing.Size(115, 50);
            this.btnPrintCook.TabIndex = 38;
            this.btnPrintCook.TabStop = false;
            this.btnPrintCook.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintCook.UseVisualStyleBackColor = false;
            this.btnPrintCook.Click += new System.EventHandler(this.btnPrintCook_Click);
            // 
            // FrmUnfInishedInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 600);
            this.Controls.Add(this.btnPrintCook);
            this.Controls.Add(this.panPrint);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmUnfInishedInfo";
            this.Text = "未结订单详细信息";
            this.Controls.SetChildIndex(this.panPrint, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.btnPrintCook, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panPrint.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintCook)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panPrint;
        private MILELOR.Food.ControlEx.PanelEx panPrints;
        private MILELOR.Food.ControlEx.ButtonEx btnPrintCook;
    }
}
