namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmSelectItemPrice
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
            this.lblItem_name = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtBarcode = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.lblItem_size = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblItem_saleprc = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblItem_unit = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlItemInfo = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.tmrNow = new System.Windows.Forms.Timer(this.components);
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblSpecSalePrc = new System.Windows.Forms.Label();
            this.pnlItemInfo.SuspendLayout();
            this.panelLine1.SuspendLayout();
            this.panelLine2.SuspendLayout();
            this.panelLine3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblItem_name
            // 
            this.lblItem_name.AutoSize = true;
            this.lblItem_name.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItem_name.ForeColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.lblItem_name.Location = new System.Drawing.Point(419, 61);
            this.lblItem_name.Name = "lblItem_name";
            this.lblItem_name.Size = new System.Drawing.Size(0, 31);
            this.lblItem_name.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label2.Location = new System.Drawing.Point(344, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 31);
            this.label2.TabIndex = 8;
            this.label2.Text = "品名:";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.lblTitle.Location = new System.Drawing.Point(397, 61);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(230, 46);
            this.lblTitle.TabIndex = 10;
            this.lblTitle.Text = "商品价格查询";
            // 
            // txtBarcode
            // 
            this.txtBarcode.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarcode.HintText = "";
            this.txtBarcode.Location = new System.Drawing.Point(268, 30);
            this.txtBarcode.MaxLength = 30;
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(489, 35);
            this.txtBarcode.TabIndex = 11;
            this.txtBarcode.TextHeight = 35;
            this.txtBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyDown);
            // 
            // lblItem_size
            // 
            this.lblItem_size.AutoSize = true;
            this.lblItem_size.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItem_size.ForeColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.lblItem_size.Location = new System.Drawing.Point(419, 173);
            this.lblItem_size.Name = "lblItem_size";
            this.lblItem_size.Size = new System.Drawing.Size(0, 31);
            this.lblItem_size.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label3.Location = new System.Drawing.Point(344, 173);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 31);
            this.label3.TabIndex = 12;
            this.label3.Text = "规格:";
            // 
            // lblItem_saleprc
            // 
            this.lblItem_saleprc.AutoSize = true;
            this.lblItem_saleprc.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItem_saleprc.ForeColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.lblItem_saleprc.Location = new System.Drawing.Point(419, 397);
            this.lblItem_saleprc.Name = "lblItem_saleprc";
            this.lblItem_saleprc.Size = new System.Drawing.Size(0, 31);
            this.lblItem_saleprc.TabIndex = 17;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label5.Location = new System.Drawing.Point(344, 397);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 31);
            this.label5.TabIndex = 16;
            this.label5.Text = "售价:";
            // 
            // lblItem_unit
            // 
            this.lblItem_unit.AutoSize = true;
            this.lblItem_unit.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItem_unit.ForeColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.lblItem_unit.Location = new System.Drawing.Point(419, 285);
            this.lblItem_unit.Name = "lblItem_unit";
            this.lblItem_unit.Size = new System.Drawing.Size(0, 31);
            this.lblItem_unit.TabIndex = 15;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label7.Location = new System.Drawing.Point(344, 285);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 31);
            this.label7.TabIndex = 14;
            this.label7.Text = "单位:";
            // 
            // pnlItemInfo
            // 
            this.pnlItemInfo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlItemInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItemInfo.Controls.Add(this.lblSpecSalePrc);
            this.pnlItemInfo.Controls.Add(this.label2);
            this.pnlItemInfo.Controls.Add(this.lblItem_saleprc);
            this.pnlItemInfo.Controls.Add(this.lblItem_name);
            this.pnlItemInfo.Controls.Add(this.label5);
            this.pnlItemInfo.Controls.Add(this.label3);
            this.pnlItemInfo.Controls.Add(this.lblItem_unit);
            this.pnlItemInfo.Controls.Add(this.lblItem_size);
            this.pnlItemInfo.Controls.Add(this.label7);
            this.pnlItemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemInfo.GotColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlItemInfo.Grp = 1;
            this.pnlItemInfo.Location = new System.Drawing.Point(0, 263);
            this.pnlItemInfo.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlItemInfo.Name = "pnlItemInfo";
            this.pnlItemInfo.Size = new System.Drawing.Size(1024, 505);
            this.pnlItemInfo.TabIndex = 18;
            // 
            // tmrNow
            // 
            this.tmrNow.Enabled = true;
            this.tmrNow.Interval = 500;
            this.tmrNow.Tick += new System.EventHandler(this.tmrNow_Tick);
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.lblTitle);
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 0);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(1024, 169);
            this.panelLine1.TabIndex = 19;
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.txtBarcode);
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.GotColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 169);
            this.panelLine2.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(1024, 94);
            this.panelLine2.TabIndex = 20;
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.pnlItemInfo);
            this.panelLine3.Controls.Add(this.panelLine2);
            this.panelLine3.Controls.Add(this.panelLine1);
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine3.GotColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(0, 0);
            this.panelLine3.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(1024, 768);
            this.panelLine3.TabIndex = 21;
            // 
            // lblSpecSalePrc
            // 
            this.lblSpecSalePrc.AutoSize = true;
            this.lblSpecSalePrc.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSpecSalePrc.ForeColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.lblSpecSalePrc.Location = new System.Drawing.Point(557, 397);
            this.lblSpecSalePrc.Name = "lblSpecSalePrc";
            this.lblSpecSalePrc.Size = new System.Drawing.Size(0, 31);
            this.lblSpecSalePrc.TabIndex = 18;
            this.lblSpecSalePrc.Visible = false;
            // 
            // FrmSelectItemPrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panelLine3);
            this.Name = "FrmSelectItemPrice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmSelectItemPrice";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmSelectItemPrice_Load);
            this.pnlItemInfo.ResumeLayout(false);
            this.pnlItemInfo.PerformLayout();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.panelLine2.ResumeLayout(false);
            this.panelLine3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblItem_name;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTitle;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtBarcode;
        private System.Windows.Forms.Label lblItem_size;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblItem_saleprc;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblItem_unit;
        private System.Windows.Forms.Label label7;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlItemInfo;
        private System.Windows.Forms.Timer tmrNow;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private System.Windows.Forms.Label lblSpecSalePrc;
    }
}
