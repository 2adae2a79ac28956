namespace MILELOR.Cloud.POS.ControlEx
{
    partial class UCReturnPayItem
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
            this.panelLine1 = new PanelLine(this.components);
            this.ucNumber1 = new UCNumber();
            this.lblPayAmt = new System.Windows.Forms.Label();
            this.lblPayName = new System.Windows.Forms.Label();
            this.lblNo = new System.Windows.Forms.Label();
            this.panelLine1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine1.Controls.Add(this.ucNumber1);
            this.panelLine1.Controls.Add(this.lblPayAmt);
            this.panelLine1.Controls.Add(this.lblPayName);
            this.panelLine1.Controls.Add(this.lblNo);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.GotColor = System.Drawing.Color.White;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 0);
            this.panelLine1.LostColor = System.Drawing.Color.White;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(683, 52);
            this.panelLine1.TabIndex = 2;
            // 
            // ucNumber1
            // 
            this.ucNumber1.BackColor = System.Drawing.Color.White;
            this.ucNumber1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ucNumber1.Location = new System.Drawing.Point(476, 5);
            this.ucNumber1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ucNumber1.Name = "ucNumber1";
            this.ucNumber1.OrgQty = new decimal(new int[] { 0, 0, 0, 0 });
            this.ucNumber1.Size = new System.Drawing.Size(141, 42);
            this.ucNumber1.TabIndex = 5;
            this.ucNumber1.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lblPayAmt
            // 
            this.lblPayAmt.Location = new System.Drawing.Point(288, 5);
            this.lblPayAmt.Name = "lblPayAmt";
            this.lblPayAmt.Size = new System.Drawing.Size(123, 42);
            this.lblPayAmt.TabIndex = 4;
            this.lblPayAmt.Text = "0.00";
            this.lblPayAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPayName
            // 
            this.lblPayName.Location = new System.Drawing.Point(65, 3);
            this.lblPayName.Name = "lblPayName";
            this.lblPayName.Size = new System.Drawing.Size(217, 44);
            this.lblPayName.TabIndex = 3;
            this.lblPayName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNo
            // 
            this.lblNo.Location = new System.Drawing.Point(5, 3);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(46, 44);
            this.lblNo.TabIndex = 2;
            this.lblNo.Text = "1.";
            this.lblNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UCReturnPayItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelLine1);
            this.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UCReturnPayItem";
            this.Size = new System.Drawing.Size(683, 52);
            this.panelLine1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private PanelLine panelLine1;
        private System.Windows.Forms.Label lblPayName;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.Label lblPayAmt;
        private UCNumber ucNumber1;
    }
}
