namespace MILELOR.Food.POS
{
    partial class UCtrlSize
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlSize = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.SuspendLayout();
            // 
            // pnlSize
            // 
            this.pnlSize.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlSize.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSize.Location = new System.Drawing.Point(0, 0);
            this.pnlSize.Name = "pnlSize";
            this.pnlSize.Size = new System.Drawing.Size(730, 155);
            this.pnlSize.TabIndex = 1;
            // 
            // UCtrlSize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSize);
            this.Name = "UCtrlSize";
            this.Size = new System.Drawing.Size(730, 155);
            this.Load += new System.EventHandler(this.UCtrlSize_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx pnlSize;
    }
}
