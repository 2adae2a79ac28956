namespace MILELOR.Food.POS
{
    partial class FrmMoreMenu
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMore = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(634, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(598, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "更多操作";
            // 
            // pnlMore
            // 
            this.pnlMore.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlMore.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlMore.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMore.Location = new System.Drawing.Point(2, 49);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.Size = new System.Drawing.Size(634, 462);
            this.pnlMore.TabIndex = 1;
            // 
            // FrmMoreMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 513);
            this.Controls.Add(this.pnlMore);
            this.Name = "FrmMoreMenu";
            this.Text = "更多操作";
            this.Load += new System.EventHandler(this.FrmMoreMenu_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMoreMenu_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlMore, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx pnlMore;
    }
}
