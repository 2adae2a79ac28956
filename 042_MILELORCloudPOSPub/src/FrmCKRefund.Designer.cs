namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmCKRefund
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
            this.btnCKTypeMore = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtGiveIntegral = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtRemark = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.txtGiveNum = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.txtCKNum = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.txtOldNum = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.btnSelect = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.cmbVipCKType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxOper = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnOper = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblOper = new System.Windows.Forms.Label();
            this.pnlVipInfo = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.lblIntegral = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblSpareAmt = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMobile = new System.Windows.Forms.Label();
            this.lblVipNo = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblVipName = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblVipType = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.btnSave = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtTotalAmt = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPassword = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnCKTypeMore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOper)).BeginInit();
            this.pnlVipInfo.SuspendLayout();
            this.panelLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.SuspendLayout();
            // 
            // jg
            // 
            this.jg.Size = new System.Drawing.Size(0, 22);
            this.jg.Text = "";
            // 
            // btnCKTypeMore
            // 
            this.btnCKTypeMore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCKTypeMore.BorderColor = System.Drawing.Color.Transparent;
            this.btnCKTypeMore.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCKTypeMore.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnCKTypeMore.ButtonGotColor = System.Drawing.Color.FromArgb(247, 171, 135);
            this.btnCKTypeMore.ButtonLostColor = System.Drawing.Color.FromArgb(242, 153, 111);
            this.btnCKTypeMore.ButtonText = "...";
            this.btnCKTypeMore.CornerRadius = 8;
            this.btnCKTypeMore.EnterColor = System.Drawing.Color.Green;
            this.btnCKTypeMore.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCKTypeMore.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCKTypeMore.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCKTypeMore.Grp = 2;
            this.btnCKTypeMore.HotKey = "";
            this.btnCKTypeMore.IsPay = "0";
            this.btnCKTypeMore.Location = new System.Drawing.Point(271, 154);
            this.btnCKTypeMore.Name = "btnCKTypeMore";
            this.btnCKTypeMore.Size = new System.Drawing.Size(46, 36);
            this.btnCKTypeMore.TabIndex = 125;
            this.btnCKTypeMore.TabStop = false;
            this.btnCKTypeMore.Text = "键盘";
            this.btnCKTypeMore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCKTypeMore.Click += new System.EventHandler(this.btnCKTypeMore_Click);
            // 
            // txtGiveIntegral
            // 
            this.txtGiveIntegral.Enabled = false;
            this.txtGiveIntegral.EnterToTab = false;
            this.txtGiveIntegral.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGiveIntegral.HintText = null;
            this.txtGiveIntegral.Location = new System.Drawing.Point(111, 359);
            this.txtGiveIntegral.MaxLength = 10;
            this.txtGiveIntegral.Name = "txtGiveIntegral";
            this.txtGiveIntegral.ReadOnly = true;
            this.txtGiveIntegral.Size = new System.Drawing.Size(155, 26);
            this.txtGiveIntegral.TabIndex = 118;
            this.txtGiveIntegral.TextHeight = 0;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label13.Location = new System.Drawing.Point(15, 361);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 21);
            this.label13.TabIndex = 119;
            this.label13.Text = "赠送积分：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label12.Location = new System.Drawing.Point(357, 361);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(58, 21);
            this.label12.TabIndex = 121;
            this.label12.Text = "备注：";
            // 
            // txtRemark
            // 
            this.txtRemark.Enabled = false;
            this.txtRemark.EnterToTab = false;
            this.txtRemark.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRemark.HintText = null;
            this.txtRemark.Location = new System.Drawing.Point(420, 359);
            this.txtRemark.MaxLength = 100;
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.ReadOnly = true;
            this.txtRemark.Size = new System.Drawing.Size(155, 29);
            this.txtRemark.TabIndex = 120;
            this.txtRemark.Text = "次卡充值退款";
            this.txtRemark.TextHeight = 0;
            // 
            // txtGiveNum
            // 
            this.txtGiveNum.Enabled = false;
            this.txtGiveNum.EnterToTab = false;
            this.txtGiveNum.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGiveNum.HintText = null;
            this.txtGiveNum.Location = new System.Drawing.Point(110, 309);
            this.txtGiveNum.MaxLength = 10;
            this.txtGiveNum.Name = "txtGiveNum";
            this.txtGiveNum.ReadOnly = true;
            this.txtGiveNum.Size = new System.Drawing.Size(155, 26);
            this.txtGiveNum.TabIndex = 117;
            this.txtGiveNum.TextHeight = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label7.Location = new System.Drawing.Point(15, 311);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 21);
            this.label7.TabIndex = 116;
            this.label7.Text = "赠送次数：";
            // 
            // txtCKNum
            // 
            this.txtCKNum.Enabled = false;
            this.txtCKNum.EnterToTab = false;
            this.txtCKNum.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCKNum.HintText = null;
            this.txtCKNum.Location = new System.Drawing.Point(110, 259);
            this.txtCKNum.MaxLength = 10;
            this.txtCKNum.Name = "txtCKNum";
            this.txtCKNum.ReadOnly = true;
            this.txtCKNum.Size = new System.Drawing.Size(155, 26);
            this.txtCKNum.TabIndex = 114;
            this.txtCKNum.TextHeight = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label6.Location = new System.Drawing.Point(15, 261);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 21);
            this.label6.TabIndex = 115;
            this.label6.Text = "购买次数：";
            // 
            // txtOldNum
            // 
            this.txtOldNum.Enabled = false;
            this.txtOldNum.EnterToTab = false;
            this.txtOldNum.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOldNum.HintText = null;
            this.txtOldNum.Location = new System.Drawing.Point(110, 209);
            this.txtOldNum.MaxLength = 10;
            this.txtOldNum.Name = "txtOldNum";
            this.txtOldNum.ReadOnly = true;
            this.txtOldNum.Size = new System.Drawing.Size(155, 26);
            this.txtOldNum.TabIndex = 112;
            this.txtOldNum.Text = "0";
            this.txtOldNum.TextHeight = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label4.Location = new System.Drawing.Point(15, 211);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 21);
            this.label4.TabIndex = 113;
            this.label4.Text = "原有次数：";
            // 
            // btnSelect
            // 
            this.btnSelect.BorderColor = System.Drawing.Color.Transparent;
            this.btnSelect.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSelect.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnSelect.ButtonGotColor = System.Drawing.Color.FromArgb(91, 182, 149);
            this.btnSelect.ButtonLostColor = System.Drawing.Color.FromArgb(75, 162, 130);
            this.btnSelect.ButtonText = "充值方案[F6]";
            this.btnSelect.CornerRadius = 8;
            this.btnSelect.EnterColor = System.Drawing.Color.Green;
            this.btnSelect.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSelect.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelect.Grp = 2;
            this.btnSelect.HotKey = "";
            this.btnSelect.IsPay = "0";
            this.btnSelect.Location = new System.Drawing.Point(323, 151);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(122, 43);
            this.btnSelect.TabIndex = 122;
            this.btnSelect.TabStop = false;
            this.btnSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // cmbVipCKType
            // 
            this.cmbVipCKType.FormattingEnabled = true;
            this.cmbVipCKType.Location = new System.Drawing.Point(111, 161);
            this.cmbVipCKType.Name = "cmbVipCKType";
            this.cmbVipCKType.Size = new System.Drawing.Size(154, 25);
            this.cmbVipCKType.TabIndex = 110;
            this.cmbVipCKType.SelectedIndexChanged += new System.EventHandler(this.cmbVipCKType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label3.Location = new System.Drawing.Point(47, 160);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 21);
            this.label3.TabIndex = 111;
            this.label3.Text = "项目：";
            // 
            // tbxOper
            // 
            this.tbxOper.Enabled = false;
            this.tbxOper.EnterToTab = false;
            this.tbxOper.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxOper.HintText = null;
            this.tbxOper.Location = new System.Drawing.Point(420, 209);
            this.tbxOper.MaxLength = 10;
            this.tbxOper.Name = "tbxOper";
            this.tbxOper.ReadOnly = true;
            this.tbxOper.Size = new System.Drawing.Size(155, 26);
            this.tbxOper.TabIndex = 128;
            this.tbxOper.Tag = "0";
            this.tbxOper.TextHeight = 0;
            // 
            // btnOper
            // 
            this.btnOper.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnOper.BorderColor = System.Drawing.Color.Transparent;
            this.btnOper.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOper.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnOper.ButtonGotColor = System.Drawing.Color.FromArgb(247, 171, 135);
            this.btnOper.ButtonLostColor = System.Drawing.Color.FromArgb(242, 153, 111);
            this.btnOper.ButtonText = "...";
            this.btnOper.CornerRadius = 8;
            this.btnOper.EnterColor = System.Drawing.Color.Green;
            this.btnOper.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOper.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOper.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOper.Grp = 2;
            this.btnOper.HotKey = "";
            this.btnOper.IsPay = "0";
            this.btnOper.Location = new System.Drawing.Point(582, 203);
            this.btnOper.Name = "btnOper";
            this.btnOper.Size = new System.Drawing.Size(46, 36);
            this.btnOper.TabIndex = 127;
            this.btnOper.TabStop = false;
            this.btnOper.Text = "键盘";
            this.btnOper.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOper.Click += new System.EventHandler(this.btnOper_Click);
            // 
            // lblOper
            // 
            this.lblOper.AutoSize = true;
            this.lblOper.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOper.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.lblOper.Location = new System.Drawing.Point(325, 211);
            this.lblOper.Name = "lblOper";
            this.lblOper.Size = new System.Drawing.Size(90, 21);
            this.lblOper.TabIndex = 126;
            this.lblOper.Text = "销售人员：";
            // 
            // pnlVipInfo
            // 
            this.pnlVipInfo.BorderColor = System.Drawing.Color.FromArgb(126, 126, 126);
            this.pnlVipInfo.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlVipInfo.Controls.Add(this.label2);
            this.pnlVipInfo.Controls.Add(this.lblIntegral);
            this.pnlVipInfo.Controls.Add(this.label5);
            this.pnlVipInfo.Controls.Add(this.lblSpareAmt);
            this.pnlVipInfo.Controls.Add(this.label1);
            this.pnlVipInfo.Controls.Add(this.lblMobile);
            this.pnlVipInfo.Controls.Add(this.lblVipNo);
            this.pnlVipInfo.Controls.Add(this.label16);
            this.pnlVipInfo.Controls.Add(this.lblVipName);
            this.pnlVipInfo.Controls.Add(this.label17);
            this.pnlVipInfo.Controls.Add(this.lblVipType);
            this.pnlVipInfo.Controls.Add(this.label18);
            this.pnlVipInfo.CornerRadius = 8;
            this.pnlVipInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVipInfo.GotColor = System.Drawing.Color.White;
            this.pnlVipInfo.Grp = 1;
            this.pnlVipInfo.Location = new System.Drawing.Point(1, 44);
            this.pnlVipInfo.LostColor = System.Drawing.Color.White;
            this.pnlVipInfo.Name = "pnlVipInfo";
            this.pnlVipInfo.Size = new System.Drawing.Size(648, 96);
            this.pnlVipInfo.TabIndex = 129;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label2.Location = new System.Drawing.Point(14, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 21);
            this.label2.TabIndex = 0;
            this.label2.Text = "会员编号：";
            // 
            // lblIntegral
            // 
            this.lblIntegral.AutoSize = true;
            this.lblIntegral.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIntegral.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblIntegral.Location = new System.Drawing.Point(500, 60);
            this.lblIntegral.Name = "lblIntegral";
            this.lblIntegral.Size = new System.Drawing.Size(19, 21);
            this.lblIntegral.TabIndex = 104;
            this.lblIntegral.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label5.Location = new System.Drawing.Point(404, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 21);
            this.label5.TabIndex = 4;
            this.label5.Text = "会员类型：";
            // 
            // lblSpareAmt
            // 
            this.lblSpareAmt.AutoSize = true;
            this.lblSpareAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSpareAmt.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblSpareAmt.Location = new System.Drawing.Point(313, 60);
            this.lblSpareAmt.Name = "lblSpareAmt";
            this.lblSpareAmt.Size = new System.Drawing.Size(19, 21);
            this.lblSpareAmt.TabIndex = 102;
            this.lblSpareAmt.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label1.Location = new System.Drawing.Point(217, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 21);
            this.label1.TabIndex = 2;
            this.label1.Text = "会员姓名：";
            // 
            // lblMobile
            // 
            this.lblMobile.AutoSize = true;
            this.lblMobile.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMobile.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblMobile.Location = new System.Drawing.Point(110, 60);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Size = new System.Drawing.Size(93, 21);
            this.lblMobile.TabIndex = 100;
            this.lblMobile.Text = "138********";
            // 
            // lblVipNo
            // 
            this.lblVipNo.AutoSize = true;
            this.lblVipNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipNo.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipNo.Location = new System.Drawing.Point(110, 16);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(55, 21);
            this.lblVipNo.TabIndex = 1;
            this.lblVipNo.Text = "00001";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label16.Location = new System.Drawing.Point(217, 60);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(90, 21);
            this.label16.TabIndex = 101;
            this.label16.Text = "储值余额：";
            // 
            // lblVipName
            // 
            this.lblVipName.AutoSize = true;
            this.lblVipName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipName.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipName.Location = new System.Drawing.Point(313, 16);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(58, 21);
            this.lblVipName.TabIndex = 3;
            this.lblVipName.Text = "张三";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label17.Location = new System.Drawing.Point(404, 60);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(90, 21);
            this.label17.TabIndex = 103;
            this.label17.Text = "积分余额：";
            // 
            // lblVipType
            // 
            this.lblVipType.AutoSize = true;
            this.lblVipType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipType.ForeColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.lblVipType.Location = new System.Drawing.Point(500, 16);
            this.lblVipType.Name = "lblVipType";
            this.lblVipType.Size = new System.Drawing.Size(74, 21);
            this.lblVipType.TabIndex = 5;
            this.lblVipType.Text = "钻石会员";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label18.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label18.Location = new System.Drawing.Point(14, 60);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(90, 21);
            this.label18.TabIndex = 99;
            this.label18.Text = "会员电话：";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(126, 126, 126);
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.Controls.Add(this.label10);
            this.panelLine1.Controls.Add(this.btnSave);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine1.GotColor = System.Drawing.Color.White;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(1, 403);
            this.panelLine1.LostColor = System.Drawing.Color.White;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(648, 110);
            this.panelLine1.TabIndex = 130;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Enabled = false;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.Gray;
            this.label10.Location = new System.Drawing.Point(14, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(586, 21);
            this.label10.TabIndex = 100;
            this.label10.Text = "提示：次卡充值退款主要用于输入错误，纠正次数。实际退款方式请以前台为准！\r\n";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.BorderColor = System.Drawing.Color.Transparent;
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(247, 171, 135);
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(242, 153, 111);
            this.btnSave.ButtonText = "充值[F5]";
            this.btnSave.CornerRadius = 8;
            this.btnSave.EnterColor = System.Drawing.Color.Green;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Grp = 2;
            this.btnSave.HotKey = "";
            this.btnSave.IsPay = "0";
            this.btnSave.Location = new System.Drawing.Point(279, 53);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(122, 43);
            this.btnSave.TabIndex = 99;
            this.btnSave.TabStop = false;
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtTotalAmt
            // 
            this.txtTotalAmt.Enabled = false;
            this.txtTotalAmt.EnterToTab = false;
            this.txtTotalAmt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTotalAmt.HintText = null;
            this.txtTotalAmt.Location = new System.Drawing.Point(420, 309);
            this.txtTotalAmt.MaxLength = 10;
            this.txtTotalAmt.Name = "txtTotalAmt";
            this.txtTotalAmt.ReadOnly = true;
            this.txtTotalAmt.Size = new System.Drawing.Size(155, 26);
            this.txtTotalAmt.TabIndex = 132;
            this.txtTotalAmt.TextHeight = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label8.Location = new System.Drawing.Point(325, 311);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 21);
            this.label8.TabIndex = 131;
            this.label8.Text = "应付金额：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.label9.Location = new System.Drawing.Point(357, 261);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 21);
            this.label9.TabIndex = 133;
            this.label9.Text = "密码：";
            // 
            // txtPassword
            // 
            this.txtPassword.EnterToTab = false;
            this.txtPassword.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPassword.HintText = null;
            this.txtPassword.Location = new System.Drawing.Point(420, 259);
            this.txtPassword.MaxLength = 10;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(155, 26);
            this.txtPassword.TabIndex = 134;
            this.txtPassword.TextHeight = 0;
            // 
            // FrmCKRefund
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(650, 514);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtTotalAmt);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.pnlVipInfo);
            this.Controls.Add(this.tbxOper);
            this.Controls.Add(this.btnOper);
            this.Controls.Add(this.lblOper);
            this.Controls.Add(this.btnCKTypeMore);
            this.Controls.Add(this.txtGiveIntegral);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.txtGiveNum);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtCKNum);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtOldNum);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.cmbVipCKType);
            this.Controls.Add(this.label3);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "FrmCKRefund";
            this.Text = "次卡充值退款";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmCKRefund_FormClosed);
            this.Load += new System.EventHandler(this.FrmCKRefund_Load);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.cmbVipCKType, 0);
            this.Controls.SetChildIndex(this.btnSelect, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.txtOldNum, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.txtCKNum, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.txtGiveNum, 0);
            this.Controls.SetChildIndex(this.txtRemark, 0);
            this.Controls.SetChildIndex(this.label12, 0);
            this.Controls.SetChildIndex(this.label13, 0);
            this.Controls.SetChildIndex(this.txtGiveIntegral, 0);
            this.Controls.SetChildIndex(this.btnCKTypeMore, 0);
            this.Controls.SetChildIndex(this.lblOper, 0);
            this.Controls.SetChildIndex(this.btnOper, 0);
            this.Controls.SetChildIndex(this.tbxOper, 0);
            this.Controls.SetChildIndex(this.pnlVipInfo, 0);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.Controls.SetChildIndex(this.label8, 0);
            this.Controls.SetChildIndex(this.txtTotalAmt, 0);
            this.Controls.SetChildIndex(this.label9, 0);
            this.Controls.SetChildIndex(this.txtPassword, 0);
            ((System.ComponentModel.ISupportInitialize)(this.btnCKTypeMore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOper)).EndInit();
            this.pnlVipInfo.ResumeLayout(false);
            this.pnlVipInfo.PerformLayout();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MILELOR.Cloud.POS.ControlEx.Bntex btnCKTypeMore;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtGiveIntegral;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtRemark;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtGiveNum;
        private System.Windows.Forms.Label label7;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtCKNum;
        private System.Windows.Forms.Label label6;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtOldNum;
        private System.Windows.Forms.Label label4;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSelect;
        private System.Windows.Forms.ComboBox cmbVipCKType;
        private System.Windows.Forms.Label label3;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx tbxOper;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOper;
        private System.Windows.Forms.Label lblOper;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlVipInfo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblIntegral;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblSpareAmt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblMobile;
        private System.Windows.Forms.Label lblVipNo;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblVipType;
        private System.Windows.Forms.Label label18;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSave;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtTotalAmt;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtPassword;
        private System.Windows.Forms.Label label10;
    }
}
