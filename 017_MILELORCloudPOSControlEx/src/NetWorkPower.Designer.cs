namespace MILELOR.Cloud.POS.ControlEx
{
    partial class NetWorkPower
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
            if (disposing)
            {
                // Ends the checking loop and releases its Ping with the control.
                isAutoCheck = false;
                p.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // NetWorkPower
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NetWorkPower";
            this.Size = new System.Drawing.Size(53, 39);
            this.Load += new System.EventHandler(this.NetWorkPower_Load);
            this.MouseHover += new System.EventHandler(this.NetWorkPower_MouseHover);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
