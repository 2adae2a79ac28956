namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmSendMsg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSendMsg));
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnMsg = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSend = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtMsg = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.txtPhone = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelLine1.SuspendLayout();
            this.panelLine3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMsg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSend)).BeginInit();
            this.panelLine2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.panelLine3);
            this.panelLine1.Controls.Add(this.panelLine2);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(2, 52);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(345, 179);
            this.panelLine1.TabIndex = 1;
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.btnMsg);
            this.panelLine3.Controls.Add(this.btnSend);
            this.panelLine3.Controls.Add(this.txtMsg);
            this.panelLine3.Controls.Add(this.labelEx2);
            this.panelLine3.Controls.Add(this.txtPhone);
            this.panelLine3.Controls.Add(this.labelEx1);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelLine3.GotColor = System.Drawing.Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(0, 0);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(345, 107);
            this.panelLine3.TabIndex = 1;
            // 
            // btnMsg
            // 
            this.btnMsg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMsg.BackgroundImage")));
            this.btnMsg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnMsg.BorderColor = System.Drawing.Color.Transparent;
            this.btnMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMsg.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnMsg.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnMsg.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnMsg.ButtonText = null;
            this.btnMsg.CornerRadius = 8;
            this.btnMsg.EnterColor = System.Drawing.Color.Green;
            this.btnMsg.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMsg.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnMsg.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnMsg.Grp = 2;
            this.btnMsg.HotKey = "";
            this.btnMsg.IsPay = "0";
            this.btnMsg.Location = new System.Drawing.Point(276, 60);
            this.btnMsg.Name = "btnMsg";
            this.btnMsg.Size = new System.Drawing.Size(40, 34);
            this.btnMsg.TabIndex = 6;
            this.btnMsg.TabStop = false;
            this.btnMsg.Text = "键盘";
            this.btnMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMsg.Click += new System.EventHandler(this.btnMsg_Click);
            // 
            // btnSend
            // 
            this.btnSend.BorderColor = System.Drawing.Color.Transparent;
            this.btnSend.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSend.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnSend.ButtonGotColor = System.Drawing.Color.FromArgb(12, 138, 255);
            this.btnSend.ButtonLostColor = System.Drawing.Color.FromArgb(10, 148, 255);
            this.btnSend.ButtonText = "发送";
            this.btnSend.CornerRadius = 4;
            this.btnSend.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSend.EnterColor = System.Drawing.Color.Green;
            this.btnSend.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSend.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSend.Grp = 2;
            this.btnSend.HotKey = "";
            this.btnSend.IsPay = "0";
            this.btnSend.Location = new System.Drawing.Point(205, 59);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(65, 35);
            this.btnSend.TabIndex = 4;
            this.btnSend.TabStop = false;
            this.btnSend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // txtMsg
            // 
            this.txtMsg.EnterToTab = false;
            this.txtMsg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMsg.HintText = null;
            this.txtMsg.Location = new System.Drawing.Point(110, 63);
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.Size = new System.Drawing.Size(89, 26);
            this.txtMsg.TabIndex = 3;
            this.txtMsg.TextHeight = 0;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx2.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.BorderWidth = 1;
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(50, 68);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(56, 17);
            this.labelEx2.TabIndex = 2;
            this.labelEx2.Text = "验证码：";
            // 
            // txtPhone
            // 
            this.txtPhone.EnterToTab = false;
            this.txtPhone.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPhone.HintText = null;
            this.txtPhone.Location = new System.Drawing.Point(110, 19);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.ReadOnly = true;
            this.txtPhone.Size = new System.Drawing.Size(160, 26);
            this.txtPhone.TabIndex = 1;
            this.txtPhone.TextHeight = 0;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx1.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.BorderWidth = 1;
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(50, 23);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(56, 17);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "手机号：";
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.Controls.Add(this.btnCancel);
            this.panelLine2.Controls.Add(this.btnOk);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine2.GotColor = System.Drawing.Color.Transparent;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 107);
            this.panelLine2.LostColor = System.Drawing.Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(345, 72);
            this.panelLine2.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(250, 93, 62);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(250, 93, 62);
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.CornerRadius = 4;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(209, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 45);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "100";
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.Transparent;
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnOk.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(61, 162, 254);
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(61, 162, 254);
            this.btnOk.ButtonText = "确定(F2)";
            this.btnOk.CornerRadius = 4;
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.EnterColor = System.Drawing.Color.FromArgb(61, 162, 254);
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnOk.Grp = 2;
            this.btnOk.HotKey = "";
            this.btnOk.IsPay = "0";
            this.btnOk.Location = new System.Drawing.Point(56, 10);
            this.btnOk.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 45);
            this.btnOk.TabIndex = 27;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "确定";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmSendMsg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 233);
            this.Controls.Add(this.panelLine1);
            this.Name = "FrmSendMsg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmSendMsg";
            this.Load += new System.EventHandler(this.FrmSendMsg_Load);
            this.Shown += new System.EventHandler(this.FrmSendMsg_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSendMsg_KeyDown);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.panelLine1.ResumeLayout(false);
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMsg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSend)).EndInit();
            this.panelLine2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.ResumeLayout(false);

        }

        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtPhone;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSend;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtMsg;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx2;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOk;
        private System.Windows.Forms.Timer timer1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnMsg;
    }
}
