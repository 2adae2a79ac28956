namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmSetHotKey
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
            this.txtPayTypeName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHotKey = new System.Windows.Forms.TextBox();
            this.bntex2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnEnter = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblroleEnd = new System.Windows.Forms.Label();
            this.lblmsg = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnter)).BeginInit();
            this.SuspendLayout();
            // 
            // txtPayTypeName
            // 
            this.txtPayTypeName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPayTypeName.Enabled = false;
            this.txtPayTypeName.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPayTypeName.ForeColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.txtPayTypeName.Location = new System.Drawing.Point(95, 62);
            this.txtPayTypeName.Name = "txtPayTypeName";
            this.txtPayTypeName.Size = new System.Drawing.Size(179, 30);
            this.txtPayTypeName.TabIndex = 40;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Location = new System.Drawing.Point(16, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 20);
            this.label2.TabIndex = 44;
            this.label2.Text = "支付方式：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(30, 110);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 20);
            this.label1.TabIndex = 42;
            this.label1.Text = "快捷键：";
            // 
            // txtHotKey
            // 
            this.txtHotKey.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.txtHotKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHotKey.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtHotKey.ForeColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.txtHotKey.Location = new System.Drawing.Point(95, 107);
            this.txtHotKey.Name = "txtHotKey";
            this.txtHotKey.Size = new System.Drawing.Size(179, 30);
            this.txtHotKey.TabIndex = 41;
            this.txtHotKey.Leave += new System.EventHandler(this.txtHotKey_Leave);
            // 
            // bntex2
            // 
            this.bntex2.BorderColor = System.Drawing.Color.Transparent;
            this.bntex2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Cancel;
            this.bntex2.ButtonGotColor = System.Drawing.Color.Empty;
            this.bntex2.ButtonLostColor = System.Drawing.Color.Empty;
            this.bntex2.ButtonText = "取消(Esc)";
            this.bntex2.CornerRadius = 8;
            this.bntex2.EnterColor = System.Drawing.Color.Green;
            this.bntex2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex2.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.Grp = 2;
            this.bntex2.HotKey = "";
            this.bntex2.IsPay = "0";
            this.bntex2.Location = new System.Drawing.Point(204, 188);
            this.bntex2.Name = "bntex2";
            this.bntex2.Size = new System.Drawing.Size(97, 48);
            this.bntex2.TabIndex = 48;
            this.bntex2.TabStop = false;
            this.bntex2.Text = "取消(Esc)";
            this.bntex2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex2.Click += new System.EventHandler(this.bntex2_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.BorderColor = System.Drawing.Color.Transparent;
            this.btnEnter.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEnter.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Confirm;
            this.btnEnter.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnEnter.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnEnter.ButtonText = "确定(F10)";
            this.btnEnter.CornerRadius = 8;
            this.btnEnter.EnterColor = System.Drawing.Color.Green;
            this.btnEnter.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnEnter.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEnter.Grp = 2;
            this.btnEnter.HotKey = "";
            this.btnEnter.IsPay = "0";
            this.btnEnter.Location = new System.Drawing.Point(80, 188);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(117, 48);
            this.btnEnter.TabIndex = 43;
            this.btnEnter.TabStop = false;
            this.btnEnter.Text = "取消(Esc)";
            this.btnEnter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // lblroleEnd
            // 
            this.lblroleEnd.AutoSize = true;
            this.lblroleEnd.BackColor = System.Drawing.Color.Transparent;
            this.lblroleEnd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblroleEnd.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lblroleEnd.Location = new System.Drawing.Point(30, 23);
            this.lblroleEnd.Name = "lblroleEnd";
            this.lblroleEnd.Size = new System.Drawing.Size(177, 20);
            this.lblroleEnd.TabIndex = 50;
            this.lblroleEnd.Text = "您还未设置快捷键，请设置";
            // 
            // lblmsg
            // 
            this.lblmsg.AutoSize = true;
            this.lblmsg.BackColor = System.Drawing.Color.Transparent;
            this.lblmsg.ForeColor = System.Drawing.Color.Red;
            this.lblmsg.Location = new System.Drawing.Point(31, 152);
            this.lblmsg.Name = "lblmsg";
            this.lblmsg.Size = new System.Drawing.Size(152, 17);
            this.lblmsg.TabIndex = 51;
            this.lblmsg.Text = "您设置的快捷键只能是字母";
            // 
            // FrmSetHotKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(323, 254);
            this.Controls.Add(this.lblmsg);
            this.Controls.Add(this.lblroleEnd);
            this.Controls.Add(this.bntex2);
            this.Controls.Add(this.txtPayTypeName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtHotKey);
            this.Name = "FrmSetHotKey";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmSetHotKey";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmSetHotKey_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MILELOR.Cloud.POS.ControlEx.Bntex bntex2;
        private System.Windows.Forms.TextBox txtPayTypeName;
        private System.Windows.Forms.Label label2;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnEnter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtHotKey;
        private System.Windows.Forms.Label lblroleEnd;
        private System.Windows.Forms.Label lblmsg;
    }
}
