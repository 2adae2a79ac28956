using MILELOR.Food.POS.Base;
namespace MILELOR.Food.POS.Storage
{
    partial class FrmStorageMain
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
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblBillOfAccount = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblBilling = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panFill = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(3, 4);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnlTitle.Size = new System.Drawing.Size(1002, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(942, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnClose.Size = new System.Drawing.Size(60, 47);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.lblTitle.Location = new System.Drawing.Point(10, 5);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitle.Size = new System.Drawing.Size(101, 30);
            this.lblTitle.Text = "酒水暂存";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Right;
            this.panelEx1.Controls.Add(this.lblBillOfAccount);
            this.panelEx1.Controls.Add(this.lblBilling);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Location = new System.Drawing.Point(3, 51);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(159, 675);
            this.panelEx1.TabIndex = 6;
            // 
            // lblBillOfAccount
            // 
            this.lblBillOfAccount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblBillOfAccount.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblBillOfAccount.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblBillOfAccount.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.lblBillOfAccount.ForeColor = System.Drawing.Color.Black;
            this.lblBillOfAccount.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.底图;
            this.lblBillOfAccount.Location = new System.Drawing.Point(0, 64);
            this.lblBillOfAccount.Name = "lblBillOfAccount";
            this.lblBillOfAccount.Size = new System.Drawing.Size(158, 56);
            this.lblBillOfAccount.TabIndex = 5;
            this.lblBillOfAccount.Tag = "2";
            this.lblBillOfAccount.Text = "暂存物品";
            this.lblBillOfAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBillOfAccount.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // lblBilling
            // 
            this.lblBilling.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblBilling.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblBilling.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblBilling.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.lblBilling.ForeColor = System.Drawing.Color.White;
            this.lblBilling.Location = new System.Drawing.Point(0, 4);
            this.lblBilling.Name = "lblBilling";
            this.lblBilling.Size = new System.Drawing.Size(158, 56);
            this.lblBilling.TabIndex = 4;
            this.lblBilling.Tag = "1";
            this.lblBilling.Text = "暂存查询";
            this.lblBilling.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBilling.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // panFill
            // 
            this.panFill.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panFill.BorderType = System.Windows.Forms.DockStyle.None;
            this.panFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panFill.Location = new System.Drawing.Point(162, 51);
            this.panFill.Name = "panFill";
            this.panFill.Size = new System.Drawing.Size(843, 675);
            this.panFill.TabIndex = 7;
            // 
            // FrmStorageMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 730);
            this.Controls.Add(this.panFill);
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmStorageMain";
            this.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Text = "物品寄存";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmStorageMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmStorageMain_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.panFill, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.LabelEx lblBillOfAccount;
        private MILELOR.Food.ControlEx.LabelEx lblBilling;
        private MILELOR.Food.ControlEx.PanelEx panFill;

    }
}
