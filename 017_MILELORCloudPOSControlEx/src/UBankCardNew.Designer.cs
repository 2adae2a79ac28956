namespace MILELOR.Cloud.POS.ControlEx
{
    partial class UBankCardNew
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCardName = new System.Windows.Forms.Label();
            this.lblKey = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblCardName
            // 
            this.lblCardName.BackColor = System.Drawing.Color.Transparent;
            this.lblCardName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblCardName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCardName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(188)))), ((int)(((byte)(199)))));
            this.lblCardName.Location = new System.Drawing.Point(0, 0);
            this.lblCardName.Name = "lblCardName";
            this.lblCardName.Size = new System.Drawing.Size(89, 83);
            this.lblCardName.TabIndex = 0;
            this.lblCardName.Text = "lblCardName";
            this.lblCardName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCardName.Click += new System.EventHandler(this.OnClick);
            // 
            // lblKey
            // 
            this.lblKey.BackColor = System.Drawing.Color.Transparent;
            this.lblKey.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblKey.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblKey.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(188)))), ((int)(((byte)(199)))));
            this.lblKey.Location = new System.Drawing.Point(89, 0);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(45, 83);
            this.lblKey.TabIndex = 1;
            this.lblKey.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblKey.Click += new System.EventHandler(this.OnClick);
            // 
            // UBankCardNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.lblCardName);
            this.Name = "UBankCardNew";
            this.Size = new System.Drawing.Size(134, 83);
            this.Load += new System.EventHandler(this.UBankCard_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCardName;
        private System.Windows.Forms.Label lblKey;
    }
}
