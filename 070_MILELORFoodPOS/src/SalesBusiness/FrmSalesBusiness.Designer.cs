namespace MILELOR.Food.POS.SalesBusiness
{
    partial class FrmSalesBusiness
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.LabelEx lblBillOfAccount;
        private MILELOR.Food.ControlEx.LabelEx lblBilling;
        private MILELOR.Food.ControlEx.LabelEx lblCounter;
        private MILELOR.Food.ControlEx.LabelEx lblSensitive;
        private MILELOR.Food.ControlEx.LabelEx lblReturnItem;
        private MILELOR.Food.ControlEx.LabelEx lblReturnSheet;
        private MILELOR.Food.ControlEx.LabelEx lblBillDetail;
        private MILELOR.Food.ControlEx.PanelEx panFill;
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
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblBillDetail = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblReturnItem = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblReturnSheet = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblSensitive = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblCounter = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblBillOfAccount = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblBilling = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panFill = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(133, 2);
            this.pnlTitle.Size = new System.Drawing.Size(873, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(837, 0);
            this.btnClose.ButtonText = "关闭";
            this.btnClose.ImageDock = System.Windows.Forms.DockStyle.Top;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.lblTitle.Location = new System.Drawing.Point(10, 5);
            this.lblTitle.Size = new System.Drawing.Size(101, 30);
            this.lblTitle.Text = "销售业务";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.lblBillDetail);
            this.panelEx1.Controls.Add(this.lblReturnItem);
            this.panelEx1.Controls.Add(this.lblReturnSheet);
            this.panelEx1.Controls.Add(this.lblSensitive);
            this.panelEx1.Controls.Add(this.lblCounter);
            this.panelEx1.Controls.Add(this.lblBillOfAccount);
            this.panelEx1.Controls.Add(this.lblBilling);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Location = new System.Drawing.Point(2, 2);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(131, 726);
            this.panelEx1.TabIndex = 5;
            // 
            // lblBillDetail
            // 
            this.lblBillDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblBillDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblBillDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblBillDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBillDetail.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBillDetail.ForeColor = System.Drawing.Color.Black;
            this.lblBillDetail.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.底图;
            this.lblBillDetail.Location = new System.Drawing.Point(0, 336);
            this.lblBillDetail.Name = "lblBillDetail";
            this.lblBillDetail.Size = new System.Drawing.Size(131, 56);
            this.lblBillDetail.TabIndex = 10;
            this.lblBillDetail.Tag = "7";
            this.lblBillDetail.Text = "账单详情";
            this.lblBillDetail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBillDetail.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // lblReturnItem
            // 
            this.lblReturnItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblReturnItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblReturnItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblReturnItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReturnItem.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReturnItem.ForeColor = System.Drawing.Color.Black;
            this.lblReturnItem.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.底图;
            this.lblReturnItem.Location = new System.Drawing.Point(0, 280);
            this.lblReturnItem.Name = "lblReturnItem";
            this.lblReturnItem.Size = new System.Drawing.Size(131, 56);
            this.lblReturnItem.TabIndex = 9;
            this.lblReturnItem.Tag = "5";
            this.lblReturnItem.Text = "退品查询";
            this.lblReturnItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReturnItem.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // lblReturnSheet
            // 
            this.lblReturnSheet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblReturnSheet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblReturnSheet.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblReturnSheet.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReturnSheet.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReturnSheet.ForeColor = System.Drawing.Color.Black;
            this.lblReturnSheet.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.底图;
            this.lblReturnSheet.Location = new System.Drawing.Point(0, 224);
            this.lblReturnSheet.Name = "lblReturnSheet";
            this.lblReturnSheet.Size = new System.Drawing.Size(131, 56);
            this.lblReturnSheet.TabIndex = 8;
            this.lblReturnSheet.Tag = "4";
            this.lblReturnSheet.Text = "退台查询";
            this.lblReturnSheet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReturnSheet.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // lblSensitive
            // 
            this.lblSensitive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblSensitive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblSensitive.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSensitive.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSensitive.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSensitive.ForeColor = System.Drawing.Color.Black;
            this.lblSensitive.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.底图;
            this.lblSensitive.Location = new System.Drawing.Point(0, 168);
            this.lblSensitive.Name = "lblSensitive";
            this.lblSensitive.Size = new System.Drawing.Size(131, 56);
            this.lblSensitive.TabIndex = 7;
            this.lblSensitive.Tag = "6";
            this.lblSensitive.Text = "操作日志";
            this.lblSensitive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSensitive.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // lblCounter
            // 
            this.lblCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblCounter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblCounter.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblCounter.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCounter.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCounter.ForeColor = System.Drawing.Color.Black;
            this.lblCounter.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.底图;
            this.lblCounter.Location = new System.Drawing.Point(0, 112);
            this.lblCounter.Name = "lblCounter";
            this.lblCounter.Size = new System.Drawing.Size(131, 56);
            this.lblCounter.TabIndex = 6;
            this.lblCounter.Tag = "3";
            this.lblCounter.Text = "反结账单";
            this.lblCounter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCounter.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // lblBillOfAccount
            // 
            this.lblBillOfAccount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblBillOfAccount.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblBillOfAccount.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblBillOfAccount.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBillOfAccount.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBillOfAccount.ForeColor = System.Drawing.Color.Black;
            this.lblBillOfAccount.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.底图;
            this.lblBillOfAccount.Location = new System.Drawing.Point(0, 56);
            this.lblBillOfAccount.Name = "lblBillOfAccount";
            this.lblBillOfAccount.Size = new System.Drawing.Size(131, 56);
            this.lblBillOfAccount.TabIndex = 5;
            this.lblBillOfAccount.Tag = "2";
            this.lblBillOfAccount.Text = "账单汇总";
            this.lblBillOfAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBillOfAccount.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // lblBilling
            // 
            this.lblBilling.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblBilling.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(136)))), ((int)(((byte)(73)))));
            this.lblBilling.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblBilling.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBilling.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBilling.ForeColor = System.Drawing.Color.White;
            this.lblBilling.Location = new System.Drawing.Point(0, 0);
            this.lblBilling.Name = "lblBilling";
            this.lblBilling.Size = new System.Drawing.Size(131, 56);
            this.lblBilling.TabIndex = 4;
            this.lblBilling.Tag = "1";
            this.lblBilling.Text = "账单查询";
            this.lblBilling.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBilling.Click += new System.EventHandler(this.lblBilling_Click);
            // 
            // panFill
            // 
            this.panFill.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panFill.BorderType = System.Windows.Forms.DockStyle.None;
            this.panFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panFill.Location = new System.Drawing.Point(133, 49);
            this.panFill.Name = "panFill";
            this.panFill.Size = new System.Drawing.Size(873, 679);
            this.panFill.TabIndex = 7;
            // 
            // FrmSalesBusiness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 730);
            this.Controls.Add(this.panFill);
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmSalesBusiness";
            this.Text = "销售业务";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSalesBusiness_FormClosing);
            this.Load += new System.EventHandler(this.FrmSalesBusiness_Load);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panFill, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
     }

    #endregion
  }
}
