namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmChooseUnit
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
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.lblname = new System.Windows.Forms.Label();
            this.lblunitName = new System.Windows.Forms.Label();
            this.bntunit = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntMaxunit = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex5 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntunit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntMaxunit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex5)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.label2);
            this.panelLine1.Controls.Add(this.lblname);
            this.panelLine1.Controls.Add(this.lblunitName);
            this.panelLine1.Controls.Add(this.bntunit);
            this.panelLine1.Controls.Add(this.bntMaxunit);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(3, 3);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(384, 115);
            this.panelLine1.TabIndex = 38;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(3, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 21);
            this.label2.TabIndex = 29;
            this.label2.Text = "名称：";
            // 
            // lblname
            // 
            this.lblname.AutoSize = true;
            this.lblname.BackColor = System.Drawing.Color.Transparent;
            this.lblname.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblname.ForeColor = System.Drawing.Color.White;
            this.lblname.Location = new System.Drawing.Point(70, 11);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(71, 21);
            this.lblname.TabIndex = 30;
            this.lblname.Text = "lblname";
            // 
            // lblunitName
            // 
            this.lblunitName.AutoSize = true;
            this.lblunitName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblunitName.ForeColor = System.Drawing.Color.White;
            this.lblunitName.Location = new System.Drawing.Point(3, 71);
            this.lblunitName.Name = "lblunitName";
            this.lblunitName.Size = new System.Drawing.Size(58, 21);
            this.lblunitName.TabIndex = 4;
            this.lblunitName.Text = "单位：";
            // 
            // bntunit
            // 
            this.bntunit.BorderColor = System.Drawing.Color.Transparent;
            this.bntunit.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntunit.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bntunit.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
            this.bntunit.ButtonLostColor = System.Drawing.Color.FromArgb(21, 184, 199);
            this.bntunit.ButtonText = "";
            this.bntunit.CornerRadius = 8;
            this.bntunit.EnterColor = System.Drawing.Color.Green;
            this.bntunit.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntunit.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.bntunit.Grp = 2;
            this.bntunit.HotKey = "";
            this.bntunit.IsPay = "0";
            this.bntunit.Location = new System.Drawing.Point(76, 55);
            this.bntunit.Name = "bntunit";
            this.bntunit.Size = new System.Drawing.Size(123, 53);
            this.bntunit.TabIndex = 3;
            this.bntunit.TabStop = false;
            this.bntunit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntunit.Click += new System.EventHandler(this.bntunit_Click);
            // 
            // bntMaxunit
            // 
            this.bntMaxunit.BorderColor = System.Drawing.Color.Transparent;
            this.bntMaxunit.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntMaxunit.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bntMaxunit.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
            this.bntMaxunit.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bntMaxunit.ButtonText = "";
            this.bntMaxunit.CornerRadius = 8;
            this.bntMaxunit.EnterColor = System.Drawing.Color.Green;
            this.bntMaxunit.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntMaxunit.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.bntMaxunit.Grp = 2;
            this.bntMaxunit.HotKey = "";
            this.bntMaxunit.IsPay = "0";
            this.bntMaxunit.Location = new System.Drawing.Point(218, 55);
            this.bntMaxunit.Name = "bntMaxunit";
            this.bntMaxunit.Size = new System.Drawing.Size(123, 53);
            this.bntMaxunit.TabIndex = 5;
            this.bntMaxunit.TabStop = false;
            this.bntMaxunit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntMaxunit.Click += new System.EventHandler(this.bntMaxunit_Click);
            // 
            // bntCancel
            // 
            this.bntCancel.BorderColor = System.Drawing.Color.Transparent;
            this.bntCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bntCancel.ButtonGotColor = System.Drawing.Color.FromArgb(255, 112, 112);
            this.bntCancel.ButtonLostColor = System.Drawing.Color.FromArgb(249, 79, 79);
            this.bntCancel.ButtonText = "取消";
            this.bntCancel.CornerRadius = 8;
            this.bntCancel.EnterColor = System.Drawing.Color.Green;
            this.bntCancel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntCancel.Grp = 2;
            this.bntCancel.HotKey = "";
            this.bntCancel.IsPay = "0";
            this.bntCancel.Location = new System.Drawing.Point(233, 138);
            this.bntCancel.Name = "bntCancel";
            this.bntCancel.Size = new System.Drawing.Size(124, 60);
            this.bntCancel.TabIndex = 41;
            this.bntCancel.TabStop = false;
            this.bntCancel.Text = "+";
            this.bntCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntCancel.Click += new System.EventHandler(this.bntCancel_Click);
            // 
            // bntex5
            // 
            this.bntex5.BorderColor = System.Drawing.Color.Transparent;
            this.bntex5.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex5.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bntex5.ButtonGotColor = System.Drawing.Color.FromArgb(204, 245, 2);
            this.bntex5.ButtonLostColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.bntex5.ButtonText = "确定";
            this.bntex5.CornerRadius = 8;
            this.bntex5.EnterColor = System.Drawing.Color.Green;
            this.bntex5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex5.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex5.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex5.Grp = 2;
            this.bntex5.HotKey = "";
            this.bntex5.IsPay = "0";
            this.bntex5.Location = new System.Drawing.Point(36, 138);
            this.bntex5.Name = "bntex5";
            this.bntex5.Size = new System.Drawing.Size(124, 60);
            this.bntex5.TabIndex = 42;
            this.bntex5.TabStop = false;
            this.bntex5.Text = "Enter";
            this.bntex5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex5.Click += new System.EventHandler(this.bntex5_Click);
            // 
            // FrmChooseUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 228);
            this.Controls.Add(this.bntex5);
            this.Controls.Add(this.bntCancel);
            this.Controls.Add(this.panelLine1);
            this.Name = "FrmChooseUnit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmChooseUnit";
            this.Load += new System.EventHandler(this.FrmChooseUnit_Load);
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntunit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntMaxunit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex5)).EndInit();
            this.ResumeLayout(false);

        }

        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblname;
        private System.Windows.Forms.Label lblunitName;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntunit;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntMaxunit;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex5;
    }
}
