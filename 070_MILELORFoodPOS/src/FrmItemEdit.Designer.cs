namespace MILELOR.Food.POS
{
    partial class FrmItemEdit
    {
        private MILELOR.Food.ControlEx.TextBoxEx txtPirce;
        private System.Windows.Forms.Panel panel1;
        private MILELOR.Food.ControlEx.PanelEx pnlNumKey;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx11;
        private MILELOR.Food.ControlEx.TextBoxEx txtQty;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx15;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx9;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx6;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx3;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx8;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx12;
        private MILELOR.Food.ControlEx.ButtonEx btnEnter;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx10;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx7;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx5;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx4;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx2;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;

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
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlNumKey = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtQty = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.buttonEx11 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx15 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx12 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnEnter = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx10 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.pnlNumKey.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Location = new System.Drawing.Point(16, 8);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.pnlTitle.Size = new System.Drawing.Size(537, 44);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(501, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.btnClose.Size = new System.Drawing.Size(36, 44);
            // 
            // lblTitle
            // 
            this.lblTitle.Margin = new System.Windows.Forms.Padding(48, 0, 48, 0);
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "修改数量";
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 100);
            this.panel1.TabIndex = 0;
            // 
            // pnlNumKey
            // 
            this.pnlNumKey.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlNumKey.BorderType = System.Windows.Forms.DockStyle.Left;
            this.pnlNumKey.Controls.Add(this.panelEx1);
            this.pnlNumKey.Controls.Add(this.buttonEx11);
            this.pnlNumKey.Controls.Add(this.buttonEx15);
            this.pnlNumKey.Controls.Add(this.buttonEx9);
            this.pnlNumKey.Controls.Add(this.buttonEx6);
            this.pnlNumKey.Controls.Add(this.buttonEx3);
            this.pnlNumKey.Controls.Add(this.buttonEx8);
            this.pnlNumKey.Controls.Add(this.buttonEx12);
            this.pnlNumKey.Controls.Add(this.btnEnter);
            this.pnlNumKey.Controls.Add(this.btnCancel);
            this.pnlNumKey.Controls.Add(this.buttonEx10);
            this.pnlNumKey.Controls.Add(this.buttonEx7);
            this.pnlNumKey.Controls.Add(this.buttonEx5);
            this.pnlNumKey.Controls.Add(this.buttonEx4);
            this.pnlNumKey.Controls.Add(this.buttonEx2);
            this.pnlNumKey.Controls.Add(this.buttonEx1);
            this.pnlNumKey.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlNumKey.Location = new System.Drawing.Point(-5431, 52);
            this.pnlNumKey.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.pnlNumKey.Name = "pnlNumKey";
            this.pnlNumKey.Size = new System.Drawing.Size(5984, 540);
            this.pnlNumKey.TabIndex = 68;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(253, 221, 178);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Controls.Add(this.txtQty);
            this.panelEx1.Location = new System.Drawing.Point(831, 112);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(5119, 117);
            this.panelEx1.TabIndex = 100;
            // 
            // txtQty
            // 
            this.txtQty.EnterToTab = true;
            this.txtQty.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQty.Location = new System.Drawing.Point(272, 64);
            this.txtQty.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.txtQty.Multiline = true;
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(4788, 34);
            this.txtQty.TabIndex = 83;
            this.txtQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonEx11
            // 
            this.buttonEx11.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx11.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx11.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Key;
            this.buttonEx11.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx11.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx11.ButtonText = "<-";
            this.buttonEx11.buttonValue = null;
            this.buttonEx11.CornerRadius = 8;
            this.buttonEx11.ForeColor = System.Drawing.Color.Black;
            this.buttonEx11.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx11.Grp = 2;
            this.buttonEx11.Location = new System.Drawing.Point(4480, 552);
            this.buttonEx11.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.buttonEx11.Name = "buttonEx11";
            this.buttonEx11.Size = new System.Drawing.Size(1200, 600);
            this.buttonEx11.TabIndex = 98;
            this.buttonEx11.TabStop = false;
            this.buttonEx11.Tag = "del";
            this.buttonEx11.Text = "6";
            this.buttonEx11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx11.UseVisualStyleBackColor = true;
            // 
            // buttonEx15
            // 
            this.buttonEx15.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx15.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx15.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Key;
            this.buttonEx15.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx15.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx15.ButtonText = "00";
            this.buttonEx15.buttonValue = null;
            this.buttonEx15.CornerRadius = 8;
            this.buttonEx15.ForeColor = System.Drawing.Color.Black;
            this.buttonEx15.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx15.Grp = 2;
            this.buttonEx15.Location = new System.Drawing.Point(3088, 2472);
            this.buttonEx15.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.buttonEx15.Name = "buttonEx15";
            this.buttonEx15.Size = new System.Drawing.Size(1200, 600);
            this.buttonEx15.TabIndex = 97;
            this.buttonEx15.TabStop = false;
            this.buttonEx15.Tag = "00";
            this.buttonEx15.Text = ".";
            this.buttonEx15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx15.UseVisualStyleBackColor = true;
            // 
            // buttonEx9
            // 
            this.buttonEx9.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Key;
            this.buttonEx9.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx9.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx9.ButtonText = "3";
            this.buttonEx9.buttonValue = null;
            this.buttonEx9.CornerRadius = 8;
            this.buttonEx9.ForeColor = System.Drawing.Color.Black;
            this.buttonEx9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx9.Grp = 2;
            this.buttonEx9.Location = new System.Drawing.Point(3088, 1832);
            this.buttonEx9.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.buttonEx9.Name = "buttonEx9";
            this.buttonEx9.Size = new System.Drawing.Size(1200, 600);
            this.buttonEx9.TabIndex = 94;
            this.buttonEx9.TabStop = false;
            this.buttonEx9.Tag = "3";
            this.buttonEx9.Text = "3";
            this.buttonEx9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx9.UseVisualStyleBackColor = true;
            // 
            // buttonEx6
            // 
            this.buttonEx6.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Key;
            this.buttonEx6.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx6.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx6.ButtonText = "6";
            this.buttonEx6.buttonValue = null;
            this.buttonEx6.CornerRadius = 8;
            this.buttonEx6.ForeColor = System.Drawing.Color.Black;
            this.buttonEx6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx6.Grp = 2;
            this.buttonEx6.Location = new System.Drawing.Point(3088, 1192);
            this.buttonEx6.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.buttonEx6.Name = "buttonEx6";
            this.buttonEx6.Size = new System.Drawing.Size(1200, 600);
            this.buttonEx6.TabIndex = 90;
            this.buttonEx6.TabStop = false;
            this.buttonEx6.Tag = "6";
            this.buttonEx6.Text = "6";
            this.buttonEx6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx6.UseVisualStyleBackColor = true;
            // 
            // buttonEx3
            // 
            this.buttonEx3.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Key;
            this.buttonEx3.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx3.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx3.ButtonText = "9";
            this.buttonEx3.buttonValue = null;
            this.buttonEx3.CornerRadius = 8;
            this.buttonEx3.ForeColor = System.Drawing.Color.Black;
            this.buttonEx3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx3.Grp = 2;
            this.buttonEx3.Location = new System.Drawing.Point(3088, 552);
            this.buttonEx3.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(1200, 600);
            this.buttonEx3.TabIndex = 86;
            this.buttonEx3.TabStop = false;
            this.buttonEx3.Tag = "9";
            this.buttonEx3.Text = "9";
            this.buttonEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx3.UseVisualStyleBackColor = true;
            // 
            // buttonEx8
            // 
            this.buttonEx8.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Key;
            this.buttonEx8.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx8.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx8.ButtonText = "2";
            this.buttonEx8.buttonValue = null;
            this.buttonEx8.CornerRadius = 8;
            this.buttonEx8.ForeColor = System.Drawing.Color.Black;
            this.buttonEx8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx8.Grp = 2;
            this.buttonEx8.Location = new System.Drawing.Point(1696, 1832);
            this.buttonEx8.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.buttonEx8.Name = "buttonEx8";
            this.buttonEx8.Size = new System.Drawing.Size(1200, 600);
            this.buttonEx8.TabIndex = 93;
            this.buttonEx8.TabStop = false;
            this.buttonEx8.Tag = "2";
            this.buttonEx8.Text = "2";
            this.buttonEx8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx8.UseVisualStyleBackColor = true;
            // 
            // buttonEx12
            // 
            this.buttonEx12.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx12.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx12.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Key;
            this.buttonEx12.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx12.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx12.ButtonText = ".";
            this.buttonEx12.buttonValue = null;
            this.buttonEx12.CornerRadius = 8;
            this.buttonEx12.ForeColor = System.Drawing.Color.Black;
            this.buttonEx12.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx12.Grp = 2;
            this.buttonEx12.Location = new System.Drawing.Point(1696, 2472);
            this.buttonEx12.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.buttonEx12.Name = "buttonEx12";
            this.buttonEx12.Size = new System.Drawing.Size(1200, 600);
            this.buttonEx12.TabIndex = 96;
            this.buttonEx12.TabStop = false;
            this.buttonEx12.Tag = ".";
            this.buttonEx12.Text = "←";
            this.buttonEx12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx12.UseVisualStyleBackColor = true;
            // 
            // btnEnter
            // 
            this.btnEnter.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.btnEnter.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEnter.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Ok;
            this.btnEnter.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnEnter.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnEnter.ButtonText = "确定";
            this.btnEnter.buttonValue = null;
            this.btnEnter.CornerRadius = 8;
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnEnter.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEnter.Grp = 2;
            this.btnEnter.Location = new System.Drawing.Point(4480, 1840);
            this.btnEnter.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(1200, 1232);
            this.btnEnter.TabIndex = 87;
            this.btnEnter.TabStop = false;
            this.btnEnter.Tag = "openDesk";
            this.btnEnter.Text = "开台";
            this.btnEnter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Cancel;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(4480, 1192);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(1200, 600);
            this.btnCancel.TabIndex = 91;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "cancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // buttonEx10
            // 
            this.buttonEx10.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx10.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx10.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Key;
            this.buttonEx10.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx10.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx10.ButtonText = "0";
            this.buttonEx10.buttonValue = null;
            this.buttonEx10.CornerRadius = 8;
            this.buttonEx10.ForeColor = System.Drawing.Color.Black;
            this.buttonEx10.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx10.Grp = 2;
            this.buttonEx10.Location = new System.Drawing.Point(304, 2472);
            this.buttonEx10.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.buttonEx10.Name = "buttonEx10";
            this.buttonEx10.Size = new System.Drawing.Size(1200, 600);
            this.buttonEx10.TabIndex = 95;
            this.buttonEx10.TabStop = false;
            this.buttonEx10.Tag = "0";
            this.buttonEx10.Text = "0";
            this.buttonEx10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx10.UseVisualStyleBackColor = true;
            // 
            // buttonEx7
            // 
            this.buttonEx7.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Key;
            this.buttonEx7.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx7.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx7.ButtonText = "1";
            this.buttonEx7.buttonValue = null;
            this.buttonEx7.CornerRadius = 8;
            this.buttonEx7.ForeColor = System.Drawing.Color.Black;
            this.buttonEx7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx7.Grp = 2;
            this.buttonEx7.Location = new System.Drawing.Point(304, 1832);
            this.buttonEx7.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.buttonEx7.Name = "buttonEx7";
            this.buttonEx7.Size = new System.Drawing.Size(1200, 600);
            this.buttonEx7.TabIndex = 92;
            this.buttonEx7.TabStop = false;
            this.buttonEx7.Tag = "1";
            this.buttonEx7.Text = "1";
            this.buttonEx7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx7.UseVisualStyleBackColor = true;
            // 
            // buttonEx5
            // 
            this.buttonEx5.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Key;
            this.buttonEx5.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx5.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx5.ButtonText = "5";
            this.buttonEx5.buttonValue = null;
            this.buttonEx5.CornerRadius = 8;
            this.buttonEx5.ForeColor = System.Drawing.Color.Black;
            this.buttonEx5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx5.Grp = 2;
            this.buttonEx5.Location = new System.Drawing.Point(1696, 1192);
            this.buttonEx5.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.buttonEx5.Name = "buttonEx5";
            this.buttonEx5.Size = new System.Drawing.Size(1200, 600);
            this.buttonEx5.TabIndex = 89;
            this.buttonEx5.TabStop = false;
            this.buttonEx5.Tag = "5";
            this.buttonEx5.Text = "5";
            this.buttonEx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx5.UseVisualStyleBackColor = true;
            // 
            // buttonEx4
            // 
            this.buttonEx4.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Key;
            this.buttonEx4.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx4.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx4.ButtonText = "4";
            this.buttonEx4.buttonValue = null;
            this.buttonEx4.CornerRadius = 8;
            this.buttonEx4.ForeColor = System.Drawing.Color.Black;
            this.buttonEx4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx4.Grp = 2;
            this.buttonEx4.Location = new System.Drawing.Point(304, 1192);
            this.buttonEx4.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(1200, 600);
            this.buttonEx4.TabIndex = 88;
            this.buttonEx4.TabStop = false;
            this.buttonEx4.Tag = "4";
            this.buttonEx4.Text = "4";
            this.buttonEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx4.UseVisualStyleBackColor = true;
            // 
            // buttonEx2
            // 
            this.buttonEx2.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Key;
            this.buttonEx2.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx2.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx2.ButtonText = "8";
            this.buttonEx2.buttonValue = null;
            this.buttonEx2.CornerRadius = 8;
            this.buttonEx2.ForeColor = System.Drawing.Color.Black;
            this.buttonEx2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx2.Grp = 2;
            this.buttonEx2.Location = new System.Drawing.Point(1696, 552);
            this.buttonEx2.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(1200, 600);
            this.buttonEx2.TabIndex = 85;
            this.buttonEx2.TabStop = false;
            this.buttonEx2.Tag = "8";
            this.buttonEx2.Text = "8";
            this.buttonEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx2.UseVisualStyleBackColor = true;
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Key;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx1.ButtonText = "7";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.Black;
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(304, 552);
            this.buttonEx1.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(1200, 600);
            this.buttonEx1.TabIndex = 84;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.Tag = "7";
            this.buttonEx1.Text = "7";
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = true;
            // 
            // FrmItemEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(569, 600);
            this.Controls.Add(this.pnlNumKey);
            this.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.Name = "FrmItemEdit";
            this.Padding = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.Text = "修改数量";
            this.Load += new System.EventHandler(this.FrmItemEdit_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlNumKey, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlNumKey.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
