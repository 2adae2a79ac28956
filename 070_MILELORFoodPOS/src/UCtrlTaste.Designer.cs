namespace MILELOR.Food.POS
{
    partial class UCtrlTaste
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
            this.pnlTaste = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.SuspendLayout();
            // 
            // pnlTaste
            // 
            this.pnlTaste.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlTaste.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTaste.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTaste.Location = new System.Drawing.Point(0, 0);
            this.pnlTaste.Name = "pnlTaste";
            this.pnlTaste.Size = new System.Drawing.Size(693, 131);
            this.pnlTaste.TabIndex = 0;
            // 
            // UCtrlTaste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTaste);
            this.Name = "UCtrlTaste";
            this.Size = new System.Drawing.Size(693, 131);
            this.Load += new System.EventHandler(this.UCtrlTaste_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx pnlTaste;
    }
}
