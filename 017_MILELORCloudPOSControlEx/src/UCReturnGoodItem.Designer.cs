namespace MILELOR.Cloud.POS.ControlEx
{
    partial class UCReturnGoodItem
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelLine1 = new PanelLineEx(this.components);
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblQty = new System.Windows.Forms.Label();
            this.lblPrc = new System.Windows.Forms.Label();
            this.lblNo = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.txtReQty = new UCNumber();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblReRealAmt = new System.Windows.Forms.Label();
            this.panelLine1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine1.Controls.Add(this.lblReRealAmt);
            this.panelLine1.Controls.Add(this.label2);
            this.panelLine1.Controls.Add(this.label1);
            this.panelLine1.Controls.Add(this.txtReQty);
            this.panelLine1.Controls.Add(this.lblTotal);
            this.panelLine1.Controls.Add(this.lblQty);
            this.panelLine1.Controls.Add(this.lblPrc);
            this.panelLine1.Controls.Add(this.lblNo);
            this.panelLine1.Controls.Add(this.lblItemName);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.DockStyleBottom = false;
            this.panelLine1.DockStyleLeft = false;
            this.panelLine1.DockStyleRight = false;
            this.panelLine1.DockStyleTop = false;
            this.panelLine1.GotColor = System.Drawing.Color.White;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 0);
            this.panelLine1.LostColor = System.Drawing.Color.White;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(683, 99);
            this.panelLine1.TabIndex = 3;
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblTotal.Location = new System.Drawing.Point(570, 4);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(96, 40);
            this.lblTotal.TabIndex = 7;
            this.lblTotal.Text = "0.00";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblQty
            // 
            this.lblQty.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblQty.Location = new System.Drawing.Point(450, 4);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(96, 40);
            this.lblQty.TabIndex = 6;
            this.lblQty.Text = "0.00";
            this.lblQty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPrc
            // 
            this.lblPrc.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblPrc.Location = new System.Drawing.Point(340, 4);
            this.lblPrc.Name = "lblPrc";
            this.lblPrc.Size = new System.Drawing.Size(96, 40);
            this.lblPrc.TabIndex = 5;
            this.lblPrc.Text = "0.00";
            this.lblPrc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNo
            // 
            this.lblNo.AutoSize = true;
            this.lblNo.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblNo.Location = new System.Drawing.Point(21, 16);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(18, 17);
            this.lblNo.TabIndex = 4;
            this.lblNo.Text = "1.";
            this.lblNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblItemName
            // 
            this.lblItemName.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblItemName.Location = new System.Drawing.Point(54, 4);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(269, 40);
            this.lblItemName.TabIndex = 3;
            this.lblItemName.Text = "统一冰红茶";
            this.lblItemName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtReQty
            // 
            this.txtReQty.BackColor = System.Drawing.Color.White;
            this.txtReQty.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtReQty.Location = new System.Drawing.Point(202, 51);
            this.txtReQty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReQty.Name = "txtReQty";
            this.txtReQty.OrgQty = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReQty.Size = new System.Drawing.Size(133, 42);
            this.txtReQty.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(125, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 20);
            this.label1.TabIndex = 9;
            this.label1.Text = "退货数量：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(383, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 20);
            this.label2.TabIndex = 10;
            this.label2.Text = "退货金额：";
            // 
            // lblReRealAmt
            // 
            this.lblReRealAmt.AutoSize = true;
            this.lblReRealAmt.Location = new System.Drawing.Point(468, 64);
            this.lblReRealAmt.Name = "lblReRealAmt";
            this.lblReRealAmt.Size = new System.Drawing.Size(36, 20);
            this.lblReRealAmt.TabIndex = 11;
            this.lblReRealAmt.Text = "0.00";
            // 
            // UCReturnGoodItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelLine1);
            this.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UCReturnGoodItem";
            this.Size = new System.Drawing.Size(683, 99);
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.ResumeLayout(false);
        }

        private PanelLineEx panelLine1;
        private System.Windows.Forms.Label lblPrc;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.Label lblItemName;
        private System.Windows.Forms.Label lblQty;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label label1;
        private UCNumber txtReQty;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblReRealAmt;
    }
}
